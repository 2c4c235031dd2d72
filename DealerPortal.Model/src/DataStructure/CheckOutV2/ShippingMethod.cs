namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;
    using System.Collections.Generic;
    /// <summary>
    /// A shipping method with its settings and the amounts quoted for it.
    /// </summary>
    public class ShippingMethod : IShippingMethod
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        public long Id
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the configuraiton.
        /// </summary>
        public List<ShippingMethodConfiguration> Configuraiton
        {
            // The property name is misspelled but must stay as it is for binding.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the shipping amounts.
        /// </summary>

        public List<ShippingAmounts> ShippingAmounts
        {
            get;
            set;
        }


    }
}
