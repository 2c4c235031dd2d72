/*
 * Wraps a ShipmentRequestBuilder in a Component that can be placed on a designer. The constructor
 * creates the builder, seeds its defaults and runs a license check. Most properties and methods
 * then forward to the builder and rethrow its ServiceException as InShip exceptions. Address,
 * contact, certificate, proxy, firewall, payor and account values are converted between the
 * builder's internal objects and public wrapper types on every get and set. The Fire methods raise
 * the component's events, either directly or through InvokeThrough's thread while syncObj is held.
 * Each public method in the Methods region first passes a one-time license gate tracked by
 * rtk_pass.
 */
namespace nsoftware.InShip {
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	

	/// <summary>The Upsship component is used to request shipping services from UPS.</summary>
	[DefaultEvent("OnSSLStatus")]
	[LicenseProviderAttribute(typeof(UpsshipExtraValues))]
	public class Upsship : System.ComponentModel.Component, Shipping.Tracking.IShipComponent2, Shipping.Tracking.IConfigurable {
		/// <summary>
		/// Static, so every instance shares it. The constructor passes it to
		/// LicenseManager.LockContext and UnlockContext, and the unlock only succeeds when it
		/// receives the same object that did the lock.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		/// <summary>
		/// Checked first by GetHttpContext. While it is null, the lookup falls through to
		/// GetHttpContextBase.
		/// </summary>
		private static object httpCtx = null;

		/// <summary>
		/// Returns null unconditionally, so GetHttpContext yields null whenever httpCtx is null.
		/// </summary>
		private static object GetHttpContextBase() {
			return null;
    }

    /// <summary>
    /// Any exception from the lookup is swallowed and reported as null. To the constructor, a
    /// failed lookup therefore looks the same as having no context, and it takes the plain
    /// LicenseManager.Validate branch.
    /// </summary>
    private static object GetHttpContext() {
      try {
        if (httpCtx != null) return httpCtx;
        return GetHttpContextBase();
      } catch { // intentional
        return null;
      }
    }
  #region Managed Code

		/// <summary>
		/// Backing builder that nearly every property and method delegates to. It stays null if its
		/// constructor throws a ServiceException, which the component's constructor swallows.
		/// </summary>
		private Shipping.Tracking.ShipmentRequestBuilder obj = null;
		/// <summary>
		/// Created before obj and passed into obj's constructor. The Fire methods lock on this same
		/// instance while they wait for a marshalled handler, so it must never be replaced.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Runtime license key. It comes from the constructor argument or the RuntimeLicense
		/// setter, or it is filled lazily by the RuntimeLicense getter.
		/// </summary>
		private string rtk;
		/// <summary>
		/// Becomes true once a license check in this instance has returned without throwing. While
		/// it is false, each public method repeats the check before doing any work.
		/// </summary>
		private bool rtk_pass = false;
		/// <summary>
		/// License object returned by LicenseManager.Validate in the constructor's final branch.
		/// MyDispose disposes it.
		/// </summary>
		private System.ComponentModel.License lob;

		/// <summary>
		/// These three overloads all chain to the two-argument constructor and pass null for
		/// whichever of container or key is missing.
		/// </summary>
		public Upsship() : this(null, null) { /* empty */ }
		public Upsship(string rtk) : this(null, rtk) { /* empty */ }
		public Upsship(System.ComponentModel.IContainer container) : this(container, null) { /* empty */ }

