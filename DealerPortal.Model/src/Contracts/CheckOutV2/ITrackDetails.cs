/*
 * Declares shipment tracking as a list of tracking events.
 */
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface ITrackDetails
    {
        List<Datastructure.CheckOutV2.TrackEvents> Events { get; set; }
    }
}
