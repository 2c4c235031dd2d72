/*
 * Describes an attribute group, tied to its group type by GroupTypeID, as a serializable contract.
 * The row constructor copies the prefixed columns into scalar properties. When the same row also
 * has product attribute columns, it builds one ProductAttribute from that row. The
 * ProductAttributes array is never filled here and is left for callers.
 */
using System;
using System.Runtime.Serialization;
using RenreBex.Common;

namespace RenreBex.BO
{
    [DataContract]
    public class AttributeGroup
    {
        /// <summary>
        /// Most keys carry an ag prefix, which separates them from the gt-prefixed keys of
        /// AttributeGroupType. MODIFIEDUSERGROUP has no prefix and is the same key used by the
        /// other classes here.
        /// </summary>
        public const string GROUPID = "agid";
        public const string GROUPTYPEID = "agtypeid";
        public const string ISACTIVE = "agisactive";
        public const string SORTORDER = "agsortorder";
        public const string CREATEDBY = "agcreatedby";
        public const string CREATEDON = "agcreatedon";
        public const string MODIFIEDBY = "agmodifiedby";
        public const string MODIFIEDON = "agmodifiedon";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
    
        public AttributeGroup()
        {
        }

        /// <summary>
        /// Reads one group row. Date and type conversions, and what a missing column yields, are
        /// decided in CDataRow.
        /// </summary>
        public AttributeGroup(CDataRow cdRow)
        {
            this.GroupID = cdRow.IntValue(GROUPID);
            this.GroupTypeID = cdRow.IntValue(GROUPTYPEID);
            this.IsActive = cdRow.BoolValue(ISACTIVE);
            this.SortOrder = cdRow.IntValue(SORTORDER);
            this.IsActive = cdRow.BoolValue(ISACTIVE);
            this.CreatedBy = cdRow.IntValue(CREATEDBY);
            this.CreatedOn = cdRow.DateTimeValue(CREATEDON);
            this.ModifiedBy = cdRow.IntValue(MODIFIEDBY);
            this.ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            // A ProductAttribute is built only when the row has the pattributeId column, so rows
            // from queries without that join leave ProductAttribute null.
            if (cdRow.Contains("pattributeId"))
            {
                this.ProductAttribute = new ProductAttribute(cdRow);
            }
            this.ModifiedUserGroup = cdRow.IntValue(MODIFIEDUSERGROUP);
        }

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
        /// Filled by callers, not by the row constructor. It is separate from the single
        /// ProductAttribute taken from the row.
        /// </summary>
        [DataMember]
        public ProductAttribute[] ProductAttributes { get; set; }

        [DataMember]
        public ProductAttribute ProductAttribute { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }
    }
}
