/*
 * Works out shipping charges for a cart by turning products into ShoppingCart lines, loading
 * carrier and store settings through the DAL objects, and passing them to the FedEx, UPS or USPS
 * rate services. GetShippingCharge picks a carrier by name and calls that carrier's rate service.
 * CalculateShipAmount is the SMA path: it fills weights and ship types from product attributes and
 * resolves country and state codes. Only for light carts with few solo lines and no freight lines
 * does it ask SMSFedex for FedEx rates. SMSFedex filters those rates through
 * CarrierServicesOffered, then applies flat, free and percentage packing rules from the provider
 * configuration loaded by GetShipProviderSetting.
 */
using System;

namespace RenreBex.ShippingService
{
    #region USING
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using RenreBex.BO;
    using RenreBex.BO.DealerPortal;
    using RenreBex.Common;
    using DealerPortal.Model.Datastructure.CheckOutV2;
    using DealerPortal.Model.Datastructure.ShoppingCart;
    using DealerPortal.Shipping.Contracts;
    using DealerPortal.Shipping.Services;
    using ShippingMethod = DealerPortal.Model.Datastructure.CheckOutV2.ShippingMethod;
    #endregion

    public class ShippingMethods
    {

        #region INITIALIZATIONS
        /// <summary>
        /// Each instance creates its own DAL objects. They return site settings, shipping methods,
        /// country and state lists and provider settings as DataSets, which the methods turn into
        /// business objects row by row.
        /// </summary>
        private RenreBex.DAL.SiteSettings objSiteSettingsBLL = new RenreBex.DAL.SiteSettings();
        private RenreBex.DAL.DealerPortal.Website ObjWebsite = new RenreBex.DAL.DealerPortal.Website();
        private RenreBex.DAL.Shopper objShopper = new RenreBex.DAL.Shopper();
        private RenreBex.DAL.Address objUserManager = new RenreBex.DAL.Address();
        private RenreBex.DAL.DealerPortal.Order objDALOrder = new RenreBex.DAL.DealerPortal.Order();

        #endregion

        #region FIELDS
        private readonly IFedExRateService FedExRateService;

        /// <summary>
        /// Nothing in this class assigns this field. Whatever the caller stores here is passed to
        /// the constructor of every FedEx, UPS and USPS rate service built below.
        /// </summary>
        public IShippingPackageServices ShippingPackageServices;
        #endregion


        #region RENREBEX SHIPPING METHODS

