/*
 * Request classes that send parameter lists to a remote payment API and read its name-value
 * replies back into fields, plus small value holders for addresses, client details, phone numbers
 * and cards. A caller fills a request object through its setters and then calls one of its Build
 * or Get methods, which passes an endpoint name to SendEnvelope or ExecuteMethod. Each request
 * class overrides ApplyRequestParameters to add its outgoing parameters and ReadResponseHeaders to
 * copy named response values into its fields and lists. ResetState clears those fields. Warnings
 * and errors reach the owner only when the owner implements the matching events interface.
 */
using System;

namespace App.Certificates
{
    /// <summary>
    /// Looks up one existing payment by pay key, tracking id or transaction id. It exposes the
    /// reply's scalar fields, a derived funding code, a fees-payer code and one PaymentRequest per
    /// receiver.
    /// </summary>
    internal sealed class PayRequest : EnvelopeServiceBase
    {
        /// <summary>
        /// Funding code from 0 to 3, derived in ReadResponseHeaders from the allowed funding types
        /// listed in the reply.
        /// </summary>
        private int fundingType;
        /// <summary>
        /// Fees-payer code: 0 for empty, 1 to 4 for the four names ParseFeesPayer knows, and -1
        /// after an unrecognised value.
        /// </summary>
        private int feesPayer;
        /// <summary>
        /// Boolean taken from the reply's reverseAllParallelPaymentsOnError value and read back
        /// through IsRecording.
        /// </summary>
        private bool reverseAllParallelPayments;
        /// <summary>
        /// Stays null unless the owner implements IValidationEvents; while it is null, RaiseWarning
        /// and RaiseError do nothing.
        /// </summary>
        IValidationEvents events = null;
        /// <summary>
        /// Written by SetPassword and read by GetApplicationId. It is sent as the trackingId
        /// parameter and then overwritten by the reply's trackingId.
        /// </summary>
        FieldStore trackingId = new FieldStore();
        /// <summary>
        /// Written by SetTrackingIdCode and read by GetEndpoint. It is sent as transactionId, and
        /// ReadResponseHeaders never overwrites it.
        /// </summary>
        FieldStore transactionId = new FieldStore();
        /// <summary>
        /// Written by SetRequest and read by GetPayKey. It is sent as payKey and then replaced by
        /// the reply's payKey.
        /// </summary>
        FieldStore payKey = new FieldStore();
        /// <summary>
        /// Written by SetSubject and read by GetUser. It is only cleared on reset and is neither
        /// sent nor filled from the reply.
        /// </summary>
        FieldStore userValue = new FieldStore();
        FieldStore actionType = new FieldStore();
        FieldStore cancelUrl = new FieldStore();
        FieldStore currencyCode = new FieldStore();
        FieldStore memo = new FieldStore();
        FieldStore ipnNotificationUrl = new FieldStore();
        FieldStore returnUrl = new FieldStore();
        FieldStore status = new FieldStore();
        FieldStore preapprovalKey = new FieldStore();
        FieldStore senderEmail = new FieldStore();
        /// <summary>
        /// One PaymentRequest per receiver in the last reply, rebuilt in ReadResponseHeaders.
        /// </summary>
        ObjectList payments = new ObjectList();
        /// <summary>
        /// Hooks up the owner's events, then resets all fields. An ApiException from ResetState is
        /// discarded so that construction still completes.
        /// </summary>
        public PayRequest(object owner, object settings) : base(owner, settings)
        {
            if (owner is IValidationEvents)
                events = (IValidationEvents)owner;
            try
            {
                ResetState();
            }
            catch (ApiException)
            {
            }
        }

        /// <summary>
        /// Passes the warning on to the owner's events when they exist. Otherwise the warning is
        /// dropped.
        /// </summary>
        public override void RaiseWarning(string code, string message, string detail, string source)
        {
            if (events != null)
                events.FireWarning(code, message, detail, source);
        }

        /// <summary>
        /// Passes the error on to the owner's events when they exist. Otherwise the error is
        /// dropped.
        /// </summary>
        public override void RaiseError(int code, string message)
        {
            if (events != null)
                events.FireError(code, message);
        }

        /// <summary>
        /// Sets the value sent as trackingId, which is one of the three identifiers
        /// ApplyRequestParameters accepts. Returns FieldStore.Set's result.
        /// </summary>
        public int SetPassword(string value)
        {
            return trackingId.Set(value);
        }

        /// <summary>
        /// Sets the value sent as transactionId, which is one of the three identifiers
        /// ApplyRequestParameters accepts.
        /// </summary>
        public int SetTrackingIdCode(string value)
        {
            return transactionId.Set(value);
        }

        /// <summary>
        /// Sets the value sent as payKey. The next reply's payKey overwrites it.
        /// </summary>
        public int SetRequest(string value)
        {
            return payKey.Set(value);
        }

        /// <summary>
        /// Stores a value that is read back through GetUser and plays no part in the request or the
        /// reply.
        /// </summary>
        public int SetSubject(string value)
        {
            return userValue.Set(value);
        }

        /// <summary>
        /// Returns the trackingId value, which is the caller's value before a call and the reply's
        /// value after it.
        /// </summary>
        public string GetApplicationId()
        {
            return trackingId.Get();
        }

        /// <summary>
        /// Returns the transactionId value set through SetTrackingIdCode.
        /// </summary>
        public string GetEndpoint()
        {
            return transactionId.Get();
        }

        public string GetPayKey()
        {
            return payKey.Get();
        }

        public string GetUser()
        {
            return userValue.Get();
        }

        /// <summary>
        /// Matches the reply's fee-payer text case-insensitively against four names. For example,
        /// "eachReceiver" gives 3 and empty text gives 0. The method returns 0 on success and
        /// throws on anything else.
        /// </summary>
        int ParseFeesPayer(string value)
        {
            if (TextLength(value) == 0)
                feesPayer = 0;
            else if (CompareNoCase("SENDER", value) == 0)
                feesPayer = 1;
            else if (CompareNoCase("PRIMARYRECEIVER", value) == 0)
                feesPayer = 2;
            else if (CompareNoCase("EACHRECEIVER", value) == 0)
                feesPayer = 3;
            else if (CompareNoCase("SECONDARYONLY", value) == 0)
                feesPayer = 4;
            else
            {
                // The field is set to -1 before the throw, so GetSignature reports -1 afterwards.
                // The exception also stops ReadResponseHeaders, and every field after feesPayer
                // keeps its previous value.
                feesPayer = -1;
                throw new ApiException(2202, "Invalid value for FeesPayer returned from PayPal.");
            }

            return 0;
        }

        public string GetServiceName()
        {
            return actionType.Get();
        }

        /// <summary>
        /// Returns the funding code, which is 0 to 3 after a reply and 0 after a reset.
        /// </summary>
        public int GetFundingStatus()
        {
            return fundingType;
        }

        /// <summary>
        /// Returns the reply's cancelUrl.
        /// </summary>
        public string GetSubject()
        {
            return cancelUrl.Get();
        }

        public string GetCurrencyCodeValue()
        {
            return currencyCode.Get();
        }

        /// <summary>
        /// Returns the fees-payer code from ParseFeesPayer, including -1 after a rejected value.
        /// </summary>
        public int GetSignature()
        {
            return feesPayer;
        }

        public string GetMemo()
        {
            return memo.Get();
        }

        /// <summary>
        /// Returns the reply's ipnNotificationUrl.
        /// </summary>
        public string GetTimestampValue()
        {
            return ipnNotificationUrl.Get();
        }

        /// <summary>
        /// Returns the reply's returnUrl.
        /// </summary>
        public string GetSecret()
        {
            return returnUrl.Get();
        }

