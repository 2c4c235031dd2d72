/*
 * Resolves store location details, builds XML fragments for an order's products and applied
 * coupons, and assembles a customer's order address book. GetStoreLocations loads every store row
 * through objManager and copies name, city and state onto the caller's Location objects whose ID
 * matches. The two serializers build XML text by appending elements to a StringBuilder.
 * GetOrderAddressbyCustomerId reads customer and address tables and checks the
 * "IsEnableLandavexFunctinality" site setting. When that setting is on, it replaces the addresses
 * with ship-to entries from the P21 ERP service, looking up state and country IDs for each entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using RenreBex.BO;
using RenreBex.Common;

namespace RenreBex.BLL
{
    public partial class Orders
    {
        /// <summary>
        /// Updates the passed Location objects in place and returns those whose Name is non-null
        /// afterwards. For example, with caller IDs 3 and 9 and store rows for ID 3 only, the
        /// result holds the ID 3 entry with its name, city and state filled in. The ID 9 entry is
        /// dropped unless it already had a Name.
        /// </summary>
        private Location[] GetStoreLocations(List<Location> locQuantities)
        {
            Location[] _Locations = new Location[0];
            DataSet dsLocations = objManager.GetStoreLocations();

            // If the data set does not validate, _Locations stays empty, so no entry is updated
            // and only entries that already had a Name survive the filter at the end.
            if (Utility.ValidateDataSet(dsLocations))
            {
                DataTable dt = dsLocations.Tables[0];
                int TotalRows = dt.Rows.Count;
                _Locations = new Location[TotalRows];
                CDataRow cdr = null;
                cdr = new CDataRow(dt.Rows[0]);
                for (int i = 0; i < TotalRows; i++)
                {
                    cdr = new CDataRow(dt.Rows[i]);
                    _Locations[i] = new Location(cdr);
                }
            }

            // Every store is compared with every caller entry. If two store rows share an ID, the
            // later row's values overwrite the earlier ones.
            foreach (RenreBex.BO.Location _Location in _Locations)
            {
                foreach (RenreBex.BO.Location locQuantity in locQuantities)
                {
                    if (locQuantity.ID == _Location.ID)
                    {
                        locQuantity.Name = _Location.Name;
                        locQuantity.City = _Location.City;
                        locQuantity.State = _Location.State;
                    }
                }
            }
            // Entries left with a null Name are removed here, including matches whose store row
            // had a null name.
            locQuantities = locQuantities.Where(x => x.Name != null).ToList();
            return locQuantities.ToArray();
        }
        /// <summary>
        /// Requires Products and Customer to be non-null. The output has no single root element:
        /// one Product element per product, then a Customer element, then an Order element, each
        /// holding only an ID. With no products, only the Customer and Order elements are written.
        /// </summary>
        private string SerializeOrderProductToXml(RenreBex.BO.Order _objOrder)
        {
            BO.Product[] objProducts = _objOrder.Products;
            StringBuilder objXmlString = new StringBuilder();

            // Generating xml for the products
            for (int i = 0; i < objProducts.Length; i++)
            {
                objXmlString.AppendFormat("<Product>");
                objXmlString.AppendFormat("<ID>{0}</ID>", objProducts[i].ID);
                objXmlString.AppendFormat("</Product>");
            }

            objXmlString.AppendFormat("<Customer>");
            objXmlString.AppendFormat("<ID>{0}</ID>", _objOrder.Customer.ID);
            objXmlString.AppendFormat("</Customer>");

            objXmlString.AppendFormat("<Order>");
            objXmlString.AppendFormat("<ID>{0}</ID>", _objOrder.ID);
            objXmlString.AppendFormat("</Order>");

            return objXmlString.ToString();
        }

        /// <summary>
        /// Writes only the dictionary values as coupon codes and ignores the keys. An empty
        /// dictionary yields "&lt;Coupons&gt;&lt;/Coupons&gt;". The result is a string returned as
        /// object.
        /// </summary>
        private object SerializeOrderAppliedCoupnsToXml(Dictionary<int, string> objAppliedCoupons)
        {
            StringBuilder objXmlString = new StringBuilder();

            objXmlString.Append("<Coupons>");

            foreach (KeyValuePair<int, string> pair in objAppliedCoupons)
            {
                objXmlString.AppendFormat("<Coupon><Code>{0}</Code></Coupon>",pair.Value);
            }

            objXmlString.Append("</Coupons>");

            return objXmlString.ToString();
        }




        /// <summary>
        /// To get customer order address book
        /// </summary>
        /// <param name="customerId">Customer id</param>
        /// <returns>Order object</returns>
        public RenreBex.BO.Order GetOrderAddressbyCustomerId(int customerId)
        {
            // The ERP client is created before any branch and closed just before the method
            // returns.
            P21PriceServiceReference.P21ERPServiceClient objP21ER1ServiceClient = new P21PriceServiceReference.P21ERPServiceClient();
            RenreBex.BO.Order _Order = null;


            DataSet _ds = objManager.GetOrderAddressbyCustomerId(customerId);
            var siteSetting = objCustomerBLL.ConfigurationGetSiteSettings();

            // FirstOrDefault gives null when the setting is absent, and its Value is read on the
            // next line, so the setting must exist.
            var LandavexFunctinalityFlag = siteSetting.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault();
            bool EnableLandavex = false;
            EnableLandavex = Utility.ToBool(LandavexFunctinalityFlag.Value);
            if (Utility.ValidateDataSet(_ds))
            {

                // With the flag off, every row of the first table becomes an Address.
                if (!EnableLandavex)
                {

                    _Order = new RenreBex.BO.Order();
                    DataTable dt = _ds.Tables[0];
                    int totalRows = dt.Rows.Count;
                    BO.Address[] _Address = new BO.Address[totalRows];

                    CDataRow cdr = null;
                    cdr = new CDataRow(dt.Rows[0]);
                    for (int i = 0; i < totalRows; i++)
                    {
                        cdr = new CDataRow(dt.Rows[i]);
                        _Address[i] = new BO.Address(cdr);
                    }
                    // After the loop, cdr holds the last row, so the customer detail comes from
                    // the final address row. With three rows, it is built from the third.
                    _Order.Customer = new RenreBex.BO.Customer.Detail(cdr);
                    _Order.Addresses = _Address;
                }
                else
                {
                    _Order = new RenreBex.BO.Order();

                    // With the flag on, the customer comes from the first row of the second table,
                    // and Addresses is not filled from the database.
                    DataTable dt = _ds.Tables[1];
                    CDataRow cdr = null;
                    cdr = new CDataRow(dt.Rows[0]);

                    _Order.Customer = new RenreBex.BO.Customer.Detail(cdr);
                }
            }
            else
            {
                // Builds the customer from the second table's first row, the same way as the
                // flag-on branch, and leaves Addresses unassigned.
                _Order = new RenreBex.BO.Order();

                DataTable dt = _ds.Tables[1];
                CDataRow cdr = null;
                cdr = new CDataRow(dt.Rows[0]);

                _Order.Customer = new RenreBex.BO.Customer.Detail(cdr);
            }

            if (EnableLandavex)
            {
                // Looks up the customer in the ERP service by account number, converted with
                // Utility.ToInt.
                P21ERPService.ResultOfCustomerNGhTJ_P8K resultset = objP21ER1ServiceClient.CheckCustomer_code(Utility.ToInt(_Order.Customer.CustomeraccNo), "CS", null, null);

                List<BO.Address> addressList = new List<BO.Address>();
                // When the service returns an error message, Addresses keeps whatever was set
                // earlier; on the flag-on paths nothing was set.
                if (resultset.errorMessage == null)
                {
                    for (int i = 0; i < resultset.resultobj.ship_to.Count(); i++)
                    {
                        BO.Address _temp = new BO.Address();
                        _temp.ID = resultset.resultobj.ship_to[i].ship_to_id;
                        // Only the first of the ten slots is filled, with the first address line.
                        string[] addrList = new string[10];
                        addrList[0] = resultset.resultobj.ship_to[i].ship_to_address1;
                        _temp.AddrList = addrList;
                        _temp.City = new City()
                        {
                            Name = resultset.resultobj.ship_to[i].ship_to_city
                        };
                        _temp.CityName = resultset.resultobj.ship_to[i].ship_to_city;

                        State _State = new State()
                        {
                            Name = resultset.resultobj.ship_to[i].ship_to_state
                        };

                        State _StateDetails = null;
                        DataSet ds = objManager.GetStatebyCountryByCode(_State.Name);
                        if (Utility.ValidateDataSet(ds))
                        {
                            DataTable dt = ds.Tables[0];
                            CDataRow cdr = null;
                            cdr = new CDataRow(dt.Rows[0]);
                            _StateDetails = new State(cdr);
                        }
                        // The state ID falls back to 0 when no state row matches the ship-to state
                        // name.
                        _State.ID = _StateDetails != null ? _StateDetails.ID : 0;
                        _State.Name = resultset.resultobj.ship_to[i].ship_to_state;
                        _temp.State = _State;
                        Country _Country = new Country();

                        // Only an empty string gets the "United States" default; a null country is
                        // kept as null.
                        if (resultset.resultobj.ship_to[i].ship_to_country != "")
                            _Country.Name = resultset.resultobj.ship_to[i].ship_to_country;
                        else _Country.Name = "United States";

                        Country _CountryDetails = null;
                        // The country ID is looked up by name and falls back to 0 when no row
                        // matches.
                        DataSet ds1 = objManager.GetCountryDetailsByName(_Country.Name);
                        if (Utility.ValidateDataSet(ds1))
                        {
                            DataTable dt1 = ds1.Tables[0];

                            CDataRow cdr = null;
                            cdr = new CDataRow(dt1.Rows[0]);
                            _CountryDetails = new Country(cdr);
                        }
                        _Country.ID = _CountryDetails != null ? _CountryDetails.ID : 0;

                        if (resultset.resultobj.ship_to[i].ship_to_country != "")
                            _Country.Name = resultset.resultobj.ship_to[i].ship_to_country;
                        else _Country.Name = "United States";

                        _temp.Country = _Country;
                        _temp.PhoneNumber = resultset.resultobj.ship_to[i].phone_no;
                        _temp.AddressInfo = resultset.resultobj.ship_to[i].instructions;
                        _temp.ZipCode = resultset.resultobj.ship_to[i].ship_to_zip;
                        _temp.CarrierId = resultset.resultobj.ship_to[i].default_carrier_id;
                        // The first ship-to entry is marked as the default, and every entry is
                        // marked as a shipping address.
                        if (i == 0)
                        {
                            _temp.IsDefault = true;
                        }
                        _temp.IsShipping = true;
                        addressList.Add(_temp);

                    }
                    // Distinct compares addresses by Address's own equality.
                    _Order.Addresses = addressList.Distinct().ToArray();
                }
            }
            // Records on the order whether the ERP path was used.
            _Order.IsNabcofunctinality = EnableLandavex;
            objP21ER1ServiceClient.CloseOrAbort();
            return _Order;
        }
    }
}
