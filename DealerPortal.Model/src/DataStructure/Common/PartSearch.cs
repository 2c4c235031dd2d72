/*
 * Scopes a list of PartFinder name-value pairs to a single website id.
 */
using DealerPortal.Model.Contracts.Common;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.Common
{    
    public class PartSearch : IPartSearch
    {        
        public int WebsiteId { get; set; }
        public List<PartFinder> Search { get; set; }
    }
}
