/*
 * Wraps stored procedures in the core schema behind one method each. Most methods return the
 * procedure's result as a DataSet, and the two delete-by-id calls return a string. Every method
 * follows the same path: it creates a new DL.DBManager in a using block and stores it in the
 * objManager field. It then builds a new Hashtable in objTable that maps "@"-prefixed parameter
 * names to the caller's values, and passes the procedure name and table to ExecuteQuery or
 * ExecuteScalar. Because every call overwrites both fields, one instance should serve one call at
 * a time. Dispose releases whatever manager the field last held and clears both fields.
 */
using System;
using System.Linq;
using System.Collections;
using System.Data;

namespace RenreBex.DAL
{
   /// <summary>
   /// Implements IDisposable so callers can wrap an instance in a using block; the database work is
   /// already scoped per method, and Dispose only tidies the two shared fields.
   /// </summary>
   public class Category :IDisposable

   {
       #region<STORED PROCEDURES>

       /// <summary>
       /// Each constant holds a schema-qualified stored procedure name that is passed as the
       /// command to DL.DBManager; constant names do not always match the procedure text, so trace
       /// a call by the string, not the identifier.
       /// </summary>
       const string GETCATEGORYBYPARENTID = "core.GetCategoryByParentId";

       const string GETCATEGORYANDSUBCATEGORYBYPARENTID = "core.GetCategoryAndSubCategoryByParentId";

       const string UPDATECATEGORYACTIVESTATUS = "core.UpdateCategoryActiveStatusbyID";

       const string CATEGORYSORTORDER = "core.CategorySortOrder";
       const string ADDNEWCATEGORY = "core.AddNewCategory";

       const string COPYCATEGORYTOANOTHERCATEGORY = "core.CopyCategorytoACategory";

       const string DELETECATEGORY = "core.DeleteCategory";

       const string GETALLCATEGORYBYPAGE = "core.GetAllCategorybyPaging";

       const string SAVECATEGORY = "core.SaveCategory";

       const string GETCATEGORYINFORMATIONBYID = "core.GetCategoryInformationbyId";

       /// <summary>
       /// Despite its name, this constant points at the procedure that pages attribute values for
       /// one category; GetCategoryAttributeValuesId is its only caller here.
       /// </summary>
       const string GETCATEGORYATTRIBUTESBYID = "core.GetCategoryAttributeValuesId";

       const string GETCATEGORYPRODUCTSBYID = "core.GetCategoryProductsbyId";

       const string GETCATEGORYATTRIBUTESBYSELECTEDID = "core.GetCatAttributesValuesbySelectedCategory";

       const string SAVECATEGORYATTRIBUTEVALUES = "core.SaveCategoryAttributeValues";

       const string GETPRODUCTSBYSELECTEDCATIDS = "core.GetCategoryProductsbySelectedCatIds";

       const string SAVESELECTEDCATEGORYPRODUCTSBYID = "core.SaveCategoryProductsbyId";

       const string UPDATECATATTRSTATUS = "core.UpdateCategoryAttrActiveStatusbyID";

       const string SELECTATTRIBUTEBYATTRIBUTETYPEID = "core.SelectAttributebyAttributeTypeID";

       const string SAVEATTRCATEGORYPRODUCTS = "core.SaveAttributestoCategoryProducts";

       /// <summary>
       /// The only constant in mixed case; CatGrid_GetFindReplaceProductAttributeValues uses it,
       /// and that method name drops the Ex suffix the procedure carries.
       /// </summary>
       const string GetFindReplaceProductAttributeValuesEx = "core.GetFindReplaceProductAttributeValuesEx";

       const string GETALLCATEGORY = "core.GetAllCategory";

       const string GETCATEGORYBYHIERARCHYID = "core.GetCategoryByHierarchyID";

       const string GETCATEGORYINFORMATIONBYCATEGORYID = "core.GetCategoryInformationbyCategoryId";

       const string GETCATEGORYATTRIBUTEGROUPTYPEANDGROUPS = "core.GetCategoryAttributeGroupTypeAndGroups";

       const string GETATTRNOTASSOCIATETOCATEGORY = "core.GetAttributesNotAssociatedToCategory";

       const string GETALLADMINCATGROUP = "core.GetAllAdminCategoryAttributeGroupType";       

       const string GETCATEGORYDATATYPE = "core.GetCategoryDataType";

       const string SAVESEARCHATTRTOCATEGORYATTR = "core.SaveSearchAttrToCategoryAttribute";

       const string DELECATEGORYATTRIBUTEBYID = "core.DeleteCategoryAttributebyID";

       const string SAVEUPDATECATEGORYATTRIBUTE = "core.SaveUpdateCategoryAttribute";

       const string SAVECATEGORYINFODETAILS = "core.SaveCategoryInfoDetails";

