using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Drawing.Design;
using System.Web.UI;
using System.Reflection;
using App.Certificates;


namespace nsoftware.InPayPal {
/// <summary>
///   The Adaptivecurrency component is used to convert one currency to another.
///
/// <i>Description</i>
///
/// <para>This component is used to convert one currency to another.</para>
///
/// <para>This component will retrieve the current conversion rate from PayPal and present it. The estimated currency is calculated by using the current conversion rate.</para>
/// <para>To use the Adaptivecurrency component simply set the ApplicationId, Signature, User, Password, AuthorizingAccount and any other optional properties.  Next add an amount and currency code to the Adaptivecurrency.ConvertFrom property and the target currency codes to the Adaptivecurrency.ConvertTo property. Finally call the ConvertCurrency method.  The Adaptivecurrency.Results property will contain the results.</para>
///
/// <para><b>Convert currency amount -</b> This method can be used to covert from one currency to one or more currencies. Two elements are required, the source currency and the destination currency. The source currency can contain one amount and one currency code defined in 3 letter ISO format (for example USD - United States dollar, GBP - United Kingdom pound sterling, THB - Thai baht). The destination currency can be a collection of one or more currency codes defined in 3 letter ISO format.</para>
///
/// <para>Details, read more on <a href="https://www.paypal.com/us/webapps/mpp/currency-converter" target="_blank">https://www.paypal.com/us/webapps/mpp/currency-converter</a>.</para>
/// </summary>
[LicenseProvider(typeof(InPayPal.AdaptivecurrencyExtraValues))]
[DefaultEvent("OnWarning")]
public class Adaptivecurrency : System.Web.UI.Control, ErrorEventSource, IComponentSettings {
  #region Events and Event Handling

    // Private constant to synchronize license manager access.
    private static readonly object licenseManagerLock = new object();

    // Used to store HttpContext for access in aspx designer.
    private static object httpCtx = null;

    //object that implements all non-visual behavior for the class.
    private CurrencyConversionService obj;

    //object that can be used to synchronize access.
    private object syncObj;

    //runtime key
    private string rtk; 

    // license object
    private System.ComponentModel.License lob;

    // used by the ASPX designer
    private static string aspxRenderTemplate = "<div style='display:inline-block;padding:4px;font:messagebox;color:buttontext;background-color:buttonface;border:solid 1px;border-color:buttonhighlight buttonshadow buttonshadow buttonhighlight;white-space:nowrap;'><b>{0}</b> - {1}<br/>{2}</div>";

    /// <summary>
    /// Kept in a method of its own so that resolving System.Web happens when this method is first
    /// called from inside GetHttpContext's try, where a failure can be caught.
    /// </summary>
    private static object GetHttpContextBase() {
      return System.Web.HttpContext.Current;
    }

    /// <summary>
    /// A static httpCtx, when set, takes precedence over the current request. Any exception while
    /// reading the context counts as no context. With no context, the constructor skips the locked
    /// runtime branch and uses the plain Validate call.
    /// </summary>
    private static object GetHttpContext() {
      try { return httpCtx ?? GetHttpContextBase(); }
      catch { return null; }
    }


    /// <summary>This constructor is used when no runtime license is required, or is used in code to set it at runtime.</summary>
    /// <example><code>Adaptivecurrency ctl = new Adaptivecurrency("RUNTIME LICENSE");</code></example>
    public Adaptivecurrency() : this((System.ComponentModel.IContainer) null, (string) null) {}

    /// <summary>This constructor is used when no runtime license is required, or is used in code to set it at runtime.</summary>
    /// <param name="rtk">The runtime key for the component.</param>
    /// <example><code>Adaptivecurrency ctl = new Adaptivecurrency("RUNTIME LICENSE");</code></example>
    public Adaptivecurrency(string rtk) : this((System.ComponentModel.IContainer) null, rtk) {}

    /// <summary>This constructor is used when a runtime license is required, required at design-time.</summary>
    /// <param name="container"></param>
    /// <example>
    /// <code language="C#">
    /// Adaptivecurrency ctl = new Adaptivecurrency(this.components);
    /// </code>
    /// <code language="VB.NET">
    /// Dim ctl As New Adaptivecurrency(Me.components)
    /// </code>
    /// </example>
    public Adaptivecurrency(System.ComponentModel.IContainer container) : this(container, (string) null) {}

    /// <summary>
    /// Gates the one-time key check in the public methods. Once true, the check is never repeated
    /// for this instance.
    /// </summary>
    private bool rtk_pass = false;

