/*
 * Business-layer helpers that turn DataSets from the data-access classes into business objects and
 * build and send customer order emails. Most read methods take the first table of a DataSet, wrap
 * each row in CDataRow and build one object per row. When Utility.ValidateDataSet rejects the
 * result they return null rather than an empty array. Site settings are fetched again on each call
 * and looked up by exact name, and most lookups read Value straight off FirstOrDefault, so a
 * missing setting throws. SendMail fills an EmailModel from an Order, renders Razor templates
 * chosen through settings and CMS data, and sends over SMTP when a server is configured, while the
 * product searches merge one-row-per-attribute results into one Product per ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Text;
using RenreBex.BO;
using RenreBex.Common;
using RenreBex.Promotions;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using CommonServiceLocator;
using RenreBex.DAL;
using RazorEngine;
using RazorEngine.Templating;
using Newtonsoft.Json;
using SolrNet;
using SolrNet.Commands.Parameters;
using RenreBex.BLL.P21PriceServiceReference;
using System.Security.Cryptography;
using System.Net;
using System.ServiceModel;
using System.Data;

namespace RenreBex.BLL
{
    /// <summary>
    /// Each instance creates its own data-access objects in the field initializers, so callers only
    /// construct this class and nothing is shared between instances.
    /// </summary>
    public class CommonClass
    {
        #region === Class Level Object ===
        /// <summary>
        /// objManager serves the dashboard calls and the config-based template lookup,
        /// objConfiguration serves site settings and both product searches, and objEmailTemplate
        /// serves GetEmailTemplates.
        /// </summary>
        RenreBex.DAL.CommonClass objManager = new RenreBex.DAL.CommonClass();
        RenreBex.DAL.SiteSettings objConfiguration = new RenreBex.DAL.SiteSettings();
        RenreBex.DAL.EmailTemplate objEmailTemplate = new RenreBex.DAL.EmailTemplate();
        Customer objCustomerBLL = new Customer();

        #endregion

        /// <summary>
        /// Returns one Dashboard per row of the first table for the user, in the row order the data
        /// layer gives. When the DataSet fails validation the result is null, not an empty array,
        /// so callers must check for null.
        /// </summary>
        public Dashboard[] GetDashboardByUserID(int userId)
        {
            Dashboard[] arrDashboard = null;
            DataSet dataSet = objManager.GetDashboardByUserID(userId);
            if (Utility.ValidateDataSet(dataSet))
            {
                DataTable dataTable = dataSet.Tables[0];
                int rowCount = dataTable.Rows.Count;
                arrDashboard = new Dashboard[rowCount];
                for (int i = 0; i < rowCount; i++)
                {
                    arrDashboard[i] = new Dashboard(new CDataRow(dataTable.Rows[i]));
                }
            }
            return arrDashboard;
        }
        /// <summary>
        /// Uses the same row-to-Dashboard mapping as GetDashboardByUserID, over the items the data
        /// layer returns for this query, and returns null on an invalid DataSet.
        /// </summary>
        public Dashboard[] GetDisassociatedDashBoardItemsByUserID(int userID)
        {
            Dashboard[] arrDashboard = null;
            DataSet dataSet = objManager.GetDisassociatedDashBoardItemsByUserID(userID);
            if (Utility.ValidateDataSet(dataSet))
            {
                DataTable dataTable = dataSet.Tables[0];
                int rowCount = dataTable.Rows.Count;
                arrDashboard = new Dashboard[rowCount];
                for (int i = 0; i < rowCount; i++)
                {
                    arrDashboard[i] = new Dashboard(new CDataRow(dataTable.Rows[i]));
                }
            }
            return arrDashboard;
        }
        /// <summary>
        /// Only the first cell of the first row is read, and the returned Dashboard carries just
        /// that value as its ID, with every other field at its default. Null means the data layer
        /// returned nothing usable.
        /// </summary>
        public Dashboard SaveDashBoardItems(int userID, int itemID, int position)
        {
            Dashboard result = null;
            DataSet dataSet = objManager.SaveDashBoardItems(userID, itemID, position);
            if (Utility.ValidateDataSet(dataSet))
            {
                result = new Dashboard() {ID = Utility.ToInt(dataSet.Tables[0].Rows[0][0])};
            }
            return result;
        }
        /// <summary>
        /// Returns a Dashboard holding only the ID read from the first cell of the first row, in
        /// the same way as SaveDashBoardItems, or null when the DataSet fails validation.
        /// </summary>
        public Dashboard DeleteDashBoardItems(int id ,int userID)
        {
            Dashboard result = null;
            DataSet dataSet = objManager.DeleteDashBoardItems(id, userID);
            if (Utility.ValidateDataSet(dataSet))
            {
                result = new Dashboard() { ID = Utility.ToInt(dataSet.Tables[0].Rows[0][0]) };
            }
            return result;
        }
        /// <summary>
        /// Builds and sends one customer email for an order. The recipient is
        /// Order.Customer.EmailID, and the Email argument is only a fallback display name. BOType
        /// picks which EmailModel fields are filled; "order", "orderupdate", "New Shipment" and
        /// "ordercancel" are matched exactly and case-sensitively. TemplateType names the site
        /// setting whose value is the CMS template ID, and it also picks the sender address. Any
        /// exception is caught and thrown again to the caller.
        /// </summary>
        public void SendMail(string TemplateType, string Email, dynamic model, string BOType, int userId)
        {
            try
            {
                // The ERP client is created on every call, though it is used only when the
                // Landavex setting is on; it is closed at the end of the try block after sending.
                P21ERPServiceClient p21client = new P21ERPServiceClient();
                bool IsLandavexFunctinality = false;
                // Settings are loaded once here and reused for every lookup in this call, so each
                // setting read below reflects the same snapshot.
                SiteSetting[] getsitesettings = ConfigurationGetSiteSettings();
                RenreBex.BO.EmailTemplate[] getTemplates = GetEmailTemplates();

                EmailModel EmailModel = new EmailModel();
                // These lookups, like most later ones, read Value directly from FirstOrDefault, so
                // a missing "Site Url" or "Image Server Url" setting throws here, before anything
                // is built.
                string WebUrl = getsitesettings.Where(x => x.Name == "Site Url").FirstOrDefault().Value;
                string ImageServerUrl = getsitesettings.Where(x => x.Name == "Image Server Url").FirstOrDefault().Value;

                // Utility.ToBool turns the setting text into the flag that chooses between the ERP
                // name lookup and the entity-based name below.
                IsLandavexFunctinality = Utility.ToBool(getsitesettings.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);

                // The cast happens for every BOType, so a model that is not an Order throws
                // InvalidCastException here.
                RenreBex.BO.Order Order = (RenreBex.BO.Order)model;
                // With the Landavex setting on, the display name comes from the ERP customer
                // lookup by account number with the fixed "CS" argument; otherwise it comes from
                // the customer's entities.
                if (IsLandavexFunctinality)
                {
                    var r = p21client.CheckCustomer_code(Order.Customer.AccountNo, "CS", null, null);
                    EmailModel.Name = r.resultobj.customer_name;
                }
                else
                {
                    // With no entity list, the Email argument is used. With a list, the first
                    // entity of type 2 wins if its value is non-empty, and otherwise the first of
                    // type 3 does. If no type-2 entity exists, or both values are empty, Name
                    // stays unset.
                    if (Order.Customer.Entity != null)
                    {
                        if (Order.Customer.Entity.Where(a => a.EntityTypeID == 2).Count() > 0)
                        {
                            if (!string.IsNullOrEmpty(Order.Customer.Entity.Where(a => a.EntityTypeID == 2).FirstOrDefault().Value))
                            {
                                EmailModel.Name = Order.Customer.Entity.Where(a => a.EntityTypeID == 2).FirstOrDefault().Value;
                            }
                            else if (!string.IsNullOrEmpty(Order.Customer.Entity.Where(a => a.EntityTypeID == 3).Select(a => a.Value).FirstOrDefault()))
                            {
                                EmailModel.Name = Order.Customer.Entity.Where(a => a.EntityTypeID == 3).FirstOrDefault().Value;
                            }
                        }
                    }
                    else
                    {
                        EmailModel.Name = Email;
                    }
                }

                // The "order" branch builds the product table HTML. The "New Shipment" and
                // "ordercancel" branches below repeat the same steps with small differences, so a
                // change to row layout or image rules has to be made in all three.
                if (BOType == "order")
                {
                    
                    // For the fallback image, the first character of the "No Image Url" setting is
                    // dropped before it is appended to the site URL, and then the 50x50 size
                    // parameters are added. For a setting "Xa/b.png" the result is WebUrl +
                    // "a/b.png?width=50&height=50".
                    string img = WebUrl + getsitesettings.Where(x => x.Name == "No Image Url").FirstOrDefault().Value.Substring(1) + "?width=50&height=50";
                    string orderItems = "";
                    string orderItemsHeader = "<table border='0' cellpadding='0' cellspacing='0' width='650px'><thead><tr><th align='left' bgcolor='#ECEFF3' style='font-size: 13px; padding: 5px 9px 6px 9px; line-height: 1em; width: 250px;'>Products Purchased</th><th align='right' bgcolor='#ECEFF3' style='font-size: 13px; padding: 5px 9px 6px 9px; line-height: 1em;'>Item Price</th><th align='center' bgcolor='#ECEFF3' style='font-size: 13px; padding: 5px 9px 6px 9px; line-height: 1em;'>Quantity</th><th align='right' bgcolor='#ECEFF3' style='font-size: 13px; padding: 5px 9px 6px 9px; line-height: 1em;'>Total</th></tr></thead> <tbody>";
                    foreach (RenreBex.BO.Product p in Order.Products)
                    {
                        string Productimage = string.Empty;
                        string ProductDescription = string.Empty;
                        string ProductImageName = string.Empty;
                        // The steps below write Image1 and Description back onto the Order's own
                        // Product objects, so sending the email changes the caller's model. On the
                        // Nabco path, a non-empty "Product_image" attribute replaces Image1.
                        if (Order.IsNabcofunctinality)
                        {
                            var image = p.ProductAttributes.Where(x => x.Name == "Product_image").FirstOrDefault();
                            if (image != null)
                            {
                                if (!string.IsNullOrEmpty(image.StringValue))
                                {
                                    p.Image1 = image.StringValue;
                                }
                            }
                        }
                        // A non-empty "Short_Description" attribute wins, and one that exists but
                        // is empty leaves Description as it was. If there is no such attribute, a
                        // non-empty "Description" attribute is used, an empty one leaves
                        // Description unchanged, and a missing one clears it.
                        var ShortDescription = p.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault();
                        if (ShortDescription != null)
                        {
                            if (!string.IsNullOrEmpty(ShortDescription.StringValue))
                            {
                                p.Description = ShortDescription.StringValue;
                            }
                        }
                        else
                        {
                            if (p.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() == null)
                            {
                                if (p.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                {
                                    if (!string.IsNullOrEmpty(p.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                    {
                                        p.Description = p.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                    }
                                }
                                else
                                {
                                    p.Description = string.Empty;
                                }
                            }

                        }

                        if (p.Image1 != null)
                        {
                            Productimage = p.Image1;
                        }
                        // The image rules are checked in order. Any '/' makes it a path under
                        // WebUrl, and a name already containing "_l." is used under the image
                        // server's /items/. A .jpg or .png name gets "_l" inserted before its
                        // extension, so "123.jpg" gives ImageServerUrl +
                        // "/items/123_l.jpg?width=50&height=50". In this branch a bare name
                        // matching none of these is kept as is.
                        if (Productimage.Split('/').Count() > 1)
                        {
                            Productimage = WebUrl + "/" + Productimage + "?width=50&height=50";
                        }
                        else if (Productimage.ToLower().Contains("_l."))
                        {
                            Productimage = ImageServerUrl + "/items/" + Productimage + "?width=50&height=50";
                        }
                        else if (Productimage.ToLower().Contains(".jpg"))
                        {
                            Productimage = ImageServerUrl + "/items/" + Productimage.Replace(".jpg", "_l.jpg") + "?width=50&height=50";
                        }
                        else if (Productimage.ToLower().Contains(".png"))
                        {
                            Productimage = ImageServerUrl + "/items/" + Productimage.Replace(".png", "_l.png") + "?width=50&height=50";
                        }

                        // Spaces are escaped after the URL is assembled, so "images/a b.jpg"
                        // becomes WebUrl + "/images/a%20b.jpg?width=50&height=50".
                        Productimage = Productimage.Replace(" ", "%20");

                        // Only an empty value reaches this fallback. A null or empty Image1 leaves
                        // Productimage empty, since "".Split('/') has one element and the empty
                        // string matches no extension rule.
                        if (string.IsNullOrEmpty(Productimage))
                        {
                            Productimage = img;
                        }
                        if (p.Description != null && p.Description != "")
                        {
                            ProductDescription = p.Description;
                        }
                        // The shown description falls back to the item number when neither the
                        // attributes nor the product supply one.
                        if (ProductDescription == "")
                        {
                            ProductDescription = p.ItemNo;
                        }
                        // Text values go through HtmlText so they stay encoded after the HTML
                        // decode applied to the rendered body. CustomPrice and SubTotal follow a
                        // "$ " prefix, and they and Quantity are inserted in their default string
                        // form without encoding.
                        orderItems = orderItems + "<tr><td style='font-size: 12px; padding: 7px 9px 9px 9px; border-left: 1px solid #ECEFF3; border-bottom: 1px solid #ECEFF3; width: 315px;' valign='top'><div style='width:315px;float:left'><div style='float: left;height: 50px;width: 50px;padding: 5px;text-align: center;'><img src=\"" + HtmlText(Productimage) + "\" /></div><div style='width:240px;float:left;padding: 5px;'>" + HtmlText(ProductDescription) + "<br/>Item#: " + HtmlText(p.ItemNo) + "</div></div></td><td style='font-size: 12px; padding: 7px 9px 9px 9px; border-bottom: 1px solid #ECEFF3;' align='right'>$ " + p.CustomPrice + "</td><td style='font-size: 12px; padding: 7px 9px 9px 9px;border-bottom: 1px solid #ECEFF3;' align='center'>" + p.Quantity + "</td><td style='font-size: 12px; padding: 7px 9px 9px 9px; border-bottom: 1px solid #ECEFF3; border-right: 1px solid #ECEFF3;'  align='right'>$ " + p.SubTotal + "</td></tr>";
                    }
                    string orderItemsFooter = "</tbody></table>";
                    orderItems = orderItemsHeader + orderItems + orderItemsFooter;
                    EmailModel.OrderId = Order.ID;
                    EmailModel.OrderDate = Order.CreatedOn;
                    string ShippingAddress;
                    // Each address part is encoded. City and state are separated by a comma, and
                    // the zip code follows the state name with no separator. State and
                    // ShippingMethod must be non-null for this branch.
                    ShippingAddress = HtmlText(Order.ShippingAddress.FirstName) + "<br/>" + HtmlText(Order.ShippingAddress.AddressInfo) + "<br/>" +
                           HtmlText(Order.ShippingAddress.CityName) + "," + HtmlText(Order.ShippingAddress.State.Name) + HtmlText(Order.ShippingAddress.ZipCode) + "<br/> Phone: " + HtmlText(Order.ShippingAddress.PhoneNumber);
                    EmailModel.OrderShipAddress = ShippingAddress;
                    EmailModel.PayShipMethod = Order.ShippingMethod.Name;
                    EmailModel.OrderItems = orderItems;
                    EmailModel.OrderSubTotal = Order.SubTotal;
                    EmailModel.OrderDiscout = Order.Discount;
                    EmailModel.OrderGrandTotal = Order.Total;
                }
                // An update email carries only the order ID and a fixed status, and it replaces
                // the display name with the customer's email address.
                if (BOType == "orderupdate")
                {
                    EmailModel.OrderId = Order.ID;
                    EmailModel.Name = Order.Customer.EmailID;
                    EmailModel.OrderStatus = "Updated";
                }


                // This branch differs from "order" in two ways. An image name matching no rule
                // falls back to the no-image URL, and the model also gets the tracking number, the
                // tax, and shipping and handling totals fixed at zero.
                if (BOType == "New Shipment")
                {
                    string img = WebUrl + getsitesettings.Where(x => x.Name == "No Image Url").FirstOrDefault().Value.Substring(1) + "?width=50&height=50";
                    string orderItems = "";
                    string orderItemsHeader = "<table border='0' cellpadding='0' cellspacing='0' width='650px'><thead><tr><th align='left' bgcolor='#ECEFF3' style='font-size: 13px; padding: 5px 9px 6px 9px; line-height: 1em; width: 250px;'>Products Purchased</th><th align='right' bgcolor='#ECEFF3' style='font-size: 13px; padding: 5px 9px 6px 9px; line-height: 1em;'>Item Price</th><th align='center' bgcolor='#ECEFF3' style='font-size: 13px; padding: 5px 9px 6px 9px; line-height: 1em;'>Quantity</th><th align='right' bgcolor='#ECEFF3' style='font-size: 13px; padding: 5px 9px 6px 9px; line-height: 1em;'>Total</th></tr></thead> <tbody>";
                    foreach (RenreBex.BO.Product p in Order.Products)
                    {
                        string Productimage = string.Empty;
                        string ProductDescription = string.Empty;
                        string ProductImageName = string.Empty;
                        if (Order.IsNabcofunctinality)
                        {
                            var image = p.ProductAttributes.Where(x => x.Name == "Product_image").FirstOrDefault();
                            if (image != null)
                            {
                                if (!string.IsNullOrEmpty(image.StringValue))
                                {
                                    p.Image1 = image.StringValue;
                                }
                            }
                        }
                        var ShortDescription = p.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault();
                        if (ShortDescription != null)
                        {
                            if (!string.IsNullOrEmpty(ShortDescription.StringValue))
                            {
                                p.Description = ShortDescription.StringValue;
                            }
                        }
                        else
                        {
                            if (p.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() == null)
                            {
                                if (p.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                {
                                    if (!string.IsNullOrEmpty(p.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                    {
                                        p.Description = p.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                    }
                                }
                                else
                                {
                                    p.Description = string.Empty;
                                }
                            }

                        }

                        if (p.Image1 != null)
                        {
                            Productimage = p.Image1;
                        }
                        if (Productimage.Split('/').Count() > 1)
                        {
                            Productimage = WebUrl + "/" + Productimage + "?width=50&height=50";
                        }
                        else if (Productimage.ToLower().Contains("_l."))
                        {
                            Productimage = ImageServerUrl + "/items/" + Productimage + "?width=50&height=50";
                        }
                        else if (Productimage.ToLower().Contains(".jpg"))
                        {
                            Productimage = ImageServerUrl + "/items/" + Productimage.Replace(".jpg", "_l.jpg") + "?width=50&height=50";
                        }
                        else if (Productimage.ToLower().Contains(".png"))
                        {
                            Productimage = ImageServerUrl + "/items/" + Productimage.Replace(".png", "_l.png") + "?width=50&height=50";
                        }
                        else
                        {
                            Productimage = img;
                        }

                        Productimage = Productimage.Replace(" ", "%20");

                        if (string.IsNullOrEmpty(Productimage))
                        {
                            Productimage = img;
                        }
                        if (p.Description != null && p.Description != "")
                        {
                            ProductDescription = p.Description;
                        }
                        if (ProductDescription == "")
                        {
                            ProductDescription = p.ItemNo;
                        }
                        orderItems = orderItems + "<tr><td style='font-size: 12px; padding: 7px 9px 9px 9px; border-left: 1px solid #ECEFF3; border-bottom: 1px solid #ECEFF3; width: 315px;' valign='top'><div style='width:315px;float:left'><div style='float: left;height: 50px;width: 50px;padding: 5px;text-align: center;'><img src=\"" + HtmlText(Productimage) + "\" /></div><div style='width:240px;float:left;padding: 5px;'>" + HtmlText(ProductDescription) + "<br/>Item#: " + HtmlText(p.ItemNo) + "</div></div></td><td style='font-size: 12px; padding: 7px 9px 9px 9px; border-bottom: 1px solid #ECEFF3;' align='right'>$ " + p.CustomPrice + "</td><td style='font-size: 12px; padding: 7px 9px 9px 9px;border-bottom: 1px solid #ECEFF3;' align='center'>" + p.Quantity + "</td><td style='font-size: 12px; padding: 7px 9px 9px 9px; border-bottom: 1px solid #ECEFF3; border-right: 1px solid #ECEFF3;'  align='right'>$ " + p.SubTotal + "</td></tr>";
                    }
                    string orderItemsFooter = "</tbody></table>";
                    orderItems = orderItemsHeader + orderItems + orderItemsFooter;
                    EmailModel.OrderId = Order.ID;
                    EmailModel.OrderDate = Order.CreatedOn;
                    string ShippingAddress;
                    ShippingAddress = HtmlText(Order.ShippingAddress.FirstName) + "<br/>" + HtmlText(Order.ShippingAddress.AddressInfo) + "<br/>" +
                           HtmlText(Order.ShippingAddress.CityName) + "," + HtmlText(Order.ShippingAddress.State.Name) + HtmlText(Order.ShippingAddress.ZipCode) + "<br/> Phone: " + HtmlText(Order.ShippingAddress.PhoneNumber);
                    EmailModel.OrderShipAddress = ShippingAddress;
                    EmailModel.PayShipMethod = Order.ShippingMethod.Name;
                    EmailModel.OrderItems = orderItems;
                    EmailModel.OrderSubTotal = Order.SubTotal;
                    EmailModel.OrderDiscout = Order.Discount;
                    EmailModel.OrderGrandTotal = Order.Total;
                    EmailModel.ShipmentNo = Order.TrackingNo;
                    EmailModel.OrderTax = Order.Tax;
                    EmailModel.OrderShipTotal = 0.00m;
                    EmailModel.OrderHandleTotal = 0.00m;

                }

                // Builds the same product table and address as "order" but sets no totals, and the
                // status is fixed as "Cancelled".
                if (BOType == "ordercancel")
                {
                    string img = WebUrl + getsitesettings.Where(x => x.Name == "No Image Url").FirstOrDefault().Value.Substring(1) + "?width=50&height=50";
                    string orderItems = "";
                    string orderItemsHeader = "<table border='0' cellpadding='0' cellspacing='0' width='650px'><thead><tr><th align='left' bgcolor='#ECEFF3' style='font-size: 13px; padding: 5px 9px 6px 9px; line-height: 1em; width: 250px;'>Products Purchased</th><th align='right' bgcolor='#ECEFF3' style='font-size: 13px; padding: 5px 9px 6px 9px; line-height: 1em;'>Item Price</th><th align='center' bgcolor='#ECEFF3' style='font-size: 13px; padding: 5px 9px 6px 9px; line-height: 1em;'>Quantity</th><th align='right' bgcolor='#ECEFF3' style='font-size: 13px; padding: 5px 9px 6px 9px; line-height: 1em;'>Total</th></tr></thead> <tbody>";
                    foreach (RenreBex.BO.Product p in Order.Products)
                    {
                        string Productimage = string.Empty;
                        string ProductDescription = string.Empty;
                        string ProductImageName = string.Empty;
                        if (Order.IsNabcofunctinality)
                        {
                            var image = p.ProductAttributes.Where(x => x.Name == "Product_image").FirstOrDefault();
                            if (image != null)
                            {
                                if (!string.IsNullOrEmpty(image.StringValue))
                                {
                                    p.Image1 = image.StringValue;
                                }
                            }
                        }
                        var ShortDescription = p.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault();
                        if (ShortDescription != null)
                        {
                            if (!string.IsNullOrEmpty(ShortDescription.StringValue))
                            {
                                p.Description = ShortDescription.StringValue;
                            }
                        }
                        else
                        {
                            if (p.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() == null)
                            {
                                if (p.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                {
                                    if (!string.IsNullOrEmpty(p.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                    {
                                        p.Description = p.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                    }
                                }
                                else
                                {
                                    p.Description = string.Empty;
                                }
                            }

                        }

                        if (p.Image1 != null)
                        {
                            Productimage = p.Image1;
                        }
                        if (Productimage.Split('/').Count() > 1)
                        {
                            Productimage = WebUrl + "/" + Productimage + "?width=50&height=50";
                        }
                        else if (Productimage.ToLower().Contains("_l."))
                        {
                            Productimage = ImageServerUrl + "/items/" + Productimage + "?width=50&height=50";
                        }
                        else if (Productimage.ToLower().Contains(".jpg"))
                        {
                            Productimage = ImageServerUrl + "/items/" + Productimage.Replace(".jpg", "_l.jpg") + "?width=50&height=50";
                        }
                        else if (Productimage.ToLower().Contains(".png"))
                        {
                            Productimage = ImageServerUrl + "/items/" + Productimage.Replace(".png", "_l.png") + "?width=50&height=50";
                        }


                        Productimage = Productimage.Replace(" ", "%20");

                        if (string.IsNullOrEmpty(Productimage))
                        {
                            Productimage = img;
                        }
                        if (p.Description != null && p.Description != "")
                        {
                            ProductDescription = p.Description;
                        }
                        if (ProductDescription == "")
                        {
                            ProductDescription = p.ItemNo;
                        }
                        orderItems = orderItems + "<tr><td style='font-size: 12px; padding: 7px 9px 9px 9px; border-left: 1px solid #ECEFF3; border-bottom: 1px solid #ECEFF3; width: 315px;' valign='top'><div style='width:315px;float:left'><div style='float: left;height: 50px;width: 50px;padding: 5px;text-align: center;'><img src=\"" + HtmlText(Productimage) + "\" /></div><div style='width:240px;float:left;padding: 5px;'>" + HtmlText(ProductDescription) + "<br/>Item#: " + HtmlText(p.ItemNo) + "</div></div></td><td style='font-size: 12px; padding: 7px 9px 9px 9px; border-bottom: 1px solid #ECEFF3;' align='right'>$ " + p.CustomPrice + "</td><td style='font-size: 12px; padding: 7px 9px 9px 9px;border-bottom: 1px solid #ECEFF3;' align='center'>" + p.Quantity + "</td><td style='font-size: 12px; padding: 7px 9px 9px 9px; border-bottom: 1px solid #ECEFF3; border-right: 1px solid #ECEFF3;'  align='right'>$ " + p.SubTotal + "</td></tr>";
                    }
                    string orderItemsFooter = "</tbody></table>";
                    orderItems = orderItemsHeader + orderItems + orderItemsFooter;
                    EmailModel.OrderId = Order.ID;
                    EmailModel.OrderDate = Order.CreatedOn;
                    string ShippingAddress;
                    ShippingAddress = HtmlText(Order.ShippingAddress.FirstName) + "<br/>" + HtmlText(Order.ShippingAddress.AddressInfo) + "<br/>" +
                           HtmlText(Order.ShippingAddress.CityName) + "," + HtmlText(Order.ShippingAddress.State.Name) + HtmlText(Order.ShippingAddress.ZipCode) + "<br/> Phone: " + HtmlText(Order.ShippingAddress.PhoneNumber);
                    EmailModel.OrderShipAddress = ShippingAddress;
                    EmailModel.PayShipMethod = Order.ShippingMethod.Name;
                    EmailModel.OrderItems = orderItems;
                    EmailModel.OrderStatus = "Cancelled";
                }
                // These shop-wide values are set for every BOType, after the branch-specific ones.
                // The logo is the admin site URL plus "/Content/" plus the LogoName setting.
                EmailModel.WebUrl = getsitesettings.Where(a => a.Name == "Site Url").FirstOrDefault().Value;
                EmailModel.Logo = getsitesettings.Where(a => a.Name == "Admin Site Url").FirstOrDefault().Value + "/Content/" + getsitesettings.Where(a => a.Name == "LogoName").FirstOrDefault().Value;
                EmailModel.Email = getsitesettings.Where(a => a.Name == "Store Email").FirstOrDefault().Value;
                EmailModel.LoginUrl = getsitesettings.Where(a => a.Name == "Login Url").FirstOrDefault().Value;
                EmailModel.AccountUrl = getsitesettings.Where(a => a.Name == "My Account Url").FirstOrDefault().Value;
                EmailModel.Phone = getsitesettings.Where(a => a.Name == "Store Phone").FirstOrDefault().Value;
                EmailModel.StoreName = getsitesettings.Where(a => a.Name == "Store Name").FirstOrDefault().Value;



                // The message is always addressed to the order customer's email, whatever the
                // Email argument holds.
                MailMessage mm = new MailMessage();
                mm.IsBodyHtml = true;
                mm.To.Add(Order.Customer.EmailID);
                // The "Contact" setting is a comma-separated BCC list. Entries that are blank
                // after trimming, such as the one after a trailing comma, are skipped.
                string strBCC = getsitesettings.Where(a => a.Name == "Contact").FirstOrDefault().Value;
                foreach (string email in strBCC.Split(','))
                {
                    if (email.Trim() != "")
                    {
                        mm.Bcc.Add(email);
                    }
                }
                // The setting named by TemplateType holds the CMS template ID as text, and
                // getSetting is null when no such setting exists.
                string getSetting = getsitesettings.Where(a => a.Name == TemplateType).FirstOrDefault() != null ? getsitesettings.Where(a => a.Name == TemplateType).FirstOrDefault().Value : null;

                CustomGrid CustomGridObj = null;
                CMS CMSBusiness = new CMS();
                // Loads up to 1000 CMS email templates ordered by ID, using the fixed filter XML
                // and the caller's userId, so a template beyond the first 1000 is not found.
                PageingSorting pagingsort = new PageingSorting { Index = 0, OrderBy = "ID", RecordPerPage = 1000, Direction = true };
                CustomGridObj = CMSBusiness.GetAllEmailTemplate(pagingsort, userId, "<Filter><PermissionCHMOD>777</PermissionCHMOD><ModuleID>1</ModuleID><IncludeInActive>0</IncludeInActive></Filter>");
                // If no template has the configured ID, EmailTemplate is null and reading Title
                // below throws, and the catch passes that on to the caller.
                RenreBex.BO.CMS.Information EmailTemplate = CustomGridObj.CMSInformations.Where(a => a.ID == Utility.ToInt(getSetting)).FirstOrDefault();

                // The subject and body are Razor templates rendered against EmailModel, and Razor
                // encodes each model value. The body is HTML-decoded after rendering, so that the
                // order HTML built above renders; the customer values in it, and the name, are
                // encoded once more beforehand, so they stay encoded.
                mm.Subject = RazorEngine.Razor.Parse(EmailTemplate.Title, EmailModel);
                // The From string is the store name and the address from GetFromEmailID, joined by
                // one space.
                mm.From = new MailAddress(EmailModel.StoreName+ " " + GetFromEmailID(TemplateType));
                EmailModel.Name = HtmlText(EmailModel.Name);
                mm.Body = Utility.WebHtmlDecode(RazorEngine.Razor.Parse(EmailTemplate.Value, EmailModel));

                // Sending happens only when "Smtp Server" is set and non-empty. Otherwise the
                // message is built and then dropped without an error.
                SiteSetting getSmtpconfigurationvalue = getsitesettings.Where(a => a.Name == "Smtp Server").FirstOrDefault();
                string smtpstring = getSmtpconfigurationvalue != null && !string.IsNullOrEmpty(getSmtpconfigurationvalue.Value) ? getSmtpconfigurationvalue.Value : null;

                if (!string.IsNullOrEmpty(smtpstring))
                {
                    SmtpClient smtp;
                    smtp = new SmtpClient(smtpstring);
                    smtp.UseDefaultCredentials = false;
                    // The port is fixed here; SSL is used only when the "Smtp Enable Ssl" setting
                    // is True. Host, user name and password come from settings.
                    smtp.Port = 587;
                    smtp.EnableSsl = Utility.ToBool(getsitesettings.Where(a => a.Name == "Smtp Enable Ssl").Select(a => a.Value).FirstOrDefault());
                    // Missing "Smtp Username" or "Smtp Password" settings throw here, after the
                    // message is fully built.
                    smtp.Credentials = new System.Net.NetworkCredential(getsitesettings.Where(a => a.Name == "Smtp Username").FirstOrDefault().Value, getsitesettings.Where(a => a.Name == "Smtp Password").FirstOrDefault().Value);
                    smtp.Send(mm);
                }
                p21client.CloseOrAbort();
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
       

        /// <summary>
        /// Maps only the first row of the first table for the given template type and user into a
        /// CMS Information object, and returns null if the DataSet fails validation.
        /// </summary>
        private RenreBex.BO.CMS.Information GetEmailTemplatebyConfigSettings(string TemplateType, int userId)
        {
            RenreBex.BO.CMS.Information objEmailTemplate = null;
            DataSet dataSet = objManager.GetEmailTemplatebyConfigSettings(TemplateType, userId);
            if (Utility.ValidateDataSet(dataSet))
            {
                DataTable dataTable = dataSet.Tables[0];
                CDataRow cdataRow = null;
                cdataRow = new CDataRow(dataTable.Rows[0]);
                objEmailTemplate = new RenreBex.BO.CMS.Information(cdataRow);
            }
            return objEmailTemplate;
        }


        #region === EmailTemplate ===

        /// <summary>
        /// Returns one EmailTemplate per row of the first table, or null rather than an empty array
        /// when the DataSet fails validation.
        /// </summary>
        public RenreBex.BO.EmailTemplate[] GetEmailTemplates()
        {
            RenreBex.BO.EmailTemplate[] lstObjEmailTemplate = null;
            DataSet dataSet = objEmailTemplate.GetEmailTemplates();
            if (Utility.ValidateDataSet(dataSet))
            {
                DataTable dataTable = dataSet.Tables[0];
                int countEmailTemplates = dataTable.Rows.Count;
                lstObjEmailTemplate = new RenreBex.BO.EmailTemplate[countEmailTemplates];
                for (int i = 0; i < countEmailTemplates; i++)
                {
                    lstObjEmailTemplate[i] = new RenreBex.BO.EmailTemplate(new CDataRow(dataTable.Rows[i]));
                }
            }
            return lstObjEmailTemplate;
        }
        #endregion
        /// <summary>
        /// Maps a template type to the name of the site setting that holds the sender address.
        /// Welcome and forgot templates use "Registration", "ContacUs" (spelled exactly so) uses
        /// "Contact", and every other type, unknown ones included, uses "Sales". For example, "New
        /// Shipment" returns the "Sales" value, and a missing setting throws.
        /// </summary>
        public string GetFromEmailID(string TemplateType)
        {
            SiteSetting[] siteSettings = this.ConfigurationGetSiteSettings();
            string ConfigEntityName = "";
            if (TemplateType == "WelcomeTemplate" || TemplateType == "ForgotTemplate")
            {
                ConfigEntityName = "Registration";
            }
            else if (TemplateType == "NewOrderTemplate" || TemplateType == "Order Update" || TemplateType == "NewOrderUpdateTemplate" || TemplateType == "New Shipment" || TemplateType == "NewOrderCancelTemplate")
            {
                ConfigEntityName = "Sales";
            }
            else if (TemplateType == "ContacUs")
            {
                ConfigEntityName = "Contact";
            }
            else
            {
                ConfigEntityName = "Sales";
            }

            string fromemail = siteSettings.Where(x => x.Name == ConfigEntityName).FirstOrDefault().Value;
            return fromemail;
        }


        /// <summary>
        /// Reads all site settings fresh from the data layer on each call, one SiteSetting per row.
        /// It returns null when the DataSet fails validation, which makes the callers' Where
        /// lookups throw. SendMail calls it once and reuses the array.
        /// </summary>
        public SiteSetting[] ConfigurationGetSiteSettings()
        {
            SiteSetting[] lstObjSiteSettings = null;
            DataSet dataSet = objConfiguration.ConfigurationGetSiteSettings();
            if (Utility.ValidateDataSet(dataSet))
            {
                DataTable dataTable = dataSet.Tables[0];
                int countConfig = dataTable.Rows.Count;
                lstObjSiteSettings = new SiteSetting[countConfig];
                for (int i = 0; i < countConfig; i++)
                {
                    lstObjSiteSettings[i] = new SiteSetting(new CDataRow(dataTable.Rows[i]));
                }
            }
            return lstObjSiteSettings;
        }

        public string GetProductImage(string ImageName)
        {
            SiteSetting[] siteSettings = this.ConfigurationGetSiteSettings();
            if (ImageName != "" && ImageName != null)
            {
                string imageServerPath = "", path = "";
                if (ImageName.Split('/').Count() == 1)
                {
                    imageServerPath = siteSettings.Where(a => a.Name == "Image Server Url").FirstOrDefault().Value + "/items/";
                }
                // imageServerPath stays empty for names containing '/', so those results carry no
                // image server prefix. A full URL always contains '/', so it reaches the http
                // check.
                if (ImageName.Split('/').Count() == 1)
                {
                    path = ImageName;
                }
                else if (ImageName.Contains("http://") || ImageName.Contains("https://"))
                {
                    path = "/common/getexternalimage?url=" + ImageName;
                }
                else
                {
                    path = siteSettings.Where(a => a.Name == "SSL Url").FirstOrDefault().Value + ImageName;
                }
                return imageServerPath + path;
            }
            else
            {
                return siteSettings.Where(a => a.Name == "SSL Url").FirstOrDefault().Value + "/images/noImageAvailable.jpg";
            }
        }

        /// <summary>
        /// Works like GetProductImage, but for categories. Bare names go under /subcats/, absolute
        /// http or https URLs are returned unchanged, and other paths are appended to "Site Url".
        /// The no-image fallback is built on "Image Server Url" rather than "SSL Url".
        /// </summary>
        public string GetCategoryImage(string ImageName)
        {
            SiteSetting[] siteSettings = this.ConfigurationGetSiteSettings();
            if (ImageName != "" && ImageName != null)
            {
                string imageServerPath = "", path = "";
                if (ImageName.Split('/').Count() == 1)
                {
                    imageServerPath = siteSettings.Where(a => a.Name == "Image Server Url").FirstOrDefault().Value + "/subcats/";
                    path = ImageName;
                }
                else if (ImageName.Contains("http://") || ImageName.Contains("https://"))
                {
                    path = ImageName;
                }
                else
                {
                    path = siteSettings.Where(a => a.Name == "Site Url").FirstOrDefault().Value + ImageName;
                }
                return imageServerPath + path;
            }
            else
            {
                return siteSettings.Where(a => a.Name == "Image Server Url").FirstOrDefault().Value + "/images/noImageAvailable.jpg";
            }
        }
        #region === Common ===
        /// <summary>
        /// The data layer returns one row per product attribute, with supplier columns. Each row
        /// becomes a Product carrying one ProductAttribute and one Supplier read from that same
        /// row, and the rows are then merged by product ID.
        /// </summary>
        public RenreBex.BO.Product[] GetCommonProductSearch(string searchby, string typeattributeId, string searchValue, int userId, string filter, int selectFuncId, int productId, int typeGroupId, int customerID, int customerGroupID, int customerCompanyID, string tabletype, int websiteid)
        {
            RenreBex.BO.Product[] lstObjProduct = null;
            DataSet dataSet = objConfiguration.GetCommonProductSearch(searchby, typeattributeId, searchValue, userId, filter, selectFuncId, productId, typeGroupId, customerID, customerGroupID, customerCompanyID, tabletype, websiteid);
            if (Utility.ValidateDataSet(dataSet))
            {
                DataTable dataTable = dataSet.Tables[0];
                int countProduct = dataTable.Rows.Count;
                CDataRow dataRow = null;
                lstObjProduct = new RenreBex.BO.Product[countProduct];
                for (int i = 0; i < countProduct; i++)
                {
                    dataRow = new CDataRow(dataTable.Rows[i]);
                    lstObjProduct[i] = new RenreBex.BO.Product(dataRow);
                    lstObjProduct[i].ProductAttribute = new RenreBex.BO.ProductAttribute(dataRow);
                    lstObjProduct[i].Suplier = new RenreBex.BO.Supplier(dataRow);
                }
                List<RenreBex.BO.Product> items = new List<RenreBex.BO.Product>();
                // Grouping keeps first-appearance order. Each merged Product takes ID, ItemNo and
                // IsShowProductPrice from the group's first row and lists every row's attribute
                // and supplier. A product with three rows gets three attributes and three supplier
                // entries, even if the supplier is the same on each row.
                foreach (var g in (from x in lstObjProduct group x by new { x.ID }))
                {
                    items.Add((from x in g select new RenreBex.BO.Product { ID = x.ID, ItemNo = x.ItemNo, ProductAttributes = (from y in g select y.ProductAttribute).ToList(), lstSupplier = (from y in g select y.Suplier).ToList(), IsShowProductPrice = x.IsShowProductPrice }).FirstOrDefault());
                }

                lstObjProduct = items.ToArray();

                bool isShowPrice = false;

                // The price flag of the first merged product decides for the whole result. When it
                // is false and searchby is "price" in any case, only products with a "price"
                // attribute whose NumericValues is neither "0" nor empty are kept. searchby is
                // read only when products exist.
                if (lstObjProduct.Count() > 0)
                {
                    isShowPrice = lstObjProduct.FirstOrDefault().IsShowProductPrice;
                    if (Utility.ToBool(isShowPrice) == false && searchby.ToLower() == "price")
                        lstObjProduct = (from s in lstObjProduct where (s.ProductAttributes.Any(d => (d.Name.ToLower() == "price" && d.NumericValues != "0" && d.NumericValues != string.Empty))) select s).ToArray();
                }
            }
            return lstObjProduct;
        }

        /// <summary>
        /// Only CategoryId.Categories is used, and it is sent as XML fragments. Rows are merged by
        /// ID as in GetCommonProductSearch and Description is copied too, but IsShowProductPrice is
        /// not carried over and no price filter is applied.
        /// </summary>
        public RenreBex.BO.Product[] GetCommonProductAdvancedSearch(RenreBex.BO.Product CategoryId, int selectFuncId, int typeGroupId, int customerID)
        {
            RenreBex.BO.Product[] lstObjProduct = null;
            var selectedCategories = SerializeCategories(CategoryId.Categories);
            DataSet dataSet = objConfiguration.GetCommonProductAdvancedSearch(selectedCategories, selectFuncId, typeGroupId, customerID);
            if (Utility.ValidateDataSet(dataSet))
            {
                DataTable dataTable = dataSet.Tables[0];
                int countProduct = dataTable.Rows.Count;
                CDataRow dataRow = null;
                lstObjProduct = new RenreBex.BO.Product[countProduct];
                for (int i = 0; i < countProduct; i++)
                {
                    dataRow = new CDataRow(dataTable.Rows[i]);
                    lstObjProduct[i] = new RenreBex.BO.Product(dataRow);
                    lstObjProduct[i].Suplier = new RenreBex.BO.Supplier(dataRow);
                    lstObjProduct[i].ProductAttribute = new RenreBex.BO.ProductAttribute(dataRow);
                }
                List<RenreBex.BO.Product> items = new List<RenreBex.BO.Product>();
                foreach (var g in (from x in lstObjProduct group x by new { x.ID }))
                {
                    items.Add((from x in g select new RenreBex.BO.Product { ID = x.ID, ItemNo = x.ItemNo, Description = x.Description, ProductAttributes = (from c in g select c.ProductAttribute).ToList(), lstSupplier = (from y in g select y.Suplier).ToList() }).FirstOrDefault());
                }

                lstObjProduct = items.ToArray();
            }
            return lstObjProduct;
        }



        #endregion
        #region === Private Methods ===
        /// <summary>
        /// Converts any value to text and HTML-encodes it, with null becoming an empty string, so
        /// "A&amp;B &lt;x&gt;" becomes "A&amp;amp;B &amp;lt;x&amp;gt;".
        /// </summary>
        private static string HtmlText(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// Writes one &lt;Category&gt;&lt;ID&gt;n&lt;/ID&gt;&lt;/Category&gt; element per category
        /// with no enclosing root element. IDs 4 and 9 give
        /// "&lt;Category&gt;&lt;ID&gt;4&lt;/ID&gt;&lt;/Category&gt;&lt;Category&gt;&lt;ID&gt;9&lt;/ID&gt;&lt;/Category&gt;",
        /// and a null array gives an empty string.
        /// </summary>
        private string SerializeCategories(RenreBex.BO.Category[] objcat)
        {

            StringBuilder strCategory = new StringBuilder();
            if (objcat != null)
            {
                for (int i = 0; i < objcat.Length; i++)
                {
                    strCategory.AppendFormat("<Category>");
                    strCategory.AppendFormat("<ID>{0}</ID>", objcat[i].ID);
                    strCategory.AppendFormat("</Category>");
                }
            }
            return strCategory.ToString();
        }

        #endregion
    }
}