        public string GetStatus()
        {
            return status.Get();
        }

        /// <summary>
        /// Returns the reply's preapprovalKey.
        /// </summary>
        public string GetSenderEmail()
        {
            return preapprovalKey.Get();
        }

        /// <summary>
        /// Returns the reply's reverseAllParallelPaymentsOnError flag.
        /// </summary>
        public bool IsRecording()
        {
            return reverseAllParallelPayments;
        }

        /// <summary>
        /// Returns the reply's senderEmail.
        /// </summary>
        public string GetCurrencyCode()
        {
            return senderEmail.Get();
        }

        /// <summary>
        /// Returns the live list. A later reply clears and refills this same object. ResetState
        /// swaps in a new list instead, so a reference held from before a reset no longer tracks
        /// this request.
        /// </summary>
        public ObjectList GetPaymentRecords()
        {
            return payments;
        }

        /// <summary>
        /// Clears every identifier, reply field and code, and replaces the payment list. Finishes
        /// with the base reset.
        /// </summary>
        public override void ResetState()
        {
            // A new list object is assigned, so lists handed out earlier by GetPaymentRecords keep
            // their old entries.
            payments = new ObjectList();
            payments.Clear();
            trackingId.Clear();
            transactionId.Clear();
            payKey.Clear();
            userValue.Clear();
            actionType.Clear();
            fundingType = 0;
            cancelUrl.Clear();
            currencyCode.Clear();
            memo.Clear();
            ipnNotificationUrl.Clear();
            returnUrl.Clear();
            status.Clear();
            preapprovalKey.Clear();
            senderEmail.Clear();
            feesPayer = 0;
            reverseAllParallelPayments = false;
            base.ResetState();
        }

        /// <summary>
        /// Sends the request to the PaymentDetails endpoint and returns SendEnvelope's result.
        /// </summary>
        public int GetPaymentDetailsPath()
        {
            return SendEnvelope("AdaptivePayments/PaymentDetails");
        }

        /// <summary>
        /// Adds whichever identifiers are set, then hands over to the base class for its own
        /// parameters.
        /// </summary>
        protected internal override int ApplyRequestParameters()
        {
            // The check runs before any parameter is added. A request with only a transaction id
            // passes, while one with all three empty throws code 2202.
            if (payKey.Length() == 0 && trackingId.Length() == 0 && transactionId.Length() == 0)
            {
                throw new ApiException(2202, "You must set at least one of the following: PaymentKey, TrackingId, or TransactionId.");
            }

            AddNonEmptyParameter("payKey", payKey.Get());
            AddNonEmptyParameter("trackingId", trackingId.Get());
            AddNonEmptyParameter("transactionId", transactionId.Get());
            return base.ApplyRequestParameters();
        }

        /// <summary>
        /// Copies the reply into the fields, derives the funding code and rebuilds the payment
        /// list.
        /// </summary>
        protected internal override int ReadResponseHeaders()
        {
            int result = 0;
            // The base handling runs first, and its return value is not used. This method returns
            // 0 unless something throws.
            base.ReadResponseHeaders();
            // The list is emptied before parsing, so payments from an earlier call never mix with
            // this one.
            payments.Clear();
            actionType.Set(GetResponseValue("actionType"));
            cancelUrl.Set(GetResponseValue("cancelUrl"));
            currencyCode.Set(GetResponseValue("currencyCode"));
            // An unknown fee-payer value throws here, so the fields parsed after this line are
            // left as they were.
            ParseFeesPayer(GetResponseValue("feesPayer"));
            ipnNotificationUrl.Set(GetResponseValue("ipnNotificationUrl"));
            memo.Set(GetResponseValue("memo"));
            // payKey and trackingId are refreshed from the reply, while transactionId keeps the
            // caller's value.
            payKey.Set(GetResponseValue("payKey"));
            preapprovalKey.Set(GetResponseValue("preapprovalKey"));
            returnUrl.Set(GetResponseValue("returnUrl"));
            senderEmail.Set(GetResponseValue("senderEmail"));
            status.Set(GetResponseValue("status"));
            trackingId.Set(GetResponseValue("trackingId"));
            // The base class's SetPassword turns the reply text into the bool that is stored here.
            reverseAllParallelPayments = base.SetPassword(GetResponseValue("reverseAllParallelPaymentsOnError"));
            CustomerInfo customer = new CustomerInfo();
            customer.SetCountryCode(GetResponseValue("initiatingEntity.institutionCustomer.countryCode"));
            customer.SetDisplayName(GetResponseValue("initiatingEntity.institutionCustomer.displayName"));
            customer.SetEmail(GetResponseValue("initiatingEntity.institutionCustomer.email"));
            customer.SetFirstName(GetResponseValue("initiatingEntity.institutionCustomer.fistName"));
            customer.SetInstitutionCustomerId(GetResponseValue("initiatingEntity.institutionCustomer.institutionCustomerId"));
            customer.SetInstitutionId(GetResponseValue("initiatingEntity.institutionCustomer.institutionId"));
            customer.SetLastName(GetResponseValue("initiatingEntity.institutionCustomer.lastName"));
            // Collects allowed funding type names at index 0, 1, 2 and so on. It stops at the
            // first index that resolves to empty text, so a gap ends the list.
            int index = 0;
            NameList fundingTypes = new NameList();
            while (true)
            {
                string fundingTypeName = ResolveIndexedName("fundingConstraint.allowedFundingType.fundingTypeInfo(%i).fundingType", index++);
                if (TextLength(fundingTypeName) == 0)
                    break;
                fundingTypes.AddItem(fundingTypeName);
            }

            // Only BALANCE gives 3. CREDITCARD without ECHECK gives 2, even when BALANCE is also
            // present. ECHECK without CREDITCARD gives 1. Both card and check, or neither, gives
            // 0. For example, BALANCE with CREDITCARD gives 2.
            if (fundingTypes.IndexOf("BALANCE") > -1 && fundingTypes.IndexOf("ECHECK") == -1 && fundingTypes.IndexOf("CREDITCARD") == -1)
                fundingType = 3;
            else if (fundingTypes.IndexOf("CREDITCARD") > -1 && fundingTypes.IndexOf("ECHECK") == -1)
                fundingType = 2;
            else if (fundingTypes.IndexOf("ECHECK") > -1 && fundingTypes.IndexOf("CREDITCARD") == -1)
                fundingType = 1;
            else
                fundingType = 0;

            // Builds one payment per index until a receiver amount resolves to empty. For example,
            // amounts at indices 0 and 1 with none at index 2 give two records, and other fields
            // at index 2 are ignored.
            for (index = 0; ; index++)
            {
                string amount = ResolveIndexedName("paymentInfoList.paymentInfo(%i).receiver.amount", index);
                if (TextLength(amount) == 0)
                    break;
                // Every other receiver field is read at the same index as the amount. A field
                // missing from the reply becomes whatever ResolveIndexedName returns for it.
                PaymentRequest payment = new PaymentRequest();
                payment.SetAmount(amount);
                payment.SetEmail(ResolveIndexedName("paymentInfoList.paymentInfo(%i).receiver.email", index));
                payment.SetInvoiceId(ResolveIndexedName("paymentInfoList.paymentInfo(%i).receiver.invoiceId", index));
                payment.SetPhoneCountryCode(ResolveIndexedName("paymentInfoList.paymentInfo(%i).receiver.phone.countryCode", index));
                payment.SetPhoneExtension(ResolveIndexedName("paymentInfoList.paymentInfo(%i).receiver.phone.extension", index));
                payment.SetPhoneNumber(ResolveIndexedName("paymentInfoList.paymentInfo(%i).receiver.phone.phoneNumber", index));
                // The primary flag, and the pending-refund flag below, are turned into bools
                // through the base class's SetPassword.
                payment.SetPrimary(base.SetPassword(ResolveIndexedName("paymentInfoList.paymentInfo(%i).receiver.primary", index)));
                payment.SetPaymentType(ResolveIndexedName("paymentInfoList.paymentInfo(%i).receiver.paymentType", index));
                payment.SetFlag(base.SetPassword(ResolveIndexedName("paymentInfoList.paymentInfo(%i).pendingRefund", index)));
                payment.SetRefundedAmount(ResolveIndexedName("paymentInfoList.paymentInfo(%i).refundedAmount", index));
                payment.SetSenderTransactionId(ResolveIndexedName("paymentInfoList.paymentInfo(%i).senderTransactionId", index));
                payment.SetSenderTransactionStatus(ResolveIndexedName("paymentInfoList.paymentInfo(%i).senderTransactionStatus", index));
                payment.SetTransactionId(ResolveIndexedName("paymentInfoList.paymentInfo(%i).transactionId", index));
                payment.SetTransactionStatus(ResolveIndexedName("paymentInfoList.paymentInfo(%i).transactionStatus", index));
                payments.Add(payment);
            }

            return result;
        }
    }

