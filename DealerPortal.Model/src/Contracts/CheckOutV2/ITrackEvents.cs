/*
 * Declares one tracking event with status and location, keeping date and time as separate strings.
 */
using System;

namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface ITrackEvents
    {        
        String Date { get; set; }

        String Time { get; set; }

        String Status { get; set; }

        String Location { get; set; }

        String City { get; set; }

        String State { get; set; }
    }
}
