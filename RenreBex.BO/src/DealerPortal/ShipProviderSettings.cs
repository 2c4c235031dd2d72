/*
 * Holds one shipping-provider setting as a name and value pair with a data type id, read from a
 * CDataRow or set directly. Value stays a string whatever DataTypeId holds, so any conversion is
 * left to the code that uses it.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.DealerPortal
{
    [DataContract]
    public class ShipProviderSettings
    {
        #region Constructor

        public ShipProviderSettings()
        {

        }


        public ShipProviderSettings(CDataRow cdRow)
        {

            // ID is read from the typeid column.
            this.ID = cdRow.IntValue(TYPEID);
            this.Name = cdRow.StringValue(NAME);
            this.Value = cdRow.StringValue(VALUE);
            this.DataTypeId = cdRow.IntValue(DATATYPEID);

        }
        #endregion

        #region Service Data

        public const string TYPEID = "typeid";
        public const string NAME = "name";
        public const string VALUE = "value";
        public const string DATATYPEID = "datatypeid";

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public int DataTypeId { get; set; }

        #endregion
    }

}
