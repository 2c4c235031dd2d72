namespace DealerPortal.Model.Datastructure.CheckOut
{
    using DealerPortal.Model.Contracts.CheckOut;

    /// <summary>
    /// A payment method offered on a website. IsPayPalExpress and PayPalExpressMethodId go together
    /// as a pair.
    /// </summary>
    public class PaymentMethod : IPaymentMethod
    {
        /// <summary>
        /// Gets or sets the website identifier.
        /// </summary>
        /// <value>
        /// The website identifier.
        /// </value>
        public int WebsiteId { get; set; }

        /// <summary>
        /// Gets or sets the name of the method.
        /// </summary>
        public string MethodName { get; set; }

        /// <summary>
        /// Gets or sets the methodid.
        /// </summary>
        public int Methodid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is show card component.
        /// </summary>
        public bool IsShowCardComponent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is pay pal express.
        /// </summary>
        public bool IsPayPalExpress { get; set; }

        /// <summary>
        /// Gets or sets the identifier of paypal express method.
        /// </summary>
        public int PayPalExpressMethodId { get; set; }
    }
}
