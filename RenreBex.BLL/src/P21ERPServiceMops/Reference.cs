namespace RenreBex.BLL.P21ERPServiceMops {
    using System.Runtime.Serialization;
    using System;
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Product", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    public partial class Product : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Min_qtyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenreBex.BLL.P21ERPServiceMops.UOM[] UOMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int alter_inv_mast_uidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string alter_item_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int inv_mast_uidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal list_priceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal map_priceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal priceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenreBex.BLL.P21ERPServiceMops.Qty[] qtyField;
        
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
        public int Min_qty {
            get {
                return this.Min_qtyField;
            }
            set {
                if ((this.Min_qtyField.Equals(value) != true)) {
                    this.Min_qtyField = value;
                    this.RaisePropertyChanged("Min_qty");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RenreBex.BLL.P21ERPServiceMops.UOM[] UOM {
            get {
                return this.UOMField;
            }
            set {
                if ((object.ReferenceEquals(this.UOMField, value) != true)) {
                    this.UOMField = value;
                    this.RaisePropertyChanged("UOM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int alter_inv_mast_uid {
            get {
                return this.alter_inv_mast_uidField;
            }
            set {
                if ((this.alter_inv_mast_uidField.Equals(value) != true)) {
                    this.alter_inv_mast_uidField = value;
                    this.RaisePropertyChanged("alter_inv_mast_uid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string alter_item_id {
            get {
                return this.alter_item_idField;
            }
            set {
                if ((object.ReferenceEquals(this.alter_item_idField, value) != true)) {
                    this.alter_item_idField = value;
                    this.RaisePropertyChanged("alter_item_id");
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
        public string item_id {
            get {
                return this.item_idField;
            }
            set {
                if ((object.ReferenceEquals(this.item_idField, value) != true)) {
                    this.item_idField = value;
                    this.RaisePropertyChanged("item_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal list_price {
            get {
                return this.list_priceField;
            }
            set {
                if ((this.list_priceField.Equals(value) != true)) {
                    this.list_priceField = value;
                    this.RaisePropertyChanged("list_price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal map_price {
            get {
                return this.map_priceField;
            }
            set {
                if ((this.map_priceField.Equals(value) != true)) {
                    this.map_priceField = value;
                    this.RaisePropertyChanged("map_price");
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
        public RenreBex.BLL.P21ERPServiceMops.Qty[] qty {
            get {
                return this.qtyField;
            }
            set {
                if ((object.ReferenceEquals(this.qtyField, value) != true)) {
                    this.qtyField = value;
                    this.RaisePropertyChanged("qty");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="UOM", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    public partial class UOM : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int inv_mast_uidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal priceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string purchasing_unitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string selling_unitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int unit_sizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string uomField;
        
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
        public string item_id {
            get {
                return this.item_idField;
            }
            set {
                if ((object.ReferenceEquals(this.item_idField, value) != true)) {
                    this.item_idField = value;
                    this.RaisePropertyChanged("item_id");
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
        public string purchasing_unit {
            get {
                return this.purchasing_unitField;
            }
            set {
                if ((object.ReferenceEquals(this.purchasing_unitField, value) != true)) {
                    this.purchasing_unitField = value;
                    this.RaisePropertyChanged("purchasing_unit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string selling_unit {
            get {
                return this.selling_unitField;
            }
            set {
                if ((object.ReferenceEquals(this.selling_unitField, value) != true)) {
                    this.selling_unitField = value;
                    this.RaisePropertyChanged("selling_unit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int unit_size {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Qty", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    public partial class Qty : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string discontinuedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int inv_mast_uidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int location_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string purchase_classField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int qtyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sellableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string stockableField;
        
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
        public string discontinued {
            get {
                return this.discontinuedField;
            }
            set {
                if ((object.ReferenceEquals(this.discontinuedField, value) != true)) {
                    this.discontinuedField = value;
                    this.RaisePropertyChanged("discontinued");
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
        public string item_id {
            get {
                return this.item_idField;
            }
            set {
                if ((object.ReferenceEquals(this.item_idField, value) != true)) {
                    this.item_idField = value;
                    this.RaisePropertyChanged("item_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int location_id {
            get {
                return this.location_idField;
            }
            set {
                if ((this.location_idField.Equals(value) != true)) {
                    this.location_idField = value;
                    this.RaisePropertyChanged("location_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string purchase_class {
            get {
                return this.purchase_classField;
            }
            set {
                if ((object.ReferenceEquals(this.purchase_classField, value) != true)) {
                    this.purchase_classField = value;
                    this.RaisePropertyChanged("purchase_class");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int qty {
            get {
                return this.qtyField;
            }
            set {
                if ((this.qtyField.Equals(value) != true)) {
                    this.qtyField = value;
                    this.RaisePropertyChanged("qty");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sellable {
            get {
                return this.sellableField;
            }
            set {
                if ((object.ReferenceEquals(this.sellableField, value) != true)) {
                    this.sellableField = value;
                    this.RaisePropertyChanged("sellable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string stockable {
            get {
                return this.stockableField;
            }
            set {
                if ((object.ReferenceEquals(this.stockableField, value) != true)) {
                    this.stockableField = value;
                    this.RaisePropertyChanged("stockable");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultOfArrayOfProductNGhTJ_P8K", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    public partial class ResultOfArrayOfProductNGhTJ_P8K : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string errorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool haserrorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenreBex.BLL.P21ERPServiceMops.Product[] resultobjField;
        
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
        public RenreBex.BLL.P21ERPServiceMops.Product[] resultobj {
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultOfCustomerNGhTJ_P8K", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    public partial class ResultOfCustomerNGhTJ_P8K : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string errorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool haserrorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenreBex.BLL.P21ERPServiceMops.Customer resultobjField;
        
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
        public RenreBex.BLL.P21ERPServiceMops.Customer resultobj {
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Customer", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    public partial class Customer : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenreBex.BLL.P21ERPServiceMops.Account_balance[] account_balanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenreBex.BLL.P21ERPServiceMops.Backup_location[] backup_locationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int backup_location_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int carrier_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string central_phone_numberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string company_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int contact_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal credit_limitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal credit_limit_usedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int customer_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string customer_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string email_addressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenreBex.BLL.P21ERPServiceMops.Order[] orderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int primary_location_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenreBex.BLL.P21ERPServiceMops.Ship_to[] ship_toField;
        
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
        public RenreBex.BLL.P21ERPServiceMops.Account_balance[] account_balance {
            get {
                return this.account_balanceField;
            }
            set {
                if ((object.ReferenceEquals(this.account_balanceField, value) != true)) {
                    this.account_balanceField = value;
                    this.RaisePropertyChanged("account_balance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RenreBex.BLL.P21ERPServiceMops.Backup_location[] backup_location {
            get {
                return this.backup_locationField;
            }
            set {
                if ((object.ReferenceEquals(this.backup_locationField, value) != true)) {
                    this.backup_locationField = value;
                    this.RaisePropertyChanged("backup_location");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int backup_location_id {
            get {
                return this.backup_location_idField;
            }
            set {
                if ((this.backup_location_idField.Equals(value) != true)) {
                    this.backup_location_idField = value;
                    this.RaisePropertyChanged("backup_location_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int carrier_id {
            get {
                return this.carrier_idField;
            }
            set {
                if ((this.carrier_idField.Equals(value) != true)) {
                    this.carrier_idField = value;
                    this.RaisePropertyChanged("carrier_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string central_phone_number {
            get {
                return this.central_phone_numberField;
            }
            set {
                if ((object.ReferenceEquals(this.central_phone_numberField, value) != true)) {
                    this.central_phone_numberField = value;
                    this.RaisePropertyChanged("central_phone_number");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string company_id {
            get {
                return this.company_idField;
            }
            set {
                if ((object.ReferenceEquals(this.company_idField, value) != true)) {
                    this.company_idField = value;
                    this.RaisePropertyChanged("company_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int contact_id {
            get {
                return this.contact_idField;
            }
            set {
                if ((this.contact_idField.Equals(value) != true)) {
                    this.contact_idField = value;
                    this.RaisePropertyChanged("contact_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal credit_limit {
            get {
                return this.credit_limitField;
            }
            set {
                if ((this.credit_limitField.Equals(value) != true)) {
                    this.credit_limitField = value;
                    this.RaisePropertyChanged("credit_limit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal credit_limit_used {
            get {
                return this.credit_limit_usedField;
            }
            set {
                if ((this.credit_limit_usedField.Equals(value) != true)) {
                    this.credit_limit_usedField = value;
                    this.RaisePropertyChanged("credit_limit_used");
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
        public string email_address {
            get {
                return this.email_addressField;
            }
            set {
                if ((object.ReferenceEquals(this.email_addressField, value) != true)) {
                    this.email_addressField = value;
                    this.RaisePropertyChanged("email_address");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RenreBex.BLL.P21ERPServiceMops.Order[] order {
            get {
                return this.orderField;
            }
            set {
                if ((object.ReferenceEquals(this.orderField, value) != true)) {
                    this.orderField = value;
                    this.RaisePropertyChanged("order");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int primary_location_id {
            get {
                return this.primary_location_idField;
            }
            set {
                if ((this.primary_location_idField.Equals(value) != true)) {
                    this.primary_location_idField = value;
                    this.RaisePropertyChanged("primary_location_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RenreBex.BLL.P21ERPServiceMops.Ship_to[] ship_to {
            get {
                return this.ship_toField;
            }
            set {
                if ((object.ReferenceEquals(this.ship_toField, value) != true)) {
                    this.ship_toField = value;
                    this.RaisePropertyChanged("ship_to");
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
namespace RenreBex.BLL.P21ERPService {
    using System.Runtime.Serialization;
    using System;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class P21ERPServiceClient : System.ServiceModel.ClientBase<RenreBex.BLL.P21ERPService.IP21ERPService>, RenreBex.BLL.P21ERPService.IP21ERPService {
        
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
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPService.Product[]> Get_Price_byItemAsync(string item_id, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info) {
            return base.Channel.Get_Price_byItemAsync(item_id, inv_mast_uid, location_id, customer_id, company_id, library_id, qty, type, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfArrayOfProductNGhTJ_P8K Get_Product_Detail(string Itemid, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info) {
            return base.Channel.Get_Product_Detail(Itemid, inv_mast_uid, location_id, customer_id, company_id, library_id, qty, type, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPService.ResultOfArrayOfProductNGhTJ_P8K> Get_Product_DetailAsync(string Itemid, string inv_mast_uid, int location_id, int customer_id, string company_id, string library_id, string qty, string type, string device_type, string device_info) {
            return base.Channel.Get_Product_DetailAsync(Itemid, inv_mast_uid, location_id, customer_id, company_id, library_id, qty, type, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.Product[] Get_UOM_byItem(string Item_id, string type, string device_type, string device_info) {
            return base.Channel.Get_UOM_byItem(Item_id, type, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPService.Product[]> Get_UOM_byItemAsync(string Item_id, string type, string device_type, string device_info) {
            return base.Channel.Get_UOM_byItemAsync(Item_id, type, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.UOM[] Get_UOM(System.DateTime From, System.DateTime To, string type, string device_type, string device_info) {
            return base.Channel.Get_UOM(From, To, type, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPService.UOM[]> Get_UOMAsync(System.DateTime From, System.DateTime To, string type, string device_type, string device_info) {
            return base.Channel.Get_UOMAsync(From, To, type, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfCustomerNGhTJ_P8K CheckCustomer_code(int customercode, string type, string device_type, string device_info) {
            return base.Channel.CheckCustomer_code(customercode, type, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPService.ResultOfCustomerNGhTJ_P8K> CheckCustomer_codeAsync(int customercode, string type, string device_type, string device_info) {
            return base.Channel.CheckCustomer_codeAsync(customercode, type, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfArrayOfShip_toNGhTJ_P8K Get_ship_to(int customercode, string device_type, string device_info) {
            return base.Channel.Get_ship_to(customercode, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPService.ResultOfArrayOfShip_toNGhTJ_P8K> Get_ship_toAsync(int customercode, string device_type, string device_info) {
            return base.Channel.Get_ship_toAsync(customercode, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfArrayOfShipping_MethodNGhTJ_P8K Get_shipping_Method(string device_type, string device_info) {
            return base.Channel.Get_shipping_Method(device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPService.ResultOfArrayOfShipping_MethodNGhTJ_P8K> Get_shipping_MethodAsync(string device_type, string device_info) {
            return base.Channel.Get_shipping_MethodAsync(device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfArrayOfOrderNGhTJ_P8K Get_Order_History(int customer_code, int order_no, string po_no, string type, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string device_type, string device_info) {
            return base.Channel.Get_Order_History(customer_code, order_no, po_no, type, Fromdate, Todate, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPService.ResultOfArrayOfOrderNGhTJ_P8K> Get_Order_HistoryAsync(int customer_code, int order_no, string po_no, string type, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string device_type, string device_info) {
            return base.Channel.Get_Order_HistoryAsync(customer_code, order_no, po_no, type, Fromdate, Todate, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfArrayOfOrderDetailNGhTJ_P8K Get_Order_Detail(int customer_code, int order_no, string device_type, string device_info) {
            return base.Channel.Get_Order_Detail(customer_code, order_no, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPService.ResultOfArrayOfOrderDetailNGhTJ_P8K> Get_Order_DetailAsync(int customer_code, int order_no, string device_type, string device_info) {
            return base.Channel.Get_Order_DetailAsync(customer_code, order_no, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfArrayOfInvoiceNGhTJ_P8K Get_Invoice_History(int customer_code, string invoice_no, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string SearchValue, string searchfield, string device_type, string device_info) {
            return base.Channel.Get_Invoice_History(customer_code, invoice_no, Fromdate, Todate, SearchValue, searchfield, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPService.ResultOfArrayOfInvoiceNGhTJ_P8K> Get_Invoice_HistoryAsync(int customer_code, string invoice_no, System.Nullable<System.DateTime> Fromdate, System.Nullable<System.DateTime> Todate, string SearchValue, string searchfield, string device_type, string device_info) {
            return base.Channel.Get_Invoice_HistoryAsync(customer_code, invoice_no, Fromdate, Todate, SearchValue, searchfield, device_type, device_info);
        }
        
        public RenreBex.BLL.P21ERPService.ResultOfArrayOfInvoiceDetailNGhTJ_P8K Get_Invoice_Detail(int invoice_no, int customer_code, string device_type, string device_info) {
            return base.Channel.Get_Invoice_Detail(invoice_no, customer_code, device_type, device_info);
        }
        
        public System.Threading.Tasks.Task<RenreBex.BLL.P21ERPService.ResultOfArrayOfInvoiceDetailNGhTJ_P8K> Get_Invoice_DetailAsync(int invoice_no, int customer_code, string device_type, string device_info) {
            return base.Channel.Get_Invoice_DetailAsync(invoice_no, customer_code, device_type, device_info);
        }
    }
}