       const string GETRELATIONSHIPBYCATEGORYID = "core.GetRelationShipByCategoryID";

       const string DELETECATEGORYPRODUCTSBYID = "core.DeleteCategoryProductbyID";

       /// <summary>
       /// Used by GetCategoryRelationShipByHierarchyIDAndCategoryID, so a relationship lookup lands
       /// on a procedure named for hierarchies.
       /// </summary>
       const string GETCATEGORYHIERARCHYBYHIERARCHYID = "core.GetCategoryHierarchybyHierarchyID";

       /// <summary>
       /// Used by GetCategoryByParentIdWithoutChild; the procedure name and the method name
       /// describe the call differently, so search for both when changing either.
       /// </summary>
       const string GETCATEGORYBYPARENTWITHOUTCHILD = "core.NotAssociatedCategorybySelectedId";

       const string GETALLCHILDCATEGRIESFROMALLLEVEL = "core.GetAllChildCategriesFromAllLevel";

        # endregion

       /// <summary>
       /// This object is used to interact with DataBase
       /// </summary>
        DL.DBManager objManager;

        DL.DapperManager objDapManager;

        /// <summary>
        /// Parameter table for the current call; each method that sends parameters replaces it with
        /// a new Hashtable before adding keys, so entries never carry over into the next call.
        /// </summary>
        Hashtable objTable;
       #region<Methods>

        /// <summary>
        /// Get Categories for Parent Id
        /// </summary>
        /// <param name="ParentId">Current Category Id</param>
        /// <returns></returns>
        public DataSet GetCategoryByParentId(int ParentId, int UserID, string Filter, int HierarchyId)
        {
            // Storing the new manager in the field rather than a local lets Dispose reach it
            // later; the using block disposes it once the return value has been produced, and also
            // when ExecuteQuery throws.
            using (objManager = new DL.DBManager())
            {
                // A new table per call is needed because Hashtable.Add throws ArgumentException on
                // an existing key; reusing the previous call's table would fail on the first
                // repeated name such as @UserId.
                objTable = new Hashtable();
                objTable.Add("@ParentCategoryID", ParentId);
                objTable.Add("@UserId", UserID);
                objTable.Add("@Filter", Filter);
                // Filter is added as given; Hashtable accepts null values, so a null filter
                // reaches DBManager unchanged rather than failing here.
                objTable.Add("@HierarchyId", HierarchyId);

                return objManager.ExecuteQuery(GETCATEGORYBYPARENTID, objTable);
            }
        }

        /// <summary>
        /// Get Categories and Sub Categories for Parent Id
        /// </summary>
        /// <param name="ParentId">Current Category Id</param>
        /// <returns></returns>
        public DataSet GetCategoryandSubCategoryByParentId(int ParentId, int hierarchyID, int userId, string Filter)
        {
            // Same four keys as GetCategoryByParentId, but the hierarchy key is spelled
            // @HierarchyID and the hierarchy argument comes second. For example, (5, 2, 10, f)
            // here means parent 5, hierarchy 2 and user 10.
            using (objManager = new DL.DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@ParentCategoryID", ParentId);
                objTable.Add("@HierarchyID", hierarchyID);
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", Filter);

                return objManager.ExecuteQuery(GETCATEGORYANDSUBCATEGORYBYPARENTID, objTable);
            }
        }

        /// <summary>
        /// Change the Categrory Active Status
        /// </summary>
        /// <param name="CatId"></param>
        /// <param name="IsActive"></param>
        /// <returns></returns>
        public DataSet UpdateCategoryActiveStatusbyID(int CatId, bool IsActive, int UserID)
        {
            // IsActive goes into the table as a boxed bool, not as an int flag.
            using (objManager = new DL.DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@CategoryId", CatId);
                objTable.Add("@IsActive", IsActive);
                objTable.Add("@UserId", UserID);

                return objManager.ExecuteQuery(UPDATECATEGORYACTIVESTATUS, objTable);
            }
        }

        /// <summary>
        /// Re-Order Category Sort Order
        /// </summary>
        /// <param name="objxml"></param>
        /// <returns></returns>
        public DataSet CategorySortOrder(string objxml, int userID)
        {
            using (objManager = new DL.DBManager())
            {
                objTable = new Hashtable();
                // The whole new ordering travels as one XML string under @CatIds; this method
                // neither builds nor checks that XML, so its shape is agreed between caller and
                // procedure.
                objTable.Add("@CatIds", objxml);
                objTable.Add("@userID", userID);
                return objManager.ExecuteQuery(CATEGORYSORTORDER, objTable);
            }
        }

