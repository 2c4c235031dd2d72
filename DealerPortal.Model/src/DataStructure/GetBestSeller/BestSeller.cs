/*
 * Pairs an integer Categoryid with an integer WebsiteId.
 */
using DealerPortal.Model.Contracts.GetBestSeller;

namespace DealerPortal.Model.Datastructure.GetBestSeller
{    
    public class BestSeller : IBestSeller
    {
        public int Categoryid { get; set; }
        public int WebsiteId { get; set; }
    }
}
