/*
 * Carries site-wide settings for a website: a string-keyed settings dictionary, header and footer
 * entries, and a customer record of type Account.Home.
 */
using DealerPortal.Model.Contracts;
using DealerPortal.Model.Datastructure.Common;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure
{
    public class ApplicationConfigurations : IApplicationConfigurations
    {
        public Dictionary<string, string> Configs { get; set; }
        public List<HeaderFooter> Header { get; set; }
        public List<HeaderFooter> Footer { get; set; }
        public DealerPortal.Model.Datastructure.Account.Home CustomerDetail { get; set; }
    }
}