    /// <summary>This constructor is used when a runtime license is required, and set in code at runtime. This constructor is rarely used, as the component should not require a license at runtime.</summary>
    /// <param name="container"></param>
    /// <param name="rtk">The runtime key for the component.</param>
    /// <example><code>Adaptivecurrency ctl = new Adaptivecurrency(this.components, "RUNTIME LICENSE");</code></example>
    public Adaptivecurrency(System.ComponentModel.IContainer container, string rtk) {
      // The component joins the container before any license check, so it stays registered even if
      // validation below throws.
      if (container != null)
        container.Add(this);
      // An ApiException from any default below is swallowed and the remaining defaults are
      // skipped. Construction still goes on to the license check.
      try {
        syncObj = new Object();
        obj = new CurrencyConversionService(this, syncObj);
        
        // Each call in this block is the one a public setter uses, in this order: ApplicationId,
        // AuthorizingAccount, ConvertTo, DeviceId, DeviceIP, Password, Signature, Timeout, URL,
        // User. The casts on the DeviceIP and Password lines select the same members those setters
        // call.
        obj.SetVersion("");
        obj.LookupResponse("");
        obj.SetTargetCurrencies(null);
        obj.SetSecret("");
        ((EnvelopeServiceBase)(obj)).LookupResponse("");
        ((ApiCallBase)(obj)).SetPassword("");
        obj.SetSignature("");
        // 30 and the URL on the next line must stay equal to the DefaultValue attributes on
        // Timeout and URL. The designer omits a property from serialization when it equals its
        // DefaultValue, so a mismatch would silently lose the designer-set value.
        obj.ApplyBlocking(30);
        obj.SetBaseUrl("https://svcs.paypal.com");
        obj.SetAuthSubject("");
      }
      catch (ApiException) {
      }
      // If InRuntimeDeployment=true, try to validate the runtime license only
      // if the runtime key isn't already set.
      if (IEngineState.IsRuntimeDeployment()) {
        // In runtime deployment the key is never checked, not here and not in the methods.
        rtk_pass = true;
      }
      else if (rtk != null) {
        // Validate the runtime key in the constructor.
        this.rtk = rtk;
        // rtk_pass is set only after ValidateKey returns, so if it throws the constructor fails
        // and no half-validated instance is handed out.
        LicenseRegistry.ValidateKey(32, typeof(Adaptivecurrency), rtk);
        rtk_pass = true;
      }
      else if ((GetHttpContext() != null) && (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)) {
        // Need to check for appdomain level lock here because validate locks over the app domain.
        lock (typeof(LicenseManager)) {
          // The key lookup on this path runs with LicenseManager.CurrentContext swapped for a new
          // RuntimeLicenseContext and locked, so other threads cannot change the context during
          // Validate. The outer lock on typeof(LicenseManager) serializes this whole swap across
          // the app domain.
          LicenseContext oldContext = LicenseManager.CurrentContext;
          try {
            LicenseManager.CurrentContext = new RuntimeLicenseContext();
            LicenseManager.LockContext(licenseManagerLock);
            // Any failure here is swallowed and rtk_pass stays false on this path. The key is then
            // checked again by LicenseRegistry.ValidateKey on the first call to Config,
            // ConvertCurrency, DoEvents, GetResponseVar, Interrupt or Reset. The license Validate
            // returns is discarded here, unlike the final else branch, which keeps it in lob.
            LicenseManager.Validate(typeof(Adaptivecurrency), this);
          }
          catch (Exception) {}
          finally {
            // Unlock must come before the old context is restored, because LicenseManager rejects
            // setting CurrentContext while the context is locked. Reversing these two lines would
            // throw from the finally block.
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = oldContext;
          }
        }
      }
      else
        lob = LicenseManager.Validate(typeof(Adaptivecurrency), this);
    }

    private void MyDispose() {
      // lob holds the license from the design-time Validate branch. Setting it to null stops a
      // second Dispose from disposing it twice.
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      if (obj != null)
        obj.Dispose();
    }