        /// <summary>
        /// Uses RenreBex tables for RenreBex Shortcart calculations
        /// </summary>
        /// <param name="shipmethod"></param>
        /// <param name="objProduct"></param>
        /// <param name="ObjAddress"></param>
        /// <param name="websiteId"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public RenreBex.BO.ShippingMethod GetShippingCharge(string shipmethod, Product[] objProduct, Address ObjAddress, int websiteId,
            int UserID)
        {
            // Adds up each product's own SubTotal, while each cart line's SubTotal is computed as
            // CustomPrice times Quantity.
            decimal subtotal = 0;

            List<ShoppingCart> cart = new List<ShoppingCart>();
            foreach (Product item in objProduct)
            {
                ShoppingCart objshort = new ShoppingCart();
                objshort.ProductId = item.ID;
                objshort.CatalogItemNo = item.ItemNo;
                objshort.Price = item.Price;
                objshort.Quantity = item.Quantity;
                objshort.SubTotal = item.CustomPrice * item.Quantity;
                objshort.Image = item.Image1;
                subtotal += item.SubTotal;
                cart.Add(objshort);
            }
            List<ShippingMethodConfiguration> objconfig = new List<ShippingMethodConfiguration>();
            SiteSetting[] objsetting = null;
            // get all configuration for delaer
            SiteSetting[] objallsetting = null;
            // These global settings are not tied to websiteId and are used only to fill the store
            // address further down.
            DataSet dsallsetting = objSiteSettingsBLL.ConfigurationGetSiteSettings();
            if (Utility.ValidateDataSet(dsallsetting))
            {
                DataTable dt = dsallsetting.Tables[0];
                int intTotalRows = dt.Rows.Count;
                objallsetting = new SiteSetting[intTotalRows];
                for (int i = 0; i < intTotalRows; i++)
                {
                    objallsetting[i] = new SiteSetting(new CDataRow(dt.Rows[i]));
                }
            }

            // The provider settings for this website become the configuration list handed to the
            // chosen carrier's rate service.
            DataSet objprovidersetting = objSiteSettingsBLL.GetShippingProviderConfigurationSettings(websiteId);
            if (Utility.ValidateDataSet(objprovidersetting))
            {
                DataTable dt = objprovidersetting.Tables[0];
                int intTotalRows = dt.Rows.Count;
                objsetting = new SiteSetting[intTotalRows];
                for (int i = 0; i < intTotalRows; i++)
                {
                    objsetting[i] = new SiteSetting(new CDataRow(dt.Rows[i]));
                }
            }
            // Both branches copy every provider setting with its Id, Name and Value, so website 0
            // is handled the same as any other website here.
            if (websiteId == 0)
            {
                foreach (SiteSetting k in objsetting)
                {
                    ShippingMethodConfiguration config = new ShippingMethodConfiguration
                    {
                        Id = k.ID,
                        Name = k.Name,
                        Value = k.Value
                    };
                    objconfig.Add(config);
                }
            }
            else
            {
                foreach (SiteSetting k in objsetting)
                {
                    ShippingMethodConfiguration config = new ShippingMethodConfiguration
                    {
                        Id = k.ID,
                        Name = k.Name,
                        Value = k.Value
                    };
                    objconfig.Add(config);
                }
            }


            ShippingMethod objshippingMethod = new ShippingMethod();
            objshippingMethod.Configuraiton = objconfig;

            // The destination address comes from ObjAddress, with City, Country name and State
            // name turned into strings.
            AddressModel objbillingAddress = new AddressModel
            {
                Address = ObjAddress.AddressInfo,
                City = ObjAddress.City.ToString(),
                Country = ObjAddress.Country.Name.ToString(),
                ZipCode = ObjAddress.ZipCode,
                FirstName = ObjAddress.FirstName,
                LastName = ObjAddress.LastName,
                State = ObjAddress.State.Name.ToString(),
                PhoneNumber = ObjAddress.PhoneNumber
            };
            //  fill store address from configuration
            //  get state,country and zip from site settings
            AddressModel objstoreAddress = new AddressModel
            {
                State = objallsetting == null || objallsetting.Where(x => x.Name == "Store State").Count() <= 0 ? "" : objallsetting.Where(x => x.Name == "Store State").FirstOrDefault().Value,
                Country = objallsetting == null || objallsetting.Where(x => x.Name == "Store Country").Count() <= 0 ? "" : objallsetting.Where(x => x.Name == "Store Country").FirstOrDefault().Value,
                ZipCode = objallsetting == null || objallsetting.Where(x => x.Name == "Store Zip").Count() <= 0 ? "" : objallsetting.Where(x => x.Name == "Store Zip").FirstOrDefault().Value,
            };

            ShippingMethod datamodel = new ShippingMethod();
            // get Shipping methods
            RenreBex.BO.ShippingMethod[] objshipping = null;
            // Shipping methods are read with the fixed argument 1. The first row's Name becomes
            // the carrier when shipmethod is null.
            DataSet dsmethod = objShopper.GetShippingMethod(1);

            if (Utility.ValidateDataSet(dsmethod))
            {
                DataTable dt = dsmethod.Tables[0];
                int intTotalRows = dt.Rows.Count;
                objshipping = new RenreBex.BO.ShippingMethod[intTotalRows];
                for (int i = 0; i < intTotalRows; i++)
                {
                    objshipping[i] = new RenreBex.BO.ShippingMethod(new CDataRow(dt.Rows[i]));
                }
            }
            if (objshipping != null)
            {
                if (shipmethod == null)
                {
                    shipmethod = objshipping.FirstOrDefault().Name;
                }
                // Carrier names are matched exactly and case-sensitively, and any other name calls
                // no rate service. Only the FedEx call takes a fifth argument: false here and true
                // in SMSFedex.
                switch (shipmethod)
                {
                    case "FedEx":
                        FedExRateService fedExRateService = new FedExRateService(this.ShippingPackageServices);
                        fedExRateService.GetShippingCharge(cart, objshippingMethod, objbillingAddress, objstoreAddress, false);
                        break;
                    case "UPS":
                        UPSRateService upsRateService = new UPSRateService(this.ShippingPackageServices);
                        upsRateService.GetShippingCharge(cart, objshippingMethod, objbillingAddress, objstoreAddress);
                        break;
                    case "USPS":
                        USPSShippingCharge uspsrateService = new USPSShippingCharge(this.ShippingPackageServices);
                        uspsrateService.GetShippingCharge(cart, objshippingMethod, objbillingAddress, objstoreAddress);
                        break;
                }
            }
            return null;
        }
        #endregion