    /// <summary>
    /// Creates, cancels or queries a preapproval. The operation field, set by the three Build
    /// methods, decides which parameters ApplyRequestParameters adds.
    /// </summary>
    internal sealed class PreapprovalRequest : EnvelopeServiceBase
    {
        /// <summary>
        /// Limits and schedule values are sent only when greater than 0. ReadResponseHeaders writes
        /// them back from the reply through the same setters.
        /// </summary>
        private int maxNumberOfPayments;
        private int dateOfMonth;
        /// <summary>
        /// Day index from 0 to 7 into the eight-entry day name tables. SetDayOfWeek keeps it in
        /// range.
        /// </summary>
        private int dayOfWeek;
        private int maxNumberOfPaymentsPerPeriod;
        /// <summary>
        /// Period index from 0 to 6, matching the seven cases of the period switch in
        /// ApplyRequestParameters.
        /// </summary>
        private int paymentPeriod;
        /// <summary>
        /// Sent as pinType, with REQUIRED for true and NOT_REQUIRED for false.
        /// </summary>
        private bool requiresPin;
        private bool getBillingAddress;
        private bool approved;
        /// <summary>
        /// Stays null until ResetState first runs, because it has no initializer and the
        /// constructor does not reset.
        /// </summary>
        private ObjectList entries;
        private int curPayments;
        private int curPeriodAttempts;
        /// <summary>
        /// Operation code: 0 creates, 1 cancels, 2 fetches details, and -1 after ResetState means
        /// no operation-specific parameters. It starts at 0 because the constructor leaves the int
        /// default.
        /// </summary>
        private int operation;
        /// <summary>
        /// Stays null unless the owner implements IOperationEvents; while it is null, warnings and
        /// errors are dropped.
        /// </summary>
        IOperationEvents events = null;
        FieldStore customValue = new FieldStore();
        FieldStore cancelUrl = new FieldStore();
        FieldStore currencyCode = new FieldStore();
        FieldStore endingDate = new FieldStore();
        FieldStore maxAmountPerPayment = new FieldStore();
        FieldStore maxTotalAmountOfAllPayments = new FieldStore();
        FieldStore memo = new FieldStore();
        FieldStore ipnNotificationUrl = new FieldStore();
        FieldStore returnUrl = new FieldStore();
        FieldStore senderEmail = new FieldStore();
        FieldStore startingDate = new FieldStore();
        /// <summary>
        /// Its eight values become the clientDetails parameters of a create request.
        /// SetClientDetails replaces the whole object.
        /// </summary>
        ResponseFields clientDetails = new ResponseFields();
        FieldStore curPaymentsAmount = new FieldStore();
        FieldStore curPeriodEndingDate = new FieldStore();
        FieldStore preapprovalKey = new FieldStore();
        FieldStore status = new FieldStore();
        /// <summary>
        /// Unlike the other request classes here, the constructor does not call ResetState, so
        /// fields keep their initial values.
        /// </summary>
        public PreapprovalRequest(object owner, object settings) : base(owner, settings)
        {
            if (owner is IOperationEvents)
                events = (IOperationEvents)owner;
        }

        public override void RaiseWarning(string code, string message, string detail, string source)
        {
            if (events != null)
                events.FireWarning(code, message, detail, source);
        }

        public override void RaiseError(int code, string message)
        {
            if (events != null)
                events.FireError(code, message);
        }

        public int SetCustomValue(string value)
        {
            return customValue.Set(value);
        }

        public int SetCancelUrl(string value)
        {
            return cancelUrl.Set(value);
        }

        public int SetCurrencyCode(string value)
        {
            return currencyCode.Set(value);
        }

        public int SetEndingDate(string value)
        {
            return endingDate.Set(value);
        }

        public int SetMaxAmountPerPayment(string value)
        {
            return maxAmountPerPayment.Set(value);
        }

        public int SetMaxTotalAmountOfAllPayments(string value)
        {
            return maxTotalAmountOfAllPayments.Set(value);
        }

        public int SetMemo(string value)
        {
            return memo.Set(value);
        }

        public int SetIpnNotificationUrl(string value)
        {
            return ipnNotificationUrl.Set(value);
        }

        public int SetReturnUrl(string value)
        {
            return returnUrl.Set(value);
        }

        public int SetSenderEmail(string value)
        {
            return senderEmail.Set(value);
        }

        public int SetStartingDate(string value)
        {
            return startingDate.Set(value);
        }

        /// <summary>
        /// No range check. A value of 0 or less means the parameter is not sent.
        /// </summary>
        public int SetMaxNumberOfPayments(int value)
        {
            maxNumberOfPayments = value;
            return 0;
        }

        public int SetDateOfMonth(int value)
        {
            dateOfMonth = value;
            return 0;
        }

        /// <summary>
        /// Accepts 0 to 7 only, which is exactly the index range of both day name tables. For
        /// example, 8 throws code 2202.
        /// </summary>
        public int SetDayOfWeek(int value)
        {
            if (value < 0 || value > 7)
                throw new ApiException(2202, "Invalid value for DayOfWeek.");
            dayOfWeek = value;
            return 0;
        }

        public int SetMaxNumberOfPaymentsPerPeriod(int value)
        {
            maxNumberOfPaymentsPerPeriod = value;
            return 0;
        }

        /// <summary>
        /// Accepts 0 to 6 only, one value per period case. For example, 7 throws code 2202.
        /// </summary>
        public int SetPaymentPeriod(int value)
        {
            if (value < 0 || value >= 7)
                throw new ApiException(2202, "Invalid value for PaymentPeriod.");
            paymentPeriod = value;
            return 0;
        }

        public int SetRequiresPin(bool value)
        {
            requiresPin = value;
            return 0;
        }

        /// <summary>
        /// Stores the given object itself. A null is replaced on the next ResetState, but a create
        /// request would use it before that.
        /// </summary>
        public int SetClientDetails(ResponseFields value)
        {
            clientDetails = value;
            return 0;
        }

        public string GetCustomValue()
        {
            return customValue.Get();
        }

        public string GetCancelUrl()
        {
            return cancelUrl.Get();
        }

        /// <summary>
        /// Returns the currencyCode value, which a create request sends as currencyCode.
        /// </summary>
        public string ProcessErrors()
        {
            return currencyCode.Get();
        }

        public string GetEndingDate()
        {
            return endingDate.Get();
        }

        /// <summary>
        /// Returns maxAmountPerPayment, which is sent under that name.
        /// </summary>
        public string GetSecret()
        {
            return maxAmountPerPayment.Get();
        }

