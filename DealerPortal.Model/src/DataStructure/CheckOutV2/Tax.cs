namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;
    /// <summary>
    /// Represents Tax Structure
    /// </summary>
    public class Tax:ITax
    {
        /// <summary>
        /// Gets or sets the shipping tax amount.
        /// </summary>

        public decimal ShippingTaxAmount
        {
            get;
            set;
        }
         /// <summary>
        /// Gets or sets the handling tax amount.
        /// </summary>
        public decimal HandlingTaxAmount
        {
            get;
            set;
        }

    }
}
