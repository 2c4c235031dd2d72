/*
 * Turns data sets from the data-access ProductGroup manager into business objects for product
 * groups, product classes, discount groups and product search settings. It also turns group edits
 * into XML fragments that the manager saves. Each public method makes one call on the shared
 * objManager, checks the result with Utility.ValidateDataSet and maps rows through CDataRow into
 * BO types. When validation fails, most methods return null, but GetProductsAssociateGroup returns
 * an empty CustomGrid. Paged reads take the page of rows from the first table and a single total
 * count from the second, and save and delete calls return a Groups holding only the ID from the
 * first result cell.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using System.Linq;
using System.Text.RegularExpressions;
using RenreBex.DAL;
using RenreBex.BO;
using RenreBex.Promotions;
using RenreBex.Common;
using Promo = RenreBex.Promotions;

namespace RenreBex.BLL
{
    public class ProductGroup
    {
        /// <summary>
        /// This is the only data-access instance and is created along with this object. Every
        /// method sends its database call through it, and the class keeps no other state between
        /// calls.
        /// </summary>
        private RenreBex.DAL.ProductGroup objManager = new RenreBex.DAL.ProductGroup();

        #region Group
        /// <summary>
        /// Each row of the first table becomes one Groups, so the array length equals the row
        /// count. The result stays null when the data set fails validation.
        /// </summary>
        public Groups[] GetAllActiveProductGroup(int userId, string filter)
        {
            DataSet objDataSet = objManager.GetAllActiveProductGroup(userId, filter);
            Groups[] objPGroup = null;
            if (Utility.ValidateDataSet(objDataSet))
            {
                int rowCount = objDataSet.Tables[0].Rows.Count;
                objPGroup = new Groups[rowCount];
                for (int i = 0; i < rowCount; i++)
                {
                    objPGroup[i] = new Groups(new CDataRow(objDataSet.Tables[0].Rows[i]));
                }

            }
            return objPGroup;
        }

        /// <summary>
        /// Fills a CustomGrid for one page. Rows of the first table become Groups, and the first
        /// cell of the second table is taken as the total record count across all pages.
        /// </summary>
        public CustomGrid GetProductGroup(PageingSorting objpage, int userId, string filter)
        {
            DataSet objDataSet = objManager.GetProductGroup(objpage, userId, filter);
            CustomGrid objPGroup = null;
            if (Utility.ValidateDataSet(objDataSet))
            {
                int rowCount = objDataSet.Tables[0].Rows.Count;
                objPGroup = new CustomGrid();
                objPGroup.ProductGroup = new Groups[rowCount];
                for (int i = 0; i < rowCount; i++)
                {
                    objPGroup.ProductGroup[i] = new Groups(new CDataRow(objDataSet.Tables[0].Rows[i]));
                }
                objPGroup.TotalRecordCount = Utility.ToInt(objDataSet.Tables[1].Rows[0][0]);

            }
            return objPGroup;
        }
        /// <summary>
        /// Get Product Group AND DETAILSBY ID
        /// </summary>
        public BO.Product[] GetProductGroupDetailsbyID(int _groupId)
        {
            BO.Product[] objProGroupIdDetails = null;
            DataSet objDataSet = objManager.GetProductGroupDetailsbyID(_groupId);
            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable dtGroupId = objDataSet.Tables[0];
                int rowCount = dtGroupId.Rows.Count;
                objProGroupIdDetails = new BO.Product[rowCount];
                CDataRow drCurrentRow = null;
                // The group's own columns are read from the first row alone, and that single
                // Groups object is attached later.
                drCurrentRow = new CDataRow(dtGroupId.Rows[0]);
                Groups obGroup = new Groups(drCurrentRow);

                for (int j = 0; j < rowCount; j++)
                {
                    objProGroupIdDetails[j] = new BO.Product(new CDataRow(dtGroupId.Rows[j]));
                }

                // Only the first element receives the Group object, so callers that need the group
                // must read it from index 0.
                objProGroupIdDetails.FirstOrDefault().Group = obGroup;
            }
            return objProGroupIdDetails;
        }

        /// <summary>
        /// Save Group And ProductId List
        /// </summary>
        public Groups SaveProductGroupandID(Groups objGroup, string _productId, int _userId)
        {
            Groups objGroups = null;
            // Both parts go to the manager as XML text. For example, group ID 4 named Tools with
            // "12,15" gives <ProductGroup><ID>4</ID><NAME>Tools</NAME></ProductGroup> followed by
            // two GridProductID elements holding 12 and 15.
            string serviceProduct = SerializeProductGroup(objGroup);
            string serviceID = SerializeProductId(_productId);
            DataSet dsGroup = objManager.SaveProductGroupandID(serviceProduct, serviceID, _userId);
            if (Utility.ValidateDataSet(dsGroup))
            {
                // Only the ID from the first cell of the first table is set, and the other Groups
                // fields keep their defaults.
                objGroups = new Groups()
                {
                    ID = Utility.ToInt(dsGroup.Tables[0].Rows[0][0])
                };
            }
            return objGroups;
        }
        /// <summary>
        /// Serializing Product Group
        /// </summary>
        private string SerializeProductGroup(Groups objGroup)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendFormat("<ProductGroup>");
            strBuilder.AppendFormat("<ID>{0}</ID>", objGroup.ID);
            // Escape replaces XML special characters such as < and & in the name so the fragment
            // stays well formed. The element is spelled NAME here, unlike the Name written by
            // SerializeProductGroupobject.
            strBuilder.AppendFormat("<NAME>{0}</NAME>", System.Security.SecurityElement.Escape(objGroup.Name));
            strBuilder.AppendFormat("</ProductGroup>");
            return strBuilder.ToString();
        }
        /// <summary>
        /// Serializing Product Id
        /// </summary>
        private string SerializeProductId(string _productId)
        {
            StringBuilder strBuilder = new StringBuilder();
            // Pieces are not trimmed or checked, so "12, 15" sends " 15" with its leading space.
            // An empty input string yields one empty PRODUCTID element.
            string[] arrProductId = _productId.Split(',');
            foreach (string product in arrProductId)
            {
                strBuilder.AppendFormat("<GridProductID>");
                strBuilder.AppendFormat("<PRODUCTID>{0}</PRODUCTID>", System.Security.SecurityElement.Escape(product));
                strBuilder.AppendFormat("</GridProductID>");
            }
            return strBuilder.ToString();
        }
        /// <summary>
        /// Delete ProductGroup and ProductId Association
        /// </summary>
        public Groups DeleteProductGroupandId(int _productId, int _groupId)
        {
            Groups obGroups = null;
            // Removes one product from one group. The returned Groups carries only the ID read
            // from the first result cell.
            DataSet dsGroup = objManager.DeleteProductGroupandId(_productId, _groupId);
            if (Utility.ValidateDataSet(dsGroup))
            {
                obGroups = new Groups()
                {
                    ID = Utility.ToInt(dsGroup.Tables[0].Rows[0][0])
                };
            }
            return obGroups;
        }

        /// <summary>
        /// Maps every row of the first table to a ProductClass, or returns null when the data set
        /// fails validation.
        /// </summary>
        public ProductClass[] GetProductClass(int UserId, string filter)
        {
            ProductClass[] objProClass = null;
            DataSet objDataSet = objManager.GetProductClass(UserId, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable dtProGroup = objDataSet.Tables[0];
                int rowCount = dtProGroup.Rows.Count;
                objProClass = new ProductClass[rowCount];

                for (int j = 0; j < rowCount; j++)
                {
                    objProClass[j] = new ProductClass(new CDataRow(dtProGroup.Rows[j]));
                }
            }
            return objProClass;
        }
        /// <summary>
        /// Uses the same row-to-object mapping as GetProductClass but produces DiscountGroup
        /// objects.
        /// </summary>
        public DiscountGroup[] GetProductDisCountGroup(int UserId, string filter)
        {
            DiscountGroup[] objProDisGroup = null;
            DataSet objDataSet = objManager.GetProductDisCountGroup(UserId, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable dtProDisGroup = objDataSet.Tables[0];
                int rowCount = dtProDisGroup.Rows.Count;
                objProDisGroup = new DiscountGroup[rowCount];

                for (int j = 0; j < rowCount; j++)
                {
                    objProDisGroup[j] = new DiscountGroup(new CDataRow(dtProDisGroup.Rows[j]));
                }
            }
            return objProDisGroup;
        }
        /// <summary>
        /// Save and Update ProductGroup
        /// </summary>
        public Groups SaveAndUpdateProductGroup(Groups boGroups, BO.Product[] ProductIds, int UserId)
        {
            Groups obGroup = null;
            // Unlike SaveProductGroupandID, this path also sends Description and IsActive. It
            // takes product IDs from Product objects rather than from a comma list.
            string serProGroup = SerializeProductGroupobject(boGroups);
            string serProductId = SerializeProductIdList(ProductIds);
            DataSet dsProGroup = objManager.SaveAndUpdateProductGroup(serProGroup, serProductId, UserId);
            if (Utility.ValidateDataSet(dsProGroup))
            {
                obGroup = new Groups()
                {
                    ID = Utility.ToInt(dsProGroup.Tables[0].Rows[0][0])
                };
            }
            return obGroup;
        }
        /// <summary>
        /// Serializing Product Group
        /// </summary>
        private string SerializeProductGroupobject(Groups objGroup)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendFormat("<ProductGroup>");
            strBuilder.AppendFormat("<ID>{0}</ID>", objGroup.ID);
            strBuilder.AppendFormat("<Name>{0}</Name>", System.Security.SecurityElement.Escape(objGroup.Name));
            strBuilder.AppendFormat("<Description>{0}</Description>", System.Security.SecurityElement.Escape(objGroup.Description));
            // A bool formats here as True or False, not as 1 or 0.
            strBuilder.AppendFormat("<IsActive>{0}</IsActive>", objGroup.IsActive);
            strBuilder.AppendFormat("</ProductGroup>");
            return strBuilder.ToString();
        }
        /// <summary>
        /// Serializing Product Id List
        /// </summary>
        private string SerializeProductIdList(BO.Product[] ProductIds)
        {
            StringBuilder strBuilder = new StringBuilder();
            // A null array produces one Product element with ID 0, but an empty array produces an
            // empty string, so the manager receives the two cases differently.
            if (ProductIds != null)
            {
                foreach (BO.Product productIds in ProductIds)
                {
                    strBuilder.AppendFormat("<Product>");
                    strBuilder.AppendFormat("<ID>{0}</ID>", productIds.ID);
                    strBuilder.AppendFormat("</Product>");
                }
            }
            else
            {
                strBuilder.AppendFormat("<Product>");
                strBuilder.AppendFormat("<ID>{0}</ID>", 0);
                strBuilder.AppendFormat("</Product>");
            }
            return strBuilder.ToString();
        }
        /// <summary>
        /// Get ProductId Not Associate with selected Group
        /// </summary>
        public BO.Product[] GetProductsNotAssociateGroup(int pgroupId)
        {
            BO.Product[] obProducts = null;
            // Each row becomes a Product. Which products count as outside the group is decided by
            // the manager's query.
            DataSet objDataSet = objManager.GetProductsNotAssociateGroup(pgroupId);
            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable dtProduct = objDataSet.Tables[0];
                int rowCount = dtProduct.Rows.Count;
                obProducts = new BO.Product[rowCount];

                for (int j = 0; j < rowCount; j++)
                {
                    obProducts[j] = new BO.Product(new CDataRow(dtProduct.Rows[j]));
                }
            }
            return obProducts;
        }
        /// <summary>
        /// Get Product Associate with selected Group
        /// </summary>
        public CustomGrid GetProductsAssociateGroup(int groupId, PageingSorting objsort, int userId, string filter)
        {
            // The grid is created before the call, so a failed validation still returns an empty
            // grid rather than null.
            CustomGrid objCusGrid = new CustomGrid();
            DataSet objDataSet = objManager.GetProductsAssociateGroup(groupId, objsort, userId, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                // The data set carries four tables: the page of products, the total count, one row
                // per supplier part, and one row per description attribute. The last two are
                // matched to products by ID below.
                DataTable dtProduct = objDataSet.Tables[0];
                int rowCount = dtProduct.Rows.Count;
                BO.Product[] arrProduct = new BO.Product[rowCount];

                CDataRow drCurrentRow = null;

                for (int j = 0; j < rowCount; j++)
                {
                    drCurrentRow = new CDataRow(dtProduct.Rows[j]);
                    arrProduct[j] = new BO.Product(drCurrentRow);
                }

                DataTable dtProSuppList = objDataSet.Tables[2];
                rowCount = dtProSuppList.Rows.Count;
                BO.Product[] arrProSuppartList = new BO.Product[rowCount];
                for (int j = 0; j < rowCount; j++)
                {
                    drCurrentRow = new CDataRow(dtProSuppList.Rows[j]);
                    arrProSuppartList[j] = new BO.Product(drCurrentRow);
                }

                DataTable dtProDesc = objDataSet.Tables[3];
                rowCount = dtProDesc.Rows.Count;
                BO.Product[] arrProDesc = new BO.Product[rowCount];
                for (int j = 0; j < rowCount; j++)
                {
                    drCurrentRow = new CDataRow(dtProDesc.Rows[j]);
                    arrProDesc[j] = new BO.Product(drCurrentRow);
                }

                // Each product's supplier parts and descriptions are joined with ", " from rows
                // whose ID matches. For example, product 3 with part rows A1 and B2 gets "A1, B2",
                // and a product with no matching rows gets an empty string. The lambdas capture i
                // but run at once through ToArray, so each one sees the current index.
                for (int i = 0; i < arrProduct.Length; i++)
                {
                    arrProduct[i].SupplierPartList = string.Join(", ", arrProSuppartList.Where(s => s.ID == arrProduct[i].ID).Select(s => s.Suplier.PartNo).ToArray());
                    arrProduct[i].Description = string.Join(", ", arrProDesc.Where(s => s.ID == arrProduct[i].ID).Select(s => s.ProductAttribute.StringValue).ToArray());
                }

                // As in GetProductGroup, the total count comes from the first cell of the second
                // table.
                objCusGrid.TotalRecordCount = Utility.ToInt(objDataSet.Tables[1].Rows[0][0]);
                objCusGrid.Products = arrProduct.ToArray();
            }
            return objCusGrid;
        }
        /// <summary>
        /// Update ProductGroup IsActive Status By Id
        /// </summary>
        public string UpdateProductGroupIsActiveStatusByID(int groupId, bool IsActive, int UserID)
        {
            // The manager's string result is passed back unchanged, and the data layer decides
            // what it means.
            string val = objManager.UpdateProductGroupIsActiveStatusByID(groupId, IsActive, UserID);
            return val;
        }
        
         /// <summary>
        /// Delete ProductGroup and Child
        /// </summary>
        public Groups DeleteProductGroup(int pgroupId, int UserID)
        {
            Groups obGroups = null;
            // Returns a Groups holding the ID from the first result cell when the delete call
            // yields a valid data set.
            DataSet dsGroup = objManager.DeleteProductGroup(pgroupId, UserID);
            if (Utility.ValidateDataSet(dsGroup))
            {
                obGroups = new Groups()
                {
                    ID = Utility.ToInt(dsGroup.Tables[0].Rows[0][0])
                };
            }
            return obGroups;
        }
        #endregion


        #region Search Keypad Buttons
        /// <summary>
        ///  Gte Product Search Buttons
        /// </summary>
        public SearchSettings[] GetProductSearchSettings(string settingType)
        {
            SearchSettings[] objSearchSetting = null;
            // Each row of the first table becomes a SearchSettings for the requested setting type.
            DataSet objDataSet = objManager.GetProductSearchSettings(settingType);
            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable dtProSearch = objDataSet.Tables[0];
                int rowCount = dtProSearch.Rows.Count;
                objSearchSetting = new SearchSettings[rowCount];

                for (int j = 0; j < rowCount; j++)
                {
                    objSearchSetting[j] = new SearchSettings(new CDataRow(dtProSearch.Rows[j]));
                }
            }
            return objSearchSetting;
        }
        /// <summary>
        /// Get Product Search Based on Selected Text
        /// </summary>
        public BO.Product[] GetProductSearchBySettings(string settingName, string settingValue, string productSearchvalues, int productGroupId, int _userId, string filter)
        {
            BO.Product[] objArrProduct = null;
            DataSet objDataSet = objManager.GetProductSearchBySettings(settingName, settingValue, productSearchvalues, productGroupId, _userId, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable dtSettings = objDataSet.Tables[0];
                int rowCount = dtSettings.Rows.Count;
                CDataRow drSupplierRow = null;
                objArrProduct = new BO.Product[rowCount];
                // Each row is read three times, into a Product, its ProductAttribute and its
                // Supplier, so that rows repeating a product can be merged below.
                for (int j = 0; j < rowCount; j++)
                {
                    drSupplierRow = new CDataRow(dtSettings.Rows[j]);
                    objArrProduct[j] = new BO.Product(drSupplierRow);
                    objArrProduct[j].ProductAttribute = new ProductAttribute(drSupplierRow);
                    objArrProduct[j].Suplier = new BO.Supplier(drSupplierRow);
                }

                var pp = new List<BO.Product>();
                // Rows are grouped by product ID. The anonymous key compares by value, and the
                // groups keep the order in which each ID first appears.
                var productList = objArrProduct.GroupBy(x => new { x.ID });

                foreach (var item in productList)
                {
                    // One Product is built per group. ID and ItemNo come from the group's first
                    // row, while ProductAttributes and lstSupplier gather every row of the group.
                    // For example, rows (5, A, S1), (5, B, S2) and (7, C, S3) become product 5
                    // with [A, B] and [S1, S2] and product 7 with [C] and [S3].
                    pp.Add(item.Select(x => new BO.Product
                    {
                        ID = x.ID,
                        ItemNo = x.ItemNo,
                        ProductAttributes = item.Select(y => y.ProductAttribute).ToList(),
                        lstSupplier = item.Select(y => y.Suplier).ToList()
                    }).FirstOrDefault());
                }

                // The merged list replaces the per-row array, so the returned length is the number
                // of distinct product IDs, not the row count.
                objArrProduct = pp.ToArray();
            }
            return objArrProduct;
        }
        #endregion

    }
}
