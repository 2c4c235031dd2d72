/*
 * Builds and sends adaptive payment calls and reads their results back. Callers fill the public
 * fields, setters and receivers list, then call Pay, PayAsPrimary, ExecutePayment,
 * FetchPaymentOptions or UpdatePaymentOptions. Each of these records an operation code and hands
 * an operation path to the inherited SendEnvelope. That routine calls back into
 * ApplyRequestParameters, which turns the stored fields into request parameters, and into
 * ReadResponseHeaders, which copies the pay key, execution status or payment options out of the
 * parsed response; both switch on the same operation code. Warnings and errors from the envelope
 * go to an owner that implements IPaymentEvents.
 */
namespace App.Certificates {
	sealed class AdaptivePaymentsService: EnvelopeServiceBase {

		/// <summary>
		/// Selects the request and response handling: 0 sends PAY, 1 CREATE, 5 PAY_PRIMARY, 2
		/// executes a payment, 3 sets payment options and 4 fetches them. Each operation method
		/// sets it just before sending.
		/// </summary>
		int operation = 0;
		internal int AllowedFundingTypes = 0;
		internal int FeesPayer = 0;
		internal bool ReverseOnError = false;
		/// <summary>
		/// Null unless the constructor's owner implements IPaymentEvents; while it is null,
		/// RaiseWarning and NotifyError drop their events.
		/// </summary>
		internal IPaymentEvents Listener = null;
		internal ResponseFields ClientInfo = new ResponseFields();
		internal CustomerInfo PaymentOptions = new CustomerInfo();
		internal FieldStore ClientReference = new FieldStore();
		internal FieldStore CancelUrl = new FieldStore();
		internal FieldStore CurrencyCode = new FieldStore();
		internal FieldStore Memo = new FieldStore();
		internal FieldStore IpnNotificationUrl = new FieldStore();
		internal FieldStore PreapprovalKey = new FieldStore();
		internal FieldStore Pin = new FieldStore();
		internal FieldStore ReturnUrl = new FieldStore();
		internal FieldStore SenderEmail = new FieldStore();
		internal FieldStore TrackingId = new FieldStore();
		/// <summary>
		/// Written by ExecutePayment, FetchPaymentOptions and UpdatePaymentOptions before sending,
		/// and overwritten from the response after PAY, CREATE and PAY_PRIMARY calls, so GetPayKey
		/// returns the latest key in either case.
		/// </summary>
		FieldStore payKey = new FieldStore();
		FieldStore paymentExecStatus = new FieldStore();
		/// <summary>
		/// Holds the PaymentDetails items that BuildPayParameters casts and sends in list order;
		/// callers fill it through GetReceivers. ResetState leaves this list, payKey and
		/// paymentExecStatus untouched.
		/// </summary>
		ObjectList receivers = new ObjectList();

		public AdaptivePaymentsService(object owner, object context) : base(owner, context) {
			if (owner is IPaymentEvents) this.Listener = (IPaymentEvents) owner;
			try {
				// Exceptions from the reset are swallowed so that construction itself does not
				// throw.
				ResetState();
			}
			catch (ApiException) {
			}
		}
		public override void RaiseWarning(string errorId, string severity, string message, string parameter) {
			if (this.Listener != null) this.Listener.FireWarning(errorId, severity, message, parameter);
		}
		public override void NotifyError(int code, string description) {
			if (this.Listener != null) this.Listener.FireError(code, description);
		}
		public void OnPayError(string errorId, string message, string severity, string receiverEmail, string invoiceId, bool primary) {
		}

		public int SetClientDetails(ResponseFields value) {
			this.ClientInfo = value;
			return 0;
		}
		public int SetPaymentOptions(CustomerInfo value) {
			this.PaymentOptions = value;
			return 0;
		}
		public int SetAllowedFundingTypes(int value) {
			// Accepts 0 to 3. BuildPayParameters maps 1, 2 and 3 to a funding type and sends none
			// for 0; any other value raises ApiException 2202 and keeps the old value.
			if (!(value >= 0 && value < 4)) throw new ApiException(2202, "Attempted to set invalid value for AllowedFundingTypes property.");
			this.AllowedFundingTypes = value;
			return 0;
		}
		public int SetFeesPayer(int value) {
			// Accepts 0 to 4; any other value raises ApiException 2202 and keeps the old value.
			if (!(value >= 0 && value < 5)) throw new ApiException(2202, "Attempted to set invalid value for FeesPayer property.");
			this.FeesPayer = value;
			return 0;
		}
		public int SetReverseOnError(bool value) {
			this.ReverseOnError = value;
			return 0;
		}

