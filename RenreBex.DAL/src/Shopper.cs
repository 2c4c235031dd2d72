/*
 * Carries the data layer's shopper and company operations, each a thin call to one stored
 * procedure: login, registration, searches, reads by ID, budget and role saves, deletes,
 * deactivations, and lookup lists for shipping and payment methods. Every method opens a DBManager
 * on Application.COMPANYPLATFORM in a using block and builds a Hashtable of named parameters from
 * its arguments. It then returns the DataSet from ExecuteQuery without reading it. XML arguments
 * built by the caller pass through as given, except that RegisterCompanyAndShopper turns empty XML
 * into null and Login encrypts the password first. The manager and parameter table are fields that
 * each call overwrites and Dispose clears.
 */
using System;
using System.Data;
using System.Collections;
using RenreBex.Common;
using RenreBex.BO;
using RenreBex.DL;

namespace RenreBex.DAL
{
    /// <summary>
    /// Each public method is self-contained, opening and disposing its own manager, so no call
    /// order between methods is required.
    /// </summary>
    public class Shopper : IDisposable
    {
        #region "CONSTANT STORED PROCEDURES"
        /// <summary>
        /// Most procedures live in the core schema; the shipping and payment lookups come from the
        /// masters schema.
        /// </summary>
        private const string SHOPPERLOGIN = "core.Login";
        private const string COMPANYSHOPPERREGISTRATION = "core.RegisterShopperAndCompany";
        private const string COMPANYREGISTER = "core.RegisterCompany";
        private const string SHOPPERREGISTER = "core.RegisterShopper";
        private const string SEARCHCOMPANY = "core.SearchCompany";
        private const string SEARCHSHOPPERDETAILS = "core.Searchshopperdetails";
        private const string GETCOMPANYDETAILS = "core.GetCompanyDetails";
        private const string SAVESHOPPERBUDGETDETAILS = "core.SaveShopperBudgetDetails";
        private const string SAVEROLESDETAILS = "core.SaveShopperRolesDetails";
        private const string GETSHOPPERDETAILSBYID = "core.GetShopperDetailsByID";
        private const string DELETESHOPPERUSER = "core.DeleteShopperUser";
        private const string DELETECOMPANY = "core.DeleteCompany";
        private const string GETALLCOMPANY = "core.GetAllCompany";
        private const string GETSHIPPINGMETHODS = "masters.GetShippingMethods";
        private const string GETPAYMENTMETHODS = "masters.GetPaymentMethods";
        private const string GETSHOPPERLISTBYID = "core.GetShopperListByCompanyID";
        private const string DEACTIVATEDSHOPPER = "core.DeActiveShopper";
        private const string DEACTIVATEDCOMPANY = "core.DeActiveCompany";
        private const string GETCONTACTBYID = "core.GetContactByID";
        private const string GETALLUSER = "core.GetAllUser";
        #endregion
        /// <summary>
        /// Shared by all methods and replaced on each call; after a method returns, it still points
        /// at the manager its using block disposed.
        /// </summary>
        private DBManager objManager;
        private DapperManager objDapManager;
        /// <summary>
        /// Rebuilt from scratch in each method, so parameters never carry over between calls.
        /// </summary>
        private Hashtable objTable;

        #region "PUBLIC METHODS"
        public DataSet Login(RenreBex.BO.Shopper objBOUser)
        {
            DataSet objShopperLogin;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                objTable.Add("@emailid", objBOUser.EmailID);
                // The password as entered never reaches the procedure; only the output of
                // P21_EncryptDecrypt.EncryptString is sent, so anything compared with it must use
                // that same form.
                objTable.Add("@password", P21_EncryptDecrypt.EncryptString(objBOUser.Password));
                objShopperLogin = objManager.ExecuteQuery(SHOPPERLOGIN, objTable);
            }

            return objShopperLogin;
        }

