/*
 * Wraps a set of dealer stored procedures for customers, their contacts and addresses, customer
 * groups and dealer companies, and returns their results to callers. Each public method follows
 * the same path: it creates a new DBManager inside a using block and stores it in objManager. It
 * fills a fresh Hashtable of named parameters, then passes a procedure-name constant and that
 * table to ExecuteQuery for a DataSet, or to ExecuteScalar for a string. The two fields are
 * overwritten by every call, so they only ever describe the most recent call.
 */
#region Using Directives

using System;
using System.Collections;
using System.Data;

using RenreBex.DL;
using RenreBex.DAL;
using RenreBex.BO;
using System.Data.Sql;
using System.Data.SqlClient;
using RenreBex.Common;

#endregion

namespace RenreBex.DAL.DealerPortal
{
    /// <summary>
    /// The instance owns no connection between calls; each method opens and disposes its own
    /// DBManager, so methods can be called in any order and more than once.
    /// </summary>
    public class Customers : IDisposable
    {
        #region private datamembers
        /// <summary>
        /// Each constant is the schema-qualified name of a stored procedure; the parameter names
        /// added in the matching method are the ones sent with that procedure.
        /// </summary>
        private const string GETDEALERCUSTOMERBYID = "dealer.GetDealerCustomerByID";
        private const string GETDEALERADDRESSBYCUSTOMERID = "dealer.GetDealerAddressByCustomerID";
        private const string SAVEDEALERCUSTOMERDETAILS = "dealer.SaveDealerCustomerDetails";
        private const string SAVEANDUPDATEDEALERCUSTOMERCONTACT = "dealer.SaveAndUpdateDealerCustomerContact";
        private const string DELETEDEALERCUSTOMERCONTACTDETAILS = "dealer.DeleteDealerCustomerContactDetails";
        private const string GETDEALERCUSTOMERCONTACTBYID = "dealer.GetDealerCustomerContactByID";
        private const string GETALLDEALERCUSTOMERGROUPS = "dealer.GetAllDealerCustomerGroups";
        private const string DELETEDEALERCUSTOMER = "dealer.DeleteDealerCustomer";
        private const string GETALLDEALERCOMPANYS = "dealer.GetAllDealerCompanys";
        private const string SAVEANDUPDATEDEALERCUSTOMERGROUPDETAILS = "dealer.SaveandUpdateDealerCustomerGroupDetails";
        private const string GETALLDEALERCUSTOMERGROUPFORGRID = "dealer.GetAllDealerCustomerGroupListForGrid";
        /// <summary>
        /// Holds the same procedure name as GETALLDEALERCUSTOMERGROUPS, and it is this constant
        /// that GetAllDealerCustomerGroups passes.
        /// </summary>
        private const string GETALLDEALERCUSTOMERGROUP = "dealer.GetAllDealerCustomerGroups";
        private const string GETDEALERCUSTOMERLISTBYGROUPID = "dealer.GetDealerCustomerListByUserGroupID";
        private const string DELETEDEALERCUSTOMERGROUP = "dealer.DeleteDealerCustomerGroup";
        private const string GETDEALERCUSTOMERGROUPBYID = "dealer.GetDealerCustomerGroupDetailsByID";
        private const string UPDATEDEALERCUSTOMERGROUPISACTIVESTATUS = "dealer.UpdateDealerCustomerGroupIsActiveStatus";
        /// <summary>
        /// Holds the same procedure name as GETDEALERCUSTOMERLISTBYGROUPID, and it is this constant
        /// that GetDealerCustomerListByGroupID passes.
        /// </summary>
        private const string GETDEALERCUSTOMERLISTBYUSERGROUPID = "dealer.GetDealerCustomerListByUserGroupID";
        private const string GETALLDEALERCUSTOMERCOMPANYLIST = "dealer.GetAllDealerCustomerCompanyList";
        private const string DELETEDEALERCOMPANY = "dealer.DeleteDealerCompany";
        private const string GETDEALERCOMPANYDETAILSBYID = "dealer.GetDealerCompanyDetailsbyId";
        private const string UPDATEDEALERISACTIVEBYCOMPANYID = "dealer.UpdateDealerIsactiveByCompanyId";
        private const string REGISTERDEALERCOMPANYINFORMATIONS = "dealer.RegisterDealerCompanyInformations";
        /// <summary>
        /// Parameter table for the current call, keyed by SQL parameter name including the leading
        /// "@"; a new table replaces the old one at the start of every method.
        /// </summary>
        private Hashtable objectTable;
        /// <summary>
        /// Assigned by each method's using statement, so after a method returns it still refers to
        /// the manager that the using block has already disposed.
        /// </summary>
        private DBManager objManager;
        #endregion
          /// <summary>
          /// Disposes whatever manager objManager refers to, then drops both references; calling
          /// Dispose again finds both fields null and does nothing.
          /// </summary>
          public void Dispose()
          {
              // The null check covers an instance whose methods were never called, and a second
              // Dispose call.
              if (objManager != null)
              {
                  objManager.Dispose();
                  objManager = null;
              }
              if (objectTable != null)
              {
                  objectTable = null;
              }
          }
          #region methods

