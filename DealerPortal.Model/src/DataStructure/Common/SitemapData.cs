/*
 * Pairs a list of URL strings with a single SiteUrl. Nothing here joins or checks them.
 */
using DealerPortal.Model.Contracts.Common;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.Common
{
    public class SitemapData : ISitemapData
    {        
        public List<string> Urls { get; set; }
        public string SiteUrl { get; set; }
    }
}
