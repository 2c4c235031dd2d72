/*
 * Reads and saves site settings, countries, metadata, store fronts and product inventory, and
 * builds two product search queries as T-SQL text. Most public methods open a DBManager on
 * Application.eShop in a using block, fill a Hashtable with named parameters and run one stored
 * procedure named by the constants below. They return its DataSet, or a scalar converted to
 * string. GetCommonProductSearch and GetCommonProductAdvancedSearch instead call a companion
 * builder that formats their inputs into one SQL batch, then run that batch as CommandType.Text.
 * Database calls leave their manager in objManager and their parameters in objTable, and Dispose
 * clears both.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using RenreBex.DL; 
using BusinessObjects = RenreBex.BO;
using Newtonsoft.Json;
namespace RenreBex.DAL
{
    /// <summary>
    /// Implements IDisposable so callers can wrap an instance in a using block. Each call
    /// overwrites objManager and objTable, so after any call the instance holds only the state of
    /// the most recent one.
    /// </summary>
    public class SiteSettings : IDisposable
    {
        /// <summary>
        /// Schema-qualified stored procedure names passed to DBManager.ExecuteQuery or
        /// ExecuteScalar; the text has to match the database object name exactly, including its
        /// current spelling.
        /// </summary>
        private const string GETSITESETTING = "masters.GetSiteSettings";
        private const string SAVESITESETTING = "masters.SaveSiteSettings";
        private const string GETCONFIGURATIONSITESETTING = "core.GetConfigurationSiteSettings";
        private const string GETALLSITESETTINGSBYGROUPID = "eseller.GetAllSiteSettingsByGroupID";   
        private const string SAVEANDUPDATESITESETTING = "eseller.SaveAndUpdateSiteSetting";
        private const string GETALLSITESETTINGGROUPTYPE = "eseller.GetAllSiteSettingGroupType";
        private const string GETALLSITESETTINGENTITY = "eseller.GetAllSiteSettingEntity";
       
        /// <summary>
        /// Country, metadata, store front and inventory procedures, all in the eseller schema.
        /// </summary>
        private const string GETALLCOUNTRYFORSITESETTINGS = "eseller.GetAllCountryforSiteSettings";
        private const string UPDATECOUNTRYISACTIVESTATUSBYID = "eseller.UpdateCountryIsActiveStatusbyID";
        private const string UPDATECOUNTRYISDEFAULTSTATUSBYID = "eseller.UpdateCountryIsDefaultStatusbyID";
        private const string GETAUTOCOMPLETEFORMETADATA = "eseller.GetAutoCompleteforMetaData";
        private const string SAVEGLOBALMETADATASETTING = "eseller.SaveMetaDataGlobalSetting";
        private const string GETPRODUCTANDCATEGORYMETADATASETTINGBYID = "eseller.GetProductAndCategoryMetaDataSettingByID";
        private const string GETMANAGESTOREFRONTS = "eseller.GetManageStoreFronts";
        private const string DELETESTOREFRONT = "eseller.DeleteStoreFront";
        private const string UPDATESTOREISACTIVESTATUS = "eseller.UpdateStoreIsActiveStatus";
        private const string SAVESTOREFRONTDETAILS = "eseller.SaveStoreFrontDetails";
        private const string GETSTOREFRONTDETAILSBYID = "eseller.GetStoreFrontDetailsById";
        private const string SAVEANDUPDATEPRODUCTINVENTORY = "eseller.SaveAndUpdateProductInventry";
        private const string GETPRODUCTSEARCHFORPRODUCTINVENTORY = "eseller.GetProductSearchForProductInventory";
        private const string GETPRODUCTADVANCESEARCHFORPRODUCTINVENTORY = "eseller.GetProductsAdvancedSearchForProductInventory";
        private const string GETPRODUCTINVENTORYDETAILSBYSTOREFRONTID = "eseller.GetProductInventoryDetailbyStoreFrontId";
        private const string PRODUCTINVENTORYDETAILSBYSTOREFRONTID = "eseller.ProductInventoryDetilsByStorefrontId";
        private const string DELETSTOREFRONPRODUCTINVENTORY = "eseller.DeleteStoreFronProductInventory";

        /// <summary>
        /// Assigned by the using statement in each database method, so after a call returns it
        /// still refers to that call's manager, which the using block has already disposed.
        /// </summary>
        private DBManager objManager;
        private DapperManager objDapManager;
        /// <summary>
        /// Parameter map for the current call, keyed by SQL parameter name with the @ prefix. Each
        /// method creates a new table before adding keys, so parameters from an earlier call never
        /// carry over and Add never meets a duplicate key.
        /// </summary>
        private Hashtable objTable;

        #region Method

        /// <summary>
        /// Method to fetch SiteSettings Information.
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetSiteSettings()
        {
            // Runs the procedure with no parameters; the using block disposes the manager after
            // the DataSet has been produced and returned.
            using (objManager = new DBManager(Application.eShop))
            {
                return objManager.ExecuteQuery(GETSITESETTING);
            }
        }

        /// <summary>
        /// This method is to save or update the SiteSettings.
        /// </summary>
        /// <param name="objxml">string</param>
        /// <returns>string</returns>
        public string SaveSiteSettings(string objxml)
        {
            using (objManager = new DBManager(Application.eShop))
            {
                // The XML text is sent unchanged as the single parameter @siteDetails.
                objTable = new Hashtable();
                objTable.Add("@siteDetails", objxml);
                // ExecuteScalar yields the first value the procedure returns, and Utility.ToString
                // turns it into the string result.
                return RenreBex.Common.Utility.ToString(objManager.ExecuteScalar(SAVESITESETTING, objTable));
            }
        }

        /// <summary>
        /// Method to fetch SiteSettings Information.
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet ConfigurationGetSiteSettings()
        {
            using (objManager = new DBManager(Application.eShop))
            {
                // Same no-parameter pattern as GetSiteSettings, against the core schema procedure.
                return objManager.ExecuteQuery(GETCONFIGURATIONSITESETTING);
            }
        }
      
        /// <summary>
        /// Method to fetch  Product Search Session Information.
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetCommonProductSearch(string searchby, string typeattributeId, string searchValue, int userId, string filter, int selectFuncId, int productId, int typeGroupId, int customerID, int customerGroupID, int customerCompanyID, string tabletype, int websiteid)
        {
            // The whole batch is built before any connection is opened, so an exception while
            // building it (for example a null searchValue or malformed filter JSON) occurs before
            // the DBManager is created.
            string Query = GetCommonProductSearchdynamicfunction(searchby, typeattributeId, searchValue, userId, filter, selectFuncId, productId , typeGroupId, customerID, customerGroupID, customerCompanyID,tabletype,websiteid);
            using (objManager = new DBManager(Application.eShop))
            {
                // Runs the built text rather than a procedure; for selectFuncId 5 and 6 the batch
                // ends with a second query, so the DataSet can carry a customer table after the
                // product rows.
                return objManager.ExecuteQuery(Query, CommandType.Text);
            }
        }
        /// <summary>
        /// Method to build the dynamic Product Search query.
        /// </summary>
        /// <returns>string</returns>
        public string GetCommonProductSearchdynamicfunction(string searchby, string typeattributeId, string searchValue, int userId, string filter, int selectFuncId, int productId, int typeGroupId, int customerID, int customerGroupID, int customerCompanyID,string tabletype,int websiteid)
        {
            StringBuilder sbQuery = new StringBuilder();

            // filter is optional JSON for GridFilters; when it is null or empty objGridFilter
            // stays null and the permission value used below becomes an empty string.
            RenreBex.BO.GridFilters objGridFilter = null;
            if (!string.IsNullOrEmpty(filter))
            {
                objGridFilter =   JsonConvert.DeserializeObject<RenreBex.BO.GridFilters>(filter);
            
            }
            // searchValue goes into a LIKE literal inside the EXEC string with no other escaping,
            // so each apostrophe is replaced with the text &#39; first. Example: it's becomes
            // it&#39;s, and the LIKE then looks for that entity text. A null searchValue throws
            // here.
            if (searchValue.Contains("'"))
            {
                searchValue = searchValue.Replace("'", "&#39;");
            }
            //added for displaying product which is created by the user and the users which are under created user group
            string isEshellEssential = string.Empty;
            string condition1 = string.Empty;

            // Keeps only products whose creator is returned by fn_GetUserGroupByPermission for
            // this user. The permission text sits in a literal nested inside the EXEC string, so
            // it is escaped twice. With userId 7 and PermissionCHMOD a'b, the clause reads
            // fn_GetUserGroupByPermission(7, ''a''''b''). Outside the EXEC string, ''''  stands
            // for '' and '' stands for ', so the function receives a'b.
            condition1 = string.Format(" and p.Createdby in (select * from fn_GetUserGroupByPermission({0}, ''{1}'')) ", userId, EscapeSqlLiteral(EscapeSqlLiteral(objGridFilter == null ? string.Empty : Convert.ToString(objGridFilter.Filter.PermissionCHMOD))));

            string SearchByField = string.Empty;

             // Names the table the batch reads the Show Zero Price Products value from. Only
             // tabletype "eseller" sets it; any other value leaves the {8} slot empty.
             if(tabletype == "eseller")
            {
                isEshellEssential = "eseller.SiteSettingEntity";
            }
            // Maps the three fixed search names to the column the LIKE compares. Any other
            // searchby leaves SearchByField empty, because the batch then treats searchby as an
            // attribute search and picks the column from the attribute's type.
            switch (searchby)
            {
               
                case "Catalog ItemNo": SearchByField = "CataLogItemNo";
                    break;
                case "Description": SearchByField = "pav.String_Value";
                    break;
                case "Supplier PartNo": SearchByField = "psl.PartNo";
                    break;
                default: SearchByField = "";
                    break;
            }
            string tablename = string.Empty;

            string dynamicColumns = string.Empty;
            // selectFuncId names the screen the search serves. tablename receives an extra WHERE
            // clause that hides products already linked to the target record, usually identified
            // by typeGroupId. dynamicColumns receives an optional follow-up query run at the end
            // of the batch. Values outside 1 to 11 leave both empty, so no products are excluded
            // and the final EXEC gets an empty string.
            switch (selectFuncId)
            {
                case 1:
                    //Source:CategoryRelatedproducts
                    tablename = string.Format("AND p.ID NOT IN (SELECT RelatedProductID FROM core.RelatedProducts WHERE  ProductID = {0} and RelatedProductProductTypeID={1})", productId, typeGroupId);
                    dynamicColumns = "";
                    break;
                case 2:
                    //Source:CategoryRelatedgroup
                    tablename = string.Format("AND p.ID NOT IN (SELECT productid FROM core.ProductReferenceProductGroup WHERE  ProductGroupId = {0})", typeGroupId);
                    dynamicColumns = "";
                    break;
                case 3:
                    //Source:CategoryRelatedClass
                    tablename = string.Format("AND p.ID NOT IN (SELECT productid FROM core.productrefernceclass WHERE  productclassid = {0})", typeGroupId);
                    dynamicColumns = "";
                    break;
                case 4:
                    //Source:CategoryRelatedDiscountGroup
                    tablename = string.Format("AND p.ID NOT IN (SELECT productid FROM core.ProductReferenceDiscountGroup WHERE  DiscountGroupID = {0})", typeGroupId);
                    dynamicColumns = "";
                    break;
                case 5:
                    //Source:Quote
                    tablename = string.Format("AND p.ID NOT IN (SELECT productid FROM eseller.QuoteReferenceProducts WHERE  QuoteID = {0})", typeGroupId);
                    // Quote and order searches (cases 5 and 6) also return customerID's id,
                    // customer group, account number and default and backup locations. These come
                    // from the final EXEC of dynamicColumns, joined through
                    // CustomerGroupReference, so a customer in several groups yields several rows.
                    dynamicColumns = string.Format("select C.ID as customerid,CGR.CustomerGroupId as groupID,C.CustomerAccountNo as accountno,c.DefaultLocation as defaultLocation,c.BackUpLocation as backupLocation from eseller.Customers C join eseller.CustomerGroupReference CGR on C.ID = CGR.CustomerId where C.ID = {0}",customerID);
                    break;
                case 6:
                    //  Source: 'Order';
                    tablename = string.Format("AND p.ID NOT IN (SELECT productid FROM eseller.OrderReferenceProducts WHERE  OrderID = {0})", typeGroupId);
                    dynamicColumns = string.Format("select C.ID as customerid,CGR.CustomerGroupId as groupID,C.CustomerAccountNo as accountno,c.DefaultLocation as defaultLocation,c.BackUpLocation as backupLocation from eseller.Customers C join eseller.CustomerGroupReference CGR on C.ID = CGR.CustomerId where C.ID = {0}", customerID);
                    break;
                case 7:
                    // Source: 'ProductInventory';
                    tablename = "";
                    dynamicColumns = "";
                    break;
                case 8:
                    // Source: 'CmsProductInventory';
                    tablename = string.Format("AND p.ID NOT IN (SELECT productid FROM eseller.CMSContent WHERE  CMSID = {0} and productid is not null)", typeGroupId);
                    dynamicColumns = "";
                    break;
                case 9:
                    // Source: 'CustomerPermission';
                    if (searchby == "Catalog ItemNo")

                    {
                        tablename = string.Format("AND p.ID NOT IN (SELECT ProductID FROM core.AllowedAndRestrictedRules where ProductID is not null and ((CustomerID = {0} ) OR ({0} is null)) and ((CustomerCompanyID = {1}) OR (CustomerCompanyID is null)) and ((CustomerGroupID = {2}) OR (CustomerGroupID is null))) AND ((p.IsDeleted = 0 )or(p.IsDeleted is null)) and p.IsActive = 1", customerID, customerCompanyID, customerGroupID);
                    }
                    else
                    {
                        tablename = string.Format("AND p.ID NOT IN (SELECT ProductID FROM core.AllowedAndRestrictedRules where productid is not null) AND ((p.IsDeleted = 0 )or(p.IsDeleted is null)) and p.IsActive = 1");
                    }
                    dynamicColumns = "";
                    break;
                case 10:
                    // Source: 'Assemblies'
                    tablename = string.Format("AND p.ID NOT IN (SELECT productid FROM   eseller.AssemblyItems  WHERE  AssemblyID = {0} and productid is not null)", typeGroupId);
                    dynamicColumns = "";
                    break;
                case 11:
                    // Source: 'storeinventory'
                    tablename = string.Format("AND p.ID NOT IN (SELECT productid  FROM   eseller.ProductInventory WHERE  StoreFrontID = {0} and productid is not null)", typeGroupId);
                    dynamicColumns = "";
                    break;
            }
                 // The batch reads the user's group and the zero-price setting into variables,
                 // then sets @condition to SearchByField. When searchby is not one of the three
                 // fixed names, @condition becomes pav.Numeric_Value if attribute typeattributeId
                 // has AttributeTypeID 5, else pav.string_value. It then EXECs the product,
                 // attribute and supplier-part query filtered by the LIKE, tablename and
                 // condition1, and finally EXECs dynamicColumns. Example: searchby Description and
                 // searchValue bolt yield WHERE pav.String_Value LIKE '%bolt%'.
                 sbQuery.AppendFormat(@"Declare @GroupId int ;set @GroupId=(select GroupId from core.users where id={0}); declare @AttributeTypeId int ;Declare @ShowProductWithPriceZero bit ; SET @ShowProductWithPriceZero = (select value from {8} where Name='Show Zero Price Products') ; declare @condition nvarchar(max)='{1}' if('{2}' not in ('Catalog ItemNo','Description','Supplier PartNo'))  begin  set @AttributeTypeId= (select AttributeTypeID from core.Attribute where id = '{3}') ;begin if(@AttributeTypeId=5) begin set @condition=N'pav.Numeric_Value' end else set @condition=N'pav.string_value' end end EXEC ('SELECT p.id  AS productID,p.catalogitemno  AS CatalogItemNo,pav.attributeid  AS pattributeId,pav.string_value AS pstringValue,psl.supplierid   AS supplierid,psl.partno       AS PartNo,attr.Name AS pattributeName,attr.AttributeTypeID as pattributeTypeI,pav.Numeric_Value  as pnumericValue  FROM   core.product p INNER JOIN core.productattributesvalues pav ON p.id = pav.productid LEFT JOIN core.productsupplierlocation psl ON p.id = psl.productid join core.attribute attr on attr.ID = pav.AttributeID WHERE '+@condition+' LIKE ''%{4}%''  {5}  {6}')   EXEC('{7}')", userId, SearchByField, EscapeSqlLiteral(searchby), EscapeSqlLiteral(typeattributeId), searchValue, tablename, condition1, dynamicColumns, isEshellEssential);

                                       
                                       
           return sbQuery.ToString();
        }

        /// <summary>
        /// Method to fetch  Product AdvancedSearch Information.
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetCommonProductAdvancedSearch(string XMLSerialize, int selectFuncId, int typeGroupId, int customerID)
        {
            // Same two-step shape as GetCommonProductSearch: build the text, then run it as
            // CommandType.Text.
            string Query = GetCommonProductAdvancedSearchdynamicfunction(XMLSerialize, selectFuncId, typeGroupId, customerID);
            using (objManager = new DBManager(Application.eShop))
            {
                return objManager.ExecuteQuery(Query, CommandType.Text);
            }
        }
        /// <summary>
        /// Method to build the dynamic Product AdvancedSearch query.
        /// </summary>
        /// <returns>string</returns>
        public string GetCommonProductAdvancedSearchdynamicfunction(string XMLSerialize, int selectFuncId, int typeGroupId, int customerID)
        {
            StringBuilder sbSelectQuery = new StringBuilder();

            // Follow-up query listing the ID and Code of the selected categories; it is set only
            // for cases 16 to 19.
            string dynamiCondition = string.Empty;

            // Follow-up customer query, set only for the quote and order cases.
            string nondynstrCondition3 = string.Empty;
            // Exclusion clause appended after the category filter.
            string nondynstrCondition1 = string.Empty;

            // selectFuncId uses its own numbering here, different from
            // GetCommonProductSearchdynamicfunction: 1 to 8 add only an exclusion, and 15 adds
            // nothing. Unhandled values such as 9 to 14 or anything above 19 leave all three
            // strings empty, so products in the chosen categories are returned unfiltered.
            switch (selectFuncId)
            {
                case 1:
                    //Source_type:'ProductGroup';
                    nondynstrCondition1 = string.Format("AND p.id NOT IN(SELECT productid FROM core.ProductReferenceProductGroup where ProductGroupId = {0} )", typeGroupId);
                    dynamiCondition = "";
                    break;

                case 2:
                    //Source_type:'ProductClass';
                    nondynstrCondition1 = string.Format("AND p.id NOT IN(SELECT productid FROM core.productrefernceclass where ProductClassId = {0} )", typeGroupId);
                    dynamiCondition = "";
                    break;
                case 3:
                    //Source_type:'ProductDiscount';
                    nondynstrCondition1 = string.Format("AND p.id NOT IN(SELECT productid FROM core.ProductReferenceDiscountGroup where DiscountGroupID = {0} )", typeGroupId);
                    dynamiCondition = "";
                    break;
                case 4:
                    //Source_type:'RelatedProducts';
                    nondynstrCondition1 = string.Format("AND p.id NOT IN(SELECT RelatedProductID FROM   core.relatedproducts) and p.ID<>{0}", typeGroupId);
                    dynamiCondition = "";
                    break;
                case 5:
                    //Source_type:'AllowedAndRestricted';
                    nondynstrCondition1 = string.Format("AND p.id NOT IN(SELECT ProductID FROM   core.AllowedAndRestrictedRules where ProductID is not null)");
                    dynamiCondition = "";
                    break;
                case 6:
                    //Source_type:'Assemblies';
                    nondynstrCondition1 = string.Format(" AND p.id NOT IN(SELECT ProductID FROM   eseller.AssemblyItems where AssemblyID={0} )", typeGroupId);
                    dynamiCondition = "";
                    break;
                case 7:
                    //Source_type:'ProductInventory';
                    nondynstrCondition1 = string.Format("AND p.id NOT IN(SELECT ProductID FROM   core.ProductInventory where ProductID={0} )", typeGroupId);
                    dynamiCondition = "";
                    break;
                case 8:
                    //Source_type:'CmsProductInventory';
                    nondynstrCondition1 = string.Format("AND p.ID NOT IN (SELECT productid FROM eseller.CMSContent WHERE  CMSID = {0} and productid is not null)", typeGroupId);
                    dynamiCondition = "";
                    break;
                case 15:
                    //Source_type:'CategoryRelatedProducts';
                    nondynstrCondition3 = "";
                    nondynstrCondition1 = "";
                    break;
                case 16:
                    //Source_type:'Quote';
                    nondynstrCondition1 = string.Format("AND p.id NOT IN (SELECT productid FROM eseller.QuoteReferenceProducts where QuoteID = {0}) ", typeGroupId);
                    dynamiCondition = string.Format("select ID as 'categoryId',Code as 'categoryCode' from core.Category where ID in (select T.id from @tempTable T )");
                    nondynstrCondition3 = string.Format("select C.ID as 'customerid',CGR.CustomerGroupId as 'groupID',C.CustomerAccountNo as 'accountno',c.DefaultLocation as 'defaultLocation',c.BackUpLocation as 'backupLocation' from eseller.Customers C join eseller.CustomerGroupReference CGR on C.ID = CGR.CustomerId where C.ID = {0}",customerID);
                    break;
                case 17:
                    //Source_type:'Order';
                    nondynstrCondition1 = string.Format("AND p.id NOT IN (SELECT productid FROM eseller.OrderReferenceProducts where OrderID = {0}) ", typeGroupId);
                    dynamiCondition = string.Format("select ID as 'categoryId',Code as 'categoryCode' from core.Category where ID in (select T.id from @tempTable T )");
                    nondynstrCondition3 = string.Format("select C.ID as 'customerid',CGR.CustomerGroupId as 'groupID',C.CustomerAccountNo as 'accountno',c.DefaultLocation as 'defaultLocation',c.BackUpLocation as 'backupLocation' from eseller.Customers C join eseller.CustomerGroupReference CGR on C.ID = CGR.CustomerId where C.ID = {0}", customerID);
                    break;
                case 18:
                    //Source_type:'Assemblies';
                    nondynstrCondition1 = string.Format("AND p.id NOT IN (SELECT ProductID FROM eseller.AssemblyItems where AssemblyID = {0})", typeGroupId);
                    dynamiCondition = string.Format("select ID as 'categoryId',Code as 'categoryCode' from core.Category where ID in (select T.id from @tempTable T )");
                    nondynstrCondition3 = "";

                    break;
                case 19:
                    //Source_type:'storeinventory';
                    nondynstrCondition1 = string.Format("AND p.id NOT IN (SELECT ProductID FROM eseller.ProductInventory where StoreFrontID = {0})", typeGroupId);
                    dynamiCondition = string.Format("select ID as 'categoryId',Code as 'categoryCode' from core.Category where ID in (select T.id from @tempTable T )");
                    nondynstrCondition3 = "";

                    break;
            }
            // XMLSerialize is read as sibling Category elements, each holding an ID, so
            // <Category><ID>12</ID></Category><Category><ID>15</ID></Category> fills @tempTable
            // with 12 and 15. It is escaped once because it sits in one plain literal. Products in
            // those categories are joined to attributes and supplier parts, and the zero-price
            // setting is returned as IsShowProductPrice. The exclusion clause follows the WHERE,
            // and each follow-up SELECT runs as a separate statement, giving extra result sets.
            sbSelectQuery.AppendFormat("DECLARE @tempTable TABLE (id INT) DECLARE @XMLstring XML SET @XMLstring ='{0}' INSERT INTO @tempTable (id) SELECT customer.value('(ID)[1]', 'int') AS id FROM @XMLstring.nodes('/Category') AS TEMPTABLE(customer) Declare @ShowProductWithPriceZero bit SET @ShowProductWithPriceZero = (select value from eseller.SiteSettingEntity where Name='Show Zero Price Products')  SELECT P.id             AS productID,P.ERPReferenceID as ERPReferenceId,p.catalogitemno  AS CatalogItemNo,CP.categoryid    AS categoryId,A.ID as pattributeId,A.name   as pattributeName,pav.string_value AS pstringValue,pav.Numeric_Value AS pnumericValue,psl.supplierid   AS supplierid,psl.partno       AS PartNo,@ShowProductWithPriceZero AS IsShowProductPrice FROM   core.product P INNER JOIN core.productcategory CP ON p.id = CP.productid  left JOIN core.productattributesvalues pav  ON p.id = pav.productid  join core.Attribute A on A.id = pav.attributeid  LEFT JOIN core.productsupplierlocation psl  ON p.id = psl.productid   WHERE  categoryid in (select T.id from @tempTable T ) {1}  {2}  {3}", EscapeSqlLiteral(XMLSerialize), nondynstrCondition1, dynamiCondition, nondynstrCondition3);

            return sbSelectQuery.ToString();
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a SQL string literal.
        /// </summary>
        /// <param name="value">string</param>
        /// <returns>string</returns>
        private static string EscapeSqlLiteral(string value)
        {
            // A null value stays null, and string.Format renders a null argument as empty text.
            // Example: it's becomes it''s, which SQL Server reads back inside quotes as it's.
            return value == null ? null : value.Replace("'", "''");
        }
      

        /// <summary>
        /// METHOD TO FETCH ALL THE INFORMATION OF SITE SETTINGS BY BASED ON GROUPID
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetAllSiteSettingsByGroupID(int groupID, int userId)
        {
            using (objManager = new DBManager(Application.eShop))
            {
                // groupID selects which settings group is read; userId is sent with it as @UserId.
                objTable = new Hashtable();
                objTable.Add("@GorupId", groupID);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(GETALLSITESETTINGSBYGROUPID, objTable);
            }
        }

        /// <summary>
        /// This method is to save or update the SiteSettings.
        /// </summary>
        /// <param name="objSiteInfo">string</param>
        /// <returns>DataSet</returns>
        public DataSet SaveAndUpdateSiteSetting(string objSiteInfo, int userId)
        {
            using (objManager = new DBManager(Application.eShop))
            {
                objTable = new Hashtable();
                // objSiteInfo is passed unchanged as @SiteInfo. Unlike SaveSiteSettings, the
                // procedure's output comes back as a full DataSet rather than a scalar.
                objTable.Add("@SiteInfo", objSiteInfo);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVEANDUPDATESITESETTING, objTable);
            }
        }

        /// <summary>
        /// Method to fetch all site setting group type based on userid
        /// </summary>
        /// <returns>Datasets</returns>
        public DataSet GetAllSiteSettingGroupType(int userID)
        {
            using (objManager = new DBManager(Application.eShop))
            {
                objTable = new Hashtable();
                // The only parameter is the user id, sent as @UserId.
                objTable.Add("@UserId", userID);
                return objManager.ExecuteQuery(GETALLSITESETTINGGROUPTYPE, objTable);
            }
        }

        /// <summary>
        /// Method to fetch every site setting entity (the payment gateways and their settings among them)
        /// </summary>
        /// <returns>Datasets</returns>
        public DataSet GetAllSiteSettingEntity(int userID)
        {
            using (objManager = new DBManager(Application.eShop))
            {
                objTable = new Hashtable();
                // The only parameter is the user id; the result is returned as the procedure
                // produces it.
                objTable.Add("@UserId", userID);
                return objManager.ExecuteQuery(GETALLSITESETTINGENTITY, objTable);
            }
        }

        /// <summary>
        /// Method to fetch all the country for site settings page
        /// </summary>
        public DataSet GetAllCountryforSiteSettings(BusinessObjects.PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager(Application.eShop))
            {
                objTable = new Hashtable();
                // Index, RecordPerPage, OrderBy and Direction from objPageSort become @PageIndex,
                // @RecordPerPage, @OrderByCol and @IsAsc. A null objPageSort throws here, after
                // the manager is created, and the using block still disposes it.
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@UserID", userId);
                // filter is forwarded as text for the procedure to interpret.
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETALLCOUNTRYFORSITESETTINGS, objTable);
            }
        }

        /// <summary>
        /// Method to update the Country Is active status by its ID
        /// </summary>
        /// <param name = "countryID">int </param>
        /// <param name = "IsActive">bool </param>
        /// <returns>Count</returns>
        public string UpdateCountryIsActiveStatusbyId(int countryID, bool IsActive, int userid)
        {
            using (objManager = new DBManager(Application.eShop))
            {
                objTable = new Hashtable();
                objTable.Add("@CountryID", countryID);
                // IsActive is passed as a bool, so only the two states can be set through this
                // method.
                objTable.Add("@IsActive", IsActive);
                objTable.Add("@UserId", userid);

                // The DataSet returned by ExecuteQuery, not a scalar, is handed to
                // Utility.ToString to produce the string result.
                return RenreBex.Common.Utility.ToString(objManager.ExecuteQuery(UPDATECOUNTRYISACTIVESTATUSBYID, objTable));
            }
        }

        /// <summary>
        /// Method to update the Country Is default status by its ID
        /// </summary>
        /// <param name = "countryID">int </param>
        /// <param name = "IsDefault">bool </param>
        /// <returns>Count</returns>
        public string UpdateCountryIsDefaultStatusbyId(int countryID, bool IsDefault, int userid)
        {
            using (objManager = new DBManager(Application.eShop))
            {
                objTable = new Hashtable();
                objTable.Add("@CountryID", countryID);
                // Same parameter pattern as UpdateCountryIsActiveStatusbyId, with @IsDefault in
                // place of @IsActive.
                objTable.Add("@IsDefault", IsDefault);
                objTable.Add("@UserId", userid);

                // As with the active-status update, the DataSet itself is converted by
                // Utility.ToString.
                return RenreBex.Common.Utility.ToString(objManager.ExecuteQuery(UPDATECOUNTRYISDEFAULTSTATUSBYID, objTable));
            }
        }

        /// <summary>
        /// Method to fetch all the product and category name for the autocomplete 
        /// </summary>
        public DataSet GetAutoCompleteforMetaData(string searchName)
        {
            using (objManager = new DBManager(Application.eShop))
            {
                objTable = new Hashtable();
                // searchName is sent as entered; any matching rules belong to the procedure.
                objTable.Add("@SearchName", searchName);
                return objManager.ExecuteQuery(GETAUTOCOMPLETEFORMETADATA, objTable);
            }
        }

        /// <summary>
        /// Method to save the Global Meta Data Setting 
        /// </summary>
        public DataSet SaveGlobalMetaDataSetting(string xmlMetaData, int userId)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.eShop))
            {
                objTable = new Hashtable();
                // xmlMetaData is passed unchanged together with the saving user's id.
                objTable.Add("@xmlMetaData", xmlMetaData);
                objTable.Add("@userId", userId);
                return objManager.ExecuteQuery(SAVEGLOBALMETADATASETTING, objTable);
            }
        }

        /// <summary>
        /// Method to fetch the Product and Category Meta Data Setting By Passing the ID 
        /// </summary>
        public DataSet GetProductAndCategoryMetaDataSettingByID(int metaID, int metatype, string filter, int userId)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.eShop))
            {
                objTable = new Hashtable();
                // metaID and metatype pick the record, and filter and userId are forwarded as they
                // are.
                objTable.Add("@metaID", metaID);
                objTable.Add("@metatype", metatype);
                objTable.Add("@filter", filter);
                objTable.Add("@userId", userId);

                return objManager.ExecuteQuery(GETPRODUCTANDCATEGORYMETADATASETTINGBYID, objTable);
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // objManager still holds the manager from the last call, already disposed by that
            // call's using block, so this disposes it again and then drops the reference. objTable
            // is only released, because Hashtable holds no unmanaged resources.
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

        /// <summary>
        /// Method to fetch the store fronts page by page
        /// </summary>
        public DataSet GetManageStoreFronts(BusinessObjects.PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager(Application.eShop))
            {
                objTable = new Hashtable();
                // Same paging and sorting parameters as GetAllCountryforSiteSettings, with the
                // same throw on a null objPageSort.
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@UserID", userId);
                objTable.Add("@Filter", filter);

                return objManager.ExecuteQuery(GETMANAGESTOREFRONTS, objTable);
            }
        }
        
        /// <summary>
        /// Method to delete the storefront
        /// </summary>
        public string DeleteStoreFront(int storeid, int userid)
        {
            using (objManager = new DBManager(Application.eShop))
            {
                objTable = new Hashtable();
                objTable.Add("@StoreId", storeid);
                objTable.Add("@UserId", userid);

                // Returns the procedure's scalar result converted to string by Utility.ToString.
                return RenreBex.Common.Utility.ToString(objManager.ExecuteScalar(DELETESTOREFRONT, objTable));
            }
        }

        /// <summary>
        /// Method to update the is active status of the StoreFront
        /// </summary>
        public DataSet UpdateStoreIsActiveStatus(int storeId,bool isActive, int userId)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.eShop))
            {
                objTable = new Hashtable();
                // storeId and isActive go to the procedure together with the acting user's id.
                objTable.Add("@StoreId", storeId);
                objTable.Add("@IsActive", isActive);
                objTable.Add("@UserId", userId);

                return objManager.ExecuteQuery(UPDATESTOREISACTIVESTATUS, objTable);
            }
        }

        /// <summary>
        /// Method to save the StoreFront Details 
        /// </summary>
        public DataSet SaveStoreFrontDetails(string objStoreFront, string objInventoryXml, string objProductInventoryXml, int userId)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.eShop))
            {
                objTable = new Hashtable();
                // The product quantity XML, store front details and store inventory XML all travel
                // in one procedure call.
                objTable.Add("@Productquantity", objProductInventoryXml);
                objTable.Add("@StoreFrontDetail", objStoreFront);
                objTable.Add("@StoreInventory", objInventoryXml);
                objTable.Add("@UserId", userId);

                return objManager.ExecuteQuery(SAVESTOREFRONTDETAILS, objTable);
            }
        }

        /// <summary>
        /// Method to fetch the store front details by ID
        /// </summary>
        public DataSet GetStoreFrontDetailsById(int storeId, string filter, int userId)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.eShop))
            {
                objTable = new Hashtable();
                // storeId selects the store front, and filter is forwarded as text.
                objTable.Add("@StoreId", storeId);
                objTable.Add("@filter", filter);
                objTable.Add("@UserId", userId);

                return objManager.ExecuteQuery(GETSTOREFRONTDETAILSBYID, objTable);
            }
        }
        
        /// <summary>
        /// Method to save and update the Product Inventry
        /// </summary>
        public DataSet SaveAndUpdateProductInventry(string objpro, int StoreFrontID, int userId)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.eShop))
            {
                objTable = new Hashtable();
                objTable.Add("@Productquantity", objpro);
                // The store front id is sent under the key @storefontid here and in the next three
                // inventory calls.
                objTable.Add("@storefontid", StoreFrontID);
                objTable.Add("@UserId", userId);

                return objManager.ExecuteQuery(SAVEANDUPDATEPRODUCTINVENTORY, objTable);
            }
        }

        /// <summary>
        /// Method to get the Product Search for ProductInventory
        /// </summary>
        public DataSet GetProductSearchForProductInventory(string typename, string typeValue, string searchText, int _userId, int StoreFrontId, string filter)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.eShop))
            {
                objTable = new Hashtable();
                // typename and typeValue are forwarded as they are, and searchText goes as
                // @productsearchvalue.
                objTable.Add("@typename", typename);
                objTable.Add("@typeValue", typeValue);
                objTable.Add("@productsearchvalue", searchText);
                objTable.Add("@userId", _userId);
                objTable.Add("@storefontid", StoreFrontId);
                objTable.Add("@filter", filter);

                return objManager.ExecuteQuery(GETPRODUCTSEARCHFORPRODUCTINVENTORY, objTable);
            }
        }

        /// <summary>
        /// Method to fetch the product by advanced search
        /// </summary>
        public DataSet GetProductsAdvancedSearchForProductInventory(string CategoryId, int StoreFrontId)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.eShop))
            {
                objTable = new Hashtable();
                // CategoryId is passed as text rather than as an int.
                objTable.Add("@categoryId", CategoryId);
                objTable.Add("@storefontid", StoreFrontId);

                return objManager.ExecuteQuery(GETPRODUCTADVANCESEARCHFORPRODUCTINVENTORY, objTable);
            }
        }

        /// <summary>
        /// Method to Get The Product Inventory Details by Store Front Id
        /// </summary>
        public DataSet GetProductInventoryDetailbyStoreFrontId(int StoreFrontId, BusinessObjects.PageingSorting objPageSort, int UserId, string filter)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.eShop))
            {
                objTable = new Hashtable();
                // Combines the store front id with the same paging, sorting and filter parameters
                // used by the other paged lists.
                objTable.Add("@storefontid", StoreFrontId);
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@UserID", UserId);
                objTable.Add("@Filter", filter);

                return objManager.ExecuteQuery(GETPRODUCTINVENTORYDETAILSBYSTOREFRONTID, objTable);
            }
        }

        /// <summary>
        /// Method to get the product inventory details by storefront id
        /// </summary>
        public DataSet ProductInventoryDetilsByStorefrontId(int id, int userId)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.eShop))
            {
                objTable = new Hashtable();
                // Unlike the calls above, the store front id is sent here under @StorefrontId.
                objTable.Add("@StorefrontId", id);
                objTable.Add("@UserId", userId);

                return objManager.ExecuteQuery(PRODUCTINVENTORYDETAILSBYSTOREFRONTID, objTable);
            }
        }


        #endregion

    }
}
