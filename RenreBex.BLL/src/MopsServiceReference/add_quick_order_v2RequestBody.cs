using System.Runtime.Serialization;

namespace RenreBex.BLL.MopsServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class add_quick_order_v2RequestBody : object {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string shopper_uid;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string shopping_cart_uid;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string item_code01;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string item_code02;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string item_code03;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string item_code04;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string item_code05;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string item_code06;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string item_code07;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string item_code08;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string item_code09;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string item_code10;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string quantity01;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string quantity02;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string quantity03;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string quantity04;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string quantity05;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string quantity06;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string quantity07;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string quantity08;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string quantity09;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string quantity10;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string customer_code;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string device_info;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string location_info;
        
        public add_quick_order_v2RequestBody() {
        }
        
        public add_quick_order_v2RequestBody(string shopper_uid, string shopping_cart_uid, string item_code01, string item_code02, string item_code03, string item_code04, string item_code05, string item_code06, string item_code07, string item_code08, string item_code09, string item_code10, string quantity01, string quantity02, string quantity03, string quantity04, string quantity05, string quantity06, string quantity07, string quantity08, string quantity09, string quantity10, string customer_code, string device_info, string location_info) {
            this.shopper_uid = shopper_uid;
            this.shopping_cart_uid = shopping_cart_uid;
            this.item_code01 = item_code01;
            this.item_code02 = item_code02;
            this.item_code03 = item_code03;
            this.item_code04 = item_code04;
            this.item_code05 = item_code05;
            this.item_code06 = item_code06;
            this.item_code07 = item_code07;
            this.item_code08 = item_code08;
            this.item_code09 = item_code09;
            this.item_code10 = item_code10;
            this.quantity01 = quantity01;
            this.quantity02 = quantity02;
            this.quantity03 = quantity03;
            this.quantity04 = quantity04;
            this.quantity05 = quantity05;
            this.quantity06 = quantity06;
            this.quantity07 = quantity07;
            this.quantity08 = quantity08;
            this.quantity09 = quantity09;
            this.quantity10 = quantity10;
            this.customer_code = customer_code;
            this.device_info = device_info;
            this.location_info = location_info;
        }
    }
}