        public string GetMaxTotalAmountOfAllPayments()
        {
            return maxTotalAmountOfAllPayments.Get();
        }

        /// <summary>
        /// Returns the memo value, which is sent as memo.
        /// </summary>
        public string GetSignature()
        {
            return memo.Get();
        }

        public string GetIpnNotificationUrl()
        {
            return ipnNotificationUrl.Get();
        }

        /// <summary>
        /// Returns the returnUrl value, which is sent as returnUrl.
        /// </summary>
        public string GetServiceName()
        {
            return returnUrl.Get();
        }

        public string GetSenderEmail()
        {
            return senderEmail.Get();
        }

        /// <summary>
        /// Returns the startingDate value, which is sent as startingDate.
        /// </summary>
        public string GetPassword()
        {
            return startingDate.Get();
        }

        public int GetMaxNumberOfPayments()
        {
            return maxNumberOfPayments;
        }

        public int GetDateOfMonth()
        {
            return dateOfMonth;
        }

        public int GetDayOfWeek()
        {
            return dayOfWeek;
        }

        public int GetMaxNumberOfPaymentsPerPeriod()
        {
            return maxNumberOfPaymentsPerPeriod;
        }

        public int GetPaymentPeriod()
        {
            return paymentPeriod;
        }

        public bool GetRequiresPin()
        {
            return requiresPin;
        }

        public ResponseFields GetClientDetails()
        {
            return clientDetails;
        }

        public ObjectList GetEntries()
        {
            return entries;
        }

        /// <summary>
        /// True only when the last reply's approved value converts to true.
        /// </summary>
        public bool GetApproved()
        {
            return approved;
        }

        public string GetCurPaymentsAmount()
        {
            return curPaymentsAmount.Get();
        }

        public int GetCurPayments()
        {
            return curPayments;
        }

        public int GetCurPeriodAttempts()
        {
            return curPeriodAttempts;
        }

        public string GetCurPeriodEndingDate()
        {
            return curPeriodEndingDate.Get();
        }

        public string GetPreapprovalKey()
        {
            return preapprovalKey.Get();
        }

        public string GetStatus()
        {
            return status.Get();
        }

        /// <summary>
        /// Creates the client details object and the entries list if they are missing, clears every
        /// field, sets operation to -1, and finishes with the base reset.
        /// </summary>
        public override void ResetState()
        {
            if (clientDetails == null)
                clientDetails = new ResponseFields();
            if (entries == null)
                entries = new ObjectList();
            customValue.Clear();
            cancelUrl.Clear();
            currencyCode.Clear();
            endingDate.Clear();
            maxAmountPerPayment.Clear();
            maxTotalAmountOfAllPayments.Clear();
            memo.Clear();
            ipnNotificationUrl.Clear();
            returnUrl.Clear();
            senderEmail.Clear();
            startingDate.Clear();
            maxNumberOfPayments = 0;
            dateOfMonth = 0;
            dayOfWeek = 0;
            maxNumberOfPaymentsPerPeriod = 0;
            paymentPeriod = 0;
            requiresPin = false;
            clientDetails.ClearAll();
            getBillingAddress = false;
            approved = false;
            entries.Clear();
            curPaymentsAmount.Clear();
            curPayments = 0;
            curPeriodAttempts = 0;
            curPeriodEndingDate.Clear();
            preapprovalKey.Clear();
            status.Clear();
            // With -1, no case of the operation switch matches, so only the base class's
            // parameters are sent until a Build method runs.
            operation = -1;
            base.ResetState();
        }

        /// <summary>
        /// Sets operation before sending because ApplyRequestParameters reads it to choose the
        /// create parameters.
        /// </summary>
        public int BuildPreapprovalRequest()
        {
            operation = 0;
            return SendEnvelope("AdaptivePayments/Preapproval");
        }

        /// <summary>
        /// Stores the key first so that case 1 can send it as preapprovalKey.
        /// </summary>
        public int BuildCancelPreapproval(string key)
        {
            operation = 1;
            preapprovalKey.Set(key);
            return SendEnvelope("AdaptivePayments/CancelPreapproval");
        }

        /// <summary>
        /// Stores the key first so that case 2 can send it, together with the billing address flag.
        /// </summary>
        public int BuildPreapprovalDetails(string key)
        {
            operation = 2;
            preapprovalKey.Set(key);
            return SendEnvelope("AdaptivePayments/PreapprovalDetails");
        }

        /// <summary>
        /// Adds the parameters for the current operation, then hands over to the base class.
        /// </summary>
        protected internal override int ApplyRequestParameters()
        {
            string[] dayNames;
            string period;
            // Index 0 is empty, so an unset day produces an empty dayOfWeek value. For example,
            // index 2 gives MONDAY.
            string[] names = new string[8];
            names[0] = "";
            names[1] = "SUNDAY";
            names[2] = "MONDAY";
            names[3] = "TUESDAY";
            names[4] = "WEDNESDAY";
            names[5] = "THURSDAY";
            names[6] = "FRIDAY";
            names[7] = "SATURDAY";
            dayNames = names;
            switch (operation)
            {
            case 0:
                AddNonEmptyParameter("cancelUrl", GetCancelUrl());
                AddNonEmptyParameter("clientDetails.applicationId", clientDetails.GetPrimary());
                AddNonEmptyParameter("clientDetails.customerId", clientDetails.GetSecondary());
                AddNonEmptyParameter("clientDetails.customerType", clientDetails.GetTertiary());
                AddNonEmptyParameter("clientDetails.deviceId", clientDetails.GetQuaternary());
                AddNonEmptyParameter("clientDetails.geoLocation", clientDetails.GetQuinary());
                AddNonEmptyParameter("clientDetails.ipAddress", clientDetails.GetSenary());
                AddNonEmptyParameter("clientDetails.model", clientDetails.GetSeptenary());
                AddNonEmptyParameter("clientDetails.partnerName", clientDetails.GetOctonary());
                AddNonEmptyParameter("currencyCode", ProcessErrors());
                // The index is always in bounds, because SetDayOfWeek rejects anything outside 0
                // to 7.
                AddNonEmptyParameter("dayOfWeek", dayNames[GetDayOfWeek()]);
                AddNonEmptyParameter("endingDate", GetEndingDate());
                AddNonEmptyParameter("ipnNotificationURL", GetIpnNotificationUrl());
                AddNonEmptyParameter("maxAmountPerPayment", GetSecret());
                AddNonEmptyParameter("maxTotalAmountOfAllPayments", GetMaxTotalAmountOfAllPayments());
                AddNonEmptyParameter("memo", GetSignature());
                // pinType always carries a value, unlike the optional text fields around it.
                AddNonEmptyParameter("pinType", GetRequiresPin() ? "REQUIRED" : "NOT_REQUIRED");
                AddNonEmptyParameter("returnUrl", GetServiceName());
                AddNonEmptyParameter("senderEmail", GetSenderEmail());
                AddNonEmptyParameter("startingDate", GetPassword());
                // A zero here means the caller did not set it, so the parameter is left out.
                if (GetDateOfMonth() > 0)
                {
                    AddIntParameter("dateOfMonth", GetDateOfMonth());
                }

                if (GetMaxNumberOfPayments() > 0)
                {
                    AddIntParameter("maxNumberOfPayments", GetMaxNumberOfPayments());
                }

                if (GetMaxNumberOfPaymentsPerPeriod() > 0)
                {
                    AddIntParameter("maxNumberOfPaymentsPerPeriod", GetMaxNumberOfPaymentsPerPeriod());
                }

                // Maps the period index to its name. For example, 3 gives BIWEEKLY, while 0 stays
                // empty.
                period = "";
                switch (GetPaymentPeriod())
                {
                case 0:
                    period = "";
                    break;
                case 1:
                    period = "DAILY";
                    break;
                case 2:
                    period = "WEEKLY";
                    break;
                case 3:
                    period = "BIWEEKLY";
                    break;
                case 4:
                    period = "SEMIMONTHLY";
                    break;
                case 5:
                    period = "MONTHLY";
                    break;
                case 6:
                    period = "ANNUALLY";
                    break;
                }

                AddNonEmptyParameter("paymentPeriod", period);
                break;
            case 1:
                AddNonEmptyParameter("preapprovalKey", GetPreapprovalKey());
                break;
            case 2:
                // The flag is sent as "true" when set and as empty text otherwise.
                AddNonEmptyParameter("getBillingAddress", getBillingAddress ? "true" : "");
                AddNonEmptyParameter("preapprovalKey", GetPreapprovalKey());
                break;
            }

            // Operation-specific parameters are added before the base class adds its own.
            return base.ApplyRequestParameters();
        }

