/*
 * Computes per-product sales tax for an order through a tax service client. The one method reads
 * the website's tax configuration, which is the child settings of a "tax cloud" setting, and its
 * store address settings through the website data-access field. It turns the order's shipping
 * address, charges and products into service models and calls GetTax once. The tax amounts
 * returned on the cart lines are written onto the order's own product objects, matched by product
 * ID, and those products are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreBex.DAL;

namespace RenreBex.Payments
{
   public class TaxCloud
    {
          private SiteSettings objSiteSettingsBLL = new SiteSettings();
          /// <summary>
          /// Data-access object behind every query in CalcualteTaxAmount: setting entities, store
          /// settings, country and states.
          /// </summary>
          DAL.DealerPortal.Website ObjWebsite = new DAL.DealerPortal.Website();
       
          /// <summary>
          /// Returns the order's products that received a tax amount, each with Tax set; these are
          /// the same objects held in objOrder.Products, changed in place. The list is empty when
          /// websiteId is 0, when the store settings query returns no data, when the order has no
          /// products, or when no cart line matches a product ID. userId is used only by the
          /// settings-entity query, and objShipAddress must have non-null State and Country.
          /// </summary>
          public List<BO.Product> CalcualteTaxAmount(int websiteId, string CustomerID, BO.Order objOrder,BO.Address objShipAddress,int userId)
          {
              List<BO.Product> objAllOrderItems = new List<BO.Product>();
              List<RenreBex.BO.SiteSettings.SiteSetting> lstWebsiteSitesettings = new List<BO.SiteSettings.SiteSetting>();
          if(websiteId!=0)
          {
            RenreBex.BO.DealerPortal.Website objWebsite = null;
            // The first row of this dataset builds the website object, and every row, including
            // the first, also becomes one SiteSetting.
            var ds = ObjWebsite.GetAllWebsiteSiteSettingEntity(websiteId,userId);
            if (RenreBex.Common.Utility.ValidateDataSet(ds))
            {
                objWebsite = new BO.DealerPortal.Website(new BO.CDataRow(ds.Tables[0].Rows[0]));
                Int32 count = ds.Tables[0].Rows.Count;
                RenreBex.BO.SiteSettings.SiteSetting[] objWebsiteSitesetting = new BO.SiteSettings.SiteSetting[count];
                for (int i = 0; i < count; i++)
                {
                    objWebsiteSitesetting[i] = new BO.SiteSettings.SiteSetting(new BO.CDataRow(ds.Tables[0].Rows[i]));
                }
                objWebsite.SitesettngWebsite = objWebsiteSitesetting;
            }
            if (objWebsite != null && objWebsite.SitesettngWebsite != null)
            {
                // Names are compared lower-cased, so "Tax Cloud" and "TAX CLOUD" both match; if
                // several match, the first one's ID becomes the parent ID.
                if (objWebsite.SitesettngWebsite.Where(x => (x.Name.ToLower() == "tax cloud")).Count() > 0)
                {
                    int TaxCloudentityId = objWebsite.SitesettngWebsite.Where(x => (x.Name.ToLower() == "tax cloud")).FirstOrDefault().ID;
                    // Only direct children of that setting are collected; they hold the
                    // credentials, TIC values and USPS setting read below.
                    if (objWebsite.SitesettngWebsite.Where(x => (x.ParentEntityID == TaxCloudentityId)).Count() > 0)
                    {
                        foreach (BO.SiteSettings.SiteSetting objDomains in objWebsite.SitesettngWebsite.Where(x => (x.ParentEntityID == TaxCloudentityId)).ToList())
                        {
                            lstWebsiteSitesettings.Add(objDomains);
                        }
                    }
                }
            }
            int ShippingTic = 0;
            int HandlingTic = 0;
            // Starts as a default-constructed configuration, not null, so when no tax settings are
            // found GetTax is still called with this empty configuration.
            DealerPortal.Model.Datastructure.CheckOutV2.TaxCloudConfigration objTaxCloudObject = new DealerPortal.Model.Datastructure.CheckOutV2.TaxCloudConfigration();
            if (lstWebsiteSitesettings != null && lstWebsiteSitesettings.Count() > 0)
            {
                // Only the text before the first '-' is kept, trimmed and converted, so a value
                // "12345 - Shipping" gives 12345. Each of the five child names read in this block
                // must exist, because the FirstOrDefault result is dereferenced directly.
                ShippingTic = RenreBex.Common.Utility.ToInt(lstWebsiteSitesettings.Where(c => c.Name.ToLower() == "shipping tic").FirstOrDefault().Value.Split('-')[0].Trim());
                HandlingTic = RenreBex.Common.Utility.ToInt(lstWebsiteSitesettings.Where(c => c.Name.ToLower() == "handling tic").FirstOrDefault().Value.Split('-')[0].Trim());
                // The TICs pass through Utility.ToInt and back to string, so the service receives
                // the converted number rather than the stored text.
                objTaxCloudObject = new DealerPortal.Model.Datastructure.CheckOutV2.TaxCloudConfigration()
                {
                    TaxCloudApiKey = lstWebsiteSitesettings.Where(c => c.Name.ToLower() == "api key").FirstOrDefault().Value,
                    TaxCloudApiLoginId = lstWebsiteSitesettings.Where(c => c.Name.ToLower() == "taxcloud api loginid").FirstOrDefault().Value,
                    ShoppingTic = RenreBex.Common.Utility.ToString(ShippingTic),
                    HandlingTic = RenreBex.Common.Utility.ToString(HandlingTic),
                    TaxCloudUSPS = lstWebsiteSitesettings.Where(c => c.Name.ToLower() == "taxcloudusps").FirstOrDefault().Value
                };
            }
               //Get Store Country
            RenreBex.BO.DealerPortal.Website objStoreWebsite = null;
            RenreBex.BO.SiteSettings.SiteSetting[] objSiteSettings = null;
            // Store settings come from a second query on the same websiteId. If it returns no data
            // objStoreWebsite stays null, and an empty list is returned.
            var SiteSettings = ObjWebsite.GetAllSettingByWebsiteId(websiteId, 2);
            if (RenreBex.Common.Utility.ValidateDataSet(SiteSettings))
            {
                objStoreWebsite = new BO.DealerPortal.Website(new BO.CDataRow(SiteSettings.Tables[0].Rows[0]));
                Int32 count = SiteSettings.Tables[0].Rows.Count;
                objSiteSettings = new BO.SiteSettings.SiteSetting[count];
                for (int i = 0; i < count; i++)
                {
                    objSiteSettings[i] = new BO.SiteSettings.SiteSetting(new BO.CDataRow(SiteSettings.Tables[0].Rows[i]));
                }
                objStoreWebsite.SitesettngWebsite = objSiteSettings;
            }
            if (objStoreWebsite == null)
                return objAllOrderItems;
            // Store lookups use exact, case-sensitive names, unlike the lower-cased tax setting
            // names above; "Store Country" holds a numeric country ID that drives both the country
            // and state queries.
            var countryId = RenreBex.Common.Utility.ToInt(objStoreWebsite.SitesettngWebsite.FirstOrDefault(a => a.Name == "Store Country").Value);
            RenreBex.BO.Country[] country = null;
            // Only the first returned country row supplies the store address's country name.
            var countries = ObjWebsite.GetCountryNameByID(countryId);
            if (RenreBex.Common.Utility.ValidateDataSet(countries))
            {
                var dt = countries.Tables[0];

                Int32 count = dt.Rows.Count;
                country = new BO.Country[count];
                for (int i = 0; i < count; i++)
                {
                    country[i] = new BO.Country(new BO.CDataRow(dt.Rows[i]));
                }
            }

            // The "State" setting holds a state ID that is matched against the states of the store
            // country to get the name and code, so when states are returned it must be one of
            // them.
            var state = RenreBex.Common.Utility.ToInt(objStoreWebsite.SitesettngWebsite.FirstOrDefault(a => a.Name == "State").Value);
            RenreBex.BO.State[] states = null;
            var Allstates = ObjWebsite.GetStateByCountryID(countryId);
            if (RenreBex.Common.Utility.ValidateDataSet(Allstates))
            {
                var dt = Allstates.Tables[0];

                Int32 count = dt.Rows.Count;
                states = new BO.State[count];
                for (int i = 0; i < count; i++)
                {
                    states[i] = new BO.State(new BO.CDataRow(dt.Rows[i]));
                }
            }
            //Store Address  
            DealerPortal.Model.Datastructure.CheckOutV2.AddressModel objStoreAddress = new DealerPortal.Model.Datastructure.CheckOutV2.AddressModel()
            {
                FirstName = objStoreWebsite.SitesettngWebsite.FirstOrDefault(a => a.Name == "Store Name").Value,
                Address = objStoreWebsite.SitesettngWebsite.FirstOrDefault(a => a.Name == "Store Address").Value,
                City = objStoreWebsite.SitesettngWebsite.FirstOrDefault(a => a.Name == "Store City").Value,
                Email = objStoreWebsite.SitesettngWebsite.FirstOrDefault(a => a.Name == "Store Email").Value,
                PhoneNumber = objStoreWebsite.SitesettngWebsite.FirstOrDefault(a => a.Name == "Store Phone").Value,
                ZipCode = objStoreWebsite.SitesettngWebsite.FirstOrDefault(a => a.Name == "Store Zip").Value,
                CountryId = RenreBex.Common.Utility.ToInt(objStoreWebsite.SitesettngWebsite.FirstOrDefault(a => a.Name == "Store Country").Value),
                Country = country != null ? country.FirstOrDefault().Name : string.Empty,
                StateId = RenreBex.Common.Utility.ToInt(objStoreWebsite.SitesettngWebsite.FirstOrDefault(a => a.Name == "State").Value),
                State = states != null ? states.Where(x => x.ID == state).FirstOrDefault().Name : string.Empty,
                AlaisState = states != null ? states.Where(x => x.ID == state).FirstOrDefault().Code : string.Empty
            };
            // The customer-side address for the request is built from objShipAddress, the order's
            // destination, and carries no email.
            DealerPortal.Model.Datastructure.CheckOutV2.AddressModel UserBillingAddressforTaxCloud = new DealerPortal.Model.Datastructure.CheckOutV2.AddressModel()
            {
                FirstName = objShipAddress.FirstName,
                LastName = objShipAddress.LastName,
                Address = objShipAddress.AddressInfo,
                City = objShipAddress.CityName,
                StateId = objShipAddress.State.ID,
                State = objShipAddress.State.Name,
                CountryId = objShipAddress.Country.ID,
                Country = objShipAddress.Country.Name,
                ZipCode = objShipAddress.ZipCode,
                PhoneNumber = objShipAddress.PhoneNumber,
            };
            // Order-level shipping and handling charges go to the service separately from the line
            // items, alongside the shipping and handling TICs in the configuration.
            DealerPortal.Model.Datastructure.CheckOutV2.ShippingAmounts efsdef1 = new DealerPortal.Model.Datastructure.CheckOutV2.ShippingAmounts()
            {
                ShippingAmount = objOrder.ShippingCharge,
                HandlingAmount = objOrder.HandlingCharge
            };
            DealerPortal.TaxCloud.Services.TaxCloudServices objTaxCloudServices = new DealerPortal.TaxCloud.Services.TaxCloudServices();  
            List<DealerPortal.Model.Datastructure.ShoppingCart.ShoppingCart> cartsforTaxCloud = new List<DealerPortal.Model.Datastructure.ShoppingCart.ShoppingCart>();
            if (objOrder.Products != null && objOrder.Products.Count() > 0)
            {
                foreach (BO.Product objCartItem in objOrder.Products)
                {
                    // Each product becomes one cart line with tax class 0 and a new GUID;
                    // ProductId is the key later used to match tax amounts back to the order's
                    // products.
                    DealerPortal.Model.Datastructure.ShoppingCart.ShoppingCart objShoppingCartItem = new DealerPortal.Model.Datastructure.ShoppingCart.ShoppingCart()
                    {
                        Quantity = objCartItem.Quantity,
                        CatalogItemNo = objCartItem.ItemNo,
                        ProductTaxClassId = 0,
                        OriginalPrice = objCartItem.Price,
                        ItemDiscount = objCartItem.Discount,
                        Guid = Convert.ToString(Guid.NewGuid()),
                        ProductId = objCartItem.ID
                    };
                    cartsforTaxCloud.Add(objShoppingCartItem);
                }
                if (objTaxCloudObject != null && objStoreAddress != null && cartsforTaxCloud != null && cartsforTaxCloud.Count() > 0)
                {
                    // GetTax takes the list by ref, so it may fill TaxAmount on the existing lines
                    // or replace the list; the matching below reads whatever list comes back.
                    objTaxCloudServices.GetTax(objTaxCloudObject, UserBillingAddressforTaxCloud, objStoreAddress, efsdef1, ref cartsforTaxCloud);       //Calculate Tax
                   
                    decimal tax =0.00m;
                    if (objOrder.Products != null && objOrder.Products.Count() > 0)
                    {
                        foreach (RenreBex.BO.Product prod in objOrder.Products)
                        {
                            // Products with no cart line for their ID after the call are left out
                            // of the result and keep their earlier Tax. If two lines carry the
                            // same ID, the first one's TaxAmount wins, e.g. lines for product 7
                            // taxed 1.20 and 0.80 give both order products with ID 7 a Tax of
                            // 1.20.
                            if ((cartsforTaxCloud.Where(X => X.ProductId == prod.ID)).Count() > 0)
                            {
                                 tax = (cartsforTaxCloud.Where(X => X.ProductId == prod.ID)).Count() > 0 ? cartsforTaxCloud.Where(X => X.ProductId == prod.ID).FirstOrDefault().TaxAmount : 0.00m;
                                 prod.Tax = tax;
                                // The order's own product object is added, so the caller sees the
                                // new Tax both in the returned list and in objOrder.Products.
                                objAllOrderItems.Add(prod);
                            }
                        }
                    }
                }
            }
            }
              // Reached with the empty list when websiteId is 0 or the order has no products, and
              // with the filled list otherwise.
              return objAllOrderItems;
        }
    }
}