        /// <summary>
        /// Add Category To Hierarch
        /// </summary>
        /// <param name="objCat"></param>
        /// <returns></returns>
        public DataSet AddNewCategory(BO.Category objCat, int userID)
        {
            using (objManager = new DL.DBManager())
            {
                // Only Name, IsActive and ParentCategoryId are read from objCat, so other
                // BO.Category properties are not sent; objCat must not be null, or the first Add
                // throws NullReferenceException.
                objTable = new Hashtable();
                objTable.Add("@CategoryName", objCat.Name);
                objTable.Add("@IsActive", objCat.IsActive);
                objTable.Add("@ParentCatId", objCat.ParentCategoryId);
                objTable.Add("@UserId", userID);
              
                return objManager.ExecuteQuery(ADDNEWCATEGORY, objTable);
            }
        }

        /// <summary>
        /// Copy category
        /// </summary>
        /// <param name="sourceCatId"></param>
        /// <param name="desCatId"></param>
        /// <param name="userID"></param>
        /// <param name="copyCutId"></param>
        /// <returns></returns>
        public DataSet CopyCategory(int sourceCatId, int desCatId, int userID, int copyCutId, int selectedHierarchyId)
        {
            using (objManager = new DL.DBManager())
            {
                // The method does not branch on copyCutId or selectedHierarchyId; both are
                // forwarded as plain ints, and any distinction they carry is made by the
                // procedure.
                objTable = new Hashtable();
                objTable.Add("@SourceParentCategoryID", sourceCatId);
                objTable.Add("@DestinationParentCategoryID", desCatId);
                objTable.Add("@UserId", userID);
                objTable.Add("@CopyCutId", copyCutId);
                objTable.Add("@SelectedHierachyId", selectedHierarchyId);

                return objManager.ExecuteQuery(COPYCATEGORYTOANOTHERCATEGORY, objTable);
            }
        }

        /// <summary>
        /// Delete Category based on Id
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
       public DataSet DeleteCategory(int categoryId,int userId,int parentcatid)
       {
           // Unlike DeleteCategoryAttributebyID and DeleteCategoryProductbyID, this delete goes
           // through ExecuteQuery and returns a DataSet, so callers read its outcome from tables
           // rather than from a single string.
           using (objManager = new DL.DBManager())
           {
               objTable = new Hashtable();
               objTable.Add("@CategoryId", categoryId);
               objTable.Add("@UserId", userId);
               objTable.Add("@ParentCatId", parentcatid);
              

               return objManager.ExecuteQuery(DELETECATEGORY, objTable);
           }
       }

       /// <summary>
       /// Get data based on paging and sorting
       /// </summary>
       /// <param name="objPage"></param>
       /// <returns></returns>
       public DataSet GetAllCategorybyPageing(BO.PageingSorting objPage, int userId, string filter)
       {
           using (objManager = new DL.DBManager())
           {
               // BO.PageingSorting is mapped field by field: Index to @PageIndex, RecordPerPage to
               // @RecordPerPage, OrderBy to @OrderByCol and Direction to @IsAsc. The same mapping
               // is repeated in every paged method here, so a change to the paging object must be
               // mirrored in each one. objPage must not be null.
               objTable = new Hashtable();
               objTable.Add("@PageIndex", objPage.Index);
               objTable.Add("@RecordPerPage", objPage.RecordPerPage);
               objTable.Add("@OrderByCol", objPage.OrderBy);
               objTable.Add("@IsAsc", objPage.Direction);
               objTable.Add("@UserId", userId);
               objTable.Add("@Filter", filter);

               return objManager.ExecuteQuery(GETALLCATEGORYBYPAGE, objTable);
           }
       }

       /// <summary>
       /// Save parent category
       /// </summary>
       /// <param name="objxml"></param>
       /// <param name="catxml"></param>
       /// <param name="userId"></param>
       /// <param name="hierarchyId"></param>
       /// <returns></returns>
       public DataSet SaveCategory(string objxml, string catxml, int userId, int hierarchyId)
       {
           using (objManager = new DL.DBManager())
           {
               // The category and its parent links arrive as two separate XML strings and pass
               // through unparsed; any check of their content happens in the procedure.
               objTable = new Hashtable();
               objTable.Add("@category", objxml);
               objTable.Add("@parentcategory", catxml);
               objTable.Add("@UserID", userId);

               return objManager.ExecuteQuery(SAVECATEGORY, objTable);
           }
       }

       /// <summary>
       /// Get category information
       /// </summary>
       /// <param name="catId"></param>
       /// <param name="userId"></param>
       /// <returns></returns>
       public DataSet GetCategoryInformationbyId(int catId, int userId)
       {
           using (objManager = new DL.DBManager())
           {
               // Differs from GetCategoryInformationbyCategoryId in sending no filter and calling
               // a different procedure, so the two are not interchangeable.
               objTable = new Hashtable();
               objTable.Add("@CategoryId", catId);
               objTable.Add("@UserId", userId);
               return objManager.ExecuteQuery(GETCATEGORYINFORMATIONBYID, objTable);
           }
       }