        #region SMA
        /// <summary>
        /// Returns one entry per offered FedEx service, each holding only HandlingAmount and
        /// ShipAmount. The list is empty when the cart is too heavy, has too many solo lines or has
        /// any freight line.
        /// </summary>
        public List<RenreBex.BO.ShippingMethod> CalculateShipAmount(string Country, string State, string City, string Zip, string Address, List<Product> ProductModel, SiteSettingWebsite[] objsitesetting, int WeightAttributeId, int ShipTypeAttributeId, List<ProductAttribute> objproduct, int Websiteid)
        {

            //  SMS (Shipping Method Selected) Selected 
            var smsShip = new List<RenreBex.BO.ShippingMethod>();

            List<ShoppingCart> cart = new List<ShoppingCart>();

            // A null or empty ProductModel leaves the cart empty, so the weight and both line
            // counts below come out as zero.
            if (ProductModel != null && ProductModel.Count() > 0)
            {
                foreach (Product item in ProductModel)
                {
                    // Each line gets a fresh Guid. The ShipType and NetWeight copied from the
                    // product are only defaults, which SetProductWeightAndShipType may overwrite
                    // from attributes.
                    ShoppingCart objshort = new ShoppingCart
                    {
                        Quantity = item.Quantity,
                        CatalogItemNo = item.ItemNo,
                        ProductTaxClassId = 0,
                        OriginalPrice = item.Price,
                        ItemDiscount = item.Discount,
                        Guid = Convert.ToString(Guid.NewGuid()),
                        ProductId = item.ID,
                        ShipType = item.ShipType,
                        NetWeight = item.Weight
                    };
                    cart.Add(objshort);
                }
            }
            AddressModel objbillingAddress = new AddressModel
            {
                Country = Country,
                State = State,
                City = City,
                ZipCode = Zip,
                Address = Address,
                WebsiteID = Websiteid
            };
            //  Set product weight and shipType  
            SetProductWeightAndShipType(ref cart, objsitesetting, WeightAttributeId, ShipTypeAttributeId, objproduct);

            // Total weight counts every unit. For example, lines of weight 10 × 3 and 20 × 1 give
            // 50.
            var cartWeight = cart.Sum(x => x.NetWeight * x.Quantity);
            // These count cart lines, not units, and match "s" or "S" for solo and "f" or "F" for
            // freight. A line with a null ShipType counts as neither.
            var Soloitems = cart.Where(x => x.ShipType != null && x.ShipType.ToLower() == "s").Count();
            var Freightitems = cart.Where(x => x.ShipType != null && x.ShipType.ToLower() == "f").Count();
            ShippingMethod objshippingMethod = new ShippingMethod();
            // Codes are looked up only when both State and Country are given. The country is
            // matched by name case-insensitively and supplies AlaisCountry from its Alais. That
            // country's state list is then searched by name, and AlaisState is taken from the
            // state's Code.
            if (State != null && Country != null)
            {
                // get Country 
                Country[] objCountry = null;
                DataSet dsCountry = objUserManager.GetCountryList();
                if (Utility.ValidateDataSet(dsCountry))
                {
                    DataTable dt = dsCountry.Tables[0];
                    int intTotalRows = dt.Rows.Count;
                    objCountry = new Country[intTotalRows];
                    for (int i = 0; i < intTotalRows; i++)
                    {
                        objCountry[i] = new Country(new CDataRow(dt.Rows[i]));
                    }
                }
                objbillingAddress.AlaisCountry = objCountry.Where(x => x.Name.ToLower() == Country.ToLower()).FirstOrDefault().Alais;
                // get state by country id 
                State[] objstate = null;
                DataSet dsstate = objUserManager.GetStateByCountryID(objCountry.Where(x => x.Name.ToLower() == Country.ToLower()).FirstOrDefault().ID);
                if (Utility.ValidateDataSet(dsstate))
                {
                    DataTable dt = dsstate.Tables[0];
                    int intTotalRows = dt.Rows.Count;
                    objstate = new State[intTotalRows];
                    for (int i = 0; i < intTotalRows; i++)
                    {
                        objstate[i] = new State(new CDataRow(dt.Rows[i]));
                    }
                }
                objbillingAddress.AlaisState = objstate.Where(x => x.Name.ToLower() == State.ToLower()).FirstOrDefault().Code;
            }
            //Get maximum value for freightMinWeight     from Website Configuraiton                             
            int cartFiegghtMinWeight = Convert.ToInt32(objsitesetting.Where(x => x.Name.ToLower() == "frightminweight").FirstOrDefault().Value);
            //Get maximum value for minSoloitemCount     from Website Configuraiton    
            int cartminSoloitemCount = Convert.ToInt32(objsitesetting.Where(x => x.Name.ToLower() == "minsoloitemcount").FirstOrDefault().Value);
            ShippingMethod ShippingMethodDetails = new ShippingMethod();
            // The "frightminweight" and "minsoloitemcount" settings are found by name
            // case-insensitively and read as integers. For example, with limits 150 and 2, a
            // 50-weight cart with 1 solo line and no freight lines qualifies, but any single "f"
            // line rules the cart out.
            if (cartWeight < cartFiegghtMinWeight && Soloitems <= cartminSoloitemCount && Freightitems == 0)
            {
                // The website's FedEx provider settings drive the quote. The billing address is
                // passed as both the destination and the store address, with IsSMA set to true.
                string miscShipName = "FedEx";
                ShippingMethodDetails = GetShipProviderSetting(objbillingAddress.WebsiteID, miscShipName);
                ShippingMethod Getsms = SMSFedex(cart, objbillingAddress, ShippingMethodDetails, objbillingAddress, true);
                //   Part of SMA

                var smashippingamountlist = new List<RenreBex.BO.ShippingMethod>();
                // Each service rate left after filtering and adjustment is copied into a BO
                // ShippingMethod that carries only its handling and shipping amounts.
                foreach (ShippingAmounts item in Getsms.ShippingAmounts)
                {
                    RenreBex.BO.ShippingMethod getsmsvalue = new RenreBex.BO.ShippingMethod
                    {
                        HandlingAmount = item.HandlingAmount,
                        ShipAmount = item.ShippingAmount
                    };
                    smsShip.Add(getsmsvalue);
                }
            }
            return (smsShip);
        }

