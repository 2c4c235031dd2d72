using System;
using System.ServiceModel.Web;
using System.ServiceModel;
using RenreBex.BO;
using RenreBex.BLL;

namespace RenreBex.Service.P21PriceServiceReference
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "P21PriceServiceReference.IP21ERPService")]
    public interface IP21ERPService
    {
        [OperationContract(Action = "http://tempuri.org/IP21ERPService/Get_Price_byItem", ReplyAction = "http://tempuri.org/IP21ERPService/Get_Price_byItemResponse")]
        Product[] Get_Price_byItem(string item_id, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info);

        [OperationContract(Action = "http://tempuri.org/IP21ERPService/Get_Product_Detail", ReplyAction = "http://tempuri.org/IP21ERPService/Get_Product_DetailResponse")]
        ResultOfArrayOfProductNGhTJ_P8K Get_Product_Detail(string Itemid, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info);

        [OperationContract(Action = "http://tempuri.org/IP21ERPService/Get_UOM_byItem", ReplyAction = "http://tempuri.org/IP21ERPService/Get_UOM_byItemResponse")]
        Product[] Get_UOM_byItem(string Item_id, string type, string device_type, string device_info);

        [OperationContract(Action = "http://tempuri.org/IP21ERPService/Get_UOM", ReplyAction = "http://tempuri.org/IP21ERPService/Get_UOMResponse")]
        UOM[] Get_UOM(DateTime From, DateTime To, string type, string device_type, string device_info);

        [OperationContract(Action = "http://tempuri.org/IP21ERPService/CheckCustomer_code", ReplyAction = "http://tempuri.org/IP21ERPService/CheckCustomer_codeResponse")]
        ResultOfCustomerNGhTJ_P8K CheckCustomer_code(Int32 customercode, string type, string device_type, string device_info);

        [OperationContract(Action = "http://tempuri.org/IP21ERPService/Get_ship_to", ReplyAction = "http://tempuri.org/IP21ERPService/Get_ship_toResponse")]
        ResultOfArrayOfShip_toNGhTJ_P8K Get_ship_to(Int32 customercode, string device_type, string device_info);

        [OperationContract(Action = "http://tempuri.org/IP21ERPService/Get_shipping_Method", ReplyAction = "http://tempuri.org/IP21ERPService/Get_shipping_MethodResponse")]
        ResultOfArrayOfShipping_MethodNGhTJ_P8K Get_shipping_Method(string device_type, string device_info);

        [OperationContract(Action = "http://tempuri.org/IP21ERPService/Get_Order_History", ReplyAction = "http://tempuri.org/IP21ERPService/Get_Order_HistoryResponse")]
        ResultOfArrayOfOrderNGhTJ_P8K Get_Order_History(Int32 customer_code, Int32 order_no, string po_no, string type, DateTime? Fromdate, DateTime? Todate, string device_type, string device_info);

        [OperationContract(Action = "http://tempuri.org/IP21ERPService/Get_Order_Detail", ReplyAction = "http://tempuri.org/IP21ERPService/Get_Order_DetailResponse")]
        ResultOfArrayOfOrderDetailNGhTJ_P8K Get_Order_Detail(Int32 customer_code, Int32 order_no, string device_type, string device_info);

        [OperationContract(Action = "http://tempuri.org/IP21ERPService/Get_Invoice_History", ReplyAction = "http://tempuri.org/IP21ERPService/Get_Invoice_HistoryResponse")]
        ResultOfArrayOfInvoiceNGhTJ_P8K Get_Invoice_History(int customer_code, string invoice_no, DateTime? Fromdate, DateTime? Todate, string SearchValue, string searchfield, string device_type, string device_info);

        [OperationContract(Action = "http://tempuri.org/IP21ERPService/Get_Invoice_Detail", ReplyAction = "http://tempuri.org/IP21ERPService/Get_Invoice_DetailResponse")]
        ResultOfArrayOfInvoiceDetailNGhTJ_P8K Get_Invoice_Detail(int invoice_no, int customer_code, string device_type, string device_info);

    }
}