       /// <summary>
       /// Get category Attribute Values
       /// </summary>
       /// <param name="catid"></param>
       /// <param name="objPage"></param>
       /// <param name="userId"></param>
       /// <returns></returns>
       public DataSet GetCategoryAttributeValuesId(int catid, BO.PageingSorting objPage, int userId, string filter)
       {
           using (objManager = new DL.DBManager())
           {
               // The user key is spelled @UserID here, while the product listing below uses
               // @UserId; keep each spelling as it stands, because the key strings are what is
               // handed to DBManager.
               objTable = new Hashtable();
               objTable.Add("@CategoryId", catid);
               objTable.Add("@PageIndex", objPage.Index);
               objTable.Add("@RecordPerPage", objPage.RecordPerPage);
               objTable.Add("@OrderByCol", objPage.OrderBy);
               objTable.Add("@IsAsc", objPage.Direction);
               objTable.Add("@UserID", userId);
               objTable.Add("@Filter", filter);

               return objManager.ExecuteQuery(GETCATEGORYATTRIBUTESBYID, objTable);
           }
       }

       /// <summary>
       /// Get category products
       /// </summary>
       /// <param name="objPage"></param>
       /// <param name="catId"></param>
       /// <param name="userId"></param>
       /// <returns></returns>
       public DataSet GetCategoryProductsbyId(int catId, BO.PageingSorting objPage, int userId, string filter)
       {
           using (objManager = new DL.DBManager())
           {
               // Paging values are copied unchanged: with Index 2 and RecordPerPage 25 the table
               // carries @PageIndex 2 and @RecordPerPage 25, and turning those into a row range is
               // left to the procedure.
               objTable = new Hashtable();
               objTable.Add("@CategoryId", catId);
               objTable.Add("@PageIndex", objPage.Index);
               objTable.Add("@RecordPerPage", objPage.RecordPerPage);
               objTable.Add("@OrderByCol", objPage.OrderBy);
               objTable.Add("@IsAsc", objPage.Direction);
               objTable.Add("@UserId", userId);
               objTable.Add("@Filter", filter);


               return objManager.ExecuteQuery(GETCATEGORYPRODUCTSBYID, objTable);
           }
       }

        /// <summary>
        /// Get Category Attribute Values
        /// </summary>
        /// <param name="catid"></param>
        /// <returns></returns>
       public DataSet GetCatAttributesValuesbySelectedCategory(int catid)
       {
           using (objManager = new DL.DBManager())
           {
               // Only the category id is sent; unlike most lookups in this class, no user or
               // filter key is added.
               objTable = new Hashtable();
               objTable.Add("@CategoryId", catid);
    
               return objManager.ExecuteQuery(GETCATEGORYATTRIBUTESBYSELECTEDID, objTable);
           }
       }

       /// <summary>
       /// Save Category Attribute Values
       /// </summary>
       /// <param name="objCatsXml"></param>
       /// <param name="userId"></param>
       /// <returns></returns>
       public DataSet SaveCategoryAttributeValues(string objCatsXml, int userId)
       {
           using (objManager = new DL.DBManager())
           {
               // The attribute values are sent as one XML string under @Categoryvalue, and the
               // procedure's DataSet is returned without inspection.
               objTable = new Hashtable();
               objTable.Add("@Categoryvalue", objCatsXml);
               objTable.Add("@UserId", userId);

               return objManager.ExecuteQuery(SAVECATEGORYATTRIBUTEVALUES, objTable);
           }
       }

        /// <summary>
        /// Get Products  By Selected Cat Ids
        /// </summary>
        /// <param name="sourceCatId"></param>
        /// <param name="selectedCatId"></param>
        /// <param name="objPage"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
       public DataSet GetCategoryProductsbySelectedCatIds(int sourceCatId, int selectedCatId, BO.PageingSorting objPage, int userId, string filter)
       {
           using (objManager = new DL.DBManager())
           {
               // Two category ids are sent, sourceCatId as @SourceCategoryId and selectedCatId as
               // @SelectedId; both are int, so swapped arguments at a call site still compile and
               // go unnoticed here.
               objTable = new Hashtable();
               objTable.Add("@SourceCategoryId", sourceCatId);
               objTable.Add("@SelectedId", selectedCatId);
               objTable.Add("@PageIndex", objPage.Index);
               objTable.Add("@RecordPerPage", objPage.RecordPerPage);
               objTable.Add("@OrderByCol", objPage.OrderBy);
               objTable.Add("@IsAsc", objPage.Direction);
               objTable.Add("@UserId", userId);
               objTable.Add("@Filter", filter);

               return objManager.ExecuteQuery(GETPRODUCTSBYSELECTEDCATIDS, objTable);
           }
       }

