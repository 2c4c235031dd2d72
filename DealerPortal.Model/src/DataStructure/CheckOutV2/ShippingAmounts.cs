namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;

    /// <summary>
    /// Represents Shipping Amount Structure
    /// </summary>
    public class ShippingAmounts : IShippingAmounts
    {

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        public int Id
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
        /// Gets or sets the handling amount.
        /// </summary>
        public decimal HandlingAmount
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ship amount.
        /// </summary>
        public decimal ShippingAmount
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the type of the ship service.
        /// </summary>
        public string ShipServiceType
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the name of the ship service.
        /// </summary>
        public string ShipServiceName
        {
            get;
            set;
        }
    }
}
