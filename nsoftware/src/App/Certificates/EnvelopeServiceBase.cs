/*
 * Sends envelope-style calls in the NV format to a base URL followed by an operation path, with
 * credentials carried in security headers. SendEnvelope builds the headers, lets the subclass add
 * its parameters, adds requestEnvelope.errorLanguage and sends under the nk lock. It then parses
 * the reply and reads the responseEnvelope fields into the shared Ack, CorrelationId, Build and
 * Timestamp. Finally, ProcessErrors turns error(n) entries into RaiseWarning calls and, for Error
 * severity, an ApiException. Subclasses plug in by overriding ApplyRequestParameters,
 * ReadResponseHeaders and RaiseWarning.
 */
using System;

namespace App.Certificates {
	class EnvelopeServiceBase : ApiCallBase {
		/// <summary>
		/// Set true by the constructor and by every reset; ProcessErrors throws on Error entries
		/// only while it is true.
		/// </summary>
		private bool throwOnError = false;

		public virtual void RaiseWarning(string errorId, string severity, string message, string parameter) {
		}
		public override void NotifyError(int code, string description) {
		}
		protected internal FieldStore ApplicationId = new FieldStore();
		protected internal FieldStore Secret = new FieldStore();
		protected internal FieldStore Endpoint = new FieldStore();
		FieldStore baseUrl = new FieldStore();

