/*
 * Runs name/value-pair API calls and keeps their request and response state. ExecuteMethod adds
 * the credentials, version, method and extra parameters, then sends under the shared nk lock and
 * stores the request and response text. It then parses the response into the parallel
 * ResponseNames/ResponseValues lists and checks ACK and the indexed L_ERRORCODE errors. Subclasses
 * hook in through the virtual ApplyRequestParameters and ReadResponseHeaders. GetPropertyValue
 * exposes settings, traffic text and the values held by authCaller by setting name.
 */
using System;

namespace App.Certificates {
	class ApiCallBase: ClientBase {
		protected internal bool Recording = false;
		protected internal int RetryCount = 0;
		/// <summary>
		/// requestNames and requestValues are parallel lists filled by AddRequestParameter; entry i
		/// of each forms one pair, so both must grow together.
		/// </summary>
		NameList requestNames = new NameList();
		NameList requestValues = new NameList();
		protected internal NameList ResponseNames = new NameList();
		protected internal NameList ResponseValues = new NameList();
		protected internal FieldStore Ack = new FieldStore();
		FieldStore authorizingAccount = new FieldStore();
		protected internal FieldStore Build = new FieldStore();
		protected internal FieldStore CorrelationId = new FieldStore();
		/// <summary>
		/// Holds the response text. ExecuteMethod and SendEnvelope store it after a send, the
		/// Response setting can replace it, and ApplyAuth parses it into
		/// ResponseNames/ResponseValues.
		/// </summary>
		public FieldStore ServiceName = new FieldStore();
		FieldStore password = new FieldStore();
		FieldStore requestText = new FieldStore();
		FieldStore responseVersion = new FieldStore();
		FieldStore signature = new FieldStore();
		protected internal FieldStore Timestamp = new FieldStore();
		/// <summary>
		/// Written by both SetSubject and SetAuthSubject and read by both GetSubject and GetUser.
		/// It is sent as USER and as the security user id header.
		/// </summary>
		FieldStore user = new FieldStore();
		FieldStore version = new FieldStore();
		NvpApiCaller authCaller = new NvpApiCaller();

