/*
 * Turns DataSets from the data-access Category object held in objCategory into category and
 * product business objects. Most methods fetch a DataSet, check it with Utility.ValidateDataSet,
 * then wrap each row of the first table in a CDataRow and build one object per row.
 * GetCategoryProducts does more. It reads the total count and the category from later tables and
 * asks the SOAP service for ERP prices by category code. It then merges rows that share a product
 * ID, derives each Price from markup or markdown settings, and attaches inventory from an optional
 * fourth table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RenreBex.Common;
using RenreBex.BO;
using RalviVia.BLL.P21ServiceReference;

namespace RalviVia.BLL
{
    public class Category
    {
        /// <summary>
        /// Every method in this class goes through this single data-access instance, and each BLL
        /// Category creates its own.
        /// </summary>
        RalviVia.DAL.Category objCategory = new DAL.Category();
        /// <summary>
        /// Returns null rather than an empty array when the DataSet fails validation, otherwise one
        /// Category per row of the first table, in row order.
        /// </summary>
        public RenreBex.BO.Category[] GetCategoryHierarchy(int shopperId)
        {
            RenreBex.BO.Category[] Categories = null;
            DataSet objDS = objCategory.GetCategoryHierarchy(shopperId);
            if (Utility.ValidateDataSet(objDS))
            {
                DataTable objDT = objDS.Tables[0];
                int iCnt = objDT.Rows.Count;
                Categories = new RenreBex.BO.Category[iCnt];
                for (int i = 0; i < iCnt; i++)
                {
                    Categories[i] = new RenreBex.BO.Category(new CDataRow(objDT.Rows[i]));
                }
            }
            return Categories;
        }

        /// <summary>
        /// Makes two separate data-access calls and fills Category and Products from the first
        /// table of each. Either field is left unassigned when its DataSet fails validation.
        /// </summary>
        public RenreBex.BO.CategoriesAndProducts GetSubCategoryProducts(int categoryId, int shopperID)
        {
            CategoriesAndProducts Result = new CategoriesAndProducts();
            DataSet objDS = objCategory.GetSubCategoryProducts(categoryId, shopperID);

            if (Utility.ValidateDataSet(objDS))
            {
                DataTable objDT = objDS.Tables[0];
                int iCnt = objDT.Rows.Count;
                Result.Category = new RenreBex.BO.Category[iCnt];
                for (int i = 0; i < iCnt; i++)
                {
                    Result.Category[i] = new RenreBex.BO.Category(new CDataRow(objDT.Rows[i]));
                }
            }

            // Requests index 0 with 100 records per page, an empty OrderBy and Direction true, so
            // products beyond that page are not returned here.
            DataSet objDSpr = objCategory.GetCategoryProducts(categoryId, shopperID, new PageingSorting() { RecordPerPage = 100, Index = 0, OrderBy = "", Direction = true });
            if (Utility.ValidateDataSet(objDSpr))
            {
                DataTable objDTN = objDSpr.Tables[0];
                int iCntt = objDTN.Rows.Count;
                Result.Products = new RenreBex.BO.Product[iCntt];
                for (int j = 0; j < iCntt; j++)
                {
                    Result.Products[j] = new RenreBex.BO.Product(new CDataRow(objDTN.Rows[j]));
                }
            }

            return Result;
        }

        /// <summary>
        /// Expects table 0 to hold product rows, table 1 to hold the total count in its first cell,
        /// table 2 to hold the category in its first row, and an optional table 3 to hold
        /// inventory. A product with several attributes arrives as several rows with the same ID.
        /// </summary>
        public CategoriesAndProducts GetCategoryProducts(int categoryId, int shopperId, PageingSorting objSort)
        {

            CategoriesAndProducts Result = new CategoriesAndProducts();
            RenreBex.BO.Category catData = null;
            DataSet objDS = objCategory.GetCategoryProducts(categoryId, shopperId, objSort);
            var productList = new List<RenreBex.BO.Product>();

            if (Utility.ValidateDataSet(objDS))
            {
                DataTable objDT = objDS.Tables[0];
                // The total comes from the first cell of the second table, not from counting the
                // rows of table 0.
                Result.TotalProductCount = Utility.ToInt(objDS.Tables[1].Rows[0][0]);

                DataTable catObj = objDS.Tables[2];
                CDataRow catRow = null;
                // The category row's CategoryCode is what the SOAP call sends. catRow is reused
                // below for each product row.
                catRow = new CDataRow(catObj.Rows[0]);

                int iCnt = objDT.Rows.Count;
                RenreBex.BO.Product[] Products = new RenreBex.BO.Product[iCnt];
                catData = new RenreBex.BO.Category(catRow);

                // If the SOAP call or the JSON parse throws, the catch logs it and leaves attr_data
                // as a fresh RootObject, so no ERP prices are applied.
                RootObject attr_data = new RootObject();
                using (ServiceSoapClient client = new ServiceSoapClient("ServiceSoap"))
                {
                    try
                    {
                        // The category code is sent as a string together with three fixed literal
                        // arguments. The JSON response is expected to carry a Response list whose
                        // entries have inv_mast_uid and price.
                        string _response = client.get_category_items_v2(Utility.ToString(catData.CategoryCode), "10950", "1", "1");
                        attr_data = JsonConvert.DeserializeObject<RootObject>(_response);
                    }
                    catch (Exception ex)
                    {
                        Log.Instance.Write(ex);
                    }
                }



                // The same row feeds the Product, its Category and its ProductAttribute, so every
                // row yields one attribute for its product.
                for (int i = 0; i < iCnt; i++)
                {
                    catRow = new CDataRow(objDT.Rows[i]);
                    Products[i] = new RenreBex.BO.Product(catRow);
                    Products[i].Category = new RenreBex.BO.Category(catRow);
                    Products[i].ProductAttribute = new ProductAttribute(catRow);
                }




                // Grouping on ID merges duplicate rows. The first row's scalar fields are kept and
                // ProductAttributes gathers the attribute from every row. For example, three rows
                // for ID 7 carrying attributes A, B and C become one product with the list [A, B,
                // C]. Price and ProductInventory are not copied here because they are set further
                // down.
                foreach (IGrouping<object, RenreBex.BO.Product> item in Products.GroupBy(x => new { x.ID }))
                {
                    productList.Add(item
                                .Select(x => new RenreBex.BO.Product
                                {
                                    ID = x.ID,
                                    Category = x.Category,
                                    ItemNo = x.ItemNo,
                                    ERPReferenceId = x.ERPReferenceId,
                                    PriceAttributeId = x.PriceAttributeId,
                                    IsMarkDown = x.IsMarkDown,
                                    IsPercentage = x.IsPercentage,
                                    RateValue = x.RateValue,
                                    Description = x.Description,
                                    Shopper = x.Shopper,
                                    UOM = x.UOM,
                                    Order = x.Order,
                                    ProductAttributes = item.Select(y => y.ProductAttribute).ToList(),

                                }).FirstOrDefault());
                }



                Result.Products = productList.ToArray();

                // No prices are applied when deserialization yielded null or the response has no
                // Response list.
                if (attr_data != null && attr_data.Response != null)
                foreach (var item1 in attr_data.Response)
                {
                    // ERPReferenceId is converted to int and matched against inv_mast_uid, taking
                    // the first match. Products with PriceAttributeId 0 get no price from this
                    // loop.
                    RenreBex.BO.Product objChk = Result.Products.Where(x => Utility.ToInt(x.ERPReferenceId) == item1.inv_mast_uid).FirstOrDefault();
                    decimal _price = 0.0M;
                    if (objChk != null && objChk.PriceAttributeId != 0)
                    {
                        if (!objChk.IsMarkDown)
                        {
                            if (objChk.IsPercentage)
                            {
                                // Percentage markup works as price + price * rate / 100, with the
                                // division applying to the product only. A price of 50 at rate 10
                                // gives 50 + 500 / 100 = 55.
                                _price = (Utility.ToDecimal(item1.price) + (Utility.ToDecimal(item1.price) * (Utility.ToDecimal(objChk.RateValue))) / 100);
                            }
                            else
                            {
                                // Flat markup adds RateValue directly, so a price of 50 at rate 10
                                // gives 60.
                                _price = (objChk.RateValue + (Utility.ToDecimal(item1.price)));
                            }
                        }
                        else
                        {
                            if (objChk.IsPercentage)
                            {
                                // Percentage markdown subtracts price * rate / 100, so a price of
                                // 50 at rate 10 gives 45.
                                _price = Utility.ToDecimal(item1.price) - (Utility.ToDecimal(item1.price) * (Utility.ToDecimal(objChk.RateValue))) / 100;
                            }
                            else
                            {
                                // Flat markdown subtracts RateValue, so a price of 50 at rate 10
                                // gives 40.
                                _price = (Utility.ToDecimal(item1.price)) - objChk.RateValue;
                            }

                        }
                        // Assigns to the first product whose ERPReferenceId equals the matched
                        // one. Products that no Response entry matches have no Price assigned by
                        // this method.
                        Result.Products.Where(x => x.ERPReferenceId == objChk.ERPReferenceId).FirstOrDefault().Price = Utility.ToDecimal(_price);
                    }
                }



                // Inventory is attached only when the procedure returns a fourth table. Otherwise
                // ProductInventory is left unassigned.
                if (objDS.Tables.Count > 3)
                {
                    DataTable productInv = objDS.Tables[3];
                    int Cnt = productInv.Rows.Count;
                    RenreBex.BO.Product[] inventoryProducts = null;
                    inventoryProducts = new RenreBex.BO.Product[Cnt];
                    for (int i = 0; i < Cnt; i++)
                    {
                        // Each inventory row is turned into a Product only to carry its ID next to
                        // the ProductInventory built from the same row.
                        inventoryProducts[i] = new RenreBex.BO.Product(new CDataRow(productInv.Rows[i]));
                        inventoryProducts[i].ProductInventory = new ProductInventory(new CDataRow(productInv.Rows[i]));
                    }

                    foreach (var item1 in Result.Products)
                    {
                        // The first inventory row with a matching ID wins. Because the grouping
                        // above left one product per ID, the lookup below finds item1 itself.
                        RenreBex.BO.Product objinv = inventoryProducts.Where(x => x.ID == item1.ID).FirstOrDefault();
                        if (objinv != null)
                        {
                            Result.Products.Where(x => x.ID == objinv.ID).FirstOrDefault().ProductInventory = objinv.ProductInventory;
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// listId selects how the first table is read. The value 2 reads it as product rows, and
        /// any other value reads it as category rows.
        /// </summary>
        public CategoriesAndProducts GetCategoryListAndProductListbyId(int categoryId, int listId)
        {

            CategoriesAndProducts Result = new CategoriesAndProducts();
            DataSet objDS = objCategory.GetCategoryListAndProductListbyId(categoryId, listId);

            if (Utility.ValidateDataSet(objDS))
            {
                DataTable objDT = objDS.Tables[0];
                int iCnt = objDT.Rows.Count;
                if (listId == 2)
                {
                    // The array first holds one product per row and is then replaced by the
                    // grouped array built below.
                    Result.Products = new RenreBex.BO.Product[iCnt];
                    var productList = new List<RenreBex.BO.Product>();
                    for (int i = 0; i < iCnt; i++)
                    {
                        Result.Products[i] = new RenreBex.BO.Product(new CDataRow(objDT.Rows[i]));
                    }
                    // Groups on ID as in GetCategoryProducts, but the rows are built with the
                    // Product constructor alone. Each collected ProductAttribute is therefore
                    // whatever that constructor leaves on it, and Shopper, UOM and Order are not
                    // copied.
                    foreach (IGrouping<object, RenreBex.BO.Product> item in Result.Products.GroupBy(x => new { x.ID }))
                    {
                        productList.Add(item
                                    .Select(x => new RenreBex.BO.Product
                                    {
                                        ID = x.ID,
                                        Category = x.Category,
                                        ItemNo = x.ItemNo,
                                        ERPReferenceId = x.ERPReferenceId,
                                        PriceAttributeId = x.PriceAttributeId,
                                        IsMarkDown = x.IsMarkDown,
                                        IsPercentage = x.IsPercentage,
                                        RateValue = x.RateValue,
                                        Description = x.Description,
                                        ProductAttributes = item.Select(y => y.ProductAttribute).ToList(),

                                    }).FirstOrDefault());
                    }
                    Result.Products = productList.ToArray();
                }
                else
                {
                    // Category is filled only in this branch, and Products only in the other, so
                    // one of the two stays unassigned.
                    Result.Category = new RenreBex.BO.Category[iCnt];
                    for (int i = 0; i < iCnt; i++)
                    {
                        Result.Category[i] = new RenreBex.BO.Category(new CDataRow(objDT.Rows[i]));
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Same mapping as GetCategoryHierarchy but backed by the B2B data-access query. It returns
        /// null when validation fails.
        /// </summary>
        public RenreBex.BO.Category[] B2BGetCategoryHierarchy(int shopperId)
        {
            RenreBex.BO.Category[] Categories = null;
            DataSet objDS = objCategory.B2BGetCategoryHierarchy(shopperId);
            if (Utility.ValidateDataSet(objDS))
            {
                DataTable objDT = objDS.Tables[0];
                int iCnt = objDT.Rows.Count;
                Categories = new RenreBex.BO.Category[iCnt];
                for (int i = 0; i < iCnt; i++)
                {
                    Categories[i] = new RenreBex.BO.Category(new CDataRow(objDT.Rows[i]));
                }
            }
            return Categories;
        }

        /// <summary>
        /// Returns one Category per row that the data layer returns for ParentId, or null when the
        /// DataSet fails validation.
        /// </summary>
        public RenreBex.BO.Category[] GetCategoryByParentId(int ParentId)
        {
            RenreBex.BO.Category[] Categories = null;
            DataSet objDS = objCategory.GetCategoryByParentId(ParentId);
            if (Utility.ValidateDataSet(objDS))
            {
                DataTable objDT = objDS.Tables[0];
                int iCnt = objDT.Rows.Count;
                Categories = new RenreBex.BO.Category[iCnt];
                for (int i = 0; i < iCnt; i++)
                {
                    Categories[i] = new RenreBex.BO.Category(new CDataRow(objDT.Rows[i]));
                }
            }
            return Categories;
        }

        /// <summary>
        /// Takes no filter and maps every returned row. It returns null when validation fails.
        /// </summary>
        public RenreBex.BO.Category[] B2BGetAllCategory()
        {
            RenreBex.BO.Category[] Categories = null;
            DataSet objDS = objCategory.B2BGetAllCategory();
            if (Utility.ValidateDataSet(objDS))
            {
                DataTable objDT = objDS.Tables[0];
                int iCnt = objDT.Rows.Count;
                Categories = new RenreBex.BO.Category[iCnt];
                for (int i = 0; i < iCnt; i++)
                {
                    Categories[i] = new RenreBex.BO.Category(new CDataRow(objDT.Rows[i]));
                }
            }
            return Categories;
        }
    }
}
