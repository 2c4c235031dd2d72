/*
 * Exposes an international shipping-label request as a designer-friendly Component. The
 * constructor builds a ShippingLabelRequest, passes it this instance and a shared lock object,
 * seeds its settings, and then resolves licensing. Nearly every public property and action
 * forwards to that request object and rethrows its ServiceException as an InShip exception type.
 * The Fire methods raise the four events, optionally marshalling them onto the thread that owns
 * InvokeThrough, and keep handler failures inside the component. Config and the action methods
 * register the license key once, on first use, before they forward their call.
 */
namespace nsoftware.InShip {
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	using Shipping.Tracking;

	
	
	/// <summary>
	/// DefaultEvent picks the event a designer wires up by default. LicenseProvider tells
	/// LicenseManager.Validate to use UspsshipintlExtraValues when the constructor validates this
	/// type.
	/// </summary>
	[DefaultEvent("OnSSLStatus")]
	[LicenseProvider(typeof(UspsshipintlExtraValues))]
	public class Uspsshipintl : Component, IShipEvents, IConfigurable {
		
		/// <summary>
		/// Static, so every instance shares one key for LicenseManager.LockContext and
		/// UnlockContext. While the context is locked, CurrentContext can only be changed by code
		/// that holds this key.
		/// </summary>
		static private readonly object licenseManagerLock = new object();
	

	/// <summary>
	/// Combined OnError handlers, built up by the event accessors. It is null when nothing is
	/// subscribed, so each Fire method tests it before building event args. The other three Fire
	/// methods also invoke it directly when their own handlers throw.
	/// </summary>
	private Uspsshipintl.OnErrorHandler cbw;
	/// <summary>
	/// Combined OnNotification handlers; null when none are subscribed.
	/// </summary>
	private Uspsshipintl.OnNotificationHandler cbx;
	/// <summary>
	/// Combined OnSSLServerAuthentication handlers; null when none are subscribed.
	/// </summary>
	private Uspsshipintl.OnSSLServerAuthenticationHandler cby;
	/// <summary>
	/// Combined OnSSLStatus handlers; null when none are subscribed.
	/// </summary>
	private Uspsshipintl.OnSSLStatusHandler cbz;

	/// <summary>
	/// The request object behind the component. It is created once in the constructor and never
	/// reassigned, and all settings, results and actions are read from or sent to it.
	/// </summary>
	private ShippingLabelRequest obj;
	/// <summary>
	/// Created before obj and handed to its constructor. The Fire methods also lock on it and wait
	/// on it while a marshalled handler runs.
	/// </summary>
	private object syncObj;
	/// <summary>
	/// License key string. It is set from the constructor argument or the RuntimeLicense setter, or
	/// filled lazily by the RuntimeLicense getter. Config and the action methods pass it to
	/// LicenseChecker.SetLicenseKey when rtk_pass is still false.
	/// </summary>
	private string rtk;
	/// <summary>
	/// Holds the License returned by LicenseManager.Validate on the default constructor path, so
	/// that MyDispose can release it.
	/// </summary>
	private License lob;
	/// <summary>
	/// Backs InvokeThrough; while it is null, handlers run on the thread that calls the Fire
	/// method.
	/// </summary>
	System.Windows.Forms.Control invoker = null;
	

	/// <summary>
	/// Static and shared by all instances; GetHttpContext returns it when it is non-null.
	/// </summary>
	private static object httpCtx = null;

	/// <summary>
	/// Fallback for GetHttpContext when httpCtx is null; it returns null.
	/// </summary>
	private static object GetHttpContextBase() {
		return null;
	}

	/// <summary>
	/// Returns httpCtx if set, otherwise the fallback. Any exception yields null, so the
	/// constructor's test of this result cannot throw.
	/// </summary>
	private static object GetHttpContext() {
		try {
			return httpCtx != null ? httpCtx : GetHttpContextBase();
		}
		catch {
			return null;
		}
	}

	/// <summary>
	/// Each convenience overload chains to the two-argument constructor, passing null for the
	/// container or key it does not take.
	/// </summary>
	public Uspsshipintl() : this(null, null) {}
	public Uspsshipintl(String rtk) : this(null, rtk) {}
	public Uspsshipintl(IContainer container) : this(container, null) {}
	/// <summary>
	/// True once licensing needs no further step: either the build is beta or a key has been
	/// registered. Config and the action methods test it and register rtk at most once per
	/// instance.
	/// </summary>
	private bool rtk_pass = false;

