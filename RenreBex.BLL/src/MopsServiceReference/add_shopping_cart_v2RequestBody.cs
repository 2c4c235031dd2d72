using System.Runtime.Serialization;

namespace RenreBex.BLL.MopsServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class add_shopping_cart_v2RequestBody : object {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string shopper_uid;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string shopping_cart_uid;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string item_codes;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string quantities;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string item_prices;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string total_price;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string customer_code;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string device_info;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string location_info;
        
        public add_shopping_cart_v2RequestBody() {
        }
        
        public add_shopping_cart_v2RequestBody(string shopper_uid, string shopping_cart_uid, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info) {
            this.shopper_uid = shopper_uid;
            this.shopping_cart_uid = shopping_cart_uid;
            this.item_codes = item_codes;
            this.quantities = quantities;
            this.item_prices = item_prices;
            this.total_price = total_price;
            this.customer_code = customer_code;
            this.device_info = device_info;
            this.location_info = location_info;
        }
    }
}