        /// <summary>
        /// Copies the reply back into the request fields, then maps the day and period names to
        /// their indexes.
        /// </summary>
        protected internal override int ReadResponseHeaders()
        {
            // The stored key is replaced by the reply's key, even after a cancel or details call.
            preapprovalKey.Set(GetResponseValue("preapprovalKey"));
            FieldStore period = new FieldStore();
            SetCancelUrl(GetResponseValue("cancelUrl"));
            curPaymentsAmount.Set(GetResponseValue("curPaymentsAmount"));
            curPeriodEndingDate.Set(GetResponseValue("curPeriodEndingDate"));
            SetCurrencyCode(GetResponseValue("currencyCode"));
            // Numeric fields go through ParseInt and then the public setters, which do not
            // range-check these three.
            SetDateOfMonth(ParseInt(GetResponseValue("dateOfMonth")));
            SetEndingDate(GetResponseValue("endingDate"));
            SetIpnNotificationUrl(GetResponseValue("ipnNotificationUrl"));
            SetMaxAmountPerPayment(GetResponseValue("maxAmountPerPayment"));
            SetMaxNumberOfPayments(ParseInt(GetResponseValue("maxNumberOfPayments")));
            SetMaxNumberOfPaymentsPerPeriod(ParseInt(GetResponseValue("maxNumberOfPaymentsPerPeriod")));
            SetMaxTotalAmountOfAllPayments(GetResponseValue("maxTotalAmountOfAllPayments"));
            SetMemo(GetResponseValue("memo"));
            SetReturnUrl(GetResponseValue("returnUrl"));
            SetSenderEmail(GetResponseValue("senderEmail"));
            SetStartingDate(GetResponseValue("startingDate"));
            status.Set(GetResponseValue("status"));
            period.Set(GetResponseValue("paymentPeriod"));
            // The inherited SetPassword converts the approved text to a bool.
            approved = SetPassword(GetResponseValue("approved"));
            curPayments = ParseInt(GetResponseValue("curPayments"));
            curPeriodAttempts = ParseInt(GetResponseValue("curPeriodAttempts"));
            string dayName = GetResponseValue("dayOfWeek");
            string[] dayNames;
            // Only REQUIRED sets the flag. Any other pinType leaves the current value in place, so
            // a true from earlier survives until ResetState.
            if (CompareValues(GetResponseValue("pinType"), "REQUIRED") == 0)
                SetRequiresPin(true);
            // The day is set to 0 first, so a reply day that matches no table entry leaves 0.
            SetDayOfWeek(0);
            // This table differs from the request table only at index 0, where the reply's
            // NO_DAY_SPECIFIED maps to 0.
            string[] names = new string[8];
            names[0] = "NO_DAY_SPECIFIED";
            names[1] = "SUNDAY";
            names[2] = "MONDAY";
            names[3] = "TUESDAY";
            names[4] = "WEDNESDAY";
            names[5] = "THURSDAY";
            names[6] = "FRIDAY";
            names[7] = "SATURDAY";
            dayNames = names;
            // Linear search of the eight names. For example, FRIDAY gives 6 and stops the loop.
            for (int day = 0; day < 8; day++)
            {
                if (CompareValues(dayName, dayNames[day]) == 0)
                {
                    SetDayOfWeek(day);
                    break;
                }
            }

            // Unknown or missing period names fall through to 0, the same as NO_PERIOD_SPECIFIED.
            // Every value passed stays inside SetPaymentPeriod's range.
            if (period.EqualsText("NO_PERIOD_SPECIFIED"))
                SetPaymentPeriod(0);
            else if (period.EqualsText("DAILY"))
                SetPaymentPeriod(1);
            else if (period.EqualsText("WEEKLY"))
                SetPaymentPeriod(2);
            else if (period.EqualsText("BIWEEKLY"))
                SetPaymentPeriod(3);
            else if (period.EqualsText("SEMIMONTHLY"))
                SetPaymentPeriod(4);
            else if (period.EqualsText("MONTHLY"))
                SetPaymentPeriod(5);
            else if (period.EqualsText("ANNUALLY"))
                SetPaymentPeriod(6);
            else
                SetPaymentPeriod(0);

            // The base class handles the reply after the fields are filled.
            return base.ReadResponseHeaders();
        }
    }

    /// <summary>
    /// Sends a refund request with identifiers and an optional receiver list, then rebuilds one
    /// PaymentParams entry per refunded receiver from the reply.
    /// </summary>
    internal sealed class RefundRequest : EnvelopeServiceBase
    {
        /// <summary>
        /// Stays null unless the owner implements IComponentBase; while it is null, warnings and
        /// errors are dropped.
        /// </summary>
        internal IComponentBase events = null;
        FieldStore payKey = new FieldStore();
        FieldStore currencyCode = new FieldStore();
        FieldStore customValue = new FieldStore();
        FieldStore trackingId = new FieldStore();
        FieldStore transactionId = new FieldStore();
        /// <summary>
        /// Holds NameValuePair2 items whose key is the receiver email and whose value is the
        /// amount. The caller fills it through GetRefundList.
        /// </summary>
        ObjectList receivers = new ObjectList();
        /// <summary>
        /// Refund results indexed by the number in each reply name. Missing indexes hold empty
        /// PaymentParams.
        /// </summary>
        ObjectList refundInfos = new ObjectList();
        /// <summary>
        /// Hooks up the owner's events and resets the fields. An ApiException from the reset is
        /// discarded.
        /// </summary>
        public RefundRequest(object owner, object settings) : base(owner, settings)
        {
            if (owner is IComponentBase)
                events = (IComponentBase)owner;
            try
            {
                ResetState();
            }
            catch (ApiException)
            {
            }
        }

        public override void RaiseWarning(string code, string message, string detail, string source)
        {
            if (events != null)
                events.FireWarning(code, message, detail, source);
        }

        public override void RaiseError(int code, string message)
        {
            if (events != null)
                events.FireError(code, message);
        }

        public int SetCustomValue(string value)
        {
            return customValue.Set(value);
        }

        public int SetCurrencyCode(string value)
        {
            return currencyCode.Set(value);
        }

        /// <summary>
        /// Despite its name, this overload stores the value sent as payKey. It hides the inherited
        /// lookup with the same shape, which is why ReadResponseHeaders calls
        /// base.GetResponseValue.
        /// </summary>
        public int GetResponseValue(string value)
        {
            return payKey.Set(value);
        }

        /// <summary>
        /// Sets the value sent as trackingId.
        /// </summary>
        public int SetVersion(string value)
        {
            return trackingId.Set(value);
        }

        /// <summary>
        /// Sets the value sent as transactionId.
        /// </summary>
        public int SetBaseUrl(string value)
        {
            return transactionId.Set(value);
        }

