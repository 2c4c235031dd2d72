using System.Runtime.Serialization;

namespace RenreBex.BLL.MopsServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class get_item_priceRequestBody : object {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string inv_mast_uid;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string item_code;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string unit_size;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string qty_ordered;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string customer_code;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string device_info;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string location_info;
        
        public get_item_priceRequestBody() {
        }
        
        public get_item_priceRequestBody(string inv_mast_uid, string item_code, string unit_size, string qty_ordered, string customer_code, string device_info, string location_info) {
            this.inv_mast_uid = inv_mast_uid;
            this.item_code = item_code;
            this.unit_size = unit_size;
            this.qty_ordered = qty_ordered;
            this.customer_code = customer_code;
            this.device_info = device_info;
            this.location_info = location_info;
        }
    }
}
