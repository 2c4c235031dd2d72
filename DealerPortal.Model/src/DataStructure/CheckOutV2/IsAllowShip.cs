namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;
    /// <summary>
    ///  Represent the Allow Ship Structure
    /// </summary>
    public class IsAllowShip : IIsAllowShip
    {
        /// <summary>
        /// Gets or sets a value indicating whether [is allow ship status].
        /// </summary>

        public bool IsAllowShipStaus
        {
            // The name is spelled this way, and binding depends on the exact name.
            get;
            set;
        }
    }
}