	/// <summary>
	/// Work happens in a fixed order: join the container, create the sync object and request
	/// object, seed defaults, then license. Licensing comes last, so obj exists even when
	/// validation throws.
	/// </summary>
	public Uspsshipintl(IContainer container, String rtk) {
		// Adding to an IContainer lets that container dispose this component along with its other
		// members.
		if (container != null) {
			container.Add(this);
		}
		// A ServiceException thrown while seeding settings is caught here, so it does not stop
		// licensing from running.
		try {
			// Must come before obj, because the request object receives this lock object in its
			// constructor.
			syncObj = new Object();
			// Passing this gives the request object a reference to the component, which implements
			// IShipEvents.
			obj = new ShippingLabelRequest(this, syncObj);
			
			// Seeds each setting through the same setters the public properties use: empty strings
			// for text and zero for numeric and enum-backed values.
			obj.SetCertificateNumber("");
			obj.SetContentsExplanation("");
			obj.SetContentsType((int) 0);
			obj.SetCountryOfOrigin("");
			obj.SetCustomerId("");
			obj.SetOutputFilePath("");
			obj.SetOutputFileName("");
			obj.SetDeliveryType((int) 0);
			obj.SetHsTariffNumber("");
			obj.SetImageLayout((int) 0);
			obj.SetInsuredNumber("");
			obj.SetInvoiceNumber("");
			obj.SetLabelImageType((int) 0);
			obj.SetLicenseNumber("");
			obj.SetMailingLocation("");
			obj.SetNonDeliveryOption((int) 0);
			obj.SetPostageProvider((int) 0);
			obj.SetToCustomsReference("");
			obj.SetSdrInsuredValue("");
			obj.SetFromCustomsReference("");
			((IShipDetails)obj).SetShipDate("");
			((IShipPostageOptions)obj).SetShipmentSpecialServices((long) 0);
			// Sixty matches the DefaultValue(60) declared on the Timeout property.
			obj.SetTimeout(60);
			obj.SetTransactionId("");
			
		}
		catch (ServiceException ex) {
			
		}
		// A beta build skips every license step and marks rtk_pass, so later calls never register
		// a key.
		if (ValueComparer.IsBeta()) {
			rtk_pass = true;
			return;
		}
		// A key passed to the constructor is stored and registered straight away, and rtk_pass
		// stops the action methods from registering it again.
		if (rtk != null) {
			this.rtk = rtk;
			LicenseChecker.SetLicenseKey(43, typeof(Uspsshipintl), rtk);
			rtk_pass = true;
		}
		else if (GetHttpContext() != null &&(LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)) {
			// Locking on the LicenseManager type serializes this context swap with any other code
			// that takes the same lock. The saved context is restored in finally whether or not
			// validation succeeds.
			lock (typeof(LicenseManager)) {
				LicenseContext savedContext = LicenseManager.CurrentContext;
				try {
					// Forces a runtime license context for the Validate call, whatever context the
					// host had installed.
					LicenseManager.CurrentContext = new RuntimeLicenseContext();
					// Locks the swapped-in context so that nothing else can replace it while
					// Validate runs.
					LicenseManager.LockContext(licenseManagerLock);
					// The License returned here is not stored in lob. Any exception from
					// validation is caught by the empty handler below, so this branch never fails
					// construction.
					LicenseManager.Validate(typeof(Uspsshipintl), this);
				}
				catch (Exception e) {
				}
				finally {	
					// Unlock must come before the restore on the next line, because LicenseManager
					// rejects a change to CurrentContext while the context is locked.
					LicenseManager.UnlockContext(licenseManagerLock);
					LicenseManager.CurrentContext = savedContext;
				}
			}
		}
		else {
			// Default path. LicenseManager.Validate throws LicenseException when no valid license
			// is found, and that exception propagates out of the constructor. On success the
			// License is kept in lob, and rtk_pass stays false.
			lob = LicenseManager.Validate(typeof(Uspsshipintl), this);
		}
	}

	
	
	/// <summary>
	/// Disposes and clears lob, so a second call skips it, then disposes the request object.
	/// Dispose(bool) calls this for both values of the flag.
	/// </summary>
	private void MyDispose() {
		if (lob != null) {
			lob.Dispose();
			lob = null;
		}
		if (obj != null) obj.Dispose();
	}

	#region Properties(New)


	[DefaultValue("")]
	[Category("USPSShipIntl")]
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Description("Runtime license key (derived automatically from the development license).")]
	public string RuntimeLicense {
		// Returns the cached key if it is non-empty. Otherwise it asks LicenseChecker, caches
		// whatever comes back, and returns "" instead of null. Exceptions from the lookup are
		// discarded, which leaves rtk as it was.
		get {
			if ((this.rtk != null) && (this.rtk.Length > 0)) return this.rtk;
			else {
				try {
					int outlen=0;
					this.rtk = LicenseChecker.GetLicenseKey(43, typeof(Uspsshipintl), ref outlen);
				}
				catch (Exception ex) {
				}
				return this.rtk == null ? "" : this.rtk;
			}
		}
		set {
			if ((value != null) && (value.Length > 0)) this.rtk = value;
			if (value == "-") this.rtk = null;
		}
	}
	
	/// <summary>
	/// MyDispose runs inside try, so base.Dispose still runs, and the component still leaves its
	/// container, even if releasing the license or the request object throws.
	/// </summary>
	protected override void Dispose(bool disposing) {
		try {
			MyDispose();
		} finally {
			base.Dispose(disposing);
		}
	}

