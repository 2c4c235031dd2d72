/*
 * Declares the home page contract: a list of content information items and a list of categories
 * for navigation, both replaceable through their setters.
 */
using System.Collections.Generic;
using DealerPortal.Model.Datastructure.CMS;
using DealerPortal.Model.Datastructure.Category;

namespace DealerPortal.Model.Contracts.CMS
{
    public interface IHomePage
    {
        List<Information> CmsInfo
        {
            get;
            set;
        }
        List<DealerPortal.Model.Datastructure.Category.Category> CategoryNavigation { get; set; }
    }
}
