namespace RenreBex.BO
{
    using System.Runtime.Serialization;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// class for Payment Methods
    /// Purpose- This class describes the fields of Payment Methods.
    /// </summary>
    public class PaymentMethods
    {
        /// <summary>
        /// Column names read from the payment method result set.
        /// </summary>
        public const string PAYMENTMETHODID = "paymentid";
        public const string PAYMENTNAMEDNAME = "paymentname";   

        #region "Constructor"

        /// <summary>
        /// Has DataMember attributes but no DataContract on the class, so the serializer does not
        /// treat this as a data contract and ignores those attributes.
        /// </summary>
        public PaymentMethods()
        {
            //Empty Constructor
        }

        /// <summary>
        /// Used to get the CdRow 
        /// </summary>
        /// <param name="cdRow"></param>
        public PaymentMethods(CDataRow cdRow)
        {
            // Reads only the id and name columns.
            ID = cdRow.IntValue(PAYMENTMETHODID);
            Name = cdRow.StringValue(PAYMENTNAMEDNAME);
        }

        #endregion

        /// <summary>
        /// Payment Method ID
        /// </summary>
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// Payment Method Name
        /// </summary>
        [DataMember]
        public string Name { get; set; }        
    }
}
