using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Text;
using System.Threading;
using RenreBex.BO;
using RenreBex.Service;
using RenreBex.Service.Host;
using Xunit;

namespace RenreBex.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// AdminService opened as the host opens it, on a free port. The JSON members come in
        /// another order than the parameters, so each part must be read by its name: a page of one
        /// country out of the two that the seed holds.
        /// </summary>
        [Fact]
        public void AdminServiceReadsEveryParameterOfAWrappedJsonRequest()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string address = "http://127.0.0.1:" + port + "/AdminService.svc";
            // Mono's ServiceHost.Open leaves a completed TransactionScope current on the thread that
            // opens it, which would fail the later database tests of this thread: open it on its own.
            ServiceHost host = null;
            Thread opener = new Thread(() => host = Program.Open(typeof(AdminService), address));
            opener.Start();
            opener.Join();
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    string reply = client.UploadString(address + "/GetAllCountryforSiteSettings",
                        "{\"filter\":\"\",\"userId\":1,\"objPage\":{\"Index\":1,\"RecordPerPage\":1,\"OrderBy\":\"ContryName\",\"Direction\":true}}");
                    CustomGrid grid = (CustomGrid)new DataContractJsonSerializer(typeof(CustomGrid)).ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(reply)));
                    Assert.Single(grid.Countries);
                    Assert.Equal(2, grid.TotalRecordCount);
                }
            }
            finally
            {
                host.Close();
            }
        }
    }
}
