/*
 * Describes an attribute group type, with its name, description, active flag, sort order and audit
 * fields, as a serializable contract. The row constructor copies the gt-prefixed columns into
 * scalar properties. The ProductAttributes and AttributeGroups arrays are not read from the row,
 * so callers attach the related objects themselves. AttributeGroup links back to a type through
 * its GroupTypeID.
 */
using System;
using System.Runtime.Serialization;
using RenreBex.Common;

namespace RenreBex.BO
{
    [DataContract]
    public class AttributeGroupType
    {
        /// <summary>
        /// The gt prefix keeps these keys apart from the ag-prefixed keys of AttributeGroup.
        /// modifiedUserGroup is shared.
        /// </summary>
        public const string GROUPTYPEID = "gtid";
        public const string NAME = "gtname";
        public const string GROUPDESCRIPTION = "gtdescription";
        public const string ISACTIVE = "gtisactive";
        public const string SORTORDER = "gtsortorder";
        public const string CREATEDBY = "gtcreatedby";
        public const string CREATEDON = "gtcreatedon";
        public const string MODIFIEDBY = "gtmodifiedby";
        public const string MODIFIEDON = "gtmodifiedon";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";

        public AttributeGroupType()
        {
        }

        /// <summary>
        /// Copies each listed column into its property. The conversions are done by CDataRow.
        /// </summary>
        public AttributeGroupType(CDataRow cdRow)
        {
            this.GroupTypeID = cdRow.IntValue(GROUPTYPEID);
            this.Name = cdRow.StringValue(NAME);
            this.GroupDescription = cdRow.StringValue(GROUPDESCRIPTION);
            this.IsActive = cdRow.BoolValue(ISACTIVE);
            this.SortOrder = cdRow.IntValue(SORTORDER);
            this.CreatedBy = cdRow.IntValue(CREATEDBY);
            this.CreatedOn = cdRow.DateTimeValue(CREATEDON);
            this.ModifiedBy = cdRow.IntValue(MODIFIEDBY);
            this.ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            this.ModifiedUserGroup = cdRow.IntValue(MODIFIEDUSERGROUP);
        }

        [DataMember] 
        public int GroupTypeID { get; set; }

        [DataMember] 
        public string Name { get; set; }

        [DataMember] 
        public string GroupDescription { get; set; }

        [DataMember] 
        public bool IsActive { get; set; }

        /// <summary>
        /// An int ordering value read from gtsortorder. Sorting by it is left to callers.
        /// </summary>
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
        /// Neither array is filled by the row constructor. Both stay null until a caller sets them.
        /// </summary>
        [DataMember]
        public ProductAttribute[] ProductAttributes { get; set; }
         
        [DataMember]
        public AttributeGroup[] AttributeGroups { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }
    }
}
