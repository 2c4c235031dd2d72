/*
 * Presents an international shipment request as a component that can be placed on a designer
 * surface. Most properties forward to the single ShipmentRequestBuilder2 in obj: reads wrap its
 * data objects in detail classes, writes unwrap them, and every ServiceException is rethrown as
 * the component's own exception type. The constructor seeds obj with starting values and then
 * settles licensing. Each action method repeats a license check until one has succeeded. Events
 * reach handlers through the Fire methods, which marshal onto the InvokeThrough control's thread
 * when needed and report handler exceptions back to obj, and Dispose releases the license and the
 * builder.
 */
using System; 
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;
using System.Drawing;
using System.Drawing.Design;
using Shipping.Tracking;

namespace nsoftware.InShip {
/// <summary>
/// LicenseManager.Validate uses the LicenseProvider attribute to find the provider for this type.
/// DefaultEvent makes OnSSLStatus the event a designer opens on double-click. The class keeps
/// almost no shipment state of its own: each instance owns one builder and one lock object, and all
/// shipment data lives in the builder.
/// </summary>
[System.ComponentModel.LicenseProvider(typeof(UpsshipintlExtraValues))]
[System.ComponentModel.DefaultEvent("OnSSLStatus")]
public class Upsshipintl : System.ComponentModel.Component, ShipmentContext2, IConfigurable
{
  /// <summary>
  /// Static, so every instance shares this one object. LockContext and UnlockContext must receive
  /// the same object to pair up while the license context is swapped.
  /// </summary>
  private static readonly object licenseManagerLock = new object();
  /// <summary>
  /// Created in the constructor with this instance and syncObj. Nearly every property and action
  /// method reads or writes it, and MyDispose disposes it.
  /// </summary>
  private ShipmentRequestBuilder2 obj;
  /// <summary>
  /// Passed to the builder at construction and held by each Fire method while it waits for a
  /// marshalled handler to finish.
  /// </summary>
  private object syncObj;
  /// <summary>
  /// Set from the constructor argument or the RuntimeLicense setter. Every LicenseChecker.J call in
  /// the class receives it, whether it holds a key or is null.
  /// </summary>
  private string rtk;
  /// <summary>
  /// Only the constructor's last licensing branch assigns it. In the other branches it stays null,
  /// and MyDispose disposes it only when it is set.
  /// </summary>
  private System.ComponentModel.License lob = null;
  /// <summary>
  /// Consulted first by GetHttpContext; while it is null, the fallback method supplies the result.
  /// </summary>
  private static object httpCtx = null;
  /// <summary>
  /// Fallback for GetHttpContext; it returns null.
  /// </summary>
  private static Object GetHttpContextBase() { return null; }
  /// <summary>
  /// Returns httpCtx when it is set, otherwise the fallback's result. Any exception is turned into
  /// null, so callers only need a null check.
  /// </summary>
  private static Object GetHttpContext() {
    try { return httpCtx == null ? GetHttpContextBase() : httpCtx; } catch { return null; }
  }
  
  /// <summary>
  /// Delegates with no container and no key, so licensing is decided by the branches that do not
  /// use a supplied key.
  /// </summary>
  public Upsshipintl() : this(null, null) {}
  /// <summary>
  /// Delegates with the key, so the constructor takes the LicenseChecker.J branch whenever the key
  /// is not null.
  /// </summary>
  public Upsshipintl(string rtk) : this(null, rtk) {}
  /// <summary>
  /// Delegates with the container, so the component is registered there but licensed without a
  /// supplied key.
  /// </summary>
  public Upsshipintl(System.ComponentModel.IContainer container) : this(container, null) {}
  
