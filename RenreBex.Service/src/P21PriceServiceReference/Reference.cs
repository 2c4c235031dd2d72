namespace RenreBex.Service.P21PriceServiceReference {
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Customer", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    public class Customer : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenreBex.Service.P21PriceServiceReference.Backup_location[] backup_locationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int backup_location_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int carrier_idField;
        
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
        private RenreBex.Service.P21PriceServiceReference.Order[] orderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int primary_location_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenreBex.Service.P21PriceServiceReference.Ship_to[] ship_toField;
        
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
        public RenreBex.Service.P21PriceServiceReference.Backup_location[] backup_location {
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
        public RenreBex.Service.P21PriceServiceReference.Order[] order {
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
        public RenreBex.Service.P21PriceServiceReference.Ship_to[] ship_to {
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Backup_location", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    public class Backup_location : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TransitTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int location_idField;
        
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
        public int TransitTime {
            get {
                return this.TransitTimeField;
            }
            set {
                if ((this.TransitTimeField.Equals(value) != true)) {
                    this.TransitTimeField = value;
                    this.RaisePropertyChanged("TransitTime");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Order", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    public class Order : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CarrierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime Order_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Order_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal Order_valueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Po_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Tracking_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string completedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship2_add1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship2_add2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship2_cityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship2_countryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship2_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship2_stateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship2_zipField;
        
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
        public string Carrier {
            get {
                return this.CarrierField;
            }
            set {
                if ((object.ReferenceEquals(this.CarrierField, value) != true)) {
                    this.CarrierField = value;
                    this.RaisePropertyChanged("Carrier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Order_date {
            get {
                return this.Order_dateField;
            }
            set {
                if ((this.Order_dateField.Equals(value) != true)) {
                    this.Order_dateField = value;
                    this.RaisePropertyChanged("Order_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Order_no {
            get {
                return this.Order_noField;
            }
            set {
                if ((this.Order_noField.Equals(value) != true)) {
                    this.Order_noField = value;
                    this.RaisePropertyChanged("Order_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Order_value {
            get {
                return this.Order_valueField;
            }
            set {
                if ((this.Order_valueField.Equals(value) != true)) {
                    this.Order_valueField = value;
                    this.RaisePropertyChanged("Order_value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Po_no {
            get {
                return this.Po_noField;
            }
            set {
                if ((object.ReferenceEquals(this.Po_noField, value) != true)) {
                    this.Po_noField = value;
                    this.RaisePropertyChanged("Po_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tracking_no {
            get {
                return this.Tracking_noField;
            }
            set {
                if ((object.ReferenceEquals(this.Tracking_noField, value) != true)) {
                    this.Tracking_noField = value;
                    this.RaisePropertyChanged("Tracking_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string completed {
            get {
                return this.completedField;
            }
            set {
                if ((object.ReferenceEquals(this.completedField, value) != true)) {
                    this.completedField = value;
                    this.RaisePropertyChanged("completed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ship2_add1 {
            get {
                return this.ship2_add1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ship2_add1Field, value) != true)) {
                    this.ship2_add1Field = value;
                    this.RaisePropertyChanged("ship2_add1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ship2_add2 {
            get {
                return this.ship2_add2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ship2_add2Field, value) != true)) {
                    this.ship2_add2Field = value;
                    this.RaisePropertyChanged("ship2_add2");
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
        public string ship2_country {
            get {
                return this.ship2_countryField;
            }
            set {
                if ((object.ReferenceEquals(this.ship2_countryField, value) != true)) {
                    this.ship2_countryField = value;
                    this.RaisePropertyChanged("ship2_country");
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
        public string ship2_zip {
            get {
                return this.ship2_zipField;
            }
            set {
                if ((object.ReferenceEquals(this.ship2_zipField, value) != true)) {
                    this.ship2_zipField = value;
                    this.RaisePropertyChanged("ship2_zip");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Ship_to", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    public class Ship_to : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int customer_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int default_carrier_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string instructionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string phone_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship_to_address1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship_to_address2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship_to_cityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship_to_countryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ship_to_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship_to_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship_to_stateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ship_to_zipField;
        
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
        public int default_carrier_id {
            get {
                return this.default_carrier_idField;
            }
            set {
                if ((this.default_carrier_idField.Equals(value) != true)) {
                    this.default_carrier_idField = value;
                    this.RaisePropertyChanged("default_carrier_id");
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
        public string phone_no {
            get {
                return this.phone_noField;
            }
            set {
                if ((object.ReferenceEquals(this.phone_noField, value) != true)) {
                    this.phone_noField = value;
                    this.RaisePropertyChanged("phone_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ship_to_address1 {
            get {
                return this.ship_to_address1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ship_to_address1Field, value) != true)) {
                    this.ship_to_address1Field = value;
                    this.RaisePropertyChanged("ship_to_address1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ship_to_address2 {
            get {
                return this.ship_to_address2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ship_to_address2Field, value) != true)) {
                    this.ship_to_address2Field = value;
                    this.RaisePropertyChanged("ship_to_address2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ship_to_city {
            get {
                return this.ship_to_cityField;
            }
            set {
                if ((object.ReferenceEquals(this.ship_to_cityField, value) != true)) {
                    this.ship_to_cityField = value;
                    this.RaisePropertyChanged("ship_to_city");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ship_to_country {
            get {
                return this.ship_to_countryField;
            }
            set {
                if ((object.ReferenceEquals(this.ship_to_countryField, value) != true)) {
                    this.ship_to_countryField = value;
                    this.RaisePropertyChanged("ship_to_country");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ship_to_id {
            get {
                return this.ship_to_idField;
            }
            set {
                if ((this.ship_to_idField.Equals(value) != true)) {
                    this.ship_to_idField = value;
                    this.RaisePropertyChanged("ship_to_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ship_to_name {
            get {
                return this.ship_to_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.ship_to_nameField, value) != true)) {
                    this.ship_to_nameField = value;
                    this.RaisePropertyChanged("ship_to_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ship_to_state {
            get {
                return this.ship_to_stateField;
            }
            set {
                if ((object.ReferenceEquals(this.ship_to_stateField, value) != true)) {
                    this.ship_to_stateField = value;
                    this.RaisePropertyChanged("ship_to_state");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ship_to_zip {
            get {
                return this.ship_to_zipField;
            }
            set {
                if ((object.ReferenceEquals(this.ship_to_zipField, value) != true)) {
                    this.ship_to_zipField = value;
                    this.RaisePropertyChanged("ship_to_zip");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultOfArrayOfShip_toNGhTJ_P8K", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    [System.SerializableAttribute()]
    public class ResultOfArrayOfShip_toNGhTJ_P8K : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string errorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool haserrorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenreBex.Service.P21PriceServiceReference.Ship_to[] resultobjField;
        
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
        public RenreBex.Service.P21PriceServiceReference.Ship_to[] resultobj {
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
