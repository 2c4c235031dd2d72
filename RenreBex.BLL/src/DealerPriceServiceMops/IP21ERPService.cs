namespace RenreBex.BLL.DealerPriceServiceMops {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DealerPriceServiceMops.IP21ERPService")]
    public interface IP21ERPService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Price_byItem", ReplyAction="http://tempuri.org/IP21ERPService/Get_Price_byItemResponse")]
        Product[] Get_Price_byItem(string item_id, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Price_byItem", ReplyAction="http://tempuri.org/IP21ERPService/Get_Price_byItemResponse")]
        System.Threading.Tasks.Task<Product[]> Get_Price_byItemAsync(string item_id, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Product_Detail", ReplyAction="http://tempuri.org/IP21ERPService/Get_Product_DetailResponse")]
        ResultOfArrayOfProductNGhTJ_P8K Get_Product_Detail(string Itemid, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Product_Detail", ReplyAction="http://tempuri.org/IP21ERPService/Get_Product_DetailResponse")]
        System.Threading.Tasks.Task<ResultOfArrayOfProductNGhTJ_P8K> Get_Product_DetailAsync(string Itemid, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_UOM_byItem", ReplyAction="http://tempuri.org/IP21ERPService/Get_UOM_byItemResponse")]
        Product[] Get_UOM_byItem(string Item_id, string type, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_UOM_byItem", ReplyAction="http://tempuri.org/IP21ERPService/Get_UOM_byItemResponse")]
        System.Threading.Tasks.Task<Product[]> Get_UOM_byItemAsync(string Item_id, string type, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_UOM", ReplyAction="http://tempuri.org/IP21ERPService/Get_UOMResponse")]
        UOM[] Get_UOM(System.DateTime From, System.DateTime To, string type, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_UOM", ReplyAction="http://tempuri.org/IP21ERPService/Get_UOMResponse")]
        System.Threading.Tasks.Task<UOM[]> Get_UOMAsync(System.DateTime From, System.DateTime To, string type, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/CheckCustomer_code", ReplyAction="http://tempuri.org/IP21ERPService/CheckCustomer_codeResponse")]
        ResultOfCustomerNGhTJ_P8K CheckCustomer_code(int customercode, string type, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/CheckCustomer_code", ReplyAction="http://tempuri.org/IP21ERPService/CheckCustomer_codeResponse")]
        System.Threading.Tasks.Task<ResultOfCustomerNGhTJ_P8K> CheckCustomer_codeAsync(int customercode, string type, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_customer_account_balance", ReplyAction="http://tempuri.org/IP21ERPService/Get_customer_account_balanceResponse")]
        ResultOfArrayOfAccount_balanceNGhTJ_P8K Get_customer_account_balance(int customercode, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_customer_account_balance", ReplyAction="http://tempuri.org/IP21ERPService/Get_customer_account_balanceResponse")]
        System.Threading.Tasks.Task<ResultOfArrayOfAccount_balanceNGhTJ_P8K> Get_customer_account_balanceAsync(int customercode, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_customer_potracking", ReplyAction="http://tempuri.org/IP21ERPService/Get_customer_potrackingResponse")]
        ResultOfArrayOfPoTrackingNGhTJ_P8K Get_customer_potracking(int customercode, string Po_no, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_customer_potracking", ReplyAction="http://tempuri.org/IP21ERPService/Get_customer_potrackingResponse")]
        System.Threading.Tasks.Task<ResultOfArrayOfPoTrackingNGhTJ_P8K> Get_customer_potrackingAsync(int customercode, string Po_no, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_customer_contact", ReplyAction="http://tempuri.org/IP21ERPService/Get_customer_contactResponse")]
        ResultOfArrayOfCustomerContactNGhTJ_P8K Get_customer_contact(int customercode, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_customer_contact", ReplyAction="http://tempuri.org/IP21ERPService/Get_customer_contactResponse")]
        System.Threading.Tasks.Task<ResultOfArrayOfCustomerContactNGhTJ_P8K> Get_customer_contactAsync(int customercode, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_ship_to", ReplyAction="http://tempuri.org/IP21ERPService/Get_ship_toResponse")]
        ResultOfArrayOfShip_toNGhTJ_P8K Get_ship_to(int customercode, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_ship_to", ReplyAction="http://tempuri.org/IP21ERPService/Get_ship_toResponse")]
        System.Threading.Tasks.Task<ResultOfArrayOfShip_toNGhTJ_P8K> Get_ship_toAsync(int customercode, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_payment_history", ReplyAction="http://tempuri.org/IP21ERPService/Get_payment_historyResponse")]
        ResultOfArrayOfPaymentHistoryNGhTJ_P8K Get_payment_history(int customercode, int pagesize, int pageno, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_payment_history", ReplyAction="http://tempuri.org/IP21ERPService/Get_payment_historyResponse")]
        System.Threading.Tasks.Task<ResultOfArrayOfPaymentHistoryNGhTJ_P8K> Get_payment_historyAsync(int customercode, int pagesize, int pageno, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_shipping_Method", ReplyAction="http://tempuri.org/IP21ERPService/Get_shipping_MethodResponse")]
        ResultOfArrayOfShipping_MethodNGhTJ_P8K Get_shipping_Method(string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_shipping_Method", ReplyAction="http://tempuri.org/IP21ERPService/Get_shipping_MethodResponse")]
        System.Threading.Tasks.Task<ResultOfArrayOfShipping_MethodNGhTJ_P8K> Get_shipping_MethodAsync(string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Order_History", ReplyAction="http://tempuri.org/IP21ERPService/Get_Order_HistoryResponse")]
        ResultOfArrayOfOrderNGhTJ_P8K Get_Order_History(int customer_code, int order_no, string po_no, string type, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Order_History", ReplyAction="http://tempuri.org/IP21ERPService/Get_Order_HistoryResponse")]
        System.Threading.Tasks.Task<ResultOfArrayOfOrderNGhTJ_P8K> Get_Order_HistoryAsync(int customer_code, int order_no, string po_no, string type, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Order_Detail", ReplyAction="http://tempuri.org/IP21ERPService/Get_Order_DetailResponse")]
        ResultOfArrayOfOrderDetailNGhTJ_P8K Get_Order_Detail(int customer_code, int order_no, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Order_Detail", ReplyAction="http://tempuri.org/IP21ERPService/Get_Order_DetailResponse")]
        System.Threading.Tasks.Task<ResultOfArrayOfOrderDetailNGhTJ_P8K> Get_Order_DetailAsync(int customer_code, int order_no, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Invoice_History", ReplyAction="http://tempuri.org/IP21ERPService/Get_Invoice_HistoryResponse")]
        ResultOfArrayOfInvoiceNGhTJ_P8K Get_Invoice_History(int customer_code, string invoice_no, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string SearchValue, string searchfield, int pagesize, int pageno, string invoicetype, string customerfilter, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Invoice_History", ReplyAction="http://tempuri.org/IP21ERPService/Get_Invoice_HistoryResponse")]
        System.Threading.Tasks.Task<ResultOfArrayOfInvoiceNGhTJ_P8K> Get_Invoice_HistoryAsync(int customer_code, string invoice_no, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string SearchValue, string searchfield, int pagesize, int pageno, string invoicetype, string customerfilter, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Invoice_Detail", ReplyAction="http://tempuri.org/IP21ERPService/Get_Invoice_DetailResponse")]
        ResultOfArrayOfInvoiceDetailNGhTJ_P8K Get_Invoice_Detail(int invoice_no, int customer_code, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Invoice_Detail", ReplyAction="http://tempuri.org/IP21ERPService/Get_Invoice_DetailResponse")]
        System.Threading.Tasks.Task<ResultOfArrayOfInvoiceDetailNGhTJ_P8K> Get_Invoice_DetailAsync(int invoice_no, int customer_code, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Customer_Account", ReplyAction="http://tempuri.org/IP21ERPService/Get_Customer_AccountResponse")]
        ResultOfArrayOfCustomerAccountNGhTJ_P8K Get_Customer_Account(int customer_code, string device_type, string device_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IP21ERPService/Get_Customer_Account", ReplyAction="http://tempuri.org/IP21ERPService/Get_Customer_AccountResponse")]
        System.Threading.Tasks.Task<ResultOfArrayOfCustomerAccountNGhTJ_P8K> Get_Customer_AccountAsync(int customer_code, string device_type, string device_info);
    }
}