    /// <summary>A runtime license required by some components.</summary>
    /// <example>
    /// <para>Leave this blank at design-time to take advantage of the integrated design-time license. At runtime you should set this value to the provided runtime license key.</para>
    /// <code>ctl.RuntimeLicense = "RUNTIME LICENSE";</code>
    /// </example>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [DefaultValue("")]
    [Category("AdaptiveCurrency")]
    [Description("Runtime license key (derived automatically from the development license).")]
    public string RuntimeLicense {
      // A null or empty key triggers a registry lookup whose result is cached in rtk. Lookup
      // failures are swallowed and the getter returns "" rather than null.
      get {
        if ((rtk == null) || (rtk.Length <= 0)) {
          // This component requires a runtime key. Try to get one from the parent assembly.
          try {
            int i = 0;
            rtk = LicenseRegistry.GetRuntimeKey(32, typeof(Adaptivecurrency), ref i);
          }
          catch (Exception) {
          }
          return (rtk == null) ? "" : rtk;
        }
        return rtk;
      }
      set {
        // Setting null or "" keeps the current key. "-" is first stored, then cleared by the test
        // below, leaving rtk null so the next get looks the key up again.
        if ((value != null) && (value.Length > 0))
          rtk = value;
        // A value of "-" clears the runtime key.
        if (value == "-")
          rtk = null;
      }
    }

    /// <summary>
    ///   Called by the .NET framework to destroy this component.
    /// </summary>
    public override void Dispose() {
      // base.Dispose runs even if releasing the license or the service object throws.
      try {
        MyDispose();
      }
      finally {
        base.Dispose();
      }
    }

    /// <summary>
    ///   Outputs a design-time representation of this component.
    /// </summary>
    /// <param name="output">A System.Web.UI.HtmlTextWriter that contains the output stream.</param>
    protected override void Render(HtmlTextWriter output) {
      // HttpContext.Current is null only outside a request, so output is written in the designer
      // only. A live page renders nothing. The format arguments are {0} the control itself, {1}
      // its ID, and {2} the product line.
      if (System.Web.HttpContext.Current == null)
        output.Write(aspxRenderTemplate, this, ID, "PayPal Integrator 2016 from Vendor Inc. - <a href='http://www.vendor.example/'>www.vendor.example</a>.");
    }

    /// <summary>
    /// Information about the component.
    /// </summary>
    [Description("Information about the component. Click to visit the product web page.")]
    [ParenthesizePropertyName(true)]
    [DefaultValue("PayPal Integrator 2016 - www.vendor.example")]
    [Editor(typeof(AboutAdaptivecurrencyTypeEditor), typeof(UITypeEditor))]
    public string About {
      get { return "PayPal Integrator 2016 [Build 6446]"; }
      set { }
    }

    /// <summary>
    /// This event fires when information about an error is returned.
    /// </summary>
    /// <remarks>
    /// The OnError event fires when there is an error in the current transaction.
    ///
    /// The Description parameter describes the error in detail.
    /// </remarks>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    public delegate void OnErrorHandler(object sender, AdaptivecurrencyErrorEventArgs e);

    /// <summary>
    /// Fired after the server presents its certificate to the client.
    /// </summary>
    /// <remarks>
    /// This event gives the application an opportunity to examine the certificate, and decide whether to continue with the connection process.
    ///
    /// If the Accept parameter is set to True, processing continues normally. If it is set to False, the connection is dropped and an error is returned to the application.
    /// </remarks>
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    public delegate void OnSSLServerAuthenticationHandler(object sender, AdaptivecurrencySSLServerAuthenticationEventArgs e);

    /// <summary>
    /// Shows the progress of the secure connection.
    /// </summary>
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;
    public delegate void OnSSLStatusHandler(object sender, AdaptivecurrencySSLStatusEventArgs e);

    /// <summary>
    /// Fires when a warning is returned from the PayPal.
    /// </summary>
    /// <remarks>
    /// The OnWarning event fires when a warning is sent from PayPal.
    /// </remarks>
    [Description("Information about errors during data delivery.")]
    public event OnWarningHandler OnWarning;
    public delegate void OnWarningHandler(object sender, AdaptivecurrencyWarningEventArgs e);

    /// <summary>
    /// Gets or sets an object that can be used to synchronize access to this component.
    /// </summary>
    /// <remarks>
    ///	This object can be used to synchronize access to this component.  Other thread-safety mechanisms (locking, etc.) must also be handled by client code.
    /// </remarks>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot {
      get { return ((IEngineState)obj).GetSyncRoot(); }
      set { ((ProxySocket)obj).SetOwner(value); }
    }

