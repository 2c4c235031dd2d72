/*
 * Wraps an App.Certificates.DirectPaymentRequest engine in an ASP.NET control. The constructor
 * builds the engine, seeds its defaults through the same setters the properties use, and then
 * settles licensing. Most properties and methods forward to a single engine call and rethrow
 * engine ApiExceptions as component exceptions. The public methods share a gate: while rtk_pass is
 * false, each one validates rtk before working and then sets the flag. The Fire methods raise the
 * public events and turn handler exceptions into engine errors. DirectpaymentExtraValues supplies
 * licenses to LicenseManager.Validate, and AboutDirectpaymentTypeEditor shows the About box in the
 * designer.
 */
namespace nsoftware.InPayPal {
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text;
	using System.Threading;

	using App.Certificates;

	/// <summary>
	/// LicenseProvider routes every LicenseManager.Validate call for this type to
	/// DirectpaymentExtraValues.GetLicense. DefaultEvent makes OnSSLStatus the event a designer
	/// wires up by default.
	/// </summary>
	[LicenseProvider(typeof(nsoftware.InPayPal.DirectpaymentExtraValues))]
	[DefaultEvent("OnSSLStatus")]public class Directpayment : System.Web.UI.Control, App.Certificates.IConnectionErrorReporter, App.Certificates.IComponentSettings {

		/// <summary>
		/// Returns the ASP.NET context of the current request, or null when no request is running.
		/// </summary>
		private static object GetHttpContextBase() { return System.Web.HttpContext.Current; }
		/// <summary>
		/// A non-null static httpCtx takes precedence over the live context. Any exception while
		/// reading the context is swallowed and reported as null, so callers only need to test for
		/// null.
		/// </summary>
		private static object GetHttpContext() { try { return httpCtx ?? GetHttpContextBase(); } catch { return null; } }
		/// <summary>
		/// Every constructor chains into the (container, rtk) constructor, passing null for any
		/// argument it lacks.
		/// </summary>
		public Directpayment() : this(null, null) {
		}
		public Directpayment(string rtk) : this(null, rtk) {
		}
		public Directpayment(System.ComponentModel.IContainer container) : this(container, null) {
		}
		/// <summary>
		/// True once a runtime license has been accepted. While it is false, each public method
		/// runs LicenseRegistry.ValidateRuntimeKey on rtk before doing its work, then sets it.
		/// </summary>
		bool rtk_pass = false;
		/// <summary>
		/// Registers with the container if one is given, builds and seeds the engine, then takes
		/// exactly one licensing path. The paths are, in order: an engine-reported runtime license,
		/// an explicit key, validation inside a web request at runtime, or plain LicenseManager
		/// validation.
		/// </summary>
		public Directpayment(IContainer container, string rtk) {
			if (container != null) {
				container.Add(this);
			}
			try {
				// The same object is handed to the engine, so the component and the engine
				// synchronize on one lock.
				syncObj = new Object();
				obj = new App.Certificates.DirectPaymentRequest(this, syncObj);
				// Each call here is the one the matching property setter makes, so these are the
				// initial property values. "USD" seeds CurrencyCode, and then come InvoiceNumber,
				// ItemTotal, MerchantSessionId, OrderDescription, OrderTotal, Password,
				// ShippingTotal, Signature and TaxTotal as empty strings.
				obj.SetAuthSubject("USD"); 
				obj.LookupResponse(""); 
				obj.LookupItemAmount(""); 
				obj.LookupResultValue(""); 
				obj.LookupDescription(""); 
				obj.SetVersion(""); 
				((App.Certificates.ApiCallBase)obj).SetPassword(""); 
				obj.ExecuteMethod(""); 
				obj.SetSignature(""); 
				obj.SetPassword(""); 
				// 30 becomes the Timeout value and matches that property's DefaultValue. The URL
				// below and the empty User follow the same pattern.
				obj.ApplyBlocking(30); 
				obj.SetUrl("https://api-3t.paypal.com/nvp"); 
				((App.Certificates.ApiCallBase)obj).SetAuthSubject(""); 
			} catch(ApiException e) {
			}
			// An engine-reported runtime license needs no further check, so the method gate never
			// fires.
			if (App.Certificates.IEngineState.HasRuntimeLicense()) {
				rtk_pass = true;
			} else if (rtk != null) {
				// The key is stored first so RuntimeLicense returns it. rtk_pass is set only after
				// ValidateRuntimeKey returns.
				this.rtk = rtk;
				LicenseRegistry.ValidateRuntimeKey(18, typeof(Directpayment), rtk);
				rtk_pass = true;
			} else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				lock (typeof(LicenseManager)) {
					LicenseContext savedContext = LicenseManager.CurrentContext;
					try {
						try {
							LicenseManager.CurrentContext = new App.Certificates.RuntimeLicenseContext();
							LicenseManager.LockContext(licenseManagerLock);
							LicenseManager.Validate(typeof(Directpayment), this);
						} catch(Exception ex) {
						}
					} finally {
						// Runs even when Validate throws, so the context is unlocked and the saved
						// context is restored for every other component in the process.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = savedContext;
					}
				}
			} else {
				// Designer or non-web runtime path. The returned License is kept in lob so
				// MyDispose can release it. rtk_pass stays false, so methods still check rtk on
				// first use.
				lob=LicenseManager.Validate(typeof(Directpayment),this);
			}
		}

