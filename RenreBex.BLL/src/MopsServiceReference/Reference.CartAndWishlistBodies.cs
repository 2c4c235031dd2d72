namespace RenreBex.BLL.MopsServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class empty_cart_v2RequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string shopper_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string shopping_cart_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string customer_code;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string device_info;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string location_info;
        
        public empty_cart_v2RequestBody() {
        }
        
        public empty_cart_v2RequestBody(string shopper_uid, string shopping_cart_uid, string customer_code, string device_info, string location_info) {
            this.shopper_uid = shopper_uid;
            this.shopping_cart_uid = shopping_cart_uid;
            this.customer_code = customer_code;
            this.device_info = device_info;
            this.location_info = location_info;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class update_wish_list_items_v2RequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string shopper_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string shopping_list_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string list_detail_ids;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string item_codes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string quantities;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string customer_code;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string device_info;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string location_info;
        
        public update_wish_list_items_v2RequestBody() {
        }
        
        public update_wish_list_items_v2RequestBody(string shopper_uid, string shopping_list_uid, string list_detail_ids, string item_codes, string quantities, string customer_code, string device_info, string location_info) {
            this.shopper_uid = shopper_uid;
            this.shopping_list_uid = shopping_list_uid;
            this.list_detail_ids = list_detail_ids;
            this.item_codes = item_codes;
            this.quantities = quantities;
            this.customer_code = customer_code;
            this.device_info = device_info;
            this.location_info = location_info;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class empty_wishlist_v2RequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string shopper_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string shopping_list_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string customer_code;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string device_info;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string location_info;
        
        public empty_wishlist_v2RequestBody() {
        }
        
        public empty_wishlist_v2RequestBody(string shopper_uid, string shopping_list_uid, string customer_code, string device_info, string location_info) {
            this.shopper_uid = shopper_uid;
            this.shopping_list_uid = shopping_list_uid;
            this.customer_code = customer_code;
            this.device_info = device_info;
            this.location_info = location_info;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class add_shopping_cart_single_item_v2RequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string shopper_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string shopping_cart_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string item_code;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string item_desc;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string availability;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string item_price;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string item_uom;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string item_quantity;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string unit_size;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string package_size;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string extended_price;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string customer_code;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string device_info;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string location_info;
        
        public add_shopping_cart_single_item_v2RequestBody() {
        }
        
        public add_shopping_cart_single_item_v2RequestBody(string shopper_uid, string shopping_cart_uid, string item_code, string item_desc, string availability, string item_price, string item_uom, string item_quantity, string unit_size, string package_size, string extended_price, string customer_code, string device_info, string location_info) {
            this.shopper_uid = shopper_uid;
            this.shopping_cart_uid = shopping_cart_uid;
            this.item_code = item_code;
            this.item_desc = item_desc;
            this.availability = availability;
            this.item_price = item_price;
            this.item_uom = item_uom;
            this.item_quantity = item_quantity;
            this.unit_size = unit_size;
            this.package_size = package_size;
            this.extended_price = extended_price;
            this.customer_code = customer_code;
            this.device_info = device_info;
            this.location_info = location_info;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class remove_shopcart_item_v2RequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string shopper_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string shopping_cart_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string shopping_detail_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string total_price;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string customer_code;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string device_info;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string location_info;
        
        public remove_shopcart_item_v2RequestBody() {
        }
        
        public remove_shopcart_item_v2RequestBody(string shopper_uid, string shopping_cart_uid, string shopping_detail_uid, string total_price, string customer_code, string device_info, string location_info) {
            this.shopper_uid = shopper_uid;
            this.shopping_cart_uid = shopping_cart_uid;
            this.shopping_detail_uid = shopping_detail_uid;
            this.total_price = total_price;
            this.customer_code = customer_code;
            this.device_info = device_info;
            this.location_info = location_info;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class remove_wishlist_item_v2RequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string shopper_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string shopping_list_id;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string shopping_list_detail_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string customer_code;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string device_info;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string location_info;
        
        public remove_wishlist_item_v2RequestBody() {
        }
        
        public remove_wishlist_item_v2RequestBody(string shopper_uid, string shopping_list_id, string shopping_list_detail_uid, string customer_code, string device_info, string location_info) {
            this.shopper_uid = shopper_uid;
            this.shopping_list_id = shopping_list_id;
            this.shopping_list_detail_uid = shopping_list_detail_uid;
            this.customer_code = customer_code;
            this.device_info = device_info;
            this.location_info = location_info;
        }
    }
}