          /// <summary>
          /// Method to get Customer details by id
          /// </summary>
          public DataSet GetDealerCustomerByID(int websiteId, int customerID, int userId, int addresstypeID)
          {

              // Because the using statement targets the field, the manager is disposed when the
              // block ends, even if ExecuteQuery throws. The returned DataSet is produced before
              // that disposal, so callers receive it after the manager is gone.
              using (objManager = new DBManager())
              {
                  // Hashtable.Add throws ArgumentException on a repeated key, and each method adds
                  // every key only once. Hashtable also keeps no insertion order, so the order of
                  // the Add calls has no effect on the table.
                  objectTable = new Hashtable();
                  objectTable.Add("@WebsiteID", websiteId);
                  objectTable.Add("@CustomerID", customerID);
                  objectTable.Add("@UserID", userId);
                  objectTable.Add("@AddresstypeID", addresstypeID);
                  return objManager.ExecuteQuery(GETDEALERCUSTOMERBYID, objectTable);

              }
          }
          /// <summary>
          /// Paged and sorted address list for one customer; the four paging values come from
          /// objPageSort, and filter is passed through unchanged.
          /// </summary>
          public DataSet GetDealerAddressByCustomerID(PageingSorting objPageSort, int websiteID, int customerid, int userId, string filter)
          {
              using (objManager = new DBManager())
              {
                  objectTable = new Hashtable();
                  objectTable.Add("@WebsiteID", websiteID);
                  objectTable.Add("@CustomerID", customerid);
                  // objPageSort must not be null: reading Index from a null reference throws
                  // NullReferenceException before the procedure is called.
                  objectTable.Add("@PageIndex", objPageSort.Index);
                  objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                  objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                  objectTable.Add("@IsAsc", objPageSort.Direction);
                  objectTable.Add("@UserID", userId);
                  objectTable.Add("@Filter", filter);
                  return objManager.ExecuteQuery(GETDEALERADDRESSBYCUSTOMERID, objectTable);
              }
          }
          public DataSet SaveDealerCustomerDetails(string objcxml, int WebsiteID, int _customerID, int userId)
          {
              using (objManager = new DBManager())
              {
                  objectTable = new Hashtable();
                  objectTable.Add("@customerXml", objcxml);
                  objectTable.Add("@CustomerID", _customerID);
                  objectTable.Add("@WebsiteID", WebsiteID);
                  objectTable.Add("@UserID", userId);


                  return objManager.ExecuteQuery(SAVEDEALERCUSTOMERDETAILS, objectTable);

              }
          }
          public DataSet SaveAndUpdateDealerCustomerContact(string objcxml, int websiteID, int userId, int AddressId)
          {
              using (objManager = new DBManager())
              {
                  objectTable = new Hashtable();
                  objectTable.Add("@customercontactxml", objcxml);
                  objectTable.Add("@WebsiteID", websiteID);
                  objectTable.Add("@userid", userId);
                  objectTable.Add("@AddressId", AddressId);

                  return objManager.ExecuteQuery(SAVEANDUPDATEDEALERCUSTOMERCONTACT, objectTable);

              }
          }
          /// <summary>
          /// Returns a string rather than a DataSet: it takes the single scalar value from
          /// ExecuteScalar and converts it with Utility.ToString.
          /// </summary>
          public string DeleteDealerCustomerContactDetails(int websiteID, int CustomerID, int AddressID, int UserID)
          {
              using (objManager = new DBManager())
              {

                  objectTable = new Hashtable();
                  objectTable.Add("@WebsiteID", websiteID);
                  objectTable.Add("@CustomerID", CustomerID);
                  // Same lower-case "@userid" key as in SaveAndUpdateDealerCustomerContact; the
                  // key is sent exactly as spelled.
                  objectTable.Add("@userid", UserID);
                  objectTable.Add("@AddressId", AddressID);
                  return Utility.ToString(objManager.ExecuteScalar(DELETEDEALERCUSTOMERCONTACTDETAILS, objectTable));

              }

          }
          /// <summary>
          /// Takes the same four values as GetDealerCustomerByID, under the same keys, but calls a
          /// different procedure.
          /// </summary>
          public DataSet GetDealerCustomerContactByID(int websiteID, int customerID, int userID, int AddresstypeID)
          {

              using (objManager = new DBManager())
              {
                  objectTable = new Hashtable();
                  objectTable.Add("@WebsiteID", websiteID);
                  objectTable.Add("@CustomerID", customerID);
                  objectTable.Add("@UserID", userID);
                  objectTable.Add("@AddresstypeID", AddresstypeID);



                  return objManager.ExecuteQuery(GETDEALERCUSTOMERCONTACTBYID, objectTable);

              }
          }
          /// <see cref="Customers.SaveandUpdateDealerCustomerGroupDetails"/>
          /// save or update customer group details
          public DataSet SaveandUpdateDealerCustomerGroupDetails(int websiteId, string objCustomerGroupxml, int userId)
          {
              using (objManager = new DBManager())
              {

                  // The whole group definition travels as one XML string under
                  // @CustomerGroupDetails; no group id is passed separately.
                  objectTable = new Hashtable();
                  objectTable.Add("@WebsiteID", websiteId);
                  objectTable.Add("@CustomerGroupDetails", objCustomerGroupxml);
                  objectTable.Add("@UserID", userId);
                  return objManager.ExecuteQuery(SAVEANDUPDATEDEALERCUSTOMERGROUPDETAILS, objectTable);
              }
          }
          /// <see cref="Customers.GetAllDealerCustomerGroups"/>
          /// Get All Dealer Customer Group Lists
          public DataSet GetAllDealerCustomerGroups(int websiteId, int userId, string filter)
          {
              using (objManager = new DBManager())
              {
                  objectTable = new Hashtable();
                  // filter is added under the lower-case key "@filter", while the paged methods
                  // use "@Filter".
                  objectTable.Add("@filter", filter);
                  objectTable.Add("@UserId", userId);
                  objectTable.Add("@WebsiteID", websiteId);
                  return objManager.ExecuteQuery(GETALLDEALERCUSTOMERGROUP, objectTable);
              }
          }
          /// <see cref="Customers.DeleteDealerCustomer"/>
          /// Delete dealer customer
          public DataSet DeleteDealerCustomer(int websiteID, int customerID, int userID)
          {
              // The customer id and website id are sent together, and the result comes back as a
              // DataSet rather than a scalar status.
              using (objManager = new DBManager())
              {
                  objectTable = new Hashtable();
                  objectTable.Add("@WebsiteID", websiteID);
                  objectTable.Add("@CustomerID", customerID);
                  objectTable.Add("@UserID", userID);
                  return objManager.ExecuteQuery(DELETEDEALERCUSTOMER, objectTable);
              }
          }

