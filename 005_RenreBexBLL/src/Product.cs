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
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendFormat("<Product>");
            strBuilder.AppendFormat("<ID>{0}</ID>", objProduct.ID);
            if (objProduct.ProductAttributes != null)
            {
                foreach (BO.ProductAttribute objAttr in objProduct.ProductAttributes)
                {
                    strBuilder.AppendFormat("<ProductAttribute>");
                    strBuilder.AppendFormat("<AttributeID>{0}</AttributeID>", objAttr.Id);
                    strBuilder.AppendFormat("<StringValue>{0}</StringValue>", System.Security.SecurityElement.Escape(objAttr.StringValue));
                    strBuilder.AppendFormat("<NumericValue>{0}</NumericValue>", System.Security.SecurityElement.Escape(objAttr.NumericValues));
                    strBuilder.AppendFormat("</ProductAttribute>");
                }
            }
            strBuilder.AppendFormat("</Product>");
            return objManager.UpdateProduct(strBuilder.ToString());
        }

        /// <summary>
        /// Returns a product carrying only the result id of the delete.
        /// </summary>
        public BO.Product DeleteProduct(int productID, int userId)
        {
            return ProductResult(objManager.DeleteProduct(productID, userId));
        }

        public BO.Product[] GetAllProduct()
        {
            return ReadRows(objManager.GetAllProduct(), 0, cdr => new BO.Product(cdr));
        }

        public BO.Product[] GetProductForAutoComplete(string product, int groupID, int companyID)
        {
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
            DataSet objDataSet = objManager.GetRestrictedCategoriesAndProducts(groupID, companyID);
            if (objDataSet != null && objDataSet.Tables.Count > 0)
            {
                objResult = new RestrictedCategoriesAndProducts();
                objResult.Products = objDataSet.Tables[0].AsEnumerable().Select(r => new BO.Product(new CDataRow(r))).ToArray();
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
                objGrid.ShippingRate = objDataSet.Tables[0].AsEnumerable().Select(r => new ShippingRate(new CDataRow(r))).ToArray();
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
                objClass = new ProductClass(new CDataRow(objDataSet.Tables[0].Rows[0]));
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
            string objxml = SerializeGroupDetails("ProductClass", objproclass.ID, objproclass.Name, objproclass.Description, objproclass.IsActive);
            DataSet objDataSet = objManager.SaveAndUpdateProductClass(objxml, SerializeProductIds(objproclass.Products), userId);
            return Utility.ValidateDataSet(objDataSet) ? new ProductClass() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        public ProductClass DeleteProductClass(int productClassID, int userId)
        {
            DataSet objDataSet = objManager.DeleteProductClass(productClassID, userId);
            return Utility.ValidateDataSet(objDataSet) ? new ProductClass() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        public CustomGrid GetAllAssociatedProductClassAndProduct(int productClassID, PageingSorting objPageSort, int userId, string filter)
        {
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
            return Utility.ValidateDataSet(objDataSet) ? new BO.ProductType() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        public CustomGrid GetRelatedProductByRelatedProductTypeID(int relatedProductTypeID, int productID, PageingSorting objPageSort, int userId, string filter)
        {
            return ProductGrid(objManager.GetRelatedProductByRelatedProductTypeID(relatedProductTypeID, productID, objPageSort, userId, filter));
        }

        public BO.Product SaveAndUpdateRelatedProduct(int relatedProductTypeID, int productID, BO.Product[] objPro, int userId)
        {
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
            DataSet objDataSet = objManager.AddProductsToProductGroup(SerializeProductIds(objpro.Product), ProductGroupID, userId);
            return Utility.ValidateDataSet(objDataSet) ? new Groups() { ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]) } : null;
        }

        /// <summary>
        /// The categories to search are taken from the Categories property of the product
        /// argument and sent as XML, one Category element per category.
        /// </summary>
        public BO.Product[] GetProductsforAdvancedSearchByCategoryId(BO.Product CategoryId, int selectionID, int ProductID)
        {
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
                CDataRow objRow = new CDataRow(objDataSet.Tables[0].Rows[0]);
                objProduct = new BO.Product(objRow);
                objProduct.ProductAttribute = new BO.ProductAttribute(objRow);
            }
            return objProduct;
        }

        public string UpdateProductPriceSetup(BO.Product _productBO)
        {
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
            ProductAttributeGroupType[] arrTypes = ReadRows(objDataSet, 0, cdr => new ProductAttributeGroupType(cdr));
            ProductAttributeGroup[] arrGroups = ReadRows(objDataSet, 1, cdr => new ProductAttributeGroup(cdr));
            if (arrTypes != null && arrGroups != null)
            {
                foreach (ProductAttributeGroupType objType in arrTypes)
                {
                    objType.ProductAttributeGroups = arrGroups.Where(g => g.GroupTypeID == objType.GroupTypeID).ToArray();
                }
            }
            return arrTypes;
        }

        public BO.ProductAttribute[] GetAttributeForAutoComplete(string search)
        {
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
            return Utility.ValidateDataSet(objDataSet) ? new UOM(new CDataRow(objDataSet.Tables[0].Rows[0])) : null;
        }

        public UOM GetUOMProductByProdAndUOMID(int productid, int UOMid)
        {
            DataSet objDataSet = objManager.GetUOMProductByProdAndUOMID(productid, UOMid);
            return Utility.ValidateDataSet(objDataSet) ? new UOM(new CDataRow(objDataSet.Tables[0].Rows[0])) : null;
        }

        public UOM RemoveUOMfromProduct(int productID, int uomId, int userid)
        {
            DataSet objDataSet = objManager.RemoveUOMfromProduct(productID, uomId, userid);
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
            BO.Assemblies objAssembly = null;
            DataSet objDataSet = objManager.DealerAssembliesandItemsDetilsById(id, websiteId, userId);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objAssembly = new BO.Assemblies(new CDataRow(objDataSet.Tables[0].Rows[0]));
                objAssembly.Categories = ReadRows(objDataSet, 1, cdr => new BO.Category(cdr));
                if (Utility.ValidateDataSet(objDataSet, 2))
                {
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

        #endregion

        #region Helpers

        /// <summary>
        /// One object per row of the given table, or null when that table is missing or empty.
        /// </summary>
        private static T[] ReadRows<T>(DataSet objDataSet, int table, Func<CDataRow, T> create)
        {
            T[] arrResult = null;
            if (Utility.ValidateDataSet(objDataSet, table))
            {
                DataTable objTable = objDataSet.Tables[table];
                int recordCount = objTable.Rows.Count;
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
                arrResult = objDataSet.Tables[0].AsEnumerable()
                    .Select(r => new CDataRow(r))
                    .Select(cdr => new { Product = new BO.Product(cdr), Attribute = new BO.ProductAttribute(cdr), Supplier = new BO.Supplier(cdr) })
                    .GroupBy(x => x.Product.ID)
                    .Select(g =>
                    {
                        BO.Product objProduct = g.First().Product;
                        objProduct.ProductAttributes = g.Select(x => x.Attribute).Where(a => a.Id != 0).ToList();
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
            strBuilder.AppendFormat("<{0}>", element);
            strBuilder.AppendFormat("<ID>{0}</ID>", id);
            strBuilder.AppendFormat("<Name>{0}</Name>", System.Security.SecurityElement.Escape(name));
            strBuilder.AppendFormat("<Description>{0}</Description>", System.Security.SecurityElement.Escape(description));
            strBuilder.AppendFormat("<IsActive>{0}</IsActive>", isActive ? 1 : 0);
            strBuilder.AppendFormat("</{0}>", element);
            return strBuilder.ToString();
        }

        /// <summary>
        /// One Product element with its ID per product; an empty string for none.
        /// </summary>
        private static string SerializeProductIds(BO.Product[] arrProducts)
        {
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
