namespace DealerPortal.Model.Datastructure.CheckOut
{
    using DealerPortal.Model.Contracts.CheckOut;

    /// <summary>
    /// One quoted shipping option. ShipAmount and HandlingAmount are kept apart so each can be
    /// taxed or shown on its own.
    /// </summary>
    public class ShippingAmount : IShippingAmount
    {
        /// <summary>
        /// Gets or sets the handling amount.
        /// </summary>
        /// <value>
        /// The handling amount.
        /// </value>
        public decimal HandlingAmount { get; set; }

        /// <summary>
        /// Gets or sets the method identifier.
        /// </summary>
        /// <value>
        /// The method identifier.
        /// </value>
        public int MethodID { get; set; }

        /// <summary>
        /// Gets or sets the service.
        /// </summary>
        /// <value>
        /// The service.
        /// </value>
        public string Service { get; set; }

        /// <summary>
        /// Gets or sets the ship amount.
        /// </summary>
        /// <value>
        /// The ship amount.
        /// </value>
        public decimal ShipAmount { get; set; }

        /// <summary>
        /// Gets or sets the type of the ship.
        /// </summary>
        /// <value>
        /// The type of the ship.
        /// </value>
        public int ShipType { get; set; }
    }
}
