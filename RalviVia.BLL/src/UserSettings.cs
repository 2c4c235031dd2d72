/*
 * Business-layer wrapper that turns DataSets from a data-access object into shopper, contact,
 * product and wish-list business objects, and prepares shopper input before sending it down. Each
 * public method makes one call on the shared objManager. It then checks the result with
 * Utility.ValidateDataSet before reading fixed table and row positions. When that check fails, the
 * method returns null or the caller's object unchanged. Wish-list loading merges duplicate product
 * rows by ID and then attaches cart-quantity limits from a second table.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security;
using System.Text;
using RenreBex.BO;
using RenreBex.Common;
using RalviVia.DAL;

namespace RalviVia.BLL
{
    /// <summary>
    /// This class is responsible for Settings Related methods.
    /// </summary>
    public class UserSettings
    {
        /// <summary>
        /// One data-access instance per UserSettings object, shared by every method; the class
        /// keeps no other state.
        /// </summary>
        private RalviVia.DAL.UserSettings objManager = new RalviVia.DAL.UserSettings();


        /// <summary>
        /// This method will provide the both the shopper and company details.
        /// </summary>
        /// <param name="shopperid"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <param name="objPageSort"></param>
        /// <returns></returns>
        public CustomGrid GetShopperAndCompanyDetails(int shopperid, int userId, string filter, PageingSorting objPageSort)
        {
            // The DataSet is expected to hold shopper rows in table 0, contacts in table 1 and a
            // total count in the first cell of table 2.
            DataSet ds = objManager.GetShopperAndCompanyDetails(shopperid, userId, filter, objPageSort);
            CustomGrid customGrid = null;
            // On a failed check the method returns null, not an empty grid, so callers must handle
            // null.
            if (Utility.ValidateDataSet(ds))
            {
                int iTotalRecrds = ds.Tables[0].Rows.Count;
                customGrid = new CustomGrid();
                customGrid.Shoppers = new Shopper[iTotalRecrds];

                for (int l = 0; l < iTotalRecrds; l++)
                {
                    customGrid.Shoppers[l] = new Shopper(new CDataRow(ds.Tables[0].Rows[l]));
                    // Per-shopper contacts are cleared; contacts are exposed once at grid level
                    // instead.
                    customGrid.Shoppers[l].Contacts = null;
                    // The contacts array is built from all of table 1, not filtered per shopper,
                    // so it is set only when table 0 has at least one row.
                    customGrid.Contacts = ds.Tables[1].AsEnumerable().Select(c => new Contact(new CDataRow(c))).ToArray();
                }
                // The total comes from table 2 rather than from the row count, so it can report
                // more records than the rows in table 0.
                customGrid.TotalRecordCount = Utility.ToInt(ds.Tables[2].Rows[0][0]);
            }
            return customGrid;
        }

        private static string EscapeXml(object value)
        {
            // Null stays null, which AppendFormat writes as empty element content; other values
            // get <, >, &, quotes and apostrophes escaped.
            return value == null ? null : SecurityElement.Escape(value.ToString());
        }

        /// <summary>
        /// Squential order with respect to sp
        /// </summary>
        /// <param name="objShopper"></param>
        /// <returns></returns>
        private string SerializeShopperObject(Shopper objShopper)
        {
            // Numeric and boolean values are written without escaping, and booleans appear as True
            // or False; City, State and Country must be non-null or this throws.
            StringBuilder sbXML = new StringBuilder();
            sbXML.AppendFormat("<Shopper>");
            sbXML.AppendFormat("<ShopperID>{0}</ShopperID>", objShopper.Contact.ShopperID);
            sbXML.AppendFormat("<Name>{0}</Name>", EscapeXml(objShopper.Contact.Name));
            sbXML.AppendFormat("<CompanyName>{0}</CompanyName>", EscapeXml(objShopper.Contact.CompanyName));
            sbXML.AppendFormat("<Address>{0}</Address>", EscapeXml(objShopper.Contact.Address));
            sbXML.AppendFormat("<Address2>{0}</Address2>", EscapeXml(objShopper.Contact.Address2));
            sbXML.AppendFormat("<CityName>{0}</CityName>", EscapeXml(objShopper.Contact.City.Name));
            sbXML.AppendFormat("<StateID>{0}</StateID>", objShopper.Contact.State.ID);
            sbXML.AppendFormat("<CountryID>{0}</CountryID>", objShopper.Contact.Country.ID);
            sbXML.AppendFormat("<IsBilling>{0}</IsBilling>", objShopper.Contact.IsBilling);
            sbXML.AppendFormat("<IsShipping>{0}</IsShipping>", objShopper.Contact.IsShipping);
            // CreateBy reuses the shopper ID.
            sbXML.AppendFormat("<CreateBy>{0}</CreateBy>", objShopper.Contact.ShopperID);
            // CompanyID is written as 0 in every call.
            sbXML.AppendFormat("<CompanyID>{0}</CompanyID>", 0);
            sbXML.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", EscapeXml(objShopper.Contact.PhoneNumber));
            sbXML.AppendFormat("<Fax>{0}</Fax>", EscapeXml(objShopper.Contact.Fax));
            sbXML.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(objShopper.Contact.ZipCode));
            sbXML.AppendFormat("</Shopper>");
            return sbXML.ToString();

        }

        public Shopper SaveShopperDetails(Shopper objShopper)
        {
            // Only the Contact fields in the XML reach the data layer; other Shopper fields are
            // not sent.
            string strXML = SerializeShopperObject(objShopper);
            DataSet ds = objManager.SaveShopperDetails(strXML);
            if (Utility.ValidateDataSet(ds))
            {
                // The new contact ID is written into the caller's object, which is returned; if
                // the check fails, the ID keeps its old value.
                objShopper.Contact.ID = Utility.ToInt(ds.Tables[0].Rows[0]["contactid"]);
            }
            return objShopper;
        }

        public Shopper UpdateShopperDetails(Shopper objShopper)
        {
            // Both password fields are overwritten in place with encrypted values, so the caller's
            // object and the returned one hold encrypted text afterwards.
            objShopper.Password = P21_EncryptDecrypt.EncryptString(objShopper.Password);
            objShopper.ComparePassword = P21_EncryptDecrypt.EncryptString(objShopper.ComparePassword);
            DataSet ds = objManager.UpdateShopperDetails(objShopper);
            if (Utility.ValidateDataSet(ds))
            {
                // The shopper ID is replaced with the first cell of table 0.
                objShopper.ID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return objShopper;
        }

        public Shopper GetWishListByShopperID(int shopperID)
        {
            Shopper objShopper = null;
            DataSet ds = objManager.GetWishListByShopperID(shopperID);
            if (Utility.ValidateDataSet(ds))
            {
                RenreBex.BO.Product[] objProducts = null;
                DataTable dtProducts = ds.Tables[0];
                // The shopper is built from the first product row, so table 0 rows carry shopper
                // columns alongside product columns.
                objShopper = new Shopper(new CDataRow(dtProducts.Rows[0]));//BO
                objShopper.WishList = new WishList();
                int iTotalRecrds = dtProducts.Rows.Count;
                objProducts = new RenreBex.BO.Product[iTotalRecrds];
                // Each row yields one Product and one ProductAttribute, so a product with two
                // attribute rows appears twice here.
                for (int l = 0; l < iTotalRecrds; l++)
                {
                    objProducts[l] = new RenreBex.BO.Product(new CDataRow(dtProducts.Rows[l]));
                    objProducts[l].ProductAttribute = new ProductAttribute(new CDataRow(dtProducts.Rows[l]));
                }
                // Grouping by ID merges those duplicates: scalar fields come from the group's
                // first row and every row's attribute goes into ProductAttributes. For example,
                // two rows for ID 5 give one product with two attributes.
                var products = from x in objProducts
                               group x by x.ID into g
                               select new RenreBex.BO.Product
                               {
                                   ID = g.Key,
                                   UOM = g.Select(x => x.UOM).FirstOrDefault(),
                                   Quantity = g.Select(x => x.Quantity).FirstOrDefault(),
                                   Description = g.Select(x => x.Description).FirstOrDefault(),
                                   Keywords = g.Select(x => x.Keywords).FirstOrDefault(),
                                   Price = g.Select(x => x.Price).FirstOrDefault(),
                                   ERPReferenceId = g.Select(x => x.ERPReferenceId).FirstOrDefault(),
                                   ItemNo = g.Select(x => x.ItemNo).FirstOrDefault(),
                                   ProductAttributes = g.Select(y => y.ProductAttribute).ToList()
                               };
                List<RenreBex.BO.Product> objProducts2 = new List<RenreBex.BO.Product>();
                foreach (var item in products)
                {
                    // The query is deferred, so each Where re-runs the grouping and builds new
                    // Product instances; the list ends with one product per distinct ID, in
                    // first-seen order.
                    objProducts2.Add(products.Where(x => x.ID == item.ID).FirstOrDefault());
                }
                objShopper.WishList.Products = objProducts2.ToArray();
                // Table 1 holds inventory rows keyed by ProductID; only the first match per
                // product is used below.
                ProductInventory[] objProductInventoryData = ds.Tables[1].AsEnumerable().Select(c => new ProductInventory(new CDataRow(c))).ToArray();
                foreach (RenreBex.BO.Product item in objProducts2)
                {
                    var objQty = objProductInventoryData.Where(x => x.ProductID == item.ID).FirstOrDefault();
                    if (objQty != null)
                    {
                        ProductInventory prodObj = new ProductInventory();
                        // Limits are copied into the new object only when the product has no
                        // inventory yet; otherwise the new object keeps its defaults and still
                        // replaces the existing one.
                        if (objProducts2.Where(a => a.ID == objQty.ProductID).FirstOrDefault().ProductInventory == null)
                        {
                            prodObj.ID = objQty.ID;
                            prodObj.MaxQtyCart = objQty.MaxQtyCart;
                            prodObj.MinQtyCart = objQty.MinQtyCart;
                            prodObj.IsMultiples = objQty.IsMultiples;

                        }

                        objProducts2.Where(a => a.ID == objQty.ProductID).FirstOrDefault().ProductInventory = prodObj;
                    }

                }
                // Reassigned so the array is rebuilt from the list after inventory has been
                // attached.
                objShopper.WishList.Products = objProducts2.ToArray();
            }
            return objShopper;
        }

        public Shopper RemoveFromWishList(int shopperID, int productID)
        {
            Shopper objShopper = null;
            DataSet ds = objManager.RemoveFromWishList(shopperID, productID);
            if (Utility.ValidateDataSet(ds))
            {
                // The result after removal is read into a Shopper from the first row; null is
                // returned when the check fails.
                objShopper = new Shopper(new CDataRow(ds.Tables[0].Rows[0]));//BO
            }
            return objShopper;
        }
    }
}
