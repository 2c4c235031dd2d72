namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;
    using System.Collections.Generic;
    /// <summary>
    ///  Represents Shipment Track Details Structure
    /// </summary>
    public class TrackDetails : ITrackDetails
    {
        /// <summary>
        /// Gets or sets the events.
        /// </summary>
        public List<TrackEvents> Events
        {
            get;
            set;
        }
    }
}
