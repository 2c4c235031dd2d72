namespace DealerPortal.Model.Datastructure.Common
{
    using DealerPortal.Model.Contracts.Common;
    using System.Collections.Generic;

    /// <summary>
    /// The page header or footer: logo, site name and menu.
    /// </summary>
    public class HeaderFooter : IHeaderFooter
    {
        public string LogoUrl { get; set; }

        public string SiteName { get; set; }

        public List<Menu> Menu { get; set; }
    }
}