          /// <see cref="Customers.DeleteDealerCustomerGroup"/>
          /// delete Dealer Customer Group Detail
          public DataSet DeleteDealerCustomerGroup(int websiteId, int customerGroupId, int UserId)
          {
              using (objManager = new DBManager())
              {
                  // The group is identified by @CustomerGroupID together with the website; the
                  // user id goes under "@UserId".
                  objectTable = new Hashtable();
                  objectTable.Add("@WebsiteID", websiteId);
                  objectTable.Add("@CustomerGroupID", customerGroupId);
                  objectTable.Add("@UserId", UserId);
                  return objManager.ExecuteQuery(DELETEDEALERCUSTOMERGROUP, objectTable);
              }
          }

          /// <see cref="Customers.GetAllDealerCustomerGroupListForGrid"/>
          /// Get All dealer customer group list for grid
          public DataSet GetAllDealerCustomerGroupListForGrid(int websiteId, PageingSorting objPage, string filter, int userId)
          {
              // Same paging mapping as the address list: Index to @PageIndex, RecordPerPage to
              // @RecordPerPage, OrderBy to @OrderByCol and Direction to @IsAsc. objPage must be
              // non-null.
              using (objManager = new DBManager())
              {
                  objectTable = new Hashtable();
                  objectTable.Add("@WebsiteId", websiteId);
                  objectTable.Add("@PageIndex", objPage.Index);
                  objectTable.Add("@RecordPerPage", objPage.RecordPerPage);
                  objectTable.Add("@OrderByCol", objPage.OrderBy);
                  objectTable.Add("@IsAsc", objPage.Direction);
                  objectTable.Add("@Filter", filter);
                  objectTable.Add("@UserId", userId);
                  return objManager.ExecuteQuery(GETALLDEALERCUSTOMERGROUPFORGRID, objectTable);
              }
          }



