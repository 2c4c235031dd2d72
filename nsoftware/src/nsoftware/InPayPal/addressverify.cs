/*
 * Exposes a PayPal address-verification engine as an ASP.NET control. Every property and method
 * forwards to the single AddressVerifyRequest held in obj and rethrows any ApiException as
 * InPayPalAddressverifyException. The public methods first run a runtime-key validation that
 * happens at most once per instance, tracked by rtk_pass. The engine calls back into FireError,
 * FireSSLServerAuthentication and FireSSLStatus, which build event-args objects, invoke the
 * registered handlers and send handler exceptions back to the engine through ReportError. Inputs
 * such as Email, StreetAddress and ZipCode are set before VerifyAddress, and read-only properties
 * such as Ack and ZipMatch return what the engine holds.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using App.Certificates;

namespace nsoftware.InPayPal {
/// <summary>
/// Raised by the Addressverify members whenever the engine throws ApiException. The internal
/// ApiException constructor below is the one every catch block in that class uses.
/// </summary>
[Serializable]
public class InPayPalAddressverifyException : InPayPalException {
  public InPayPalAddressverifyException() {}
  public InPayPalAddressverifyException(string msg) : base(msg) {}
  public InPayPalAddressverifyException(string msg, Exception e) : base(msg, e) {}
  /// <summary>
  /// Serialization constructor, so a [Serializable] exception can be rebuilt when it is
  /// deserialized.
  /// </summary>
  protected InPayPalAddressverifyException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

  /// <summary>
  /// Adds no fields of its own. It restates the base implementation under a demand for
  /// serialization-formatter permission.
  /// </summary>
  [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
  public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
    base.GetObjectData(info, context);
  }

  /// <summary>
  /// Converts an engine ApiException. Each catch block in Addressverify goes through this
  /// constructor.
  /// </summary>
  internal InPayPalAddressverifyException(ApiException e) : base(e) {}
}

/// <summary>
/// Arguments for OnError. Handlers can only read ErrorCode and Description, which the Fire methods
/// fill through the internal fields.
/// </summary>
public class AddressverifyErrorEventArgs : EventArgs {
  public int ErrorCode { get { return _ErrorCode; } }
  public string Description { get { return _Description; } }

  internal string Charset = null;
  internal int _ErrorCode = 0;
  internal string _Description = null;
  
  public AddressverifyErrorEventArgs() {}
}

/// <summary>
/// Arguments for OnSSLServerAuthentication. Accept is the only member a handler can change, and
/// FireSSLServerAuthentication copies it back to the engine after the handlers return.
/// </summary>
public class AddressverifySSLServerAuthenticationEventArgs : EventArgs {
  public byte[] CertEncodedB { get { return _CertEncodedB; } }
  /// <summary>
  /// Converts the raw bytes on every read, using the Charset that FireSSLServerAuthentication
  /// copied from the engine.
  /// </summary>
  public string CertEncoded { get { return CertificateEncoder.BytesToString(CertEncodedB, Charset); } }
  public string CertSubject { get { return _CertSubject; } }
  public string CertIssuer { get { return _CertIssuer; } }
  public string Status { get { return _Status; } }
  public bool Accept { get { return _Accept; } set { _Accept = value; }  }

  internal string Charset = null;
  internal byte[] _CertEncodedB = null;
  internal string _CertSubject = null;
  internal string _CertIssuer = null;
  internal string _Status = null;
  /// <summary>
  /// Seeded from accept[0] before the handlers run, so leaving Accept untouched keeps the engine's
  /// own decision.
  /// </summary>
  internal bool _Accept = false;
  
  public AddressverifySSLServerAuthenticationEventArgs() {}
}

/// <summary>
/// Arguments for OnSSLStatus, carrying only a progress message.
/// </summary>
public class AddressverifySSLStatusEventArgs : EventArgs {
  public string Message { get { return _Message; } }

  internal string Charset = null;
  internal string _Message = null;
  
  public AddressverifySSLStatusEventArgs() {}
}

/// <summary>
/// LicenseManager.Validate in the constructor looks up this attribute to ask
/// AddressverifyExtraValues for the license.
/// </summary>
[LicenseProviderAttribute(typeof(AddressverifyExtraValues))]
[DefaultEvent("OnSSLStatus")]
public class Addressverify : System.Web.UI.Control, IResponseErrorReporter, IComponentSettings {
  /// <summary>
  /// Key passed to LockContext and UnlockContext. While it is held, LicenseManager.CurrentContext
  /// can only be changed by code holding the same object.
  /// </summary>
  private static readonly Object licenseManagerLock = new Object();
  private static Object httpCtx = null;

  private static Object GetHttpContextBase() {
    return HttpContext.Current;
  }

  /// <summary>
  /// Returns httpCtx when it is set and HttpContext.Current otherwise. Any exception yields null,
  /// which the constructor treats as running outside a web request.
  /// </summary>
  private static Object GetHttpContext() {
    try {
      return httpCtx ?? GetHttpContextBase();
    } catch {
      return null;
    }
  }

 /// <summary>
 /// Each shorter constructor delegates to the (container, rtk) constructor, passing null for what
 /// it omits.
 /// </summary>
 public Addressverify() : this(null, null)
 {}
 public Addressverify(String rtk) : this(null, rtk)
 {}
 public Addressverify(IContainer container) : this(container, null)
 {}

 /// <summary>
 /// The engine that every property, method and callback uses. It is created once in the constructor
 /// together with syncObj.
 /// </summary>
 private AddressVerifyRequest obj;
 private Object syncObj;
 private String rtk;

 /// <summary>
 /// Becomes true once a runtime key has been validated or license checking is disabled. The public
 /// methods test it so that ValidateRuntimeKey runs at most once after a success.
 /// </summary>
 private bool rtk_pass = false;
 public Addressverify(IContainer container, String rtk) {
  // Registering with the container lets the container dispose this control along with its other
  // components.
  if (container != null) container.Add(this);
  // Applies the defaults to the engine. An ApiException during setup is swallowed, so construction
  // continues with whatever defaults were applied before the failure.
  try {
   this.syncObj = new Object();
   this.obj = new AddressVerifyRequest(this, syncObj);
   
   obj.SetEmail("");
   obj.SetPassword("");
   obj.SetSignature("");
   obj.SetStreetAddress("");
   // The Timeout setter also goes through ApplyBlocking, so this gives the default of 30 that
   // matches Timeout's DefaultValue.
   obj.ApplyBlocking(30);
   // Default endpoint, the same value as the URL property's DefaultValue.
   obj.SetUrl("https://api-3t.paypal.com/nvp");
   obj.SetAuthSubject("");
   obj.SetZipCode("");
  } catch (ApiException) {
  }
  
        // License branches are tried in order. First disabled checking, then an explicit key, then
        // a runtime check inside a web request, and otherwise a plain LicenseManager.Validate
        // whose result is kept in lob.
        if (IEngineState.IsLicenseCheckDisabled()) {
    rtk_pass = true;
        } else if (rtk != null) {
    // The explicit key is stored before validation so RuntimeLicense returns it.
    // ValidateRuntimeKey is outside any try, so if it throws, the exception leaves the constructor
    // and rtk_pass stays false.
    this.rtk = rtk;
    LicenseRegistry.ValidateRuntimeKey(10, typeof(Addressverify), rtk);
    rtk_pass = true;
  } else if (GetHttpContext() != null 
    && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
   // Locking on the LicenseManager type serialises the swap of the process-wide CurrentContext
   // among threads that lock the same type.
   lock (typeof(System.ComponentModel.LicenseManager)) {
    System.ComponentModel.LicenseContext prev_context = System.ComponentModel.LicenseManager.CurrentContext;
    try {
     // Inside a web request the validation runs against a RuntimeLicenseContext, which is locked
     // with licenseManagerLock until the finally block.
     System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext ();
     System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
     System.ComponentModel.LicenseManager.Validate(typeof(Addressverify), this);
    } catch (System.Exception ex) {
    } finally {
     // Unlocking and then restoring the previous context leaves LicenseManager as other components
     // expect. Any validation exception above has already been swallowed, so construction still
     // succeeds and lob stays null on this path.
     System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
             System.ComponentModel.LicenseManager.CurrentContext = prev_context;
         }
   }
  } else
   lob = System.ComponentModel.LicenseManager.Validate(typeof(Addressverify), this);
  }
  
 /// <summary>
 /// The runtime key for this instance, which AddressverifyExtraValues also assigns at runtime.
 /// </summary>
 [DefaultValue("")]
 [Browsable(false)]
 [Description("Runtime license key (derived automatically from the development license).")]
 [Category("AddressVerify"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
 public String RuntimeLicense {
  get {
   // A non-empty stored key wins. Otherwise the key is looked up from LicenseRegistry and cached
   // in rtk; a lookup failure is ignored and "" is returned.
   if (rtk != null && rtk.Length > 0) return rtk;
   try {
    int license_code = 0;
    rtk = LicenseRegistry.GetLicenseKey(10, typeof(Addressverify), ref license_code);
   } catch (System.Exception) { 
   }
   
   return rtk == null ? "" : rtk;
  }

  // Null and empty values are ignored. "-" is first stored, because its length is 1, and then
  // cleared to null, so the next get looks the key up again.
  set {
   if (value != null && value.Length > 0) rtk = value;
   if (value == "-") rtk = null;
  }
 }
  


#region Private
 /// <summary>
 /// License object returned by LicenseManager.Validate in the constructor's last branch. It is
 /// released in MyDispose.
 /// </summary>
 private System.ComponentModel.License lob = null;

 /// <summary>
 /// Releases the license first and sets lob to null so a second call skips it, then disposes the
 /// engine.
 /// </summary>
 private void MyDispose() {
   if (lob != null) {
     lob.Dispose();
     lob = null;
   }

   if (obj != null)
     obj.Dispose();
 }
 
 /// <summary>
 /// Backing delegates for OnError, OnSSLServerAuthentication and OnSSLStatus. The Fire methods test
 /// them for null before building any arguments.
 /// </summary>
 private OnErrorHandler axl = null;
 private OnSSLServerAuthenticationHandler axm = null;
 private OnSSLStatusHandler axn = null;

#endregion


#region Public

  /// <summary>
  /// The finally block makes base.Dispose run even when MyDispose throws.
  /// </summary>
  public override void Dispose()
  {
    try
    {
      MyDispose();
    }
        finally
    {
      base.Dispose();
    }
  }

 /// <summary>
 /// Writes a descriptive box only when there is no current HttpContext, as on a design surface.
 /// During a real request nothing is rendered.
 /// </summary>
 protected override void Render(HtmlTextWriter output) {
    if (System.Web.HttpContext.Current == null) {
      // aspxRenderTemplate receives this control's ToString() as {0}, its ID as {1} and the fixed
      // descriptive text as {2}.
      output.Write(String.Format(aspxRenderTemplate, this, this.ID, "PayPal Integrator 2016 from Vendor Inc. - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
    }
 }

 /// <summary>
 /// The getter returns a constant and the setter discards its value. The property exists so the
 /// property grid can open AboutAddressverifyTypeEditor.
 /// </summary>
 [DefaultValue("PayPal Integrator 2016 - www.vendor.example")]
 [ParenthesizePropertyName(true)]
 [Editor(typeof(nsoftware.InPayPal.AboutAddressverifyTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
 [Description("Information about the component. Click to visit the product web page.")]
 public string About {
  get { return "PayPal Integrator 2016 [Build 6446]"; }
  set { }
 }
 
 /// <summary>
 /// Synchronized accessors lock on this instance, so concurrent subscribe and unsubscribe calls do
 /// not lose handlers.
 /// </summary>
 [Description("Information about errors during data delivery.")]
 public event OnErrorHandler OnError {
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  add    { axl += value; }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { axl -= value; }
 }
 
 [Description("Fired after the server presents its certificate to the client.")]
 public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  add    { axm += value; }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { axm -= value; }
 }
 
 [Description("Shows the progress of the secure connection.")]
 public event OnSSLStatusHandler OnSSLStatus {
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  add    { axn += value; }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { axn -= value; }
 }
 
 /// <summary>
 /// Reads the engine's sync root. The setter passes the given object to the engine through
 /// SetOwner.
 /// </summary>
 [Browsable(false)]
 [Description("Gets or sets an object that can be used to synchronize access to this component.")]
 [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
 public object SyncRoot {
  get 
  {
   return ((App.Certificates.IEngineState)obj).GetSyncRoot();
  }
  set
  {
   ((App.Certificates.ProxySocket)obj).SetOwner(value);
  }
 }

 /// <summary>
 /// Called by the engine. With no handler it returns before building arguments.
 /// </summary>
 [EditorBrowsable(EditorBrowsableState.Never)]
 public void FireError(int errorCode, string description) {
  if (axl == null) return;
  
  AddressverifyErrorEventArgs args = new AddressverifyErrorEventArgs();
  args.Charset = ((App.Certificates.IEngineState)obj).GetCharset();
  
  args._ErrorCode = errorCode;
  args._Description = description;
  
  // A handler exception is not rethrown here. It is wrapped as error -1 with an "External
  // application error" prefix and reported to the engine.
  try {
      axl(this, args);
  } catch (Exception ex) {
   ApiException e = new ApiException(ex, -1, "External application error: " + ex.Message);
   obj.ReportError(e);
  }
 }
 
 /// <summary>
 /// accept is a one-element in/out array. For example, accept[0] = false arrives, a handler sets
 /// Accept = true, and the last line writes true back for the engine to read.
 /// </summary>
 [EditorBrowsable(EditorBrowsableState.Never)]
 public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
  if (axm == null) return;
  
  AddressverifySSLServerAuthenticationEventArgs args = new AddressverifySSLServerAuthenticationEventArgs();
  args.Charset = ((App.Certificates.IEngineState)obj).GetCharset();
  
  args._CertEncodedB = certEncoded;
  args._CertSubject = certSubject;
  args._CertIssuer = certIssuer;
  args._Status = status;
  args._Accept = accept[0];
  
  try {
      axm(this, args);
  } catch (Exception ex) {
   ApiException e = new ApiException(ex, -1, "External application error: " + ex.Message);
   // A handler exception first raises OnError, whose arguments are built without Charset, and then
   // goes to ReportError. The copy of Accept still runs afterwards, so a change made before the
   // exception is kept.
   if (axl != null) {
    AddressverifyErrorEventArgs errArgs = new AddressverifyErrorEventArgs();
    
    errArgs._ErrorCode = e.GetErrorCode();
    errArgs._Description = e.GetDescription();
    
    axl(this, errArgs);
   }
   obj.ReportError(e);
  }
  accept[0] = args._Accept;
 }
 /// <summary>
 /// Same pattern as FireSSLServerAuthentication, without any value flowing back.
 /// </summary>
 [EditorBrowsable(EditorBrowsableState.Never)]
 public void FireSSLStatus(string message) {
  if (axn == null) return;
  
  AddressverifySSLStatusEventArgs args = new AddressverifySSLStatusEventArgs();
  args.Charset = ((App.Certificates.IEngineState)obj).GetCharset();
  
  args._Message = message;
  
  try {
      axn(this, args);
  } catch (Exception ex) {
   ApiException e = new ApiException(ex, -1, "External application error: " + ex.Message);
   if (axl != null) {
    AddressverifyErrorEventArgs errArgs = new AddressverifyErrorEventArgs();
    
    errArgs._ErrorCode = e.GetErrorCode();
    errArgs._Description = e.GetDescription();
    
    axl(this, errArgs);
   }
   obj.ReportError(e);
  }
 }

 /// <summary>
 /// The designer finds ShouldSerialize methods by name and writes Firewall into generated code only
 /// when it is non-null.
 /// </summary>
 [EditorBrowsable(EditorBrowsableState.Never)]
 private bool ShouldSerializeFirewall() { return Firewall == null ? false : true; }

 /// <summary>
 /// Each read wraps the engine's current handle in a new Firewall object. Assigning null passes
 /// null to the engine, and any other value hands over its unwrapped handle.
 /// </summary>
 [Description("A set of properties related to firewall access.")]
 [Category("AddressVerify")]
 [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
 [Browsable(true)]
 public Firewall Firewall {
  get {
   try {
    FirewallHandle ret = obj.GetProxySettings();
    return ret == null ? null : new Firewall(ret);
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
  set
  {
   try { 
    obj.SetProxySettings(value == null ? null : value.Unwrap());
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 [EditorBrowsable(EditorBrowsableState.Never)]
 private bool ShouldSerializeProxy() { return Proxy == null ? false : true; }

 [Description("A set of properties related to proxy access.")]
 [Category("AddressVerify")]
 [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
 [Browsable(true)]
 public Proxy Proxy {
  get {
   try {
    ProxyBypassRules ret = obj.GetProxy();
    return ret == null ? null : new Proxy(ret);
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
  set
  {
   try { 
    obj.SetProxy(value == null ? null : value.Unwrap());
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 [EditorBrowsable(EditorBrowsableState.Never)]
 private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert == null ? false : true; }

 [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
 [Category("AddressVerify")][Browsable(true)][Editor(typeof(nsoftware.InPayPal.CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
 public Certificate SSLAcceptServerCert {
  get {
   try {
    CertificateHandle ret = obj.GetClientCertificate();
    return ret == null ? null : new Certificate(ret);
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
  set
  {
   try { 
    obj.SetClientCertificate(value == null ? null : value.Unwrap());
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 [EditorBrowsable(EditorBrowsableState.Never)]
 private bool ShouldSerializeSSLCert() { return SSLCert == null ? false : true; }

 [Description("The certificate to be used during SSL negotiation."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
 [Category("AddressVerify")][Browsable(true)][Editor(typeof(nsoftware.InPayPal.CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
 public Certificate SSLCert {
  get {
   try {
    CertificateHandle ret = obj.GetSslCertificate();
    return ret == null ? null : new Certificate(ret);
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
  set
  {
   try { 
    obj.SetSslCertificate(value == null ? null : value.Unwrap());
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 /// <summary>
 /// Always false, so the read-only certificate of the last connection is never written into
 /// designer code.
 /// </summary>
 [EditorBrowsable(EditorBrowsableState.Never)]
 private bool ShouldSerializeSSLServerCert() { return false; }

 [Description("The server certificate for the last established connection."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
 [Category("AddressVerify")]
 [Browsable(true),ReadOnly(true)]
 public Certificate SSLServerCert {
  get {
   try {
    CertificateHandle ret = obj.GetLastServerCertificate();
    return ret == null ? null : new Certificate(ret);
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 /// <summary>
 /// Read-only pass-through of a value held by the engine. It has no setter, so only the engine
 /// changes it.
 /// </summary>
 [Description("Acknowledgement code received from PayPal."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
 [Category("AddressVerify")][Browsable(true),ReadOnly(true)][DefaultValue("")]
 public string Ack {
  get {
   try {  
    return obj.GetAck();
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 [Description("This property indicates whether the address is Confirmed."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
 [Category("AddressVerify")][Browsable(true),ReadOnly(true)][DefaultValue("")]
 public string ConfirmationCode {
  get {
   try {  
    return obj.GetConfirmationCode();
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 [Description("Country code on file for the Email address."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
 [Category("AddressVerify")][Browsable(true),ReadOnly(true)][DefaultValue("")]
 public string CountryCode {
  get {
   try {  
    return obj.GetCountryCode();
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 [Description("Set this to the email address of buyer to be verified.")]
 [Category("AddressVerify")][Browsable(true)][DefaultValue("")]
 public string Email {
  get {
   try {  
    return obj.GetEmail();
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
  set {
   try { 
    obj.SetEmail(value);
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 /// <summary>
 /// Casts the engine to HttpClient to ask whether an operation is still in progress.
 /// </summary>
 [Description("The current status of the component."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
 [Category("AddressVerify")][Browsable(true),ReadOnly(true)][DefaultValue(true)]
 public bool Idle {
  get {
   try {  
    return ((HttpClient)obj).IsIdle();
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 [Description("Password for communicating with PayPal.")]
 [Category("AddressVerify")][Browsable(true)][DefaultValue("")]
 public string Password {
  get {
   try {  
    return obj.GetPassword();
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
  set {
   try { 
    obj.SetPassword(value);
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 [Description("Token that forces a buyer to use the shipping address on file with PayPal."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
 [Category("AddressVerify")]
 [Browsable(true),ReadOnly(true)][DefaultValue("")]
 public string PayPalToken {
  get {
   try {  
    return obj.GetPayPalToken();
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 /// <summary>
 /// The getter reads through the ApiCallBase cast, and the setter writes directly on the engine.
 /// </summary>
 [Description("Value to use with PayPal's Signature Authentication scheme.")]
 [Category("AddressVerify")][Browsable(true)][DefaultValue("")]
 public string Signature {
  get {
   try {  
    return ((ApiCallBase)obj).GetSignature();
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
  set {
   try { 
    obj.SetSignature(value);
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 [Description("Set this to the first line of buyer's address.")]
 [Category("AddressVerify")][Browsable(true)][DefaultValue("")]
 public string StreetAddress {
  get {
   try {  
    return obj.GetStreetAddress();
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
  set {
   try { 
    obj.SetStreetAddress(value);
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 [Description("Indicates whether the StreetAddress matches."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
 [Category("AddressVerify")][Browsable(true),ReadOnly(true)][DefaultValue("")]
 public string StreetMatch {
  get {
   try {  
    return obj.GetServiceName();
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 /// <summary>
 /// Read through ApiClientBase.GetTimeout and written through ApplyBlocking, the same call the
 /// constructor uses to set 30.
 /// </summary>
 [Description("A timeout for the component.")]
 [Category("AddressVerify")][Browsable(true)][DefaultValue(30)]
 public int Timeout {
  get {
   try {  
    return ((ApiClientBase)obj).GetTimeout();
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
  set {
   try { 
    obj.ApplyBlocking(value);
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 [Description("URL all PayPal transactions are posted to.")]
 [Category("AddressVerify")][Browsable(true)][DefaultValue("https://api-3t.paypal.com/nvp")]
 public string URL {
  get {
   try {  
    return obj.GetUrl();
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
  set {
   try { 
    obj.SetUrl(value);
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 /// <summary>
 /// The getter reads GetSubject and the setter writes SetAuthSubject, both on the engine.
 /// </summary>
 [Description("User name for communicating with Paypal.")]
 [Category("AddressVerify")][Browsable(true)][DefaultValue("")]
 public string User {
  get {
   try {  
    return obj.GetSubject();
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
  set {
   try { 
    obj.SetAuthSubject(value);
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 [Description("Set this to the postal code to be verified.")]
 [Category("AddressVerify")][Browsable(true)][DefaultValue("")]
 public string ZipCode {
  get {
   try {  
    return obj.GetZip();
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
  set {
   try { 
    obj.SetZipCode(value);
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 [Description("Indicates whether the ZipCode matches."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
 [Category("AddressVerify")][Browsable(true),ReadOnly(true)][DefaultValue("")]
 public string ZipMatch {
  get {
   try {  
    return obj.GetZipMatch();
   } catch (ApiException ex) {
    throw new InPayPalAddressverifyException(ex);
   }
  }
 }



 /// <summary>
 /// Handler types for the three events, each receiving this control as sender.
 /// </summary>
 public delegate void OnErrorHandler(object sender, AddressverifyErrorEventArgs e);
 public delegate void OnSSLServerAuthenticationHandler(object sender, AddressverifySSLServerAuthenticationEventArgs e);
 public delegate void OnSSLStatusHandler(object sender, AddressverifySSLStatusEventArgs e);

 /// <summary>
 /// The license gate is repeated in every method. It validates rtk, which may still be null when no
 /// key was ever given, and sets rtk_pass only if no exception escapes.
 /// </summary>
 public void AddCustomField(string name, string value)
 {
	  if (!rtk_pass) {
		LicenseRegistry.ValidateRuntimeKey(10, typeof(Addressverify), rtk);
		rtk_pass = true;
	   }
  try {
     // Adds a name/value pair to the engine's request parameters.
     this.obj.AddRequestParameter(name, value);
  } catch (ApiException ex) {
   throw new InPayPalAddressverifyException(ex);
  }
 }


 /// <summary>
 /// An exact, case-sensitive match on "NodeID" is answered by ConfigDefaults without consulting the
 /// engine. Every other string goes to the engine's Config.
 /// </summary>
 public string Config(string configurationString)
 {
  if (!rtk_pass) {
   LicenseRegistry.ValidateRuntimeKey(10, typeof(Addressverify), rtk);
   rtk_pass = true;
  }
  if (configurationString == "NodeID")  return ConfigDefaults.GetNodeId();
  
  try {
   return ((IEngineState)obj).Config(configurationString);
  } catch (ApiException ex) {
   throw new InPayPalAddressverifyException(ex);
  }
 }

 public void DoEvents()
 {
  if (!rtk_pass) {
   LicenseRegistry.ValidateRuntimeKey(10, typeof(Addressverify), rtk);
   rtk_pass = true;
  }
  try {
     this.obj.DoEvents();
  } catch (ApiException ex) {
   throw new InPayPalAddressverifyException(ex);
  }
 }


 /// <summary>
 /// Returns whatever the engine's LookupResponse gives for the name.
 /// </summary>
 public string GetResponseVar(string name)
 {
	  if (!rtk_pass) {
		LicenseRegistry.ValidateRuntimeKey(10, typeof(Addressverify), rtk);
		rtk_pass = true;
	   }
  try {
     return this.obj.LookupResponse(name);
  } catch (ApiException ex) {
   throw new InPayPalAddressverifyException(ex);
  }
 }


 public void Interrupt()
 {
  if (!rtk_pass) {
   LicenseRegistry.ValidateRuntimeKey(10, typeof(Addressverify), rtk);
   rtk_pass = true;
  }
  try {
     ((ClientBase)this.obj).GetNtlmCredential();
  } catch (ApiException ex) {
   throw new InPayPalAddressverifyException(ex);
  }
 }


 /// <summary>
 /// Asks the engine to reset its state through ResetState.
 /// </summary>
 public void Reset()
 {
  if (!rtk_pass) {
   LicenseRegistry.ValidateRuntimeKey(10, typeof(Addressverify), rtk);
   rtk_pass = true;
  }
  try {
     this.obj.ResetState();
  } catch (ApiException ex) {
   throw new InPayPalAddressverifyException(ex);
  }
 }


 /// <summary>
 /// Hands control to the engine's BuildAddressVerify. Inputs set through the properties must be in
 /// place before this call.
 /// </summary>
 public void VerifyAddress()
 {
	  if (!rtk_pass) {
		LicenseRegistry.ValidateRuntimeKey(10, typeof(Addressverify), rtk);
		rtk_pass = true;
	   }
  try {
     this.obj.BuildAddressVerify();
  } catch (ApiException ex) {
   throw new InPayPalAddressverifyException(ex);
  }
 }

 #endregion
 
 #region Shared
 
 /// <summary>
 /// Placeholders {0}, {1} and {2} are filled in by Render.
 /// </summary>
 private static string aspxRenderTemplate = "<div style='display:inline-block;padding:4px;font:messagebox;color:buttontext;background-color:buttonface;border:solid 1px;border-color:buttonhighlight buttonshadow buttonshadow buttonhighlight;white-space:nowrap;'><b>{0}</b> - {1}<br/>{2}</div>";
  
 
 #endregion
}

/// <summary>
/// License provider named by the attribute on Addressverify. At runtime it prefers a saved key from
/// the license context; otherwise it looks a key up and saves it in the context.
/// </summary>
internal sealed class AddressverifyExtraValues : LicenseProvider {
 public override System.ComponentModel.License GetLicense(LicenseContext context, System.Type type, object instance, bool allowExceptions) {
        int license_code = 0;
        LicenseData key = null;
   // Without a context there is nothing to read or save, so no license is returned.
   if (null == context) return null;

   if (context.UsageMode == LicenseUsageMode.Runtime) {
    string key_string = null;
    
    try {
     key_string = context.GetSavedLicenseKey(type, null);
    } catch (System.Security.SecurityException ex) {
    }
    
    if (key_string != null) {
              // A saved key is copied into the control's RuntimeLicense and returned as
              // LicenseData over its bytes plus a trailing NUL. The cast assumes instance is an
              // Addressverify.
              key = new LicenseData(System.Text.Encoding.Default.GetBytes(key_string + "\0"));
     Addressverify ctl = (Addressverify)instance;
     ctl.RuntimeLicense = key_string;
    }
    
    if (key != null) {
     return key;
    }
   }
   
   // Reached at design time, or at runtime when no key was saved. A key found in LicenseRegistry
   // is stored with SetSavedLicenseKey so the context can supply it to later runtime requests.
   if (key == null) {
    string license_key = null;
    
    try {
     license_key = LicenseRegistry.GetLicenseKey(10, type, ref license_code);
    } catch (System.Exception ex) {
    }
       
    if (license_key != null) {
     context.SetSavedLicenseKey(type, license_key);
    }
   }
   
   // Returned on every path that did not return a saved key, whether or not a registry key was
   // found.
   return new LicenseData(null);
 }
}
#region Editors

/// <summary>
/// Property-grid editor behind About, which passes the same 10 that the LicenseRegistry calls use
/// to ShowAbout.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public class AboutAddressverifyTypeEditor : App.Certificates.TypeEditorBase
{
    public override System.Object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, System.Object value)
    {
        return ShowAbout(10, context, provider, value);
    }
}

#endregion

}
