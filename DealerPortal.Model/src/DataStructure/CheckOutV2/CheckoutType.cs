namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;
    using DealerPortal.Model.Datastructure.ShoppingCart;
    /// <summary>
    /// Raw checkout input posted from the payment step.
    /// </summary>
    public class CheckoutType : ICheckoutType
    {

        /// <summary>
        /// Gets or sets the shipping address id.
        /// </summary>
        public int ShippingAddressId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the bill address id.
        /// </summary>
        public int BillibgAddressId
        {
            // The property name is misspelled but must stay as it is for binding.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the ship type id.
        /// </summary>
        public int ShipTypeId
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the card number.
        /// </summary>
        public string cardNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the card.
        /// </summary>
        public string CardName
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the CVV.
        /// </summary>
        public string CVV
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the expiry.
        /// </summary>
        public string Expiry
        {
            // Expiry is one string. Its format is set by the code that parses it.
            get;
            set;

        }
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public string Status
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        public string Token
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the payer identifier.
        /// </summary>
        public string PayerId
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the is paypal express.
        /// </summary>
        public bool IsPaypalExpress
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Notes.
        /// </summary>
        /// <value>
        /// The Notes.
        /// </value>
        public string Notes
        {
            get;
            set;
        }
    }
}
