using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Linq;
using System.Xml.Serialization;
namespace RenreBex.BO.DealerPortal
{
    /// <summary>
    /// Product attribute group; its columns carry an "ag" prefix so they can share one row with
    /// product attribute columns.
    /// </summary>
    [DataContract]
  
    public class AttributeGroup
    {
        #region Serializable Properties
        public const string GROUPID = "agid";
        public const string GROUPTYPEID = "agtypeid";
        public const string ISACTIVE = "agisactive";
        public const string SORTORDER = "agsortorder";
        public const string CREATEDBY = "agcreatedby";
        public const string CREATEDON = "agcreatedon";
        public const string MODIFIEDBY = "agmodifiedby";
        public const string MODIFIEDON = "agmodifiedon";
        /// <summary>
        /// This column and websiteid have no "ag" prefix, so in a joined row they may share a name
        /// with columns of other tables.
        /// </summary>
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup"; 
        public const string WEBSITEID = "websiteid";
        #endregion

       // For Add,Update
        public AttributeGroup()
        {

        }

        //For fetch 
        public AttributeGroup(CDataRow cdRow)
        {
            
            // Reads the group from a row; ProductAttributes is not filled here and stays null.
            GroupID = cdRow.IntValue(GROUPID);
            GroupTypeID = cdRow.IntValue(GROUPTYPEID);
            IsActive = cdRow.BoolValue(ISACTIVE);
            SortOrder = cdRow.IntValue(SORTORDER);
            // IsActive is read twice from the same column; the second read gives the same value.
            IsActive = cdRow.BoolValue(ISACTIVE);
            CreatedBy = cdRow.IntValue(CREATEDBY);
            CreatedOn = cdRow.DateTimeValue(CREATEDON);
            ModifiedBy = cdRow.IntValue(MODIFIEDBY);
            ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);

            // A single product attribute is built only when the row joins attribute columns;
            // otherwise ProductAttribute stays null.
            if (cdRow.Contains("pattributeId"))
            {
                this.ProductAttribute = new ProductAttribute(cdRow);
            }
            ModifiedUserGroup = cdRow.IntValue(MODIFIEDUSERGROUP);
            WebsiteID = cdRow.IntValue(WEBSITEID);
        }


        #region [Properties]
        [DataMember]
        public int GroupID { get; set; }

        /// <summary>
        /// Stores the WebsiteID.
        /// </summary>
        [DataMember]
        public int WebsiteID { get; set; }

        /// <summary>
        /// Stores the Type ID.
        /// </summary>
        [DataMember]
        public int GroupTypeID { get; set; }

        /// <summary>
        /// Checks if parameter is active.
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }

        /// <summary>
        /// Stores the sort order.
        /// </summary>
        [DataMember]
        public int SortOrder { get; set; }

        /// <summary>
        /// Stores the user ID who has created the parameter.
        /// </summary>
        [DataMember]
        public int CreatedBy { get; set; }

        /// <summary>
        /// Stores the created on detail.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> CreatedOn { get; set; }

        /// <summary>
        /// Stores the user ID who has modified the record.
        /// </summary>
        [DataMember]
        public int ModifiedBy { get; set; }

        /// <summary>
        /// Stores the modified on detail.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> ModifiedOn { get; set; }

        /// <summary>
        /// The array and the single ProductAttribute are separate; the row constructor fills only
        /// the single one.
        /// </summary>
        [DataMember]
        public ProductAttribute[] ProductAttributes { get; set; }

        [DataMember]
        public ProductAttribute ProductAttribute { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }

        #endregion
    }
}