	[Editor(typeof(nsoftware.InShip.AboutUspsshipintlTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[DefaultValue("Shipping Integrator 2016 - www.nsoftware.com")]
	[Description("Information about the component. Click to visit the product web page.")]
	[ParenthesizePropertyName(true)]
	public string About {
		// The getter returns a fixed string and the setter discards its value. The property exists
		// for the designer's About editor.
		get { return "Shipping Integrator 2016 [Build 6486]"; }
		set { }
	}

	
	/// <summary>
	/// Information about errors during data delivery.
	/// </summary>
	[Description("Information about errors during data delivery.")]
	public event Uspsshipintl.OnErrorHandler OnError {
		// Synchronized accessors lock on the instance, so concurrent add and remove calls cannot
		// lose a handler. Combine and Remove build a new delegate each time, so a Fire method that
		// already read cbw keeps a stable invocation list. The other three events follow the same
		// pattern.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { cbw = (Uspsshipintl.OnErrorHandler)Delegate.Combine(cbw, value); }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { cbw = (Uspsshipintl.OnErrorHandler)Delegate.Remove(cbw, value); }
	}

	/// <summary>
	/// Notification returned by the server upon successful request (if applicable).
	/// </summary>
	[Description("Notification returned by the server upon successful request (if applicable).")]
	public event Uspsshipintl.OnNotificationHandler OnNotification {
		// Same synchronized add/remove pattern as OnError, applied to cbx.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { cbx = (Uspsshipintl.OnNotificationHandler)Delegate.Combine(cbx, value); }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { cbx = (Uspsshipintl.OnNotificationHandler)Delegate.Remove(cbx, value); }
	}

	/// <summary>
	/// Fired after the server presents its certificate to the client.
	/// </summary>
	[Description("Fired after the server presents its certificate to the client.")]
	public event Uspsshipintl.OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
		// Same synchronized add/remove pattern as OnError, applied to cby.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { cby = (Uspsshipintl.OnSSLServerAuthenticationHandler)Delegate.Combine(cby, value); }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { cby = (Uspsshipintl.OnSSLServerAuthenticationHandler)Delegate.Remove(cby, value); }
	}

	/// <summary>
	/// Shows the progress of the secure connection.
	/// </summary>
	[Description("Shows the progress of the secure connection.")]
	public event Uspsshipintl.OnSSLStatusHandler OnSSLStatus {
		// Same synchronized add/remove pattern as OnError, applied to cbz.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { cbz = (Uspsshipintl.OnSSLStatusHandler)Delegate.Combine(cbz, value); }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { cbz = (Uspsshipintl.OnSSLStatusHandler)Delegate.Remove(cbz, value); }
	}
	

	/// <summary>
	/// If set to a valid Control, all event calls are synchronized through it.
	/// </summary>
	[DefaultValue(null)]
	[Browsable(true)]
	[Description("If set to a valid Control, all event calls are synchronized through it.")]
	public System.Windows.Forms.Control InvokeThrough {
		// A Fire method marshals a handler only when this control is set and its InvokeRequired is
		// true. Otherwise the handler runs on the calling thread.
		get { return invoker; }
		set { invoker = value; }
	}
	
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Description("Gets or sets an object that can be used to synchronize access to this component.")]
	[Browsable(false)]

	public object SyncRoot {
		// Reads and writes the sync object held by the request object, which is distinct from the
		// syncObj field the Fire methods lock.
		get { return (obj.GetSyncObject()); }
		set { ((IShipSync)obj).SetSyncObject(value); }
	}
	
	#endregion
	
	#region Event Handlers (protected)
	/// <summary>
	/// Builds event args only when handlers exist and takes the charset from obj. If InvokeThrough
	/// needs marshalling, it posts the handlers with BeginInvoke and then holds syncObj, calling
	/// ShipThreading.Wait with 10 between IsCompleted checks. Afterwards EndInvoke rethrows any
	/// exception the handler raised on the control's thread. A handler exception becomes a
	/// ServiceException with code -1 stored through SetLastError. Unlike the other Fire methods, it
	/// is not reported through OnError, which would call the same handlers again.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireError(int errorCode, String description) {
		if (cbw != null) {
			UspsshipintlErrorEventArgs e = new UspsshipintlErrorEventArgs();
			e.Charset = obj.GetCharset();
			
			
			e._ErrorCode = errorCode;
			e._Description = description;
			try {
				if (invoker != null && invoker.InvokeRequired) {
					lock (syncObj) {
						System.IAsyncResult ar = invoker.BeginInvoke(cbw, new Object[] {this, e});
						while (!ar.IsCompleted) {
							ShipThreading.Wait(syncObj, 10);
						}
						invoker.EndInvoke(ar);
					}
				}
				else {
					cbw(this, e);
				}
			} catch (System.Exception ex) {
				// The handler's exception is kept as the inner exception, and its message is
				// prefixed, for example "External application error: boom" for a handler that
				// threw "boom".
				ServiceException __ex = new ServiceException(ex, -1, "External application error: " + ex.Message);
				obj.SetLastError(__ex);
			}
			
			
			}
	}

