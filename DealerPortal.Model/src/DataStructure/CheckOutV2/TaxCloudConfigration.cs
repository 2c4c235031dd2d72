namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using Model.Contracts.CheckOutV2;
    /// <summary>
    /// Represent the TaxCloud Configuration Structure
    /// </summary>
    public class TaxCloudConfigration : ITaxCloudConfigration
    {

        /// <summary>
        /// Gets or sets the tax cloud USPS.
        /// </summary>
        public string TaxCloudUSPS
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the tax cloud API login identifier.
        /// </summary>
        public string TaxCloudApiLoginId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the tax cloud API key.
        /// </summary>
        public string TaxCloudApiKey
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the shopping tic.
        /// </summary>
        public string ShoppingTic
        {
            // The tax code for shipping charges, paired with HandlingTic for handling.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the handling tic.
        /// </summary>
        public string HandlingTic
        {
            get;
            set;
        }
    }
}
