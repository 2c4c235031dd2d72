namespace RenreBex.Service.P21PriceServiceReference {


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Invoice", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Invoice : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string bill2_address1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string bill2_address2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string bill2_cityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string bill2_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string bill2_postal_codeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string bill2_stateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal freightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string instructionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime invoice_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string invoice_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal item_totalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int order_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal other_charge_amountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int pick_ticket_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string po_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship2_address1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship2_address2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship2_cityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship2_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship2_postal_codeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship2_stateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal tax_amountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tracking_noField;
        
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
        public string bill2_address1 {
            get {
                return this.bill2_address1Field;
            }
            set {
                if ((object.ReferenceEquals(this.bill2_address1Field, value) != true)) {
                    this.bill2_address1Field = value;
                    this.RaisePropertyChanged("bill2_address1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string bill2_address2 {
            get {
                return this.bill2_address2Field;
            }
            set {
                if ((object.ReferenceEquals(this.bill2_address2Field, value) != true)) {
                    this.bill2_address2Field = value;
                    this.RaisePropertyChanged("bill2_address2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string bill2_city {
            get {
                return this.bill2_cityField;
            }
            set {
                if ((object.ReferenceEquals(this.bill2_cityField, value) != true)) {
                    this.bill2_cityField = value;
                    this.RaisePropertyChanged("bill2_city");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string bill2_name {
            get {
                return this.bill2_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.bill2_nameField, value) != true)) {
                    this.bill2_nameField = value;
                    this.RaisePropertyChanged("bill2_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string bill2_postal_code {
            get {
                return this.bill2_postal_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.bill2_postal_codeField, value) != true)) {
                    this.bill2_postal_codeField = value;
                    this.RaisePropertyChanged("bill2_postal_code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string bill2_state {
            get {
                return this.bill2_stateField;
            }
            set {
                if ((object.ReferenceEquals(this.bill2_stateField, value) != true)) {
                    this.bill2_stateField = value;
                    this.RaisePropertyChanged("bill2_state");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal freight {
            get {
                return this.freightField;
            }
            set {
                if ((this.freightField.Equals(value) != true)) {
                    this.freightField = value;
                    this.RaisePropertyChanged("freight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string instructions {
            get {
                return this.instructionsField;
            }
            set {
                if ((object.ReferenceEquals(this.instructionsField, value) != true)) {
                    this.instructionsField = value;
                    this.RaisePropertyChanged("instructions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime invoice_date {
            get {
                return this.invoice_dateField;
            }
            set {
                if ((this.invoice_dateField.Equals(value) != true)) {
                    this.invoice_dateField = value;
                    this.RaisePropertyChanged("invoice_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string invoice_no {
            get {
                return this.invoice_noField;
            }
            set {
                if ((object.ReferenceEquals(this.invoice_noField, value) != true)) {
                    this.invoice_noField = value;
                    this.RaisePropertyChanged("invoice_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal item_total {
            get {
                return this.item_totalField;
            }
            set {
                if ((this.item_totalField.Equals(value) != true)) {
                    this.item_totalField = value;
                    this.RaisePropertyChanged("item_total");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int order_no {
            get {
                return this.order_noField;
            }
            set {
                if ((this.order_noField.Equals(value) != true)) {
                    this.order_noField = value;
                    this.RaisePropertyChanged("order_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal other_charge_amount {
            get {
                return this.other_charge_amountField;
            }
            set {
                if ((this.other_charge_amountField.Equals(value) != true)) {
                    this.other_charge_amountField = value;
                    this.RaisePropertyChanged("other_charge_amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int pick_ticket_no {
            get {
                return this.pick_ticket_noField;
            }
            set {
                if ((this.pick_ticket_noField.Equals(value) != true)) {
                    this.pick_ticket_noField = value;
                    this.RaisePropertyChanged("pick_ticket_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string po_no {
            get {
                return this.po_noField;
            }
            set {
                if ((object.ReferenceEquals(this.po_noField, value) != true)) {
                    this.po_noField = value;
                    this.RaisePropertyChanged("po_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ship2_address1 {
            get {
                return this.ship2_address1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ship2_address1Field, value) != true)) {
                    this.ship2_address1Field = value;
                    this.RaisePropertyChanged("ship2_address1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ship2_address2 {
            get {
                return this.ship2_address2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ship2_address2Field, value) != true)) {
                    this.ship2_address2Field = value;
                    this.RaisePropertyChanged("ship2_address2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ship2_city {
            get {
                return this.ship2_cityField;
            }
            set {
                if ((object.ReferenceEquals(this.ship2_cityField, value) != true)) {
                    this.ship2_cityField = value;
                    this.RaisePropertyChanged("ship2_city");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ship2_name {
            get {
                return this.ship2_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.ship2_nameField, value) != true)) {
                    this.ship2_nameField = value;
                    this.RaisePropertyChanged("ship2_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ship2_postal_code {
            get {
                return this.ship2_postal_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.ship2_postal_codeField, value) != true)) {
                    this.ship2_postal_codeField = value;
                    this.RaisePropertyChanged("ship2_postal_code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ship2_state {
            get {
                return this.ship2_stateField;
            }
            set {
                if ((object.ReferenceEquals(this.ship2_stateField, value) != true)) {
                    this.ship2_stateField = value;
                    this.RaisePropertyChanged("ship2_state");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal tax_amount {
            get {
                return this.tax_amountField;
            }
            set {
                if ((this.tax_amountField.Equals(value) != true)) {
                    this.tax_amountField = value;
                    this.RaisePropertyChanged("tax_amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tracking_no {
            get {
                return this.tracking_noField;
            }
            set {
                if ((object.ReferenceEquals(this.tracking_noField, value) != true)) {
                    this.tracking_noField = value;
                    this.RaisePropertyChanged("tracking_no");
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultOfArrayOfInvoiceDetailNGhTJ_P8K", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ResultOfArrayOfInvoiceDetailNGhTJ_P8K : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string errorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool haserrorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenreBex.Service.P21PriceServiceReference.InvoiceDetail[] resultobjField;
        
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
        public RenreBex.Service.P21PriceServiceReference.InvoiceDetail[] resultobj {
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceDetail", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class InvoiceDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string alternate_codeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int inv_mast_uidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int invoice_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_codeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_desc1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_desc2Field;
        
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
        private int quantityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string reference_noField;
        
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
}
