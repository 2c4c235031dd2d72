/*
 * Holds one unit of measure for a product (unit size, primary, default and active flags, reference
 * number and audit data) for data-contract serialization, read from a CDataRow. When the row has a
 * moduleId column, a Module is built from the same row as Scope. The other scope members and
 * Quatity are left for callers to set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class UOM
    {
        #region Constructors
        public UOM() { }
        public UOM(CDataRow cdRow)
        {
            // PID takes the ProductId column and UID the UOMId column.
            this.PID = cdRow.IntValue(PRODUCTID);
            this.UID = cdRow.IntValue(UOMID);
            this.Name = cdRow.StringValue(UOMNAME);
            this.UnitSize = cdRow.IntValue(UNITSIZE);
            this.IsPrimary = cdRow.BoolValue(ISPRIMARY);
            this.IsDefault = cdRow.BoolValue(ISDEFAULT);
            this.IsActive = cdRow.BoolValue(ISACTIVE);
            this.CreatedByID = cdRow.IntValue(CREATEDBYID);
            this.CreatedOn = cdRow.DateTimeValue(CREATEDON);
            this.ModifiedByID = cdRow.IntValue(MODIFIEDBYID);
            this.ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            // Scope stays null unless moduleId is present, and Module receives the whole row.
            if (cdRow.Contains("moduleId"))
            {
                this.Scope = new Module(cdRow);
            }
            
            this.ReferenceNumber = cdRow.StringValue(REFERENCENUMBER);
        }
        #endregion Constructors

        #region Fields
        /// <summary>
        /// The unit's own columns carry a UOM prefix, while ProductId and the audit columns do not;
        /// those audit names are the same strings Status and Supplier use.
        /// </summary>
        public const string PRODUCTID = "ProductId";
        public const string UOMID = "UOMId";
        public const string UOMNAME = "UOMName";
        public const string UNITSIZE = "UOMUnitSize";
        public const string ISPRIMARY = "UOMIsPrimary";
        public const string ISDEFAULT = "UOMIsDefault";
        public const string ISACTIVE = "UOMIsActive";
        public const string CREATEDBYID = "CreatedByID";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDBYID = "ModifiedByID";
        public const string MODIFIEDON = "ModifiedOn";
        public const string REFERENCENUMBER = "referencenumber";
        #endregion Fields

        #region Properties
        [DataMember]
        public int PID { get; set; }
        [DataMember]
        public int UID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public bool IsDefault { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public int UnitSize { get; set; }
        [DataMember]
        public bool IsPrimary { get; set; }
        [DataMember]
        public Module Scope { get; set; }
        /// <summary>
        /// ScopeModule, ScopeArrayName and ScopeModules are further scope forms the row constructor
        /// does not touch.
        /// </summary>
        [DataMember]
        public Module[] ScopeModule { get; set; }
        [DataMember]
        public string ScopeArrayName { get; set; }
        [DataMember]
        public List<Module> ScopeModules { get; set; }
        [DataMember]
        public int CreatedByID { get; set; }
        [DataMember]
        public DateTime? CreatedOn { get; set; }
        [DataMember]
        public int ModifiedByID { get; set; }
        [DataMember]
        public DateTime? ModifiedOn { get; set; }
        /// <summary>
        /// Not read from the row; stays 0 until set.
        /// </summary>
        [DataMember]
        public int Quatity { get; set; }
        [DataMember]
        public string ReferenceNumber { get; set; }
        #endregion Properties
    }
}
