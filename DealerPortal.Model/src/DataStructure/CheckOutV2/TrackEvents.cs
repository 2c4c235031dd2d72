/*
 * A plain ITrackEvents record of one shipment tracking event.
 */
namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;

    /// <summary>
    /// One event of a shipment's tracking.
    /// </summary>
    public class TrackEvents : ITrackEvents
    {
        /// <summary>
        /// Date and Time are separate strings rather than a DateTime, and nothing here parses or
        /// checks them.
        /// </summary>
        public string Date { get; set; }

        public string Time { get; set; }

        public string Status { get; set; }

        public string Location { get; set; }

        public string City { get; set; }

        public string State { get; set; }
    }
}
