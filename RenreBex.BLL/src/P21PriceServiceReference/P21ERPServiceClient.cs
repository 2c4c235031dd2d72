namespace RenreBex.BLL.P21PriceServiceReference {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class P21ERPServiceClient : System.ServiceModel.ClientBase<RenreBex.BLL.P21PriceServiceReference.IP21ERPService>, RenreBex.BLL.P21PriceServiceReference.IP21ERPService {
        
        public P21ERPServiceClient() {
        }
        
        public P21ERPServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public P21ERPServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public P21ERPServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public P21ERPServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public RenreBex.BLL.P21ERPService.Product[] Get_Price_byItem(string item_id, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info) {
            return base.Channel.Get_Price_byItem(item_id, inv_mast_uid, location_id, customer_id, company_id, library_id, qty, type, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfArrayOfProductNGhTJ_P8K Get_Product_Detail(string Itemid, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info) {
            return base.Channel.Get_Product_Detail(Itemid, inv_mast_uid, location_id, customer_id, company_id, library_id, qty, type, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.Product[] Get_UOM_byItem(string Item_id, string type, string device_type, string device_info) {
            return base.Channel.Get_UOM_byItem(Item_id, type, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.UOM[] Get_UOM(System.DateTime From, System.DateTime To, string type, string device_type, string device_info) {
            return base.Channel.Get_UOM(From, To, type, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfCustomerNGhTJ_P8K CheckCustomer_code(int customercode, string type, string device_type, string device_info) {
            return base.Channel.CheckCustomer_code(customercode, type, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfArrayOfShip_toNGhTJ_P8K Get_ship_to(int customercode, string device_type, string device_info) {
            return base.Channel.Get_ship_to(customercode, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfArrayOfShipping_MethodNGhTJ_P8K Get_shipping_Method(string device_type, string device_info) {
            return base.Channel.Get_shipping_Method(device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfArrayOfOrderNGhTJ_P8K Get_Order_History(int customer_code, int order_no, string po_no, string type, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string device_type, string device_info) {
            return base.Channel.Get_Order_History(customer_code, order_no, po_no, type, Fromdate, Todate, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfArrayOfOrderDetailNGhTJ_P8K Get_Order_Detail(int customer_code, int order_no, string device_type, string device_info) {
            return base.Channel.Get_Order_Detail(customer_code, order_no, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfArrayOfInvoiceNGhTJ_P8K Get_Invoice_History(int customer_code, string invoice_no, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string SearchValue, string searchfield, string device_type, string device_info) {
            return base.Channel.Get_Invoice_History(customer_code, invoice_no, Fromdate, Todate, SearchValue, searchfield, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfArrayOfInvoiceDetailNGhTJ_P8K Get_Invoice_Detail(int invoice_no, int customer_code, string device_type, string device_info) {
            return base.Channel.Get_Invoice_Detail(invoice_no, customer_code, device_type, device_info);
        }
    }
}
