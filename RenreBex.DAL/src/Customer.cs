/*
 * Wraps the database commands for customers, their addresses and contacts, customer groups,
 * companies and shopping lists, with one public method per command. Every method follows the same
 * path: it opens a new DBManager for Application.Eseller in a using block, usually fills a fresh
 * Hashtable with named parameters, and runs one command named by a constant below. It then returns
 * the resulting DataSet, or for UpdateCustomerGroupIsActiveStatus the scalar as a string. The
 * objManager and objectTable fields are shared by all methods and overwritten on each call, so
 * they hold only the last call's manager and parameters until Dispose clears them. No method
 * depends on another having run first.
 */
using System;
using System.Data;
using System.Collections;
using RenreBex.DL;
using RenreBex.BO;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;

namespace RenreBex.DAL
{
    /// <summary>
    /// Keeps no data between calls beyond the last manager and parameter table. Implementing
    /// IDisposable lets callers wrap an instance in a using block so that Dispose runs on whatever
    /// manager objManager still references.
    /// </summary>
    public class Customer: IDisposable
    {
        #region Declaration Section

        /// <summary>
        /// These are schema-qualified command names handed to DBManager.ExecuteQuery or
        /// ExecuteScalar, and each constant is used by exactly one method below. Changing a value
        /// changes which database command that method runs.
        /// </summary>
        private const string GETCUSTOMERLIST = "core.GetCustomerList";
        private const string GETADDRESSOFCUSTOMERBYID = "core.GetAddressByCustomerID";
        private const string GETCUSTOMERBYID = "core.GetCustomerByID";
        private const string UPDATECUSTOMERISACTIVESTATUS = "core.UpdateCustomerIsActiveStatus";
        private const string GETALLCUSTOMERENTITY = "core.GetAllCustomerEntity";
        private const string SAVECUSTOMERDETAILS = "core.SaveCustomerDetails";
        private const string SAVEANDUPDATECUSTOMERCONTACTDETAILS = "eseller.SaveAndUpdateCustomerContact";
        private const string GETEMAILMODEL = "core.GetEmailModel";
        private const string DELETECUSTOMER = "core.DeleteCustomer";
        private const string GETALLCUSTOMERGROUP = "eseller.GetAllCustomerGroups";
        private const string UPDATECUSTOMERGROUPBYID = "eseller.UpdateCustomerGroupByID";
        private const string GETALLCUSTOMERGROUPLIST = "eseller.GetAllCustomerGroupList";
        private const string SAVEANDUPDATECUSTOMERGROUPDETAILS = "eseller.SaveandUpdateCustomerGroupDetails";
        private const string GETCUSTOMERGROUPDETAILSBYID = "eseller.GetCustomerGroupDetailsByID";
        private const string DELETECUSTOMERGROUP = "eseller.DeleteCustomerGroup";
        private const string UPDATECUSTOMERGROUPISACTIVESTATUS = "eseller.UpdateCustomerGroupIsActiveStatus";
        /// <summary>
        /// The only caller is GetCustomerListByGroupID, whose name differs from this constant's
        /// name.
        /// </summary>
        private const string GETCUSTOMERLISTBYUSERGROUPID = "eseller.GetCustomerListByUserGroupID";
        private const string GETALLCUSTOMERROLES = "eseller.GetAllCustomerRoles";
        private const string GETALLCUSTOMERCOMPANYLIST = "eseller.GetAllCustomerCompanyList";
        private const string REGISTERCOMPANYINFORMATIONS = "eseller.RegisterCompanyInformations";
        private const string DELETECOMPANY = "eseller.DeleteCompany";
        private const string UPDATEISACTIVEBYCOMPANYID = "eseller.UpdateIsactiveByCompanyId";
        private const string GETCOMPANYDETAILSBYID = "eseller.GetCompanyDetailsbyId";
        private const string GETALLCOMPANY = "eseller.GetAllCompany";
        private const string DELETECUSTOMERCONTACTDETAILS = "eseller.DeleteCustomerContactDetails";
        private const string GETCUSTOMERCONTACTBYID = "core.GetCustomerContactByID";
        private const string GETALLSHOPPINGLIST = "core.GetAllShoppingList";
        private const string GETWISHLISTBYSHOPPERID = "eseller.GetWishListByShopperID";
        /// <summary>
        /// Holds the parameter table of the most recent call. Methods that send parameters replace
        /// it with a new Hashtable before adding keys, so a key added by an earlier call never
        /// reaches a later command. Dispose sets it to null.
        /// </summary>
        private Hashtable objectTable;
        /// <summary>
        /// Holds the manager of the most recent call. Each method assigns a new DBManager here
        /// inside its using block, so after that block ends the field still references the disposed
        /// manager until another call or Dispose replaces or clears it.
        /// </summary>
        private DBManager objManager;

