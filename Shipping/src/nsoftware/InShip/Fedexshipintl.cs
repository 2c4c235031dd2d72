/*
 * Wraps one shipment request object in a component that can be used from the designer. Every
 * property getter and setter forwards to that object. The getters turn its internal address,
 * contact, payor, certificate and list types into public wrapper types, and each member turns its
 * ServiceException into a component exception. The constructor seeds request defaults and then
 * settles licensing through one of four branches. Each public method repeats a one-time license
 * check if construction left it unresolved. The Fire methods raise the public events, either
 * directly or marshaled onto the InvokeThrough control's thread while holding the shared syncObj
 * lock, and hand handler failures back to the request object.
 */
using System;
using System.ComponentModel;

using nsoftware.InShip;

namespace nsoftware.InShip {
  // This control connects to FedExShipIntl server to generate labels and ship packages.


  [DefaultEvent("OnSSLStatus")]
  [LicenseProviderAttribute(typeof(FedexshipintlExtraValues))] //required
  public class Fedexshipintl : System.ComponentModel.Component, Shipping.Tracking.IShipComponent, Shipping.Tracking.IConfigurable
  {
  
    /// <summary>
    /// The request object that holds all shipment state. Every property and method forwards to it,
    /// and it receives this component and syncObj at construction, so both sides share one lock.
    /// Several members cast it to ValueComparer, BaseClient, TimeoutSettings, ShipmentBuilder or
    /// IShipSync, so it must be convertible to each of them.
    /// </summary>
    private Shipping.Tracking.ShipmentRequest obj;
    /// <summary>
    /// Lock object shared with obj. The Fire methods hold it for the whole time they wait on a
    /// handler marshaled through InvokeThrough.
    /// </summary>
    private object syncObj;
    /// <summary>
    /// Runtime license key, possibly null. It comes from the constructor argument or the
    /// RuntimeLicense setter, or is filled lazily by the RuntimeLicense getter. Any public method
    /// that still needs a license check passes it to LicenseChecker.J.
    /// </summary>
    private string rtk;
    /// <summary>
    /// License returned by LicenseManager.Validate in the constructor's last branch. Only that
    /// branch assigns it, so it stays null after the other branches, and MyDispose disposes and
    /// clears it.
    /// </summary>
    private System.ComponentModel.License lob;

    /// <summary>
    /// Static key for LicenseManager.LockContext and UnlockContext. The same object must be passed
    /// to both calls, and one static instance guarantees that across every instance of the
    /// component.
    /// </summary>
    private static readonly object licenseManagerLock = new object();
    /// <summary>
    /// Value consulted first by GetHttpContext. When it is null, GetHttpContextBase is asked
    /// instead.
    /// </summary>
    private static object httpCtx = null;

    /// <summary>
    /// Returns null in this code, so GetHttpContext yields null unless httpCtx holds a value.
    /// </summary>
    private static object GetHttpContextBase() 
    {
      return null;
    }
    /// <summary>
    /// Returns httpCtx when it is non-null, otherwise the result of GetHttpContextBase, and any
    /// exception becomes null. A non-null result steers the constructor into the branch that
    /// validates under a temporary runtime license context.
    /// </summary>
    private static object GetHttpContext() 
    {
      try  
      { 
        return httpCtx ?? GetHttpContextBase(); 
        
      } 
      catch { return null; }
      }
    /// <summary> Creates a new Fedexshipintl component. </summary>
    public Fedexshipintl() : this(null, null) { /* Empty. */ }
    /// <summary>
    /// Supplying a runtime key sends the constructor into the branch that stores it and checks it
    /// at once with LicenseChecker.J. That branch runs unless ValueComparer.J() returns true first.
    /// </summary>
    public Fedexshipintl(string rtk) : this(null, rtk) { /* Empty. */ }
    /// <summary>
    /// Adds the new component to the given container before anything else. Licensing then follows
    /// the branches that need no key.
    /// </summary>
    public Fedexshipintl(System.ComponentModel.IContainer container) : this(container, null) { /* Empty. */ }
    /// <summary>
    /// True once licensing has succeeded. When the constructor leaves it false, the first public
    /// method call runs LicenseChecker.J with rtk and then sets it. If that check throws, it stays
    /// false and the next call tries again.
    /// </summary>
    private bool rtk_pass = false;
    /// <summary>
    /// Registers with the container, builds obj, seeds its defaults, then settles licensing. A
    /// ServiceException while seeding is swallowed, so licensing still runs; other exception types
    /// escape the constructor. Branch order: a true ValueComparer.J() result, then an explicit key,
    /// then a non-null HTTP context with no context or a runtime one, and finally a plain
    /// LicenseManager.Validate.
    /// </summary>
    public Fedexshipintl(System.ComponentModel.IContainer container, string rtk) {
      if (container != null) container.Add(this);

      
      try {

        // Created before obj because obj's constructor receives it, and the Fire methods lock on
        // this same instance.
        syncObj = new object();
        obj = new Shipping.Tracking.ShipmentRequest(this, syncObj);
        // Seeds the request by calling the same members the property setters use. The string and
        // numeric values match the DefaultValue attributes below: empty strings for the phone,
        // export and ship date fields, "0.00" for the insured and customs values, 0 for
        // RequestedETDDocuments, 0L for special services, 60 for Timeout and "1.0" for
        // TotalWeight. Each enum-backed property is seeded with 0.
        obj.SetClearanceBrokerageType(0);
obj.SetDropoffType(0);
// Same call the HoldAtLocationPhone setter makes, so the phone starts as "", its declared default.
obj.gu("");
obj.hj("0.00");
obj.SetControlledExportType(0);
obj.hE("");
obj.hR("");
obj.hX("");
// Same call the LabelImageType setter makes, so this line seeds that property with 0.
obj.SetPackagingOption(0);
obj.SetRequestedDocumentCopies(0);
obj.rw("");
// The cast makes the argument a long, the same type the ShipmentSpecialServices setter passes,
// whose DefaultValue is 0L.
obj.rB((long)0);
// Timeout starts at 60, matching its DefaultValue. The Timeout getter reads it back through the
// TimeoutSettings cast.
obj.ss(60);
obj.ij("0.00");
// TotalWeight starts at "1.0" rather than an empty string, matching its DefaultValue.
obj.rA("1.0");

      }
      catch(Shipping.Tracking.ServiceException) {
       
      }
      // A true result here marks licensing as passed with no key at all and skips every other
      // branch, including the explicit-key check.
      if (Shipping.Tracking.ValueComparer.J()) {
rtk_pass = true;

} else {
// An explicit key is kept in rtk, so RuntimeLicense returns it, and is checked immediately. A
// failing check throws out of the constructor before rtk_pass is set.
if (rtk != null) {
  this.rtk = rtk;
  Shipping.Tracking.LicenseChecker.J(23, typeof(Fedexshipintl), rtk);
  rtk_pass = true;
}
else if (GetHttpContext() != null && ((System.ComponentModel.LicenseManager.CurrentContext == null) || (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime))) {
  // LicenseManager.CurrentContext is shared by the whole process, so swapping it is serialized
  // across threads by locking on the LicenseManager type.
  lock (typeof(System.ComponentModel.LicenseManager)) {
    // Saved so the finally block can restore the caller's context whatever Validate does.
    System.ComponentModel.LicenseContext oldContext = System.ComponentModel.LicenseManager.CurrentContext;
    try {
      System.ComponentModel.LicenseManager.CurrentContext = new Shipping.Tracking.RuntimeLicenseContext();
      // Locks the context with the static key so no other code can replace it while Validate runs.
      // The matching UnlockContext must use the same key.
      System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
      System.ComponentModel.LicenseManager.Validate(typeof(Fedexshipintl), this);
    } catch (System.Exception ex) { /* do nothing here! */ }
    finally { 
      // Unlocks before restoring, because LicenseManager refuses to change CurrentContext while
      // the context is locked.
      System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
      System.ComponentModel.LicenseManager.CurrentContext = oldContext;
    }
  }
}
  else {
    // Validate throws a LicenseException when no valid license is found, and that exception
    // escapes the constructor. The returned License is kept for MyDispose. rtk_pass stays false,
    // so public methods still call LicenseChecker.J once, with rtk possibly null.
    lob = System.ComponentModel.LicenseManager.Validate(typeof(Fedexshipintl), this);
      }
}
    }


