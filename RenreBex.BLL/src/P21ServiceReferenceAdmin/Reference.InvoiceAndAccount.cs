namespace RenreBex.BLL.P21ServiceReferenceAdmin {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Invoice", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public partial class Invoice : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal amount_paidField;
        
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
        private string carrier_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string contact_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CustomerAccount[] customer_accountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int customer_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string customer_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string default_branch_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime disc_due_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal downpayment_appliedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal freightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string instructionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime invoice_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string invoice_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime invoice_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal item_totalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string location_address1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string location_address2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string location_cityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string location_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string location_postal_codeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string location_stateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime net_due_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime order_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string order_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime order_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal other_charge_amountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string paid_statusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string pick_ticket_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string po_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int row_indexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string salesrep_nameField;
        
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
        private string ship_to_phoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string takerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal tax_amountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal terms_amountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string terms_descField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal total_amountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int total_rowField;
        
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
        public decimal amount_paid {
            get {
                return this.amount_paidField;
            }
            set {
                if ((this.amount_paidField.Equals(value) != true)) {
                    this.amount_paidField = value;
                    this.RaisePropertyChanged("amount_paid");
                }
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
        public string carrier_name {
            get {
                return this.carrier_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.carrier_nameField, value) != true)) {
                    this.carrier_nameField = value;
                    this.RaisePropertyChanged("carrier_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string contact_name {
            get {
                return this.contact_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.contact_nameField, value) != true)) {
                    this.contact_nameField = value;
                    this.RaisePropertyChanged("contact_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CustomerAccount[] customer_account {
            get {
                return this.customer_accountField;
            }
            set {
                if ((object.ReferenceEquals(this.customer_accountField, value) != true)) {
                    this.customer_accountField = value;
                    this.RaisePropertyChanged("customer_account");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int customer_id {
            get {
                return this.customer_idField;
            }
            set {
                if ((this.customer_idField.Equals(value) != true)) {
                    this.customer_idField = value;
                    this.RaisePropertyChanged("customer_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string customer_name {
            get {
                return this.customer_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.customer_nameField, value) != true)) {
                    this.customer_nameField = value;
                    this.RaisePropertyChanged("customer_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string default_branch_id {
            get {
                return this.default_branch_idField;
            }
            set {
                if ((object.ReferenceEquals(this.default_branch_idField, value) != true)) {
                    this.default_branch_idField = value;
                    this.RaisePropertyChanged("default_branch_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime disc_due_date {
            get {
                return this.disc_due_dateField;
            }
            set {
                if ((this.disc_due_dateField.Equals(value) != true)) {
                    this.disc_due_dateField = value;
                    this.RaisePropertyChanged("disc_due_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal downpayment_applied {
            get {
                return this.downpayment_appliedField;
            }
            set {
                if ((this.downpayment_appliedField.Equals(value) != true)) {
                    this.downpayment_appliedField = value;
                    this.RaisePropertyChanged("downpayment_applied");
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
        public System.DateTime invoice_time {
            get {
                return this.invoice_timeField;
            }
            set {
                if ((this.invoice_timeField.Equals(value) != true)) {
                    this.invoice_timeField = value;
                    this.RaisePropertyChanged("invoice_time");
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
        public string location_address1 {
            get {
                return this.location_address1Field;
            }
            set {
                if ((object.ReferenceEquals(this.location_address1Field, value) != true)) {
                    this.location_address1Field = value;
                    this.RaisePropertyChanged("location_address1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string location_address2 {
            get {
                return this.location_address2Field;
            }
            set {
                if ((object.ReferenceEquals(this.location_address2Field, value) != true)) {
                    this.location_address2Field = value;
                    this.RaisePropertyChanged("location_address2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string location_city {
            get {
                return this.location_cityField;
            }
            set {
                if ((object.ReferenceEquals(this.location_cityField, value) != true)) {
                    this.location_cityField = value;
                    this.RaisePropertyChanged("location_city");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string location_name {
            get {
                return this.location_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.location_nameField, value) != true)) {
                    this.location_nameField = value;
                    this.RaisePropertyChanged("location_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string location_postal_code {
            get {
                return this.location_postal_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.location_postal_codeField, value) != true)) {
                    this.location_postal_codeField = value;
                    this.RaisePropertyChanged("location_postal_code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string location_state {
            get {
                return this.location_stateField;
            }
            set {
                if ((object.ReferenceEquals(this.location_stateField, value) != true)) {
                    this.location_stateField = value;
                    this.RaisePropertyChanged("location_state");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime net_due_date {
            get {
                return this.net_due_dateField;
            }
            set {
                if ((this.net_due_dateField.Equals(value) != true)) {
                    this.net_due_dateField = value;
                    this.RaisePropertyChanged("net_due_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime order_date {
            get {
                return this.order_dateField;
            }
            set {
                if ((this.order_dateField.Equals(value) != true)) {
                    this.order_dateField = value;
                    this.RaisePropertyChanged("order_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string order_no {
            get {
                return this.order_noField;
            }
            set {
                if ((object.ReferenceEquals(this.order_noField, value) != true)) {
                    this.order_noField = value;
                    this.RaisePropertyChanged("order_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime order_time {
            get {
                return this.order_timeField;
            }
            set {
                if ((this.order_timeField.Equals(value) != true)) {
                    this.order_timeField = value;
                    this.RaisePropertyChanged("order_time");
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
        public string paid_status {
            get {
                return this.paid_statusField;
            }
            set {
                if ((object.ReferenceEquals(this.paid_statusField, value) != true)) {
                    this.paid_statusField = value;
                    this.RaisePropertyChanged("paid_status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string pick_ticket_no {
            get {
                return this.pick_ticket_noField;
            }
            set {
                if ((object.ReferenceEquals(this.pick_ticket_noField, value) != true)) {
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
        public int row_index {
            get {
                return this.row_indexField;
            }
            set {
                if ((this.row_indexField.Equals(value) != true)) {
                    this.row_indexField = value;
                    this.RaisePropertyChanged("row_index");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string salesrep_name {
            get {
                return this.salesrep_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.salesrep_nameField, value) != true)) {
                    this.salesrep_nameField = value;
                    this.RaisePropertyChanged("salesrep_name");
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
        public string ship_to_phone {
            get {
                return this.ship_to_phoneField;
            }
            set {
                if ((object.ReferenceEquals(this.ship_to_phoneField, value) != true)) {
                    this.ship_to_phoneField = value;
                    this.RaisePropertyChanged("ship_to_phone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string taker {
            get {
                return this.takerField;
            }
            set {
                if ((object.ReferenceEquals(this.takerField, value) != true)) {
                    this.takerField = value;
                    this.RaisePropertyChanged("taker");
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
        public decimal terms_amount {
            get {
                return this.terms_amountField;
            }
            set {
                if ((this.terms_amountField.Equals(value) != true)) {
                    this.terms_amountField = value;
                    this.RaisePropertyChanged("terms_amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string terms_desc {
            get {
                return this.terms_descField;
            }
            set {
                if ((object.ReferenceEquals(this.terms_descField, value) != true)) {
                    this.terms_descField = value;
                    this.RaisePropertyChanged("terms_desc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal total_amount {
            get {
                return this.total_amountField;
            }
            set {
                if ((this.total_amountField.Equals(value) != true)) {
                    this.total_amountField = value;
                    this.RaisePropertyChanged("total_amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int total_row {
            get {
                return this.total_rowField;
            }
            set {
                if ((this.total_rowField.Equals(value) != true)) {
                    this.total_rowField = value;
                    this.RaisePropertyChanged("total_row");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomerAccount", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public partial class CustomerAccount : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int corp_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int customer_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string customer_nameField;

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
        public int corp_id {
            get {
                return this.corp_idField;
            }
            set {
                if ((this.corp_idField.Equals(value) != true)) {
                    this.corp_idField = value;
                    this.RaisePropertyChanged("corp_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int customer_id {
            get {
                return this.customer_idField;
            }
            set {
                if ((this.customer_idField.Equals(value) != true)) {
                    this.customer_idField = value;
                    this.RaisePropertyChanged("customer_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string customer_name {
            get {
                return this.customer_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.customer_nameField, value) != true)) {
                    this.customer_nameField = value;
                    this.RaisePropertyChanged("customer_name");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultOfArrayOfInvoiceDetailNGhTJ_P8K", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public partial class ResultOfArrayOfInvoiceDetailNGhTJ_P8K : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string errorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool haserrorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private InvoiceDetail[] resultobjField;
        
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
        public InvoiceDetail[] resultobj {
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
