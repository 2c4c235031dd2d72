/*
 * Builds a Contact, one shopper's address or contact entry, from a single CDataRow by reading each
 * flat column under a fixed lower-case key, then attaches City, State and Country objects built
 * from that same row. The type has no behaviour past construction: every value is a public
 * serialized property that callers may overwrite later.
 */
#region Using Directives
using System;
using System.Linq;
using System.Runtime.Serialization;
#endregion

namespace RenreBex.BO
{
    /// <summary>
    /// Contact or address entry of a shopper, filled from one row.
    /// </summary>
    [DataContract]
    public class Contact
    {
        #region MEMBERS

        /// <summary>
        /// Each constant is the exact key the constructor passes to CDataRow, so changing a value
        /// changes which column is read.
        /// </summary>
        public const string CONTACTID = "contactid";
        public const string SHOPPERID = "shopperid";
        public const string NAME = "name";
        public const string COMPANYNAME = "companyname";
        public const string ADDRESS = "address";
        public const string ADDRESS2 = "address2";
        public const string ISBILLING = "isbilling";
        public const string ISSHIPPING = "isshipping";
        public const string ISDEFAULT = "isdefault";
        public const string ISACTIVE = "isactive";
        public const string CREATEBY = "createby";
        public const string CREATEON = "createon";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDON = "modifiedon";
        public const string COMPANYID = "companyid";
        public const string PHONENUMBER = "phonenumber";
        public const string FAX = "fax";
        public const string ZIPCODE = "zipcode";
        public const string COMPANYWEBSITE = "companywebsite";
        #endregion
        #region Constructor

        /// <summary>
        /// Leaves every member at its default (null strings, objects and dates, false flags, zero
        /// ids), for building a contact by hand.
        /// </summary>
        public Contact()
        {
        }

        /// <summary>
        /// Nested City, State and Country objects are built only when their id columns appear in
        /// the row; otherwise they stay null.
        /// </summary>
        public Contact(CDataRow cdRow)
        {
            // These flat fields are read whether or not a nested object is built below, so the row
            // always needs the contact columns.
            ID = cdRow.IntValue(CONTACTID);
            ShopperID = cdRow.IntValue(SHOPPERID);
            Name = cdRow.StringValue(NAME);
            CompanyName = cdRow.StringValue(COMPANYNAME);
            Address = cdRow.StringValue(ADDRESS);
            Address2 = cdRow.StringValue(ADDRESS2);
            IsBilling = cdRow.BoolValue(ISBILLING);
            IsShipping = cdRow.BoolValue(ISSHIPPING);
            IsDefault = cdRow.BoolValue(ISDEFAULT);
            IsActive = cdRow.BoolValue(ISACTIVE);
            CreateBy = cdRow.IntValue(CREATEBY);
            CreateOn = cdRow.DateTimeValue(CREATEON);
            ModifiedBy = cdRow.IntValue(MODIFIEDBY);
            ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            // The same column is read again below to set IsCompany; a row with companyid 12 gives
            // CompanyID 12 and IsCompany true.
            CompanyID = cdRow.IntValue(COMPANYID);
            PhoneNumber = cdRow.StringValue(PHONENUMBER);
            Fax = cdRow.StringValue(FAX);
            ZipCode = cdRow.StringValue(ZIPCODE);
            CompanyWebsite = cdRow.StringValue(COMPANYWEBSITE);

            // The three presence checks are independent, so a row may carry city columns without
            // state or country columns, or any other mix.
            if (cdRow.Contains("cityId"))
            {
                // City receives the whole row, not just one value, so it reads its own columns
                // from the same row as the contact.
                City = new City(cdRow);
            }

            if (cdRow.Contains("StateID"))
            {
                State = new State(cdRow);
            }

            // The marker key is spelled "ContryID"; a row whose column is spelled "CountryID"
            // would not match it.
            if (cdRow.Contains("ContryID"))
            {
                Country = new Country(cdRow);
            }

            // IsCompany is derived and is set only when the company id is positive; for zero or a
            // negative id it keeps its default of false.
            if (cdRow.IntValue(COMPANYID) > 0)
            {
                IsCompany = true;
            }

        }

        #endregion

        #region Properties

        /// <summary>
        /// Property names are the serialized member names; renaming one changes the data contract.
        /// </summary>
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int ShopperID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string Address2 { get; set; }

        [DataMember]
        public bool IsBilling { get; set; }

        [DataMember]
        public bool IsShipping { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public int CreateBy { get; set; }

        /// <summary>
        /// Both audit dates are nullable and are filled only by the row constructor or by a caller.
        /// </summary>
        [DataMember]
        public DateTime? CreateOn { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public string Fax { get; set; }

        [DataMember]
        public string ZipCode { get; set; }

        [DataMember]
        public string CompanyWebsite { get; set; }

        /// <summary>
        /// City, State and Country stay null after construction unless their marker columns were
        /// present, so readers must check for null.
        /// </summary>
        [DataMember]
        public City City { get; set; }

        [DataMember]
        public State State { get; set; }

        [DataMember]
        public Country Country { get; set; }

        /// <summary>
        /// IsCompany is settable on its own, so after construction it can disagree with CompanyID.
        /// </summary>
        [DataMember]
        public bool IsCompany { get; set; }

        #endregion Properties

    }
}