	/// <summary>
	/// Follows the same marshalling path as FireError. A handler failure is first handed to the
	/// OnError handlers and then recorded through SetLastError.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireNotification(String message) {
		if (cbx != null) {
			UspsshipintlNotificationEventArgs e = new UspsshipintlNotificationEventArgs();
			e.Charset = obj.GetCharset();
			
			
			e._Message = message;
			try {
				if (invoker != null && invoker.InvokeRequired) {
					lock (syncObj) {
						System.IAsyncResult ar = invoker.BeginInvoke(cbx, new Object[] {this, e});
						while (!ar.IsCompleted) {
							ShipThreading.Wait(syncObj, 10);
						}
						invoker.EndInvoke(ar);
					}
				}
				else {
					cbx(this, e);
				}
			} catch (System.Exception ex) {
				ServiceException __ex = new ServiceException(ex, -1, "External application error: " + ex.Message);
				// This calls the OnError handlers directly on the current thread rather than
				// through FireError. It therefore skips InvokeThrough marshalling, and the args it
				// builds carry no Charset.
				if (cbw != null) {	
					UspsshipintlErrorEventArgs ee = new UspsshipintlErrorEventArgs();
					ee._ErrorCode = __ex.GetCode();
					ee._Description = __ex.GetDescription();
					cbw(this, ee);
				}
				obj.SetLastError(__ex);
			}
			
			
			}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	#region Marshal SSLServerAuthentication
	public void FireSSLServerAuthentication(byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept) {
		if (cby != null) {
			UspsshipintlSSLServerAuthenticationEventArgs e = new UspsshipintlSSLServerAuthenticationEventArgs();
			e.Charset = obj.GetCharset();
			 
			e._CertEncodedB = certEncoded;
			e._CertSubject = certSubject;
			e._CertIssuer = certIssuer;
			e._Status = status;
			e._Accept = accept[0];
			try {
				if (invoker != null && invoker.InvokeRequired) {
					lock (syncObj) {
						System.IAsyncResult ar = invoker.BeginInvoke(cby, new Object[] {this, e});
						while (!ar.IsCompleted) {
							ShipThreading.Wait(syncObj, 10);
						}
						invoker.EndInvoke(ar);
					}
				}
				else {
					cby(this, e);
				}
			} catch (System.Exception ex) {
				ServiceException __ex = new ServiceException(ex, -1, "External application error: " + ex.Message);
				if (cbw != null) {	
					UspsshipintlErrorEventArgs ee = new UspsshipintlErrorEventArgs();
					ee._ErrorCode = __ex.GetCode();
					ee._Description = __ex.GetDescription();
					cbw(this, ee);
				}
				obj.SetLastError(__ex);
			}
			
			// Runs after the try/catch, so whatever value a handler set before throwing is still
			// returned to the caller.
			accept[0] = e._Accept;
			
			
			}
	}
	#endregion

