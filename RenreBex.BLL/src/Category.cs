using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using RenreBex.DAL;
using System.Data;
using RenreBex.BO;
using RenreBex.Common;
using RenreBex.BO.SiteSettings;
using RenreBex.BLL.Solr;
using CommonServiceLocator;


namespace RenreBex.BLL
{
    public class Category
    {

        //This instance is used to call the DAL methods
        private DAL.Category objCategory = new DAL.Category();
        /// <summary>
        /// Background index refresh tasks capture this instance, so it is shared by every task this
        /// object starts.
        /// </summary>
        private SolrService objSolr = new SolrService();
        /// <summary>
        /// This method is used to retrieve the Category based on the parent ID
        /// </summary>
        /// <param name="ParentId">pass the Parent ID</param>
        /// <param name="UserID">pass the User ID</param>
        /// <param name="Filter">pass the filter param</param>
        /// <param name="HierarchyId">pass the hierarchy ID</param>
        /// <returns>Returns the object of category</returns>
        public BO.Category[] GetCategoryByParentId(int ParentId, int UserID, string Filter, int HierarchyId)
        {

            // This returns null, not an empty array, when the data set does not validate. Callers
            // need to check for null.
            BO.Category[] arrCategory = null;
            DataSet ds = objCategory.GetCategoryByParentId(ParentId, UserID, Filter, HierarchyId);
            //Map the object to business object from dataset
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dtCategory = ds.Tables[0];
                int totalRows = dtCategory.Rows.Count;
                arrCategory = new BO.Category[totalRows];
                for (int rowIndex = 0; rowIndex < totalRows; rowIndex++)
                {
                    arrCategory[rowIndex] = new BO.Category(new BO.CDataRow(dtCategory.Rows[rowIndex]));
                }
            }
            return arrCategory;
        }