		/// <summary>
		/// Registers with the container first, then builds obj, then chooses one of four license
		/// paths. In the skip path and the explicit-key path, rtk_pass is set immediately. In the
		/// other two it stays false, so the first method call performs LicenseChecker.J with rtk,
		/// which may be null.
		/// </summary>
		public Upsship(System.ComponentModel.IContainer container, string rtk) {
			// Adding to the container lets the container dispose this component together with its
			// other members.
			if (container != null) container.Add(this);

			try {
				syncObj = new Object();
				obj = new Shipping.Tracking.ShipmentRequestBuilder(this, syncObj);
				// Seeds builder defaults through the same setters the properties use. For example,
				// ShipmentSpecialServices ends up as 0 and Timeout as 60, matching their
				// DefaultValue attributes. A ServiceException anywhere in this block leaves the
				// remaining defaults unset.
				obj.SetLabelFormat(0);
				obj.SetContainerType(0);
				obj.SetReadyTime("");
				obj.SetCloseTime("");
				obj.SetPaymentMethod(1);
				obj.SetPickupDate("");
				obj.mT(0L);
				obj.ss(60);
			} catch (Shipping.Tracking.ServiceException e) {}

			// When this returns true, every other license path is skipped and the method gates are
			// already open.
			bool skip = Shipping.Tracking.ValueComparer.J();
			if (skip == true) { this.rtk_pass = true; return; }

			// A key supplied here is stored and checked right away. If LicenseChecker.J throws,
			// the exception leaves the constructor and rtk_pass is never set.
			if (rtk != null) {
				this.rtk = rtk;
				Shipping.Tracking.LicenseChecker.J(32, typeof(Upsship), rtk);
				this.rtk_pass = true;
			} else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
				// Locking the LicenseManager type object keeps two instances from swapping the
				// global CurrentContext at the same moment.
				lock (typeof (System.ComponentModel.LicenseManager)) {
					System.ComponentModel.LicenseContext ctx = System.ComponentModel.LicenseManager.CurrentContext;
					try {
						// Swaps in a RuntimeLicenseContext only for the duration of this Validate
						// call. Any validation failure is swallowed by the empty catch, and lob is
						// not assigned in this branch.
						System.ComponentModel.LicenseManager.CurrentContext = new Shipping.Tracking.RuntimeLicenseContext();
						System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.Validate(typeof (Upsship), this);
					} catch (System.Exception) { // intentional
					} finally {
						// The unlock has to come before the restore. While the context is locked,
						// setting LicenseManager.CurrentContext throws, so reversing these two
						// lines would fail to restore ctx.
						System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.CurrentContext = ctx;
					}
				}
			} else {
				// Standard design-time or runtime validation. LicenseManager.Validate throws
				// LicenseException when no valid license is granted, and that exception leaves the
				// constructor.
				lob = System.ComponentModel.LicenseManager.Validate(typeof (Upsship), this); 
			}
		}

		/// <summary>
		/// lob is set to null after disposal, so a second call skips it. obj keeps its reference,
		/// so its Dispose runs again on a repeated call.
		/// </summary>
		private void MyDispose() {
			if (lob != null) { lob.Dispose(); lob = null; }
			if (obj != null) obj.Dispose();
		}

