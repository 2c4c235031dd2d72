/*
 * Contract carrying a list of URL strings and the SiteUrl they belong to.
 */
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Common
{
    public interface ISitemapData
    {
        List<string> Urls { get; set; }

        string SiteUrl { get; set; } 
    }
}
