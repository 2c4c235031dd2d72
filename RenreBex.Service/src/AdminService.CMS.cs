/*
 * Exposes dealer email template operations (paged listing, save or update, fetch by ID,
 * active-status toggle and delete) on AdminService by passing each call's arguments unchanged to
 * the matching method of a new BLL.DealerPortal.CMS. Each method builds its own CMS object, so
 * calls share no state and need no set order. A failure is logged and then rethrown, so callers
 * still receive it.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.Service.Admin;
using RenreBex.BLL;
using RenreBex.BO;
using RenreBex.Common;
using RenreBex.BO.DealerPortal;

namespace RenreBex.Service
{
    public partial class AdminService
    {
        /// <summary>
        /// Paging and sorting come from objPage, and the CMS layer builds the CustomGrid returned
        /// here.
        /// </summary>
        public BO.CustomGrid GetAllDealerEmailTemplate(BO.PageingSorting objPage, int userId, string filter, int websiteid)
        {

            try
            {
                BLL.DealerPortal.CMS _objCMS = new BLL.DealerPortal.CMS();
                return _objCMS.GetAllDealerEmailTemplate(objPage, userId, filter, websiteid);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                // A bare throw keeps the original stack trace after logging, where throw exc would
                // reset it.
                throw;
            }

        }

        public BO.DealerPortal.Website SaveAndUpdateDealerEmailTemplate(BO.DealerPortal.Website objTemplateDealer, int userId)
        {

            try
            {
                BLL.DealerPortal.CMS _objCMS = new BLL.DealerPortal.CMS();
                // The same Website type goes in and comes back, so the caller gets whatever the
                // CMS layer returns after saving.
                return _objCMS.SaveAndUpdateDealerEmailTemplate(objTemplateDealer, userId);

            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }

        }

        public BO.DealerPortal.Website GetDealerEmailTemplateByID(int templateID, int WebsiteId, int userId, string filter)
        {

            try
            {
                BLL.DealerPortal.CMS _objCMS = new BLL.DealerPortal.CMS();
                return _objCMS.GetDealerEmailTemplateByID(templateID, WebsiteId, userId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }

        }

        public string UpdateDealerEmailTemplateIsActiveStatusbyID(int templateID, int WebsiteId, bool IsActive, int userid)
        {

            try
            {
                BLL.DealerPortal.CMS _objCMS = new BLL.DealerPortal.CMS();
                // The status string comes straight from the CMS layer, without any change here.
                return _objCMS.UpdateDealerEmailTemplateIsActiveStatusbyID(templateID, WebsiteId, IsActive, userid);

            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }

        }

        public RenreBex.BO.DealerPortal.Website DeleteDealerEmailTemplate(int templateID, int WebsiteId, int userId)
        {

            try
            {
                BLL.DealerPortal.CMS _objCMS = new BLL.DealerPortal.CMS();
                // Deleting returns a Website object from the CMS layer rather than a flag.
                return _objCMS.DeleteDealerEmailTemplate(templateID, WebsiteId, userId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }

        }

      
    }
}