        /// <summary>
        /// Returns the value set through SetCustomValue.
        /// </summary>
        public string GetSignature()
        {
            return customValue.Get();
        }

        /// <summary>
        /// Returns the currency code, which is refreshed from the reply.
        /// </summary>
        public string GetSubject()
        {
            return currencyCode.Get();
        }

        /// <summary>
        /// Returns the payKey value set through GetResponseValue(string).
        /// </summary>
        public string GetEndpoint()
        {
            return payKey.Get();
        }

        public string GetTrackingId()
        {
            return trackingId.Get();
        }

        public string GetTransactionId()
        {
            return transactionId.Get();
        }

        /// <summary>
        /// Returns the live receiver list, which callers add to before BuildRefundRequest.
        /// </summary>
        public ObjectList GetRefundList()
        {
            return receivers;
        }

        public ObjectList GetRefundInfoList()
        {
            return refundInfos;
        }

        /// <summary>
        /// New list objects replace the old ones, so lists handed out before a reset no longer feed
        /// requests or receive results.
        /// </summary>
        public override void ResetState()
        {
            receivers = new ObjectList();
            refundInfos = new ObjectList();
            receivers.Clear();
            refundInfos.Clear();
            payKey.Clear();
            currencyCode.Clear();
            customValue.Clear();
            trackingId.Clear();
            transactionId.Clear();
        }

        /// <summary>
        /// Sends the request to the Refund endpoint and returns SendEnvelope's result.
        /// </summary>
        public int BuildRefundRequest()
        {
            return SendEnvelope("AdaptivePayments/Refund");
        }

        /// <summary>
        /// Adds the identifiers and the currency code, then one amount and email pair per receiver.
        /// </summary>
        protected internal override int ApplyRequestParameters()
        {
            int result = 0;
            AddNonEmptyParameter("payKey", payKey.Get());
            AddNonEmptyParameter("currencyCode", currencyCode.Get());
            AddNonEmptyParameter("trackingId", trackingId.Get());
            AddNonEmptyParameter("transactionId", transactionId.Get());
            // Each receiver's position becomes the index in its parameter names. For example, two
            // entries produce receiver(0) and receiver(1).
            if (receivers != null)
            {
                for (int index = 0; index < receivers.Size(); index++)
                {
                    // Every item must be a NameValuePair2. Any other type fails this cast.
                    NameValuePair2 receiver = (NameValuePair2)receivers.ItemAt(index);
                    AddIndexedParameter("receiverList.receiver(%i).amount", index, receiver.GetValue());
                    AddIndexedParameter("receiverList.receiver(%i).email", index, receiver.GetKey());
                }
            }

            return result;
        }

        /// <summary>
        /// Scans every response name for refund entries and routes each value into the
        /// PaymentParams at its index.
        /// </summary>
        protected internal override int ReadResponseHeaders()
        {
            string prefix;
            FieldStore name;
            string value;
            int index, dot;
            // Recreates the list if needed and empties it, so results from an earlier refund never
            // mix with this one.
            if (refundInfos == null)
                refundInfos = new ObjectList();
            refundInfos.Clear();
            prefix = "refundInfoList.refundInfo(";
            name = new FieldStore();
            // ResponseNames and ResponseValues are read by the same position, so each name pairs
            // with its value.
            for (int position = 0; position < ResponseNames.GetCount(); position++)
            {
                name.Set(ResponseNames.GetAt(position));
                value = ResponseValues.GetAt(position);
                index = -1;
                if (name.StartsWith(prefix))
                {
                    // After the prefix is removed, the text begins with the index. ToInt reads
                    // that index.
                    name.DropStart(TextLength(prefix));
                    index = name.ToInt();
                    dot = name.IndexOf('.');
                    // A refund name with no dot after the index cannot be split into index and
                    // field, so the whole parse stops.
                    if (dot == -1)
                        throw new ApiException(-1, "Error parsing response. Results not in expected format.");
                    // Keeps only the field after the first dot. For example, "1).receiver.email"
                    // becomes "receiver.email".
                    name.DropStart(dot + 1);
                    // Grows the list to hold the index. For example, index 2 seen first on an
                    // empty list adds three entries.
                    while (refundInfos.Size() <= index)
                    {
                        refundInfos.Add(new PaymentParams());
                    }

                    PaymentParams info = (PaymentParams)refundInfos.ItemAt(index);
                    // Each known field goes through a fixed PaymentParams setter, so read it back
                    // through the matching getter. Names outside this chain are ignored. Only the
                    // first error message is kept.
                    if (name.EqualsText("refundFeeAmount"))
                        info.SetPayerId(value);
                    else if (name.EqualsText("refundHasBecomeFull"))
                        info.SetRecurring(SetPassword(value));
                    else if (name.EqualsText("refundGrossAmount"))
                        info.SetToken(value);
                    else if (name.EqualsText("refundNetAmount"))
                        info.SetStreet(value);
                    else if (name.EqualsText("receiver.primary"))
                        info.SetTest(SetPassword(value));
                    else if (name.EqualsText("receiver.email"))
                        info.SetCity(value);
                    else if (name.EqualsText("refundStatus"))
                        info.SetState(value);
                    else if (name.EqualsText("totalOfAllRefunds"))
                        info.SetZip(value);
                    else if (name.EqualsText("receiver.amount"))
                        info.SetCountry(value);
                    else if (name.EqualsText("encryptedRefundTransactionId"))
                        info.SetPhone(value);
                    else if (name.EqualsText("refundTransactionStatus"))
                        info.SetEmail(value);
                    else if (name.EqualsText("errorList(0).message"))
                        info.SetNote(value);
                }
            }

            // base. is required because this class's own GetResponseValue(string) would set payKey
            // instead of reading the reply.
            SetCurrencyCode(base.GetResponseValue("currencyCode"));
            // The base class handles the reply after the refund list and the currency code are
            // filled.
            return base.ReadResponseHeaders();
        }
    }

    /// <summary>
    /// Address holder with seven text fields. Each setter returns FieldStore.Set's result.
    /// </summary>
    internal sealed class PostalAddress : ICloneable
    {
        FieldStore street = new FieldStore();
        FieldStore city = new FieldStore();
        FieldStore state = new FieldStore();
        FieldStore zip = new FieldStore();
        FieldStore country = new FieldStore();
        FieldStore phone = new FieldStore();
        FieldStore label = new FieldStore();
        public PostalAddress()
        {
        }

        public string GetStreet()
        {
            return street.Get();
        }

        public string GetCity()
        {
            return city.Get();
        }

        public string GetState()
        {
            return state.Get();
        }

        public string GetZip()
        {
            return zip.Get();
        }

        public string GetCountry()
        {
            return country.Get();
        }

        public string GetPhone()
        {
            return phone.Get();
        }

        public string GetLabel()
        {
            return label.Get();
        }

        public int SetStreet(string value)
        {
            return street.Set(value);
        }

        public int SetCity(string value)
        {
            return city.Set(value);
        }

        public int SetState(string value)
        {
            return state.Set(value);
        }

        public int SetZip(string value)
        {
            return zip.Set(value);
        }

        public int SetCountry(string value)
        {
            return country.Set(value);
        }

        public int SetPhone(string value)
        {
            return phone.Set(value);
        }

        public int SetLabel(string value)
        {
            return label.Set(value);
        }

        /// <summary>
        /// MemberwiseClone copies each field as it stands into a new PostalAddress.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Sends email, street and zip to the AddressVerify method and reads back the confirmation and
    /// match results.
    /// </summary>
    internal sealed class AddressVerifyRequest : ApiCallBase
    {
        /// <summary>
        /// Reports the error only when the owner implements IResponseErrorReporter.
        /// </summary>
        public override void RaiseError(int code, string message)
        {
            if (reporter != null)
                reporter.FireError(code, message);
        }

