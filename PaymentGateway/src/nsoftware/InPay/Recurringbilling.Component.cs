/*
 * Exposes a GatewayClient2 engine as an ASP.NET control for recurring billing. Most properties and
 * the operation methods forward to obj and rethrow any GatewayException as
 * InPayRecurringbillingException; SpecialFields uses InPayException instead. The constructor seeds
 * obj with starting values and then settles licensing through one of four branches, recording
 * success in rtk_pass. Every operation method from AddSpecialField onward re-checks the stored key
 * on first use while that flag is false. obj calls back through the Fire* methods, which build
 * event args carrying obj's charset and pass handler exceptions back into obj.ReportError.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using nsoftware.InPay;
using PaymentGateway;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Runtime.CompilerServices;

namespace nsoftware.InPay {
	/// <summary>
	/// LicenseManager.Validate in the constructor uses the provider type named here, and
	/// OnSSLStatus is the event a designer wires by default.
	/// </summary>
	[LicenseProvider(typeof(RecurringbillingExtraValues))]
	[DefaultEvent("OnSSLStatus")]
	public class Recurringbilling : System.Web.UI.Control, IErrorListener, IConfigurable {

		/// <summary>
		/// Private token for LockContext and UnlockContext, so only this class can release the
		/// LicenseManager context while it is temporarily swapped.
		/// </summary>
		private static readonly object licenseManagerLock = new object();

		/// <summary>
		/// Engine behind nearly every property and method; it is created in the constructor with
		/// this control as its callback target and syncObj as its lock object.
		/// </summary>
		private GatewayClient2 obj;
		private object syncObj;
		/// <summary>
		/// Runtime key. Null or empty means none is held yet, and the RuntimeLicense getter will
		/// then try to derive one.
		/// </summary>
		private string rtk;
		/// <summary>
		/// License returned on the final constructor branch; MyDispose releases it.
		/// </summary>
		private License lob;
		public delegate void OnErrorHandler(object sender, RecurringbillingErrorEventArgs e);
		/// <summary>
		/// Multicast storage for OnError. It stays null while no one subscribes, and the Fire*
		/// methods then skip building event args.
		/// </summary>
		private OnErrorHandler errorHandlers;
		public delegate void OnSSLServerAuthenticationHandler(object sender, RecurringbillingSSLServerAuthenticationEventArgs e);
		private OnSSLServerAuthenticationHandler sslServerAuthenticationHandlers;
		public delegate void OnSSLStatusHandler(object sender, RecurringbillingSSLStatusEventArgs e);
		private OnSSLStatusHandler sslStatusHandlers;
		/// <summary>
		/// Never assigned in this class, so GetHttpContext always falls back to
		/// HttpContext.Current.
		/// </summary>
		private static object httpCtx = null;
		/// <summary>
		/// Format slots: {0} takes the control's ToString, {1} its ID and {2} a fixed notice; only
		/// Render uses it.
		/// </summary>
		private static System.String aspxRenderTemplate = "<div style='display:inline-block;padding:4px;font:messagebox;color:buttontext;background-color:buttonface;border:solid 1px;border-color:buttonhighlight buttonshadow buttonshadow buttonhighlight;white-space:nowrap;'><b>{0}</b> - {1}<br/>{2}</div>";

		private static object GetHttpContextBase() {
			return HttpContext.Current;
		}


		/// <summary>
		/// An exception thrown while reading the context is swallowed and treated as no context,
		/// which sends the constructor away from the web-runtime branch.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return httpCtx ?? GetHttpContextBase();
			} catch {
				return null;
			}
		}

		/// <summary>
		/// Every constructor funnels into the (container, rtk) overload, where null means no
		/// container and no key.
		/// </summary>
		public Recurringbilling() : this(null, null) {}
		
		public Recurringbilling(System.String rtk) : this(null, rtk) {}


		public Recurringbilling(System.ComponentModel.IContainer container) : this(container, null){}
    
		/// <summary>
		/// Set to true once a license check succeeds. The web-runtime branch and the last branch in
		/// the constructor leave it false, so the operation methods still validate rtk on their
		/// first call in those cases.
		/// </summary>
		private bool rtk_pass = false;
		public Recurringbilling(System.ComponentModel.IContainer container, System.String rtk) {
			if (container != null){
				// Adding the control to the container lets the container dispose it together with
				// its other components.
				container.Add(this);
			}
			// Seeds obj with starting values, among them a 30-second timeout and test mode off,
			// which match those properties' DefaultValue attributes. A GatewayException stops the
			// sequence and is ignored, so any setters after the failing one are skipped.
			try {
				syncObj = new object();
				obj = new GatewayClient2(this, syncObj);
				obj.SetECheckType(0);
				obj.ApplyPaymentSource(0);
				obj.SetGatewayUrl("");
				obj.SetTransactionKey("");
				obj.SetMerchantLogin("");
				obj.SetMerchantPassword("");
				obj.SetPassword("");
				obj.SetApiKey("");
				obj.SetTestMode(false);
				obj.SetTimeout(30);
				obj.SetTerminalId("");
			} catch (GatewayException) {
			}
			// Order of licensing checks: a license already loaded, then an explicit key, then
			// validation inside a running web request, then a plain LicenseManager check.
			if (TextHelper.IsLicenseLoaded()){
				rtk_pass = true;
			}
			else if (rtk != null){
				this.rtk = rtk;
				// rtk_pass is set only if ValidateKey returns without throwing; an exception here
				// escapes the constructor.
				LicenseHelper.ValidateKey(27, typeof(Recurringbilling), rtk);
				rtk_pass = true;
			}
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime){
				// Locking on the LicenseManager type serializes this context swap with any other
				// thread that takes the same lock.
				lock(typeof(LicenseManager)) {
					LicenseContext savedLicenseContext = LicenseManager.CurrentContext;
					try {
						LicenseManager.CurrentContext = new RuntimeLicenseContext();
						// While the context is locked, no other code can replace CurrentContext
						// until UnlockContext is called with the same object.
						LicenseManager.LockContext(licenseManagerLock);
						LicenseManager.Validate(typeof(Recurringbilling), this);
					}
					catch (System.Exception) {}
					finally { 
						LicenseManager.UnlockContext(licenseManagerLock);
						// Restores the caller's context even after a failed validation.
						// UnlockContext has to run first, because LicenseManager refuses to change
						// a locked context.
						LicenseManager.CurrentContext = savedLicenseContext;
					}
				}
			}
			else{
				// Reached when there is no HTTP context or the usage mode is not Runtime. Here a
				// failed validation throws out of the constructor, and the License it returns is
				// kept in lob for disposal.
				this.lob = LicenseManager.Validate(typeof(Recurringbilling), this);
			}
		}

		/// <summary>
		/// lob is released once and then nulled, so a repeat call skips it; obj is disposed on
		/// every call.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if (obj != null)
				obj.Dispose();
		}

		#region Properties

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DefaultValue("")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[Category("RecurringBilling")]
		public System.String RuntimeLicense {
			// Returns the cached key if it is non-empty. Otherwise it asks LicenseHelper for a
			// derived key, caches it and returns it; a derivation error is swallowed and gives ""
			// rather than null. The size written into kStr_size is not used.
			get {
				if (rtk != null && rtk.Length > 0) {
					return rtk;
				} else {
					try {
						int kStr_size = 0;
						rtk = LicenseHelper.GetRuntimeKey(27, typeof(Recurringbilling), ref kStr_size);
					} catch(Exception) {}
					return rtk != null ? rtk : "";
				}
			}
			// Null and "" are ignored, so the current key is kept. Setting "-" first stores "-"
			// and then clears it to null, so the next get derives a key again.
			set {
				if (value != null && value.Length > 0) {
					rtk = value;
				}
				if (value == "-") {
					rtk = null;
				}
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
		/// Draws the placeholder box only when HttpContext.Current is null; during a request the
		/// control writes nothing.
		/// </summary>
		protected override void Render(HtmlTextWriter output) {
			if (HttpContext.Current == null) {
				output.Write(System.String.Format(aspxRenderTemplate, this, ID, "E-Payment Integrator 2016 from Example Vendor Inc. - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
			}
		}

		

		[DefaultValue("E-Payment Integrator 2016 - www.vendor.example")]
		[Editor(typeof(AboutRecurringbillingTypeEditor), typeof(UITypeEditor))]
		[ParenthesizePropertyName(true)]
		[Description("Information about the component. Click to visit the product web page.")]
		public System.String About {
			// Always returns fixed text, and the setter discards whatever is assigned.
			get { return "E-Payment Integrator 2016 [Build 6458]"; }
			set { }
		}

		#endregion
  

		#region Events

		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			// Synchronized accessors lock on this instance, so concurrent subscribe and
			// unsubscribe calls cannot lose a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { errorHandlers += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { errorHandlers -= value; }
		}

		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { sslServerAuthenticationHandlers += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { sslServerAuthenticationHandlers -= value; }
		}

		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { sslStatusHandlers += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { sslStatusHandlers -= value; }
		}

		#endregion
  
		#region Externally Visible Properties
		[Browsable(false)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot {
			// Both accessors go to obj, so this property exposes the lock object obj itself
			// synchronizes on. The setter needs obj to implement ISyncRootWritable, otherwise the
			// cast throws.
			get { return obj.GetSyncRoot(); }
			set { ((ISyncRootWritable) obj).SetSyncRoot(value); }
		}
		#endregion

 
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, System.String description) {
			if (errorHandlers != null) {
				RecurringbillingErrorEventArgs e = new RecurringbillingErrorEventArgs();
				e.Charset = ((TextHelper) obj).GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					errorHandlers(this, e);
				}catch (Exception err) {
					GatewayException ex = new GatewayException(err, -1, "External application error: " + err.Message);
					obj.ReportError(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte [] certEncoded, System.String certSubject, System.String certIssuer, System.String status, bool[] accept) {
			if (sslServerAuthenticationHandlers != null) {
				RecurringbillingSSLServerAuthenticationEventArgs e = new RecurringbillingSSLServerAuthenticationEventArgs();
				e.Charset = ((TextHelper) obj).GetCharset();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
				try {
					sslServerAuthenticationHandlers(this, e);
				}catch (Exception err) {
					GatewayException ex = new GatewayException(err, -1, "External application error: " + err.Message);
					if (errorHandlers != null) {
						RecurringbillingErrorEventArgs errArgs = new RecurringbillingErrorEventArgs();
						errArgs._ErrorCode = ex.GetCode();
						errArgs._Description = ex.GetMessage();
						errorHandlers(this, errArgs);
					}
					obj.ReportError(ex);
				}
				// The write-back also runs after a handler exception caught above, so a change
				// made before the throw is kept.
				accept[0] = e._Accept;

			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(System.String message) {
			if (sslStatusHandlers != null) {
				RecurringbillingSSLStatusEventArgs e = new RecurringbillingSSLStatusEventArgs();
				e.Charset = ((TextHelper) obj).GetCharset();
				e._Message = message;
				try {
					sslStatusHandlers(this, e);
				}catch (Exception err) {
					GatewayException ex = new GatewayException(err, -1, "External application error: " + err.Message);
					if (errorHandlers != null) {
						RecurringbillingErrorEventArgs errArgs = new RecurringbillingErrorEventArgs();
						errArgs._ErrorCode = ex.GetCode();
						errArgs._Description = ex.GetMessage();
						errorHandlers(this, errArgs);
					}
					obj.ReportError(ex);
				}
			}
		}

		


		#region Property Access Methods

		[Category("RecurringBilling")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Contains the customer's credit card information.")]
		public CCCard Card {
			get {
				try {
					CardData e = obj.GetPayload();
					return (e == null) ? null : new CCCard(e);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetPayload(value == null ? null : value.Unwrap());
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeCard() {
			return !(Card == null);
		}

		[Category("RecurringBilling")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Contains the customer's name, address, and other identifying information.")]
		public EPCustomer Customer {
			get {
				try {
					CustomerAggregate e = obj.GetAddressInfo();
					return (e == null) ? null : new EPCustomer(e);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetAddressInfo(value == null ? null : value.Unwrap());
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeCustomer() {
			return !(Customer == null);
		}

		[Category("RecurringBilling")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Bank account and routing information for an electronic check transaction.")]
		public EPBank ECheckBank {
			get {
				try {
					BankAccount e = obj.GetClientInfo();
					return (e == null) ? null : new EPBank(e);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetClientInfo(value == null ? null : value.Unwrap());
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeECheckBank() {
			return !(ECheckBank == null);
		}

		[Category("RecurringBilling")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("This property is used to specify the payment schedule for a recurring billing.")]
		public EPPaymentSchedule PaymentSchedule {
			get {
				try {
					QueryOptions e = obj.GetCustomerProfile();
					return (e == null) ? null : new EPPaymentSchedule(e);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetCustomerProfile(value == null ? null : value.Unwrap());
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializePaymentSchedule() {
			return !(PaymentSchedule == null);
		}


		[Category("RecurringBilling")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("A set of properties related to proxy access.")]
		public Proxy Proxy {
			get {
				try {
					ProxySettings e = ((IProxyHost)obj).GetProxy();
					return (e == null) ? null : new Proxy(e);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetProxy(value == null ? null : value.Unwrap());
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			return !(this.Proxy == null);
		}

		[Category("RecurringBilling")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Description("Contains the response to the recurring transaction.")]
		public EPRecurringResponse Response {
			get {
				try {
					ExtendedFields e = obj.GetItemList();
					return (e == null) ? null : new EPRecurringResponse(e);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse() {
			return false;
		}

		[Category("RecurringBilling")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Contains the customer's shipping name, address, and other identifying information.")]
		public EPShipInfo ShippingInfo {
			get {
				try {
					LineItem e = obj.GetShippingInfo();
					return (e == null) ? null : new EPShipInfo(e);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetShippingInfo(value == null ? null : value.Unwrap());
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeShippingInfo() {
			return !(ShippingInfo == null);
		}

		[Category("RecurringBilling")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("A list of additional fields to send in the request.")]
		public EPSpecialFieldList SpecialFields {
			get {
				try {
					return new EPSpecialFieldList(obj.GetSpecialFields(), false);
				}catch (GatewayException err) {
					throw new InPayException(err);
				}
			}
		}

		
		[Category("RecurringBilling")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					CertificateData e = obj.GetAcceptedServerCert();
					return (e == null) ? null : new Certificate(e);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetAcceptedServerCert(value == null ? null : value.Unwrap());
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return !(SSLAcceptServerCert == null);
		}


		[Category("RecurringBilling")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		[Description("The certificate to be used during SSL negotiation.")]
		public Certificate SSLCert {
			get {
				try {
					CertificateData e = obj.GetSslCert();
					return (e == null) ? null : new Certificate(e);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetSslCert(value == null ? null : value.Unwrap());
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return !(SSLCert == null);
		}

		[Category("RecurringBilling")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		[Description("The server certificate for the last established connection.")]
		public Certificate SSLServerCert {
			get {
				try {
					CertificateData e = obj.GetServerCert();
					return (e == null) ? null : new Certificate(e);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			return false;
		}

		[Category("RecurringBilling")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[Description("Contains the recurring subscription details.")]
		public EPSubscriptionDetails SubscriptionDetails {
			get {
				try {
					PaymentCard e = obj.GetBillingInfo();
					return (e == null) ? null : new EPSubscriptionDetails(e);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSubscriptionDetails() {
			return false;
		}


		[Category("RecurringBilling")]
		[Browsable(true)]
		[DefaultValue(RecurringbillingECheckPaymentTypes.ptWEB)]
		[Description("The type of check payment request (commonly referred to as SEC Code).")]
		public RecurringbillingECheckPaymentTypes ECheckPaymentType {
			get {
				try {
					return (RecurringbillingECheckPaymentTypes) obj.GetECheckType();		
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetECheckType((int) value);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}

		
		[Category("RecurringBilling")]
		[Browsable(true)]
		[DefaultValue(RecurringbillingGateways.gwNoGateway)]
		[Description("Gateway to process transactions with.")]
		public RecurringbillingGateways Gateway {
			get {
				try {
					return (RecurringbillingGateways) obj.GetGateway();		
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.ApplyPaymentSource((int) value);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}

		
		[Category("RecurringBilling")]
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Default URL for a specific Gateway .")]
		public System.String GatewayURL {
			get {
				try {
					return ((BufferBase)obj).GetGatewayUrl();		
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetGatewayUrl(value);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}


		[Category("RecurringBilling")]
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Merchant-generated invoice number.")]
		public System.String InvoiceNumber {
			get {
				try {
					return obj.GetTransactionKey();		
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetTransactionKey(value);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}


		
		[Category("RecurringBilling")]
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Merchant's Gateway login.")]
		public System.String MerchantLogin {
			get {
				try {
					return obj.GetMerchantLogin();		
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetMerchantLogin(value);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}


		
		[Category("RecurringBilling")]
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Merchant's Gateway password.")]
		public System.String MerchantPassword {
			get {
				try {
					return ((BufferBase)obj).GetMerchantPassword();		
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetMerchantPassword(value);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}


		[Category("RecurringBilling")]
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Description of recurring subscription.")]
		public System.String SubscriptionDesc {
			get {
				try {
					return obj.ResetFields();
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetPassword(value);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}


		[Category("RecurringBilling")]
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The name of the recurring subscription or profile.")]
		public System.String SubscriptionName {
			get {
				try {
					return obj.GetApiKey();
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetApiKey(value);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}


		[Category("RecurringBilling")]
		[Browsable(true)]
		[DefaultValue(false)]
		[Description("Turns test mode on and off for transactions sent to the current Gateway .")]
		public bool TestMode {
			get {
				try {
					return obj.GetTestMode();		
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetTestMode(value);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}


		
		[Category("RecurringBilling")]
		[Browsable(true)]
		[Description("A timeout for the component.")]
		[DefaultValue(30)]
		public int Timeout {
			get {
				try {
					return ((ITimeoutProvider)obj).GetTimeout();		
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetTimeout(value);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}


		[Category("RecurringBilling")]
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Merchant-generated transaction Id used for all transactions.")]
		public System.String TransactionId {
			get {
				try {
					return obj.GetTerminalId();		
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
			
			set {
				try {
					obj.SetTerminalId(value);
				}catch (GatewayException err) {
					throw new InPayRecurringbillingException(err);
				}
			}
		}

		#endregion

		
		/// <summary>
		/// Each operation method starts with this guard: while rtk_pass is false it validates the
		/// stored rtk, which may be null, and sets the flag only if ValidateKey returns. Later
		/// calls skip the check.
		/// </summary>
		public void AddSpecialField(System.String name, System.String val) {
			if (!rtk_pass) {
				LicenseHelper.ValidateKey(27, typeof(Recurringbilling), rtk);
				rtk_pass = true;
			}
			try {
				obj.AddSpecialField(name, val);
			}catch (GatewayException err) {
				throw new InPayRecurringbillingException(err);
			}
		}
		/// <summary>
		/// Forwards the id to obj.SubmitCredit and returns nothing, so any outcome stays inside
		/// obj.
		/// </summary>
		public void CancelSubscription(System.String subscriptionId) {
			if (!rtk_pass) {
				LicenseHelper.ValidateKey(27, typeof(Recurringbilling), rtk);
				rtk_pass = true;
			}
			try {
				obj.SubmitCredit(subscriptionId);
			}catch (GatewayException err) {
				throw new InPayRecurringbillingException(err);
			}
		}
		/// <summary>
		/// The exact, case-sensitive string "NodeID" is answered by ComponentInfo without touching
		/// obj. Any other string, "nodeid" included, goes to obj's Config through the TextHelper
		/// cast.
		/// </summary>
		public System.String Config(System.String configurationString) {
			if (!rtk_pass) {
				LicenseHelper.ValidateKey(27, typeof(Recurringbilling), rtk);
				rtk_pass = true;
			}
			if (configurationString == "NodeID") {
				return ComponentInfo.GetNodeId();
			}
			try {
				return ((TextHelper) obj).Config(configurationString);
			}catch (GatewayException err) {
				throw new InPayRecurringbillingException(err);
			}
		}
		/// <summary>
		/// Takes no arguments, so whatever SubmitSale sends has to come from state already set on
		/// obj through the properties above.
		/// </summary>
		public void CreateSubscription() {
			if (!rtk_pass) {
				LicenseHelper.ValidateKey(27, typeof(Recurringbilling), rtk);
				rtk_pass = true;
			}
			try {
				obj.SubmitSale();
			}catch (GatewayException err) {
				throw new InPayRecurringbillingException(err);
			}
		}
		/// <summary>
		/// Runs the same license guard before handing control to obj.DoEvents.
		/// </summary>
		public void DoEvents() {
			if (!rtk_pass) {
				LicenseHelper.ValidateKey(27, typeof(Recurringbilling), rtk);
				rtk_pass = true;
			}
			try {
				obj.DoEvents();
			}catch (GatewayException err) {
				throw new InPayRecurringbillingException(err);
			}
		}
		/// <summary>
		/// Looks up name through the BufferBase view of obj and returns what obj gives back.
		/// </summary>
		public System.String GetResponseVar(System.String name) {
			if (!rtk_pass) {
				LicenseHelper.ValidateKey(27, typeof(Recurringbilling), rtk);
				rtk_pass = true;
			}
			try {
				return ((BufferBase)obj).GetResponseVar(name);
			}catch (GatewayException err) {
				throw new InPayRecurringbillingException(err);
			}
		}
		/// <summary>
		/// Returns nothing; the call goes to obj.SubmitVoid, and any result stays in obj.
		/// </summary>
		public void GetSubscriptionStatus(System.String subscriptionId) {
			if (!rtk_pass) {
				LicenseHelper.ValidateKey(27, typeof(Recurringbilling), rtk);
				rtk_pass = true;
			}
			try {
				obj.SubmitVoid(subscriptionId);
			}catch (GatewayException err) {
				throw new InPayRecurringbillingException(err);
			}
		}
		/// <summary>
		/// Interrupt also passes the license guard, so it can throw a validation error before
		/// reaching obj.
		/// </summary>
		public void Interrupt() {
			if (!rtk_pass) {
				LicenseHelper.ValidateKey(27, typeof(Recurringbilling), rtk);
				rtk_pass = true;
			}
			try {
				((IInterruptible) obj).Interrupt();
			}catch (GatewayException err) {
				throw new InPayRecurringbillingException(err);
			}
		}
		/// <summary>
		/// Forwards to obj.ReadFieldCount, and its return value is not used.
		/// </summary>
		public void ResetSpecialFields() {
			if (!rtk_pass) {
				LicenseHelper.ValidateKey(27, typeof(Recurringbilling), rtk);
				rtk_pass = true;
			}
			try {
				obj.ReadFieldCount();
			}catch (GatewayException err) {
				throw new InPayRecurringbillingException(err);
			}
		}
		/// <summary>
		/// Forwards the id to obj.SubmitAuthorization; like the other operations, any
		/// GatewayException is rethrown as InPayRecurringbillingException.
		/// </summary>
		public void UpdateSubscription(System.String subscriptionId) {
			if (!rtk_pass) {
				LicenseHelper.ValidateKey(27, typeof(Recurringbilling), rtk);
				rtk_pass = true;
			}
			try {
				obj.SubmitAuthorization(subscriptionId);
			}catch (GatewayException err) {
				throw new InPayRecurringbillingException(err);
			}
		}


	}
}
