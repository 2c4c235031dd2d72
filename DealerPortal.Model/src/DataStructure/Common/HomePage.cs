/*
 * Groups header, footer and navigation menu. Header and Footer share the HeaderFooter type.
 */
using DealerPortal.Model.Contracts.Common;

namespace DealerPortal.Model.Datastructure.Common
{    
    public class HomePage : IHomePage
    {        
        public HeaderFooter Header { get; set; }
        public HeaderFooter Footer { get; set; }
        public NavigationMenu NavigationMenu { get; set; }
    }
}
