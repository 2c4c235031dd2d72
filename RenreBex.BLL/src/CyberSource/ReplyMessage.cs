namespace RenreBex.BLL.CyberSource
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-cybersource-com:transaction-data-1.105")]
    public class ReplyMessage : System.ComponentModel.INotifyPropertyChanged {
        
        private string merchantReferenceCodeField;
        
        private string requestIDField;
        
        private string decisionField;

        private string reasonCodeField;

        private string[] missingFieldField;
        
        private string[] invalidFieldField;
        
        private string requestTokenField;
        
        private PurchaseTotals purchaseTotalsField;
        
        private DeniedPartiesMatch[] deniedPartiesMatchField;
        
        private CCAuthReply ccAuthReplyField;
        
        private ServiceFeeCalculateReply serviceFeeCalculateReplyField;
        
        private CCCaptureReply ccCaptureReplyField;
        
        private CCCreditReply ccCreditReplyField;
        
        private CCAuthReversalReply ccAuthReversalReplyField;
        
        private CCAutoAuthReversalReply ccAutoAuthReversalReplyField;
        
        private CCDCCReply ccDCCReplyField;
        
        private CCDCCUpdateReply ccDCCUpdateReplyField;
        
        private ECDebitReply ecDebitReplyField;
        
        private ECCreditReply ecCreditReplyField;
        
        private ECAuthenticateReply ecAuthenticateReplyField;
        
        private PayerAuthEnrollReply payerAuthEnrollReplyField;
        
        private PayerAuthValidateReply payerAuthValidateReplyField;
        
        private TaxReply taxReplyField;
        
        private AFSReply afsReplyField;
        
        private DAVReply davReplyField;
        
        private ExportReply exportReplyField;
        
        private FXRatesReply fxRatesReplyField;
        
        private BankTransferReply bankTransferReplyField;
        
        private BankTransferRefundReply bankTransferRefundReplyField;
        
        private BankTransferRealTimeReply bankTransferRealTimeReplyField;
        
        private DirectDebitMandateReply directDebitMandateReplyField;
        
        private DirectDebitReply directDebitReplyField;
        
        private DirectDebitValidateReply directDebitValidateReplyField;
        
        private DirectDebitRefundReply directDebitRefundReplyField;
        
        private PaySubscriptionCreateReply paySubscriptionCreateReplyField;
        
        private PaySubscriptionUpdateReply paySubscriptionUpdateReplyField;
        
        private PaySubscriptionEventUpdateReply paySubscriptionEventUpdateReplyField;
        
        private PaySubscriptionRetrieveReply paySubscriptionRetrieveReplyField;
        
        private PaySubscriptionDeleteReply paySubscriptionDeleteReplyField;
        
        private PayPalPaymentReply payPalPaymentReplyField;
        
        private PayPalCreditReply payPalCreditReplyField;
        
        private VoidReply voidReplyField;
        
        private PinlessDebitReply pinlessDebitReplyField;
        
        private PinlessDebitValidateReply pinlessDebitValidateReplyField;
        
        private PinlessDebitReversalReply pinlessDebitReversalReplyField;
        
        private PayPalButtonCreateReply payPalButtonCreateReplyField;
        
        private PayPalPreapprovedPaymentReply payPalPreapprovedPaymentReplyField;
        
        private PayPalPreapprovedUpdateReply payPalPreapprovedUpdateReplyField;
        
        private RiskUpdateReply riskUpdateReplyField;

        private FraudUpdateReply fraudUpdateReplyField;

        private CaseManagementActionReply caseManagementActionReplyField;
        
        private DecisionReply decisionReplyField;
        
        private PayPalRefundReply payPalRefundReplyField;
        
        private PayPalAuthReversalReply payPalAuthReversalReplyField;
        
        private PayPalDoCaptureReply payPalDoCaptureReplyField;
        
        private PayPalEcDoPaymentReply payPalEcDoPaymentReplyField;
        
        private PayPalEcGetDetailsReply payPalEcGetDetailsReplyField;
        
        private PayPalEcSetReply payPalEcSetReplyField;
        
        private PayPalAuthorizationReply payPalAuthorizationReplyField;
        
        private PayPalEcOrderSetupReply payPalEcOrderSetupReplyField;
        
        private PayPalUpdateAgreementReply payPalUpdateAgreementReplyField;
        
        private PayPalCreateAgreementReply payPalCreateAgreementReplyField;
        
        private PayPalDoRefTransactionReply payPalDoRefTransactionReplyField;
        
        private ChinaPaymentReply chinaPaymentReplyField;
        
        private ChinaRefundReply chinaRefundReplyField;
        
        private BoletoPaymentReply boletoPaymentReplyField;
        
        private PinDebitPurchaseReply pinDebitPurchaseReplyField;
        
        private PinDebitCreditReply pinDebitCreditReplyField;
        
        private PinDebitReversalReply pinDebitReversalReplyField;
        
        private APInitiateReply apInitiateReplyField;
        
        private APCheckStatusReply apCheckStatusReplyField;
        
        private string receiptNumberField;
        
        private string additionalDataField;
        
        private string solutionProviderTransactionIDField;
        
        private APReply apReplyField;
        
        private ShipTo shipToField;
        
        private BillTo billToField;
        
        private APAuthReply apAuthReplyField;
        
        private APAuthReversalReply apAuthReversalReplyField;
        
        private APCaptureReply apCaptureReplyField;
        
        private APRefundReply apRefundReplyField;
        
        private APCheckOutDetailsReply apCheckoutDetailsReplyField;
        
        private APTransactionDetailsReply apTransactionDetailsReplyField;
        
        private APConfirmPurchaseReply apConfirmPurchaseReplyField;
        
        private Promotion promotionField;
        
        private PayPalGetTxnDetailsReply payPalGetTxnDetailsReplyField;
        
        private PayPalTransactionSearchReply payPalTransactionSearchReplyField;
        
        private EmvReply emvReplyField;
        
        private OriginalTransaction originalTransactionField;
        
        private HostedDataCreateReply hostedDataCreateReplyField;
        
        private HostedDataRetrieveReply hostedDataRetrieveReplyField;
        
        private string salesSlipNumberField;
        
        private string additionalProcessorResponseField;
        
        private JPO jpoField;
        
        private Card cardField;
        
        private PaymentNetworkToken paymentNetworkTokenField;
        
        private VCReply vcReplyField;
        
        private ReplyReserved reservedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string merchantReferenceCode {
            get {
                return this.merchantReferenceCodeField;
            }
            set {
                this.merchantReferenceCodeField = value;
                this.RaisePropertyChanged("merchantReferenceCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string requestID {
            get {
                return this.requestIDField;
            }
            set {
                this.requestIDField = value;
                this.RaisePropertyChanged("requestID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string decision {
            get {
                return this.decisionField;
            }
            set {
                this.decisionField = value;
                this.RaisePropertyChanged("decision");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=3)]
        public string reasonCode {
            get {
                return this.reasonCodeField;
            }
            set {
                this.reasonCodeField = value;
                this.RaisePropertyChanged("reasonCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("missingField", Order=4)]
        public string[] missingField {
            get {
                return this.missingFieldField;
            }
            set {
                this.missingFieldField = value;
                this.RaisePropertyChanged("missingField");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("invalidField", Order=5)]
        public string[] invalidField {
            get {
                return this.invalidFieldField;
            }
            set {
                this.invalidFieldField = value;
                this.RaisePropertyChanged("invalidField");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string requestToken {
            get {
                return this.requestTokenField;
            }
            set {
                this.requestTokenField = value;
                this.RaisePropertyChanged("requestToken");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public PurchaseTotals purchaseTotals {
            get {
                return this.purchaseTotalsField;
            }
            set {
                this.purchaseTotalsField = value;
                this.RaisePropertyChanged("purchaseTotals");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("deniedPartiesMatch", Order=8)]
        public DeniedPartiesMatch[] deniedPartiesMatch {
            get {
                return this.deniedPartiesMatchField;
            }
            set {
                this.deniedPartiesMatchField = value;
                this.RaisePropertyChanged("deniedPartiesMatch");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public CCAuthReply ccAuthReply {
            get {
                return this.ccAuthReplyField;
            }
            set {
                this.ccAuthReplyField = value;
                this.RaisePropertyChanged("ccAuthReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public ServiceFeeCalculateReply serviceFeeCalculateReply {
            get {
                return this.serviceFeeCalculateReplyField;
            }
            set {
                this.serviceFeeCalculateReplyField = value;
                this.RaisePropertyChanged("serviceFeeCalculateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public CCCaptureReply ccCaptureReply {
            get {
                return this.ccCaptureReplyField;
            }
            set {
                this.ccCaptureReplyField = value;
                this.RaisePropertyChanged("ccCaptureReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public CCCreditReply ccCreditReply {
            get {
                return this.ccCreditReplyField;
            }
            set {
                this.ccCreditReplyField = value;
                this.RaisePropertyChanged("ccCreditReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public CCAuthReversalReply ccAuthReversalReply {
            get {
                return this.ccAuthReversalReplyField;
            }
            set {
                this.ccAuthReversalReplyField = value;
                this.RaisePropertyChanged("ccAuthReversalReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public CCAutoAuthReversalReply ccAutoAuthReversalReply {
            get {
                return this.ccAutoAuthReversalReplyField;
            }
            set {
                this.ccAutoAuthReversalReplyField = value;
                this.RaisePropertyChanged("ccAutoAuthReversalReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public CCDCCReply ccDCCReply {
            get {
                return this.ccDCCReplyField;
            }
            set {
                this.ccDCCReplyField = value;
                this.RaisePropertyChanged("ccDCCReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public CCDCCUpdateReply ccDCCUpdateReply {
            get {
                return this.ccDCCUpdateReplyField;
            }
            set {
                this.ccDCCUpdateReplyField = value;
                this.RaisePropertyChanged("ccDCCUpdateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public ECDebitReply ecDebitReply {
            get {
                return this.ecDebitReplyField;
            }
            set {
                this.ecDebitReplyField = value;
                this.RaisePropertyChanged("ecDebitReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public ECCreditReply ecCreditReply {
            get {
                return this.ecCreditReplyField;
            }
            set {
                this.ecCreditReplyField = value;
                this.RaisePropertyChanged("ecCreditReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public ECAuthenticateReply ecAuthenticateReply {
            get {
                return this.ecAuthenticateReplyField;
            }
            set {
                this.ecAuthenticateReplyField = value;
                this.RaisePropertyChanged("ecAuthenticateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public PayerAuthEnrollReply payerAuthEnrollReply {
            get {
                return this.payerAuthEnrollReplyField;
            }
            set {
                this.payerAuthEnrollReplyField = value;
                this.RaisePropertyChanged("payerAuthEnrollReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public PayerAuthValidateReply payerAuthValidateReply {
            get {
                return this.payerAuthValidateReplyField;
            }
            set {
                this.payerAuthValidateReplyField = value;
                this.RaisePropertyChanged("payerAuthValidateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public TaxReply taxReply {
            get {
                return this.taxReplyField;
            }
            set {
                this.taxReplyField = value;
                this.RaisePropertyChanged("taxReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public AFSReply afsReply {
            get {
                return this.afsReplyField;
            }
            set {
                this.afsReplyField = value;
                this.RaisePropertyChanged("afsReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public DAVReply davReply {
            get {
                return this.davReplyField;
            }
            set {
                this.davReplyField = value;
                this.RaisePropertyChanged("davReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public ExportReply exportReply {
            get {
                return this.exportReplyField;
            }
            set {
                this.exportReplyField = value;
                this.RaisePropertyChanged("exportReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public FXRatesReply fxRatesReply {
            get {
                return this.fxRatesReplyField;
            }
            set {
                this.fxRatesReplyField = value;
                this.RaisePropertyChanged("fxRatesReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public BankTransferReply bankTransferReply {
            get {
                return this.bankTransferReplyField;
            }
            set {
                this.bankTransferReplyField = value;
                this.RaisePropertyChanged("bankTransferReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public BankTransferRefundReply bankTransferRefundReply {
            get {
                return this.bankTransferRefundReplyField;
            }
            set {
                this.bankTransferRefundReplyField = value;
                this.RaisePropertyChanged("bankTransferRefundReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public BankTransferRealTimeReply bankTransferRealTimeReply {
            get {
                return this.bankTransferRealTimeReplyField;
            }
            set {
                this.bankTransferRealTimeReplyField = value;
                this.RaisePropertyChanged("bankTransferRealTimeReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public DirectDebitMandateReply directDebitMandateReply {
            get {
                return this.directDebitMandateReplyField;
            }
            set {
                this.directDebitMandateReplyField = value;
                this.RaisePropertyChanged("directDebitMandateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public DirectDebitReply directDebitReply {
            get {
                return this.directDebitReplyField;
            }
            set {
                this.directDebitReplyField = value;
                this.RaisePropertyChanged("directDebitReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public DirectDebitValidateReply directDebitValidateReply {
            get {
                return this.directDebitValidateReplyField;
            }
            set {
                this.directDebitValidateReplyField = value;
                this.RaisePropertyChanged("directDebitValidateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public DirectDebitRefundReply directDebitRefundReply {
            get {
                return this.directDebitRefundReplyField;
            }
            set {
                this.directDebitRefundReplyField = value;
                this.RaisePropertyChanged("directDebitRefundReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public PaySubscriptionCreateReply paySubscriptionCreateReply {
            get {
                return this.paySubscriptionCreateReplyField;
            }
            set {
                this.paySubscriptionCreateReplyField = value;
                this.RaisePropertyChanged("paySubscriptionCreateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public PaySubscriptionUpdateReply paySubscriptionUpdateReply {
            get {
                return this.paySubscriptionUpdateReplyField;
            }
            set {
                this.paySubscriptionUpdateReplyField = value;
                this.RaisePropertyChanged("paySubscriptionUpdateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public PaySubscriptionEventUpdateReply paySubscriptionEventUpdateReply {
            get {
                return this.paySubscriptionEventUpdateReplyField;
            }
            set {
                this.paySubscriptionEventUpdateReplyField = value;
                this.RaisePropertyChanged("paySubscriptionEventUpdateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public PaySubscriptionRetrieveReply paySubscriptionRetrieveReply {
            get {
                return this.paySubscriptionRetrieveReplyField;
            }
            set {
                this.paySubscriptionRetrieveReplyField = value;
                this.RaisePropertyChanged("paySubscriptionRetrieveReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public PaySubscriptionDeleteReply paySubscriptionDeleteReply {
            get {
                return this.paySubscriptionDeleteReplyField;
            }
            set {
                this.paySubscriptionDeleteReplyField = value;
                this.RaisePropertyChanged("paySubscriptionDeleteReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public PayPalPaymentReply payPalPaymentReply {
            get {
                return this.payPalPaymentReplyField;
            }
            set {
                this.payPalPaymentReplyField = value;
                this.RaisePropertyChanged("payPalPaymentReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public PayPalCreditReply payPalCreditReply {
            get {
                return this.payPalCreditReplyField;
            }
            set {
                this.payPalCreditReplyField = value;
                this.RaisePropertyChanged("payPalCreditReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public VoidReply voidReply {
            get {
                return this.voidReplyField;
            }
            set {
                this.voidReplyField = value;
                this.RaisePropertyChanged("voidReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=42)]
        public PinlessDebitReply pinlessDebitReply {
            get {
                return this.pinlessDebitReplyField;
            }
            set {
                this.pinlessDebitReplyField = value;
                this.RaisePropertyChanged("pinlessDebitReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=43)]
        public PinlessDebitValidateReply pinlessDebitValidateReply {
            get {
                return this.pinlessDebitValidateReplyField;
            }
            set {
                this.pinlessDebitValidateReplyField = value;
                this.RaisePropertyChanged("pinlessDebitValidateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=44)]
        public PinlessDebitReversalReply pinlessDebitReversalReply {
            get {
                return this.pinlessDebitReversalReplyField;
            }
            set {
                this.pinlessDebitReversalReplyField = value;
                this.RaisePropertyChanged("pinlessDebitReversalReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=45)]
        public PayPalButtonCreateReply payPalButtonCreateReply {
            get {
                return this.payPalButtonCreateReplyField;
            }
            set {
                this.payPalButtonCreateReplyField = value;
                this.RaisePropertyChanged("payPalButtonCreateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=46)]
        public PayPalPreapprovedPaymentReply payPalPreapprovedPaymentReply {
            get {
                return this.payPalPreapprovedPaymentReplyField;
            }
            set {
                this.payPalPreapprovedPaymentReplyField = value;
                this.RaisePropertyChanged("payPalPreapprovedPaymentReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=47)]
        public PayPalPreapprovedUpdateReply payPalPreapprovedUpdateReply {
            get {
                return this.payPalPreapprovedUpdateReplyField;
            }
            set {
                this.payPalPreapprovedUpdateReplyField = value;
                this.RaisePropertyChanged("payPalPreapprovedUpdateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=48)]
        public RiskUpdateReply riskUpdateReply {
            get {
                return this.riskUpdateReplyField;
            }
            set {
                this.riskUpdateReplyField = value;
                this.RaisePropertyChanged("riskUpdateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=49)]
        public FraudUpdateReply fraudUpdateReply {
            get {
                return this.fraudUpdateReplyField;
            }
            set {
                this.fraudUpdateReplyField = value;
                this.RaisePropertyChanged("fraudUpdateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=50)]
        public CaseManagementActionReply caseManagementActionReply {
            get {
                return this.caseManagementActionReplyField;
            }
            set {
                this.caseManagementActionReplyField = value;
                this.RaisePropertyChanged("caseManagementActionReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=51)]
        public DecisionReply decisionReply {
            get {
                return this.decisionReplyField;
            }
            set {
                this.decisionReplyField = value;
                this.RaisePropertyChanged("decisionReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=52)]
        public PayPalRefundReply payPalRefundReply {
            get {
                return this.payPalRefundReplyField;
            }
            set {
                this.payPalRefundReplyField = value;
                this.RaisePropertyChanged("payPalRefundReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=53)]
        public PayPalAuthReversalReply payPalAuthReversalReply {
            get {
                return this.payPalAuthReversalReplyField;
            }
            set {
                this.payPalAuthReversalReplyField = value;
                this.RaisePropertyChanged("payPalAuthReversalReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=54)]
        public PayPalDoCaptureReply payPalDoCaptureReply {
            get {
                return this.payPalDoCaptureReplyField;
            }
            set {
                this.payPalDoCaptureReplyField = value;
                this.RaisePropertyChanged("payPalDoCaptureReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=55)]
        public PayPalEcDoPaymentReply payPalEcDoPaymentReply {
            get {
                return this.payPalEcDoPaymentReplyField;
            }
            set {
                this.payPalEcDoPaymentReplyField = value;
                this.RaisePropertyChanged("payPalEcDoPaymentReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=56)]
        public PayPalEcGetDetailsReply payPalEcGetDetailsReply {
            get {
                return this.payPalEcGetDetailsReplyField;
            }
            set {
                this.payPalEcGetDetailsReplyField = value;
                this.RaisePropertyChanged("payPalEcGetDetailsReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=57)]
        public PayPalEcSetReply payPalEcSetReply {
            get {
                return this.payPalEcSetReplyField;
            }
            set {
                this.payPalEcSetReplyField = value;
                this.RaisePropertyChanged("payPalEcSetReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=58)]
        public PayPalAuthorizationReply payPalAuthorizationReply {
            get {
                return this.payPalAuthorizationReplyField;
            }
            set {
                this.payPalAuthorizationReplyField = value;
                this.RaisePropertyChanged("payPalAuthorizationReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=59)]
        public PayPalEcOrderSetupReply payPalEcOrderSetupReply {
            get {
                return this.payPalEcOrderSetupReplyField;
            }
            set {
                this.payPalEcOrderSetupReplyField = value;
                this.RaisePropertyChanged("payPalEcOrderSetupReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=60)]
        public PayPalUpdateAgreementReply payPalUpdateAgreementReply {
            get {
                return this.payPalUpdateAgreementReplyField;
            }
            set {
                this.payPalUpdateAgreementReplyField = value;
                this.RaisePropertyChanged("payPalUpdateAgreementReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=61)]
        public PayPalCreateAgreementReply payPalCreateAgreementReply {
            get {
                return this.payPalCreateAgreementReplyField;
            }
            set {
                this.payPalCreateAgreementReplyField = value;
                this.RaisePropertyChanged("payPalCreateAgreementReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=62)]
        public PayPalDoRefTransactionReply payPalDoRefTransactionReply {
            get {
                return this.payPalDoRefTransactionReplyField;
            }
            set {
                this.payPalDoRefTransactionReplyField = value;
                this.RaisePropertyChanged("payPalDoRefTransactionReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=63)]
        public ChinaPaymentReply chinaPaymentReply {
            get {
                return this.chinaPaymentReplyField;
            }
            set {
                this.chinaPaymentReplyField = value;
                this.RaisePropertyChanged("chinaPaymentReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=64)]
        public ChinaRefundReply chinaRefundReply {
            get {
                return this.chinaRefundReplyField;
            }
            set {
                this.chinaRefundReplyField = value;
                this.RaisePropertyChanged("chinaRefundReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=65)]
        public BoletoPaymentReply boletoPaymentReply {
            get {
                return this.boletoPaymentReplyField;
            }
            set {
                this.boletoPaymentReplyField = value;
                this.RaisePropertyChanged("boletoPaymentReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=66)]
        public PinDebitPurchaseReply pinDebitPurchaseReply {
            get {
                return this.pinDebitPurchaseReplyField;
            }
            set {
                this.pinDebitPurchaseReplyField = value;
                this.RaisePropertyChanged("pinDebitPurchaseReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=67)]
        public PinDebitCreditReply pinDebitCreditReply {
            get {
                return this.pinDebitCreditReplyField;
            }
            set {
                this.pinDebitCreditReplyField = value;
                this.RaisePropertyChanged("pinDebitCreditReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=68)]
        public PinDebitReversalReply pinDebitReversalReply {
            get {
                return this.pinDebitReversalReplyField;
            }
            set {
                this.pinDebitReversalReplyField = value;
                this.RaisePropertyChanged("pinDebitReversalReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=69)]
        public APInitiateReply apInitiateReply {
            get {
                return this.apInitiateReplyField;
            }
            set {
                this.apInitiateReplyField = value;
                this.RaisePropertyChanged("apInitiateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=70)]
        public APCheckStatusReply apCheckStatusReply {
            get {
                return this.apCheckStatusReplyField;
            }
            set {
                this.apCheckStatusReplyField = value;
                this.RaisePropertyChanged("apCheckStatusReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=71)]
        public string receiptNumber {
            get {
                return this.receiptNumberField;
            }
            set {
                this.receiptNumberField = value;
                this.RaisePropertyChanged("receiptNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=72)]
        public string additionalData {
            get {
                return this.additionalDataField;
            }
            set {
                this.additionalDataField = value;
                this.RaisePropertyChanged("additionalData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=73)]
        public string solutionProviderTransactionID {
            get {
                return this.solutionProviderTransactionIDField;
            }
            set {
                this.solutionProviderTransactionIDField = value;
                this.RaisePropertyChanged("solutionProviderTransactionID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=74)]
        public APReply apReply {
            get {
                return this.apReplyField;
            }
            set {
                this.apReplyField = value;
                this.RaisePropertyChanged("apReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=75)]
        public ShipTo shipTo {
            get {
                return this.shipToField;
            }
            set {
                this.shipToField = value;
                this.RaisePropertyChanged("shipTo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=76)]
        public BillTo billTo {
            get {
                return this.billToField;
            }
            set {
                this.billToField = value;
                this.RaisePropertyChanged("billTo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=77)]
        public APAuthReply apAuthReply {
            get {
                return this.apAuthReplyField;
            }
            set {
                this.apAuthReplyField = value;
                this.RaisePropertyChanged("apAuthReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=78)]
        public APAuthReversalReply apAuthReversalReply {
            get {
                return this.apAuthReversalReplyField;
            }
            set {
                this.apAuthReversalReplyField = value;
                this.RaisePropertyChanged("apAuthReversalReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=79)]
        public APCaptureReply apCaptureReply {
            get {
                return this.apCaptureReplyField;
            }
            set {
                this.apCaptureReplyField = value;
                this.RaisePropertyChanged("apCaptureReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=80)]
        public APRefundReply apRefundReply {
            get {
                return this.apRefundReplyField;
            }
            set {
                this.apRefundReplyField = value;
                this.RaisePropertyChanged("apRefundReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=81)]
        public APCheckOutDetailsReply apCheckoutDetailsReply {
            get {
                return this.apCheckoutDetailsReplyField;
            }
            set {
                this.apCheckoutDetailsReplyField = value;
                this.RaisePropertyChanged("apCheckoutDetailsReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=82)]
        public APTransactionDetailsReply apTransactionDetailsReply {
            get {
                return this.apTransactionDetailsReplyField;
            }
            set {
                this.apTransactionDetailsReplyField = value;
                this.RaisePropertyChanged("apTransactionDetailsReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=83)]
        public APConfirmPurchaseReply apConfirmPurchaseReply {
            get {
                return this.apConfirmPurchaseReplyField;
            }
            set {
                this.apConfirmPurchaseReplyField = value;
                this.RaisePropertyChanged("apConfirmPurchaseReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=84)]
        public Promotion promotion {
            get {
                return this.promotionField;
            }
            set {
                this.promotionField = value;
                this.RaisePropertyChanged("promotion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=85)]
        public PayPalGetTxnDetailsReply payPalGetTxnDetailsReply {
            get {
                return this.payPalGetTxnDetailsReplyField;
            }
            set {
                this.payPalGetTxnDetailsReplyField = value;
                this.RaisePropertyChanged("payPalGetTxnDetailsReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=86)]
        public PayPalTransactionSearchReply payPalTransactionSearchReply {
            get {
                return this.payPalTransactionSearchReplyField;
            }
            set {
                this.payPalTransactionSearchReplyField = value;
                this.RaisePropertyChanged("payPalTransactionSearchReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=87)]
        public EmvReply emvReply {
            get {
                return this.emvReplyField;
            }
            set {
                this.emvReplyField = value;
                this.RaisePropertyChanged("emvReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=88)]
        public OriginalTransaction originalTransaction {
            get {
                return this.originalTransactionField;
            }
            set {
                this.originalTransactionField = value;
                this.RaisePropertyChanged("originalTransaction");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=89)]
        public HostedDataCreateReply hostedDataCreateReply {
            get {
                return this.hostedDataCreateReplyField;
            }
            set {
                this.hostedDataCreateReplyField = value;
                this.RaisePropertyChanged("hostedDataCreateReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=90)]
        public HostedDataRetrieveReply hostedDataRetrieveReply {
            get {
                return this.hostedDataRetrieveReplyField;
            }
            set {
                this.hostedDataRetrieveReplyField = value;
                this.RaisePropertyChanged("hostedDataRetrieveReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=91)]
        public string salesSlipNumber {
            get {
                return this.salesSlipNumberField;
            }
            set {
                this.salesSlipNumberField = value;
                this.RaisePropertyChanged("salesSlipNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=92)]
        public string additionalProcessorResponse {
            get {
                return this.additionalProcessorResponseField;
            }
            set {
                this.additionalProcessorResponseField = value;
                this.RaisePropertyChanged("additionalProcessorResponse");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=93)]
        public JPO jpo {
            get {
                return this.jpoField;
            }
            set {
                this.jpoField = value;
                this.RaisePropertyChanged("jpo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=94)]
        public Card card {
            get {
                return this.cardField;
            }
            set {
                this.cardField = value;
                this.RaisePropertyChanged("card");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=95)]
        public PaymentNetworkToken paymentNetworkToken {
            get {
                return this.paymentNetworkTokenField;
            }
            set {
                this.paymentNetworkTokenField = value;
                this.RaisePropertyChanged("paymentNetworkToken");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=96)]
        public VCReply vcReply {
            get {
                return this.vcReplyField;
            }
            set {
                this.vcReplyField = value;
                this.RaisePropertyChanged("vcReply");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=97)]
        public ReplyReserved reserved {
            get {
                return this.reservedField;
            }
            set {
                this.reservedField = value;
                this.RaisePropertyChanged("reserved");
            }
        }
        
        #region INotifyPropertyChanged Members
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
#endregion
    }
}
