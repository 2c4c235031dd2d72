/*
 * Maps one product attribute group row into a data contract. Every column name carries the proag
 * prefix, and the row constructor copies those columns into the scalar properties. The attribute
 * array has no column behind it, so the group and its attributes form a nested structure only once
 * that array is assigned.
 */
using System;
using System.Runtime.Serialization;
using RenreBex.Common;

namespace RenreBex.BO
{
    /// <summary>
    /// Page Description: Product Attribute Group with all the properties 
    /// </summary>
    [DataContract]
    public class ProductAttributeGroup
    {
        #region "Constants"
        /// <summary>
        /// The proag prefix lets a joined row that also holds ProductAttributeGroupType's prodgt
        /// columns feed both classes without their names clashing. Any new column added here should
        /// follow the same prefix.
        /// </summary>
        public const string GROUPID = "proagid";
        public const string GROUPTYPEID = "proagtypeid";
        public const string ISACTIVE = "proagisactive";
        public const string SORTORDER = "proagsortorder";
        public const string CREATEDBY = "proagcreatedby";
        public const string CREATEDON = "proagcreatedon";
        public const string MODIFIEDBY = "proagmodifiedby";
        public const string MODIFIEDON = "proagmodifiedon";
        #endregion
        #region "Constructors"

        public ProductAttributeGroup()
        {
        }

        /// <summary>
        /// Fills only the scalar properties, including the audit fields for who created or changed
        /// the group and when. ProductAttributes stays null after this constructor.
        /// </summary>
        public ProductAttributeGroup(CDataRow cdRow)
        {
            
            GroupID = cdRow.IntValue(GROUPID);
            GroupTypeID = cdRow.IntValue(GROUPTYPEID);
            IsActive = cdRow.BoolValue(ISACTIVE);
            SortOrder = cdRow.IntValue(SORTORDER);
            IsActive = cdRow.BoolValue(ISACTIVE);
            CreatedBy = cdRow.IntValue(CREATEDBY);
            CreatedOn = cdRow.DateTimeValue(CREATEDON);
            ModifiedBy = cdRow.IntValue(MODIFIEDBY);
            ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
        }
        #endregion
        #region "Properties"

        [DataMember]
        public int GroupID { get; set; }
        [DataMember]
        public int GroupTypeID { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public int SortOrder { get; set; }
        [DataMember]
        public int CreatedBy { get; set; }
        [DataMember]
        public DateTime? CreatedOn { get; set; }
        [DataMember]
        public int ModifiedBy { get; set; }
        [DataMember]
        public DateTime? ModifiedOn { get; set; }
        /// <summary>
        /// Attributes that belong to this group. They are serialized with the group when set, and
        /// are null unless something assigns them.
        /// </summary>
        [DataMember]
        public ProductAttribute[] ProductAttributes { get; set; }

        #endregion
    }
}
