/*
 * Hosts a payment engine in an ASP.NET control that handles electronic check transactions. Each
 * property reads or writes one value on the engine held in obj. Any GatewayException the engine
 * throws is rethrown wrapped in a component exception. Each public method first runs a runtime-key
 * check once, then hands the call to the engine. The engine reports back through the Fire methods,
 * which raise the public events. The constructor gives the engine its default values before it
 * validates a license along one of four paths. One of those paths goes through LicenseManager,
 * which consults EcheckExtraValues as the license provider.
 */
using System;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.Drawing.Design;
using PaymentGateway;
namespace nsoftware.InPay {
	[DefaultEvent("OnSSLStatus")]
	[LicenseProviderAttribute(typeof(EcheckExtraValues))]
	public class Echeck : System.Web.UI.Control, PaymentGateway.GatewayHost, PaymentGateway.IConfigurable {
		/// <summary>
		/// Engine that holds all transaction state. It is created with this control as its host, so
		/// its callbacks land in the Fire methods below.
		/// </summary>
		private PaymentGateway.PaymentGateway3 obj;
		/// <summary>
		/// Becomes true once a license check passes. If ValidateRuntimeKey throws, the flag stays
		/// false, and the next method call tries the check again.
		/// </summary>
		private bool rtk_pass = false;
		/// <summary>
		/// Initial synchronization object handed to the engine. SyncRoot reads the engine's current
		/// root rather than this field, so setting SyncRoot does not change this field.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Runtime key. It stays null until a constructor argument, the RuntimeLicense setter or
		/// the license provider supplies one.
		/// </summary>
		private string rtk = null;
		/// <summary>
		/// Static token for LockContext and UnlockContext, so every instance locks the license
		/// context with the same key.
		/// </summary>
		private static readonly Object licenseManagerLock = new Object();
		/// <summary>
		/// License returned by the non-web Validate path. MyDispose releases it.
		/// </summary>
		private System.ComponentModel.License lob = null;
		/// <summary>
		/// When non-null, GetHttpContext returns this value in place of the live request context.
		/// </summary>
		private static Object httpCtx = null;
		private static string aspxRenderTemplate = "<div style='display:inline-block;padding:4px;font:messagebox;color:buttontext;background-color:buttonface;border:solid 1px;border-color:buttonhighlight buttonshadow buttonshadow buttonhighlight;white-space:nowrap;'><b>{0}</b> - {1}<br/>{2}</div>";
		private static object GetHttpContextBase() {
			return HttpContext.Current;
		}

