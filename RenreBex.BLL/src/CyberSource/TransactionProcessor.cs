// The service side of the CyberSource SOAP proxy (ITransactionProcessor and its client), in the form svcutil
// generates for the XmlSerializer contracts in ReplyMessage.cs and RequestMessage.cs.
namespace RenreBex.BLL.CyberSource
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:schemas-cybersource-com:transaction-data:TransactionProcessor", ConfigurationName="CyberSource.ITransactionProcessor")]
    public interface ITransactionProcessor {
        
        [System.ServiceModel.OperationContractAttribute(Action="runTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        runTransactionResponse runTransaction(runTransactionRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class runTransactionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.105", Order=0)]
        public RequestMessage requestMessage;
        
        public runTransactionRequest() {
        }
        
        public runTransactionRequest(RequestMessage requestMessage) {
            this.requestMessage = requestMessage;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class runTransactionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.105", Order=0)]
        public ReplyMessage replyMessage;
        
        public runTransactionResponse() {
        }
        
        public runTransactionResponse(ReplyMessage replyMessage) {
            this.replyMessage = replyMessage;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class TransactionProcessorClient : System.ServiceModel.ClientBase<ITransactionProcessor>, ITransactionProcessor {
        
        public TransactionProcessorClient() {
        }
        
        public TransactionProcessorClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public TransactionProcessorClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TransactionProcessorClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TransactionProcessorClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        runTransactionResponse ITransactionProcessor.runTransaction(runTransactionRequest request) {
            return base.Channel.runTransaction(request);
        }
        
        public ReplyMessage runTransaction(RequestMessage requestMessage) {
            runTransactionRequest inValue = new runTransactionRequest();
            inValue.requestMessage = requestMessage;
            runTransactionResponse retVal = ((ITransactionProcessor)(this)).runTransaction(inValue);
            return retVal.replyMessage;
        }
    }
}
