/*
 * Contract for a search request: a WebsiteId plus the list of PartFinder name/value pairs.
 */
using System.Collections.Generic;
using DealerPortal.Model.Datastructure.Common;

namespace DealerPortal.Model.Contracts.Common
{
    public interface IPartSearch
    {
        int WebsiteId { get; set; }
        List<PartFinder> Search { get; set; }

    }
}
