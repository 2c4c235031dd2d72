/*
 * Exposes a payment-gateway client as an ASP.NET control, passing each transaction method and
 * nearly every property to one ErrorForwardingClient created in the constructor, and rethrowing
 * its GatewayException as InPayIchargeException (InPayException for SpecialFields). A
 * LicenseProvider subclass answers LicenseManager requests: at runtime it reads a saved key and
 * pushes it into the control's RuntimeLicense, otherwise it asks LicenseHelper for a key and saves
 * it in the context. The constructor loads default values into the client and then settles
 * licensing from a passed key, through LicenseManager.Validate, or not at all when TextHelper.G()
 * is false. The rtk_pass flag records whether that happened, and the public methods call
 * LicenseHelper.j once while it is still false. The Fire methods raise the three events and hand
 * any handler exception back to the client through obj.m.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.UI;
using System.Drawing.Design;
using PaymentGateway;

namespace nsoftware.InPay {
  // Helper classes could be specified outside of the namespace,
  // but are encapsulated so as not to show up under the namespace in designers.

  // Extra code needed for supporting design time licensing.
  internal sealed class IchargeExtraValues : LicenseProvider {
    /// <summary>
    /// Called by LicenseManager.Validate for Icharge through the LicenseProvider attribute. With a
    /// non-null context the result is never null: a runtime saved key yields a license built from
    /// that key, and every other path ends in a ComponentLicense with null data.
    /// </summary>
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      int code = 0;
      ComponentLicense license = null;
      string key = null;
      Icharge target;
      // Returning null here makes LicenseManager.Validate throw a LicenseException, so a missing
      // context is the only refusal this provider gives.
      if(null == context) { return null; }
      // Code to use license key from context.
      if(context.UsageMode == LicenseUsageMode.Runtime) {
        key = null;
        try {
          // A SecurityException is swallowed, which leaves key null and sends control on to the
          // development-license branch below.
          key = context.GetSavedLicenseKey(type, null);
        }
        catch(System.Security.SecurityException) {}
        if(null != key) {
          // The key is encoded with the platform default code page and a trailing NUL character,
          // so a key "abc" becomes four bytes.
          license = new ComponentLicense(System.Text.Encoding.Default.GetBytes(key + "\0"));
          // The provider is attached only to Icharge by the attribute on that class, so instance
          // is expected to be the control being validated.
          target = (Icharge)instance;
          // Goes through the RuntimeLicense setter, so an empty key is ignored there and "-"
          // clears the cached key instead of storing it.
          target.RuntimeLicense = key;
        }
        // Only a runtime context with a saved key returns here; a design-time context always falls
        // through.
        if(null != license) { return license; }
      }
      // Code to validate development license.
      if(null == license) {
        key = null;
        try {
          // Every LicenseHelper call in this file, and the type editor, passes the same first
          // argument, 24. Any exception leaves key null and is not reported.
          key = LicenseHelper.D(24, type, ref code);
        }
        catch(System.Exception) { }
       
        if(null != key) {
          // Stores the key in the context so that context implementations that keep saved keys can
          // hand it back through GetSavedLicenseKey.
          context.SetSavedLicenseKey(type, key);
        }
      }
      // Returned whether or not a key was found, so Validate succeeds in every non-runtime case.
      return new ComponentLicense(null);
    }
  }


  // <summary>
  // The Icharge control implements a client e-commerce agent for credit card charges and other 
  // financial transactions.
  // </summary>
  [LicenseProvider(typeof(IchargeExtraValues))]
  [System.ComponentModel.DefaultEventAttribute("OnSSLStatus")]
  public class Icharge : System.Web.UI.Control, IGatewayListener, IConfigurable {
    /// <summary>
    /// The wrapped gateway client that holds all request, response and configuration state. If its
    /// construction throws a GatewayException, this stays null.
    /// </summary>
    private ErrorForwardingClient obj;
    /// <summary>
    /// Passed to the client at construction; SyncRoot reads and writes through the client, not
    /// through this field.
    /// </summary>
    private object syncObj;
    /// <summary>
    /// Runtime license key, set from the constructor argument, by the license provider through
    /// RuntimeLicense, or fetched lazily by the RuntimeLicense getter.
    /// </summary>
    private string rtk;
    /// <summary>
    /// True once licensing is settled; while false, the next public method call runs
    /// LicenseHelper.j with rtk and then sets it.
    /// </summary>
    private bool rtk_pass = false;
    /// <summary>
    /// Static so that every instance passes the same object to LockContext and UnlockContext;
    /// LicenseManager requires the identical object to unlock.
    /// </summary>
    private static readonly object licenseManagerLock = new object();

    /// <summary>
    /// License returned by Validate on the non-web path, held so MyDispose can release it.
    /// </summary>
    private License lob;

    /// <summary>
    /// Multicast delegate fields that back the three events; they are changed only through the
    /// synchronized add and remove accessors.
    /// </summary>
    private OnErrorHandler errorHandlers;
    private OnSSLServerAuthenticationHandler sslServerAuthenticationHandlers;
    private OnSSLStatusHandler sslStatusHandlers;

    /// <summary>
    /// When non-null it takes precedence over HttpContext.Current in GetHttpContext.
    /// </summary>
    private static object httpCtx = null;

    private static object GetHttpContextBase() {
      // Null outside an ASP.NET request, which the constructor uses to tell a web request apart
      // from other hosts.
      return HttpContext.Current;
    }

    private static object GetHttpContext() {
      try {
        return httpCtx != null ? httpCtx : GetHttpContextBase();
      }
      catch {
        // Any exception while reading the context counts as no context, so the constructor takes
        // the plain Validate path.
        return null;
      }   
    }

    /// <summary>
    /// All four constructors chain to the last one with nulls for the missing container and key.
    /// </summary>
    public Icharge() : this(null, null) {}
    public Icharge(string rtk) : this(null, rtk) {}
    public Icharge(System.ComponentModel.IContainer container) : this(container, null) {}
    public Icharge(System.ComponentModel.IContainer container, string rtk)  {
      LicenseContext context;

      // Initialize the parent list.
      if (container != null) {
         // Registers the control so the container disposes it together with its other components.
         container.Add(this);
      }


      try {
        syncObj = new object();
        obj = new ErrorForwardingClient(this, syncObj);
        // Loads defaults through the same client calls the property setters use: O for AuthCode,
        // ConfigureTransaction for Gateway, L for GatewayURL, x for InvoiceNumber, v and T for the
        // aggregates, the BufferBase O and B for merchant login and password, SetTestMode, aJ for
        // Timeout, then n, e and B for amount, description and transaction id.
        obj.O("");
        // gwNoGateway, false and 30 match the DefaultValue attributes on Gateway, TestMode and
        // Timeout.
        obj.ConfigureTransaction((int)IchargeGateways.gwNoGateway);
       obj.L("");
       obj.x("");
       obj.v("");
       obj.T("");
       ((BufferBase)obj).O("");
       ((BufferBase)obj).B("");
       obj.SetTestMode(false);
       obj.aJ(30);
       obj.n("");
       obj.e("");
       obj.B("");

      }
      catch (GatewayException) {
      }
      // When TextHelper.G() is false, licensing is skipped entirely and rtk_pass is set so no
      // method ever calls LicenseHelper.j.
      if (!TextHelper.G()) {
        rtk_pass = true;
      } else {
        // An explicit key is registered directly with LicenseHelper.j; no LicenseManager call is
        // made and lob stays null.
        if (rtk != null) {
          this.rtk = rtk;
          LicenseHelper.j(24, typeof(Icharge), rtk);
          rtk_pass = true;
        } else {
          // Inside a web request at runtime, the LicenseManager context is swapped for the
          // duration of one Validate call.
          if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
            // Locking the LicenseManager type serializes the swap with every other thread that
            // locks it, including other instances of this control.
            System.Threading.Monitor.Enter(typeof(System.ComponentModel.LicenseManager));
            try {
             // Saved so the finally block can put the caller's context back.
             context = System.ComponentModel.LicenseManager.CurrentContext;
             try {
                // The new context is set before LockContext, because the CurrentContext setter
                // throws while the context is locked.
                System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext();
                System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
                // The returned license is discarded here and any exception, including a
                // LicenseException, is swallowed, so lob stays null and rtk_pass stays false on
                // this path.
                System.ComponentModel.LicenseManager.Validate(typeof(Icharge), this);
              }
              catch (System.Exception) {
              }
              finally {
                // Unlocking must come before restoring CurrentContext, since assigning it while
                // locked throws InvalidOperationException.
                System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
                System.ComponentModel.LicenseManager.CurrentContext = context;
              }
            }
            finally {
              System.Threading.Monitor.Exit(typeof(System.ComponentModel.LicenseManager));
            }
          } else {
            // Design-time or non-web path: a LicenseException from Validate escapes the
            // constructor, and a granted license is kept in lob for disposal.
            this.lob = System.ComponentModel.LicenseManager.Validate(typeof(Icharge), this);
          }
        }
   }
      
    }

    /// <summary>
    /// Releases the license first and then the client; obj is disposed but not set to null.
    /// </summary>
    private void MyDispose() {
      if(lob != null) {
        lob.Dispose();
        lob = null;
      }
      if(obj != null) obj.Dispose();
    }

    /// <summary>
    /// The attributes keep the key out of the property grid while still letting the designer
    /// serialize its value.
    /// </summary>
    [Category("ICharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [DefaultValue("")]
    [Browsable(false)]
    [Description("Runtime license key (derived automatically from the development license).")]
    public string RuntimeLicense {
      get {
        // A non-empty cached key is returned without asking LicenseHelper again.
        if(null != rtk && rtk.Length > 0) return rtk;
        try {
          int code = 0;
          // With no cached key, LicenseHelper.D is asked for one and its result is cached even
          // when null; failures are swallowed.
          rtk = LicenseHelper.D(24, typeof(Icharge), ref code);
        }
        catch(Exception) { }
        // Callers get an empty string rather than null when no key is available.
        return null==rtk ? "" : rtk;
      }
      set {
        // Null or empty values are ignored, so assigning "" does not clear an existing key.
        if(null != value && value.Length > 0) rtk = value;
        // For "-", the line above first stores "-" and this line resets it to null, so the next
        // get fetches a fresh key.
        if("-" == value) rtk = null;
      }
    }
    
    /// <summary>
    /// Format slots: {0} is the control itself through ToString, {1} its ID, {2} a fixed text with
    /// a link.
    /// </summary>
    private static string aspxRenderTemplate =
      "<div style='display:inline-block;padding:4px;font:messagebox;color:buttontext;" + 
      "background-color:buttonface;border:solid 1px;border-color:buttonhighlight buttonshadow " + 
      "buttonshadow buttonhighlight;white-space:nowrap;'>"+
      "<b>{0}</b> - {1}<br/>{2}</div>";

    public override void Dispose() {
      try {
        // The base Dispose runs in the finally block, so it still runs if releasing the license or
        // the client throws.
        MyDispose();
      } finally {
        base.Dispose();
      }
    }

    protected override void Render(HtmlTextWriter output) {
      // A placeholder is drawn only when there is no current HttpContext, as in a designer; during
      // a real request the control renders nothing.
      if (HttpContext.Current == null) {
        output.Write(string.Format(aspxRenderTemplate, this, this.ID, 
          "E-Payment Integrator 2016 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
      }
    }

    // Events
    /// <summary>
    /// Information about errors during data delivery.
    /// </summary>
    public delegate void OnErrorHandler(object sender, IchargeErrorEventArgs e);
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError {
      // Synchronized accessors lock the instance, so concurrent add and remove calls cannot lose a
      // handler from the delegate field.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { errorHandlers += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { errorHandlers -= value; }
    }
    /// <summary>
    /// Fired after the server presents its certificate to the client.
    /// </summary>
    public delegate void OnSSLServerAuthenticationHandler(object sender, IchargeSSLServerAuthenticationEventArgs e);
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { sslServerAuthenticationHandlers += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { sslServerAuthenticationHandlers -= value; }
    }
    /// <summary>
    /// Shows the progress of the secure connection.
    /// </summary>
    public delegate void OnSSLStatusHandler(object sender, IchargeSSLStatusEventArgs e);
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { sslStatusHandlers += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { sslStatusHandlers -= value; }
    }

    /// <summary>
    /// Information about the component. Click to visit the product web page.
    /// </summary>
    [ParenthesizePropertyName(true)]
    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("E-Payment Integrator 2016 - www.vendor.example")]
    [Editor(typeof(AboutIchargeTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string About {
      get {
        // Fixed text; the empty setter lets designer serialization assign a value with no effect.
        return "E-Payment Integrator 2016 [Build 6458]";
      }
      set { 
      }
    }

    /// <summary>
    /// Gets or sets an object that can be used to synchronize access to this component.
    /// </summary>
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object SyncRoot {
      // Read through obj.r and written through the client's ISyncRootWritable.T; the local syncObj
      // field is not updated by the setter.
      get { return obj.r(); }
      set { ((ISyncRootWritable)obj).T(value); }
    }

    /* Internal methods
       These methods are added to facilitate certain interactive
       features in the IDE. They are not intended to be called by your code.
       They are not visible to components or containers using this component
       in the IDE. */
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      // Nothing is built or raised when no handler is attached. The charset comes from the client
      // through TextHelper.e().
      if (errorHandlers != null) {
        IchargeErrorEventArgs e = new IchargeErrorEventArgs();
        e.Charset = ((TextHelper)obj).e();
        e._ErrorCode = errorCode;
        e._Description = description;
        try { errorHandlers(this, e); } catch (Exception _ex) {
          // A handler's exception is wrapped with code -1 and a prefixed message and passed to
          // obj.m; it is not rethrown here, and unlike the two other Fire methods it is not
          // reported to the error handlers again.
          GatewayException _param = new GatewayException(_ex, -1, "External application error: " + _ex.Message);
          obj.m(_param);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (sslServerAuthenticationHandlers != null) {
         IchargeSSLServerAuthenticationEventArgs e = new IchargeSSLServerAuthenticationEventArgs();
         e.Charset = ((TextHelper)obj).e();
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        // accept must hold at least one element whenever a handler is attached.
        e._Accept = accept[0];
        try {
         sslServerAuthenticationHandlers(this, e);
        } catch (Exception _ex) {
          GatewayException _param = new GatewayException(_ex, -1, "External application error: " + _ex.Message);
          if (errorHandlers != null) {
            IchargeErrorEventArgs err = new IchargeErrorEventArgs();
            // Code and description come from the wrapped exception through g() and w(); the
            // charset is not set on this argument.
            err._ErrorCode = _param.g();
            err._Description = _param.w();
            // An exception thrown by an error handler here leaves this catch block, so obj.m and
            // the copy-back below do not run.
            errorHandlers(this, err);
          }
          obj.m(_param);
        }
        // Runs after a handler throws as well, so an Accept value set before the throw still takes
        // effect.
        accept[0] = e._Accept;
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      // Same pattern as FireSSLServerAuthentication without the accept value: handler failures go
      // first to the error handlers and then to obj.m.
      if (sslStatusHandlers != null) {
         IchargeSSLStatusEventArgs e = new IchargeSSLStatusEventArgs();
         e.Charset = ((TextHelper)obj).e();
        e._Message = message;
        try {
         sslStatusHandlers(this, e);
        } catch (Exception _ex) {
          GatewayException _param = new GatewayException(_ex, -1, "External application error: " + _ex.Message);
          if (errorHandlers != null) {
            IchargeErrorEventArgs err = new IchargeErrorEventArgs();
            err._ErrorCode = _param.g();
            err._Description = _param.w();
            errorHandlers(this, err);
          }
          obj.m(_param);
        }
      }
    }
    /// <summary>
    /// Contains the customer's credit card information.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Contains the customer's credit card information.")]
    [Category("ICharge")]
    public EPCard Card {
      get {
      // Each read wraps the client's current object in a new EPCard, so two reads give different
      // wrappers over the same data; a null object gives null.
      try { CardInfo retval = obj.GetRequestData(); return retval==null?null:new EPCard(retval); } catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        // Setting null passes null to the client; otherwise the wrapper's inner CardInfo is handed
        // over.
        try { obj.SetRequestData(value == null ? null : (CardInfo)value.Unwrap()); } catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeCard() {
      // The designer serializes Card only when the client currently holds card data.
      return (Card != null);
    }
    /// <summary>
    /// Contains the customer's name, address, and other identifying information.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Category("ICharge")]
    [Description("Contains the customer's name, address, and other identifying information.")]
    public EPCustomer Customer {
      get {
      // Same wrap and unwrap pattern as Card, over the client's CustomerAggregate.
      try { CustomerAggregate retval = obj.GetResponseData(); return retval==null?null:new EPCustomer(retval); } catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try { obj.SetResponseData(value == null ? null : (CustomerAggregate)value.Unwrap()); } catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeCustomer() {
      return (Customer != null);
    }
    /// <summary>
    /// A set of properties related to proxy access.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("ICharge")]
    [Description("A set of properties related to proxy access.")]
    public Proxy Proxy {
      get {
      // Proxy is read from obj.z and written through obj.VS, wrapping ProxySettings the same way.
      try { ProxySettings retval = obj.z(); return retval==null?null:new Proxy(retval); } catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try { obj.VS(value == null ? null : (ProxySettings)value.Unwrap()); } catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() {
      return (this.Proxy != null);
    }
    /// <summary>
    /// Contains the response to the authorization.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("ICharge")]
    [ReadOnly(true)]
    [Description("Contains the response to the authorization.")]
    public EPResponse Response {
      get {
      // Read-only; each read wraps the client's current AddressDetails in a new EPResponse.
      try { AddressDetails retval = obj.GetSettings(); return retval==null?null:new EPResponse(retval); } catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse() {
      // Always false, so the designer never serializes Response.
      return false;
    }
    /// <summary>
    /// Contains the customer's shipping name, address, and other identifying information.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("ICharge")]
    [Description("Contains the customer's shipping name, address, and other identifying information.")]
    public EPShipInfo ShippingInfo {
      get {
      // ShippingInfo wraps the client's LineItem and writes it back through SetSessionState.
      try { LineItem retval = obj.GetSessionState(); return retval==null?null:new EPShipInfo(retval); } catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try { obj.SetSessionState(value == null ? null : (LineItem)value.Unwrap()); } catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeShippingInfo() {
      return (ShippingInfo != null);
    }
   /// <summary>
   /// A list of additional fields to send in the request.
   /// </summary>
    [Category("ICharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(false)]
    [Description("A list of additional fields to send in the request.")]
    public EPSpecialFieldList SpecialFields {
      get {
      // Each read builds a new list wrapper over obj.I(); failures surface as InPayException
      // rather than InPayIchargeException.
      try { return new EPSpecialFieldList(obj.I(), false); } catch (GatewayException _ex) { throw new InPayException(_ex); }
      }
    }

    /// <summary>
    /// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("ICharge")]
    [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    public Certificate SSLAcceptServerCert {
      get {
      // Certificate properties follow the same pattern: Oe and CM here, aS and af for SSLCert, and
      // Os with no setter for SSLServerCert.
      try { CertificateData retval = obj.Oe(); return retval==null?null:new Certificate(retval); } catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try { obj.CM(value == null ? null : (CertificateData)value.Unwrap()); } catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
      // Serialized only when a certificate has been set on the client.
      return (SSLAcceptServerCert != null);
    }
    /// <summary>
    /// The certificate to be used during SSL negotiation.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("ICharge")]
    [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Description("The certificate to be used during SSL negotiation.")]
    public Certificate SSLCert {
      get {
      try { CertificateData retval = obj.aS(); return retval==null?null:new Certificate(retval); } catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try { obj.af(value == null ? null : (CertificateData)value.Unwrap()); } catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
      return (SSLCert != null);
    }
    /// <summary>
    /// The server certificate for the last established connection.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("ICharge")]
    [ReadOnly(true)]
    [Description("The server certificate for the last established connection.")]
    public Certificate SSLServerCert {
      get {
      try { CertificateData retval = obj.Os(); return retval==null?null:new Certificate(retval); } catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
      // Always false, since the server certificate only describes the last connection.
      return false;
    }
    /// <summary>
    /// Authorization code from a previous transaction.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Category("ICharge")]
    [Description("Authorization code from a previous transaction.")]
    public string AuthCode {
      get {
        try {
          // Each scalar property below forwards to one client getter and one setter and rewraps
          // GatewayException; the setters are the same calls the constructor uses for defaults.
          return obj.GetApiLogin();
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try {
          obj.O(value);
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    /// <summary>
    /// Gateway to process transactions with.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(IchargeGateways.gwNoGateway)]
    [Description("Gateway to process transactions with.")]
    [Category("ICharge")]
    public IchargeGateways Gateway {
      get {
        try {
          // The client's int value is cast back to the enum without a range check.
          return (IchargeGateways)((BufferBase)obj).L();
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try {
          // The enum is passed as its int value.
          obj.ConfigureTransaction((int)value);
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    /// <summary>
    /// Default URL for a specific Gateway .
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Category("ICharge")]
    [Description("Default URL for a specific Gateway .")]
    public string GatewayURL {
      get {
        try {
          // Read through the BufferBase view of the client and written through obj.L.
          return ((BufferBase)obj).M();
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try {
          obj.L(value);
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    /// <summary>
    /// Merchant-generated invoice number.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Category("ICharge")]
    [Description("Merchant-generated invoice number.")]
    public string InvoiceNumber {
      get {
        try {
          return obj.GetMerchantReference();
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try {
          // Written through obj.x, the same call the constructor uses to clear it.
          obj.x(value);
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    /// <summary>
    /// The level 2 aggregate containing the data to be sent in the request.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Category("ICharge")]
    [Description("The level 2 aggregate containing the data to be sent in the request.")]
    public string Level2Aggregate {
      get {
        try {
          // The level 2 aggregate is read through FlushAll and written through v.
          return obj.FlushAll();
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try {
          obj.v(value);
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    /// <summary>
    /// The level 3 aggregate containing the data to be sent in the request.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Category("ICharge")]
    [Description("The level 3 aggregate containing the data to be sent in the request.")]
    public string Level3Aggregate {
      get {
        try {
          // The level 3 aggregate is read through GetOrderNumber and written through T.
          return obj.GetOrderNumber();
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try {
          obj.T(value);
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    /// <summary>
    /// Merchant's Gateway login.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Category("ICharge")]
    [Description("Merchant's Gateway login.")]
    public string MerchantLogin {
      get {
        try {
          // Read through obj.j; the setter goes through the BufferBase O, not the client's own O
          // used by AuthCode.
          return obj.j();
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try {
          ((BufferBase)obj).O(value);
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    /// <summary>
    /// Merchant's Gateway password.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Category("ICharge")]
    [Description("Merchant's Gateway password.")]
    public string MerchantPassword {
      get {
        try {
          // Read through BufferBase.u and written through BufferBase.B.
          return ((BufferBase)obj).u();
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try {
          ((BufferBase)obj).B(value);
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    /// <summary>
    /// Turns test mode on and off for transactions sent to the current Gateway .
    /// </summary>
    [Browsable(true)]
    [DefaultValue(false)]
    [Category("ICharge")]
    [Description("Turns test mode on and off for transactions sent to the current Gateway .")]
    public bool TestMode {
      get {
        try {
          return obj.IsTestMode();
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try {
          obj.SetTestMode(value);
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    /// <summary>
    /// A timeout for the component.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(30)]
    [Category("ICharge")]
    [Description("A timeout for the component.")]
    public int Timeout {
      get {
        try {
          // Read through the ITimeoutProvider view and written through aJ; the constructor sets
          // 30.
          return ((ITimeoutProvider)obj).s();
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try {
          obj.aJ(value);
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    /// <summary>
    /// Purchase amount for an authorization transaction.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Category("ICharge")]
    [Description("Purchase amount for an authorization transaction.")]
    public string TransactionAmount {
      get {
        try {
          // The amount is kept as a string and passed to the client unchanged.
          return obj.u();
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try {
          obj.n(value);
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    /// <summary>
    /// Description of goods purchased.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Category("ICharge")]
    [Description("Description of goods purchased.")]
    public string TransactionDesc {
      get {
        try {
          return obj.w();
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try {
          obj.e(value);
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }
    /// <summary>
    /// Merchant-generated transaction Id used for all transactions.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Category("ICharge")]
    [Description("Merchant-generated transaction Id used for all transactions.")]
    public string TransactionId {
      get {
        try {
          return obj.D();
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
      set {
        try {
          // Written through obj.B, the same call the constructor makes with "".
          obj.B(value);
        }
        catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
      }
    }

    /// <summary>
    /// Allows the programmer to pass vendor-specific request variables to the gateway.
    /// </summary>
    public void AddSpecialField(string name, string val) {  if (!rtk_pass) { LicenseHelper.j(24, typeof(Icharge), rtk); rtk_pass = true; }
      // The license check above runs at most once per instance; if LicenseHelper.j throws,
      // rtk_pass stays false and the next call tries again. rtk may be null here on the Validate
      // paths.
      try {
        obj.A(name, val);
      }
      catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
    }

    /// <summary>
    /// Send an authorization-only request.
    /// </summary>
    public void AuthOnly() {  if (!rtk_pass) { LicenseHelper.j(24, typeof(Icharge), rtk); rtk_pass = true; }
      try {
        // Each transaction method below makes one client call and rewraps GatewayException;
        // AuthOnly calls obj.Refund.
        obj.Refund();
      }
      catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
    }

    /// <summary>
    /// Sends an Address Verification System request to the Gateway .
    /// </summary>
    public void AVSOnly() {  if (!rtk_pass) { LicenseHelper.j(24, typeof(Icharge), rtk); rtk_pass = true; }
      try {
        // AVSOnly calls obj.Capture.
        obj.Capture();
      }
      catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
    }

    /// <summary>
    /// Request a capture from the Gateway .
    /// </summary>
    public void Capture(string transactionId, string captureAmount) {  if (!rtk_pass) { LicenseHelper.j(24, typeof(Icharge), rtk); rtk_pass = true; }
      try {
        // The transaction id and amount are passed through unchanged to obj.AuthorizeOnly.
        obj.AuthorizeOnly(transactionId, captureAmount);
      }
      catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
    }

    /// <summary>
    /// Sets or retrieves the configuration settings for a specific instance of the component.
    /// </summary>
    public string Config(string configurationString) {
      if (!rtk_pass) { LicenseHelper.j(24, typeof(Icharge), rtk); rtk_pass = true; }
      // Only the exact, case-sensitive string "NodeID" is answered by ComponentInfo.L() without
      // touching the client; every other string goes to TextHelper.T.
      if (configurationString == "NodeID") { return ComponentInfo.L(); }
      try {
        return ((TextHelper)obj).T(configurationString);
      }
      catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
    }

    /// <summary>
    /// Send a Credit request to the Gateway .
    /// </summary>
    public void Credit() {  if (!rtk_pass) { LicenseHelper.j(24, typeof(Icharge), rtk); rtk_pass = true; }
      try {
        // Credit calls obj.VoidTransaction with no arguments.
        obj.VoidTransaction();
      }
      catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
    }

    /// <summary>
    /// Processes messages from the internet connection and the user interface over a period of time.
    /// </summary>
    public void DoEvents() {  if (!rtk_pass) { LicenseHelper.j(24, typeof(Icharge), rtk); rtk_pass = true; }
      try {
        // Forwards to obj.he.
        obj.he();
      }
      catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
    }

    /// <summary>
    /// Used to force a transaction.
    /// </summary>
    public void Force(string voiceAuthCode) {  if (!rtk_pass) { LicenseHelper.j(24, typeof(Icharge), rtk); rtk_pass = true; }
      try {
        // The voice authorization code is passed to obj.ForceCapture.
        obj.ForceCapture(voiceAuthCode);
      }
      catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
    }

    /// <summary>
    /// Retrieves a specified field from the list of response fields.
    /// </summary>
    public string GetResponseVar(string name) {
      if (!rtk_pass) { LicenseHelper.j(24, typeof(Icharge), rtk); rtk_pass = true; }
      try {
        // The name is passed to obj.F, whose result is returned as is.
        return obj.F(name);
      }
      catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
    }

    /// <summary>
    /// Interrupts the current method.
    /// </summary>
    public void Interrupt() {  if (!rtk_pass) { LicenseHelper.j(24, typeof(Icharge), rtk); rtk_pass = true; }
      // Forwards through the client's IInterruptible view.
      try {
        ((IInterruptible)obj).M();
      }
      catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
    }

    /// <summary>
    /// Request a refund from the Gateway .
    /// </summary>
    public void Refund(string transactionId, string refundAmount) {  if (!rtk_pass) { LicenseHelper.j(24, typeof(Icharge), rtk); rtk_pass = true; }
      try {
        // Refund passes its id and amount to obj.PriorAuthCapture.
        obj.PriorAuthCapture(transactionId, refundAmount);
      }
      catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
    }

    /// <summary>
    /// Resets the control's properties to their default values.
    /// </summary>
    public void Reset() {  if (!rtk_pass) { LicenseHelper.j(24, typeof(Icharge), rtk); rtk_pass = true; }
      try {
        // Only the client is reset; the license state and event handlers on this control stay as
        // they are.
        obj.Reset();
      }
      catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
    }

    /// <summary>
    /// Removes all added special fields.
    /// </summary>
    public void ResetSpecialFields() {  if (!rtk_pass) { LicenseHelper.j(24, typeof(Icharge), rtk); rtk_pass = true; }
      try {
        // ResetSpecialFields calls obj.ProcessWithReset.
        obj.ProcessWithReset();
      }
      catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
    }

    /// <summary>
    /// Send a Sale request to the Gateway .
    /// </summary>
    public void Sale() {  if (!rtk_pass) { LicenseHelper.j(24, typeof(Icharge), rtk); rtk_pass = true; }
      try {
        // Forwards to obj.Sale.
        obj.Sale();
      }
      catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
    }

    /// <summary>
    /// Used to void the transaction on an authorization or sale.
    /// </summary>
    public void VoidTransaction(string transactionId) {  if (!rtk_pass) { LicenseHelper.j(24, typeof(Icharge), rtk); rtk_pass = true; }
      try {
        // VoidTransaction passes its id to obj.Credit.
        obj.Credit(transactionId);
      }
      catch (GatewayException _ex) { throw new InPayIchargeException(_ex); }
    }
    
  }

}

namespace nsoftware.InPay {
using PaymentGateway;
  /// <summary>
  /// Hidden from COM; the designer uses it for the About property through the Editor attribute.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public class AboutIchargeTypeEditor : TypeEditorBase {
    public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value) {
      // Passes the same first argument, 24, that the license calls use, along with the designer's
      // context, provider and value.
      return H(24, context, provider, value);
    }
  }

}