        /// <summary>
        /// Overwrites each cart line's NetWeight and ShipType from product attributes, but only
        /// when both attribute ids are positive and the cart is not null. Otherwise the cart keeps
        /// the values copied from the products.
        /// </summary>
        public void SetProductWeightAndShipType(ref List<ShoppingCart> cart, SiteSettingWebsite[] objsitesetting, int WeightAttributeId, int ShipTypeAttributeId, List<ProductAttribute> objproduct)
        {
            if (WeightAttributeId > 0 && cart != null && ShipTypeAttributeId > 0)
            {
                foreach (ShoppingCart item in cart)
                {
                    // If an attribute with WeightAttributeId exists for this product, the first
                    // one's NumericValues becomes the weight. Without a match the weight is set to
                    // zero, not left as the product's weight.
                    if (objproduct.Where(x => x.Id == WeightAttributeId && x.ProductId == item.ProductId).Count() > 0 && !string.IsNullOrEmpty(Convert.ToString(objproduct.Where(x => x.Id == WeightAttributeId && x.ProductId == item.ProductId))))
                    {
                        item.NetWeight = Convert.ToDecimal(objproduct.Where(x => x.Id == WeightAttributeId && x.ProductId == item.ProductId).FirstOrDefault().NumericValues);
                    }
                    else { item.NetWeight = decimal.Zero; }

                    // The first matching ShipTypeAttributeId attribute supplies ShipType from its
                    // StringValue. Without a match ShipType becomes empty, so the line counts as
                    // neither solo nor freight.
                    if (objproduct.Where(x => x.Id == ShipTypeAttributeId && x.ProductId == item.ProductId).Count() > 0 && !string.IsNullOrEmpty(Convert.ToString(objproduct.Where(x => x.Id == ShipTypeAttributeId && x.ProductId == item.ProductId))))
                    {
                        item.ShipType = objproduct.Where(x => x.Id == ShipTypeAttributeId && x.ProductId == item.ProductId).FirstOrDefault().StringValue;
                    }
                    else { item.ShipType = string.Empty; }
                }
            }
        }
        /// <summary>
        /// Loads the provider settings for one website and method name into a new ShippingMethod.
        /// When the DataSet does not validate, the model is returned without Configuraiton being
        /// assigned.
        /// </summary>
        public ShippingMethod GetShipProviderSetting(int WebsiteId, string MethodName)
        {
            ShippingMethod model = new ShippingMethod();
            DataSet providers = objDALOrder.GetShipProviderSetting(WebsiteId, MethodName);
            if (Utility.ValidateDataSet(providers))
            {
                DataTable dt = providers.Tables[0];
                // Each row keeps ID, Name, Value, Enumvalue and ShipTypeId. ShipTypeId and
                // Enumvalue are the keys CarrierServicesOffered uses to choose services and match
                // rates.
                model.Configuraiton = dt.Rows.Cast<DataRow>().Select(dr => new ShippingMethodConfiguration
                {
                    Id = Convert.ToInt32(dr["ID"]),
                    Name = dr["Name"].ToString(),
                    Value = dr["Value"].ToString(),
                    Enumvalue = Convert.ToString(dr["Enumvalue"]),
                    ShipTypeId = Convert.ToInt32(dr["ShipTypeId"]),
                }).ToList();
            }
            return model;
        }