		public int SetClientReference(string value) {
			return this.ClientReference.R(value);
		}
		/// <summary>
		/// Stores the cancel URL. Because it has the same name and parameter list as the inherited
		/// protected SendEnvelope, it hides that method, so the operation methods below must call
		/// base.SendEnvelope to send anything.
		/// </summary>
		public int SendEnvelope(string value) {
			return this.CancelUrl.R(value);
		}
		/// <summary>
		/// Stores the currency code, which is sent as currencyCode.
		/// </summary>
		public int SetPassword(string value) {
			return CurrencyCode.R(value);
		}
		public int SetMemo(string value) {
			return this.Memo.R(value);
		}
		/// <summary>
		/// Stores the IPN notification URL, which GetSubject reads back.
		/// </summary>
		public int SetSignature(string value) {
			return this.IpnNotificationUrl.R(value);
		}
		public int SetPreapprovalKey(string value) {
			return this.PreapprovalKey.R(value);
		}
		/// <summary>
		/// Stores the PIN, which GetTimestampValue reads back.
		/// </summary>
		public int SetRequest(string value) {
			return this.Pin.R(value);
		}
		public int SetReturnUrl(string value) {
			return this.ReturnUrl.R(value);
		}
		public int SetSenderEmail(string value) {
			return this.SenderEmail.R(value);
		}
		public int SetTrackingId(string value) {
			return this.TrackingId.R(value);
		}
		/// <summary>
		/// Several getters here return fields other than the ones their names suggest; for example
		/// GetSecret returns AllowedFundingTypes. BuildPayParameters calls them by these names, so
		/// renaming one changes which value is sent.
		/// </summary>
		public ResponseFields GetPassword() {
			return this.ClientInfo;
		}
		public CustomerInfo GetUser() {
			return this.PaymentOptions;
		}
		public int GetSecret() {
			return this.AllowedFundingTypes;
		}
		public int GetFeesPayer() {
			return this.FeesPayer;
		}
		/// <summary>
		/// Returns ReverseOnError, which is sent as reverseAllParallelPaymentsOnError.
		/// </summary>
		public bool GetApplicationId() {
			return this.ReverseOnError;
		}
		public string GetEndpoint() {
			return this.ClientReference.R();
		}
		public string GetCancelUrl() {
			return this.CancelUrl.R();
		}
		public string GetCurrencyCode() {
			return this.CurrencyCode.R();
		}
		public string GetMemo() {
			return this.Memo.R();
		}
		/// <summary>
		/// Returns the IPN notification URL. It hides EnvelopeServiceBase.GetSubject instead of
		/// overriding it, so the inherited SendEnvelope still builds its security headers through
		/// the base version.
		/// </summary>
		public string GetSubject() {
			return this.IpnNotificationUrl.R();
		}
		public string GetServiceName() {
			return this.PreapprovalKey.R();
		}
		public string GetTimestampValue() {
			return this.Pin.R();
		}
		public string GetReturnUrl() {
			return ReturnUrl.R();
		}
		public string GetSenderEmail() {
			return this.SenderEmail.R();
		}
		public string GetTrackingId() {
			return TrackingId.R();
		}
		public ObjectList GetReceivers() {
			return this.receivers;
		}
		public string GetPayKey() {
			return this.payKey.R();
		}
		public string GetPaymentExecStatus() {
			return paymentExecStatus.R();
		}

		/// <summary>
		/// Replaces ClientInfo and PaymentOptions with new objects instead of clearing the caller's
		/// instances, so objects passed to SetClientDetails or SetPaymentOptions keep their
		/// contents. base.ResetState runs last and resets the envelope fields, version and
		/// credentials.
		/// </summary>
		public override void ResetState() {
			this.ClientInfo = new ResponseFields();
			this.PaymentOptions = new CustomerInfo();
			this.ClientInfo.ClearAll();
			this.PaymentOptions.Reset();
			this.operation = 0;
			this.AllowedFundingTypes = 0;
			this.FeesPayer = 0;
			this.ReverseOnError = false;
			this.ClientReference.v();
			this.CancelUrl.v();
			CurrencyCode.v();
			this.Memo.v();
			this.IpnNotificationUrl.v();
			this.PreapprovalKey.v();
			this.Pin.v();
			this.ReturnUrl.v();
			this.SenderEmail.v();
			this.TrackingId.v();
			base.ResetState();
		}	

