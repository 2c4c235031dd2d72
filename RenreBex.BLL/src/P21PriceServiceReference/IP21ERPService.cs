namespace RenreBex.BLL.P21PriceServiceReference
{
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="P21PriceServiceReference.IP21ERPService")]
    public interface IP21ERPService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Price_byItem", ReplyAction="http://tempuri.org/IP21ERPService/Get_Price_byItemResponse")]
        RenreBex.BLL.P21ERPService.Product[] Get_Price_byItem(string item_id, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Product_Detail", ReplyAction="http://tempuri.org/IP21ERPService/Get_Product_DetailResponse")]
        RenreBex.BLL.P21ERPService.ResultOfArrayOfProductNGhTJ_P8K Get_Product_Detail(string Itemid, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_UOM_byItem", ReplyAction="http://tempuri.org/IP21ERPService/Get_UOM_byItemResponse")]
        RenreBex.BLL.P21ERPService.Product[] Get_UOM_byItem(string Item_id, string type, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_UOM", ReplyAction="http://tempuri.org/IP21ERPService/Get_UOMResponse")]
        RenreBex.BLL.P21ERPService.UOM[] Get_UOM(System.DateTime From, System.DateTime To, string type, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/CheckCustomer_code", ReplyAction="http://tempuri.org/IP21ERPService/CheckCustomer_codeResponse")]
        RenreBex.BLL.P21ERPService.ResultOfCustomerNGhTJ_P8K CheckCustomer_code(int customercode, string type, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_ship_to", ReplyAction="http://tempuri.org/IP21ERPService/Get_ship_toResponse")]
        RenreBex.BLL.P21ERPService.ResultOfArrayOfShip_toNGhTJ_P8K Get_ship_to(int customercode, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_shipping_Method", ReplyAction="http://tempuri.org/IP21ERPService/Get_shipping_MethodResponse")]
        RenreBex.BLL.P21ERPService.ResultOfArrayOfShipping_MethodNGhTJ_P8K Get_shipping_Method(string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Order_History", ReplyAction="http://tempuri.org/IP21ERPService/Get_Order_HistoryResponse")]
        RenreBex.BLL.P21ERPService.ResultOfArrayOfOrderNGhTJ_P8K Get_Order_History(int customer_code, int order_no, string po_no, string type, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Order_Detail", ReplyAction="http://tempuri.org/IP21ERPService/Get_Order_DetailResponse")]
        RenreBex.BLL.P21ERPService.ResultOfArrayOfOrderDetailNGhTJ_P8K Get_Order_Detail(int customer_code, int order_no, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Invoice_History", ReplyAction="http://tempuri.org/IP21ERPService/Get_Invoice_HistoryResponse")]
        RenreBex.BLL.P21ERPService.ResultOfArrayOfInvoiceNGhTJ_P8K Get_Invoice_History(int customer_code, string invoice_no, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string SearchValue, string searchfield, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Invoice_Detail", ReplyAction="http://tempuri.org/IP21ERPService/Get_Invoice_DetailResponse")]
        RenreBex.BLL.P21ERPService.ResultOfArrayOfInvoiceDetailNGhTJ_P8K Get_Invoice_Detail(int invoice_no, int customer_code, string device_type, string device_info);
    }
}
