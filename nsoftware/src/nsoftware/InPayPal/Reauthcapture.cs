/*
 * Exposes PayPal reauthorization, capture and void calls as an ASP.NET server control by wrapping
 * one PaymentAuthorizationOperation engine, which is handed this control and a sync object when it
 * is built. Every property and method forwards to that engine and turns its ApiException into
 * InPayPalReauthcaptureException. Licensing is settled in the constructor through one of three
 * routes; any route that finishes sets rtk_pass, and otherwise each public method registers the
 * key once before its first engine call. The Fire methods build event-args objects, run the
 * subscribed handlers, and report handler exceptions back to the engine through obj.w. The file
 * also holds the LicenseProvider used by LicenseManager.Validate, the About type editor, and a
 * separate exception type and set of event-args types.
 */
namespace nsoftware.InPayPal {
	using System;
	using System.Data;
	using System.Runtime.CompilerServices;
	using System.Security.Permissions;
	using System.Runtime.Serialization;
	using System.Web;
	using System.Text;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using System.Drawing.Design;
	using App.Certificates;
	

	/// <summary>
	/// LicenseManager.Validate reads this LicenseProvider attribute, so
	/// ReauthcaptureExtraValues.GetLicense decides which license object the constructor receives.
	/// </summary>
	[DefaultEvent("OnSSLStatus")]
	[LicenseProvider(typeof(nsoftware.InPayPal.ReauthcaptureExtraValues))]
	public class Reauthcapture : System.Web.UI.Control, IQueryErrorReporter, IComponentSettings {
		/// <summary>
		/// Key passed to both LicenseManager.LockContext and UnlockContext; UnlockContext must get
		/// the same object that locked the context.
		/// </summary>
		static readonly object licenseManagerLock = new object();