        /// <summary>
        /// email, street and zip are the inputs. The other five fields are filled from the reply.
        /// </summary>
        FieldStore email = new FieldStore();
        FieldStore street = new FieldStore();
        FieldStore zip = new FieldStore();
        FieldStore confirmationCode = new FieldStore();
        FieldStore countryCode = new FieldStore();
        FieldStore token = new FieldStore();
        FieldStore streetMatch = new FieldStore();
        FieldStore zipMatch = new FieldStore();
        IResponseErrorReporter reporter = null;
        /// <summary>
        /// Keeps the owner as reporter when it implements the interface, then resets. An
        /// ApiException from the reset is discarded.
        /// </summary>
        public AddressVerifyRequest(object owner, object settings) : base(owner, settings)
        {
            if (owner is IResponseErrorReporter)
                reporter = (IResponseErrorReporter)owner;
            try
            {
                ResetState();
            }
            catch (ApiException)
            {
            }
        }

        public string GetEmail()
        {
            return email.Get();
        }

        public string GetStreet()
        {
            return street.Get();
        }

        public string GetZip()
        {
            return zip.Get();
        }

        public int SetEmail(string value)
        {
            return email.Set(value);
        }

        public int SetStreet(string value)
        {
            return street.Set(value);
        }

        public int SetZip(string value)
        {
            return zip.Set(value);
        }

        public string GetConfirmationCode()
        {
            return confirmationCode.Get();
        }

        public string GetCountryCode()
        {
            return countryCode.Get();
        }

        public string GetToken()
        {
            return token.Get();
        }

        /// <summary>
        /// Returns the reply's STREETMATCH value.
        /// </summary>
        public string GetServiceName()
        {
            return streetMatch.Get();
        }

        public string GetZipMatch()
        {
            return zipMatch.Get();
        }

        /// <summary>
        /// Clears the three inputs and sets the fixed server address before the base reset. The
        /// five reply fields are not cleared here.
        /// </summary>
        public override void ResetState()
        {
            SetEmail("");
            SetStreet("");
            SetZip("");
            SetServerUrl("https://api-3t.paypal.com/nvp");
            base.ResetState();
        }

        /// <summary>
        /// Runs the AddressVerify method. Any result comes back through ReadResponseHeaders and the
        /// getters.
        /// </summary>
        public void BuildAddressVerify()
        {
            ExecuteMethod("AddressVerify");
        }

        /// <summary>
        /// Reply names are matched in upper case, and the base class handles the reply last.
        /// </summary>
        protected internal override int ReadResponseHeaders()
        {
            confirmationCode.Set(GetResponseValue("CONFIRMATIONCODE"));
            streetMatch.Set(GetResponseValue("STREETMATCH"));
            zipMatch.Set(GetResponseValue("ZIPMATCH"));
            countryCode.Set(GetResponseValue("COUNTRYCODE"));
            token.Set(GetResponseValue("TOKEN"));
            return base.ReadResponseHeaders();
        }

        /// <summary>
        /// The three inputs are set under upper-case parameter names before the base class adds its
        /// own.
        /// </summary>
        protected internal override int ApplyRequestParameters()
        {
            SetParameter("EMAIL", email.Get());
            SetParameter("STREET", street.Get());
            SetParameter("ZIP", zip.Get());
            return base.ApplyRequestParameters();
        }
    }

    /// <summary>
    /// Holder for seven client detail values. The internal fields can also be reached directly
    /// within the assembly.
    /// </summary>
    internal sealed class ClientInfo : ICloneable
    {
        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        internal FieldStore applicationId = new FieldStore();
        internal FieldStore customerId = new FieldStore();
        internal FieldStore customerType = new FieldStore();
        internal FieldStore deviceId = new FieldStore();
        internal FieldStore geoLocation = new FieldStore();
        internal FieldStore ipAddress = new FieldStore();
        internal FieldStore model = new FieldStore();
        /// <summary>
        /// Starts from cleared fields through Reset.
        /// </summary>
        public ClientInfo()
        {
            Reset();
        }

        /// <summary>
        /// Clears all seven fields and always returns 0.
        /// </summary>
        public int Reset()
        {
            applicationId.Clear();
            customerId.Clear();
            customerType.Clear();
            deviceId.Clear();
            geoLocation.Clear();
            ipAddress.Clear();
            model.Clear();
            return 0;
        }

        /// <summary>
        /// Despite its name, this method sets applicationId and returns FieldStore.Set's result.
        /// </summary>
        public int GetApplicationIdCode(string value)
        {
            return applicationId.Set(value);
        }

        public int SetCustomerId(string value)
        {
            return customerId.Set(value);
        }

        public int SetCustomerType(string value)
        {
            return customerType.Set(value);
        }

        public int SetDeviceId(string value)
        {
            return deviceId.Set(value);
        }

        public int SetGeoLocation(string value)
        {
            return geoLocation.Set(value);
        }

        public int SetIpAddress(string value)
        {
            return ipAddress.Set(value);
        }

        public int SetModel(string value)
        {
            return model.Set(value);
        }

        public string GetApplicationId()
        {
            return applicationId.Get();
        }

        public string GetCustomerId()
        {
            return customerId.Get();
        }

        public string GetCustomerType()
        {
            return customerType.Get();
        }

        public string GetDeviceId()
        {
            return deviceId.Get();
        }

        public string GetGeoLocation()
        {
            return geoLocation.Get();
        }

        public string GetIpAddress()
        {
            return ipAddress.Get();
        }

        public string GetModel()
        {
            return model.Get();
        }
    }

    /// <summary>
    /// Phone holder with country code, extension, number, an integer type and four detail texts.
    /// </summary>
    internal sealed class PhoneNumber : ICloneable
    {
        /// <summary>
        /// Starts at 0. SetPhoneType stores any value without a range check.
        /// </summary>
        int phoneType;
        FieldStore countryCode = new FieldStore();
        FieldStore extension = new FieldStore();
        FieldStore number = new FieldStore();
        FieldStore firstDetail = new FieldStore();
        FieldStore secondDetail = new FieldStore();
        FieldStore thirdDetail = new FieldStore();
        FieldStore fourthDetail = new FieldStore();
        public PhoneNumber()
        {
            phoneType = 0;
        }

        public string GetCountryCode()
        {
            return countryCode.Get();
        }

        public string GetExtension()
        {
            return extension.Get();
        }

        public string GetPhoneNumber()
        {
            return number.Get();
        }

        public int GetPhoneType()
        {
            return phoneType;
        }

        public string GetFirstDetail()
        {
            return firstDetail.Get();
        }

        public string GetSecondDetail()
        {
            return secondDetail.Get();
        }

        public string GetThirdDetail()
        {
            return thirdDetail.Get();
        }

        public string GetFourthDetail()
        {
            return fourthDetail.Get();
        }

        public int SetCountryCode(string value)
        {
            return countryCode.Set(value);
        }

        public int SetExtension(string value)
        {
            return extension.Set(value);
        }

        public int SetPhoneNumber(string value)
        {
            return number.Set(value);
        }

        public int SetPhoneType(int value)
        {
            phoneType = value;
            return 0;
        }

        public int SetFirstDetail(string value)
        {
            return firstDetail.Set(value);
        }

        public int SetSecondDetail(string value)
        {
            return secondDetail.Set(value);
        }

        public int SetThirdDetail(string value)
        {
            return thirdDetail.Set(value);
        }

        public int SetFourthDetail(string value)
        {
            return fourthDetail.Set(value);
        }

