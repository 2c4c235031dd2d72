/*
 * Wraps a single PostageClient in a designable component so that USPS label, tracking-number and
 * carrier-pickup requests can be configured through properties and run through methods. The
 * constructor builds the client around a shared sync object, resets its settings to the values the
 * DefaultValue attributes declare, and then runs one of several license checks. Most properties
 * only pass values to and from the client, wrapping its internal data objects in public types and
 * rethrowing each ServiceException as an InShip exception. Every public method runs a deferred key
 * check once, guarded by rtk_pass, before it forwards to the client. Client callbacks reach
 * subscribers through the Fire methods, which can marshal onto a UI thread through InvokeThrough.
 */
namespace nsoftware.InShip {
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using Shipping.Tracking;

  /// <summary>
  /// Double-clicking the component in a designer opens OnSSLStatus. LicenseManager.Validate reads
  /// the provider type named by LicenseProvider when the constructor's last two branches validate
  /// this type.
  /// </summary>
  [DefaultEvent("OnSSLStatus")]
  [LicenseProvider(typeof(nsoftware.InShip.UspsshipExtraValues))]
  public class Uspsship : System.ComponentModel.Component, Shipping.Tracking.IShipComponent3, Shipping.Tracking.IConfigurable {
    /// <summary>
    /// The contextUser key passed to LicenseManager.LockContext and UnlockContext. Unlock needs the
    /// same object that locked, so the key is a single static shared by every instance.
    /// </summary>
    private static readonly object licenseManagerLock = new object();
    /// <summary>
    /// Always returns null. GetHttpContext falls back to it only when httpCtx is null.
    /// </summary>
    private static object GetHttpContextBase() { return null; }

    static object httpCtx = null;

    /// <summary>
    /// Any exception from the lookup is swallowed and returns null, so a failed lookup counts as
    /// having no web context and the constructor moves on to its last branch.
    /// </summary>
    private static object GetHttpContext() {
      try { return httpCtx ?? GetHttpContextBase(); }
      catch (Exception) { return null; }
    }



    /// <summary>
    /// The three shorter constructors all chain to the two-argument one and pass null for whatever
    /// they omit, so licensing and client setup live in one place.
    /// </summary>
    public Uspsship() : this(null, null) { }

    public Uspsship(string rtk) : this(null, rtk) { }

    public Uspsship(System.ComponentModel.IContainer container) : this(container, null) { }

    /// <summary>
    /// Only the static ValueComparer.J() check and the explicit-key branch set this to true during
    /// construction. After a LicenseManager path it stays false, so the first public method call
    /// runs LicenseChecker.J with whatever rtk holds at that moment.
    /// </summary>
    private bool rtk_pass = false;

    /// <summary>
    /// Order matters here. syncObj has to exist before the client that shares it is built, and the
    /// client has to exist before licensing so that every branch, and MyDispose, finds obj
    /// assigned.
    /// </summary>
    public Uspsship(System.ComponentModel.IContainer container, string rtk) {
      // Adding the component to the container means disposing the container also disposes this
      // component through Component.Dispose.
      if (container != null)
      container.Add(this);

      // A ServiceException thrown while the client is built or reset is swallowed at the matching
      // catch, so construction goes on to licensing with whatever state the client reached.
      try {
        syncObj = new object();
        obj = new Shipping.Tracking.PostageClient(this, syncObj);
        // Each reset matches the DefaultValue attribute of its property: the four pickup counts
        // become 0, Timeout becomes 60 and the flags become false. Values the designer leaves at
        // default then agree with the client's actual state.
        obj.SetAddressServiceRequested(false);
        obj.SetExpressMailCount(0);
        obj.SetInternationalCount(0);
        obj.SetOtherPackagesCount(0);
        obj.SetPriorityMailCount(0);
        // k, J, w, A and v are the setters behind CustomerId, CustomerReceiptFile, LabelImageType,
        // LabelOption and MailingLocation. Overloads are chosen by argument type, so J("") lands
        // on the string overload.
        obj.k("");
        obj.J("");
        obj.w(0);
        obj.A("");
        obj.v("");
        obj.SetPackageLocation(0);
        obj.SetPermitNumber("");
        ((Shipping.Tracking.IShipPostageOptions) obj).Y(0);
        obj.SetRmaBarcode(false);
        obj.SetRmaNumber("");
        // n(false) is the SeparateReceipt setter. The string E("") on the next line, called
        // through IShipDetails, resets ShipDate.
        obj.n(false);
        ((Shipping.Tracking.IShipDetails) obj).E("");
        ((Shipping.Tracking.IShipPostageOptions) obj).w(0L);
        obj.SetStandardizeAddress(false);
        // ss(60) is the Timeout setter, and Z("") below resets TransactionId. ServiceType is the
        // one settable scalar property that this block does not reset.
        obj.ss(60);
        obj.SetEstimatedWeight(0);
        obj.Z("");
      }
      catch (Shipping.Tracking.ServiceException) { }

      // When this static check returns true, the instance counts as licensed at once and no key is
      // consulted. Otherwise the branches below are tried in order.
      if (Shipping.Tracking.ValueComparer.J()) {
        rtk_pass = true;
      }
      else if (rtk != null) {
        this.rtk = rtk;
        // The number 42 is passed unchanged to every LicenseChecker call in this class.
        LicenseChecker.J(42, typeof(nsoftware.InShip.Uspsship), rtk);
        rtk_pass = true;
      }
      else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
        // create a new License Context to avoid clobbering the user-supplied License Context
        lock (typeof(LicenseManager)) {
          // The caller's context is saved so that the finally block can put it back. This branch
          // swaps in a private RuntimeLicenseContext for the length of one Validate call. The lock
          // on typeof(LicenseManager) serializes this swap across instances.
          LicenseContext old_ctx = LicenseManager.CurrentContext;

          // The empty catch below swallows any validation failure. The returned license is not
          // kept in lob and rtk_pass stays false, so the deferred key check in the first method
          // call decides the outcome.
          try {
            // assign our own License Context
            LicenseManager.CurrentContext = new Shipping.Tracking.RuntimeLicenseContext();

            // lock the Context and perform our own licensing
            LicenseManager.LockContext(licenseManagerLock);
            // The result is discarded in this branch. Only the final else branch stores its
            // license in lob for MyDispose.
            LicenseManager.Validate(typeof(nsoftware.InShip.Uspsship), this);
          }
          catch {}
          finally {
            // unlock our License Context and restore the original License Context
            LicenseManager.UnlockContext(licenseManagerLock);
            // Because the restore sits in finally, the caller's LicenseContext is back in place
            // even when Validate throws.
            LicenseManager.CurrentContext = old_ctx;
          }
        }
      }
      else
        lob = LicenseManager.Validate(typeof(nsoftware.InShip.Uspsship), this);
    }