		/// <summary>
		/// Releases the license first and clears lob, so a repeated call skips it, then disposes
		/// the engine.
		/// </summary>
		private void MyDispose() {
			if (lob!=null) {
				lob.Dispose();
				lob=null;
			}
			if (obj!=null) obj.Dispose();
		}

		[Category("DirectPayment")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DefaultValue("")]
		[Description("Runtime license key (derived automatically from the development license).")]
		public string RuntimeLicense {
			// A cached non-empty key is returned as is. Otherwise the key is fetched from
			// LicenseRegistry and cached in rtk. "" is returned rather than null when no key
			// exists or the lookup throws.
			get {
				if (rtk != null && rtk.Length > 0) return rtk;
				try {
					// ic is passed by reference to GetRuntimeKey; its value afterwards is not read
					// here.
					int ic = 0;
					rtk = LicenseRegistry.GetRuntimeKey(18, typeof(Directpayment), ref ic);
				} catch(Exception ex) {
				}
				return rtk == null ? "" : rtk;
			}
			// Null or empty values leave rtk unchanged. "-" is the one value that clears it: for
			// "-", the first line sets rtk to "-" because its length is 1, and the second line
			// then sets it to null.
			set {
				if (value != null && value.Length > 0) rtk = value;
				if (value == "-") rtk = null;
			}
		}

		/// <summary>
		/// base.Dispose still runs if MyDispose throws.
		/// </summary>
		public override void Dispose() {
			try {
				MyDispose();
			} finally {
				base.Dispose();
			}
		}

		/// <summary>
		/// Shared by all instances and passed to LicenseManager.LockContext and UnlockContext
		/// during web-runtime validation.
		/// </summary>
		static readonly object licenseManagerLock = new object();
		/// <summary>
		/// When set, GetHttpContext returns this instead of HttpContext.Current.
		/// </summary>
		static object httpCtx = null;

		/// <summary>
		/// Writes the placeholder box only when no HttpContext exists, as on a design surface.
		/// During a real request the control emits no markup.
		/// </summary>
		protected override void Render(System.Web.UI.HtmlTextWriter output) { 
			if (System.Web.HttpContext.Current == null) {
				output.Write(String.Format(aspxRenderTemplate, this, ID, "PayPal Integrator 2016 from Example Components Ltd. - <a href='http://www.vendor.example/'>www.vendor.example</a>.")); 
			}
		}

