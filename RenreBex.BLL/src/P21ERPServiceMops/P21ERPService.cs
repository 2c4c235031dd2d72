namespace RenreBex.BLL.P21ERPServiceMops {
    using System.Runtime.Serialization;
    using System;
    

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceDetail", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    public class InvoiceDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal TaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string alternate_codeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string customer_part_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int inv_mast_uidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int invoice_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_codeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_descField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_desc1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_desc2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int line_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal line_totalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string link_filenameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int no_of_uomField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal package_sizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal priceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int qty_requestedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int quantityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string reference_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string serial_numberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal stockField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal unit_sizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uomField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uom_listField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uom_unit_sizeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Tax {
            get {
                return this.TaxField;
            }
            set {
                if ((this.TaxField.Equals(value) != true)) {
                    this.TaxField = value;
                    this.RaisePropertyChanged("Tax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string alternate_code {
            get {
                return this.alternate_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.alternate_codeField, value) != true)) {
                    this.alternate_codeField = value;
                    this.RaisePropertyChanged("alternate_code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string customer_part_no {
            get {
                return this.customer_part_noField;
            }
            set {
                if ((object.ReferenceEquals(this.customer_part_noField, value) != true)) {
                    this.customer_part_noField = value;
                    this.RaisePropertyChanged("customer_part_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int inv_mast_uid {
            get {
                return this.inv_mast_uidField;
            }
            set {
                if ((this.inv_mast_uidField.Equals(value) != true)) {
                    this.inv_mast_uidField = value;
                    this.RaisePropertyChanged("inv_mast_uid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int invoice_no {
            get {
                return this.invoice_noField;
            }
            set {
                if ((this.invoice_noField.Equals(value) != true)) {
                    this.invoice_noField = value;
                    this.RaisePropertyChanged("invoice_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string item_code {
            get {
                return this.item_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.item_codeField, value) != true)) {
                    this.item_codeField = value;
                    this.RaisePropertyChanged("item_code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string item_desc {
            get {
                return this.item_descField;
            }
            set {
                if ((object.ReferenceEquals(this.item_descField, value) != true)) {
                    this.item_descField = value;
                    this.RaisePropertyChanged("item_desc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string item_desc1 {
            get {
                return this.item_desc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.item_desc1Field, value) != true)) {
                    this.item_desc1Field = value;
                    this.RaisePropertyChanged("item_desc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string item_desc2 {
            get {
                return this.item_desc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.item_desc2Field, value) != true)) {
                    this.item_desc2Field = value;
                    this.RaisePropertyChanged("item_desc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int line_no {
            get {
                return this.line_noField;
            }
            set {
                if ((this.line_noField.Equals(value) != true)) {
                    this.line_noField = value;
                    this.RaisePropertyChanged("line_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal line_total {
            get {
                return this.line_totalField;
            }
            set {
                if ((this.line_totalField.Equals(value) != true)) {
                    this.line_totalField = value;
                    this.RaisePropertyChanged("line_total");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string link_filename {
            get {
                return this.link_filenameField;
            }
            set {
                if ((object.ReferenceEquals(this.link_filenameField, value) != true)) {
                    this.link_filenameField = value;
                    this.RaisePropertyChanged("link_filename");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int no_of_uom {
            get {
                return this.no_of_uomField;
            }
            set {
                if ((this.no_of_uomField.Equals(value) != true)) {
                    this.no_of_uomField = value;
                    this.RaisePropertyChanged("no_of_uom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal package_size {
            get {
                return this.package_sizeField;
            }
            set {
                if ((this.package_sizeField.Equals(value) != true)) {
                    this.package_sizeField = value;
                    this.RaisePropertyChanged("package_size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal price {
            get {
                return this.priceField;
            }
            set {
                if ((this.priceField.Equals(value) != true)) {
                    this.priceField = value;
                    this.RaisePropertyChanged("price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int qty_requested {
            get {
                return this.qty_requestedField;
            }
            set {
                if ((this.qty_requestedField.Equals(value) != true)) {
                    this.qty_requestedField = value;
                    this.RaisePropertyChanged("qty_requested");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int quantity {
            get {
                return this.quantityField;
            }
            set {
                if ((this.quantityField.Equals(value) != true)) {
                    this.quantityField = value;
                    this.RaisePropertyChanged("quantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string reference_no {
            get {
                return this.reference_noField;
            }
            set {
                if ((object.ReferenceEquals(this.reference_noField, value) != true)) {
                    this.reference_noField = value;
                    this.RaisePropertyChanged("reference_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string serial_number {
            get {
                return this.serial_numberField;
            }
            set {
                if ((object.ReferenceEquals(this.serial_numberField, value) != true)) {
                    this.serial_numberField = value;
                    this.RaisePropertyChanged("serial_number");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal stock {
            get {
                return this.stockField;
            }
            set {
                if ((this.stockField.Equals(value) != true)) {
                    this.stockField = value;
                    this.RaisePropertyChanged("stock");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal unit_size {
            get {
                return this.unit_sizeField;
            }
            set {
                if ((this.unit_sizeField.Equals(value) != true)) {
                    this.unit_sizeField = value;
                    this.RaisePropertyChanged("unit_size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string uom {
            get {
                return this.uomField;
            }
            set {
                if ((object.ReferenceEquals(this.uomField, value) != true)) {
                    this.uomField = value;
                    this.RaisePropertyChanged("uom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string uom_list {
            get {
                return this.uom_listField;
            }
            set {
                if ((object.ReferenceEquals(this.uom_listField, value) != true)) {
                    this.uom_listField = value;
                    this.RaisePropertyChanged("uom_list");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string uom_unit_size {
            get {
                return this.uom_unit_sizeField;
            }
            set {
                if ((object.ReferenceEquals(this.uom_unit_sizeField, value) != true)) {
                    this.uom_unit_sizeField = value;
                    this.RaisePropertyChanged("uom_unit_size");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultOfArrayOfCustomerAccountNGhTJ_P8K", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    public class ResultOfArrayOfCustomerAccountNGhTJ_P8K : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string errorMessageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool haserrorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CustomerAccount[] resultobjField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string resulttextField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.errorMessageField, value) != true)) {
                    this.errorMessageField = value;
                    this.RaisePropertyChanged("errorMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool haserror {
            get {
                return this.haserrorField;
            }
            set {
                if ((this.haserrorField.Equals(value) != true)) {
                    this.haserrorField = value;
                    this.RaisePropertyChanged("haserror");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CustomerAccount[] resultobj {
            get {
                return this.resultobjField;
            }
            set {
                if ((object.ReferenceEquals(this.resultobjField, value) != true)) {
                    this.resultobjField = value;
                    this.RaisePropertyChanged("resultobj");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string resulttext {
            get {
                return this.resulttextField;
            }
            set {
                if ((object.ReferenceEquals(this.resulttextField, value) != true)) {
                    this.resulttextField = value;
                    this.RaisePropertyChanged("resulttext");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace RenreBex.BLL.P21ERPServiceMops {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class P21ERPServiceClient : System.ServiceModel.ClientBase<RenreBex.BLL.P21ERPServiceMops.IP21ERPService>, RenreBex.BLL.P21ERPServiceMops.IP21ERPService {
        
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
        
        public RenreBex.BLL.P21ERPServiceMops.Product[] Get_Price_byItem(string item_id, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info) {
            return base.Channel.Get_Price_byItem(item_id, inv_mast_uid, location_id, customer_id, company_id, library_id, qty, type, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.Product[]> Get_Price_byItemAsync(string item_id, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info) {
            return base.Channel.Get_Price_byItemAsync(item_id, inv_mast_uid, location_id, customer_id, company_id, library_id, qty, type, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfProductNGhTJ_P8K Get_Product_Detail(string Itemid, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info) {
            return base.Channel.Get_Product_Detail(Itemid, inv_mast_uid, location_id, customer_id, company_id, library_id, qty, type, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfProductNGhTJ_P8K> Get_Product_DetailAsync(string Itemid, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info) {
            return base.Channel.Get_Product_DetailAsync(Itemid, inv_mast_uid, location_id, customer_id, company_id, library_id, qty, type, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPServiceMops.Product[] Get_UOM_byItem(string Item_id, string type, string device_type, string device_info) {
            return base.Channel.Get_UOM_byItem(Item_id, type, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.Product[]> Get_UOM_byItemAsync(string Item_id, string type, string device_type, string device_info) {
            return base.Channel.Get_UOM_byItemAsync(Item_id, type, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPServiceMops.UOM[] Get_UOM(System.DateTime From, System.DateTime To, string type, string device_type, string device_info) {
            return base.Channel.Get_UOM(From, To, type, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.UOM[]> Get_UOMAsync(System.DateTime From, System.DateTime To, string type, string device_type, string device_info) {
            return base.Channel.Get_UOMAsync(From, To, type, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPServiceMops.ResultOfCustomerNGhTJ_P8K CheckCustomer_code(int customercode, string type, string device_type, string device_info) {
            return base.Channel.CheckCustomer_code(customercode, type, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.ResultOfCustomerNGhTJ_P8K> CheckCustomer_codeAsync(int customercode, string type, string device_type, string device_info) {
            return base.Channel.CheckCustomer_codeAsync(customercode, type, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfAccount_balanceNGhTJ_P8K Get_customer_account_balance(int customercode, string device_type, string device_info) {
            return base.Channel.Get_customer_account_balance(customercode, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfAccount_balanceNGhTJ_P8K> Get_customer_account_balanceAsync(int customercode, string device_type, string device_info) {
            return base.Channel.Get_customer_account_balanceAsync(customercode, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfPoTrackingNGhTJ_P8K Get_customer_potracking(int customercode, string Po_no, string device_type, string device_info) {
            return base.Channel.Get_customer_potracking(customercode, Po_no, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfPoTrackingNGhTJ_P8K> Get_customer_potrackingAsync(int customercode, string Po_no, string device_type, string device_info) {
            return base.Channel.Get_customer_potrackingAsync(customercode, Po_no, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfCustomerContactNGhTJ_P8K Get_customer_contact(int customercode, string device_type, string device_info) {
            return base.Channel.Get_customer_contact(customercode, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfCustomerContactNGhTJ_P8K> Get_customer_contactAsync(int customercode, string device_type, string device_info) {
            return base.Channel.Get_customer_contactAsync(customercode, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfShip_toNGhTJ_P8K Get_ship_to(int customercode, string device_type, string device_info) {
            return base.Channel.Get_ship_to(customercode, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfShip_toNGhTJ_P8K> Get_ship_toAsync(int customercode, string device_type, string device_info) {
            return base.Channel.Get_ship_toAsync(customercode, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfPaymentHistoryNGhTJ_P8K Get_payment_history(int customercode, int pagesize, int pageno, string device_type, string device_info) {
            return base.Channel.Get_payment_history(customercode, pagesize, pageno, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfPaymentHistoryNGhTJ_P8K> Get_payment_historyAsync(int customercode, int pagesize, int pageno, string device_type, string device_info) {
            return base.Channel.Get_payment_historyAsync(customercode, pagesize, pageno, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfShipping_MethodNGhTJ_P8K Get_shipping_Method(string device_type, string device_info) {
            return base.Channel.Get_shipping_Method(device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfShipping_MethodNGhTJ_P8K> Get_shipping_MethodAsync(string device_type, string device_info) {
            return base.Channel.Get_shipping_MethodAsync(device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfOrderNGhTJ_P8K Get_Order_History(int customer_code, int order_no, string po_no, string type, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string device_type, string device_info) {
            return base.Channel.Get_Order_History(customer_code, order_no, po_no, type, Fromdate, Todate, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfOrderNGhTJ_P8K> Get_Order_HistoryAsync(int customer_code, int order_no, string po_no, string type, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string device_type, string device_info) {
            return base.Channel.Get_Order_HistoryAsync(customer_code, order_no, po_no, type, Fromdate, Todate, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfOrderDetailNGhTJ_P8K Get_Order_Detail(int customer_code, int order_no, string device_type, string device_info) {
            return base.Channel.Get_Order_Detail(customer_code, order_no, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfOrderDetailNGhTJ_P8K> Get_Order_DetailAsync(int customer_code, int order_no, string device_type, string device_info) {
            return base.Channel.Get_Order_DetailAsync(customer_code, order_no, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfInvoiceNGhTJ_P8K Get_Invoice_History(int customer_code, string invoice_no, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string SearchValue, string searchfield, int pagesize, int pageno, string invoicetype, string customerfilter, string device_type, string device_info) {
            return base.Channel.Get_Invoice_History(customer_code, invoice_no, Fromdate, Todate, SearchValue, searchfield, pagesize, pageno, invoicetype, customerfilter, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfInvoiceNGhTJ_P8K> Get_Invoice_HistoryAsync(int customer_code, string invoice_no, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string SearchValue, string searchfield, int pagesize, int pageno, string invoicetype, string customerfilter, string device_type, string device_info) {
            return base.Channel.Get_Invoice_HistoryAsync(customer_code, invoice_no, Fromdate, Todate, SearchValue, searchfield, pagesize, pageno, invoicetype, customerfilter, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfInvoiceDetailNGhTJ_P8K Get_Invoice_Detail(int invoice_no, int customer_code, string device_type, string device_info) {
            return base.Channel.Get_Invoice_Detail(invoice_no, customer_code, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfInvoiceDetailNGhTJ_P8K> Get_Invoice_DetailAsync(int invoice_no, int customer_code, string device_type, string device_info) {
            return base.Channel.Get_Invoice_DetailAsync(invoice_no, customer_code, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfCustomerAccountNGhTJ_P8K Get_Customer_Account(int customer_code, string device_type, string device_info) {
            return base.Channel.Get_Customer_Account(customer_code, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPServiceMops.ResultOfArrayOfCustomerAccountNGhTJ_P8K> Get_Customer_AccountAsync(int customer_code, string device_type, string device_info) {
            return base.Channel.Get_Customer_AccountAsync(customer_code, device_type, device_info);
        }
    }
}