    /// <summary>Information about errors during data delivery.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      // With no handler attached, the error is dropped here. A handler's exception is wrapped with
      // code -1 and passed to ReportError rather than raised through OnError again, which would
      // re-enter the same handler.
      if (OnError != null) {
        AdaptivecurrencyErrorEventArgs e = new AdaptivecurrencyErrorEventArgs();
        e.Charset = ((IEngineState)(obj)).GetCharset();
        e._ErrorCode = errorCode;
        e._Description = description;
        try { OnError(this, e); }
        catch (Exception ex) {
          ApiException exCode = new ApiException(ex, -1, "External application error: " + ex.Message);
          obj.ReportError(exCode);
        }
      }
    }

    /// <summary>Fired after the server presents its certificate to the client.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (OnSSLServerAuthentication != null) {
        AdaptivecurrencySSLServerAuthenticationEventArgs e = new AdaptivecurrencySSLServerAuthenticationEventArgs();
        e.Charset = ((IEngineState)(obj)).GetCharset();
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        // accept is a one-element in/out array. The caller's value is the default, and the
        // handler's choice is copied back after it returns. A null or empty array throws before
        // any handler runs.
        e._Accept = accept[0];
        try { OnSSLServerAuthentication(this, e); }
        catch (Exception ex) {
          ApiException exCode = new ApiException(ex, -1, "External application error: " + ex.Message);
          if (OnError != null) {
            AdaptivecurrencyErrorEventArgs errargs = new AdaptivecurrencyErrorEventArgs();
            errargs._ErrorCode = exCode.GetCode();
            errargs._Description = exCode.GetDescription();
            // The error args raised here carry no Charset, unlike those from FireError. If this
            // OnError handler throws, ReportError is skipped and accept[0] is not written back.
            OnError(this, errargs);
          }
          obj.ReportError(exCode);
        }
        // Also reached when the handler threw, so accept[0] then holds whatever e.Accept was at
        // the time of the throw.
        accept[0] = e._Accept;
      }
    }

    /// <summary>Shows the progress of the secure connection.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (OnSSLStatus != null) {
        AdaptivecurrencySSLStatusEventArgs e = new AdaptivecurrencySSLStatusEventArgs();
        e.Charset = ((IEngineState)(obj)).GetCharset();
        e._Message = message;
        try { OnSSLStatus(this, e); }
        catch (Exception ex) {
          ApiException exCode = new ApiException(ex, -1, "External application error: " + ex.Message);
          // If OnError throws here, that exception escapes and ReportError is skipped.
          if (OnError != null) {
            AdaptivecurrencyErrorEventArgs errargs = new AdaptivecurrencyErrorEventArgs();
            errargs._ErrorCode = exCode.GetCode();
            errargs._Description = exCode.GetDescription();
            OnError(this, errargs);
          }
          obj.ReportError(exCode);
        }
      }
    }

    /// <summary>Information about errors during data delivery.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireWarning(string errorCode, string severity, string message, string parameter) {
      if (OnWarning != null) {
        AdaptivecurrencyWarningEventArgs e = new AdaptivecurrencyWarningEventArgs();
        e.Charset = ((IEngineState)(obj)).GetCharset();
        e._ErrorCode = errorCode;
        e._Severity = severity;
        e._Message = message;
        e._Parameter = parameter;
        try { OnWarning(this, e); }
        catch (Exception ex) {
          ApiException exCode = new ApiException(ex, -1, "External application error: " + ex.Message);
          // Same order as the other events: OnError first, then ReportError. An exception from
          // OnError skips ReportError.
          if (OnError != null) {
            AdaptivecurrencyErrorEventArgs errargs = new AdaptivecurrencyErrorEventArgs();
            errargs._ErrorCode = exCode.GetCode();
            errargs._Description = exCode.GetDescription();
            OnError(this, errargs);
          }
          obj.ReportError(exCode);
        }
      }
    }
    #endregion

    #region Properties
    /// <summary>
    /// Contains a collection of amounts and currency codes to convert from.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("Contains a collection of amounts and currency codes to convert from.")]
    [Category("AdaptiveCurrency")]
    public SourceCurrencyList ConvertFrom {
      get {
        try {
          // A new list wrapper is built on every get. ApiException surfaces as the base
          // InPayPalException rather than InPayPalAdaptivecurrencyException, which the setters and
          // other properties use.
          return new SourceCurrencyList(obj.GetBaseAmounts(), false);
        }
        catch (ApiException ex) {
          throw new InPayPalException(ex);
        }
      }
    }

    /// <summary>
    /// Manages the properties necessary to connect via a HTTP firewall.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Category("AdaptiveCurrency")]
    [Description("A set of properties related to firewall access.")]
    public Firewall Firewall {
      get {
        try {
          FirewallHandle retVal = (FirewallHandle) obj.GetProxySettings();
          return (retVal != null) ? new Firewall(retVal) : null;
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
      set {
        try {
          // null is passed through, clearing the settings rather than being ignored.
          obj.SetProxySettings((value != null) ? value.Unwrap() : null);
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }
    /// <summary>
    /// Named for the designer's ShouldSerialize convention: the Firewall settings are written only
    /// when the getter returns an object. A failing getter throws out of serialization.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() {
      return this.Firewall != null;
    }

    /// <summary>
    /// Manages the properties necessary to connect via a HTTP proxy.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Category("AdaptiveCurrency")]
    [Description("A set of properties related to proxy access.")]
    public Proxy Proxy {
      get {
        try {
          ProxyBypassRules retVal = (ProxyBypassRules) obj.GetProxy();
          return (retVal != null) ? new Proxy(retVal) : null;
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
      set {
        try {
          obj.SetProxy((value != null) ? value.Unwrap() : null);
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() {
      return this.Proxy != null;
    }

    /// <summary>
    /// Contains a list of the currency conversion results.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [Description("Contains a list of the currency conversion results.")]
    [Category("AdaptiveCurrency")]
    public ConversionEstimateList Results {
      get {
        try {
          // As with ConvertFrom, a new wrapper is built on each read, and errors surface as
          // InPayPalException.
          return new ConversionEstimateList(obj.GetPassword(), true);
        }
        catch (ApiException ex) {
          throw new InPayPalException(ex);
        }
      }
    }

    /// <summary>
    /// Instructs the component to unconditionally accept the supplied server certificate.
    /// </summary>
    [Editor(typeof(nsoftware.InPayPal.CertificateUITypeEditor), typeof(UITypeEditor))]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("AdaptiveCurrency")]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    public Certificate SSLAcceptServerCert {
      get {
        try {
          CertificateHandle retVal = (CertificateHandle) obj.GetClientCertificate();
          return (retVal != null) ? new Certificate(retVal) : null;
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
      set {
        try {
          obj.SetClientCertificate((value != null) ? value.Unwrap() : null);
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
      return this.SSLAcceptServerCert != null;
    }

    /// <summary>
    /// The certificate to be used during SSL negotiation.
    /// </summary>
    [Editor(typeof(nsoftware.InPayPal.CertificateUITypeEditor), typeof(UITypeEditor))]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("AdaptiveCurrency")]
    [Description("The certificate to be used during SSL negotiation.")]
    public Certificate SSLCert {
      get {
        try {
          CertificateHandle retVal = (CertificateHandle) obj.GetSslCertificate();
          return (retVal != null) ? new Certificate(retVal) : null;
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
      set {
        try {
          obj.SetSslCertificate((value != null) ? value.Unwrap() : null);
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
      return this.SSLCert != null;
    }

    /// <summary>
    /// The server certificate for the last established connection.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [ReadOnly(true)]
    [Category("AdaptiveCurrency")]
    [Description("The server certificate for the last established connection.")]
    public Certificate SSLServerCert {
      get {
        try {
          CertificateHandle retVal = (CertificateHandle) obj.GetLastServerCertificate();
          return (retVal != null) ? new Certificate(retVal) : null;
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }
    /// <summary>
    /// SSLServerCert reflects the last connection and is read-only, so it is never written by the
    /// designer.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
      return false;
    }

    /// <summary>
    /// Acknowledgement code received from PayPal.
    /// </summary>
    /// <remarks>
    /// The Acknowledgement code received from PayPal.
    ///
    /// The Return codes are SUCCESS, SUCCESSWITHWARNING, FAILURE, and WARNING.
    /// </remarks>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    [DefaultValue("")]
    [Category("AdaptiveCurrency")]
    [Description("Acknowledgement code received from PayPal.")]
    [ReadOnly(true)]
    public string Ack {
      get {
        try {
          return obj.GetAck();
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }

    /// <summary>
    /// Identification-number issued by PayPal to your requesting application.
    /// </summary>
    /// <remarks>
    /// The Application Id is used internally by PayPal to verify and identify your program. This property must be set prior to sending a request for the Adaptive Payments API.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Category("AdaptiveCurrency")]
    [Description("Your application's identification, which is issued by PayPal.")]
    public string ApplicationId {
      get {
        try {
          return obj.GetApplicationId();
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
      set {
        try {
          obj.SetVersion(value);
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }

    /// <summary>
    /// Third-party permission specification : only required if using Third-Party authorization.
    /// </summary>
    /// <remarks>
    /// The third-party permissions are encapsulated in an account dependent string and can be obtained from the sender's profile at PayPal.
    /// </remarks>
    [Category("AdaptiveCurrency")]
    [DefaultValue("")]
    [Description("Third-party permission specification.")]
    [Browsable(true)]
    public string AuthorizingAccount {
      get {
        try {
          return obj.ProcessErrors();
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
      set {
        try {
          obj.LookupResponse(value);
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }

    /// <summary>
    /// Contains a list of currency codes to convert to.
    /// </summary>
    [Description("Contains a list of currency codes to convert to.")]
    [Category("AdaptiveCurrency")]
    [DefaultValue(null)]
    [Browsable(true)]
    public string[] ConvertTo {
      get {
        try {
          return obj.GetSubject();
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
      set {
        try {
          obj.SetTargetCurrencies(value);
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }

    /// <summary>
    /// A unique device id for the client.
    /// </summary>
    /// <remarks>
    /// This property is required if the request is IP based.
    /// </remarks>
    [Category("AdaptiveCurrency")]
    [Browsable(true)]
    [Description("Client's device ID.")]
    [DefaultValue("")]
    public string DeviceId {
      get {
        try {
          return obj.GetSecret();
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
      set {
        try {
          obj.SetSecret(value);
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }

    /// <summary>
    /// The IP Address of the client. This property is required if the request is IP based.
    /// </summary>
    /// <remarks>
    /// For example, use the format "127.x.x.x".
    /// </remarks>
    [Description("Client's IP address.")]
    [DefaultValue("")]
    [Browsable(true)]
    [Category("AdaptiveCurrency")]
    public string DeviceIP {
      get {
        try {
          return ((EnvelopeServiceBase)(obj)).GetEndpoint();
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
      set {
        try {
          ((EnvelopeServiceBase)(obj)).LookupResponse(value);
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }

    /// <summary>
    /// Whether the component is in an idle state.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    [Category("AdaptiveCurrency")]
    [Description("The current status of the component.")]
    [DefaultValue(true)]
    public bool Idle {
      get {
        try {
          return ((HttpClient)(obj)).GetUseNtlmV2();
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }

    /// <summary>
    /// Password used for communicating with PayPal.
    /// </summary>
    [Browsable(true)]
    [Description("Password for communicating with PayPal.")]
    [Category("AdaptiveCurrency")]
    [DefaultValue("")]
    public string Password {
      get {
        try {
          return ((ApiCallBase)(obj)).GetPassword();
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
      set {
        try {
          ((ApiCallBase)(obj)).SetPassword(value);
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }

    /// <summary>
    /// Value to use with PayPal's Signature Authentication scheme.
    /// </summary>
    /// <remarks>
    /// PayPal allows you to use the Signature Authentication scheme as an alternative to using a Certificate. To use the Signature Authentication scheme you will have to specify a Username, Password, and Signature. You can obtain this information from your PayPal account settings.
    /// </remarks>
    [Browsable(true)]
    [Description("Value to use with PayPal's Signature Authentication scheme.")]
    [DefaultValue("")]
    [Category("AdaptiveCurrency")]
    public string Signature {
      get {
        try {
          return obj.GetSignature();
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
      set {
        try {
          obj.SetSignature(value);
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }

    /// <summary>
    /// A timeout for the component.
    /// </summary>
    /// <remarks>
    /// A timeout for the component.  If the timeout is exceeded during any method, the method will fail and an exception will be thrown.
    /// </remarks>
    [Description("A timeout for the component.")]
    [Browsable(true)]
    [Category("AdaptiveCurrency")]
    [DefaultValue(30)]
    public int Timeout {
      get {
        try {
          return ((ApiClientBase)(obj)).GetTimeout();
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
      set {
        try {
          obj.ApplyBlocking(value);
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }

    /// <summary>
    /// The date on which the response was sent.
    /// </summary>
    /// <remarks>
    /// The Timestamp formatted in UTC/GMT, and as specified by ISO 8601.
    ///
    /// Example = 2006-08-07T19:22:23.515-07:00
    /// </remarks>
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    [Description("The date on which the response was sent.")]
    [ReadOnly(true)]
    [Category("AdaptiveCurrency")]
    public string TimeStamp {
      get {
        try {
          return obj.GetTimestamp();
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }

    /// <summary>
    /// URL for communicating with PayPal.
    /// </summary>
    /// <remarks>
    /// https://svcs.paypal.com - do not set (default) for the Live environment.
    /// https://svcs.sandbox.paypal.com - set for the Sandbox/Developer environment
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("https://svcs.paypal.com")]
    [Category("AdaptiveCurrency")]
    [Description("URL all PayPal transactions are posted to.")]
    public string URL {
      get {
        try {
          return obj.GetBaseUrl();
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
      set {
        try {
          obj.SetBaseUrl(value);
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }

    /// <summary>
    /// User ID for communicating with PayPal.
    /// </summary>
    [Category("AdaptiveCurrency")]
    [Description("User name for communicating with Paypal.")]
    [DefaultValue("")]
    [Browsable(true)]
    public string User {
      get {
        try {
          return ((ApiCallBase)(obj)).GetSubject();
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
      set {
        try {
          obj.SetAuthSubject(value);
        }
        catch (ApiException ex) {
          throw new InPayPalAdaptivecurrencyException(ex);
        }
      }
    }
    #endregion


    #region Methods
    /// <summary>
    ///   Sets or retrieves a configuration setting.
    /// </summary>
    /// <param name="configurationString">
    ///   The configuration setting to set or retrieve.
    /// </param>
    public string Config(string configurationString) {
      // A failed check leaves rtk_pass false, so the check repeats on the next call. If no key was
      // ever set, rtk is passed as null.
      if (!rtk_pass) {
        // Validate the runtime key during methods, if not already validated.
        LicenseRegistry.ValidateKey(32, typeof(Adaptivecurrency), rtk);
        rtk_pass = true;
      }
      // Exact, case-sensitive match. The check still runs before it, and NodeID is answered
      // without consulting the underlying service object.
      if (configurationString == "NodeID") {
        return ConfigDefaults.GetNodeId();
      }
      try {
        return ((IEngineState)(obj)).ApplyConfig(configurationString);
      }
      catch (ApiException ex) {
        throw new InPayPalAdaptivecurrencyException(ex);
      }
    }

    /// <summary>
    /// Converts a currency amount from one currency to another using the exchange rate known at the close of the day.
    /// </summary>
    public void ConvertCurrency() {
      if (!rtk_pass) {
        // Validate the runtime key during methods, if not already validated.
        LicenseRegistry.ValidateKey(32, typeof(Adaptivecurrency), rtk);
        rtk_pass = true;
      }
      try {
        obj.GetServiceName();
      }
      catch (ApiException ex) {
        throw new InPayPalAdaptivecurrencyException(ex);
      }
    }

    /// <summary>
    /// Processes events from the internal message queue.
    /// </summary>
    /// <remarks>
    /// <para>This method processes events from the internal message queue until there are no more messages.</para>
    /// </remarks>
    public void DoEvents() {
      if (!rtk_pass) {
        // Validate the runtime key during methods, if not already validated.
        LicenseRegistry.ValidateKey(32, typeof(Adaptivecurrency), rtk);
        rtk_pass = true;
      }
      try {
        obj.DoEvents();
      }
      catch (ApiException ex) {
        throw new InPayPalAdaptivecurrencyException(ex);
      }
    }

    /// <summary>
    /// Returns the value associated with the header variable specified.
    /// </summary>
    public string GetResponseVar(string name) {
      if (!rtk_pass) {
        // Validate the runtime key during methods, if not already validated.
        LicenseRegistry.ValidateKey(32, typeof(Adaptivecurrency), rtk);
        rtk_pass = true;
      }
      try {
        return ((ApiCallBase)(obj)).LookupResponse(name);
      }
      catch (ApiException ex) {
        throw new InPayPalAdaptivecurrencyException(ex);
      }
    }

    /// <summary>
    /// Interrupt the current method.
    /// </summary>
    public void Interrupt() {
      if (!rtk_pass) {
        // Validate the runtime key during methods, if not already validated.
        LicenseRegistry.ValidateKey(32, typeof(Adaptivecurrency), rtk);
        rtk_pass = true;
      }
      try {
        ((ClientBase)(obj)).GetNtlmCredential();
      }
      catch (ApiException ex) {
        throw new InPayPalAdaptivecurrencyException(ex);
      }
    }

    /// <summary>
    /// Resets all properties and values of the component as at design-time.
    /// </summary>
    public void Reset() {
      if (!rtk_pass) {
        // Validate the runtime key during methods, if not already validated.
        LicenseRegistry.ValidateKey(32, typeof(Adaptivecurrency), rtk);
        rtk_pass = true;
      }
      try {
        obj.ResetState();
      }
      catch (ApiException ex) {
        throw new InPayPalAdaptivecurrencyException(ex);
      }
    }
    #endregion
}

}
namespace nsoftware.InPayPal {

  /// <summary>
  /// Provides licenses for the Adaptivecurrency component.
  /// </summary>
  internal sealed class AdaptivecurrencyExtraValues : LicenseProvider {
    /// <summary><para>Creates a runtime or design-time license.</para></summary>
    /// <param name="context">A <see cref="System.ComponentModel.LicenseContext"/> object that specifies whether you are in design mode or run mode.</param>
    /// <param name="type">A <see cref="System.Type"/> that indicates the requested type.</param>
    /// <param name="instance">The <see cref="System.Object"/> that is requesting the license using the specified type.</param>
    /// <param name="allowExceptions">Specifies whether an exception may be thrown when a valid license could not be granted.</param>
    /// <returns></returns>
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      int v = 0;
      LicenseData lic = null;
      // With no context there is no license, and LicenseManager.Validate treats a null result as a
      // failure.
      if (null == context)
        return null;
      if (context.UsageMode == LicenseUsageMode.Runtime) {
        string rtkey = null;
        try {
          // A null assembly leaves the lookup to the context itself. A SecurityException is
          // treated the same as having no saved key.
          rtkey = context.GetSavedLicenseKey(type, (System.Reflection.Assembly) null);
        }
        catch (System.Security.SecurityException) {
        }
        if (rtkey != null) {
          // The saved key is stored as its bytes in the system default ANSI encoding plus one
          // trailing NUL byte. For example, a four-character ASCII key becomes five bytes.
          lic = new LicenseData(System.Text.Encoding.Default.GetBytes(rtkey + "\0"));
          Adaptivecurrency ctrl = (Adaptivecurrency) instance;
          ctrl.RuntimeLicense = rtkey;
        }
        if (lic != null)
          return lic;
      }
      // This check is always true here, both at design time and at runtime when no saved key was
      // found. The key found in the registry is recorded in the context, so a design-time license
      // context can carry it into the build.
      if (lic == null) {
        string rtk = null;
        try {
          rtk = LicenseRegistry.GetRuntimeKey(32, type, ref v);
        }
        catch (Exception) {
        }
        if (rtk != null) {
          context.SetSavedLicenseKey(type, rtk);
        }
      }
      // Every path with a non-null context returns a license object, so LicenseManager.Validate
      // never fails because of this provider. Key checks come from the LicenseRegistry calls in
      // Adaptivecurrency.
      return new LicenseData(null);
    }
  }

}
namespace nsoftware.InPayPal {

  /// <summary>
  ///  Displays the About box at design-time.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public class AboutAdaptivecurrencyTypeEditor : TypeEditorBase {
    #region Used to display the About box at design-time.
    /// <summary>
    ///   Displays the About box.
    /// </summary>
    /// <param name="context"></param>
    /// <param name="provider"></param>
    /// <param name="value"></param>
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      // 32 is the same value every LicenseRegistry call in Adaptivecurrency passes.
      return ShowAbout(32, context, provider, value);
    }
    #endregion
  }

  /// <summary>
  ///   InPayPalAdaptivepayException
  /// </summary>
  [Serializable]
  public class InPayPalAdaptivepayException : InPayPalException {
    public InPayPalAdaptivepayException() {
    }

    public InPayPalAdaptivepayException(string msg)
      : base(msg) {
    }

    public InPayPalAdaptivepayException(string msg, Exception e)
      : base(msg, e) {
    }
    /// <summary>
    /// Needed so the [Serializable] exception can be rebuilt on deserialization.
    /// </summary>
    protected InPayPalAdaptivepayException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
      : base(info, context) {
    }

    [System.Security.Permissions.SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
    public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context) {
      base.GetObjectData(info, context);
    }

    /// <summary>
    /// Lets library code wrap an ApiException. It is not callable from outside the assembly.
    /// </summary>
    internal InPayPalAdaptivepayException(ApiException e) : base(e) { }
  }

  /// <summary>
  ///   The event args.
  /// </summary>
  public class AdaptivepayErrorEventArgs : EventArgs {
    /// <summary>
    /// The internal fields are filled by the code raising the event. Handlers see them through
    /// read-only properties. Charset stays null unless set.
    /// </summary>
    internal string Charset = null;
    public int ErrorCode {
      get { return _ErrorCode; }
    }
    internal int _ErrorCode = 0;
    public string Description {
      get { return _Description; }
    }
    internal string _Description = null;
  }

}
