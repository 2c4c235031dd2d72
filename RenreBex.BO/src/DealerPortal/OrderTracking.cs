/*
 * Carries shipment tracking details for one order (tracking number, shipping method, PO number,
 * customer and email) as a data contract, filled from a CDataRow by the column-name constants or
 * set directly.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.DealerPortal
{
    [DataContract]
    public class OrderTracking
    {

        #region Constructor

        public OrderTracking()
        {

        }

        public OrderTracking(CDataRow cdRow)
        {

            // ID is read from the orderId column, while CustomerOrderId comes from a separate
            // customerorderid column.
            this.ID = cdRow.IntValue(ORDERID);
            this.CustomerOrderId = cdRow.IntValue(CUSTOMERORDERID);
            this.EmailId = cdRow.StringValue(EMAILID);
            this.TrackingNumber = cdRow.StringValue(TRACKINGNUMBER);
            this.ShippingMethodName = cdRow.StringValue(SHIPPINGMETHODNAME);
            this.ShippingMethodId = cdRow.IntValue(SHIPPINGMETHODID);
            this.POnumber = cdRow.StringValue(PONUMBER);
            // customerId and createdby keep lower-case property names. Since their DataMember
            // attributes give no Name, these exact spellings are the serialized member names, and
            // renaming them changes what clients receive.
            this.customerId = cdRow.IntValue(CUSTOMERID);
            this.WebsiteId = cdRow.IntValue(WEBSITEID);
            this.createdby = cdRow.IntValue(CREATEDBY);
        }

        #endregion

        #region Service Data

        /// <summary>
        /// These constants sit in the Service Data region beside the properties, but they are row
        /// column names. orderId, customerId and websiteId are written in camel case.
        /// </summary>
        public const string ORDERID = "orderId";
        public const string CUSTOMERORDERID = "customerorderid";
        public const string EMAILID = "emailid";
        public const string TRACKINGNUMBER = "trackingnumber";
        public const string SHIPPINGMETHODNAME = "shippingmethodname";
        public const string SHIPPINGMETHODID = "shippingmethodid";
        public const string PONUMBER = "ponumber";
        public const string CUSTOMERID = "customerId";
        public const string WEBSITEID = "websiteId";
        public const string CREATEDBY = "createdby";

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int WebsiteId { get; set; }

        [DataMember]
        public int CustomerOrderId { get; set; }

        [DataMember]
        public int customerId { get; set; }

        [DataMember]
        public string EmailId { get; set; }

        [DataMember]
        public string TrackingNumber { get; set; }

        [DataMember]
        public string ShippingMethodName { get; set; }

        [DataMember]
        public int ShippingMethodId { get; set; }

        [DataMember]
        public string POnumber { get; set; }

        [DataMember]
        public int createdby { get; set; }


        #endregion

    }
}
