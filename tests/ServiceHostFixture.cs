using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Text;
using System.Threading;
using RenreBex.Service;
using RenreBex.Service.Host;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>
    /// AdminService and UserService opened once, as the host opens them, on a free 127.0.0.1 port.
    /// Tests post JSON to an operation's UriTemplate and read the reply as a client does.
    /// </summary>
    public class ServiceHostFixture : IDisposable
    {
        private ServiceHost admin, user;
        public readonly string BaseAddress;

        public ServiceHostFixture()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BaseAddress = "http://127.0.0.1:" + port;
            // Mono's ServiceHost.Open leaves a completed TransactionScope current on the thread that
            // opens it, which would fail later database calls of that thread: open them on their own.
            Thread opener = new Thread(() =>
            {
                admin = Program.Open(typeof(AdminService), BaseAddress + "/AdminService.svc");
                user = Program.Open(typeof(UserService), BaseAddress + "/UserService.svc");
            });
            opener.Start();
            opener.Join();
        }

        /// <summary>POSTs the JSON body to /AdminService.svc/operation and returns the reply text.</summary>
        public string Admin(string operation, string json)
        {
            return Post("/AdminService.svc/" + operation, json);
        }

        /// <summary>POSTs the JSON body to /UserService.svc/operation and returns the reply text.</summary>
        public string User(string operation, string json)
        {
            return Post("/UserService.svc/" + operation, json);
        }

        /// <summary>Reads a JSON reply as the client's data contract type.</summary>
        public static T Read<T>(string reply)
        {
            return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(reply)));
        }

        /// <summary>Reads the value of a Wrapped operation's reply, {"OperationResult": value}.</summary>
        public static T Result<T>(string reply)
        {
            int start = reply.IndexOf(':') + 1;
            return Read<T>(reply.Substring(start, reply.Length - start - 1));
        }

        private string Post(string path, string json)
        {
            using (WebClient client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                client.Encoding = Encoding.UTF8;
                return client.UploadString(BaseAddress + path, json);
            }
        }

        public void Dispose()
        {
            admin.Close();
            user.Close();
        }
    }

    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<ServiceHostFixture>
    {
    }
}
