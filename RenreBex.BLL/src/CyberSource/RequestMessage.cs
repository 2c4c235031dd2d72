// The request side of the CyberSource SOAP proxy (RequestMessage and the parts of it that PaymentHelper fills),
// in the generated form of ReplyMessage beside it, with the members the caller sets, in the schema's order.
namespace RenreBex.BLL.CyberSource
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.105")]
    public partial class RequestMessage {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string merchantID { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string merchantReferenceCode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string clientLibrary { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string clientLibraryVersion { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string clientEnvironment { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public BillTo billTo { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public PurchaseTotals purchaseTotals { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public Card card { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public CCAuthService ccAuthService { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public CCCaptureService ccCaptureService { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.105")]
    public partial class BillTo {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string firstName { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string lastName { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string street1 { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string city { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string state { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string postalCode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string country { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string email { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string ipAddress { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.105")]
    public partial class Card {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string accountNumber { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string expirationMonth { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string expirationYear { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string cvNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.105")]
    public partial class PurchaseTotals {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string currency { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string grandTotalAmount { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.105")]
    public partial class CCAuthService {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string run { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.105")]
    public partial class CCCaptureService {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string run { get; set; }
    }
}
