using System;
using App.Certificates;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Windows.Forms;
using System.Web.Compilation;

namespace nsoftware.InPayPal {
/// <summary>The PayPal control lets you make NVP PayPal transactions. The control will work for any PayPal transaction using the NVP API. This includes making a payment, charging a vaulted credit card, encrypting buttons to be displayed on a webpage or going through a shopping cart process. Transactions can also be sent as secure token payments using Express Checkout. </summary>
[LicenseProviderAttribute(typeof(PaypalrequestExtraValues)), DefaultEvent("OnSSLStatus")]
public class Paypalrequest : System.Web.UI.Control, App.Certificates.IErrorReporter, App.Certificates.IComponentSettings
{
  /// <summary>
  /// Lock token for LicenseManager.LockContext and UnlockContext. Both calls must pass this same
  /// object, or the unlock fails and the context stays locked.
  /// </summary>
  static readonly object licenseManagerLock = new object();
  object syncObj;
	private static object GetHttpContextBase()
	{
		return System.Web.HttpContext.Current;
	}

	private static object GetHttpContext()
	{
		// httpCtx is never assigned, so this always falls back to HttpContext.Current. Any
		// exception counts as having no web context.
		try { return httpCtx?? GetHttpContextBase(); } catch { return null; }
	}
	static object httpCtx = null;
App.Certificates.ExpressCheckoutOperation obj;
 private string rtk;
License lob;
  /// <summary>
  /// Format arguments are {0} the control itself (its ToString), {1} its ID and {2} the product
  /// text.
  /// </summary>
  static string aspxRenderTemplate = "<div style='display:inline-block;padding:4px;font:messagebox;color:buttontext;background-color:buttonface;border:solid 1px;border-color:buttonhighlight buttonshadow buttonshadow buttonhighlight;white-space:nowrap;'><b>{0}</b> - {1}<br/>{2}</div>";
  /// <summary>The PayPal control lets you make NVP PayPal transactions. The control will work for any PayPal transaction using the NVP API. This includes making a payment, charging a vaulted credit card, encrypting buttons to be displayed on a webpage or going through a shopping cart process. Transactions can also be sent as secure token payments using Express Checkout. </summary>
  public Paypalrequest() : this(null, null) {}
  /// <summary>The PayPal control lets you make NVP PayPal transactions. The control will work for any PayPal transaction using the NVP API. This includes making a payment, charging a vaulted credit card, encrypting buttons to be displayed on a webpage or going through a shopping cart process. Transactions can also be sent as secure token payments using Express Checkout. </summary>
  public Paypalrequest(string rtk) : this(null, rtk) {}
  /// <summary>The PayPal control lets you make NVP PayPal transactions. The control will work for any PayPal transaction using the NVP API. This includes making a payment, charging a vaulted credit card, encrypting buttons to be displayed on a webpage or going through a shopping cart process. Transactions can also be sent as secure token payments using Express Checkout. </summary>
  public Paypalrequest(System.ComponentModel.IContainer container) : this(container, null) {}
/// <summary>
/// Set once any license check has passed. Until then every public method validates rtk before it
/// does any work.
/// </summary>
bool rtk_pass = false;

/// <summary>The PayPal control lets you make NVP PayPal transactions. The control will work for any PayPal transaction using the NVP API. This includes making a payment, charging a vaulted credit card, encrypting buttons to be displayed on a webpage or going through a shopping cart process. Transactions can also be sent as secure token payments using Express Checkout. </summary>
  public Paypalrequest(System.ComponentModel.IContainer container, string rtk) {
    
    // Adding to the container lets the container dispose this control along with its other
    // components.
    if (container != null)  {
		container.Add(this);
	}



    // ApiException is swallowed so a failed default still lets construction and the license checks
    // go ahead.
    try 
    {
		syncObj = new object();
		obj = new App.Certificates.ExpressCheckoutOperation(this, syncObj);
      
      // These values must match the DefaultValue attributes on Method, Password, Signature,
      // Timeout, URL and User. If they differ, the designer writes every one of them into the
      // page.
      obj.FindInBuffer("");
      obj.SetPassword("");
      obj.SetSignature("");
      obj.ApplyBlocking(30);
      obj.SetUrl("https://api-3t.paypal.com/nvp");
      obj.SetUser("");
    }
    catch (App.Certificates.ApiException ) 
    {
    }
    
    // An already licensed runtime skips every other check.
    if (App.Certificates.IEngineState.IsRuntimeLicensed()) 
    {
      rtk_pass = true;
      return;
    }
    // An explicit key is checked right away. If it is rejected the constructor throws, and
    // rtk_pass stays false.
    if (rtk != null) {
      this.rtk = rtk;
      LicenseRegistry.ValidateRuntimeKey(21, typeof(Paypalrequest), rtk);
      rtk_pass = true;
      return;
    }
    // In a live web request the current license context is swapped for the runtime context. The
    // lock on typeof(LicenseManager) keeps instances created at the same time from swapping it in
    // parallel.
    if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) 
    {
      lock(typeof(LicenseManager)) 
      {
        LicenseContext licenseContext = LicenseManager.CurrentContext;
        try {
          LicenseManager.CurrentContext = new App.Certificates.RuntimeLicenseContext();    
          LicenseManager.LockContext(licenseManagerLock);
          LicenseManager.Validate(typeof(Paypalrequest), this);
        
        }
        catch (Exception e)
        {
          // A failed check is dropped here, so rtk_pass stays false and the first method call
          // validates rtk instead. rtk may be null at that point.
          return;
        }
        finally
        {
          // Unlock comes before restoring the context, because CurrentContext cannot be set while
          // it is locked.
          LicenseManager.UnlockContext(licenseManagerLock);
          LicenseManager.CurrentContext = licenseContext;
        }
      }
    }
    else 
      lob = LicenseManager.Validate(typeof(Paypalrequest), this);
  }
  /// <summary>
  /// lob is set to null so a second Dispose does not dispose the license twice. obj is not set to
  /// null, so a repeated call disposes it again.
  /// </summary>
  private void MyDispose() {
    if (lob != null) {
      lob.Dispose();
      lob = null;
    }
    if (obj != null) 
      obj.Dispose();

  }

[Browsable(false), DefaultValue(""), Category("PayPalRequest"), Description("Runtime license key (derived automatically from the development license).")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public string RuntimeLicense
  {
    // A key made from the development license is cached in rtk. A failure returns "" and never
    // null, and the next call tries again.
    get {
      if (rtk != null && rtk.Length > 0) return rtk;
      try {
        int ignored = 0;
        rtk = LicenseRegistry.GetRuntimeKey(21, typeof(Paypalrequest), ref ignored);
      } catch (Exception ) { }
      return (rtk == null ? "" : rtk);
    }
    // Null or empty values are ignored, so the serialized designer default "" cannot wipe a key.
    // "-" is the only way to clear it: it is stored first and then reset to null.
    set {
      if (value != null && value.Length > 0) rtk = value;
	  if (value == "-") rtk = null;
    }
  }

  public delegate void OnErrorHandler(object sender, PaypalrequestErrorEventArgs e);
  public delegate void OnSSLServerAuthenticationHandler(object sender, PaypalrequestSSLServerAuthenticationEventArgs e);
  public delegate void OnSSLStatusHandler(object sender, PaypalrequestSSLStatusEventArgs e);

  /// <summary>Runs when the control is disposed.</summary>
  public override void Dispose() 
  {
    // base.Dispose runs even when MyDispose throws.
    try { MyDispose(); }
    finally { base.Dispose(); }
  }
	
	/// <summary> Renders the control.</summary>
	protected override void Render(HtmlTextWriter output)
	{
		// Output is written only without an HttpContext, that is inside the designer. At runtime
		// the control renders nothing.
		if (System.Web.HttpContext.Current == null)
		{
			output.Write(string.Format(aspxRenderTemplate, this, ID, "PayPal Integrator 2016 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
		}
	}

/// <summary>Information about the component. Click to visit the product web page.</summary>
[ParenthesizePropertyName(true), DefaultValue("PayPal Integrator 2016 - www.vendor.example"), Description("Information about the component. Click to visit the product web page."), Editor(typeof(AboutPaypalrequestTypeEditor), typeof(UITypeEditor))]
	public string About {
	
		get {
			return "PayPal Integrator 2016 [Build 6446]";
		}

		// The setter discards the value. It exists only so the property grid treats About as
		// editable and can open its editor.
		set { }
}

#region Events

/// <summary>Information about errors during data delivery. </summary>
  [Description("Information about errors during data delivery.")]
  public event OnErrorHandler OnError;

  /// <summary>Fired after the server presents its certificate to the client. </summary>
  [Description("Fired after the server presents its certificate to the client.")]
  public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

  /// <summary>Shows the progress of the secure connection. </summary>
  [Description("Shows the progress of the secure connection.")]
  public event OnSSLStatusHandler OnSSLStatus;

#endregion

#region Properties

	/// <summary>
	///   Gets or sets an object that can be used to synchronize access to this component.
	/// </summary>
	[Browsable(false), Description("Gets or sets an object that can be used to synchronize access to this component.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public object SyncRoot
	{
		get { return ((App.Certificates.IEngineState)obj).GetSyncRoot(); }
		set { ((App.Certificates.ProxySocket)obj).SetOwner(value); }
	}

#endregion

  /// <summary>Information about errors during data delivery. </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireError(int errorCode, string description)
  {
    // Event args are built only when a handler is attached. An exception from a handler is wrapped
    // with code -1 and passed to obj.ReportError. It is not raised again through OnError.
    if (OnError != null) {
      PaypalrequestErrorEventArgs e = new PaypalrequestErrorEventArgs();
	e.Charset = ((App.Certificates.IEngineState)obj).GetCharset();
      e._ErrorCode = errorCode;
      e._Description = description;
      try {
        OnError(this, e);
      }
      catch(Exception ex) {
        App.Certificates.ApiException exc_ = new App.Certificates.ApiException(ex, -1, "External application error: " + ex.Message);
        obj.ReportError(exc_);
      }
    }
  }

  /// <summary>Fired after the server presents its certificate to the client. </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
  {
    // accept is an in/out box holding at least one element. accept[0] seeds e.Accept and gets the
    // handler's choice back.
    if (OnSSLServerAuthentication != null) {
      PaypalrequestSSLServerAuthenticationEventArgs e = new PaypalrequestSSLServerAuthenticationEventArgs();
	e.Charset = ((App.Certificates.IEngineState)obj).GetCharset();
      e._CertEncodedB = certEncoded;
      e._CertSubject = certSubject;
      e._CertIssuer = certIssuer;
      e._Status = status;
      e._Accept = accept[0];
      try {
        OnSSLServerAuthentication(this, e);
      }
      catch(Exception ex) {
        App.Certificates.ApiException exc_ = new App.Certificates.ApiException(ex, -1, "External application error: " + ex.Message);
        // A handler failure goes to OnError first and then to obj.ReportError. These error args
        // carry no Charset.
        if (OnError != null) {
          PaypalrequestErrorEventArgs ex_ = new PaypalrequestErrorEventArgs();
          ex_._ErrorCode = exc_.GetErrorCode();
          ex_._Description = exc_.GetDescription();
          OnError(this, ex_);
        }
        obj.ReportError(exc_);
      }
      // This runs even when the handler threw, so any change it made to Accept before throwing
      // still counts.
      accept[0] = e._Accept;
    }
  }

  /// <summary>Shows the progress of the secure connection. </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLStatus(string message)
  {
    if (OnSSLStatus != null) {
      PaypalrequestSSLStatusEventArgs e = new PaypalrequestSSLStatusEventArgs();
	e.Charset = ((App.Certificates.IEngineState)obj).GetCharset();
      e._Message = message;
      try {
        OnSSLStatus(this, e);
      }
      catch(Exception ex) {
        App.Certificates.ApiException exc_ = new App.Certificates.ApiException(ex, -1, "External application error: " + ex.Message);
        if (OnError != null) {
          PaypalrequestErrorEventArgs ex_ = new PaypalrequestErrorEventArgs();
          ex_._ErrorCode = exc_.GetErrorCode();
          ex_._Description = exc_.GetDescription();
          OnError(this, ex_);
        }
        obj.ReportError(exc_);
      }
    }
  }

/// <summary>A set of properties related to firewall access.</summary>
[Category("PayPalRequest"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("A set of properties related to firewall access."), Browsable(true)]
  public Firewall Firewall
  {
    get {
      try {
        // Every read wraps the handle in a new Firewall, or returns null when there is none.
        // ApiException comes out as InPayPalPaypalrequestException.
        App.Certificates.FirewallHandle val__ = obj.GetProxySettings();
        return (val__ == null ? null : new Firewall(val__));
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
    set {
      try {
        obj.SetProxySettings((value == null ? null : value.Unwrap()));
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
  }
  /// <summary>
  /// The designer calls this by naming convention. It reads Firewall, so an ApiException from the
  /// getter surfaces during serialization.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeFirewall() { return (this.Firewall != null); }

  /// <summary>A set of properties related to proxy access.</summary>
  [Category("PayPalRequest"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("A set of properties related to proxy access."), Browsable(true)]
    public Proxy Proxy
  {
    get {
      try {
        App.Certificates.ProxyBypassRules val__ = obj.GetProxy();
        return (val__ == null ? null : new Proxy(val__));
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
    set {
      try {
        obj.SetProxy((value == null ? null : value.Unwrap()));
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeProxy() { return (this.Proxy != null); }

  /// <summary>A collection of name-value pair parameters for the current request.</summary>
  [Category("PayPalRequest"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("A collection of name-value pair parameters for the current request."), Browsable(false)]
    public NVPParamList RequestParams
  {
    get {
      try {
        // A new wrapper is made on each read. Failures raise the base InPayPalException, not the
        // control's own exception type.
        return new NVPParamList(obj.GetRequestParameters(), false);
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalException(e_);
      }
    }
  }

  /// <summary>A collection of name-value pair parameters returned by the server after the last request.</summary>
  [Category("PayPalRequest"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("A collection of name-value pair parameters returned by the server after the last request."), Browsable(false)]
    public NVPParamList ResponseParams
  {
    get {
      try {
        return new NVPParamList(obj.GetResponseParameters(), true);
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalException(e_);
      }
    }
  }

  /// <summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
  [Category("PayPalRequest"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate."), Browsable(true), Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
    public Certificate SSLAcceptServerCert
  {
    get {
      try {
        App.Certificates.CertificateHandle val__ = obj.GetClientCertificate();
        return (val__ == null ? null : new Certificate(val__));
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
    set {
      try {
        obj.SetClientCertificate((value == null ? null : value.Unwrap()));
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLAcceptServerCert() { return (SSLAcceptServerCert != null); }

  /// <summary>The certificate to be used during SSL negotiation.</summary>
  [Category("PayPalRequest"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("The certificate to be used during SSL negotiation."), Browsable(true), Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
    public Certificate SSLCert
  {
    get {
      try {
        App.Certificates.CertificateHandle val__ = obj.GetSslCertificate();
        return (val__ == null ? null : new Certificate(val__));
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
    set {
      try {
        obj.SetSslCertificate((value == null ? null : value.Unwrap()));
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLCert() { return (SSLCert != null); }

  /// <summary>The server certificate for the last established connection.</summary>
  [Category("PayPalRequest"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("The server certificate for the last established connection."), Browsable(true), ReadOnly(true)]
    public Certificate SSLServerCert
  {
    get {
      try {
        App.Certificates.CertificateHandle val__ = obj.GetLastServerCertificate();
        return (val__ == null ? null : new Certificate(val__));
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
  }
  /// <summary>
  /// Never serialized, because it only describes the last connection and is read-only.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLServerCert() { return false; }

  /// <summary>Acknowledgement code received from PayPal.</summary>
  [Category("PayPalRequest"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Acknowledgement code received from PayPal."), Browsable(true), ReadOnly(true), DefaultValue("")]
    public string Ack
  {
    get {
      try {
        return obj.GetAck();
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
  }

  /// <summary>The current status of the component.</summary>
  [Category("PayPalRequest"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("The current status of the component."), Browsable(true), ReadOnly(true), DefaultValue(true)]
    public bool Idle
  {
    get {
      try {
        return ((App.Certificates.HttpClient)obj).GetUseNtlmV2();
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
  }

  /// <summary>The method of the outgoing request.</summary>
  [Category("PayPalRequest"), Description("The method of the outgoing request."), Browsable(true), DefaultValue("")]
    public string Method
  {
    get {
      try {
        return obj.GetBufferedValue();
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
    set {
      try {
        obj.FindInBuffer(value);
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
  }

  /// <summary>Password for communicating with PayPal.</summary>
  [Category("PayPalRequest"), Description("Password for communicating with PayPal."), Browsable(true), DefaultValue("")]
    public string Password
  {
    get {
      try {
        return obj.GetPassword();
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
    set {
      try {
        obj.SetPassword(value);
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
  }

  /// <summary>Value to use with PayPal's Signature Authentication scheme.</summary>
  [Category("PayPalRequest"), Description("Value to use with PayPal's Signature Authentication scheme."), Browsable(true), DefaultValue("")]
    public string Signature
  {
    get {
      try {
        return obj.GetSignature();
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
    set {
      try {
        obj.SetSignature(value);
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
  }

  /// <summary>A timeout for the component.</summary>
  [Category("PayPalRequest"), Description("A timeout for the component."), Browsable(true), DefaultValue(30)]
    public int Timeout
  {
    get {
      try {
        return ((App.Certificates.ApiClientBase)obj).GetTimeout();
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
    set {
      try {
        obj.ApplyBlocking(value);
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
  }

  /// <summary>URL all PayPal payment transactions are posted to.</summary>
  [Category("PayPalRequest"), Description("URL all PayPal payment transactions are posted to."), Browsable(true), DefaultValue("https://api-3t.paypal.com/nvp")]
    public string URL
  {
    get {
      try {
        return obj.GetUrl();
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
    set {
      try {
        obj.SetUrl(value);
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
  }

  /// <summary>User name for communicating with Paypal.</summary>
  [Category("PayPalRequest"), Description("User name for communicating with Paypal."), Browsable(true), DefaultValue("")]
    public string User
  {
    get {
      try {
        return obj.GetUser();
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
    set {
      try {
        obj.SetUser(value);
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
  }

  /// <summary>Adds a parameter to the request.</summary>
  public void AddRequestParam(string varName, string varValue)
  {
    // The license is checked lazily on the first call. rtk_pass is set only after validation
    // succeeds, so a rejected key throws again on every call.
    if (!rtk_pass) {
      LicenseRegistry.ValidateRuntimeKey(21, typeof(Paypalrequest), rtk);
      rtk_pass = true;
    }
    try {
      obj.AddRequestParameter2(varName, varValue);
    }
    catch (App.Certificates.ApiException e_) {
      throw new InPayPalPaypalrequestException(e_);
    }
  }

  /// <summary>Sets or retrieves a configuration setting.</summary>
  public string Config(string configurationString)
  {
    if (!rtk_pass) {
      LicenseRegistry.ValidateRuntimeKey(21, typeof(Paypalrequest), rtk);
      rtk_pass = true;
    }
    // "NodeID" is answered locally and never reaches obj. Every other string goes to
    // obj.Configure.
    if (configurationString == "NodeID") {
  return ConfigDefaults.GetNodeId();
    }
    else {
      try {
        return ((App.Certificates.IEngineState)obj).Configure(configurationString);
      }
      catch (App.Certificates.ApiException e_) {
        throw new InPayPalPaypalrequestException(e_);
      }
    }
  }

  /// <summary>Processes events from the internal message queue.</summary>
  public void DoEvents()
  {
    if (!rtk_pass) {
      LicenseRegistry.ValidateRuntimeKey(21, typeof(Paypalrequest), rtk);
      rtk_pass = true;
    }
    try {
      obj.ProcessEvents();
    }
    catch (App.Certificates.ApiException e_) {
      throw new InPayPalPaypalrequestException(e_);
    }
  }

  /// <summary>Returns the value of the specified response parameter.</summary>
  public string GetResponseParam(string name)
  {
    if (!rtk_pass) {
      LicenseRegistry.ValidateRuntimeKey(21, typeof(Paypalrequest), rtk);
      rtk_pass = true;
    }
    try {
      return obj.GetResponseInt(name);
    }
    catch (App.Certificates.ApiException e_) {
      throw new InPayPalPaypalrequestException(e_);
    }
  }

  /// <summary>Returns the value of the specified response variable.</summary>
  public string GetResponseVar(string name)
  {
    if (!rtk_pass) {
      LicenseRegistry.ValidateRuntimeKey(21, typeof(Paypalrequest), rtk);
      rtk_pass = true;
    }
    try {
      return obj.GetResponseVariable(name);
    }
    catch (App.Certificates.ApiException e_) {
      throw new InPayPalPaypalrequestException(e_);
    }
  }

  /// <summary>Interrupt the current method.</summary>
  public void Interrupt()
  {
    if (!rtk_pass) {
      LicenseRegistry.ValidateRuntimeKey(21, typeof(Paypalrequest), rtk);
      rtk_pass = true;
    }
    try {
      ((App.Certificates.ClientBase)obj).GetNtlmCredential();
    }
    catch (App.Certificates.ApiException e_) {
      throw new InPayPalPaypalrequestException(e_);
    }
  }

  /// <summary>Cancel the last operation.</summary>
  public void Reset()
  {
    if (!rtk_pass) {
      LicenseRegistry.ValidateRuntimeKey(21, typeof(Paypalrequest), rtk);
      rtk_pass = true;
    }
    try {
      obj.ResetState();
    }
    catch (App.Certificates.ApiException e_) {
      throw new InPayPalPaypalrequestException(e_);
    }
  }

  /// <summary>Sends the current request.</summary>
  public void SendRequest()
  {
    if (!rtk_pass) {
      LicenseRegistry.ValidateRuntimeKey(21, typeof(Paypalrequest), rtk);
      rtk_pass = true;
    }
    try {
      obj.SubmitRequest();
    }
    catch (App.Certificates.ApiException e_) {
      throw new InPayPalPaypalrequestException(e_);
    }
  }


}

/// <summary>
/// License provider behind LicenseProviderAttribute. At runtime it takes the key saved in the
/// license context. At design time it gets a key from the registry and saves it into the context.
/// </summary>
internal sealed class PaypalrequestExtraValues : LicenseProvider {
  public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
    int ignored = 0;
    App.Certificates.LicenseData l = null;
    if (null == context)  return null;
    if (context.UsageMode == LicenseUsageMode.Runtime) 
    {
      string key = null;
      try {
        // A SecurityException while reading the saved key counts as no key, and the lookup below
        // is used instead.
        key = context.GetSavedLicenseKey(type, null);
      } catch (System.Security.SecurityException ) {}
      if (key != null) 
      {
        // The key is stored as null-terminated bytes in the system default encoding, for example
        // "ab" becomes 'a','b',0. It is also copied into the instance's RuntimeLicense, which
        // assumes instance is a Paypalrequest.
        l = new App.Certificates.LicenseData(System.Text.Encoding.Default.GetBytes(key + "\0"));
        Paypalrequest c = (Paypalrequest)instance;
        c.RuntimeLicense = key;
      }
      if (l != null) return l;
    }
    if (l == null) 
    {
      string key = null;
      try {
        key = App.Certificates.LicenseRegistry.GetRuntimeKey(21, type, ref ignored);
      }
      catch (Exception ) {}
      if (key != null) 
      {
        // Saving the key into the context is what carries it into the runtime license for a
        // compiled application.
        context.SetSavedLicenseKey(type, key);
      }
    }
    // A non-null license is always returned unless context is null, so LicenseManager.Validate
    // does not fail here for lack of a key.
    return new App.Certificates.LicenseData(null);
  }
}

[ComVisible(false)]
public class AboutPaypalrequestTypeEditor : App.Certificates.TypeEditorBase {
	public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
		// The product number passed here is the same 21 used in every licensing call of this
		// control.
		return ShowAboutBox(21, context, provider, value);
	}
}

/// <summary>The exception that is thrown when there is an error with the PayPal control.</summary>
[Serializable]
public class InPayPalReauthcaptureException : InPayPalException
{
	public InPayPalReauthcaptureException() : base()
  {
	}

	public InPayPalReauthcaptureException(string msg) : base(msg)
  {
	}

	public InPayPalReauthcaptureException(string msg, Exception e) : base(msg, e)
  {
	}

  protected InPayPalReauthcaptureException(SerializationInfo info, StreamingContext context) : base(info, context)
  {
  }

	/// <summary>
	/// Keeps the formatter permission demand of the base override. No fields are added beyond the
	/// base exception.
	/// </summary>
	[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
	public override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		base.GetObjectData(info, context);
	}

  /// <summary>
  /// Wraps an internal ApiException so callers see only this library's exception types.
  /// </summary>
  internal InPayPalReauthcaptureException(App.Certificates.ApiException e) : base (e) {}

}

/// <summary>Information about errors during data delivery. </summary>
public class ReauthcaptureErrorEventArgs : EventArgs {
      /// <summary>
      /// Charset stays null unless the control that raises the event sets it.
      /// </summary>
      internal string Charset = null;
  /// <summary>The error code sent by the service.</summary>
  public int ErrorCode {
    get { return _ErrorCode; }
  }
  internal int _ErrorCode;

  /// <summary>The error message from the service.</summary>
  public string Description {
    get { return _Description; }
  }
  internal string _Description;

  public ReauthcaptureErrorEventArgs() {
  }

}

/// <summary>Fired after the server presents its certificate to the client. </summary>
public class ReauthcaptureSSLServerAuthenticationEventArgs : EventArgs {
      internal string Charset = null;
  /// <summary>The contents of the certificate sent by the server.</summary>
  public byte[] CertEncodedB {
    get { return _CertEncodedB; }
  }
  internal byte[] _CertEncodedB;

  /// <summary>The contents of the certificate sent by the server.</summary>
  public string CertEncoded {
    // Encoded again from CertEncodedB with Charset on every read. A null Charset is passed as is.
    get { return CertificateEncoder.EncodeToString(CertEncodedB, Charset); }
  }

  /// <summary>The subject of the certificate sent by the server.</summary>
  public string CertSubject {
    get { return _CertSubject; }
  }
  internal string _CertSubject;

  /// <summary>The issuer of the certificate sent by the server.</summary>
  public string CertIssuer {
    get { return _CertIssuer; }
  }
  internal string _CertIssuer;

  /// <summary>The status of the certificate sent by the server.</summary>
  public string Status {
    get { return _Status; }
  }
  internal string _Status;

  /// <summary>You may set this option to false in order to discontinue connection with the server.</summary>
  public bool Accept {
    // A handler sets this to false to refuse the server certificate. The value is copied back to
    // the caller after the handler returns.
    get { return _Accept; }
    set { _Accept = value; }
  }
  internal bool _Accept;

  public ReauthcaptureSSLServerAuthenticationEventArgs() {
  }

}

/// <summary>Shows the progress of the secure connection. </summary>
public class ReauthcaptureSSLStatusEventArgs : EventArgs {
      internal string Charset = null;
  /// <summary>The text of a received status message.</summary>
  public string Message {
    get { return _Message; }
  }
  internal string _Message;

  public ReauthcaptureSSLStatusEventArgs() {
  }

}

}