        /// <summary>
        /// Save Category Products by Id
        /// </summary>
        /// <param name="catproductxml"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
       public DataSet SaveCategoryProductsbyId(string catproductxml, int userId)
       {
           using (objManager = new DL.DBManager())
           {
               // Like the other save methods, this one takes a caller-built XML payload and adds
               // only the user id.
               objTable = new Hashtable();
               objTable.Add("@SelectedCategoryproducts", catproductxml);
               objTable.Add("@UserId", userId);

               return objManager.ExecuteQuery(SAVESELECTEDCATEGORYPRODUCTSBYID, objTable);
           }
       }

        /// <summary>
        /// Update Category Attribute Status
        /// </summary>
        /// <param name="CatId"></param>
        /// <param name="AttrType"></param>
        /// <param name="IsActive"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
       public DataSet UpdateCategoryAttrActiveStatusbyID(int CatId, int AttrType, bool IsActive, int UserID)
       {
           using (objManager = new DL.DBManager())
           {
               objTable = new Hashtable();
               objTable.Add("@CategoryId", CatId);
               // The AttrType argument is stored under the key @Attributeid; the parameter name
               // and the key differ, so check which id callers actually supply.
               objTable.Add("@Attributeid", AttrType);
               objTable.Add("@IsActive", IsActive);
               objTable.Add("@UserId", UserID);

               return objManager.ExecuteQuery(UPDATECATATTRSTATUS, objTable);
           }
       }

        /// <summary>
        /// Get Attribute bu AttributeTypeID
        /// </summary>
        /// <param name="Typeid"></param>
        /// <returns></returns>
       public DataSet CatGrid_SelectAttributebyAttributeTypeID(int Typeid)
       {
           using (objManager = new DL.DBManager())
           {
               // Only the attribute type id is sent, under the lower-case key @typeid, with no
               // user, filter or paging keys.
               objTable = new Hashtable();

               objTable.Add("@typeid", Typeid);
               return objManager.ExecuteQuery(SELECTATTRIBUTEBYATTRIBUTETYPEID, objTable);
           }
       }
      
       /// <summary>
       /// Find and Replace In Attribute values
       /// </summary>
       /// <param name="productId"></param>
       /// <param name="attributeid"></param>
       /// <param name="findText"></param>
       /// <param name="replaceText"></param>
       /// <param name="selectedoptions"></param>
       /// <param name="selectmatchcase"></param>
       /// <param name="isFind"></param>
       /// <param name="isReplace"></param>
       /// <param name="userId"></param>
       /// <returns></returns>
       public DataSet CatGrid_GetFindReplaceProductAttributeValues(string productId, string attributeid, string findText, string replaceText, string selectedoptions, string selectmatchcase, int isFind, int isReplace, int userId)
       {
           using (objManager = new DL.DBManager())
           {
               objTable = new Hashtable();
               // productId and attributeid are strings here, unlike the int ids elsewhere in the
               // class, and are passed as given under @ProductIds and @AttributeID.
               objTable.Add("@ProductIds", productId);
               objTable.Add("@AttributeID", attributeid);
               objTable.Add("@FindText", findText);
               objTable.Add("@ReplaceText", replaceText);
               // selectedoptions is stored as @SearchWholeWord and selectmatchcase as
               // @SearchMatchCase, both as strings, so the parameter names and keys do not match
               // one for one.
               objTable.Add("@SearchWholeWord", selectedoptions);
               objTable.Add("@SearchMatchCase", selectmatchcase);
               // isFind and isReplace are plain ints, not bools; nothing here checks their values
               // or their combination, so the procedure receives both flags exactly as given.
               objTable.Add("@IsFind", isFind);
               objTable.Add("@IsReplace", isReplace);
               objTable.Add("@UserId", userId);

               return objManager.ExecuteQuery(GetFindReplaceProductAttributeValuesEx, objTable);
           }
       }

       /// <summary>
       /// Save Attributes to Category Products
       /// </summary>
       /// <param name="catproductxml"></param>
       /// <param name="isOverWrite"></param>
       /// <param name="typeOfOp"></param>
       /// <param name="userId"></param>
       /// <returns></returns>
       public DataSet SaveAttributestoCategoryProducts(string catproductxml, bool isOverWrite, bool typeOfOp, int userId)
       {
           using (objManager = new DL.DBManager())
           {
               objTable = new Hashtable();
               objTable.Add("@CategoryAttrProducts", catproductxml);
               // isOverWrite and typeOfOp are adjacent bool parameters sent as @IsOverWrite and
               // @IsTypeOp; swapping them at a call site compiles, and nothing here would catch
               // it.
               objTable.Add("@IsOverWrite", isOverWrite);
               objTable.Add("@IsTypeOp", typeOfOp);
               objTable.Add("@UserId", userId);

               return objManager.ExecuteQuery(SAVEATTRCATEGORYPRODUCTS, objTable);
           }
       }

