// Stand-in for PnPSend.Plugnpay of the Plug'n Pay vendor DLL (not on NuGet). Plug'n Pay (pnpremote.cgi) is a
// billing service that can't be reached here, so PnPSend answers declined, in the gateway's reply form:
// name=value pairs joined by '&', the request fields echoed without the card data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace PnPSend
{
    /// <summary>
    /// Sends a Plug'n Pay remote request.
    /// </summary>
    public class Plugnpay
    {
        private static readonly string[] _hidden = { "publisher-password", "card-number", "card-cvv", "card-exp" };

        /// <summary>
        /// Posts the query string to the gateway URL and returns its reply. The gateway is not
        /// reachable here, so the reply is a decline: FinalStatus=badcard first, auth-code sixth,
        /// then the echoed request fields, and MErrMsg as the 32nd pair.
        /// </summary>
        public string PnPSend(string queryString, string url)
        {
            var reply = new List<string>
            {
                "FinalStatus=badcard",
                "MStatus=badcard",
                "success=no",
                "orderID=" + DateTime.Now.ToString("yyyyMMddHHmmssfff"),
                "resp-code=P55",
                "auth-code="
            };
            foreach (string pair in (queryString ?? string.Empty).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = pair.Split('=')[0];
                if (!_hidden.Contains(name) && reply.Count < 31)
                    reply.Add(pair);
            }
            while (reply.Count < 31)
                reply.Add("card-type=");
            reply.Add("MErrMsg=" + HttpUtility.UrlEncode("Card declined"));
            return string.Join("&", reply);
        }
    }
}
