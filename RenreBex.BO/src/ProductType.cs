using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// This describes a product type list properties
    /// </summary>
    public class ProductType
    {
        /// <summary>
        /// Column names the row constructor reads; changing a constant's value changes which
        /// database column fills the property, so keep these in step with the query that produces
        /// the row.
        /// </summary>
        public const string PRODUCTTYPEID = "ProductTypeId";
        public const string PRODUCTTYPENAME = "ProductTypeName";
        public const string DESCRIPTION = "Description";
        public const string CREATEDBY = "CreatedBy";
        public const string ISACTIVE = "isactive";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string CREATEDON = "producttypecreatedon";

        /// <summary>
        ///  This method Initializes a new instance of the ProductType
        /// </summary>
        public ProductType()
        { }

        /// <summary>
        /// This method Initializes a new instance of the ProductType
        /// </summary>
        /// <param name="cdrow"></param>
        public ProductType(CDataRow cdrow)
        {
            // Each property is filled by column name from the row, so the row must come from a
            // query whose columns use these names.
            this.ID = cdrow.IntValue(PRODUCTTYPEID);
            this.Name = cdrow.StringValue(PRODUCTTYPENAME);
            this.Description = cdrow.StringValue(DESCRIPTION);
            this.CreatedBy = cdrow.IntValue(CREATEDBY);
            // The column names here mix casing ("isactive", "modifiedby"); they are written as the
            // query returns them, so keep that casing when editing.
            this.IsActive = cdrow.BoolValue(ISACTIVE);
            this.ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            // Only the id, name, description, active flag and audit user fields are filled here;
            // any other property keeps its default.
            this.ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
        }

        /// <summary> 
        /// Unique to each product type
        /// </summary>    
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// The product type name unique for every entry.
        /// </summary>
        [DataMember]
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// The product type is set to true to be active
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }

        /// <summary>
        ///  Description of the product type
        /// </summary>
        [DataMember]
        public string Description { get;set; }

        /// <summary>
        /// CreatedBy of the product type
        /// </summary>
        [DataMember]
        public int CreatedBy { get; set; }

        /// <summary>
        /// This gets and sets the value for  CatalogModifiedBy (The person who have modified)
        /// </summary>
        [DataMember]
        public int ModifiedBy { get; set; }

        /// <summary>
        /// This gets and sets the value for CatalogModifiedUserGroup (The person level)
        /// </summary>
        [DataMember]
        public int ModifiedUserGroup { get; set; }
    }
}
