/*
 * Connects the product screens to DAL.Product in two directions: reads turn the returned DataSet
 * into business objects, arrays or paged CustomGrid objects, and saves turn business objects into
 * XML fragments that are passed as strings. Almost every public method makes one objManager call
 * and hands the DataSet to a static helper: ReadRows for plain lists, TotalCount for the grid
 * count, ProductResult for a bare result id, and GroupProductRows for search results that come
 * back as one row per product and attribute. The XML builders escape free text with
 * SecurityElement.Escape and write booleans as 1 or 0. Apart from objManager the class keeps no
 * state, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RenreBex.BO;
using RenreBex.Common;

namespace RenreBex.BLL
{
    /// <summary>
    /// Business-layer wrapper over DAL.Product. Each method turns the returned DataSet into
    /// business objects, or builds the XML the data layer sends with a save. Readers return null
    /// when the DataSet fails Utility.ValidateDataSet. Paged grids read the page from table 0 and
    /// the total count from the first cell of table 1.
    /// </summary>
    public class Product : IDisposable
    {
        /// <summary>
        /// One data-layer object per instance, created when the instance is built and used by every
        /// public method; the static helpers never touch it and work only on the DataSet they are
        /// given.
        /// </summary>
        private DAL.Product objManager = new DAL.Product();

        public Product()
        {
        }

        #region Product

        /// <summary>
        /// Saves the product edited in the grid: its ID and its attribute values, as XML.
        /// </summary>
        public int UpdateProduct(BO.Product objProduct)
        {
            // Builds a single Product element: the ID is always written, followed by one
            // ProductAttribute element per attribute. SecurityElement.Escape returns null for null
            // input and AppendFormat writes nothing for a null argument, so a missing value
            // becomes an empty element such as <StringValue></StringValue>.
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendFormat("<Product>");
            strBuilder.AppendFormat("<ID>{0}</ID>", objProduct.ID);
            // With no attribute list only the ID goes out, e.g. ID 5 gives
            // "<Product><ID>5</ID></Product>".
            if (objProduct.ProductAttributes != null)
            {
                foreach (BO.ProductAttribute objAttr in objProduct.ProductAttributes)
                {
                    strBuilder.AppendFormat("<ProductAttribute>");
                    strBuilder.AppendFormat("<AttributeID>{0}</AttributeID>", objAttr.Id);
                    strBuilder.AppendFormat("<StringValue>{0}</StringValue>", System.Security.SecurityElement.Escape(objAttr.StringValue));
                    // NumericValues goes through Escape like any other text, so it is written
                    // exactly as it is stored here and is not reformatted as a number.
                    strBuilder.AppendFormat("<NumericValue>{0}</NumericValue>", System.Security.SecurityElement.Escape(objAttr.NumericValues));
                    strBuilder.AppendFormat("</ProductAttribute>");
                }
            }
            strBuilder.AppendFormat("</Product>");
            // The int from the data layer is returned as it is; no check is made on it here.
            return objManager.UpdateProduct(strBuilder.ToString());
        }

        /// <summary>
        /// Returns a product carrying only the result id of the delete.
        /// </summary>
        public BO.Product DeleteProduct(int productID, int userId)
        {
            // ProductResult gives null when the DataSet fails validation, so callers must test for
            // null before they read ResultID.
            return ProductResult(objManager.DeleteProduct(productID, userId));
        }

        public BO.Product[] GetAllProduct()
        {
            // ReadRows reads table 0, so an empty result comes back as null rather than as an
            // empty array.
            return ReadRows(objManager.GetAllProduct(), 0, cdr => new BO.Product(cdr));
        }

        public BO.Product[] GetProductForAutoComplete(string product, int groupID, int companyID)
        {
            // The search text and ids go through untouched; no trimming or escaping is done in
            // this layer.
            return ReadRows(objManager.GetProductForAutoComplete(product, groupID, companyID), 0, cdr => new BO.Product(cdr));
        }

        #endregion

        #region Restricted products and categories

        public BO.Groups[] GetAllGroups()
        {
            return ReadRows(objManager.GetAllGroups(), 0, cdr => new BO.Groups(cdr));
        }

        /// <summary>
        /// Table 0 holds the restricted products, table 1 the restricted categories.
        /// </summary>
        public RestrictedCategoriesAndProducts GetRestrictedCategoriesAndProducts(int groupID, int companyID)
        {
            RestrictedCategoriesAndProducts objResult = null;
            // Only null and the table count are checked here, not Utility.ValidateDataSet, so a
            // table 0 with no rows still yields an object whose Products is an empty array instead
            // of a null result.
            DataSet objDataSet = objManager.GetRestrictedCategoriesAndProducts(groupID, companyID);
            if (objDataSet != null && objDataSet.Tables.Count > 0)
            {
                objResult = new RestrictedCategoriesAndProducts();
                objResult.Products = objDataSet.Tables[0].AsEnumerable().Select(r => new BO.Product(new CDataRow(r))).ToArray();
                // When only one table comes back, Categories is left unset.
                if (objDataSet.Tables.Count > 1)
                {
                    objResult.Categories = objDataSet.Tables[1].AsEnumerable().Select(r => new BO.Category(new CDataRow(r))).ToArray();
                }
            }
            return objResult;
        }

        /// <summary>
        /// The ids go to the data layer in the order company, group, product, category.
        /// </summary>
        public BO.Product DeleteRestrictedProductsAndCategories(int companyID, int groupID, int productID, int categoryID)
        {
            return ProductResult(objManager.DeleteRestrictedProductsAndCategories(companyID, groupID, productID, categoryID));
        }

        public BO.Product[] GetProductSearchForRestricted(string typename, string typeValue, string searchText, int _userId, int customerid, int custGrpId, int companyId, string filter)
        {
            // The search rows are merged by GroupProductRows, so the array can hold fewer products
            // than the procedure returned rows.
            return GroupProductRows(objManager.GetProductSearchForRestricted(typename, typeValue, searchText, _userId, customerid, custGrpId, companyId, filter));
        }

        #endregion

        #region Shipping rates and reviews

        public CustomGrid GetProductShippingRateByProductID(int productID, int userId, string filter, PageingSorting objPageSort)
        {
            CustomGrid objGrid = null;
            DataSet objDataSet = objManager.GetProductShippingRateByProductID(productID, userId, filter, objPageSort);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objGrid = new CustomGrid();
                // The page rows are built straight from table 0, one ShippingRate per row, in the
                // order the procedure returned them.
                objGrid.ShippingRate = objDataSet.Tables[0].AsEnumerable().Select(r => new ShippingRate(new CDataRow(r))).ToArray();
                // TotalCount falls back to 0 when table 1 is absent, so the grid is still returned
                // with its rows and a count of 0.
                objGrid.TotalRecordCount = TotalCount(objDataSet);
            }
            return objGrid;
        }

        public BO.State[] GetStatesByProductIDAndCountryID(int productID, int countryID)
        {
            return ReadRows(objManager.GetStatesByProductIDAndCountryID(productID, countryID), 0, cdr => new BO.State(cdr));
        }

        /// <summary>
        /// The states of the rate go to the data layer as XML, one State element per state.
        /// </summary>
        public BO.Product SaveProductShippingRate(BO.Product objRate)
        {
            // No root element is written: states 3 and 8 give
            // "<State><ID>3</ID></State><State><ID>8</ID></State>", and a rate with no states
            // gives an empty string.
            StringBuilder strBuilder = new StringBuilder();
            if (objRate.ShippingRate != null && objRate.ShippingRate.States != null)
            {
                foreach (BO.State objState in objRate.ShippingRate.States)
                {
                    strBuilder.AppendFormat("<State>");
                    strBuilder.AppendFormat("<ID>{0}</ID>", objState.ID);
                    strBuilder.AppendFormat("</State>");
                }
            }
            // The rate object and the states XML both go to the data layer; the result carries
            // only the id taken from cell [0][0].
            return ProductResult(objManager.SaveProductShippingRate(objRate, strBuilder.ToString()));
        }

        public BO.Product DeleteProductShippingRate(int productID, int rateID)
        {
            return ProductResult(objManager.DeleteProductShippingRate(productID, rateID));
        }

        public BO.Product SetProductReviewStatus(int reviewID, bool value)
        {
            return ProductResult(objManager.SetProductReviewStatus(reviewID, value));
        }

        #endregion

        #region Product class

        public CustomGrid GetAllProductClass(PageingSorting objPageSort, int userId, string filter)
        {
            CustomGrid objGrid = null;
            DataSet objDataSet = objManager.GetAllProductClass(objPageSort, userId, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objGrid = new CustomGrid();
                // Rows become ProductClass objects in the order of table 0.
                objGrid.ProductClasss = objDataSet.Tables[0].AsEnumerable().Select(r => new ProductClass(new CDataRow(r))).ToArray();
                objGrid.TotalRecordCount = TotalCount(objDataSet);
            }
            return objGrid;
        }

        /// <summary>
        /// Table 0 holds the class, table 1 (when present) its products.
        /// </summary>
        public ProductClass GetProductClassByID(int productclassid, int userId)
        {
            ProductClass objClass = null;
            DataSet objDataSet = objManager.GetProductClassByID(productclassid, userId);
            if (Utility.ValidateDataSet(objDataSet))
            {
                // Only the first row of table 0 is read for the class; any further rows there are
                // ignored.
                objClass = new ProductClass(new CDataRow(objDataSet.Tables[0].Rows[0]));
                // Products stays null when table 1 is absent or has no rows, which ReadRows
                // handles, so callers must allow a null list.
                objClass.Products = ReadRows(objDataSet, 1, cdr => new BO.Product(cdr));
            }
            return objClass;
        }

        public string UpdateProductClassIsActiveStatusByID(int productclassid, bool IsActive, int userid)
        {
            return objManager.UpdateProductClassIsActiveStatusByID(productclassid, IsActive, userid);
        }

        public ProductClass SaveAndUpdateProductClass(ProductClass objproclass, int userId)
        {
            // For example ID 0, name "A&B" and active gives
            // "<ProductClass><ID>0</ID><Name>A&amp;B</Name><Description></Description><IsActive>1</IsActive></ProductClass>"
            // when the description is null.
            string objxml = SerializeGroupDetails("ProductClass", objproclass.ID, objproclass.Name, objproclass.Description, objproclass.IsActive);
            // The products go as a second string of Product/ID elements, which is empty when
            // Products is null.
            DataSet objDataSet = objManager.SaveAndUpdateProductClass(objxml, SerializeProductIds(objproclass.Products), userId);
            // The returned class carries only the ID read from the first cell of table 0; every
            // other field keeps its default.
            return Utility.ValidateDataSet(objDataSet) ? new ProductClass() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        public ProductClass DeleteProductClass(int productClassID, int userId)
        {
            DataSet objDataSet = objManager.DeleteProductClass(productClassID, userId);
            return Utility.ValidateDataSet(objDataSet) ? new ProductClass() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        public CustomGrid GetAllAssociatedProductClassAndProduct(int productClassID, PageingSorting objPageSort, int userId, string filter)
        {
            // ProductGrid reads the page of products from table 0 and the count from table 1.
            return ProductGrid(objManager.GetAllAssociatedProductClassAndProduct(productClassID, objPageSort, userId, filter));
        }

        public ProductClass DeleteAssociatedProductClassAndProduct(int ProductClassID, int ProductID)
        {
            DataSet objDataSet = objManager.DeleteAssociatedProductClassAndProduct(ProductClassID, ProductID);
            return Utility.ValidateDataSet(objDataSet) ? new ProductClass() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        public BO.Product[] GetProductSearchBySettingsforClass(string typename, string typeValue, string searchText, int productClassID, int _userId, string filter)
        {
            return GroupProductRows(objManager.GetProductSearchBySettingsforClass(typename, typeValue, searchText, productClassID, _userId, filter));
        }

        public ProductClass AddProductsToProductClass(ProductClass objpro, int ProductClassID, int userId)
        {
            // Only Products is read from objpro; the target class comes from ProductClassID, not
            // from objpro.ID.
            DataSet objDataSet = objManager.AddProductsToProductClass(SerializeProductIds(objpro.Products), ProductClassID, userId);
            return Utility.ValidateDataSet(objDataSet) ? new ProductClass() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        #endregion

        #region Discount group

        public CustomGrid GetAllProductDiscountGroup(PageingSorting objPageSort, int userId, string filter)
        {
            CustomGrid objGrid = null;
            DataSet objDataSet = objManager.GetAllProductDiscountGroup(objPageSort, userId, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objGrid = new CustomGrid();
                objGrid.DiscountGroups = objDataSet.Tables[0].AsEnumerable().Select(r => new DiscountGroup(new CDataRow(r))).ToArray();
                objGrid.TotalRecordCount = TotalCount(objDataSet);
            }
            return objGrid;
        }

        /// <summary>
        /// Table 0 holds the discount group, table 1 (when present) its products.
        /// </summary>
        public DiscountGroup GetProductDiscountGroupByID(int discountgroupid, int userId)
        {
            DiscountGroup objGroup = null;
            DataSet objDataSet = objManager.GetProductDiscountGroupByID(discountgroupid, userId);
            if (Utility.ValidateDataSet(objDataSet))
            {
                // As with the product class, only the first row of table 0 describes the group and
                // table 1 supplies its products.
                objGroup = new DiscountGroup(new CDataRow(objDataSet.Tables[0].Rows[0]));
                objGroup.Products = ReadRows(objDataSet, 1, cdr => new BO.Product(cdr));
            }
            return objGroup;
        }

        public string UpdateProductDiscountGroupIsActiveStatusByID(int discountgroupid, bool IsActive, int userid)
        {
            return objManager.UpdateProductDiscountGroupIsActiveStatusByID(discountgroupid, IsActive, userid);
        }

        public DiscountGroup SaveAndUpdateProductDiscountGroup(DiscountGroup objDisGroup, int userId)
        {
            // Same element form as the product class, under the element name DiscountGroup.
            string objxml = SerializeGroupDetails("DiscountGroup", objDisGroup.ID, objDisGroup.Name, objDisGroup.Description, objDisGroup.IsActive);
            DataSet objDataSet = objManager.SaveAndUpdateProductDiscountGroup(objxml, SerializeProductIds(objDisGroup.Products), userId);
            return Utility.ValidateDataSet(objDataSet) ? new DiscountGroup() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        public DiscountGroup DeleteProductDiscountGorup(int discountgroupid, int userId)
        {
            DataSet objDataSet = objManager.DeleteProductDiscountGorup(discountgroupid, userId);
            return Utility.ValidateDataSet(objDataSet) ? new DiscountGroup() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        public CustomGrid GetAllAssociatedDiscountGroupAndProduct(int discountgroupid, PageingSorting objPageSort, int userId, string filter)
        {
            return ProductGrid(objManager.GetAllAssociatedDiscountGroupAndProduct(discountgroupid, objPageSort, userId, filter));
        }

        public DiscountGroup DeleteAssociatedDiscountGroupAndProduct(int discountgroupid, int ProductID)
        {
            DataSet objDataSet = objManager.DeleteAssociatedDiscountGroupAndProduct(discountgroupid, ProductID);
            return Utility.ValidateDataSet(objDataSet) ? new DiscountGroup() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        public BO.Product[] GetProductSearchBySettingsforDiscountGroup(string typename, string typeValue, string searchText, int discountgroupid, int _userId, string filter)
        {
            return GroupProductRows(objManager.GetProductSearchBySettingsforDiscountGroup(typename, typeValue, searchText, discountgroupid, _userId, filter));
        }

        public DiscountGroup AddProductsToDiscountGroup(DiscountGroup objpro, int DiscountGroupID, int userId)
        {
            // Only the Products of objpro are used; the group id comes from the DiscountGroupID
            // argument.
            DataSet objDataSet = objManager.AddProductsToDiscountGroup(SerializeProductIds(objpro.Products), DiscountGroupID, userId);
            return Utility.ValidateDataSet(objDataSet) ? new DiscountGroup() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        #endregion

        #region Related products and product groups

        public BO.ProductType[] GetAllRelatedProductType()
        {
            return ReadRows(objManager.GetAllRelatedProductType(), 0, cdr => new BO.ProductType(cdr));
        }

        public BO.ProductType SaveAndUpdateRelatedProductType(int id, string name, int userid)
        {
            DataSet objDataSet = objManager.SaveAndUpdateRelatedProductType(id, name, userid);
            // The id and name go to the data layer as plain arguments, with no XML built, and only
            // the id from cell [0][0] comes back.
            return Utility.ValidateDataSet(objDataSet) ? new BO.ProductType() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        public CustomGrid GetRelatedProductByRelatedProductTypeID(int relatedProductTypeID, int productID, PageingSorting objPageSort, int userId, string filter)
        {
            return ProductGrid(objManager.GetRelatedProductByRelatedProductTypeID(relatedProductTypeID, productID, objPageSort, userId, filter));
        }

        public BO.Product SaveAndUpdateRelatedProduct(int relatedProductTypeID, int productID, BO.Product[] objPro, int userId)
        {
            // A null objPro serializes to an empty string rather than failing.
            return ProductResult(objManager.SaveAndUpdateRelatedProduct(relatedProductTypeID, productID, SerializeProductIds(objPro), userId));
        }

        public string UpdateRelatedProductIsActiveStatusByID(int relatedProductID, bool IsActive, int userid)
        {
            return objManager.UpdateRelatedProductIsActiveStatusByID(relatedProductID, IsActive, userid);
        }

        public BO.Product DeleteRelatedProduct(int productID, int relatedProductID, int relatedProductTypeID, int userId)
        {
            return ProductResult(objManager.DeleteRelatedProduct(productID, relatedProductID, relatedProductTypeID, userId));
        }

        public BO.Product[] GetProductSearchBySettingsforRelatedProduct(string typename, string typeValue, string searchText, int productTypeid, int productID, int _userId, string filter)
        {
            return GroupProductRows(objManager.GetProductSearchBySettingsforRelatedProduct(typename, typeValue, searchText, productTypeid, productID, _userId, filter));
        }

        public Groups AddProductsToProductGroup(Groups objpro, int ProductGroupID, int userId)
        {
            // Groups holds its products in the property Product, not Products.
            DataSet objDataSet = objManager.AddProductsToProductGroup(SerializeProductIds(objpro.Product), ProductGroupID, userId);
            return Utility.ValidateDataSet(objDataSet) ? new Groups() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        /// <summary>
        /// The categories to search are taken from the Categories property of the product
        /// argument and sent as XML, one Category element per category.
        /// </summary>
        public BO.Product[] GetProductsforAdvancedSearchByCategoryId(BO.Product CategoryId, int selectionID, int ProductID)
        {
            // The same Category/ID form as SerializeCategoryIds is written inline here; a null
            // argument or a null Categories list gives an empty string.
            StringBuilder xmlStr = new StringBuilder();
            if (CategoryId != null && CategoryId.Categories != null)
            {
                foreach (BO.Category objCat in CategoryId.Categories)
                {
                    xmlStr.AppendFormat("<Category>");
                    xmlStr.AppendFormat("<ID>{0}</ID>", objCat.ID);
                    xmlStr.AppendFormat("</Category>");
                }
            }
            // Results are merged one product per ID with their attributes and suppliers.
            return GroupProductRows(objManager.GetProductsforAdvancedSearchByCategoryId(xmlStr.ToString(), selectionID, ProductID));
        }

        #endregion

        #region Product attributes

        public CustomGrid GetProductAttributesByProductId(int productId, PageingSorting objPageSort, int shopperId, string filter)
        {
            CustomGrid objGrid = null;
            DataSet objDataSet = objManager.GetProductAttributesByProductId(productId, objPageSort, shopperId, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objGrid = new CustomGrid();
                // One ProductAttribute per row of table 0, with the total from table 1.
                objGrid.ProductAttributes = objDataSet.Tables[0].AsEnumerable().Select(r => new BO.ProductAttribute(new CDataRow(r))).ToArray();
                objGrid.TotalRecordCount = TotalCount(objDataSet);
            }
            return objGrid;
        }

        public BO.ProductAttribute[] GetDisAssociateAttributesByProductId(int ParentId)
        {
            return ReadRows(objManager.GetDisAssociateAttributesByProductId(ParentId), 0, cdr => new BO.ProductAttribute(cdr));
        }

        public string SaveProductAttribute(int ProductId, string Type, bool IsMultiLine, int AttributeId, string AttributeValue, int userID)
        {
            // A plain pass-through: the string from the data layer is returned unchanged.
            return objManager.SaveProductAttribute(ProductId, Type, IsMultiLine, AttributeId, AttributeValue, userID);
        }

        public BO.ProductAttribute[] GetAllPriceAttribute()
        {
            return ReadRows(objManager.GetAllPriceAttribute(), 0, cdr => new BO.ProductAttribute(cdr));
        }

        public BO.AttributeType[] GetAllAttribute()
        {
            return ReadRows(objManager.GetAllAttribute(), 0, cdr => new BO.AttributeType(cdr));
        }

        /// <summary>
        /// Returns the product of the first row with that row's attribute in ProductAttribute.
        /// </summary>
        public BO.Product GetProdAttributeByProdAndAttrID(int productid, int attributeid)
        {
            BO.Product objProduct = null;
            DataSet objDataSet = objManager.GetProdAttributeByProdAndAttrID(productid, attributeid);
            if (Utility.ValidateDataSet(objDataSet))
            {
                // The same row object feeds both constructors, so the first row has to carry the
                // product columns and the attribute columns together.
                CDataRow objRow = new CDataRow(objDataSet.Tables[0].Rows[0]);
                objProduct = new BO.Product(objRow);
                objProduct.ProductAttribute = new BO.ProductAttribute(objRow);
            }
            return objProduct;
        }

        public string UpdateProductPriceSetup(BO.Product _productBO)
        {
            // The whole business object goes to the data layer; no XML is built in this layer.
            return objManager.UpdateProductPriceSetup(_productBO);
        }

        public BO.Module[] GetAllModules()
        {
            return ReadRows(objManager.GetAllModules(), 0, cdr => new BO.Module(cdr));
        }

        /// <summary>
        /// Table 0 holds the group types, table 1 (when present) the groups, each placed under
        /// the type of the same GroupTypeID.
        /// </summary>
        public ProductAttributeGroupType[] GetProductAttributeGroupTypeAndGroups(int groupTypeID, int productID)
        {
            DataSet objDataSet = objManager.GetProductAttributeGroupTypeAndGroups(groupTypeID, productID);
            // Table 0 and table 1 are read independently, so either array can be null on its own.
            ProductAttributeGroupType[] arrTypes = ReadRows(objDataSet, 0, cdr => new ProductAttributeGroupType(cdr));
            ProductAttributeGroup[] arrGroups = ReadRows(objDataSet, 1, cdr => new ProductAttributeGroup(cdr));
            // When either array is null the types are returned without their
            // ProductAttributeGroups set, and a missing table 0 gives a null result.
            if (arrTypes != null && arrGroups != null)
            {
                foreach (ProductAttributeGroupType objType in arrTypes)
                {
                    // Each type gets the groups with its GroupTypeID: types 1 and 2 with groups of
                    // types 1, 1 and 3 give type 1 two groups, type 2 an empty array, and the
                    // type-3 group is placed nowhere.
                    objType.ProductAttributeGroups = arrGroups.Where(g => g.GroupTypeID == objType.GroupTypeID).ToArray();
                }
            }
            return arrTypes;
        }

        public BO.ProductAttribute[] GetAttributeForAutoComplete(string search)
        {
            // The search text reaches the data layer unchanged.
            return ReadRows(objManager.GetAttributeForAutoComplete(search), 0, cdr => new BO.ProductAttribute(cdr));
        }

        #endregion

        #region Units of measure

        public CustomGrid GetProductUOM(int ProductId, PageingSorting objPageSort, int userId, string filter)
        {
            CustomGrid objGrid = null;
            DataSet objDataSet = objManager.GetProductUOM(ProductId, objPageSort, userId, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objGrid = new CustomGrid();
                // One UOM per row of table 0, with the total from table 1.
                objGrid.UOM = objDataSet.Tables[0].AsEnumerable().Select(r => new UOM(new CDataRow(r))).ToArray();
                objGrid.TotalRecordCount = TotalCount(objDataSet);
            }
            return objGrid;
        }

        public UOM[] GetRemainingUOM(int id)
        {
            return ReadRows(objManager.GetRemainingUOM(id), 0, cdr => new UOM(cdr));
        }

        /// <summary>
        /// The unit goes to the data layer as one ProductUOM element; the saved row comes back.
        /// </summary>
        public UOM InsertAndUpdateProductUOM(UOM objpro, int userId)
        {
            // A single ProductUOM element; booleans are written as 1 or 0 (IsPrimary true gives
            // <IsPrimary>1</IsPrimary>), the reference number is escaped, and the ids and unit
            // size are written as AppendFormat formats them.
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendFormat("<ProductUOM>");
            strBuilder.AppendFormat("<ProductID>{0}</ProductID>", objpro.PID);
            strBuilder.AppendFormat("<UOMID>{0}</UOMID>", objpro.UID);
            strBuilder.AppendFormat("<UnitSize>{0}</UnitSize>", objpro.UnitSize);
            strBuilder.AppendFormat("<IsPrimary>{0}</IsPrimary>", objpro.IsPrimary ? 1 : 0);
            strBuilder.AppendFormat("<IsDefault>{0}</IsDefault>", objpro.IsDefault ? 1 : 0);
            strBuilder.AppendFormat("<IsActive>{0}</IsActive>", objpro.IsActive ? 1 : 0);
            strBuilder.AppendFormat("<ReferenceNumber>{0}</ReferenceNumber>", System.Security.SecurityElement.Escape(objpro.ReferenceNumber));
            strBuilder.AppendFormat("</ProductUOM>");
            DataSet objDataSet = objManager.InsertAndUpdateProductUOM(strBuilder.ToString(), userId);
            // The returned UOM is built from the first saved row, not from the object passed in.
            return Utility.ValidateDataSet(objDataSet) ? new UOM(new CDataRow(objDataSet.Tables[0].Rows[0])) : null;
        }

        public UOM GetUOMProductByProdAndUOMID(int productid, int UOMid)
        {
            DataSet objDataSet = objManager.GetUOMProductByProdAndUOMID(productid, UOMid);
            // Only the first row is read; null when the DataSet fails validation.
            return Utility.ValidateDataSet(objDataSet) ? new UOM(new CDataRow(objDataSet.Tables[0].Rows[0])) : null;
        }

        public UOM RemoveUOMfromProduct(int productID, int uomId, int userid)
        {
            DataSet objDataSet = objManager.RemoveUOMfromProduct(productID, uomId, userid);
            // Returns the first row the removal procedure sends back, built as a UOM.
            return Utility.ValidateDataSet(objDataSet) ? new UOM(new CDataRow(objDataSet.Tables[0].Rows[0])) : null;
        }

        #endregion

        #region Assemblies

        /// <summary>
        /// Table 0 holds the assembly, table 1 its categories and table 2 its items, one row per
        /// item and attribute; the rows are grouped back into one item per product.
        /// </summary>
        public BO.Assemblies DealerAssembliesandItemsDetilsById(int id, int websiteId, int userId)
        {
            // AssemblyDetails merges the item rows of table 2 into one item per product.
            return AssemblyDetails(objManager.DealerAssembliesandItemsDetilsById(id, websiteId, userId));
        }

        #endregion

        #region Preset attributes and the product grid

        public BO.ProductAttribute[] GetAttributeGroup()
        {
            // One ProductAttribute per row, or null when the table is empty.
            return ReadRows(objManager.GetAttributeGroup(), 0, cdr => new BO.ProductAttribute(cdr));
        }

        public BO.ProductAttribute[] GetSelectedGroupAttributes(int id)
        {
            return ReadRows(objManager.GetSelectedGroupAttributes(id), 0, cdr => new BO.ProductAttribute(cdr));
        }

        /// <summary>
        /// Saves a preset: its id and name, and one Attribute element per id of AttributeIdList
        /// (comma-separated). Returns an attribute carrying only the result id.
        /// </summary>
        public BO.ProductAttribute SaveSelectedAttributes(BO.ProductAttribute objattr, int userId)
        {
            // The Preset element and the Attribute elements are siblings with no common root: id
            // 2, name "Size" and list "4,9" give
            // "<Preset><ID>2</ID><Name>Size</Name></Preset><Attribute><ID>4</ID></Attribute><Attribute><ID>9</ID></Attribute>".
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendFormat("<Preset>");
            strBuilder.AppendFormat("<ID>{0}</ID>", objattr.Id);
            strBuilder.AppendFormat("<Name>{0}</Name>", System.Security.SecurityElement.Escape(objattr.Name));
            strBuilder.AppendFormat("</Preset>");
            strBuilder.Append(SerializeIds("Attribute", objattr.AttributeIdList));
            DataSet objDataSet = objManager.SaveSelectedAttributes(strBuilder.ToString(), userId);
            // The result id is stored in Resultid, the only field set on the returned attribute.
            return Utility.ValidateDataSet(objDataSet) ? new BO.ProductAttribute() { Resultid = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        public BO.ProductAttribute[] SelectAttributebyAttributeTypeID(int typeId)
        {
            return ReadRows(objManager.SelectAttributebyAttributeTypeID(typeId), 0, cdr => new BO.ProductAttribute(cdr));
        }

        /// <summary>
        /// One page of the product grid: the rows (one per product and attribute) grouped into
        /// products, and the total count.
        /// </summary>
        public CustomGrid GetDynamicProductGrid(string searchKeyword, int attributeTypeId, string applyPresetAttributeId, string applySearchAttributeId, PageingSorting objpage, int userId, string filter)
        {
            // Because rows are merged per product, the page can hold fewer products than rows,
            // while TotalRecordCount is read unchanged from table 1.
            return GroupedProductGrid(objManager.GetDynamicProductGrid(searchKeyword, attributeTypeId, applyPresetAttributeId, applySearchAttributeId, objpage, userId, filter));
        }

        public CustomGrid GetDynamicProductGridV2(string applyPresetAttributeId, int categoryID, PageingSorting objpage, int userId, string filter)
        {
            // Same grouping and count as GetDynamicProductGrid, filtered by preset and category
            // instead of keywords.
            return GroupedProductGrid(objManager.GetDynamicProductGridV2(applyPresetAttributeId, categoryID, objpage, userId, filter));
        }

        /// <summary>
        /// The route is ICategory's too (CatGrid_GetFindReplaceProductAttributeValues, which clients
        /// call by this name), over the same procedure: the comma lists are taken attribute by
        /// attribute as there, each attribute's count of matches followed by a comma.
        /// </summary>
        public CustomGrid GetFindReplaceProductAttributeValues(string productId, string attributeid, string findText, string replaceText, string selectedoptions, string selectmatchcase, int isFind, int isReplace, int userId)
        {
            // A new Category object is made for each call; this class keeps nothing from it.
            return new Category().CatGrid_GetFindReplaceProductAttributeValues(productId, attributeid, findText, replaceText, selectedoptions, selectmatchcase, isFind, isReplace, userId);
        }

        #endregion

        #region Product details

        /// <summary>
        /// Saves the product's item number and type, with its categories as XML. Returns the
        /// saved row.
        /// </summary>
        public BO.Product SaveProduct(BO.Product objProduct)
        {
            // The categories go as Category/ID elements, or as an empty string when Categories is
            // null.
            DataSet objDataSet = objManager.SaveProduct(objProduct, SerializeCategoryIds(objProduct.Categories));
            // The result is the first saved row read as a product, not the object passed in.
            return Utility.ValidateDataSet(objDataSet) ? new BO.Product(new CDataRow(objDataSet.Tables[0].Rows[0])) : null;
        }

        /// <summary>
        /// Table 0 holds the product, table 1 (when present) its attribute values.
        /// </summary>
        public BO.Product GetProductByID(int id, int userId)
        {
            BO.Product objProduct = null;
            DataSet objDataSet = objManager.GetProductByID(id, userId);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objProduct = new BO.Product(new CDataRow(objDataSet.Tables[0].Rows[0]));
                // ReadRows gives an array while ProductAttributes is a List, so the array is
                // converted; a null array stays null.
                BO.ProductAttribute[] arrAttributes = ReadRows(objDataSet, 1, cdr => new BO.ProductAttribute(cdr));
                objProduct.ProductAttributes = arrAttributes == null ? null : arrAttributes.ToList();
            }
            return objProduct;
        }

        /// <summary>
        /// Saves the product information with its attribute values, its classification (class,
        /// discount group, family, type and group) and its meta data, each as XML.
        /// </summary>
        public BO.Product SaveProductDetails(BO.Product _productInfo, BO.Product _classification, BO.ProductAttribute[] objPAttr, BO.SiteSettings.SiteSetting[] objmeta, int userId)
        {
            // The Product element holds the ID, the escaped ItemNo, TypeID and IsActive as 1 or 0,
            // and the ProductAttribute elements are appended after it in the same string as
            // siblings.
            StringBuilder xmlProduct = new StringBuilder();
            xmlProduct.AppendFormat("<Product>");
            xmlProduct.AppendFormat("<ID>{0}</ID>", _productInfo.ID);
            xmlProduct.AppendFormat("<ItemNo>{0}</ItemNo>", System.Security.SecurityElement.Escape(_productInfo.ItemNo));
            xmlProduct.AppendFormat("<TypeID>{0}</TypeID>", _productInfo.TypeID);
            xmlProduct.AppendFormat("<IsActive>{0}</IsActive>", _productInfo.IsActive ? 1 : 0);
            xmlProduct.AppendFormat("</Product>");
            if (objPAttr != null)
            {
                foreach (BO.ProductAttribute objAttr in objPAttr)
                {
                    xmlProduct.AppendFormat("<ProductAttribute>");
                    xmlProduct.AppendFormat("<AttributeID>{0}</AttributeID>", objAttr.Id);
                    // IsMultiLine is written as 1 or 0, like every boolean in these fragments.
                    xmlProduct.AppendFormat("<IsMultiLine>{0}</IsMultiLine>", objAttr.IsMultiLine ? 1 : 0);
                    xmlProduct.AppendFormat("<StringValue>{0}</StringValue>", System.Security.SecurityElement.Escape(objAttr.StringValue));
                    xmlProduct.AppendFormat("<NumericValue>{0}</NumericValue>", System.Security.SecurityElement.Escape(objAttr.NumericValues));
                    xmlProduct.AppendFormat("</ProductAttribute>");
                }
            }

            // With no classification object this string is empty; otherwise each missing part is
            // written as 0, so a null ProductClass and a group with ID 12 give
            // <ProductClassID>0</ProductClassID> and <GroupID>12</GroupID>.
            StringBuilder xmlClassification = new StringBuilder();
            if (_classification != null)
            {
                xmlClassification.AppendFormat("<Classification>");
                xmlClassification.AppendFormat("<ProductClassID>{0}</ProductClassID>", _classification.ProductClass != null ? _classification.ProductClass.ID : 0);
                xmlClassification.AppendFormat("<DiscountGroupID>{0}</DiscountGroupID>", _classification.ProductDiscountGroup != null ? _classification.ProductDiscountGroup.ID : 0);
                xmlClassification.AppendFormat("<FamilyID>{0}</FamilyID>", _classification.ProductFamily != null ? _classification.ProductFamily.ID : 0);
                xmlClassification.AppendFormat("<ProductTypeID>{0}</ProductTypeID>", _classification.ProductType != null ? _classification.ProductType.ID : 0);
                xmlClassification.AppendFormat("<GroupID>{0}</GroupID>", _classification.Group != null ? _classification.Group.ID : 0);
                xmlClassification.AppendFormat("</Classification>");
            }

            // Meta values go through Utility.WebHtmlEncode rather than SecurityElement.Escape,
            // unlike the other text in this method.
            StringBuilder xmlMeta = new StringBuilder();
            if (objmeta != null)
            {
                foreach (BO.SiteSettings.SiteSetting objSetting in objmeta)
                {
                    xmlMeta.AppendFormat("<MetaData>");
                    xmlMeta.AppendFormat("<ID>{0}</ID>", objSetting.ID);
                    xmlMeta.AppendFormat("<ConfigID>{0}</ConfigID>", objSetting.ConfigID);
                    xmlMeta.AppendFormat("<Value>{0}</Value>", Utility.WebHtmlEncode(objSetting.Value));
                    xmlMeta.AppendFormat("</MetaData>");
                }
            }
            // The three strings are passed in the order product, classification, meta, and an
            // empty string stands for a part that was not supplied.
            return ProductResult(objManager.SaveProductDetails(xmlProduct.ToString(), xmlClassification.ToString(), xmlMeta.ToString(), userId));
        }

        /// <summary>
        /// The product's class, discount group, family, type and group, all read from the first
        /// row.
        /// </summary>
        public BO.Product ProductClassifications(int productId, int userId)
        {
            BO.Product objProduct = null;
            DataSet objDataSet = objManager.ProductClassifications(productId, userId);
            if (Utility.ValidateDataSet(objDataSet))
            {
                // One row feeds six objects, so the first row must carry the columns of the
                // product and of each classification.
                CDataRow objRow = new CDataRow(objDataSet.Tables[0].Rows[0]);
                objProduct = new BO.Product(objRow);
                objProduct.ProductClass = new ProductClass(objRow);
                objProduct.ProductDiscountGroup = new DiscountGroup(objRow);
                objProduct.ProductFamily = new BO.Family(objRow);
                objProduct.ProductType = new BO.ProductType(objRow);
                objProduct.Group = new Groups(objRow);
            }
            return objProduct;
        }

        public BO.AttributeType[] GetAllDataType()
        {
            return ReadRows(objManager.GetAllDataType(), 0, cdr => new BO.AttributeType(cdr));
        }

        public BO.AttributeGroupType[] GetAllAdminGroupType(int UserId, string filter)
        {
            return ReadRows(objManager.GetAllAdminGroupType(UserId, filter), 0, cdr => new BO.AttributeGroupType(cdr));
        }

        public CustomGrid GetAttributesNotAssociatedToProduct(int _familyId, int typeId, int _productId, int _productAttrId, PageingSorting objPageSort, int userId, string filter)
        {
            CustomGrid objGrid = null;
            DataSet objDataSet = objManager.GetAttributesNotAssociatedToProduct(_familyId, typeId, _productId, _productAttrId, objPageSort, userId, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objGrid = new CustomGrid();
                // The attributes come through ReadRows, so Products of the grid can be null while
                // the grid itself is not.
                objGrid.ProductAttributes = ReadRows(objDataSet, 0, cdr => new BO.ProductAttribute(cdr));
                objGrid.TotalRecordCount = TotalCount(objDataSet);
            }
            return objGrid;
        }

        /// <summary>
        /// Adds the attributes of the comma-separated id list to the product, in the group type
        /// given.
        /// </summary>
        public BO.Product SaveSearchAttrToProductAttribute(string _attrbuteIds, int _productId, int _userId, int _groupTypeId)
        {
            // For example "3,5" gives
            // "<ProductAttr><ID>3</ID></ProductAttr><ProductAttr><ID>5</ID></ProductAttr>"; empty
            // entries of the list are dropped.
            return ProductResult(objManager.SaveSearchAttrToProductAttribute(SerializeIds("ProductAttr", _attrbuteIds), _productId, _userId, _groupTypeId));
        }

        public string DeleteProductAttributebyID(int _productId, int _attributeId, int _userId)
        {
            return objManager.DeleteProductAttributebyID(_productId, _attributeId, _userId);
        }

        public BO.Product SaveRestrictedProductsAndCategories(int companyID, int groupID, int productID, int categoryID)
        {
            // The ids go in the same order as for the delete: company, group, product, category.
            return ProductResult(objManager.SaveRestrictedProductsAndCategories(companyID, groupID, productID, categoryID));
        }

        public BO.Groups GetProductGroupInformationbyId(int Id, int userId)
        {
            BO.Groups objGroup = null;
            DataSet objDataSet = objManager.GetProductGroupInformationbyId(Id, userId);
            if (Utility.ValidateDataSet(objDataSet))
            {
                // The group comes from the first row of table 0 and its products from table 1,
                // which stay null when that table is absent or empty.
                objGroup = new BO.Groups(new CDataRow(objDataSet.Tables[0].Rows[0]));
                objGroup.Product = ReadRows(objDataSet, 1, cdr => new BO.Product(cdr));
            }
            return objGroup;
        }

        #endregion

        #region Inventory, related products and reviews

        /// <summary>
        /// Saves the product's inventory settings as one Inventory element.
        /// </summary>
        public BO.Product Saveinventory(BO.Product objproduct, int userId)
        {
            // A null inventory is replaced by a new default instance, so every element is still
            // written, holding default values.
            ProductInventory objInventory = objproduct.ProductInventory ?? new ProductInventory();
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendFormat("<Inventory>");
            // The product id comes from the product, not from its inventory object.
            strBuilder.AppendFormat("<ProductID>{0}</ProductID>", objproduct.ID);
            strBuilder.AppendFormat("<IsManageStock>{0}</IsManageStock>", objInventory.IsManageStock);
            strBuilder.AppendFormat("<IsBackOrder>{0}</IsBackOrder>", objInventory.IsBackOrder);
            strBuilder.AppendFormat("<MaxQtyCart>{0}</MaxQtyCart>", objInventory.MaxQtyCart);
            strBuilder.AppendFormat("<MinQtyCart>{0}</MinQtyCart>", objInventory.MinQtyCart);
            strBuilder.AppendFormat("<ItemQtyOutofStock>{0}</ItemQtyOutofStock>", objInventory.ItemQtyOutofStock);
            strBuilder.AppendFormat("<Quantity>{0}</Quantity>", objInventory.Quantity);
            // IsMultiples is written as 1 or 0.
            strBuilder.AppendFormat("<IsMultiples>{0}</IsMultiples>", objInventory.IsMultiples ? 1 : 0);
            strBuilder.AppendFormat("</Inventory>");
            return ProductResult(objManager.Saveinventory(strBuilder.ToString(), userId));
        }

        public BO.Product GetProductInventorybyId(int ProductID)
        {
            BO.Product objProduct = null;
            DataSet objDataSet = objManager.GetProductInventorybyId(ProductID);
            if (Utility.ValidateDataSet(objDataSet))
            {
                // The product is built by hand: only the requested ID and the inventory from the
                // first row are set, and every other field keeps its default.
                objProduct = new BO.Product();
                objProduct.ID = ProductID;
                objProduct.ProductInventory = new ProductInventory(new CDataRow(objDataSet.Tables[0].Rows[0]));
            }
            return objProduct;
        }

        public string SaveRelatedProducts(int productId, int relatedproductId, int sortOrder, bool isActive, int createdby, int userId)
        {
            // createdby and userId are passed as two separate arguments.
            return objManager.SaveRelatedProducts(productId, relatedproductId, sortOrder, isActive, createdby, userId);
        }

        public BO.Product[] GetProductsbyCategoryId(int CategoryId)
        {
            return ReadRows(objManager.GetProductsbyCategoryId(CategoryId), 0, cdr => new BO.Product(cdr));
        }

        public BO.Product[] GetRelatedProductsbyProductId(int ProductId)
        {
            return ReadRows(objManager.GetRelatedProductsbyProductId(ProductId), 0, cdr => new BO.Product(cdr));
        }

        public string DeleteRelatedProductsByproductid(int productId, int relatedproductId)
        {
            return objManager.DeleteRelatedProductsByproductid(productId, relatedproductId);
        }

        public CustomGrid GetReviewsbyProductID(int productId, int pageIndex, int recordPerPage, string orderBy, bool isAsc, int userId, string filter)
        {
            CustomGrid objGrid = null;
            // Paging is passed as separate arguments here rather than as a PageingSorting object.
            DataSet objDataSet = objManager.GetReviewsbyProductID(productId, pageIndex, recordPerPage, orderBy, isAsc, userId, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objGrid = new CustomGrid();
                objGrid.ProductReviews = ReadRows(objDataSet, 0, cdr => new ProductReviews(cdr));
                objGrid.TotalRecordCount = TotalCount(objDataSet);
            }
            return objGrid;
        }

        /// <summary>
        /// Saves the product's review (ProductReview) as one ProductReview element.
        /// </summary>
        public string SaveProductReviews(BO.Product objReviews, int userId)
        {
            // A null review is replaced by a default instance; the review ID comes from the review
            // while ProductID comes from the product passed in.
            ProductReviews objReview = objReviews.ProductReview ?? new ProductReviews();
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendFormat("<ProductReview>");
            strBuilder.AppendFormat("<ID>{0}</ID>", objReview.ID);
            strBuilder.AppendFormat("<ProductID>{0}</ProductID>", objReviews.ID);
            strBuilder.AppendFormat("<ProductRate>{0}</ProductRate>", objReview.ProductRate);
            strBuilder.AppendFormat("<Title>{0}</Title>", System.Security.SecurityElement.Escape(objReview.Title));
            strBuilder.AppendFormat("<Reviews>{0}</Reviews>", System.Security.SecurityElement.Escape(objReview.Reviews));
            strBuilder.AppendFormat("<IsActive>{0}</IsActive>", objReview.IsActive ? 1 : 0);
            strBuilder.AppendFormat("<IsAnonymous>{0}</IsAnonymous>", objReview.IsAnonymous ? 1 : 0);
            // A review without a shopper is written with ShopperID 0.
            strBuilder.AppendFormat("<ShopperID>{0}</ShopperID>", objReview.Shopper != null ? objReview.Shopper.ID : 0);
            strBuilder.AppendFormat("</ProductReview>");
            return objManager.SaveProductReviews(strBuilder.ToString(), userId);
        }

        #endregion

        #region Allowed and restricted items

        public string AllowedRestrictedbtmCheck(int typeId, int IsAllowed, int IsRestricted, int userId, int customerid, int custGrpId, int companyId)
        {
            // The flags and ids go through unchanged and the string result is returned as it is.
            return objManager.AllowedRestrictedbtmCheck(typeId, IsAllowed, IsRestricted, userId, customerid, custGrpId, companyId);
        }

        /// <summary>
        /// Suppliers (type 3), categories (2), locations (4) or assemblies (5) matching the name.
        /// </summary>
        public CustomGrid GetSuplierLocationSearchForRestricted(string settingName, int typeid, int _userId, int customerid, int custGrpId, int companyId, string filter)
        {
            // typeid is used twice: once to run the search and again to choose which list of the
            // grid is filled.
            return RestrictedItemsGrid(objManager.GetSuplierLocationSearchForRestricted(settingName, typeid, _userId, customerid, custGrpId, companyId, filter), typeid);
        }

        /// <summary>
        /// Removes every rule of the type for the customer, company or group; the rows left come
        /// back as products (type 1), categories (2), suppliers (3), locations (4) or assemblies (5).
        /// </summary>
        public CustomGrid DeleteAllRestrictedItems(int typeId, int Resid, int customerid, int custGrpId, int companyId)
        {
            // The same typeId picks both the rules removed and how the remaining rows are read.
            return RestrictedItemsGrid(objManager.DeleteAllRestrictedItems(typeId, Resid, customerid, custGrpId, companyId), typeId);
        }

        /// <summary>
        /// Customers (type 1) or companies (otherwise) matching the name.
        /// </summary>
        public CustomGrid SearchRestrictedandAllowdCustomerandCompany(string searchName, int typeid, int _userId, string filter)
        {
            CustomGrid objGrid = null;
            DataSet objDataSet = objManager.SearchRestrictedandAllowdCustomerandCompany(searchName, typeid, _userId, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objGrid = new CustomGrid();
                // Only typeid 1 reads customers; every other value, including 0, reads companies.
                if (typeid == 1)
                {
                    objGrid.Customer = ReadRows(objDataSet, 0, cdr => new BO.Customer.Detail(cdr));
                }
                else
                {
                    objGrid.CompanyList = ReadRows(objDataSet, 0, cdr => new Company(cdr));
                }
            }
            return objGrid;
        }

        /// <summary>
        /// One page of the rules of the type, with the total count.
        /// </summary>
        public CustomGrid GetAllowedAndRestrictedItems(int typeID, PageingSorting objpage, int userId, int customerid, int custGrpId, int companyId, string fliter)
        {
            DataSet objDataSet = objManager.GetAllowedAndRestrictedItems(typeID, objpage, userId, customerid, custGrpId, companyId, fliter);
            // The count is set only when RestrictedItemsGrid built a grid; a rejected DataSet
            // gives null with no count.
            CustomGrid objGrid = RestrictedItemsGrid(objDataSet, typeID);
            if (objGrid != null)
            {
                objGrid.TotalRecordCount = TotalCount(objDataSet);
            }
            return objGrid;
        }

        /// <summary>
        /// The rules go to the data layer as one XML string, in the order and form the dealer
        /// portal writes them. Returns the resCompany value of the first row, or 0.
        /// </summary>
        public int AddAllowedAndRestrictedRules(BO.AllowedAndRestrictedRules.ProductRules objProductRules, BO.AllowedAndRestrictedRules.CategoryRules objCategoryRules, BO.AllowedAndRestrictedRules.SupplierRules objSupplierRules, BO.AllowedAndRestrictedRules.LocationRules objLocationRules, BO.AllowedAndRestrictedRules.AssembliesRules objAssemblyRules, int userId)
        {
            // The XML fragments are produced by the dealer-portal serializer, so they share the
            // form that module writes.
            DealerPortal.Product objSerializer = new DealerPortal.Product();
            // Starts as null; string concatenation treats null as empty, so the first fragment
            // becomes the whole string, and when no rule set has items null itself is passed to
            // the data layer.
            string Serialize = null;
            // Each rule set is added only when it is not null and holds at least one item.
            if (objProductRules != null && objProductRules.Products != null && objProductRules.Products.Length > 0)
            {
                Serialize += objSerializer.SerializableObjects("Product", objProductRules.Products, objProductRules.Customers, objProductRules.Companys, objProductRules.Groups, objProductRules.IsAllowed);
            }
            if (objSupplierRules != null && objSupplierRules.Suppliers != null && objSupplierRules.Suppliers.Length > 0)
            {
                Serialize += objSerializer.SerializableObjects("Supplier", objSupplierRules.Suppliers, objSupplierRules.Customers, objSupplierRules.Companys, objSupplierRules.Groups, objSupplierRules.IsAllowed);
            }
            if (objLocationRules != null && objLocationRules.Locations != null && objLocationRules.Locations.Length > 0)
            {
                Serialize += objSerializer.SerializableObjects("Location", objLocationRules.Locations, objLocationRules.Customers, objLocationRules.Companys, objLocationRules.Groups, objLocationRules.IsAllowed);
            }
            // Category and Assembly get an extra IsAllow fragment before their objects whenever
            // IsAllowed has a value; the fragments always follow the order Product, Supplier,
            // Location, Category, Assembly, whatever the parameter order.
            if (objCategoryRules != null && objCategoryRules.Categories != null && objCategoryRules.Categories.Length > 0)
            {
                if (objCategoryRules.IsAllowed != null)
                {
                    Serialize += objSerializer.SerializableIsAllowAndRestricted("Category", objCategoryRules.IsAllowed.Value);
                }
                Serialize += objSerializer.SerializableObjects("Category", objCategoryRules.Categories, objCategoryRules.Customers, objCategoryRules.Companys, objCategoryRules.Groups, objCategoryRules.IsAllowed);
            }
            if (objAssemblyRules != null && objAssemblyRules.Assemblies != null && objAssemblyRules.Assemblies.Length > 0)
            {
                if (objAssemblyRules.IsAllowed != null)
                {
                    Serialize += objSerializer.SerializableIsAllowAndRestricted("Assembly", objAssemblyRules.IsAllowed.Value);
                }
                Serialize += objSerializer.SerializableObjects("Assembly", objAssemblyRules.Assemblies, objAssemblyRules.Customers, objAssemblyRules.Companys, objAssemblyRules.Groups, objAssemblyRules.IsAllowed);
            }
            DataSet objDataSet = objManager.AddAllowedAndRestrictedRules(Serialize, userId);
            // The value is read by the column name resCompany from the first row, and 0 is
            // returned when the DataSet fails validation.
            return Utility.ValidateDataSet(objDataSet) ? Utility.ToInt(objDataSet.Tables[0].Rows[0]["resCompany"]) : 0;
        }

        #endregion

        #region Store fronts

        public CustomGrid GetStoreFrontByProID(PageingSorting objpage, int userId, int ProductId, string filter)
        {
            CustomGrid objGrid = null;
            DataSet objDataSet = objManager.GetStoreFrontByProID(objpage, userId, ProductId, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objGrid = new CustomGrid();
                // One StoreFront per row of table 0, with the total from table 1.
                objGrid.StoreFront = ReadRows(objDataSet, 0, cdr => new StoreFront(cdr));
                objGrid.TotalRecordCount = TotalCount(objDataSet);
            }
            return objGrid;
        }

        public StoreFront[] GetAllStoreFronts()
        {
            // Null rather than an empty array when no store front rows come back.
            return ReadRows(objManager.GetAllStoreFronts(), 0, cdr => new StoreFront(cdr));
        }

        /// <summary>
        /// The store front with the product's inventory in it, both from the first row.
        /// </summary>
        public StoreFront GetProductStoreFrontDetailsById(int StoreId, int ProductId, int UserId, string filter)
        {
            StoreFront objStore = null;
            DataSet objDataSet = objManager.GetProductStoreFrontDetailsById(StoreId, ProductId, UserId, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                // One row feeds both the store front and its inventory, so it must carry the
                // columns of both.
                CDataRow objRow = new CDataRow(objDataSet.Tables[0].Rows[0]);
                objStore = new StoreFront(objRow);
                objStore.Inventory = new StoreProductInventory(objRow);
            }
            return objStore;
        }

        /// <summary>
        /// Saves the store front's inventory of the product as one StoreInventory element.
        /// </summary>
        public StoreFront SaveandUpdateStoreandProductInventory(StoreFront StoreInventory, int UserId)
        {
            // A null inventory becomes a default one, so every element is still written; the store
            // front id comes from StoreInventory and the product id from its inventory.
            StoreProductInventory objInventory = StoreInventory.Inventory ?? new StoreProductInventory();
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendFormat("<StoreInventory>");
            strBuilder.AppendFormat("<StoreFrontID>{0}</StoreFrontID>", StoreInventory.ID);
            strBuilder.AppendFormat("<ProductID>{0}</ProductID>", objInventory.ProductID);
            // Booleans are written as 1 or 0, and the free-text fields, including the cart
            // quantities, are escaped as text.
            strBuilder.AppendFormat("<IsManageStock>{0}</IsManageStock>", objInventory.IsManageStock ? 1 : 0);
            strBuilder.AppendFormat("<IsBackOrder>{0}</IsBackOrder>", objInventory.IsBackOrder ? 1 : 0);
            strBuilder.AppendFormat("<IsSellable>{0}</IsSellable>", objInventory.IsSellable ? 1 : 0);
            strBuilder.AppendFormat("<IsStockable>{0}</IsStockable>", objInventory.IsStockable ? 1 : 0);
            strBuilder.AppendFormat("<IsNP>{0}</IsNP>", objInventory.IsNP ? 1 : 0);
            strBuilder.AppendFormat("<NpMessage>{0}</NpMessage>", System.Security.SecurityElement.Escape(objInventory.NpMessage));
            strBuilder.AppendFormat("<IsCP>{0}</IsCP>", objInventory.IsCP ? 1 : 0);
            strBuilder.AppendFormat("<CpMessage>{0}</CpMessage>", System.Security.SecurityElement.Escape(objInventory.CpMessage));
            strBuilder.AppendFormat("<IsPickUp>{0}</IsPickUp>", objInventory.IsPickUp ? 1 : 0);
            strBuilder.AppendFormat("<IsDiscontinued>{0}</IsDiscontinued>", objInventory.IsDiscontinued ? 1 : 0);
            strBuilder.AppendFormat("<IsHazmat>{0}</IsHazmat>", objInventory.IsHazmat ? 1 : 0);
            strBuilder.AppendFormat("<ItemQtyOutofStock>{0}</ItemQtyOutofStock>", System.Security.SecurityElement.Escape(objInventory.ItemQtyOutofStock));
            strBuilder.AppendFormat("<MaxQtyCart>{0}</MaxQtyCart>", System.Security.SecurityElement.Escape(objInventory.MaxQtyCart));
            strBuilder.AppendFormat("<MinQtyCart>{0}</MinQtyCart>", System.Security.SecurityElement.Escape(objInventory.MinQtyCart));
            strBuilder.AppendFormat("<OutOfStockMessage>{0}</OutOfStockMessage>", System.Security.SecurityElement.Escape(objInventory.OutOfStockMessage));
            strBuilder.AppendFormat("<IsDisplayOutofStock>{0}</IsDisplayOutofStock>", objInventory.IsDisplayOutofStock ? 1 : 0);
            strBuilder.AppendFormat("<Quantity>{0}</Quantity>", objInventory.Quantity);
            strBuilder.AppendFormat("<IsMultiples>{0}</IsMultiples>", objInventory.IsMultiples ? 1 : 0);
            strBuilder.AppendFormat("</StoreInventory>");
            DataSet objDataSet = objManager.SaveandUpdateStoreandProductInventory(strBuilder.ToString(), UserId);
            // Only the id from the first cell of table 0 is set on the returned store front.
            return Utility.ValidateDataSet(objDataSet) ? new StoreFront() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        public StoreFront DeleteProductStoreFrontbyProID(int Storeid, int productID, int userId)
        {
            DataSet objDataSet = objManager.DeleteProductStoreFrontbyProID(Storeid, productID, userId);
            return Utility.ValidateDataSet(objDataSet) ? new StoreFront() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        #endregion

        #region Manage assemblies

        public CustomGrid GetManageAssemblies(PageingSorting objpage, int userId, int AssemblyCatId, string filter)
        {
            CustomGrid objGrid = null;
            DataSet objDataSet = objManager.GetManageAssemblies(objpage, userId, AssemblyCatId, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objGrid = new CustomGrid();
                // One Assemblies object per row of table 0, with the total from table 1.
                objGrid.Assemblies = ReadRows(objDataSet, 0, cdr => new BO.Assemblies(cdr));
                objGrid.TotalRecordCount = TotalCount(objDataSet);
            }
            return objGrid;
        }

        public string DeleteAssemblies(int assemblyId, int userid)
        {
            return objManager.DeleteAssemblies(assemblyId, userid);
        }

        /// <summary>
        /// The assembly, its categories and its items go to the data layer as XML, written as the
        /// dealer portal writes them. Returns the saved assembly row.
        /// </summary>
        public BO.Assemblies SaveAssembliesandItems(BO.Assemblies objAssemblies, int userID)
        {
            // The serializers take a Website, so the assembly is wrapped in one just to carry it.
            DealerPortal.Assemblies objSerializer = new DealerPortal.Assemblies();
            BO.DealerPortal.Website objHolder = new BO.DealerPortal.Website() { Assembly = objAssemblies };
            // The three strings are passed in the order items, assemblies, categories.
            DataSet objDataSet = objManager.SaveAssembliesandItems(objSerializer.SerializeItemsToXml(objHolder), objSerializer.SerializeAssembliesToXml(objHolder), objSerializer.SerializeCategoryXml(objHolder), userID);
            // The result is the first saved row read as an assembly, not the object passed in.
            return Utility.ValidateDataSet(objDataSet) ? new BO.Assemblies(new CDataRow(objDataSet.Tables[0].Rows[0])) : null;
        }

        public BO.Assemblies AssembliesandItemsDetilsById(int id, int userId)
        {
            // Same three-table layout and item grouping as the dealer version.
            return AssemblyDetails(objManager.AssembliesandItemsDetilsById(id, userId));
        }

        public BO.Product[] GetProductSearchForAssembly(string typename, string typeValue, string searchText, int _userId, int AssemblyId, string filter)
        {
            // Results are merged one product per ID with their attributes and suppliers.
            return GroupProductRows(objManager.GetProductSearchForAssembly(typename, typeValue, searchText, _userId, AssemblyId, filter));
        }

        public string DeleteAssemblyProduct(int AssemblyId, int ProductId, int userid)
        {
            return objManager.DeleteAssemblyProduct(AssemblyId, ProductId, userid);
        }

        public string DeleteCategoryAssemblyID(int AssemblyiD, int Categoryid, int UserId)
        {
            return objManager.DeleteCategoryAssemblyID(AssemblyiD, Categoryid, UserId);
        }

        /// <summary>
        /// The categories to search are taken from the Categories property of the product
        /// argument.
        /// </summary>
        public BO.Product[] GetProductsAdvancedSearchForAssembly(BO.Product CategoryId, int AssembId)
        {
            // A null argument is turned into null categories, which SerializeCategoryIds writes as
            // an empty string.
            return GroupProductRows(objManager.GetProductsAdvancedSearchForAssembly(SerializeCategoryIds(CategoryId != null ? CategoryId.Categories : null), AssembId));
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Table 0 holds the assembly, table 1 its categories and table 2 its items, one row per
        /// item and attribute; the rows are grouped back into one item per product.
        /// </summary>
        private static BO.Assemblies AssemblyDetails(DataSet objDataSet)
        {
            BO.Assemblies objAssembly = null;
            if (Utility.ValidateDataSet(objDataSet))
            {
                // Only the first row of table 0 describes the assembly.
                objAssembly = new BO.Assemblies(new CDataRow(objDataSet.Tables[0].Rows[0]));
                objAssembly.Categories = ReadRows(objDataSet, 1, cdr => new BO.Category(cdr));
                // Table 2 is validated on its own, so AssemblyItems stays unset when it is absent
                // while the assembly and its categories are still returned.
                if (Utility.ValidateDataSet(objDataSet, 2))
                {
                    // Rows (5, A1), (5, A3), (8, A1) become item 5 with attributes A1 and A3 and
                    // item 8 with A1; ItemNo and Quantity come from each item's first row, and no
                    // attribute rows are filtered out here.
                    objAssembly.AssemblyItems = objDataSet.Tables[2].AsEnumerable()
                        .Select(r => new CDataRow(r))
                        .Select(cdr => new { Product = new BO.Product(cdr), Attribute = new BO.ProductAttribute(cdr) })
                        .GroupBy(x => x.Product.ID)
                        .Select(g => new BO.Product
                        {
                            ID = g.Key,
                            ItemNo = g.First().Product.ItemNo,
                            Quantity = g.First().Product.Quantity,
                            ProductAttributes = g.Select(x => x.Attribute).ToList()
                        }).ToArray();
                }
            }
            return objAssembly;
        }


        /// <summary>
        /// One object per row of the given table, or null when that table is missing or empty.
        /// </summary>
        private static T[] ReadRows<T>(DataSet objDataSet, int table, Func<CDataRow, T> create)
        {
            // Stays null unless the chosen table passes validation.
            T[] arrResult = null;
            if (Utility.ValidateDataSet(objDataSet, table))
            {
                DataTable objTable = objDataSet.Tables[table];
                int recordCount = objTable.Rows.Count;
                // The array size equals the row count and the order follows the table, with create
                // called once per row; a table of 3 rows gives an array of 3.
                arrResult = new T[recordCount];
                for (int i = 0; i < recordCount; i++)
                {
                    arrResult[i] = create(new CDataRow(objTable.Rows[i]));
                }
            }
            return arrResult;
        }

        /// <summary>
        /// The total count of a paged grid: the first cell of table 1.
        /// </summary>
        private static int TotalCount(DataSet objDataSet)
        {
            // Only the first cell is read, so a table 1 whose first cell holds 57 gives 57; an
            // absent table 1 gives 0.
            return Utility.ValidateDataSet(objDataSet, 1) ? Utility.ToInt(objDataSet.Tables[1].Rows[0][0]) : 0;
        }

        /// <summary>
        /// A product carrying only the result id from cell [0][0].
        /// </summary>
        private static BO.Product ProductResult(DataSet objDataSet)
        {
            BO.Product objRes = null;
            if (Utility.ValidateDataSet(objDataSet))
            {
                objRes = new BO.Product();
                // Only ResultID is set; every other field of the product keeps its default.
                objRes.ResultID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]);
            }
            return objRes;
        }

        /// <summary>
        /// A paged grid of products.
        /// </summary>
        private static CustomGrid ProductGrid(DataSet objDataSet)
        {
            CustomGrid objGrid = null;
            if (Utility.ValidateDataSet(objDataSet))
            {
                objGrid = new CustomGrid();
                // Products comes from ReadRows, so it can be null while the grid is not.
                objGrid.Products = ReadRows(objDataSet, 0, cdr => new BO.Product(cdr));
                objGrid.TotalRecordCount = TotalCount(objDataSet);
            }
            return objGrid;
        }

        /// <summary>
        /// The search procedures return one row per product and attribute (and supplier); the
        /// rows are grouped back into one product per ID carrying all its attributes and suppliers.
        /// </summary>
        private static BO.Product[] GroupProductRows(DataSet objDataSet)
        {
            BO.Product[] arrResult = null;
            if (Utility.ValidateDataSet(objDataSet))
            {
                // GroupBy keeps groups in the order their IDs first appear, so products keep the
                // order of the rows.
                arrResult = objDataSet.Tables[0].AsEnumerable()
                    .Select(r => new CDataRow(r))
                    .Select(cdr => new { Product = new BO.Product(cdr), Attribute = new BO.ProductAttribute(cdr), Supplier = new BO.Supplier(cdr) })
                    .GroupBy(x => x.Product.ID)
                    .Select(g =>
                    {
                        // The first row's product object itself is reused and filled in, so its
                        // non-list fields come from that first row only.
                        BO.Product objProduct = g.First().Product;
                        // Rows whose attribute id reads 0 are left out: rows (7, A0) and (7, A4)
                        // give product 7 the single attribute A4, and a product whose rows all
                        // read 0 gets an empty list.
                        objProduct.ProductAttributes = g.Select(x => x.Attribute).Where(a => a.Id != 0).ToList();
                        // Suppliers are filtered the same way on ID 0, independently of the
                        // attributes of the same row.
                        objProduct.lstSupplier = g.Select(x => x.Supplier).Where(s => s.ID != 0).ToList();
                        return objProduct;
                    }).ToArray();
            }
            return arrResult;
        }

        /// <summary>
        /// The details of a product class or discount group as one element of the given name.
        /// </summary>
        private static string SerializeGroupDetails(string element, int id, string name, string description, bool isActive)
        {
            StringBuilder strBuilder = new StringBuilder();
            // The element name is a parameter, so product classes and discount groups share this
            // form; name and description are escaped and IsActive is written as 1 or 0.
            strBuilder.AppendFormat("<{0}>", element);
            strBuilder.AppendFormat("<ID>{0}</ID>", id);
            strBuilder.AppendFormat("<Name>{0}</Name>", System.Security.SecurityElement.Escape(name));
            strBuilder.AppendFormat("<Description>{0}</Description>", System.Security.SecurityElement.Escape(description));
            strBuilder.AppendFormat("<IsActive>{0}</IsActive>", isActive ? 1 : 0);
            strBuilder.AppendFormat("</{0}>", element);
            return strBuilder.ToString();
        }

        /// <summary>
        /// Products (type 1), categories (2), suppliers (3), locations (4) or assemblies (5) of
        /// table 0.
        /// </summary>
        private static CustomGrid RestrictedItemsGrid(DataSet objDataSet, int typeId)
        {
            CustomGrid objGrid = null;
            if (Utility.ValidateDataSet(objDataSet))
            {
                objGrid = new CustomGrid();
                // A typeId outside 1 to 5 gives a grid with none of its lists set.
                switch (typeId)
                {
                    case 1: objGrid.Products = ReadRows(objDataSet, 0, cdr => new BO.Product(cdr)); break;
                    case 2: objGrid.Category = ReadRows(objDataSet, 0, cdr => new BO.Category(cdr)); break;
                    case 3: objGrid.Supplier = ReadRows(objDataSet, 0, cdr => new BO.Supplier(cdr)); break;
                    case 4: objGrid.Location = ReadRows(objDataSet, 0, cdr => new Location(cdr)); break;
                    case 5: objGrid.Assemblies = ReadRows(objDataSet, 0, cdr => new BO.Assemblies(cdr)); break;
                }
            }
            return objGrid;
        }

        /// <summary>
        /// A paged grid of products grouped with their attributes and suppliers.
        /// </summary>
        private static CustomGrid GroupedProductGrid(DataSet objDataSet)
        {
            CustomGrid objGrid = null;
            if (Utility.ValidateDataSet(objDataSet))
            {
                objGrid = new CustomGrid();
                // The page rows are merged per product while the count comes unchanged from table
                // 1.
                objGrid.Products = GroupProductRows(objDataSet);
                objGrid.TotalRecordCount = TotalCount(objDataSet);
            }
            return objGrid;
        }

        /// <summary>
        /// One Category element with its ID per category; an empty string for none.
        /// </summary>
        private static string SerializeCategoryIds(BO.Category[] arrCategories)
        {
            // Categories 2 and 6 give
            // "<Category><ID>2</ID></Category><Category><ID>6</ID></Category>".
            StringBuilder xmlStr = new StringBuilder();
            if (arrCategories != null)
            {
                foreach (BO.Category objCat in arrCategories)
                {
                    xmlStr.AppendFormat("<Category>");
                    xmlStr.AppendFormat("<ID>{0}</ID>", objCat.ID);
                    xmlStr.AppendFormat("</Category>");
                }
            }
            return xmlStr.ToString();
        }

        /// <summary>
        /// One element of the given name with an ID per entry of a comma-separated id list.
        /// </summary>
        private static string SerializeIds(string element, string idList)
        {
            StringBuilder strBuilder = new StringBuilder();
            if (!string.IsNullOrEmpty(idList))
            {
                // RemoveEmptyEntries drops the blanks between doubled commas and Trim strips
                // spaces, so "4, 7,,9" with element Attribute gives three elements with IDs 4, 7
                // and 9.
                foreach (string id in idList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    strBuilder.AppendFormat("<{0}><ID>{1}</ID></{0}>", element, Utility.ToInt(id.Trim()));
                }
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// One Product element with its ID per product; an empty string for none.
        /// </summary>
        private static string SerializeProductIds(BO.Product[] arrProducts)
        {
            // Products 3 and 5 give "<Product><ID>3</ID></Product><Product><ID>5</ID></Product>",
            // with no root element.
            StringBuilder strBuilder = new StringBuilder();
            if (arrProducts != null)
            {
                foreach (BO.Product objProduct in arrProducts)
                {
                    strBuilder.AppendFormat("<Product>");
                    strBuilder.AppendFormat("<ID>{0}</ID>", objProduct.ID);
                    strBuilder.AppendFormat("</Product>");
                }
            }
            return strBuilder.ToString();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
