/*
 * Business-layer code for dealer-portal assemblies. Each public method calls the shared data
 * manager in objManager and maps the returned DataSet rows into Website, Assemblies and Product
 * objects. Saving first turns the submitted assembly into three XML fragments and passes them to
 * the manager. Updating and the two product searches read flat rows and merge the rows that share
 * a product ID into one product with attribute and supplier lists. The searches then drop unpriced
 * products when price display is off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;

using RenreBex.BO;
using RenreBex.Common;
using RenreBex.BO.DealerPortal;
using System.Data;

namespace RenreBex.BLL.DealerPortal
{
    public class Assemblies
    {
        /// <summary>
        /// One data-manager instance per Assemblies object; every public method here goes through
        /// it, so the data work for an instance shares this object.
        /// </summary>
        RenreBex.DAL.DealerPortal.Assemblies objManager = new DAL.DealerPortal.Assemblies();
        /// <summary>
        /// This functions gets assembles.
        /// </summary>
        /// <param name="objPageSort">assembly page size.</param>
        /// <param name="objWebsite">assembly object</param>
        /// <param name="userId">user id</param>
        /// <param name="AssemblyCatId">assembly category id </param>
        /// <param name="filter">fliter</param>
        /// <returns>Return assemblies</returns>
        public CustomGrid GetDealerManageAssemblies(PageingSorting objPageSort, BO.DealerPortal.Website objWebsite, int userId, int AssemblyCatId, string filter)
        {
            // The manager is expected to return the page of rows in table 0 and the total row
            // count in table 1.
            DataSet dsAssemblies = objManager.GetDealerManageAssemblies(objPageSort, objWebsite, userId, AssemblyCatId, filter);
            CustomGrid objGrid = null;
            // When the DataSet fails validation, the method returns null, not an empty grid, so
            // callers must handle null.
            if (Utility.ValidateDataSet(dsAssemblies))
            {
                int count = dsAssemblies.Tables[0].Rows.Count;
                objGrid = new CustomGrid();
                DataTable dtAssemblies = dsAssemblies.Tables[0];
                // Each row feeds two objects: a Website and the Assembly attached to it, both read
                // from the same CDataRow.
                BO.DealerPortal.Website[] objAssemblyArray = new BO.DealerPortal.Website[count];
                CDataRow objDataRow = null;
                for (int i = 0; i < count; i++)
                {
                    objDataRow = new CDataRow(dtAssemblies.Rows[i]);
                    objAssemblyArray[i] = new BO.DealerPortal.Website(objDataRow);
                    objAssemblyArray[i].Assembly = new BO.Assemblies(objDataRow);
                }
                objGrid.Website = objAssemblyArray;
                // The single value in table 1 is the count across all pages, not this page's row
                // count. For example, a 10-row page may report a total of 57.
                objGrid.TotalRecordCount = Utility.ToInt(dsAssemblies.Tables[1].Rows[0][0]);
            }
            return objGrid;
        }

        /// <summary>
        /// This functions save Assemblies and items.
        /// </summary>
        /// <param name="objWebsite">Assembly object</param>
        /// <param name="userID">user id</param>
        /// <returns>Return saved Assembly object .</returns> 
        public BO.DealerPortal.Website SaveDealerAssembliesandItems(BO.DealerPortal.Website objWebsite, int userID)
        {
            // A new Website is always returned. If the save returns no valid data, its Assembly
            // stays null, and only the ID is carried over from the input.
            BO.DealerPortal.Website objactwebsite = new BO.DealerPortal.Website();
            BO.Assemblies objbass = null;
            // The XML goes to the manager in the order propXml, assemXml, catXml. As the called
            // methods build them, propXml is the <Assemblies> header, assemXml holds <Category>
            // elements and catXml holds <AssemblyItems> elements.
            string propXml = SerializeItemsToXml(objWebsite);
            string assemXml = SerializeAssembliesToXml(objWebsite);
            string catXml = SerializeCategoryXml(objWebsite);
            DataSet dsAsses = objManager.SaveDealerAssembliesandItems(propXml, assemXml, catXml, objWebsite.ID, userID);
            if (Utility.ValidateDataSet(dsAsses))
            {
                DataTable dtAssem = dsAsses.Tables[0];
                CDataRow dr = null;
                // Only the first row of table 0 is read back as the saved assembly; any further
                // rows are ignored.
                dr = new CDataRow(dtAssem.Rows[0]);
                objbass = new BO.Assemblies(dr);
            }
            objactwebsite.ID = objWebsite.ID;
            objactwebsite.Assembly = objbass;
            return objactwebsite;
        }

        /// <summary>
        /// This function serialize items to xml.
        /// </summary>
        /// <param name="objWebsite">Assembly object</param>
        /// <returns>Return serialized xml .</returns>
        internal string SerializeItemsToXml(BO.DealerPortal.Website objWebsite)
        {
            // Builds one <Assemblies> element from objWebsite.Assembly, which must be non-null.
            // Text fields go through XmlText, the image and long-description fields through
            // Utility.WebHtmlEncode, and the remaining values use AppendFormat's default
            // formatting with the current culture.
            StringBuilder xmlStr = new StringBuilder();
            xmlStr.AppendFormat("<Assemblies>");
            xmlStr.AppendFormat("<ID>{0}</ID>", objWebsite.Assembly.ID);
            xmlStr.AppendFormat("<Name>{0}</Name>", XmlText(objWebsite.Assembly.Name));
            xmlStr.AppendFormat("<ItemNo>{0}</ItemNo>", XmlText(objWebsite.Assembly.ItemNo));
            xmlStr.AppendFormat("<Image1>{0}</Image1>", Utility.WebHtmlEncode(objWebsite.Assembly.Image1));
            xmlStr.AppendFormat("<Image2>{0}</Image2>", Utility.WebHtmlEncode(objWebsite.Assembly.Image2));
            xmlStr.AppendFormat("<Description>{0}</Description>", XmlText(objWebsite.Assembly.Description));
            xmlStr.AppendFormat("<LongDescription>{0}</LongDescription>", Utility.WebHtmlEncode(objWebsite.Assembly.LongDescription));
            xmlStr.AppendFormat("<Price>{0}</Price>", objWebsite.Assembly.Price);
            xmlStr.AppendFormat("<OverWritePrice>{0}</OverWritePrice>", objWebsite.Assembly.IsOverWritePrice);
            xmlStr.AppendFormat("<Url>{0}</Url>", XmlText(objWebsite.Assembly.Url));
            // IsActive is written as 1 or 0 rather than as a boolean word; true gives
            // <IsActive>1</IsActive>.
            xmlStr.AppendFormat("<IsActive>{0}</IsActive>", (objWebsite.Assembly.IsActive) ? 1:0);
            xmlStr.AppendFormat("</Assemblies>");
            return xmlStr.ToString();
        }

        /// <summary>
        /// Escapes a value for use as xml element text.
        /// </summary>
        /// <param name="value">value to escape</param>
        /// <returns>Return escaped text.</returns>
        private static string XmlText(object value)
        {
            // A null value stays null, and AppendFormat then writes an empty element. Otherwise
            // the value is converted to a string and the XML special characters are replaced with
            // entities, so "A&B" becomes "A&amp;B".
            return value == null ? null : SecurityElement.Escape(Convert.ToString(value));
        }

        /// <summary>
        /// This function serialize assembly items to xml.
        /// </summary>
        /// <param name="objWebsite">Assembly object</param>
        /// <returns>Return serialized xml .</returns>
        internal string SerializeCategoryXml(BO.DealerPortal.Website objWebsite)
        {
            // Writes one <AssemblyItems> element per assembly item, each with its product ID and
            // quantity, and no enclosing root element. AssemblyItems must be non-null; an empty
            // array gives an empty string.
            StringBuilder xmlStr = new StringBuilder();
            for (int j = 0; j < objWebsite.Assembly.AssemblyItems.Length; j++)
            {
                xmlStr.AppendFormat("<AssemblyItems>");
                xmlStr.AppendFormat("<ProductId>{0}</ProductId>", objWebsite.Assembly.AssemblyItems[j].ID);
                xmlStr.AppendFormat("<Quantity>{0}</Quantity>", objWebsite.Assembly.AssemblyItems[j].Quantity);
                xmlStr.AppendFormat("</AssemblyItems>");
            }
            return xmlStr.ToString();
        }

        /// <summary>
        /// This function serialize assembly categories to xml
        /// </summary>
        /// <param name="objWebsite">Assembly object</param>
        /// <returns>Return serialized xml .</returns>
        internal string SerializeAssembliesToXml(BO.DealerPortal.Website objWebsite)
        {
            // Writes one <Category> element per category ID, with no root element. Categories must
            // be non-null here; SerializeCategories below checks for null instead.
            StringBuilder xmlStr = new StringBuilder();
            for (int j = 0; j < objWebsite.Assembly.Categories.Length; j++)
            {
                xmlStr.AppendFormat("<Category>");
                xmlStr.AppendFormat("<ID>{0}</ID>", objWebsite.Assembly.Categories[j].ID);
                xmlStr.AppendFormat("</Category>");
            }
            return xmlStr.ToString();
        }

        /// <summary>
        /// This functions update Assembly and assemblyitems .
        /// </summary>
        /// <param name="objWebsite">Website object</param>
        /// <param name="userId">user id</param>
        /// <returns>Return updated assembly object.</returns>
        public BO.DealerPortal.Website UpdateAssembliesandItemsDetailsById(BO.DealerPortal.Website objWebsite, int userId)
        {
            BO.DealerPortal.Website objactwebsite = new BO.DealerPortal.Website();
            BO.Assemblies objbass = null;
            List<BO.Product> objAssproduct = new List<BO.Product>();
            // The manager receives the Website object directly, so no XML is built on this path.
            DataSet dsAsses = objManager.UpdateAssembliesandItemsDetailsById(objWebsite, userId);
            if (Utility.ValidateDataSet(dsAsses))
            {
                // Table 0 holds the assembly, table 1 its categories, and table 2 its product
                // rows, possibly several per product (one per attribute row).
                objbass = new BO.Assemblies(new CDataRow(dsAsses.Tables[0].Rows[0]));
                if (Utility.ValidateDataTable(dsAsses.Tables[1]))
                {
                    // Categories are replaced only when table 1 passes validation; otherwise they
                    // keep whatever the BO.Assemblies constructor set.
                    objbass.Categories = dsAsses.Tables[1].AsEnumerable().Select(c => new BO.Category(new CDataRow(c))).ToArray();
                }
                if (Utility.ValidateDataTable(dsAsses.Tables[2]))
                {
                    DataTable dtprod = dsAsses.Tables[2];
                    int count = dtprod.Rows.Count;
                    BO.Product[] objProdArray = new BO.Product[count];
                    CDataRow objDataRow = null;
                    for (int i = 0; i < count; i++)
                    {
                        objDataRow = new CDataRow(dtprod.Rows[i]);
                        objProdArray[i] = new BO.Product(objDataRow);
                        objProdArray[i].ProductAttribute = new BO.ProductAttribute(objDataRow);
                        // An attribute whose Id is 1 supplies the Description text for that row's
                        // product.
                        if (objProdArray[i].ProductAttribute.Id == 1)
                        {
                            objProdArray[i].Description = objProdArray[i].ProductAttribute.StringValue;
                        }
                    }
                    // Rows are grouped by product ID. Each group becomes one new Product taking
                    // ID, ItemNo and Quantity from its first row, plus every row's attribute. For
                    // example, three rows for product 7 give one product with three attributes.
                    // The Description set above is not copied into the new object.
                    List<IGrouping<int, BO.Product>> grp_GlInvenArray = objProdArray.GroupBy(x => x.ID).ToList();
                    foreach (IGrouping<int, BO.Product> item in grp_GlInvenArray)
                    {
                        objAssproduct.Add(item
                                .Select(x => new BO.Product
                                {
                                    ID = x.ID,
                                    ItemNo = x.ItemNo,
                                    Quantity = x.Quantity,
                                    ProductAttributes = item.Select(y => y.ProductAttribute).ToList()
                                }).FirstOrDefault());
                    }
                    // AssemblyItems is set only when table 2 is valid, so an assembly with no item
                    // rows keeps the value its constructor gave.
                    objbass.AssemblyItems = objAssproduct.ToArray();
                }
            }
            objactwebsite.ID = objWebsite.ID;
            objactwebsite.Assembly = objbass;
            return objactwebsite;
        }

        /// <summary>
        /// This function deletes assembly.
        /// </summary>
        /// <param name="objWebsite">assembly object</param>
        /// <param name="userId">logged in user id</param>
        public string DeleteDealerAssemblies(BO.DealerPortal.Website objWebsite, int userId)
        {
            // The manager's result string is passed back unchanged.
            string delAssRy = objManager.DeleteDealerAssembly(objWebsite, userId);
            return delAssRy;
        }

        /// <summary>
        /// This function get dealer product search for assembly.
        /// </summary>
        /// <param name="typename">type name</param>
        /// <param name="typeValue">name value</param> 
        /// <param name="searchText">search text</param>
        /// <param name="userId">logged in user id</param>
        /// <param name="objWebsite">website object</param>
        /// <param name="filter">filter objects</param>
        /// <returns>Return products</returns>
        public BO.Product[] GetDealerProductSearchForAssembly(string typename, string typeValue, string searchText, int userId, BO.DealerPortal.Website objWebsite, string filter)
        {
            BO.Product[] objProdArray = null;
            // Table 0 is expected to hold one row per product and attribute/supplier combination;
            // each row is first mapped into its own Product.
            DataSet ds = objManager.GetDealerProductSearchForAssembly(typename, typeValue, searchText, userId, objWebsite, filter);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable objdt = ds.Tables[0];
                int count = objdt.Rows.Count;
                CDataRow objDataRow = null;
                // objProdArray stays null when the DataSet is invalid; after the price filter
                // below it may also be an empty array.
                objProdArray = new BO.Product[count];
                for (int i = 0; i < count; i++)
                {
                    objDataRow = new CDataRow(objdt.Rows[i]);
                    objProdArray[i] = new BO.Product(objDataRow);
                    objProdArray[i].ProductAttribute = new BO.ProductAttribute(objDataRow);
                    objProdArray[i].Suplier = new BO.Supplier(objDataRow);
                }
                List<BO.Product> lstproducts = new List<BO.Product>();

                // Rows are merged by product ID, with ID, ItemNo and IsShowProductPrice taken from
                // the group's first row. ProductAttributes and lstSupplier get one entry per row
                // in the group, so entries repeat when a product spans several rows.
                IEnumerable<IGrouping<int, BO.Product>> grp_GlInvenArray = objProdArray.AsEnumerable().GroupBy(x => x.ID);
                foreach (IGrouping<int, RenreBex.BO.Product> item in grp_GlInvenArray)
                {
                    lstproducts.Add(item
           .Select(x => new BO.Product
           {
               ID = x.ID,
               ItemNo = x.ItemNo,
               ProductAttributes = item.Select(y => y.ProductAttribute).ToList(),
               lstSupplier = item.Select(y => y.Suplier).ToList(),
               IsShowProductPrice = x.IsShowProductPrice
           }).FirstOrDefault());
                }
                objProdArray = lstproducts.ToArray();

                // The first product's IsShowProductPrice decides the filtering for the whole
                // result, not each product's own flag.
                bool IsShowProductPrice = false;
                if (objProdArray.Count() > 0)
                {
                    IsShowProductPrice = objProdArray.FirstOrDefault().IsShowProductPrice;
                    if (!IsShowProductPrice)
                    {
                        // With price display off, only products with an attribute named "price"
                        // (any casing) whose NumericValues is neither "0" nor empty are kept. A
                        // product whose price is "0" is dropped. Every attribute's Name must be
                        // non-null for ToLower to work.
                        objProdArray = objProdArray.Where(s => s.ProductAttributes.Any(d => d.Name.ToLower() == "price" && d.NumericValues != "0" && d.NumericValues != string.Empty)).ToArray();
                    }
                }
            }
            return objProdArray;
        }

        /// <summary>
        /// This functions serialize categories to xml.
        /// </summary>
        /// <param name="objcat">category object</param>
        /// <returns>Return serialized xml.</returns>
        private string SerializeCategories(BO.Category[] objcat)
        {
            // A null category array yields an empty string rather than an exception; otherwise one
            // <Category> element is written per entry, each with its ID.
            StringBuilder xmlStr = new StringBuilder();

            if (objcat != null)
            {
                for (int j = 0; j < objcat.Length; j++)
                {
                    xmlStr.AppendFormat("<Category>");
                    xmlStr.AppendFormat("<ID>{0}</ID>", objcat[j].ID);
                    xmlStr.AppendFormat("</Category>");
                }
            }

            return xmlStr.ToString();
        }

        /// <summary>
        /// This functions gets Dealer Products Advanced Search For Assembly.
        /// </summary>
        /// <param name="categoryId">product holding the categories to search</param> 
        /// <param name="objWebsite">website object</param>
        /// <returns>return products</returns>
        public BO.Product[] GetDealerProductsAdvancedSearchForAssembly(BO.Product categoryId, BO.DealerPortal.Website objWebsite)
        {
            BO.Product[] objProdArray = null;
            // Only the Categories of the passed Product are used, serialized to <Category>
            // elements as the search filter.
            string catXml = SerializeCategories(categoryId.Categories);
            DataSet ds = objManager.GetDealerProductsAdvancedSearchForAssembly(catXml, objWebsite);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable objdt = ds.Tables[0];
                int count = objdt.Rows.Count;
                CDataRow objDataRow = null;
                objProdArray = new BO.Product[count];
                for (int i = 0; i < count; i++)
                {
                    objDataRow = new CDataRow(objdt.Rows[i]);
                    objProdArray[i] = new BO.Product(objDataRow);
                    objProdArray[i].Suplier = new BO.Supplier(objDataRow);
                    objProdArray[i].ProductAttribute = new BO.ProductAttribute(objDataRow);
                }
                List<BO.Product> lstproducts = new List<BO.Product>();

                IEnumerable<IGrouping<int, BO.Product>> grp_GlInvenArray = objProdArray.AsEnumerable().GroupBy(x => x.ID);
                foreach (IGrouping<int, RenreBex.BO.Product> item in grp_GlInvenArray)
                {
                    // Grouping works as in GetDealerProductSearchForAssembly, with ERPReferenceId
                    // also copied from each group's first row.
                    lstproducts.Add(item
           .Select(x => new BO.Product
           {
               ID = x.ID,
               ERPReferenceId = x.ERPReferenceId,
               ItemNo = x.ItemNo,
               ProductAttributes = item.Select(y => y.ProductAttribute).ToList(),
               lstSupplier = item.Select(y => y.Suplier).ToList(),
               IsShowProductPrice = x.IsShowProductPrice
           }).FirstOrDefault());
                }
                objProdArray = lstproducts.ToArray();

                bool IsShowProductPrice = false;
                // The same price rule applies here: the first product's flag decides, and with
                // display off only products with a non-zero, non-empty "price" attribute remain.
                if (objProdArray.Count() > 0)
                {
                    IsShowProductPrice = objProdArray.FirstOrDefault().IsShowProductPrice;
                    if (!IsShowProductPrice)
                    {
                        objProdArray = objProdArray.Where(s => s.ProductAttributes.Any(d => d.Name.ToLower() == "price" && d.NumericValues != "0" && d.NumericValues != string.Empty)).ToArray();
                    }
                }

                DataTable dtcat = ds.Tables[1];
                CDataRow objDataRowc = null;
                objDataRowc = new CDataRow(dtcat.Rows[0]);
                new BO.Category(objDataRowc);
            }
            // Returns null when the DataSet is invalid, otherwise the grouped and possibly
            // price-filtered products.
            return objProdArray;
        }
    }
}