        /// <summary>
        /// MemberwiseClone copies each field as it stands into a new PhoneNumber.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Card holder whose setters validate the month, year and type, and whose SetNumber infers the
    /// type from the digits.
    /// </summary>
    internal sealed class CreditCard : ICloneable
    {
        int expirationMonth;
        int expirationYear;
        int cardType;
        FieldStore code = new FieldStore();
        FieldStore number = new FieldStore();
        public CreditCard()
        {
            cardType = 0;
            expirationMonth = 1;
            expirationYear = 2000;
        }

        /// <summary>
        /// Both value constructors store month, year and type directly, so they skip the range
        /// checks in the setters.
        /// </summary>
        public CreditCard(int type, string cardNumber, int month, int year)
        {
            this.cardType = type;
            number.Set(cardNumber);
            expirationMonth = month;
            expirationYear = year;
        }

        public CreditCard(int type, string cardNumber, int month, int year, string cardCode)
        {
            this.cardType = type;
            number.Set(cardNumber);
            expirationMonth = month;
            expirationYear = year;
            code.Set(cardCode);
        }

        public string GetSecurityCode()
        {
            return code.Get();
        }

        public int GetExpirationMonth()
        {
            return expirationMonth;
        }

        public int GetExpirationYear()
        {
            return expirationYear;
        }

        public string GetCardNumber()
        {
            return number.Get();
        }

        public int GetCardType()
        {
            return cardType;
        }

        public int SetCode(string value)
        {
            return code.Set(value);
        }

        /// <summary>
        /// Accepts 1 to 12. For example, 0 or 13 throws with code -1.
        /// </summary>
        public int SetExpirationMonth(int month)
        {
            if (month < 1 || month > 12)
            {
                throw new ApiException(-1, "Invalid value for expiration month.");
            }

            expirationMonth = month;
            return 0;
        }

        /// <summary>
        /// Accepts 1000 to 9999 only, so a two-digit year such as 25 throws.
        /// </summary>
        public int SetExpirationYear(int year)
        {
            if (year < 1000 || year > 9999)
            {
                throw new ApiException(-1, "The expiration year must be 4-digits in length.");
            }

            expirationYear = year;
            return 0;
        }

        /// <summary>
        /// Takes the year from the text after the first two characters and the month from the first
        /// two. The year is set first, so a bad year throws before the month changes. Int32.Parse
        /// throws on non-digit text.
        /// </summary>
        public int SetExpiration(string value)
        {
            FieldStore text = new FieldStore();
            text.Set(value);
            string year = text.From(2);
            SetExpirationYear(Int32.Parse(year));
            text.KeepRange(0, 2);
            SetExpirationMonth(text.ToInt());
            return 0;
        }

        /// <summary>
        /// Removes spaces and dashes, then infers the type from the length and leading digits. For
        /// example, a 16-digit number starting 6011 gives 2. Other lengths or prefixes leave the
        /// current type.
        /// </summary>
        public int SetNumber(string value)
        {
            StripCharacters(number, value, " -");
            switch (number.Length())
            {
            // 13 digits starting with 4 give type 0. 15 digits starting with 34 or 37 give type 3.
            case 13:
                if (number.CharAt(0) == '4')
                    SetCardType(0);
                break;
            case 15:
                if (number.CharAt(0) == '3' && (number.CharAt(1) == '4' || number.CharAt(1) == '7'))
                    SetCardType(3);
                break;
            // For 16 digits, a leading 4 gives 0, a 6011 prefix gives 2, and 50 to 55 gives 1.
            case 16:
                if (number.CharAt(0) == '4')
                    SetCardType(0);
                else if (number.IndexOf("6011") == 0)
                    SetCardType(2);
                else if (number.CharAt(0) == '5' && number.CharAt(1) >= '0' && number.CharAt(1) <= '5')
                    SetCardType(1);
                break;
            }

            return 0;
        }

        /// <summary>
        /// Accepts 0 to 6. Anything else throws with code -1.
        /// </summary>
        public int SetCardType(int type)
        {
            if (type < 0 || type > 6)
            {
                throw new ApiException(-1, "Invalid card type.");
            }

            cardType = type;
            return 0;
        }

        /// <summary>
        /// Sets month and year to 0, which SetExpirationMonth and SetExpirationYear would reject,
        /// and empties the code and number.
        /// </summary>
        public int Clear()
        {
            expirationMonth = 0;
            expirationYear = 0;
            cardType = 0;
            code.Clear();
            number.Clear();
            return 0;
        }

        /// <summary>
        /// Compacts the byte form of value in place, dropping every byte found in removed, and
        /// stores the result in target. For example, "12-3" with " -" becomes "123".
        /// </summary>
        int StripCharacters(FieldStore target, string value, string removed)
        {
            byte[] input = UrlEncoder.ToBytes(value);
            byte[] remove = UrlEncoder.ToBytes(removed);
            int source, length;
            source = length = 0;
            while (true)
            {
                int check = 0;
                // Tries each removable byte against the current input byte. On a match it skips
                // that byte and restarts the check at the next one. The loop ends when no
                // removable byte matches or the input runs out.
                while (check < remove.Length && source < input.Length)
                {
                    if (input[source] == remove[check++])
                    {
                        source++;
                        check = 0;
                    }
                }

                if (source >= input.Length)
                    break;
                // The write position never passes the read position, so copying within the same
                // array is sound.
                input[length++] = input[source++];
            }

            return target.Set(UrlEncoder.FromBytes(input, 0, length));
        }

        /// <summary>
        /// MemberwiseClone copies each field as it stands into a new CreditCard.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Thin session that forwards every getter, setter, Reset and Validate call to one CardState.
    /// It also answers read requests for NameOnCard from that state.
    /// </summary>
    internal sealed class CardSession : ApiClientBase
    {
        IBaseErrorReporter reporter;
        /// <summary>
        /// Holds all session data. Every public member reads or writes this object.
        /// </summary>
        CardState state = new CardState();
        /// <summary>
        /// Only the settings reach the base class. The state is reset, and an ApiException from
        /// that reset is discarded.
        /// </summary>
        public CardSession(object owner, object settings) : base(settings)
        {
            if (owner is IBaseErrorReporter)
            {
                reporter = (IBaseErrorReporter)owner;
            }

            try
            {
                Reset();
            }
            catch (ApiException)
            {
            }
        }

        public void Reset()
        {
            state.Reset();
        }

        /// <summary>
        /// Delegates the check to CardState.Validate, so its failures come from there.
        /// </summary>
        public void Validate()
        {
            state.Validate();
        }

        public int GetStatusCode()
        {
            return state.GetStatusCode();
        }

        public string GetDisplayName()
        {
            return state.GetDisplayName();
        }

        public bool IsNameOnCard()
        {
            return state.IsNameOnCard();
        }

        public bool IsValid()
        {
            return state.IsValid();
        }

        public int GetKind()
        {
            return state.GetKind();
        }

        public string GetText()
        {
            return state.GetText();
        }

        public int GetOptions()
        {
            return state.GetOptions();
        }

        public int GetLimit()
        {
            return state.GetLimit();
        }

        public string GetNameOnCard()
        {
            return state.GetNameOnCard();
        }

        public void SetNameOnCard(string value)
        {
            state.SetNameOnCard(value);
        }

        public void SetStatusCode(int value)
        {
            state.SetStatusCode(value);
        }

        public void SetLimit(int value)
        {
            state.SetLimit(value);
        }

        public void SetText(string value)
        {
            state.SetText(value);
        }

        /// <summary>
        /// Answers a read of NameOnCard with the state's card name. Writes and all other names go
        /// to the base class.
        /// </summary>
        protected internal override string GetCardName(RequestContext context)
        {
            if (context.NameEquals("NameOnCard") && context.IsRead())
                return state.GetCardName();
            return base.GetCardName(context);
        }
    }
}