  /// <summary>
  /// True once a license check has passed. The constructor sets it in two of its branches. Each
  /// action method runs LicenseChecker.J while it is false and sets it only after that call
  /// returns, so a throwing check leaves it false and is retried on the next call.
  /// </summary>
  private bool rtk_pass = false;
  /// <summary>
  /// The order matters: first register with the container, then create the lock and the builder,
  /// then seed the defaults, and license last. A ServiceException thrown while seeding is
  /// swallowed, which skips the remaining defaults but still runs licensing.
  /// </summary>
  public Upsshipintl(System.ComponentModel.IContainer container, string rtk) {
    // Once added, the container owns the component, and Container.Dispose disposes it along with
    // the container's other members.
    if (container != null) container.Add(this);
    try {
      // Must exist before the builder, which receives it as a constructor argument.
      syncObj = new object();
      obj = new ShipmentRequestBuilder2(this, syncObj);
      // bng is also the setter behind CODReportFile, so this starts that property as an empty
      // string.
      obj.bng("");
      // mx is the setter behind CODTotalAmount, which starts empty.
      obj.mx("");
      // mP is the setter behind CODType; the property's getter casts this 0 to
      // UpsshipintlCODTypes.
      obj.mP(0);
      // FormTypes writes through SetFormTypeFlags, so this starts it at 0, in line with its
      // DefaultValue of 0.
      obj.SetFormTypeFlags(0);
      // SetReferenceText is the setter behind InternationalFormsFile, which starts empty.
      obj.SetReferenceText("");
      // LabelImageType writes through SetLabelFormat; its getter casts this 0 to
      // UpsshipintlLabelImageTypes.
      obj.SetLabelFormat(0);
      // Backs NAFTABlanketPeriod, which starts empty.
      obj.SetBlanketPeriod("");
      // Backs NAFTAPreferenceCriteria, which starts empty.
      obj.SetPreferenceCriteria("");
      // SetCommodityIndex is the setter behind NAFTAProducerInfo; the getter casts the stored
      // value to UpsshipintlNAFTAProducerInfos.
      obj.SetCommodityIndex(0);
      // Backs PickupEarliestTime, which starts empty.
      obj.SetReadyTime("");
      // Backs PickupLatestTime, which starts empty.
      obj.SetCloseTime("");
      // SetPickupDate is the setter behind ShipDate, which starts empty.
      obj.SetPickupDate("");
      // SetClientVersion is the setter behind ShipmentDescription, which starts empty.
      obj.SetClientVersion("");
      // SetShipmentReason is the setter behind ShipmentReference, which starts empty.
      obj.SetShipmentReason("");
      // mT is the setter behind ShipmentSpecialServices, which starts at 0L.
      obj.mT(0L);
      // ss is the setter behind Timeout; 60 matches that property's DefaultValue.
      obj.ss(60);
      // Backs TotalCustomsValue. Its start value is "1", the only non-empty string seeded here,
      // which matches its DefaultValue.
      obj.SetInvoiceLineTotal("1");
    } catch (ServiceException e) { }
    // There are three outcomes. If ValueComparer.J() returns true, the component passes at once.
    // If a key was supplied, it is checked by LicenseChecker.J. Otherwise LicenseManager
    // validates, rtk_pass stays false, and the first action method runs LicenseChecker.J with rtk,
    // which may still be null.
    if (ValueComparer.J()) {
      rtk_pass = true;
    } else {
      if (rtk != null) {
        // Stored before the check, so RuntimeLicense returns this key even if the check below
        // throws out of the constructor.
        this.rtk = rtk;
        // rtk_pass is set only if this call returns. An exception from it ends construction.
        LicenseChecker.J(33, typeof(Upsshipintl), rtk);
        rtk_pass = true;
      } else {
        // Needs both a non-null value from GetHttpContext and runtime usage mode. When either is
        // missing, the last branch's plain Validate call runs instead.
        if ((GetHttpContext() != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)) {
          // Locking on the LicenseManager type object serializes this context swap with any other
          // code in the process that locks on the same object.
          lock (typeof(System.ComponentModel.LicenseManager)) {
            // Saved so the finally block can restore the caller's license context.
            System.ComponentModel.LicenseContext oldCtx = System.ComponentModel.LicenseManager.CurrentContext; 
            try {
              // The new context is assigned before LockContext, because LicenseManager rejects
              // changes to CurrentContext while the context is locked.
              System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext();
              System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
              // The returned License is discarded, so lob stays null in this branch. Any
              // validation failure is swallowed by the empty catch below.
              System.ComponentModel.LicenseManager.Validate(typeof(Upsshipintl), this);
            } catch (Exception ex) {
             } finally {
              // Unlocking must come before restoring oldCtx, for the same reason the new context
              // was assigned before locking.
              System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
              System.ComponentModel.LicenseManager.CurrentContext = oldCtx;
            }
          }
        } else {
          // The License is kept in lob so MyDispose can release it. If validation fails, Validate
          // throws a LicenseException and construction fails. rtk_pass stays false either way.
          lob = System.ComponentModel.LicenseManager.Validate(typeof(Upsshipintl), this);
        }
      }
    }
  }
  /// <summary>
  /// Called only from Dispose(bool). Releases the license first and then the builder.
  /// </summary>
  private void MyDispose() {
    // lob is nulled after disposal so a repeated Dispose does not dispose it twice.
    if (lob != null) {
      lob.Dispose();
      lob = null;
    }
    // The builder is disposed after the license, and only when it was created.
    if (obj != null) obj.Dispose();
  }
 
    /// <summary>Runtime license key (derived automatically from the development license).</summary>
    [System.ComponentModel.Description("Runtime license key (derived automatically from the development license).")]
    [System.ComponentModel.DefaultValue("")]
    [System.ComponentModel.Category("UPSShipIntl")]
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
    public string RuntimeLicense {
      // Returns the stored key when it is non-empty. Otherwise it asks LicenseChecker.B, passing
      // the same 33 used by every license call here, and caches the result in rtk. Exceptions are
      // swallowed and null is reported as "".
      get { 
        if ((rtk != null) && (rtk.Length > 0)) return rtk;
        try {
          // Filled through ref by LicenseChecker.B and not read afterwards.
          int availbuild__ = 0;
          rtk = LicenseChecker.B(33, typeof(Upsshipintl), ref availbuild__);
        } catch (Exception e) { }
        return rtk == null ? "" : rtk;
      }
      // A non-empty value replaces rtk, while null and "" leave it unchanged. "-" is the only
      // value that clears it: it is first stored like any non-empty string, then set to null by
      // the next line, so the next read calls LicenseChecker.B again.
      set {
        if ((value != null) && (value.Length > 0)) rtk = value;
        if (value == "-") rtk = null;
      }
    } 

  /// <summary>
  /// MyDispose runs first. The finally block ensures base Component.Dispose runs even if releasing
  /// the license or the builder throws.
  /// </summary>
  protected override void Dispose(bool disposing) {
    try { MyDispose();
    } finally { base.Dispose(disposing); }
  }
        
