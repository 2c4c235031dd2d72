/*
 * Describes one currency: its name, code and symbol, its active, deleted and default flags, and
 * creation and modification audit fields. The row constructor maps each column-name constant to
 * one property, and every property is a data member of the contract.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class Currency
    {
        public const string CURRENCYID = "currencyID";
        public const string COUNTRYCURRENCYNAME = "countrycurrencyName";
        public const string CURRENCYCODE = "currencycode";
        public const string CURRENCYSYMBOL = "currencysymbol";
        public const string ISACTIVE = "isActive";
        public const string ISDELETED = "isDeleted";
        public const string CREATEDBY = "CreatedBy";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDBY = "ModifiedBy";
        public const string MODIFIEDON = "ModifiedOn";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string ISDEFAULT = "isDefault";

        public Currency()
        {
        }

        /// <summary>
        /// Audit ids and the user group are read as int. The two timestamps are read as nullable
        /// DateTime, which lets them hold no value at all rather than a fixed date.
        /// </summary>
        public Currency(CDataRow cdrow)
        {
            ID = cdrow.IntValue(CURRENCYID);
            // Name is read from the countrycurrencyName column, not from a column called name.
            Name = cdrow.StringValue(COUNTRYCURRENCYNAME);
            Code = cdrow.StringValue(CURRENCYCODE);
            Symbol = cdrow.StringValue(CURRENCYSYMBOL);
            IsActive = cdrow.BoolValue(ISACTIVE);
            IsDeleted = cdrow.BoolValue(ISDELETED);
            CreatedBy = cdrow.IntValue(CREATEDBY);
            CreatedOn = cdrow.DateTimeValue(CREATEDON);
            ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            IsDefault = cdrow.BoolValue(ISDEFAULT);
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Symbol { get; set; }

        /// <summary>
        /// IsActive and IsDeleted are separate flags read from separate columns. This class does
        /// not tie one to the other.
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool IsDeleted { get; set; }

        [DataMember]
        public int CreatedBy { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }
    }
}
