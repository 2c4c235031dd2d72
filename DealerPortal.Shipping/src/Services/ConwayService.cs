/*
 * Requests a freight rate from an HTTP endpoint and stores it on the passed shipping method, which
 * is changed in place and then returned. The endpoint, login, customer number, origin zip and
 * override amounts come from name/value entries in shippingMethod.Configuraiton. The cart supplies
 * one XML Item per line. The XML is URL-encoded and posted as a form field with Basic credentials.
 * The first NetCharge value in the reply becomes the single shipping amount, which a fixed amount
 * and then a free-shipping threshold can replace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Web;
using System.Xml;
using System.IO;
using DealerPortal.Model.Datastructure.ShoppingCart;
using DealerPortal.Model.Datastructure.CheckOutV2;
using DealerPortal.Shipping.Contracts;

namespace DealerPortal.Shipping.Services
{
    public class ConwayService : IConwayService
    {
        public ShippingMethod GetConwayCharge(List<ShoppingCart> cart, ShippingMethod shippingMethod, AddressModel shippingAddress, AddressModel storeAddress, bool isSMA)
        {   
            // Each setting is looked up by its exact name, except zip, which matches in any
            // casing; a missing entry yields an empty string.
            Uri uri = new Uri(shippingMethod.Configuraiton.Where(x => x.Name == "URL").Count() == 0 ? "" : shippingMethod.Configuraiton.Where(x => x.Name == "URL").FirstOrDefault().Value);
            string Login = shippingMethod.Configuraiton.Where(x => x.Name == "UserId").Count() == 0 ? "" : shippingMethod.Configuraiton.Where(x => x.Name == "UserId").FirstOrDefault().Value;
            string Password = shippingMethod.Configuraiton.Where(x => x.Name == "Password").Count() == 0 ? "" : shippingMethod.Configuraiton.Where(x => x.Name == "Password").FirstOrDefault().Value;
            string customerNmbr = shippingMethod.Configuraiton.Where(x => x.Name == "Customer Number").Count() == 0 ? "" : shippingMethod.Configuraiton.Where(x => x.Name == "Customer Number").FirstOrDefault().Value;
            string zip = shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "zip").Count() == 0 ? "" : shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "zip").FirstOrDefault().Value;

            // The effective date is month/day/two-digit year with no leading zeros; removing the
            // first two characters of the year keeps only its last two digits.
            var date = DateTime.Today.Month.ToString() + "/" + DateTime.Today.Day.ToString() + "/" + DateTime.Today.Year.ToString().Remove(0, 2);

            #region xml formation
            string indesInput = "";
            // Items are joined in cart order, so an empty cart sends a request with no Item
            // elements.
            foreach (ShoppingCart sc in cart)
            {
                decimal weight = 0;
                // Line weights under one pound count as one pound, so a 0.4 lb item with quantity
                // 3 sends 3 lbs, while a 2.7 lb item with quantity 3 gives 8.1, which the int cast
                // cuts to 8.
                if (sc.NetWeight < 1) weight = 1;
                else weight = sc.NetWeight;
                int nmfc = 775;
                if (indesInput == "")
                {

                    indesInput = "<Item><CmdtyClass>" + nmfc + "</CmdtyClass><Weight unit=\"lbs\">" + (int)(weight * sc.Quantity) + "</Weight></Item>";
                }
                else
                {
                    indesInput = indesInput + "<Item><CmdtyClass>" + nmfc + "</CmdtyClass><Weight unit=\"lbs\">" + (int)(weight * sc.Quantity) + "</Weight></Item>";

                }
            }

            // Only the destination zip comes from the shipping address; the origin zip is the
            // configured one.
            String docContent = "<RateRequest><OriginZip country=\"us\">" + zip + "</OriginZip><DestinationZip country=\"us\">" + shippingAddress.ZipCode + "</DestinationZip><CustNmbr shipcode='3'>" + customerNmbr + "</CustNmbr><ChargeCode>P</ChargeCode><EffectiveDate>" + date + "</EffectiveDate>" + indesInput + "</RateRequest>";
            #endregion

            // The whole XML is URL-encoded so it can travel as the value of the RateRequest form
            // field. Encoded text is plain ASCII, so ASCIIEncoding loses nothing and ContentLength
            // matches the bytes written.
            docContent = System.Web.HttpUtility.UrlEncode(docContent);
            string docArgument = "RateRequest=" + docContent;
            byte[] argumentBytes = new ASCIIEncoding().GetBytes(docArgument);

            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(uri);
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = argumentBytes.Length;
            request.Method = "POST";
            // Timeout is in milliseconds, so the call gives up after ten seconds; redirects are
            // not followed.
            request.Timeout = 10000;
            request.KeepAlive = true;
            request.AllowAutoRedirect = false;

            NetworkCredential nCrd = new NetworkCredential(Login, Password);

            // The credentials are registered for this URI under the Basic scheme, so the request
            // answers that endpoint's authentication challenge with them.
            CredentialCache cCache = new CredentialCache();
            string authType = "Basic";
            cCache.Add(uri, authType, nCrd);

            request.Credentials = cCache;

            Stream postData = request.GetRequestStream();
            postData.Write(argumentBytes, 0, argumentBytes.Length);

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            Stream receiveStream = response.GetResponseStream();
            XmlTextReader myReader = new XmlTextReader(receiveStream);

            XmlDocument myDoc = new XmlDocument();

            // Only the first NetCharge element counts. When there is none, or its text is empty,
            // the charge falls back to 0.
            myDoc.Load(myReader);
            string retVal = "";
            if (myDoc.GetElementsByTagName("NetCharge").Item(0) != null)
            {
                retVal = myDoc.GetElementsByTagName("NetCharge").Item(0).InnerText;

            }
            if (retVal == "")
            {
                retVal = "0";
            }

            // Replaces any earlier amounts with a single freight entry.
            shippingMethod.ShippingAmounts = new List<ShippingAmounts>();
            shippingMethod.ShippingAmounts.Add(new ShippingAmounts { ShippingAmount = decimal.Parse(retVal), Id = 11, ShipServiceName = "Freight Shipping" });

            var fixedAmount = shippingMethod.Configuraiton.Where(x => x.Name == "Fixed Freight Amount").Count() == 0 ? "" : shippingMethod.Configuraiton.Where(x => x.Name == "Fixed Freight Amount").FirstOrDefault().Value;
            // A configured fixed amount that is neither empty nor "0" replaces the quoted charge,
            // e.g. 75 replaces a quote of 212.40.
            if (fixedAmount != "" && fixedAmount != "0")
            {
                shippingMethod.ShippingAmounts.FirstOrDefault().ShippingAmount = decimal.Parse(fixedAmount);
            }
            // Free shipping is checked after the fixed amount, so it wins. With FreeShipAmount 500
            // and a cart total of 520 (price × quantity summed), the charge becomes 0 even when a
            // fixed amount is set. A missing entry or a threshold of 0 turns this off, and the
            // setting must parse as a whole number.
            int freeShipAmount = shippingMethod.Configuraiton.Where(x => x.Name == "FreeShipAmount").Count() == 0 ? 0 : Convert.ToInt32(shippingMethod.Configuraiton.Where(x => x.Name == "FreeShipAmount").FirstOrDefault().Value);
            if (cart.Sum(x => x.Price * x.Quantity) >= freeShipAmount && freeShipAmount > 0)
            {
                shippingMethod.ShippingAmounts.FirstOrDefault().ShippingAmount = 0;
            }

            // The streams and the response are closed after the amounts are set; Load has already
            // read the whole reply by then.
            postData.Close();
            myReader.Close();
            receiveStream.Close();
            response.Close();

            return shippingMethod;
        }
    }
}