	/// <summary>
	/// Same structure as FireNotification: skipped when no handler is subscribed, optionally
	/// marshalled through InvokeThrough, and handler failures go to OnError and SetLastError.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireSSLStatus(String message) {
		if (cbz != null) {
			UspsshipintlSSLStatusEventArgs e = new UspsshipintlSSLStatusEventArgs();
			e.Charset = obj.GetCharset();
			
			
			e._Message = message;
			try {
				if (invoker != null && invoker.InvokeRequired) {
					lock (syncObj) {
						System.IAsyncResult ar = invoker.BeginInvoke(cbz, new Object[] {this, e});
						while (!ar.IsCompleted) {
							ShipThreading.Wait(syncObj, 10);
						}
						invoker.EndInvoke(ar);
					}
				}
				else {
					cbz(this, e);
				}
			} catch (System.Exception ex) {
				ServiceException __ex = new ServiceException(ex, -1, "External application error: " + ex.Message);
				if (cbw != null) {	
					UspsshipintlErrorEventArgs ee = new UspsshipintlErrorEventArgs();
					ee._ErrorCode = __ex.GetCode();
					ee._Description = __ex.GetDescription();
					cbw(this, ee);
				}
				obj.SetLastError(__ex);
			}
			
			
			}
	}
	#endregion
	/// <summary>
	/// Items being shipped inside this package.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("USPSShipIntl")]
	[Description("Items being shipped inside this package.")]
	public CommodityDetailList Commodities {
		// Each read wraps the request object's customs items in a new CommodityDetailList. Unlike
		// most properties, a failure here surfaces as InShipException rather than
		// InShipUspsshipintlException.
		get {
			try {
				
				return new nsoftware.InShip.CommodityDetailList(obj.GetCustomsItems(), false);
				
			}
			catch (ServiceException ex) {
				throw new InShipException(ex);
			}
		}
		
	}
	
	/// <summary>
	/// A set of properties related to firewall access.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("USPSShipIntl")]
	[Description("A set of properties related to firewall access.")]
	[Browsable(true)]
	public nsoftware.InShip.Firewall Firewall {
		// A null from the request object stays null; otherwise each read returns a new Firewall
		// wrapper around the same data. The setter passes value.Unwrap(), or null to clear.
		get {
			try {
				FirewallData val = obj.GetFirewall();
				return val != null ? new nsoftware.InShip.Firewall(val) : null;
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetFirewall(value != null ? value.Unwrap() : null);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// The designer writes Firewall into generated code only when the getter returns non-null. Each
	/// check builds a fresh wrapper through that getter.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeFirewall() {
		return Firewall != null;
	}
	
	/// <summary>
	/// A collection of packages contained in the shipment.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("USPSShipIntl")]
	[Description("A collection of packages contained in the shipment.")]
	public PackageDetailList Packages {
		// Like Commodities: a new PackageDetailList wrapper on every read, and failures rethrown
		// as InShipException.
		get {
			try {
				
				return new nsoftware.InShip.PackageDetailList(obj.GetPackages(), false);
				
			}
			catch (ServiceException ex) {
				throw new InShipException(ex);
			}
		}
		
	}
	
	/// <summary>
	/// A set of properties related to proxy access.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("USPSShipIntl")]
	[Description("A set of properties related to proxy access.")]
	[Browsable(true)]
	public nsoftware.InShip.Proxy Proxy {
		// Same null-preserving wrap and unwrap as Firewall, applied to the proxy settings.
		get {
			try {
				ProxyData val = obj.GetProxy();
				return val != null ? new nsoftware.InShip.Proxy(val) : null;
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetProxy(value != null ? value.Unwrap() : null);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeProxy() {
		return Proxy != null;
	}
	
	/// <summary>
	/// Identifies the recipient's address.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("USPSShipIntl")]
	[Description("Identifies the recipient's address.")]
	public nsoftware.InShip.AddressDetail RecipientAddress {
		// Both directions call obj directly, with null passed through unchanged.
		get {
			try {
				AddressInfo val = obj.GetRecipientAddress();
				return val != null ? new nsoftware.InShip.AddressDetail(val) : null;
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetRecipientAddress(value != null ? value.Unwrap() : null);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeRecipientAddress() {
		return RecipientAddress != null;
	}
	
	/// <summary>
	/// Identifies the recipient's contact info.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("USPSShipIntl")]
	[Description("Identifies the recipient's contact info.")]
	public nsoftware.InShip.ContactDetail RecipientContact {
		get {
			try {
				// The getter goes through the IShipDetails interface, while the setter calls obj
				// directly.
				ContactAddress val = ((IShipDetails)obj).GetRecipientContact();
				return val != null ? new nsoftware.InShip.ContactDetail(val) : null;
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetRecipientContact(value != null ? value.Unwrap() : null);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeRecipientContact() {
		return RecipientContact != null;
	}
	
	/// <summary>
	/// Identifies the sender's address.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("USPSShipIntl")]
	[Description("Identifies the sender's address.")]
	public nsoftware.InShip.AddressDetail SenderAddress {
		get {
			try {
				// As with RecipientContact, only the getter goes through IShipDetails.
				AddressInfo val = ((IShipDetails)obj).GetSenderAddress();
				return val != null ? new nsoftware.InShip.AddressDetail(val) : null;
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetSenderAddress(value != null ? value.Unwrap() : null);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSenderAddress() {
		return SenderAddress != null;
	}
	
	/// <summary>
	/// Identifies the sender's contact info.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("USPSShipIntl")]
	[Description("Identifies the sender's contact info.")]
	public nsoftware.InShip.ContactDetail SenderContact {
		get {
			try {
				// Null-preserving wrap and unwrap with direct calls in both directions.
				ContactAddress val = obj.GetSenderContact();
				return val != null ? new nsoftware.InShip.ContactDetail(val) : null;
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetSenderContact(value != null ? value.Unwrap() : null);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSenderContact() {
		return SenderContact != null;
	}
	
	/// <summary>
	/// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Editor(typeof(nsoftware.InShip.CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[Category("USPSShipIntl")]
	[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
	[Browsable(true)]
	public Certificate SSLAcceptServerCert {
		get {
			try {
				// The certificate is held by obj; each read returns a new Certificate wrapper, or
				// null.
				CertificateData val = obj.GetSSLAcceptServerCert();
				return val != null ? new nsoftware.InShip.Certificate(val) : null;
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetSSLAcceptServerCert(value != null ? value.Unwrap() : null);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLAcceptServerCert() {
		return SSLAcceptServerCert != null;
	}
	
	/// <summary>
	/// The certificate to be used during SSL negotiation.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Editor(typeof(nsoftware.InShip.CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[Category("USPSShipIntl")]
	[Description("The certificate to be used during SSL negotiation.")]
	[Browsable(true)]
	public Certificate SSLCert {
		get {
			try {
				// Same wrap and unwrap pattern as SSLAcceptServerCert.
				CertificateData val = obj.GetSSLCert();
				return val != null ? new nsoftware.InShip.Certificate(val) : null;
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetSSLCert(value != null ? value.Unwrap() : null);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLCert() {
		return SSLCert != null;
	}
	
	/// <summary>
	/// The server certificate for the last established connection.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("USPSShipIntl")]
	[Description("The server certificate for the last established connection.")]
	[Browsable(true)]
	[ReadOnly(true)]
	public Certificate SSLServerCert {
		// Read-only: there is no setter, and ReadOnly(true) shows it that way in the property
		// grid.
		get {
			try {
				CertificateData val = obj.GetSSLServerCert();
				return val != null ? new nsoftware.InShip.Certificate(val) : null;
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		
	}
	
	/// <summary>
	/// Returns false unconditionally, so the designer never writes the server certificate into
	/// generated code.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLServerCert() {
		return false;
	}
	
	/// <summary>
	/// Login information for USPS.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("USPSShipIntl")]
	[Description("Login information for USPS.")]
	public USPSAccount USPSAccount {
		get {
			try {
				// Read through IShipPostageOptions as AddressFields and wrapped in a USPSAccount;
				// the setter stores value.Unwrap().
				AddressFields val = ((IShipPostageOptions)obj).GetUspsAccount();
				return val != null ? new nsoftware.InShip.USPSAccount(val) : null;
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetUspsAccount(value != null ? value.Unwrap() : null);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeUSPSAccount() {
		return USPSAccount != null;
	}
	
	/// <summary>
	/// Barcode number required by Customs Service.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Category("USPSShipIntl")]
	[Description("Barcode number required by Customs Service.")]
	[ReadOnly(true)]
	[DefaultValue("")]
	public string BarcodeNumber {
		// Read-only value taken from obj on every access. Hidden serialization keeps it out of
		// designer-generated code.
		get {
			try {
				return obj.GetCustomsBarcodeNumber();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		
	}
	
	/// <summary>
	/// Certificate number (if known or included in the package).
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Certificate number (if known or included in the package).")]
	[DefaultValue("")]
	public string CertificateNumber {
		get {
			try {
				// Forwards to obj unchanged; a ServiceException from obj is rethrown as
				// InShipUspsshipintlException, as in the other simple properties.
				return obj.GetCertificateNumber();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetCertificateNumber(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Comments on the package being shipped.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Comments on the package being shipped.")]
	[DefaultValue("")]
	public string Comments {
		get {
			try {
				// The public name differs from the backing call: Comments reads and writes
				// ContentsExplanation.
				return obj.GetContentsExplanation();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetContentsExplanation(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Description of items being shipped.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Description of items being shipped.")]
	[DefaultValue(UspsshipintlContents.ctSample)]
	public UspsshipintlContents Contents {
		get {
			try {
				// Converts with a plain cast from the stored int, so an int that matches no member
				// still comes back as an enum value. The setter casts the enum back to int.
				return (UspsshipintlContents) obj.GetContentsType();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetContentsType((int) value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Country where the goods originated.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Country where the goods originated.")]
	[DefaultValue("")]
	public string CountryOfOrigin {
		get {
			try {
				// Plain string pass-through to obj.
				return obj.GetCountryOfOrigin();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetCountryOfOrigin(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// User-assigned number for internal use.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("User-assigned number for internal use.")]
	[DefaultValue("")]
	public string CustomerId {
		get {
			try {
				// Plain string pass-through to obj.
				return obj.GetCustomerId();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetCustomerId(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Filename where the customs form required to mail to destination country can be saved to (optional).
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Filename where the customs form required to mail to destination country can be saved to (optional).")]
	[DefaultValue("")]
	public string CustomsFormFile {
		get {
			try {
				// Backed by obj's OutputFilePath setting.
				return obj.GetOutputFilePath();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetOutputFilePath(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Image of customs form instructions.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Category("USPSShipIntl")]
	[Description("Image of customs form instructions.")]
	[ReadOnly(true)]
	public byte[] CustomsFormInstructionsB {
		get {
			try {
				// Returns the raw bytes of the instructions image as obj holds them.
				return obj.GetInstructionsImage();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		
	}
	
	/// <summary>
	/// Image of customs form instructions.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Category("USPSShipIntl")]
	[Description("Image of customs form instructions.")]
	[Browsable(true)]
	[DefaultValue("")]
	public string CustomsFormInstructions {
		get {
			try {
				// Decodes the same bytes that CustomsFormInstructionsB returns, using obj's
				// current charset. Each read fetches and converts the bytes again.
				return CertificateTextConverter.BytesToString(obj.GetInstructionsImage(), obj.GetCharset());
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		
	}
	
	/// <summary>
	/// Filename and location to save the CustomsFormInstructions to.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Filename and location to save the CustomsFormInstructions to.")]
	[DefaultValue("")]
	public string CustomsFormInstructionsFile {
		get {
			try {
				// Backed by obj's OutputFileName setting.
				return obj.GetOutputFileName();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetOutputFileName(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Sender's selection of the type of delivery.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Sender's selection of the type of delivery.")]
	[DefaultValue(UspsshipintlDeliveryTypes.dtAirmail)]
	public UspsshipintlDeliveryTypes DeliveryType {
		get {
			try {
				// Enum cast from obj's stored int, with no range check.
				return (UspsshipintlDeliveryTypes) obj.GetDeliveryType();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetDeliveryType((int) value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// HS Tariff Number that applies to the entire contents of the package being shipped.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("HS Tariff Number that applies to the entire contents of the package being shipped.")]
	[DefaultValue("")]
	public string HSTariffNumber {
		get {
			try {
				// Plain string pass-through to obj.
				return obj.GetHsTariffNumber();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetHsTariffNumber(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Determines how the labels will be formatted for printing.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Determines how the labels will be formatted for printing.")]
	[DefaultValue(UspsshipintlImageLayouts.ilOnePerFile)]
	public UspsshipintlImageLayouts ImageLayout {
		get {
			try {
				// Enum cast from obj's stored int, with no range check.
				return (UspsshipintlImageLayouts) obj.GetImageLayout();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetImageLayout((int) value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Indicates the indemnity coverage for the package.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Category("USPSShipIntl")]
	[Description("Indicates the indemnity coverage for the package.")]
	[ReadOnly(true)]
	[DefaultValue("")]
	public string IndemnityCoverage {
		get {
			try {
				// Read-only, backed by the parcel indemnity coverage value in obj.
				return obj.GetParcelIndemnityCoverage();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		
	}
	
	/// <summary>
	/// Insurance number, if known.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Insurance number, if known.")]
	[DefaultValue("")]
	public string InsurancePolicy {
		get {
			try {
				// Backed by obj's InsuredNumber setting.
				return obj.GetInsuredNumber();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetInsuredNumber(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Invoice number if known or included in the package.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Invoice number if known or included in the package.")]
	[DefaultValue("")]
	public string InvoiceNumber {
		get {
			try {
				// Plain string pass-through to obj.
				return obj.GetInvoiceNumber();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetInvoiceNumber(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Type of label image.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Type of label image.")]
	[DefaultValue(UspsshipintlLabelImageTypes.sitNone)]
	public UspsshipintlLabelImageTypes LabelImageType {
		get {
			try {
				// Read through the IShipDetails interface, while the setter calls obj directly.
				return (UspsshipintlLabelImageTypes) ((IShipDetails)obj).GetLabelImageType();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetLabelImageType((int) value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Import License number if known, or included in package.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Import License number if known, or included in package.")]
	[DefaultValue("")]
	public string LicenseNumber {
		get {
			try {
				// Plain string pass-through to obj.
				return obj.GetLicenseNumber();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetLicenseNumber(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Postal Office Zip Code where the item will be mailed (if different from <see cref="AddressDetail.PostalCode">ZipCode</see> ).
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Postal Office Zip Code where the item will be mailed (if different from ZipCode ).")]
	[DefaultValue("")]
	public string MailingLocation {
		get {
			try {
				// Plain string pass-through to obj.
				return obj.GetMailingLocation();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetMailingLocation(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Indicates what to do with the package in case it is undeliverable.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Indicates what to do with the package in case it is undeliverable.")]
	[DefaultValue(UspsshipintlNonDeliveryOptions.ndoReturn)]
	public UspsshipintlNonDeliveryOptions NonDeliveryOption {
		get {
			try {
				// Enum cast from obj's stored int, with no range check.
				return (UspsshipintlNonDeliveryOptions) obj.GetNonDeliveryOption();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetNonDeliveryOption((int) value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Additional information returned by the USPS Server .
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Category("USPSShipIntl")]
	[Description("Additional information returned by the USPS Server .")]
	[ReadOnly(true)]
	[DefaultValue("")]
	public string Notes {
		get {
			try {
				// Read-only text fetched from obj on each access, like Observations, Prohibitions,
				// Regulations, RequiredCustomsForms and Restrictions below.
				return obj.GetNotes();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		
	}
	
	/// <summary>
	/// Additional mailing information based on country of destination.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Category("USPSShipIntl")]
	[Description("Additional mailing information based on country of destination.")]
	[ReadOnly(true)]
	[DefaultValue("")]
	public string Observations {
		get {
			try {
				// Read-only; fetched from obj on every access.
				return obj.GetObservations();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		
	}
	
	/// <summary>
	/// The postage provider to use.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("The postage provider to use.")]
	[DefaultValue(UspsshipintlPostageProviders.ppNone)]
	public UspsshipintlPostageProviders PostageProvider {
		get {
			try {
				// Enum cast from obj's stored int, with no range check.
				return (UspsshipintlPostageProviders) obj.GetPostageProvider();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetPostageProvider((int) value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// List of items prohibited from mailing to the destination country.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Category("USPSShipIntl")]
	[Description("List of items prohibited from mailing to the destination country.")]
	[ReadOnly(true)]
	[DefaultValue("")]
	public string Prohibitions {
		get {
			try {
				// Read-only; fetched from obj on every access.
				return obj.GetProhibitions();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		
	}
	
	/// <summary>
	/// Corresponds to the person's Customs Reference field that appears on the shipping label.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Corresponds to the person's Customs Reference field that appears on the shipping label.")]
	[DefaultValue("")]
	public string RecipientCustomsReference {
		get {
			try {
				// Recipient here maps to obj's To customs reference; SenderCustomsReference maps
				// to From.
				return obj.GetToCustomsReference();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetToCustomsReference(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Additional regulations for shipping to the destination country.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Category("USPSShipIntl")]
	[Description("Additional regulations for shipping to the destination country.")]
	[ReadOnly(true)]
	[DefaultValue("")]
	public string Regulations {
		get {
			try {
				// Read-only; fetched from obj on every access.
				return obj.GetRegulations();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		
	}
	
	/// <summary>
	/// Customs forms required to mail packages to destination country.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Category("USPSShipIntl")]
	[Description("Customs forms required to mail packages to destination country.")]
	[ReadOnly(true)]
	[DefaultValue("")]
	public string RequiredCustomsForms {
		get {
			try {
				// Backed by obj's customs forms value.
				return obj.GetCustomsForms();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		
	}
	
	/// <summary>
	/// Restrictions on items being shipped based on country of destination.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Category("USPSShipIntl")]
	[Description("Restrictions on items being shipped based on country of destination.")]
	[ReadOnly(true)]
	[DefaultValue("")]
	public string Restrictions {
		get {
			try {
				// Read-only; fetched from obj on every access.
				return obj.GetRestrictions();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		
	}
	
	/// <summary>
	/// Insurance amount, if known.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Insurance amount, if known.")]
	[DefaultValue("")]
	public string SDRInsuredValue {
		get {
			try {
				// Stored as a string, so obj receives the text exactly as given.
				return obj.GetSdrInsuredValue();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetSdrInsuredValue(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Special Drawing Right calculated on TotalValue .
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Category("USPSShipIntl")]
	[Description("Special Drawing Right calculated on TotalValue .")]
	[ReadOnly(true)]
	[DefaultValue("")]
	public string SDRValue {
		get {
			try {
				// Read-only string from obj.
				return obj.GetSdrValue();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		
	}
	
	/// <summary>
	/// Corresponds to the person's Customs Reference field that appears on the shipping label.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Corresponds to the person's Customs Reference field that appears on the shipping label.")]
	[DefaultValue("")]
	public string SenderCustomsReference {
		get {
			try {
				// Maps to obj's From customs reference.
				return obj.GetFromCustomsReference();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetFromCustomsReference(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// The mail service type when shipping to the <see cref="AddressDetail.CountryCode">CountryCode</see> .
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Category("USPSShipIntl")]
	[Description("The mail service type when shipping to the CountryCode .")]
	[DefaultValue(ServiceTypes.stUnspecified)]
	public ServiceTypes ServiceType {
		get {
			try {
				// Backed by obj's international service type. Browsable(false) hides it from the
				// property grid.
				return (ServiceTypes) obj.GetInternationalServiceType();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetInternationalServiceType((int) value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Date package will be mailed.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Date package will be mailed.")]
	[DefaultValue("")]
	public string ShipDate {
		get {
			try {
				// The getter calls obj directly, and the setter goes through IShipDetails, as the
				// constructor does.
				return obj.GetShipDate();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				((IShipDetails)obj).SetShipDate(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Contains the collection of special services offered by USPS on shipment level.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("Contains the collection of special services offered by USPS on shipment level.")]
	[DefaultValue(0L)]
	public long ShipmentSpecialServices {
		get {
			try {
				// Both directions go through IShipPostageOptions and carry a long value.
				return ((IShipPostageOptions)obj).GetShipmentSpecialServices();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				((IShipPostageOptions)obj).SetShipmentSpecialServices(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// A timeout for the component.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("A timeout for the component.")]
	[DefaultValue(60)]
	public int Timeout {
		get {
			try {
				// The getter goes through a cast to TimeoutSettings, while the setter calls obj
				// directly.
				return ((TimeoutSettings)obj).GetTimeout();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetTimeout(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	
	/// <summary>
	/// Total value of all items being shipped.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Category("USPSShipIntl")]
	[Description("Total value of all items being shipped.")]
	[ReadOnly(true)]
	[DefaultValue("")]
	public string TotalValue {
		get {
			try {
				// Read-only string from obj.
				return obj.GetTotalValue();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		
	}
	
	/// <summary>
	/// The transaction Id.
	/// </summary>
	[Browsable(true)]
	[Category("USPSShipIntl")]
	[Description("The transaction Id.")]
	[DefaultValue("")]
	public string TransactionId {
		get {
			try {
				// Plain string pass-through to obj.
				return obj.GetTransactionId();
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
		set {
			try {
				obj.SetTransactionId(value);
			}
			catch (ServiceException ex) {
				throw new InShipUspsshipintlException(ex);
			}
		}
	}
	/// <summary>
	/// Registers rtk once if needed, even for "NodeID". An exact "NodeID" is answered by
	/// ConfigDefaults.GetLicenseInfo without touching obj. Any other string, such as "NodeID " with
	/// a trailing space, is forwarded to obj.Config.
	/// </summary>
	public string Config(String configurationString) {
		if (!rtk_pass) {
			LicenseChecker.SetLicenseKey(43, typeof(Uspsshipintl), rtk);
			rtk_pass = true;
		}
		if (configurationString == "NodeID") {
			return ConfigDefaults.GetLicenseInfo();
		}
		try {
			return obj.Config(configurationString);
		}
		catch (ServiceException ex) {
			throw new InShipUspsshipintlException(ex);
		}
	}
	
	
	/// <summary>
	/// Registers the key on first use, then submits the CN22 form request. A ServiceException
	/// becomes InShipUspsshipintlException.
	/// </summary>
	public void GetFormCN22 () {
		if (!rtk_pass) {
			LicenseChecker.SetLicenseKey(43, typeof(Uspsshipintl), rtk);
			rtk_pass = true;
		}
		try {
			obj.SubmitCn22V2Request(  );
		}
		catch (ServiceException ex) {
			throw new InShipUspsshipintlException(ex);
		}
	}
	
	/// <summary>
	/// Same key step, then submits the CP72 form request through obj.
	/// </summary>
	public void GetFormCP72 () {
		if (!rtk_pass) {
			LicenseChecker.SetLicenseKey(43, typeof(Uspsshipintl), rtk);
			rtk_pass = true;
		}
		try {
			obj.SubmitCp72V3Request(  );
		}
		catch (ServiceException ex) {
			throw new InShipUspsshipintlException(ex);
		}
	}
	
	/// <summary>
	/// Same key step, then sends the postage request that produces the label through obj.
	/// </summary>
	public void GetPackageLabel () {
		if (!rtk_pass) {
			LicenseChecker.SetLicenseKey(43, typeof(Uspsshipintl), rtk);
			rtk_pass = true;
		}
		try {
			obj.RequestPostage(  );
		}
		catch (ServiceException ex) {
			throw new InShipUspsshipintlException(ex);
		}
	}
	
	/// <summary>
	/// Resets only the request object's state. Event handlers, InvokeThrough, rtk and rtk_pass keep
	/// their values.
	/// </summary>
	public void Reset () {
		if (!rtk_pass) {
			LicenseChecker.SetLicenseKey(43, typeof(Uspsshipintl), rtk);
			rtk_pass = true;
		}
		try {
			obj.ResetState(  );
		}
		catch (ServiceException ex) {
			throw new InShipUspsshipintlException(ex);
		}
	}


	#region Event Arg Classes
	/// <summary>
	/// Each handler receives this component as sender; the Fire methods pass this in both the
	/// direct and the marshalled call.
	/// </summary>
	public delegate void OnErrorHandler(object sender, UspsshipintlErrorEventArgs e);
	public delegate void OnNotificationHandler(object sender, UspsshipintlNotificationEventArgs e);
	public delegate void OnSSLServerAuthenticationHandler(object sender, UspsshipintlSSLServerAuthenticationEventArgs e);
	public delegate void OnSSLStatusHandler(object sender, UspsshipintlSSLStatusEventArgs e);
	#endregion


	}
}