    /// <summary>
    /// Releases the license first, then the request object. lob is set to null so a repeated call
    /// does not dispose it again; obj is disposed but the field keeps its reference.
    /// </summary>
    private void MyDispose() {
      if (lob != null) { lob.Dispose(); lob = null; }
      if (obj != null) obj.Dispose();
			

    }

    [Description("Runtime license key (derived automatically from the development license).")]
    [Category("FedExShipIntl")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(false)]
    public string RuntimeLicense {
      // Returns rtk when it is non-empty. Otherwise it asks LicenseChecker.B for the key tied to
      // this type and caches the answer. The error code in err is never read, and any exception is
      // swallowed.
      get { 
        try {
        if (rtk != null && rtk.Length > 0) return rtk; else {
          int err = 0;
          // Reached only when rtk is null or empty. A non-empty result is cached, so later reads
          // return it directly; an empty or null result means the lookup repeats on the next read.
          rtk = Shipping.Tracking.LicenseChecker.B(23, typeof(Fedexshipintl), ref err);
          }
        } catch(Exception ex) { /* do nothing here! */ }
        // Callers never see null: an unset key reads as "".
        return (rtk == null) ? "" : rtk; 
        }
      // Null and empty values leave rtk as it was. "-" is non-empty, so the first check stores it,
      // and the next line replaces it with null, clearing the key so the next get looks it up
      // again. Example: setting "ABC" stores it, setting "" afterwards keeps "ABC", and setting
      // "-" leaves rtk null.
      set {
        if (value != null && value.Length > 0) rtk = value;
        if(value == "-") rtk = null;
      }
    }

    /// <summary>
    /// MyDispose runs first. base.Dispose sits in finally, so the component is still removed from
    /// its container and Disposed is still raised even if releasing the license or request object
    /// throws.
    /// </summary>
    protected override void Dispose(bool disposing) { try { MyDispose(); } finally { base.Dispose(disposing); } }