    #region Event Handling for OnError
    /// <summary>Information about errors during data delivery.</summary>
    [System.ComponentModel.Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    /// <summary>
    /// Handlers receive this component as sender. FireError raises it, and the other three Fire
    /// methods also raise it directly when their own handler throws.
    /// </summary>
    public delegate void OnErrorHandler(object sender, UpsshipintlErrorEventArgs e);
    #endregion

    #region Event Handling for OnNotification
    /// <summary>Notification returned by the server upon successful request (if applicable).</summary>
    [System.ComponentModel.Description("Notification returned by the server upon successful request (if applicable).")]
    public event OnNotificationHandler OnNotification;
    /// <summary>
    /// Raised only through FireNotification, and only when a handler is attached.
    /// </summary>
    public delegate void OnNotificationHandler(object sender, UpsshipintlNotificationEventArgs e);
    #endregion

    #region Event Handling for OnSSLServerAuthentication
    /// <summary>Fired after the server presents its certificate to the client.</summary>
    [System.ComponentModel.Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    /// <summary>
    /// A handler may change Accept; FireSSLServerAuthentication copies that value back into the
    /// caller's array.
    /// </summary>
    public delegate void OnSSLServerAuthenticationHandler(object sender, UpsshipintlSSLServerAuthenticationEventArgs e);
    #endregion

    #region Event Handling for OnSSLStatus
    /// <summary>Shows the progress of the secure connection.</summary>
    [System.ComponentModel.Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;
    /// <summary>
    /// The designer's default event, as set by the class attribute.
    /// </summary>
    public delegate void OnSSLStatusHandler(object sender, UpsshipintlSSLStatusEventArgs e);
    #endregion

  /// <summary>Information about the component. Click to visit the product web page.</summary>
  [System.ComponentModel.Description("Information about the component. Click to visit the product web page.")]
  [System.ComponentModel.Editor(typeof(AboutUpsshipintlTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [System.ComponentModel.ParenthesizePropertyName(true)]
  [System.ComponentModel.DefaultValue("Shipping Integrator 2016 - www.nsoftware.com")]
  public string About {
    // Returns fixed text, and the setter below discards any value, so the property exists only for
    // display through its designer editor.
    get { return "Shipping Integrator 2016 [Build 6486]"; }
    set {}
  }
  /// <summary>If set to a valid Control, all event calls are synchronized through it.</summary>
  [System.ComponentModel.Description("If set to a valid Control, all event calls are synchronized through it.")]
  [System.ComponentModel.DefaultValue(null)]
  [System.ComponentModel.Browsable(true)]
  public Control InvokeThrough {
    // When set and a Fire method runs on another thread, the handler is marshalled to this
    // control's thread. When null, handlers run on the calling thread.
    get { return invoker; }
    set { invoker = value; }
  }
  /// <summary>
  /// Backing field for InvokeThrough; each Fire method reads it before raising its event.
  /// </summary>
  private Control invoker;

  /// <summary>Gets or sets an object that can be used to synchronize access to this component.</summary>
  [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Description("Gets or sets an object that can be used to synchronize access to this component.")]
  public Object SyncRoot { get { return obj.h(); } set { obj.J(value); } }

  /// <summary>
  /// Builds the error arguments and runs the handler directly, or through invoker when marshalling
  /// is needed. No member of this class calls it.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  new public void FireError(int errorCode, string description) {
    // With no handler attached, nothing is built, so the charset lookup and the marshalling are
    // skipped as well.
    if (OnError == null) return;
    UpsshipintlErrorEventArgs e = new UpsshipintlErrorEventArgs();
    // The charset comes from the builder's w(). Every Fire method and the string forms of
    // CODReport and InternationalForms use that same call.
    e.@Charset = ((ValueComparer) obj).w();

    // The code and text pass through unchanged.
    e._ErrorCode = errorCode; e._Description = description;
    try {
      // InvokeRequired is true only on a thread other than the control's. A call already on that
      // thread runs the handler directly, which avoids waiting on its own message queue.
      if (invoker != null && invoker.InvokeRequired) {
        // syncObj stays locked for the whole wait, so other code that locks syncObj waits until
        // the handler completes.
        lock(syncObj) {
          // Posts the handler to the control's thread. The loop below polls IsCompleted and calls
          // ShipThreading.b with syncObj and 10 between checks.
          IAsyncResult ar = invoker.BeginInvoke(OnError, new object[] {this, e});
          while (!ar.IsCompleted) ShipThreading.b(syncObj, 10);
          // EndInvoke rethrows an exception raised by the handler on the control's thread, so that
          // exception reaches the catch below.
          invoker.EndInvoke(ar);
        }
      } else
        OnError(this, e);
    } catch (Exception ex) {
      // Handler exceptions never escape. They are wrapped with code -1 and an "External
      // application error: " prefix and passed to the builder's J. FireError does not raise
      // OnError again, so a failing error handler cannot recurse.
      ServiceException f = new ServiceException(ex, (int)-1, "External application error: " + ex.Message); ((ValueComparer) obj).J(f);
    }
  }

/// <summary>
/// Same marshalling pattern as FireError, but a failing handler is also reported through OnError.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
  new public void FireNotification(string message) {
    // No handler means no arguments, no charset lookup and no marshalling.
    if (OnNotification == null) return;
    UpsshipintlNotificationEventArgs e = new UpsshipintlNotificationEventArgs();
    // Same charset source as the other Fire methods.
    e.@Charset = ((ValueComparer) obj).w();

    e._Message = message;
    try {
      // Marshals only when a control is set and the call is on another thread.
      if (invoker != null && invoker.InvokeRequired) {
        lock(syncObj) {
          IAsyncResult ar = invoker.BeginInvoke(OnNotification, new object[] {this, e});
          while (!ar.IsCompleted) ShipThreading.b(syncObj, 10);
          invoker.EndInvoke(ar);
        }
      } else
        OnNotification(this, e);
    } catch (Exception ex) {
      // The wrapper is built even when OnError has no handler, because it is always passed to the
      // builder afterward.
      ServiceException f = new ServiceException(ex, (int)-1, "External application error: " + ex.Message);
      // OnError is raised directly on the current thread, not through invoker, using the code and
      // text read back from f. The builder's J receives f afterward in both cases.
      if (OnError != null) {
        UpsshipintlErrorEventArgs f1 = new UpsshipintlErrorEventArgs();
        f1._ErrorCode = f.R(); f1._Description = f.b();
        OnError(this, f1);
      }
      ((ValueComparer) obj).J(f);
    }
  }

/// <summary>
/// accept is an in-out array. Element 0 is read into the arguments and written back at the end, so
/// the array must have at least one element.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
  new public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
    // With no handler attached, accept[0] keeps the caller's value.
    if (OnSSLServerAuthentication == null) return;
    UpsshipintlSSLServerAuthenticationEventArgs e = new UpsshipintlSSLServerAuthenticationEventArgs();
    // Same charset source as the other Fire methods.
    e.@Charset = ((ValueComparer) obj).w();

    // Copies the certificate data and the incoming decision into the arguments. For example, a
    // caller passing {false} gives the handler Accept = false.
    e._CertEncodedB = certEncoded; e._CertSubject = certSubject; e._CertIssuer = certIssuer; e._Status = status; e._Accept = accept[0];
    try {
      // Marshals only when a control is set and the call is on another thread.
      if (invoker != null && invoker.InvokeRequired) {
        lock(syncObj) {
          IAsyncResult ar = invoker.BeginInvoke(OnSSLServerAuthentication, new object[] {this, e});
          while (!ar.IsCompleted) ShipThreading.b(syncObj, 10);
          invoker.EndInvoke(ar);
        }
      } else
        OnSSLServerAuthentication(this, e);
    } catch (Exception ex) {
      // The wrapper is built even when OnError has no handler, because it is always passed to the
      // builder afterward.
      ServiceException f = new ServiceException(ex, (int)-1, "External application error: " + ex.Message);
      // A failing handler is reported through OnError directly on the current thread, as in
      // FireNotification.
      if (OnError != null) {
        UpsshipintlErrorEventArgs f1 = new UpsshipintlErrorEventArgs();
        f1._ErrorCode = f.R(); f1._Description = f.b();
        OnError(this, f1);
      }
      ((ValueComparer) obj).J(f);
    }

    // Runs after the try/catch, so whatever Accept holds is returned even if the handler threw
    // after changing it. For example, caller {false} and a handler that sets Accept to true yield
    // accept[0] == true.
    accept[0] = e._Accept;
  }

/// <summary>
/// Same pattern as FireNotification, for progress messages of the secure connection.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
  new public void FireSSLStatus(string message) {
    // No handler means no arguments, no charset lookup and no marshalling.
    if (OnSSLStatus == null) return;
    UpsshipintlSSLStatusEventArgs e = new UpsshipintlSSLStatusEventArgs();
    // Same charset source as the other Fire methods.
    e.@Charset = ((ValueComparer) obj).w();

    e._Message = message;
    try {
      // Marshals only when a control is set and the call is on another thread.
      if (invoker != null && invoker.InvokeRequired) {
        lock(syncObj) {
          IAsyncResult ar = invoker.BeginInvoke(OnSSLStatus, new object[] {this, e});
          while (!ar.IsCompleted) ShipThreading.b(syncObj, 10);
          invoker.EndInvoke(ar);
        }
      } else
        OnSSLStatus(this, e);
    } catch (Exception ex) {
      // The wrapper is built even when OnError has no handler, because it is always passed to the
      // builder afterward.
      ServiceException f = new ServiceException(ex, (int)-1, "External application error: " + ex.Message);
      // A failing handler is reported through OnError directly on the current thread, as in
      // FireNotification.
      if (OnError != null) {
        UpsshipintlErrorEventArgs f1 = new UpsshipintlErrorEventArgs();
        f1._ErrorCode = f.R(); f1._Description = f.b();
        OnError(this, f1);
      }
      ((ValueComparer) obj).J(f);
    }
  }

  /// <summary>
  ///   Identifies the UPS AccountNumber holder's address, if different from the sender's address.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Identifies the UPS AccountNumber holder's address, if different from the sender's address.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public AddressDetail AccountAddress {
    // Each read builds a new AddressDetail around the builder's AddressInfo, so two reads return
    // different wrapper objects. A null from the builder gives null.
    get {
      try {
    AddressInfo retVal__ = obj.X();
    return retVal__ == null ? null : new AddressDetail(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    // Null is passed through as null; otherwise value.Unwrap() goes to the builder's mR.
    set {
      try {
        obj.mR(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if AccountAddress should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeAccountAddress() {
    // The designer finds this method by its naming convention and serializes AccountAddress only
    // when the getter returns non-null. Each call builds a wrapper through the getter.
    return AccountAddress != null;
  }

  /// <summary>
  ///   Identifies the UPS AccountNumber holder's contact info if different from SenderContact .
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Identifies the UPS AccountNumber holder's contact info if different from SenderContact .")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public ContactDetail AccountContact {
    get {
      try {
    // Reads through the builder's GetShipFromAddress and writes through SetShipFromAddress,
    // wrapping the result the same way as the address properties.
    ContactAddress retVal__ = ((ShipmentRequest2)obj).GetShipFromAddress();
    return retVal__ == null ? null : new ContactDetail(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        // Null is passed through as null; otherwise the unwrapped value goes to
        // SetShipFromAddress.
        obj.SetShipFromAddress(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if AccountContact should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeAccountContact() {
    // Serialized only when the getter returns non-null.
    return AccountContact != null;
  }

  /// <summary>
  ///   Contains specific details on Commercial Invoice (when this form is requested).
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Contains specific details on Commercial Invoice (when this form is requested).")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public CommercialInvoiceDetail CommercialInvoice {
    get {
      try {
    // GetInvoice and SetInvoice form this property's pair; a null invoice reads back as null.
    CustomsValue retVal__ = obj.GetInvoice();
    return retVal__ == null ? null : new CommercialInvoiceDetail(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetInvoice(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if CommercialInvoice should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeCommercialInvoice() {
    // Serialized only when the getter returns non-null.
    return CommercialInvoice != null;
  }

  /// <summary>
  ///   Collection of commodity line items.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Collection of commodity line items.")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public CommodityDetailList Commodities {
    get {
      // A new list wrapper is built on every read around GetReturnAddress(), with false as its
      // second argument. There is no setter, so callers change the contents through the list.
      // Errors become InShipException, not the component-specific type.
      try { return new CommodityDetailList(obj.GetReturnAddress(), false);
      } catch(ServiceException e) { throw new InShipException(e); }
    }
  }

  /// <summary>
  ///   Identifies the payor of duty and tax charges for the requested shipment.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Identifies the payor of duty and tax charges for the requested shipment.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public PayorDetail DutiesPayor {
    get {
      try {
    // Reads through GetHighValueReport and writes through SetPaymentParty; both carry PayorData.
    PayorData retVal__ = obj.GetHighValueReport();
    return retVal__ == null ? null : new PayorDetail(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        // Null is passed through as null; otherwise the unwrapped PayorData goes to
        // SetPaymentParty.
        obj.SetPaymentParty(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if DutiesPayor should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeDutiesPayor() {
    // Serialized only when the getter returns non-null.
    return DutiesPayor != null;
  }

  /// <summary>A set of properties related to firewall access.</summary>
  ///
  /// <remarks>
  ///   A set of properties related to firewall access.
  /// </remarks>

  [Category("UPSShipIntl")]
  [Description("A set of properties related to firewall access.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public Firewall Firewall {
    get {
      try {
    // The getter uses th() and the setter uses UY(), with FirewallData wrapped in Firewall.
    FirewallData retVal__ = obj.th();
    return retVal__ == null ? null : new Firewall(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.UY(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if Firewall should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeFirewall() {
    // Serialized only when the getter returns non-null.
    return Firewall != null;
  }


  /// <summary>
  ///   Collection of e-mail notifications to be sent.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Collection of e-mail notifications to be sent.")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public NotifyDetailList Notify {
    get {
      // A new NotifyDetailList is built on every read, around the builder viewed as
      // ShipmentRequest2. Errors become InShipException.
      try { return new NotifyDetailList(((ShipmentRequest2)obj).GetNotificationList(), false);
      } catch(ServiceException e) { throw new InShipException(e); }
    }
  }

  /// <summary>
  ///   A collection of packages contained in the shipment.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("A collection of packages contained in the shipment.")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public PackageDetailList Packages {
    get {
      // A new PackageDetailList is built on every read, around v() of the builder viewed as
      // ApiClientBase. Errors become InShipException.
      try { return new PackageDetailList(((ApiClientBase)obj).v(), false);
      } catch(ServiceException e) { throw new InShipException(e); }
    }
  }

  /// <summary>
  ///   Identifies the payor of transportation charges for the requested shipment.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Identifies the payor of transportation charges for the requested shipment.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public PayorDetail Payor {
    get {
      try {
    // Reads GetBillingInfo through the ShipmentRequest2 view and writes SetBillingInfo; a null
    // PayorData gives null.
    PayorData retVal__ = ((ShipmentRequest2)obj).GetBillingInfo();
    return retVal__ == null ? null : new PayorDetail(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetBillingInfo(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if Payor should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializePayor() {
    // Serialized only when the getter returns non-null.
    return Payor != null;
  }

  /// <summary>A set of properties related to proxy access.</summary>
  ///
  /// <remarks>
  ///   A set of properties related to proxy access.
  /// </remarks>

  [Category("UPSShipIntl")]
  [Description("A set of properties related to proxy access.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public Proxy Proxy {
    get {
      try {
    // The getter uses mo() and the setter uses vE(), with ProxyData wrapped in Proxy.
    ProxyData retVal__ = obj.mo();
    return retVal__ == null ? null : new Proxy(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.vE(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if Proxy should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeProxy() {
    // Serialized only when the getter returns non-null.
    return Proxy != null;
  }

  /// <summary>
  ///   Identifies the recipient's address.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Identifies the recipient's address.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public AddressDetail RecipientAddress {
    get {
      try {
    // Reads t() through the ApiClientBase view, while the setter below writes through mh().
    AddressInfo retVal__ = ((ApiClientBase)obj).t();
    return retVal__ == null ? null : new AddressDetail(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.mh(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if RecipientAddress should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeRecipientAddress() {
    // Serialized only when the getter returns non-null.
    return RecipientAddress != null;
  }

  /// <summary>
  ///   Identifies the recipient's contact info.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Identifies the recipient's contact info.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public ContactDetail RecipientContact {
    get {
      try {
    // Reads GetReturnAddress through the ShipmentRequest2 view and writes SetReturnAddress.
    ContactAddress retVal__ = ((ShipmentRequest2)obj).GetReturnAddress();
    return retVal__ == null ? null : new ContactDetail(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetReturnAddress(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if RecipientContact should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeRecipientContact() {
    // Serialized only when the getter returns non-null.
    return RecipientContact != null;
  }

  /// <summary>
  ///   Contains specific details on SED (when this form is requested).
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Contains specific details on SED (when this form is requested).")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public SEDDetail SED {
    get {
      try {
    // Reads ExportDetails through GetHighValueReportFileName and writes through SetExportDetails.
    ExportDetails retVal__ = obj.GetHighValueReportFileName();
    return retVal__ == null ? null : new SEDDetail(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetExportDetails(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if SED should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSED() {
    // Serialized only when the getter returns non-null.
    return SED != null;
  }

  /// <summary>
  ///   Identifies the sender's address.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Identifies the sender's address.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public AddressDetail SenderAddress {
    get {
      try {
    // Reads w() through the ApiClientBase view, which returns AddressInfo, unlike the
    // ValueComparer w() used for the charset. The setter writes through mf().
    AddressInfo retVal__ = ((ApiClientBase)obj).w();
    return retVal__ == null ? null : new AddressDetail(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.mf(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if SenderAddress should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSenderAddress() {
    // Serialized only when the getter returns non-null.
    return SenderAddress != null;
  }

  /// <summary>
  ///   Identifies the sender's contact info.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Identifies the sender's contact info.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public ContactDetail SenderContact {
    get {
      try {
    // Reads GetShipToAddress through the ShipmentRequest2 view and writes SetShipToAddress.
    ContactAddress retVal__ = ((ShipmentRequest2)obj).GetShipToAddress();
    return retVal__ == null ? null : new ContactDetail(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetShipToAddress(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if SenderContact should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSenderContact() {
    // Serialized only when the getter returns non-null.
    return SenderContact != null;
  }

  /// <summary>
  ///   Identifies the address of the party who imports and pays any duties due on the current shipment, or the end-user of the goods..
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Identifies the address of the party who imports and pays any duties due on the current shipment, or the end-user of the goods..")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public AddressDetail SoldToAddress {
    get {
      try {
    // GetAddress and SetAddress form this property's pair.
    AddressInfo retVal__ = obj.GetAddress();
    return retVal__ == null ? null : new AddressDetail(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetAddress(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if SoldToAddress should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSoldToAddress() {
    // Serialized only when the getter returns non-null.
    return SoldToAddress != null;
  }

  /// <summary>
  ///   Identifies the contact info of the party who imports and pays any duties due on the current shipment.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Identifies the contact info of the party who imports and pays any duties due on the current shipment.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public ContactDetail SoldToContact {
    get {
      try {
    // GetConsignee and SetConsignee form this property's pair.
    ContactAddress retVal__ = obj.GetConsignee();
    return retVal__ == null ? null : new ContactDetail(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetConsignee(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if SoldToContact should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSoldToContact() {
    // Serialized only when the getter returns non-null.
    return SoldToContact != null;
  }

  /// <summary>
  ///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
  [Browsable(true)]
  [Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public Certificate SSLAcceptServerCert {
    get {
      try {
    // The getter uses tF() and the setter uses Ug(), with CertificateData wrapped in Certificate.
    CertificateData retVal__ = obj.tF();
    return retVal__ == null ? null : new Certificate(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.Ug(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if SSLAcceptServerCert should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLAcceptServerCert() {
    // Serialized only when the getter returns non-null.
    return SSLAcceptServerCert != null;
  }

  /// <summary>
  ///   The certificate to be used during SSL negotiation.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("The certificate to be used during SSL negotiation.")]
  [Browsable(true)]
  [Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public Certificate SSLCert {
    get {
      try {
    // Getter and setter both call so(), told apart by the overload taking a CertificateData
    // argument.
    CertificateData retVal__ = obj.so();
    return retVal__ == null ? null : new Certificate(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.so(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if SSLCert should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLCert() {
    // Serialized only when the getter returns non-null.
    return SSLCert != null;
  }

  /// <summary>
  ///   The server certificate for the last established connection.
  /// </summary>

  [Category("UPSShipIntl")]
  [ReadOnly(true)]
  [Description("The server certificate for the last established connection.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public Certificate SSLServerCert {
    get {
      try {
    // This property has no setter; the value comes only from the builder's tK().
    CertificateData retVal__ = obj.tK();
    return retVal__ == null ? null : new Certificate(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if SSLServerCert should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLServerCert() {
    // Always false, so the designer never writes out a value that it could not assign back.
    return false;
  }

  /// <summary>Login information for UPS.</summary>
  ///
  /// <remarks>
  ///   Login information for UPS.
  /// </remarks>

  [Category("UPSShipIntl")]
  [Description("Login information for UPS.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public UPSAccount UPSAccount {
    get {
      try {
    // The getter uses H() and the setter uses mU(), with UpsAccountData wrapped in UPSAccount.
    UpsAccountData retVal__ = obj.H();
    return retVal__ == null ? null : new UPSAccount(retVal__);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.mU(value == null ? null : value.Unwrap());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Returns true if UPSAccount should be serialized.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeUPSAccount() {
    // Serialized only when the getter returns non-null.
    return UPSAccount != null;
  }

  /// <summary>
  ///   Image of a COD Turn In Page.
  /// </summary>

  [ReadOnly(true)]
  [Category("UPSShipIntl")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("Image of a COD Turn In Page.")]
  public byte[] CODReportB {
    get {
      try {
    // Returns the bytes from u() on the ApiClientBase view. CODReport below passes the same bytes
    // through a converter.
    return ((ApiClientBase)obj).u();
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Image of a COD Turn In Page.
  /// </summary>

  [DefaultValue("")]
  [Category("UPSShipIntl")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("Image of a COD Turn In Page.")]
  public string CODReport {
    get {
      try {
    // Passes the same bytes as CODReportB, together with the charset from w(), to
    // CertificateTextConverter.X.
    return CertificateTextConverter.X(((ApiClientBase)obj).u(), ((ValueComparer)obj).w());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Filename and location to save the CODReport to.
  /// </summary>

  [Browsable(true)]
  [DefaultValue("")]
  [Category("UPSShipIntl")]
  [Description("Filename and location to save the CODReport to.")]
  public string CODReportFile {
    get {
      try {
    // Reads k() on the ApiClientBase view; the setter uses bng, the call the constructor seeds
    // with "".
    return ((ApiClientBase)obj).k();
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.bng(value);
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   The total amount to be collected on shipment level.
  /// </summary>

  [DefaultValue("")]
  [Category("UPSShipIntl")]
  [Browsable(true)]
  [Description("The total amount to be collected on shipment level.")]
  public string CODTotalAmount {
    get {
      try {
    // The string passes through unchanged in both directions, with no number parsing in this
    // class.
    return ((ApiClientBase)obj).m();
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.mx(value);
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   The code that indicates the type of funds that will be used for the COD payment.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("The code that indicates the type of funds that will be used for the COD payment.")]
  [Browsable(true)]
  [DefaultValue(UpsshipintlCODTypes.codtsCash)]
  public UpsshipintlCODTypes CODType {
    get {
      // The enum cast does not check range, so a stored int with no named member comes back as an
      // unnamed UpsshipintlCODTypes value.
      try { return (UpsshipintlCODTypes) ((ApiClientBase)obj).b();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      // The enum is stored as its int value through mP.
      try { obj.mP((int) value);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Contains the collection of types for international forms that can associate an international shipment.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Contains the collection of types for international forms that can associate an international shipment.")]
  [Browsable(true)]
  [DefaultValue(0)]
  public int FormTypes {
    get {
      // Reads through the int-returning GetNotificationList overload and writes through
      // SetFormTypeFlags. Neither direction checks the range here.
      try { return obj.GetNotificationList();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try { obj.SetFormTypeFlags(value);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Image of the international forms.
  /// </summary>

  [ReadOnly(true)]
  [Category("UPSShipIntl")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("Image of the international forms.")]
  public byte[] InternationalFormsB {
    get {
      // Returns the bytes from the byte[] overload of GetShipToAddress.
      try { return obj.GetShipToAddress();
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Image of the international forms.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Image of the international forms.")]
  [Browsable(true)]
  [DefaultValue("")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public string InternationalForms {
    get {
      try {
    // Passes the InternationalFormsB bytes and the charset to CertificateTextConverter.X.
    return CertificateTextConverter.X(obj.GetShipToAddress(), ((ValueComparer)obj).w());
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Filename and location to save the InternationalForms to.
  /// </summary>

  [Browsable(true)]
  [Category("UPSShipIntl")]
  [Description("Filename and location to save the InternationalForms to.")]
  [DefaultValue("")]
  public string InternationalFormsFile {
    get {
      try {
    // Reads through the string overload of GetShipFromAddress and writes through SetReferenceText.
    return obj.GetShipFromAddress();
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetReferenceText(value);
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Type of image or printer commands the shipping label is to be formatted in.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Type of image or printer commands the shipping label is to be formatted in.")]
  [Browsable(true)]
  [DefaultValue(UpsshipintlLabelImageTypes.uitGIF)]
  public UpsshipintlLabelImageTypes LabelImageType {
    get {
      // The cast does not check range, as with CODType.
      try { return (UpsshipintlLabelImageTypes) obj.GetLabelFormat();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try { obj.SetLabelFormat((int) value);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Tracking number assigned to the whole MPS shipment.
  /// </summary>

  [ReadOnly(true)]
  [Category("UPSShipIntl")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  [Description("Tracking number assigned to the whole MPS shipment.")]
  public string MasterTrackingNumber {
    get {
      try {
    // There is no setter; the value is read from the builder.
    return obj.GetShipmentIdentificationNumber();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Contains specific details on NAFTA CO (when this form is requested).
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Contains specific details on NAFTA CO (when this form is requested).")]
  [Browsable(true)]
  [DefaultValue("")]
  public string NAFTABlanketPeriod {
    get {
      try {
    // Passes the string through unchanged in both directions.
    return obj.GetBlanketPeriod();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetBlanketPeriod(value);
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Preference Criteria for NAFTA Certificate of Origin documents.
  /// </summary>

  [Browsable(true)]
  [DefaultValue("")]
  [Category("UPSShipIntl")]
  [Description("Preference Criteria for NAFTA Certificate of Origin documents.")]
  public string NAFTAPreferenceCriteria {
    get {
      try {
    // Reads through GetContainerType but writes through SetPreferenceCriteria.
    return obj.GetContainerType();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetPreferenceCriteria(value);
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Producer information for NAFTA Certificate of Origin documents.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Producer information for NAFTA Certificate of Origin documents.")]
  [Browsable(true)]
  [DefaultValue(UpsshipintlNAFTAProducerInfos.piYes)]
  public UpsshipintlNAFTAProducerInfos NAFTAProducerInfo {
    get {
      // Reads the int-returning GetBillingInfo overload and casts it. Writes go through
      // SetCommodityIndex, and neither direction checks the range.
      try { return (UpsshipintlNAFTAProducerInfos) obj.GetBillingInfo();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try { obj.SetCommodityIndex((int) value);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   The earliest time a shipment is ready to be picked up.
  /// </summary>

  [DefaultValue("")]
  [Category("UPSShipIntl")]
  [Description("The earliest time a shipment is ready to be picked up.")]
  [Browsable(true)]
  public string PickupEarliestTime {
    get {
      try {
    // Passes the string through unchanged, with no time parsing in this class.
    return obj.GetReadyTime();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetReadyTime(value);
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   The latest time a shipment can be picked up.
  /// </summary>

  [Browsable(true)]
  [DefaultValue("")]
  [Description("The latest time a shipment can be picked up.")]
  [Category("UPSShipIntl")]
  public string PickupLatestTime {
    get {
      try {
    // Passes the string through unchanged, with no time parsing in this class.
    return obj.GetCloseTime();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetCloseTime(value);
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Identifies the UPS service type (applicable to international shipments) to use in a ship request.
  /// </summary>

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("Identifies the UPS service type (applicable to international shipments) to use in a ship request.")]
  [DefaultValue(ServiceTypes.stUnspecified)]
  [Category("UPSShipIntl")]
  public ServiceTypes ServiceType {
    get {
      // Unlike most settings, this one is not seeded by the constructor. It is hidden from the
      // property grid and not serialized by the designer.
      try { return (ServiceTypes) obj.Xs();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try { obj.SetServiceType((int) value);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   The date the user requests UPS to pickup the package from the origin.
  /// </summary>

  [DefaultValue("")]
  [Category("UPSShipIntl")]
  [Description("The date the user requests UPS to pickup the package from the origin.")]
  [Browsable(true)]
  public string ShipDate {
    get {
      try {
    // Passes the string through unchanged, with no date parsing in this class.
    return obj.GetPickupDate();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetPickupDate(value);
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   A textual description of goods for the whole shipment.
  /// </summary>

  [DefaultValue("")]
  [Browsable(true)]
  [Category("UPSShipIntl")]
  [Description("A textual description of goods for the whole shipment.")]
  public string ShipmentDescription {
    get {
      try {
    // Stored through the SetClientVersion pair, which the constructor seeds with "".
    return obj.GetClientVersion();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetClientVersion(value);
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Customer-defined number (that may or may not be unique) used to identify the whole shipment.
  /// </summary>

  [Browsable(true)]
  [DefaultValue("")]
  [Description("Customer-defined number (that may or may not be unique) used to identify the whole shipment.")]
  [Category("UPSShipIntl")]
  public string ShipmentReference {
    get {
      try {
    // Stored through the SetShipmentReason pair, which the constructor seeds with "".
    return obj.GetShipmentReason();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetShipmentReason(value);
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Contains the collection of special services offered by UPS on shipment level.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Contains the collection of special services offered by UPS on shipment level.")]
  [Browsable(true)]
  [DefaultValue(0L)]
  public long ShipmentSpecialServices {
    get {
      // The value is a long read through Xk() and written through mT().
      try { return obj.Xk();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try { obj.mT(value);
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Status description of shipment void request.
  /// </summary>

  [ReadOnly(true)]
  [Category("UPSShipIntl")]
  [Description("Status description of shipment void request.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  public string ShipmentVoidStatus {
    get {
      try {
    // There is no setter; the value is read from the builder.
    return obj.GetVoidStatusDescription();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   A timeout for the component.
  /// </summary>

  [Description("A timeout for the component.")]
  [Category("UPSShipIntl")]
  [Browsable(true)]
  [DefaultValue(60)]
  public int Timeout {
    get {
      try {
    // Reads through the TimeoutSettings view and writes through ss, the call the constructor seeds
    // with 60.
    return ((TimeoutSettings)obj).l();
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.ss(value);
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   The total base charge (transportation charges) applied to the whole shipment (specific to the AccountNumber ).
  /// </summary>

  [Category("UPSShipIntl")]
  [Browsable(true)]
  [ReadOnly(true)]
  [DefaultValue("")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("The total base charge (transportation charges) applied to the whole shipment (specific to the AccountNumber ).")]
  public string TotalBaseCharge {
    get {
      try {
    // Read-only; the value comes from the builder as a string with no conversion.
    return obj.GetTransportationCharges();
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   Total customs value for the shipment.
  /// </summary>

  [Category("UPSShipIntl")]
  [Description("Total customs value for the shipment.")]
  [Browsable(true)]
  [DefaultValue("1")]
  public string TotalCustomsValue {
    get {
      try {
    // Passes the string through unchanged, starting from the constructor's "1".
    return obj.GetInvoiceLineTotal();
      } catch(ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
    set {
      try {
        obj.SetInvoiceLineTotal(value);
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   The total net charge (transport charges + options charges) applied to the whole shipment (specific  to the AccountNumber ).
  /// </summary>

  [DefaultValue("")]
  [ReadOnly(true)]
  [Description("The total net charge (transport charges + options charges) applied to the whole shipment (specific  to the AccountNumber ).")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Category("UPSShipIntl")]
  public string TotalNetCharge {
    get {
      try {
    // Read-only; the value comes from the builder as a string with no conversion.
    return obj.GetTotalCharges();
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>
  ///   The total surcharges (on all options) applied to the whole shipment (specific to the AccountNumber ).
  /// </summary>

  [Category("UPSShipIntl")]
  [ReadOnly(true)]
  [Description("The total surcharges (on all options) applied to the whole shipment (specific to the AccountNumber ).")]
  [DefaultValue("")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(true)]
  public string TotalSurcharges {
    get {
      try {
    // Read-only; the value comes from the builder as a string with no conversion.
    return obj.GetServiceOptionsCharges();
      } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
    }
  }

  /// <summary>Cancels a package.</summary>
  public void CancelPackage(string masterTrackingNumber, string packageTrackingNumber) {
    // Every action method starts with this guard. The check runs only while no check has passed,
    // and the flag is set after LicenseChecker.J returns. The guard sits outside the try, so its
    // exceptions are not converted.
    if (!rtk_pass) {
    LicenseChecker.J(33, typeof(Upsshipintl), rtk);
    rtk_pass = true;
    }
    try {
    // Both tracking numbers go to the builder unchanged.
    obj.VoidPackage(masterTrackingNumber, packageTrackingNumber);
    } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
  }

  /// <summary>Used to cancel a pickup request.</summary>
  public void CancelPickup(string confirmationNumber) {
    // Same license guard as the other action methods.
    if (!rtk_pass) {
    LicenseChecker.J(33, typeof(Upsshipintl), rtk);
    rtk_pass = true;
    }
    try {
    // The confirmation number goes to the builder unchanged.
    obj.CancelPickup(confirmationNumber);
    } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
  }

  /// <summary>
  ///   Cancels one or more packages in a shipment.
  /// </summary>
  public void CancelShipment(string masterTrackingNumber) {
    // Same license guard as the other action methods.
    if (!rtk_pass) {
    LicenseChecker.J(33, typeof(Upsshipintl), rtk);
    rtk_pass = true;
    }
    try {
    // Only the master tracking number is passed, since the whole shipment is voided through
    // VoidShipment.
    obj.VoidShipment(masterTrackingNumber);
    } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
  }

  /// <summary>
  ///   Sets or retrieves a configuration setting.
  /// </summary>
  public string Config(string configurationString) {
    // Same license guard, so even reading a setting can trigger a license check.
    if (!rtk_pass) {
    LicenseChecker.J(33, typeof(Upsshipintl), rtk);
    rtk_pass = true;
    }
    // An exact, case-sensitive match on "NodeID" is answered by ConfigDefaults.u() without the
    // builder. This line is outside the try, so its exceptions are not converted.
    if (configurationString == "NodeID") return ConfigDefaults.u();
    try {
    // Every other string goes to v() on the ValueComparer view, and ServiceException becomes
    // InShipUpsshipintlException.
    return ((ValueComparer)obj).v(configurationString);
    } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
  }

  /// <summary>
  ///   Request for delivery of a shipment's label images.
  /// </summary>
  public void GetShipmentLabels() {
    // Same license guard as the other action methods.
    if (!rtk_pass) {
    LicenseChecker.J(33, typeof(Upsshipintl), rtk);
    rtk_pass = true;
    }
    try {
    // The whole request is delegated to the builder's BuildRequest, and results are read back
    // through the read-only properties.
    obj.BuildRequest();
    } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
  }

  /// <summary>Resets the component to an initialized state.</summary>
  public void Reset() {
    // Same license guard as the other action methods.
    if (!rtk_pass) {
    LicenseChecker.J(33, typeof(Upsshipintl), rtk);
    rtk_pass = true;
    }
    try {
    // Only the builder is reset. InvokeThrough, rtk, rtk_pass and the event handlers live on this
    // class and keep their values.
    obj.Initialize();
    } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
  }

  /// <summary>Schedules a request for a pickup.</summary>
  public string SchedulePickup() {
    // Same license guard as the other action methods.
    if (!rtk_pass) {
    LicenseChecker.J(33, typeof(Upsshipintl), rtk);
    rtk_pass = true;
    }
    try {
    // Returns whatever string CreatePickup produces, unchanged.
    return obj.CreatePickup();
    } catch (ServiceException e) { throw new InShipUpsshipintlException(e); }
  }


}

}