       /// <summary>
       /// Get All Category
       /// </summary>
       /// <returns></returns>
       public DataSet GetAllCategory()
       {
           using (objManager = new DL.DBManager())
           {
               // Calls the ExecuteQuery overload without a parameter table and does not reset
               // objTable, so the field still holds the table from the previous method run on this
               // instance.
               return objManager.ExecuteQuery(GETALLCATEGORY);
           }
       }
       /// <summary>
       /// Get Category By Hierarchy Id and ParentId
       /// </summary>
       /// <param name="hierarchyId"></param>
       /// <returns></returns>
       public DataSet GetCategoryByHierarchyIDandParentId(int hierarchyId, int userId, string filter)
       {
           using (objManager = new DL.DBManager())
           {
               objTable = new Hashtable();
               // The table holds only the hierarchy id with the usual user and filter keys, and
               // the user key is spelled @UserID.
               objTable.Add("@HierarchyId", hierarchyId);
               objTable.Add("@UserID", userId);
               objTable.Add("@Filter", filter);

               return objManager.ExecuteQuery(GETCATEGORYBYHIERARCHYID, objTable);
           }
       }

       /// <summary>
       /// Get Category RelationShip By Hierarchy ID And CategoryID
       /// </summary>
       /// <param name="hierarchyId"></param>
       /// <param name="parentCategoryId"></param>
       /// <param name="selectedCategoryId"></param>
       /// <returns></returns>
       public DataSet GetCategoryRelationShipByHierarchyIDAndCategoryID(int hierarchyId, int parentCategoryId, int selectedCategoryId)
       {
           using (objManager = new DL.DBManager())
           {
               // No user or filter is sent; the three ids for hierarchy, parent and selected
               // category are all ints, so argument order at the call site must match hierarchy,
               // parent, selected.
               objTable = new Hashtable();
               objTable.Add("@HierarchyId", hierarchyId);
               objTable.Add("@ParentCategoryId", parentCategoryId);
               objTable.Add("@SelectedCategoryId", selectedCategoryId);

               return objManager.ExecuteQuery(GETCATEGORYHIERARCHYBYHIERARCHYID, objTable);
           }
       }
    
       /// <summary>
       /// Get Category Attribute GroupType And Groups
       /// </summary>
       /// <param name="groupTypeID"></param>
       /// <param name="categoryID"></param>
       /// <returns></returns>
       public DataSet GetCategoryAttributeGroupTypeAndGroups(int groupTypeID,int categoryID)
       {
           using (objManager = new DL.DBManager())
           {
               // Group type comes first and category second, in both the signature and the key
               // order, and no user id is sent.
               objTable = new Hashtable();
               objTable.Add("@GroupTypeID", groupTypeID);
               objTable.Add("@CategoryID", categoryID);
               return objManager.ExecuteQuery(GETCATEGORYATTRIBUTEGROUPTYPEANDGROUPS, objTable);
           }
       }

       /// <summary>
       /// Get Category Information by Category Id
       /// </summary>
       /// <param name="catId"></param>
       /// <param name="userId"></param>
       /// <returns></returns>
       public DataSet GetCategoryInformationbyCategoryId(int catId, int userId, string filter)
       {
           using (objManager = new DL.DBManager())
           {
               // Shares @CategoryId and @UserId with GetCategoryInformationbyId, but adds @Filter
               // and calls a different procedure, so the two result sets need not match.
               objTable = new Hashtable();
               objTable.Add("@CategoryId", catId);
               objTable.Add("@UserId", userId);
               objTable.Add("@Filter", filter);

                   return objManager.ExecuteQuery(GETCATEGORYINFORMATIONBYCATEGORYID, objTable);
           }
       }

       /// <summary>
       /// Get category attributes Not AssociateTo Category
       /// </summary>
       /// <param name="typeId"></param>
       /// <param name="_categoryId"></param>
       /// <param name="_categoryAttrId"></param>
       /// <param name="objPageSort"></param>
       /// <returns></returns>
       public DataSet GetAttributesNotAssociatedToCategory(int typeId, int _categoryId, int _categoryAttrId, BO.PageingSorting objPageSort, int userId, string filter)
       {
           using (objManager = new DL.DBManager())
           {
               // Mixes lookup keys and paging keys in one table: _categoryAttrId is stored as
               // @CategoryAttrGroup and typeId as @typeID, followed by the four paging keys read
               // from objPageSort, which must not be null.
               objTable = new Hashtable();
               objTable.Add("@CategoryId", _categoryId);
               objTable.Add("@typeID", typeId);
               objTable.Add("@CategoryAttrGroup", _categoryAttrId);
               objTable.Add("@UserId", userId);
               objTable.Add("@Filter", filter);
               objTable.Add("@PageIndex", objPageSort.Index);
               objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
               objTable.Add("@OrderByCol", objPageSort.OrderBy);
               objTable.Add("@IsAsc", objPageSort.Direction);

               return objManager.ExecuteQuery(GETATTRNOTASSOCIATETOCATEGORY, objTable);
           }
       }
       