		public int Pay() {
			// Code 1 makes ApplyRequestParameters send actionType CREATE.
			this.operation = 1;
			return base.SendEnvelope("AdaptivePayments/Pay");
		}
		public int PayAsPrimary() {
			// With recording on, which the DelayedChainedPayments setting controls, the call goes
			// out as PAY_PRIMARY; otherwise it is a plain PAY.
			if (IsRecording()) {
				this.operation = 5;
			} else {
				this.operation = 0;
			}
			return base.SendEnvelope("AdaptivePayments/Pay");
		}
		public int ExecutePayment(string key) {
			this.operation = 2;
			// The key must be stored before sending, because ApplyRequestParameters reads it back
			// through GetPayKey.
			this.payKey.R(key);
			return base.SendEnvelope("AdaptivePayments/ExecutePayment");
		}
		public int FetchPaymentOptions(string key) {
			this.operation = 4;
			this.payKey.R(key);
			return base.SendEnvelope("AdaptivePayments/GetPaymentOptions");
		}
		public int UpdatePaymentOptions(string key) {
			this.operation = 3;
			this.payKey.R(key);
			return base.SendEnvelope("AdaptivePayments/SetPaymentOptions");
		}
		/// <summary>
		/// Adds the parameters shared by PAY, CREATE and PAY_PRIMARY. It always returns 0, since
		/// AddNonEmptyParameter and AddIndexedParameter return 0 on every path.
		/// </summary>
		int BuildPayParameters(string actionType) {
			int result = 0;
			// SetClientDetails accepts null, so an empty ResponseFields is put in place before its
			// getters are called.
			if (this.ClientInfo == null) this.ClientInfo = new ResponseFields();
			if (this.receivers == null) this.receivers = new ObjectList();
			this.AddNonEmptyParameter("actionType", actionType);
			this.AddNonEmptyParameter("senderEmail", this.GetSenderEmail());
			this.AddNonEmptyParameter("currencyCode", this.GetCurrencyCode());
			this.AddNonEmptyParameter("memo", this.GetMemo());
			this.AddNonEmptyParameter("cancelUrl", this.GetCancelUrl());
			this.AddNonEmptyParameter("returnUrl", this.GetReturnUrl());
			this.AddNonEmptyParameter("ipnNotificationURL", this.GetSubject());
			this.AddNonEmptyParameter("trackingId", this.GetTrackingId());
			// Sent as the literal text "true" or "false".
			this.AddNonEmptyParameter("reverseAllParallelPaymentsOnError", this.GetApplicationId() ? "true": "false");
			this.AddNonEmptyParameter("preapprovalKey", this.GetServiceName());
			this.AddNonEmptyParameter("pin", this.GetTimestampValue());
			// The eight client detail slots map in order: primary to applicationId, secondary to
			// customerId, and so on through octonary to partnerName.
			this.AddNonEmptyParameter("clientDetails.applicationId", this.ClientInfo.GetPrimary());
			this.AddNonEmptyParameter("clientDetails.customerId", this.ClientInfo.GetSecondary());
			this.AddNonEmptyParameter("clientDetails.customerType", this.ClientInfo.GetTertiary());
			this.AddNonEmptyParameter("clientDetails.deviceId", this.ClientInfo.GetQuaternary());
			this.AddNonEmptyParameter("clientDetails.geoLocation", this.ClientInfo.GetQuinary());
			this.AddNonEmptyParameter("clientDetails.ipAddress", this.ClientInfo.GetSenary());
			this.AddNonEmptyParameter("clientDetails.model", this.ClientInfo.GetSeptenary());
			this.AddNonEmptyParameter("clientDetails.partnerName", this.ClientInfo.GetOctonary());
			switch (this.GetFeesPayer()) {
				case 1: result = this.AddNonEmptyParameter("feesPayer", ""); break;
				case 2: result = this.AddNonEmptyParameter("feesPayer", ""); break;
				case 3: result = this.AddNonEmptyParameter("feesPayer", ""); break;
				case 4: result = this.AddNonEmptyParameter("feesPayer", ""); break;
				default: break;
			}
			// Only one funding type can be sent, at index 0: 1 gives ECHECK, 2 CREDITCARD and 3
			// BALANCE.
			switch (this.GetSecret()) {
				case 1: result = this.AddNonEmptyParameter("fundingConstraint.allowedFundingType.fundingTypeInfo(0)", "ECHECK"); break;
				case 3: result = this.AddNonEmptyParameter("fundingConstraint.allowedFundingType.fundingTypeInfo(0)", "BALANCE"); break;
				case 2: result = this.AddNonEmptyParameter("fundingConstraint.allowedFundingType.fundingTypeInfo(0)", "CREDITCARD"); break;
				default: break;
			}
			// Each receiver is sent under its list position, so the first one's amount goes out as
			// receiverList.receiver(0).amount. The amount comes from GetDetail, the email from
			// GetLabel and the invoiceId from GetCode.
			for (int i = 0; i < this.receivers.q(); i++) {
				PaymentDetails receiver = (PaymentDetails) this.receivers.b(i);
				this.AddIndexedParameter("receiverList.receiver(%i).amount", i, receiver.GetDetail());
				this.AddIndexedParameter("receiverList.receiver(%i).email", i, receiver.GetLabel());
				this.AddIndexedParameter("receiverList.receiver(%i).invoiceId", i, receiver.GetCode());
				// Country code and extension are sent only together with a phone number, gated on
				// the number held in GetNote.
				if (y(receiver.GetNote()) > 0) {
					this.AddIndexedParameter("receiverList.receiver(%i).phone.countryCode", i, receiver.GetMessage());
					this.AddIndexedParameter("receiverList.receiver(%i).phone.extension", i, receiver.GetReference());
					this.AddIndexedParameter("receiverList.receiver(%i).phone.phonenumber", i, receiver.GetNote());
				}
				this.AddIndexedParameter("receiverList.receiver(%i).primary", i, receiver.IsEnabled() ? "true": "false");
			}
			return result;
		}
		/// <summary>
		/// Called back from SendEnvelope after the security headers are set. It picks the parameter
		/// set by operation code, then lets ApiCallBase append the pairs queued with
		/// AddRequestParameter. result stays 0 on every path here, so the base call always runs.
		/// </summary>
		protected internal override int ApplyRequestParameters() {
			int result = 0;
			switch (this.operation) {
				case 0: result = this.BuildPayParameters("PAY"); break;
				case 1: result = this.BuildPayParameters("CREATE"); break;
				case 5: result = this.BuildPayParameters("PAY_PRIMARY"); break;
				// Executing a payment and fetching its options send only the pay key.
				case 2: 
				case 4: 
					this.AddNonEmptyParameter("payKey", this.GetPayKey());
				break;
				case 3: 	
					// The options go out as follows: CustomerStreet as emailHeaderImageUrl,
					// CustomerZip as emailMarketingImageUrl, CustomerId as countryCode,
					// CustomerEmail as displayName, and so on through CustomerState as lastName.
					if (this.PaymentOptions == null) throw new ApiException(2202, "The PaymentOptions property cannot be null for this operation.");
					this.AddNonEmptyParameter("payKey", this.GetPayKey());
					this.AddNonEmptyParameter("displayOptions.emailHeaderImageUrl", this.PaymentOptions.CustomerStreet());
					this.AddNonEmptyParameter("displayOptions.emailMarketingImageUrl", this.PaymentOptions.CustomerZip());
					this.AddNonEmptyParameter("initiatingEntity.institutionCustomer.countryCode", this.PaymentOptions.CustomerId());
					this.AddNonEmptyParameter("initiatingEntity.institutionCustomer.displayName", this.PaymentOptions.CustomerEmail());
					this.AddNonEmptyParameter("initiatingEntity.institutionCustomer.email", this.PaymentOptions.CustomerPhone());
					this.AddNonEmptyParameter("initiatingEntity.institutionCustomer.firstName", this.PaymentOptions.CustomerCompany());
					this.AddNonEmptyParameter("initiatingEntity.institutionCustomer.institutionCustomerId", this.PaymentOptions.CustomerName());
					this.AddNonEmptyParameter("initiatingEntity.institutionCustomer.institutionId", this.PaymentOptions.CustomerCity());
					this.AddNonEmptyParameter("initiatingEntity.institutionCustomer.lastName", this.PaymentOptions.CustomerState());
				break;
			}
			if (result != 0) return result;
			return base.ApplyRequestParameters();
		}
		/// <summary>
		/// Runs after the raw response has been parsed into ResponseNames and ResponseValues. It
		/// copies the operation-specific values out, then defers to EnvelopeServiceBase, which
		/// fills the Ack that SendEnvelope's error check reads next.
		/// </summary>
		protected internal override int ReadResponseHeaders() {
			switch (this.operation) {
				case 3:
					break;
				case 4:
				{
					// The object is reset before the nine fields are written. A field missing from
					// the response is written with the "" that GetResponseValue returns for absent
					// names.
					if (this.PaymentOptions == null) this.PaymentOptions = new CustomerInfo();
					this.PaymentOptions.Reset();
					this.PaymentOptions.v(this.GetResponseValue("displayOptions.emailHeaderImageUrl"));
					this.PaymentOptions.I(this.GetResponseValue("displayOptions.emailMarketingImageUrl"));
					this.PaymentOptions.U(this.GetResponseValue("initiatingEntity.institutionCustomer.countryCode"));
					this.PaymentOptions.e(this.GetResponseValue("initiatingEntity.institutionCustomer.displayName"));
					this.PaymentOptions.o(this.GetResponseValue("initiatingEntity.institutionCustomer.email"));
					this.PaymentOptions.b(this.GetResponseValue("initiatingEntity.institutionCustomer.firstName"));
					this.PaymentOptions.r(this.GetResponseValue("initiatingEntity.institutionCustomer.institutionCustomerId"));
					this.PaymentOptions.M(this.GetResponseValue("initiatingEntity.institutionCustomer.institutionId"));
					this.PaymentOptions.T(this.GetResponseValue("initiatingEntity.institutionCustomer.lastName"));
					break;
				}
				case 0:
				case 1: case 5:
				{
					// PAY-style calls return a new pay key; pay errors are reported before the
					// execution status is stored.
					this.payKey.R(this.GetResponseValue("payKey"));
					this.ProcessPayErrors();
					this.paymentExecStatus.R(this.GetResponseValue("paymentExecStatus"));
					break;
				}
				case 2:
				{
					// ExecutePayment keeps the key the caller supplied, so only the errors and the
					// status are read.
					this.ProcessPayErrors();
					this.paymentExecStatus.R(this.GetResponseValue("paymentExecStatus"));
					break;
				}
			}
			return base.ReadResponseHeaders();
		}
		/// <summary>
		/// Walks payErrorList.payError(0), payError(1), and so on until an entry has no message. It
		/// gathers each entry's id, parameter, severity and receiver details and passes them to
		/// OnPayError. The primary flag is derived through the inherited bool-returning
		/// SetPassword, and the method returns 0.
		/// </summary>
		int ProcessPayErrors() {
			int result = 0;
			for (int i = 0; ; i++) {
				string message = this.ResolveIndexedName("payErrorList.payError(%i).error.message", i);
				if (y(message) == 0) break;
				string errorId = this.ResolveIndexedName("payErrorList.payError(%i).error.errorId", i);
				string parameter = this.ResolveIndexedName("payErrorList.payError(%i).error.parameter", i);
				string severity = this.ResolveIndexedName("payErrorList.payError(%i).error.severity", i);
				string receiverEmail = this.ResolveIndexedName("payErrorList.payError(%i).receiver.email", i);
				string invoiceId = this.ResolveIndexedName("payErrorList.payError(%i).receiver.invoiceId", i);
				bool primary = base.SetPassword(this.ResolveIndexedName("payErrorList.payError(%i).receiver.primary", i));
				FieldStore text = new FieldStore();
				text.R(message);
				if (y(parameter) > 0) {
					text.M(" (");
					text.M(parameter);
					text.M(").");
				}
				OnPayError(errorId, message, severity, receiverEmail, invoiceId, primary);
			}
			return result;
		}
	}
}
