// Stand-in for the Mops ERP SOAP service (ServiceSoap, SOAP 1.1, XmlSerializer format) that 003's
// P21ServiceReference.ServiceSoapClient calls: get_category_items_v2, which answers a JSON text
// {"Response":[items]} with the items that mops.json holds for the category code asked for.
// Start: mono Mops.exe PORT [data file]; the endpoint is http://127.0.0.1:PORT/Service.asmx.
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Threading;

namespace Mops
{
    [DataContract]
    public class Item
    {
        [DataMember(EmitDefaultValue = false)] public int inv_mast_uid { get; set; }
        [DataMember(EmitDefaultValue = false)] public string item_code { get; set; }
        [DataMember(EmitDefaultValue = false)] public string item_desc1 { get; set; }
        [DataMember(EmitDefaultValue = false)] public string uom { get; set; }
        [DataMember(EmitDefaultValue = false)] public string unit_size { get; set; }
        [DataMember(EmitDefaultValue = false)] public string stock { get; set; }
        [DataMember(EmitDefaultValue = false)] public string price { get; set; }
    }

    [DataContract]
    public class CategoryItems
    {
        [DataMember] public string category_id { get; set; }
        [DataMember] public Item[] items { get; set; }
    }

    /// <summary>What mops.json holds.</summary>
    [DataContract]
    public class MopsData
    {
        [DataMember] public CategoryItems[] categories { get; set; }
    }

    /// <summary>The reply text of get_category_items_v2.</summary>
    [DataContract]
    public class CategoryItemsReply
    {
        [DataMember] public Item[] Response { get; set; }
    }

    [ServiceContract(Name = "ServiceSoap", Namespace = "http://tempuri.org/")]
    public interface ServiceSoap
    {
        [OperationContract(Action = "http://tempuri.org/get_category_items_v2", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string get_category_items_v2(string category_id, string customer_code, string device_info, string location_info);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Service : ServiceSoap
    {
        readonly MopsData data;

        public Service(MopsData data)
        {
            this.data = data;
        }

        /// <summary>The items of the category with this code; none for an unknown code.</summary>
        public string get_category_items_v2(string category_id, string customer_code, string device_info, string location_info)
        {
            CategoryItems category = (data.categories ?? new CategoryItems[0])
                .FirstOrDefault(c => string.Equals(c.category_id, (category_id ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
            CategoryItemsReply reply = new CategoryItemsReply { Response = category?.items ?? new Item[0] };
            using (MemoryStream stream = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(CategoryItemsReply)).WriteObject(stream, reply);
                return System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mops.json");
            MopsData data;
            using (FileStream stream = File.OpenRead(file))
                data = (MopsData)new DataContractJsonSerializer(typeof(MopsData)).ReadObject(stream);
            ServiceHost host = new ServiceHost(new Service(data), new Uri("http://127.0.0.1:" + port + "/Service.asmx"));
            host.AddServiceEndpoint(typeof(ServiceSoap), new BasicHttpBinding(), "");
            host.Open();
            Console.WriteLine("Mops stand-in listening on " + host.BaseAddresses[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
