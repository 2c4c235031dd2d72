using System.Runtime.Serialization;

namespace RenreBex.BLL.MopsServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class add_wish_list_itemsRequestBody : object {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string shopper_uid;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string customer_code;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string shopping_list_uid;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string new_shopping_list_name;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string item_codes;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string quantities;
        
        public add_wish_list_itemsRequestBody() {
        }
        
        public add_wish_list_itemsRequestBody(string shopper_uid, string customer_code, string shopping_list_uid, string new_shopping_list_name, string item_codes, string quantities) {
            this.shopper_uid = shopper_uid;
            this.customer_code = customer_code;
            this.shopping_list_uid = shopping_list_uid;
            this.new_shopping_list_name = new_shopping_list_name;
            this.item_codes = item_codes;
            this.quantities = quantities;
        }
    }
}