		/// <summary>
		/// Format slots: {0} is the control, rendered through its ToString; {1} is its ID; {2} is
		/// the product text passed by Render.
		/// </summary>
		static string aspxRenderTemplate = "<div style='display:inline-block;padding:4px;font:messagebox;color:buttontext;background-color:buttonface;border:solid 1px;border-color:buttonhighlight buttonshadow buttonshadow buttonhighlight;white-space:nowrap;'><b>{0}</b> - {1}<br/>{2}</div>";

		#region Directpayment Designer
		
		/// <summary>
		/// The getter returns a fixed string and the setter discards its value, so designer
		/// serialization can never change About.
		/// </summary>
		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("PayPal Integrator 2016 - www.vendor.example")]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutDirectpaymentTypeEditor),typeof(UITypeEditor))]
		public string About {
			get { return "PayPal Integrator 2016 [Build 6446]"; }
			set { }
		}
		#endregion
		#region Events

		/// <summary>
		/// Handlers get the error code and description. They are also invoked when an SSL event
		/// handler throws.
		/// </summary>
		public delegate void OnErrorHandler(object sender, DirectpaymentErrorEventArgs e);
		/// <summary>
		/// The engine behind every property and method; created in the constructor and disposed by
		/// MyDispose.
		/// </summary>
		private App.Certificates.DirectPaymentRequest obj;
		/// <summary>
		/// Lock object shared with the engine from construction onward.
		/// </summary>
		private object syncObj; 
		/// <summary>
		/// Runtime key, written by the constructor, by the RuntimeLicense setter, and by the
		/// license provider through that setter.
		/// </summary>
		private string rtk;
		/// <summary>
		/// License from LicenseManager.Validate on the non-web path; stays null on the other paths.
		/// </summary>
		private License lob;
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			// Synchronized accessors lock the instance, so concurrent subscribe and unsubscribe
			// calls cannot lose a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { errorHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { errorHandler -= value; }
		}		
		/// <summary>
		/// Null while no handler is attached; FireError tests it before building any event args.
		/// </summary>
		private OnErrorHandler errorHandler; 

		public delegate void OnSSLServerAuthenticationHandler(object sender, DirectpaymentSSLServerAuthenticationEventArgs e);
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { sslServerAuthenticationHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { sslServerAuthenticationHandler -= value; }
		}		
		private OnSSLServerAuthenticationHandler sslServerAuthenticationHandler; 

		public delegate void OnSSLStatusHandler(object sender, DirectpaymentSSLStatusEventArgs e);
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { sslStatusHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { sslStatusHandler -= value; }
		}		
		private OnSSLStatusHandler sslStatusHandler; 

		/// <summary>
		/// The getter asks the engine, through IEngineState, for its sync root. The setter passes
		/// the new object to ProxySocket.SetOwner, so reading and writing go through different
		/// engine interfaces.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot{
			get{
				return ((App.Certificates.IEngineState)obj).GetSyncRoot();
			}
			set{
				((App.Certificates.ProxySocket)obj).SetOwner(value);
			}
		}

		/// <summary>
		/// Hidden from IntelliSense but public. Args are built only when a handler exists, with the
		/// charset taken from the engine. An exception thrown by the handler is wrapped as an
		/// ApiException with code -1 and handed to obj.RaiseError. OnError is not raised again for
		/// it, so the failing handler is not re-entered.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description){
			if (errorHandler != null) {
			DirectpaymentErrorEventArgs e = new DirectpaymentErrorEventArgs();
			e.Charset = ((App.Certificates.IEngineState)obj).GetCharset();
			e._ErrorCode = errorCode;
			e._Description = description;
				try {
					errorHandler(this, e);
				} catch (Exception ex) {
					ApiException ex2 = new App.Certificates.ApiException(ex, -1, "External application error: " + ex.Message);
					obj.RaiseError(ex2);
				}
			}
		}

		/// <summary>
		/// The accept flag travels in a one-element array so a handler can change it. accept[0] is
		/// copied into the args, and the handler's choice is copied back once the try block
		/// completes. Without a handler, accept[0] is left as passed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept){
			if (sslServerAuthenticationHandler != null) {
			DirectpaymentSSLServerAuthenticationEventArgs e = new DirectpaymentSSLServerAuthenticationEventArgs();
			e.Charset = ((App.Certificates.IEngineState)obj).GetCharset();
			e._CertEncodedB = certEncoded;
			e._CertSubject = certSubject;
			e._CertIssuer = certIssuer;
			e._Status = status;
			e._Accept = accept[0];
				try {
					sslServerAuthenticationHandler(this, e);
				} catch (Exception ex) {
					// On a handler exception, OnError is raised first with the wrapped code and
					// description, then the error goes to the engine through RaiseError.
					ApiException ex2 = new App.Certificates.ApiException(ex, -1, "External application error: " + ex.Message);
					if (errorHandler != null) {
						DirectpaymentErrorEventArgs e2 = new DirectpaymentErrorEventArgs();
						e2._ErrorCode = ex2.GetErrorCode();
						e2._Description = ex2.GetDescription();
						errorHandler(this, e2);
					}
					obj.RaiseError(ex2);
				}
				accept[0] = e._Accept;
			}
		}

		/// <summary>
		/// Uses the same pattern as FireSSLServerAuthentication minus the accept flag: OnError is
		/// raised for a handler failure, then RaiseError.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message){
			if (sslStatusHandler != null) {
			DirectpaymentSSLStatusEventArgs e = new DirectpaymentSSLStatusEventArgs();
			e.Charset = ((App.Certificates.IEngineState)obj).GetCharset();
			e._Message = message;
				try {
					sslStatusHandler(this, e);
				} catch (Exception ex) {
					ApiException ex2 = new App.Certificates.ApiException(ex, -1, "External application error: " + ex.Message);
					if (errorHandler != null) {
						DirectpaymentErrorEventArgs e2 = new DirectpaymentErrorEventArgs();
						e2._ErrorCode = ex2.GetErrorCode();
						e2._Description = ex2.GetDescription();
						errorHandler(this, e2);
					}
					obj.RaiseError(ex2);
				}
			}
		}

		#endregion

		#region CardList Support
		/// <summary>
		/// Each read wraps the engine's CreditCard in a new Card object, so two reads return
		/// distinct wrappers over the same engine data. A null engine value reads as null, and
		/// setting null passes null to SetCardDetails.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Category("DirectPayment")]
		[Description("Card contains credit card information for the payment.")]
		public Card Card {
			get {
				try {
					App.Certificates.CreditCard ret = obj.GetSubject();
					return (ret != null ? new nsoftware.InPayPal.Card(ret) : null);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.SetCardDetails(value != null ? value.Unwrap() : null);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region FirewallList Support
		/// <summary>
		/// The designer serializes Card only when the getter returns non-null. This calls the
		/// getter, so an engine error surfaces here as a component exception.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeCard() { return (this.Card != null); }

		/// <summary>
		/// Maps to the engine's proxy-settings pair (GetProxySettings/SetProxySettings), with a
		/// fresh Firewall wrapper on each read.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[Description("A set of properties related to firewall access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Firewall Firewall {
			get {
				try {
					App.Certificates.FirewallHandle ret = obj.GetProxySettings();
					return (ret != null ? new nsoftware.InPayPal.Firewall(ret) : null);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.SetProxySettings(value != null ? value.Unwrap() : null);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region ItemList Support
		/// <summary>
		/// Serialized only when Firewall reads as non-null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() { return (this.Firewall != null); }

		/// <summary>
		/// No setter: callers change the collection returned here. A new PaymentItemList over
		/// obj.GetLineItems() is built on every read. Engine errors become InPayPalException, not
		/// the InPayPalDirectpaymentException the other members throw.
		/// </summary>
		[Category("DirectPayment")]
		[Browsable(false)]
		[Description("This collection contains the items being purchased.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaymentItemList Items { 
			get { 
				try {
					return new nsoftware.InPayPal.PaymentItemList(obj.GetLineItems(), false);
				} catch(App.Certificates.ApiException ex) {
					throw new InPayPalException(ex);
				}
			}
		}
		#endregion

		#region PayerList Support
		/// <summary>
		/// Maps to the engine's billing-address pair, with a fresh DirectPaymentPayer wrapper on
		/// each read.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("This is the person being billed for the current purchase.")]
		public DirectPaymentPayer Payer {
			get {
				try {
					App.Certificates.ShippingAddressFields ret = obj.GetBillingAddress();
					return (ret != null ? new nsoftware.InPayPal.DirectPaymentPayer(ret) : null);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.SetBillingAddress(value != null ? value.Unwrap() : null);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region ProxyList Support
		/// <summary>
		/// Serialized only when Payer reads as non-null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializePayer() { return (Payer != null); }

		/// <summary>
		/// Maps to the engine's GetProxy/SetProxy pair, with a fresh Proxy wrapper on each read.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[Description("A set of properties related to proxy access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Proxy Proxy {
			get {
				try {
					App.Certificates.ProxyBypassRules ret = obj.GetProxy();
					return (ret != null ? new nsoftware.InPayPal.Proxy(ret) : null);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.SetProxy(value != null ? value.Unwrap() : null);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region ResponseList Support
		/// <summary>
		/// Serialized only when Proxy reads as non-null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() { return (this.Proxy != null); }

		/// <summary>
		/// Read-only view over obj.GetPaymentResult(), wrapped anew on each read.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[ReadOnly(true)]
		[Description("The response from the transaction is described here.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Response Response {
			get {
				try {
					App.Certificates.Credentials ret = obj.GetPaymentResult();
					return (ret != null ? new nsoftware.InPayPal.Response(ret) : null);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Response has no setter, so it is never serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse() { return false; /* Read Only*/ }

		#region SSLAcceptServerCert Property (Directpayment Component)
		/// <summary>
		/// Backed by the engine's client-certificate pair, GetClientCertificate and
		/// SetClientCertificate.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Editor(typeof(CertificateUITypeEditor),typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					App.Certificates.CertificateHandle ret = obj.GetClientCertificate();
					return (ret != null ? new nsoftware.InPayPal.Certificate(ret) : null);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.SetClientCertificate(value != null ? value.Unwrap() : null);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region SSLCert Property (Directpayment Component)
		/// <summary>
		/// Serialized only when SSLAcceptServerCert reads as non-null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return (this.SSLAcceptServerCert != null); }

		/// <summary>
		/// Backed by the engine's GetSslCertificate/SetSslCertificate pair.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[Description("The certificate to be used during SSL negotiation.")]
		[Editor(typeof(CertificateUITypeEditor),typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Certificate SSLCert {
			get {
				try {
					App.Certificates.CertificateHandle ret = obj.GetSslCertificate();
					return (ret != null ? new nsoftware.InPayPal.Certificate(ret) : null);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.SetSslCertificate(value != null ? value.Unwrap() : null);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region SSLServerCert Property (Directpayment Component)
		/// <summary>
		/// Serialized only when SSLCert reads as non-null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return (this.SSLCert != null); }

		/// <summary>
		/// Read-only: the engine's GetLastServerCertificate, wrapped anew on each read, or null
		/// when the engine has none.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[ReadOnly(true)]
		[Description("The server certificate for the last established connection.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Certificate SSLServerCert {
			get {
				try {
					App.Certificates.CertificateHandle ret = obj.GetLastServerCertificate();
					return (ret != null ? new nsoftware.InPayPal.Certificate(ret) : null);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region Simple Properties (Alphabetical order; if category then by name)

		/// <summary>
		/// SSLServerCert has no setter, so it is never serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false; /* Read Only*/ }

		#region Ack Property (Directpayment Component)
		/// <summary>
		/// Pass-through to obj.GetAck(); it has no setter.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DefaultValue("")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Acknowledgement code received from PayPal.")]
		public string Ack {
			get {
				try {
					return obj.GetAck();
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region CurrencyCode Property (Directpayment Component)
		/// <summary>
		/// The getter reads GetCurrencyCode, while the setter writes through obj.SetAuthSubject,
		/// the call the constructor seeds with "USD".
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DefaultValue("USD")]
		[Description("Type of currency in which you are accepting payments.")]
		public string CurrencyCode {
			get {
				try {
					return obj.GetCurrencyCode();
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.SetAuthSubject(value);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region Idle Property (Directpayment Component)
		/// <summary>
		/// The value comes from GetUseNtlmV2, reached by casting the engine to HttpClient.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DefaultValue(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The current status of the component.")]
		public bool Idle {
			get {
				try {
					return ((App.Certificates.HttpClient)obj).GetUseNtlmV2();
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region InvoiceNumber Property (Directpayment Component)
		/// <summary>
		/// The getter reads obj.GetSignature and the setter writes through obj.LookupResponse.
		/// Signature and GetResponseVar reach same-named members through ApiCallBase casts instead.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DefaultValue("")]
		[Description("Your own invoice or tracking number.")]
		public string InvoiceNumber {
			get {
				try {
					return obj.GetSignature();
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.LookupResponse(value);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region ItemTotal Property (Directpayment Component)
		/// <summary>
		/// The getter calls GetItemAmount through a PaymentRequestBase cast. MerchantSessionId
		/// calls GetItemAmount on the engine's own type. The two calls bind separately if the
		/// derived type declares its own GetItemAmount.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DefaultValue("")]
		[Description("Sum of all the Amount s.")]
		public string ItemTotal {
			get {
				try {
					return ((App.Certificates.PaymentRequestBase)obj).GetItemAmount();
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.LookupItemAmount(value);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region MerchantSessionId Property (Directpayment Component)
		/// <summary>
		/// The getter reads obj.GetItemAmount and the setter writes through LookupResultValue.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DefaultValue("")]
		[Description("Your customer session identification token.")]
		public string MerchantSessionId {
			get {
				try {
					return obj.GetItemAmount();
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.LookupResultValue(value);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region OrderDescription Property (Directpayment Component)
		/// <summary>
		/// Read with GetDescription and written with LookupDescription.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DefaultValue("")]
		[Description("Description of items the customer is purchasing.")]
		public string OrderDescription {
			get {
				try {
					return obj.GetDescription();
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.LookupDescription(value);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region OrderTotal Property (Directpayment Component)
		/// <summary>
		/// Read with GetAmount and written with SetVersion.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DefaultValue("")]
		[Description("Total amount of the order.")]
		public string OrderTotal {
			get {
				try {
					return obj.GetAmount();
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.SetVersion(value);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region Password Property (Directpayment Component)
		/// <summary>
		/// Both accessors go through an ApiCallBase cast. TaxTotal's setter calls SetPassword on
		/// the engine's own type, so the cast decides which member runs.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DefaultValue("")]
		[Description("Password for communicating with PayPal.")]
		public string Password {
			get {
				try {
					return ((App.Certificates.ApiCallBase)obj).GetPassword();
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					((App.Certificates.ApiCallBase)obj).SetPassword(value);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region ShippingTotal Property (Directpayment Component)
		/// <summary>
		/// Read with GetShippingAmount and written with ExecuteMethod.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DefaultValue("")]
		[Description("Total shipping costs for this order.")]
		public string ShippingTotal {
			get {
				try {
					return obj.GetShippingAmount();
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.ExecuteMethod(value);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region Signature Property (Directpayment Component)
		/// <summary>
		/// The getter uses an ApiCallBase cast, while the setter calls SetSignature on the engine's
		/// own type.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DefaultValue("")]
		[Description("Value to use with PayPal's Signature Authentication scheme.")]
		public string Signature {
			get {
				try {
					return ((App.Certificates.ApiCallBase)obj).GetSignature();
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.SetSignature(value);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region TaxTotal Property (Directpayment Component)
		/// <summary>
		/// Read with GetTaxAmount and written with the engine type's SetPassword, not the
		/// ApiCallBase one used by Password.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DefaultValue("")]
		[Description("Sum of tax for all items included in this order.")]
		public string TaxTotal {
			get {
				try {
					return obj.GetTaxAmount();
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.SetPassword(value);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region Timeout Property (Directpayment Component)
		/// <summary>
		/// Read through an ApiClientBase cast and written with ApplyBlocking; 30 is seeded at
		/// construction.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DefaultValue(30)]
		[Description("A timeout for the component.")]
		public int Timeout {
			get {
				try {
					return ((App.Certificates.ApiClientBase)obj).GetTimeout();
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.ApplyBlocking(value);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region URL Property (Directpayment Component)
		/// <summary>
		/// Plain GetUrl/SetUrl pass-through, seeded with the NVP endpoint.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DefaultValue("https://api-3t.paypal.com/nvp")]
		[Description("URL all PayPal payment transactions are posted to.")]
		public string URL {
			get {
				try {
					return obj.GetUrl();
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					obj.SetUrl(value);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#region User Property (Directpayment Component)
		/// <summary>
		/// Both accessors go through ApiCallBase casts: GetSubject to read, SetAuthSubject to
		/// write. CurrencyCode's setter calls SetAuthSubject on the engine's own type instead.
		/// </summary>
		[Browsable(true)]
		[Category("DirectPayment")]
		[DefaultValue("")]
		[Description("User name for communicating with Paypal.")]
		public string User {
			get {
				try {
					return ((App.Certificates.ApiCallBase)obj).GetSubject();
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
			set {
				try {
					((App.Certificates.ApiCallBase)obj).SetAuthSubject(value);
				} catch (App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}
		#endregion
		
		#endregion
		
		#region Method Implementations
		/// <summary>
		/// Every method here opens with the same license gate, then forwards to one engine call and
		/// rethrows ApiException as InPayPalDirectpaymentException. This one passes name and value
		/// to AddRequestParameter.
		/// </summary>
		public void AddCustomField(string name, string value){
			if (!rtk_pass) {
				LicenseRegistry.ValidateRuntimeKey(18, typeof(Directpayment), rtk);
				rtk_pass = true;
			}
			try {
				obj.AddRequestParameter(name, value);
			} catch(App.Certificates.ApiException ex) {
				throw new InPayPalDirectpaymentException(ex);
			}
		}

		/// <summary>
		/// Forwards to obj.GetServiceName() and discards its return value.
		/// </summary>
		public void Authorize(){
			if (!rtk_pass) {
				LicenseRegistry.ValidateRuntimeKey(18, typeof(Directpayment), rtk);
				rtk_pass = true;
			}
			try {
				obj.GetServiceName();
			} catch(App.Certificates.ApiException ex) {
				throw new InPayPalDirectpaymentException(ex);
			}
		}

		/// <summary>
		/// "NodeID" is answered by ConfigDefaults.GetNodeId without touching the engine. The
		/// comparison is exact and case-sensitive, so "nodeid" goes to the engine's Configure.
		/// </summary>
		public string Config(string configurationString){
			if (!rtk_pass) {
				LicenseRegistry.ValidateRuntimeKey(18, typeof(Directpayment), rtk);
				rtk_pass = true;
			}
			if (configurationString=="NodeID") {
				return App.Certificates.ConfigDefaults.GetNodeId();
			}
			else {
				try {
					return ((App.Certificates.IEngineState)obj).Configure(configurationString);
				} catch(App.Certificates.ApiException ex) {
					throw new InPayPalDirectpaymentException(ex);
				}
			}
		}

		/// <summary>
		/// Forwards to obj.ProcessEvents().
		/// </summary>
		public void DoEvents(){
			if (!rtk_pass) {
				LicenseRegistry.ValidateRuntimeKey(18, typeof(Directpayment), rtk);
				rtk_pass = true;
			}
			try {
				obj.ProcessEvents();
			} catch(App.Certificates.ApiException ex) {
				throw new InPayPalDirectpaymentException(ex);
			}
		}

		/// <summary>
		/// Uses the ApiCallBase LookupResponse and returns its result. InvoiceNumber's setter calls
		/// LookupResponse on the engine's own type.
		/// </summary>
		public string GetResponseVar(string name){
			if (!rtk_pass) {
				LicenseRegistry.ValidateRuntimeKey(18, typeof(Directpayment), rtk);
				rtk_pass = true;
			}
			try {
				return ((App.Certificates.ApiCallBase)obj).LookupResponse(name);
			} catch(App.Certificates.ApiException ex) {
				throw new InPayPalDirectpaymentException(ex);
			}
		}

		/// <summary>
		/// Forwards through a ClientBase cast to Interrupt.
		/// </summary>
		public void Interrupt(){
			if (!rtk_pass) {
				LicenseRegistry.ValidateRuntimeKey(18, typeof(Directpayment), rtk);
				rtk_pass = true;
			}
			try {
				((App.Certificates.ClientBase)obj).Interrupt();
			} catch(App.Certificates.ApiException ex) {
				throw new InPayPalDirectpaymentException(ex);
			}
		}

		/// <summary>
		/// Forwards to obj.ResetState().
		/// </summary>
		public void Reset(){
			if (!rtk_pass) {
				LicenseRegistry.ValidateRuntimeKey(18, typeof(Directpayment), rtk);
				rtk_pass = true;
			}
			try {
				obj.ResetState();
			} catch(App.Certificates.ApiException ex) {
				throw new InPayPalDirectpaymentException(ex);
			}
		}

		/// <summary>
		/// Forwards to obj.GetPassword() and discards the returned value.
		/// </summary>
		public void Sale(){
			if (!rtk_pass) {
				LicenseRegistry.ValidateRuntimeKey(18, typeof(Directpayment), rtk);
				rtk_pass = true;
			}
			try {
				obj.GetPassword();
			} catch(App.Certificates.ApiException ex) {
				throw new InPayPalDirectpaymentException(ex);
			}
		}

		#endregion
	}

	/// <summary>
	/// LicenseManager calls GetLicense for Directpayment through the LicenseProvider attribute.
	/// </summary>
	internal sealed class DirectpaymentExtraValues : LicenseProvider {

		/// <summary>
		/// A null context yields null. At runtime, a saved key is turned into a LicenseData, copied
		/// into the instance's RuntimeLicense, and returned. Otherwise the key is looked up in
		/// LicenseRegistry and saved into the context, and an empty LicenseData(null) is returned
		/// either way.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			int ic = 0;
			App.Certificates.LicenseData lic = null;
			if (null==context) {
				return null;
			}
			if (context.UsageMode==LicenseUsageMode.Runtime) {
				string key=null;
				try {
					// A SecurityException while reading the saved key is treated like a missing
					// key.
					key=context.GetSavedLicenseKey(type,null);
				} catch(System.Security.SecurityException ex) {
				}
				if (key!=null) {
					// The key is NUL-terminated before encoding: "ABC" becomes the bytes of
					// "ABC\0" in Encoding.Default.
					lic=new App.Certificates.LicenseData(System.Text.Encoding.Default.GetBytes(key+"\0"));
					// instance must be a Directpayment; the cast throws for any other type.
					Directpayment ctl = (Directpayment) instance;
					ctl.RuntimeLicense = key;
				}
				if (lic!=null) {
					return lic;
				}
			}
			if (lic==null) {
				string key=null;
				try {
					key = LicenseRegistry.GetRuntimeKey(18, type, ref ic);
				} catch(Exception ex) {
				}
				if (key!=null) {
					// Stores the key in the context, so a later runtime GetSavedLicenseKey call on
					// that context can find it.
					context.SetSavedLicenseKey(type,key);
				}
			}
			return new App.Certificates.LicenseData(null);
		}

	}

	/// <summary>
	/// Designer editor for About; delegates to ShowAbout with 18, the same number passed to every
	/// LicenseRegistry call in this file.
	/// </summary>
	[ComVisible(false)]
	public class AboutDirectpaymentTypeEditor : App.Certificates.TypeEditorBase {
		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value){
			return base.ShowAbout(18, context, provider, value);
		}
	}

}