    /// <summary> Information about the component. Click to visit the product web page. </summary>
    [DefaultValue("Shipping Integrator 2016 - www.shipcomponents.example")]
    [Description("Information about the component. Click to visit the product web page.")]
    [System.ComponentModel.ParenthesizePropertyName(true)]
    [Editor(typeof(AboutFedexshipintlTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string About { 
      // Returns a fixed build string regardless of any value written.
      get { return "Shipping Integrator 2016 [Build 6486]"; } 
      // Writes are discarded, so the getter's text never changes.
      set {}   
    }

    /// <summary> Fires when information is available about errors during data delivery. </summary>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    /// <summary> Fires when the shipping request returns a notification aside from success/failure. </summary>
    [Description("Notification returned by the server upon successful request (if applicable).")]
    public event OnNotificationHandler OnNotification;
    /// <summary> Fired after the server presents its certificate to the client. </summary>
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    /// <summary> Shows the progress of the secure connection. </summary>
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;

    /// <summary> Specifies the Form or Control to marshal events through. </summary>
    [Browsable(true),
    DefaultValue(null),
    Description("If set to a valid Control, all event calls are synchronized through it.")]
    public System.Windows.Forms.Control InvokeThrough { get { return invoker; } set { invoker = value; } }
    /// <summary>
    /// Control the Fire methods marshal through. When it is null, handlers run on whatever thread
    /// raised the event.
    /// </summary>
    private System.Windows.Forms.Control invoker;

    /// <summary>
    /// Both accessors forward to obj, the setter through the IShipSync interface. The value is
    /// hidden from both the property grid and designer serialization.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot { get {return obj.h(); } set {((Shipping.Tracking.IShipSync)obj).J(value); } }    
    
    /// <summary>
    /// Raises OnError. A handler exception does not leave this method; it is wrapped and handed to
    /// obj, and OnError is not raised a second time for it, so a failing error handler cannot
    /// recurse.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, String description) {
      // With no subscribers, no event args are built and nothing is marshaled.
      if (OnError == null) return;
      FedexshipintlErrorEventArgs e = new FedexshipintlErrorEventArgs();
        // The charset comes from obj, so the args reflect the request's current setting at the
        // moment the event fires.
        e.Charset = ((Shipping.Tracking.ValueComparer)obj).w();
e._ErrorCode = errorCode;
e._Description = description;
      
      try {
        // Marshals only when a control is set and the calling thread is not the control's thread.
        // In every other case the handler runs inline.
        if (invoker != null && invoker.InvokeRequired) {
          // syncObj stays locked for the whole marshaled call. The loop checks IsCompleted and
          // calls ShipThreading.b(syncObj, 10) between checks. EndInvoke then finishes the call
          // and rethrows any handler exception into the catch below.
          lock(syncObj) {
            var ar = invoker.BeginInvoke(OnError, new object[] {this, e});
            while (!ar.IsCompleted) { Shipping.Tracking.ShipThreading.b(syncObj, 10); }
            invoker.EndInvoke(ar);
          }
        } else OnError(this, e);
      }catch(Exception ex) {
        // A handler failure becomes a ServiceException with code -1 and the handler's message
        // after a fixed prefix. For example, a handler throwing "disk full" yields "External
        // application error: disk full".
        var exc = new Shipping.Tracking.ServiceException(ex, -1, "External application error: " + ex.Message);
        ((Shipping.Tracking.ValueComparer)obj).J(exc);
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireNotification(string message) {
      // Same early exit as FireError: without subscribers the message is dropped.
      if (OnNotification == null) return;
      FedexshipintlNotificationEventArgs e = new FedexshipintlNotificationEventArgs();
        e.Charset = ((Shipping.Tracking.ValueComparer)obj).w();
e._Message = message;
      
      try {
        // Same marshaling rule and polling wait as FireError, under the shared syncObj lock.
        if (invoker != null && invoker.InvokeRequired) {
          lock(syncObj) {
            var ar = invoker.BeginInvoke(OnNotification, new object[] {this, e});
            while (!ar.IsCompleted) { Shipping.Tracking.ShipThreading.b(syncObj, 10); }
            invoker.EndInvoke(ar);
          }
        } else OnNotification(this, e);
      }catch(Exception ex) {
        // A failing notification handler is reported twice. OnError is raised directly with the
        // new exception's code and text, and then the exception goes to obj.
        var exc = new Shipping.Tracking.ServiceException(ex, -1, "External application error: " + ex.Message);
        if (OnError != null)
          {
            // These args are raised straight to OnError, inline and unmarshaled even when
            // InvokeThrough is set, and unlike those built in FireError they carry no Charset.
            FedexshipintlErrorEventArgs err = new FedexshipintlErrorEventArgs();
            err._ErrorCode = exc.R();
            err._Description = exc.b();
            OnError(this, err);
          }
        ((Shipping.Tracking.ValueComparer)obj).J(exc);
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept) {
      // Without subscribers it returns before reading accept, so the caller's array is left
      // untouched.
      if (OnSSLServerAuthentication == null) return;
      FedexshipintlSSLServerAuthenticationEventArgs e = new FedexshipintlSSLServerAuthenticationEventArgs();
        e.Charset = ((Shipping.Tracking.ValueComparer)obj).w();
e._CertEncodedB = certEncoded;
e._CertSubject = certSubject;
e._CertIssuer = certIssuer;
e._Status = status;
// accept is a one-element in/out array. Its first element seeds the handler's Accept value and
// must exist; an empty array throws here, outside the try block and before any handler runs.
e._Accept = accept[0];
      
      try {
        // Marshaled exactly as in the other Fire methods; the handler may change e._Accept on the
        // control's thread before EndInvoke returns.
        if (invoker != null && invoker.InvokeRequired) {
          lock(syncObj) {
            var ar = invoker.BeginInvoke(OnSSLServerAuthentication, new object[] {this, e});
            while (!ar.IsCompleted) { Shipping.Tracking.ShipThreading.b(syncObj, 10); }
            invoker.EndInvoke(ar);
          }
        } else OnSSLServerAuthentication(this, e);
      }catch(Exception ex) {
        var exc = new Shipping.Tracking.ServiceException(ex, -1, "External application error: " + ex.Message);
        // Handler failures are raised to OnError directly and then passed to obj, the same way
        // FireNotification reports them.
        if (OnError != null)
          {
            FedexshipintlErrorEventArgs err = new FedexshipintlErrorEventArgs();
            err._ErrorCode = exc.R();
            err._Description = exc.b();
            OnError(this, err);
          }
        ((Shipping.Tracking.ValueComparer)obj).J(exc);
      }
      // Copies the handler's decision back into the caller's array. This line runs after the try
      // block, so even when a handler throws, whatever Accept held at that moment is returned.
      accept[0] = e._Accept;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      // Same pattern as FireNotification: an early exit without subscribers, optional marshaling
      // through InvokeThrough, and handler failures reported to OnError and then to obj.
      if (OnSSLStatus == null) return;
      FedexshipintlSSLStatusEventArgs e = new FedexshipintlSSLStatusEventArgs();
        e.Charset = ((Shipping.Tracking.ValueComparer)obj).w();
e._Message = message;
      
      try {
        if (invoker != null && invoker.InvokeRequired) {
          lock(syncObj) {
            var ar = invoker.BeginInvoke(OnSSLStatus, new object[] {this, e});
            while (!ar.IsCompleted) { Shipping.Tracking.ShipThreading.b(syncObj, 10); }
            invoker.EndInvoke(ar);
          }
        } else OnSSLStatus(this, e);
      }catch(Exception ex) {
        var exc = new Shipping.Tracking.ServiceException(ex, -1, "External application error: " + ex.Message);
        if (OnError != null)
          {
            FedexshipintlErrorEventArgs err = new FedexshipintlErrorEventArgs();
            err._ErrorCode = exc.R();
            err._Description = exc.b();
            OnError(this, err);
          }
        ((Shipping.Tracking.ValueComparer)obj).J(exc);
      }
    }

    #region "Fedexshipintl Properties"
  /// <summary> Identifies the broker's address. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Identifies the broker's address.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public AddressDetail BrokerAddress {
      // Each read wraps obj's current value in a new AddressDetail, so two reads return distinct
      // wrapper instances, and null stays null. A ServiceException becomes
      // InShipFedexshipintlException here and in every single-value property below.
      get {
          try {
          Shipping.Tracking.AddressInfo val = (Shipping.Tracking.AddressInfo)(obj.GetBrokerAddress());
          return (val != null ? new AddressDetail(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // A null value passes null to obj. Otherwise the wrapper's Unwrap result is passed.
      set {
        try {
          obj.R((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    /// <summary>
    /// The designer writes this property only when the getter returns non-null, and it finds the
    /// private method by its name. The ShouldSerialize methods below follow the same rule, except
    /// the one for SSLServerCert.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeBrokerAddress() { return BrokerAddress != null; }
    /// <summary> Identifies the broker's contact info. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Identifies the broker's contact info.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public ContactDetail BrokerContact {
      // Same wrap-on-read pattern as BrokerAddress, producing a new ContactDetail on each read.
      get {
          try {
          Shipping.Tracking.ContactAddress val = (Shipping.Tracking.ContactAddress)(obj.GetBrokerContact());
          return (val != null ? new ContactDetail(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Null clears the value in obj; any other value is unwrapped first.
      set {
        try {
          obj.SetBrokerContact((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeBrokerContact() { return BrokerContact != null; }
    /// <summary> Identifies the close request. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Identifies the close request.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public CloseDetail CloseRequest {
      // Wraps the close data in a new CloseDetail on each read; a null result stays null.
      get {
          try {
          Shipping.Tracking.CloseData val = (Shipping.Tracking.CloseData)(obj.GetCloseRequestDetails());
          return (val != null ? new CloseDetail(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Same null pass-through and Unwrap rule as the other object setters.
      set {
        try {
          obj.gg((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeCloseRequest() { return CloseRequest != null; }
    /// <summary> Contains the collection of commercial Invoice (CI) details. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Contains the collection of commercial Invoice (CI) details.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public CommercialInvoiceDetail CommercialInvoice {
      // Each read builds a new CommercialInvoiceDetail around obj's value, or returns null.
      get {
          try {
          Shipping.Tracking.CustomsValue val = (Shipping.Tracking.CustomsValue)(obj.GetShipmentInfo());
          return (val != null ? new CommercialInvoiceDetail(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // A null value passes null to obj, and a non-null one is unwrapped.
      set {
        try {
          obj.SetShipmentInfo((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeCommercialInvoice() { return CommercialInvoice != null; }
    /// <summary> Collection of commodity line items. </summary>
    [Browsable(false)]
        [Category("FedExShipIntl")]
        [Description("Collection of commodity line items.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public CommodityDetailList Commodities {
      // Returns a new list wrapper on each read, and there is no setter. Unlike the single-value
      // properties, a ServiceException here surfaces as InShipException.
      get {
          try {
        return new CommodityDetailList(obj.GetCommodities(), false);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipException(obe);
          }
      }
    }
    
    /// <summary> Identifies how payment of duties for the shipment will be made. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Identifies how payment of duties for the shipment will be made.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public PayorDetail DutiesPayor {
      // Each read wraps obj's payor data in a new PayorDetail, the same wrapper type Payor
      // returns.
      get {
          try {
          Shipping.Tracking.PayorData val = (Shipping.Tracking.PayorData)(obj.GetDutiesPayment());
          return (val != null ? new PayorDetail(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Null passes through unchanged; other values are unwrapped before reaching obj.
      set {
        try {
          obj.SetDutiesPayment((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeDutiesPayor() { return DutiesPayor != null; }
    /// <summary> Login information for FedEx. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Login information for FedEx.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public FedExAccount FedExAccount {
      // Reads through the BaseClient cast of obj and wraps the result in a new FedExAccount, or
      // returns null.
      get {
          try {
          Shipping.Tracking.AccountData val = (Shipping.Tracking.AccountData)(((Shipping.Tracking.BaseClient)obj).l());
          return (val != null ? new FedExAccount(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // A null value passes null to obj; otherwise the unwrapped account data is passed.
      set {
        try {
          obj.rF((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeFedExAccount() { return FedExAccount != null; }
    /// <summary> A set of properties related to firewall access. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("A set of properties related to firewall access.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public Firewall Firewall {
      // Each read wraps obj's firewall data in a new Firewall object.
      get {
          try {
          Shipping.Tracking.FirewallData val = (Shipping.Tracking.FirewallData)(obj.th());
          return (val != null ? new Firewall(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Null passes through; a non-null Firewall is unwrapped first.
      set {
        try {
          obj.UY((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeFirewall() { return Firewall != null; }
    /// <summary> Identifies the freight guarantee details. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Identifies the freight guarantee details.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public FreightGuaranteeDetail FreightGuarantee {
      // Wraps the result in a new FreightGuaranteeDetail, or returns null.
      get {
          try {
          Shipping.Tracking.ResultStatus val = (Shipping.Tracking.ResultStatus)(obj.GetFreightGuaranteeDetail());
          return (val != null ? new FreightGuaranteeDetail(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Same null and Unwrap handling as the other object setters.
      set {
        try {
          obj.gh((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeFreightGuarantee() { return FreightGuarantee != null; }
    /// <summary> Identifies the FedEx location where you want to have your shipment held for pickup. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Identifies the FedEx location where you want to have your shipment held for pickup.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public AddressDetail HoldAtLocation {
      // Each read returns a new AddressDetail, or null.
      get {
          try {
          Shipping.Tracking.AddressInfo val = (Shipping.Tracking.AddressInfo)(obj.GetHoldAtLocationAddressAlt());
          return (val != null ? new AddressDetail(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Null passes through; other values are unwrapped.
      set {
        try {
          obj.t((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeHoldAtLocation() { return HoldAtLocation != null; }
    /// <summary> The contact information for shipment when the Hold At Location service is used. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("The contact information for shipment when the Hold At Location service is used.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public ContactDetail HoldAtLocationContact {
      // Each read returns a new ContactDetail, or null.
      get {
          try {
          Shipping.Tracking.ContactAddress val = (Shipping.Tracking.ContactAddress)(obj.GetHoldAtLocationContact());
          return (val != null ? new ContactDetail(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Null passes through; other values are unwrapped.
      set {
        try {
          obj.gs((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeHoldAtLocationContact() { return HoldAtLocationContact != null; }
    /// <summary> A collection of packages contained in the shipment. </summary>
    [Browsable(false)]
        [Category("FedExShipIntl")]
        [Description("A collection of packages contained in the shipment.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public PackageDetailList Packages {
      // New list wrapper on each read and no setter; a ServiceException surfaces as
      // InShipException, as in Commodities.
      get {
          try {
        return new PackageDetailList(obj.GetPackageList(), false);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipException(obe);
          }
      }
    }
    
    /// <summary> Identifies the payor of transportation charges for the requested shipment. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Identifies the payor of transportation charges for the requested shipment.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public PayorDetail Payor {
      // Each read returns a new PayorDetail, or null.
      get {
          try {
          Shipping.Tracking.PayorData val = (Shipping.Tracking.PayorData)(obj.GetPayorAccount());
          return (val != null ? new PayorDetail(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Null passes through; other values are unwrapped before reaching obj.
      set {
        try {
          obj.u((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializePayor() { return Payor != null; }
    /// <summary> A set of properties related to proxy access. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("A set of properties related to proxy access.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public Proxy Proxy {
      // Each read wraps obj's proxy data in a new Proxy, or returns null.
      get {
          try {
          Shipping.Tracking.ProxyData val = (Shipping.Tracking.ProxyData)(obj.mo());
          return (val != null ? new Proxy(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Null passes through; a non-null Proxy is unwrapped first.
      set {
        try {
          obj.vE((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeProxy() { return Proxy != null; }
    /// <summary> Identifies the recipient's address. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Identifies the recipient's address.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public AddressDetail RecipientAddress {
      // Same wrap-on-read pattern, producing a new AddressDetail on each read.
      get {
          try {
          Shipping.Tracking.AddressInfo val = (Shipping.Tracking.AddressInfo)(obj.GetRecipientAddress());
          return (val != null ? new AddressDetail(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Null passes through; other values are unwrapped.
      set {
        try {
          obj.d((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeRecipientAddress() { return RecipientAddress != null; }
    /// <summary> Identifies the recipient's contact info. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Identifies the recipient's contact info.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public ContactDetail RecipientContact {
      // Each read returns a new ContactDetail, or null.
      get {
          try {
          Shipping.Tracking.ContactAddress val = (Shipping.Tracking.ContactAddress)(obj.GetPayorContact());
          return (val != null ? new ContactDetail(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Null passes through; other values are unwrapped.
      set {
        try {
          obj.n((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeRecipientContact() { return RecipientContact != null; }
    /// <summary> Identifies the return address to be printed on the label. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Identifies the return address to be printed on the label.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public AddressDetail ReturnAddress {
      // Reads through the ShipmentBuilder cast of obj and wraps the result in a new AddressDetail.
      get {
          try {
          Shipping.Tracking.AddressInfo val = (Shipping.Tracking.AddressInfo)(((Shipping.Tracking.ShipmentBuilder)obj).GetHoldAtLocationAddress());
          return (val != null ? new AddressDetail(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Null passes through; other values are unwrapped.
      set {
        try {
          obj.v((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeReturnAddress() { return ReturnAddress != null; }
    /// <summary> Identifies the return contact info to be printed on the label. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Identifies the return contact info to be printed on the label.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public ContactDetail ReturnContact {
      // Each read returns a new ContactDetail, or null.
      get {
          try {
          Shipping.Tracking.ContactAddress val = (Shipping.Tracking.ContactAddress)(obj.GetLabelOriginContact());
          return (val != null ? new ContactDetail(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Null passes through; other values are unwrapped.
      set {
        try {
          obj.l((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeReturnContact() { return ReturnContact != null; }
    /// <summary> Identifies the sender's address. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Identifies the sender's address.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public AddressDetail SenderAddress {
      // Each read returns a new AddressDetail, or null.
      get {
          try {
          Shipping.Tracking.AddressInfo val = (Shipping.Tracking.AddressInfo)(obj.GetShipperAddress());
          return (val != null ? new AddressDetail(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Null passes through; other values are unwrapped.
      set {
        try {
          obj.m((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeSenderAddress() { return SenderAddress != null; }
    /// <summary> Identifies the sender's contact info. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Identifies the sender's contact info.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

    public ContactDetail SenderContact {
      // Each read returns a new ContactDetail, or null.
      get {
          try {
          Shipping.Tracking.ContactAddress val = (Shipping.Tracking.ContactAddress)(obj.GetRecipientContact());
          return (val != null ? new ContactDetail(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Null passes through; other values are unwrapped.
      set {
        try {
          obj.k((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeSenderContact() { return SenderContact != null; }
    /// <summary> Instructs the component to unconditionally accept the server certificate that matches the supplied certificate. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]

    public Certificate SSLAcceptServerCert {
      // Each read wraps obj's certificate data in a new Certificate, or returns null.
      get {
          try {
          Shipping.Tracking.CertificateData val = (Shipping.Tracking.CertificateData)(obj.tF());
          return (val != null ? new Certificate(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Null passes through; a non-null Certificate is unwrapped before reaching obj.
      set {
        try {
          obj.Ug((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }
    /// <summary> The certificate to be used during SSL negotiation. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("The certificate to be used during SSL negotiation.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]

    public Certificate SSLCert {
      // Getter and setter call the same member of obj: with no argument for reading and with the
      // unwrapped certificate for writing.
      get {
          try {
          Shipping.Tracking.CertificateData val = (Shipping.Tracking.CertificateData)(obj.so());
          return (val != null ? new Certificate(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
      // Null passes through; other values are unwrapped.
      set {
        try {
          obj.so((value != null ? value.Unwrap() : null));
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeSSLCert() { return SSLCert != null; }
    /// <summary> The server certificate for the last established connection. </summary>
    [Browsable(true)]
        [Category("FedExShipIntl")]
        [Description("The server certificate for the last established connection.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [ReadOnly(true)]
    public Certificate SSLServerCert {
      // Read-only: there is no setter, and each read wraps whatever obj currently reports.
      get {
          try {
          Shipping.Tracking.CertificateData val = (Shipping.Tracking.CertificateData)(obj.tK());
          return (val != null ? new Certificate(val) : null);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipFedexshipintlException(obe);
          }
      }
    }
    
    /// <summary>
    /// Always false, so the designer never persists this read-only certificate.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)] 
    private bool ShouldSerializeSSLServerCert() { return false; }
    /// <summary> Collection of documents to be uploaded to FedEx. </summary>
    [Browsable(false)]
        [Category("FedExShipIntl")]
        [Description("Collection of documents to be uploaded to FedEx.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public UploadDocumentDetailList UploadDocumentDetails {
      // New list wrapper on each read and no setter; a ServiceException surfaces as
      // InShipException.
      get {
          try {
        return new UploadDocumentDetailList(obj.GetCustomsValueDetail(), false);
          }catch(Shipping.Tracking.ServiceException obe) {
            throw new InShipException(obe);
          }
      }
    }
    
    /// <summary> Identifies the type of brokerage. </summary>
    [Browsable(true),
    DefaultValue(FedexshipintlBrokerTypes.btUnassigned),
    Category("FedExShipIntl"),
    Description("Identifies the type of brokerage.")]
    public FedexshipintlBrokerTypes BrokerType {
      // The int from obj is cast straight to the enum. An undefined number therefore comes back as
      // an unnamed enum value rather than an error.
      get {
        try {
          return (FedexshipintlBrokerTypes) obj.GetClearanceBrokerageType();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      // Sends the enum's underlying int. No range check happens here.
      set {
        try {
          obj.SetClearanceBrokerageType((int) value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> Date on which shipment is expected to be delivered. </summary>
    [Browsable(true),
    DefaultValue(""),
    Category("FedExShipIntl"),
    Description("Date on which shipment is expected to be delivered."),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    public string DeliveryDate {
      // Read-only and hidden from serialization; the value comes only from obj.
      get {
        try {
          return obj.GetDeliveryDate();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> Identifies the method by which the package is to be tendered to FedEx. </summary>
    [Browsable(true),
    DefaultValue(FedexshipintlDropoffTypes.dtRegularPickup),
    Category("FedExShipIntl"),
    Description("Identifies the method by which the package is to be tendered to FedEx.")]
    public FedexshipintlDropoffTypes DropoffType {
      // Plain int-to-enum cast, with no validation on this side.
      get {
        try {
          return (FedexshipintlDropoffTypes) obj.GetDropoffType();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      // Passes the underlying int of the chosen value to obj.
      set {
        try {
          obj.SetDropoffType((int) value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> Phone number of the FedEx location where the shipment will be hold at. </summary>
    [Browsable(true),
    DefaultValue(""),
    Category("FedExShipIntl"),
    Description("Phone number of the FedEx location where the shipment will be hold at.")]
    public string HoldAtLocationPhone {
      // Getter and setter call different members of obj. The setter is the same call the
      // constructor uses to seed "".
      get {
        try {
          return obj.Bl();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      set {
        try {
          obj.gu(value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> Total insured amount. </summary>
    [Browsable(true),
    DefaultValue("0.00"),
    Category("FedExShipIntl"),
    Description("Total insured amount.")]
    public string InsuredValue {
      // Returned as a string. No numeric parsing happens here, so any format rules live in obj.
      get {
        try {
          return obj.By();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      // The value is passed to obj as given; the constructor seeds "0.00".
      set {
        try {
          obj.hj(value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> The controlled export type. </summary>
    [Browsable(true),
    DefaultValue(FedexshipintlIntlExportControlledExportTypes.cetDEA036),
    Category("FedExShipIntl"),
    Description("The controlled export type.")]
    public FedexshipintlIntlExportControlledExportTypes IntlExportControlledExportType {
      // Int-to-enum cast, with no validation here.
      get {
        try {
          return (FedexshipintlIntlExportControlledExportTypes) obj.Bc();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      // Sends the underlying int; the constructor seeds 0.
      set {
        try {
          obj.SetControlledExportType((int) value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> The entry number for the controlled export. </summary>
    [Browsable(true),
    DefaultValue(""),
    Category("FedExShipIntl"),
    Description("The entry number for the controlled export.")]
    public string IntlExportEntryNumber {
      // String passed through unchanged in both directions.
      get {
        try {
          return obj.Bt();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      set {
        try {
          obj.hE(value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> The foreign trade zone code. </summary>
    [Browsable(true),
    DefaultValue(""),
    Category("FedExShipIntl"),
    Description("The foreign trade zone code.")]
    public string IntlExportForeignTradeZoneCode {
      // String passed through unchanged in both directions.
      get {
        try {
          return obj.Bf();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      set {
        try {
          obj.hR(value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> The license or permit number expiration date. </summary>
    [Browsable(true),
    DefaultValue(""),
    Category("FedExShipIntl"),
    Description("The license or permit number expiration date.")]
    public string IntlExportLicenseNumberExpiration {
      // Returned as a string with no date parsing on this side.
      get {
        try {
          return obj.Bn();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      // Any string is accepted here; the constructor seeds "".
      set {
        try {
          obj.hX(value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> Type of image or printer commands the label is to be formatted in. </summary>
    [Browsable(true),
    DefaultValue(FedexshipintlLabelImageTypes.fitPDF),
    Category("FedExShipIntl"),
    Description("Type of image or printer commands the label is to be formatted in.")]
    public FedexshipintlLabelImageTypes LabelImageType {
      // Int-to-enum cast, with no validation here.
      get {
        try {
          return (FedexshipintlLabelImageTypes) obj.Bw();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      // Uses the same setter the constructor calls with 0 to seed this property.
      set {
        try {
          obj.SetPackagingOption((int) value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> Tracking number assigned to the whole MPS shipment. </summary>
    [Browsable(true),
    DefaultValue(""),
    Category("FedExShipIntl"),
    Description("Tracking number assigned to the whole MPS shipment."),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    public string MasterTrackingNumber {
      // Read-only and hidden from serialization; only obj supplies this value.
      get {
        try {
          return obj.GetMasterTrackingNumber();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> Specifies which document type to request from FedEx as an Electronic Trade Document. </summary>
    [Browsable(true),
    DefaultValue(0),
    Category("FedExShipIntl"),
    Description("Specifies which document type to request from FedEx as an Electronic Trade Document.")]
    public int RequestedETDDocuments {
      // Plain int in both directions, with no range check here.
      get {
        try {
          return obj.pk();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      // The constructor seeds 0 through this same call, matching DefaultValue(0).
      set {
        try {
          obj.SetRequestedDocumentCopies(value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> Identifies the FedEx international service to use in a ship request. </summary>
    [Browsable(false),
    DefaultValue(ServiceTypes.stUnspecified),
    Category("FedExShipIntl"),
    Description("Identifies the FedEx international service to use in a ship request."),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ServiceTypes ServiceType {
      // Hidden from the property grid and from serialization, so the designer never writes it. The
      // int from obj is cast to the enum without checks.
      get {
        try {
          return (ServiceTypes) obj.pm();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      // The constructor does not seed this value; obj alone decides its starting state.
      set {
        try {
          obj.SetServiceType((int) value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> The date on which the package will be tendered to FedEx. </summary>
    [Browsable(true),
    DefaultValue(""),
    Category("FedExShipIntl"),
    Description("The date on which the package will be tendered to FedEx.")]
    public string ShipDate {
      // Reads through the BaseClient cast of obj; the setter calls obj directly.
      get {
        try {
          return ((Shipping.Tracking.BaseClient)obj).b();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      // Any string is accepted here; the constructor seeds "".
      set {
        try {
          obj.rw(value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> Contains the collection of special services offered by FedEx. </summary>
    [Browsable(true),
    DefaultValue(0L),
    Category("FedExShipIntl"),
    Description("Contains the collection of special services offered by FedEx.")]
    public long ShipmentSpecialServices {
      // A long in both directions, with no interpretation on this side.
      get {
        try {
          return obj.ey();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      // The constructor seeds 0L through this same call.
      set {
        try {
          obj.rB(value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> A timeout for the component. </summary>
    [Browsable(true),
    DefaultValue(60),
    Category("FedExShipIntl"),
    Description("A timeout for the component.")]
    public int Timeout {
      // Read through the TimeoutSettings cast of obj. The setter calls obj directly with no range
      // check, and the constructor seeds 60.
      get {
        try {
          return ((Shipping.Tracking.TimeoutSettings)obj).l();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      set {
        try {
          obj.ss(value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> Total customs value for the shipment. </summary>
    [Browsable(true),
    DefaultValue("0.00"),
    Category("FedExShipIntl"),
    Description("Total customs value for the shipment.")]
    public string TotalCustomsValue {
      // String in both directions; the constructor seeds "0.00".
      get {
        try {
          return obj.pv();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      set {
        try {
          obj.ij(value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> The total net charge applied to the whole shipment (specific to the AccountNumber ). </summary>
    [Browsable(true),
    DefaultValue(""),
    Category("FedExShipIntl"),
    Description("The total net charge applied to the whole shipment (specific to the AccountNumber )."),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    public string TotalNetCharge {
      // Read-only and hidden from serialization; the value comes only from obj.
      get {
        try {
          return obj.GetShipmentNetCharge();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> Total shipment weight. </summary>
    [Browsable(true),
    DefaultValue("1.0"),
    Category("FedExShipIntl"),
    Description("Total shipment weight.")]
    public string TotalWeight {
      // String in both directions; the constructor seeds "1.0".
      get {
        try {
          return obj.el();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
      set {
        try {
          obj.rA(value);
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    

    /// <summary> Expected number of days in transit from pickup to delivery. </summary>
    [Browsable(false),
    DefaultValue(""),
    Category("FedExShipIntl"),
    Description("Expected number of days in transit from pickup to delivery."),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [ReadOnly(true)]
    public string TransitTime {
      // Read-only, not browsable and hidden from serialization; only obj supplies it.
      get {
        try {
          return obj.GetTransitTime();
        }catch(Shipping.Tracking.ServiceException obe) {
          throw new InShipFedexshipintlException(obe);
        }
      }
    }
    
    #endregion

    #region "Fedexshipintl Methods"
    /// <summary>
    /// Every public method starts with the same deferred license check. LicenseChecker.J runs with
    /// rtk only while rtk_pass is false, and rtk_pass is set only if J returns; a throw propagates
    /// unwrapped, and the check is retried on the next call. The arguments go to obj unchanged.
    /// </summary>
    public void CancelPackage(string trackingNumber, int trackingIdType) {
      if (!rtk_pass) {
        Shipping.Tracking.LicenseChecker.J(23, typeof(Fedexshipintl), rtk);
        rtk_pass = true;
      }
      try {
        obj.SendDeleteOneShipment(trackingNumber, trackingIdType);
      }catch(Shipping.Tracking.ServiceException obe) {
        throw new InShipFedexshipintlException(obe);
      }
    }

    
    /// <summary>
    /// Same deferred license check, then both arguments are forwarded to obj with no checks on this
    /// side.
    /// </summary>
    public void CancelShipment(string masterTrackingNumber, int trackingIdType) {
      if (!rtk_pass) {
        Shipping.Tracking.LicenseChecker.J(23, typeof(Fedexshipintl), rtk);
        rtk_pass = true;
      }
      try {
        obj.SendDeleteAllShipments(masterTrackingNumber, trackingIdType);
      }catch(Shipping.Tracking.ServiceException obe) {
        throw new InShipFedexshipintlException(obe);
      }
    }

    
    /// <summary>
    /// Same deferred license check; the call takes no arguments, so it relies on state already held
    /// by obj.
    /// </summary>
    public void CloseGroundShipments() {
      if (!rtk_pass) {
        Shipping.Tracking.LicenseChecker.J(23, typeof(Fedexshipintl), rtk);
        rtk_pass = true;
      }
      try {
        obj.SendGroundClose();
      }catch(Shipping.Tracking.ServiceException obe) {
        throw new InShipFedexshipintlException(obe);
      }
    }

    
    /// <summary>
    /// The license check runs before anything else, even for NodeID. Only the exact, case-sensitive
    /// string "NodeID" is answered by ConfigDefaults.u() without touching obj; every other string,
    /// including null, goes to obj, and obj's result is returned.
    /// </summary>
    public string Config(string configurationString) {
      if(!rtk_pass) {
        Shipping.Tracking.LicenseChecker.J(23, typeof(Fedexshipintl), rtk);
        rtk_pass = true;
      }
      if (configurationString == "NodeID") return Shipping.Tracking.ConfigDefaults.u();
      try {
        return ((Shipping.Tracking.ValueComparer)obj).v(configurationString);
      }catch(Shipping.Tracking.ServiceException obe) {
        throw new InShipFedexshipintlException(obe);
      }
    }

    
    /// <summary>
    /// Same deferred license check, then a call to obj with no arguments.
    /// </summary>
    public void CSPVersionCapture() {
      if (!rtk_pass) {
        Shipping.Tracking.LicenseChecker.J(23, typeof(Fedexshipintl), rtk);
        rtk_pass = true;
      }
      try {
        obj.SendVersionCapture();
      }catch(Shipping.Tracking.ServiceException obe) {
        throw new InShipFedexshipintlException(obe);
      }
    }

    
    /// <summary>
    /// The index is forwarded unchecked, so any range rule is enforced by obj.
    /// </summary>
    public void GetPackageLabel(int index) {
      if (!rtk_pass) {
        Shipping.Tracking.LicenseChecker.J(23, typeof(Fedexshipintl), rtk);
        rtk_pass = true;
      }
      try {
        obj.ProcessPackage(index);
      }catch(Shipping.Tracking.ServiceException obe) {
        throw new InShipFedexshipintlException(obe);
      }
    }

    
    /// <summary>
    /// Forwards with no arguments; any input comes from state already set on obj.
    /// </summary>
    public void GetShipmentLabels() {
      if (!rtk_pass) {
        Shipping.Tracking.LicenseChecker.J(23, typeof(Fedexshipintl), rtk);
        rtk_pass = true;
      }
      try {
        obj.GetHoldAtLocationAddress();
      }catch(Shipping.Tracking.ServiceException obe) {
        throw new InShipFedexshipintlException(obe);
      }
    }

    
    /// <summary>
    /// Same deferred license check, then a call to obj with no arguments.
    /// </summary>
    public void ReprintDocuments() {
      if (!rtk_pass) {
        Shipping.Tracking.LicenseChecker.J(23, typeof(Fedexshipintl), rtk);
        rtk_pass = true;
      }
      try {
        obj.SendReprintDocuments();
      }catch(Shipping.Tracking.ServiceException obe) {
        throw new InShipFedexshipintlException(obe);
      }
    }

    
    /// <summary>
    /// Runs the same license check as the sending methods, then asks obj to reset. The component's
    /// own fields hold no shipment data, so nothing else needs clearing here.
    /// </summary>
    public void Reset() {
      if (!rtk_pass) {
        Shipping.Tracking.LicenseChecker.J(23, typeof(Fedexshipintl), rtk);
        rtk_pass = true;
      }
      try {
        obj.ResetShipment();
      }catch(Shipping.Tracking.ServiceException obe) {
        throw new InShipFedexshipintlException(obe);
      }
    }

    
    /// <summary>
    /// Same deferred license check, then a call to obj with no arguments.
    /// </summary>
    public void UploadDocuments() {
      if (!rtk_pass) {
        Shipping.Tracking.LicenseChecker.J(23, typeof(Fedexshipintl), rtk);
        rtk_pass = true;
      }
      try {
        obj.SendUploadDocuments();
      }catch(Shipping.Tracking.ServiceException obe) {
        // A ServiceException from obj becomes InShipFedexshipintlException, as in the other
        // methods.
        throw new InShipFedexshipintlException(obe);
      }
    }
    #endregion

  /// <summary> Information about errors during data delivery. </summary>
  public delegate void OnErrorHandler(object sender, FedexshipintlErrorEventArgs e);
  /// <summary> Notification returned by the server upon successful request (if applicable). </summary>
  public delegate void OnNotificationHandler(object sender, FedexshipintlNotificationEventArgs e);
  /// <summary> Fired after the server presents its certificate to the client. </summary>
  public delegate void OnSSLServerAuthenticationHandler(object sender, FedexshipintlSSLServerAuthenticationEventArgs e);
  /// <summary> Shows the progress of the secure connection. </summary>
  public delegate void OnSSLStatusHandler(object sender, FedexshipintlSSLStatusEventArgs e);
}

}
