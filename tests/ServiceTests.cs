using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using RenreBex.Service;
using RenreBex.Service.Host;
using Xunit;

namespace RenreBex.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// AdminService opened as the host opens it, on a free port; the JSON members come in another
        /// order than the parameters, so each part must be read by its name.
        /// </summary>
        [Fact]
        public void AdminServiceReadsEveryParameterOfAWrappedJsonRequest()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string address = "http://127.0.0.1:" + port + "/AdminService.svc";
            ServiceHost host = Program.Open(typeof(AdminService), address);
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    string reply = client.UploadString(address + "/GetAllCountryforSiteSettings",
                        "{\"filter\":\"\",\"userId\":1,\"objPage\":{\"Index\":1,\"RecordPerPage\":1,\"OrderBy\":\"Name\",\"Direction\":true}}");
                    Assert.Contains("\"Countries\":[{", reply);
                    Assert.DoesNotContain("},{", reply.Substring(reply.IndexOf("\"Countries\":[")));
                }
            }
            finally
            {
                host.Close();
            }
        }
    }
}
