#region Namespaces

#region System

using System;
using System.Collections.Generic;
using System.ServiceModel;

#endregion

#region Dealer Portal

using DealerPortalBO = RenreBex.BO.DealerPortal;

using BLLDealerCMS = RenreBex.BLL.DealerPortal;

#endregion

#region RenreBex

using BO = RenreBex.BO;
using BLL = RenreBex.BLL;

using Admin = RenreBex.Service.Admin;
using Common = RenreBex.Common;
using System.Configuration;
using System.IO;

#endregion

#region SOLR

using SolrNet;
using SolrNet.Impl;
using CommonServiceLocator;
using RenreBex.BO.Solr;
using RenreBex.BLL.Solr;
using System.Linq;
using System.Threading.Tasks;

#endregion

#endregion

namespace RenreBex.Service
{
    /// <summary>
    /// This class is contains all methods related to Administration Module
    /// </summary>    
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class AdminService : Admin.IShopper,
                                Admin.IAccount,
                                Admin.IRoles,
                                Admin.IPermissions,
                                Admin.IStylesAndThemes,
                                Admin.IProduct,
                                Admin.ICategory,
                                Admin.IAttribute,
                                Admin.ICatalog,
                                Admin.IHierarchy,
                                Admin.IFamily,
                                Admin.ISupplier,
                                Admin.IUserGroup,
                                Admin.ICustomer,
                                Admin.IImportExport,
                                Admin.IAudittorial,
                                Admin.IOutput,
                                Admin.ICommon,
                                Admin.IOrder,
                                Admin.IPromotion,
                                Admin.ICMS,
                                Admin.ISiteSettings,
                                Admin.IPostType,
                               Admin.IBulk,
                                DealerPortal.IWebsite,
                                DealerPortal.IDealerCMS,
                                DealerPortal.IDealerProduct,
                                DealerPortal.IDealerCustomer,
                                DealerPortal.IDealerOrder
    {
        // Sets up the Solr operations registration, if enabled in configuration, before any method
        // that refreshes the search index can run.
        public AdminService()
        {
            // The SolrEnable setting must be present in the configuration. If it is missing,
            // ToLower is called on null and every call to the service fails while the instance is
            // being built. The comparison ignores case, so "True" and "TRUE" also enable Solr.
            if (System.Configuration.ConfigurationManager.AppSettings["SolrEnable"].ToLower() == "true")
            {
                // An empty result means no ISolrOperations<SolrItemUpdateModel> has been
                // registered yet.
                var instances = Startup.Container.GetAllInstances(
                                    typeof(ISolrOperations<SolrItemUpdateModel>));
                // The service runs per call, so this constructor runs on every request. Init runs
                // only when nothing is registered, so later instances reuse the first registration
                // instead of registering the Solr connection again.
                if (instances.Count() == 0)
                    Startup.Init<SolrItemUpdateModel>(new SolrConnection(System.Configuration.ConfigurationManager.AppSettings["solrUrl"]));
            }
        }

        // A new SolrService is created with every per-call instance, including calls that never
        // touch the search index.
        BLL.Solr.SolrService objSolr = new BLL.Solr.SolrService();

        #region Shopper

        #region CRUD Operations

        /// <summary>
        /// Login: This service method is used to login to the system.
        /// </summary>
        /// <param name="objBOShopper">Shopper object is hold Username and Password for login validation</param>
        /// <returns>Successful: Shopper object | Failed: Null</returns>
        /// <exception cref="Common.Log.Instance.Write(ex);">throw exception occured in BLL</exception>
        public RenreBex.BO.Shopper Login(BO.Shopper objBOShopper)
        {
            // This same pattern repeats in every method: log the exception, then rethrow it with
            // "throw;" so the original stack trace is kept. WCF then faults the call, so callers
            // get an exception rather than a null or default value.
            try
            {
                BLL.Shopper objBLLShopper = new BLL.Shopper();
                // The BLL does the credential check. What it returns on a failed login is passed
                // back unchanged.
                return objBLLShopper.Login(objBOShopper);
            }
            catch (Exception ex)
            {
                // Shopper login and registration errors are written with LogType.Database. Most
                // other methods use the default log type of Write.
                Common.Log.Instance.Write(ex, Common.LogType.Database);
                // The rethrow keeps the BLL's exception type, so callers see the original failure
                // and not a wrapped one.
                throw;
            }
        }

        /// <summary>
        /// This service method is used to register shopper. 
        /// This will register new Shopper to the system.
        /// </summary>
        /// <param name="objBOShopper">BO for Shopper object</param>
        /// <param name="userId">Login User Id.</param>
        /// <returns>Successful: Register Shopper | Failed: Null</returns>
        /// <exception cref="Common.Log.Instance.Write(ex);">throw exception occured in BLL</exception>
        public BO.Shopper RegisterShopper(BO.Shopper objShopper, int userId)
        {
            try
            {
                BLL.Shopper objBLLObject = new BLL.Shopper();
                // userId is forwarded with the shopper being registered.
                return objBLLObject.RegisterShopper(objShopper, userId);
            }
            catch (Exception ex)
            {
                // This uses the same Database log type as Login, so registration failures go to
                // the same log target.
                Common.Log.Instance.Write(ex, Common.LogType.Database);
                throw;
            }
        }

        /// <summary>
        /// This service method is used to Gets Contact by ID.
        /// </summary>
        /// <param name="contactID">BO for Contact's ID</param>
        /// <param name="shopperID">BO for Shopper's ID</param>
        /// <returns>Successful: Contact object | Failed: Null</returns>
        /// <exception cref="Common.Log.Instance.Write(ex);">throw exception occured in BLL</exception>
        public BO.Contact GetContactByID(int contactID, int shopperID)
        {
            try
            {
                BLL.Shopper objShopper = new BLL.Shopper();
                // Both the contact ID and the shopper ID are sent, so the contact is scoped to the
                // shopper.
                return objShopper.GetContactByID(contactID, shopperID);
            }
            catch (Exception ex)
            {
                // Contact lookups are logged to the Database log type, like the other shopper
                // operations.
                Common.Log.Instance.Write(ex, Common.LogType.Database);
                throw;
            }
        }


        /// <summary>
        /// GetAllShopper: all shoppers (with their companies), as a grid.
        /// </summary>
        public BO.GridModel GetAllShopper(BO.PageingSorting objPageSort)
        {
            try
            {
                BLL.Shopper objBLLShopper = new BLL.Shopper();
                BO.Shopper[] arrShoppers = objBLLShopper.SearchShopperDetails(new BO.Shopper { Company = new BO.Company() }) ?? new BO.Shopper[0];
                return new BO.GridModel { UsersResult = arrShoppers, Count = arrShoppers.Length, Index = objPageSort.Index };
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// GetShopperByID: the shopper details of one shopper.
        /// </summary>
        public BO.Shopper GetShopperByID(int id)
        {
            try
            {
                BLL.Shopper objBLLShopper = new BLL.Shopper();
                return objBLLShopper.GetShopperDetailsbyID(id);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// GetShoppersForCompany: the shoppers of one company, as a grid.
        /// </summary>
        public BO.GridModel GetShoppersForCompany(BO.Company objCompany)
        {
            try
            {
                BLL.Shopper objBLLShopper = new BLL.Shopper();
                BO.Shopper[] arrShoppers = objBLLShopper.GetShopperListByCompanyID(objCompany.ID) ?? new BO.Shopper[0];
                return new BO.GridModel { UsersResult = arrShoppers, Count = arrShoppers.Length };
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        public BO.Role[] GetAllRoles(string filter, int userid)
        {
            try
            {
                BLL.Role objBll = new BLL.Role();
                return objBll.GetAllRoles(filter, userid);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// RegisterShopperandBudget: registers the shopper, then saves the budget the Shopper object carries.
        /// </summary>
        public BO.Shopper RegisterShopperandBudget(BO.Shopper objShopper, int userId)
        {
            try
            {
                BLL.Shopper objBLLShopper = new BLL.Shopper();
                BO.Shopper objNewShopper = objBLLShopper.RegisterShopper(objShopper, userId);
                if (objShopper.budget == null)
                    return objNewShopper;
                objShopper.ID = objNewShopper.ID;
                return objBLLShopper.SaveShopperBudgetDetails(objShopper, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        public BO.Shopper GetShopperDetailsbyID(int ShopperID)
        {
            try
            {
                BLL.Shopper objBll = new BLL.Shopper();
                return objBll.GetShopperDetailsbyID(ShopperID);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        public BO.Shopper DeleteShopperUser(int ShopperID, int userId)
        {
            try
            {
                BLL.Shopper objBll = new BLL.Shopper();
                return objBll.DeleteShopperUser(ShopperID, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        public BO.Company[] GetAllCompany()
        {
            try
            {
                BLL.Shopper objBll = new BLL.Shopper();
                return objBll.GetAllCompany();
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        public BO.ShippingMethod[] GetShippingMethod()
        {
            try
            {
                BLL.Shopper objBll = new BLL.Shopper();
                return objBll.GetShippingMethod();
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        public BO.PaymentMethods[] GetPaymentMethods()
        {
            try
            {
                BLL.Shopper objBll = new BLL.Shopper();
                return objBll.GetPaymentMethods();
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        public BO.Shopper[] GetShopperListByCompanyID(int CompanyId)
        {
            try
            {
                BLL.Shopper objBll = new BLL.Shopper();
                return objBll.GetShopperListByCompanyID(CompanyId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        public BO.Company DeleteCompany(int CompanyID, int userId)
        {
            try
            {
                BLL.Shopper objBll = new BLL.Shopper();
                return objBll.DeleteCompany(CompanyID, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        public BO.Shopper DeActivatedShopper(int ShopperID, int userId)
        {
            try
            {
                BLL.Shopper objBll = new BLL.Shopper();
                return objBll.DeActivatedShopper(ShopperID, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        public BO.Company DeActivatedCompany(int CompanyID, int userId)
        {
            try
            {
                BLL.Shopper objBll = new BLL.Shopper();
                return objBll.DeActivatedCompany(CompanyID, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }


        public BO.SiteSetting[] GetSiteSettings()
        {
            try
            {
                BLL.SiteSettings objBll = new BLL.SiteSettings();
                return objBll.GetSiteSettings();
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        public string SaveSiteSettings(BO.SiteSetting[] objsite)
        {
            try
            {
                BLL.SiteSettings objBll = new BLL.SiteSettings();
                return objBll.SaveSiteSettings(objsite);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        public BO.Shopper[] GetAllUser(int userId)
        {
            try
            {
                BLL.Shopper objBll = new BLL.Shopper();
                return objBll.GetAllUser(userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion

        #endregion

        #region Product

        #region Bulk Edit

        /// <summary>
        /// This method updates the product.
        /// </summary>
        /// <param name="objProduct">Products Business Objects</param>
        /// <returns>int</returns>
        public int UpdateProduct(BO.Product objProduct)
        {
            try
            {
                BLL.Product objbll = new BLL.Product();
                // The int result from the BLL is returned unchanged.
                return objbll.UpdateProduct(objProduct);
            }
            catch (Exception ex)
            {
                // This uses the default log type of Write, not Database as in the shopper methods.
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion

        #endregion

        #region CMS Operation

        /// <summary>
        /// This method is used to Get Country Name by Id.
        /// </summary>
        /// <param name="countryID">Country ID</param>
        /// <returns>Success:Country name | Fail:"".</returns>
        public string GetCountryNameByID(int countryID)
        {
            try
            {
                BLL.Address objAddress = new BLL.Address();
                // The BLL's own result is returned, including an empty name for an unknown ID.
                return objAddress.GetCountryNameByID(countryID);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method is used to Get State Name by Id.
        /// </summary>
        /// <param name="countryID">State ID</param>
        /// <returns>Success:State name | Fail:"".</returns>
        public string GetStateNameByID(int stateID)
        {
            try
            {
                BLL.Address objAddress = new BLL.Address();
                // This mirrors GetCountryNameByID for states.
                return objAddress.GetStateNameByID(stateID);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Get All Email Templates‬.
        /// </summary>
        /// <returns>Success:Email templates | Fail:NULL</returns>
        public BO.EmailTemplate[] GetEmailTemplatesIsActive()
        {
            try
            {
                BLL.CMS objBLLCMS = new BLL.CMS();
                // Only active templates are requested by name.
                return objBLLCMS.GetEmailTemplatesIsActive();
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion

        #region Output

        #region Category

        /// <summary>
        /// Method to Get all Categories according to Hierarchy Id. Using recursion.
        /// </summary>
        /// <param name="arrCategories">List of Categories</param>
        /// <param name="HierarchyId">Hierarchy Id for which Category we want</param>
        /// <param name="UserID">User ID of Logged in user</param>
        /// <param name="filter">Filter Id of Logged in user</param>
        /// <returns>Array of Categories for HierarchyId</returns>
        public BO.Category[] GetAllChildCategroy(BO.Category[] arrCategories, int HierarchyId, int UserID, string filter)
        {
            // Unlike the other methods, this one has no try/catch. An exception from the BLL is
            // not logged here and goes straight to WCF.
            BLL.Category objBLLCategory = new BLL.Category();
            // The caller's array is passed through unchanged. Any recursion over the hierarchy
            // happens inside the BLL.
            return objBLLCategory.GetAllChildCategroy(arrCategories, HierarchyId, UserID, filter);
        }
        #endregion

        /// <summary>
        /// Method to Get information associated with the Bulk Edit.
        /// </summary>
        /// <param name="objBulkBO">Bulk Object</param>
        /// <returns>Bulk Object</returns>
        public RenreBex.BO.Bulk.Details GetBulkData(RenreBex.BO.Bulk.Details objBulkBO)
        {
            try
            {
                RenreBex.BLL.Bulk objBulkBLL = new RenreBex.BLL.Bulk();
                // The same Details object carries both the request and the reply.
                return objBulkBLL.GetBulkData(objBulkBO);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }

        }

        #region Output Config Settings
        public BO.RAA.ReportConfig LoadOutputConfig()
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // The output configuration is loaded fresh on each call, since this service runs
                // per call.
                return Outputbll.LoadOutputConfig();
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }
        #endregion

        #region Generate Report Operation

        /// <summary>
        /// Checks whether the user has the rights to edit the report.
        /// </summary>
        /// <param name="reportId">Report Id</param>
        /// <param name="UserID">UserId</param>
        /// <param name="Filter">Filter</param>
        /// <returns>True or False</returns>
        public bool HasRightstoEditReport(long reportId, int UserID, string Filter)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // The rights check is done entirely in the BLL. This method only relays the bool.
                return Outputbll.HasRightstoEditReport(reportId, UserID, Filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets all the information related to the Output report for the summary page.
        /// </summary>
        /// <param name="ReportType">Report Type</param>
        /// <returns>Report summary</returns>
        public BO.Output.ReportTuple GetAllReportSummary(int ReportType, int UserID, string Filter)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // The ReportType, UserID and Filter values reach the BLL unchanged.
                return Outputbll.GetAllReportSummary(ReportType, UserID, Filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets all the information related to the Output report for the summary page.
        /// </summary>
        /// <param name="ReportType">Scheduled Report Type</param>
        /// <returns>Scheduled report summary</returns>
        public BO.Output.ReportTuple GetScheduledReportSummary(int ReportType, int UserID, string Filter)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // This mirrors GetAllReportSummary but returns scheduled reports.
                return Outputbll.GetScheduledReportSummary(ReportType, UserID, Filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Method to load the report when the name of the report is double clicked or when the configuration details of the report is needed for editing.
        /// </summary>
        /// <param name="ReportID">ReportID of the selected Report</param>
        /// <returns>Report Details</returns>
        public BO.Output.ReportTuple LoadReport(long ReportID, int userID, string filter)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // The same load serves both opening a report and editing its configuration.
                return Outputbll.LoadReport(ReportID, userID, filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets all the reports as indicated by the type of user to the MyDashboard in the client side.
        /// </summary>
        /// <param name="ReportType">Report Type</param>
        /// <returns>List of reports</returns>
        public List<BO.Output.AllReports> GetAllReports(int ReportType, int type, int UserID, string Filter)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // This calls LoadAllReports, a different name from the service method.
                return Outputbll.LoadAllReports(ReportType, type, UserID, Filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets all the schedul report as indicated by the type of user to the MyDashboard in the client side.
        /// </summary>
        /// <param name="ReportType">Report Type</param>
        /// <param name="type">type</param>
        /// <param name="UserID">UserID</param>
        /// <param name="Filter">Filter</param>
        /// <returns>List of scheduled reports</returns>
        public List<BO.Output.ScheduledReports> GetScheduledReports(int ReportType, int type, int UserID, string Filter)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // This calls LoadScheduledReports in the BLL.
                return Outputbll.LoadScheduledReports(ReportType, type, UserID, Filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets all the reports for the customer on the MyDashboard in the client side.
        /// </summary>
        /// <param name="type">Report Type</param>
        /// <param name="UserID">UserId</param>
        /// <param name="Filter">Filter</param>
        /// <returns>List of reports</returns>
        public List<BO.Output.AllReports> GetReportsForDashboard(int type, int UserID, string Filter)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // The BLL method is LoadReportsForDashboard.
                return Outputbll.LoadReportsForDashboard(type, UserID, Filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets all the specified company record for the company selection modules.
        /// </summary>
        /// <param name="prodgrp">product group</param>
        /// <returns>List of product groups</returns>
        public List<BO.Output.CompanyDetails> GetAllProductGroup(string prodgrp)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // prodgrp is passed as a search string.
                return Outputbll.GetAllProductGroup(prodgrp);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets all the specified company record for the company selection modules.
        /// </summary>
        /// <param name="prodgrp">discount group</param>
        /// <returns>List of discount groups</returns>
        public List<BO.Output.CompanyDetails> GetAllDiscountGroup(string prodgrp)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // The parameter is named prodgrp but carries the discount group search text.
                return Outputbll.GetAllDiscountGroup(prodgrp);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets all the specified company record for the company selection modules.
        /// </summary>
        /// <param name="prodgrp">supplier</param>
        /// <returns>List of suppliers</returns>
        public List<BO.Output.CompanyDetails> GetAllSupplier(string supname)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // supname is forwarded as the supplier search text.
                return Outputbll.GetAllSupplier(supname);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the hierarchy Id.
        /// </summary>
        /// <param name="catalogId">Catalog Id</param>
        /// <param name="userId">UserId of Logged in user</param>
        /// <param name="filter">Id of user filter</param>
        /// <returns>Hierarchy Id</returns>
        public List<BO.Output.CompanyDetails> LoadHierarchy(int catalogId, int userId, string filter)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // The BLL returns a list, even though the header comment speaks of a single ID.
                return Outputbll.LoadHierarchy(catalogId, userId, filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Validates and saves the report settings.
        /// </summary>
        /// <param name="ReportData">Report settings</param>
        /// <returns>Report Id</returns>
        public long ValidateAndSaveReport(BO.Output.ReportSetting ReportData, int userId)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // The returned long is the report ID from the BLL.
                return Outputbll.ValidateAndSaveReport(ReportData, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method prepares the XML data on the basis of the filter passed in.
        /// </summary>
        /// <param name="ReportData">Object</param>
        /// <param name="moduleId">Module Id</param>
        /// <param name="userId">User Id</param>
        /// <param name="filter">Filter Id</param>
        /// <returns>Path of the file</returns>
        public string SaveAndGenerateReport(RenreBex.BO.Output.ReportSetting ReportData, int moduleId, int userId, string filter)
        {
            try
            {
                BLL.Output.GenerateReport objFinalReport = new BLL.Output.GenerateReport();
                // The returned string is whatever the BLL gives back for the generated report.
                // This layer does not check it.
                return objFinalReport.SaveAndGenerateReport(ReportData, moduleId, userId, filter);
            }
            catch (Exception ex)
            {
                RenreBex.Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method deletes the selected reports.
        /// </summary>
        /// <param name="Reports">Reports Id</param>
        /// <param name="AllReports">ReportID</param>
        /// <returns>True or False</returns>
        public bool DeleteReport(string Reports, string AllReports, int UserID)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // Both ID strings are passed unparsed, so the BLL sets their format.
                return Outputbll.DeleteReport(Reports, AllReports, UserID);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Method to load the right side datagrid depending on the grouping value selected.
        /// </summary>
        /// <param name="grpby">Grouping value</param>
        /// <param name="selCat">Selected Category</param>
        /// <param name="txtIF">Selected Item Range From</param>
        /// <param name="txtIT">Selected Item Range To</param>
        /// <param name="iPG">Selected Product Group</param>
        /// <param name="iSDG">Selected Discount Group</param>
        /// <param name="iSup">Selected Supplier</param>
        /// <param name="iPC">Selected Product Class</param>
        /// <param name="userId">UserId of Logged in user</param>
        /// <param name="filter">Id of user filter</param>
        /// <returns>Right side gridview</returns>
        public List<BO.Output.CompanyDetails> LoadProductGroupingValues(string grpby, string selCat, string txtIF,
            string txtIT, int iPG, int iSDG, int iSup, int iPC, int userId, string filter)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // All grouping and range values are passed through as given. Any validation
                // happens in the BLL.
                return Outputbll.LoadProductGroupingValues(grpby, selCat, txtIF, txtIT, iPG, iSDG, iSup, iPC, userId, filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion

        #region Template Designer Operation

        /// <summary>
        /// Save the details that are selected in the tail view of report to a template so that user can have a 
        /// shortcut fast way and dont have be selecting the values eachday he wants to produce a report.
        /// </summary>
        /// <param name="TemplateID">Template ID of the template</param>
        /// <param name="name">Name of the template</param>
        /// <param name="description">Description of the template</param>
        /// <param name="LayoutSelection">Layout selection</param>
        /// <param name="InsertSelection">Insert File selection</param>
        /// <param name="IndexAttr">Index File selection</param>
        /// <param name="IsNew">check whether it is a new template or old template</param>
        /// <returns>Return the Status of template</returns>
        public long SaveTemplate(long TemplateID, string name, string description, string LayoutSelection,
            string InsertSelection, string IndexAttr, bool IsNew, int userId)
        {
            try
            {
                RenreBex.BLL.Output.TemplateDesigner ReportTemplate = new RenreBex.BLL.Output.TemplateDesigner();
                // IsNew is forwarded so the BLL can decide between insert and update. TemplateID
                // alone is not enough to choose.
                return ReportTemplate.SaveTemplate(TemplateID, name, description, LayoutSelection, InsertSelection,
                    IndexAttr, IsNew, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method deletes the template from the database.
        /// </summary>
        /// <param name="tID">Template ID</param>
        /// <returns>Boolean</returns>
        public bool DeleteTemplate(long tID, int userId)
        {
            try
            {
                BLL.Output.TemplateDesigner Outputbll = new BLL.Output.TemplateDesigner();
                // The userId is forwarded with the template ID for the delete.
                return Outputbll.DeleteTemplate(tID, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets all the template details from the database to the Template Designer.
        /// </summary>
        /// <returns>Template Output Object</returns>
        public List<BO.Output.TemplateSetting> GetAllTemplates()
        {
            try
            {
                BLL.Output.TemplateDesigner Outputbll = new BLL.Output.TemplateDesigner();
                // All templates are returned, with no user scoping at this layer.
                return Outputbll.GetAllTemplates();
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Method to get the template details when we are editing an existing template.
        /// </summary>
        /// <param name="TemplateID">Template ID of the template</param>
        /// <returns>Template Details</returns>
        public BO.Output.ReportTuple OpenMyTemplate(long TemplateID)
        {
            try
            {
                BLL.Output.TemplateDesigner Outputbll = new BLL.Output.TemplateDesigner();
                // The template contents come back as a CustomTuple.
                return Outputbll.OpenMyTemplate(TemplateID);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets all the attributes in the Category Attributes.
        /// </summary>
        /// <returns>Returns the list or attribute names</returns>
        public List<string> GetAllCategoryAttributes()
        {
            try
            {
                BLL.Output.TemplateDesigner Outputbll = new BLL.Output.TemplateDesigner();
                // The list holds attribute names as strings.
                return Outputbll.GetAllCategoryAttributes();
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Method to load the right side datagrid depending on the grouping value selected.
        /// </summary>
        /// <param name="grouping">Grouping value</param>
        /// <param name="lstCategories">Selected Category</param>
        /// <param name="IRFrom">Selected Item Range From</param>
        /// <param name="IRTo">Selected Item Range To</param>
        /// <param name="productGrpId">Selected Product Group</param>
        /// <param name="discountGrpId">Selected Discount Group</param>
        /// <param name="supplierId">Selected Supplier</param>
        /// <param name="productClass">Selected Product Class</param>
        /// <param name="userId">UserId of Logged in user</param>
        /// <param name="filter">Id of user filter</param>
        /// <returns>Right side gridview</returns>
        public List<BO.Output.ProductGrouping> LoadRightSection(string grouping, int hierarchyId, string lstCategories, string IRFrom, string IRTo,
            int? productGrpId, int? discountGrpId, int? supplierId, int? productClass, int? userId, string filter)
        {
            try
            {
                BLL.Output.TemplateDesigner TemplateDesign = new BLL.Output.TemplateDesigner();
                // The nullable IDs are forwarded as they are, so a null here reaches the BLL as
                // null and not as zero.
                return TemplateDesign.LoadRightSection(grouping, hierarchyId, lstCategories, IRFrom, IRTo, productGrpId, discountGrpId,
                    supplierId, productClass, userId, filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the Maximum category label number for a particular hierarchy.
        /// </summary>
        /// <returns>category label number</returns>
        public int GetMaxCatagoryLevel()
        {
            try
            {
                BLL.Output.TemplateDesigner Outputbll = new BLL.Output.TemplateDesigner();
                // No hierarchy ID is passed, so the BLL decides the scope.
                return Outputbll.GetMaxCatagoryLevel();
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion

        #region Code for the Progress 
        /// <summary>
        /// Method to update the file size when the progress of report generation reaches above 25%.
        /// </summary>
        /// <param name="reportsId">ReportsId of the report</param>
        /// <returns>Updates the filesize and return true or false</returns>
        public bool UpdateReportCompletion(long reportsId, int UserID)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // Only the report ID and the user are sent. The BLL works out the completion
                // state.
                return Outputbll.UpdateReportCompletion(reportsId, UserID);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method updates the PDF data of the report.
        /// </summary>
        /// <param name="reportId">Report Id</param>
        /// <param name="moduleId">Module Id</param>
        /// <param name="userId">User Id</param>
        /// <param name="filter">Filter Id</param>
        /// <returns>Result of the update</returns>
        public string UpdatePDFData(long reportId, int moduleId, int userId, string filter)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // The moduleId and filter passed here must match the ones used when the report was
                // generated.
                return Outputbll.UpdatePDFData(reportId, moduleId, userId, filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }
        #endregion

        #region Report Types

        /// <summary>
        /// Method to fetch all the Report Types which are displayed in the combo box in the Output Module page.
        /// </summary>
        /// <param name="UserId">User Id</param>
        /// <returns>Report Type names</returns>
        public List<BO.Output.CompanyDetails> LoadReportTypesByUser(int UserId, string filter)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // filter is forwarded with the user ID.
                return Outputbll.LoadReportTypesByUser(UserId, filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Delete the Report Type from the database.
        /// </summary>
        /// <param name="ReportTypeId">Report Type Id</param>
        /// <returns>Boolean</returns>
        public bool DeleteReportType(long ReportTypeId, int UserId)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // UserId is forwarded with the delete.
                return Outputbll.DeleteReportType(ReportTypeId, UserId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Save the Report Type or Edit the Report Type name.
        /// </summary>
        /// <param name="ReportTypeId">ReportTypeId</param>
        /// <param name="ReportTypeName">ReportTypeName</param>
        /// <returns>Report Type Id</returns>
        public long SaveReportType(long ReportTypeId, string ReportTypeName, int UserId)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // ReportTypeId picks between save and edit in the BLL.
                return Outputbll.SaveReportType(ReportTypeId, ReportTypeName, UserId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Method to update the column SortOrder.
        /// </summary>
        /// <param name="RTOrder">string of ReportTypeIds</param>
        /// <param name="UserId">UserId of the user</param>
        /// <returns>true or false</returns>
        public bool UpdateRTSortOrder(string RTOrder, int UserId)
        {
            try
            {
                BLL.Output.GenerateReport Outputbll = new BLL.Output.GenerateReport();
                // RTOrder is passed through as one string of report type IDs. The BLL parses it.
                return Outputbll.UpdateRTSortOrder(RTOrder, UserId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }
        #endregion


        public IEnumerable<BO.Output.CategoryTree> GetActiveCategoryTree(int ModuleID, int hierarchyId, int CategoryId, int userId, string filter, string SelectedCategoryIds, bool isLoadAll)
        {
            try
            {
                BLL.Output.GenerateReport objGenerateReport = new BLL.Output.GenerateReport();
                return objGenerateReport.GetActiveCategoryTree(ModuleID, hierarchyId, CategoryId, userId, filter, Common.Utility.IsNotNullString(SelectedCategoryIds) ? SelectedCategoryIds.Split(',') : new string[0], isLoadAll);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion

        #region DealerPortal

        #region Assembly Operation

        /// <summary>
        /// This metod is used to get all assemblies.
        /// </summary>
        /// <param name="objPageSort">Pagesort object</param>
        /// <param name="objAssemblyDetails">Assembly Object</param>
        /// <param name="userId">userID</param>
        /// <param name="AssemblyCatId">Category Id</param>
        /// <param name="filter">Filter Id</param>
        /// <returns></returns>
        public BO.CustomGrid GetDealerManageAssemblies(BO.PageingSorting objPageSort, DealerPortalBO.Website objWebsite, int userId, int AssemblyCatId, string filter)
        {
            try
            {
                BLLDealerCMS.Assemblies objAssemblies = new BLLDealerCMS.Assemblies();
                // The paging object and the website object are forwarded unchanged, so the BLL
                // applies sorting and the website scope.
                return objAssemblies.GetDealerManageAssemblies(objPageSort, objWebsite, userId, AssemblyCatId, filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves the Wesbite portal Dealer Assemblies and Items
        /// </summary>
        /// <param name="objWebsite">Website.</param>
        /// <param name="userId">userID</param>
        /// <returns></returns>
        public DealerPortalBO.Website SaveDealerAssembliesandItems(DealerPortalBO.Website objWebsite, int userID)
        {
            try
            {
                BLLDealerCMS.Assemblies obj = new BLLDealerCMS.Assemblies();
                // The result is captured first so the index refresh starts only after the save has
                // succeeded. If the save throws, no refresh is queued.
                DealerPortalBO.Website result = obj.SaveDealerAssembliesandItems(objWebsite, userID);
                // The index refresh runs on a separate task after the save has returned its
                // result. The caller does not wait for the refresh, and a refresh failure never
                // reaches the catch below or the caller. The search index can therefore lag behind
                // the saved assemblies for a short time.
                Task.Factory.StartNew(() =>
                {
                    // This lambda captures the per-call service instance, so objSolr stays alive
                    // until the task ends, even after the reply has been sent.
                    objSolr.UpdateSolrAllAssembly();
                });
                return result;
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This will update Assemblies and Items.
        /// </summary>
        /// <param name="objDealerAssemblies">DealerAssemblyDetails object</param>
        /// <returns></returns>
        public DealerPortalBO.Website UpdateAssembliesandItemsDetailsById(DealerPortalBO.Website objWebsite, int userId)
        {
            try
            {
                BLLDealerCMS.Assemblies objDealerAssemblies = new BLLDealerCMS.Assemblies();
                // Unlike SaveDealerAssembliesandItems, this update does not queue a search index
                // refresh.
                return objDealerAssemblies.UpdateAssembliesandItemsDetailsById(objWebsite, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method is used to  Delete Dealer Assemblies.
        /// </summary>
        /// <param name="objWebsite">Dealer Assemblies object</param>
        /// <param name="userId">Login User Id</param>
        /// <returns></returns>
        public string DeleteDealerAssemblies(DealerPortalBO.Website objWebsite, int userId)
        {
            try
            {
                BLLDealerCMS.Assemblies objDealerAssemblies = new BLLDealerCMS.Assemblies();
                // Deleting assemblies does not queue a search index refresh here.
                return objDealerAssemblies.DeleteDealerAssemblies(objWebsite, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method is used to get Dealer ProductSearch For Assembly.
        /// </summary>
        /// <param name="typename">TypeName</param>
        /// <param name="searchText">Text</param>
        /// <param name="userId">Loged User Id</param>
        /// <param name="filter">Filter</param>
        /// <returns></returns>
        public BO.Product[] GetDealerProductSearchForAssembly(string typename, string typeValue, string searchText, int userId, DealerPortalBO.Website objWebsite, string filter)
        {
            try
            {
                BLLDealerCMS.Assemblies objDealerAssemblies = new BLLDealerCMS.Assemblies();
                // typeValue is not described in the header comment, but it is forwarded between
                // typename and searchText in the same order.
                return objDealerAssemblies.GetDealerProductSearchForAssembly(typename, typeValue, searchText, userId, objWebsite, filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method is used to get Dealer Product Search For Assembly.
        /// </summary>
        /// <param name="objProduct">ProductID</param>
        /// <param name="objWebsite">Assemblies id</param>
        /// <returns></returns>
        public BO.Product[] GetDealerProductsAdvancedSearchForAssembly(BO.Product categoryId, RenreBex.BO.DealerPortal.Website objWebsite)
        {
            try
            {
                BLLDealerCMS.Assemblies objDealerAssemblies = new BLLDealerCMS.Assemblies();
                // The product object's parameter name says category ID. It is forwarded as a
                // whole.
                return objDealerAssemblies.GetDealerProductsAdvancedSearchForAssembly(categoryId, objWebsite);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }


        /// <summary>
        /// This will return Assembly and Items details by id
        /// </summary>
        /// <param name="id">Dealer Assembly ID</param>
        /// <returns></returns>
        public BO.Assemblies DealerAssembliesandItemsDetilsById(int id, int websiteId, int userId)
        {
            try
            {
                BLL.Product objSpecialAssemblies = new BLL.Product();
                // Although this sits in the dealer region, the lookup goes through BLL.Product and
                // not the dealer Assemblies BLL.
                return objSpecialAssemblies.DealerAssembliesandItemsDetilsById(id, websiteId, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }
        #endregion


        #region Slider Operation

        /// <summary>
        /// This method is used to get all sliders.
        /// </summary>
        /// <param name="objPageSort">Pagesort object</param>
        /// <param name="userId">Login User Id</param>
        /// <param name="filter">Filter</param>
        /// <returns></returns>
        public BO.CustomGrid GetAllDealerSlider(BO.PageingSorting objPageSort, DealerPortalBO.Website objWebsite, int userId, int typeId, string filter)
        {
            try
            {
                BLLDealerCMS.Slider objDealerSlider = new BLLDealerCMS.Slider();
                // typeId is forwarded to choose the kind of slider listed.
                return objDealerSlider.GetAllDealerSlider(objPageSort, objWebsite, userId, typeId, filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method is used to save and Update Dealer Slider. 
        /// This will save new Dealer Slider to the system if NewsID is 0,
        /// else will update existing NEWS.
        /// </summary>
        /// <param name="objNews">Dealer Slider object</param>
        /// <param name="userId">Login User Id</param>
        /// <returns></returns>
        public DealerPortalBO.Website SaveAndUpdateDealerSlider(DealerPortalBO.Website objWebsite, int userid)
        {
            try
            {
                BLLDealerCMS.Slider objDealerCMSSlider = new BLLDealerCMS.Slider();
                // The same call handles both save and update, depending on the content of
                // objWebsite.
                return objDealerCMSSlider.SaveAndUpdateDealerSlider(objWebsite, userid);
            }
            catch (Exception ex)
            {
                // This is the only slider method that logs to the Database log type. The other
                // slider methods use the default.
                Common.Log.Instance.Write(ex, Common.LogType.Database);
                throw;
            }
        }

        /// <summary>
        /// This method is used to get  Dealer Slider Detils By Id.
        /// </summary>
        /// <param name="objNews">Dealer Slider object</param>
        /// <param name="userId">Login User Id</param>
        /// <param name="filter">Filter</param>
        /// <returns></returns>
        public DealerPortalBO.Website GetDealerSliderByID(DealerPortalBO.Website objWebsite, int userId, string filter)
        {
            try
            {
                BLLDealerCMS.Slider objDealerCMSSlider = new BLLDealerCMS.Slider();
                // filter is forwarded to scope the slider lookup.
                return objDealerCMSSlider.GetDealerSliderByID(objWebsite, userId, filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method is used to Update Dealer Slider Is Active Status By ID.
        /// </summary>
        /// <param name="objNews">Dealer Slider object</param>
        /// <param name="userId">Login User Id</param>
        /// <returns></returns>
        public string UpdateDealerSliderIsActiveStatusbyID(DealerPortalBO.Website objWebsite, int userid)
        {
            try
            {
                BLLDealerCMS.Slider objDealerSlider = new BLLDealerCMS.Slider();
                // The active flag travels inside objWebsite and not as a separate argument.
                return objDealerSlider.UpdateDealerSliderIsActiveStatusbyID(objWebsite, userid);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method is used to Delete News.
        /// </summary>
        /// <param name="objWebsite">Dealer Slider object</param>
        /// <param name="userId">Login User Id</param>
        /// <returns></returns>
        public DealerPortalBO.Website DeleteDealerSlider(DealerPortalBO.Website objWebsite, int userId)
        {
            try
            {
                BLLDealerCMS.Slider objDealerCMSSlider = new BLLDealerCMS.Slider();
                // The BLL returns the updated Website object, which is passed back to the caller.
                return objDealerCMSSlider.DeleteDealerSlider(objWebsite, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This repository method is used to set Dealer Slider sort order.
        /// </summary>
        /// <param name="objSort">Sorting object</param>
        /// <returns></returns>
        public DealerPortalBO.Website DealerSliderSortorder(BO.CustomGrid objSort)
        {
            try
            {
                // The Website object is created here, not taken from the caller, because the
                // contract passes only the sort grid.
                DealerPortalBO.Website objDealerSlider = new DealerPortalBO.Website();
                BLLDealerCMS.Slider objBLLDealerCMSSlider = new BLLDealerCMS.Slider();
                // The slider BLL returns only content, so it is wrapped in a new Website object to
                // match the return type of the contract. No other Website fields are set.
                objDealerSlider.Content = objBLLDealerCMSSlider.DealerSliderSortorder(objSort);
                return objDealerSlider;
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion

        #region Dealer CMS Services

        #region Dealer Form services

        /// <summary>
        /// This method is used to create a new or update Dealer form.
        /// </summary>
        /// <param name="objInfo">Dealer form object</param>
        /// <param name="userId">Login User Id</param>
        /// <returns></returns>
        public DealerPortalBO.Website SaveAndUpdateDealerForm(DealerPortalBO.Website objInfo, int userId, int templateid)
        {
            try
            {
                BLLDealerCMS.CMS bllWebsite = new BLLDealerCMS.CMS();
                // templateid is forwarded alongside the form data.
                return bllWebsite.SaveAndUpdateDealerForm(objInfo, userId, templateid);
            }
            catch (Exception ex)
            {
                // Form save failures are logged to the Database log type, like slider save.
                Common.Log.Instance.Write(ex, Common.LogType.Database);
                throw;
            }
        }

        /// <summary>
        /// This service method is used to fetch all Dealer form details by website id. 
        /// </summary>
        /// <param name="objPage"></param>
        /// <param name="websiteId"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public BO.CustomGrid GetAllDealerForm(BO.PageingSorting objPage, int websiteId, int userId, string filter)
        {
            try
            {
                BLLDealerCMS.CMS bllWebsite = new BLLDealerCMS.CMS();
                // websiteId limits the grid to a single website's forms.
                return bllWebsite.GetAllDealerForm(objPage, websiteId, userId, filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This service method is used to update Dealer form IsActive Status By ID.
        /// </summary>
        /// <param name="websiteID">Website ID</param>
        /// <param name="formID">Dealer form's ID</param>
        /// <param name="IsActive">Active status TRUE/False</param>
        /// <param name="userid">Login User Id</param>
        /// <returns></returns>
        public string UpdateDealerFormIsActiveStatusByID(int websiteID, int formID, bool IsActive, int userid)
        {
            try
            {
                BLLDealerCMS.CMS bllWebsite = new BLLDealerCMS.CMS();
                // IsActive is sent as given. The BLL applies it to the single form ID.
                return bllWebsite.UpdateDealerFormIsActiveStatusByID(websiteID, formID, IsActive, userid);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This service method is used to delete Dealer form by form ID.
        /// </summary>
        /// <param name="websiteID">Website ID</param>
        /// <param name="formID">Dealer form's ID</param>
        /// <param name="userID">Login User Id</param>
        /// <returns></returns>
        public string DeleteDealerForm(int websiteID, int formID, int userId)
        {
            try
            {
                BLLDealerCMS.CMS bllWebsite = new BLLDealerCMS.CMS();
                // Both the website ID and the form ID are needed to scope the delete.
                return bllWebsite.DeleteDealerForm(websiteID, formID, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This service method is used to Get Dealer form By ID.
        /// </summary>
        /// <param name="websiteID">Website ID</param>
        /// <param name="formID">form's ID</param>
        /// <param name="userId">User Id</param>
        /// <param name="filter">User's filter</param>
        /// <returns></returns>
        public DealerPortalBO.Website GetDealerFormByID(int websiteID, int formID, int userId, string filter)
        {
            try
            {
                BLLDealerCMS.CMS bllWebsite = new BLLDealerCMS.CMS();
                // filter is forwarded as the user's filter for the lookup.
                return bllWebsite.GetDealerFormByID(websiteID, formID, userId, filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion

        #endregion

        #region Dealer Customer Services

        /// <summary>
        /// Get Dealer Customer By ID.
        /// </summary>
        /// <param name="websiteID">Website ID</param>
        /// <param name="customerID">customer's ID</param>
        /// <param name="userID">User Id</param>
        /// <returns></returns>
        public DealerPortalBO.Website GetDealerCustomerByID(int websiteId, int customerID, int userId, int addresstypeID)
        {
            try
            {
                BLLDealerCMS.Customers objDealerCustomer = new BLLDealerCMS.Customers();
                // addresstypeID picks which address is returned with the customer.
                return objDealerCustomer.GetDealerCustomerByID(websiteId, customerID, userId, addresstypeID);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Get all Dealer addresses By Customer ID.
        /// </summary>
        /// <param name="objPageSort">Pageing and sorting object</param>
        /// <param name="websiteID">Website ID</param>
        /// <param name="customerID">customer's ID</param>
        /// <param name="userID">User Id</param>
        /// <returns></returns>
        public BO.CustomGrid GetDealerAddressByCustomerID(BO.PageingSorting objPageSort, int websiteID, int customerid, int userId, string filter)
        {
            try
            {
                BLLDealerCMS.Customers objCustomer = new BLLDealerCMS.Customers();
                // The paging object is forwarded so the address grid is paged in the BLL.
                return objCustomer.GetDealerAddressByCustomerID(objPageSort, websiteID, customerid, userId, filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This service method is used to save Dealer Customer details.
        /// </summary>
        /// <param name="objWebsite">Web site object</param>
        /// <param name="userId">Login User Id</param>
        /// <returns></returns>
        public DealerPortalBO.Website SaveDealerCustomerDetails(DealerPortalBO.Website objWebsite, int userId)
        {
            try
            {
                BLLDealerCMS.Customers objDealer = new BLLDealerCMS.Customers();
                // Only save is called here. Contact updates go through
                // SaveAndUpdateDealerCustomerContact.
                return objDealer.SaveDealerCustomerDetails(objWebsite, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This service method is used to update Dealer Customer details.
        /// </summary>
        /// <param name="objWebsite">Web site object</param>
        /// <param name="userId">Login User Id</param>
        /// <returns></returns>
        public DealerPortalBO.Website SaveAndUpdateDealerCustomerContact(DealerPortalBO.Website objWebsite, int userId, int AddressId)
        {
            try
            {
                BLLDealerCMS.Customers objCustomer = new BLLDealerCMS.Customers();
                // AddressId is passed separately from objWebsite to choose the contact address to
                // update.
                return objCustomer.SaveAndUpdateDealerCustomerContact(objWebsite, userId, AddressId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Delete Dealer Customer Contact Details By Address ID.
        /// </summary>
        /// <param name="websiteID">Website ID</param>
        /// <param name="customerID">Customer's ID</param>
        /// <param name="addressID">Address's ID</param>
        /// <param name="userID">User ID</param>
        /// <returns></returns>
        public string DeleteDealerCustomerContactDetails(int websiteID, int CustomerID, int AddressID, int UserID)
        {
            try
            {
                BLLDealerCMS.Customers objCustomer = new BLLDealerCMS.Customers();
                // All four IDs are needed. The address is scoped by website and customer.
                return objCustomer.DeleteDealerCustomerContactDetails(websiteID, CustomerID, AddressID, UserID);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }


        /// <summary>
        /// This method is used to get Dealer Customer Contact information by address ID.
        /// </summary>
        /// <param name="websiteID">Website ID</param>
        /// <param name="customerID">Customer's ID</param>
        /// <param name="userID">User Id</param>
        /// <returns></returns>
        public DealerPortalBO.Website GetDealerCustomerContactByID(int websiteID, int customerID, int userID, int AddresstypeID)
        {
            try
            {
                BLLDealerCMS.Customers objCustomer = new BLLDealerCMS.Customers();
                // The fourth argument is an address type ID, not an address ID.
                return objCustomer.GetDealerCustomerContactByID(websiteID, customerID, userID, AddresstypeID);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets all of Dealer's customer groups.
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <param name="filter">Filter name</param>
        /// <param name="websiteId">WebsiteId</param>
        /// <returns></returns>
        public BO.Groups[] GetAllDealerCustomerGroups(int websiteId, int userId, string filter)
        {
            try
            {
                BLLDealerCMS.Customers objCustomer = new BLLDealerCMS.Customers();
                return objCustomer.GetAllDealerCustomerGroups(websiteId, userId, filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method is used to delete a Dealer Customer Group.
        /// </summary>
        /// <param name="websiteId">Website Id</param>
        /// <param name="customerGroupId">Customer Group Id</param>
        /// <param name="UserId">User Id</param>
        /// <returns></returns>
        public string DeleteDealerCustomerGroup(int websiteId, int customerGroupId, int UserId)
        {
            try
            {
                BLLDealerCMS.Customers objCustomer = new BLLDealerCMS.Customers();
                // The result comes back as a string from the BLL and is returned as it is.
                return objCustomer.DeleteDealerCustomerGroup(websiteId, customerGroupId, UserId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method is used to Delete Dealer customer.
        /// </summary>
        /// <param name="websiteId">Web site's ID</param>
        /// <param name="customerId">customer's Id</param>
        /// <param name="userId">User Id</param>
        /// <returns></returns>
        public string DeleteDealerCustomer(int websiteID, int customerID, int userID)
        {
            try
            {
                BLLDealerCMS.Customers objCustomer = new BLLDealerCMS.Customers();
                // The delete result is a string from the BLL, not a bool.
                return objCustomer.DeleteDealerCustomer(websiteID, customerID, userID);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method is used to Get All Dealer Companys.
        /// </summary>
        /// <returns></returns>
        public BO.Company[] GetAllDealerCompanys()
        {
            try
            {
                BLLDealerCMS.Customers objCustomer = new BLLDealerCMS.Customers();
                // This takes no parameters, so all companies come back without any user scoping at
                // this layer.
                return objCustomer.GetAllDealerCompanys();
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method is used to save Dealer Customer Group details.
        /// </summary>
        /// <param name="objWebsite">Website Object</param>
        /// <param name="userId">Login User Id</param>
        /// <returns></returns>
        public DealerPortalBO.Website SaveandUpdateDealerCustomerGroupDetails(DealerPortalBO.Website objWebsite, int userId)
        {
            try
            {
                BLLDealerCMS.Customers objCustomer = new BLLDealerCMS.Customers();
                // The same call handles both save and update of the group.
                return objCustomer.SaveandUpdateDealerCustomerGroupDetails(objWebsite, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets all of Dealer's customer groups.
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <param name="filter">Filter name</param>
        /// <param name="websiteId">WebsiteId</param>
        /// <returns></returns>
        public BO.Groups[] GetAllDealerCustomerGroups(int userId, string filter, int websiteId)
        {
            try
            {
                BLLDealerCMS.Customers objCustomer = new BLLDealerCMS.Customers();
                // The order of the parameters differs from the three-argument overload above,
                // (websiteId, userId, filter). Both call the same BLL method with the arguments
                // mapped by name, so a caller must not mix up the positions.
                return objCustomer.GetAllDealerCustomerGroups(websiteId, userId, filter);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This service method is used to fetch all the Dealer's group by pagesort object.
        /// </summary>
        /// <param name="websiteId">WebsiteId</param>
        /// <param name="objPage">Paging sorting object</param>
        /// <param name="filter">filter name</param>
        /// <param name="userId">UseId</param>
        /// <returns></returns>
        public BO.CustomGrid GetAllDealerCustomerGroupListForGrid(int websiteId, BO.PageingSorting objPage, string filter, int userId)
        {
            try
            {
                BLLDealerCMS.Customers objCustomer = new BLLDealerCMS.Customers();
                // The paging object sits in the second position here, unlike the other grid
                // methods, where it comes first.
                return objCustomer.GetAllDealerCustomerGroupListForGrid(websiteId, objPage, filter, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// This method is used to Get Dealer customer group by ID.
        /// </summary>
        /// <param name="websiteId">Web site ID</param>
        /// <param name="customerGroupId">Customer group's id</param>
        /// <param name="userId">User Id</param>
        /// <returns></returns>
        public DealerPortalBO.Website GetDealerCustomerGroupByID(int websiteId, int customerGroupId, int userId)
        {
            try
            {
                BLLDealerCMS.Customers objCustomer = new BLLDealerCMS.Customers();
                // The group is looked up within the given website.
                return objCustomer.GetDealerCustomerGroupByID(websiteId, customerGroupId, userId);
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion
        #endregion
    }
}