        public DataSet RegisterShopper(string objxml, int userId)
        {
            DataSet objShopperRegistration;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                // The shopper XML is passed as is, even when null or empty, unlike
                // RegisterCompanyAndShopper, which turns empty text into null.
                objTable.Add("@ShopperDetail", objxml);
                objTable.Add("@UserId", userId);
                objShopperRegistration = objManager.ExecuteQuery(SHOPPERREGISTER, objTable);
            }
            return objShopperRegistration;
        }

        public DataSet RegisterCompanyAndShopper(string objCompanyXml, string objShopperXml, int userId)
        {
            DataSet objCompanyShopperRegistration;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                // Null and empty strings both become null, so the procedure sees one form for a
                // missing part; for example, a shopperXml of "" with a company document sends
                // @ShopperDetail null and @CompanyDetail the document.
                objTable.Add("@ShopperDetail", string.IsNullOrEmpty(objShopperXml) ? null : objShopperXml);
                objTable.Add("@CompanyDetail", string.IsNullOrEmpty(objCompanyXml) ? null : objCompanyXml);
                objTable.Add("@UserId", userId);
                objCompanyShopperRegistration = objManager.ExecuteQuery(COMPANYSHOPPERREGISTRATION, objTable);
            }
            return objCompanyShopperRegistration;
        }

        public DataSet SearchCompany(RenreBex.BO.Company objSearchCompany)
        {
            DataSet objSearchCompanyRegistration;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                // Name is not guarded and goes through as the company holds it, null included.
                objTable.Add("@name", objSearchCompany.Name);
                // Each address part is guarded, so a missing Address, State, Country or City falls
                // back to 0 or an empty string instead of throwing; for example, an Address whose
                // Country has ID 5 and whose State is null sends @stateId 0, @countryId 5 and an
                // empty @city.
                objTable.Add("@stateId", (objSearchCompany.Address != null && objSearchCompany.Address.State != null) ? objSearchCompany.Address.State.ID : 0);
                objTable.Add("@countryId", (objSearchCompany.Address != null && objSearchCompany.Address.Country != null) ? objSearchCompany.Address.Country.ID : 0);
                // City is matched by its Name, not by an ID like state and country.
                objTable.Add("@city", (objSearchCompany.Address != null && objSearchCompany.Address.City != null) ? objSearchCompany.Address.City.Name : string.Empty);
                objTable.Add("@statusId", objSearchCompany.Status);
                objSearchCompanyRegistration = objManager.ExecuteQuery(SEARCHCOMPANY, objTable);
            }
            return objSearchCompanyRegistration;
        }

        public DataSet SearchShopperDetails(RenreBex.BO.Shopper objSearchShopper)
        {
            DataSet objSearchShopperDetails;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                // The name filter comes from FirstName alone; no other part of the shopper's name
                // is sent.
                objTable.Add("@name", objSearchShopper.FirstName);
                objTable.Add("@email", objSearchShopper.EmailID);
                // Company must be set: unlike SearchCompany there is no null check, so a shopper
                // without a Company throws NullReferenceException here. The status filter is read
                // from the company, not from the shopper.
                objTable.Add("@CompanyId", objSearchShopper.Company.ID);
                objTable.Add("@statusId", objSearchShopper.Company.Status);

                objSearchShopperDetails = objManager.ExecuteQuery(SEARCHSHOPPERDETAILS, objTable);
            }
            return objSearchShopperDetails;
        }

        public DataSet GetCompanydetailsbyID(int CompanyID)
        {
            DataSet objCompanydetailsbyID;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();

                // Only the company ID is sent; no user ID accompanies this read.
                objTable.Add("@CompanyId", CompanyID);
                objCompanydetailsbyID = objManager.ExecuteQuery(GETCOMPANYDETAILS, objTable);
            }
            return objCompanydetailsbyID;
        }


        /// <summary>
        /// objxml is typed object and handed to ExecuteQuery unchanged, so its runtime type is
        /// whatever the caller built.
        /// </summary>
        public DataSet SaveShopperBudgetDetails(object objxml, int userId)
        {
            DataSet objShopperBudgetSave;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                objTable.Add("@BUDGETdETAILS", objxml);
                objTable.Add("@UserId", userId);
                objShopperBudgetSave = objManager.ExecuteQuery(SAVESHOPPERBUDGETDETAILS, objTable);
            }
            return objShopperBudgetSave;
        }


        public DataSet SaveShopperRolesDetails(object objxml, int userId)
        {
            DataSet objShopperRolesSave;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                objTable.Add("@ROLESDETAILS", objxml);
                objTable.Add("@UserId", userId);
                objShopperRolesSave = objManager.ExecuteQuery(SAVEROLESDETAILS, objTable);
            }
            return objShopperRolesSave;
        }


        /// <summary>
        /// Only the shopper ID is sent; the result is not tied to a calling user.
        /// </summary>
        public DataSet GetShopperDetailsbyID(int ShopperID)
        {
            DataSet objShopperDetails;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();

                objTable.Add("@ShopperID", ShopperID);
                objShopperDetails = objManager.ExecuteQuery(GETSHOPPERDETAILSBYID, objTable);
            }
            return objShopperDetails;
        }

        public DataSet DeleteShopperUser(int ShopperID, int userId)
        {
            DataSet objDeleteShopperDetails;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                objTable.Add("@id", ShopperID);
                objTable.Add("@userId", userId);
                objDeleteShopperDetails = objManager.ExecuteQuery(DELETESHOPPERUSER, objTable);
            }
            return objDeleteShopperDetails;
        }

        /// <summary>
        /// ExecuteQuery is called with the procedure name alone, so no parameters are sent; the two
        /// lookup methods below use the same call.
        /// </summary>
        public DataSet GetAllCompany()
        {
            DataSet objAllCompany;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                objAllCompany = objManager.ExecuteQuery(GETALLCOMPANY);
            }
            return objAllCompany;
        }

        /// <summary>
        /// Reads the shipping method list from the masters schema with no parameters.
        /// </summary>
        public DataSet GetShippingMethod()
        {
            DataSet objShippingMethod;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();

                objShippingMethod = objManager.ExecuteQuery(GETSHIPPINGMETHODS);
            }
            return objShippingMethod;
        }

        /// <summary>
        /// Reads the payment method list from the masters schema with no parameters, like
        /// GetShippingMethod.
        /// </summary>
        public DataSet GetPaymentMethods()
        {
            DataSet objPaymentMethod;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();

                objPaymentMethod = objManager.ExecuteQuery(GETPAYMENTMETHODS);
            }
            return objPaymentMethod;
        }

        /// <summary>
        /// Lists the shoppers of one company; the company ID is the only parameter.
        /// </summary>
        public DataSet GetShopperListByCompanyID(int CompanyID)
        {
            DataSet objGetShopperList;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                objTable.Add("@CompanyId", CompanyID);
                objGetShopperList = objManager.ExecuteQuery(GETSHOPPERLISTBYID, objTable);
            }
            return objGetShopperList;
        }

        public DataSet DeleteCompany(int CompanyId, int userId)
        {
            DataSet objDeleteShopperDetails;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                objTable.Add("@id", CompanyId);
                objTable.Add("@UserId", userId);
                objDeleteShopperDetails = objManager.ExecuteQuery(DELETECOMPANY, objTable);
            }
            return objDeleteShopperDetails;
        }

        /// <summary>
        /// Takes the same two values as DeleteShopperUser but runs the deactivation procedure
        /// instead.
        /// </summary>
        public DataSet DeActivatedShopper(int ShopperID, int userId)
        {
            DataSet objDeActivatedShopper;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                objTable.Add("@id", ShopperID);
                objTable.Add("@userId", userId);
                objDeActivatedShopper = objManager.ExecuteQuery(DEACTIVATEDSHOPPER, objTable);
            }
            return objDeActivatedShopper;
        }

        /// <summary>
        /// Matches DeleteCompany in its parameters and differs only in the procedure it runs.
        /// </summary>
        public DataSet DeActivatedCompany(int CompanyID, int userId)
        {
            DataSet objDeactivatedShopper;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                objTable.Add("@id", CompanyID);
                objTable.Add("@UserId", userId);
                objDeactivatedShopper = objManager.ExecuteQuery(DEACTIVATEDCOMPANY, objTable);
            }
            return objDeactivatedShopper;
        }

        /// <summary>
        /// Sends the contact ID together with the shopper ID rather than the contact ID alone.
        /// </summary>
        public DataSet GetContactByID(int contactID,int shopperID)
        {
            DataSet objDeactivatedShopper;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                objTable.Add("@contactID", contactID);
                objTable.Add("@shopperID", shopperID);
                objDeactivatedShopper = objManager.ExecuteQuery(GETCONTACTBYID, objTable);
            }
            return objDeactivatedShopper;
        }

        /// <summary>
        /// The user ID is the only parameter; no filter text is sent, unlike the role listing.
        /// </summary>
        public DataSet GetAllUser(int UserId)
        {
            DataSet getAllUser;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                objTable.Add("@UserId", UserId);
                getAllUser = objManager.ExecuteQuery(GETALLUSER, objTable);
            }
            return getAllUser;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes whatever manager the last call left in the field and drops both references; a
        /// second call finds both fields null and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (objManager != null)
            {
                objManager.Dispose();
                objManager = null;
            }
            if (objTable != null)
            {
                objTable = null;
            }
        }

        #endregion
    }
}