        //For FedeX services (SMA)
        public ShippingMethod SMSFedex(List<ShoppingCart> cart, AddressModel Address, ShippingMethod shippingMethod, AddressModel storeAddress, bool IsSMA)
        {
            // Fetches FedEx rates, keeps only the offered services, then adjusts each rate using
            // the settings in shippingMethod. The IsSMA argument is not read in this method.
            decimal leastShipAmount;
            int? freeservic;
            // The cart total is built from Price times Quantity and picks the packing-adjustment
            // bracket below.
            decimal cartTotal = cart.Sum(x => x.Price * x.Quantity);
            ShippingMethod GetShippingAmount = new ShippingMethod();
            #region MyRegion

            // Five packing-adjustment settings are read as strings, one per cart-total bracket.
            // They are later converted with Convert.ToInt32, so each must hold a whole-number
            // percentage.
            string adjustment1 = shippingMethod.Configuraiton.Where(x => x.Name == ("Packing Adjustment(0 - 100)")) == null ? "" : shippingMethod.Configuraiton.Where(x => x.Name == ("Packing Adjustment(0 - 100)")).FirstOrDefault().Value;
            string adjustment2 = shippingMethod.Configuraiton.Where(x => x.Name == ("Packing Adjustment(100 - 500)")) == null ? "" : shippingMethod.Configuraiton.Where(x => x.Name == ("Packing Adjustment(100 - 500)")).FirstOrDefault().Value;
            string adjustment3 = shippingMethod.Configuraiton.Where(x => x.Name == ("Packing Adjustment(500 - 1000)")) == null ? "" : shippingMethod.Configuraiton.Where(x => x.Name == ("Packing Adjustment(500 - 1000)")).FirstOrDefault().Value;
            string adjustment4 = shippingMethod.Configuraiton.Where(x => x.Name == ("Packing Adjustment(1000 - 3000)")) == null ? "" : shippingMethod.Configuraiton.Where(x => x.Name == ("Packing Adjustment(1000 - 3000)")).FirstOrDefault().Value;
            string adjustment5 = shippingMethod.Configuraiton.Where(x => x.Name == ("Packing Adjustment(Above 3000)")) == null ? "" : shippingMethod.Configuraiton.Where(x => x.Name == ("Packing Adjustment(Above 3000)")).FirstOrDefault().Value;

            #endregion

            // The true argument is passed to the FedEx rate service, and the returned rates then
            // go through CarrierServicesOffered. That step drops unoffered services and names the
            // rest before the per-service settings below are looked up by name.
            GetShippingAmount = new FedExRateService(this.ShippingPackageServices).GetShippingCharge(cart, shippingMethod, Address, storeAddress, true);
            GetShippingAmount = CarrierServicesOffered(GetShippingAmount);
            var TotalSales = cart.Sum(x => x.Price * x.Quantity);
            foreach (ShippingAmounts item in GetShippingAmount.ShippingAmounts)
            {
                // The per-service settings are looked up by the service name: "Free " plus the
                // name gives the order total above which shipping is free, and the bare name gives
                // a flat shipping amount.
                leastShipAmount = shippingMethod.Configuraiton.Where(x => x.Name == ("Free " + item.ShipServiceName)) == null ? 0 : Convert.ToDecimal(shippingMethod.Configuraiton.Where(x => x.Name == ("Free " + item.ShipServiceName)).FirstOrDefault().Value);
                freeservic = shippingMethod.Configuraiton.Where(x => x.Name == (item.ShipServiceName)) != null ? Convert.ToInt32(shippingMethod.Configuraiton.Where(x => x.Name == (item.ShipServiceName)).FirstOrDefault().Value) : 0;

                // Because && binds tighter than ||, this block runs when the state is null or is
                // neither Hawaii nor Alaska, compared case-insensitively. Those two states keep
                // the carrier rate.
                if (Address.State == null || Address.State.ToLower() != "hawaii" && Address.State.ToLower() != "alaska")
                {
                    if (freeservic > 0)
                    {
                        item.ShippingAmount = (decimal)freeservic;
                    }

                    // This check runs after the flat amount, so crossing the free threshold wins.
                    // For example, with a threshold of 99 and sales of 120, the amount becomes 0
                    // even if a flat amount was set.
                    if (leastShipAmount > 0 && TotalSales > leastShipAmount)
                    {
                        item.ShippingAmount = Convert.ToDecimal(0);
                    }
                }

                // Only non-zero amounts get a packing adjustment, taken as a percentage of the
                // cart total from its bracket. For example, a total of 250 falls in the 100–500
                // bracket, and with an adjustment of 4 it adds 250 × 4 / 100 = 10.
                if (item.ShippingAmount > 0)
                {
                    if (cartTotal <= 100)
                    {
                        item.ShippingAmount += (cartTotal * Convert.ToInt32(adjustment1)) / 100;
                    }
                    else if (cartTotal > 100 && cartTotal <= 500)
                    {
                        item.ShippingAmount += (cartTotal * Convert.ToInt32(adjustment2)) / 100;
                    }
                    else if (cartTotal > 500 && cartTotal <= 1000)
                    {
                        item.ShippingAmount += (cartTotal * Convert.ToInt32(adjustment3)) / 100;
                    }
                    else if (cartTotal > 1000 && cartTotal <= 3000)
                    {
                        item.ShippingAmount += (cartTotal * Convert.ToInt32(adjustment4)) / 100;
                    }
                    else if (cartTotal > 3000)
                    {
                        item.ShippingAmount += (cartTotal * Convert.ToInt32(adjustment5)) / 100;
                    }
                }
            }
            //  return ship method / Amount
            return (GetShippingAmount);
        }

