/*
 * Holds a tracking id with a carrier name and carrier id for one website. The name and id are not
 * kept in step.
 */
using DealerPortal.Model.Contracts.Order;

namespace DealerPortal.Model.Datastructure.Order
{
    public class TrackModel : ITrackModel
    {        
        public int WebsiteId { get; set; }
        public string TrackingId { get; set; }
        public string CarrierName { get; set; }
        public int CarrierId { get; set; }        
    }
}
