using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Xml;

namespace RenreBex.Service.Host
{
    /// <summary>
    /// Does IIS's part for the service: opens AdminService at /AdminService.svc and UserService at
    /// /UserService.svc with WebHttpBinding (default base address http://127.0.0.1:8080, or the
    /// first argument), configured by App.config, and runs until the process is stopped.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string baseAddress = args.Length > 0 ? args[0].TrimEnd('/') : "http://127.0.0.1:8080";
            Open(typeof(AdminService), baseAddress + "/AdminService.svc");
            Open(typeof(UserService), baseAddress + "/UserService.svc");
            Console.WriteLine("RenreBex.Service: " + baseAddress + "/AdminService.svc and /UserService.svc");
            new ManualResetEvent(false).WaitOne();
        }

        /// <summary>
        /// Opens the service with one webHttp endpoint per service contract it implements, all at
        /// the one address, and each also at address/ContractName (e.g. /AdminService.svc/IDealerCMS),
        /// where an operation whose UriTemplate another contract also gives is reached too.
        /// </summary>
        public static ServiceHost Open(Type serviceType, string address)
        {
            ServiceHost host = new ServiceHost(serviceType, new Uri(address));
            Binding binding = HostBinding.Create(new WebHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max });
            foreach (Type contract in serviceType.GetInterfaces().Where(i => i.IsDefined(typeof(ServiceContractAttribute), false)))
                foreach (string relative in new[] { "", contract.Name })
                    host.AddServiceEndpoint(contract, binding, relative).Behaviors.Add(new WrappedJsonBehavior());
            host.Open();
            return host;
        }
    }
}