       /// <summary>
       /// Get All Admin Category Group Type
       /// </summary>
       /// <param name="UserId"></param>
       /// <param name="filter"></param>
       /// <returns></returns>
       public DataSet GetAllAdminCategoryGroupType(int UserId,string filter)
       {
           using (objManager = new DL.DBManager())
           {
               // Only user and filter are sent, with no category or paging key.
               objTable = new Hashtable();
               objTable.Add("@UserId", UserId);
               objTable.Add("@Filter", filter);
               return objManager.ExecuteQuery(GETALLADMINCATGROUP, objTable);
           }
       }

       /// <summary>
       /// Save search attribures to category attribute
       /// </summary>
       /// <param name="objxml"></param>
       /// <param name="_categoryId"></param>
       /// <param name="_userId"></param>
       /// <param name="_groupTypeId"></param>
       /// <returns></returns>
       public DataSet SaveSearchAttrToCategoryAttribute(string objxml, int _categoryId, int _userId, int _groupTypeId)
       {
           using (objManager = new DL.DBManager())
           {
               // The attribute selection arrives as XML under @CategoryAttr, while the category
               // and group type are sent as separate scalar keys next to it.
               objTable = new Hashtable();
               objTable.Add("@CategoryAttr", objxml);
               objTable.Add("@CategoryId", _categoryId);
               objTable.Add("@UserId", _userId);
               objTable.Add("@GroupTypeId", _groupTypeId);

               return objManager.ExecuteQuery(SAVESEARCHATTRTOCATEGORYATTR, objTable);
           }
       }

        /// <summary>
        /// Get category data type
        /// </summary>
        /// <returns></returns>
       public DataSet GetCategoryDataType()
       {
           using (objManager = new DL.DBManager())
           {
               objTable = new Hashtable();
               // Uses the ExecuteQuery overload that takes only the procedure name.
               return objManager.ExecuteQuery(GETCATEGORYDATATYPE);
           }
       }

       /// <summary>
       /// Delete Category Attribute By Id
       /// </summary>
       /// <param name="_categoryId"></param>
       /// <param name="_attributeId"></param>
       /// <param name="_userId"></param>
       /// <returns></returns>
       public string DeleteCategoryAttributebyID(int _categoryId, int _attributeId, int _userId)
       {
           using (objManager = new DL.DBManager())
           {
               objTable = new Hashtable();
               objTable.Add("@CategoryId", _categoryId);
               objTable.Add("@AttributeId", _attributeId);
               objTable.Add("@UserId", _userId);
               // ExecuteScalar yields a single value, which Common.Utility.ToString turns into the
               // returned string, so callers get that one value instead of a DataSet.
               return Common.Utility.ToString(objManager.ExecuteScalar(DELECATEGORYATTRIBUTEBYID, objTable));
           }
       }

       /// <summary>
       /// Save Update Category  Attribute
       /// </summary>
       /// <param name="objAxml"></param>
       /// <param name="categoryId"></param>
       /// <param name="userId"></param>
       /// <returns></returns>
       public DataSet SaveUpdateCategoryAttribute(string objAxml, int categoryId, int userId)
       {
           using (objManager = new DL.DBManager())
           {
               objTable = new Hashtable();
               // The attribute set travels as XML under @CategoryAttributes, and categoryId is
               // sent as its own key rather than inside that XML.
               objTable.Add("@CategoryAttributes", objAxml);
               objTable.Add("@CategoryId", categoryId);
               objTable.Add("@UserId", userId);

               return objManager.ExecuteQuery(SAVEUPDATECATEGORYATTRIBUTE, objTable);
           }
       }

       /// <summary>
       /// Save Category Details
       /// </summary>
       /// <param name="objcxml"></param>
       /// <param name="objRelationxml"></param>
       /// <param name="objMetaDataxml"></param>
       /// <param name="userId"></param>
       /// <param name="hierarchyID"></param>
       /// <returns></returns>
       public DataSet SaveCategoryDetails(string objcxml, string objRelationxml, string objMetaDataxml, int userId, int hierarchyID)
       {
           using (objManager = new DL.DBManager())
           {
               objTable = new Hashtable();
               // Three XML payloads go under @CategoryInfo, @Categoriesinfo and @MetaData, and the
               // first two keys differ only by a letter and case, so take care when editing them;
               // the user key is lower-case @userId here.
               objTable.Add("@CategoryInfo", objcxml);
               objTable.Add("@Categoriesinfo", objRelationxml);
               objTable.Add("@MetaData", objMetaDataxml);
               objTable.Add("@userId", userId);
               objTable.Add("@SelectedHierarchyID", hierarchyID);
               return objManager.ExecuteQuery(SAVECATEGORYINFODETAILS, objTable);
           }
       }

