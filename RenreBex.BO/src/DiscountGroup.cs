using System;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// Class for discount group operations
    /// </summary>
    [DataContract]
    public class DiscountGroup
    {
        #region member variables
        /// <summary>
        /// group id
        /// </summary>
        [DataMember]
        public int ID { get; set;}

        /// <summary>
        /// group name
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// group description
        /// </summary>
        [DataMember] 
        public string Description { get; set; }

        /// <summary>
        /// is this discount group active
        /// </summary>
        [DataMember] 
        public bool IsActive { get; set;}

        /// <summary>
        /// products associated with the discount group
        /// </summary>
        [DataMember] 
        public Product[] Products { get; set; }

        ///<summary>
        ///MOdified By
        ///</summary>
        [DataMember] 
        public int ModifiedBy { get; set; }

        ///<summary>
        ///Modified User Group
        ///</summary>
        [DataMember] 
        public int ModifiedUserGroup { get; set; }

        ///<summary>
        ///Created On
        ///</summary>
        [DataMember]
        public DateTime? CreatedOn { get; set; }

        ///<summary>
        ///modified On
        ///</summary>
        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        #endregion

        #region Columns

        /// <summary>
        /// Column names are prefixed with "discount". This keeps them apart from other records'
        /// columns when several share one joined row.
        /// </summary>
        public const string DISCOUNTGROUPSID = "discountgroupID";
        public const string DISCOUNTGROUPSNAME = "discountgroupName";
        public const string DISCOUNTDESC = "discountDesc";
        public const string DISCOUNTISACTIVE = "discountIsActive";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string DISCOUNTGROUPSCREATEDBY = "discountgroupcreatedby";
        public const string DISCOUNTGROUPSCREATEDON = "discountgroupcreatedon";

        #endregion
        /// <summary>
        /// default constructor
        /// </summary>
        public DiscountGroup()
        {
        }
        /// <summary>
        /// Builds a discount group from a database row. Products, CreatedOn and ModifiedOn are not
        /// read here and stay at their defaults.
        /// </summary>
        public DiscountGroup(CDataRow cdrow)
        {
            // Each value is read by its column name, so the order of these reads does not matter.
            ID = cdrow.IntValue(DISCOUNTGROUPSID);
            Name = cdrow.StringValue(DISCOUNTGROUPSNAME);
            Description = cdrow.StringValue(DISCOUNTDESC);
            IsActive = cdrow.BoolValue(DISCOUNTISACTIVE);
            ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);

        }
    }
}