		public ApiCallBase(object owner, object context) : base(owner, context) {
		}
		public int SetSignature(string value) {
			return signature.R(value);
		}
		protected internal int SetRequest(string value) {
			return requestText.R(value);
		}
		protected internal int SetServiceName(string value) {
			return ServiceName.R(value);
		}
		public int SetVersion(string value) {
			return this.version.R(value);
		}
		public int SetSubject(string value) {
			return user.R(value);
		}
		public void SetAuthSubject(string value) {
			user.R(value);
		}
		public void SetPassword(string value) {
			password.R(value);
		}
		public int SetRecording(bool value) {
			Recording = value;
			return 0;
		}
		public string GetPassword() {
			return password.R();
		}
		public string GetSubject() {
			return user.R();
		}
		public string GetUser() {
			return user.R();
		}
		public string GetVersion() {
			return this.version.R();
		}
		public string GetAck() {
			return Ack.R();
		}
		string GetTimestamp() {
			return Timestamp.R();
		}
		string GetResponseVersion() {
			return this.responseVersion.R();
		}
		string GetBuild() {
			return Build.R();
		}
		string GetCorrelationId() {
			return CorrelationId.R();
		}
		string GetRequestText() {
			return requestText.R();
		}
		public string GetServiceName() {
			return ServiceName.R();
		}
		public string GetSignature() {
			return signature.R();
		}
		public bool IsRecording() {
			return Recording;
		}
		/// <summary>
		/// Hook that runs after the response is parsed and before ValidateResponse; this version
		/// does nothing.
		/// </summary>
		protected internal virtual int ReadResponseHeaders() {
			return 0;
		}
		/// <summary>
		/// Parses the stored response text through ParseQueryString. GetResponseValue and its
		/// siblings only see data after this has run.
		/// </summary>
		protected internal int ApplyAuth() {
			return NvpApiCaller.ParseQueryString(ServiceName.R(), ResponseNames, ResponseValues);
		}
		/// <summary>
		/// A negative index means the name is absent, which gives "" rather than null; callers
		/// treat "" as missing.
		/// </summary>
		protected internal string GetResponseValue(string name) {
			int index = ResponseNames.P(name);
			if (index < 0) {
				return "";
			}
			else {
				return ResponseValues.M(index);
			}
		}
		protected internal string GetIndexedResponseValue(string name, int index) {
			FieldStore key = new FieldStore();
			key.R(name);
			key.o(index);
			int position = ResponseNames.P(key.R());
			if (position < 0) {
				return "";
			}
			else {
				return ResponseValues.M(position);
			}
		}
		/// <summary>
		/// Returns 0 for a missing or empty value, and -1 when y exceeds 10 or int.Parse fails. For
		/// example, "3000000000" overflows int, so int.Parse throws and the catch returns -1.
		/// </summary>
		protected internal int GetResponseInt(string name) {
			int index = ResponseNames.P(name);
			if (index < 0) return 0;
			string value = ResponseValues.M(index);
			if (y(value) == 0) return 0;
			if (y(value) > 10) return -1;
			try {
				return int.Parse(value);
			}
			catch (System.Exception) {
				return -1;
			}
		}
		/// <summary>
		/// Copies ACK, BUILD, CORRELATIONID, VERSION and TIMESTAMP into fields. For a Failure,
		/// FailureWithWarning or Warning ack it then walks the indexed L_ERRORCODE entries until a
		/// code is missing.
		/// </summary>
		protected internal int ValidateResponse() {
			int result = 0;
			Ack.R(this.GetResponseValue("ACK"));
			Build.R(this.GetResponseValue("BUILD"));
			CorrelationId.R(this.GetResponseValue("CORRELATIONID"));
			this.responseVersion.R(this.GetResponseValue("VERSION"));
			Timestamp.R(this.GetResponseValue("TIMESTAMP"));
			if (Ack.G("Failure") || Ack.G("FailureWithWarning") || Ack.G("Warning")) {
				for (int i = 0; ; i++) {
					FieldStore message = new FieldStore();
					FieldStore severity = new FieldStore();
					FieldStore codeKey = new FieldStore();
					codeKey.M("L_ERRORCODE");
					codeKey.o(i);
					string code = this.GetResponseValue(codeKey.R());
					if (y(code) == 0) break;
					FieldStore shortKey = new FieldStore();
					shortKey.M("L_SHORTMESSAGE");
					shortKey.o(i);
					string shortMessage = this.GetResponseValue(shortKey.R());
					FieldStore longKey = new FieldStore();
					longKey.M("L_LONGMESSAGE");
					longKey.o(i);
					string longMessage = this.GetResponseValue(longKey.R());
					FieldStore severityKey = new FieldStore();
					severityKey.M("L_SEVERITYCODE");
					severityKey.o(i);
					severity.R(this.GetResponseValue(severityKey.R()));
					// Builds the text "[code] short. long.", so code E1 with short text "Bad
					// input" and long text "Amount missing" gives "[E1] Bad input. Amount
					// missing.".
					message.R("[");
					message.M(code);
					message.M("] ");
					message.M(shortMessage);
					message.M(". ");
					message.M(longMessage);
					message.M(".");
					this.P(new ApiException(2201, message.R()));
					// When the severity check against "Error" succeeds, the walk stops with
					// ApiException 2201; that entry and all earlier ones have already been passed
					// to P.
					if (severity.b("Error")) throw new ApiException(2201, message.R());
				}
			}
			return result;
		}
		/// <summary>
		/// Replays the queued pairs in the order they were added; derived overrides call this after
		/// adding their own parameters.
		/// </summary>
		protected internal virtual int ApplyRequestParameters() {
			int result = 0;
			for (int i = 0; i < requestNames.U(); i++) q(requestNames.M(i), requestValues.M(i));
			return result;
		}
		public void AddRequestParameter(string name, string value) {
			requestNames.T(name);
			requestValues.T(value);
		}
		public string LookupResponse(string name) {
			return this.GetResponseValue(name);
		}
		/// <summary>
		/// Order matters: the responses and header store are cleared first, then come USER, PWD and
		/// VERSION, the optional SIGNATURE and SUBJECT, METHOD, the subclass parameters and finally
		/// the OAuth headers, which use the URL and headers already in place.
		/// </summary>
		public int ExecuteMethod(string method) {
			@is();
			ResponseNames.w();
			ResponseValues.w();
			SetRequest("");
			SetServiceName("");
			base.e().Clear();
			q("USER", this.GetUser());
			q("PWD", this.GetPassword());
			q("VERSION", this.GetVersion());
			// SUBJECT is filled from the AuthorizingAccount setting, not from SetSubject, which
			// feeds USER.
			if (!signature.b("")) q("SIGNATURE", signature.R());
			if (!this.authorizingAccount.b("")) q("SUBJECT", this.authorizingAccount.R());
			q("METHOD", method);
			this.ApplyRequestParameters();
			this.ApplyOAuthHeaders();
			// The nk lock serialises the send and the connection teardown. On ApiException, the
			// request and response text are captured before rethrowing, so they can still be read
			// through the Request and Response settings.
			lock (nk) {
				try {
					G();
				}
				catch (ApiException ex) {
					this.SetRequest(UrlEncoder.pd(this.ij()));
					this.SetServiceName(UrlEncoder.pd(this.iv()));
					throw ex;
				}
				finally {
					// Teardown errors are swallowed so they cannot replace the send's own result
					// or exception.
					try {
						ConnectCore(false, false);
						this.ClearSession();
					}
					catch (ApiException) {
					}
				}
			}
			this.SetRequest(UrlEncoder.pd(this.ij()));
			this.SetServiceName(UrlEncoder.pd(this.iv()));
			// Parsing comes first, then the subclass read-out, then validation; ValidateResponse
			// reads ACK from the parsed lists, so it must run after ApplyAuth. The queued request
			// pairs are cleared only on this success path.
			this.ApplyAuth();
			this.ReadResponseHeaders();
			this.requestNames.w();
			this.requestValues.w();
			return this.ValidateResponse();
		}
		/// <summary>
		/// Restores version "2.0" and clears the user, password and authorizing account. Inside
		/// this class, SetVersion and SetPassword bind to the versions declared here, not to the
		/// same-named members of EnvelopeServiceBase.
		/// </summary>
		public virtual void ResetState() {
			base.ResetState();
			RetryCount = 0;
			SetTransferLimit(0L);
			SetVersion("2.0");
			SetSubject("");
			SetPassword("");
			authorizingAccount.v();
			Recording = false;
		}
		/// <summary>
		/// Does nothing unless authCaller.HasAccessAndSecret is true. Otherwise it builds the
		/// authorization value for the current URL and appends it, the NV data-format headers and
		/// the application id to the header text from ig(), with CRLF between lines.
		/// </summary>
		void ApplyOAuthHeaders() {
			if (authCaller.HasAccessAndSecret() == false) return;
			if (user.h() > 0) authCaller.SetUserName(user.R());
			if (password.h() > 0) authCaller.SetPassword(password.R());
			authCaller.SetRequestUrl(GetUrl());
			authCaller.BuildAuthorizationHeader();
			FieldStore headers = new FieldStore();
			headers.R(ig());
			if (headers.h() > 0) headers.M("\r\n");
			headers.M(authCaller.GetAuthorizationValue());
			headers.M("\r\n");
			headers.M("X-PAYPAL-REQUEST-DATA-FORMAT: NV\r\n");
			headers.M("X-PAYPAL-RESPONSE-DATA-FORMAT: NV\r\n");
			headers.M("X-PAYPAL-APPLICATION-ID: ");
			headers.M(authCaller.GetApplicationId());
			uu(headers.R());
		}
		protected internal void ClearSession() {
			for (int i = 0; i < 10; i++) this.hb();
		}
		/// <summary>
		/// Dispatches on a setting name. In each branch, one side of context.M() returns the
		/// current value and the other applies context.P(). Setter branches fall through to the
		/// final return of "", and unmatched names go to the base class.
		/// </summary>
		protected internal override string GetPropertyValue(RequestContext context) {
			if (context.r("FullRequest")) {
				if (context.M()) return UrlEncoder.pi(sentHeaderBytes) + UrlEncoder.pi(base.requestCapture.S());
				else return "";
			}
			else if (context.r("FullResponse")) {
				if (context.M()) return this.ip() + "\r\n" + this.id() + "\r\n" + UrlEncoder.pi(this.iv());
				else return "";
			}
			else if (context.r("DelayedChainedPayments")) {
				// Maps to Recording, which PayAsPrimary reads to choose between PAY_PRIMARY and
				// PAY.
				if (context.M()) return IsRecording() ? "True": "False";
				else SetRecording(context.k());
			}
			else if (context.r("Version")) {
				if (context.M()) return GetVersion();
				else SetVersion(context.P());
			}
			else if (context.r("Request") || context.r("RawRequest")) {
				if (context.M()) return GetRequestText();
			}
			else if (context.r("Response") || context.r("RawResponse")) {
				if (context.M()) return this.GetServiceName();
				// Assigning a response reruns parsing, the subclass read-out and ValidateResponse.
				// A stored response is therefore processed without a send and can throw just as a
				// live one does.
				SetServiceName(context.P()); ApplyAuth(); ReadResponseHeaders(); ValidateResponse();
			}
			else if (context.r("Timestamp")) {
				if (context.M()) return GetTimestamp();
			}
			else if (context.r("AccessToken") || context.r("Auth_AccessToken") || context.r("AuthAccessToken")) {
				if (context.M()) {
					// Each read requests a new access token before returning it.
					authCaller.RequestAccessToken();
					return authCaller.GetAccessToken();
				}
				authCaller.SetAccessToken(context.P());
			}
			else if (context.r("TokenSecret") || context.r("Auth_TokenSecret") || context.r("AuthTokenSecret")) {
				if (context.M()) {
					return authCaller.GetTokenSecret();
				}
				authCaller.SetTokenSecret(context.P());
			}
			else if (context.r("Auth_ApplicationId") || context.r("AuthApplicationId")) {
				if (context.M()) return authCaller.GetApplicationId();
				else authCaller.SetApplicationId(context.P());
			}
			else if (context.r("Auth_Scope") || context.r("AuthScope")) {
				if (context.M()) return authCaller.GetScope();
				else authCaller.SetScope(context.P());
			}
			else if (context.r("Auth_Username") || context.r("AuthUsername")) {
				if (context.M()) return authCaller.GetUserName();
				else authCaller.SetUserName(context.P());
			}
			else if (context.r("Auth_Password") || context.r("AuthPassword")) {
				if (context.M()) return authCaller.GetPassword();
				else authCaller.SetPassword(context.P());
			}
			else if (context.r("Auth_Signature") || context.r("AuthSignature")) {
				if (context.M()) return authCaller.GetSignature();
				else authCaller.SetSignature(context.P());
			}
			else if (context.r("Auth_CallbackURL") || context.r("AuthCallbackURL")) {
				if (context.M()) return authCaller.GetCallbackUrl();
				else authCaller.SetCallbackUrl(context.P());
			}
			else if (context.r("Auth_RequestURL") || context.r("AuthRequestURL")) {
				if (context.M()) return authCaller.GetRequestUrl();
				else authCaller.SetRequestUrl(context.P());
			}
			else if (context.r("Auth_VerificationCode") || context.r("AuthVerificationCode")) {
				if (context.M()) return authCaller.GetVerificationCode();
				else authCaller.SetVerificationCode(context.P());
			}
			else if (context.r("Auth_RequestToken") || context.r("AuthRequestToken")) {
				if (context.M()) {
					authCaller.RequestToken();
					return authCaller.GetRequestToken();
				}
				authCaller.SetRequestToken(context.P());
			}
			else if ((context.r("Auth_AuthHeader") || context.r("AuthHeader")) && context.M()) {
				authCaller.BuildAuthorizationHeader();
				return authCaller.GetAuthorizationValue();
			}
			else if (context.r("Auth_AuthHeaderName") || context.r("AuthHeaderName")) {
				if (context.M()) {
					return authCaller.GetAuthorizationHeader();
				}
				authCaller.SetAuthorizationHeader(context.P());
			}
			else if (context.r("ResponseVersion")) {
				if (context.M()) return this.GetResponseVersion();
			}
			else if (context.r("Build")) {
				if (context.M()) return this.GetBuild();
			}
			else if (context.r("AuthorizingAccount")) {
				if (context.M()) return this.authorizingAccount.R();
				else this.authorizingAccount.R(context.P());
			}
			else if (context.r("CorrelationId")) {
				if (context.M()) return this.GetCorrelationId();
			}
			else if (context.r("SendCustomRequest")) {
				// Sends the text from context.L() with PutRequest to the current URL and stores
				// the response text without parsing or validating it.
				if (!context.M()) {
					iR(UrlEncoder.pB(context.L()));
					PutRequest(this.GetUrl());
					SetServiceName(UrlEncoder.pd(this.iv()));
				}
			} else if (context.r("GetResponseVar")) {
				return GetResponseValue(context.P());
			}
			else return base.GetPropertyValue(context);
			return "";
		}
	}
}
