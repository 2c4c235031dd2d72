/*
 * An ASP.NET control that searches PayPal transactions by forwarding every property and method to
 * a TransactionSearchCaller engine created in the constructor, rethrowing engine ApiExceptions as
 * InPayPalTransactionsearchException (InPayPalException for Results). The constructor also sets
 * the licensing state: rtk_pass records whether a key has been registered, and if it has not, each
 * public method registers the stored runtime key through LicenseRegistry before its first engine
 * call. The engine calls back through the Fire methods, which catch handler exceptions and pass
 * them back to the engine. Dispose releases the validated license and the engine.
 */
using App.Certificates;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Web.UI;
using System.Web;
using System.Text;
namespace nsoftware.InPayPal {
[DefaultEventAttribute("OnSSLStatus")]
[LicenseProviderAttribute(typeof(TransactionsearchExtraValues))]
public class Transactionsearch : System.Web.UI.Control, Vh, IComponentSettings {
	/// <summary>
	/// The engine that holds every setting and does the network work; each property below is a thin
	/// wrapper over one of its members.
	/// </summary>
	private TransactionSearchCaller obj;
	private Object syncObj;
	private static readonly object licenseManagerLock = new object();
	private static object httpCtx = null;
private string rtk;
private static object GetHttpContextBase() { return HttpContext.Current; }
/// <summary>
/// Uses httpCtx when it is set and the current HttpContext otherwise; any exception while reading
/// it gives null, which callers treat as no web request.
/// </summary>
private static object GetHttpContext() {
  try { return httpCtx ?? GetHttpContextBase(); }
  catch { }
  return null;
}    
	/// <summary>
	/// Placeholders are {0} the control itself, {1} its ID and {2} the product text; Render uses it
	/// only when there is no current request.
	/// </summary>
	private static string aspxRenderTemplate = "<div style='display:inline-block;padding:4px;font:messagebox;color:buttontext;background-color:buttonface;border:solid 1px;border-color:buttonhighlight buttonshadow buttonshadow buttonhighlight;white-space:nowrap;'><b>{0}</b> - {1}<br/>{2}</div>";
	public Transactionsearch() : this(null, null) { }
	public Transactionsearch(String rtk) : this(null, rtk) { }
	public Transactionsearch(System.ComponentModel.IContainer container) : this(container, null) { }
	/// <summary>
	/// True once a runtime key has been registered, or when IEngineState.q() returned true at
	/// construction; public methods test it before calling the engine.
	/// </summary>
	bool rtk_pass = false;
	public Transactionsearch(System.ComponentModel.IContainer container, String rtk) {
    LicenseContext licenseContext;
// Adding to the container first means the container disposes this control when it is disposed.
if (container != null) container.Add(this);
try {
syncObj = new Object();
obj = new TransactionSearchCaller(this, syncObj);
// Seeds Password (D), Signature (k), Timeout (pp, 30), URL (the default PayPal endpoint) and User
// (Q) so they match the DefaultValue attributes on those properties.
obj.D("");
obj.k("");
obj.pp(30);
obj.SetUrl("https://api-3t.paypal.com/nvp");
obj.Q("");
} catch (ApiException _ex) { }	if (App.Certificates.IEngineState.q()) { rtk_pass = true; }
	else if (rtk != null) {
	  // An explicit key is stored and registered with 16 right away, so the public methods skip
	  // registration later.
	  this.rtk = rtk;
	  App.Certificates.LicenseRegistry.d(16, typeof(Transactionsearch), rtk);
	  rtk_pass = true;
	} else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
	  // With a live web request at runtime, validation runs under a temporary
	  // RuntimeLicenseContext. Locking on the LicenseManager type and locking the context keep
	  // other code from swapping it meanwhile, and finally restores the previous context even when
	  // validation throws.
	  lock(typeof(LicenseManager)) {
        licenseContext = LicenseManager.CurrentContext;
        try {
            LicenseManager.CurrentContext = new RuntimeLicenseContext();
            LicenseManager.LockContext(licenseManagerLock);
            // The returned license is discarded here, so lob stays null and rtk_pass stays false
            // until the first method call registers the key.
            LicenseManager.Validate(typeof(Transactionsearch), this);
        } catch (Exception exc){
            // ignore missing license at runtime   
        } finally {
            LicenseManager.UnlockContext(licenseManagerLock);                                    
            LicenseManager.CurrentContext = licenseContext;
        }
        }
	} else {
	  // Outside a web request, or at design time, the returned license is kept in lob so MyDispose
	  // can release it; Validate throws LicenseException if the provider returns null.
	  lob = LicenseManager.Validate(typeof(Transactionsearch), this);
	}
}
private void MyDispose() {
// lob is nulled so a second call skips it, but obj keeps its reference after being disposed.
if (lob != null) { lob.Dispose(); lob = null; }if (obj != null) obj.Dispose();
}
private License lob = null;
/// <summary>
/// base.Dispose runs in finally, so the control's own teardown happens even if releasing the
/// license or engine throws.
/// </summary>
public override void Dispose() {
try {
MyDispose();
} finally {
base.Dispose();
}
}
protected override void Render(HtmlTextWriter output) {
// During a real request nothing is rendered; the box appears only when no HttpContext exists.
if (HttpContext.Current == null) {
output.Write(String.Format(aspxRenderTemplate, this, ID, "PayPal Integrator 2016 from Vendor Inc. - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
}
}
[ParenthesizePropertyName(true)]
[DefaultValue(@"PayPal Integrator 2016 - www.vendor.example")]
[Description("Information about the component. Click to visit the product web page.")]
[Editor(typeof(AboutTransactionsearchTypeEditor), typeof(UITypeEditor))]
public string About {
get {
// Always returns the fixed build text; the empty setter discards assigned values, so serialized
// About values have no effect.
return "PayPal Integrator 2016 [Build 6446]";
}
set { }
}
[Description("Runtime license key (derived automatically from the development license).")]
[Category("TransactionSearch")]
[Browsable(false)]
[DefaultValue("")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
public string RuntimeLicense {
get { 
// Returns the cached key; when it is null or empty, asks LicenseRegistry with 16, caches what it
// gets, and returns "" if nothing was found or the lookup threw.
if ((object)rtk != null && rtk.Length > 0) return rtk;
try {
int __ibtest=0;
rtk = App.Certificates.LicenseRegistry.J(16, typeof(Transactionsearch), ref __ibtest);
} catch (System.Exception e) { }
return (object)rtk == null ? "" : rtk;
}
// Null or empty input is ignored, so it cannot clear the key; only the literal "-" resets it to
// null, which makes the next get look the key up again.
set { if ((object)value != null && value.Length > 0) rtk = value;if (value=="-") rtk = null; }
}
	private OnErrorHandler onErrorHandler;
  [Description("Information about errors during data delivery.")]
  public event OnErrorHandler OnError {
    // Synchronized accessors lock on this instance, so concurrent subscribe and unsubscribe calls
    // do not lose delegates.
    [MethodImplAttribute(MethodImplOptions.Synchronized)] add { onErrorHandler += value; }
    [MethodImplAttribute(MethodImplOptions.Synchronized)] remove { onErrorHandler -= value; }
  }
	private OnSSLServerAuthenticationHandler onSSLServerAuthenticationHandler;
  [Description("Fired after the server presents its certificate to the client.")]
  public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
    [MethodImplAttribute(MethodImplOptions.Synchronized)] add { onSSLServerAuthenticationHandler += value; }
    [MethodImplAttribute(MethodImplOptions.Synchronized)] remove { onSSLServerAuthenticationHandler -= value; }
  }
	private OnSSLStatusHandler onSSLStatusHandler;
  [Description("Shows the progress of the secure connection.")]
  public event OnSSLStatusHandler OnSSLStatus {
    [MethodImplAttribute(MethodImplOptions.Synchronized)] add { onSSLStatusHandler += value; }
    [MethodImplAttribute(MethodImplOptions.Synchronized)] remove { onSSLStatusHandler -= value; }
  }
	public delegate void OnErrorHandler(object sender, TransactionsearchErrorEventArgs e);
	public delegate void OnSSLServerAuthenticationHandler(object sender, TransactionsearchSSLServerAuthenticationEventArgs e);
	public delegate void OnSSLStatusHandler(object sender, TransactionsearchSSLStatusEventArgs e);
	[Description("Gets or sets an object that can be used to synchronize access to this component.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public object SyncRoot {
		// Reads go through the engine's IEngineState view and writes through its ProxySocket view;
		// syncObj given at construction is not returned directly.
		get { return ((IEngineState)obj).J(); }
		set { ((ProxySocket)obj).SetOwner(value); }
	}
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireError(int errorCode, string description) {
	if (onErrorHandler != null) {
		TransactionsearchErrorEventArgs args = new TransactionsearchErrorEventArgs();
		args.Charset = ((IEngineState)obj).C();
		args._ErrorCode = errorCode;
		args._Description = description;
		try {
			onErrorHandler((object)this, args);
		}
		catch (System.Exception ex) {
			// Unlike the other Fire methods, OnError is not raised again here, because the failing
			// handler is OnError itself.
			ApiException _ex = new ApiException(ex, -1, "External application error: " + ex.Message);
			obj.w(_ex);
		}
	}
}
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
	if (onSSLServerAuthenticationHandler != null) {
		TransactionsearchSSLServerAuthenticationEventArgs args = new TransactionsearchSSLServerAuthenticationEventArgs();
		args.Charset = ((IEngineState)obj).C();
		args._CertEncodedB = certEncoded;
		args._CertSubject = certSubject;
		args._CertIssuer = certIssuer;
		args._Status = status;
		// accept must have at least one element, or this throws IndexOutOfRangeException before
		// any handler runs.
		args._Accept = accept[0];
		try {
			onSSLServerAuthenticationHandler((object)this, args);
		}
		catch (System.Exception ex) {
			ApiException _ex = new ApiException(ex, -1, "External application error: " + ex.Message);
			if (onErrorHandler != null) {
				TransactionsearchErrorEventArgs e1 = new TransactionsearchErrorEventArgs();
				e1._ErrorCode = _ex.K();
				e1._Description = _ex.O();
				onErrorHandler((object)this, e1);
			}
			obj.w(_ex);
		}
		// Copied back even after a handler threw, so a partial handler's choice still counts.
		accept[0] = args._Accept;
	}
}
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireSSLStatus(string message) {
	if (onSSLStatusHandler != null) {
		TransactionsearchSSLStatusEventArgs args = new TransactionsearchSSLStatusEventArgs();
		args.Charset = ((IEngineState)obj).C();
		args._Message = message;
		try {
			onSSLStatusHandler((object)this, args);
		}
		catch (System.Exception ex) {
			ApiException _ex = new ApiException(ex, -1, "External application error: " + ex.Message);
			if (onErrorHandler != null) {
				TransactionsearchErrorEventArgs e1 = new TransactionsearchErrorEventArgs();
				e1._ErrorCode = _ex.K();
				e1._Description = _ex.O();
				onErrorHandler((object)this, e1);
			}
			obj.w(_ex);
		}
	}
}
[Description("A set of properties related to firewall access.")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[Category("TransactionSearch")]
[Browsable(true)]
public Firewall Firewall {
    get {
        try {
        FirewallHandle val = obj.GetProxySettings();
        // Each read builds a new Firewall around the engine's current handle, so two reads give
        // distinct wrappers; null means the engine has none.
        return val!=null ? new Firewall(val) : null;
        }catch (ApiException _ex) {
            throw new InPayPalTransactionsearchException(_ex);
        }
    }
    set {
        // A null value is passed through as null rather than unwrapped.
        try { obj.SetProxySettings((value != null) ? value.Unwrap() : null); } catch (ApiException _ex) { throw new InPayPalTransactionsearchException(_ex); }
    }
}
[EditorBrowsable(EditorBrowsableState.Never)]
private bool ShouldSerializeFirewall() { return !(this.Firewall == null); }
[Category("TransactionSearch")]
[Browsable(true)]
[Description("A set of properties related to proxy access.")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
public Proxy Proxy {
    get {
        try {
        ProxyBypassRules val = obj.iu();
        // Same wrapping as Firewall, over the engine's ProxyBypassRules handle.
        return val!=null ? new Proxy(val) : null;
        }catch (ApiException _ex) {
            throw new InPayPalTransactionsearchException(_ex);
        }
    }
    set {
        try { obj.@in((value != null) ? value.Unwrap() : null); } catch (ApiException _ex) { throw new InPayPalTransactionsearchException(_ex); }
    }
}
[EditorBrowsable(EditorBrowsableState.Never)]
private bool ShouldSerializeProxy() { return !(this.Proxy == null); }
[Category("TransactionSearch")]
[Description("The transactions returned by PayPal's search.")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
[Browsable(false)]
public SearchResultList Results {
    get {
        // Builds a new SearchResultList over the engine's results on every read; this is the one
        // property that throws InPayPalException rather than the component-specific type.
        try { return new SearchResultList(obj.GetResults(), true); } catch (ApiException _ex) { throw new InPayPalException(_ex); }
    }
}
[Category("TransactionSearch")]
[Description("Set this to the criteria to search for.")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[Browsable(true)]
public SearchCriteria SearchCriteria {
    get {
        try {
        TransactionSearchRequest val = obj.GetUser();
        // Reads the criteria through GetUser and writes them through SetRequest, both over
        // TransactionSearchRequest handles.
        return val!=null ? new SearchCriteria(val) : null;
        }catch (ApiException _ex) {
            throw new InPayPalTransactionsearchException(_ex);
        }
    }
    set {
        try { obj.SetRequest((value != null) ? value.Unwrap() : null); } catch (ApiException _ex) { throw new InPayPalTransactionsearchException(_ex); }
    }
}
[EditorBrowsable(EditorBrowsableState.Never)]
private bool ShouldSerializeSearchCriteria() { return !(this.SearchCriteria == null); }
[Category("TransactionSearch")]
[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[Browsable(true)]
public Certificate SSLAcceptServerCert {
    get {
        try {
        CertificateHandle val = obj.GetClientCertificate();
        return val!=null ? new Certificate(val) : null;
        }catch (ApiException _ex) {
            throw new InPayPalTransactionsearchException(_ex);
        }
    }
    set {
        try { obj.SetClientCertificate((value != null) ? value.Unwrap() : null); } catch (ApiException _ex) { throw new InPayPalTransactionsearchException(_ex); }
    }
}
[EditorBrowsable(EditorBrowsableState.Never)]
private bool ShouldSerializeSSLAcceptServerCert() { return !(SSLAcceptServerCert == null); }
[Description("The certificate to be used during SSL negotiation.")]
[Category("TransactionSearch")]
[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[Browsable(true)]
public Certificate SSLCert {
    get {
        try {
        CertificateHandle val = obj.GetSslCertificate();
        return val!=null ? new Certificate(val) : null;
        }catch (ApiException _ex) {
            throw new InPayPalTransactionsearchException(_ex);
        }
    }
    set {
        try { obj.SetSslCertificate((value != null) ? value.Unwrap() : null); } catch (ApiException _ex) { throw new InPayPalTransactionsearchException(_ex); }
    }
}
[EditorBrowsable(EditorBrowsableState.Never)]
private bool ShouldSerializeSSLCert() { return !(SSLCert == null); }
[Description("The server certificate for the last established connection.")]
[Category("TransactionSearch")]
[ReadOnly(true)]
[Browsable(true)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
public Certificate SSLServerCert {
    get {
        try {
        CertificateHandle val = obj.GetLastServerCertificate();
        return val!=null ? new Certificate(val) : null;
        }catch (ApiException _ex) {
            throw new InPayPalTransactionsearchException(_ex);
        }
    }
}
[EditorBrowsable(EditorBrowsableState.Never)]
private bool ShouldSerializeSSLServerCert() { return false; }
[Category("TransactionSearch")]
[Description("Acknowledgement code received from PayPal.")]
[ReadOnly(true)]
[DefaultValue("")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(true)]
public string Ack {
    get {
        // The parameterless D() returns the acknowledgement, while D(string) is the Password
        // setter.
        try { return obj.D();
        } catch (ApiException _ex) {
            throw new InPayPalTransactionsearchException(_ex);
        }
    }
}
[Description("The current status of the component.")]
[Category("TransactionSearch")]
[DefaultValue(true)]
[ReadOnly(true)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(true)]
public bool Idle {
    get {
        try { return ((HttpClient)obj).GetUseNtlmV2();
        } catch (ApiException _ex) {
            throw new InPayPalTransactionsearchException(_ex);
        }
    }
}
[Category("TransactionSearch")]
[Description("Password for communicating with PayPal.")]
[DefaultValue("")]
[Browsable(true)]
public string Password {
    get {
        // Read through Q() and written through D(string); User below reads through F() and writes
        // through Q(string), so the engine's overloads do not pair by name.
        try { return obj.Q();
        } catch (ApiException _ex) {
            throw new InPayPalTransactionsearchException(_ex);
        }
    }
    set {
        try { obj.D(value); }
        catch (ApiException _ex) { throw new InPayPalTransactionsearchException(_ex); }
    }
}
[DefaultValue("")]
[Browsable(true)]
[Category("TransactionSearch")]
[Description("Value to use with PayPal's Signature Authentication scheme.")]
public string Signature {
    get {
        try { return obj.e();
        } catch (ApiException _ex) {
            throw new InPayPalTransactionsearchException(_ex);
        }
    }
    set {
        try { obj.k(value); }
        catch (ApiException _ex) { throw new InPayPalTransactionsearchException(_ex); }
    }
}
[DefaultValue(30)]
[Category("TransactionSearch")]
[Browsable(true)]
[Description("A timeout for the component.")]
public int Timeout {
    get {
        // Read through the ApiClientBase view and written through pp, which the constructor seeds
        // with 30.
        try { return ((ApiClientBase)obj).w();
        } catch (ApiException _ex) {
            throw new InPayPalTransactionsearchException(_ex);
        }
    }
    set {
        try { obj.pp(value); }
        catch (ApiException _ex) { throw new InPayPalTransactionsearchException(_ex); }
    }
}
[Browsable(true)]
[DefaultValue("https://api-3t.paypal.com/nvp")]
[Description("URL all PayPal transactions are posted to.")]
[Category("TransactionSearch")]
public string URL {
    get {
        try { return obj.GetUrl();
        } catch (ApiException _ex) {
            throw new InPayPalTransactionsearchException(_ex);
        }
    }
    set {
        try { obj.SetUrl(value); }
        catch (ApiException _ex) { throw new InPayPalTransactionsearchException(_ex); }
    }
}
[Category("TransactionSearch")]
[Browsable(true)]
[Description("User name for communicating with Paypal.")]
[DefaultValue("")]
public string User {
    get {
        try { return obj.F();
        } catch (ApiException _ex) {
            throw new InPayPalTransactionsearchException(_ex);
        }
    }
    set {
        try { obj.Q(value); }
        catch (ApiException _ex) { throw new InPayPalTransactionsearchException(_ex); }
    }
}
public void AddCustomField(string name, string value) {
// Like every public method here, registers the stored key with 16 on the first call if the
// constructor did not; rtk may still be null at this point.
if (!rtk_pass) {
  App.Certificates.LicenseRegistry.d(16, typeof(Transactionsearch), rtk);
  rtk_pass = true;
}
try { obj.J(name, value); }
catch (ApiException _ex) {
    throw new InPayPalTransactionsearchException(_ex);
}
}
public string Config(string configurationString) {
// __ibtest first holds a copy of the registration flag and is then reused for the NodeID test.
bool __ibtest=rtk_pass;
if (!__ibtest) {
  App.Certificates.LicenseRegistry.d(16, typeof(Transactionsearch), rtk);
  rtk_pass = true;
}
// NodeID is answered locally from ConfigDefaults and never reaches the engine; every other string
// goes to T through the IEngineState view.
__ibtest = (configurationString == "NodeID");if (__ibtest) { return App.Certificates.ConfigDefaults.d(); }
try {
    return ((IEngineState)obj).T(configurationString);
}
catch (ApiException _ex) {
    throw new InPayPalTransactionsearchException(_ex);
}
}
public void DoEvents() {
if (!rtk_pass) {
  App.Certificates.LicenseRegistry.d(16, typeof(Transactionsearch), rtk);
  rtk_pass = true;
}
try {
    obj.hp();
}
catch (ApiException _ex) {
    throw new InPayPalTransactionsearchException(_ex);
}
}
public string GetResponseVar(string name) {
if (!rtk_pass) {
  App.Certificates.LicenseRegistry.d(16, typeof(Transactionsearch), rtk);
  rtk_pass = true;
}
// Calls T on the engine directly, not through the IEngineState view that Config uses.
try { return obj.T(name); }
catch (ApiException _ex) {
    throw new InPayPalTransactionsearchException(_ex);
}
}
public void Interrupt() {
if (!rtk_pass) {
  App.Certificates.LicenseRegistry.d(16, typeof(Transactionsearch), rtk);
  rtk_pass = true;
}
try {
    ((ClientBase)obj).GetNtlmCredential();
}
catch (ApiException _ex) {
    throw new InPayPalTransactionsearchException(_ex);
}
}
public void Reset() {
if (!rtk_pass) {
  App.Certificates.LicenseRegistry.d(16, typeof(Transactionsearch), rtk);
  rtk_pass = true;
}
try {
    obj.ResetState();
}
catch (ApiException _ex) {
    throw new InPayPalTransactionsearchException(_ex);
}
}
public void Search() {
if (!rtk_pass) {
  App.Certificates.LicenseRegistry.d(16, typeof(Transactionsearch), rtk);
  rtk_pass = true;
}
try {
    // Engine failures during the search are rethrown as InPayPalTransactionsearchException; this
    // method does not raise OnError itself.
    obj.RunSearch();
}
catch (ApiException _ex) {
    throw new InPayPalTransactionsearchException(_ex);
}
}
}
/// <summary>
/// License provider for Transactionsearch, following the same steps as the Transactiondetails
/// provider but using 16. At runtime a saved key is NUL-terminated, encoded with Encoding.Default,
/// turned into LicenseData and copied into the instance's RuntimeLicense. Without one, it returns
/// LicenseData built from null, so Validate does not throw for a non-null context.
/// </summary>
internal sealed class TransactionsearchExtraValues : LicenseProvider {
#region LicenseProvider methods
public override License GetLicense(LicenseContext context, Type type,
    Object instance, bool allowExceptions) {
int __ibtest=0;
App.Certificates.LicenseData lic = null;
string rtk;
Transactionsearch c;
// Returns null only for a null context; LicenseManager then treats the type as unlicensed.
if (null == context) return null;
if (context.UsageMode==LicenseUsageMode.Runtime) {
rtk = null;
try {
rtk = context.GetSavedLicenseKey(type, null);
} catch (System.Security.SecurityException e) {}
if (rtk != null) {
lic = new App.Certificates.LicenseData(System.Text.Encoding.Default.GetBytes(rtk+'\0'));
c = (Transactionsearch)instance;
c.RuntimeLicense = rtk;
}
if (lic != null) return lic;
}
if (lic == null ) {
rtk = null;
try {
rtk = App.Certificates.LicenseRegistry.J(16, type, ref __ibtest);
} catch (System.Exception e) { }
// Saving the key lets a later runtime context find it through GetSavedLicenseKey.
if ( rtk != null ) { context.SetSavedLicenseKey(type, rtk); }
}
return new App.Certificates.LicenseData(null);
}
#endregion

}
}
