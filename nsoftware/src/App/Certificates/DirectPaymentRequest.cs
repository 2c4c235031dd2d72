/*
 * Builds and sends a direct card payment call. Card data, the billing address and an optional
 * start date and issue number become request parameters, and four response values are kept in
 * paymentResult. GetPassword and the void GetServiceName each set the payment action, to Sale or
 * Authorization, and then run Submit. Submit checks the totals, may copy the billing address into
 * the inherited ship-to fields, and calls ApiCallBase.ExecuteMethod with DoDirectPayment.
 * ApplyRequestParameters and ReadResponseHeaders handle this class's keys first and then call
 * PaymentRequestBase, so the base keys come after.
 */
namespace App.Certificates {
	internal sealed class DirectPaymentRequest : PaymentRequestBase {
        internal static int[] ErrorCodes;
		/// <summary>
		/// Errors reach the owner only when the constructor found it to be an
		/// IConnectionErrorReporter; otherwise the code and description are dropped.
		/// </summary>
		public override void RaiseError(int code, string description) { if (this.errorReporter != null) this.errorReporter.FireError(code, description); }

		private CreditCard card = new CreditCard();
		private ShippingAddressFields billingAddress = new ShippingAddressFields();
		private Credentials paymentResult = new Credentials();
		private FieldStore resultValue = new FieldStore();
		private FieldStore issueNumber = new FieldStore();
		private FieldStore startMonth = new FieldStore();
		private FieldStore startYear = new FieldStore();
		private FieldStore paymentAction = new FieldStore();
		private IConnectionErrorReporter errorReporter = null;
		/// <summary>
		/// ResetState runs once, after the base constructor. An ApiException from it is caught and
		/// ignored, so that exception never makes construction fail.
		/// </summary>
		public DirectPaymentRequest(object owner, object context) : base(owner, context) {
			if (owner is IConnectionErrorReporter) errorReporter = (IConnectionErrorReporter)owner;
			try {
				this.ResetState();
			} catch (ApiException) {}
		}
		public CreditCard GetSubject() {
			return this.card;
		}
		public int SetCardDetails(CreditCard value) {
            this.card = value;
			return 0;
		}
		public ShippingAddressFields GetBillingAddress() {
			return this.billingAddress;
		}
		public int SetBillingAddress(ShippingAddressFields value) {
			this.billingAddress = value;
			return 0;
		}
		/// <summary>
		/// Writes resultValue, which GetItemAmount below reads back.
		/// </summary>
		public int LookupResultValue(string value) {
			return this.resultValue.R(value);
		}
		private int SetPaymentAction(string value) {
			return this.paymentAction.R(value);
		}
		/// <summary>
		/// Hides PaymentRequestBase.GetItemAmount and returns resultValue. Code inside
		/// PaymentRequestBase, such as its ItemTotal handling in ResolveField, still binds to the
		/// base method and its itemAmount.
		/// </summary>
		public string GetItemAmount() {
			return this.resultValue.R();
		}
		/// <summary>
		/// Four response values go into paymentResult as they stand: AMT through SetUsername,
		/// AVSCODE through SetPassword, CVV2MATCH through SetSignature and TRANSACTIONID through
		/// SetSubject. The base call comes afterwards, so PaymentRequestBase also reads AMT into
		/// its own amount field.
		/// </summary>
		protected internal override int ReadResponseHeaders() {
			this.paymentResult.SetUsername(this.GetResponseValue("AMT"));
			this.paymentResult.SetPassword(this.GetResponseValue("AVSCODE"));
			this.paymentResult.SetSignature(this.GetResponseValue("CVV2MATCH"));
			this.paymentResult.SetSubject(this.GetResponseValue("TRANSACTIONID"));
			return base.ReadResponseHeaders();
		}
		public Credentials GetPaymentResult() {
			return this.paymentResult;
		}
		/// <summary>
		/// startMonth, startYear, issueNumber and paymentResult are not touched here, so values
		/// stored in them outlive ResetState. The action returns to Sale and iH receives the
		/// endpoint text before the base defaults run.
		/// </summary>
		public override void ResetState() {
			this.card.Clear();
			this.billingAddress.ClearAll();
			this.resultValue.v();
            this.SetPaymentAction("Sale");
            this.iH("https://api-3t.paypal.com/nvp");
			base.ResetState();
		}
		/// <summary>
		/// This class's keys are written before the base keys. Each billing value below is sent
		/// only when y reports more than zero for it, so empty slots add no key.
		/// </summary>
		protected internal override int ApplyRequestParameters() {
			this.q("PAYMENTACTION", this.paymentAction.R());
			this.q("IPADDRESS", this.billingAddress.GetExtraSlot());
			this.q("CREDITCARDTYPE", this.CardTypeName(this.card.GetCardType()));
			// ACCT is taken from GetCardNumber and CVV2 from GetSecurityCode; this pairing decides
			// what is sent under each key.
			this.q("ACCT", this.card.GetCardNumber());
			// EXPDATE is built only when month and year are both above zero. A month below 10 gets
			// a "0" passed to M ahead of the month and year, which go in through o.
			if (this.card.GetExpirationMonth() > 0 && this.card.GetExpirationYear() > 0) {
				FieldStore expiration = new FieldStore();
				if (this.card.GetExpirationMonth() < 10) {
					expiration.M("0");
                }
				expiration.o(this.card.GetExpirationMonth());
				expiration.o(this.card.GetExpirationYear());
				this.q("EXPDATE", expiration.R());
			}
			string securityCode = this.card.GetSecurityCode();
			if (this.y(securityCode) > 0) {
				this.q("CVV2", securityCode);
            }
			// Unlike EXPDATE, the start date gets no leading "0". startMonth and startYear go to M
			// as stored, and both must pass h() > 0 before STARTDATE is sent.
			if (this.startMonth.h() > 0 && this.startYear.h() > 0) {
				FieldStore startDate = new FieldStore();
				startDate.M(this.startMonth.R());
				startDate.M(this.startYear.R());
				this.q("STARTDATE", startDate.R());
			}
			if (this.issueNumber.h() > 0) {
				this.q("ISSUENUMBER", this.issueNumber.R());
            }
			string email = this.billingAddress.GetSlot07();
			if (this.y(email) > 0) {
				this.q("EMAIL", email);
            }
			string payerId = this.billingAddress.GetSlot09();
			if (this.y(payerId) > 0) {
				this.q("PAYERID", payerId);
            }
			string payerStatus = this.billingAddress.GetSlot14();
			if (this.y(payerStatus) > 0) {
				this.q("PAYERSTATUS", payerStatus);
			}
			string countryCode = this.billingAddress.GetSlot05();
			if (this.y(countryCode) > 0) {
				this.q("COUNTRYCODE", countryCode);
			}
			string business = this.billingAddress.GetSlot03();
			if (this.y(business) > 0) {
				this.q("BUSINESS", business);
			}
			string salutation = this.billingAddress.GetSlot12();
			if (this.y(salutation) > 0) {
                this.q("SALUTATION", salutation);
			}
			string firstName = this.billingAddress.GetSlot08();
			if (this.y(firstName) > 0) {
				this.q("FIRSTNAME", firstName);
			}
			string middleName = this.billingAddress.GetSlot11();
			if (this.y(middleName) > 0) {
				this.q("MIDDLENAME", middleName);
			}
			string lastName = this.billingAddress.GetSlot10();
			if (this.y(lastName) > 0) {
				this.q("LASTNAME", lastName);
			}
			string street = this.billingAddress.GetSlot15();
			if (this.y(street) > 0) {
				this.q("STREET", street);
			}
			string street2 = this.billingAddress.GetSlot16();
			if (this.y(street2) > 0) {
				this.q("STREET2", street2);
			}
			string city = this.billingAddress.GetSlot04();
			if (this.y(city) > 0) {
                this.q("CITY", city);
			}
			string state = this.billingAddress.GetSlot13();
			if (this.y(state) > 0) {
				this.q("STATE", state);
			}
			string zip = this.billingAddress.GetSlot18();
			if (this.y(zip) > 0) {
				this.q("ZIP", zip);
			}
			return base.ApplyRequestParameters();
		}
		/// <summary>
		/// Codes 0 to 5 map to the names below. Any other code, negative ones included, yields an
		/// empty string, and ApplyRequestParameters still sends that as CREDITCARDTYPE.
		/// </summary>
		public string CardTypeName(int cardType) {
			switch (cardType) {
			case 0:
				return "Visa";
			case 1:
				return "MasterCard";
			case 2:
				return "Discover";
			case 3:
				return "Amex";
			case 4:
				return "Maestro";
			case 5:
				return "Solo";
			default:
				return "";
            }
		}
		/// <summary>
		/// Sets the action to Sale and submits; the void GetServiceName below does the same with
		/// Authorization. Each call overwrites paymentAction, so the most recent call decides the
		/// value sent.
		/// </summary>
		public void GetPassword() {
			this.SetPaymentAction("Sale");
			this.Submit();
		}
		public void GetServiceName() {
			this.SetPaymentAction("Authorization");
			this.Submit();
		}
		/// <summary>
		/// Both checks throw ApiException 2203 before anything is sent. The amount must be
		/// non-empty, and a line item with tax text also requires a non-empty tax total.
		/// </summary>
		private void Submit() {
			if (this.y(this.GetAmount()) == 0) {
				throw new ApiException(2203, "An OrderTotal is required for this transaction.");
			}
			// The base. prefix is needed here. This class's own parameterless GetServiceName would
			// start another submission instead of returning the lineItems value used as the loop
			// bound.
			for (int index = 0; index < base.GetServiceName(); index++) {
				if (this.y(this.GetLineItemTaxAmount(index)) > 0 && this.y(this.GetTaxAmount()) == 0) {
					throw new ApiException(2203, "A TaxTotal is required for this transaction.");
				}
			}
			// Billing slots are copied into the inherited ship-to fields before the call, so they
			// are in place for PaymentRequestBase.ApplyRequestParameters to send as SHIPTO keys.
			// ShipToPhoneNumber keeps whatever it held.
			if (this.PayerAddressFlag) {
				this.ShipToCity.R(this.billingAddress.GetSlot04());
				this.ShipToCountryCode.R(this.billingAddress.GetSlot05());
				this.ShipToName.R(this.billingAddress.GetSlot01());
				this.ShipToState.R(this.billingAddress.GetSlot13());
				this.ShipToStreet.R(this.billingAddress.GetSlot15());
				base.ShipToStreet2.R(this.billingAddress.GetSlot16());
				this.ShipToZip.R(this.billingAddress.GetSlot18());
			}
			((ApiCallBase)this).ExecuteMethod("DoDirectPayment");
		}
		/// <summary>
		/// Handles StartMonth, StartYear and IssueNumber. When field.M() is false the stored text
		/// is returned; otherwise field.P() is stored and an empty string is returned. Any other
		/// name goes to PaymentRequestBase.ResolveField.
		/// </summary>
		protected internal override string ResolveField(RequestContext field) {
			if (field.r("StartMonth")) {
				if (!field.M()) {
					return this.startMonth.R();
				}
				this.startMonth.R(field.P());
			} else if (field.r("StartYear")) {
				if (!field.M()) {
					return this.startYear.R();
				}
				this.startYear.R(field.P());
			} else if (field.r("IssueNumber")) {
				if (!field.M()) {
					return this.issueNumber.R();
				}
				this.issueNumber.R(field.P());
			} else {
				return base.ResolveField(field);
            }
			return "";
		}
	}
}