        /// <summary>
        /// Keeps only the rates whose service type is listed as offered in the configuration, and
        /// gives each kept rate its configured name and Id.
        /// </summary>
        public ShippingMethod CarrierServicesOffered(ShippingMethod shippingMethod)
        {
            List<ShippingMethodConfiguration> objship = new List<ShippingMethodConfiguration>();
            string CarrierServices = shippingMethod.Configuraiton.Where(x => x.Name == ("Carrier Services Offered")) == null ? "" : shippingMethod.Configuraiton.Where(x => x.Name == ("Carrier Services Offered")).FirstOrDefault().Value;
            // "Carrier Services Offered" holds comma-separated ShipTypeIds, such as "3,7". Each
            // piece must parse as an integer, or Convert.ToInt64 throws.
            List<long> CarrierServiceId = CarrierServices.Split(',').Select(x => Convert.ToInt64(x)).ToList();
            objship = shippingMethod.Configuraiton.Where(x => CarrierServiceId.Contains(x.ShipTypeId)).ToList();
            List<string> CarrierServicestr = objship.Select(a => a.Enumvalue).ToList();
            // Configuration entries whose ShipTypeId is in the offered list supply their Enumvalue
            // strings. Rates whose ShipServiceType matches none of those strings are removed.
            shippingMethod.ShippingAmounts = shippingMethod.ShippingAmounts.Where(x => CarrierServicestr.Contains(x.ShipServiceType)).ToList();
            // assign service name.
            foreach (ShippingAmounts item in shippingMethod.ShippingAmounts)
            {
                // The first configuration entry with the same Enumvalue names the rate. That name
                // is the key SMSFedex uses to find the "Free " and flat settings.
                var ser = objship.FirstOrDefault(x => x.Enumvalue == item.ShipServiceType);
                item.ShipServiceName = ser.Name;
                item.Id = Convert.ToInt32(ser.Id);
            }
            return shippingMethod;
        }
        #endregion
    }
}
