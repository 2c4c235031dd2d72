/*
 * Contract for header or footer content: logo URL, site name and a list of Menu entries.
 */
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Common
{
    public interface IHeaderFooter
    {
        string LogoUrl { get; set; }

        string SiteName { get; set; }

        List<Datastructure.Common.Menu> Menu { get; set; }

    }
}
