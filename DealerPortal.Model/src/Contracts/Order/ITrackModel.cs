/*
 * Contract for a shipment tracking request: website, tracking id, and carrier by both name and id.
 */
namespace DealerPortal.Model.Contracts.Order
{
    public interface ITrackModel
    {
        int WebsiteId { get; set; }

        string TrackingId { get; set; }

        string CarrierName { get; set; }

        int CarrierId { get; set; }
    }
}
