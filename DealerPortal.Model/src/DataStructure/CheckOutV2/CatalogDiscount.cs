namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;
    /// <summary>
    /// The discount for one product. The lower-case member names form part of the contract.
    /// </summary>
    public class CatalogDiscount : ICatalogDiscount
    {
        /// <summary>
        /// Gets or sets the product identifier.
        /// </summary>
        public int productId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the price.
        /// </summary>
        public decimal Price
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the discount.
        /// </summary>
        public decimal discount
        {
            get;
            set;
        }
    }
}
