/*
 * Requests currency conversion estimates. Callers fill GetBaseAmounts with NameValuePair items,
 * whose name is sent as the amount and value as the code, and set the target codes. GetServiceName
 * then sends the ConvertCurrency call through the inherited SendEnvelope, which calls back into
 * ApplyRequestParameters and ReadResponseHeaders here. Results land in the flat list returned by
 * GetPassword, with one HeaderFields entry for each pair of base amount and returned currency.
 */
namespace App.Certificates {
	sealed class CurrencyConversionService : EnvelopeServiceBase {
		private ErrorEventSource errorEvents = null;
		/// <summary>
		/// Stored by reference; a null array makes GetEndpoint and ApplyRequestParameters throw, so
		/// an empty array is the way to send no targets.
		/// </summary>
		string[] targetCurrencies = new string[0];
		private FieldStore responseText = new FieldStore();
		private ObjectList baseAmounts = new ObjectList();
		private ObjectList convertedAmounts = new ObjectList();

		public CurrencyConversionService(object owner, object context) : base(owner, context) {
			if (owner is ErrorEventSource) this.errorEvents = (ErrorEventSource) owner;
			try {
				ResetState();
			}
			catch (ApiException) {
			}
		}
		public override void RaiseWarning(string errorId, string severity, string message, string parameter) {
			if (this.errorEvents != null) this.errorEvents.FireWarning(errorId, severity, message, parameter);
		}
		public override void NotifyError(int code, string description) {
			if (this.errorEvents != null) this.errorEvents.FireError(code, description);
		}
		public string[] GetSubject() {
			return this.targetCurrencies;
		}
		public void SetTargetCurrencies(string[] value) {
			this.targetCurrencies = value;
		}
		/// <summary>
		/// The index must lie below GetEndpoint(), or the array access throws
		/// IndexOutOfRangeException.
		/// </summary>
		public string GetTargetCurrency(int index) {
			return this.targetCurrencies[index];
		}
		public int GetEndpoint() {
			return this.targetCurrencies.Length;
		}
		public int LookupResponse(string value) {
			return this.responseText.R(value);
		}
		/// <summary>
		/// Returns the response text field. It hides EnvelopeServiceBase.ProcessErrors, so
		/// SendEnvelope still calls the base error handler.
		/// </summary>
		public string ProcessErrors() {
			return this.responseText.R();
		}
		public ObjectList GetBaseAmounts() {
			return this.baseAmounts;
		}
		public ObjectList GetPassword() {
			return this.convertedAmounts;
		}
		public override void ResetState() {
			this.baseAmounts.Clear();
			this.convertedAmounts.Clear();
			this.targetCurrencies = new string[0];
			base.ResetState();
		}
		public int GetServiceName() {
			return this.SendEnvelope("AdaptivePayments/ConvertCurrency");
		}
		/// <summary>
		/// Does not call the base version, so pairs queued with AddRequestParameter are not sent by
		/// this service.
		/// </summary>
		protected internal override int ApplyRequestParameters() {
			int result = 0;
			for (int i = 0; i < this.baseAmounts.q(); i++) {
				NameValuePair amount = (NameValuePair) this.baseAmounts.b(i);
				this.AddIndexedParameter("baseAmountList.currency(%i).amount", i, amount.GetName());
				this.AddIndexedParameter("baseAmountList.currency(%i).code", i, amount.GetValue());
			}	
			for (int i = 0; i < this.GetEndpoint(); i++) {
				this.AddIndexedParameter("convertToCurrencyList.currencyCode(%i)", i, this.GetTargetCurrency(i));
			}	
			return result;
		}
		/// <summary>
		/// The list is cleared first so results do not carry over between calls. The outer loop
		/// walks currencyConversionList(i) until a base code is missing, and the inner loop walks
		/// that entry's currencies until a code is missing. For example, two base amounts each
		/// converted into three currencies give six entries, each one repeating its base amount and
		/// code.
		/// </summary>
		protected internal override int ReadResponseHeaders() {
			if (this.convertedAmounts == null) this.convertedAmounts = new ObjectList();
			this.convertedAmounts.Clear();
			for (int i = 0; ; i++) {
				string baseAmount = this.ResolveIndexedName("estimatedAmountTable.currencyConversionList(%i).baseAmount.amount", i);
				string baseCode = this.ResolveIndexedName("estimatedAmountTable.currencyConversionList(%i).baseAmount.code", i);
				if (y(baseCode) == 0) break;
				for (int j = 0; ; j++) {
					string amountKey = "estimatedAmountTable.currencyConversionList(" + i + ").currencyList.currency(" + j + ").amount";
					string codeKey = "estimatedAmountTable.currencyConversionList(" + i + ").currencyList.currency(" + j + ").code";
					string amount = this.GetResponseValue(amountKey);
					string code = this.GetResponseValue(codeKey);
					if (y(code) == 0) break;
					HeaderFields entry = new HeaderFields();
					entry.LookupSlot01(baseAmount);
					entry.LookupSlot02(baseCode);
					entry.LookupSlot03(amount);
					entry.LookupSlot04(code);
					convertedAmounts.J(entry);
				}
			}
			// The base call fills Ack and the other envelope fields, which SendEnvelope's error
			// check reads next.
			return base.ReadResponseHeaders();
		}
	}
}
