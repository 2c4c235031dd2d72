/*
 * Business-layer wrapper over the dealer-portal data manager for allowed and restricted rules that
 * cover products, categories, suppliers, locations and assemblies. Each read method calls the
 * matching method on one shared data-access instance and checks the returned DataSet with
 * Utility.ValidateDataSet. It then maps rows of the first table into business objects through
 * CDataRow. On failed validation it returns null, or an empty array for the product searches. The
 * two product searches merge rows by product ID, pick a description from attributes and filter the
 * result. Rule saving concatenates markup fragments from two internal helpers and sends them in
 * one data-access call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RenreBex.BO;
using System.Data;
using RenreBex.Common;
namespace RenreBex.BLL.DealerPortal
{
    public class Product
    {
        /// <summary>
        /// Single data-access instance created with each business object; every method here
        /// delegates its database work to it, and it is the only state the methods share.
        /// </summary>
        private RenreBex.DAL.DealerPortal.Product objManager = new RenreBex.DAL.DealerPortal.Product();

        public Product()
        {
        }

        #region ProductsAllowedandRestrictedDealerPortal

        /// <summary>
        /// Only the Customer array of the grid is filled, with one Detail per row of the first
        /// table, whatever the type argument is. When the DataSet fails validation the method
        /// returns null, not an empty grid, so callers must test for null.
        /// </summary>
        public RenreBex.BO.CustomGrid SearchDealerRestrictedandAllowdCustomerandCompany(int websiteId, string searchName, int type, int _userId, string filter)    
        {
            RenreBex.BO.CustomGrid x = null;
            System.Data.DataSet ds = objManager.SearchDealerRestrictedandAllowdCustomerandCompany(websiteId, searchName, type, _userId, filter);
            // If validation fails, x keeps its initial null and is returned as is.
            if (Utility.ValidateDataSet(ds))
            {
                x = new RenreBex.BO.CustomGrid();
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                x.Customer = new RenreBex.BO.Customer.Detail[count];
                for (int i = 0; i < count; i++)
                {
                    x.Customer[i] = new RenreBex.BO.Customer.Detail(new RenreBex.BO.CDataRow(dt.Rows[i]));
                }
            }
            return x;
        }
        /// <summary>
        /// Paged grid: each row of the first table yields one Website carrying a Product. The first
        /// cell of the second table supplies the total count for paging. For example, a page of 20
        /// rows with a stored total of 135 gives a Website array of length 20 and TotalRecordCount
        /// 135.
        /// </summary>
        public RenreBex.BO.CustomGrid GetAllowedAndRestrictedDealerItems(int websiteId, int typeID, PageingSorting objsort, int userId, int customerid, int custGrpId, int companyId, string filter)
        {
            RenreBex.BO.CustomGrid x = null;
            System.Data.DataSet ds = objManager.GetAllowedAndRestrictedDealerItems(websiteId, typeID, objsort, userId, customerid, custGrpId, companyId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                x = new RenreBex.BO.CustomGrid();
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                RenreBex.BO.DealerPortal.Website[] m_website = new RenreBex.BO.DealerPortal.Website[count];
                RenreBex.BO.CDataRow _cDr = null;
                for (int i = 0; i < count; i++)
                {
                    // One CDataRow wraps the row so the website and its product are both read from
                    // the same row's columns.
                    _cDr = new RenreBex.BO.CDataRow(dt.Rows[i]);
                    m_website[i] = new RenreBex.BO.DealerPortal.Website(_cDr);
                    m_website[i].Product = new RenreBex.BO.Product(_cDr);
                }
                x.Website = m_website;
                // This reads a second table, so the DataSet must contain at least two tables with
                // a row in the second one whenever validation passes.
                x.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return x;
        }
        /// <summary>
        /// Pass-through: the string produced by the data-access method is returned unchanged.
        /// </summary>
        public string AllowedDealerRestrictedbtmCheck(int websiteid, int typeId, int IsAllowed, int IsRestricted, int userId, int customerid, int custGrpId, int companyId)
        {
            return objManager.AllowedDealerRestrictedbtmCheck(websiteid, typeId, IsAllowed, IsRestricted, userId, customerid, custGrpId, companyId);
        }
        /// <summary>
        /// Each returned row carries one product, one attribute and one supplier, so a product with
        /// several attributes spans several rows. Those rows are merged per product ID, given a
        /// description and filtered by attribute. The result is never null: a failed DataSet yields
        /// an empty array.
        /// </summary>
        public RenreBex.BO.Product[] GetDealerProductSearchForRestricted(int websiteId, string typename, string typeValue, string searchText, int _userId, int customerid, int custGrpId, int companyId,string filter)
        {
            RenreBex.BO.Product[] Result = null;
            System.Data.DataSet ds = objManager.GetDealerProductSearchForRestricted(websiteId, typename, typeValue, searchText, _userId, customerid, custGrpId, companyId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                RenreBex.BO.CDataRow _cDr = null;
                Result = new RenreBex.BO.Product[count];
                for (int i = 0; i < count; i++)
                {
                    // The product, its attribute and its supplier are all built from the same row
                    // wrapper, so each row contributes one of each.
                    _cDr = new RenreBex.BO.CDataRow(dt.Rows[i]);
                    Result[i] = new RenreBex.BO.Product(_cDr);
                    Result[i].ProductAttribute = new RenreBex.BO.ProductAttribute(_cDr);
                    Result[i].Suplier = new RenreBex.BO.Supplier(_cDr);

                }
                //linq query written to implement the group by operation
                List<RenreBex.BO.Product> _Query = new List<RenreBex.BO.Product>();
                // Grouping merges rows that share an ID. Rows (ID 7, attribute A), (ID 7,
                // attribute B) and (ID 9, attribute C) give two products: 7 with attributes [A, B]
                // and two supplier entries, and 9 with [C]. ItemNo comes from the first row of
                // each group. No other product field is copied, so results carry only ID, ItemNo,
                // the two lists and the description set below. LINQ grouping keeps groups in the
                // order of each ID's first row.
                var query =
                    from item in Result
                    group item by new { item.ID } into mygroup
                    select new RenreBex.BO.Product
                    {
                        ID = mygroup.Key.ID,
                        ItemNo = mygroup.FirstOrDefault().ItemNo,
                        ProductAttributes = mygroup.Select(x => x.ProductAttribute).ToList(),
                        lstSupplier = mygroup.Select(x => x.Suplier).ToList()
                    };
                // The query is deferred; this loop runs it once and stores the merged products in
                // _Query.
                foreach (var item in query)
                {
                    _Query.Add(item);
                }


                // Result now holds the same instances as _Query, one per distinct ID.
                Result = _Query.ToArray();
                foreach (var item in Result)
                {

                    // Since IDs are unique after grouping, this finds the very instance held in
                    // item. Its full attribute list is read here before the assignment at the end
                    // of the loop narrows item.ProductAttributes.
                    var data = _Query.Where(x => x.ID == item.ID).FirstOrDefault();
                    if (data.ProductAttributes != null)
                    {
                        // Description rule: use a non-empty Short_Description; otherwise use a
                        // non-empty Description. For example, an empty Short_Description with
                        // Description "Widget" gives "Widget". If neither attribute has text,
                        // Description is left unset.
                        if (data.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() != null)
                        {
                            if (!string.IsNullOrEmpty(data.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue))
                            {
                                item.Description = data.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue;
                            }
                            else if (data.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                            {
                                if (!string.IsNullOrEmpty(data.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                {
                                    item.Description = data.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                }
                            }
                        }
                        // Covers the case where no Short_Description attribute exists at all. This
                        // block and the one above test opposite conditions, so at most one of them
                        // runs.
                        if (data.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() == null)
                        {
                            if (data.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                            {
                                if (!string.IsNullOrEmpty(data.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                {
                                    item.Description = data.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                }
                            }
                        }

                    }
                    // Keeps only the attributes whose Id equals typeValue read as an int. With
                    // typeValue "12", a product with attributes of Id 12 and Id 15 keeps just the
                    // Id 12 one.
                    item.ProductAttributes = data.ProductAttributes.Where(x => x.Id == Utility.ToInt(typeValue)).ToList();
                }

            }
            // A failed DataSet leaves Result null. Replacing it with an empty array lets the
            // filtering below run and gives callers an empty array.
            Result = Result ?? new RenreBex.BO.Product[0];
            // Searches by "Catalog ItemNo" or "Supplier PartNo" keep every merged product. Any
            // other type name drops products that have no attribute left after the Id filter. For
            // example, typename "Color" with typeValue "12" removes products lacking an attribute
            // of Id 12.
            if (typename == "Catalog ItemNo" || typename == "Supplier PartNo")
            {
                Result = Result.ToArray();
            }
            else
            {
                Result = Result.Where(x => x.ProductAttributes.Count != 0).ToArray();
            }

            return Result;
        }
        /// <summary>
        /// Builds one concatenated fragment in the order Product, Supplier, Location, Category,
        /// Assembly. A rule object contributes only when it is non-null and its item array is
        /// non-empty. Category and Assembly also add a flag element first when IsAllowed has a
        /// value. The method returns the resCompany value from the first row of the first result
        /// table, or 0 when the DataSet fails validation.
        /// </summary>
        public int AddDealerAllowedAndRestrictedRules(RenreBex.BO.AllowedAndRestrictedRules.ProductRules objProductRules, RenreBex.BO.AllowedAndRestrictedRules.CategoryRules objCategoryRules, RenreBex.BO.AllowedAndRestrictedRules.SupplierRules objSupplierRules, RenreBex.BO.AllowedAndRestrictedRules.LocationRules objLocationRules, RenreBex.BO.AllowedAndRestrictedRules.AssembliesRules objAssemblyRules, int userId, int WebsiteId) 
        {
            // Starts as null; C# concatenation treats null as empty, so the first += just yields
            // its fragment. If no rule contributes, null is what reaches the data-access call.
            string Serialize = null;
            //Product Rule
            if (objProductRules != null)
            {
                if (objProductRules.Products != null)
                {
                    if (objProductRules.Products.Length > 0)
                    {
                        if (objProductRules.Products.Length > 0)
                        {
                            // Each call to SerializableObjects emits one wrapper element per item
                            // in the rule's array.
                            Serialize += SerializableObjects("Product", objProductRules.Products, objProductRules.Customers, objProductRules.Companys, objProductRules.Groups, objProductRules.IsAllowed);
                        }
                    }
                }
            }

            //Supplier Rule
            if (objSupplierRules != null)
            {
                if (objSupplierRules.Suppliers != null)
                {
                    if (objSupplierRules.Suppliers.Length > 0)
                    {
                        if (objSupplierRules.Suppliers.Length > 0)
                        {
                            Serialize += SerializableObjects("Supplier", objSupplierRules.Suppliers, objSupplierRules.Customers, objSupplierRules.Companys, objSupplierRules.Groups, objSupplierRules.IsAllowed);
                        }
                    }
                }
            }

            //Locations Rule
            if (objLocationRules != null)
            {
                if (objLocationRules.Locations != null)
                {
                    if (objLocationRules.Locations.Length > 0)
                    {
                        if (objLocationRules.Locations.Length > 0)
                        {
                            Serialize += SerializableObjects("Location", objLocationRules.Locations, objLocationRules.Customers, objLocationRules.Companys, objLocationRules.Groups, objLocationRules.IsAllowed);
                        }
                    }
                }
            }

            //Category Rules
            if (objCategoryRules != null)
            {
                if (objCategoryRules.Categories != null)
                {
                    if (objCategoryRules.Categories.Length > 0)
                    {
                        // IsAllowed is nullable here. Only when it has a value is a flag element
                        // such as <Category>1</Category> placed before the category items.
                        if (objCategoryRules.IsAllowed != null)
                        {
                            Serialize += SerializableIsAllowAndRestricted("Category", objCategoryRules.IsAllowed.Value);
                        }
                        if (objCategoryRules.Categories.Length > 0)
                        {
                            Serialize += SerializableObjects("Category", objCategoryRules.Categories,
                                                             objCategoryRules.Customers, objCategoryRules.Companys, 
                                                             objCategoryRules.Groups, objCategoryRules.IsAllowed);
                        }
                    }
                }
            }

            //Assembly Rules
            if (objAssemblyRules != null)
            {
                if (objAssemblyRules.Assemblies != null)
                {
                    if (objAssemblyRules.Assemblies.Length > 0)
                    {
                        if (objAssemblyRules.IsAllowed != null)
                        {
                            // Same flag scheme as categories, emitting <Assembly>1</Assembly> or
                            // <Assembly>0</Assembly>.
                            Serialize += SerializableIsAllowAndRestricted("Assembly", objAssemblyRules.IsAllowed.Value);
                        }
                        if (objAssemblyRules.Assemblies.Length > 0)
                        {
                            Serialize += SerializableObjects("Assembly", objAssemblyRules.Assemblies,
                                                             objAssemblyRules.Customers, objAssemblyRules.Companys,
                                                             objAssemblyRules.Groups, objAssemblyRules.IsAllowed);
                        }
                    }
                }
            }

            // All rule types go to the database in a single call together with the user and
            // website IDs.
            System.Data.DataSet ds = objManager.AddDealerAllowedAndRestrictedRules(Serialize, userId, WebsiteId);
            int res = 0;

            if (Utility.ValidateDataSet(ds))
            {
                // The column is read as text and converted; Convert.ToInt32 throws if that text is
                // not a valid integer.
                res = Convert.ToInt32(ds.Tables[0].Rows[0]["resCompany"].ToString());
            }
            return res;
        }
        /// <summary>
        /// Wraps 1 or 0 in an element named by objType; for example ("Assembly", false) gives
        /// "&lt;Assembly&gt;0&lt;/Assembly&gt;".
        /// </summary>
        internal string SerializableIsAllowAndRestricted(string objType, bool isAllowOrRestricted)
        {
            return string.Format("<{0}>{1}</{0}>", objType, isAllowOrRestricted == true ? 1 : 0);
        }
        /// <summary>
        /// The untyped collections are cast with "as" to the array types that objType selects; a
        /// mismatched type becomes null. For each item, the fragment holds IsRestricted with the
        /// objAllowed value, then ID, then at most one target ID. Customers take precedence, then
        /// company, then groups, and only the first element of the chosen array is used. For
        /// example, Product ID 5, objAllowed true and first customer ID 42 give
        /// "&lt;Products&gt;&lt;IsRestricted&gt;True&lt;/IsRestricted&gt;&lt;ID&gt;5&lt;/ID&gt;&lt;Customers&gt;42&lt;/Customers&gt;&lt;/Products&gt;".
        /// A null objAllowed formats as empty text, and an unrecognised objType returns an empty
        /// string.
        /// </summary>
        internal string SerializableObjects(string objType, object objCollection,
            object objCusCollection, object objComCollection, object obGrpCollection, object objAllowed)
        {
            StringBuilder result = new StringBuilder();
            RenreBex.BO.Customer.Detail[] customers = null;
            RenreBex.BO.Company[] companys = null;
            RenreBex.BO.Groups[] Groups = null;
            switch (objType)
            {
                case "Product":
                    RenreBex.BO.Product[] _product = objCollection as RenreBex.BO.Product[];
                    customers = objCusCollection as RenreBex.BO.Customer.Detail[];
                    companys = objComCollection as RenreBex.BO.Company[];
                    Groups = obGrpCollection as RenreBex.BO.Groups[];
                    // When the product cast yields null, this case appends nothing and the method
                    // returns an empty string.
                    if (_product != null)
                    {
                        for (int i = 0; i < _product.Length; i++)
                        {
                            result.AppendFormat("<Products>");
                            result.AppendFormat("<IsRestricted>{0}</IsRestricted>", objAllowed);
                            result.AppendFormat("<ID>{0}</ID>", _product[i].ID);
                            // The else-if chain means a rule with both customers and companies
                            // records only the customer.
                            if (customers != null)
                            {
                                result.AppendFormat("<Customers>{0}</Customers>", customers[0].ID);
                            }
                            else if (companys != null)
                            {
                                result.AppendFormat("<Company>{0}</Company>", companys[0].ID);
                            }
                            else if (Groups != null)
                            {
                                result.AppendFormat("<Groups>{0}</Groups>", Groups[0].ID);
                            }
                            result.AppendFormat("</Products>");
                        }
                    }
                    break;
                // Same shape as products, with each category wrapped in a Categorys element.
                case "Category":
                    RenreBex.BO.Category[] _catgory = objCollection as RenreBex.BO.Category[];
                    customers = objCusCollection as RenreBex.BO.Customer.Detail[];
                    companys = objComCollection as RenreBex.BO.Company[];
                    Groups = obGrpCollection as RenreBex.BO.Groups[];
                    for (int i = 0; i < _catgory.Length; i++)
                    {
                        result.AppendFormat("<Categorys>");
                        result.AppendFormat("<IsRestricted>{0}</IsRestricted>", objAllowed);
                        result.AppendFormat("<ID>{0}</ID>", _catgory[i].ID);
                        if (customers != null)
                        {
                            result.AppendFormat("<Customers>{0}</Customers>", customers[0].ID);
                        }
                        else if (companys != null)
                        {
                            result.AppendFormat("<Company>{0}</Company>", companys[0].ID);
                        }
                        else if (Groups != null)
                        {
                            result.AppendFormat("<Groups>{0}</Groups>", Groups[0].ID);
                        }
                        result.AppendFormat("</Categorys>");
                    }
                    break;
                // Same shape as products, with each supplier wrapped in a Suppliers element.
                case "Supplier":
                    RenreBex.BO.Supplier[] _suppliers = objCollection as RenreBex.BO.Supplier[];
                    customers = objCusCollection as RenreBex.BO.Customer.Detail[];
                    companys = objComCollection as RenreBex.BO.Company[];
                    Groups = obGrpCollection as RenreBex.BO.Groups[];
                    for (int i = 0; i < _suppliers.Length; i++)
                    {
                        result.AppendFormat("<Suppliers>");
                        result.AppendFormat("<IsRestricted>{0}</IsRestricted>", objAllowed);
                        result.AppendFormat("<ID>{0}</ID>", _suppliers[i].ID);
                        if (customers != null)
                        {
                            result.AppendFormat("<Customers>{0}</Customers>", customers[0].ID);
                        }
                        else if (companys != null)
                        {
                            result.AppendFormat("<Company>{0}</Company>", companys[0].ID);
                        }
                        else if (Groups != null)
                        {
                            result.AppendFormat("<Groups>{0}</Groups>", Groups[0].ID);
                        }
                        result.AppendFormat("</Suppliers>");
                    }
                    break;
                // Same shape as products, with each location wrapped in a Locations element.
                case "Location":
                    RenreBex.BO.Location[] _locations = objCollection as RenreBex.BO.Location[];
                    customers = objCusCollection as RenreBex.BO.Customer.Detail[];
                    companys = objComCollection as RenreBex.BO.Company[];
                    Groups = obGrpCollection as RenreBex.BO.Groups[];
                    for (int i = 0; i < _locations.Length; i++)
                    {
                        result.AppendFormat("<Locations>");
                        result.AppendFormat("<IsRestricted>{0}</IsRestricted>", objAllowed);
                        result.AppendFormat("<ID>{0}</ID>", _locations[i].ID);
                        if (customers != null)
                        {
                            result.AppendFormat("<Customers>{0}</Customers>", customers[0].ID);
                        }
                        else if (companys != null)
                        {
                            result.AppendFormat("<Company>{0}</Company>", companys[0].ID);
                        }
                        else if (Groups != null)
                        {
                            result.AppendFormat("<Groups>{0}</Groups>", Groups[0].ID);
                        }
                        result.AppendFormat("</Locations>");
                    }
                    break;
                // Same shape as products, with each assembly wrapped in an Assemblies element.
                case "Assembly":
                    RenreBex.BO.Assemblies[] _assemblies = objCollection as RenreBex.BO.Assemblies[];
                    customers = objCusCollection as RenreBex.BO.Customer.Detail[];
                    companys = objComCollection as RenreBex.BO.Company[];
                    Groups = obGrpCollection as RenreBex.BO.Groups[];
                    for (int i = 0; i < _assemblies.Length; i++)
                    {
                        result.AppendFormat("<Assemblies>");
                        result.AppendFormat("<IsRestricted>{0}</IsRestricted>", objAllowed);
                        result.AppendFormat("<ID>{0}</ID>", _assemblies[i].ID);
                        if (customers != null)
                        {
                            result.AppendFormat("<Customers>{0}</Customers>", customers[0].ID);
                        }
                        else if (companys != null)
                        {
                            result.AppendFormat("<Company>{0}</Company>", companys[0].ID);
                        }
                        else if (Groups != null)
                        {
                            result.AppendFormat("<Groups>{0}</Groups>", Groups[0].ID);
                        }
                        result.AppendFormat("</Assemblies>");
                    }
                    break;
            }
            return result.ToString();
        }
        /// <summary>
        /// typeid chooses which grid array is filled from the first table: 2 for Category, 3 for
        /// Supplier, 4 for Location and 5 for Assemblies. Any other value with a valid DataSet
        /// returns a grid with none of these arrays set. The result is null when validation fails.
        /// </summary>
        public RenreBex.BO.CustomGrid DealerSuplierLocationSearchForRestricted(int websiteId, string searchName, int typeid, int _userId, int customerid, int custGrpId, int companyId, string filter) 
        {
            RenreBex.BO.CustomGrid x = null;
            System.Data.DataSet ds = objManager.DealerSuplierLocationSearchForRestricted(websiteId, searchName, typeid, _userId, customerid, custGrpId, companyId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                x = new RenreBex.BO.CustomGrid();
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                // Only one branch runs, so exactly one array is populated for a recognised typeid.
                if (typeid == 3)
                {
                    x.Supplier = new RenreBex.BO.Supplier[count];
                    for (int i = 0; i < count; i++)
                    {
                        x.Supplier[i] = new RenreBex.BO.Supplier(new RenreBex.BO.CDataRow(dt.Rows[i]));

                    }
                }
                else if (typeid == 2)
                {
                    x.Category = new RenreBex.BO.Category[count];
                    for (int i = 0; i < count; i++)
                    {
                        x.Category[i] = new RenreBex.BO.Category(new RenreBex.BO.CDataRow(dt.Rows[i]));
                    }
                }
                else if (typeid == 4)
                {
                    x.Location = new RenreBex.BO.Location[count];
                    for (int i = 0; i < count; i++)
                    {
                        x.Location[i] = new RenreBex.BO.Location(new RenreBex.BO.CDataRow(dt.Rows[i]));
                    }
                }
                else if (typeid == 5)
                {
                    x.Assemblies = new RenreBex.BO.Assemblies[count];
                    for (int i = 0; i < count; i++)
                    {
                        x.Assemblies[i] = new RenreBex.BO.Assemblies(new RenreBex.BO.CDataRow(dt.Rows[i]));
                    }
                }
            }
            return x;
        }
        /// <summary>
        /// The delete request goes to the data-access layer, and the rows it returns are mapped
        /// into one grid array chosen by typeId. Type 1 fills Products, 2 Category, 3 Supplier, 4
        /// Location and 5 Assemblies. The result is null when validation fails.
        /// </summary>
        public RenreBex.BO.CustomGrid DeleteDealerAllRestrictedItems(int typeId, int Resid, int customerid, int custGrpId, int companyId, int websiteid) 
        {
            RenreBex.BO.CustomGrid x = null;
            System.Data.DataSet ds = objManager.DeleteDealerAllRestrictedItems(typeId, Resid, customerid, custGrpId, companyId, websiteid);
            if (Utility.ValidateDataSet(ds))
            {
                x = new RenreBex.BO.CustomGrid();
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                // These are separate ifs, but typeId can match only one value, so at most one
                // array is filled; other values give a grid with none of them set.
                if (typeId == 1)
                {
                    x.Products = new RenreBex.BO.Product[count];
                    for (int i = 0; i < count; i++)
                    {
                        x.Products[i] = new RenreBex.BO.Product(new RenreBex.BO.CDataRow(dt.Rows[i]));

                    }
                }
                if (typeId == 2)
                {
                    x.Category = new RenreBex.BO.Category[count];
                    for (int i = 0; i < count; i++)
                    {
                        x.Category[i] = new RenreBex.BO.Category(new RenreBex.BO.CDataRow(dt.Rows[i]));
                    }
                }
                if (typeId == 3)
                {
                    x.Supplier = new RenreBex.BO.Supplier[count];
                    for (int i = 0; i < count; i++)
                    {
                        x.Supplier[i] = new RenreBex.BO.Supplier(new RenreBex.BO.CDataRow(dt.Rows[i]));
                    }
                }
                if (typeId == 4)
                {
                    x.Location = new RenreBex.BO.Location[count];
                    for (int i = 0; i < count; i++)
                    {
                        x.Location[i] = new RenreBex.BO.Location(new RenreBex.BO.CDataRow(dt.Rows[i]));
                    }
                }
                if (typeId == 5)
                {
                    x.Assemblies = new RenreBex.BO.Assemblies[count];
                    for (int i = 0; i < count; i++)
                    {
                        x.Assemblies[i] = new RenreBex.BO.Assemblies(new RenreBex.BO.CDataRow(dt.Rows[i]));
                    }
                }

            }
            return x;
        }


        //InventoryProductsAllowedandRestrictedDealerPortal
        public RenreBex.BO.Product[] GetProductSearchForRestrictedDealer(string typename, string typeValue, string searchText, int _userId, int customerid, int custGrpId, int companyId, string filter)
        {
            RenreBex.BO.Product[] Result = null;
            System.Data.DataSet ds = objManager.GetProductSearchForRestrictedDealer(typename, typeValue, searchText, _userId, customerid, custGrpId, companyId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                RenreBex.BO.CDataRow _cDr = null;
                Result = new RenreBex.BO.Product[count];
                for (int i = 0; i < count; i++)
                {
                    // Product, attribute and supplier are all read from this one row wrapper.
                    _cDr = new RenreBex.BO.CDataRow(dt.Rows[i]);
                    Result[i] = new RenreBex.BO.Product(_cDr);
                    Result[i].ProductAttribute = new RenreBex.BO.ProductAttribute(_cDr);
                    Result[i].Suplier = new RenreBex.BO.Supplier(_cDr);

                }
                //linq query written to implement the group by operation
                List<RenreBex.BO.Product> _Query = new List<RenreBex.BO.Product>();
                // Merges rows per product ID; ItemNo comes from the group's first row and both
                // lists are collected in row order.
                var query =
                    from item in Result
                    group item by new { item.ID } into mygroup
                    select new RenreBex.BO.Product
                    {
                        ID = mygroup.Key.ID,
                        ItemNo = mygroup.FirstOrDefault().ItemNo,
                        ProductAttributes = mygroup.Select(x => x.ProductAttribute).ToList(),
                        lstSupplier = mygroup.Select(x => x.Suplier).ToList()
                    };
                foreach (var item in query)
                {
                    _Query.Add(item);
                }


                Result = _Query.ToArray();
                foreach (var item in Result)
                {

                    // IDs are unique after grouping, so data is item itself; its full attribute
                    // list is used before being narrowed at the end of the loop.
                    var data = _Query.Where(x => x.ID == item.ID).FirstOrDefault();
                    if (data.ProductAttributes != null)
                    {
                        // A non-empty Short_Description wins; otherwise a non-empty Description is
                        // used, and if neither has text the description stays unset.
                        if (data.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() != null)
                        {
                            if (!string.IsNullOrEmpty(data.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue))
                            {
                                item.Description = data.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue;
                            }
                            else if (data.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                            {
                                if (!string.IsNullOrEmpty(data.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                {
                                    item.Description = data.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                }
                            }
                        }
                        if (data.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() == null)
                        {
                            if (data.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                            {
                                if (!string.IsNullOrEmpty(data.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                {
                                    item.Description = data.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                }
                            }
                        }

                    }
                    // Keeps only attributes whose Id equals typeValue as an int, which decides
                    // whether the product survives the filter below.
                    item.ProductAttributes = data.ProductAttributes.Where(x => x.Id == Utility.ToInt(typeValue)).ToList();
                }

            }
            // A failed DataSet becomes an empty array, so callers never receive null from this
            // search.
            Result = Result ?? new RenreBex.BO.Product[0];
            // Catalog ItemNo and Supplier PartNo searches keep all products; other type names drop
            // products left with no matching attribute.
            if (typename == "Catalog ItemNo" || typename == "Supplier PartNo")
            {
                Result = Result.ToArray();
            }
            else
            {
                Result = Result.Where(x => x.ProductAttributes.Count != 0).ToArray();
            }

            return Result;
        }
        #endregion






    }
}
