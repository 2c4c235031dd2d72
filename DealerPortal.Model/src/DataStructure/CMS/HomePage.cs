/*
 * Pairs category navigation with a list of CMS Information items. Both lists stay null until
 * assigned.
 */
using DealerPortal.Model.Contracts.CMS;
using System.Collections.Generic;
using DealerPortal.Model.Datastructure.Category;

namespace DealerPortal.Model.Datastructure.CMS
{    
    public class HomePage : IHomePage
    {        
        public List<Category.Category> CategoryNavigation { get; set; }
        public List<Information> CmsInfo { get; set; }
    }
}
