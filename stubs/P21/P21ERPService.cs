// Stand-in for the P21 ERP WCF service (IP21ERPService, SOAP 1.1 over basicHttpBinding) that 005's
// P21PriceServiceReference client calls: Get_Product_Detail, CheckCustomer_code and
// Get_shipping_Method. It answers from the products, customers and shipping methods in p21.json.
// Start: mono P21.exe PORT [data file]; the endpoint is http://127.0.0.1:PORT/P21ERPService.svc.
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Threading;

namespace P21Connector.Model
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public class Product
    {
        [DataMember] public UOM[] UOM { get; set; }
        [DataMember] public int inv_mast_uid { get; set; }
        [DataMember] public string item_id { get; set; }
        [DataMember] public decimal price { get; set; }
        [DataMember] public Qty[] qty { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public class UOM
    {
        [DataMember] public int unit_size { get; set; }
        [DataMember] public string uom { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public class Qty
    {
        [DataMember] public int location_id { get; set; }
        [DataMember] public int qty { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public class Customer
    {
        [DataMember] public int backup_location_id { get; set; }
        [DataMember] public int contact_id { get; set; }
        [DataMember] public int customer_id { get; set; }
        [DataMember] public string customer_name { get; set; }
        [DataMember] public int primary_location_id { get; set; }
        [DataMember] public Ship_to[] ship_to { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public class Ship_to
    {
        [DataMember] public int default_carrier_id { get; set; }
        [DataMember] public string instructions { get; set; }
        [DataMember] public string phone_no { get; set; }
        [DataMember] public string ship_to_address1 { get; set; }
        [DataMember] public string ship_to_city { get; set; }
        [DataMember] public string ship_to_country { get; set; }
        [DataMember] public int ship_to_id { get; set; }
        [DataMember] public string ship_to_state { get; set; }
        [DataMember] public string ship_to_zip { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public class Shipping_Method
    {
        [DataMember] public int shipping_id { get; set; }
        [DataMember] public string shipping_name { get; set; }
    }

    [DataContract(Name = "ResultOfArrayOfProductNGhTJ_P8K", Namespace = "http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public class ProductsResult
    {
        [DataMember] public string errorMessage { get; set; }
        [DataMember] public bool haserror { get; set; }
        [DataMember] public Product[] resultobj { get; set; }
    }

    [DataContract(Name = "ResultOfCustomerNGhTJ_P8K", Namespace = "http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public class CustomerResult
    {
        [DataMember] public string errorMessage { get; set; }
        [DataMember] public bool haserror { get; set; }
        [DataMember] public Customer resultobj { get; set; }
    }

    [DataContract(Name = "ResultOfArrayOfShipping_MethodNGhTJ_P8K", Namespace = "http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public class ShippingMethodsResult
    {
        [DataMember] public string errorMessage { get; set; }
        [DataMember] public bool haserror { get; set; }
        [DataMember] public Shipping_Method[] resultobj { get; set; }
    }

    /// <summary>What p21.json holds.</summary>
    [DataContract]
    public class P21Data
    {
        [DataMember] public Product[] products { get; set; }
        [DataMember] public Customer[] customers { get; set; }
        [DataMember] public Shipping_Method[] shipping_methods { get; set; }
    }
}

namespace P21Connector
{
    using P21Connector.Model;

    [ServiceContract]
    public interface IP21ERPService
    {
        [OperationContract]
        ProductsResult Get_Product_Detail(string Itemid, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info);

        [OperationContract]
        CustomerResult CheckCustomer_code(int customercode, string type, string device_type, string device_info);

        [OperationContract]
        ShippingMethodsResult Get_shipping_Method(string device_type, string device_info);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class P21ERPService : IP21ERPService
    {
        readonly P21Data data;

        public P21ERPService(P21Data data)
        {
            this.data = data;
        }

        /// <summary>The item by its item id, or by inv_mast_uid when no item id is given.</summary>
        public ProductsResult Get_Product_Detail(string Itemid, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info)
        {
            Product[] found = (data.products ?? new Product[0]).Where(p => !string.IsNullOrEmpty(Itemid)
                ? string.Equals(p.item_id, Itemid.Trim(), StringComparison.OrdinalIgnoreCase)
                : p.inv_mast_uid.ToString() == (inv_mast_uid ?? "").Trim()).ToArray();
            if (found.Length == 0)
                return new ProductsResult { haserror = true, errorMessage = "Item not found", resultobj = found };
            return new ProductsResult { resultobj = found };
        }

        public CustomerResult CheckCustomer_code(int customercode, string type, string device_type, string device_info)
        {
            Customer customer = (data.customers ?? new Customer[0]).FirstOrDefault(c => c.customer_id == customercode);
            if (customer == null)
                return new CustomerResult { haserror = true, errorMessage = "Customer not found" };
            return new CustomerResult { resultobj = customer };
        }

        public ShippingMethodsResult Get_shipping_Method(string device_type, string device_info)
        {
            return new ShippingMethodsResult { resultobj = data.shipping_methods ?? new Shipping_Method[0] };
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "p21.json");
            P21Data data;
            using (FileStream stream = File.OpenRead(file))
                data = (P21Data)new DataContractJsonSerializer(typeof(P21Data)).ReadObject(stream);
            ServiceHost host = new ServiceHost(new P21ERPService(data), new Uri("http://127.0.0.1:" + port + "/P21ERPService.svc"));
            host.AddServiceEndpoint(typeof(IP21ERPService), new BasicHttpBinding(), "");
            host.Open();
            Console.WriteLine("P21 stand-in listening on " + host.BaseAddresses[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
