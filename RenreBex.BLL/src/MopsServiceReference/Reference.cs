namespace RenreBex.BLL.MopsServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class update_personal_info_v2RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string shopper_id;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string first_name;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string last_name;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string customer_code;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string device_info;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string location_info;
        
        public update_personal_info_v2RequestBody() {
        }
        
        public update_personal_info_v2RequestBody(string shopper_id, string first_name, string last_name, string customer_code, string device_info, string location_info) {
            this.shopper_id = shopper_id;
            this.first_name = first_name;
            this.last_name = last_name;
            this.customer_code = customer_code;
            this.device_info = device_info;
            this.location_info = location_info;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class update_logon_info_v2RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string shopper_id;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string user_pass;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string password_hint;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string customer_code;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string device_info;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string location_info;
        
        public update_logon_info_v2RequestBody() {
        }
        
        public update_logon_info_v2RequestBody(string shopper_id, string user_pass, string password_hint, string customer_code, string device_info, string location_info) {
            this.shopper_id = shopper_id;
            this.user_pass = user_pass;
            this.password_hint = password_hint;
            this.customer_code = customer_code;
            this.device_info = device_info;
            this.location_info = location_info;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class update_shopping_cart_v2RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string shopper_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string shopping_cart_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string shopping_cart_detail_uids;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string item_codes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string quantities;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string item_prices;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string total_price;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string customer_code;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string device_info;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string location_info;
        
        public update_shopping_cart_v2RequestBody() {
        }
        
        public update_shopping_cart_v2RequestBody(string shopper_uid, string shopping_cart_uid, string shopping_cart_detail_uids, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info) {
            this.shopper_uid = shopper_uid;
            this.shopping_cart_uid = shopping_cart_uid;
            this.shopping_cart_detail_uids = shopping_cart_detail_uids;
            this.item_codes = item_codes;
            this.quantities = quantities;
            this.item_prices = item_prices;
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
    public class update_shopping_cart_v3RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string shopper_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string shopping_cart_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string shopping_cart_detail_uids;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string item_codes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string quantities;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string item_prices;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string total_price;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string item_inv_mast_uids;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string item_uoms;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string item_unit_sizes;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string customer_code;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string device_info;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string location_info;
        
        public update_shopping_cart_v3RequestBody() {
        }
        
        public update_shopping_cart_v3RequestBody(string shopper_uid, string shopping_cart_uid, string shopping_cart_detail_uids, string item_codes, string quantities, string item_prices, string total_price, string item_inv_mast_uids, string item_uoms, string item_unit_sizes, string customer_code, string device_info, string location_info) {
            this.shopper_uid = shopper_uid;
            this.shopping_cart_uid = shopping_cart_uid;
            this.shopping_cart_detail_uids = shopping_cart_detail_uids;
            this.item_codes = item_codes;
            this.quantities = quantities;
            this.item_prices = item_prices;
            this.total_price = total_price;
            this.item_inv_mast_uids = item_inv_mast_uids;
            this.item_uoms = item_uoms;
            this.item_unit_sizes = item_unit_sizes;
            this.customer_code = customer_code;
            this.device_info = device_info;
            this.location_info = location_info;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class add_wishlist_name_v2RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string shopper_uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string customer_code;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string new_shopping_list_name;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string device_info;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string location_info;
        
        public add_wishlist_name_v2RequestBody() {
        }
        
        public add_wishlist_name_v2RequestBody(string shopper_uid, string customer_code, string new_shopping_list_name, string device_info, string location_info) {
            this.shopper_uid = shopper_uid;
            this.customer_code = customer_code;
            this.new_shopping_list_name = new_shopping_list_name;
            this.device_info = device_info;
            this.location_info = location_info;
        }
    }
}
