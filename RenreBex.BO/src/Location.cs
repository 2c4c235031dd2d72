/*
 * Represents a location with its restriction flag, its quantities, and its city and state. It is
 * filled from a database row through the column-name constants and serialized as a data contract.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace RenreBex.BO
{
    [DataContract]
    public class Location
    {
        #region Constructors

        public Location() { }

        /// <summary>
        /// Each property is set from the column named by its constant. CREATEDBY and CREATEDON are
        /// not read here, and the class has no properties for them.
        /// </summary>
        public Location(CDataRow cdrow)
        {
            this.ID = cdrow.IntValue(LOCATIONID);
            this.Name = cdrow.StringValue(LOCATIONNAME);
            this.IsRestricted = cdrow.BoolValue(ISRESTRICTED);
            // AvailableQty and Quantity come from separate columns, availableQuantity and
            // quantity, and the class does not derive one from the other.
            this.AvailableQty = cdrow.IntValue(AVAILABLEQUANTITY);
            this.Quantity = cdrow.IntValue(QUANTITY);
            this.City = cdrow.StringValue(CITY);
            this.State = cdrow.StringValue(STATE);
        }

        #endregion Constructors

        #region Private

            public const string LOCATIONID = "LocationID";
            public const string LOCATIONNAME = "LocationName";
            public const string ISRESTRICTED = "IsRestricted";
            public const string AVAILABLEQUANTITY = "availableQuantity";            
            public const string QUANTITY = "quantity";

            public const string CITY = "city";
            public const string STATE = "state";

            public const string CREATEDBY = "locationcreatedby";
            public const string CREATEDON = "locationcreatedon";

        #endregion Private

        [DataMember]
        public Int32 ID { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public Boolean IsRestricted { get; set; }

        [DataMember]
        public Int32 AvailableQty { get; set; }

        [DataMember]
        public Int32 Quantity { get; set; }

        [DataMember]
        public String City { get; set; }

        [DataMember]
        public String State { get; set; }
    }
}