          /// <summary>
          /// Single-group lookup that takes the same three values, under the same keys, as
          /// DeleteDealerCustomerGroup.
          /// </summary>
          public DataSet GetDealerCustomerGroupByID(int websiteId, int customerGroupId, int userId)
          {
              using (objManager = new DBManager())
              {
                  objectTable = new Hashtable();
                  objectTable.Add("@WebsiteID", websiteId);
                  objectTable.Add("@CustomerGroupID", customerGroupId);
                  objectTable.Add("@UserId", userId);
                  return objManager.ExecuteQuery(GETDEALERCUSTOMERGROUPBYID, objectTable);

              }
          }

          public string UpdateDealerCustomerGroupIsActiveStatus(int websiteid, int customerGroupId, bool isActive, int UserId)
          {
              using (objManager = new DBManager())
              {
                  objectTable = new Hashtable();
                  objectTable.Add("@WebsiteID", websiteid);
                  objectTable.Add("@CustomerGroupID", customerGroupId);
                  objectTable.Add("@IsActive", isActive);
                  objectTable.Add("@UserId", UserId);
                  // This calls ToString directly on the scalar, so if ExecuteScalar yields null
                  // the call throws NullReferenceException instead of returning a string.
                  return objManager.ExecuteScalar(UPDATEDEALERCUSTOMERGROUPISACTIVESTATUS, objectTable).ToString();
              }
          }  


          /// <see cref="Customers.GetDealerCustomerListByGroupID"/>
          /// Get All dealer customer list for group id
          public DataSet GetDealerCustomerListByGroupID(int websiteid, string serchnmae, int searhtype, int serchNameType, int customerGroupId, PageingSorting objPage, int userId, string filter)
          {
              // Combines group, paging, filter and three search values in one call; objPage must
              // be non-null, just as in the other paged methods.
              using (objManager = new DBManager())
              {
                  objectTable = new Hashtable();
                  objectTable.Add("@WebsiteID", websiteid);
                  objectTable.Add("@CustomerGroupID", customerGroupId);
                  objectTable.Add("@PageIndex", objPage.Index);
                  objectTable.Add("@RecordPerPage", objPage.RecordPerPage);
                  objectTable.Add("@OrderByCol", objPage.OrderBy);
                  objectTable.Add("@IsAsc", objPage.Direction);
                  objectTable.Add("@Filter", filter);
                  objectTable.Add("@UserId", userId);
                  // The three search keys are sent with the exact spellings "@serchnmae",
                  // "@searhtype" and "@serchNameType", so changing a key here also changes which
                  // parameter the procedure receives.
                  objectTable.Add("@serchnmae", serchnmae);
                  objectTable.Add("@searhtype", searhtype);
                  objectTable.Add("@serchNameType", serchNameType);   
                  return objManager.ExecuteQuery(GETDEALERCUSTOMERLISTBYUSERGROUPID, objectTable);
              }
          }