        #endregion

        /// <summary>
        /// Method for GetCustomerList
        /// </summary>
        /// <param name="objPageSort"></param>
        /// <returns></returns>
        public DataSet GetCustomerList(PageingSorting objPageSort, int userId, string filter)
        {

            DataSet objDs;
            // The manager is created before any parameter is read. A null objPageSort therefore
            // throws NullReferenceException at the first property access, and the using block
            // still disposes the manager as the exception leaves.
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // The four paging values go out under fixed keys. For example, with Index 2 and
                // RecordPerPage 20 the table holds @PageIndex=2 and @RecordPerPage=20, next to
                // @OrderByCol and @IsAsc taken from OrderBy and Direction. Every paged method in
                // this class uses the same four keys.
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                // Hashtable accepts null values, so a null filter is stored as null and passed on
                // to ExecuteQuery unchanged.
                objectTable.Add("@Filter", filter);
                // The command runs while the manager is still open inside the using block. Only
                // the returned DataSet leaves the block.
                objDs = objManager.ExecuteQuery(GETCUSTOMERLIST, objectTable);
            }
            // A DataSet keeps its rows in memory, so it stays readable after the manager that
            // produced it has been disposed.
            return objDs;
        }
        /// <summary>
        /// Method for GetAddressByCustomerID
        /// </summary>
        /// <returns></returns>
        public DataSet GetAddressByCustomerID(PageingSorting objPageSort, int customerid, int userId,string filter)
        {

            DataSet ds;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // Sends the same paging, caller and filter keys as GetCustomerList, plus
                // @CustomerID. Hashtable.Add throws ArgumentException if a key is added twice, so
                // any new parameter needs a name not already in this table.
                objectTable.Add("@CustomerID", customerid);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                ds = objManager.ExecuteQuery(GETADDRESSOFCUSTOMERBYID, objectTable);
            }
            return ds;
        }
        /// <summary>
        /// Method to GetCustomerByID
        /// </summary>
        /// <param name="customerID"></param>
        /// <returns></returns>
        public DataSet GetCustomerByID(int customerID, int userID,int AddresstypeID)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // The customer, caller and address type ids are sent unchanged. No range check
                // happens here, so zero or negative ids reach the command as given.
                objectTable.Add("@CustomerID", customerID);
                objectTable.Add("@UserID", userID);
                objectTable.Add("@AddresstypeID", AddresstypeID);
                objDs = objManager.ExecuteQuery(GETCUSTOMERBYID, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method to Get entity to show in drop down
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllCustomerEntity()
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                // Uses the ExecuteQuery overload without a parameter table and never touches
                // objectTable. After this call the field still holds the previous call's
                // parameters.
                objDs = objManager.ExecuteQuery(GETALLCUSTOMERENTITY);
            }
            return objDs;
        }
        /// <summary>
        /// Method for Save Customer Details
        /// </summary>
        /// <param name="objcxml"></param>
        /// <returns></returns>
        public DataSet SaveCustomerDetails(string objcxml, int _customerID, int userId)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // The customer payload goes out as a single string under @customerXml, with no
                // parsing or validation here. Any shape the command requires must be built by the
                // caller.
                objectTable.Add("@customerXml", objcxml);
                objectTable.Add("@CustomerID", _customerID);
                objectTable.Add("@UserID", userId);
                ds = objManager.ExecuteQuery(SAVECUSTOMERDETAILS, objectTable);
            }
            return ds;
        }
        /// <summary>
        /// Method for SaveAndUpdateCustomerContact
        /// </summary>
        /// <param name="objcxml"></param>
        /// <returns></returns>
        public DataSet SaveAndUpdateCustomerContact(string objcxml, int userId,int AddressId)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // The keys here are spelled @customercontactxml and @userid. Hashtable keys are
                // case-sensitive by default, so they reach ExecuteQuery with exactly this
                // spelling.
                objectTable.Add("@customercontactxml", objcxml);
                objectTable.Add("@userid", userId);
                objectTable.Add("@AddressId", AddressId);
                ds = objManager.ExecuteQuery(SAVEANDUPDATECUSTOMERCONTACTDETAILS, objectTable);
            }
            return ds;
        }
        /// <summary>
        /// Method for update customers IsActive
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="isActive"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public DataSet UpdateCustomerIsActiveStatus(int customerId,bool isActive,int userID)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                objectTable.Add("@CustomerID", customerId);
                // The bool is boxed into the Hashtable. Turning it into a database value is left
                // to DBManager.
                objectTable.Add("@IsActive", isActive);
                objectTable.Add("@userID", userID);
                objDs = objManager.ExecuteQuery(UPDATECUSTOMERISACTIVESTATUS, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method to Get Email Model
        /// </summary>
        /// <returns></returns>
        public DataSet GetEmailModel()
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                // Like GetAllCustomerEntity, this runs the command with no parameters and leaves
                // objectTable as the previous call left it.
                objDs = objManager.ExecuteQuery(GETEMAILMODEL);
            }
            return objDs;
        }
        /// <summary>
        /// Method for delete customer
        /// </summary>
        /// <returns></returns>
        public DataSet DeleteCustomer(int customerID,int userID)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // Only the two ids are sent. Which rows the command removes and what the returned
                // DataSet contains are decided by the command.
                objectTable.Add("@CustomerID", customerID);
                objectTable.Add("@UserID", userID);
                objDs = objManager.ExecuteQuery(DELETECUSTOMER, objectTable);
            }
            return objDs;
        }
        #region IDisposable Members

        public void Dispose()
        {
            // Disposes whatever manager the field holds, then sets it to null so that a repeated
            // Dispose call skips this step.
            if (objManager != null)
            {
                objManager.Dispose();
                objManager = null;
            }
            // Dropping the table reference releases the last call's parameter values. Methods
            // called after Dispose still work, because each one creates its own manager.
            if (objectTable != null)
            {
                objectTable = null;
            }
        }

        #endregion
        /// <summary>
        /// Method for get GetAllCustomerGroups
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataSet GetAllCustomerGroups(int userId, string filter)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                 // Only the filter and caller id are sent, with no paging keys.
                 // GetAllCustomerGroupList is the paged variant over groups.
                 objectTable.Add("@filter", filter);
                objectTable.Add("@UserId", userId);
                objDs = objManager.ExecuteQuery(GETALLCUSTOMERGROUP, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method for update customer group by customerid
        /// </summary>
        /// <param name="customerid"></param>
        /// <param name="groupid"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public DataSet UpdateCustomerGroupByID(int customerid, int groupid, int userid)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // The customer id, the target group id and the caller id are passed as they
                // arrive. Whatever happens to the customer's previous group is up to the command.
                objectTable.Add("@CustomerId", customerid);
                objectTable.Add("@GroupId", groupid);
                objectTable.Add("@UserId", userid);
                objDs = objManager.ExecuteQuery(UPDATECUSTOMERGROUPBYID, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method for GetAllCustomerGroupList
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllCustomerGroupList(PageingSorting objPage, string filter, int userId)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                // The parameter order here is (objPage, filter, userId), while
                // GetAllCustomerCompanyList takes (objPage, userId, filter). Callers must match
                // each signature, since the compiler catches a swap only when the argument types
                // differ.
                objectTable = new Hashtable();
                objectTable.Add("@PageIndex", objPage.Index);
                objectTable.Add("@RecordPerPage", objPage.RecordPerPage);
                objectTable.Add("@OrderByCol", objPage.OrderBy);
                objectTable.Add("@IsAsc", objPage.Direction);
                objectTable.Add("@Filter", filter);
                objectTable.Add("@UserId", userId);
                objDs = objManager.ExecuteQuery(GETALLCUSTOMERGROUPLIST, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method for SaveandUpdateCustomerGroupDetails
        /// </summary>
        /// <param name="objCustomerGroupxml"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataSet SaveandUpdateCustomerGroupDetails(string objCustomerGroupxml, int userId)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                
                objectTable = new Hashtable();
                // Only the group string and the caller id are sent. This method has no separate
                // argument identifying the group.
                objectTable.Add("@CustomerGroupDetails", objCustomerGroupxml);
                objectTable.Add("@UserID", userId);
                objDs = objManager.ExecuteQuery(SAVEANDUPDATECUSTOMERGROUPDETAILS, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method to GetCustomerGroupDetailsByID
        /// </summary>
        /// <param name="customerGroupID"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataSet GetCustomerGroupDetailsByID(int customerGroupID, int userId)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // Sends the group id under @CustomerGroupID, the same key that DeleteCustomerGroup
                // and UpdateCustomerGroupIsActiveStatus use.
                objectTable.Add("@CustomerGroupID", customerGroupID);
                objectTable.Add("@UserId", userId);
                objDs = objManager.ExecuteQuery(GETCUSTOMERGROUPDETAILSBYID, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method for delete customer group
        /// </summary>
        /// <param name="customerGroupID"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataSet DeleteCustomerGroup(int customerGroupId, int UserId)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // Both ids are passed unchanged, and the command's result comes back as a DataSet
                // rather than a count or flag.
                objectTable.Add("@CustomerGroupID", customerGroupId);
                objectTable.Add("@UserId", UserId);
                objDs = objManager.ExecuteQuery(DELETECUSTOMERGROUP, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method for Update GroupIsActiveStatus
        /// </summary>
        /// <param name="customerGroupId"></param>
        /// <param name="isActive"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public String UpdateCustomerGroupIsActiveStatus(int customerGroupId, bool isActive, int UserId)
        {
            
            // The method returns from inside the using block, and the manager is still disposed as
            // the method exits.
            using (objManager = new DBManager(Application.Eseller))
            {

                objectTable = new Hashtable();
                objectTable.Add("@CustomerGroupID", customerGroupId);
                objectTable.Add("@IsActive", isActive);
                objectTable.Add("@UserId", UserId);
                // Unlike the other methods here, this one reads a single scalar. If that scalar is
                // null, calling ToString on it throws NullReferenceException, and the using block
                // still disposes the manager as the exception leaves.
                return objManager.ExecuteScalar(UPDATECUSTOMERGROUPISACTIVESTATUS, objectTable).ToString();
            }
            
        }
        /// <summary>
        /// Method for get all customer list according to customerGroupID
        /// </summary>
        /// <param name="objPage"></param>
        /// <returns></returns>
        public DataSet GetCustomerListByGroupID(string serchnmae, int searhtype, int serchNameType, int customerGroupId, PageingSorting objPage, int userId, string filter)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // Adds ten keys: the group id, the four paging values, filter, caller id and the
                // three search arguments. The search keys copy the parameter spellings exactly,
                // such as @serchnmae and @searhtype.
                objectTable.Add("@CustomerGroupID", customerGroupId);
                objectTable.Add("@PageIndex", objPage.Index);
                objectTable.Add("@RecordPerPage", objPage.RecordPerPage);
                objectTable.Add("@OrderByCol", objPage.OrderBy);
                objectTable.Add("@IsAsc", objPage.Direction);
                objectTable.Add("@Filter", filter);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@serchnmae", serchnmae);
                objectTable.Add("@searhtype", searhtype);
                objectTable.Add("@serchNameType", serchNameType);
                objDs = objManager.ExecuteQuery(GETCUSTOMERLISTBYUSERGROUPID, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Get All Customer Roles
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllCustomerRoles()
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                // An empty Hashtable is passed, so the overload that takes parameters runs with
                // none.
                objectTable = new Hashtable();
                objDs = objManager.ExecuteQuery(GETALLCUSTOMERROLES, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method for get All Customer Company List
        /// </summary>
        /// <param name="objPage"></param>
        /// <param name="filter"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataSet GetAllCustomerCompanyList(PageingSorting objPage,int userId,string filter)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // The paging keys match GetCustomerList's. A null objPage throws
                // NullReferenceException here, before the command is reached.
                objectTable.Add("@PageIndex", objPage.Index);
                objectTable.Add("@RecordPerPage", objPage.RecordPerPage);
                objectTable.Add("@OrderByCol", objPage.OrderBy);
                objectTable.Add("@IsAsc", objPage.Direction);
                objectTable.Add("@Filter", filter);
                objectTable.Add("@UserId", userId);
                objDs = objManager.ExecuteQuery(GETALLCUSTOMERCOMPANYLIST, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method for RegisterCompanyInformation
        /// </summary>
        /// <returns></returns>
        public DataSet RegisterCompanyInformations(string objCompanyXml, int userId)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {

                objectTable = new Hashtable();
                // The company payload is passed as one string under @CompanyDetail, with no
                // validation in this method.
                objectTable.Add("@CompanyDetail", objCompanyXml);
                objectTable.Add("@UserId", userId);
                objDs = objManager.ExecuteQuery(REGISTERCOMPANYINFORMATIONS, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method for DeleteCompany
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public DataSet DeleteCompanyDetails(int CompanyID, int userId)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // The company id goes out under the key @id, whereas GetCompanyDetailsbyId sends
                // it as @CompanyID. The command run is DELETECOMPANY.
                objectTable.Add("@id", CompanyID);
                objectTable.Add("@UserId", userId);
                objDs = objManager.ExecuteQuery(DELETECOMPANY, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method for UpdateIsactiveByCompanyId
        /// </summary>
        /// <param name="_companyId"></param>
        /// <param name="isActive"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataSet UpdateIsactiveByCompanyId(int _companyId, bool isActive, int userId)
        {

            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // Same key pattern as UpdateCustomerIsActiveStatus, but keyed by @CompanyId and
                // returning the command's DataSet.
                objectTable.Add("@CompanyId", _companyId);
                objectTable.Add("@IsActive", isActive);
                objectTable.Add("@UserId", userId);
                objDs = objManager.ExecuteQuery(UPDATEISACTIVEBYCOMPANYID, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method for Get Company Details by id
        /// </summary>
        /// <param name="_companyId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataSet GetCompanyDetailsbyId(int _companyId, int userId)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // The company id and the caller id are passed unchanged.
                objectTable.Add("@CompanyID", _companyId);
                objectTable.Add("@UserId", userId);
                objDs = objManager.ExecuteQuery(GETCOMPANYDETAILSBYID, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method for Get All Companys
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllCompanys()
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // Runs GETALLCOMPANY through the overload that takes no parameter table.
                objDs = objManager.ExecuteQuery(GETALLCOMPANY);
            }
            return objDs;
        }
        /// <summary>
        /// Method for Delete Customer Contact Details
        /// </summary>
        /// <param name="CustomerID"></param>
        /// <param name="AddressID"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public DataSet DeleteCustomerContactDetails(int CustomerID,int AddressID,int UserID)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // The address id is sent together with the customer id, and both are passed to the
                // command unchanged.
                objectTable.Add("@CustomerID", CustomerID);
                objectTable.Add("@AddressID", AddressID);
                objectTable.Add("@UserID", UserID);
                objDs = objManager.ExecuteQuery(DELETECUSTOMERCONTACTDETAILS, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method for Get Customer Contact By ID
        /// </summary>
        /// <param name="customerID"></param>
        /// <param name="userID"></param>
        /// <param name="AddresstypeID"></param>
        /// <returns></returns>
        public DataSet GetCustomerContactByID(int customerID, int userID, int AddresstypeID)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // Sends the same three keys as GetCustomerByID but runs GETCUSTOMERCONTACTBYID
                // instead.
                objectTable.Add("@CustomerID", customerID);
                objectTable.Add("@UserID", userID);
                objectTable.Add("@AddresstypeID", AddresstypeID);
                objDs = objManager.ExecuteQuery(GETCUSTOMERCONTACTBYID, objectTable);
            }
            return objDs;
        }
        /// <summary>
        /// Method fro Get All Shopping List
        /// </summary>
        /// <param name="customerID"></param>
        /// <returns></returns>
        public DataSet GetAllShoppingList(int customerID)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // The only parameter is the customer id. Nothing here pages or filters the result.
                objectTable.Add("@CustomerID", customerID);
                objDs = objManager.ExecuteQuery(GETALLSHOPPINGLIST,objectTable);
            }
            return objDs;
        }

        public DataSet GetProductDetailsByShoppingId(int shoppingid, PageingSorting objPageSort, int userId, string filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.Eseller))
            {
                objectTable = new Hashtable();
                // The shoppingid argument goes out as @shopperID and the command run is
                // GETWISHLISTBYSHOPPERID. The paging, caller and filter keys match
                // GetCustomerList.
                objectTable.Add("@shopperID", shoppingid);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                ds = objManager.ExecuteQuery(GETWISHLISTBYSHOPPERID, objectTable);
            }
            return ds;
        }
    }
}
