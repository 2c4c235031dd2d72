namespace RenreBex.BLL.DealerPriceServiceMops {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public partial class Product : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int Min_qtyField;
        
        [System.Runtime.Serialization.OptionalField()]
        private RenreBex.BLL.DealerPriceServiceMops.UOM[] UOMField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int alter_inv_mast_uidField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string alter_item_idField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int inv_mast_uidField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string item_idField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal list_priceField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal map_priceField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal priceField;
        
        [System.Runtime.Serialization.OptionalField()]
        private RenreBex.BLL.DealerPriceServiceMops.Qty[] qtyField;
        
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
        public RenreBex.BLL.DealerPriceServiceMops.UOM[] UOM {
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
        public RenreBex.BLL.DealerPriceServiceMops.Qty[] qty {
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
}

namespace RenreBex.BLL.DealerPriceServiceMops {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/P21Connector.Model")]
    public partial class UOM : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int inv_mast_uidField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string item_idField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal priceField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string purchasing_unitField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string selling_unitField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int unit_sizeField;
        
        [System.Runtime.Serialization.OptionalField()]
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
}
