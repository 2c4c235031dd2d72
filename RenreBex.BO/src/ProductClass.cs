/*
 * Describes a product class group built from a data row: its ID, name, description, active flag,
 * and the modifying user and user group. The products in the class sit in an array that the row
 * constructor does not fill.
 */
using System;
using System.Runtime.Serialization;
using RenreBex.Common;

namespace RenreBex.BO
{
    /// <summary>
    /// Page Description: Declare all the product class details
    /// </summary>
    [DataContract]
    public class ProductClass
    {
        /// <summary>
        /// ID and name read classgroup-prefixed columns while the others use a class prefix or
        /// none, so the row must carry exactly these names.
        /// </summary>
        public const string CLASSID = "classgroupID";
        public const string CLASSNAME = "classgroupName";
        public const string CLASSDESC = "classDesc";
        public const string CLASSISACTIVE = "classIsActive";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";

        public const string CLASSCREATEDBY = "classcreatedby";
        public const string CLASSCREATEDON = "classcreatedon";

        public ProductClass()
        { 
        }
        /// <summary>
        /// Reads six columns into their matching properties. Products stays null after this
        /// constructor until something assigns it.
        /// </summary>
        public ProductClass(CDataRow cdrow)
        {
            ID = cdrow.IntValue(CLASSID);
            Name = cdrow.StringValue(CLASSNAME);
            Description = cdrow.StringValue(CLASSDESC);
            IsActive = cdrow.BoolValue(CLASSISACTIVE);
            ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        /// <summary>
        /// Products in this class, serialized along with the class when set.
        /// </summary>
        [DataMember]
        public Product[] Products { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }
        
        [DataMember]
        public int ModifiedUserGroup { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

    }
}