          public DataSet GetAllDealerCustomerCompanyList(PageingSorting objPage, int userId, int websiteid, string filter)
          {
              using (objManager = new DBManager())
              {
                  objectTable = new Hashtable();
                  objectTable.Add("@WebsiteId", websiteid);
                  objectTable.Add("@PageIndex", objPage.Index);
                  objectTable.Add("@RecordPerPage", objPage.RecordPerPage);
                  objectTable.Add("@OrderByCol", objPage.OrderBy);
                  objectTable.Add("@IsAsc", objPage.Direction);
                  objectTable.Add("@Filter", filter);
                  objectTable.Add("@UserId", userId);
                  return objManager.ExecuteQuery(GETALLDEALERCUSTOMERCOMPANYLIST, objectTable);
              }
          }
      
        
          /// <summary>
          /// Method to delete Dealer company.
          /// </summary>
          public DataSet DeleteDealerCompanyDetails(int CompanyID, int websiteid, int userId)
          {
              // The company id is sent under the generic key "@id", not "@CompanyID" as in
              // GetDealerCompanyDetailsbyId.
              using (objManager = new DBManager())
              {
                  objectTable = new Hashtable();
                  objectTable.Add("@id", CompanyID);
                  objectTable.Add("@WebsiteId", websiteid);
                  objectTable.Add("@UserId", userId);
                  return objManager.ExecuteQuery(DELETEDEALERCOMPANY, objectTable);
              }
          }

          /// <summary>
          /// method to get Dealer company details by id.
          /// </summary>
          public DataSet GetDealerCompanyDetailsbyId(int _companyId, int websiteid, int userId)
          {

              // Reads one company's details, sending the id under @CompanyID together with the
              // website and the user.
              using (objManager = new DBManager())
              {

                  objectTable = new Hashtable();
                  objectTable.Add("@CompanyID", _companyId);
                  objectTable.Add("@WebsiteId", websiteid);
                  objectTable.Add("@UserId", userId);
                  return objManager.ExecuteQuery(GETDEALERCOMPANYDETAILSBYID, objectTable);
              }
          }
          /// <summary>
          /// Method to Update IsActive by company id.
          /// </summary>
          public DataSet UpdateDealerIsactiveByCompanyId(int _companyId, int websiteid, bool isActive, int userId)
          {

              // Returns a DataSet, while UpdateDealerCustomerGroupIsActiveStatus returns a scalar
              // string for a similar active-flag change.
              using (objManager = new DBManager())
              {
                  objectTable = new Hashtable();
                  objectTable.Add("@WebsiteId", websiteid);
                  objectTable.Add("@CompanyId", _companyId);
                  objectTable.Add("@IsActive", isActive);
                  objectTable.Add("@UserId", userId);
                  return objManager.ExecuteQuery(UPDATEDEALERISACTIVEBYCOMPANYID, objectTable);
              }
          }

          /// <summary>
          /// Method to save dealer company informations
          /// </summary>
          public DataSet RegisterDealerCompanyInformations(string objCompanyXml, int userId)
          {
              // Unlike the other save methods, this one sends no website id: only the company XML
              // and the user id reach the procedure.
              using (objManager = new DBManager())
              {

                  objectTable = new Hashtable();
                  objectTable.Add("@CompanyDetail", objCompanyXml);
                  objectTable.Add("@UserId", userId);
                  return objManager.ExecuteQuery(REGISTERDEALERCOMPANYINFORMATIONS, objectTable);
              }

          }

          /// get all dealer companies
          public DataSet GetAllDealerCompanys()
          {
              using (objManager = new DBManager())
              {
                  // An empty table is created here but never passed on; objectTable only ends up
                  // replacing the previous call's table.
                  objectTable = new Hashtable();

                  // Calls the ExecuteQuery overload that takes only a procedure name, so no
                  // parameters are sent, not even the website or user.
                  return objManager.ExecuteQuery(GETALLDEALERCOMPANYS);
              }
          }  
      

          #endregion

       
    }
}
