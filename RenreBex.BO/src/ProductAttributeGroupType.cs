/*
 * Maps one product attribute group type row into a data contract, along with the product it
 * belongs to and the user group that last changed it. The row constructor reads each column named
 * by the constants. The ProductAttributeGroups array is not read from the row. Once that array is
 * assigned, and each group's own attribute array is too, the type, its groups and their attributes
 * form a three-level tree.
 */
using System;
using System.Runtime.Serialization;
using RenreBex.Common;

namespace RenreBex.BO
{
    /// <summary>
    /// Page Description: Product Attribute Group Type with all the properties 
    /// </summary>
    [DataContract]
    public class ProductAttributeGroupType
    {
        #region "Constants"
        /// <summary>
        /// PRODUCTID is the only name here without the prodgt prefix, so the row must expose the
        /// product ID under that plain name.
        /// </summary>
        public const string PRODUCTID = "productid";
        public const string GROUPTYPEID = "prodgtid";
        public const string NAME = "prodgtname";
        public const string GROUPDESCRIPTION = "prodgtdescription";
        public const string ISACTIVE = "prodgtisactive";
        public const string SORTORDER = "prodgtsortorder";
        public const string CREATEDBY = "prodgtcreatedby";
        public const string CREATEDON = "prodgtcreatedon";
        public const string MODIFIEDBY = "prodgtmodifiedby";
        public const string MODIFIEDON = "prodgtmodifiedon";
        /// <summary>
        /// This name mixes case, unlike its neighbours. Keep the spelling exactly as written so it
        /// still matches the column.
        /// </summary>
        public const string MODIFIEDUSERGROUP = "prodgtmodifiedUserGroup";
        #endregion
        #region "Constructors"

        public ProductAttributeGroupType()
        {
        }

        /// <summary>
        /// Copies all eleven scalar columns into their properties, with ProductID and
        /// ModifiedUserGroup read last. ProductAttributeGroups stays null after this constructor.
        /// </summary>
        public ProductAttributeGroupType(CDataRow cdRow)
        {
            GroupTypeID = cdRow.IntValue(GROUPTYPEID);
            Name = cdRow.StringValue(NAME);
            GroupDescription = cdRow.StringValue(GROUPDESCRIPTION);
            IsActive = cdRow.BoolValue(ISACTIVE);
            SortOrder = cdRow.IntValue(SORTORDER);
            CreatedBy = cdRow.IntValue(CREATEDBY);
            CreatedOn = cdRow.DateTimeValue(CREATEDON);
            ModifiedBy = cdRow.IntValue(MODIFIEDBY);
            ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            ProductID = cdRow.IntValue(PRODUCTID);
            ModifiedUserGroup = cdRow.IntValue(MODIFIEDUSERGROUP);
        }
        #endregion
        #region "Properties"
        
        [DataMember]
        public int GroupTypeID { get; set; }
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
        /// Groups under this type, each of which can carry its own ProductAttributes array when
        /// set.
        /// </summary>
        [DataMember]
        public ProductAttributeGroup[] ProductAttributeGroups { get; set; }
        [DataMember]
        public int ProductID { get; set; }
        [DataMember]
        public int ModifiedUserGroup { get; set; }
        #endregion
    }
}
