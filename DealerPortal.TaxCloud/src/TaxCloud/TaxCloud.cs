namespace DealerPortal.TaxCloud.TaxCloud {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://taxcloud.net")]
    public enum MessageType {
        
        Error,
        
        Warning,
        
        Informational,
        
        OK,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://taxcloud.net", ConfigurationName="TaxCloud.TaxCloudSoap")]
    public interface TaxCloudSoap
    {

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/VerifyAddress", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VerifiedAddress VerifyAddress(string uspsUserID, string address1, string address2, string city, string state, string zip5, string zip4, string apiLoginID, string apiKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/VerifyAddress", ReplyAction="*")]
        System.Threading.Tasks.Task<VerifiedAddress> VerifyAddressAsync(string uspsUserID, string address1, string address2, string city, string state, string zip5, string zip4, string apiLoginID, string apiKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/LookupForDate", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LookupRsp LookupForDate(string apiLoginID, string apiKey, string customerID, string cartID, CartItem[] cartItems, Address origin, Address destination, System.DateTime useDate, ExemptionCertificate exemptCert, bool deliveredBySeller);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/LookupForDate", ReplyAction="*")]
        System.Threading.Tasks.Task<LookupRsp> LookupForDateAsync(string apiLoginID, string apiKey, string customerID, string cartID, CartItem[] cartItems, Address origin, Address destination, System.DateTime useDate, ExemptionCertificate exemptCert, bool deliveredBySeller);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/Lookup", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LookupRsp Lookup(string apiLoginID, string apiKey, string customerID, string cartID, CartItem[] cartItems, Address origin, Address destination, ExemptionCertificate exemptCert, bool deliveredBySeller);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/Lookup", ReplyAction="*")]
        System.Threading.Tasks.Task<LookupRsp> LookupAsync(string apiLoginID, string apiKey, string customerID, string cartID, CartItem[] cartItems, Address origin, Address destination, ExemptionCertificate exemptCert, bool deliveredBySeller);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/Authorized", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AuthorizedRsp Authorized(string apiLoginID, string apiKey, string customerID, string cartID, string orderID, System.DateTime dateAuthorized);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/Authorized", ReplyAction="*")]
        System.Threading.Tasks.Task<AuthorizedRsp> AuthorizedAsync(string apiLoginID, string apiKey, string customerID, string cartID, string orderID, System.DateTime dateAuthorized);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/AuthorizedWithCapture", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AuthorizedWithCaptureResponse AuthorizedWithCapture(AuthorizedWithCaptureRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/AuthorizedWithCapture", ReplyAction="*")]
        System.Threading.Tasks.Task<AuthorizedWithCaptureResponse> AuthorizedWithCaptureAsync(AuthorizedWithCaptureRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/Captured", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CapturedRsp Captured(string apiLoginID, string apiKey, string orderID);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/Captured", ReplyAction="*")]
        System.Threading.Tasks.Task<CapturedRsp> CapturedAsync(string apiLoginID, string apiKey, string orderID);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/Returned", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReturnedRsp Returned(string apiLoginID, string apiKey, string orderID, CartItem[] cartItems, System.DateTime returnedDate);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/Returned", ReplyAction="*")]
        System.Threading.Tasks.Task<ReturnedRsp> ReturnedAsync(string apiLoginID, string apiKey, string orderID, CartItem[] cartItems, System.DateTime returnedDate);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/ReturnedPro", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReturnedRsp ReturnedPro(string apiLoginID, string apiKey, string orderID, CartItem[] cartItems, System.DateTime returnedDate);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/ReturnedPro", ReplyAction="*")]
        System.Threading.Tasks.Task<ReturnedRsp> ReturnedProAsync(string apiLoginID, string apiKey, string orderID, CartItem[] cartItems, System.DateTime returnedDate);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/AddTransactions", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AddTransactionsRsp AddTransactions(string apiLoginID, string apiKey, Transaction[] transactions);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/AddTransactions", ReplyAction="*")]
        System.Threading.Tasks.Task<AddTransactionsRsp> AddTransactionsAsync(string apiLoginID, string apiKey, Transaction[] transactions);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/CreatePlatformAccount", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreatePlatformAccountResp CreatePlatformAccount(string apiLoginID, string apiKey, string CompanyName, string Email, string FirstName, string LastName);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/CreatePlatformAccount", ReplyAction="*")]
        System.Threading.Tasks.Task<CreatePlatformAccountResp> CreatePlatformAccountAsync(string apiLoginID, string apiKey, string CompanyName, string Email, string FirstName, string LastName);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/GetLocations", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetLocationsResp GetLocations(string apiLoginID, string apiKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/GetLocations", ReplyAction="*")]
        System.Threading.Tasks.Task<GetLocationsResp> GetLocationsAsync(string apiLoginID, string apiKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/GetTICGroups", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetTICGroupsRsp GetTICGroups(string apiLoginID, string apiKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/GetTICGroups", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTICGroupsRsp> GetTICGroupsAsync(string apiLoginID, string apiKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/GetTICs", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetTICsRsp GetTICs(string apiLoginID, string apiKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/GetTICs", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTICsRsp> GetTICsAsync(string apiLoginID, string apiKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/GetTICsByGroup", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetTICsRsp GetTICsByGroup(string apiLoginID, string apiKey, int ticGroup);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/GetTICsByGroup", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTICsRsp> GetTICsByGroupAsync(string apiLoginID, string apiKey, int ticGroup);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/AddExemptCertificate", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AddCertificateRsp AddExemptCertificate(string apiLoginID, string apiKey, string customerID, ExemptionCertificate exemptCert);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/AddExemptCertificate", ReplyAction="*")]
        System.Threading.Tasks.Task<AddCertificateRsp> AddExemptCertificateAsync(string apiLoginID, string apiKey, string customerID, ExemptionCertificate exemptCert);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/DeleteExemptCertificate", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteCertificateRsp DeleteExemptCertificate(string apiLoginID, string apiKey, string certificateID);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/DeleteExemptCertificate", ReplyAction="*")]
        System.Threading.Tasks.Task<DeleteCertificateRsp> DeleteExemptCertificateAsync(string apiLoginID, string apiKey, string certificateID);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/GetExemptCertificates", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCertificatesRsp GetExemptCertificates(string apiLoginID, string apiKey, string customerID);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/GetExemptCertificates", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCertificatesRsp> GetExemptCertificatesAsync(string apiLoginID, string apiKey, string customerID);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/Ping", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBase))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PingRsp Ping(string apiLoginID, string apiKey);

        [System.ServiceModel.OperationContractAttribute(Action="http://taxcloud.net/Ping", ReplyAction="*")]
        System.Threading.Tasks.Task<PingRsp> PingAsync(string apiLoginID, string apiKey);
    }
}