		/// <summary>
		/// When non-null, GetHttpContext returns this value in place of HttpContext.Current.
		/// </summary>
		private static object httpCtx = null;
		private static object GetHttpContextBase() {
			return System.Web.HttpContext.Current;
		}
		/// <summary>
		/// Returns null instead of throwing when the context lookup fails, so the constructor then
		/// takes its direct Validate branch.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return (httpCtx != null) ? httpCtx : GetHttpContextBase();
			} catch {
				return null;
			}
		}

		/// <summary>
		/// Engine that holds every request setting and response value; all properties and methods
		/// below read or write through it.
		/// </summary>
		private PaymentAuthorizationOperation obj;
		/// <summary>
		/// Passed to the engine at construction together with this control.
		/// </summary>
		private Object syncObj;

		/// <summary>
		/// Placeholders: {0} is the control itself (its ToString), {1} its ID, {2} the message
		/// line.
		/// </summary>
		private static string aspxRenderTemplate = "<div style='display:inline-block;padding:4px;font:messagebox;color:buttontext;background-color:buttonface;border:solid 1px;border-color:buttonhighlight buttonshadow buttonshadow buttonhighlight;white-space:nowrap;'><b>{0}</b> - {1}<br/>{2}</div>";

		
		/// <summary>
		/// Runtime license key; stays null until a constructor argument, the RuntimeLicense setter
		/// or the license provider supplies one.
		/// </summary>
		private string rtk;
		/// <summary>
		/// All public constructors chain into the two-argument one; a null container skips
		/// registration and a null key leads to the LicenseManager route.
		/// </summary>
		public Reauthcapture() : this((System.ComponentModel.IContainer)null, null) {}
		public Reauthcapture(String rtk) : this((System.ComponentModel.IContainer)null, rtk) {}
		public Reauthcapture(System.ComponentModel.IContainer container) : this(container, null) {}
		/// <summary>
		/// Set once any licensing route has run; each public method checks it and, while false,
		/// registers rtk with LicenseRegistry.d before its engine call.
		/// </summary>
		private bool rtk_pass = false;
		public Reauthcapture(System.ComponentModel.IContainer container, String rtk) {
			if (container != null) {
				container.Add(this);
			}

			// Each default applied here matches the DefaultValue attribute on CurrencyCode,
			// IsPartialCapture, Note, Password, Signature, Timeout, URL and User; an ApiException
			// skips the remaining calls but construction still goes on.
			try {
				syncObj = new Object();
				obj = new PaymentAuthorizationOperation(this, syncObj);
				obj.SetServiceName("USD");
				obj.SetComplete(false);
				obj.GetResponseInt("");
				obj.SetPassword("");
				obj.SetSignature("");
				obj.ApplyBlocking(30);
				obj.SetUrl("https://api-3t.paypal.com/nvp");
				obj.SetAuthSubject("");
			}
			catch (ApiException) {}

			// When IEngineState.q() returns true, all remaining license checks are skipped.
			if (IEngineState.q()) {
				rtk_pass = true;
				return;
			}

			// An explicit key is registered right away and no LicenseManager validation happens.
			if (rtk != null) {
				this.rtk = rtk;
				LicenseRegistry.d(19, typeof(Reauthcapture), rtk);
				rtk_pass = true;
				return;
			}

			// During a live request at runtime, validation runs under a fresh
			// RuntimeLicenseContext and its failures are swallowed; the returned license is not
			// kept, so lob stays null on this path.
			if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				// Locking on typeof(LicenseManager) serialises the swap of the process-wide
				// CurrentContext; the finally restores the previous context and releases the lock
				// even if Validate throws.
				lock(typeof(LicenseManager)) {
					var licenseContext = LicenseManager.CurrentContext;
					try {
						try {
							LicenseManager.CurrentContext = new RuntimeLicenseContext();
							System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
							LicenseManager.Validate(typeof(Reauthcapture), this);
						} catch (Exception) {}
					} finally {
						System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = licenseContext;
					}
				}
			} else {
				// No try surrounds this call, so any exception from validation reaches the caller
				// of the constructor; the license is kept in lob so MyDispose can release it.
				lob = LicenseManager.Validate(typeof(Reauthcapture), this);
			}
		}

		private System.ComponentModel.License lob;
		/// <summary>
		/// Releases the license kept by the constructor first, then the engine.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if (obj != null)
				obj.Dispose();
		}

		[System.ComponentModel.DefaultValue("")]
		[Browsable(false)]
		[Category("ReAuthCapture")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			// With no key held, asks LicenseRegistry.J for one and caches it in rtk; a failure is
			// swallowed and yields an empty string, never null.
			get {
				if (rtk == null || rtk.Length <= 0) {
					try {
						int mIPW32Err = 0;
						rtk = LicenseRegistry.J(19, typeof(Reauthcapture), ref mIPW32Err);
					} catch (Exception) {}
					return rtk == null ? "" : rtk;
				} else {
					return rtk;
				}
			}
			// Null or empty values leave rtk unchanged. For "-" the length check first stores "-"
			// and the next test clears rtk to null, so "-" is the way to drop a key.
			set {
				if (value != null && value.Length > 0)
					rtk = value;
				if (value == "-")
					rtk = null;
			}
		}

		/// <summary>
		/// The finally makes sure Control.Dispose still runs when MyDispose throws.
		/// </summary>
		override public void Dispose() {
			try {
				MyDispose();
			} finally {
        		base.Dispose();
			}
		}

		/// <summary>
		/// Writes the informational box only when HttpContext.Current is null; during a request
		/// nothing is rendered.
		/// </summary>
		protected override void Render(HtmlTextWriter output) {
			var contextLocal = System.Web.HttpContext.Current;
			if (contextLocal == null) {
				output.Write(string.Format(aspxRenderTemplate, this, this.ID, "PayPal Integrator 2016 from Vendor Software Inc. - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
			}
		}

		[ParenthesizePropertyName(true)]
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutReauthcaptureTypeEditor), typeof(UITypeEditor))]
		[DefaultValue("PayPal Integrator 2016 - www.vendor.example")]
		public string About {
			// Fixed text; the setter discards its value, so a designer can write the property
			// without any effect.
			get { return "PayPal Integrator 2016 [Build 6446]";}
			set { }
		}



		/// <summary>
		/// The Synchronized accessors lock the instance, so concurrent subscribe and unsubscribe
		/// calls cannot lose a delegate from the combined list.
		/// </summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
		[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.errorHandler = (OnErrorHandler)Delegate.Combine(this.errorHandler, value); }
		[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.errorHandler = (OnErrorHandler)Delegate.Remove(this.errorHandler, value); }
		}
		/// <summary>
		/// Null means no subscriber; the Fire methods test this and then build no event args.
		/// </summary>
		private OnErrorHandler errorHandler;

		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
		[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.sslServerAuthenticationHandler = (OnSSLServerAuthenticationHandler)Delegate.Combine(this.sslServerAuthenticationHandler, value); }
		[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.sslServerAuthenticationHandler = (OnSSLServerAuthenticationHandler)Delegate.Remove(this.sslServerAuthenticationHandler, value); }
		}
		private OnSSLServerAuthenticationHandler sslServerAuthenticationHandler;

		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus {
		[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.sslStatusHandler = (OnSSLStatusHandler)Delegate.Combine(this.sslStatusHandler, value); }
		[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.sslStatusHandler = (OnSSLStatusHandler)Delegate.Remove(this.sslStatusHandler, value); }
		}
		private OnSSLStatusHandler sslStatusHandler;

		/// <summary>
		/// The getter and setter reach the engine through different casts, IEngineState.J and
		/// ProxySocket.SetOwner.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)]
		public object SyncRoot { get {return ((IEngineState)obj).J(); } set { ((ProxySocket)obj).SetOwner(value); } }

		
		/* Events Firing Methods */
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			// With no subscriber nothing happens. A handler exception is wrapped as ApiException
			// code -1 with the text "External application error: " and passed to obj.w. OnError is
			// not raised again here, because that would call the failing handler a second time.
			if (errorHandler != null) {
				var e = new ReauthcaptureErrorEventArgs();
				e.Charset = ((IEngineState)obj).C();
				e._ErrorCode = errorCode;
				e._Description = description;

				try {
					errorHandler(this, e);
				} catch (Exception exc) {
					ApiException c = new ApiException(exc, -1, "External application error: " + exc.Message);
					obj.w(c);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (sslServerAuthenticationHandler != null) {
				var e = new ReauthcaptureSSLServerAuthenticationEventArgs();
				e.Charset = ((IEngineState)obj).C();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];

				try {
					sslServerAuthenticationHandler(this, e);
				} catch (Exception exc) {
					// A failing handler is reported through OnError with the wrapped exception's K
					// and O values, then passed to obj.w.
					ApiException c = new ApiException(exc, -1, "External application error: " + exc.Message);
					if (errorHandler != null) {
						var err = new ReauthcaptureErrorEventArgs();
						err._ErrorCode = c.K();
						err._Description = c.O();
						errorHandler(this, err);
					}
					obj.w(c);
				}

				// Written back even after a handler exception, so whatever Accept held at that
				// point is the answer.
				accept[0] = e._Accept;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			// Same reporting path as FireSSLServerAuthentication, with no value returned to the
			// caller.
			if (sslStatusHandler != null) {
				var e = new ReauthcaptureSSLStatusEventArgs();
				e.Charset = ((IEngineState)obj).C();
				e._Message = message;

				try {
					sslStatusHandler(this, e);
				} catch (Exception exc) {
					ApiException c = new ApiException(exc, -1, "External application error: " + exc.Message);
					if (errorHandler != null) {
						var err = new ReauthcaptureErrorEventArgs();
						err._ErrorCode = c.K();
						err._Description = c.O();
						errorHandler(this, err);
					}
					obj.w(c);
				}
			}
		}


		/* Configuration Properties */
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("ReAuthCapture")]
		[Description("A set of properties related to firewall access.")]
		[Browsable(true)]
		public Firewall Firewall {
			// Each read wraps the engine's handle in a new Firewall, and a null handle yields
			// null. Engine ApiExceptions become InPayPalReauthcaptureException, as in every
			// property and method below.
			get {
				try {
					FirewallHandle val = obj.GetProxySettings();
					return val != null ? new Firewall(val) : null;
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
			// A null value passes null to the engine; otherwise the wrapper's Unwrap handle is
			// stored.
			set {
				try {
					obj.SetProxySettings(value != null ? value.Unwrap() : null); 
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}
		/// <summary>
		/// Designer convention: Firewall is persisted only when the getter returns non-null, which
		/// calls into the engine.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() { return (this.Firewall != null); }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("ReAuthCapture")]
		[Description("Details about the payment.")]
		[Browsable(true)]
		[ReadOnly(true)]
		public Payment Payment {
			// Read-only result of the last call; its ShouldSerialize method returns false, so the
			// designer never persists it.
			get {
				try {
					ResponseBase val = obj.GetTransactionInfo();
					return val != null ? new Payment(val) : null;
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializePayment() { return false; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("ReAuthCapture")]
		[Description("A set of properties related to proxy access.")]
		[Browsable(true)]
		public Proxy Proxy {
			get {
				try {
					ProxyBypassRules val = obj.iu();
					return val != null ? new Proxy(val) : null;
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
			set {
				try {
					// @in is the verbatim identifier for a member named in, since in is a C#
					// keyword.
					obj.@in(value != null ? value.Unwrap() : null); 
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() { return (this.Proxy != null); }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("ReAuthCapture")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Browsable(true)]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		public Certificate SSLAcceptServerCert {
			// Reads and writes go through the engine's GetClientCertificate and
			// SetClientCertificate pair.
			get {
				try {
					CertificateHandle val = obj.GetClientCertificate();
					return val != null ? new Certificate(val) : null;
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
			set {
				try {
					obj.SetClientCertificate(value != null ? value.Unwrap() : null); 
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return (this.SSLAcceptServerCert != null); }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("ReAuthCapture")]
		[Description("The certificate to be used during SSL negotiation.")]
		[Browsable(true)]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		public Certificate SSLCert {
			get {
				try {
					CertificateHandle val = obj.GetSslCertificate();
					return val != null ? new Certificate(val) : null;
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
			set {
				try {
					obj.SetSslCertificate(value != null ? value.Unwrap() : null); 
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return (this.SSLCert != null); }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("ReAuthCapture")]
		[Description("The server certificate for the last established connection.")]
		[Browsable(true)]
		[ReadOnly(true)]
		public Certificate SSLServerCert {
			// Filled by the last connection; never persisted by the designer.
			get {
				try {
					CertificateHandle val = obj.GetLastServerCertificate();
					return val != null ? new Certificate(val) : null;
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("ReAuthCapture")]
		[Description("Acknowledgement code received from PayPal.")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		public string Ack {
			// Hidden from designer serialization because it is a response value, not a setting.
			get {
				try {
					return obj.GetAck();
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("ReAuthCapture")]
		[Description("The authorization identification number of the payment.")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		public string AuthorizationId {
			get {
				try {
					return obj.GetSignature();
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}

		[Category("ReAuthCapture")]
		[Description("Type of currency in which you are accepting payments.")]
		[DefaultValue("USD")]
		[Browsable(true)]
		public string CurrencyCode {
			// Written through SetServiceName and read back through GetSubject; the constructor
			// starts it at "USD".
			get {
				try {
					return obj.GetSubject();
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
			set {
				try {
					obj.SetServiceName(value); 
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("ReAuthCapture")]
		[Description("The current status of the component.")]
		[ReadOnly(true)]
		[DefaultValue(true)]
		[Browsable(true)]
		public bool Idle {
			get {
				try {
					return ((HttpClient)obj).GetUseNtlmV2();
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}

		[Category("ReAuthCapture")]
		[Description("Indicates if this capture is for the full amount of payment you authorized.")]
		[DefaultValue(false)]
		[Browsable(true)]
		public bool IsPartialCapture {
			// Stored through the engine's SetComplete and IsComplete pair; the constructor starts
			// it at false.
			get {
				try {
					return obj.IsComplete();
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
			set {
				try {
					obj.SetComplete(value); 
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}

		[Category("ReAuthCapture")]
		[Description("An informational note about this settlement that will be displayed in the payer's transaction history.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Note {
			get {
				try {
					return obj.GetNote();
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
			// The setter hands the value to the engine's GetResponseInt, the same call the
			// constructor makes with "".
			set {
				try {
					obj.GetResponseInt(value); 
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}

		[Category("ReAuthCapture")]
		[Description("Password for communicating with PayPal.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Password {
			get {
				try {
					return obj.GetPassword();
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
			set {
				try {
					obj.SetPassword(value); 
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}

		[Category("ReAuthCapture")]
		[Description("Value to use with PayPal's Signature Authentication scheme.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Signature {
			get {
				try {
					return ((ApiCallBase)obj).GetSignature();
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
			set {
				try {
					obj.SetSignature(value); 
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}

		[Category("ReAuthCapture")]
		[Description("A timeout for the component.")]
		[DefaultValue(30)]
		[Browsable(true)]
		public int Timeout {
			// The value is stored through ApplyBlocking; the constructor applies 30.
			get {
				try {
					return ((ApiClientBase)obj).w();
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
			set {
				try {
					obj.ApplyBlocking(value); 
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}

		[Category("ReAuthCapture")]
		[Description("URL all PayPal payment transactions are posted to.")]
		[DefaultValue("https://api-3t.paypal.com/nvp")]
		[Browsable(true)]
		public string URL {
			get {
				try {
					return obj.GetUrl();
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
			set {
				try {
					obj.SetUrl(value); 
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}

		[Category("ReAuthCapture")]
		[Description("User name for communicating with Paypal.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string User {
			get {
				try {
					return ((ApiCallBase)obj).GetSubject();
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
			set {
				try {
					obj.SetAuthSubject(value); 
				} catch (ApiException e) { throw new InPayPalReauthcaptureException(e); }
			}
		}

		/* Methods */
		public void AddCustomField(string name, string value) {
			// rtk may still be null when this first-call registration runs. The flag is set
			// whether or not the call succeeds, so no later method repeats it. The name and value
			// go unchanged to AddRequestParameter.
			if (!rtk_pass) {
				LicenseRegistry.d(19, typeof(Reauthcapture), rtk);
				rtk_pass = true;
			}
			try {
				obj.AddRequestParameter(name, value);
			} catch (ApiException ex) {
				throw new InPayPalReauthcaptureException(ex);
			}
		}

		/// <summary>
		/// Both arguments reach DoCapture as given strings; no parsing or range check happens here.
		/// </summary>
		public void Capture(string authorizationId, string amount) {
			if (!rtk_pass) {
				LicenseRegistry.d(19, typeof(Reauthcapture), rtk);
				rtk_pass = true;
			}
			try {
				obj.DoCapture(authorizationId, amount);
			} catch (ApiException ex) {
				throw new InPayPalReauthcaptureException(ex);
			}
		}

		public string Config(string configurationString) {
			if (!rtk_pass) {
				LicenseRegistry.d(19, typeof(Reauthcapture), rtk);
				rtk_pass = true;
			}
			// Only the exact, case-sensitive "NodeID" is answered locally by ConfigDefaults.d;
			// "nodeid", for example, goes to the engine through IEngineState.T.
			if (configurationString == "NodeID")
				return ConfigDefaults.d();
				
			try {
				return ((IEngineState)obj).T(configurationString);
			} catch (ApiException ex) {
				throw new InPayPalReauthcaptureException(ex);
			}
		}

		public void DoEvents() {
			if (!rtk_pass) {
				LicenseRegistry.d(19, typeof(Reauthcapture), rtk);
				rtk_pass = true;
			}
			try {
				obj.hp();
			} catch (ApiException ex) {
				throw new InPayPalReauthcaptureException(ex);
			}
		}

		/// <summary>
		/// The name goes unchanged to the engine's LookupResponse.
		/// </summary>
		public string GetResponseVar(string name) {
			if (!rtk_pass) {
				LicenseRegistry.d(19, typeof(Reauthcapture), rtk);
				rtk_pass = true;
			}
			try {
				return obj.LookupResponse(name);
			} catch (ApiException ex) {
				throw new InPayPalReauthcaptureException(ex);
			}
		}

		public void Interrupt() {
			if (!rtk_pass) {
				LicenseRegistry.d(19, typeof(Reauthcapture), rtk);
				rtk_pass = true;
			}
			try {
				((ClientBase)obj).GetNtlmCredential();
			} catch (ApiException ex) {
				throw new InPayPalReauthcaptureException(ex);
			}
		}

		/// <summary>
		/// Both strings go unchanged to DoReauthorization.
		/// </summary>
		public void ReAuthorize(string authorizationId, string newAmount) {
			if (!rtk_pass) {
				LicenseRegistry.d(19, typeof(Reauthcapture), rtk);
				rtk_pass = true;
			}
			try {
				obj.DoReauthorization(authorizationId, newAmount);
			} catch (ApiException ex) {
				throw new InPayPalReauthcaptureException(ex);
			}
		}

		/// <summary>
		/// Clears engine state through ResetState after the same first-call license check.
		/// </summary>
		public void Reset() {
			if (!rtk_pass) {
				LicenseRegistry.d(19, typeof(Reauthcapture), rtk);
				rtk_pass = true;
			}
			try {
				obj.ResetState();
			} catch (ApiException ex) {
				throw new InPayPalReauthcaptureException(ex);
			}
		}

		/// <summary>
		/// The identifier goes unchanged to DoVoid.
		/// </summary>
		public void VoidTransaction(string authorizationId) {
			if (!rtk_pass) {
				LicenseRegistry.d(19, typeof(Reauthcapture), rtk);
				rtk_pass = true;
			}
			try {
				obj.DoVoid(authorizationId);
			} catch (ApiException ex) {
				throw new InPayPalReauthcaptureException(ex);
			}
		}

		/* ---------------------- Event Wrappers ---------------------- */
		public delegate void OnErrorHandler(object sender, ReauthcaptureErrorEventArgs e);
		/// <summary>
		/// In every Fire method shown, sender is the control itself.
		/// </summary>
		public delegate void OnSSLServerAuthenticationHandler(object sender, ReauthcaptureSSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, ReauthcaptureSSLStatusEventArgs e);
	}

	/* ---------------------- Licensing Template ---------------------- */
	internal sealed class ReauthcaptureExtraValues : LicenseProvider {
		/// <summary>
		/// Runtime use prefers the key saved at design time; otherwise the registry key is saved
		/// into the context. For any non-null context a non-null license is returned.
		/// </summary>
		public override License GetLicense(LicenseContext context, System.Type type, object instance, bool allowExceptions) {

			int mIPW32Err = 0;
			LicenseData lsip = null;

			// A null context yields no license.
			if (null == context)
				return null;

			if (context.UsageMode == LicenseUsageMode.Runtime) {
				// Note: Entering the below section means the license being validated is the one embedded inside the control, not
				// the one provided by the developer when the control was placed on the design surface.

				// Fetch license key cached at design-time
				string licKey = null;
				try {
					// A SecurityException leaves licKey null, so the registry route below runs
					// instead.
					licKey = context.GetSavedLicenseKey(type, null);
				} catch (System.Security.SecurityException) {}

				if (licKey != null) {
					// The key becomes its Default-encoding bytes plus one trailing zero byte, so
					// "ABC" gives the bytes of "ABC" followed by 0. The key is also pushed into
					// RuntimeLicense, and the cast assumes the instance is a Reauthcapture.
					lsip = new LicenseData(System.Text.Encoding.Default.GetBytes(licKey + "\0"));
					Reauthcapture c = (Reauthcapture)instance;
					c.RuntimeLicense = licKey;
				}

				if (lsip != null) {
					return lsip;
				}
			}

			// Reached at design time, and at runtime when no saved key was found.
			if (lsip == null) {
				string key = null;
				try {
					key = LicenseRegistry.J(19, type, ref mIPW32Err);
				} catch (Exception) {}
				if (key != null) {
					// Saving the key in the context lets it be read back by GetSavedLicenseKey at
					// runtime.
					context.SetSavedLicenseKey(type, key);
				}
			}

			// Returned even when no key was found, so this provider itself never makes Validate
			// fail for lack of a license.
			return new LicenseData(null);
		}
	}

	
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutReauthcaptureTypeEditor : TypeEditorBase {
		internal static char[] delimiters;
		/// <summary>
		/// Hands the edit to the base helper l with 19, the same number the licensing calls in
		/// Reauthcapture pass.
		/// </summary>
		public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value) {
			return this.l(19, context, provider, value);
		}
	}

	[Serializable]
	public class InPayPalRecurringpaymentsException : InPayPalException {
		public InPayPalRecurringpaymentsException() : base() { 	}
		public InPayPalRecurringpaymentsException(string msg) : base(msg) { }
		public InPayPalRecurringpaymentsException(string msg, Exception e) : base(msg, e) { }
		protected InPayPalRecurringpaymentsException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
		}
		/// <summary>
		/// Wraps an engine ApiException through the base constructor.
		/// </summary>
		internal InPayPalRecurringpaymentsException(ApiException e) : base(e) {
		}
	}

	/// <summary>
	/// Public members are read-only; the internal fields are filled by the code that raises the
	/// event.
	/// </summary>
	public class RecurringpaymentsErrorEventArgs : EventArgs {
		internal string Charset = null;
		internal int _ErrorCode = 0;
		public int ErrorCode {
			get { return _ErrorCode; }
		}
		internal string _Description = null;
		public string Description {
			get { return _Description; }
		}

		/* Constructors */
		public RecurringpaymentsErrorEventArgs() {
		}
	}
    
	public class RecurringpaymentsSSLServerAuthenticationEventArgs : EventArgs {
		internal string Charset = null;
		internal byte[] _CertEncodedB = null;
		public byte[] CertEncodedB {
			get { return _CertEncodedB; }
		}

		/// <summary>
		/// Decoded on each read from CertEncodedB using Charset through CertificateEncoder.s.
		/// </summary>
		public string CertEncoded {
			get { return CertificateEncoder.s(CertEncodedB, Charset); }
		}

		internal string _CertSubject = null;
		public string CertSubject {
			get { return _CertSubject; }
		}
		internal string _CertIssuer = null;
		public string CertIssuer {
			get { return _CertIssuer; }
		}
		internal string _Status = null;
		public string Status {
			get { return _Status; }
		}
		internal bool _Accept = false;
		/// <summary>
		/// The only writable member: a handler sets it to give its accept or reject answer.
		/// </summary>
		public bool Accept {
			get { return _Accept; }
			set { _Accept = value; }
		}

		/* Constructors */
		public RecurringpaymentsSSLServerAuthenticationEventArgs() {
		}
	}
    
	/// <summary>
	/// Carries one status message; Charset is set internally along with it.
	/// </summary>
	public class RecurringpaymentsSSLStatusEventArgs : EventArgs {
		internal string Charset = null;
		internal string _Message = null;
		public string Message {
			get { return _Message; }
		}

		/* Constructors */
		public RecurringpaymentsSSLStatusEventArgs() {
		}
	}
}
