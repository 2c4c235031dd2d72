/*
 * Represents a product family as a data contract. The row constructor fills the id, name, active
 * flag, description and the two modified fields from the columns named by the constants.
 * ProductAttributes and the two dates are not read from the row and stay null until set directly.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class Family
    {
        #region Member variables
        /// <summary>
        /// Family ID
        /// </summary>
        [DataMember]
        public int ID { get; set; }
        /// <summary>
        /// Family Name
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Stays null after the row constructor, so the attributes must be assigned separately.
        /// </summary>
        [DataMember]
        public ProductAttribute[] ProductAttributes { get; set; }

        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember] 
        public int ModifiedUserGroup { get; set; }

        /// <summary>
        /// Both dates are nullable, so a family can carry no creation or modification time.
        /// </summary>
        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        
        #endregion
        #region Columns
        public const string FAMILYID = "familyID";
        public const string FAMILYNAME = "familyName";
        public const string FAMILYISACTIVE = "familyIsActive";
        public const string DESCRIPTION = "familyDescription";
        /// <summary>
        /// Unlike the family-prefixed columns, modifiedby and modifiedUserGroup have no prefix and
        /// use the same names as DiscountGroup's constants.
        /// </summary>
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string FAMILYCREATEDBY = "familycreatedby";
        public const string FAMILYCREATEDON = "familycreatedon";
        #endregion

        #region Constructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        public Family()
        {
        }
        /// <summary>
        /// This Constructor is used to get data from Database
        /// </summary>
        /// <param name="cdrow"></param>
        public Family(CDataRow cdrow)
        {
            // Each assignment is independent, so the order can change freely.
            ID = cdrow.IntValue(FAMILYID);
            Name = cdrow.StringValue(FAMILYNAME);
            IsActive = cdrow.BoolValue(FAMILYISACTIVE);
            Description = cdrow.StringValue(DESCRIPTION);
            ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);

        }
        #endregion
    }
}
