/*
 * Builds and sends bank-account (check) payment requests and reads the replies back. A set of
 * private settings feeds every request. Each ProcessTransaction call validates those settings,
 * resets the shared request and response state, and then runs one gateway-specific builder chosen
 * by the gateway id. The builder assembles a form, XML, SOAP or JSON request, sends it and parses
 * the reply. FieldValue turns numeric field indexes into setting values, so a builder can pair
 * FieldName(i) with FieldValue(i). The reply text travels in the BillingCountry slot of
 * responseValues. h writes parsed values into the other slots by index, and UpdateApproval derives
 * IsEnabled from the BillingState slot. The G(RequestReader) override reads and writes extra named
 * settings, and two of those settings run a whole transaction themselves.
 */
using System;
using System.Security;
namespace PaymentGateway
{
    /// <summary>
    /// Gateway class over GatewayBase. Its settings live in private fields, and every builder reads
    /// them through the getters or through FieldValue. The builders share the inherited request,
    /// connection and parsing members, and they share the responseValues object.
    /// </summary>
    internal sealed class PaymentGateway3 : GatewayBase
    {
        /// <summary>
        /// Set only when the owner passed to the constructor is a GatewayHost. While it stays null,
        /// FireError drops every error.
        /// </summary>
        private GatewayHost host;
        /// <summary>
        /// Holds a payment type index from 0 to 7, enforced by SetPaymentType. FieldValue(31) looks
        /// this index up in base.K. For credits, ProcessTransaction swaps in 1 or 3 and restores
        /// the saved value afterwards. ProcessNetbanx may also set it to 1 for a credit.
        /// </summary>
        private int paymentType;
        /// <summary>
        /// Can only become true when the check in SetTestMode passes. FieldValue(33) and
        /// ProcessBlueSnapRequest choose entries of base.a by this flag. Both builders named
        /// ProcessAuthorizeNet* leave out the solution id while it is true.
        /// </summary>
        private bool testMode;
        /// <summary>
        /// SetAccountInfo replaces this object. FieldValue re-creates it when it is null.
        /// ParseBlueSnapRetrieval resets it and refills it from a retrieval reply.
        /// </summary>
        private BankAccount bankAccount = new BankAccount();
        /// <summary>
        /// SetCustomerInfo replaces this object, and FieldValue re-creates it when it is null.
        /// ParseBlueSnapRetrieval resets it and fills it from the payerInfo part of a retrieval
        /// reply.
        /// </summary>
        private CustomerAggregate customer = new CustomerAggregate();
        /// <summary>
        /// Response store. The send helpers put the base.R() text in the BillingCountry slot, and h
        /// writes the other slots by numeric index. UpdateApproval sets IsEnabled from the
        /// BillingState slot. ProcessTransaction resets it before each builder runs.
        /// </summary>
        private AddressDetails responseValues = new AddressDetails();
        /// <summary>
        /// The text settings from here on are TextBuilder instances. Their getters return
        /// builder.G(), and their setters return the result of builder.H(value).
        /// </summary>
        private TextBuilder merchantLogin = new TextBuilder();
        private TextBuilder companyName = new TextBuilder();
        private TextBuilder referenceNumber = new TextBuilder();
        /// <summary>
        /// Only 0, 1 or 2 can be stored through SetTransactionType, and ProcessSaleTransaction,
        /// ProcessCreditTransaction and ProcessVoidTransaction use those three values. The
        /// BlueSnapRetrieveTransaction setting writes -1 directly. af never resets this field.
        /// </summary>
        private int transactionType;
        private TextBuilder merchantTransactionId = new TextBuilder();
        private TextBuilder customerReference = new TextBuilder();
        private TextBuilder memo = new TextBuilder();
        private TextBuilder comment = new TextBuilder();
        private TextBuilder orderNumber = new TextBuilder();
        private TextBuilder amount = new TextBuilder();
        private TextBuilder softDescriptor = new TextBuilder();
        private TextBuilder transactionId = new TextBuilder();
        private TextBuilder authCode = new TextBuilder();
        /// <summary>
        /// When true, ValidateRequest passes bankAccount.GetAccountHolder() to GV before any
        /// request state is reset.
        /// </summary>
        private bool checkRoutingNumber;
        /// <summary>
        /// ProcessGovConnect sends this as ConvenienceFee on sales and as
        /// ConvenienceFeeRefundAmount on credits.
        /// </summary>
        private TextBuilder convenienceFee = new TextBuilder();
        /// <summary>
        /// ProcessLitle requires this value, with a positive B, and places it in the merchantId
        /// attribute. The recurring path of ProcessRepay also requires it, with a nonzero r(), and
        /// sends it as Vendor.
        /// </summary>
        private TextBuilder merchantCode = new TextBuilder();
        /// <summary>
        /// Passed to Vn at the start of every ProcessTransaction. ProcessHeartland, ProcessOrbital
        /// and ProcessPayFlowPro later call Vn again with their own fixed headers, followed by this
        /// text after a CRLF when its B is positive.
        /// </summary>
        private TextBuilder otherHeaders = new TextBuilder();
        /// <summary>
        /// Holds a value from 0 to 2. ProcessAuthorizeNetXml sends no customer type for 0,
        /// "individual" for 1 and "business" for 2.
        /// </summary>
        private int customerType;
        /// <summary>
        /// af stores "" here with H instead of j. Both builders named ProcessAuthorizeNet* send
        /// this value only outside test mode, only when its B is positive and only for the host
        /// strings they test on the URL.
        /// </summary>
        private TextBuilder solutionId = new TextBuilder();
        /// <summary>
        /// Sent with format code 0 as enterpriseUdfs inside the transactionFraudInfo object of the
        /// JSON request. ParseBlueSnapRetrieval clears it.
        /// </summary>
        private TextBuilder enterpriseUdfs = new TextBuilder();
        /// <summary>
        /// True only while the BlueSnapRetrieveTransaction setting runs a transaction, and a
        /// finally block clears it. While it is set, ValidateRequest skips every check and
        /// ProcessBlueSnapRequest builds a retrieval URL instead of a request body.
        /// </summary>
        private bool blueSnapRetrieve;
        /// <summary>
        /// Written into the JSON sale request with format code 0. After a retrieval it is replaced
        /// by the transactionMetaData node of the reply, or cleared when the reply has no such
        /// node.
        /// </summary>
        private TextBuilder transactionMetaData = new TextBuilder();
        /// <summary>
        /// When true, ProcessCyberSource appends each form value with request.Pu instead of
        /// request.P.
        /// </summary>
        private bool cyberSourceXmlEscape;
        /// <summary>
        /// Sent as storeId inside the auth block of ProcessHeartland.
        /// </summary>
        private TextBuilder storeId = new TextBuilder();
        /// <summary>
        /// When true, ProcessGoEMerchant sends FieldValue(1) under the key gateway_id instead of
        /// FieldName(1).
        /// </summary>
        private bool goEMerchantUseGatewayId;
        /// <summary>
        /// This field and profileId are used only by ProcessInterfaceDriver. For a sale where
        /// B(profileId) is positive, that builder sends a fixed code as field 25 and adds these two
        /// values as last4digits and userprofileid.
        /// </summary>
        private TextBuilder last4Digits = new TextBuilder();
        private TextBuilder profileId = new TextBuilder();
        /// <summary>
        /// ProcessNetbanx requires this value and sends it as accountNum inside merchantAccount.
        /// </summary>
        private TextBuilder accountNumber = new TextBuilder();
        /// <summary>
        /// af sets this to "1". ProcessNetBilling appends it to the user agent after "/Version:"
        /// when the agent text has no version marker.
        /// </summary>
        private TextBuilder billingVersion = new TextBuilder();
        /// <summary>
        /// ProcessOrbital writes this value, and the username below it, into both NewOrder variants
        /// with format flag false.
        /// </summary>
        private TextBuilder connectionPassword = new TextBuilder();
        private TextBuilder connectionUsername = new TextBuilder();
        /// <summary>
        /// af writes "EMPTY" here directly. ProcessOrbital sends the value as
        /// CustomerProfileFromOrderInd.
        /// </summary>
        private TextBuilder customerProfileFromOrderInd = new TextBuilder();
        /// <summary>
        /// Every SetCustomerProfileFromOrderInd call overwrites this value, so a custom value has
        /// to be set after that call.
        /// </summary>
        private TextBuilder customerProfileOrderOverrideInd = new TextBuilder();
        /// <summary>
        /// When this field and payDirectMerchantAmount both have an r() of 0, ProcessPayDirect
        /// copies the amount into the merchant amount and "0.00" into this fee. The copied values
        /// stay after the call.
        /// </summary>
        private TextBuilder payDirectConvenienceFee = new TextBuilder();
        private TextBuilder payDirectMerchantAmount = new TextBuilder();
        /// <summary>
        /// True only while the PayFlowProInquiry setting runs a transaction. It switches
        /// ProcessPayFlowPro from the check request to an inquiry with TRXTYPE "I".
        /// </summary>
        private bool payFlowProInquiry;
        /// <summary>
        /// ProcessPayDirect sends this value as SettleMerchantCode.
        /// </summary>
        private TextBuilder payDirectSettleMerchantCode = new TextBuilder();
        /// <summary>
        /// Moves ProcessRepay from the ProcessCheck path to the recurring path. The recurring path
        /// needs merchantCode and reads its result from RecurringResult nodes.
        /// </summary>
        private bool phoeniXGateRecurringCheck;
        /// <summary>
        /// When true, ProcessRepay sends the literal "Government" for field 4 instead of
        /// FieldValue(4).
        /// </summary>
        private bool governmentCheck;
        /// <summary>
        /// Sent as CheckInfoKey, but only on the recurring path of ProcessRepay.
        /// </summary>
        private TextBuilder checkInfoKey = new TextBuilder();
        /// <summary>
        /// Runs CG(0) first and af() last, each inside its own catch so that a GatewayException
        /// does not stop construction. The host is captured between those two calls.
        /// </summary>
        public PaymentGateway3(object owner, object context)
        : base(owner, context)
        {
            try
            {
                CG(0);
            }
            catch (GatewayException)
            {
            }
            if (owner is GatewayHost)
            {
                host = (GatewayHost)owner;
            }
            try
            {
                af();
            }
            catch (GatewayException)
            {
            }
        }
        /// <summary>
        /// Forwards errors to the host. When the owner was not a GatewayHost, this does nothing.
        /// </summary>
        public override void FireError(int code, string description)
        {
            if (host != null)
                host.FireError(code, description);
        }
        public string GetMerchantLogin()
        {
            return merchantLogin.G();
        }
        public string GetCompanyName()
        {
            return companyName.G();
        }
        public string GetReferenceNumber()
        {
            return referenceNumber.G();
        }
        /// <summary>
        /// Reads the inherited awo field. ProcessTransaction rejects 0 with error 510. The
        /// retrieval setting checks this id against 104, and the PayFlowProInquiry setting checks
        /// it against 6.
        /// </summary>
        public int GetGatewayId()
        {
            return awo;
        }
        public string GetMerchantTransactionId()
        {
            return merchantTransactionId.G();
        }
        public string GetCustomerReference()
        {
            return customerReference.G();
        }
        public string GetMemo()
        {
            return memo.G();
        }
        public string GetComment()
        {
            return comment.G();
        }
        public int GetPaymentType()
        {
            return paymentType;
        }
        public string GetOrderNumber()
        {
            return orderNumber.G();
        }
        public bool GetTestMode()
        {
            return testMode;
        }
        public string GetAmount()
        {
            return amount.G();
        }
        public string GetSoftDescriptor()
        {
            return softDescriptor.G();
        }
        public string GetTransactionId()
        {
            return transactionId.G();
        }
        public string GetAuthCode()
        {
            return authCode.G();
        }
        public bool GetCheckRoutingNumber()
        {
            return checkRoutingNumber;
        }
        public string GetConvenienceFee()
        {
            return convenienceFee.G();
        }
        public string GetMerchantCode()
        {
            return merchantCode.G();
        }
        public string GetOtherHeaders()
        {
            return otherHeaders.G();
        }
        public int GetCustomerType()
        {
            return customerType;
        }
        public string GetSolutionId()
        {
            return solutionId.G();
        }
        public string GetEnterpriseUdfs()
        {
            return enterpriseUdfs.G();
        }
        public string GetTransactionMetaData()
        {
            return transactionMetaData.G();
        }
        public bool GetCyberSourceXmlEscape()
        {
            return cyberSourceXmlEscape;
        }
        public string GetStoreId()
        {
            return storeId.G();
        }
        public bool GetGoEMerchantUseGatewayId()
        {
            return goEMerchantUseGatewayId;
        }
        public string GetLast4Digits()
        {
            return last4Digits.G();
        }
        public string GetProfileId()
        {
            return profileId.G();
        }
        public string GetAccountNumber()
        {
            return accountNumber.G();
        }
        public string GetBillingVersion()
        {
            return billingVersion.G();
        }
        public string GetConnectionPassword()
        {
            return connectionPassword.G();
        }
        public string GetConnectionUsername()
        {
            return connectionUsername.G();
        }
        public string GetCustomerProfileFromOrderInd()
        {
            return customerProfileFromOrderInd.G();
        }
        public string GetCustomerProfileOrderOverrideInd()
        {
            return customerProfileOrderOverrideInd.G();
        }
        public string GetPayDirectConvenienceFee()
        {
            return payDirectConvenienceFee.G();
        }
        public string GetPayDirectMerchantAmount()
        {
            return payDirectMerchantAmount.G();
        }
        public string GetPayDirectSettleMerchantCode()
        {
            return payDirectSettleMerchantCode.G();
        }
        public bool GetPhoeniXGateRecurringCheck()
        {
            return phoeniXGateRecurringCheck;
        }
        public bool GetGovernmentCheck()
        {
            return governmentCheck;
        }
        public string GetCheckInfoKey()
        {
            return checkInfoKey.G();
        }
        public BankAccount GetAccountInfo()
        {
            return bankAccount;
        }
        public CustomerAggregate GetCustomerInfo()
        {
            return customer;
        }
        /// <summary>
        /// Holds the slots of the last reply. ProcessTransaction resets it before the next builder
        /// runs, and a validation failure leaves it untouched.
        /// </summary>
        public AddressDetails GetResponseValues()
        {
            return responseValues;
        }
        public int GetTransactionType()
        {
            return transactionType;
        }
        /// <summary>
        /// Forwards to base.L. af calls this with 0, while ResetResponseBuffer calls base.L with
        /// the current gateway id.
        /// </summary>
        public override int kZ(int value)
        {
            return base.L(value);
        }
        /// <summary>
        /// Like every text setter here, this returns the result of the builder's H call instead of
        /// a fixed 0.
        /// </summary>
        public int SetMerchantLogin(string value)
        {
            return merchantLogin.H(value);
        }
        public int SetCompanyName(string value)
        {
            return companyName.H(value);
        }
        public int SetReferenceNumber(string value)
        {
            return referenceNumber.H(value);
        }
        public int SetMerchantTransactionId(string value)
        {
            return merchantTransactionId.H(value);
        }
        public int SetCustomerReference(string value)
        {
            return customerReference.H(value);
        }
        public int SetMemo(string value)
        {
            return memo.H(value);
        }
        public int SetComment(string value)
        {
            return comment.H(value);
        }
        /// <summary>
        /// Accepts 0 through 7. For example, 8 or -1 throws 503 and the old value is kept.
        /// ProcessTransaction calls this itself to force 1 or 3 for credits and again to restore
        /// the saved value.
        /// </summary>
        public int SetPaymentType(int value)
        {
            if (!(value >= 0 && value < 8))
                throw new GatewayException(503, "Invalid Payment Type (Please see help file for valid values).");
            paymentType = value;
            return 0;
        }
        public int SetOrderNumber(string value)
        {
            return orderNumber.H(value);
        }
        /// <summary>
        /// Turning test mode off never throws. Turning it on throws 511 when H(FieldNames.P(33),
        /// "NULL") is 0 or when base.a.P() is 0. FieldValue(33) returns "" on exactly that pair, so
        /// test mode can only be set when that field has a value to send.
        /// </summary>
        public int SetTestMode(bool value)
        {
            if (!(!value || H(FieldNames.P(33), "NULL") != 0 && base.a.P() != 0))
                throw new GatewayException(511, "This gateway does not support TestMode.");
            testMode = value;
            return 0;
        }
        public int SetAmount(string value)
        {
            return amount.H(value);
        }
        public int SetSoftDescriptor(string value)
        {
            return softDescriptor.H(value);
        }
        public int SetTransactionId(string value)
        {
            return transactionId.H(value);
        }
        public int SetAuthCode(string value)
        {
            return authCode.H(value);
        }
        public int SetCheckRoutingNumber(bool value)
        {
            checkRoutingNumber = value;
            return 0;
        }
        public int SetConvenienceFee(string value)
        {
            return convenienceFee.H(value);
        }
        public int SetMerchantCode(string value)
        {
            return merchantCode.H(value);
        }
        public int SetOtherHeaders(string value)
        {
            return otherHeaders.H(value);
        }
        /// <summary>
        /// Accepts 0, 1 or 2, so 3 or -1 throws 503. The AuthNetCustomerType setting reaches this
        /// through reader.e().
        /// </summary>
        public int SetCustomerType(int value)
        {
            if (!(value >= 0 && value <= 2))
                throw new GatewayException(503, "Invalid Customer Type (Please see help file for valid values).");
            customerType = value;
            return 0;
        }
        public int SetSolutionId(string value)
        {
            return solutionId.H(value);
        }
        public int SetEnterpriseUdfs(string value)
        {
            return enterpriseUdfs.H(value);
        }
        public int SetTransactionMetaData(string value)
        {
            return transactionMetaData.H(value);
        }
        public int SetCyberSourceXmlEscape(bool value)
        {
            cyberSourceXmlEscape = value;
            return 0;
        }
        public int SetStoreId(string value)
        {
            return storeId.H(value);
        }
        public int SetGoEMerchantUseGatewayId(bool value)
        {
            goEMerchantUseGatewayId = value;
            return 0;
        }
        public int SetPhoeniXGateRecurringCheck(bool value)
        {
            phoeniXGateRecurringCheck = value;
            return 0;
        }
        public int SetGovernmentCheck(bool value)
        {
            governmentCheck = value;
            return 0;
        }
        public int SetCheckInfoKey(string value)
        {
            return checkInfoKey.H(value);
        }
        public int SetLast4Digits(string value)
        {
            return last4Digits.H(value);
        }
        public int SetProfileId(string value)
        {
            return profileId.H(value);
        }
        public int SetAccountNumber(string value)
        {
            return accountNumber.H(value);
        }
        public int SetBillingVersion(string value)
        {
            return billingVersion.H(value);
        }
        public int SetConnectionPassword(string value)
        {
            return connectionPassword.H(value);
        }
        public int SetConnectionUsername(string value)
        {
            return connectionUsername.H(value);
        }
        /// <summary>
        /// Sets the override indicator before storing the value. It becomes "NO" when B(value) is
        /// positive and "" otherwise. Any override set earlier is therefore lost.
        /// </summary>
        public int SetCustomerProfileFromOrderInd(string value)
        {
            if (((TextHelper)this).B(value) > 0)
                SetCustomerProfileOrderOverrideInd("NO");
            else
                SetCustomerProfileOrderOverrideInd("");
            return customerProfileFromOrderInd.H(value);
        }
        public int SetCustomerProfileOrderOverrideInd(string value)
        {
            return customerProfileOrderOverrideInd.H(value);
        }
        public int SetPayDirectConvenienceFee(string value)
        {
            return payDirectConvenienceFee.H(value);
        }
        public int SetPayDirectMerchantAmount(string value)
        {
            return payDirectMerchantAmount.H(value);
        }
        public int SetPayDirectSettleMerchantCode(string value)
        {
            return payDirectSettleMerchantCode.H(value);
        }
        public void SetAccountInfo(BankAccount value)
        {
            bankAccount = value;
        }
        public void SetCustomerInfo(CustomerAggregate value)
        {
            customer = value;
        }
        /// <summary>
        /// Accepts 0, 1 or 2; 3 throws 503. The -1 used by the retrieval setting can only be stored
        /// by writing the field directly, as G(RequestReader) does.
        /// </summary>
        public int SetTransactionType(int value)
        {
            if (!(value >= 0 && value < 3))
                throw new GatewayException(503, "Invalid Transaction Type (Please see help file for valid values).");
            transactionType = value;
            return 0;
        }
        /// <summary>
        /// Calls base.af first and then returns each setting to its default. host and
        /// transactionType are left unchanged. solutionId is set with H("") rather than j(), and
        /// billingVersion starts at "1".
        /// </summary>
        public override void af()
        {
            base.af();
            bankAccount.Reset();
            customer.Reset();
            responseValues.Reset();
            merchantLogin.j();
            companyName.j();
            referenceNumber.j();
            // Sends 0 through kZ to base.L. ResetResponseBuffer makes the same base.L call, but
            // with the gateway id.
            kZ(0);
            merchantTransactionId.j();
            customerReference.j();
            memo.j();
            comment.j();
            paymentType = 0;
            orderNumber.j();
            testMode = false;
            amount.j();
            softDescriptor.j();
            transactionId.j();
            authCode.j();
            solutionId.H("");
            checkRoutingNumber = false;
            convenienceFee.j();
            merchantCode.j();
            otherHeaders.j();
            customerType = 0;
            enterpriseUdfs.j();
            blueSnapRetrieve = false;
            transactionMetaData.j();
            cyberSourceXmlEscape = false;
            storeId.j();
            goEMerchantUseGatewayId = false;
            phoeniXGateRecurringCheck = false;
            governmentCheck = false;
            checkInfoKey.j();
            last4Digits.j();
            profileId.j();
            accountNumber.j();
            billingVersion.H("1");
            connectionPassword.j();
            connectionUsername.j();
            // Writes "EMPTY" straight into the builder, skipping SetCustomerProfileFromOrderInd.
            // So the override indicator is not turned into "NO"; it gets the j() reset on the next
            // line.
            customerProfileFromOrderInd.H("EMPTY");
            customerProfileOrderOverrideInd.j();
            payDirectConvenienceFee.j();
            payDirectMerchantAmount.j();
            payDirectSettleMerchantCode.j();
            payFlowProInquiry = false;
        }
        /// <summary>
        /// Handles named configuration settings. Each block runs when reader.M(name) is true.
        /// Inside, a true reader.H() returns the current value as text; otherwise the value from
        /// reader.u(), reader.s() or reader.e() goes to the setter and "" is returned. The check
        /// variable only captures each test. Names not listed here go to base.G.
        /// </summary>
        internal protected override string G(RequestReader reader)
        {
            bool check;
            if (!(check = !reader.M("AuthCode")))
            {
                if (!(check = !reader.H()))
                    return GetAuthCode();
                SetAuthCode(reader.u());
                return "";
            }
            if (!(check = !reader.M("CheckRoutingNumber")))
            {
                // Boolean settings come back as the literal "True" or "False" and are set from
                // reader.s().
                if (!(check = !reader.H()))
                    return GetCheckRoutingNumber() ? "True" : "False";
                SetCheckRoutingNumber(reader.s());
                return "";
            }
            if (!(check = !reader.M("ConvenienceFee")))
            {
                if (!(check = !reader.H()))
                    return GetConvenienceFee();
                SetConvenienceFee(reader.u());
                return "";
            }
            if (!(check = !reader.M("MerchantCode")))
            {
                if (!(check = !reader.H()))
                    return GetMerchantCode();
                SetMerchantCode(reader.u());
                return "";
            }
            if (!(check = !reader.M("OtherHeaders")))
            {
                if (!(check = !reader.H()))
                    return GetOtherHeaders();
                SetOtherHeaders(reader.u());
                return "";
            }
            if (!(check = !reader.M("CyberSourceXMLEscape")))
            {
                if (!(check = !reader.H()))
                    return GetCyberSourceXmlEscape() ? "True" : "False";
                SetCyberSourceXmlEscape(reader.s());
                return "";
            }
            if (!(check = !reader.M("HeartlandStoreId")))
            {
                if (!(check = !reader.H()))
                    return GetStoreId();
                SetStoreId(reader.u());
                return "";
            }
            // Integer settings are returned by string concatenation and set from reader.e(). An
            // out-of-range value surfaces as error 503 from SetCustomerType.
            if (!(check = !reader.M("AuthNetCustomerType")))
            {
                if (!(check = !reader.H()))
                    return "" + GetCustomerType();
                SetCustomerType(reader.e());
                return "";
            }
            if (!(check = !reader.M("BlueSnapEnterpriseUdfs")))
            {
                if (!(check = !reader.H()))
                    return GetEnterpriseUdfs();
                SetEnterpriseUdfs(reader.u());
                return "";
            }
            if (!(check = !reader.M("BlueSnapRetrieveTransaction")))
            {
                // Only gateway id 104 may use this setting. Any other id throws 593 before any
                // state changes.
                if (!(check = GetGatewayId() == 104))
                    throw new GatewayException(593, "BlueSnapRetrieveTransaction is only available for the BlueSnap gateway.");
                try
                {
                    // The flag and the -1 type steer ValidateRequest and ProcessBlueSnapRequest
                    // into the retrieval path. The finally block clears the flag even when the
                    // transaction throws. transactionType stays at -1 until a setter or one of the
                    // Process*Transaction wrappers changes it.
                    blueSnapRetrieve = true;
                    transactionType = -1;
                    // The reference number is replaced only when reader.H() is false and
                    // B(reader.u()) is positive. Otherwise the reference number, or the
                    // transaction id when the reference's B is 0, decides which transaction is
                    // retrieved.
                    if (!(check = reader.H() || !(((TextHelper)this).B(reader.u()) > 0)))
                        SetReferenceNumber(reader.u());
                    // Runs the full pipeline. When ProcessTransaction finishes, it clears the
                    // reference number again.
                    ProcessTransaction();
                }
                finally
                {
                    blueSnapRetrieve = false;
                }
                // Returns "" whatever the retrieval finds. The results are read through the
                // getters and the response values.
                return "";
            }
            if (!(check = !reader.M("BlueSnapTransactionMetaData")))
            {
                if (!(check = !reader.H()))
                    return GetTransactionMetaData();
                SetTransactionMetaData(reader.u());
                return "";
            }
            if (!(check = !reader.M("GoEMerchantUseGatewayId")))
            {
                if (!(check = !reader.H()))
                    return GetGoEMerchantUseGatewayId() ? "True" : "False";
                SetGoEMerchantUseGatewayId(reader.s());
                return "";
            }
            // Each of these three settings answers to two names, one with PhoeniXGate and one with
            // Repay. Both names reach the same field.
            if (!(check = !reader.M("PhoeniXGateProcessRecurringCheck") && !reader.M("RepayProcessRecurringCheck")))
            {
                if (!(check = !reader.H()))
                    return GetPhoeniXGateRecurringCheck() ? "True" : "False";
                SetPhoeniXGateRecurringCheck(reader.s());
                return "";
            }
            if (!(check = !reader.M("PhoeniXGateGovernmentCheck") && !reader.M("RepayGovernmentCheck")))
            {
                if (!(check = !reader.H()))
                    return GetGovernmentCheck() ? "True" : "False";
                SetGovernmentCheck(reader.s());
                return "";
            }
            if (!(check = !reader.M("PhoeniXGateCheckInfoKey") && !reader.M("RepayCheckInfoKey")))
            {
                if (!(check = !reader.H()))
                    return GetCheckInfoKey();
                SetCheckInfoKey(reader.u());
                return "";
            }
            if (!(check = !reader.M("MerchantPartnersLast4Digits")))
            {
                if (!(check = !reader.H()))
                    return GetLast4Digits();
                SetLast4Digits(reader.u());
                return "";
            }
            // AuthNetSolutionId is set through SetSolutionId. af leaves solutionId holding the
            // H("") value, not a j() reset.
            if (!(check = !reader.M("AuthNetSolutionId")))
            {
                if (!(check = !reader.H()))
                    return GetSolutionId();
                SetSolutionId(reader.u());
                return "";
            }
            if (!(check = !reader.M("MerchantPartnersProfileId")))
            {
                if (!(check = !reader.H()))
                    return GetProfileId();
                SetProfileId(reader.u());
                return "";
            }
            if (!(check = !reader.M("NetbanxAccountNumber")))
            {
                if (!(check = !reader.H()))
                    return GetAccountNumber();
                SetAccountNumber(reader.u());
                return "";
            }
            if (!(check = !reader.M("NetBillingVersion")))
            {
                if (!(check = !reader.H()))
                    return GetBillingVersion();
                SetBillingVersion(reader.u());
                return "";
            }
            if (!(check = !reader.M("OrbitalConnectionPassword")))
            {
                if (!(check = !reader.H()))
                    return GetConnectionPassword();
                SetConnectionPassword(reader.u());
                return "";
            }
            if (!(check = !reader.M("OrbitalConnectionUsername")))
            {
                if (!(check = !reader.H()))
                    return GetConnectionUsername();
                SetConnectionUsername(reader.u());
                return "";
            }
            // Writing this setting goes through SetCustomerProfileFromOrderInd, so it also
            // rewrites OrbitalCustomerProfileOrderOverrideInd. Set the override setting after this
            // one.
            if (!(check = !reader.M("OrbitalCustomerProfileFromOrderInd")))
            {
                if (!(check = !reader.H()))
                    return GetCustomerProfileFromOrderInd();
                SetCustomerProfileFromOrderInd(reader.u());
                return "";
            }
            if (!(check = !reader.M("OrbitalCustomerProfileOrderOverrideInd")))
            {
                if (!(check = !reader.H()))
                    return GetCustomerProfileOrderOverrideInd();
                SetCustomerProfileOrderOverrideInd(reader.u());
                return "";
            }
            if (!(check = !reader.M("PayDirectConvenienceFee")))
            {
                if (!(check = !reader.H()))
                    return GetPayDirectConvenienceFee();
                SetPayDirectConvenienceFee(reader.u());
                return "";
            }
            if (!(check = !reader.M("PayDirectMerchantAmount")))
            {
                if (!(check = !reader.H()))
                    return GetPayDirectMerchantAmount();
                SetPayDirectMerchantAmount(reader.u());
                return "";
            }
            if (!(check = !reader.M("PayDirectSettleMerchantCode")))
            {
                if (!(check = !reader.H()))
                    return GetPayDirectSettleMerchantCode();
                SetPayDirectSettleMerchantCode(reader.u());
                return "";
            }
            if (!(check = !reader.M("PayFlowProInquiry")))
            {
                // Only gateway id 6 may use this setting. Any other id throws 593 before the flag
                // is set.
                if (!(check = GetGatewayId() == 6))
                    throw new GatewayException(593, "The PayFlowProInquiry configuration setting is only available for the PayFlowPro gateway.");
                try
                {
                    // The flag switches ProcessPayFlowPro to its inquiry request, and the finally
                    // block clears it even when the transaction throws.
                    payFlowProInquiry = true;
                    // The transaction id is replaced only when reader.H() is false and
                    // B(reader.u()) is positive. ProcessPayFlowPro then sends it in the
                    // X-VPS-REQUEST-ID header. The new id stays set after the call.
                    if (!(check = reader.H() || !(((TextHelper)this).B(reader.u()) > 0)))
                    {
                        SetTransactionId(reader.u());
                    }
                    ProcessTransaction();
                }
                finally
                {
                    payFlowProInquiry = false;
                }
                return "";
            }
            // Names not matched above are passed on to the base implementation unchanged.
            return base.G(reader);
        }
        /// <summary>
        /// Creates awq on first use and clears it on later calls, then forwards the gateway id to
        /// base.L. ParseBlueSnapRetrieval calls this before it records the retrieved special values
        /// with A.
        /// </summary>
        public int ResetResponseBuffer()
        {
            if (awq == null)
                awq = new DirEntryList();
            else
                awq.Clear();
            return base.L(awo);
        }
        /// <summary>
        /// Sets transaction type 0 and runs the pipeline with the amount and reference already set.
        /// It returns 0 whenever it returns; failures arrive as GatewayException from
        /// ProcessTransaction.
        /// </summary>
        public int ProcessSaleTransaction()
        {
            int result = 0;
            SetTransactionType(0);
            ProcessTransaction();
            return result;
        }
        /// <summary>
        /// Sets transaction type 1 and stores the reference and amount. ProcessTransaction clears
        /// the reference afterwards but keeps the amount, and for a credit it also switches the
        /// payment type temporarily to 1 or 3.
        /// </summary>
        public int ProcessCreditTransaction(string reference, string creditAmount)
        {
            int result = 0;
            SetTransactionType(1);
            SetReferenceNumber(reference);
            SetAmount(creditAmount);
            ProcessTransaction();
            return result;
        }
        /// <summary>
        /// Sets transaction type 2 and the reference but does not touch the amount.
        /// ProcessTransactionXml and ProcessAdyen blank the amount for voids, and that blank stays
        /// after the call.
        /// </summary>
        public int ProcessVoidTransaction(string reference)
        {
            int result = 0;
            SetTransactionType(2);
            SetReferenceNumber(reference);
            ProcessTransaction();
            return result;
        }
        /// <summary>
        /// Throws 593 when type is negative or not below base.c.P(). It also throws 593 when
        /// H(base.c.P(type), "NULL") is 0. The range check runs first, so base.c.P(type) is only
        /// called with an index that passed it. For example, a type of -1 from the retrieval
        /// setting would fail here, which is why ValidateRequest skips this call for retrievals.
        /// </summary>
        internal protected void ValidateTransactionType(int type)
        {
            TextBuilder message = new TextBuilder();
            message.H("Invalid transaction type for this gateway.");
            bool valid = type >= 0 && type < base.c.P();
            if (!valid)
                throw new GatewayException(593, message.G());
            if (!(valid = !(H(base.c.P(type), "NULL") == 0)))
                throw new GatewayException(593, message.G());
        }
        /// <summary>
        /// Builds boolean text from base.B.P(1), or from the default "True/False" when
        /// H(base.B.P(1), "NULL") is 0. When text.l("/") is negative, it throws 508. Otherwise true
        /// keeps text.T(0, slash) and false keeps text.v(slash + 1). Only ProcessCyberSource uses
        /// it, to fill its *_run fields.
        /// </summary>
        private string GetLevel2BoolText(bool value)
        {
            TextBuilder text = new TextBuilder();
            int slash;
            if (H(base.B.P(1), "NULL") == 0)
            {
                text.H("True/False");
            }
            else
            {
                text.H(base.B.P(1));
            }
            slash = text.l("/");
            if (!(slash >= 0))
            {
                throw new GatewayException(508, "Invalid True/False values specified for Level2 data.");
            }
            if (value)
            {
                text.T(0, slash);
            }
            else
            {
                text.v(slash + 1);
            }
            return text.G();
        }
        /// <summary>
        /// Looks up a name in FieldNames. The builders always pair it with FieldValue of the same
        /// index.
        /// </summary>
        private string FieldName(int index)
        {
            return FieldNames.P(index);
        }
        /// <summary>
        /// Maps field indexes 0 to 33 onto the current settings, and any other index throws 508.
        /// The two null checks rebuild bankAccount and customer after SetAccountInfo(null) or
        /// SetCustomerInfo(null), so lookups never dereference null.
        /// </summary>
        private string FieldValue(int index)
        {
            if (bankAccount == null)
                bankAccount = new BankAccount();
            if (customer == null)
                customer = new CustomerAggregate();
            switch (index)
            {
                // Indexes 0 and 1 return the inherited base.j() and u(). ProcessCyberSource writes
                // these same calls as wsse:Username and wsse:Password, and several builders pass
                // them to Ve and Vc.
                case 0:
                    return base.j();
                case 1:
                    return u();
                case 2:
                    return bankAccount.GetAccountHolder();
                case 3:
                    return bankAccount.GetRoutingNumber();
                // Looks up bankAccount.GetAccountClass() in l. It returns "" when l.P() is 0 or
                // when the entry gives 0 from the H(..., "NULL") test, so that the entry itself is
                // never sent.
                case 4:
                    return (l.P() == 0) ? "" : (H(l.P(bankAccount.GetAccountClass()), "NULL") == 0) ? "" : l.P(bankAccount.GetAccountClass());
                // Same lookup as index 4, but it uses t and bankAccount.GetAccountType().
                case 5:
                    return (t.P() == 0) ? "" : (H(t.P(bankAccount.GetAccountType()), "NULL") == 0) ? "" : t.P(bankAccount.GetAccountType());
                case 6:
                    return bankAccount.GetCheckNumber();
                // Prefers the bank account number when its B is positive. Otherwise, when any of
                // the full, first or last name has a positive B, it returns the full name if that
                // name qualifies. Failing that, it rebuilds awy from the first name, adds " " only
                // when awy.r() and B(last name) are both positive, and appends the last name. With
                // no usable name it returns "".
                case 7:
                    if (!(((TextHelper)this).B(bankAccount.GetAccountNumber()) <= 0))
                        return bankAccount.GetAccountNumber();
                    if (!(((TextHelper)this).B(customer.GetFullName()) <= 0 && ((TextHelper)this).B(customer.GetFirstName()) <= 0 && !(((TextHelper)this).B(customer.GetLastName()) > 0)))
                    {
                        if (!(((TextHelper)this).B(customer.GetFullName()) <= 0))
                            return customer.GetFullName();
                        awy.j();
                        awy.H(customer.GetFirstName());
                        if (!(awy.r() <= 0 || !(((TextHelper)this).B(customer.GetLastName()) > 0)))
                            awy.P(" ");
                        awy.P(customer.GetLastName());
                        return awy.G();
                    }
                    return "";
                case 8:
                    return GetCustomerReference();
                case 9:
                    return GetMemo();
                case 10:
                    return GetComment();
                case 11:
                    return GetOrderNumber();
                case 12:
                    return GetCompanyName();
                case 13:
                    return customer.GetId();
                case 14:
                    // When H(FieldNames.P(15), "NULL") is 0, this slot carries the first and last
                    // name joined the same way as in case 7. Otherwise it carries only the first
                    // name, and index 15 sends the last name.
                    if (H(FieldNames.P(15), "NULL") == 0)
                    {
                        awy.j();
                        awy.H(customer.GetFirstName());
                        if (!(awy.r() <= 0 || !(((TextHelper)this).B(customer.GetLastName()) > 0)))
                            awy.P(" ");
                        awy.P(customer.GetLastName());
                        return awy.G();
                    }
                    return customer.GetFirstName();
                case 15:
                    return customer.GetLastName();
                case 16:
                    return customer.GetAddress();
                case 17:
                    return customer.GetAddress2();
                case 18:
                    return customer.GetCity();
                case 19:
                    return customer.GetState();
                case 20:
                    return customer.GetZip();
                case 21:
                    return customer.GetCountry();
                case 22:
                    return customer.GetEmail();
                case 23:
                    return customer.GetPhone();
                case 24:
                    return customer.GetFax();
                // Returns the base.c entry for the current transaction type, or "" when
                // H(FieldNames.P(25), "NULL") is 0. ValidateTransactionType has already rejected
                // any type whose base.c entry gives 0 from that test.
                case 25:
                    return (H(FieldNames.P(25), "NULL") == 0) ? "" : base.c.P(GetTransactionType());
                case 26:
                    return GetAmount();
                case 27:
                    return GetTransactionId();
                case 28:
                    return GetSoftDescriptor();
                case 29:
                    return GetMerchantTransactionId();
                case 30:
                    return GetReferenceNumber();
                // Looks up the payment type in base.K and returns "" when base.K.P() is 0 or the
                // entry gives 0 from the H test. Credits reach this with the temporary 1 or 3 set
                // by ProcessTransaction.
                case 31:
                    return (base.K.P() == 0) ? "" : (H(base.K.P(GetPaymentType()), "NULL") == 0) ? "" : base.K.P(GetPaymentType());
                case 32:
                    return GetMerchantLogin();
                // Picks base.a entry 1 in test mode and entry 0 otherwise. It returns "" under the
                // same two conditions that make SetTestMode(true) throw.
                case 33:
                    return (H(FieldNames.P(33), "NULL") == 0) ? "" : (base.a.P() == 0) ? "" : base.a.P(GetTestMode() ? 1 : 0);
                // AddFormFields, ProcessJetPay, ProcessInterfaceDriver and ProcessFieldsRequest
                // call this for every index below FieldNames.P(). If FieldNames.P() is above 34,
                // those loops throw 508.
                default:
                    throw new GatewayException(508, "Error Indexing FieldVals.");
            }
        }
        /// <summary>
        /// Stores one parsed reply value by numeric index. First the value goes through PP with CR,
        /// LF and a double quote, and then through base.d.y.
        /// </summary>
        internal protected override int h(int index, string value)
        {
            int result = 0;
            TextBuilder cleaned = new TextBuilder();
            cleaned.H(value);
            cleaned.PP('\x000D');
            cleaned.PP('\x000A');
            cleaned.PP("\"");
            base.d.y(cleaned);
            // Index map: 0 BillingState, which UpdateApproval reads; 1 ShippingZip; 2 BillingName;
            // 3 ShippingCountry; 4 BillingZip; 5 BillingCity; 6 ShippingCity; 7 BillingAddress; 8
            // ShippingState; 9 ShippingName; 10 ShippingAddress. Every other index throws 508.
            // BillingCountry is never written here, so the reply text survives parsing.
            switch (index)
            {
                case 2:
                    responseValues.SetBillingName(cleaned.G());
                    break;
                case 7:
                    responseValues.SetBillingAddress(cleaned.G());
                    break;
                case 5:
                    responseValues.SetBillingCity(cleaned.G());
                    break;
                case 0:
                    responseValues.SetBillingState(cleaned.G());
                    break;
                case 4:
                    responseValues.SetBillingZip(cleaned.G());
                    break;
                case 9:
                    responseValues.SetShippingName(cleaned.G());
                    break;
                case 10:
                    responseValues.SetShippingAddress(cleaned.G());
                    break;
                case 6:
                    responseValues.SetShippingCity(cleaned.G());
                    break;
                case 8:
                    responseValues.SetShippingState(cleaned.G());
                    break;
                case 1:
                    responseValues.SetShippingZip(cleaned.G());
                    break;
                case 3:
                    responseValues.SetShippingCountry(cleaned.G());
                    break;
                default:
                    throw new GatewayException(508, "Error Indexing ResponseVals.");
            }
            return result;
        }
        /// <summary>
        /// Passes each FieldNames entry to y with its FieldValue. Entries are skipped when the name
        /// gives 0 from H against "NULL" or "FILLER", and, unless includeEmpty is set, when B of
        /// the value is not positive. Then every ExtraNames index is passed as q(index) and
        /// H(index), with the same rule for empty values. The value test comes first, so FieldValue
        /// runs even for skipped names.
        /// </summary>
        private int AddFormFields(bool includeEmpty)
        {
            int result = 0;
            for (int index = 0; index < FieldNames.P(); index++)
            {
                if ((includeEmpty || ((TextHelper)this).B(FieldValue(index)) > 0) && H(FieldName(index), "NULL") != 0 && H(FieldName(index), "FILLER") != 0)
                {
                    y(FieldName(index), FieldValue(index));
                }
            }
            for (int index = 0; index < ExtraNames.P(); index++)
            {
                if (includeEmpty || ((TextHelper)this).B(H(index)) > 0)
                {
                    y(q(index), H(index));
                }
            }
            return result;
        }
        /// <summary>
        /// Calls Vm with the URL from ((BufferBase)this).M() and then VV(1). Whether the call
        /// returns or throws a GatewayException, base.R() goes into the BillingCountry slot first,
        /// so the parsers can still read a reply that accompanied an error.
        /// </summary>
        private int PostRequest()
        {
            int result = 0;
            try
            {
                Vm(((BufferBase)this).M());
                VV(1);
            }
            catch (GatewayException ex)
            {
                responseValues.SetBillingCountry(base.R());
                throw ex;
            }
            responseValues.SetBillingCountry(base.R());
            return result;
        }
        /// <summary>
        /// Works like PostRequest, but calls VY(base.m.K()) first when base.m.r() is positive, and
        /// uses VV(2). Most builders call VY with their own body just before this.
        /// </summary>
        private int PostRequestBody()
        {
            int result = 0;
            try
            {
                if (base.m.r() > 0)
                {
                    VY(base.m.K());
                }
                Vm(((BufferBase)this).M());
                VV(2);
            }
            catch (GatewayException ex)
            {
                responseValues.SetBillingCountry(base.R());
                throw ex;
            }
            responseValues.SetBillingCountry(base.R());
            return result;
        }
        /// <summary>
        /// Uses PostRequestBody when base.m.r() is positive, and otherwise Vm followed by base.D().
        /// Both paths end with base.R() in the BillingCountry slot. On the PostRequestBody path
        /// this method stores it a second time.
        /// </summary>
        private int SendRequest()
        {
            int result = 0;
            try
            {
                if (base.m.r() > 0)
                {
                    PostRequestBody();
                }
                else
                {
                    Vm(((BufferBase)this).M());
                    base.D();
                }
            }
            catch (GatewayException ex)
            {
                responseValues.SetBillingCountry(base.R());
                throw ex;
            }
            responseValues.SetBillingCountry(base.R());
            return result;
        }
        /// <summary>
        /// Each of the four parsers passes base.D and the text to an inherited routine (w, c, r or
        /// s) and then runs UpdateApproval. So IsEnabled follows the slots as they stand after each
        /// parse.
        /// </summary>
        private int ParseNameValueResponse(string response)
        {
            int result = 0;
            w(base.D, response);
            UpdateApproval();
            return result;
        }
        private int ParseDelimitedResponse(string response, char delimiter, bool flag)
        {
            int result = 0;
            c(base.D, response, delimiter, flag);
            UpdateApproval();
            return result;
        }
        private int ParseXmlResponse(string response)
        {
            int result = 0;
            // The XML parser starts from the root path "/". The JSON parser below starts from
            // "/json/", the same prefix that ProcessBlueSnapRequest and ParseBlueSnapRetrieval
            // later pass to awx.ut.
            r(base.D, response, "/");
            UpdateApproval();
            return result;
        }
        private int ParseJsonResponse(string response)
        {
            int result = 0;
            s(base.D, response, "/json/");
            UpdateApproval();
            return result;
        }
        /// <summary>
        /// Sets IsEnabled to true when base.y.T(BillingState) is 0 or more, and to false when it is
        /// negative. Because h(0, ...) writes BillingState, builders that set index 0 after parsing
        /// call this again afterwards, as ProcessNcn and ProcessNameValueApproval do.
        /// </summary>
        private int UpdateApproval()
        {
            if (!(base.y.T(responseValues.GetBillingState()) < 0))
                responseValues.SetIsEnabled(true);
            else
                responseValues.SetIsEnabled(false);
            return 0;
        }
        private int ValidateRequest()
        {
            int result = 0;
            // A retrieval on gateway 104 skips every check. Its transaction type of -1 would
            // otherwise make ValidateTransactionType throw 593.
            if (!(GetGatewayId() != 104 || !blueSnapRetrieve))
                return result;
            ValidateTransactionType(GetTransactionType());
            if (!(!GetCheckRoutingNumber()))
            {
                // GV receives the account holder value when checkRoutingNumber is on, before any
                // request state is reset.
                GV(bankAccount.GetAccountHolder());
            }
            // When H(base.B.P(0), "True") is 0 and amount.r() is positive, an amount whose l(".")
            // is -1 throws 511, because a decimal point is required. When H(base.B.P(0), "False")
            // is 0 instead, an amount with a decimal point throws 511. For any other entry, or an
            // amount with r() of 0, neither check runs.
            if (!(H(base.B.P(0), "True") != 0 || !(amount.r() > 0)))
            {
                if (!(!(amount.l(".") == -1)))
                    throw new GatewayException(511, "TransactionAmount must be specified with a decimal point.");
            }
            else
            {
                if (!(H(base.B.P(0), "False") != 0 || !(amount.r() > 0)))
                {
                    if (!(!(amount.l(".") != -1)))
                        throw new GatewayException(511, "TransactionAmount must be formatted as the number of pennies with no decimal point.");
                }
            }
            return result;
        }
        /// <summary>
        /// Runs one transaction. It validates, resets the shared request and response state, and
        /// saves the URL and payment type. Then it overrides the payment type for credits,
        /// dispatches to a builder by gateway id, and finally restores the URL and payment type and
        /// clears the reference number. Results are read from responseValues rather than from the
        /// return value, which is 0.
        /// </summary>
        private int ProcessTransaction()
        {
            int result = 0;
            // When B(reference number) is positive, the gateway id is above 0 and
            // H(FieldNames.P(30), FieldNames.P(27)) is 0, the transaction id is cleared before any
            // builder reads field 27.
            if (!(((TextHelper)this).B(GetReferenceNumber()) <= 0 || !(GetGatewayId() > 0)))
            {
                if (H(FieldNames.P(30), FieldNames.P(27)) == 0)
                {
                    SetTransactionId("");
                }
            }
            // Gateway id 0 throws 510 before validation or any reset.
            if (!(GetGatewayId() != 0))
                throw new GatewayException(510, "Must specify gateway");
            // Validation runs before the resets below, so a validation error leaves the previous
            // reply and its slots in place.
            ValidateRequest();
            // The calls from here through aww.n() clear per-request state in this order before any
            // builder runs. Only the responseValues.Reset() call is local to this class.
            Gk(awq);
            int savedPaymentType = 0;
            TextBuilder savedUrl = new TextBuilder();
            w(0);
            responseValues.Reset();
            awu.A();
            awv.A();
            base.X.A();
            aww.n();
            // The value of dG() is saved before H(2), Vn(otherHeaders) and y(0) run, and then
            // handed back with Vj.
            TextBuilder savedState = new TextBuilder();
            savedState.H(dG());
            ((IInterruptible)this).H(2);
            // Every transaction starts with the user's extra headers. Builders that need their own
            // headers call Vn again later and append these.
            Vn(GetOtherHeaders());
            y(0);
            Vj(savedState.G());
            // The URL and payment type are saved here. ProcessTransactionXml,
            // ProcessBlueSnapRequest, ProcessPayDirect, ProcessRepay, ProcessCheckVerify and
            // ProcessTransFirst call L with a different URL, and credits change the payment type
            // below.
            savedUrl.H(((BufferBase)this).M());
            savedPaymentType = GetPaymentType();
            // A credit switches the payment type to 3 for account class 1 and to 1 for every other
            // class. For example, a credit on a class 0 account is built with payment type 1, and
            // the saved type comes back once the builder ends.
            if (GetTransactionType() == 1)
            {
                if (bankAccount.GetAccountClass() == 1)
                    SetPaymentType(3);
                else
                    SetPaymentType(1);
            }
            try
            {
                // Several ids share one builder. For example, 97 and 98 both use ProcessRepay, and
                // 24, 33, 34 and 41 all use ProcessLinkPoint. An id with no case throws 508 inside
                // the try, so the clean-up below still runs.
                switch (GetGatewayId())
                {
                    case 86:
                        ProcessPayTypeCheck();
                        break;
                    case 78:
                        ProcessTransactionXml();
                        break;
                    case 35:
                        ProcessPaymentsGateway();
                        break;
                    case 68:
                        ProcessAdyen();
                        break;
                    case 1:
                        ProcessAuthorizeNet();
                        break;
                    case 96:
                        ProcessAuthorizeNetXml();
                        break;
                    case 82:
                        ProcessAchTender();
                        break;
                    case 67:
                        ProcessBluePay();
                        break;
                    case 104:
                        ProcessBlueSnapRequest();
                        break;
                    case 64:
                        ProcessTypedGateway();
                        break;
                    case 41:
                        ProcessLinkPoint();
                        break;
                    case 32:
                        ProcessMicrForm();
                        break;
                    case 37:
                        ProcessCyberSource();
                        break;
                    case 2:
                        ProcessNcn();
                        break;
                    case 27:
                        ProcessNetBilling();
                        break;
                    case 33:
                        ProcessLinkPoint();
                        break;
                    case 90:
                        ProcessGovConnect();
                        break;
                    case 39:
                        ProcessGoEMerchant();
                        break;
                    case 73:
                        ProcessAchAccountType();
                        break;
                    case 62:
                        ProcessHeartland();
                        break;
                    case 66:
                        ProcessEngineDoc();
                        break;
                    case 4:
                        ProcessNameValueApproval();
                        break;
                    case 65:
                        ProcessJetPay();
                        break;
                    case 24:
                        ProcessLinkPoint();
                        break;
                    case 63:
                        ProcessLitle();
                        break;
                    case 15:
                        ProcessCheckVerify();
                        break;
                    case 31:
                        ProcessInterfaceDriver();
                        break;
                    case 75:
                        ProcessNetbanx();
                        break;
                    case 5:
                        ProcessNetBilling();
                        break;
                    case 28:
                        ProcessPaymentCheck();
                        break;
                    case 42:
                        ProcessNameValueApproval();
                        break;
                    case 23:
                        ProcessOrbital();
                        break;
                    case 84:
                        ProcessPayDirect();
                        break;
                    case 22:
                        ProcessMicrForm();
                        break;
                    case 6:
                        ProcessPayFlowPro();
                        break;
                    case 21:
                        ProcessEngineDoc();
                        break;
                    case 36:
                        ProcessPaymentsGateway();
                        break;
                    case 83:
                        ProcessPaymentCheck();
                        break;
                    case 70:
                        ProcessPayTrace();
                        break;
                    case 97:
                    case 98:
                        ProcessRepay();
                        break;
                    case 9:
                        ProcessFieldsRequest();
                        break;
                    case 8:
                        ProcessOnlineCheck();
                        break;
                    case 30:
                        ProcessCheckVerify();
                        break;
                    case 61:
                        ProcessQbms();
                        break;
                    case 50:
                        ProcessFixedWidth();
                        break;
                    case 45:
                        ProcessSterling();
                        break;
                    case 44:
                        ProcessCheckVerify();
                        break;
                    case 40:
                        ProcessTransFirst();
                        break;
                    case 74:
                        ProcessPaymentCheck();
                        break;
                    case 19:
                        ProcessSavingsFlag();
                        break;
                    case 7:
                        this.ProcessUsaEpay();
                        break;
                    case 54:
                        ProcessPaymentCheck();
                        break;
                    case 87:
                        ProcessInterfaceDriver();
                        break;
                    case 34:
                        ProcessLinkPoint();
                        break;
                    default:
                        throw new GatewayException(508, "Gateway does not contain a method definition.");
                }
            }
            catch (GatewayException ex)
            {
                // Restores the saved URL, clears the reference number and puts the saved payment
                // type back before rethrowing. Only GatewayException is caught, so other exception
                // types skip this clean-up.
                L(savedUrl.G());
                SetReferenceNumber("");
                SetPaymentType(savedPaymentType);
                throw ex;
            }
            // Runs the same clean-up on success. The reference number is cleared after every
            // finished run, so each credit or void has to set it again.
            L(savedUrl.G());
            SetReferenceNumber("");
            SetPaymentType(savedPaymentType);
            return result;
        }
        /// <summary>
        /// Adds paytype=check only for sales and credits. After that come the non-empty fields, the
        /// send, a name/value parse and CollectFields.
        /// </summary>
        private int ProcessPayTypeCheck()
        {
            int result = 0;
            if (GetTransactionType() == 0 || GetTransactionType() == 1)
                y("paytype", "check");
            AddFormFields(false);
            SendRequest();
            ParseNameValueResponse(responseValues.GetBillingCountry());
            responseValues.CollectFields();
            return result;
        }
        /// <summary>
        /// Voids blank the amount and send only fields 1 and 30. Every other type sends all fields,
        /// including empty ones, plus a transactioncode made from FieldValue(5) and FieldValue(25).
        /// The URL gets an operation name appended, and the reply is read by path when it contains
        /// "&lt;string"; otherwise the generic XML parser handles it.
        /// </summary>
        internal protected int ProcessTransactionXml()
        {
            int result = 0;
            // SetAmount("") on a void stays in effect after the call, because ProcessTransaction
            // does not restore the amount.
            if (!(GetTransactionType() != 2))
                SetAmount("");
            TextBuilder text = new TextBuilder();
            if (!(GetTransactionType() != 2))
            {
                y(FieldName(1), FieldValue(1));
                y(FieldName(30), FieldValue(30));
            }
            else
            {
                AddFormFields(true);
                text.P(FieldValue(5));
                text.P(FieldValue(25));
                y("transactioncode", text.G());
            }
            TextBuilder url = new TextBuilder();
            url.H(((BufferBase)this).M());
            // When url.G("gateway.asmx") is true, "/" is appended. When url.G("/") is then true,
            // VoidTransaction or SaveSingleTransaction is appended. A URL that passes neither test
            // is used as given.
            if (!(!url.G("gateway.asmx")))
            {
                url.P("/");
            }
            if (!(!url.G("/")))
            {
                if (!(GetTransactionType() != 2))
                    url.P("VoidTransaction");
                else
                    url.P("SaveSingleTransaction");
            }
            // eed is added only for the SaveSingleTransaction and SaveRecurringTransaction
            // operations, and only when ExtraNames.T("eed") is -1, so an eed the caller supplies
            // is kept. Its value joins the first three dateParts entries filled by T.
            if (!(!url.G("SaveSingleTransaction") && !url.G("SaveRecurringTransaction")))
            {
                if (!(ExtraNames.T("eed") != -1))
                {
                    StringList dateParts = new StringList();
                    TextBuilder date = new TextBuilder();
                    T(dateParts, true, true);
                    date.P(dateParts.P(0));
                    date.P(dateParts.P(1));
                    date.P(dateParts.P(2));
                    y("eed", date.G());
                }
            }
            L(url.G());
            SendRequest();
            text.j();
            text.H(responseValues.GetBillingCountry());
            text.H(PaymentGateway.ByteConverter.Y(9, text.G()));
            // "<string" marks a reply that is read by path. Code goes to index 0, Message to index
            // 1 and Value to index 3.
            int start = text.l("<string");
            if (!(start == -1))
            {
                try
                {
                    GatewayResponse2 reader = new GatewayResponse2(null, new Object());
                    reader.n();
                    reader.v(true);
                    reader.D(text.G());
                    reader.Cr("/string/Response/Code");
                    h(0, reader.Dt());
                    if (H(responseValues.GetBillingState(), "856") == 0)
                        responseValues.SetIsEnabled(true);
                    reader.Cr("/string/Response/Message");
                    h(1, reader.Dt());
                    reader.Cr("/string/Response/Value");
                    h(3, reader.Dt());
                }
                catch (GatewayException)
                {
                }
            }
            else
            {
                ParseXmlResponse(text.G());
            }
            UpdateApproval();
            return result;
        }
        /// <summary>
        /// Requires the shopperIP special field; a B of 0 throws 593. The SOAP body's operation
        /// element is named by FieldValue(25). Sales send a paymentRequest, while credits and voids
        /// send a modificationRequest that carries the reference. A GatewayException from the post
        /// is swallowed, and the outcome is judged only by ParseAdyenResponse.
        /// </summary>
        private int ProcessAdyen()
        {
            int result = 0;
            if (((TextHelper)this).B(base.c("shopperIP")) == 0)
                throw new GatewayException(593, "You must specify the 'shopperIP' SpecialField for this gateway.");
            TextBuilder request = new TextBuilder();
            TextBuilder paymentNamespace = new TextBuilder();
            TextBuilder commonNamespace = new TextBuilder();
            paymentNamespace.H("http://payment.services.adyen.com");
            commonNamespace.H("http://common.services.adyen.com");
            request.P("<?xml version=\"1.0\"?>\r\n");
            request.P("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" \r\n");
            request.P("               xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" \r\n ");
            request.P("               xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n");
            request.P("  <soap:Body>\r\n");
            request.P("<");
            request.P(FieldValue(25));
            request.P(" xmlns=\"");
            request.P(paymentNamespace.G());
            request.P("\">\r\n");
            switch (GetTransactionType())
            {
                case 0:
                    request.P("    <ns1:paymentRequest>\r\n");
                    // The amount block is left out when B(amount) is not positive. The currency
                    // falls back to "USD" when B(F()) is not positive.
                    if (!(((TextHelper)this).B(GetAmount()) <= 0))
                    {
                        request.P("      <amount xmlns=\"http://payment.services.adyen.com\">\r\n");
                        AppendNamespacedElement(request, "currency", ((TextHelper)this).B(F()) > 0 ? F() : "USD", commonNamespace.G());
                        AppendNamespacedElement(request, FieldName(26), FieldValue(26), commonNamespace.G());
                        request.P("      </amount>\r\n");
                    }
                    request.P("      <bankAccount xmlns=\"http://payment.services.adyen.com\">\r\n");
                    // The bankAccount block sends fields 3, 2, the countryCode special field, 7, 6
                    // and 5 through base.d.r.
                    base.d.r(request, FieldName(3), FieldValue(3));
                    base.d.r(request, FieldName(2), FieldValue(2));
                    base.d.r(request, "countryCode", base.c("countryCode"));
                    base.d.r(request, FieldName(7), FieldValue(7));
                    base.d.r(request, FieldName(6), FieldValue(6));
                    base.d.r(request, FieldName(5), FieldValue(5));
                    request.P("      </bankAccount>\r\n");
                    AppendNamespacedElement(request, "merchantAccount", c(), paymentNamespace.G());
                    AppendNamespacedElement(request, FieldName(29), FieldValue(29), paymentNamespace.G());
                    AppendNamespacedElement(request, FieldName(22), FieldValue(22), paymentNamespace.G());
                    AppendNamespacedElement(request, "shopperIP", base.c("shopperIP"), paymentNamespace.G());
                    AppendNamespacedElement(request, FieldName(13), FieldValue(13), paymentNamespace.G());
                    request.P("</ns1:paymentRequest>\r\n");
                    break;
                case 1:
                case 2:
                    // Blanking the amount before the B check removes the modificationAmount block
                    // from voids. The amount stays blank after the call.
                    if (GetTransactionType() == 2)
                        SetAmount("");
                    request.P("<ns1:modificationRequest>\r\n");
                    AppendNamespacedElement(request, "merchantAccount", c(), paymentNamespace.G());
                    if (!(((TextHelper)this).B(GetAmount()) <= 0))
                    {
                        request.P("<modificationAmount xmlns=\"");
                        request.P(paymentNamespace.G());
                        request.P("\">\r\n");
                        AppendNamespacedElement(request, "currency", ((TextHelper)this).B(F()) > 0 ? F() : "USD", commonNamespace.G());
                        AppendNamespacedElement(request, FieldName(26), FieldValue(26), commonNamespace.G());
                        request.P("</modificationAmount>\r\n");
                    }
                    AppendNamespacedElement(request, FieldName(30), FieldValue(30), paymentNamespace.G());
                    request.P("</ns1:modificationRequest>\r\n");
                    break;
                default:
                    throw new GatewayException(511, "Invalid transaction type for this gateway.");
            }
            request.P("    </");
            request.P(FieldValue(25));
            request.P(">\r\n");
            request.P("  </soap:Body>\r\n");
            request.P("</soap:Envelope>\r\n");
            // The post uses the base.j() and u() values, which FieldValue also returns for indexes
            // 0 and 1.
            VU("application/soap+xml");
            VY(request.K());
            Ve(base.j());
            Vc(u());
            try
            {
                PostRequestBody();
            }
            catch (GatewayException)
            {
            }
            ParseAdyenResponse(responseValues.GetBillingCountry());
            return result;
        }
        /// <summary>
        /// Appends &lt;name xmlns="ns"&gt;value&lt;/name&gt; and a CRLF. The value goes through
        /// SecurityElement.Escape, which turns &lt;, &gt;, &amp;, " and ' into XML entities; name
        /// and namespace are written unescaped. A value whose B is 0 adds nothing.
        /// </summary>
        private int AppendNamespacedElement(TextBuilder target, string name, string value, string ns)
        {
            int result = 0;
            if (((TextHelper)this).B(value) == 0)
                return 0;
            target.P("<");
            target.P(name);
            target.P(" xmlns=\"");
            target.P(ns);
            target.P("\">");
            target.P(SecurityElement.Escape(value));
            target.P("</");
            target.P(name);
            target.P(">\r\n");
            return result;
        }
        /// <summary>
        /// After generic XML parsing, the ShippingState value moves into BillingState when
        /// BillingState's B is 0 and ShippingState's B is positive, and UpdateApproval runs again
        /// on that slot. Then the additionalData entries are read, and any GatewayException in that
        /// walk is swallowed.
        /// </summary>
        private int ParseAdyenResponse(string response)
        {
            int result = 0;
            ParseXmlResponse(response);
            GatewayResponse2 reader;
            if (((TextHelper)this).B(responseValues.GetBillingState()) == 0 && ((TextHelper)this).B(responseValues.GetShippingState()) > 0)
            {
                responseValues.SetBillingState(responseValues.GetShippingState());
                responseValues.SetShippingState("");
            }
            UpdateApproval();
            reader = new GatewayResponse2(null, new Object());
            try
            {
                reader.QE();
                reader.v(true);
                reader.D(response);
                reader.Cr("/Envelope/Body/[1]/[1]/additionalData");
                int count = reader.Dc();
                // Entries are addressed by 1-based position, from [1] to the count from
                // reader.Dc(). The key for avsResult fills BillingCity and the key for cvcResult
                // fills BillingZip; other keys are ignored.
                for (int index = 1; index <= count; index++)
                {
                    TextBuilder path = new TextBuilder();
                    TextBuilder key = new TextBuilder();
                    TextBuilder value = new TextBuilder();
                    path.H("/Envelope/Body/[1]/[1]/additionalData/[");
                    path.e(index);
                    path.P("]/key");
                    reader.Cr(path.G());
                    key.H(reader.Dt());
                    reader.Cr("../value");
                    value.H(reader.Dt());
                    if (key.n("avsResult"))
                        responseValues.SetBillingCity(value.G());
                    else
                    {
                        if (key.n("cvcResult"))
                            responseValues.SetBillingZip(value.G());
                    }
                }
            }
            catch (GatewayException)
            {
            }
            return result;
        }
        /// <summary>
        /// Sends the non-empty fields and a bank account type, then parses a delimited reply. When
        /// B(base.w()) is positive, it also checks a hash against the reply.
        /// </summary>
        private int ProcessAuthorizeNet()
        {
            int result = 0;
            TextBuilder url = new TextBuilder();
            url.H(((BufferBase)this).M());
            AddFormFields(false);
            // Account type 0 with class 0 sends CHECKING, type 0 with class 1 sends
            // BUSINESSCHECKING, and type 1 with class 0 sends SAVINGS. Every other pair throws 593
            // before anything is sent. For example, type 1 with class 1 is rejected as Business
            // Savings.
            if (!(bankAccount.GetAccountType() != 0 || bankAccount.GetAccountClass() != 0))
            {
                y("x_bank_acct_type", "CHECKING");
            }
            else
            {
                if (!(bankAccount.GetAccountType() != 0 || !(bankAccount.GetAccountClass() == 1)))
                {
                    y("x_bank_acct_type", "BUSINESSCHECKING");
                }
                else
                {
                    if (!(bankAccount.GetAccountType() != 1 || bankAccount.GetAccountClass() != 0))
                    {
                        y("x_bank_acct_type", "SAVINGS");
                    }
                    else
                    {
                        throw new GatewayException(593, "A Business Savings account is not a valid AccountClass and AccountType for this gateway.");
                    }
                }
            }
            // x_solution_id is added only when test mode is off, B(solution id) is positive, and
            // url.PS is true for one of the two host strings.
            if (!(!(!testMode && ((TextHelper)this).B(GetSolutionId()) > 0) || !url.PS("secure.authorize.net") && !url.PS("secure2.authorize.net")))
            {
                y("x_solution_id", GetSolutionId());
            }
            SendRequest();
            // The reply delimiter defaults to ','. Each x_delim_char extra field overrides it with
            // value.PA(0), so the last such entry wins. A result of '\0' falls back to ','.
            char delimiter = ',';
            for (int index = 0; index < ExtraNames.P(); index++)
            {
                if (H("x_delim_char", ExtraNames.P(index)) == 0)
                {
                    TextBuilder value = new TextBuilder();
                    value.H(ExtraValues.P(index));
                    delimiter = value.PA(0);
                }
            }
            if (delimiter == '\0')
                delimiter = ',';
            ParseDelimitedResponse(responseValues.GetBillingCountry(), delimiter, true);
            // The hash is fed base.w(), base.j(), the ShippingCountry slot (index 3) and the
            // amount, in that order. When H(result, base.X.P(37)) is nonzero, it throws 542.
            if (!(((TextHelper)this).B(base.w()) <= 0))
            {
                HashBuilder hash = new HashBuilder();
                hash.H(base.w());
                hash.P(base.j());
                hash.P(responseValues.GetShippingCountry());
                hash.P(GetAmount());
                hash.M();
                hash.w();
                if (H(hash.G(), base.X.P(37)) != 0)
                    throw new GatewayException(542, "Hash data returned from server differs from computed hash. (Use Config method to add HASHVALUE).");
            }
            return result;
        }
        /// <summary>
        /// Builds a createTransactionRequest in this order: credentials from fields 0 and 1, then
        /// field 27, type, amount, a bankAccount payment block and an optional solution block.
        /// Credits then get the reference, and other types get customer and billTo blocks. Last
        /// comes one transactionSettings entry built from field 33's name and value.
        /// </summary>
        private int ProcessAuthorizeNetXml()
        {
            int result = 0;
            TextBuilder request = new TextBuilder();
            TextBuilder part = new TextBuilder();
            TextBuilder url = new TextBuilder();
            base.d.M(true);
            url.H(((BufferBase)this).M());
            request.P("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            request.P("<createTransactionRequest xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"AnetApi/xml/v1/schema/AnetApiSchema.xsd\">");
            request.P("<merchantAuthentication>");
            base.d.r(request, FieldName(0), FieldValue(0));
            base.d.r(request, FieldName(1), FieldValue(1));
            request.P("</merchantAuthentication>");
            base.d.r(request, FieldName(27), FieldValue(27));
            request.P("<transactionRequest>");
            base.d.r(request, FieldName(25), FieldValue(25));
            base.d.r(request, FieldName(26), FieldValue(26));
            part.j();
            request.P("<payment>");
            // Class 0 sends FieldValue(5) as the account type. Any other class sends
            // "businessChecking" for account type 0 and throws 593 for every other type.
            if (!(bankAccount.GetAccountClass() != 0))
            {
                base.d.r(part, FieldName(5), FieldValue(5));
            }
            else
            {
                if (!(bankAccount.GetAccountType() != 0))
                    base.d.r(part, FieldName(5), "businessChecking");
                else
                    throw new GatewayException(593, "Business Savings accounts are not supported by this gateway.");
            }
            base.d.r(part, FieldName(2), FieldValue(2));
            base.d.r(part, FieldName(3), FieldValue(3));
            base.d.r(part, FieldName(7), FieldValue(7));
            base.d.r(part, FieldName(31), FieldValue(31));
            base.d.r(part, FieldName(6), FieldValue(6));
            base.d.r(part, FieldName(32), FieldValue(32));
            base.d.r(request, "bankAccount", part.G());
            request.P("</payment>");
            // The solution block follows the same rule as ProcessAuthorizeNet, but with the two
            // api host strings.
            if (!(!(((TextHelper)this).B(GetSolutionId()) > 0 && !testMode) || !url.PS("api.authorize.net") && !url.PS("api2.authorize.net")))
            {
                request.P("<solution>");
                base.d.r(request, "id", GetSolutionId());
                request.P("</solution>");
            }
            // Credits send only the reference number, with no customer or billTo blocks. Sales and
            // voids send both blocks.
            if (!(!(GetTransactionType() == 1)))
            {
                base.d.r(request, FieldName(30), FieldValue(30));
            }
            else
            {
                part.j();
                if (!(GetCustomerType() == 0))
                {
                    if (GetCustomerType() == 1)
                        base.d.r(part, "type", "individual");
                    else
                        base.d.r(part, "type", "business");
                }
                base.d.r(part, FieldName(13), FieldValue(13));
                base.d.r(part, FieldName(22), FieldValue(22));
                base.d.r(request, "customer", part.G());
                part.j();
                base.d.r(part, FieldName(14), FieldValue(14));
                base.d.r(part, FieldName(15), FieldValue(15));
                base.d.r(part, FieldName(16), FieldValue(16));
                base.d.r(part, FieldName(18), FieldValue(18));
                base.d.r(part, FieldName(19), FieldValue(19));
                base.d.r(part, FieldName(20), FieldValue(20));
                base.d.r(part, FieldName(21), FieldValue(21));
                base.d.r(part, FieldName(23), FieldValue(23));
                base.d.r(part, FieldName(24), FieldValue(24));
                base.d.r(request, "billTo", part.G());
            }
            request.P("<transactionSettings>");
            part.j();
            base.d.r(part, "settingName", FieldName(33));
            base.d.r(part, "settingValue", FieldValue(33));
            base.d.r(request, "setting", part.G());
            request.P("</transactionSettings>");
            request.P("</transactionRequest>");
            request.P("</createTransactionRequest>");
            VU("text/xml");
            VY(request.K());
            PostRequestBody();
            ParseXmlResponse(responseValues.GetBillingCountry());
            GatewayResponse2 reader = new GatewayResponse2(null, new Object());
            reader.v(true);
            reader.D(responseValues.GetBillingCountry());
            // When reader.CC for the transactionResponse errors path is false, the message code
            // and text fill ShippingName and ShippingAddress. They come from the ErrorResponse
            // path when that exists and from createTransactionResponse otherwise. When that errors
            // path exists, the parsed slots are left as they are.
            if (!reader.CC("/createTransactionResponse/transactionResponse/errors"))
            {
                if (!reader.CC("/ErrorResponse/messages"))
                {
                    responseValues.SetShippingName(base.M("/createTransactionResponse/messages/message/code"));
                    responseValues.SetShippingAddress(base.M("/createTransactionResponse/messages/message/text"));
                }
                else
                {
                    responseValues.SetShippingName(base.M("/ErrorResponse/messages/message/code"));
                    responseValues.SetShippingAddress(base.M("/ErrorResponse/messages/message/text"));
                }
            }
            return result;
        }
        /// <summary>
        /// Sends the non-empty fields with tender_type=ACH. A GatewayException from the send is
        /// swallowed, and the BillingCountry text is parsed anyway.
        /// </summary>
        internal protected int ProcessAchTender()
        {
            int result = 0;
            AddFormFields(false);
            y("tender_type", "ACH");
            try
            {
                SendRequest();
            }
            catch (GatewayException)
            {
            }
            ParseNameValueResponse(responseValues.GetBillingCountry());
            responseValues.CollectFields();
            return result;
        }
        /// <summary>
        /// PAYMENT_ACCOUNT joins fields 5, 2 and 3 with ':'. TAMPER_PROOF_SEAL hashes fields 1, 0,
        /// 25, 26, 30 and 14 and that joined value, in that order, so changing any of them or their
        /// order changes the seal. USER_ID is sent when B(c()) is positive, and errors from the
        /// send are swallowed.
        /// </summary>
        private int ProcessBluePay()
        {
            int result = 0;
            TextBuilder paymentAccount = new TextBuilder();
            AddFormFields(false);
            paymentAccount.P(FieldValue(5));
            paymentAccount.P(":");
            paymentAccount.P(FieldValue(2));
            paymentAccount.P(":");
            paymentAccount.P(FieldValue(3));
            y("PAYMENT_ACCOUNT", paymentAccount.G());
            HashBuilder seal = new HashBuilder();
            seal.P(FieldValue(1));
            seal.P(FieldValue(0));
            seal.P(FieldValue(25));
            seal.P(FieldValue(26));
            seal.P(FieldValue(30));
            seal.P(FieldValue(14));
            seal.P(paymentAccount.G());
            seal.M();
            seal.w();
            seal.e();
            y("TAMPER_PROOF_SEAL", seal.G());
            if (((TextHelper)this).B(c()) > 0)
            {
                y("USER_ID", c());
            }
            try
            {
                SendRequest();
            }
            catch (GatewayException)
            {
            }
            ParseBluePayResponse(responseValues.GetBillingCountry());
            return result;
        }
        /// <summary>
        /// After the name/value parse and CollectFields, a j(BillingState, "1") that is nonzero
        /// copies ShippingZip into ShippingAddress and BillingState into ShippingName.
        /// </summary>
        private int ParseBluePayResponse(string response)
        {
            int result = 0;
            ParseNameValueResponse(responseValues.GetBillingCountry());
            responseValues.CollectFields();
            if (j(responseValues.GetBillingState(), "1") != 0)
            {
                responseValues.SetShippingAddress(responseValues.GetShippingZip());
                responseValues.SetShippingName(responseValues.GetBillingState());
            }
            return result;
        }
        internal protected int ProcessBlueSnapRequest()
        {
            int result = 0;
            TextBuilder url = new TextBuilder();
            // Per the messages, MerchantLogin (field 0) and MerchantPassword (field 1) must have a
            // nonzero B, otherwise 511 is thrown.
            if (!(((TextHelper)this).B(FieldValue(0)) != 0))
                throw new GatewayException(511, "This Gateway requires the MerchantLogin property to be specified.");
            if (!(((TextHelper)this).B(FieldValue(1)) != 0))
                throw new GatewayException(511, "This Gateway requires the MerchantPassword property to be specified.");
            TextBuilder id = new TextBuilder();
            // The id is the reference number when its B is nonzero, and the transaction id
            // otherwise. Credits and retrievals throw 511 when the chosen id's B is 0.
            id.H(((TextHelper)this).B(GetReferenceNumber()) != 0 ? GetReferenceNumber() : GetTransactionId());
            if (!(!(!(blueSnapRetrieve || GetTransactionType() == 1)) || ((TextHelper)this).B(id.G()) != 0))
                throw new GatewayException(511, "A transaction ID is required for BlueSnap Credits (refunds) and transaction retrievals.");
            url.H(((BufferBase)this).M());
            // Passes the two base.a entries to url.H in an order that depends on test mode: entry
            // 0 then 1 in test mode, and 1 then 0 otherwise.
            url.H(base.a.P(GetTestMode() ? 0 : 1), base.a.P(GetTestMode() ? 1 : 0));
            // Credits call url.H("alt-transactions", "transactions") and append '/', the id and
            // "/refund". Retrievals append '/' and the id. Sales keep the URL as it stands.
            if (!(GetTransactionType() != 1))
            {
                url.H("alt-transactions", "transactions");
                url.m('/');
                url.P(id.G());
                url.P("/refund");
            }
            else
            {
                if (blueSnapRetrieve)
                {
                    url.m('/');
                    url.P(id.G());
                }
            }
            TextBuilder value = new TextBuilder();
            // Credits send no body. amount, reason and vendoramount each go into the query as '&',
            // the name and the Pm-encoded value, and only when present. query.v(1) is applied
            // before the query follows '?'.
            if (!(GetTransactionType() != 1))
            {
                TextBuilder query = new TextBuilder();
                if (!(((TextHelper)this).B(GetAmount()) <= 0))
                {
                    query.m('&');
                    query.P("amount=");
                    query.Pm(GetAmount());
                }
                value.H(base.c("reason"));
                if (!(value.r() <= 0))
                {
                    query.m('&');
                    query.P("reason=");
                    query.Pm(value.G());
                }
                value.H(base.c("vendoramount"));
                if (!(value.r() <= 0))
                {
                    query.m('&');
                    query.P("vendoramount=");
                    query.Pm(value.G());
                }
                if (!(query.r() <= 0))
                {
                    query.v(1);
                    url.m('?');
                    url.P(query.G());
                }
            }
            else
            {
                if (!blueSnapRetrieve)
                {
                    JsonWriter request = new JsonWriter(null, this);
                    JsonWriter part = new JsonWriter(null, this);
                    TextBuilder partText = new TextBuilder();
                    request.K();
                    // authorizedByShopper is "true" only when paymentType is 0.
                    request.O("authorizedByShopper", paymentType == 0 ? "true" : "false", 4);
                    G(request, FieldName(26), GetAmount(), 3);
                    G(request, "currency", ((TextHelper)this).B(F()) > 0 ? F() : "USD", 2);
                    G(request, FieldName(29), GetMerchantTransactionId(), 2);
                    G(request, FieldName(28), FieldValue(28), 2);
                    G(request, "vaultedShopperId", base.c("vaultedShopperId"), 3);
                    G(request, "transactionMetaData", GetTransactionMetaData(), 0);
                    part.K();
                    G(part, FieldName(3), FieldValue(3), 2);
                    G(part, FieldName(2), FieldValue(2), 2);
                    partText.H(part.L());
                    // When partText.w("{") is false after the routing and holder fields,
                    // accountType is added, built from FieldValue(4) followed by FieldValue(5).
                    if (!partText.w("{"))
                    {
                        partText.j();
                        partText.H(FieldValue(4));
                        partText.P(FieldValue(5));
                        G(part, FieldName(5), partText.G(), 2);
                    }
                    partText.j();
                    part.O();
                    partText.H(part.L());
                    request.O("ecpTransaction", partText.G(), 0);
                    part.x();
                    partText.j();
                    part.K();
                    G(part, FieldName(14), FieldValue(14), 2);
                    G(part, FieldName(15), FieldValue(15), 2);
                    G(part, FieldName(12), FieldValue(12), 2);
                    G(part, FieldName(22), FieldValue(22), 2);
                    G(part, FieldName(23), FieldValue(23), 2);
                    G(part, FieldName(16), FieldValue(16), 2);
                    G(part, FieldName(17), FieldValue(17), 2);
                    G(part, FieldName(18), FieldValue(18), 2);
                    G(part, FieldName(19), FieldValue(19), 2);
                    G(part, FieldName(20), FieldValue(20), 2);
                    G(part, FieldName(21), FieldValue(21), 2);
                    G(part, FieldName(13), FieldValue(13), 2);
                    G(part, "personalIdentificationNumber", base.c("personalIdentificationNumber"), 2);
                    part.O();
                    partText.H(part.L());
                    // payerInfo, transactionFraudInfo and vendorInfo are attached only when
                    // partText.w("{}") is false for their text.
                    if (!partText.w("{}"))
                    {
                        request.O("payerInfo", partText.G(), 0);
                    }
                    part.x();
                    partText.j();
                    part.K();
                    G(part, "firstName", base.c("shipFirstName"), 2);
                    G(part, "lastName", base.c("shipLastName"), 2);
                    G(part, "address1", base.c("shipAddress1"), 2);
                    G(part, "address2", base.c("shipAddress2"), 2);
                    G(part, "city", base.c("shipCity"), 2);
                    G(part, "state", base.c("shipState"), 2);
                    G(part, "zip", base.c("shipZip"), 2);
                    G(part, "country", base.c("shipCountry"), 2);
                    part.O();
                    partText.H(part.L());
                    part.x();
                    part.K();
                    // shippingContactInfo is written into the same part that later becomes
                    // transactionFraudInfo, so it ends up nested inside that object.
                    if (!partText.w("{}"))
                    {
                        part.O("shippingContactInfo", partText.G(), 0);
                    }
                    partText.j();
                    G(part, "fraudSessionId", base.c("fraudSessionId"), 2);
                    G(part, "company", base.c("company"), 2);
                    G(part, "enterpriseSiteId", base.c("enterpriseSiteId"), 2);
                    G(part, "shopperIpAddress", base.e(), 2);
                    G(part, "enterpriseUdfs", GetEnterpriseUdfs(), 0);
                    part.O();
                    partText.H(part.L());
                    if (!partText.w("{}"))
                    {
                        request.O("transactionFraudInfo", partText.G(), 0);
                    }
                    part.x();
                    partText.j();
                    part.K();
                    G(part, "vendorId", base.c("vendorId"), 3);
                    G(part, "commissionPercent", base.c("commissionPercent"), 3);
                    G(part, "commissionAmount", base.c("commissionAmount"), 3);
                    part.O();
                    partText.H(part.L());
                    if (!partText.w("{}"))
                    {
                        request.O("vendorInfo", partText.G(), 0);
                    }
                    request.O();
                    // The finished JSON passes through ByteConverter.bj before VY.
                    VY(PaymentGateway.ByteConverter.bj(request.L()));
                }
            }
            VU("application/json");
            VT("application/json");
            Ve(base.j());
            Vc(u());
            L(url.G());
            if (!(!(GetTransactionType() == 1)))
            {
                // Credits are sent with PUT through mQ. Sales and retrievals keep the default
                // method.
                mQ("PUT");
            }
            try
            {
                // Retrievals go through PostRequest, and the others through PostRequestBody. A
                // GatewayException is swallowed so that the reply checks below decide the outcome.
                if (blueSnapRetrieve)
                    PostRequest();
                else
                    PostRequestBody();
            }
            catch (GatewayException)
            {
            }
            // A credit for which ((IProxyHost)this).L() is true is marked approved and returns
            // before any body parsing.
            if (!(GetTransactionType() != 1 || !((IProxyHost)this).L()))
            {
                responseValues.SetIsEnabled(true);
                return result;
            }
            if (!(((TextHelper)this).B(responseValues.GetBillingCountry()) <= 0))
            {
                ParseJsonResponse(responseValues.GetBillingCountry());
            }
            // When the parsed BillingState has a B of 0, it takes QT(dm()) instead.
            if (!(((TextHelper)this).B(responseValues.GetBillingState()) != 0))
            {
                responseValues.SetBillingState(QT(dm()));
            }
            if (!(((TextHelper)this).B(responseValues.GetBillingCountry()) <= 0))
            {
                // When awx.z("/json/message") is true, BillingState takes message/[1]/code, and
                // errors from that lookup are ignored. Otherwise a retrieval reply is unpacked by
                // ParseBlueSnapRetrieval, whose result becomes the return value.
                if (!(!awx.z("/json/message")))
                {
                    try
                    {
                        awx.ut("/json/");
                        responseValues.SetBillingState(base.M("message/[1]/code"));
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    if (!(!blueSnapRetrieve))
                    {
                        result = ParseBlueSnapRetrieval();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Copies a retrieval reply into the settings: ids, amount, descriptor, customer, company,
        /// bank account, currency and metadata. It also fills the BillingState, ShippingCountry and
        /// ShippingCity slots. responseValues is reset, but the reply text in BillingCountry is
        /// saved first and put back, so later code can still read it.
        /// </summary>
        private int ParseBlueSnapRetrieval()
        {
            int result = 0;
            TextBuilder value = new TextBuilder();
            awx.ut("/json/");
            transactionId.H(base.M("transactionId"));
            amount.H(base.M("amount"));
            softDescriptor.H(base.M("softDescriptor"));
            merchantTransactionId.H(base.M("merchantTransactionId"));
            customer.Reset();
            customer.SetId(base.M("payerInfo/merchantShopperId"));
            customer.SetFirstName(base.M("payerInfo/firstName"));
            customer.SetLastName(base.M("payerInfo/lastName"));
            customer.SetAddress(base.M("payerInfo/address"));
            customer.SetAddress2(base.M("payerInfo/address2"));
            customer.SetCity(base.M("payerInfo/city"));
            customer.SetState(base.M("payerInfo/state"));
            customer.SetZip(base.M("payerInfo/zip"));
            customer.SetCountry(base.M("payerInfo/country"));
            customer.SetEmail(base.M("payerInfo/email"));
            customer.SetPhone(base.M("payerInfo/phone"));
            companyName.H(base.M("payerInfo/companyName"));
            value.H(responseValues.GetBillingCountry());
            responseValues.Reset();
            responseValues.SetBillingCountry(value.G());
            responseValues.SetBillingState(base.M("processingInfo/processingStatus"));
            responseValues.SetShippingCountry(base.M("transactionId"));
            responseValues.SetShippingCity(base.M("merchantTransactionId"));
            UpdateApproval();
            bankAccount.Reset();
            bankAccount.SetRoutingNumber(base.M("ecpTransaction/accountNumber"));
            bankAccount.SetAccountHolder(base.M("ecpTransaction/routingNumber"));
            value.H(base.M("ecpTransaction/accountType"));
            // The account class becomes 0 when value.PS("CONSUMER") is true and 1 otherwise, and
            // the account type becomes 0 for "CHECKING" and 1 otherwise. When value.r() is 0, both
            // keep the values left by the reset.
            if (!(value.r() <= 0))
            {
                bankAccount.SetAccountClass(value.PS("CONSUMER") ? 0 : 1);
                bankAccount.SetAccountType(value.PS("CHECKING") ? 0 : 1);
            }
            base.u(base.M("currency"));
            // When awx.uu finds transactionMetaData, awx.v(true) is in effect while Pe() is read,
            // and awx.ut("/json/") runs again before v(false). Without that node, the metadata is
            // cleared.
            if (!(!awx.uu("/json/transactionMetaData")))
            {
                awx.v(true);
                value.H(awx.Pe());
                value.H();
                SetTransactionMetaData(value.G());
                awx.ut("/json/");
                awx.v(false);
            }
            else
            {
                SetTransactionMetaData("");
            }
            // ResetResponseBuffer runs before the A calls. Each A call is made only when its
            // value's r() is positive.
            ResetResponseBuffer();
            value.H(base.M("vaultedShopperId"));
            if (!(value.r() <= 0))
            {
                A("vaultedShopperId", value.G());
            }
            value.H(base.M("payerInfo/personalIdentificationNumber"));
            if (!(value.r() <= 0))
            {
                A("personalIdentificationNumber", value.G());
            }
            value.H(base.M("vendorInfo/vendorId"));
            if (!(value.r() <= 0))
            {
                A("vendorId", value.G());
            }
            value.H(base.M("vendorInfo/commissionPercent"));
            if (!(value.r() <= 0))
            {
                A("commissionPercent", value.G());
            }
            value.H(base.M("vendorInfo/commissionAmount"));
            if (!(value.r() <= 0))
            {
                A("commissionAmount", value.G());
            }
            SetEnterpriseUdfs("");
            return result;
        }
        /// <summary>
        /// A credit whose B(reference) is positive sends login, password, type=refund, amount and
        /// reference. A void sends login, password, field 25, reference and the payment special
        /// field. Every other case, including a credit without a reference, sends all non-empty
        /// fields.
        /// </summary>
        private int ProcessTypedGateway()
        {
            int result = 0;
            if (!(GetTransactionType() != 1 || !(((TextHelper)this).B(GetReferenceNumber()) > 0)))
            {
                y(FieldName(0), FieldValue(0));
                y(FieldName(1), FieldValue(1));
                y("type", "refund");
                y(FieldName(26), FieldValue(26));
                y(FieldName(30), FieldValue(30));
            }
            else
            {
                if (!(GetTransactionType() != 2))
                {
                    y(FieldName(0), FieldValue(0));
                    y(FieldName(1), FieldValue(1));
                    y(FieldName(25), FieldValue(25));
                    y(FieldName(30), FieldValue(30));
                    y("payment", base.c("payment"));
                }
                else
                {
                    AddFormFields(false);
                }
            }
            SendRequest();
            ParseNameValueResponse(responseValues.GetBillingCountry());
            responseValues.CollectFields();
            return result;
        }
        /// <summary>
        /// Builds an EngineDocList document with typed elements and posts it. The Mode element uses
        /// the Mode special field when its B is positive, and FieldValue(33) otherwise.
        /// </summary>
        private int ProcessEngineDoc()
        {
            int result = 0;
            TextBuilder request = new TextBuilder();
            request.P("<?xml version=\"1.0\" encoding=\"UTF-8\" ?> \n");
            request.P("<EngineDocList>\n");
            request.P("  <DocVersion DataType=\"String\">1.0</DocVersion>\n");
            request.P("  <EngineDoc>\n");
            request.P("    <ContentType DataType=\"String\">OrderFormDoc</ContentType>\n");
            request.P("    <User>");
            AppendDataTypeElement(request, "Alias", base.A(), "String");
            AppendDataTypeElement(request, "ClientId", c(), "S32");
            AppendDataTypeElement(request, FieldName(0), FieldValue(0), "String");
            AppendDataTypeElement(request, FieldName(1), FieldValue(1), "String");
            request.P("    </User>\n");
            request.P("    <Instructions>\n");
            request.P("      <Pipeline DataType=\"String\">Payment</Pipeline>\n");
            request.P("    </Instructions>\n");
            request.P("    <OrderFormDoc>\n");
            TextBuilder mode = new TextBuilder();
            mode.H(FieldValue(33));
            if (!(((TextHelper)this).B(base.c("Mode")) <= 0))
                mode.H(base.c("Mode"));
            AppendDataTypeElement(request, FieldName(33), mode.G(), "String");
            // Credits and voids send only the reference (field 30). Every other type sends field
            // 27 and a Consumer block holding the email, a Check payment block and an optional
            // BillTo.
            if (!(GetTransactionType() != 1 && !(GetTransactionType() == 2)))
            {
                AppendDataTypeElement(request, FieldName(30), FieldValue(30), "String");
            }
            else
            {
                AppendDataTypeElement(request, FieldName(27), FieldValue(27), "String");
                request.P("      <Consumer>\n");
                AppendDataTypeElement(request, FieldName(22), FieldValue(22), "String");
                request.P("        <PaymentMech>\n");
                request.P("          <Type DataType=\"String\">Check</Type>\n");
                request.P("          <Check>\n");
                AppendDataTypeElement(request, "AuthType", base.c("AuthType"), "S32");
                AppendDataTypeElement(request, FieldName(2), FieldValue(2), "String");
                AppendDataTypeElement(request, FieldName(3), FieldValue(3), "String");
                AppendDataTypeElement(request, FieldName(5), FieldValue(5), "S32");
                AppendDataTypeElement(request, FieldName(32), FieldValue(32), "String");
                AppendDataTypeElement(request, FieldName(4), FieldValue(4), "S32");
                AppendDataTypeElement(request, FieldName(31), FieldValue(31), "String");
                request.P("          </Check>\n");
                request.P("        </PaymentMech>\n");
                // BillTo is written only when IsBillingAddressEmpty is false.
                if (!IsBillingAddressEmpty())
                {
                    request.P("        <BillTo>\n");
                    request.P("          <Location>\n");
                    AppendDataTypeElement(request, FieldName(22), FieldValue(22), "String");
                    AppendDataTypeElement(request, FieldName(13), FieldValue(13), "String");
                    AppendDataTypeElement(request, FieldName(24), FieldValue(24), "String");
                    AppendDataTypeElement(request, FieldName(23), FieldValue(23), "String");
                    request.P("            <Address>\n");
                    AppendDataTypeElement(request, FieldName(16), FieldValue(16), "String");
                    AppendDataTypeElement(request, FieldName(17), FieldValue(17), "String");
                    AppendDataTypeElement(request, FieldName(20), FieldValue(20), "String");
                    AppendDataTypeElement(request, FieldName(18), FieldValue(18), "String");
                    AppendDataTypeElement(request, FieldName(19), FieldValue(19), "String");
                    AppendDataTypeElement(request, FieldName(14), FieldValue(14), "String");
                    AppendDataTypeElement(request, FieldName(15), FieldValue(15), "String");
                    AppendDataTypeElement(request, FieldName(12), FieldValue(12), "String");
                    AppendDataTypeElement(request, FieldName(21), FieldValue(21), "String");
                    request.P("            </Address>\n");
                    request.P("          </Location>\n");
                    request.P("        </BillTo>\n");
                }
                request.P("      </Consumer>\n");
            }
            request.P("      <Transaction>\n");
            AppendDataTypeElement(request, FieldName(29), FieldValue(29), "String");
            AppendDataTypeElement(request, FieldName(25), FieldValue(25), "String");
            // The amount goes inside CurrentTotals as a Money element only when B(amount) is
            // positive.
            if (!(((TextHelper)this).B(GetAmount()) <= 0))
            {
                request.P("        <CurrentTotals>\n");
                request.P("          <Totals>\n");
                AppendDataTypeElement(request, FieldName(26), FieldValue(26), "Money");
                request.P("          </Totals>\n");
                request.P("        </CurrentTotals>\n");
            }
            request.P("      </Transaction>\n");
            request.P("    </OrderFormDoc>\n");
            request.P("  </EngineDoc>\n");
            request.P("</EngineDocList>\n");
            VY(request.K());
            PostRequestBody();
            ParseXmlResponse(responseValues.GetBillingCountry());
            // When ShippingName.w("1") and ShippingAddress.w("Approved.") are both true, both
            // slots are cleared.
            if (!(!responseValues.ShippingName.w("1") || !responseValues.ShippingAddress.w("Approved.")))
            {
                responseValues.SetShippingName("");
                responseValues.SetShippingAddress("");
            }
            return result;
        }
        /// <summary>
        /// Adds nothing when B(value) is 0. Otherwise it writes a &lt;name DataType="..."&gt;
        /// element with the value escaped by SecurityElement.Escape. Money elements also get a
        /// Currency attribute: F(), or "840" when B(F()) is 0.
        /// </summary>
        private int AppendDataTypeElement(TextBuilder target, string name, string value, string dataType)
        {
            int result = 0;
            if (!(((TextHelper)this).B(value) != 0))
                return 0;
            TextBuilder element = new TextBuilder();
            element.H("<");
            element.P(name);
            element.P(" DataType=\"");
            element.P(dataType);
            if (!(!(H(dataType, "Money") == 0)))
            {
                element.P("\" Currency=\"");
                element.P(((TextHelper)this).B(F()) == 0 ? "840" : F());
            }
            element.P("\">");
            element.P(SecurityElement.Escape(value));
            element.P("</");
            element.P(name);
            element.P(">\n");
            target.P(element.G());
            return result;
        }
        /// <summary>
        /// True only when FieldValue 14 through 21 all have a B of 0. Email, id, fax, phone and
        /// company are not checked, even though the BillTo block writes them.
        /// </summary>
        private bool IsBillingAddressEmpty()
        {
            return ((TextHelper)this).B(FieldValue(16)) == 0 && ((TextHelper)this).B(FieldValue(17)) == 0 && ((TextHelper)this).B(FieldValue(20)) == 0 && ((TextHelper)this).B(FieldValue(18)) == 0 && ((TextHelper)this).B(FieldValue(19)) == 0 && ((TextHelper)this).B(FieldValue(14)) == 0 && ((TextHelper)this).B(FieldValue(15)) == 0 && ((TextHelper)this).B(FieldValue(21)) == 0;
        }
        private int ProcessCyberSource()
        {
            int result = 0;
            // A void sends field 0, field 29, voidService_run and the reference as
            // voidService_debitRequestID.
            if (!(GetTransactionType() != 2))
            {
                y(FieldName(0), FieldValue(0));
                y(FieldName(29), FieldValue(29));
                y("voidService_run", GetLevel2BoolText(true));
                y("voidService_debitRequestID", FieldValue(30));
            }
            else
            {
                AddFormFields(false);
                // Field 11 is sent as billTo_companyTaxID for account class 1 and as customer_ssn
                // for other classes, but only when its B is positive.
                if (!(((TextHelper)this).B(FieldValue(11)) <= 0))
                {
                    y(bankAccount.GetAccountClass() == 1 ? "billTo_companyTaxID" : "customer_ssn", FieldValue(11));
                }
                // Class 0 sends S for account type 1 and C for any other type. Other classes send
                // X for type 0 and throw 593 for any other type.
                if (!(bankAccount.GetAccountClass() != 0))
                {
                    if (!(bankAccount.GetAccountType() != 1))
                    {
                        y("check_accountType", "S");
                    }
                    else
                    {
                        y("check_accountType", "C");
                    }
                }
                else
                {
                    if (!(bankAccount.GetAccountType() != 0))
                    {
                        y("check_accountType", "X");
                    }
                    else
                        throw new GatewayException(593, "Business Savings accounts are not supported by this gateway.");
                }
                // Sales run ecDebitService. Credits run ecCreditService and pass the reference as
                // ecCreditService_debitRequestID.
                if (!(GetTransactionType() != 0))
                {
                    y("ecDebitService_run", GetLevel2BoolText(true));
                }
                else
                {
                    y("ecCreditService_run", GetLevel2BoolText(true));
                    y("ecCreditService_debitRequestID", FieldValue(30));
                }
            }
            TextBuilder request = new TextBuilder();
            request.P("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
            request.P("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\n");
            request.P("  <soap:Header>\n");
            request.P("    <wsse:Security mustUnderstand=\"1\" xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">\n");
            request.P("      <wsse:UsernameToken>\n");
            base.d.r(request, "wsse:Username", base.j());
            request.P("        <wsse:Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">");
            request.P(u());
            request.P("</wsse:Password>\n");
            request.P("      </wsse:UsernameToken>\n");
            request.P("    </wsse:Security>\n");
            request.P("  </soap:Header>\n");
            request.P("  <soap:Body Id=\"MsgBody\">\n");
            request.P("    <nvpRequest xmlns=\"urn:schemas-cybersource-com:transaction-data-1.28\">\n");
            // Each queued form field becomes a name=value line inside nvpRequest, separated by
            // "\n" with none after the last line. The SOAP header carries base.j() and u().
            for (int index = 0; index < base.K(); index++)
            {
                FormField field = base.K(index);
                request.P(field.n());
                request.P("=");
                if (!(!GetCyberSourceXmlEscape()))
                    request.Pu(field.O());
                else
                    request.P(field.O());
                if (!(index >= base.K() - 1))
                {
                    request.P("\n");
                }
            }
            request.P("</nvpRequest>");
            request.P("</soap:Body></soap:Envelope>");
            VY(request.K());
            // A failed post still parses the reply before rethrowing, so the slots describe the
            // failure.
            try
            {
                PostRequestBody();
            }
            catch (GatewayException ex)
            {
                ParseNameValueResponse(responseValues.GetBillingCountry());
                throw ex;
            }
            ParseNameValueResponse(responseValues.GetBillingCountry());
            // The ShippingZip slot (index 1) holds the reason code, and its n() value is replaced
            // with that code plus its description.
            SetCyberSourceReasonText(responseValues.ShippingZip.n());
            return result;
        }
        /// <summary>
        /// Rewrites the ShippingZip slot, starting from text.e(code). For a nonzero code it appends
        /// ": " and a fixed description, and codes not listed get "Unknown Reason Code.". For
        /// example, 204 appends the insufficient-funds text and 206 the unknown text; 0 keeps only
        /// the e(0) text.
        /// </summary>
        private int SetCyberSourceReasonText(int code)
        {
            TextBuilder text = new TextBuilder();
            text.e(code);
            if (!(code == 0))
            {
                text.P(": ");
                switch (code)
                {
                    case 100:
                        text.P("Successful transaction.");
                        break;
                    case 101:
                        text.P("The request is missing one or more required fields.");
                        break;
                    case 102:
                        text.P("One or more fields in the request contains invalid data.");
                        break;
                    case 150:
                        text.P("Error - General system failure.");
                        break;
                    case 151:
                        text.P("Error - The request was received but there was a server timeout. This error does not include timeouts between the client and the server.");
                        break;
                    case 152:
                        text.P("Error - The request was received, but a service did not finish running in time.");
                        break;
                    case 200:
                        text.P("The authorization request was approved by the issuing bank but declined by CyberSource because it did not pass the Address Verification Service (AVS) check.");
                        break;
                    case 201:
                        text.P("The issuing bank has questions about the request. You do not receive an authorization code programmatically, but you might receive one verbally by calling the processor.");
                        break;
                    case 202:
                        text.P("Expired card. You might also receive this if the expiration date you provided does not match the date the issuing bank has on file.");
                        break;
                    case 203:
                        text.P("General decline of the card. No other information provided by the issuing bank.");
                        break;
                    case 204:
                        text.P("Insufficient funds in the account.");
                        break;
                    case 205:
                        text.P("Stolen or lost card.");
                        break;
                    case 207:
                        text.P("Issuing bank unavailable.");
                        break;
                    case 208:
                        text.P("Inactive card or card not authorized for card-not-present transactions.");
                        break;
                    case 209:
                        text.P("American Express Card Identification Digits (CID) did not match.");
                        break;
                    case 210:
                        text.P("The card has reached the credit limit.");
                        break;
                    case 211:
                        text.P("Invalid card verification number.");
                        break;
                    case 221:
                        text.P("The customer matched an entry on the processor's negative file.");
                        break;
                    case 230:
                        text.P("The authorization request was approved by the issuing bank but declined by CyberSource because it did not pass the card verification (CV) check.");
                        break;
                    case 231:
                        text.P("Invalid account number.");
                        break;
                    case 232:
                        text.P("The card type is not accepted by the payment processor.");
                        break;
                    case 233:
                        text.P("General decline by the processor.");
                        break;
                    case 234:
                        text.P("There is a problem with your CyberSource merchant configuration.");
                        break;
                    case 235:
                        text.P("The requested amount exceeds the originally authorized amount. Occurs, for example, if you try to capture an amount larger than the original authorization amount.");
                        break;
                    case 236:
                        text.P("Processor failure.");
                        break;
                    case 237:
                        text.P("The authorization has already been reversed.");
                        break;
                    case 238:
                        text.P("The authorization has already been captured.");
                        break;
                    case 239:
                        text.P("The requested transaction amount must match the previous transaction amount.");
                        break;
                    case 240:
                        text.P("The card type sent is invalid or does not correlate with the credit card number.");
                        break;
                    case 241:
                        text.P("The request ID is invalid.");
                        break;
                    case 242:
                        text.P("You requested a capture, but there is no corresponding, unused authorization record. Occurs if there was not a previously successful authorization request or if the previously successful authorization has already been used by another capture request.");
                        break;
                    case 243:
                        text.P("The transaction has already been settled or reversed.");
                        break;
                    case 246:
                        text.P("The capture or credit is not voidable because the capture or credit information has already been submitted to your processor. Or, you requested a void for a type of transaction that cannot be voided.");
                        break;
                    case 247:
                        text.P("You requested a credit for a capture that was previously voided.");
                        break;
                    case 250:
                        text.P("Error - The request was received, but there was a timeout at the payment processor.");
                        break;
                    default:
                        text.P("Unknown Reason Code.");
                        break;
                }
            }
            responseValues.SetShippingZip(text.G());
            return 0;
        }
        /// <summary>
        /// Sends PaymentType=Check and the fields, plus NCNAccountType and NCNTran. NCNAccountType
        /// joins fields 4 and 5 with a space, and NCNTran joins fields 31 and 25. The
        /// comma-delimited reply is then spread over the slots from the base.X entries.
        /// </summary>
        private int ProcessNcn()
        {
            int result = 0;
            y("PaymentType", "Check");
            AddFormFields(false);
            TextBuilder text = new TextBuilder();
            text.H(FieldValue(4));
            text.P(" ");
            text.P(FieldValue(5));
            y("NCNAccountType", text.G());
            text.j();
            text.H(FieldValue(31));
            text.P(FieldValue(25));
            y("NCNTran", text.G());
            SendRequest();
            ParseDelimitedResponse(responseValues.GetBillingCountry(), ',', true);
            // Throws 512 when base.X.P() is 0 or base.X.F(0) is below 5.
            if (!(base.X.P() != 0 && !(base.X.F(0) < 5)))
                throw new GatewayException(512, "Truncated response from Gateway.");
            TextBuilder first = new TextBuilder();
            text.j();
            text.H(base.X.P(0));
            // text.PA(0) of entry 0 sets the status: 'Y' gives index 0 "0", 'N' gives "1" and 'U'
            // gives "2". Any other character goes to K(0, ...).
            switch (text.PA(0))
            {
                case 'Y':
                    h(0, "0");
                    first.H(base.X.P(0));
                    // For 'Y', when first.l(" ") is positive, index 2 receives text.T(base.X.F(0)
                    // - 6, base.X.F(0)) taken from entry 0.
                    if (!(!(first.l(" ") > 0)))
                    {
                        text.H(base.X.P(0));
                        text.T(base.X.F(0) - 6, base.X.F(0));
                        h(2, text.G());
                    }
                    break;
                case 'N':
                    h(0, "1");
                    break;
                case 'U':
                    h(0, "2");
                    break;
                default:
                    K(0, text.PA(0));
                    break;
            }
            // Approval is computed right after index 0 is set. The later h calls and K calls do
            // not touch index 0.
            UpdateApproval();
            text.H(base.X.P(0));
            text.T(1, base.X.F(0));
            h(1, text.G());
            // Entries 1 and 2 feed K(5, ...) and K(4, ...) only when their F value is above 5.
            if (!(base.X.F(1) <= 5))
            {
                text.H(base.X.P(1));
                K(5, text.PA(base.X.F(1) - 2));
            }
            if (!(base.X.F(2) <= 5))
            {
                text.H(base.X.P(2));
                K(4, text.PA(base.X.F(2) - 2));
            }
            h(6, base.X.P(3));
            h(3, base.X.P(4));
            text.H(base.X.P(5));
            // Index 7 gets the part of entry 5 after its "=" only when text.l("=") is positive.
            if (!(!(text.l("=") > 0)))
            {
                text.v(text.l("=") + 1);
                h(7, text.G());
            }
            return result;
        }
        /// <summary>
        /// Builds an &lt;order&gt; document and sends it without SendRequest or PostRequestBody. It
        /// splits the host and port from the URL, calls t(server, port) and then K(dA()). The reply
        /// from base.R() is wrapped in &lt;root&gt; before parsing.
        /// </summary>
        private int ProcessLinkPoint()
        {
            int result = 0;
            TextBuilder request = new TextBuilder();
            TextBuilder value = new TextBuilder();
            request.P("<order>\n");
            request.P("  <merchantinfo>\n");
            base.d.y(request, FieldName(0), FieldValue(0), true);
            request.P("\n  </merchantinfo>\n");
            request.P("  <orderoptions>\n");
            base.d.y(request, FieldName(25), FieldValue(25), true);
            base.d.r(request, FieldName(33), FieldValue(33));
            request.P("\n  </orderoptions>\n");
            request.P("  <payment>\n");
            base.d.y(request, FieldName(26), FieldValue(26), true);
            request.P("\n  </payment>\n");
            request.P("  <telecheck>\n");
            base.d.y(request, FieldName(3), FieldValue(3), true);
            base.d.y(request, FieldName(2), FieldValue(2), true);
            base.d.r(request, FieldName(32), FieldValue(32));
            base.d.y(request, FieldName(6), FieldValue(6), true);
            value.j();
            value.H(base.c("bankstate"));
            // bankstate uses the special field, or FieldValue(9) when value.r() is 0.
            if (value.r() == 0)
                value.H(FieldValue(9));
            base.d.y(request, "bankstate", value.G(), true);
            base.d.y(request, FieldName(8), FieldValue(8), true);
            base.d.y(request, FieldName(9), FieldValue(9), true);
            value.j();
            value.H(FieldValue(4));
            value.P(FieldValue(5));
            base.d.y(request, "accounttype", value.G(), true);
            base.d.r(request, FieldName(11), FieldValue(11));
            request.P("\n  </telecheck>\n");
            request.P("  <billing>\n");
            // addrnum is taken from M(customer address) and left out when that result is 0.
            int addressNumber = ((TextHelper)this).M(customer.GetAddress());
            if (!(addressNumber == 0))
            {
                value.j();
                value.e(addressNumber);
                base.d.r(request, "addrnum", value.G());
            }
            base.d.r(request, FieldName(20), FieldValue(20));
            base.d.r(request, FieldName(7), FieldValue(7));
            base.d.r(request, FieldName(12), FieldValue(12));
            base.d.r(request, FieldName(16), FieldValue(16));
            base.d.r(request, FieldName(17), FieldValue(17));
            base.d.r(request, FieldName(18), FieldValue(18));
            base.d.r(request, FieldName(19), FieldValue(19));
            base.d.r(request, FieldName(21), FieldValue(21));
            base.d.r(request, FieldName(23), FieldValue(23));
            base.d.r(request, FieldName(24), FieldValue(24));
            base.d.r(request, FieldName(22), FieldValue(22));
            base.d.r(request, FieldName(13), FieldValue(13));
            request.P("\n  </billing>\n");
            request.P("  <transactiondetails>\n");
            base.d.r(request, FieldName(29), FieldValue(29));
            base.d.r(request, "transactionorigin", base.c("transactionorigin"));
            request.P("\n  </transactiondetails>\n");
            if (!(((TextHelper)this).B(FieldValue(28)) <= 0))
            {
                request.P("  <notes>\n");
                base.d.r(request, FieldName(28), FieldValue(28));
                request.P("\n  </notes>\n");
            }
            request.P("</order>");
            VU("application/url-encoded");
            VY(request.K());
            TextBuilder server = new TextBuilder();
            int hostStart = 0;
            int portIndex = 0;
            server.H(((BufferBase)this).M());
            // hostStart points past "://", or is 0 when l returns a negative value. A ':' from
            // server.I that lies at or after hostStart yields the port from the text after it. A
            // ':' before hostStart, or none at all, means port 1129 and a host that runs to
            // server.r().
            hostStart = server.l("://");
            hostStart = hostStart < 0 ? 0 : hostStart + 3;
            portIndex = server.I(":");
            int port = 0;
            if (!(portIndex < hostStart))
            {
                value.j();
                value.H(server.G());
                value.v(portIndex + 1);
                port = value.n();
            }
            else
            {
                port = 1129;
            }
            server.T(hostStart, portIndex < hostStart ? server.r() : portIndex);
            // amr, ams, CG(1) and eC(TextHelper.A) are set before t. If K(dA()) throws, Cp(false)
            // runs before the rethrow.
            amr = 2;
            ams = 1;
            CG(1);
            eC(TextHelper.A);
            t(server.G(), port);
            try
            {
                K(dA());
            }
            catch (GatewayException ex)
            {
                Cp(false);
                throw ex;
            }
            ((ConnectionBase)this).K();
            responseValues.SetBillingCountry(base.R());
            value.H("<root>");
            value.P(responseValues.GetBillingCountry());
            value.P("</root>");
            r(base.D, value.G(), "/root/");
            UpdateApproval();
            // BillingZip keeps value.T(3, 4) when its B is at least 4, and is cleared otherwise.
            if (!(((TextHelper)this).B(responseValues.GetBillingZip()) < 4))
            {
                value.H(responseValues.GetBillingZip());
                value.T(3, 4);
                responseValues.SetBillingZip(value.G());
            }
            else
            {
                responseValues.SetBillingZip("");
            }
            return result;
        }
        /// <summary>
        /// Builds a SOAP request whose operation element is named by base.c.P(type). Sales send
        /// ids, PaymentAmount, ConvenienceFee and a PaymentInfoEFT block. Credits send the
        /// reference, RefundAmount and ConvenienceFeeRefundAmount. Every other type throws 593.
        /// </summary>
        private int ProcessGovConnect()
        {
            int result = 0;
            TextBuilder request = new TextBuilder();
            TextBuilder part = new TextBuilder();
            request.P("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n");
            request.P("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\r\n");
            request.P("<soap:Body>\r\n");
            request.P("<");
            request.P(base.c.P(GetTransactionType()));
            request.P(" xmlns=\"http://govconnect.com/epay\">\r\n");
            request.P("<request>\r\n");
            request.P("<Header>\r\n");
            base.d.r(request, FieldName(0), FieldValue(0));
            base.d.r(request, FieldName(1), FieldValue(1));
            base.d.r(request, "PaymentChannel", base.c("PaymentChannel"));
            base.d.r(request, "SourceIP", base.c("SourceIP"));
            request.P("\r\n</Header>\r\n");
            switch (GetTransactionType())
            {
                case 0:
                    base.d.r(request, FieldName(29), FieldValue(29));
                    base.d.r(request, FieldName(13), FieldValue(13));
                    base.d.y(request, "PaymentAmount", FieldValue(26), true);
                    base.d.r(request, "ConvenienceFee", GetConvenienceFee());
                    request.P("\r\n<PaymentInfo>\r\n");
                    // PaymentMedium becomes BusinessCheck for account class 1 when H(PaymentMedium
                    // special field, "eCheck") is 0. Otherwise the special field is passed
                    // through.
                    if (!(bankAccount.GetAccountClass() != 1 || H(base.c("PaymentMedium"), "eCheck") != 0))
                        base.d.r(request, "PaymentMedium", "BusinessCheck");
                    else
                        base.d.r(request, "PaymentMedium", base.c("PaymentMedium"));
                    request.P("\r\n<PaymentInfoEFT>\r\n");
                    base.d.r(request, FieldName(5), FieldValue(5));
                    base.d.r(request, FieldName(2), FieldValue(2));
                    base.d.r(request, FieldName(3), FieldValue(3));
                    base.d.r(request, "BankState", base.c("BankState"));
                    base.d.r(request, FieldName(6), FieldValue(6));
                    base.d.r(request, FieldName(8), FieldValue(8));
                    base.d.r(request, FieldName(9), FieldValue(9));
                    // Class 0 sends field 11 as SSN. Other classes send the company name (field
                    // 12) and field 11 as FederalTaxID.
                    if (bankAccount.GetAccountClass() == 0)
                    {
                        base.d.r(request, "SSN", FieldValue(11));
                    }
                    else
                    {
                        base.d.r(request, FieldName(12), FieldValue(12));
                        base.d.r(request, "FederalTaxID", FieldValue(11));
                    }
                    base.d.r(request, "AuthorizationMedium", base.c("AuthorizationMedium"));
                    base.d.r(request, "PreNoteStatus", base.c("PreNoteStatus"));
                    part.j();
                    base.d.r(part, FieldName(14), FieldValue(14));
                    base.d.r(part, FieldName(15), FieldValue(15));
                    base.d.r(part, FieldName(23), FieldValue(23));
                    base.d.r(part, FieldName(22), FieldValue(22));
                    base.d.r(part, FieldName(16), FieldValue(16));
                    base.d.r(part, FieldName(17), FieldValue(17));
                    base.d.r(part, FieldName(18), FieldValue(18));
                    base.d.r(part, FieldName(19), FieldValue(19));
                    base.d.r(part, FieldName(20), FieldValue(20));
                    base.d.r(part, FieldName(21), FieldValue(21));
                    base.d.r(request, "AddressBilling", part.G());
                    request.P("\r\n</PaymentInfoEFT>\r\n");
                    request.P("</PaymentInfo>\r\n");
                    break;
                case 1:
                    base.d.r(request, FieldName(30), FieldValue(30));
                    base.d.y(request, "RefundAmount", FieldValue(26), true);
                    base.d.r(request, "ConvenienceFeeRefundAmount", GetConvenienceFee());
                    break;
                default:
                    throw new GatewayException(593, "Transaction Type not supported.");
            }
            request.P("</request>\r\n");
            request.P("</");
            request.P(base.c.P(GetTransactionType()));
            request.P(">\r\n");
            request.P("</soap:Body>\r\n");
            request.P("</soap:Envelope>\r\n");
            VU("text/xml; charset=utf-8");
            VY(request.K());
            // On a failed post the reply is parsed. When reader.CC("") is true, a new
            // GatewayException is thrown with the same code from ex.g() and reader.Dt() as its
            // message; otherwise the original exception is rethrown.
            try
            {
                PostRequestBody();
            }
            catch (GatewayException ex)
            {
                ParseXmlResponse(responseValues.GetBillingCountry());
                GatewayResponse2 reader = new GatewayResponse2(null, new Object());
                reader.v(true);
                reader.D(responseValues.GetBillingCountry());
                if (!(!reader.CC("")))
                {
                    reader.Cr("");
                    throw new GatewayException(ex.g(), reader.Dt());
                }
                throw ex;
            }
            ParseXmlResponse(responseValues.GetBillingCountry());
            if (!(GetTransactionType() != 2))
            {
                responseValues.SetBillingAddress(base.M("/Envelope/Body/[1]/[1]/RefundAmount"));
            }
            return result;
        }
        /// <summary>
        /// Writes every FIELD, including empty ones, then each special field from base.B() through
        /// q and H. Whether FieldValue(1) goes under gateway_id or FieldName(1) depends on
        /// goEMerchantUseGatewayId.
        /// </summary>
        private int ProcessGoEMerchant()
        {
            int result = 0;
            TextBuilder request = new TextBuilder();
            request.P("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
            request.P("<TRANSACTION>\n");
            request.P("  <FIELDS>\n");
            AppendFieldElement(request, FieldName(0), FieldValue(0));
            AppendFieldElement(request, GetGoEMerchantUseGatewayId() ? "gateway_id" : FieldName(1), FieldValue(1));
            AppendFieldElement(request, FieldName(25), FieldValue(25));
            AppendFieldElement(request, FieldName(29), FieldValue(29));
            AppendFieldElement(request, FieldName(26), FieldValue(26));
            AppendFieldElement(request, FieldName(28), FieldValue(28));
            AppendFieldElement(request, FieldName(2), FieldValue(2));
            AppendFieldElement(request, FieldName(3), FieldValue(3));
            AppendFieldElement(request, FieldName(5), FieldValue(5));
            AppendFieldElement(request, FieldName(6), FieldValue(6));
            AppendFieldElement(request, FieldName(7), FieldValue(7));
            AppendFieldElement(request, FieldName(16), FieldValue(16));
            AppendFieldElement(request, FieldName(17), FieldValue(17));
            AppendFieldElement(request, FieldName(18), FieldValue(18));
            AppendFieldElement(request, FieldName(19), FieldValue(19));
            AppendFieldElement(request, FieldName(20), FieldValue(20));
            AppendFieldElement(request, FieldName(21), FieldValue(21));
            AppendFieldElement(request, FieldName(22), FieldValue(22));
            AppendFieldElement(request, FieldName(23), FieldValue(23));
            AppendFieldElement(request, FieldName(13), FieldValue(13));
            for (int index = 0; index < base.B(); index++)
            {
                AppendFieldElement(request, q(index), H(index));
            }
            request.P("  </FIELDS>\n");
            request.P("</TRANSACTION>");
            VU("text/xml");
            VY(request.K());
            PostRequestBody();
            GatewayResponse2 reader = new GatewayResponse2(null, new Object());
            TextBuilder fields = new TextBuilder();
            // The children of /RESPONSE/FIELDS are visited by 1-based position. Each becomes a
            // name=value line, with the name from reader.K(0), for ParseNameValueResponse. Any
            // GatewayException during this walk becomes error 513.
            try
            {
                reader.v(true);
                reader.D(responseValues.GetBillingCountry());
                reader.Cr("/RESPONSE/FIELDS");
                int count = reader.Dc();
                for (int index = 1; index <= count; index++)
                {
                    TextBuilder path = new TextBuilder();
                    path.H("/RESPONSE/FIELDS/[");
                    path.e(index);
                    path.P("]");
                    reader.Cr(path.G());
                    fields.P(reader.K(0));
                    fields.P("=");
                    fields.P(reader.Dt());
                    fields.P("\n");
                }
            }
            catch (GatewayException)
            {
                throw new GatewayException(513, "Unable to parse response: Invalid XML");
            }
            ParseNameValueResponse(fields.G());
            UpdateApproval();
            return result;
        }
        /// <summary>
        /// Unlike the other append helpers, this writes empty values too. Both the key and the
        /// value go through SecurityElement.Escape.
        /// </summary>
        private int AppendFieldElement(TextBuilder target, string name, string value)
        {
            int result = 0;
            TextBuilder element = new TextBuilder();
            element.P("<FIELD KEY=\"");
            element.P(SecurityElement.Escape(name));
            element.P("\">");
            element.P(SecurityElement.Escape(value));
            element.P("</FIELD>\n");
            target.P(element.G());
            return result;
        }
        /// <summary>
        /// Throws 593 when FieldValue(14) and FieldValue(12) both have a B of 0. x_ach_account_type
        /// joins fields 4 and 5, and the reply is parsed as XML.
        /// </summary>
        private int ProcessAchAccountType()
        {
            int result = 0;
            if (!(((TextHelper)this).B(FieldValue(14)) != 0 || ((TextHelper)this).B(FieldValue(12)) != 0))
                throw new GatewayException(593, "You must set either the Customer's Name or the CompanyName.");
            TextBuilder accountType = new TextBuilder();
            AddFormFields(false);
            accountType.P(FieldValue(4));
            accountType.P(FieldValue(5));
            y("x_ach_account_type", accountType.G());
            SendRequest();
            ParseXmlResponse(responseValues.GetBillingCountry());
            return result;
        }
        private int ProcessHeartland()
        {
            int result = 0;
            // These checks cover every transaction type. Credits need payment type 1 or 3, type 1
            // needs account class 0, and type 3 needs class 1, and each failure throws 593. For
            // credits, ProcessTransaction has already chosen 3 for class 1 and 1 for any other
            // class.
            if (!(!(GetTransactionType() == 1 && GetPaymentType() != 1 && GetPaymentType() != 3)))
                throw new GatewayException(593, "PaymentType must be set to 'CCD' or 'PPD' when performing a credit.");
            if (!(!(GetPaymentType() == 1 && bankAccount.GetAccountClass() != 0)))
                throw new GatewayException(593, "Bank AccountClass must be set to 'Personal' when the 'PPD' PaymentType is specified.");
            if (!(!(GetPaymentType() == 3 && bankAccount.GetAccountClass() != 1)))
                throw new GatewayException(593, "Bank AccountClass must be set to 'Business' when the 'CCD' PaymentType is specified.");
            TextBuilder request = new TextBuilder();
            StringList dateParts = new StringList();
            TextBuilder date = new TextBuilder();
            request.P("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ach=\"http://ach.services.web.jcx.com\">\n");
            request.P(" <soapenv:Header/>\n");
            request.P(" <soapenv:Body>\n");
            request.P("   <ach:submitAchRequest>\n");
            request.P("     <auth>\n");
            base.d.r(request, "authenticationType", "0");
            base.d.r(request, FieldName(0), FieldValue(0));
            base.d.r(request, FieldName(1), FieldValue(1));
            base.d.r(request, "storeId", GetStoreId());
            request.P("     </auth>\n");
            request.P("     <achFullRequest>\n");
            base.d.r(request, FieldName(3), FieldValue(3));
            base.d.r(request, FieldName(2), FieldValue(2));
            base.d.r(request, FieldName(5), FieldValue(5));
            base.d.r(request, FieldName(4), FieldValue(4));
            base.d.r(request, FieldName(31), FieldValue(31));
            base.d.r(request, FieldName(7), FieldValue(7));
            base.d.r(request, FieldName(12), FieldValue(12));
            base.d.r(request, FieldName(16), FieldValue(16));
            base.d.r(request, FieldName(17), FieldValue(17));
            base.d.r(request, FieldName(18), FieldValue(18));
            base.d.r(request, FieldName(22), FieldValue(22));
            base.d.r(request, FieldName(23), FieldValue(23));
            base.d.r(request, FieldName(19), FieldValue(19));
            base.d.r(request, FieldName(20), FieldValue(20));
            base.d.r(request, FieldName(25), FieldValue(25));
            base.d.r(request, FieldName(26), FieldValue(26));
            base.d.r(request, FieldName(29), FieldValue(29));
            // submit_date and authorization_date_on_file both get dateParts entries 1, 2 and 0
            // joined with "/".
            T(dateParts, true, true);
            date.H(dateParts.P(1));
            date.P("/");
            date.P(dateParts.P(2));
            date.P("/");
            date.P(dateParts.P(0));
            base.d.r(request, "submit_date", date.G());
            base.d.r(request, "authorization_date_on_file", date.G());
            // Special fields are written with base.d.y and the true flag, after the fixed elements
            // and inside achFullRequest.
            for (int index = 0; index < base.B(); index++)
            {
                base.d.y(request, q(index), H(index), true);
            }
            request.P("     </achFullRequest>\n");
            request.P("   </ach:submitAchRequest>\n");
            request.P(" </soapenv:Body>\n");
            request.P("</soapenv:Envelope>\n");
            VY(request.K());
            VU("text/xml;charset=UTF-8");
            // The SOAPAction header comes first, followed by the user's extra headers after a CRLF
            // when their B is positive.
            TextBuilder headers = new TextBuilder();
            headers.H("SOAPAction: \"submitAchRequest\"");
            if (!(((TextHelper)this).B(GetOtherHeaders()) <= 0))
            {
                headers.P("\r\n");
                headers.P(GetOtherHeaders());
            }
            Vn(headers.G());
            PostRequestBody();
            ParseXmlResponse(responseValues.GetBillingCountry());
            SetHeartlandReasonText(((TextHelper)this).M(responseValues.GetBillingState()));
            return result;
        }
        /// <summary>
        /// Maps the status from M(BillingState) to text in the ShippingZip slot. Codes 8 and 16
        /// share "System error.", and unlisted codes get "Unknown Reason Code.". Any nonzero code
        /// also copies that text into ShippingAddress. For example, 32 puts the wrong
        /// login/password text in both slots, while 0 sets only ShippingZip.
        /// </summary>
        private int SetHeartlandReasonText(int code)
        {
            int result = 0;
            switch (code)
            {
                case 0:
                    responseValues.SetShippingZip("ACH OK.");
                    break;
                case 1:
                    responseValues.SetShippingZip("Validation error.");
                    break;
                case 4:
                    responseValues.SetShippingZip("Data base error.");
                    break;
                case 8:
                    responseValues.SetShippingZip("System error.");
                    break;
                case 16:
                    responseValues.SetShippingZip("System error.");
                    break;
                case 32:
                    responseValues.SetShippingZip("Authentication error: wrong login/password.");
                    break;
                case 128:
                    responseValues.SetShippingZip("Authentication error: Unknown store.");
                    break;
                case 256:
                    responseValues.SetShippingZip("Authentication error: wrong authentication type.");
                    break;
                default:
                    responseValues.SetShippingZip("Unknown Reason Code.");
                    break;
            }
            if (code != 0)
            {
                responseValues.SetShippingAddress(responseValues.GetShippingZip());
            }
            return result;
        }
        private int ProcessNameValueApproval()
        {
            int result = 0;
            AddFormFields(false);
            SendRequest();
            ParseNameValueResponse(responseValues.GetBillingCountry());
            // Index 0 is forced after parsing: "1" when the BillingName slot (index 2) has a B of
            // 0, and "0" otherwise. So approval depends only on that slot.
            if (((TextHelper)this).B(responseValues.GetBillingName()) == 0)
            {
                h(0, "1");
            }
            else
            {
                h(0, "0");
            }
            UpdateApproval();
            responseValues.CollectFields();
            return result;
        }
        /// <summary>
        /// Requires the merchant transaction id and field 0 with a nonzero B, otherwise 593.
        /// Special fields come first, followed by the named fields outside 2 to 5 and 32, and last
        /// an ACH element holding fields 3, 2 and 32.
        /// </summary>
        private int ProcessJetPay()
        {
            int result = 0;
            if (!(((TextHelper)this).B(GetMerchantTransactionId()) != 0))
                throw new GatewayException(593, "The Invoice property is required for this gateway.");
            if (!(((TextHelper)this).B(FieldValue(0)) != 0))
                throw new GatewayException(593, "You must set the MerchantLogin property (JetPay 'TerminalId') for the JetPay gateway.");
            TextBuilder request = new TextBuilder();
            request.P("<JetPay>");
            for (int index = 0; index < base.B(); index++)
            {
                base.d.r(request, q(index), H(index));
            }
            for (int index = 0; index < FieldNames.P(); index++)
            {
                if (!(H(FieldName(index), "NULL") == 0 || H(FieldName(index), "FILLER") == 0))
                {
                    // Only indexes below 2 or above 5, other than 32, are written here. Those
                    // seven fields go inside the ACH element instead or are not sent.
                    if (!(!(index < 2 || index > 5) || index == 32))
                    {
                        base.d.r(request, FieldName(index), FieldValue(index));
                    }
                }
            }
            request.P("<ACH Type=\"");
            // The Type attribute is SAVINGS or CHECKING for class 0, depending on account type 1.
            // For other classes it is BUSINESSCK for type 0, and any other type throws 593. SEC
            // carries field 31.
            if (!(bankAccount.GetAccountClass() != 0))
            {
                if (!(bankAccount.GetAccountType() != 1))
                {
                    request.P("SAVINGS\" ");
                }
                else
                {
                    request.P("CHECKING\" ");
                }
            }
            else
            {
                if (!(bankAccount.GetAccountType() != 0))
                {
                    request.P("BUSINESSCK\" ");
                }
                else
                {
                    throw new GatewayException(593, "Business Savings accounts are not supported by this gateway.");
                }
            }
            request.P("SEC=\"");
            request.P(FieldValue(31));
            request.P("\">");
            base.d.r(request, FieldName(3), FieldValue(3));
            base.d.r(request, FieldName(2), FieldValue(2));
            base.d.r(request, FieldName(32), FieldValue(32));
            request.P("</ACH>");
            request.P("</JetPay>");
            VU("text/xml; charset=\"utf-8\"");
            VY(request.K());
            PostRequestBody();
            ParseXmlResponse(responseValues.GetBillingCountry());
            return result;
        }
        /// <summary>
        /// Requires MerchantCode and the soft descriptor, each with a nonzero B. The operation
        /// element is base.c.P(type), with id (27), reportGroup (28) and customerId (13) attributes
        /// when present, each escaped.
        /// </summary>
        private int ProcessLitle()
        {
            int result = 0;
            if (!(((TextHelper)this).B(GetMerchantCode()) != 0))
                throw new GatewayException(593, "This gateway requires the MerchantCode config be set with the merchant id supplied to you by Litle.");
            if (!(((TextHelper)this).B(GetSoftDescriptor()) != 0))
                throw new GatewayException(593, "This gateway requires the TransactionDesc property for all transactions.");
            StringList dateParts = new StringList();
            TextBuilder date = new TextBuilder();
            T(dateParts, true, true);
            date.P(dateParts.P(0));
            date.P("-");
            date.P(dateParts.P(1));
            date.P("-");
            date.P(dateParts.P(2));
            TextBuilder request = new TextBuilder();
            request.P("<litleOnlineRequest version=\"8.13\" xmlns=\"http://www.litle.com/schema\" merchantId=\"");
            request.P(GetMerchantCode());
            request.P("\">\r\n");
            request.P("<authentication>\r\n");
            base.d.r(request, FieldName(0), FieldValue(0));
            base.d.r(request, FieldName(1), FieldValue(1));
            request.P("\r\n</authentication>\r\n");
            request.P("<");
            request.P(base.c.P(GetTransactionType()));
            if (!(((TextHelper)this).B(FieldValue(27)) <= 0))
            {
                request.P(" id=\"");
                request.P(SecurityElement.Escape(FieldValue(27)));
                request.P("\"");
            }
            if (!(((TextHelper)this).B(FieldValue(28)) <= 0))
            {
                request.P(" reportGroup=\"");
                request.P(SecurityElement.Escape(FieldValue(28)));
                request.P("\"");
            }
            if (!(((TextHelper)this).B(FieldValue(13)) <= 0))
            {
                request.P(" customerId=\"");
                request.P(SecurityElement.Escape(FieldValue(13)));
                request.P("\"");
            }
            request.P(">\r\n  ");
            switch (GetTransactionType())
            {
                // Sales also need field 29 and send billToAddress and echeck blocks. Credits send
                // the reference and amount, and voids only the reference. Other types throw 511.
                case 0:
                    if (!(((TextHelper)this).B(FieldValue(29)) != 0))
                        throw new GatewayException(593, "Litle requires the InvoiceNumber property for this type of transaction.");
                    base.d.r(request, FieldName(29), FieldValue(29));
                    base.d.r(request, FieldName(26), FieldValue(26));
                    base.d.r(request, "orderSource", base.c("orderSource"));
                    request.P("\r\n");
                    request.P("<billToAddress>\r\n");
                    base.d.r(request, FieldName(7), FieldValue(7));
                    base.d.r(request, FieldName(14), FieldValue(14));
                    base.d.r(request, FieldName(15), FieldValue(15));
                    base.d.r(request, FieldName(16), FieldValue(16));
                    base.d.r(request, FieldName(17), FieldValue(17));
                    base.d.r(request, FieldName(18), FieldValue(18));
                    base.d.r(request, FieldName(19), FieldValue(19));
                    base.d.r(request, FieldName(20), FieldValue(20));
                    base.d.r(request, FieldName(21), FieldValue(21));
                    base.d.r(request, FieldName(22), FieldValue(22));
                    base.d.r(request, FieldName(23), FieldValue(23));
                    request.P("\r\n</billToAddress>\r\n");
                    request.P("<echeck>\r\n");
                    // accType is "Corp Savings" or "Corporate" for class 1, and "Savings" or
                    // "Checking" for other classes, chosen by whether the account type is 1.
                    if (bankAccount.GetAccountClass() == 1)
                    {
                        base.d.r(request, "accType", bankAccount.GetAccountType() == 1 ? "Corp Savings" : "Corporate");
                    }
                    else
                    {
                        base.d.r(request, "accType", bankAccount.GetAccountType() == 1 ? "Savings" : "Checking");
                    }
                    base.d.r(request, FieldName(5), FieldValue(5));
                    base.d.r(request, FieldName(3), FieldValue(3));
                    base.d.r(request, FieldName(2), FieldValue(2));
                    base.d.r(request, FieldName(32), FieldValue(32));
                    request.P("\r\n</echeck>");
                    break;
                case 1:
                    base.d.r(request, FieldName(30), FieldValue(30));
                    base.d.r(request, FieldName(26), FieldValue(26));
                    break;
                case 2:
                    base.d.r(request, FieldName(30), FieldValue(30));
                    break;
                default:
                    throw new GatewayException(511, "Invalid transaction type for this Gateway. Please see help file.");
            }
            request.P("\r\n</");
            request.P(base.c.P(GetTransactionType()));
            request.P(">\r\n");
            request.P("</litleOnlineRequest>");
            VU("text/xml; charset=utf-8");
            VY(request.K());
            PostRequestBody();
            ParseXmlResponse(responseValues.GetBillingCountry());
            return result;
        }
        /// <summary>
        /// Requires the account number and fields 0, 1, 6 and 32 with a nonzero B, each failure
        /// throwing 511. The body is txnMode=FieldValue(25) followed by &amp;txnRequest= and the
        /// XML document.
        /// </summary>
        private int ProcessNetbanx()
        {
            int result = 0;
            if (!(((TextHelper)this).B(GetAccountNumber()) != 0))
                throw new GatewayException(511, "Netbanx requires the NetBanxAccountNumber configuration setting to be specified.");
            if (!(((TextHelper)this).B(FieldValue(0)) != 0))
                throw new GatewayException(511, "Netbanx requires the MerchantLogin property to be specified.");
            if (!(((TextHelper)this).B(FieldValue(1)) != 0))
                throw new GatewayException(511, "Netbanx requires the MerchantPassword property to be specified.");
            if (!(((TextHelper)this).B(FieldValue(6)) != 0))
                throw new GatewayException(511, "Netbanx requires the BankName property to be specified.");
            if (!(((TextHelper)this).B(FieldValue(32)) != 0))
                throw new GatewayException(511, "Netbanx requires the CheckNumber property to be specified.");
            // A credit that still has payment type 0 gets type 1. ProcessTransaction restores the
            // saved type afterwards.
            if (!(GetTransactionType() != 1 || GetPaymentType() != 0))
                SetPaymentType(1);
            TextBuilder request = new TextBuilder();
            TextBuilder accountType = new TextBuilder();
            request.P("txnMode=");
            request.P(FieldValue(25));
            request.P("&txnRequest=");
            request.P("<ddCheckRequestV1 xmlns=\"http://www.optimalpayments.com/directdebit/xmlschema/v1\">");
            request.P("<merchantAccount>");
            base.d.r(request, "accountNum", GetAccountNumber());
            base.d.r(request, FieldName(0), FieldValue(0));
            base.d.r(request, FieldName(1), FieldValue(1));
            request.P("</merchantAccount>");
            base.d.r(request, FieldName(29), FieldValue(29));
            base.d.r(request, FieldName(26), FieldValue(26));
            accountType.P(FieldValue(4));
            accountType.P(FieldValue(5));
            request.P("<check>");
            base.d.r(request, "accountType", accountType.G());
            base.d.r(request, FieldName(6), FieldValue(6));
            base.d.r(request, FieldName(32), FieldValue(32));
            base.d.r(request, FieldName(3), FieldValue(3));
            base.d.r(request, FieldName(2), FieldValue(2));
            request.P("</check>");
            request.P("<billingDetails>");
            base.d.r(request, FieldName(31), FieldValue(31));
            base.d.r(request, FieldName(14), FieldValue(14));
            base.d.r(request, FieldName(15), FieldValue(15));
            base.d.r(request, FieldName(12), FieldValue(12));
            base.d.r(request, FieldName(16), FieldValue(16));
            base.d.r(request, FieldName(17), FieldValue(17));
            base.d.r(request, FieldName(18), FieldValue(18));
            base.d.r(request, FieldName(19), FieldValue(19));
            base.d.r(request, FieldName(21), FieldValue(21));
            base.d.r(request, FieldName(20), FieldValue(20));
            base.d.r(request, FieldName(23), FieldValue(23));
            base.d.r(request, FieldName(22), FieldValue(22));
            request.P("</billingDetails>");
            // The personalID block, with idType DL, is added only when B(FieldValue(8)) is
            // positive.
            if (!(((TextHelper)this).B(FieldValue(8)) <= 0))
            {
                request.P("<personalID>");
                base.d.r(request, FieldName(8), FieldValue(8));
                base.d.r(request, "idType", "DL");
                base.d.r(request, FieldName(9), FieldValue(9));
                request.P("</personalID>");
            }
            request.P("</ddCheckRequestV1>");
            VY(request.K());
            PostRequestBody();
            ParseXmlResponse(responseValues.GetBillingCountry());
            return result;
        }
        private int ProcessNetBilling()
        {
            int result = 0;
            // When agent.l("version:") is negative after agent.Y(), Vl gets dq() followed by
            // "/Version:" and the billing version. Otherwise the agent is left as it is.
            TextBuilder agent = new TextBuilder();
            agent.H(dq());
            agent.Y();
            if (agent.l("version:") < 0)
            {
                agent.H(dq());
                agent.P("/Version:");
                agent.P(GetBillingVersion());
                Vl(agent.G());
            }
            TextBuilder account = new TextBuilder();
            // pay_type=K and account_number (field 2, ':' and field 3) are passed to y before the
            // form fields.
            y("pay_type", "K");
            account.H(FieldValue(2));
            account.P(":");
            account.P(FieldValue(3));
            y("account_number", account.G());
            AddFormFields(false);
            SendRequest();
            ParseNameValueResponse(responseValues.GetBillingCountry());
            responseValues.CollectFields();
            return result;
        }
        private int ProcessPaymentCheck()
        {
            int result = 0;
            y("payment", "check");
            AddFormFields(false);
            // ipaddress from base.e() is added only for sales and credits, and only when its B is
            // positive.
            if (!(((TextHelper)this).B(base.e()) <= 0 || GetTransactionType() != 0 && !(GetTransactionType() == 1)))
            {
                y("ipaddress", base.e());
            }
            SendRequest();
            ParseNameValueResponse(responseValues.GetBillingCountry());
            responseValues.CollectFields();
            return result;
        }
        private int ProcessInterfaceDriver()
        {
            int result = 0;
            TextBuilder request = new TextBuilder();
            request.P("<?xml version=\"1.0\"?>");
            request.P("<interface_driver>");
            request.P("<trans_catalog>");
            request.P("<transaction name=\"ach\">");
            request.P("<inputs>");
            // Credits and voids send field 25, the credentials and the reference, plus the amount
            // for credits. Every other type writes all fields, including empty ones, in FieldNames
            // order.
            if (!(GetTransactionType() != 1 && !(GetTransactionType() == 2)))
            {
                base.d.r(request, FieldName(25), FieldValue(25));
                base.d.r(request, FieldName(0), FieldValue(0));
                base.d.r(request, FieldName(1), FieldValue(1));
                base.d.r(request, FieldName(30), FieldValue(30));
                if (!(GetTransactionType() != 1))
                    base.d.r(request, FieldName(26), FieldValue(26));
            }
            else
            {
                for (int index = 0; index < FieldNames.P(); index++)
                {
                    // For a sale where B(profileId) is positive, the field 25 entry carries a
                    // fixed code instead of FieldValue(25), followed by userprofileid and
                    // last4digits.
                    if (!(!(index == 25 && ((TextHelper)this).B(GetProfileId()) > 0) || GetTransactionType() != 0 && !(GetTransactionType() == 1)))
                    {
                        base.d.y(request, FieldName(index), GetTransactionType() == 1 ? "13" : "8", false);
                        base.d.y(request, "userprofileid", GetProfileId(), false);
                        base.d.y(request, "last4digits", GetLast4Digits(), false);
                    }
                    else
                    {
                        base.d.y(request, FieldName(index), FieldValue(index), false);
                    }
                }
            }
            for (int index = 0; index < base.B(); index++)
            {
                base.d.r(request, q(index), H(index));
            }
            request.P("</inputs>");
            request.P("</transaction>");
            request.P("</trans_catalog>");
            request.P("</interface_driver>");
            VY(request.K());
            PostRequestBody();
            ParseXmlResponse(responseValues.GetBillingCountry());
            return result;
        }
        private int ProcessOrbital()
        {
            int result = 0;
            TextBuilder request = new TextBuilder();
            // When B(c()) is 0, base.e("001") is called before the request is built.
            if (!(((TextHelper)this).B(c()) != 0))
                base.e("001");
            request.P("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            request.P("<Request>");
            // Both branches write a NewOrder. Credits append the reference (field 30) at the end.
            // Every other type adds address fields 20, 16 to 19, 23, 7 and 21 instead.
            if (!(GetTransactionType() != 1))
            {
                request.P("<NewOrder>");
                base.d.y(request, "OrbitalConnectionUsername", connectionUsername.G(), false);
                base.d.y(request, "OrbitalConnectionPassword", connectionPassword.G(), false);
                base.d.r(request, "IndustryType", base.c("IndustryType"));
                base.d.r(request, FieldName(25), FieldValue(25));
                base.d.y(request, FieldName(1), FieldValue(1), true);
                base.d.y(request, FieldName(0), FieldValue(0), true);
                base.d.y(request, "TerminalID", c(), true);
                base.d.y(request, "CardBrand", "EC", true);
                base.d.r(request, "CurrencyCode", ((TextHelper)this).B(F()) > 0 ? F() : "840");
                base.d.y(request, "CurrencyExponent", base.g(), true);
                base.d.y(request, FieldName(2), FieldValue(2), true);
                base.d.y(request, FieldName(3), FieldValue(3), true);
                // Class 0 sends S for account type 1 and C otherwise. Other classes send X for
                // type 0 and throw 593 for any other type. The non-credit branch applies the same
                // rule.
                if (!(bankAccount.GetAccountClass() != 0))
                {
                    if (!(bankAccount.GetAccountType() != 1))
                    {
                        base.d.r(request, "BankAccountType", "S");
                    }
                    else
                    {
                        base.d.r(request, "BankAccountType", "C");
                    }
                }
                else
                {
                    if (!(bankAccount.GetAccountType() != 0))
                    {
                        base.d.r(request, "BankAccountType", "X");
                    }
                    else
                        throw new GatewayException(593, "Business Savings accounts are not supported by this gateway.");
                }
                base.d.y(request, "BankPmtDelv", base.c("BankPmtDelv"), true);
                base.d.r(request, "CustomerProfileFromOrderInd", GetCustomerProfileFromOrderInd());
                base.d.r(request, FieldName(13), FieldValue(13));
                base.d.r(request, "CustomerProfileOrderOverrideInd", GetCustomerProfileOrderOverrideInd());
                base.d.y(request, FieldName(29), FieldValue(29), true);
                base.d.y(request, FieldName(26), FieldValue(26), true);
                base.d.r(request, FieldName(28), FieldValue(28));
                base.d.y(request, FieldName(30), FieldValue(30), true);
                request.P("</NewOrder>");
            }
            else
            {
                request.P("<NewOrder>");
                base.d.y(request, "OrbitalConnectionUsername", connectionUsername.G(), false);
                base.d.y(request, "OrbitalConnectionPassword", connectionPassword.G(), false);
                base.d.r(request, "IndustryType", base.c("IndustryType"));
                base.d.r(request, FieldName(25), FieldValue(25));
                base.d.y(request, FieldName(1), FieldValue(1), true);
                base.d.y(request, FieldName(0), FieldValue(0), true);
                base.d.y(request, "TerminalID", c(), true);
                base.d.y(request, "CardBrand", "EC", true);
                base.d.r(request, "CurrencyCode", ((TextHelper)this).B(F()) > 0 ? F() : "840");
                base.d.r(request, "CurrencyExponent", base.g());
                base.d.y(request, FieldName(2), FieldValue(2), true);
                base.d.y(request, FieldName(3), FieldValue(3), true);
                if (!(bankAccount.GetAccountClass() != 0))
                {
                    if (!(bankAccount.GetAccountType() != 1))
                    {
                        base.d.r(request, "BankAccountType", "S");
                    }
                    else
                    {
                        base.d.r(request, "BankAccountType", "C");
                    }
                }
                else
                {
                    if (!(bankAccount.GetAccountType() != 0))
                    {
                        base.d.r(request, "BankAccountType", "X");
                    }
                    else
                        throw new GatewayException(593, "Business Savings accounts are not supported by this gateway.");
                }
                base.d.y(request, "BankPmtDelv", base.c("BankPmtDelv"), true);
                base.d.r(request, FieldName(20), FieldValue(20));
                base.d.r(request, FieldName(16), FieldValue(16));
                base.d.r(request, FieldName(17), FieldValue(17));
                base.d.r(request, FieldName(18), FieldValue(18));
                base.d.r(request, FieldName(19), FieldValue(19));
                base.d.r(request, FieldName(23), FieldValue(23));
                base.d.r(request, FieldName(7), FieldValue(7));
                base.d.r(request, FieldName(21), FieldValue(21));
                base.d.r(request, "CustomerProfileFromOrderInd", GetCustomerProfileFromOrderInd());
                base.d.r(request, FieldName(13), FieldValue(13));
                base.d.r(request, "CustomerProfileOrderOverrideInd", GetCustomerProfileOrderOverrideInd());
                base.d.y(request, FieldName(29), FieldValue(29), true);
                base.d.r(request, FieldName(26), FieldValue(26));
                base.d.r(request, FieldName(28), FieldValue(28));
                request.P("</NewOrder>");
            }
            request.P("</Request>");
            // These fixed headers go out with every request, followed by the user's extra headers
            // after a CRLF.
            TextBuilder headers = new TextBuilder();
            headers.P("Content-Transfer-Encoding: text\r\n");
            headers.P("MIME-Version: 1.0\r\n");
            headers.P("Request-Number: 1\r\n");
            headers.P("Document-Type: Request\r\n");
            headers.P("Interface-Version: IBiz E-Payment Integrator V6");
            if (!(((TextHelper)this).B(GetOtherHeaders()) <= 0))
            {
                headers.P("\r\n");
                headers.P(GetOtherHeaders());
            }
            Vn(headers.G());
            VU("application/PTI60");
            VY(request.K());
            // A failed post is still parsed before the exception is rethrown.
            try
            {
                PostRequestBody();
            }
            catch (GatewayException ex)
            {
                ParseXmlResponse(responseValues.GetBillingCountry());
                throw ex;
            }
            ParseXmlResponse(responseValues.GetBillingCountry());
            return result;
        }
        private int ProcessPayDirect()
        {
            int result = 0;
            // When both PayDirect amount fields have an r() of 0, the merchant amount takes the
            // transaction amount and the fee takes "0.00". Those values stay for later
            // transactions.
            if (!(payDirectConvenienceFee.r() != 0 || payDirectMerchantAmount.r() != 0))
            {
                SetPayDirectMerchantAmount(GetAmount());
                SetPayDirectConvenienceFee("0.00");
            }
            AddFormFields(false);
            y("SettleMerchantCode", GetPayDirectSettleMerchantCode());
            y("ConvenienceFee", GetPayDirectConvenienceFee());
            y("MerchantAmount", GetPayDirectMerchantAmount());
            TextBuilder url = new TextBuilder();
            url.H(((BufferBase)this).M());
            // When url.G(".com") is true, "/" is appended. For a sale, ProcessTransactionEcheck is
            // then appended when url.G("/") is true.
            if (!(!url.G(".com")))
                url.P("/");
            if (!(!url.G("/")))
            {
                if (GetTransactionType() == 0)
                    url.P("ProcessTransactionEcheck");
            }
            TextBuilder response = new TextBuilder();
            L(url.G());
            SendRequest();
            response.H(responseValues.GetBillingCountry());
            // The reply goes through base.d.F before the name/value parse.
            base.d.F(response);
            ParseNameValueResponse(response.G());
            UpdateApproval();
            return result;
        }
        private int ProcessMicrForm()
        {
            int result = 0;
            // Vd(1) runs before the fields are built. MICR joins fields 2, 3 and 32.
            Vd(1);
            AddFormFields(false);
            TextBuilder micr = new TextBuilder();
            micr.P(FieldValue(2));
            micr.P(FieldValue(3));
            micr.P(FieldValue(32));
            y("MICR", micr.G());
            SendRequest();
            FormFieldParser parser = new FormFieldParser(mo);
            parser.z(false);
            TextBuilder page = new TextBuilder();
            page.H(responseValues.GetBillingCountry());
            int fieldsStart = page.l("<!-- Fields from the user request -->");
            // Without the fields marker the reply is treated as an HTML page. An "Error:" text
            // ending at <br> or </li> goes to indexes 1 and 10. Otherwise the first header cell of
            // the order-information table goes to index 10, and its first body cell, up to <br,
            // goes to index 1. These paths return without calling UpdateApproval.
            if (fieldsStart == -1)
            {
                TextBuilder message = new TextBuilder();
                int errorStart = page.l("Error:");
                if (!(errorStart < 0))
                {
                    int errorEnd = page.y("<br>", errorStart);
                    if (errorEnd == -1)
                    {
                        errorEnd = page.y("</li>", errorStart);
                    }
                    if (!(errorEnd <= 0))
                    {
                        message.H(page.Pe(errorStart));
                        message.Py(errorEnd - errorStart);
                        message.c();
                        h(1, message.G());
                        h(10, message.G());
                        return 0;
                    }
                }
                int position = page.l("<table id=\"order-information\"");
                if (!(position < 0))
                {
                    position = page.y("<tr>", position);
                }
                if (!(position < 0))
                {
                    position = page.y("<th", position);
                }
                if (!(position < 0))
                {
                    position = page.y(">", position);
                }
                if (!(position < 0))
                {
                    position++;
                }
                if (!(position < 0))
                {
                    int headerEnd = page.y("</th>", position);
                    if (!(headerEnd <= 0))
                    {
                        message.H(page.Pe(position));
                        message.Py(headerEnd - position);
                        message.c();
                        h(10, message.G());
                    }
                }
                if (!(position < 0))
                {
                    int bodyStart = page.y("<tbody>", position);
                    if (!(bodyStart >= 0))
                        bodyStart = page.y("<tr", position);
                    position = bodyStart;
                }
                if (!(position < 0))
                {
                    position = page.y("<td", position);
                }
                if (!(position < 0))
                {
                    position = page.y(">", position);
                }
                if (!(position < 0))
                {
                    position++;
                }
                if (!(position < 0))
                {
                    int cellEnd = page.y("<br", position);
                    if (!(cellEnd <= 0))
                    {
                        message.H(page.Pe(position));
                        message.Py(cellEnd - position);
                        message.c();
                        h(1, message.G());
                    }
                }
                return 0;
            }
            // 37 is the length of "<!-- Fields from the user request -->": 4 for "<!--" plus 33
            // for the text that follows. So parsing starts just after the marker and stops at the
            // next "<!--".
            fieldsStart += 37;
            page.PH(fieldsStart);
            int commentStart = page.l("<!--");
            if (!(commentStart == -1))
                page.Py(commentStart);
            parser.D(page.G());
            // A parsed name for which H against base.D.P(field) returns 0 is stored through h at
            // that same field index. So the position of a name in base.D decides which slot it
            // fills.
            for (int index = 0; index < parser.NameCount(); index++)
            {
                for (int field = 0; field < base.D.P(); field++)
                {
                    if (!(H(parser.NameAt(index), base.D.P(field)) != 0))
                    {
                        h(field, parser.ValueAt(index));
                    }
                }
            }
            // When ShippingZip still has a B of 0 after the fields and parser.OutputText() has a
            // positive B, that text goes to index 1.
            if (!(((TextHelper)this).B(responseValues.GetShippingZip()) != 0 || !(((TextHelper)this).B(parser.OutputText()) > 0)))
            {
                h(1, parser.OutputText());
            }
            UpdateApproval();
            return result;
        }
        private int ProcessPayFlowPro()
        {
            int result = 0;
            TextBuilder headers = new TextBuilder();
            VU("text/namevalue");
            // The client timeout header takes ((ITimeoutProvider)this).s(). X-VPS-REQUEST-ID is
            // added when the transaction id's B is positive.
            headers.H("X-VPS-VIT-CLIENT-CERTIFICATION-ID: YOUR_CERTIFICATION_ID\n");
            headers.P("X-VPS-CLIENT-TIMEOUT: ");
            headers.e(((ITimeoutProvider)this).s());
            headers.P("\n");
            headers.P("X-VPS-VIT-Integration-Product: InPay\n");
            headers.P("X-VPS-VIT-Integration-Version: 6.0");
            if (!(((TextHelper)this).B(GetTransactionId()) <= 0))
            {
                headers.P("\nX-VPS-REQUEST-ID: ");
                headers.P(GetTransactionId());
            }
            if (!(((TextHelper)this).B(GetOtherHeaders()) <= 0))
            {
                headers.P("\r\n");
                headers.P(GetOtherHeaders());
            }
            Vn(headers.G());
            // An inquiry sends TRXTYPE I, the credentials, field 25 when present and every extra
            // field. Otherwise the request sends TENDER K, a MICR made of fields 2, 3 and 32, and
            // the non-empty fields.
            if (!(!payFlowProInquiry))
            {
                y("TRXTYPE", "I");
                y(FieldName(0), FieldValue(0));
                y(FieldName(1), FieldValue(1));
                if (!(((TextHelper)this).B(FieldValue(25)) <= 0))
                {
                    y(FieldName(25), FieldValue(25));
                }
                for (int index = 0; index < ExtraNames.P(); index++)
                {
                    y(ExtraNames.P(index), ExtraValues.P(index));
                }
            }
            else
            {
                TextBuilder micr = new TextBuilder();
                y("TENDER", "K");
                micr.P(FieldValue(2));
                micr.P(FieldValue(3));
                micr.P(FieldValue(32));
                y("MICR", micr.G());
                AddFormFields(false);
            }
            // USER defaults to base.j() only when ExtraNames.T("USER") is negative.
            if (!(ExtraNames.T("USER") >= 0))
            {
                y("USER", base.j());
            }
            ByteBuilder body = new ByteBuilder();
            // The body joins every queued field as name=value with '&' between pairs and none at
            // the end. w(0) runs before VY.
            for (int index = 0; index < base.K(); index++)
            {
                FormField field = base.K(index);
                body.j(field.n());
                body.j("=");
                body.j(field.O());
                if (!(index >= base.K() - 1))
                {
                    body.j("&");
                }
            }
            w(0);
            VY(body.D());
            PostRequestBody();
            ParseNameValueResponse(responseValues.GetBillingCountry());
            // The BillingCity slot gets F("AVSZIP") appended after parsing.
            TextBuilder avs = new TextBuilder();
            avs.H(responseValues.GetBillingCity());
            avs.P(F("AVSZIP"));
            responseValues.SetBillingCity(avs.G());
            return result;
        }
        private int ProcessPaymentsGateway()
        {
            int result = 0;
            // A void throws 593 when the AuthCode's B is 0, and otherwise sends the credentials,
            // field 25, pg_original_authorization_code and the reference. Every other type sends
            // the non-empty fields.
            if (!(GetTransactionType() != 2))
            {
                if (!(((TextHelper)this).B(GetAuthCode()) != 0))
                    throw new GatewayException(593, "You must set AuthCode when performing a VoidTransaction.");
                y(FieldName(0), FieldValue(0));
                y(FieldName(1), FieldValue(1));
                y(FieldName(25), FieldValue(25));
                y("pg_original_authorization_code", GetAuthCode());
                y(FieldName(30), FieldValue(30));
            }
            else
            {
                AddFormFields(false);
            }
            TextBuilder request = new TextBuilder();
            // Every queued field is written as Pm(name) '=' Pm(value) '&', and the body ends with
            // "endofdata&".
            for (int index = 0; index < base.K(); index++)
            {
                FormField field = base.K(index);
                request.Pm(field.n());
                request.m('=');
                request.Pm(field.O());
                request.m('&');
            }
            request.P("endofdata&");
            VY(request.K());
            PostRequestBody();
            ParseNameValueResponse(responseValues.GetBillingCountry());
            responseValues.CollectFields();
            return result;
        }
        private int ProcessPayTrace()
        {
            int result = 0;
            TextBuilder parameters = new TextBuilder();
            // Builds one PARMLIST value of name~value| pairs. TERMS=Y and METHOD=ProcessCheck are
            // fixed. Voids send only the reference; other types send the check, customer and
            // address fields and every special field.
            AppendPayTraceParam(parameters, FieldName(0), FieldValue(0));
            AppendPayTraceParam(parameters, FieldName(1), FieldValue(1));
            AppendPayTraceParam(parameters, "TERMS", "Y");
            AppendPayTraceParam(parameters, FieldName(33), FieldValue(33));
            AppendPayTraceParam(parameters, "METHOD", "ProcessCheck");
            AppendPayTraceParam(parameters, FieldName(25), FieldValue(25));
            if (!(GetTransactionType() != 2))
            {
                AppendPayTraceParam(parameters, FieldName(30), FieldValue(30));
            }
            else
            {
                AppendPayTraceParam(parameters, FieldName(2), FieldValue(2));
                AppendPayTraceParam(parameters, FieldName(3), FieldValue(3));
                AppendPayTraceParam(parameters, FieldName(26), FieldValue(26));
                AppendPayTraceParam(parameters, FieldName(28), FieldValue(28));
                AppendPayTraceParam(parameters, FieldName(29), FieldValue(29));
                AppendPayTraceParam(parameters, FieldName(7), FieldValue(7));
                AppendPayTraceParam(parameters, FieldName(13), FieldValue(13));
                AppendPayTraceParam(parameters, FieldName(16), FieldValue(16));
                AppendPayTraceParam(parameters, FieldName(17), FieldValue(17));
                AppendPayTraceParam(parameters, FieldName(18), FieldValue(18));
                AppendPayTraceParam(parameters, FieldName(19), FieldValue(19));
                AppendPayTraceParam(parameters, FieldName(20), FieldValue(20));
                AppendPayTraceParam(parameters, FieldName(21), FieldValue(21));
                AppendPayTraceParam(parameters, FieldName(22), FieldValue(22));
                AppendPayTraceParam(parameters, FieldName(30), FieldValue(30));
                for (int index = 0; index < base.B(); index++)
                {
                    AppendPayTraceParam(parameters, q(index), H(index));
                }
            }
            y("PARMLIST", parameters.G());
            SendRequest();
            ParsePayTraceResponse(responseValues.GetBillingCountry());
            UpdateApproval();
            return result;
        }
        /// <summary>
        /// Appends name, "~", value and "|" only when B(value) is nonzero, so empty values never
        /// enter the list.
        /// </summary>
        private int AppendPayTraceParam(TextBuilder target, string name, string value)
        {
            int result = 0;
            if (((TextHelper)this).B(value) == 0)
                return 0;
            target.P(name);
            target.P("~");
            target.P(value);
            target.P("|");
            return result;
        }
        /// <summary>
        /// A reply whose r() is 0, or whose O('|') or O('~') is negative, sets index 9 to "-1" and
        /// index 10 to a fixed message. Otherwise each segment ending at the next '|' is split at
        /// its '~' into a name and a value. A tail after the last '|' is ignored.
        /// </summary>
        private int ParsePayTraceResponse(string response)
        {
            int result = 0;
            TextBuilder text = new TextBuilder();
            text.H(response);
            if (!(text.r() > 0 && text.O('\x007C') >= 0 && !(text.O('~') < 0)))
            {
                h(9, "-1");
                h(10, "The response from the PayTrace API was null.");
                return 0;
            }
            StringList names = new StringList();
            StringList values = new StringList();
            int start;
            int end = -1;
            int separator;
            TextBuilder part = new TextBuilder();
            while (end < text.r())
            {
                start = end + 1;
                end = text.M('\x007C', start);
                if (end == -1)
                    break;
                separator = text.M('~', start);
                part.H(text.G());
                part.T(start, separator);
                names.g(part.G());
                part.H(text.G());
                part.T(separator + 1, end);
                values.g(part.G());
            }
            int dot = -1;
            for (int index = 0; index < names.P(); index++)
            {
                // For ERROR, when part.O('.') is positive, the text before the dot goes to indexes
                // 9 and 0 and the text after it to index 10. With no usable dot, the whole value
                // goes to indexes 9 and 0.
                if (!(H("ERROR", names.P(index)) != 0))
                {
                    part.H(values.P(index));
                    dot = part.O('.');
                    if (!(dot <= 0))
                    {
                        part.H(values.P(index));
                        part.T(0, dot);
                        h(9, part.G());
                        part.H(values.P(index));
                        part.T(0, dot);
                        h(0, part.G());
                        part.H(values.P(index));
                        part.v(dot + 1);
                        part.c();
                        h(10, part.G());
                    }
                    else
                    {
                        h(9, values.P(index));
                        h(0, values.P(index));
                    }
                }
                else
                {
                    // RESPONSE always sets index 0 to "0". It then puts the text before a positive
                    // dot position into index 8 and the text after it into index 1, or the whole
                    // value into index 8.
                    if (!(H("RESPONSE", names.P(index)) != 0))
                    {
                        part.H(values.P(index));
                        dot = part.O('.');
                        h(0, "0");
                        if (!(dot <= 0))
                        {
                            part.H(values.P(index));
                            part.T(0, dot);
                            h(8, part.G());
                            part.H(values.P(index));
                            part.v(dot + 1);
                            part.c();
                            h(1, part.G());
                        }
                        else
                        {
                            h(8, values.P(index));
                        }
                    }
                    else
                    {
                        // Other names are matched against base.D entries 2, 5, 3, 4 and 7 and
                        // stored at that same index. Unmatched names are dropped.
                        if (!(H(base.D.P(2), names.P(index)) != 0))
                        {
                            h(2, values.P(index));
                        }
                        else
                        {
                            if (!(H(base.D.P(5), names.P(index)) != 0))
                            {
                                h(5, values.P(index));
                            }
                            else
                            {
                                if (!(H(base.D.P(3), names.P(index)) != 0))
                                {
                                    h(3, values.P(index));
                                }
                                else
                                {
                                    if (!(H(base.D.P(4), names.P(index)) != 0))
                                    {
                                        h(4, values.P(index));
                                    }
                                    else
                                    {
                                        if (!(H(base.D.P(7), names.P(index)) != 0))
                                        {
                                            h(7, values.P(index));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
        private int ProcessRepay()
        {
            int result = 0;
            TextBuilder extData = new TextBuilder();
            TextBuilder url = new TextBuilder();
            TextBuilder response = new TextBuilder();
            url.H(((BufferBase)this).M());
            // "/" is appended when url.G("/") is false. Both login (field 0) and password (field
            // 1) must have a nonzero B, otherwise 511 is thrown.
            if (!url.G("/"))
                url.P("/");
            if (!(((TextHelper)this).B(FieldValue(0)) != 0))
                throw new GatewayException(511, "This Gateway requires the MerchantLogin property to be specified.");
            if (!(((TextHelper)this).B(FieldValue(1)) != 0))
                throw new GatewayException(511, "This Gateway requires the MerchantPassword property to be specified.");
            y(FieldName(0), FieldValue(0));
            y(FieldName(1), FieldValue(1));
            y(FieldName(26), FieldValue(26));
            // The non-recurring path calls ProcessCheck with the check fields and sends field 4 or
            // "Government". The ExtData block starts with the timeout from
            // ((ITimeoutProvider)this).s().
            if (!GetPhoeniXGateRecurringCheck())
            {
                url.P("ws/transact.asmx/ProcessCheck?");
                y(FieldName(25), FieldValue(25));
                y(FieldName(32), FieldValue(32));
                y(FieldName(2), FieldValue(2));
                y(FieldName(3), FieldValue(3));
                y("MICR", base.c("MICR"));
                y(FieldName(7), FieldValue(7));
                y(FieldName(8), FieldValue(8));
                y(FieldName(11), FieldValue(11));
                y(FieldName(10), FieldValue(10));
                y(FieldName(9), FieldValue(9));
                if (GetGovernmentCheck())
                    y(FieldName(4), "Government");
                else
                    y(FieldName(4), FieldValue(4));
                base.d.H(extData, "Timeout", ((ITimeoutProvider)this).s());
                base.d.r(extData, FieldName(30), FieldValue(30));
                base.d.r(extData, FieldName(33), FieldValue(33));
                base.d.r(extData, FieldName(23), FieldValue(23));
                base.d.r(extData, FieldName(22), FieldValue(22));
                base.d.r(extData, "RawMICR", base.c("RawMICR"));
                base.d.r(extData, FieldName(29), FieldValue(29));
                base.d.r(extData, "AllianceNum", base.c("AllianceNum"));
                base.d.r(extData, FieldName(5), FieldValue(5));
                base.d.r(extData, "CityOfAccount", base.c("CityOfAccount"));
                base.d.r(extData, FieldName(16), FieldValue(16));
                base.d.r(extData, FieldName(18), FieldValue(18));
                base.d.r(extData, FieldName(19), FieldValue(19));
                base.d.r(extData, FieldName(20), FieldValue(20));
                base.d.r(extData, FieldName(21), FieldValue(21));
                base.d.r(extData, FieldName(13), FieldValue(13));
                base.d.r(extData, "CardType", base.c("CardType"));
                base.d.r(extData, "ExternalIP", base.c("ExternalIP"));
            }
            else
            {
                if (!(merchantCode.r() != 0))
                    throw new GatewayException(511, "This Gateway requires the MerchantCode configuration setting to be specified.");
                // On the recurring path, gateway 98 replaces the whole URL with a fixed address.
                // Gateway 97 appends the recurring path to the configured URL.
                if (!(GetGatewayId() != 98))
                {
                    url.j();
                    url.H("https://admin.repayonline.com/ws/recurring.asmx/ProcessCheck?");
                }
                else
                {
                    url.P("vt/ws/recurring.asmx/ProcessCheck?");
                }
                y("Vendor", GetMerchantCode());
                y("CheckInfoKey", GetCheckInfoKey());
                y(FieldName(29), FieldValue(29));
            }
            // ExtData is sent on both paths, and it stays as an empty builder on the recurring
            // path.
            y("ExtData", extData.G());
            L(url.G());
            SendRequest();
            response.H(responseValues.GetBillingCountry());
            // The reply passes through ByteConverter.Y(9, ...) before the XML parse and the path
            // reads.
            response.H(PaymentGateway.ByteConverter.Y(9, response.G()));
            ParseXmlResponse(response.G());
            GatewayResponse2 reader = new GatewayResponse2(null, new Object());
            reader.v(true);
            reader.D(response.G());
            try
            {
                // On the recurring path, RecurringResult nodes override the slots: error goes to
                // ShippingAddress, code to ShippingName and BillingState, Result to ShippingZip,
                // AuthCode to BillingName and PNRef to ShippingCountry. Exceptions here are
                // swallowed.
                if (GetPhoeniXGateRecurringCheck())
                {
                    if (!(!reader.CC("/RecurringResult/error")))
                        responseValues.SetShippingAddress(F("/RecurringResult/error"));
                    if (!(!reader.CC("/RecurringResult/code")))
                        responseValues.SetShippingName(F("/RecurringResult/code"));
                    if (!(!reader.CC("/RecurringResult/code")))
                        responseValues.SetBillingState(F("/RecurringResult/code"));
                    if (!(!reader.CC("/RecurringResult/Result")))
                        responseValues.SetShippingZip(F("/RecurringResult/Result"));
                    if (!(!reader.CC("/RecurringResult/AuthCode")))
                        responseValues.SetBillingName(F("/RecurringResult/AuthCode"));
                    if (!(!reader.CC("/RecurringResult/PNRef")))
                        responseValues.SetShippingCountry(F("/RecurringResult/PNRef"));
                    // IsEnabled is set to true when j(BillingState, "OK") is 0 and
                    // j(ShippingAddress, "DECLINED") is nonzero. This branch never sets it to
                    // false.
                    if (!(j(responseValues.GetBillingState(), "OK") != 0 || j(responseValues.GetShippingAddress(), "DECLINED") == 0))
                        responseValues.SetIsEnabled(true);
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
        private int ProcessFieldsRequest()
        {
            int result = 0;
            TextBuilder request = new TextBuilder();
            // The KEY attribute carries base.j(). TERMINAL_ID, VERBOSE_RESPONSE, SERVICE_TYPE,
            // SERVICE_FORMAT, SERVICE and ENTRY_MODE follow, and SERVICE_TYPE is CREDIT only for
            // transaction type 1.
            request.P("<REQUEST KEY=\"");
            request.P(base.j());
            request.P("\" PROTOCOL=\"1\" FMT=\"1\" ENCODING=\"0\">\r\n");
            request.P("<TRANSACTION>\r\n");
            request.P("<FIELDS>\r\n");
            base.d.r(request, "TERMINAL_ID", c());
            base.d.r(request, "VERBOSE_RESPONSE", "1");
            base.d.r(request, "SERVICE_TYPE", GetTransactionType() == 1 ? "CREDIT" : "DEBIT");
            base.d.r(request, "SERVICE_FORMAT", "1010");
            base.d.r(request, "SERVICE", "ACH");
            base.d.r(request, "ENTRY_MODE", "3");
            for (int index = 0; index < FieldNames.P(); index++)
            {
                // Index 0 is skipped because base.j() is already in the KEY attribute. Other
                // fields are written when B of the value is nonzero and H(name, "NULL") is
                // nonzero.
                if (((TextHelper)this).B(FieldValue(index)) != 0 && index != 0 && H(FieldName(index), "NULL") != 0)
                {
                    base.d.r(request, FieldName(index), FieldValue(index));
                }
            }
            // CURRENCY_CODE falls back to "840" when B(F()) is not positive. Every extra field
            // follows without a value check.
            base.d.r(request, "CURRENCY_CODE", ((TextHelper)this).B(F()) > 0 ? F() : "840");
            for (int index = 0; index < ExtraNames.P(); index++)
            {
                base.d.r(request, ExtraNames.P(index), ExtraValues.P(index));
            }
            request.P("</FIELDS>\r\n");
            request.P("</TRANSACTION>\r\n");
            request.P("</REQUEST>");
            VY(request.K());
            PostRequestBody();
            ParseXmlResponse(responseValues.GetBillingCountry());
            return result;
        }
        private int ProcessOnlineCheck()
        {
            int result = 0;
            // Sends paymethod=onlinecheck and, for sales only, authtype=authpostauth. The reply
            // passes through base.d.F before parsing, and CollectFields is not called.
            y("paymethod", "onlinecheck");
            AddFormFields(false);
            if (GetTransactionType() == 0)
                y("authtype", "authpostauth");
            SendRequest();
            TextBuilder response = new TextBuilder();
            response.H(responseValues.GetBillingCountry());
            base.d.F(response);
            ParseNameValueResponse(response.G());
            return result;
        }
        private int ProcessQbms()
        {
            int result = 0;
            // Throws 593 when the transaction id's B is 0. The ClientDateTime value joins
            // dateParts 0 to 5 with fixed separators.
            if (!(((TextHelper)this).B(GetTransactionId()) != 0))
                throw new GatewayException(593, "The TransactionId property is required for this gateway.");
            StringList dateParts = new StringList();
            TextBuilder timestamp = new TextBuilder();
            T(dateParts, true, true);
            timestamp.P(dateParts.P(0));
            timestamp.P("-");
            timestamp.P(dateParts.P(1));
            timestamp.P("-");
            timestamp.P(dateParts.P(2));
            timestamp.P("'T'");
            timestamp.P(dateParts.P(3));
            timestamp.P(":");
            timestamp.P(dateParts.P(4));
            timestamp.P(":");
            timestamp.P(dateParts.P(5));
            TextBuilder request = new TextBuilder();
            request.P("<?xml version=\"1.0\"?>\r\n");
            request.P("<?qbmsxml version=\"4.5\"?>\r\n");
            request.P("");
            request.P("<SignonMsgsRq>\r\n<SignonDesktopRq>\r\n");
            base.d.r(request, "ClientDateTime", timestamp.G());
            base.d.r(request, "ApplicationLogin", base.j());
            base.d.r(request, "ConnectionTicket", u());
            request.P("");
            request.P("<");
            request.P(base.c.P(GetTransactionType()));
            request.P(">");
            base.d.r(request, FieldName(27), FieldValue(27));
            // A void sends the reference and fields 8, 9, 29 and 28. Other types send
            // KeyEnteredCheckInfo with a Business block for account class 1 and a Personal block
            // otherwise.
            if (!(GetTransactionType() != 2))
            {
                base.d.r(request, FieldName(30), FieldValue(30));
                base.d.r(request, FieldName(8), FieldValue(8));
                base.d.r(request, FieldName(9), FieldValue(9));
                base.d.r(request, FieldName(29), FieldValue(29));
                base.d.r(request, FieldName(28), FieldValue(28));
            }
            else
            {
                request.P("<KeyEnteredCheckInfo>");
                base.d.r(request, FieldName(2), FieldValue(2));
                base.d.r(request, FieldName(3), FieldValue(3));
                base.d.r(request, FieldName(32), FieldValue(32));
                if (!(bankAccount.GetAccountClass() != 1))
                {
                    request.P("<BusinessPaymentInfo>");
                    base.d.r(request, "BusinessDebitAccountType", FieldValue(5));
                    base.d.r(request, FieldName(14), FieldValue(14));
                    base.d.r(request, FieldName(15), FieldValue(15));
                    request.P("</BusinessPaymentInfo>");
                }
                else
                {
                    request.P("<PersonalPaymentInfo>");
                    base.d.r(request, "PersonalDebitAccountType", FieldValue(5));
                    base.d.r(request, FieldName(14), FieldValue(14));
                    base.d.r(request, FieldName(15), FieldValue(15));
                    request.P("</PersonalPaymentInfo>");
                }
                request.P("</KeyEnteredCheckInfo>");
                base.d.r(request, FieldName(23), FieldValue(23));
                base.d.r(request, FieldName(8), FieldValue(8));
                base.d.r(request, FieldName(9), FieldValue(9));
                base.d.r(request, FieldName(26), FieldValue(26));
                base.d.r(request, "PaymentMode", base.c("PaymentMode"));
                base.d.r(request, FieldName(29), FieldValue(29));
                base.d.r(request, FieldName(28), FieldValue(28));
            }
            request.P("</");
            request.P(base.c.P(GetTransactionType()));
            request.P(">");
            request.P("");
            VU("");
            VY(request.K());
            PostRequestBody();
            ParseXmlResponse(responseValues.GetBillingCountry());
            return result;
        }
        private int ProcessFixedWidth()
        {
            int result = 0;
            AddFormFields(false);
            // Sends field 11 as C_ein when the payment type is 3 and as C_ssn otherwise.
            y(GetPaymentType() == 3 ? "C_ein" : "C_ssn", FieldValue(11));
            SendRequest();
            // A reply with a B of 0 throws 513, and a B below 57 throws 512, before any slot is
            // filled.
            if (((TextHelper)this).B(responseValues.GetBillingCountry()) == 0)
                throw new GatewayException(513, "No response received from server.");
            if (!(((TextHelper)this).B(responseValues.GetBillingCountry()) >= 57))
                throw new GatewayException(512, "Server response truncated.");
            // Each base.D entry that passes the H(..., "NULL") test gives a layout split on ",".
            // The first R() value is the start. If the second passes w("FS"), the end is the next
            // '\x001C' from the start, or response.r() when there is none; otherwise the end is
            // start plus that number. A start at or beyond response.r() leaves the slot unset.
            for (int index = 0; index < base.D.P(); index++)
            {
                if (H(base.D.P(index), "NULL") != 0)
                {
                    TextBuilder response = new TextBuilder();
                    response.H(responseValues.GetBillingCountry());
                    CardSplitter layout = new CardSplitter();
                    layout.L(base.D.P(index), ",");
                    TextBuilder part = new TextBuilder();
                    int start = 0;
                    int end = 0;
                    part.H(layout.R());
                    start = part.n();
                    part.H(layout.R());
                    if (!(!part.w("FS")))
                    {
                        end = response.M('\x001C', start);
                        if (end == -1)
                            end = response.r();
                    }
                    else
                        end = start + part.n();
                    if (!(start >= response.r()))
                    {
                        response.T(start, end);
                        h(index, response.G());
                    }
                }
            }
            UpdateApproval();
            return result;
        }
        private int ProcessSterling()
        {
            int result = 0;
            // Requires field 0 and the transaction id with a nonzero B, otherwise 593. CODE is
            // 0100 for sales, 0500 for credits and 0400 for voids.
            if (!(((TextHelper)this).B(FieldValue(0)) != 0))
                throw new GatewayException(593, "You must set the MerchantLogin property (Sterling XML 'SECURENETID') for the Sterling gateway.");
            if (!(((TextHelper)this).B(GetTransactionId()) != 0))
                throw new GatewayException(593, "You must set the TransactionId property (Sterling XML 'OrderId') for the Sterling gateway.");
            TextBuilder request = new TextBuilder();
            request.P("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            request.P("<TRANSACTION xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://gateway.securenet.com/API/Contracts\">\n");
            base.d.y(request, FieldName(26), FieldValue(26), true);
            request.P("<CHECK>\n");
            base.d.r(request, FieldName(2), FieldValue(2));
            base.d.r(request, FieldName(7), FieldValue(7));
            base.d.r(request, FieldName(3), FieldValue(3));
            base.d.r(request, FieldName(5), FieldValue(5));
            base.d.r(request, FieldName(6), FieldValue(6));
            base.d.r(request, FieldName(32), FieldValue(32));
            base.d.r(request, FieldName(31), FieldValue(31));
            request.P("</CHECK>\n");
            switch (GetTransactionType())
            {
                case 0:
                    base.d.r(request, "CODE", "0100");
                    break;
                case 1:
                    base.d.r(request, "CODE", "0500");
                    break;
                case 2:
                    base.d.r(request, "CODE", "0400");
                    break;
                default:
                    throw new GatewayException(593, "Invalid transaction type for this gateway.");
            }
            base.d.r(request, FieldName(13), FieldValue(13));
            TextBuilder billing = new TextBuilder();
            base.d.r(billing, FieldName(16), FieldValue(16));
            base.d.r(billing, FieldName(18), FieldValue(18));
            base.d.r(billing, FieldName(21), FieldValue(21));
            base.d.r(billing, FieldName(22), FieldValue(22));
            base.d.r(billing, FieldName(12), FieldValue(12));
            base.d.r(billing, FieldName(14), FieldValue(14));
            base.d.r(billing, FieldName(15), FieldValue(15));
            base.d.r(billing, FieldName(23), FieldValue(23));
            base.d.r(billing, FieldName(19), FieldValue(19));
            base.d.r(billing, FieldName(20), FieldValue(20));
            base.d.r(request, "CUSTOMER_BILL", billing.G());
            base.d.r(request, "DCI", "0");
            base.d.r(request, "INSTALLMENT_SEQUENCENUM", "0");
            base.d.r(request, FieldName(28), FieldValue(28));
            base.d.r(request, FieldName(29), FieldValue(29));
            request.P("<MERCHANT_KEY>\n");
            base.d.r(request, "GROUPID", "0");
            base.d.r(request, FieldName(1), FieldValue(1));
            base.d.r(request, FieldName(0), FieldValue(0));
            request.P("</MERCHANT_KEY>\n");
            base.d.r(request, "METHOD", "ECHECK");
            base.d.y(request, FieldName(27), FieldValue(27), true);
            base.d.r(request, "OVERRIDE_FROM", "0");
            base.d.r(request, FieldName(30), FieldValue(30));
            base.d.r(request, "RETAIL_LANENUM", "0");
            base.d.r(request, FieldName(33), FieldValue(33));
            base.d.r(request, "TOTAL_INSTALLMENTCOUNT", "0");
            base.d.r(request, "TRANSACTION_SERVICE", "0");
            request.P("</TRANSACTION>");
            VU("text/xml");
            VY(request.K());
            // On a GatewayException, a /HTML/BODY/P text goes into ShippingAddress and
            // BillingState becomes "3". The exception is not rethrown.
            try
            {
                PostRequestBody();
                ParseXmlResponse(responseValues.GetBillingCountry());
            }
            catch (GatewayException)
            {
                GatewayResponse2 reader = new GatewayResponse2(null, new Object());
                reader.v(true);
                reader.D(responseValues.GetBillingCountry());
                if (!(!reader.CC("/HTML/BODY/P")))
                {
                    reader.Cr("/HTML/BODY/P");
                    responseValues.SetShippingAddress(reader.Dt());
                    responseValues.SetBillingState("3");
                }
            }
            // BillingState "1", "2" or "3", tested with w, sets ShippingZip to Approved, Declined
            // or Error / Invalid Data. Approved also clears ShippingAddress.
            if (!(!responseValues.BillingState.w("1")))
            {
                responseValues.SetShippingZip("Approved");
                responseValues.SetShippingAddress("");
            }
            else
            {
                if (!(!responseValues.BillingState.w("2")))
                {
                    responseValues.SetShippingZip("Declined");
                }
                else
                {
                    if (!(!responseValues.BillingState.w("3")))
                    {
                        responseValues.SetShippingZip("Error / Invalid Data");
                    }
                }
            }
            return result;
        }
        private int ProcessCheckVerify()
        {
            int result = 0;
            TextBuilder date = new TextBuilder();
            StringList dateParts = new StringList();
            TextBuilder year = new TextBuilder();
            // Voids send the credentials and the reference. Other types send every field,
            // including empty ones, plus ProcessDate, which joins dateParts 1 and 2 with entry 0
            // after year.v(2).
            if (!(GetTransactionType() != 2))
            {
                y(FieldName(0), FieldValue(0));
                y(FieldName(1), FieldValue(1));
                y(FieldName(30), FieldValue(30));
            }
            else
            {
                AddFormFields(true);
                T(dateParts, true, true);
                year.H(dateParts.P(0));
                year.v(2);
                date.P(dateParts.P(1));
                date.P(dateParts.P(2));
                date.P(year.G());
                y("ProcessDate", date.G());
            }
            // After url.c(), everything from the first '/' after the host onwards is cut off. The
            // service path is appended in its place, followed by the operation chosen below.
            TextBuilder url = new TextBuilder();
            url.H(((BufferBase)this).M());
            url.c();
            int hostStart = url.l("://");
            if (hostStart == -1)
                hostStart = 0;
            else
                hostStart += 3;
            int pathStart = url.M('/', hostStart);
            if (!(pathStart == -1))
                url.T(0, pathStart);
            url.P("/CheckVerifyWS/CheckVerifyWS.asmx/");
            // When the NctID special field has a B of 0, the operation is ACHDebit, ACHCredit or
            // ACHVoidTransaction. Otherwise the verify variants are used, except that voids keep
            // ACHVoidTransaction.
            if (!(((TextHelper)this).B(base.c("NctID")) != 0))
            {
                if (!(GetTransactionType() != 0))
                    url.P("ACHDebit?");
                else
                {
                    if (!(GetTransactionType() != 1))
                        url.P("ACHCredit?");
                    else
                        url.P("ACHVoidTransaction?");
                }
            }
            else
            {
                if (!(GetTransactionType() != 0))
                    url.P("ACHVerifyDebit?");
                else
                {
                    if (!(GetTransactionType() != 1))
                        url.P("ACHVerifyCredit?");
                    else
                        url.P("ACHVoidTransaction?");
                }
            }
            L(url.G());
            SendRequest();
            ParseXmlResponse(responseValues.GetBillingCountry());
            return result;
        }
        private int ProcessTransFirst()
        {
            int result = 0;
            AddFormFields(false);
            // The URL is switched per type only when H(first fixed address, URL) is 0. Credits
            // then use the credit address, while sales, voids and any other URL are left as set.
            // The '|'-delimited reply is parsed with flag false.
            if (H("https://epaysecure.transfirst.com/eLink/checkPD.asp", ((BufferBase)this).M()) == 0)
            {
                switch (GetTransactionType())
                {
                    case 0:
                        L("https://epaysecure.transfirst.com/eLink/checkPD.asp");
                        break;
                    case 1:
                        L("https://epaysecure.transfirst.com/eLink/checkcreditpd.asp");
                        break;
                }
            }
            SendRequest();
            ParseDelimitedResponse(responseValues.GetBillingCountry(), '|', false);
            return result;
        }
        private int ProcessSavingsFlag()
        {
            int result = 0;
            // Credits and voids send the credentials, field 25, the reference and the amount.
            // Other types send the non-empty fields plus savings=y when the account type is 1.
            if (!(GetTransactionType() != 1 && !(GetTransactionType() == 2)))
            {
                y(FieldName(0), FieldValue(0));
                y(FieldName(1), FieldValue(1));
                y(FieldName(25), FieldValue(25));
                y(FieldName(30), FieldValue(30));
                y(FieldName(26), FieldValue(26));
            }
            else
            {
                AddFormFields(false);
                if (!(bankAccount.GetAccountType() != 1))
                {
                    y("savings", "y");
                }
            }
            SendRequest();
            ParseNameValueResponse(responseValues.GetBillingCountry());
            responseValues.CollectFields();
            return result;
        }
        private int ProcessUsaEpay()
        {
            int result = 0;
            AddFormFields(false);
            // UMhash is sent only when B(base.w()) is positive. The seed joins dateParts 0 to 5,
            // filled by T with false as its third argument. The hash covers field 25, base.w(),
            // amount, field 29 and the seed, separated by ':'. The value sent is "m/", the seed,
            // "/", the hash and "/y".
            if (((TextHelper)this).B(base.w()) > 0)
            {
                HashBuilder hash = new HashBuilder();
                StringList dateParts = new StringList();
                TextBuilder seed = new TextBuilder();
                T(dateParts, true, false);
                seed.P(dateParts.P(0));
                seed.P(dateParts.P(1));
                seed.P(dateParts.P(2));
                seed.P(dateParts.P(3));
                seed.P(dateParts.P(4));
                seed.P(dateParts.P(5));
                hash.H(FieldValue(25));
                hash.P(":");
                hash.P(base.w());
                hash.P(":");
                hash.P(FieldValue(26));
                hash.P(":");
                hash.P(FieldValue(29));
                hash.P(":");
                hash.P(seed.G());
                hash.M();
                hash.w();
                TextBuilder value = new TextBuilder();
                value.H("m/");
                value.P(seed.G());
                value.P("/");
                value.P(hash.G());
                value.P("/y");
                y("UMhash", value.G());
            }
            SendRequest();
            ParseNameValueResponse(responseValues.GetBillingCountry());
            responseValues.CollectFields();
            return result;
        }
    }// End Class
}// End Namespace
