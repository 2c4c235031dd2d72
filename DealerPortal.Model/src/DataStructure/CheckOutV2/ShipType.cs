namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;
    /// <summary>
    ///  Represent the Shipping Type
    /// </summary>
    public class ShipType : IShipType
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is custom ship.
        /// </summary>

        public bool IsCustomShip
        {
            get;
            set;
        }
    }
}