		public EnvelopeServiceBase(object owner, object context) : base(owner, context) {
			throwOnError = true;
		}
		public string GetApplicationId() {
			return ApplicationId.R();
		}
		public string GetSecret() {
			return this.Secret.R();
		}
		public string GetEndpoint() {
			return this.Endpoint.R();
		}
		public string GetTimestampValue() {
			return this.Timestamp.R();
		}
		/// <summary>
		/// Stores the application id. It hides ApiCallBase.SetVersion, so the "2.0" written during
		/// the base reset still lands in the version field.
		/// </summary>
		public int SetVersion(string value) {
			return this.ApplicationId.R(value);
		}
		public int SetSecret(string value) {
			return this.Secret.R(value);
		}
		/// <summary>
		/// Stores the endpoint value that GetEndpoint reads back; it hides
		/// ApiCallBase.LookupResponse.
		/// </summary>
		public int LookupResponse(string value) {
			return this.Endpoint.R(value);
		}
		public void SetBaseUrl(string value) {
			baseUrl.R(value);
		}
		public string GetBaseUrl() {
			return baseUrl.R();
		}
		/// <summary>
		/// The base reset runs first; this class then clears its own fields and restores the
		/// default base URL.
		/// </summary>
		public override void ResetState() {
			base.ResetState();
			throwOnError = true;
			ApplicationId.v();
			Secret.v();
			Endpoint.v();
			Timestamp.v();
			SetBaseUrl("https://svcs.paypal.com");
		}
		/// <summary>
		/// Appends one header line ending in CRLF, so name "X-A" and value "1" add "X-A: 1\r\n"; it
		/// always returns 0.
		/// </summary>
		protected internal int AppendHeader(FieldStore headers, string name, string value) {
			int result = 0;
			headers.M(name);
			headers.M(": ");
			headers.M(value);
			headers.M("\r\n");
			return result;
		}
		/// <summary>
		/// Rebuilds the whole header block on every send: the user id from ApiCallBase's user
		/// store, then the password, signature, two NV format headers and application id, all
		/// handed to uu.
		/// </summary>
		protected internal virtual int GetSubject() {
			int result = 0;
			FieldStore headers = new FieldStore();
			this.AppendHeader(headers, "X-PAYPAL-SECURITY-USERID", base.GetSubject());
			this.AppendHeader(headers, "X-PAYPAL-SECURITY-PASSWORD", this.GetPassword());
			this.AppendHeader(headers, "X-PAYPAL-SECURITY-SIGNATURE", this.GetSignature());
			this.AppendHeader(headers, "X-PAYPAL-REQUEST-DATA-FORMAT", "NV");
			this.AppendHeader(headers, "X-PAYPAL-RESPONSE-DATA-FORMAT", "NV");
			this.AppendHeader(headers, "X-PAYPAL-APPLICATION-ID", this.GetApplicationId());
			this.uu(headers.R());
			return result;
		}
		/// <summary>
		/// Unlike ExecuteMethod, this adds no USER, PWD or METHOD parameters; the operation becomes
		/// part of the URL, so "AdaptivePayments/Pay" is sent to the base URL followed by
		/// "/AdaptivePayments/Pay".
		/// </summary>
		protected internal int SendEnvelope(string operation) {
			if (this.iR() != null) this.iR().Clear();
			this.ResponseNames.w();
			this.ResponseValues.w();
			this.SetServiceName("");
			base.e().Clear();
			this.GetSubject();
			this.ApplyRequestParameters();
			// Added after the subclass parameters.
			this.q("requestEnvelope.errorLanguage", "en_US");
			lock (nk) {
				try {
					this.SetUrl(baseUrl.R() + "/" + operation);
					this.G();
				}
				catch (ApiException ex) {
					this.SetRequest(UrlEncoder.pd(this.ij()));
					this.SetServiceName(UrlEncoder.pd(this.iv()));
					throw ex;
				}
				finally {
					try {
						ConnectCore(false, false);
						this.ClearSession();
					}
					catch (ApiException) {
					}
				}
			}
			// ReadResponseHeaders must run before ProcessErrors because it fills Ack. The
			// AddRequestParameter lists are not cleared here, unlike in ExecuteMethod. The result
			// is 0, or an exception is thrown.
			this.SetRequest(UrlEncoder.pd(this.ij()));
			this.SetServiceName(UrlEncoder.pd(this.iv()));
			this.ApplyAuth();
			this.ReadResponseHeaders();
			return this.ProcessErrors();
		}
		/// <summary>
		/// Places the index between the part of the pattern before '%' and the part starting two
		/// characters after it; a pattern with no '%' is looked up unchanged, and missing keys come
		/// back as "".
		/// </summary>
		protected internal string ResolveIndexedName(string pattern, int index) {
			string key = "";
			int position = pattern.IndexOf('%');
			if (position == -1) key = pattern;
			else key = UrlEncoder.E(pattern, 0, position) + index + UrlEncoder.e(pattern, position + 2);
			return this.GetResponseValue(key);
		}
		/// <summary>
		/// Acts only on Failure, FailureWithWarning or Warning acks. Each error(i) entry goes to
		/// RaiseWarning before the severity test, so an Error entry is reported and then raises
		/// ApiException 2201 with the text "[errorId] message"; entries after it are not reached.
		/// Only parameter(0) is passed on.
		/// </summary>
		internal int ProcessErrors() {
			int result = 0;
			if (Ack.G("Failure") || Ack.G("FailureWithWarning") || Ack.G("Warning")) {
				for (int i = 0; ; i++) {
					string errorKey = this.ResolveIndexedName("error(%i).errorId", i);
					if (y(errorKey) == 0) break;
					string errorId = this.ResolveIndexedName("error(%i).errorId", i);
					string message = this.ResolveIndexedName("error(%i).message", i);
					string severity = this.ResolveIndexedName("error(%i).severity", i);
					string parameter = this.ResolveIndexedName("error(%i).parameter(0)", i);
					FieldStore text = new FieldStore();
					text.R("[");
					text.M(errorKey);
					text.M("] ");
					text.M(message);
					RaiseWarning(errorId, severity, message, parameter);
					if (this.F(severity, "Error") == 0 && throwOnError) {
						throw new ApiException(2201, text.R());
					}
				}
			}
			return result;
		}
		protected internal override int ReadResponseHeaders() {
			int result = 0;
			Ack.R(this.GetResponseValue("responseEnvelope.ack"));
			this.CorrelationId.R(this.GetResponseValue("responseEnvelope.correlationId"));
			this.Build.R(this.GetResponseValue("responseEnvelope.build"));
			Timestamp.R(this.GetResponseValue("responseEnvelope.timestamp"));
			return result;
		}	
		/// <summary>
		/// Turns a text flag into a bool by comparing it with "true"; ProcessPayErrors uses it for
		/// the receiver's primary flag.
		/// </summary>
		protected internal bool SetPassword(string value) {
			return this.F(value, "true") == 0;
		}	
		/// <summary>
		/// Sends the number in decimal, so 25 becomes "25".
		/// </summary>
		public int AddIntParameter(string name, int value) {
			this.q(name, "" + value);
			return 0;
		}
		public int AddNonEmptyParameter(string name, string value) {
			if (y(value) == 0) return 0;
			this.q(name, value);
			return 0;
		}
		/// <summary>
		/// Builds the name the same way as ResolveIndexedName, but for a request parameter; values
		/// failing the y check are dropped, and it always returns 0.
		/// </summary>
		public int AddIndexedParameter(string pattern, int index, string value) {
			if (y(value) == 0) return 0;
			string name = "";
			int position = pattern.IndexOf('%');
			if (position == -1) name = pattern;
			else name = UrlEncoder.E(pattern, 0, position) + index + UrlEncoder.e(pattern, position + 2);
			this.q(name, value);
			return 0;
		}
	}
}
