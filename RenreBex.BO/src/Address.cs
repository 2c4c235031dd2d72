/*
 * Holds one postal and contact address as a serializable data contract, built either empty or from
 * a CDataRow by reading named columns. The row constructor copies the scalar fields directly. It
 * builds nested Country, State and City objects from the same row only when their key column is
 * present, so each may stay null. The string constants are the column keys the constructor reads.
 * The Required attributes only take effect when a DataAnnotations validator checks the object; the
 * constructor does not check them.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using RenreBex.Common;

namespace RenreBex.BO
{
    [DataContract]
    public class Address
    {
        /// <summary>
        /// Column keys read by the row constructor. The lookup uses each string exactly as written,
        /// whatever the constant's name.
        /// </summary>
        public const string ADDREDDID = "addressid";
        public const string ADDRESSINFO = "addressinfo";
        public const string PHONENUMBER = "PhoneNumber";
        public const string FAX = "Fax";
        public const string ZIPCODE = "ZipCode";
        public const string ISBILLING = "IsBilling";
        public const string ISDEFAULTADDRESS = "IsDefaultAddress";
        public const string ADDRESSISACTIVE = "addressisactive";
        public const string ISACTIVESTATUS = "IsActiveStatus";
        public const string ISSHIPPING = "IsShipping";
        public const string ISBILLSHIP = "IsBillShip";
        public const string FIRSTNAME = "FirstName";
        public const string LASTNAME = "LastName";
        public const string NOTIFICATIONMAIL = "NotificationMail";
        public const string CITYNAME = "CityName";
        public const string COMPANYNAME = "companyName";
        public const string ISORDEREDADDRESS = "IsOrderedAddress";

        public Address()
        {
        }

        /// <summary>
        /// Fills the object from a single row. Nested objects get the whole row and read their own
        /// columns from it, so a caller that wants them must supply a row joined with those
        /// columns.
        /// </summary>
        public Address(CDataRow cDataRow)
        {
            this.ID = cDataRow.IntValue(ADDREDDID);
            this.AddressInfo = cDataRow.StringValue(ADDRESSINFO);
            // Each presence check uses a literal key rather than a constant. If the row lacks the
            // key, the property stays null, even though Country and State are marked Required.
            if (cDataRow.Contains("ContryID"))
            {
                this.Country = new Country(cDataRow);
            }
            if (cDataRow.Contains("StateID"))
            {
                this.State = new State(cDataRow);
            }
            if (cDataRow.Contains("cityId"))
            {
                this.City = new City(cDataRow);
            }
            this.FirstName = cDataRow.StringValue(FIRSTNAME);
            this.LastName = cDataRow.StringValue(LASTNAME);
            this.PhoneNumber = cDataRow.StringValue(PHONENUMBER);
            this.Fax = cDataRow.StringValue(FAX);
            this.ZipCode = cDataRow.StringValue(ZIPCODE);
            // BoolValue, IntValue and StringValue convert each column. What they return for a
            // missing or null column is decided in CDataRow.
            this.IsBilling = cDataRow.BoolValue(ISBILLING);
            this.IsDefault = cDataRow.BoolValue(ISDEFAULTADDRESS);
            // IsApproved comes from the IsActiveStatus column, which is a different column from
            // the one that fills IsActive below.
            this.IsApproved = cDataRow.BoolValue(ISACTIVESTATUS);
            this.IsShipping = cDataRow.BoolValue(ISSHIPPING);
            this.NotificationEmail = cDataRow.StringValue( NOTIFICATIONMAIL );
            this.CityName = cDataRow.StringValue( CITYNAME );
            this.companyName = cDataRow.StringValue( COMPANYNAME );
            // IsOrderedAddress is an int, not a bool, so callers compare it numerically.
            this.IsOrderedAddress = cDataRow.IntValue( ISORDEREDADDRESS );
            this.IsActive = cDataRow.BoolValue( ADDRESSISACTIVE );
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        [Required]
        public string AddressInfo { get; set; }

        [DataMember]
        [Required]
        public string PhoneNumber { get; set; }

        [DataMember]
        public string Fax { get; set; }

        [DataMember]
        [Required]
        public string ZipCode { get; set; }

        [DataMember] 
        public bool IsBilling { get; set; }

        [DataMember] 
        public bool IsApproved { get; set; }

        [DataMember] 
        public bool IsDefault { get; set; }

        [DataMember]
        public bool IsShipping { get; set; }

       /// <summary>
       /// Required here is enforced only by validation. A row without the country key still yields
       /// a null Country.
       /// </summary>
       [DataMember]
        [Required]
        public Country Country { get; set; }

       [DataMember]
        [Required]
        public State State { get; set; }

        [DataMember]
        public City City { get; set; }
        
        /// <summary>
        /// IsBillShip, Company, AddrList and CarrierId are not filled by the row constructor and
        /// keep their defaults unless a caller sets them.
        /// </summary>
        [DataMember]
        public bool IsBillShip { get; set; }
       
        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public Company Company { get; set; }
      
        [DataMember]
        public string NotificationEmail { get; set; }
        
        [DataMember]
        public string CityName { get; set; }
      
        [DataMember]
        public string[] AddrList { get; set; }
    
        [DataMember]
        public string companyName { get; set; }

        [DataMember]
        public int IsOrderedAddress { get; set; }

        [DataMember]
        public int CarrierId { get; set; }

        [DataMember] 
        public bool IsActive { get; set; }
    }
}
