/*
 * ASP.NET control that sends refund requests to PayPal by forwarding its properties and methods to
 * one internal RefundApi engine created in the constructor. The engine calls back through the Fire
 * methods. These wrap the arguments in event args, invoke the subscribed handlers, and turn any
 * handler exception into an ApiException passed to the engine's RaiseError. Engine ApiExceptions
 * raised in accessors and methods are rethrown as InPayPalRefundtransactionException. Licensing is
 * settled in the constructor when possible; otherwise each public method validates the runtime key
 * on its first call. Dispose releases the license and the engine.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Threading;
using System.Web;
using System.Web.UI;
using nsoftware.InPayPal;

namespace nsoftware.InPayPal
{
  [LicenseProvider(typeof(RefundtransactionExtraValues))]
  [DefaultEvent("OnSSLStatus")]
  public class Refundtransaction : Control, App.Certificates.IRefundEventSink, App.Certificates.IComponentSettings
  {
    /// <summary>
    /// Key passed to LicenseManager.LockContext, and it must be the same object that is later
    /// passed to UnlockContext. Being static, it is shared by all instances.
    /// </summary>
    private static readonly System.Object licenseManagerLock = new object();
    /// <summary>
    /// Engine that holds every setting and performs the work; almost every property and method
    /// below delegates to it.
    /// </summary>
    private App.Certificates.RefundApi obj;
    /// <summary>
    /// Lock object handed to the engine when it is constructed.
    /// </summary>
    private Object syncObj;
    /// <summary>
    /// Runtime license key. It comes from the constructor, the RuntimeLicense setter (which the
    /// license provider also uses), or the registry through the RuntimeLicense getter.
    /// </summary>
    private string rtk;
    /// <summary>
    /// License returned by LicenseManager.Validate on the final constructor branch; MyDispose
    /// releases it.
    /// </summary>
    private License lob;
    /// <summary>
    /// When not null, GetHttpContext returns this instead of HttpContext.Current.
    /// </summary>
    private static Object httpCtx = null;

    private static Object GetHttpContextBase()
    {
      return HttpContext.Current;
    }

    /// <summary>
    /// Returns null instead of throwing when the context can't be read, so the constructor treats
    /// any failure the same as running outside a web request.
    /// </summary>
    private static Object GetHttpContext()
    {
      try {
        return httpCtx ?? GetHttpContextBase();
      } catch {
        return null;
      }
    }

    /// <summary>
    /// Every constructor chains to the (container, rtk) overload, passing null for whatever it
    /// isn't given.
    /// </summary>
    public Refundtransaction() : this((IContainer)null, (string)null)
    {
    }
    public Refundtransaction(String rtk) : this((IContainer)null, rtk)
    {
    }
    public Refundtransaction(IContainer container) : this(container, (string)null)
    {
    }

    /// <summary>
    /// True once licensing is confirmed. Each public method checks it and, if it is false,
    /// validates rtk on first use.
    /// </summary>
    private bool rtk_pass = false;

    public Refundtransaction(IContainer container, String rtk)
    {
      LicenseContext ctx;
      if (container != null)
      {
        // A container that receives this control will dispose it along with itself.
        container.Add(this);
      }
      try
      {
        syncObj = new Object();
        // The engine gets this control as its event sink, so its callbacks arrive in the Fire
        // methods below.
        obj = new App.Certificates.RefundApi(this, syncObj);
      
      // Each call here is the one a property setter uses (Amount, CurrencyCode, Memo, Password,
      // RefundType, Signature, Timeout, URL, User), so together they set the starting values, with
      // USD for the currency, 30 for the timeout and the live PayPal NVP endpoint.
      obj.ExecuteMethod("");
      obj.SetSignature("USD");
      obj.SetSubject("");
      obj.SetPassword("");
      obj.SetRefundType(0);
                    ((App.Certificates.ApiCallBase)(obj)).SetSignature("");
      obj.ApplyBlocking(30);
      obj.SetUrl("https://api-3t.paypal.com/nvp");
                    obj.SetAuthSubject("");

      } catch(App.Certificates.ApiException e)
      {
        //NOP;
      }
      // The first branch that applies wins: licensing already verified, an explicit key, a web
      // request at runtime, or otherwise the standard LicenseManager check.
      if (App.Certificates.IEngineState.IsLicenseVerified())
      {
        rtk_pass = true;
      }
      else if (rtk != null)
      {
        this.rtk = rtk;
        App.Certificates.LicenseRegistry.ValidateRuntimeKey(14, typeof(Refundtransaction), rtk);
        // Set only after ValidateRuntimeKey returns.
        rtk_pass = true;
      }
      else if (Refundtransaction.GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
      {
        // Holding the type lock stops other threads from swapping LicenseManager.CurrentContext
        // while this one temporarily replaces it.
        Monitor.Enter(typeof(LicenseManager));
        try
        {
          ctx = LicenseManager.CurrentContext;
          try
          {
            // Validation runs against a runtime context, and LockContext blocks changes to
            // CurrentContext until the finally block runs.
            LicenseManager.CurrentContext = new App.Certificates.RuntimeLicenseContext();
            LicenseManager.LockContext(licenseManagerLock);
            LicenseManager.Validate(typeof(Refundtransaction), this);
          }
          catch (Exception)
          {
            //NOP;
          }
          finally
          {
            // The order matters: CurrentContext can't be set back while the context is still
            // locked, so the unlock comes first.
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = ctx;
          }
        }
        finally
        {
          Monitor.Exit(typeof(LicenseManager));
        }
      }
      else
      {
        // The license is kept in lob so that Dispose can release it. rtk_pass stays false on this
        // path.
        lob = LicenseManager.Validate(typeof(Refundtransaction), this);
      }
    }

    private void MyDispose()
    {
      // Nulling lob makes a repeated call skip the license.
      if (lob != null)
      {
        lob.Dispose();
        lob = null;
      }
      if (obj != null) obj.Dispose();
    }

    [ Browsable(false)]
    [ DefaultValue("")]
    [ Description("Runtime license key (derived automatically from the development license).")]
    [ Category("RefundTransaction")]
    [ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public String RuntimeLicense
    {
      get
      {
        // A non-empty cached key is returned as is. Otherwise the registry is asked under the
        // number 14, its errors are ignored, the result is cached, and null is reported as "".
        if (this.rtk != null && this.rtk.Length > 0) return this.rtk;
        try {
          int rc = 0;
        this.rtk = App.Certificates.LicenseRegistry.GetRuntimeKey(14, typeof(Refundtransaction), ref rc);
        } catch(Exception e) {
        }
        return (this.rtk == null) ? "" : this.rtk;
      }
      set
      {
        // Null or empty values are ignored. For "-", the first check stores "-" and the second
        // clears it to null, so the next read asks the registry again.
        if (value != null && value.Length > 0)
          this.rtk = value;
        if (value == "-")
          this.rtk = null;
      }
    }

    public override void Dispose()
    {
      try
      {
        // base.Dispose runs even if releasing the license or the engine throws.
        MyDispose();
      }
      finally
      {
        base.Dispose();
      }
    }

    /// <summary>
    /// Placeholders: {0} is this control's ToString, {1} its ID, and {2} the product line.
    /// </summary>
    static String aspxRenderTemplate = "<div style='display:inline-block;padding:4px;font:messagebox;color:buttontext;background-color:buttonface;border:solid 1px;border-color:buttonhighlight buttonshadow buttonshadow buttonhighlight;white-space:nowrap;'><b>{0}</b> - {1}<br/>{2}</div>";
    protected override void Render(HtmlTextWriter output)
    {
      // Draws the placeholder box only when there is no current HttpContext; during a request
      // nothing is written.
      if (HttpContext.Current != null)
        return;
      
      output.Write(string.Format(aspxRenderTemplate, this, ID, "PayPal Integrator 2016 from Example Components Inc. - <a href='http://www.components.example/'>www.components.example</a>."));
    }

    public delegate void OnErrorHandler(object sender, RefundtransactionErrorEventArgs e);
    public delegate void OnSSLServerAuthenticationHandler(object sender, RefundtransactionSSLServerAuthenticationEventArgs e);
    public delegate void OnSSLStatusHandler(object sender, RefundtransactionSSLStatusEventArgs e);

    [ DefaultValue("PayPal Integrator 2016 - www.components.example")]
    [ Description("Information about the component. Click to visit the product web page.")]
    [ Editor(typeof(AboutRefundtransactionTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [ ParenthesizePropertyName(true)]
    public string About
    {
      // Assignments are discarded; the getter always returns the fixed text.
      get { return "PayPal Integrator 2016 [Build 6446]"; }
      set{}
    }

    /// <summary>
    /// Backing delegate for OnError. FireError and both SSL fire methods invoke it directly.
    /// </summary>
    private OnErrorHandler errorHandler;
    [ Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError

    {
      // Adding and removing are serialized on this instance so concurrent subscriptions aren't
      // lost; the Fire methods read the field without taking the lock.
      add
      {
        lock(this)
        {
          errorHandler += value;
        }
      }
      remove
      {
        lock(this)
        {
          errorHandler -= value;
        }
      }
    }

    private OnSSLServerAuthenticationHandler sslServerAuthenticationHandler;
    [ Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication

    {
      add
      {
        lock(this)
        {
          sslServerAuthenticationHandler += value;
        }
      }
      remove
      {
        lock(this)
        {
          sslServerAuthenticationHandler -= value;
        }
      }
    }

    private OnSSLStatusHandler sslStatusHandler;
    [ Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus

    {
      add
      {
        lock(this)
        {
          sslStatusHandler += value;
        }
      }
      remove
      {
        lock(this)
        {
          sslStatusHandler -= value;
        }
      }
    }

	[ Browsable(false)]
	[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[ Description("Gets or sets an object that can be used to synchronize access to this component.")]
	public Object SyncRoot {get {return ((App.Certificates.IEngineState)obj).GetSyncRoot();} set{ ((App.Certificates.ProxySocket)obj).SetOwner(value);}}

    [ EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description)
    {
      if (errorHandler != null)
      {
        RefundtransactionErrorEventArgs e = new RefundtransactionErrorEventArgs();
        e.Charset = ((App.Certificates.IEngineState)obj).GetCharset();
        e._ErrorCode = errorCode;
        e._Description = description;

        try
        {
          errorHandler(this, e);
        }
        catch (Exception except)
        {
          App.Certificates.ApiException ne = new App.Certificates.ApiException(except, -1, "External application error: " + except.Message);
          obj.RaiseError(ne);
        }
      }
    }

    [ EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
    {
      if (sslServerAuthenticationHandler != null)
      {
        RefundtransactionSSLServerAuthenticationEventArgs e = new RefundtransactionSSLServerAuthenticationEventArgs();
        e.Charset = ((App.Certificates.IEngineState)obj).GetCharset();
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        e._Accept = accept[0];

        try
        {
          sslServerAuthenticationHandler(this, e);
        }
        catch (Exception except)
        {
          App.Certificates.ApiException ne = new App.Certificates.ApiException(except, -1, "External application error: " + except.Message);
          // A failing handler is reported to OnError handlers first and then to the engine's
          // RaiseError.
          if (errorHandler != null)
          {
            RefundtransactionErrorEventArgs err = new RefundtransactionErrorEventArgs();
            err._ErrorCode = ne.GetCode();
            err._Description = ne.GetDescription();
            errorHandler(this, err);
          }
          obj.RaiseError(ne);
        }
        // This runs after the try/catch, so a choice made before a handler threw is still
        // returned, provided RaiseError returns.
        accept[0] = e._Accept;
      }
    }

    [ EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message)
    {
      if (sslStatusHandler != null)
      {
        RefundtransactionSSLStatusEventArgs e = new RefundtransactionSSLStatusEventArgs();
        e.Charset = ((App.Certificates.IEngineState)obj).GetCharset();
        e._Message = message;

        try
        {
          sslStatusHandler(this, e);
        }
        catch (Exception except)
        {
          App.Certificates.ApiException ne = new App.Certificates.ApiException(except, -1, "External application error: " + except.Message);
          if (errorHandler != null)
          {
            RefundtransactionErrorEventArgs err = new RefundtransactionErrorEventArgs();
            err._ErrorCode = ne.GetCode();
            err._Description = ne.GetDescription();
            errorHandler(this, err);
          }
          obj.RaiseError(ne);
        }
      }
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ Description("A set of properties related to firewall access.")]
      [ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public Firewall Firewall
    {
      // Every read wraps the engine's handle in a new Firewall object. A write unwraps the value,
      // and null is passed on as null.
      get
      {
        try
        {
          App.Certificates.FirewallHandle val = obj.GetProxySettings();
          return (val != null) ? new Firewall(val) : null;
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
      set
      {
        try
        {
          obj.SetProxySettings(value != null ? value.Unwrap() : null);
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall()
    {
      return (this.Firewall != null);
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ Description("A set of properties related to proxy access.")]
      [ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public Proxy Proxy
    {
      get
      {
        try
        {
          App.Certificates.ProxyBypassRules val = obj.GetProxy();
          return (val != null) ? new Proxy(val) : null;
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
      set
      {
        try
        {
          obj.SetProxy(value != null ? value.Unwrap() : null);
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy()
    {
      return (this.Proxy != null);
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ Description("The response to the refund request.")]
      [ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      [ ReadOnly(true)]
      public RefundResponse Response
    {
      get
      {
        try
        {
          App.Certificates.RefundResult val = obj.GetPassword();
          return (val != null) ? new RefundResponse(val) : null;
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse()
    {
      return false;
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
      [ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      [ Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
      public Certificate SSLAcceptServerCert
    {
      get
      {
        try
        {
          App.Certificates.CertificateHandle val = obj.GetClientCertificate();
          return (val != null) ? new Certificate(val) : null;
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
      set
      {
        try
        {
          obj.SetClientCertificate(value != null ? value.Unwrap() : null);
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert()
    {
      return (SSLAcceptServerCert != null);
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ Description("The certificate to be used during SSL negotiation.")]
      [ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      [ Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public Certificate SSLCert
    {
      get
      {
        try
        {
          App.Certificates.CertificateHandle val = obj.GetSslCertificate();
          return (val != null) ? new Certificate(val) : null;
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
      set
      {
        try
        {
          obj.SetSslCertificate(value != null ? value.Unwrap() : null);
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert()
    {
      return (this.SSLCert != null);
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ Description("The server certificate for the last established connection.")]
      [ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      [ ReadOnly(true)]
      public Certificate SSLServerCert
    {
      get
      {
        try
        {
          App.Certificates.CertificateHandle val = obj.GetLastServerCertificate();
          return (val != null) ? new Certificate(val) : null;
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert()
    {
      return false;
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ DefaultValue("")]
      [ Description("Acknowledgement code received from PayPal.")]
      [ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [ ReadOnly(true)]
      public string Ack
    {
      get
      {
        try
        {
          return obj.GetAck();
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ DefaultValue("")]
      [ Description("Amount to be refunded.")]
      public string Amount
    {
      get
      {
        try
        {
          return obj.GetSubject();
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
      set
      {
        try
        {
          obj.ExecuteMethod(value);
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ Category("RefundTransaction")]
    [ Browsable(true)]
      [ DefaultValue("USD")]
      [ Description("Currency code of the Amount being refunded.")]
      public string CurrencyCode
    {
      get
      {
        try
        {
          return obj.GetCurrencyCode();
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
      set
      {
        try
        {
          obj.SetSignature(value);
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ DefaultValue(true)]
      [ Description("The current status of the component.")]
      [ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [ ReadOnly(true)]
      public bool Idle
    {
      get
      {
        try
        {
          return ((App.Certificates.HttpClient)(obj)).GetUseNtlmV2();
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ DefaultValue("")]
      [ Description("Custom memo about the refund.")]
      public string Memo
    {
      get
      {
        try
        {
          return obj.GetNote();
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
      set
      {
        try
        {
          obj.SetSubject(value);
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ DefaultValue("")]
      [ Description("Password for communicating with PayPal.")]
      public string Password
    {
      get
      {
        try
        {
          return ((App.Certificates.ApiCallBase)(obj)).GetPassword();
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
      set
      {
        try
        {
          obj.SetPassword(value);
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ DefaultValue(RefundtransactionRefundTypes.rtFull)]
      [ Description("Identifies the supported types of refund transactions.")]
      public RefundtransactionRefundTypes RefundType
    {
      get
      {
        try
        {
          return (RefundtransactionRefundTypes)((int)obj.GetRefundType());
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
      set
      {
        try
        {
          obj.SetRefundType((int) value);
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ DefaultValue("")]
      [ Description("Value to use with PayPal's Signature Authentication scheme.")]
      public string Signature
    {
      get
      {
        try
        {
          return obj.GetSignature();
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
      set
      {
        try
        {
          ((App.Certificates.ApiCallBase)(obj)).SetSignature(value);
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ DefaultValue(30)]
      [ Description("A timeout for the component.")]
      public int Timeout
    {
      get
      {
        try
        {
          return ((App.Certificates.ApiClientBase)(obj)).GetTimeout();
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
      set
      {
        try
        {
          obj.ApplyBlocking(value);
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ DefaultValue("https://api-3t.paypal.com/nvp")]
      [ Description("URL all PayPal transactions are posted to.")]
      public string URL
    {
      get
      {
        try
        {
          return obj.GetUrl();
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
      set
      {
        try
        {
          obj.SetUrl(value);
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    [ Browsable(true)]
    [ Category("RefundTransaction")]
      [ DefaultValue("")]
      [ Description("User name for communicating with Paypal.")]
      public string User
    {
      get
      {
        try
        {
          return ((App.Certificates.ApiCallBase)(obj)).GetSubject();
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
      set
      {
        try
        {
          obj.SetAuthSubject(value);
        }
        catch(App.Certificates.ApiException e)
        {
          throw new InPayPalRefundtransactionException(e);
        }
      }
    }

    public void AddCustomField(string name, string value)
    {
      // Same lazy check as every public method below: if licensing wasn't confirmed, rtk is
      // validated once under the number 14 and the flag is set, so later calls skip the check.
      if (!rtk_pass) { App.Certificates.LicenseRegistry.ValidateRuntimeKey(14, typeof(Refundtransaction), rtk); rtk_pass = true; }
      try
      {
        obj.AddRequestParameter(name,value);
      }
      catch(App.Certificates.ApiException e)
      {
        throw new InPayPalRefundtransactionException(e);
      }
    }

    public string Config(string configurationString)
    {
      if (!rtk_pass) { App.Certificates.LicenseRegistry.ValidateRuntimeKey(14, typeof(Refundtransaction), rtk); rtk_pass = true; }
      // NodeID is answered from ConfigDefaults without involving the engine; any other string goes
      // to the engine's Config.
      if (configurationString == "NodeID")
      {
        return App.Certificates.ConfigDefaults.GetNodeId();
      }
      try
      {
        return ((App.Certificates.IEngineState)obj).Config(configurationString);
      }
      catch(App.Certificates.ApiException e)
      {
        throw new InPayPalRefundtransactionException(e);
      }
    }

    public void DoEvents()
    {
      if (!rtk_pass) { App.Certificates.LicenseRegistry.ValidateRuntimeKey(14, typeof(Refundtransaction), rtk); rtk_pass = true; }
      try
      {
        obj.DoEvents();
      }
      catch(App.Certificates.ApiException e)
      {
        throw new InPayPalRefundtransactionException(e);
      }
    }

    public string GetResponseVar(string name)
    {
      if (!rtk_pass) { App.Certificates.LicenseRegistry.ValidateRuntimeKey(14, typeof(Refundtransaction), rtk); rtk_pass = true; }
      try
      {
        // Looks up the named value through the engine's LookupResponse.
        return obj.LookupResponse(name);
      }
      catch(App.Certificates.ApiException e)
      {
        throw new InPayPalRefundtransactionException(e);
      }
    }

    public void Interrupt()
    {
      if (!rtk_pass) { App.Certificates.LicenseRegistry.ValidateRuntimeKey(14, typeof(Refundtransaction), rtk); rtk_pass = true; }
      try
      {
        ((App.Certificates.ClientBase)(obj)).GetNtlmCredential();
      }
      catch(App.Certificates.ApiException e)
      {
        throw new InPayPalRefundtransactionException(e);
      }
    }

    public void Refund(string transactionId)
    {
      if (!rtk_pass) { App.Certificates.LicenseRegistry.ValidateRuntimeKey(14, typeof(Refundtransaction), rtk); rtk_pass = true; }
      try
      {
        // Settings live in the engine, so any property or custom field meant for this request must
        // be set before calling this.
        obj.RequestRefund(transactionId);
      }
      catch(App.Certificates.ApiException e)
      {
        throw new InPayPalRefundtransactionException(e);
      }
    }

    public void Reset()
    {
      if (!rtk_pass) { App.Certificates.LicenseRegistry.ValidateRuntimeKey(14, typeof(Refundtransaction), rtk); rtk_pass = true; }
      try
      {
        // Resets only the engine; rtk and rtk_pass are unchanged.
        obj.ResetState();
      }
      catch(App.Certificates.ApiException e)
      {
        throw new InPayPalRefundtransactionException(e);
      }
    }
  }
}
