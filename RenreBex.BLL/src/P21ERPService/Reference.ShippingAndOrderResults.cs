// The P21 result contracts that no proxy file of this service held: written in the generated form of the
// contracts beside them (Reference.CustomerAndOrder.cs), with the members the callers read.
namespace RenreBex.BLL.P21ERPService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultOfArrayOfShip_toNGhTJ_P8K", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public partial class ResultOfArrayOfShip_toNGhTJ_P8K : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string errorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool haserrorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Ship_to[] resultobjField;
        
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
        public Ship_to[] resultobj {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultOfArrayOfShipping_MethodNGhTJ_P8K", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public partial class ResultOfArrayOfShipping_MethodNGhTJ_P8K : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string errorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool haserrorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Shipping_Method[] resultobjField;
        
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
        public Shipping_Method[] resultobj {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Shipping_Method", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public partial class Shipping_Method : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int shipping_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string shipping_nameField;
        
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
        public int shipping_id {
            get {
                return this.shipping_idField;
            }
            set {
                if ((this.shipping_idField.Equals(value) != true)) {
                    this.shipping_idField = value;
                    this.RaisePropertyChanged("shipping_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string shipping_name {
            get {
                return this.shipping_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.shipping_nameField, value) != true)) {
                    this.shipping_nameField = value;
                    this.RaisePropertyChanged("shipping_name");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultOfArrayOfOrderNGhTJ_P8K", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public partial class ResultOfArrayOfOrderNGhTJ_P8K : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string errorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool haserrorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Order[] resultobjField;
        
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
        public Order[] resultobj {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultOfArrayOfOrderDetailNGhTJ_P8K", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public partial class ResultOfArrayOfOrderDetailNGhTJ_P8K : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string errorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool haserrorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OrderDetail[] resultobjField;
        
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
        public OrderDetail[] resultobj {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderDetail", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public partial class OrderDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultOfArrayOfInvoiceNGhTJ_P8K", Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public partial class ResultOfArrayOfInvoiceNGhTJ_P8K : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string errorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool haserrorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Invoice[] resultobjField;
        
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
        public Invoice[] resultobj {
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
