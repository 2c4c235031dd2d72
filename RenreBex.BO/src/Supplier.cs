/*
 * Holds a supplier's names, part number, UPC code, flags and audit data for data-contract
 * serialization, read from one CDataRow. The row constructor also builds an Address and a Location
 * from that same row, each only when its marker column is present. The row constructor sets
 * neither Contacts nor ImportLog.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
namespace RenreBex.BO
{
   [DataContract]
   public class Supplier
    {
        #region Construtor

        public Supplier() { }
        public Supplier(CDataRow cdrow)
        {
            ID = cdrow.IntValue(SUPPLIERID);
            Name = cdrow.StringValue(NAME);
            DisplayName = cdrow.StringValue(DISPLAYNAME);
            Comment = cdrow.StringValue(COMMENT);
            PartNo = cdrow.StringValue(PARTNO);
            UpcCode = cdrow.StringValue(UPCCODE);
            IsActive = cdrow.BoolValue(ISACTIVE);
            CreatedByID = cdrow.IntValue(CREATEDBYID);
            CreatedOn = cdrow.DateTimeValue(CREATEDON);
            ModifiedByID = cdrow.IntValue(MODIFIEDBYID);
            ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            ResultID = cdrow.IntValue(RESULTID);

            // Address is created only when the row has an addressinfo column, and it receives the
            // whole row rather than that one column.
            if (cdrow.Contains("addressinfo"))
            {
                this.Address = new Address(cdrow);
            }
            // Location likewise depends on a LocationID column; without it, Location stays null.
            if (cdrow.Contains("LocationID"))
            {
                this.Location = new Location(cdrow);
            }
            IsPrimary = cdrow.BoolValue(PRIMARY);
            ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            IsRestricted = cdrow.BoolValue(ISRESTRICTED);
        }
        #endregion

        #region Fields
        /// <summary>
        /// Column names mix cases, so supplierid and ModifiedByID are looked up exactly as written.
        /// </summary>
        public const string SUPPLIERID = "supplierid";
        public const string NAME = "suppliername";
        public const string DISPLAYNAME = "displayname";
        public const string COMMENT = "comment";
        public const string PARTNO = "PartNo";
        public const string UPCCODE = "UpcCode";
        public const string ISACTIVE = "isactive";
        public const string ISDELETED = "isdeleted";
        public const string CREATEDBYID = "createdbyid";
        public const string CREATEDON = "createdon";
        public const string MODIFIEDBYID = "ModifiedByID";
        public const string MODIFIEDON = "ModifiedOn";
        public const string PRIMARY = "primary";
        public const string RESULTID = "resultid";
        public const string ISRESTRICTED = "IsRestricted";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        #endregion

        #region Properties

        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// Required applies only to data-annotation validation; the row constructor assigns
        /// whatever StringValue returns.
        /// </summary>
        [DataMember]
        [Required]
        public string Name { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public string PartNo { get; set; }

        [DataMember]
        public string UpcCode { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool IsDeleted { get; set; }

        [DataMember]
        public int ModifiedByID { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public int CreatedByID { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public Address Address { get; set; }

        /// <summary>
        /// Holds one Contact; the row constructor does not set it.
        /// </summary>
        [DataMember]
        public Contact Contacts { get; set; }
        [DataMember]
        public bool IsPrimary { get; set; }

        [DataMember]
        public Location Location { get; set; }

        [DataMember]
        public int ResultID { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }

        [DataMember]
        public bool IsRestricted { get; set; }

        /// <summary>
        /// Without DataMember, DataContractSerializer leaves this out when serializing the
        /// supplier.
        /// </summary>
        public ImportLog ImportLog { get; set; }
        #endregion
    }
}
