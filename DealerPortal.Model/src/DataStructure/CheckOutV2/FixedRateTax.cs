namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;
    /// <summary>
    /// Represents  Fixed Rate Tax Structure
    /// </summary>
    public class FixedRateTax : IFixedRateTax
    {
        /// <summary>
        /// Gets or sets the fixed tax amount.
        /// </summary>
        public decimal FixedTaxAmount
        {
            // A flat tax amount, not a rate.
            get;
            set;
        }
    }
}