		/// <summary>
		/// Turns any exception into null, so the constructor treats a failed context lookup as
		/// running outside a web request.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return httpCtx ?? GetHttpContextBase();
			}
			catch {
				return null;
			}
		}
		/// <summary>
		/// Each overload chains to the two-argument constructor, passing null for any container or
		/// key it does not take.
		/// </summary>
		public Echeck() : this(null, null) {
		}
		public Echeck(string rtk) : this(null, rtk) {
		}
		public Echeck(System.ComponentModel.IContainer container) : this(container, null) {
		}
		/// <summary>
		/// Order matters here: the engine must exist and hold its defaults before licensing runs.
		/// The license provider may write RuntimeLicense during validation.
		/// </summary>
		public Echeck(System.ComponentModel.IContainer container, string rtk) {
			if (container != null)
				container.Add(this);
			// A GatewayException while the defaults are set is swallowed, so construction does not
			// fail on a default value.
			try {
				syncObj = new object();
				obj = new PaymentGateway.PaymentGateway3(this, syncObj);
				obj.SetMerchantLogin("");
				obj.SetCompanyName("");
				obj.SetGateway(0);
				obj.SetGatewayUrl("");
				obj.SetMerchantTransactionId("");
				obj.SetComment("");
				obj.SetCustomerReference("");
				obj.SetMemo("");
				obj.SetGatewayLogin("");
				obj.SetMerchantPassword("");
				obj.SetPaymentType(0);
				obj.SetOrderNumber("");
				obj.SetTestMode(false);
				// Matches the DefaultValue(30) declared on the Timeout property.
				obj.SetTimeout(30);
				obj.SetAmount("");
				obj.SetSoftDescriptor("");
				obj.SetTransactionId("");
			}
			catch (PaymentGateway.GatewayException e) {
			}
			// License paths. If checks are disabled, the component passes at once. If a key was
			// given, it is validated now, and a bad key makes the constructor throw. In a runtime
			// web request, validation runs under a temporary context and any failure is ignored,
			// which leaves rtk_pass false so the first method call checks the key. Otherwise
			// LicenseManager.Validate runs directly, and its license is kept in lob.
			if (PaymentGateway.TextHelper.IsLicenseCheckDisabled()) {
				rtk_pass = true;
			}
			else if (rtk != null) {
				this.rtk = rtk;
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(30, typeof(Echeck), rtk);
				rtk_pass = true;
			}
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				// Locking on the LicenseManager type serializes the context swap across threads.
				// The finally block restores the previous context even if validation throws.
				lock (typeof(LicenseManager)) {
					LicenseContext prevContext = LicenseManager.CurrentContext;
					try {
						LicenseManager.CurrentContext = new PaymentGateway.RuntimeLicenseContext();
						LicenseManager.LockContext(licenseManagerLock);
						LicenseManager.Validate(typeof(Echeck), this);
					}
					catch (System.Exception e) {
					}
					finally {
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = prevContext;
					}
				}
			}
			else {
				// LicenseManager.Validate throws a LicenseException when the provider returns no
				// valid license, so in that case construction fails.
				lob = LicenseManager.Validate(typeof(Echeck), this);
			}
		}
		/// <summary>
		/// Releases the license before the engine. The engine is disposed only if construction got
		/// far enough to create it.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if (obj != null)
				obj.Dispose();
		}
		[DefaultValue("")][Description("Runtime license key (derived automatically from the development license).")][Category("ECheck")][DesignerSerializationVisibility(DesignerSerializationVisibility.Content)][Browsable(false)]
		public string RuntimeLicense {
			get {
				if (rtk != null && rtk.Length > 0)
					return rtk;
				try {
					int size = 0;
					rtk = PaymentGateway.LicenseHelper.GetRuntimeKey(30, typeof(Echeck), ref size);
				}
				catch (System.Exception e) {
				}
				return (rtk == null) ? "" : rtk;
			}
			// Null or empty values are ignored, so the old key stays. "-" clears the key: the
			// first branch stores "-", and the second then replaces it with null.
			set {
				if (value != null && value.Length > 0)
					rtk = value;
				if (value == "-")
					rtk = null;
			}
		}
		/// <summary>
		/// The finally block makes sure base.Dispose runs even if releasing the license or the
		/// engine throws.
		/// </summary>
		public override void Dispose() {
			try {
				MyDispose();
			}
			finally {
				base.Dispose();
			}
		}
		/// <summary>
		/// Writes a placeholder box only when there is no current request, as on a design surface.
		/// During a live request the control renders nothing.
		/// </summary>
		protected override void Render(HtmlTextWriter output) {
			if (HttpContext.Current == null)
				output.Write(string.Format(aspxRenderTemplate, this, ID, "E-Payment Integrator 2016 from nsoftware - <a href=\'http://www.nsoftware.com/\'>www.nsoftware.com</a>."));
		}
		#region Events
		public delegate void OnErrorHandler(object sender, EcheckErrorEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, EcheckSSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, EcheckSSLStatusEventArgs e);
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			// Synchronized accessors lock on this instance, so concurrent subscribe and
			// unsubscribe calls cannot lose a delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				lEvents += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				lEvents -= value;
			}
		}
		private OnErrorHandler lEvents;
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				lSSLServerAuthenticationEvents += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				lSSLServerAuthenticationEvents -= value;
			}
		}
		private OnSSLServerAuthenticationHandler lSSLServerAuthenticationEvents;
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				lSSLStatusEvents += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				lSSLStatusEvents -= value;
			}
		}
		private OnSSLStatusHandler lSSLStatusEvents;
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object SyncRoot {
			// The setter needs the engine to implement ISyncRootWritable. The cast throws
			// InvalidCastException if it does not.
			get { return obj.GetSyncRoot(); }
			set { ((ISyncRootWritable) obj).SetSyncRoot(value); }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (lEvents != null) {
				EcheckErrorEventArgs e = new EcheckErrorEventArgs();
				e.Charset = ((PaymentGateway.TextHelper) obj).GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					lEvents(this, e);
				}
				catch (System.Exception ex) {
					PaymentGateway.GatewayException apEx =  new PaymentGateway.GatewayException(ex, -1, "External application error: " + ex.Message);
					obj.ReportError(apEx);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (lSSLServerAuthenticationEvents != null) {
				EcheckSSLServerAuthenticationEventArgs e = new EcheckSSLServerAuthenticationEventArgs();
				e.Charset = ((PaymentGateway.TextHelper) obj).GetCharset();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
				try {
					lSSLServerAuthenticationEvents(this, e);
				}
				catch (System.Exception ex) {
					PaymentGateway.GatewayException apEx =  new PaymentGateway.GatewayException(ex, -1, "External application error: " + ex.Message);
					// A handler failure is first raised as OnError directly, without setting the
					// Charset that FireError sets, and then reported to the engine.
					if (lEvents != null) {
						EcheckErrorEventArgs err = new EcheckErrorEventArgs();
						err._ErrorCode = apEx.GetErrorCode();
						err._Description = apEx.GetDescription();
						lEvents(this, err);
					}
					obj.ReportError(apEx);
				}
				// Runs even after a handler exception, so any Accept change made before the throw
				// still reaches the engine.
				accept[0] = e._Accept;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (lSSLStatusEvents != null) {
				EcheckSSLStatusEventArgs e = new EcheckSSLStatusEventArgs();
				e.Charset = ((PaymentGateway.TextHelper) obj).GetCharset();
				e._Message = message;
				try {
					lSSLStatusEvents(this, e);
				}
				catch (System.Exception ex) {
					PaymentGateway.GatewayException apEx =  new PaymentGateway.GatewayException(ex, -1, "External application error: " + ex.Message);
					if (lEvents != null) {
						EcheckErrorEventArgs err = new EcheckErrorEventArgs();
						err._ErrorCode = apEx.GetErrorCode();
						err._Description = apEx.GetDescription();
						lEvents(this, err);
					}
					obj.ReportError(apEx);
				}
			}
		}
		#endregion
		#region Properties
		[Category("ECheck")][Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Description("Bank account and routing information for an electronic check transaction.")]
		public EPBank Bank {
			get {
				try {
					PaymentGateway.BankAccount ret = obj.GetAccountInfo();
					return ret == null ? null : new EPBank(ret);
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetAccountInfo(value == null ? null : value.Unwrap()); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeBank() {
			return (this.Bank == null) ? false : true;
		}
		[Category("ECheck")][Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Description("Contains the customer's name, address, and other identifying information.")]
		public EPCustomer Customer {
			get {
				try {
					PaymentGateway.CustomerAggregate ret = obj.GetCustomerInfo();
					return ret == null ? null : new EPCustomer(ret);
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetCustomerInfo(value == null ? null : value.Unwrap()); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeCustomer() {
			return (this.Customer == null) ? false : true;
		}
		[Category("ECheck")][Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Content)][Description("A set of properties related to proxy access.")]
		public Proxy Proxy {
			get {
				try {
					PaymentGateway.ProxySettings ret = obj.GetProxy();
					return ret == null ? null : new Proxy(ret);
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetProxy(value == null ? null : value.Unwrap()); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			return (this.Proxy == null) ? false : true;
		}
		[Category("ECheck")][Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Description("Contains the response to the authorization.")][ReadOnly(true)]
		public EPResponse Response {
			get {
				try {
					PaymentGateway.AddressDetails ret = obj.GetResponseValues();
					return ret == null ? null : new EPResponse(ret);
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse() {
			return false;
		}
		[Category("ECheck")][Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Content)][Description("A list of additional fields to send in the request.")]
		public EPSpecialFieldList SpecialFields {
			get {
				try {
					return new EPSpecialFieldList(obj.GetSpecialFields(), false);
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Content)][Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))][Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					PaymentGateway.CertificateData ret = obj.GetSslAcceptServerCert();
					return ret == null ? null : new Certificate(ret);
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetSslAcceptServerCert(value == null ? null : value.Unwrap()); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return (this.SSLAcceptServerCert == null) ? false : true;
		}
		[Category("ECheck")][Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Content)][Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))][Description("The certificate to be used during SSL negotiation.")]
		public Certificate SSLCert {
			get {
				try {
					PaymentGateway.CertificateData ret = obj.GetSslCert();
					return ret == null ? null : new Certificate(ret);
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetSslCert(value == null ? null : value.Unwrap()); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return (this.SSLCert == null) ? false : true;
		}
		[Category("ECheck")][Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Content)][Description("The server certificate for the last established connection.")][ReadOnly(true)]
		public Certificate SSLServerCert {
			get {
				try {
					PaymentGateway.CertificateData ret = obj.GetSslServerCert();
					return ret == null ? null : new Certificate(ret);
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			return false;
		}
		[Category("ECheck")][Browsable(true)][DefaultValue("")][Description("Indicates the check number to use for a transaction.")]
		public string CheckNumber {
			get {
				try {
					return obj.GetMerchantLogin();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetMerchantLogin(value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue("")][Description("The Company Name.")]
		public string CompanyName {
			get {
				try {
					return obj.GetCompanyName();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetCompanyName(value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue(EcheckGateways.gwNoGateway)][Description("Gateway to process transactions with.")]
		public EcheckGateways Gateway {
			get {
				try {
					return (EcheckGateways) obj.GetGatewayId();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetGateway((int) value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue("")][Description("Default URL for a specific Gateway .")]
		public string GatewayURL {
			// The getter reads through the BufferBase view of the engine, while the setter calls
			// SetGatewayUrl.
			get {
				try {
					return ((PaymentGateway.BufferBase) obj).GetUrl();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetGatewayUrl(value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue("")][Description("Merchant-generated invoice number.")]
		public string InvoiceNumber {
			get {
				try {
					return obj.GetMerchantTransactionId();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetMerchantTransactionId(value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue("")][Description("Customer's Date of Birth as indicated on his driver's license.")]
		public string LicenseDOB {
			get {
				try {
					return obj.GetComment();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetComment(value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue("")][Description("Customer's drivers license number.")]
		public string LicenseNumber {
			get {
				try {
					return obj.GetCustomerReference();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetCustomerReference(value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue("")][Description("State in which customer's drivers license was issued.")]
		public string LicenseState {
			get {
				try {
					return obj.GetMemo();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetMemo(value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue("")][Description("Merchant's Gateway login.")]
		public string MerchantLogin {
			get {
				try {
					return ((PaymentGateway.BufferBase) obj).GetLogin();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetGatewayLogin(value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue("")][Description("Merchant's Gateway password.")]
		public string MerchantPassword {
			get {
				try {
					return obj.GetMerchantPassword();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetMerchantPassword(value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue(EcheckPaymentTypes.ptWEB)][Description("The type of check payment request (commonly referred to as SEC Code).")]
		public EcheckPaymentTypes PaymentType {
			get {
				try {
					return (EcheckPaymentTypes) obj.GetPaymentType();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetPaymentType((int) value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue("")][Description("Company's Tax Id or a Customer's Social Security Number.")]
		public string TaxId {
			get {
				try {
					return obj.GetOrderNumber();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetOrderNumber(value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue(false)][Description("Turns test mode on and off for transactions sent to the current Gateway .")]
		public bool TestMode {
			get {
				try {
					return obj.GetTestMode();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetTestMode(value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue(30)][Description("A timeout for the component.")]
		public int Timeout {
			get {
				try {
					return ((PaymentGateway.ITimeoutProvider) obj).GetTimeout();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetTimeout(value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue("")][Description("Purchase amount for an authorization or retry transaction. Not used for reversals.")]
		public string TransactionAmount {
			get {
				try {
					return obj.GetAmount();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetAmount(value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue("")][Description("Description of goods purchased.")]
		public string TransactionDesc {
			get {
				try {
					return obj.GetSoftDescriptor();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetSoftDescriptor(value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		[Category("ECheck")][Browsable(true)][DefaultValue("")][Description("Merchant-generated transaction Id used for all transactions.")]
		public string TransactionId {
			get {
				try {
					return obj.GetTransactionId();
				}
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
			set {
				try { obj.SetTransactionId(value); }
				catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
			}
		}
		#endregion // Properties
		#region Methods
		/// <summary>
		/// Runs the runtime-key check that every method here repeats. The check runs only while
		/// rtk_pass is false, it uses whatever rtk holds (possibly null), and it throws on failure
		/// before the engine is touched.
		/// </summary>
		public void AddSpecialField(string name, string val) {
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(30, typeof(Echeck), rtk);
				rtk_pass = true;
			}
			try {
				obj.AddSpecialField(name, val);
			}
			catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
		}
		/// <summary>
		/// Sends a sale transaction using the values already set on the properties.
		/// </summary>
		public void Authorize() {
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(30, typeof(Echeck), rtk);
				rtk_pass = true;
			}
			try {
				obj.ProcessSaleTransaction();
			}
			catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
		}
		/// <summary>
		/// "NodeID" is answered locally before the engine is asked. The match is exact and
		/// case-sensitive, so any other string goes to the engine.
		/// </summary>
		public string Config(string configurationString) {
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(30, typeof(Echeck), rtk);
				rtk_pass = true;
			}
			if (configurationString == "NodeID")
				return PaymentGateway.ComponentInfo.GetNodeId();
			try {
				return ((PaymentGateway.TextHelper) obj).Config(configurationString);
			}
			catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
		}
		/// <summary>
		/// Passes the earlier transaction id and the credit amount straight to the engine.
		/// </summary>
		public void Credit(string transactionId, string creditAmount) {
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(30, typeof(Echeck), rtk);
				rtk_pass = true;
			}
			try {
				obj.ProcessCreditTransaction(transactionId, creditAmount);
			}
			catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
		}
		public void DoEvents() {
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(30, typeof(Echeck), rtk);
				rtk_pass = true;
			}
			try {
				obj.DoEvents();
			}
			catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
		}
		public string GetResponseVar(string name) {
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(30, typeof(Echeck), rtk);
				rtk_pass = true;
			}
			try {
				return obj.GetResponseVar(name);
			}
			catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
		}
		public void Interrupt() {
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(30, typeof(Echeck), rtk);
				rtk_pass = true;
			}
			try {
				((PaymentGateway.IInterruptible) obj).Interrupt();
			}
			catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
		}
		public void Reset() {
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(30, typeof(Echeck), rtk);
				rtk_pass = true;
			}
			try {
				obj.Reset();
			}
			catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
		}
		/// <summary>
		/// Clears the engine buffer through ResetResponseBuffer.
		/// </summary>
		public void ResetSpecialFields() {
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(30, typeof(Echeck), rtk);
				rtk_pass = true;
			}
			try {
				obj.ResetResponseBuffer();
			}
			catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
		}
		/// <summary>
		/// Voids the given transaction through the engine.
		/// </summary>
		public void VoidTransaction(string transactionId) {
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(30, typeof(Echeck), rtk);
				rtk_pass = true;
			}
			try {
				obj.ProcessVoidTransaction(transactionId);
			}
			catch (PaymentGateway.GatewayException e) { throw new InPayEcheckException(e); }
		}
		#endregion // Methods
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutEcheckTypeEditor), typeof(UITypeEditor))]
		[ParenthesizePropertyName(true)]
		[DefaultValue("E-Payment Integrator 2016 - www.nsoftware.com")]
		public string About {
			get {
				return "E-Payment Integrator 2016 [Build 6458]";
			}
			set {
			}
		}
	}
	/// <summary>
	/// License provider that LicenseManager.Validate consults for Echeck. At runtime it builds a
	/// license from a saved key and copies that key into the control. In other cases it looks up a
	/// runtime key and saves it into the context. It returns null only when no context is given.
	/// </summary>
	internal sealed class EcheckExtraValues : System.ComponentModel.LicenseProvider {
		public override License GetLicense(System.ComponentModel.LicenseContext context, Type type, Object instance, bool allowExceptions) {
			int tmpSize = 0;
			PaymentGateway.ComponentLicense license = null;
			if (null == context) {
				return null;
			}
			if (context.UsageMode == LicenseUsageMode.Runtime) {
				string key = null;
				// A SecurityException while reading the saved key is treated as no key being
				// saved.
				try { key = context.GetSavedLicenseKey(type, null); }
				catch (System.Security.SecurityException se) { }
				if (key != null) {
					// The key is encoded in the system default code page with a trailing NUL byte.
					// The instance must be an Echeck, because the cast on the next line assumes
					// it.
					license = new PaymentGateway.ComponentLicense(System.Text.Encoding.Default.GetBytes(key + "\0"));
					Echeck ctl = (Echeck) instance;
					ctl.RuntimeLicense = key;
				}
				if (license != null) {
					return license;
				}
			}
			if (license == null) {
				string text = null;
				// Any failure to get a key is ignored. In that case nothing is saved, and a
				// license with no data is still returned.
				try { text = PaymentGateway.LicenseHelper.GetRuntimeKey(30, type, ref tmpSize); }
				catch (System.Exception e) { }
				if (text != null) {
					context.SetSavedLicenseKey(type, text);
				}
			}
			return new PaymentGateway.ComponentLicense(null);
		}
	}
}
