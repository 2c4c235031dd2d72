/*
 * Carries one shipping method's id, name, value and tracking number, read from a data row by the
 * column names in its constants; Shopper builds one from its own row when that row has the
 * shippingmethodid column.
 */
using RenreBex.Common;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    public class ShippingMethod
    {
        public const string SHIPPINGMETHODID = "shippingmethodid";
        public const string SHIPPINGMETHODNAME = "shippingmethodname";
        public const string SHIPPINGMETHODVALUE = "shippingmethodvalue";
        /// <summary>
        /// Unlike the other three column names, this one is mixed case.
        /// </summary>
        public const string TRACKINGNO = "TrackingNo";

        public ShippingMethod() { }

        public ShippingMethod(CDataRow cdRow)
        {
            ID = cdRow.IntValue(SHIPPINGMETHODID);
            Name = cdRow.StringValue(SHIPPINGMETHODNAME);
            Value = cdRow.StringValue(SHIPPINGMETHODVALUE);
            TrackingNo = cdRow.StringValue(TRACKINGNO);
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string TrackingNo { get; set; }
    }
}
