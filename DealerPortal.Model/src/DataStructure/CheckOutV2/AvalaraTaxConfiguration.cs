namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using Model.Contracts.CheckOutV2;

    /// <summary>
    ///  Represent the Avalara Tax Configuration Structure
    /// </summary>
    public class AvalaraTaxConfiguration : IAvalaraTaxConfiguration
    {
        /// <summary>
        /// Gets or sets the avalara account no.
        /// </summary>

        public string AvalaraAccountNo
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the avalara licencecekey.
        /// </summary>
        public string AvalaraLicencecekey
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the avalara web url.
        /// </summary>
        public string AvalaraWebUrl
        {
            get;
            set;
        }

        /// <summary>
        /// The service endpoint, kept separate from AvalaraWebUrl.
        /// </summary>
        public string AvalaraSVCUrl
        {
            get;
            set;
        }
    }
}