    /// <summary>
    /// lob is set to null after it is disposed, so a second call skips it. The client is disposed
    /// after the license.
    /// </summary>
    private void MyDispose() {
      if (lob != null) { lob.Dispose(); lob = null; }
      if (obj != null) obj.Dispose();
    }

    /// <summary>
    /// The getter returns rtk as soon as it is non-empty. Otherwise it asks LicenseChecker.B for a
    /// key, caches the answer in rtk and returns "" instead of null.
    /// </summary>
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("Runtime license key (derived automatically from the development license).")]
    [Browsable(false)]
    [Category("USPSShip")]
    public string RuntimeLicense {
      get {
        if (rtk != null && rtk.Length > 0)
          return rtk;
        // Exceptions from LicenseChecker.B are swallowed, and size is not read afterwards. If B
        // fails, rtk keeps its earlier value, and a null there makes the getter return "".
        try {
          int size = 0;
          rtk = Shipping.Tracking.LicenseChecker.B(42, typeof(nsoftware.InShip.Uspsship), ref size);
        }
        catch (System.Exception) {
        }
        return rtk == null? "" : rtk;
      }
      // null or "" leaves rtk unchanged, and any other text replaces it. For "-", the first test
      // stores it and the second then sets rtk to null, so the next read asks LicenseChecker.B
      // again.
      set {
        if (value != null && value.Length > 0)
          rtk = value;
        if (value == "-")
          rtk = null;
      }
    }

    /// <summary>
    /// The finally block makes sure base.Dispose runs even when MyDispose throws, so the component
    /// still leaves its container.
    /// </summary>
    override protected void Dispose(bool disposing) {
      try {
        MyDispose();
      }
      finally {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// The getter always returns the same build string and the setter ignores its value, so
    /// assignments, designer ones included, have no effect.
    /// </summary>
    [DefaultValue("Shipping Integrator 2016 - www.shipping-integrator.example")]
    [Editor(typeof(AboutUspsshipTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [ParenthesizePropertyName(true)]
    [Description("Information about the component. Click to visit the product web page.")]
    public string About {
      get { return "Shipping Integrator 2016 [Build 6486]"; }
      set { }
    }

    /// <summary>
    /// Synchronized add and remove accessors lock the instance, so subscriptions from different
    /// threads cannot lose each other. FireError reads cbs without that lock.
    /// </summary>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { cbs += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { cbs -= value; }
    }
    /// <summary>
    /// Each event has its own delegate type and one EventArgs class. The Fire methods fill those
    /// args directly through their underscore fields.
    /// </summary>
    public delegate void OnErrorHandler(object sender, UspsshipErrorEventArgs e);

    [Description("Notification returned by the server upon successful request (if applicable).")]
    public event OnNotificationHandler OnNotification {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { cbt += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { cbt -= value; }
    }
    public delegate void OnNotificationHandler(object sender, UspsshipNotificationEventArgs e);

    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { cbu += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { cbu -= value; }
    }
    public delegate void OnSSLServerAuthenticationHandler(object sender, UspsshipSSLServerAuthenticationEventArgs e);

    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { cbv += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { cbv -= value; }
    }
    public delegate void OnSSLStatusHandler(object sender, UspsshipSSLStatusEventArgs e);

    /// <summary>
    /// Backing delegates for the four events. A null field means there are no subscribers, and the
    /// matching Fire method then does nothing, not even build args.
    /// </summary>
    private OnErrorHandler cbs = null;
    private OnNotificationHandler cbt = null;
    private OnSSLServerAuthenticationHandler cbu = null;
    private OnSSLStatusHandler cbv = null;
    /// <summary>
    /// Null by default, which means handlers run on the thread that calls the Fire method. When
    /// this is set and InvokeRequired is true, each Fire method marshals its handler onto the
    /// control's thread.
    /// </summary>
    private System.Windows.Forms.Control invoker = null;

    [Browsable(true)]
    [DefaultValue(null)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    public System.Windows.Forms.Control InvokeThrough {
      get { return this.invoker; }
      set { this.invoker = value; }
    }
    /// <summary>
    /// No local field stands behind this property. Reads go to the client's h() and writes go
    /// through its IShipSync.J, so a null value is passed on unchanged.
    /// </summary>
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object SyncRoot {
      get { return obj.h(); }
      set { ((Shipping.Tracking.IShipSync) obj).J(value); }
    }

    /// <summary>
    /// Created once in the constructor. Every property and method from Firewall onward reaches the
    /// client through this field.
    /// </summary>
    private Shipping.Tracking.PostageClient obj;
    /// <summary>
    /// The same object is handed to the client and locked by every Fire method while it waits on a
    /// marshaled handler.
    /// </summary>
    private object syncObj;
    /// <summary>
    /// The runtime key. It is set by the constructor or by RuntimeLicense and passed to
    /// LicenseChecker.J by the deferred check in each public method.
    /// </summary>
    private string rtk;
    /// <summary>
    /// Holds a license only when the constructor's final LicenseManager.Validate branch ran, and
    /// MyDispose disposes it.
    /// </summary>
    private System.ComponentModel.License lob;

    /// <summary>
    /// Builds the args with the client's charset and then either calls the handler directly or
    /// marshals it through InvokeThrough. When marshaling, it holds syncObj and calls
    /// ShipThreading.b(syncObj, 10) until the async result completes, then calls EndInvoke.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (cbs != null) {
        UspsshipErrorEventArgs e = new UspsshipErrorEventArgs();
        e.Charset = ((Shipping.Tracking.ValueComparer) obj).w();
        e._ErrorCode = errorCode; e._Description = description;
        try {
          if (invoker != null && invoker.InvokeRequired) {
            lock (syncObj) {
              IAsyncResult ar = invoker.BeginInvoke(cbs, new object[2] {this, e});
              while (!ar.IsCompleted)
                Shipping.Tracking.ShipThreading.b(syncObj, 10);
              invoker.EndInvoke(ar);
            }
          }
          else {
            cbs(this, e);
          }
        }
        catch (System.Exception ex) {
          Shipping.Tracking.ServiceException e_x = new Shipping.Tracking.ServiceException(ex, -1, "External application error: " + ex.Message);
          ((Shipping.Tracking.ValueComparer) obj).J(e_x);
        }
      }
    }
    /// <summary>
    /// Follows the same dispatch pattern as FireError. The message string reaches the handler
    /// unchanged through the args.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireNotification(string message) {
      if (cbt != null) {
        UspsshipNotificationEventArgs e = new UspsshipNotificationEventArgs();
        e.Charset = ((Shipping.Tracking.ValueComparer) obj).w();
        e._Message = message;
        try {
          if (invoker != null && invoker.InvokeRequired) {
            lock (syncObj) {
              IAsyncResult ar = invoker.BeginInvoke(cbt, new object[2] {this, e});
              while (!ar.IsCompleted)
                Shipping.Tracking.ShipThreading.b(syncObj, 10);
              invoker.EndInvoke(ar);
            }
          }
          else {
            cbt(this, e);
          }
        }
        catch (System.Exception ex) {
          Shipping.Tracking.ServiceException e_x = new Shipping.Tracking.ServiceException(ex, -1, "External application error: " + ex.Message);
          if (cbs != null) {
            UspsshipErrorEventArgs err = new UspsshipErrorEventArgs();
            err._ErrorCode = e_x.R(); err._Description = e_x.b();
            cbs(this, err);
          }
          ((Shipping.Tracking.ValueComparer) obj).J(e_x);
        }
      }
    }
    /// <summary>
    /// accept is a one-element in/out array, and accept[0] seeds the handler's Accept value. If the
    /// server status is false and the handler sets Accept to true, the caller sees accept[0] as
    /// true afterwards. With no subscriber, the array is left untouched.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (cbu != null) {
        UspsshipSSLServerAuthenticationEventArgs e = new UspsshipSSLServerAuthenticationEventArgs();
        e.Charset = ((Shipping.Tracking.ValueComparer) obj).w();
        // Reading accept[0] here requires a non-null array with at least one element. The
        // certificate bytes and strings are passed to the handler as given.
        e._CertEncodedB = certEncoded; e._CertSubject = certSubject; e._CertIssuer = certIssuer; e._Status = status; e._Accept = accept[0];
        try {
          if (invoker != null && invoker.InvokeRequired) {
            lock (syncObj) {
              IAsyncResult ar = invoker.BeginInvoke(cbu, new object[2] {this, e});
              while (!ar.IsCompleted)
                Shipping.Tracking.ShipThreading.b(syncObj, 10);
              invoker.EndInvoke(ar);
            }
          }
          else {
            cbu(this, e);
          }
        }
        catch (System.Exception ex) {
          Shipping.Tracking.ServiceException e_x = new Shipping.Tracking.ServiceException(ex, -1, "External application error: " + ex.Message);
          if (cbs != null) {
            UspsshipErrorEventArgs err = new UspsshipErrorEventArgs();
            err._ErrorCode = e_x.R(); err._Description = e_x.b();
            cbs(this, err);
          }
          ((Shipping.Tracking.ValueComparer) obj).J(e_x);
        }
        // This copy-back sits outside the try, so accept[0] takes the handler's value even when
        // the handler threw after changing Accept.
        accept[0] = e._Accept;
      }
    }
    /// <summary>
    /// Dispatches SSL progress messages with the same marshaling and the same error reporting as
    /// FireNotification.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (cbv != null) {
        UspsshipSSLStatusEventArgs e = new UspsshipSSLStatusEventArgs();
        e.Charset = ((Shipping.Tracking.ValueComparer) obj).w();
        e._Message = message;
        try {
          if (invoker != null && invoker.InvokeRequired) {
            lock (syncObj) {
              IAsyncResult ar = invoker.BeginInvoke(cbv, new object[2] {this, e});
              while (!ar.IsCompleted)
                Shipping.Tracking.ShipThreading.b(syncObj, 10);
              invoker.EndInvoke(ar);
            }
          }
          else {
            cbv(this, e);
          }
        }
        catch (System.Exception ex) {
          Shipping.Tracking.ServiceException e_x = new Shipping.Tracking.ServiceException(ex, -1, "External application error: " + ex.Message);
          if (cbs != null) {
            UspsshipErrorEventArgs err = new UspsshipErrorEventArgs();
            err._ErrorCode = e_x.R(); err._Description = e_x.b();
            cbs(this, err);
          }
          ((Shipping.Tracking.ValueComparer) obj).J(e_x);
        }
      }
    }
    /// <summary>
    /// Each read wraps the client's FirewallData in a new Firewall object, or returns null when the
    /// client has none. A write unwraps the value, or passes null, and client failures come back as
    /// InShipUspsshipException.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Description("A set of properties related to firewall access.")]
    [Category("USPSShip")]
    public nsoftware.InShip.Firewall Firewall {
      get {
        try {
          Shipping.Tracking.FirewallData ret_val = obj.th();
          return ret_val != null ? new nsoftware.InShip.Firewall(ret_val) : null;
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.UY(value == null ? null : (Shipping.Tracking.FirewallData) value.Unwrap());
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }
    /// <summary>
    /// Follows the designer's ShouldSerialize naming pattern. It calls the getter, so a client
    /// failure during serialization surfaces as InShipUspsshipException.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() {
      return null != this.Firewall;
    }

    /// <summary>
    /// Read-only. Each read returns a new list over the client's v() result, and the no-argument v
    /// is different from the v(string) that sets MailingLocation. Failures are wrapped in
    /// InShipException, not in the Uspsship-specific type.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(false)]
    [Description("Collection of e-mail notifications to be sent.")]
    [Category("USPSShip")]
    public nsoftware.InShip.NotifyDetailList Notify {
      get {
        try {
          return new nsoftware.InShip.NotifyDetailList(this.obj.v(), false);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipException(e);
        }
      }
    }

    /// <summary>
    /// Read-only like Notify. It wraps the client's IShipDetails.X() result and maps failures to
    /// InShipException.
    /// </summary>
    [Description("A collection of packages contained in the shipment.")]
    [Category("USPSShip")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(false)]
    public nsoftware.InShip.PackageDetailList Packages {
      get {
        try {
          return new nsoftware.InShip.PackageDetailList(((Shipping.Tracking.IShipDetails) this.obj).X(), false);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipException(e);
        }
      }
    }

    /// <summary>
    /// Backed by the client's GetPermitAddress and SetPermitAddress. A null read gives a null
    /// property, and a null write is passed on as null.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Description("Address of the Post Office that issued the permit.")]
    [Category("USPSShip")]
    public nsoftware.InShip.AddressDetail PermitIssuingPOAddress {
      get {
        try {
          Shipping.Tracking.AddressInfo ret_val = obj.GetPermitAddress();
          return ret_val != null ? new nsoftware.InShip.AddressDetail(ret_val) : null;
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.SetPermitAddress(value == null ? null : (Shipping.Tracking.AddressInfo) value.Unwrap());
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializePermitIssuingPOAddress() {
      return null != this.PermitIssuingPOAddress;
    }

    /// <summary>
    /// The value is stored through the client's GetFromAddress and SetFromAddress pair. No other
    /// property in this class touches that pair.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Description("Address of the Postage Due Unit (on the delivery address).")]
    [Category("USPSShip")]
    public nsoftware.InShip.AddressDetail PostageDueAddress {
      get {
        try {
          Shipping.Tracking.AddressInfo ret_val = obj.GetFromAddress();
          return ret_val != null ? new nsoftware.InShip.AddressDetail(ret_val) : null;
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.SetFromAddress(value == null ? null : (Shipping.Tracking.AddressInfo) value.Unwrap());
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializePostageDueAddress() {
      return null != this.PostageDueAddress;
    }
    /// <summary>
    /// Reads the client's mo() and writes through vE(). Null on either side passes through as null.
    /// </summary>
    [Browsable(true)]
    [Description("A set of properties related to proxy access.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("USPSShip")]
    public nsoftware.InShip.Proxy Proxy {
      get {
        try {
          Shipping.Tracking.ProxyData ret_val = obj.mo();
          return ret_val != null ? new nsoftware.InShip.Proxy(ret_val) : null;
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.vE(value == null ? null : (Shipping.Tracking.ProxyData) value.Unwrap());
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() {
      return null != this.Proxy;
    }

    /// <summary>
    /// The getter and setter use different client members: IShipDetails.w() reads and
    /// S(AddressInfo) writes. The no-argument S() is the PostageProvider getter.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Description("Identifies the recipient's address.")]
    [Category("USPSShip")]
    public nsoftware.InShip.AddressDetail RecipientAddress {
      get {
        try {
          Shipping.Tracking.AddressInfo ret_val = ((Shipping.Tracking.IShipDetails) obj).w();
          return ret_val != null ? new nsoftware.InShip.AddressDetail(ret_val) : null;
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.S(value == null ? null : (Shipping.Tracking.AddressInfo) value.Unwrap());
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeRecipientAddress() {
      return null != this.RecipientAddress;
    }

    /// <summary>
    /// Read through t() and written through i(ContactAddress). The overload t(AddressInfo) sets
    /// SenderAddress, so changing the argument type changes which property gets written.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Description("Identifies the recipient's contact info.")]
    [Category("USPSShip")]
    public nsoftware.InShip.ContactDetail RecipientContact {
      get {
        try {
          ContactAddress ret_val = obj.t();
          return ret_val != null ? new nsoftware.InShip.ContactDetail(ret_val) : null;
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.i(value == null ? null : (Shipping.Tracking.ContactAddress) value.Unwrap());
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeRecipientContact() {
      return null != this.RecipientContact;
    }

    /// <summary>
    /// Read through H() and written through t(AddressInfo). Overload resolution alone separates
    /// this from RecipientContact's t() and SenderContact's H(ContactAddress).
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Description("Identifies the sender's address.")]
    [Category("USPSShip")]
    public nsoftware.InShip.AddressDetail SenderAddress {
      get {
        try {
          Shipping.Tracking.AddressInfo ret_val = obj.H();
          return ret_val != null ? new nsoftware.InShip.AddressDetail(ret_val) : null;
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.t(value == null ? null : (Shipping.Tracking.AddressInfo) value.Unwrap());
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSenderAddress() {
      return null != this.SenderAddress;
    }

    /// <summary>
    /// Read through E() and written through H(ContactAddress), while the no-argument H() returns
    /// the sender address.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Description("Identifies the sender's contact info.")]
    [Category("USPSShip")]
    public nsoftware.InShip.ContactDetail SenderContact {
      get {
        try {
          ContactAddress ret_val = obj.E();
          return ret_val != null ? new nsoftware.InShip.ContactDetail(ret_val) : null;
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.H(value == null ? null : (Shipping.Tracking.ContactAddress) value.Unwrap());
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSenderContact() {
      return null != this.SenderContact;
    }

    /// <summary>
    /// Reads the client's tF() and writes through Ug(). Null means no certificate is set.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [Editor(typeof(nsoftware.InShip.CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Category("USPSShip")]
    public nsoftware.InShip.Certificate SSLAcceptServerCert {
      get {
        try {
          Shipping.Tracking.CertificateData ret_val = obj.tF();
          return ret_val != null ? new nsoftware.InShip.Certificate(ret_val) : null;
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.Ug(value == null ? null : (Shipping.Tracking.CertificateData) value.Unwrap());
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
      return null != this.SSLAcceptServerCert;
    }

    /// <summary>
    /// Both sides use so, and the parameter decides whether the getter or the setter is called.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Description("The certificate to be used during SSL negotiation.")]
    [Editor(typeof(nsoftware.InShip.CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Category("USPSShip")]
    public nsoftware.InShip.Certificate SSLCert {
      get {
        try {
          Shipping.Tracking.CertificateData ret_val = obj.so();
          return ret_val != null ? new nsoftware.InShip.Certificate(ret_val) : null;
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.so(value == null ? null : (Shipping.Tracking.CertificateData) value.Unwrap());
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
      return null != this.SSLCert;
    }

    /// <summary>
    /// Read-only and filled by the client from the last connection. The ShouldSerialize method
    /// below returns false, so the designer never persists it.
    /// </summary>
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Description("The server certificate for the last established connection.")]
    [Category("USPSShip")]
    public nsoftware.InShip.Certificate SSLServerCert {
      get {
        try {
          Shipping.Tracking.CertificateData ret_val = obj.tK();
          return ret_val != null ? new nsoftware.InShip.Certificate(ret_val) : null;
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
      return false;
    }

    /// <summary>
    /// Read through IShipPostageOptions.A() and written through J(AddressFields). The string
    /// overload J sets CustomerReceiptFile, so the argument type decides which setting changes.
    /// </summary>
    [Description("Login information for USPS.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("USPSShip")]
    [Browsable(true)]
    public nsoftware.InShip.USPSAccount USPSAccount {
      get {
        try {
          Shipping.Tracking.AddressFields ret_val = ((Shipping.Tracking.IShipPostageOptions) obj).A();
          return ret_val != null ? new nsoftware.InShip.USPSAccount(ret_val) : null;
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.J(value == null ? null : (Shipping.Tracking.AddressFields) value.Unwrap());
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeUSPSAccount() {
      return null != this.USPSAccount;
    }

    /// <summary>
    /// The constructor sets this to false, which matches its DefaultValue.
    /// </summary>
    [Browsable(true)]
    [Description("Indicates if an address service request is made.")]
    [DefaultValue(false)]
    [Category("USPSShip")]
    public bool AddressServiceRequest {
      get {
        try {
          return obj.IsAddressServiceRequested();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.SetAddressServiceRequested(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Read-only and hidden from serialization. It forwards the client's GetPostnet() result.
    /// </summary>
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Browsable(true)]
    [Description("Postnet Barcode number associated with label's barcode.")]
    [Category("USPSShip")]
    public string BarcodeNumber {
      get {
        try {
          return obj.GetPostnet();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }


    /// <summary>
    /// This count and the three below it are pickup package counts that the constructor sets to 0.
    /// This wrapper checks no range and passes any int to the client.
    /// </summary>
    [Description("The number of Express Mail packages to be picked up.")]
    [DefaultValue(0)]
    [Browsable(true)]
    [Category("USPSShip")]
    public int CountExpress {
      get {
        try {
          return obj.GetExpressMailCount();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.SetExpressMailCount(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    [Description("The number of International Mail packages to be picked up.")]
    [Browsable(true)]
    [DefaultValue(0)]
    [Category("USPSShip")]
    public int CountInternational {
      get {
        try {
          return obj.GetInternationalCount();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.SetInternationalCount(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    [Browsable(true)]
    [DefaultValue(0)]
    [Category("USPSShip")]
    [Description("The number of packages to be picked up for a service type other than Priority/Express/International Mail.")]
    public int CountOther {
      get {
        try {
          return obj.GetOtherPackagesCount();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.SetOtherPackagesCount(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    [Description("The number of Priority Mail packages to be picked up.")]
    [Browsable(true)]
    [DefaultValue(0)]
    [Category("USPSShip")]
    public int CountPriority {
      get {
        try {
          return obj.GetPriorityMailCount();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.SetPriorityMailCount(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    [DefaultValue("")]
    [Browsable(true)]
    [Description("User-assigned number for internal use.")]
    [Category("USPSShip")]
    public string CustomerId {
      get {
        try {
          return obj.u();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.k(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Raw bytes from the client's Xf(). CustomerReceipt below converts the same bytes to text.
    /// </summary>
    [Browsable(false)]
    [Description("Image of the Customer Online Record.")]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("USPSShip")]
    public byte[] CustomerReceiptB {
      get {
        try {
          return obj.Xf();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Each read converts Xf() again with CertificateTextConverter.X and the client's current
    /// charset, so changing the charset changes what later reads return.
    /// </summary>
    [Description("Image of the Customer Online Record.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    [Browsable(true)]
    [Category("USPSShip")]
    public string CustomerReceipt {
      get {
        try {
          return Shipping.Tracking.CertificateTextConverter.X(this.obj.Xf(), ((Shipping.Tracking.ValueComparer) this.obj).w());
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Read through k() and written through J(string). Both are reset to "" in the constructor.
    /// </summary>
    [Description("Filename for CustomerReceipt (optional).")]
    [Browsable(true)]
    [Category("USPSShip")]
    [DefaultValue("")]
    public string CustomerReceiptFile {
      get {
        try {
          return obj.k();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.J(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Read-only text forwarded from GetInsuranceCost().
    /// </summary>
    [ReadOnly(true)]
    [Browsable(true)]
    [Description("Insurance fee for the package being shipped.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("USPSShip")]
    [DefaultValue("")]
    public string InsuranceCost {
      get {
        try {
          return obj.GetInsuranceCost();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// The int read from the client is cast straight to the enum. A C# enum cast does no range
    /// check, so a number with no named member comes back as an unnamed enum value.
    /// </summary>
    [Description("Type of label image.")]
    [DefaultValue(nsoftware.InShip.UspsshipLabelImageTypes.sitNone)]
    [Category("USPSShip")]
    [Browsable(true)]
    public nsoftware.InShip.UspsshipLabelImageTypes LabelImageType {
      get {
        try {
          return (nsoftware.InShip.UspsshipLabelImageTypes) ((Shipping.Tracking.IShipDetails) obj).b();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.w((int) value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Read through n() and written through A(string). The bool n(bool) is the SeparateReceipt
    /// setter.
    /// </summary>
    [Description("Indicates type of label the USPS Server will return.")]
    [DefaultValue("")]
    [Browsable(true)]
    [Category("USPSShip")]
    public string LabelOption {
      get {
        try {
          return obj.n();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.A(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Read through IShipDetails.G() and written through v(string).
    /// </summary>
    [Description("Postal Office Zip Code where the item will be mailed (if different from ZipCode ).")]
    [DefaultValue("")]
    [Browsable(true)]
    [Category("USPSShip")]
    public string MailingLocation {
      get {
        try {
          return ((Shipping.Tracking.IShipDetails) obj).G();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.v(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Casts GetPackageLocation()'s int to the enum, and the setter casts back. The constructor
    /// resets it with SetPackageLocation(0).
    /// </summary>
    [Description("The location of pickup.")]
    [DefaultValue(nsoftware.InShip.UspsshipPackageLocations.plNotSet)]
    [Browsable(true)]
    [Category("USPSShip")]
    public nsoftware.InShip.UspsshipPackageLocations PackageLocation {
      get {
        try {
          return (nsoftware.InShip.UspsshipPackageLocations) obj.GetPackageLocation();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.SetPackageLocation((int) value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Forwarded to GetPermitNumber and SetPermitNumber, and reset to "" in the constructor.
    /// </summary>
    [Category("USPSShip")]
    [Browsable(true)]
    [DefaultValue("")]
    [Description("Permit number to print Postage Due labels.")]
    public string PermitNumber {
      get {
        try {
          return obj.GetPermitNumber();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.SetPermitNumber(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Read through S() and written through IShipPostageOptions.Y(int). The cast is needed to reach
    /// Y on that interface.
    /// </summary>
    [Description("The postage provider to use.")]
    [DefaultValue(nsoftware.InShip.UspsshipPostageProviders.ppNone)]
    [Browsable(true)]
    [Category("USPSShip")]
    public nsoftware.InShip.UspsshipPostageProviders PostageProvider {
      get {
        try {
          return (nsoftware.InShip.UspsshipPostageProviders) obj.S();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          ((Shipping.Tracking.IShipPostageOptions) obj).Y((int) value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Read-only text from GetZone(), hidden from serialization.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    [Description("Indicates the number of postal rate zones between the origin and destination zip codes.")]
    [ReadOnly(true)]
    [Category("USPSShip")]
    [DefaultValue("")]
    public string PostalZone {
      get {
        try {
          return obj.GetZone();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Forwarded to IsRmaBarcode and SetRmaBarcode, and reset to false in the constructor.
    /// </summary>
    [Browsable(true)]
    [Description("Indicates whether to print the RMANumber as a barcode on the label.")]
    [DefaultValue(false)]
    [Category("USPSShip")]
    public bool RMABarcode {
      get {
        try {
          return obj.IsRmaBarcode();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.SetRmaBarcode(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Forwarded to GetRmaNumber and SetRmaNumber, and reset to "" in the constructor.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Category("USPSShip")]
    [Description("Return Materials Authorization number.")]
    public string RMANumber {
      get {
        try {
          return obj.GetRmaNumber();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.SetRmaNumber(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Read through IShipDetails.Z() and written through n(bool).
    /// </summary>
    [Description("Indicates whether you want the shipping label and Customer Online Label  Record be printed on two separate pages.")]
    [DefaultValue(false)]
    [Browsable(true)]
    [Category("USPSShip")]
    public bool SeparateReceipt {
      get {
        try {
          return ((Shipping.Tracking.IShipDetails) obj).Z();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.n(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Not browsable and not serialized, so it can only be set from code. The constructor leaves it
    /// at the client's own initial value and does not reset it.
    /// </summary>
    [DefaultValue(nsoftware.InShip.ServiceTypes.stUnspecified)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Identifies the USPS service type (applicable to US domestic shipments) to use in a ship request.")]
    [Browsable(false)]
    [Category("USPSShip")]
    public nsoftware.InShip.ServiceTypes ServiceType {
      get {
        try {
          return (nsoftware.InShip.ServiceTypes) obj.GetServiceType();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.SetServiceType((int) value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }
    /// <summary>
    /// Read through Xv() and written through IShipDetails.E(string). Without the cast, a call would
    /// resolve to a different member.
    /// </summary>
    [Description("Date package will be mailed.")]
    [DefaultValue("")]
    [Browsable(true)]
    [Category("USPSShip")]
    public string ShipDate {
      get {
        try {
          return obj.Xv();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          ((Shipping.Tracking.IShipDetails) obj).E(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// A long value. The IShipPostageOptions cast plus the long argument select w(long), while
    /// obj.w with an int sets LabelImageType.
    /// </summary>
    [Browsable(true)]
    [Description("Contains the collection of special services offered by USPS on shipment level.")]
    [DefaultValue(0L)]
    [Category("USPSShip")]
    public long ShipmentSpecialServices {
      get {
        try {
          return ((Shipping.Tracking.IShipPostageOptions) obj).O();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          ((Shipping.Tracking.IShipPostageOptions) obj).w(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Forwarded to IsStandardizeAddress and SetStandardizeAddress, and reset to false in the
    /// constructor.
    /// </summary>
    [DefaultValue(false)]
    [Description("Checks the delivery address against the USPS Address Matching System.")]
    [Category("USPSShip")]
    [Browsable(true)]
    public bool StandardizeAddress {
      get {
        try {
          return obj.IsStandardizeAddress();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.SetStandardizeAddress(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// The getter casts the client to TimeoutSettings and calls l(), and the setter calls ss(int).
    /// The constructor writes 60, which matches DefaultValue(60).
    /// </summary>
    [DefaultValue(60)]
    [Description("A timeout for the component.")]
    [Category("USPSShip")]
    [Browsable(true)]
    public int Timeout {
      get {
        try {
          return ((Shipping.Tracking.TimeoutSettings) obj).l();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.ss(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }



    /// <summary>
    /// Forwarded to GetEstimatedWeight and SetEstimatedWeight, and reset to 0 in the constructor.
    /// </summary>
    [DefaultValue(0)]
    [Category("USPSShip")]
    [Browsable(true)]
    [Description("The estimated weight for the package to be picked up.")]
    public int TotalWeight {
      get {
        try {
          return obj.GetEstimatedWeight();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.SetEstimatedWeight(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Read through XX() and written through Z(string).
    /// </summary>
    [Description("The transaction Id.")]
    [Browsable(true)]
    [DefaultValue("")]
    [Category("USPSShip")]
    public string TransactionId {
      get {
        try {
          return obj.XX();
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
      set {
        try {
          obj.Z(value);
        }
        catch (Shipping.Tracking.ServiceException e) {
          throw new nsoftware.InShip.InShipUspsshipException(e);
        }
      }
    }

    /// <summary>
    /// Every public method starts with this guard. If no earlier check passed, LicenseChecker.J
    /// runs with the current rtk, which may be null or may have been set through RuntimeLicense. If
    /// J returns, rtk_pass becomes true and later calls skip it. Then the call is forwarded and the
    /// client's string is returned.
    /// </summary>
    public string CancelPickup(string confirmationNumber) {
      if (!rtk_pass) {
        LicenseChecker.J(42, typeof(nsoftware.InShip.Uspsship), rtk);
        rtk_pass = true;
      }
      try {
        return obj.CancelCarrierPickup(confirmationNumber);
      }
      catch (Shipping.Tracking.ServiceException e) {
        throw new nsoftware.InShip.InShipUspsshipException(e);
      }
    }
    /// <summary>
    /// Passes the confirmation number to ChangeCarrierPickup and returns the client's string.
    /// </summary>
    public string ChangePickup(string confirmationNumber) {
      if (!rtk_pass) {
        LicenseChecker.J(42, typeof(nsoftware.InShip.Uspsship), rtk);
        rtk_pass = true;
      }
      try {
        return obj.ChangeCarrierPickup(confirmationNumber);
      }
      catch (Shipping.Tracking.ServiceException e) {
        throw new nsoftware.InShip.InShipUspsshipException(e);
      }
    }
    /// <summary>
    /// The license guard runs even for NodeID. That exact, case-sensitive key is answered by
    /// ConfigDefaults.u() without the client. Every other string goes to the client's v(string)
    /// through the ValueComparer cast.
    /// </summary>
    public string Config(string configurationString) {
      if (!rtk_pass) {
        LicenseChecker.J(42, typeof(nsoftware.InShip.Uspsship), rtk);
        rtk_pass = true;
      }
      if (configurationString == @"NodeID")
        return ConfigDefaults.u();
      try {
        return ((Shipping.Tracking.ValueComparer) obj).v(configurationString);
      }
      catch (Shipping.Tracking.ServiceException e) {
        throw new nsoftware.InShip.InShipUspsshipException(e);
      }
    }
    /// <summary>
    /// Runs RequestPostageLabels on the client and returns nothing itself. Failures arrive as
    /// InShipUspsshipException.
    /// </summary>
    public void GetPackageLabel() {
      if (!rtk_pass) {
        LicenseChecker.J(42, typeof(nsoftware.InShip.Uspsship), rtk);
        rtk_pass = true;
      }
      try {
        obj.RequestPostageLabels();
      }
      catch (Shipping.Tracking.ServiceException e) {
        throw new nsoftware.InShip.InShipUspsshipException(e);
      }
    }
    /// <summary>
    /// Returns the string from the client's RequestConfirmationNumber.
    /// </summary>
    public string GetTrackingNumber() {
      if (!rtk_pass) {
        LicenseChecker.J(42, typeof(nsoftware.InShip.Uspsship), rtk);
        rtk_pass = true;
      }
      try {
        return obj.RequestConfirmationNumber();
      }
      catch (Shipping.Tracking.ServiceException e) {
        throw new nsoftware.InShip.InShipUspsshipException(e);
      }
    }
    /// <summary>
    /// Runs CheckCarrierPickupAvailability and returns nothing itself.
    /// </summary>
    public void PickupAvailability() {
      if (!rtk_pass) {
        LicenseChecker.J(42, typeof(nsoftware.InShip.Uspsship), rtk);
        rtk_pass = true;
      }
      try {
        obj.CheckCarrierPickupAvailability();
      }
      catch (Shipping.Tracking.ServiceException e) {
        throw new nsoftware.InShip.InShipUspsshipException(e);
      }
    }
    /// <summary>
    /// Passes the confirmation number to InquireCarrierPickup and returns nothing itself.
    /// </summary>
    public void PickupInquiry(string confirmationNumber) {
      if (!rtk_pass) {
        LicenseChecker.J(42, typeof(nsoftware.InShip.Uspsship), rtk);
        rtk_pass = true;
      }
      try {
        obj.InquireCarrierPickup(confirmationNumber);
      }
      catch (Shipping.Tracking.ServiceException e) {
        throw new nsoftware.InShip.InShipUspsshipException(e);
      }
    }
    /// <summary>
    /// Resets only the client through ResetState. rtk, rtk_pass, invoker and the event delegates
    /// live in this wrapper and are not changed.
    /// </summary>
    public void Reset() {
      if (!rtk_pass) {
        LicenseChecker.J(42, typeof(nsoftware.InShip.Uspsship), rtk);
        rtk_pass = true;
      }
      try {
        obj.ResetState();
      }
      catch (Shipping.Tracking.ServiceException e) {
        throw new nsoftware.InShip.InShipUspsshipException(e);
      }
    }
    /// <summary>
    /// Returns the string from the client's SchedulePickup, after the same one-time license guard.
    /// </summary>
    public string SchedulePickup() {
      if (!rtk_pass) {
        LicenseChecker.J(42, typeof(nsoftware.InShip.Uspsship), rtk);
        rtk_pass = true;
      }
      try {
        return obj.SchedulePickup();
      }
      catch (Shipping.Tracking.ServiceException e) {
        throw new nsoftware.InShip.InShipUspsshipException(e);
      }
    }

  }

}