       /// <summary>
       /// Get RelationShip By Category ID
       /// </summary>
       /// <param name="categoryID"></param>
       /// <param name="hierarchyId"></param>
       /// <param name="UserID"></param>
       /// <param name="Filter"></param>
       /// <returns></returns>
       public DataSet GetRelationShipByCategoryID(int categoryID, int hierarchyId,int UserID,string Filter)
       {
           using (objManager = new DL.DBManager())
           {
               objTable = new Hashtable();
               // Sends category and hierarchy together with user and filter, whereas
               // GetCategoryRelationShipByHierarchyIDAndCategoryID sends no user or filter.
               objTable.Add("@CategoryID", categoryID);
               objTable.Add("@HierarchyID", hierarchyId);
               objTable.Add("@UserId", UserID);
               objTable.Add("@Filter", Filter);
               
               return objManager.ExecuteQuery(GETRELATIONSHIPBYCATEGORYID, objTable);
           }
       }

       /// <summary>
       /// Delete Category  Product by Id
       /// </summary>
       /// <param name="productid"></param>
       /// <param name="categoryId"></param>
       /// <param name="UserID"></param>
       /// <returns></returns>
       public string DeleteCategoryProductbyID(int productid, int categoryId, int UserID)
       {
           using (objManager = new DL.DBManager())
           {
               objTable = new Hashtable();
               // Keys @Productid and @Categoryid use a lower-case id, unlike @CategoryId in most
               // methods; the result is returned as a scalar string, as in
               // DeleteCategoryAttributebyID.
               objTable.Add("@Productid", productid);
               objTable.Add("@Categoryid", categoryId);
               objTable.Add("@UserId", UserID);
               return Common.Utility.ToString(objManager.ExecuteScalar(DELETECATEGORYPRODUCTSBYID, objTable));
               
           }

       }
       /// <summary>
       ///Get Category By Parent Without Child Id
       /// </summary>
       /// <param name="ParentId"></param>
       /// <param name="UserID"></param>
       /// <param name="Filter"></param>
       /// <param name="HierarchyId"></param>
       /// <param name="SelectedCatId"></param>
       /// <returns></returns>
       public DataSet GetCategoryByParentIdWithoutChild(int ParentId, int UserID, string Filter, int HierarchyId,int SelectedCatId)
       {
           using (objManager = new DL.DBManager())
           {
               // Takes the same four values as GetCategoryByParentId plus the selected category
               // id, but calls a different procedure.
               objTable = new Hashtable();
               objTable.Add("@ParentCategoryID", ParentId);
               objTable.Add("@UserId", UserID);
               objTable.Add("@Filter", Filter);
               objTable.Add("@HierarchyId", HierarchyId);
               objTable.Add("@SelectedCatId ", SelectedCatId);

               return objManager.ExecuteQuery(GETCATEGORYBYPARENTWITHOUTCHILD, objTable);
           }
       }

       /// <summary>
       /// Get All Child Category
       /// </summary>
       /// <param name="strCatXml"></param>
       /// <param name="HierarchyId"></param>
       /// <param name="UserID"></param>
       /// <param name="filter"></param>
       /// <returns></returns>
       public System.Data.DataSet GetAllChildCategroy(string strCatXml, int HierarchyId, int UserID,string filter)
       {
           using (objManager = new DL.DBManager())
           {
               objTable = new Hashtable();

               // The categories to expand arrive as one XML string under @cat, and the hierarchy
               // id goes as @hid; these short lower-case keys differ from the naming used in the
               // rest of the class.
               objTable.Add("@cat", strCatXml);
               objTable.Add("@hid", HierarchyId);
               objTable.Add("@UserId", UserID);
               objTable.Add("@filter", filter);
               
               return objManager.ExecuteQuery(GETALLCHILDCATEGRIESFROMALLLEVEL,objTable);
               
           }
       }

       #endregion

       /// <summary>
       /// Dispose the Database connection
       /// </summary>
       public void Dispose()
       {
           // check if objMangaer is not null then dispose and assign it to null
           if (objManager != null)
           {
               // Releases the manager that the most recent method call on this instance stored in
               // the field.
               objManager.Dispose();

               // Nulling the field makes a repeated Dispose on this object skip the block instead
               // of disposing the manager again.
               objManager = null;
           }

           // if objTable is not null then assign it to null
           if (objTable != null)
           {
               // Dropping the reference lets the last parameter table be collected even while this
               // object stays alive.
               objTable = null;
           }
       }
    
    }
}
