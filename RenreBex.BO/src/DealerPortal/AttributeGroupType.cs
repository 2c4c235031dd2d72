/*
 * Describes a dealer-portal attribute group type as a data contract. The row constructor maps
 * gt-prefixed columns, plus unprefixed modifiedUserGroup and websiteid columns, onto the scalar
 * properties. It leaves the ProductAttributes, AttributeGroups and CatalogAttributes arrays null
 * for callers to fill. Each data member is serialized under its property name, so renaming a
 * property changes the contract.
 */
using System;
using System.Web;
using System.Runtime.Serialization;

namespace RenreBex.BO.DealerPortal
{
    [DataContract]
    public class AttributeGroupType
    {

        #region Constructor
        public AttributeGroupType()
        {
        }

        /// <summary>
        /// Reads eleven columns in one pass and touches none of the array properties.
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
            this.WebsiteId = cdRow.IntValue(WEBSITEID);
        }

        #endregion

        #region Data Column
        /// <summary>
        /// All names but the last two carry a gt prefix and differ from their property names, so
        /// the mapping lives only in these constants. The last two read the unprefixed
        /// modifiedUserGroup and websiteid columns.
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
        public const string WEBSITEID = "websiteid";

        #endregion

        #region Service Data

        [DataMember]
        public int GroupTypeID { get; set; }

        [DataMember]
        public int WebsiteId { get; set; }
        
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string GroupDescription { get; set; }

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
        /// The three array members (this one, AttributeGroups and CatalogAttributes) are not filled
        /// from the row and stay null until set.
        /// </summary>
        [DataMember]
        public ProductAttribute[] ProductAttributes { get; set; }

        [DataMember]
        public AttributeGroup[] AttributeGroups { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }

        /// <summary>
        /// Holds Catalog objects; the row constructor does not set it.
        /// </summary>
        [DataMember]
        public Catalog[] CatalogAttributes { get; set; }


        #endregion
        
    }

}
