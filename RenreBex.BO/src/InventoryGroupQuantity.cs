/*
 * Maps one row of inventory data to a group id, group name, quantity and multiples flag. The
 * CDataRow constructor reads each field by the column names in the constants, and the default
 * constructor leaves all four at their defaults for callers to set.
 */
namespace RenreBex.BO
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Class for Inventory Group Quantity.
    /// Purpose - This class describes Inventory Group Quantity Filds.
    /// </summary>
    [DataContract]
    public class InventoryGroupQuantity
    {
        #region "Constants"

        /// <summary>
        /// Column keys passed to CDataRow; renaming one changes which column the constructor reads.
        /// </summary>
        public const string GROUPID = "invcompanyGroupId";
        public const string QUANTITY = "invQuantity";
        public const string GROUPNAME = "invCompnayGroupName";
        public const string ISMULTIPLES = "invIsMultiples";

        #endregion

        #region "Constructor"

        /// <summary>
        /// Default constructor
        /// </summary>
        public InventoryGroupQuantity()
        {
        }

        /// <summary>
        /// InventoryGroupQuantity
        /// </summary>
        /// <param name="cdrow"></param>
        public InventoryGroupQuantity(CDataRow cdrow)
        {
            GroupID = cdrow.IntValue(GROUPID);
            // Read with IntValue and converted implicitly to the decimal property.
            Quantity = cdrow.IntValue(QUANTITY);
            GroupName = cdrow.StringValue(GROUPNAME);
            IsMultiples = cdrow.BoolValue(ISMULTIPLES);
        }

        #endregion

        #region "Properties"

        [DataMember]
        public  int GroupID { get; set; } 
        
        [DataMember]
        public  decimal Quantity { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public bool IsMultiples { get; set; }

        #endregion
    }
}