        /// <summary>
        /// Gets the category and sub category by parent id.
        /// </summary>
        /// <param name="ParentId">The parent id.</param>
        /// <param name="hierarchyId">The hierarchy id.</param>
        /// <param name="userid">The userid.</param>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        public BO.Category[] GetCategoryandSubCategoryByParentId(int ParentId, int hierarchyID, int userid, string filter)
        {
            BO.Category[] arrCategory = null;

            DataSet ds = objCategory.GetCategoryandSubCategoryByParentId(ParentId, hierarchyID, userid, filter);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dtCategory = ds.Tables[0];
                int totalRows = dtCategory.Rows.Count;
                arrCategory = new BO.Category[totalRows];
                for (int rowIndex = 0; rowIndex < totalRows; rowIndex++)
                {
                    arrCategory[rowIndex] = new BO.Category(new BO.CDataRow(dtCategory.Rows[rowIndex]));
                }
            }
            return arrCategory;
        }





        /// <summary>
        /// GetAllChildCategroy based on cat id
        /// </summary>
        /// <param name="arrCategories">category id array</param>
        /// <param name="HierarchyId">hierarchy id</param>
        /// <param name="UserID">userid</param>
        /// <param name="filter">filter static param</param>
        /// <returns>Returns child category</returns>
        public BO.Category[] GetAllChildCategroy(BO.Category[] arrCategories, int HierarchyId, int UserID, string filter)
        {
            string categoryIDXML = string.Empty;
            BO.Category[] arrCategory = null;

            categoryIDXML = SerializeCategoryXML(arrCategories);
            DataSet ds = objCategory.GetAllChildCategroy(categoryIDXML, HierarchyId, UserID, filter);
            // The extra argument 0 is passed to ValidateDataSet here, unlike the other readers in
            // this class.
            if (Utility.ValidateDataSet(ds, 0))
            {
                DataTable dtCategory = ds.Tables[0];
                int totalRows = dtCategory.Rows.Count;
                arrCategory = new BO.Category[totalRows];
                for (int rowIndex = 0; rowIndex < totalRows; rowIndex++)
                {
                    arrCategory[rowIndex] = new BO.Category(new BO.CDataRow(dtCategory.Rows[rowIndex]));
                }
            }
            return arrCategory;
        }



        /// <summary>
        /// SerializeCategoryXML method
        /// </summary>
        /// <param name="arrCategories">array var with category objects</param>
        /// <returns>Serialized XML</returns>
        private string SerializeCategoryXML(BO.Category[] arrCategories)
        {
            StringBuilder strObject = new StringBuilder();
            // An empty array gives an empty string, not an empty Categories element. The data
            // layer receives "" in that case.
            if (arrCategories.Length > 0)
            {
                strObject.AppendFormat("<Categories>");
                for (int length = 0; length < arrCategories.Length; length++)
                {
                    strObject.AppendFormat("<Category><ID>{0}</ID></Category>", arrCategories[length].ID);
                }
                strObject.AppendFormat("</Categories>");
            }
            return strObject.ToString();
        }

        /// <summary>
        /// update Active Status by CatId 
        /// </summary>
        /// <param name="CatId">CategoryId</param>
        /// <param name="IsActive">Category IsActive Status</param>
        /// <param name="UserID">UserId</param>
        /// <returns>retunr StatusId</returns>
        public BO.Category UpdateCategoryActiveStatusbyID(int CatId, bool IsActive, int UserID)
        {
            BO.Category category = null;
            objCategory.UpdateCategoryActiveStatusbyID(CatId, IsActive, UserID);
            // The search index refresh runs on a background task that is never awaited. The method
            // returns before the refresh finishes, and any exception thrown in the task is not
            // seen by the caller. The method always returns null.
            Task solrTask = Task.Factory.StartNew(() =>
            {
                objSolr.UpdateSolrWithCatId(CatId);
            });

            return category;

        }

        /// <summary>
        /// category SortOrder 
        /// </summary>
        /// <param name="objCat">Object as BO.CustomGrid</param>
        /// <param name="userID">userId</param>
        /// <returns>return SortOrder</returns>
        public BO.Category CategorySortOrder(BO.CustomGrid objCat, int userID)
        {
            BO.Category retCategory = null;
            string objXML = SerializeCategorySortorder(objCat.Category);
            DataSet ds = objCategory.CategorySortOrder(objXML, userID);
            if (Utility.ValidateDataSet(ds))
            {
                retCategory = new BO.Category
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])
                };
            }
            // The index is refreshed for every category in the submitted grid, one after another
            // on one background task. This happens even when the sort-order save returned no rows.
            Task solrTask = Task.Factory.StartNew(() =>
            {
                foreach (var item in objCat.Category)
                {
                    objSolr.UpdateSolrWithCatId(item.ID);
                }
            });

            return retCategory;
        }

        private string SerializeCategorySortorder(BO.Category[] objCats)
        {
            System.Text.StringBuilder objSB = new System.Text.StringBuilder();
            // Unlike SerializeCategoryXML, the root element is always written, so an empty array
            // gives an empty CatSortOrder element. The order of the IDs in the array is the sort
            // order that is passed on.
            objSB.AppendFormat("<CatSortOrder>");
            for (int catCount = 0; catCount < objCats.Length; catCount++)
            {
                objSB.AppendFormat("<Category><ID>{0}</ID></Category>", objCats[catCount].ID);
            }
            objSB.AppendFormat("</CatSortOrder>");
            return objSB.ToString();
        }

        /// <summary>
        /// Method to insert a new category into the application.
        /// </summary>
        /// <param name="objCat">The business object which holds all the infomation to be inserted.</param>
        /// <returns>Returns the category</returns>
        public BO.Category AddNewCategory(BO.Category objCat, int userID)
        {
            BO.Category objCats = null;
            DataSet dsResult;
            // call to the DAL method to insert the category
            dsResult = objCategory.AddNewCategory(objCat, userID);
            if (Utility.ValidateDataSet(dsResult))
            {
                objCats = new BO.Category { ID = Utility.ToInt(dsResult.Tables[0].Rows[0][0]) };
            }
            // The index refresh is queued whether or not the insert returned a row.
            Task solrTask = Task.Factory.StartNew(() =>
            {
                objSolr.UpdateSolrWithCatId(objCats.ID);
            });
            return objCats;
        }

        /// <summary>
        /// Copies the category.
        /// </summary>
        /// <param name="sourceCatId">The source cat id.</param>
        /// <param name="desCatId">The des cat id.</param>
        /// <param name="userID">The user ID.</param>
        /// <param name="copyCutId">The copy cut id.</param>
        /// <returns></returns>
        public BO.Category CopyCategory(int sourceCatId, int desCatId, int userID, int copyCutId, int selectedHierarchyId)
        {
            BO.Category objCategory = null;
            DataSet dsResult;
            // call to the DAL method to copy the category
            dsResult = this.objCategory.CopyCategory(sourceCatId, desCatId, userID, copyCutId, selectedHierarchyId);
            if (Utility.ValidateDataSet(dsResult))
            {
                objCategory = new BO.Category { ID = Utility.ToInt(dsResult.Tables[0].Rows[0][0]) };
            }
            // Both the source and the destination category are refreshed, since a copy or cut
            // changes the contents of both.
            Task solrTask = Task.Factory.StartNew(() =>
            {
                objSolr.UpdateSolrWithCatId(sourceCatId);
                objSolr.UpdateSolrWithCatId(desCatId);
            });
            return objCategory;
        }

        /// <summary>
        /// Method to delete the category
        /// </summary>
        /// <param name="categoryId">pass the category Id</param>
        /// <param name="userId">pass the user ID</param>
        /// <param name="parentcatid">pass the parent ID</param>
        /// <returns>Returns the results</returns>
        public BO.Category DeleteCategory(int categoryId, int userId, int parentcatid)
        {
            BO.Category objCategory = null;
            DataSet dsResult = this.objCategory.DeleteCategory(categoryId, userId, parentcatid);
            if (Utility.ValidateDataSet(dsResult))
            {
                objCategory = new BO.Category { ID = Utility.ToInt(dsResult.Tables[0].Rows[0][0]) };
            }
            // The refresh uses the ID passed in, because the deleted category's own row is no
            // longer available to read.
            Task solrTask = Task.Factory.StartNew(() =>
            {
                objSolr.UpdateSolrWithCatId(categoryId);
            });
            return objCategory;
        }

        /// <summary>
        /// Method to retrieve the category based on the page sort order
        /// </summary>
        /// <param name="objPage">pass the page details</param>
        /// <param name="userId">pass the user ID</param>
        /// <param name="filter">pass the filter parameters</param>
        /// <returns>Returns resultant object</returns>
        public BO.CustomGrid GetAllCategorybyPageing(BO.PageingSorting objPage, int userId, string filter)
        {
            BO.CustomGrid objCategory = new BO.CustomGrid();
            DataSet dsCategory = this.objCategory.GetAllCategorybyPageing(objPage, userId, filter);
            if (Utility.ValidateDataSet(dsCategory))
            {
                DataTable dtCategory = dsCategory.Tables[0];
                objCategory = new BO.CustomGrid();
                int rowcount = dtCategory.Rows.Count;
                objCategory.Category = new BO.Category[rowcount];
                for (int rowIndex = 0; rowIndex < rowcount; rowIndex++)
                {
                    objCategory.Category[rowIndex] = new BO.Category(new BO.CDataRow(dtCategory.Rows[rowIndex]));
                }
                // The second result table holds the unpaged total in its first cell, while the
                // first table holds only the current page.
                objCategory.TotalRecordCount = Utility.ToInt(dsCategory.Tables[1].Rows[0][0]);
            }
            return objCategory;
        }

        /// <summary>
        /// This method is used to update the category
        /// </summary>
        /// <param name="objcat">Pass the object param</param>
        /// <param name="UserID">Pass the user ID</param>
        /// <param name="hierarchyId">pass the hierarchy ID</param>
        /// <returns>Returns the resultant object</returns>
        public BO.Category SaveCategory(BO.Category objcat, int UserID, int hierarchyId)
        {
            string objCatXML = SerializeCategoryObject(objcat);
            string objParentCatXML = SerializeParentCat(objcat);
            DataSet dsCategory = this.objCategory.SaveCategory(objCatXML, objParentCatXML, UserID, hierarchyId);
            BO.Category objCategory = null;
            if (Utility.ValidateDataSet(dsCategory))
            {
                objCategory = new BO.Category(new BO.CDataRow(dsCategory.Tables[0].Rows[0]));
            }
            // The refresh uses the incoming category's ID, not the ID returned by the save.
            Task solrTask = Task.Factory.StartNew(() =>
            {
                objSolr.UpdateSolrWithCatId(objcat.ID);
            });

            return objCategory;
        }

        /// <summary>
        /// This method is used to serialize the category  based on XML
        /// </summary>
        /// <param name="objCategory">pass the category object</param>
        /// <returns>Returns string type method</returns>
        private string SerializeCategoryObject(BO.Category objCategory)
        {
            StringBuilder objSB = new StringBuilder();
            objSB.AppendFormat("<Category>");
            objSB.AppendFormat("<ID>{0}</ID>", objCategory.ID);
            objSB.AppendFormat("<Name>{0}</Name>", System.Security.SecurityElement.Escape(objCategory.Name));
            objSB.AppendFormat("<IsActive>{0}</IsActive>", objCategory.IsActive);
            objSB.AppendFormat("<Image>{0}</Image>", objCategory.CategoryAttribute.Image);
            objSB.AppendFormat("<MetaName>{0}</MetaName>", System.Security.SecurityElement.Escape(objCategory.MetaName));
            objSB.AppendFormat("<Metakeywords>{0}</Metakeywords>", System.Security.SecurityElement.Escape(objCategory.MetaKeywords));
            objSB.AppendFormat("<MetaDesc>{0}</MetaDesc>", System.Security.SecurityElement.Escape(objCategory.MetaDescription));
            objSB.AppendFormat("<Pagetitle>{0}</Pagetitle>", System.Security.SecurityElement.Escape(objCategory.PageTitle));
            objSB.AppendFormat("</Category>");
            return objSB.ToString();
        }

        /// <summary>
        /// This method is used to serialize the parent category details based on XML
        /// </summary>
        /// <param name="objCategory">pass the category object</param>
        /// <returns>Returns string type method</returns>
        private string SerializeParentCat(BO.Category objCategory)
        {
            StringBuilder objSB = new StringBuilder();
            objSB.Append("<Categories>");
            // The loops read categories and hierarchies without a null check, so both arrays must
            // be set on the category before saving.
            for (int catCount = 0; catCount < objCategory.categories.Length; catCount++)
            {
                objSB.AppendFormat("<Category>");
                // Every parent entry carries the edited category's own IsActive value, not the
                // parent's value.
                objSB.AppendFormat("<IsActive>{0}</IsActive>", objCategory.IsActive);
                objSB.AppendFormat("<ID>{0}</ID>", objCategory.categories[catCount].ID);
                objSB.AppendFormat("<level>{0}</level>", objCategory.categories[catCount].CategoryLevel);
                objSB.AppendFormat("</Category>");
            }
            //Hierarchy Group             
            for (int hierarchyCount = 0; hierarchyCount < objCategory.hierarchies.Length; hierarchyCount++)
            {
                objSB.AppendFormat("<Hierarchy><ID>{0}</ID></Hierarchy>", objCategory.hierarchies[hierarchyCount].ID);
            }
            objSB.Append("</Categories>");
            return objSB.ToString();
        }

        /// <summary>
        /// This method is used to get the category details based on the id
        /// </summary>
        /// <param name="catId">Pass the catergory id</param>
        /// <param name="userId">Pass the user id</param>
        /// <returns>Returns the resultant object</returns>
        public BO.Category GetCategoryInformationbyId(int catId, int userId)
        {
            DataSet ds = this.objCategory.GetCategoryInformationbyId(catId, userId);
            BO.Category objCategory = null;
            // The result set is expected in this order: the category, its parent categories, its
            // hierarchies, then its scope modules. Tables 1 to 3 are filled onto the object that
            // was built from table 0.
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dt = ds.Tables[0];
                int totalrows = dt.Rows.Count;
                BO.CDataRow dr = null;
                dr = new BO.CDataRow(dt.Rows[0]);
                objCategory = new BO.Category(dr);
            }

            if (Utility.ValidateDataTable(ds.Tables[1]))
            {
                DataTable dt = ds.Tables[1];
                int totalrows = dt.Rows.Count;
                objCategory.categories = new BO.Category[totalrows];
                for (int rowIndex = 0; rowIndex < totalrows; rowIndex++)
                {
                    objCategory.categories[rowIndex] = new BO.Category(new BO.CDataRow(dt.Rows[rowIndex]));
                }
            }
            if (Utility.ValidateDataTable(ds.Tables[2]))
            {
                DataTable dt = ds.Tables[2];
                int totalrows = dt.Rows.Count;
                objCategory.hierarchies = new BO.Hierarchy[totalrows];
                for (int rowIndex = 0; rowIndex < totalrows; rowIndex++)
                {
                    objCategory.hierarchies[rowIndex] = new BO.Hierarchy(new BO.CDataRow(dt.Rows[rowIndex]));
                }

            }
            if (Utility.ValidateDataTable(ds.Tables[3]))
            {
                DataTable dt = ds.Tables[3];
                int totalrows = dt.Rows.Count;
                objCategory.ScopeModule = new BO.Module[totalrows];
                for (int rowIndex = 0; rowIndex < totalrows; rowIndex++)
                {
                    objCategory.ScopeModule[rowIndex] = new BO.Module(new BO.CDataRow(dt.Rows[rowIndex]));
                }
            }
            return objCategory;
        }

        /// <summary>
        /// This method is used to get all the category attributes based on the sorting
        /// </summary>
        /// <param name="catid">Pass the category Id</param>
        /// <param name="objPage">Pass the page count</param>
        /// <param name="userId">Pass the user ID</param>
        /// <param name="filter">Pass the filter param</param>
        /// <returns>Returns the resultant object</returns>
        public BO.CustomGrid GetCategoryAttributeValuesId(int catid, BO.PageingSorting objPage, int userId, string filter)
        {
            BO.CustomGrid objcat = new BO.CustomGrid();
            DataSet dsCat = objCategory.GetCategoryAttributeValuesId(catid, objPage, userId, filter);
            if (Utility.ValidateDataSet(dsCat))
            {
                DataTable dtCat = dsCat.Tables[0];
                objcat = new BO.CustomGrid();
                int rowcount = dtCat.Rows.Count;
                objcat.CategoryAttributes = new BO.CategoryAttributes[rowcount];
                for (int rowIndex = 0; rowIndex < rowcount; rowIndex++)
                {
                    objcat.CategoryAttributes[rowIndex] = new BO.CategoryAttributes(new BO.CDataRow(dtCat.Rows[rowIndex]));
                }
                // The unpaged total comes from the first cell of the second table.
                objcat.TotalRecordCount = Utility.ToInt(dsCat.Tables[1].Rows[0][0]);
            }
            return objcat;
        }

        /// <summary>
        /// This method is used to get the category products based on the ID
        /// </summary>
        /// <param name="catId">pass the category ID</param>
        /// <param name="objPage">pass the page object</param>
        /// <param name="userId">pass the user ID</param>
        /// <param name="filter">Pass the filter param</param>
        /// <returns>Returns the resultant object</returns>
        public BO.CustomGrid GetCategoryProductsbyId(int catId, BO.PageingSorting objPage, int userId, string filter)
        {
            BO.CustomGrid objcat = new BO.CustomGrid();
            DataSet dsCat = objCategory.GetCategoryProductsbyId(catId, objPage, userId, filter);
            if (Utility.ValidateDataSet(dsCat))
            {
                DataTable dtCat = dsCat.Tables[0];
                objcat = new BO.CustomGrid();
                int rowcount = dtCat.Rows.Count;
                objcat.Products = new BO.Product[rowcount];
                for (int rowIndex = 0; rowIndex < rowcount; rowIndex++)
                {
                    objcat.Products[rowIndex] = new BO.Product(new BO.CDataRow(dtCat.Rows[rowIndex]));
                }
                // The unpaged product total comes from the first cell of the second table.
                objcat.TotalRecordCount = Utility.ToInt(dsCat.Tables[1].Rows[0][0]);
            }
            return objcat;
        }

        /// <summary>
        /// This method is used to get the category attribute values based on the selected category 
        /// </summary>
        /// <param name="catid">Pass the category ID</param>
        /// <returns>Returns the resultant object</returns>
        public BO.AttributeType[] GetCatAttributesValuesbySelectedCategory(int catid)
        {
            BO.AttributeType[] arrListAttribute = null;
            DataSet dsListAttribute = objCategory.GetCatAttributesValuesbySelectedCategory(catid);
            if (Utility.ValidateDataSet(dsListAttribute))
            {
                DataTable dtListAttribute = dsListAttribute.Tables[0];
                int totalrows = dtListAttribute.Rows.Count;
                arrListAttribute = new BO.AttributeType[totalrows];
                for (int rowIndex = 0; rowIndex < totalrows; rowIndex++)
                {
                    arrListAttribute[rowIndex] = new BO.AttributeType(new BO.CDataRow(dtListAttribute.Rows[rowIndex]));
                }
            }
            return arrListAttribute;
        }

        /// <summary>
        /// This method is used to save the product attribute values based on the category
        /// </summary>
        /// <param name="objCats">Pass the category object</param>
        /// <param name="userId">Pass the user ID</param>
        /// <returns>Returns the resultant object</returns>
        public BO.Category SaveCategoryAttributeValues(BO.Category objCats, int userId)
        {
            string objCat = SerializeCatAttr(objCats);
            DataSet dsCat = objCategory.SaveCategoryAttributeValues(objCat, userId);
            BO.Category objCatOut = null;
            if (Utility.ValidateDataSet(dsCat))
            {
                objCatOut = new BO.Category(new BO.CDataRow(dsCat.Tables[0].Rows[0]));
            }
            return objCatOut;
        }

        /// <summary>
        /// This method is used to serialize the chategory attribute based on the XML page
        /// </summary>
        /// <param name="objCategory">Pass the attribute value</param>
        /// <returns>Returns string value</returns>
        private string SerializeCatAttr(BO.Category objCategory)
        {
            StringBuilder objSB = new StringBuilder();
            objSB.AppendFormat("<CategoryAttr>");
            // The AttrName element carries the attribute's Id, not its name.
            objSB.AppendFormat("<AttrName>{0}</AttrName>", objCategory.CategoryAttribute.Id);
            objSB.AppendFormat("<ID>{0}</ID>", objCategory.ID);
            objSB.AppendFormat("<value>{0}</value>", System.Security.SecurityElement.Escape(objCategory.CategoryAttribute.StringValue));
            objSB.AppendFormat("<IsMultiline>{0}</IsMultiline>", objCategory.CategoryAttribute.IsMultiLine);
            objSB.AppendFormat("</CategoryAttr>");
            return objSB.ToString();
        }

        /// <summary>
        /// This method gets the list of products based on the selected source and destination category
        /// </summary>
        /// <param name="sourceCatId">Pass the source category id</param>
        /// <param name="selectedCatId">Pass the destination category id</param>
        /// <param name="objPage">Pass the page index</param>
        /// <param name="userId">Pass the user id</param>
        /// <param name="filter">Pass the filter param</param>
        /// <returns>Returns the resultant object</returns>
        public BO.CustomGrid GetCategoryProductsbySelectedCatIds(int sourceCatId, int selectedCatId, BO.PageingSorting objPage, int userId, string filter)
        {
            BO.CustomGrid objcat = new BO.CustomGrid();
            DataSet dsCat = objCategory.GetCategoryProductsbySelectedCatIds(sourceCatId, selectedCatId, objPage, userId, filter);
            if (Utility.ValidateDataSet(dsCat))
            {
                DataTable dtCat = dsCat.Tables[0];
                objcat = new BO.CustomGrid();
                int rowcount = dtCat.Rows.Count;
                objcat.Products = new BO.Product[rowcount];
                for (int rowIndex = 0; rowIndex < rowcount; rowIndex++)
                {
                    objcat.Products[rowIndex] = new BO.Product(new BO.CDataRow(dtCat.Rows[rowIndex]));
                }
                // The unpaged total comes from the first cell of the second table.
                objcat.TotalRecordCount = Utility.ToInt(dsCat.Tables[1].Rows[0][0]);
            }
            return objcat;
        }

        public string SaveCategoryProductsbyId(int catid, string selectedProductIds, int userId)
        {

            //Converting Collection to XML
            string objAddCatProduct = SerializeSelectedCategoryProducts(catid, selectedProductIds);
            //Database Calls
            DataSet dsCat = objCategory.SaveCategoryProductsbyId(objAddCatProduct, userId);
            //Return Success or Failer
            string strResult = "";
            if (Utility.ValidateDataSet(dsCat))
            {
                strResult = Utility.ToString(dsCat.Tables[0].Rows[0][0]);
            }

            return strResult;
        }
        private string SerializeSelectedCategoryProducts(int catid, string selectedProductIds)
        {
            StringBuilder objSB = new StringBuilder();
            // Split keeps empty entries. An empty or trailing-comma list still produces
            // CategoryProducts rows with an empty ProductIds value.
            string[] arrSelectedProductIds = selectedProductIds.Split(',');
            foreach (string strProductIds in arrSelectedProductIds)
            {
                objSB.AppendFormat("<CategoryProducts>");
                objSB.AppendFormat("<ProductIds>{0}</ProductIds>", strProductIds);
                objSB.AppendFormat("<ID>{0}</ID>", catid);
                objSB.AppendFormat("</CategoryProducts>");
            }
            return objSB.ToString();
        }

        /// <summary>
        /// Update Category's Attribute Active Status by CatId 
        /// </summary>
        /// <param name="CatId">CategoryId</param>
        /// <param name="AttrType">Attribute Type</param>
        /// <param name="IsActive">Category IsActive Status</param>
        /// <param name="UserID">UserId</param>
        /// <returns>retunr StatusId</returns>
        public BO.Category UpdateCategoryAttrActiveStatusbyID(int CatId, int AttrType, bool IsActive, int UserID)
        {
            // Only the data layer update runs, and no index refresh is queued. The method always
            // returns null.
            BO.Category objCategory = null;
            this.objCategory.UpdateCategoryAttrActiveStatusbyID(CatId, AttrType, IsActive, UserID);
            return objCategory;
        }

        /// <summary>
        /// This method is used to get the category attributes values by type
        /// </summary>
        /// <param name="Typeid">Pass the type as param</param>
        /// <returns>Returns the resultant object</returns>
        public ProductAttribute[] CatGrid_SelectAttributebyAttributeTypeID(int Typeid)
        {
            ProductAttribute[] arrCatgrid = null;
            DataSet dsCatgrid = objCategory.CatGrid_SelectAttributebyAttributeTypeID(Typeid);
            if (Utility.ValidateDataSet(dsCatgrid))
            {
                DataTable dtCatGrid = dsCatgrid.Tables[0];
                int totalrows = dtCatGrid.Rows.Count;
                arrCatgrid = new ProductAttribute[totalrows];
                for (int rowIndex = 0; rowIndex < totalrows; rowIndex++)
                {
                    arrCatgrid[rowIndex] = new BO.ProductAttribute(new BO.CDataRow(dtCatGrid.Rows[rowIndex]));
                }
            }
            return arrCatgrid;
        }


        /// <summary>
        /// Category Grid Get Find Replace Product Attribute Values
        /// </summary>
        /// <param name="productId">productId</param>
        /// <param name="attributeid">attributeId</param>
        /// <param name="findText">findText</param>
        /// <param name="replaceText">replaceText</param>
        /// <param name="selectedoptions">selectedoptions = 1-CaseInSensitive,2-CaseSensitive,3-Whole Category</param>  
        /// <param name="selectmatchcase">selectmatchcase</param>
        /// <param name="isFind">isFind</param>
        /// <param name="isReplace">isReplace</param>
        /// <param name="userId">userId</param>
        /// <returns>Returns the resultant object</returns>
        public CustomGrid CatGrid_GetFindReplaceProductAttributeValues(string productId, string attributeid, string findText, string replaceText, string selectedoptions, string selectmatchcase, int isFind, int isReplace, int userId)
        {
            CustomGrid custCatgrid = new CustomGrid();
            string[] arrAttributeid = attributeid.Split(',');
            string[] arrfindText = findText.Split(',');
            string[] arrreplaceText = replaceText.Split(',');
            string[] arrselectedoptions = selectedoptions.Split(',');
            string[] arrselectmatchcase = selectmatchcase.Split(',');
            string strTotalFindStringCount = "";
            int iCount = 0;
            // The comma lists are matched by position. The nth attribute ID uses the nth find
            // text, replace text, option and match-case value, so every list needs at least as
            // many entries as the attribute list. iCount advances for empty IDs too, which keeps
            // the lists aligned.
            foreach (string strAttributeid in arrAttributeid)
            {
                if (strAttributeid != "")
                {
                    DataSet dsgetProductName = objCategory.CatGrid_GetFindReplaceProductAttributeValues(productId, arrAttributeid[iCount], arrfindText[iCount], arrreplaceText[iCount], arrselectedoptions[iCount], arrselectmatchcase[iCount], isFind, isReplace, userId);
                    // Each processed attribute adds its first-cell count followed by a comma. For
                    // example, attributes "5,,7" that return counts 3 and 0 give "3,0,".
                    strTotalFindStringCount = strTotalFindStringCount + dsgetProductName.Tables[0].Rows[0][0] + ",";
                }
                iCount++;
            }

            custCatgrid = new CustomGrid
            {
                TotalFindStringCount = strTotalFindStringCount
            };
            return custCatgrid;

        }

        /// <summary>
        /// Save AttributestoCategoryProducts
        /// </summary>
        /// <param name="catId">catId</param>
        /// <param name="productIds">productIds</param>
        /// <param name="attributeId">attributeId</param>
        /// <param name="attributevalues">attributevalues</param>
        /// <param name="isMultiline">isMultiline</param>
        /// <param name="isOverWrite">isOverWrite true-Overwrite false-Append </param>
        /// <param name="typeOfOp">typeOfOp true-Add,false-Replace</param>
        /// <param name="userId">userId</param>
        /// <returns></returns>
        public string SaveAttributestoCategoryProducts(int catId, string[] productIds, string[] attributeId, string[] attributevalues, string[] isMultiline, bool isOverWrite, bool typeOfOp, int userId)
        {
            string objAddCatProductsAttr = SerializeSelectedCategoryProductsAttr(productIds, attributeId, attributevalues, isMultiline);
            DataSet dsCat = objCategory.SaveAttributestoCategoryProducts(objAddCatProductsAttr, isOverWrite, typeOfOp, userId);
            string strResult = "";
            if (Utility.ValidateDataSet(dsCat))
            {
                strResult = Utility.ToString(dsCat.Tables[0].Rows[0][0]);
            }

            return strResult;
        }

        private string SerializeSelectedCategoryProductsAttr(string[] productIds, string[] attributeId, string[] attributevalues, string[] isMultiline)
        {
            StringBuilder objSB = new StringBuilder();
            int j = 0;
            int i;
            foreach (string strProductIds in productIds)
            {
                i = 0;
                // Every product gets a row for every attribute. With 2 products and 3 attributes
                // this writes 6 ProductAttr rows. attributevalues and isMultiline are indexed by
                // the attribute position, so they must be at least as long as attributeId.
                foreach (string strAttributeId in attributeId)
                {
                    objSB.AppendFormat("<ProductAttr>");
                    objSB.AppendFormat("<ProductID>{0}</ProductID>", productIds[j]);
                    objSB.AppendFormat("<AttributeID>{0}</AttributeID>", attributeId[i]);
                    objSB.AppendFormat("<AttributeValue>{0}</AttributeValue>", System.Security.SecurityElement.Escape(attributevalues[i]));
                    objSB.AppendFormat("<IsMultiLine>{0}</IsMultiLine>", isMultiline[i]);
                    objSB.AppendFormat("</ProductAttr>");
                    i++;
                }
                j++;
            }
            return objSB.ToString();
        }

        /// <summary>
        /// This method is used to get the category details
        /// </summary>
        /// <returns>Returns the object</returns>
        public BO.Category[] GetAllCategory()
        {

            BO.Category[] arrCatgrid = null;
            DataSet dsCatgrid = objCategory.GetAllCategory();
            if (Utility.ValidateDataSet(dsCatgrid))
            {
                DataTable dtCatgrid = dsCatgrid.Tables[0];
                int totalrows = dtCatgrid.Rows.Count;
                arrCatgrid = new BO.Category[totalrows];
                for (int rowIndex = 0; rowIndex < totalrows; rowIndex++)
                {
                    arrCatgrid[rowIndex] = new BO.Category(new BO.CDataRow(dtCatgrid.Rows[rowIndex]));
                }

            }

            return arrCatgrid;

        }

        /// <summary>
        /// This method is used to get the category based on parent ID
        /// </summary>
        /// <param name="hierarchyId">pass the Hierarchy ID</param>
        /// <param name="userId">pass the user ID</param>
        /// <param name="filter">Pass the filter params</param>
        /// <returns>Returns the resultant object</returns>
        public BO.Category[] GetCategoryByHierarchyIDandParentId(int hierarchyId, int userId, string filter)
        {
            BO.Category[] arrCatgrid = null;
            DataSet dsCatgrid = objCategory.GetCategoryByHierarchyIDandParentId(hierarchyId, userId, filter);
            if (Utility.ValidateDataSet(dsCatgrid))
            {
                DataTable dtCatgrid = dsCatgrid.Tables[0];
                int totalrows = dtCatgrid.Rows.Count;
                arrCatgrid = new BO.Category[totalrows];
                for (int rowIndex = 0; rowIndex < totalrows; rowIndex++)
                {
                    arrCatgrid[rowIndex] = new BO.Category(new BO.CDataRow(dtCatgrid.Rows[rowIndex]));
                }

            }

            return arrCatgrid;
        }

        /// <summary>
        /// This method is used to get the category based on parent ID
        /// </summary>
        /// <param name="hierarchyId">pass the hierarchy ID</param>
        /// <param name="parentCategoryId">pass the parent ID</param>
        /// <param name="selectedCategoryId">pass the category ID</param>
        /// <returns>Returns the resultant object</returns>
        public BO.Category[] GetCategoryRelationShipByHierarchyIDAndCategoryID(int hierarchyId, int parentCategoryId, int selectedCategoryId)
        {
            BO.Category[] arrCatgrid = null;
            DataSet dsCatgrid = objCategory.GetCategoryRelationShipByHierarchyIDAndCategoryID(hierarchyId, parentCategoryId, selectedCategoryId);
            if (Utility.ValidateDataSet(dsCatgrid))
            {
                DataTable dtCatgrid = dsCatgrid.Tables[0];
                int totalrows = dtCatgrid.Rows.Count;
                arrCatgrid = new BO.Category[totalrows];
                for (int rowIndex = 0; rowIndex < totalrows; rowIndex++)
                {
                    arrCatgrid[rowIndex] = new BO.Category(new BO.CDataRow(dtCatgrid.Rows[rowIndex]));
                }

            }

            return arrCatgrid;

        }

        /// <summary>
        /// This method is used to get the category attribute group types 
        /// </summary>
        /// <param name="groupTypeID">Pass the group type id</param>
        /// <param name="categoryID">Pass the category ID</param>
        /// <returns>Returns the resultant object</returns>
        public CategoryAttributeGroupType[] GetCategoryAttributeGroupTypeAndGroups(int groupTypeID, int categoryID)
        {
            DataSet ds = objCategory.GetCategoryAttributeGroupTypeAndGroups(groupTypeID, categoryID);
            CategoryAttributeGroupType[] arrProductAttrGroupType = null;
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int totalRows = dt.Rows.Count;
                arrProductAttrGroupType = new CategoryAttributeGroupType[totalRows];
                for (int rowIndex = 0; rowIndex < totalRows; rowIndex++)
                {
                    arrProductAttrGroupType[rowIndex] = new CategoryAttributeGroupType(new CDataRow(dt.Rows[rowIndex]));
                }
                CategoryAttributeGroupType objCatGroupType = new CategoryAttributeGroupType();
                // A group type ID of 0 selects the first returned group type. Any other value
                // selects the group type with that ID. The attributes from the second table are
                // attached only to the group type selected here.
                if (groupTypeID == 0)
                {
                    objCatGroupType = arrProductAttrGroupType.FirstOrDefault();
                }
                else
                {
                    objCatGroupType = arrProductAttrGroupType.Where(s => s.GroupTypeID == groupTypeID).FirstOrDefault();
                }
                if (objCatGroupType != null && Utility.ValidateDataTable(ds.Tables[1]))
                {
                    totalRows = ds.Tables[1].Rows.Count;
                    CategoryAttributes[] arrProductAttr = new CategoryAttributes[totalRows];
                    for (int rowIndex = 0; rowIndex < totalRows; rowIndex++)
                    {
                        arrProductAttr[rowIndex] = new CategoryAttributes(new CDataRow(ds.Tables[1].Rows[rowIndex]));
                    }
                    if (arrProductAttr != null && arrProductAttr.Length > 0)
                    {
                        // All attributes go into a single group on the selected group type. The
                        // returned array holds that same object, so the change shows in the
                        // result.
                        objCatGroupType.CategoryAttributeGroups = new CategoryAttributeGroup[1];
                        objCatGroupType.CategoryAttributeGroups[0] = new CategoryAttributeGroup()
                        {
                            CategoryAttributes = arrProductAttr
                        };
                    }
                }
            }
            return arrProductAttrGroupType;
        }

        /// <summary>
        /// This method is used to get all the attributes not associated to the category
        /// </summary>
        /// <param name="typeId">pass the Type ID</param>
        /// <param name="_categoryId">pass the category id</param>
        /// <param name="_categoryAttrId">pass the attribute ID</param>
        /// <param name="objPageSort">pass the page sort param</param>
        /// <param name="userId">pass the user ID</param>
        /// <param name="filter">pass the filter</param>
        /// <returns>Returns the resultant object</returns>
        public BO.CustomGrid GetAttributesNotAssociatedToCategory(int typeId, int _categoryId, int _categoryAttrId, BO.PageingSorting objPageSort, int userId, string filter)
        {
            BO.CustomGrid CIG = null;

            DataSet ds = objCategory.GetAttributesNotAssociatedToCategory(typeId, _categoryId, _categoryAttrId, objPageSort, userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int totalrows = dt.Rows.Count;
                CIG = new BO.CustomGrid();
                CIG.CategoryAttributes = new BO.CategoryAttributes[totalrows];
                // The total is read before the rows are mapped. It comes from the first cell of
                // the second table.
                CIG.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
                for (int rowIndex = 0; rowIndex < totalrows; rowIndex++)
                {
                    CIG.CategoryAttributes[rowIndex] = new BO.CategoryAttributes(new BO.CDataRow(dt.Rows[rowIndex]));
                }

            }
            return CIG;

        }


        /// <summary>
        /// This method is used to get the category information 
        /// </summary>
        /// <param name="catId">pass the category ID</param>
        /// <param name="userId">pass the user ID</param>
        /// <param name="filter">pass the filter</param>
        /// <returns>Returns the resultant object</returns>
        public BO.Category GetCategoryInformationbyCategoryId(int catId, int userId, string filter)
        {
            DataSet ds = this.objCategory.GetCategoryInformationbyCategoryId(catId, userId, filter);
            BO.Category objCategory = null;
            // The result set is expected in this order: the category, its parent categories, then
            // its hierarchies. There is no scope table here, unlike GetCategoryInformationbyId.
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dt = ds.Tables[0];
                int totalrows = dt.Rows.Count;
                BO.CDataRow dr = null;
                dr = new BO.CDataRow(dt.Rows[0]);
                objCategory = new BO.Category(dr);
            }

            if (Utility.ValidateDataTable(ds.Tables[1]))
            {
                DataTable dt = ds.Tables[1];
                int totalrows = dt.Rows.Count;
                objCategory.categories = new BO.Category[totalrows];
                for (int rowIndex = 0; rowIndex < totalrows; rowIndex++)
                {
                    objCategory.categories[rowIndex] = new BO.Category(new BO.CDataRow(dt.Rows[rowIndex]));
                }
            }
            if (Utility.ValidateDataTable(ds.Tables[2]))
            {
                DataTable dt = ds.Tables[2];
                int totalrows = dt.Rows.Count;
                objCategory.hierarchies = new BO.Hierarchy[totalrows];
                for (int rowIndex = 0; rowIndex < totalrows; rowIndex++)
                {
                    objCategory.hierarchies[rowIndex] = new BO.Hierarchy(new BO.CDataRow(dt.Rows[rowIndex]));
                }

            }
            return objCategory;
        }

        /// <summary>
        /// This method is used to get the attribute group type
        /// </summary>
        /// <param name="UserId">pass the user Id</param>
        /// <param name="filter">pass the filter</param>
        /// <returns>Returns the resultant object</returns>
        public BO.AttributeGroupType[] GetAllAdminCategoryGroupType(int UserId, string filter)
        {

            BO.AttributeGroupType[] arrCatGrp = null;
            DataSet dsCatGrp = objCategory.GetAllAdminCategoryGroupType(UserId, filter);
            if (Utility.ValidateDataSet(dsCatGrp))
            {
                DataTable dtCatGrp = dsCatGrp.Tables[0];
                int totalrows = dtCatGrp.Rows.Count;
                arrCatGrp = new BO.AttributeGroupType[totalrows];
                for (int rowIndex = 0; rowIndex < totalrows; rowIndex++)
                {
                    arrCatGrp[rowIndex] = new BO.AttributeGroupType(new BO.CDataRow(dtCatGrp.Rows[rowIndex]));
                }
            }

            return arrCatGrp;

        }

        /// <summary>
        /// This method is used to save the search attribute to category
        /// </summary>
        /// <param name="_attrbuteIds">pass the attribute IDs</param>
        /// <param name="_categoryId">pass the category id</param>
        /// <param name="_userId">pass the user ID</param>
        /// <param name="_groupTypeId">pass the group type ID</param>
        /// <returns>Returns the resultant id</returns>

        public BO.Category SaveSearchAttrToCategoryAttribute(string _attrbuteIds, int _categoryId, int _userId, int _groupTypeId)
        {
            BO.Category objcat = null;
            string objCatXML = SerializeSearchCategoryAttribute(_attrbuteIds);
            DataSet dsCat = objCategory.SaveSearchAttrToCategoryAttribute(objCatXML, _categoryId, _userId, _groupTypeId);

            if (Utility.ValidateDataSet(dsCat))
            {
                objcat = new BO.Category(new BO.CDataRow(dsCat.Tables[0].Rows[0]));
            }
            return objcat;

        }


        /// <summary>
        /// This method is used to serialize the search category attribute
        /// </summary>
        /// <param name="_attrbuteIds">pass the attribute IDs</param>
        /// <returns>Returns the resultant object</returns>
        private string SerializeSearchCategoryAttribute(string _attrbuteIds)
        {
            StringBuilder objSB = new StringBuilder();
            // As with product IDs, an empty or trailing-comma list yields CategoryAttr rows with
            // an empty AttributeID.
            string[] arrSelectedAttrIds = _attrbuteIds.Split(',');
            foreach (string strAttributeIds in arrSelectedAttrIds)
            {
                objSB.AppendFormat("<CategoryAttr>");
                objSB.AppendFormat("<AttributeID>{0}</AttributeID>", strAttributeIds);
                objSB.AppendFormat("</CategoryAttr>");
            }

            return objSB.ToString();
        }


        /// <summary>
        /// This method is used to get the category data type
        /// </summary>
        /// <returns>Returns the resultant object</returns>
        public BO.AttributeType[] GetCategoryDataType()
        {
            BO.AttributeType[] arrCatData = null;
            DataSet dsCatData = objCategory.GetCategoryDataType();
            if (Utility.ValidateDataSet(dsCatData))
            {
                DataTable dtCatData = dsCatData.Tables[0];
                int totalrows = dtCatData.Rows.Count;
                arrCatData = new BO.AttributeType[totalrows];
                for (int rowIndex = 0; rowIndex < totalrows; rowIndex++)
                {
                    arrCatData[rowIndex] = new BO.AttributeType(new BO.CDataRow(dtCatData.Rows[rowIndex]));
                }
            }

            return arrCatData;

        }


        /// <summary>
        /// Method to perform the de-link of Attribute from Category Product.
        /// </summary>
        /// <param name="_categoryId">Specifies the ID of Category</param> 
        /// <param name="_attributeId">Specifies the ID of Attribute</param>
        /// <param name="_userId">Specified the logged in user.</param>
        /// <returns>Returns the resultant object</returns>
        public string DeleteCategoryAttributebyID(int _categoryId, int _attributeId, int _userId)
        {
            // The data layer's string result is passed through unchanged.
            string strPath = objCategory.DeleteCategoryAttributebyID(_categoryId, _attributeId, _userId);
            return strPath;
        }


        /// <summary>
        /// This method is used to save the category details
        /// </summary>
        /// <param name="categoryInfo">pass the category object</param>
        /// <param name="relatedCategory">pass the category </param>
        /// <param name="categoryAttributes">pass the category attribute</param>
        /// <param name="objmeta">pass the metadata object</param>
        /// <param name="userId">pass the user ID</param>
        /// <param name="hierarchyID">pass the hierarchy ID</param>
        /// <returns>Returns the resultant object</returns>
        public BO.Category SaveCategoryDetails(BO.Category categoryInfo, BO.Category[] relatedCategory, CategoryAttributes[] categoryAttributes, BO.SiteSettings.SiteSetting[] objmeta, int userId, int hierarchyID)
        {
            BO.Category objCategory = null;
            string objCategoryXML = SerializeCategoryInfoObject(categoryInfo);
            string objRelationCategoryXML = SerializeRelationCategoryInfoObject(relatedCategory, categoryInfo);
            string objCategoryAttributeXML = SerializeCategoryAttribute(categoryAttributes);
            string metaDataInfo = SerializeMetaDataInfoToXml(objmeta);

            DataSet dsCategory = this.objCategory.SaveCategoryDetails(objCategoryXML, objRelationCategoryXML, metaDataInfo, userId, hierarchyID);

            if (Utility.ValidateDataSet(dsCategory))
            {
                objCategory = new BO.Category
                {
                    ID = Utility.ToInt(dsCategory.Tables[0].Rows[0][0]),
                    ResultID = Utility.ToInt(dsCategory.Tables[0].Rows[0][1])
                };
            }

            // The attribute save runs only when the returned ID matches the ID passed in. A call
            // that returned a different ID, or no row at all, skips the second save.
            if (objCategory != null && objCategory.ID == categoryInfo.ID)
            {
                string catalogAttributeXML = SerializeCategoryAttribute(categoryAttributes);
                DataSet dsCatalog = this.objCategory.SaveUpdateCategoryAttribute(catalogAttributeXML, objCategory.ID, userId);
                if (Utility.ValidateDataSet(dsCatalog))
                {

                    objCategory = new BO.Category
                    {
                        ID = Utility.ToInt(dsCatalog.Tables[0].Rows[0][0]),
                        ResultID = Utility.ToInt(dsCategory.Tables[0].Rows[0][1])
                    };
                }
            }
            // The refresh uses the incoming ID. For a new category this may differ from the ID
            // assigned by the save.
            Task solrTask = Task.Factory.StartNew(() =>
            {
                objSolr.UpdateSolrWithCatId(categoryInfo.ID);
            });
            return objCategory;
        }

        /// <summary>
        /// This method is used to serialize the category attribute values
        /// </summary>
        /// <param name="CategoryAttributes">Pass the attribute value</param>
        /// <returns>Returns string value</returns>
        private string SerializeCategoryAttribute(CategoryAttributes[] CategoryAttributes)
        {
            StringBuilder objSB = new StringBuilder();
            foreach (CategoryAttributes objCategory in CategoryAttributes)
            {
                objSB.AppendFormat("<CategoryAttribute>");
                objSB.AppendFormat("<AttributeId>{0}</AttributeId>", objCategory.Id);
                // Text attributes are written from StringValue, HTML-encoded. Every other data
                // type writes NumericValues unencoded. DataType must be non-null for the ToLower
                // call.
                if (objCategory.DataType.ToLower() == "text")
                {
                    objSB.AppendFormat("<Value>{0}</Value>", Utility.WebHtmlEncode(objCategory.StringValue));
                }
                else
                {
                    objSB.AppendFormat("<Value>{0}</Value>", objCategory.NumericValues);
                }
                objSB.AppendFormat("<IsmultiLine>{0}</IsmultiLine>", objCategory.IsMultiLine);
                objSB.AppendFormat("</CategoryAttribute>");
            }
            return objSB.ToString();
        }

        /// <summary>
        /// This method is used to serialize the relation category information
        /// </summary>
        /// <param name="RelatedCategory">Pass category</param>
        /// <param name="categoryInfo">Pass category info</param>
        /// <returns>Returns string value</returns>
        private string SerializeRelationCategoryInfoObject(BO.Category[] RelatedCategory, BO.Category categoryInfo)
        {
            StringBuilder strObject = new StringBuilder();
            // Hierarchy elements are written in both branches, so the XML always carries the
            // hierarchies even when there are no related categories. Both branches need a non-null
            // hierarchies array.
            if (RelatedCategory.Count() > 0)
            {
                strObject.AppendFormat("<Categories>");
                for (int length = 0; length < RelatedCategory.Length; length++)
                {
                    // The level written is one deeper than the related category's level. For
                    // example, a related category at level 2 is written as level 3.
                    strObject.AppendFormat("<Category><ID>{0}</ID><level>" + (RelatedCategory[length].CategoryLevel + 1) + "</level></Category>", RelatedCategory[length].ID);
                }
                //Hierarchy Group 
                for (int hierarchyCount = 0; hierarchyCount < categoryInfo.hierarchies.Length; hierarchyCount++)
                {
                    strObject.AppendFormat("<Hierarchy><ID>{0}</ID></Hierarchy>", categoryInfo.hierarchies[hierarchyCount].ID);
                }
                strObject.AppendFormat("</Categories>");
            }
            else
            {
                strObject.AppendFormat("<Categories>");
                //Hierarchy Group 
                for (int hierarchyCount = 0; hierarchyCount < categoryInfo.hierarchies.Length; hierarchyCount++)
                {
                    strObject.AppendFormat("<Hierarchy><ID>{0}</ID></Hierarchy>", categoryInfo.hierarchies[hierarchyCount].ID);
                }
                strObject.AppendFormat("</Categories>");
            }
            return strObject.ToString();
        }

        /// <summary>
        /// This method is used to serialize the category object information
        /// </summary>
        /// <param name="objCategory">Pass the category object</param>
        /// <returns>Returns string value</returns>
        private string SerializeCategoryInfoObject(BO.Category objCategory)
        {
            //Build Category Information Object
            StringBuilder objSB = new StringBuilder();
            objSB.AppendFormat("<Category>");
            objSB.AppendFormat("<ID>{0}</ID>", objCategory.ID);
            objSB.AppendFormat("<Name>{0}</Name>", System.Security.SecurityElement.Escape(objCategory.Name));
            objSB.AppendFormat("<Image>{0}</Image>", System.Security.SecurityElement.Escape(objCategory.ImagePath));
            objSB.AppendFormat("<MetaName>{0}</MetaName>", System.Security.SecurityElement.Escape(objCategory.MetaName));
            objSB.AppendFormat("<MetaKeywords>{0}</MetaKeywords>", System.Security.SecurityElement.Escape(objCategory.MetaKeywords));
            objSB.AppendFormat("<MetaDescription>{0}</MetaDescription>", System.Security.SecurityElement.Escape(objCategory.MetaDescription));
            objSB.AppendFormat("<PageTitle>{0}</PageTitle>", System.Security.SecurityElement.Escape(objCategory.PageTitle));
            objSB.AppendFormat("<IsActive>{0}</IsActive>", objCategory.IsActive);
            objSB.AppendFormat("<RootCategory>{0}</RootCategory>", objCategory.RootCategory);
            //Scope Group 
            for (int scopingCount = 0; scopingCount < objCategory.ScopeModule.Length; scopingCount++)
            {
                objSB.AppendFormat("<Scope><ID>{0}</ID></Scope>", objCategory.ScopeModule[scopingCount].ID);
            }
            objSB.AppendFormat("<IsWorkFlow>{0}</IsWorkFlow>", objCategory.IsWorkFlow);
            // The assignment and status fields are written only when IsWorkFlow is 1. In that case
            // Status must be set.
            if (objCategory.IsWorkFlow == 1)
            {
                objSB.AppendFormat("<AssignedOn>{0}</AssignedOn>", objCategory.AssignedOn);
                objSB.AppendFormat("<AssignedTo>{0}</AssignedTo>", objCategory.AssignedTo);
                objSB.AppendFormat("<Status>{0}</Status>", objCategory.Status.ID);
            }
            objSB.AppendFormat("<IsRelated>{0}</IsRelated>", objCategory.IsRelated);
            objSB.AppendFormat("</Category>");

            return objSB.ToString();
        }

        /// <summary>
        /// This method is used to serialize the metadata information
        /// </summary>
        /// <param name="objSite">Pass the site settings</param>
        /// <returns>Returns string value</returns>
        private string SerializeMetaDataInfoToXml(BO.SiteSettings.SiteSetting[] objSite)
        {
            StringBuilder objSB = new StringBuilder();
            // A null settings array gives an empty string, so saving without metadata is allowed.
            if (objSite != null)
            {
                for (int rowIndex = 0; rowIndex < objSite.Length; rowIndex++)
                {
                    objSB.AppendFormat("<MetaData>");
                    objSB.AppendFormat("<ID>{0}</ID>", objSite[rowIndex].ID);
                    objSB.AppendFormat("<Name>{0}</Name>", objSite[rowIndex].Name);
                    objSB.AppendFormat("<Value>{0}</Value>", Utility.WebHtmlEncode(objSite[rowIndex].Value));
                    objSB.AppendFormat("</MetaData>");
                }
            }
            return objSB.ToString();
        }

        /// <summary>
        /// This method is used to get the relation ship by category ID
        /// </summary>
        /// <param name="categoryId">pass the category id</param>
        /// <param name="hierarchyId">pass the hierarchy ID</param>
        /// <param name="UserID">pass the User ID</param>
        /// <param name="Filter">pass the filter</param>
        /// <returns>Returns the resultant object</returns>
        public BO.Category[] GetRelationShipByCategoryID(int categoryId, int hierarchyId, int UserID, string Filter)
        {
            BO.Category[] arrCategory = null;
            DataSet dsCategory = objCategory.GetRelationShipByCategoryID(categoryId, hierarchyId, UserID, Filter);
            if (Utility.ValidateDataSet(dsCategory))
            {
                DataTable dtCategory = dsCategory.Tables[0];
                int totalRows = dtCategory.Rows.Count;
                arrCategory = new BO.Category[totalRows];
                for (int rowIndex = 0; rowIndex < totalRows; rowIndex++)
                {
                    arrCategory[rowIndex] = new BO.Category(new BO.CDataRow(dtCategory.Rows[rowIndex]));
                }
            }
            return arrCategory;
        }

        /// <summary>
        /// This method is used to delete the category product based on category id
        /// </summary>
        /// <param name="productid">pass the product id</param>
        /// <param name="categoryId">pass the category id</param>
        /// <param name="UserID">pass the user id</param>
        /// <returns>Returns the resultant object</returns>
        public string DeleteCategoryProductbyID(int productid, int categoryId, int UserID)
        {
            return objCategory.DeleteCategoryProductbyID(productid, categoryId, UserID);
        }

        /// <summary>
        /// This method is used to get the category details by parent ID
        /// </summary>
        /// <param name="ParentId">pass the parent ID</param>
        /// <param name="UserID">pass the user ID</param>
        /// <param name="Filter">pass the filter</param>
        /// <param name="HierarchyId">pass the hierarchy ID</param>
        /// <param name="SelectedCatId">pass the selected category id</param>
        /// <returns>Returns the resultant object</returns>
        public BO.Category[] GetCategoryByParentIdWithoutChild(int ParentId, int UserID, string Filter, int HierarchyId, int SelectedCatId)
        {
            BO.Category[] arrCategory = null;
            DataSet ds = objCategory.GetCategoryByParentIdWithoutChild(ParentId, UserID, Filter, HierarchyId, SelectedCatId);
            //Map the object to business object from dataset
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dtCategory = ds.Tables[0];
                int totalRows = dtCategory.Rows.Count;
                arrCategory = new BO.Category[totalRows];
                for (int rowIndex = 0; rowIndex < totalRows; rowIndex++)
                {
                    arrCategory[rowIndex] = new BO.Category(new BO.CDataRow(dtCategory.Rows[rowIndex]));
                }
            }
            return arrCategory;
        }




    }//Class

}