		[Browsable(false)] 
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("Runtime license key (derived automatically from the development license).")]
		public string RuntimeLicense {
			// Returns a cached non-empty key without doing any work. Otherwise it asks
			// LicenseChecker.B for one, caches the result in rtk and returns it. The stat value is
			// not read afterwards, and any exception is swallowed, which leads to the empty-string
			// result.
			get { 
				if(rtk != null && rtk.Length > 0) return rtk;

				try {
					int stat = 0; 
					rtk = Shipping.Tracking.LicenseChecker.B(32, typeof(Upsship), ref stat);
				} 
				catch (System.Exception) {}
				
				// A null key is reported as the empty string, so callers never see null from this
				// getter.
				if (rtk != null) return rtk;
				else return "";
			}
			// Null and empty values are ignored, and any other value is stored. A value of "-" is
			// first stored and then cleared to null by the next line, which forces the getter to
			// derive a fresh key.
			set { 
				if(value != null && value.Length > 0) rtk = value;
				if(value == "-") rtk = null;
			}
		}

		/// <summary>
		/// MyDispose runs inside try so that base.Dispose still runs if releasing obj or the
		/// license throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try { MyDispose(); } finally { base.Dispose(disposing); }
		}

		[DefaultValue("Shipping Integrator 2016 - www.vendor.example")]
		[ParenthesizePropertyName(true)]
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutUpsshipTypeEditor), typeof(UITypeEditor))]
		public string About { get { return "Shipping Integrator 2016 [Build 6486]"; } set { } }

  #endregion

		#region Events
		
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		/// <summary>
		/// Handlers receive UpsshipErrorEventArgs, which FireError fills in and the other Fire
		/// methods also use to report handler failures.
		/// </summary>
		public delegate void OnErrorHandler(object sender, UpsshipErrorEventArgs e);

		[Description("Notification returned by the server upon successful request (if applicable).")]
		public event OnNotificationHandler OnNotification;
		public delegate void OnNotificationHandler(object sender, UpsshipNotificationEventArgs e);		

		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
		/// <summary>
		/// The handler may change Accept on its event args. FireSSLServerAuthentication copies that
		/// value back to its caller.
		/// </summary>
		public delegate void OnSSLServerAuthenticationHandler(object sender, UpsshipSSLServerAuthenticationEventArgs e);

		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;
		public delegate void OnSSLStatusHandler(object sender, UpsshipSSLStatusEventArgs e);

		#endregion

		#region Event trappers

		/// <summary>
		/// When set, the Fire methods marshal handlers onto this control's thread whenever
		/// InvokeRequired is true. When null or already on that thread, handlers run directly.
		/// </summary>
		private System.Windows.Forms.Control invoker;

		[Browsable(true)]
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Windows.Forms.Control InvokeThrough {
			get { return invoker; }
			set { invoker = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			// Both directions go entirely through obj. The setter does not touch the syncObj
			// field, which the Fire methods keep locking.
			get { return obj.h(); }
			set { obj.J(value); }
		}

		[EditorBrowsable(EditorBrowsableState.Never)] 
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
			
				UpsshipErrorEventArgs e = new UpsshipErrorEventArgs();
				e.Charset = ((Shipping.Tracking.ValueComparer) obj).w();
				e._ErrorCode = errorCode;
				e._Description = description;

				try {					
					// BeginInvoke returns right away. The loop polls IsCompleted and calls
					// ShipThreading.b with syncObj and 10 between checks. EndInvoke then completes
					// the call, and all of this happens while syncObj is held.
					if (invoker != null && invoker.InvokeRequired) {
						lock(syncObj) {
							IAsyncResult result = invoker.BeginInvoke(OnError, new object[2] {this, e});
							while (!result.IsCompleted) Shipping.Tracking.ShipThreading.b(syncObj, 10);
							invoker.EndInvoke(result);
						}
					} else {
						OnError(this, e); 
					}			
				} catch (Exception ex) {
					// A handler exception is wrapped with code -1 and a message prefixed "External
					// application error: ". It is not rethrown here but passed to J on obj, cast
					// to ValueComparer.
					Shipping.Tracking.ServiceException nVe = new Shipping.Tracking.ServiceException(ex, -1, "External application error: " + ex.Message);
					((Shipping.Tracking.ValueComparer) obj).J(nVe);
				}
			}
		}	

		[EditorBrowsable(EditorBrowsableState.Never)] 
    public void FireNotification(string message) {
			if (OnNotification != null) {
			
				UpsshipNotificationEventArgs e = new UpsshipNotificationEventArgs();
				e.Charset = ((Shipping.Tracking.ValueComparer) obj).w();
				e._Message = message;

				try {					
					if (invoker != null && invoker.InvokeRequired) {
						lock(syncObj) {
							IAsyncResult result = invoker.BeginInvoke(OnNotification, new object[2] {this, e});
							while (!result.IsCompleted) Shipping.Tracking.ShipThreading.b(syncObj, 10);
							invoker.EndInvoke(result);
						}
					} else {
						OnNotification(this, e); 
					}			
				} catch (Exception ex) {
					Shipping.Tracking.ServiceException nVe = new Shipping.Tracking.ServiceException(ex, -1, "External application error: " + ex.Message);
					// This OnError call is outside any try block and does not use InvokeThrough,
					// so it runs on the current thread.
					if (OnError != null) {
						UpsshipErrorEventArgs err = new UpsshipErrorEventArgs();
						err._ErrorCode = nVe.R();
						err._Description = nVe.b();
						OnError(this, err);
					}
					((Shipping.Tracking.ValueComparer) obj).J(nVe);
				}
			}
		}	

		[EditorBrowsable(EditorBrowsableState.Never)] 
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSLServerAuthentication != null) {
			
				UpsshipSSLServerAuthenticationEventArgs e = new UpsshipSSLServerAuthenticationEventArgs();
				e.Charset = ((Shipping.Tracking.ValueComparer) obj).w();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];

				try {					
					if (invoker != null && invoker.InvokeRequired) {
						// Copies syncObj into a local for the lock. The wait loop still passes
						// syncObj itself to ShipThreading.b.
						object obje = syncObj;
						lock(obje) {
							IAsyncResult result = invoker.BeginInvoke(OnSSLServerAuthentication, new object[2] {this, e});
							while (!result.IsCompleted) Shipping.Tracking.ShipThreading.b(syncObj, 10);
							invoker.EndInvoke(result);
						}
					} else {
						OnSSLServerAuthentication(this, e); 
					}			
				} catch (Exception ex) {
					Shipping.Tracking.ServiceException nVe = new Shipping.Tracking.ServiceException(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						UpsshipErrorEventArgs err = new UpsshipErrorEventArgs();
						err._ErrorCode = nVe.R();
						err._Description = nVe.b();
						OnError(this, err);
					}
					((Shipping.Tracking.ValueComparer) obj).J(nVe);
				}
				// Runs after either the handler or the error path, so the caller always gets back
				// whatever Accept value e holds. If the handler threw before changing it, that is
				// the original accept[0].
				accept[0] = e._Accept;
			}
		}	

		[EditorBrowsable(EditorBrowsableState.Never)] 
    public void FireSSLStatus(string message) {
			if (OnSSLStatus != null) {
			
				UpsshipSSLStatusEventArgs e = new UpsshipSSLStatusEventArgs();
				e.Charset = ((Shipping.Tracking.ValueComparer) obj).w();
				e._Message = message;

				try {					
					if (invoker != null && invoker.InvokeRequired) {
						lock(syncObj) {
							IAsyncResult result = invoker.BeginInvoke(OnSSLStatus, new object[2] {this, e});
							while (!result.IsCompleted) Shipping.Tracking.ShipThreading.b(syncObj, 10);
							invoker.EndInvoke(result);
						}
					} else {
						OnSSLStatus(this, e); 
					}			
				} catch (Exception ex) {
					Shipping.Tracking.ServiceException nVe = new Shipping.Tracking.ServiceException(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						UpsshipErrorEventArgs err = new UpsshipErrorEventArgs();
						err._ErrorCode = nVe.R();
						err._Description = nVe.b();
						OnError(this, err);
					}
					((Shipping.Tracking.ValueComparer) obj).J(nVe);
				}
			}
		}	
		#endregion		

		#region Properties

		[Browsable(true)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("Identifies the UPS AccountNumber holder's address, if different from the sender's address.")]
		public AddressDetail AccountAddress {
			// Each read builds a new AddressDetail around whatever obj returns, and a null from
			// obj comes back as null. Builder failures surface as InShipUpsshipException. The
			// other wrapper-typed properties below follow this same pattern.
			get {
				try {
					Shipping.Tracking.AddressInfo retVal = obj.X();
					return retVal != null ? new AddressDetail(retVal) : null;
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					// A null value is passed through as null, so assigning null is allowed.
					// Non-null wrappers are converted back with Unwrap before they reach obj.
					obj.mR((value != null) ? value.Unwrap() : null);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeAccountAddress() {
			return ! (this.AccountAddress == null);
		}

		[Browsable(true)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("Identifies the UPS AccountNumber holder's contact info if different from SenderContact .")]
		public ContactDetail AccountContact {
			get {
				try {
					// The contact is read through GetShipFromAddress and written through
					// SetShipFromAddress. Any change to this property has to keep those two calls
					// paired.
					Shipping.Tracking.ContactAddress retVal = obj.GetShipFromAddress();
					return retVal != null ? new ContactDetail(retVal) : null;
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.SetShipFromAddress((value != null) ? value.Unwrap() : null);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeAccountContact() {
			return ! (this.AccountContact == null);
		}


		[Browsable(true)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("A set of properties related to firewall access.")]
		public Firewall Firewall {
			get {
				try {
					Shipping.Tracking.FirewallData retVal = obj.th();
					return retVal != null ? new Firewall(retVal) : null;
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.UY((value != null) ? value.Unwrap() : null);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {
			return ! (this.Firewall == null);
		}


		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("Collection of e-mail notifications to be sent.")]
		public NotifyDetailList Notify {
			get {
				try {
					// Read-only. A new list view is built on every read from
					// obj.GetNotificationList(). Failures are rethrown as InShipException, not
					// InShipUpsshipException.
					return new NotifyDetailList(obj.GetNotificationList(), false);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipException(e);
				}
			}
		}


		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("A collection of packages contained in the shipment.")]
		public PackageDetailList Packages {
			get {
				try {
					// Like Notify, this has no setter. Failures become InShipException, and obj is
					// viewed as ApiClientBase to obtain the backing collection.
					return new PackageDetailList(((Shipping.Tracking.ApiClientBase) obj).v(), false);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipException(e);
				}
			}
		}


		[Browsable(true)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("Identifies the payor of transportation charges for the requested shipment.")]
		public PayorDetail Payor {
			get {
				try {
					// The read casts obj to ShipmentRequest2, while the setter calls
					// SetBillingInfo on obj directly.
					Shipping.Tracking.PayorData retVal = ((Shipping.Tracking.ShipmentRequest2) obj).GetBillingInfo();
					return retVal != null ? new PayorDetail(retVal) : null;
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.SetBillingInfo((value != null) ? value.Unwrap() : null);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializePayor() {
			return ! (this.Payor == null);
		}


		[Browsable(true)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("A set of properties related to proxy access.")]
		public Proxy Proxy {
			get {
				try {
					Shipping.Tracking.ProxyData retVal = obj.mo();
					return retVal != null ? new Proxy(retVal) : null;
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.vE((value != null) ? value.Unwrap() : null);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			return ! (this.Proxy == null);
		}


		[Browsable(true)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("Identifies the recipient's address.")]
		public AddressDetail RecipientAddress {
			get {
				try {
					// The address is read through obj viewed as ApiClientBase and written through
					// obj.mh, so the get and set go through different members.
					Shipping.Tracking.AddressInfo retVal = ((Shipping.Tracking.ApiClientBase) obj).t();
					return retVal != null ? new AddressDetail(retVal) : null;
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.mh((value != null) ? value.Unwrap() : null);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeRecipientAddress() {
			return ! (this.RecipientAddress == null);
		}


		[Browsable(true)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("Identifies the recipient's contact info.")]
		public ContactDetail RecipientContact {
			get {
				try {
					// The recipient contact is read through GetReturnAddress and written through
					// SetReturnAddress.
					Shipping.Tracking.ContactAddress retVal = obj.GetReturnAddress();
					return retVal != null ? new ContactDetail(retVal) : null;
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.SetReturnAddress((value != null) ? value.Unwrap() : null);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeRecipientContact() {
			return ! (this.RecipientContact == null);
		}


		[Browsable(true)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("Identifies the sender's address.")]
		public AddressDetail SenderAddress {
			get {
				try {
					// The read goes through ApiClientBase.w, and the write goes through obj.mf.
					Shipping.Tracking.AddressInfo retVal = ((Shipping.Tracking.ApiClientBase) obj).w();
					return retVal != null ? new AddressDetail(retVal) : null;
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.mf((value != null) ? value.Unwrap() : null);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSenderAddress() {
			return ! (this.SenderAddress == null);
		}


		[Browsable(true)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("Identifies the sender's contact info.")]
		public ContactDetail SenderContact {
			get {
				try {
					// The sender contact is read through GetShipToAddress and written through
					// SetShipToAddress.
					Shipping.Tracking.ContactAddress retVal = obj.GetShipToAddress();
					return retVal != null ? new ContactDetail(retVal) : null;
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.SetShipToAddress((value != null) ? value.Unwrap() : null);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSenderContact() {
			return ! (this.SenderContact == null);
		}


		[Browsable(true)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					Shipping.Tracking.CertificateData retVal = obj.tF();
					return retVal != null ? new Certificate(retVal) : null;
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.Ug((value != null) ? value.Unwrap() : null);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return ! (this.SSLAcceptServerCert == null);
		}


		[Browsable(true)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("The certificate to be used during SSL negotiation.")]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		public Certificate SSLCert {
			get {
				try {
					Shipping.Tracking.CertificateData retVal = obj.so();
					return retVal != null ? new Certificate(retVal) : null;
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					// The same member name so is used for both the read and the write of this
					// certificate. Overload resolution picks the one-argument form here.
					obj.so((value != null) ? value.Unwrap() : null);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return ! (this.SSLCert == null);
		}


		[Browsable(true)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("The server certificate for the last established connection.")]
		[ReadOnly(true)]
		public Certificate SSLServerCert {
			// There is no setter, and its ShouldSerialize method returns false, so the designer
			// never persists this value.
			get {
				try {
					Shipping.Tracking.CertificateData retVal = obj.tK();
					return retVal != null ? new Certificate(retVal) : null;
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			return false;
		}


		[Browsable(true)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSShip")]
		[Description("Login information for UPS.")]
		public UPSAccount UPSAccount {
			get {
				try {
					Shipping.Tracking.UpsAccountData retVal = obj.H();
					return retVal != null ? new UPSAccount(retVal) : null;
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.mU((value != null) ? value.Unwrap() : null);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeUPSAccount() {
			return ! (this.UPSAccount == null);
		}


		[Browsable(true)] 
		[DefaultValue(UpsshipLabelImageTypes.uitGIF)]
		[Category("UPSShip")]
		[Description("Type of image or printer commands the shipping label is to be formatted in.")]
		public UpsshipLabelImageTypes LabelImageType {
			get {
				try {
					// The int from obj is cast straight to the enum. An unnamed value passes
					// through as a plain enum value rather than throwing, and the setter likewise
					// sends any int without checking it.
					return (UpsshipLabelImageTypes) obj.GetLabelFormat();
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.SetLabelFormat((int) value);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}


		[Browsable(true)] 
		[ReadOnly(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("UPSShip")]
		[Description("Tracking number assigned to the whole MPS shipment.")]
		public string MasterTrackingNumber {
			get {
				try {
					// A plain string from obj. The ReadOnly and Hidden attributes keep it out of
					// the designer's editing and persistence.
					return obj.GetShipmentIdentificationNumber();
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}


		[Browsable(true)] 
		[DefaultValue(UpsshipPickupContainerTypes.pccPackage)]
		[Category("UPSShip")]
		[Description("The type of container to be picked up.")]
		public UpsshipPickupContainerTypes PickupContainerType {
			get {
				try {
					// As with LabelImageType, the value is cast to and from int without any range
					// check in this class.
					return (UpsshipPickupContainerTypes) obj.GetContainerType();
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.SetContainerType((int) value);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}


		[Browsable(true)] 
		[DefaultValue("")]
		[Category("UPSShip")]
		[Description("The earliest time a shipment is ready to be picked up.")]
		public string PickupEarliestTime {
			get {
				try {
					// The value is passed as a string with no parsing here. The constructor seeds
					// it with an empty string.
					return obj.GetReadyTime();
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.SetReadyTime(value);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}


		[Browsable(true)] 
		[DefaultValue("")]
		[Category("UPSShip")]
		[Description("The latest time a shipment can be picked up.")]
		public string PickupLatestTime {
			get {
				try {
					return obj.GetCloseTime();
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					// Forwarded as is. Any rejection comes from obj as a ServiceException, which
					// is rethrown as InShipUpsshipException.
					obj.SetCloseTime(value);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}


		[Browsable(true)] 
		[DefaultValue(UpsshipPickupPaymentMethods.ppmAccount)]
		[Category("UPSShip")]
		[Description("The method of payment for a pickup.")]
		public UpsshipPickupPaymentMethods PickupPaymentMethod {
			get {
				try {
					// The constructor seeds this through SetPaymentMethod(1). The enum value 1
					// maps to is not checked here.
					return (UpsshipPickupPaymentMethods) obj.GetPaymentMethod();
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.SetPaymentMethod((int) value);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}


		[Browsable(false)] 
		[DefaultValue(ServiceTypes.stUnspecified)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("UPSShip")]
		[Description("Identifies the UPS service type (applicable to US domestic shipments) to use in a ship request.")]
		public ServiceTypes ServiceType {
			get {
				try {
					// The read goes through obj.Xs, while the write uses SetServiceType. The
					// property is hidden from the designer's browser and its serialization.
					return (ServiceTypes) obj.Xs();
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.SetServiceType((int) value);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}


		[Browsable(true)] 
		[DefaultValue("")]
		[Category("UPSShip")]
		[Description("The date the user requests UPS to pickup the package from the origin.")]
		public string ShipDate {
			get {
				try {
					// The value lives in the same builder slot that the constructor clears with
					// SetPickupDate("").
					return obj.GetPickupDate();
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.SetPickupDate(value);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}


		[Browsable(true)] 
		[DefaultValue(0L)]
		[Category("UPSShip")]
		[Description("Contains the collection of special services offered by UPS on shipment level.")]
		public long ShipmentSpecialServices {
			get {
				try {
					// Takes a long value that is forwarded unchanged. The constructor writes 0
					// through the same mT call, which matches DefaultValue(0L).
					return obj.Xk();
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.mT(value);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}


		[Browsable(true)] 
		[ReadOnly(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("UPSShip")]
		[Description("Status description of shipment void request.")]
		public string ShipmentVoidStatus {
			get {
				try {
					return obj.GetVoidStatusDescription();
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}


		[Browsable(true)] 
		[DefaultValue(60)]
		[Category("UPSShip")]
		[Description("A timeout for the component.")]
		public int Timeout {
			get {
				try {
					// The read casts obj to TimeoutSettings, and the write goes through obj.ss.
					// The constructor writes 60 through ss, which matches DefaultValue(60).
					return ((Shipping.Tracking.TimeoutSettings) obj).l();
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
			set {
				try {
					obj.ss(value);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}


		[Browsable(true)] 
		[DefaultValue("")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("UPSShip")]
		[Description("The total base charge (transportation charges) applied to the whole shipment (specific to the AccountNumber ).")]
		public string TotalBaseCharge {
			get {
				try {
					// The charges are returned as strings exactly as obj supplies them. The next
					// two totals do the same.
					return obj.GetTransportationCharges();
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}


		[Browsable(true)] 
		[DefaultValue("")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("UPSShip")]
		[Description("The total net charge (transport charges + options charges) applied to the whole shipment (specific  to the AccountNumber ).")]
		public string TotalNetCharge {
			get {
				try {
					return obj.GetTotalCharges();
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}


		[Browsable(true)] 
		[DefaultValue("")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("UPSShip")]
		[Description("The total surcharges (on all options) applied to the whole shipment (specific to the AccountNumber ).")]
		public string TotalSurcharges {
			get {
				try {
					return obj.GetServiceOptionsCharges();
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}
		#endregion


		#region Methods
		/// <summary>
		/// Every method below begins with the same gate. LicenseChecker.J runs with rtk until one
		/// call returns normally, and only then is rtk_pass set. A throwing check leaves the gate
		/// closed, so the next call tries again.
		/// </summary>
		public void CancelPackage(string masterTrackingNumber, string packageTrackingNumber) {
			if(!rtk_pass) {
				Shipping.Tracking.LicenseChecker.J(32, typeof(Upsship), rtk);
				this.rtk_pass = true;
			}
			try {
				// Both tracking numbers go to VoidPackage unchanged, and any ServiceException is
				// rethrown as InShipUpsshipException.
				obj.VoidPackage(masterTrackingNumber, packageTrackingNumber);
			}
			catch(Shipping.Tracking.ServiceException e) {
				throw new InShipUpsshipException(e);
			}
		}


		public void CancelPickup(string confirmationNumber) {
			if(!rtk_pass) {
				Shipping.Tracking.LicenseChecker.J(32, typeof(Upsship), rtk);
				this.rtk_pass = true;
			}
			try {
				// The confirmation number is forwarded unchanged. The outcome is reported only
				// through exceptions, since nothing is returned.
				obj.CancelPickup(confirmationNumber);
			}
			catch(Shipping.Tracking.ServiceException e) {
				throw new InShipUpsshipException(e);
			}
		}


		public void CancelShipment(string masterTrackingNumber) {
			if(!rtk_pass) {
				Shipping.Tracking.LicenseChecker.J(32, typeof(Upsship), rtk);
				this.rtk_pass = true;
			}
			try {
				// The master tracking number is forwarded. ShipmentVoidStatus reads the builder's
				// void status text afterwards.
				obj.VoidShipment(masterTrackingNumber);
			}
			catch(Shipping.Tracking.ServiceException e) {
				throw new InShipUpsshipException(e);
			}
		}


		public string Config(string configurationString) {
			if(!rtk_pass) {
				Shipping.Tracking.LicenseChecker.J(32, typeof(Upsship), rtk);
				this.rtk_pass = true;
			}
			// The comparison is exact and case-sensitive. Only "NodeID" is answered by
			// ConfigDefaults.u() without touching obj, while "nodeid" or "NodeID=x" goes on to
			// obj.
			if (configurationString == "NodeID") {
				return Shipping.Tracking.ConfigDefaults.u();
			} else {
				try {
					// Every other setting string goes to v on obj, cast to ValueComparer, and its
					// string result is returned to the caller.
					return ((Shipping.Tracking.ValueComparer) obj).v(configurationString);
				}
				catch(Shipping.Tracking.ServiceException e) {
					throw new InShipUpsshipException(e);
				}
			}
		}



		public void GetShipmentLabels() {
			if(!rtk_pass) {
				Shipping.Tracking.LicenseChecker.J(32, typeof(Upsship), rtk);
				this.rtk_pass = true;
			}
			try {
				// The value returned by GetBillingInfo is discarded. Only a ServiceException from
				// this call is visible to the caller, as InShipUpsshipException.
				obj.GetBillingInfo();
			}
			catch(Shipping.Tracking.ServiceException e) {
				throw new InShipUpsshipException(e);
			}
		}


		public void Reset() {
			if(!rtk_pass) {
				Shipping.Tracking.LicenseChecker.J(32, typeof(Upsship), rtk);
				this.rtk_pass = true;
			}
			try {
				// Delegates the whole reset to obj.Initialize. The license state, InvokeThrough
				// and the event handlers live in this class and are not touched.
				obj.Initialize();
			}
			catch(Shipping.Tracking.ServiceException e) {
				throw new InShipUpsshipException(e);
			}
		}


		public string SchedulePickup() {
			if(!rtk_pass) {
				Shipping.Tracking.LicenseChecker.J(32, typeof(Upsship), rtk);
				this.rtk_pass = true;
			}
			try {
				// Returns the string produced by obj.CreatePickup. A ServiceException is rethrown
				// as InShipUpsshipException.
				return obj.CreatePickup();
			}
			catch(Shipping.Tracking.ServiceException e) {
				throw new InShipUpsshipException(e);
			}
		}
		#endregion
	}
}
