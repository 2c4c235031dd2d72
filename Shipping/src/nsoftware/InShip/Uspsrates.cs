/*
 * A design-time component that holds USPS rate lookups and forwards every property read, property
 * write and operation to one RateClient2 instance, which it creates together with a shared lock
 * object. Each forwarded call catches ServiceException and rethrows it as
 * InShipUspsratesException, or as InShipException for the two collection properties. The
 * constructor registers with any container, writes default settings, then settles licensing by the
 * first path that applies; Config, GetRates, GetShippingTime and Reset check the license again
 * while rtk_pass is false. The public Fire methods turn raw values into event-argument objects and
 * call the subscribed handlers, marshalling through the InvokeThrough control when it needs an
 * Invoke. Object-valued properties wrap the client's data in a new wrapper on each read and pass
 * Unwrap() or null down on each write.
 */
using Shipping.Tracking;
using System;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.CompilerServices;

namespace nsoftware.InShip {
	[DefaultEvent("OnSSLStatus")]
	[LicenseProviderAttribute(typeof(UspsratesExtraValues))]
	public class Uspsrates : System.ComponentModel.Component, Shipping.Tracking.IComponentEvents, Shipping.Tracking.IConfigurable {
		#region Static Constructor

		/// <summary>
		/// Static token for LicenseManager.LockContext and UnlockContext, so the temporary runtime
		/// context set in the constructor cannot be changed by other code until validation has run.
		/// </summary>
		private readonly static object licenseManagerLock = new object();
		/// <summary>
		/// Read first by GetHttpContext; while it is null, GetHttpContext asks GetHttpContextBase
		/// instead.
		/// </summary>
		private static object httpCtx = null;

		#endregion

		#region Private Fields

		/// <summary>
		/// The client that holds all state; every property and method here forwards to it. If its
		/// construction throws ServiceException, the constructor swallows the exception, which is
		/// why MyDispose checks it for null.
		/// </summary>
		private RateClient2 obj;
		/// <summary>
		/// One monitor shared with the client at construction; each Fire method holds it while it
		/// waits for a marshalled handler to finish.
		/// </summary>
		private object syncObj;

		/// <summary>
		/// Runtime key given to the constructor or the RuntimeLicense setter, or fetched by the
		/// getter; passed to LicenseChecker.Check when a public operation runs while rtk_pass is
		/// false.
		/// </summary>
		private string rtk;

		/// <summary>
		/// License returned by the standard LicenseManager.Validate path; MyDispose disposes it and
		/// sets it to null.
		/// </summary>
		private System.ComponentModel.License lob;
		
		#region Event Handler Declarations

		/// <summary>
		/// Backing delegates for OnError, OnNotification, OnSSLServerAuthentication and
		/// OnSSLStatus; each Fire method reads its field and does nothing when the field is null.
		/// </summary>
		private OnErrorHandler cbo;
		private OnNotificationHandler cbp;
		private OnSSLServerAuthenticationHandler cbq;
		private OnSSLStatusHandler cbr;
		#endregion Event Handler Declarations

		/// <summary>
		/// Control used to marshal handler calls onto its thread; null means handlers run on the
		/// thread that calls the Fire method.
		/// </summary>
		private Control invoker = null;

		#endregion
		
		#region Static Methods
		
		/// <summary>
		/// Fallback for GetHttpContext; here it returns null.
		/// </summary>
		private static object GetHttpContextBase() {
			return null;
		}

		/// <summary>
		/// Returns httpCtx when set, otherwise the fallback; any exception gives null, so the
		/// constructor moves on to the standard license path.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return httpCtx ?? GetHttpContextBase();
			}
			catch {
				return null;
			}
		}
		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Like the other short constructors, this chains to the full constructor and passes null
		/// for the container, the key, or both.
		/// </summary>
		public Uspsrates() : this((IContainer)null)  {

		}

		public Uspsrates(string rtk) : this((IContainer)null, rtk)  {

		}

		public Uspsrates(IContainer container) : this(container, null) {

		}

		/// <summary>
		/// Set by the runtime-flag and explicit-key paths of the constructor. The other two paths
		/// leave it false, so the first call to Config, GetRates, GetShippingTime or Reset runs
		/// LicenseChecker.Check with rtk and then sets it, and later calls skip the check.
		/// </summary>
		bool rtk_pass = false;
		// This is the full constructor. All other constructors call this one.
		public Uspsrates(IContainer container, string rtk) {

			// Adding to the container first means that disposing the container later disposes this
			// component, and MyDispose then releases the client.
			if (container != null)
				container.Add(this);

			// The defaults written here match the DefaultValue attributes below: Machinable true
			// through the rates-included flag, Timeout 60, ShipmentSpecialServices 0L and
			// TotalValue empty. A ServiceException at any step is swallowed and leaves the later
			// defaults unwritten.
			try {
				syncObj = new object();
				obj = new RateClient2(this, syncObj);
				obj.SetRatesIncluded(true);
				obj.SetPostageProvider(0);
				obj.SetServiceType(0);
				obj.SetSpecialServices(0L);
				obj.SetTimeout(60);
				obj.SetValueOfContents("");
			}
			catch (ServiceException) {
			}

			// Exactly one path runs: the static runtime flag; else an explicit key checked with
			// LicenseChecker.Check; else a runtime web context validated under a temporary
			// context; else standard validation, whose License is kept in lob.
			if (ValueComparer.IsRuntimeLicensed()) {
				rtk_pass = true;
			}
				// check for RuntimeLicense
				else if (rtk != null) {
					this.rtk = rtk;
					LicenseChecker.Check(41, typeof(Uspsrates), rtk);
					rtk_pass = true;
				}
					// check for http context and lp
					else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
						// Locking on the LicenseManager type stops two instances from swapping
						// CurrentContext at once. The finally block always unlocks and restores
						// the old context, and validation errors are swallowed, so this path never
						// fails construction.
						lock (typeof(System.ComponentModel.LicenseManager)) {
							System.ComponentModel.LicenseContext oldContext = System.ComponentModel.LicenseManager.CurrentContext;
							try {
								System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext();
								System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
								System.ComponentModel.LicenseManager.Validate(typeof(Uspsrates), this);
							}
							catch (Exception) {
							}
							finally {
								System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
								System.ComponentModel.LicenseManager.CurrentContext = oldContext;
							}
						}
					}
						// else standard processing
						else {
							// LicenseManager.Validate throws LicenseException when no valid
							// license is found, so construction fails here, with the container
							// registration already done.
							lob = System.ComponentModel.LicenseManager.Validate(typeof(Uspsrates), this);
						}
		}

		// This method allows the object resources to be cleaned up
		private void MyDispose() {
			// lob is set to null after disposal so a second dispose skips it; obj is disposed but
			// keeps its reference.
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if (obj != null) obj.Dispose();
		}

		#endregion Constructors and Destructors

		#region Properties


		#region Runtime

		/// <summary>
		/// Hidden from the property grid but serialised as Content, so a non-empty key is persisted
		/// by the designer even though it is normally derived.
		/// </summary>
		[DefaultValue("")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[Category("USPSRates")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			// Returns the cached key when non-empty; otherwise it asks
			// LicenseChecker.GetRuntimeKey, caches the result, swallows any exception, and maps
			// null to "".
			get {
				// Content causes the property persist if it is a non-default value
				// even tho the property is readonly.
				if (rtk != null && rtk.Length > 0) return rtk;
				try {
					int mk = 0;
					rtk = LicenseChecker.GetRuntimeKey(41, typeof(Uspsrates), ref mk);
				}
				catch (Exception) {
				}
				return (rtk == null) ? "" : rtk;
			}
			// Null or empty values are ignored. Any other value is stored, and "-" is then
			// cleared, so setting "-" is the way to drop the key: the first check stores "-" and
			// the second sets rtk to null.
			set {
				if (value != null && value.Length > 0)
					rtk = value;
				if (value == "-")
					rtk = null;
			}
		}
		#endregion

		#region USPSRates
		[Editor(typeof(AboutUspsratesTypeEditor), typeof(UITypeEditor))]
		[DefaultValue("Shipping Integrator 2016 - www.vendor.example")]
		[Description("Information about the component. Click to visit the product web page.")]
		[ParenthesizePropertyName(true)]
		public string About {
			// The getter returns a fixed build string and the setter discards its value, so the
			// property can never change.
			get { return "Shipping Integrator 2016 [Build 6486]"; }
			set { }
		}
		#endregion USPSRates

		#endregion Properties

		#region Methods

		#region Destructor Helpers

		/// <summary>
		/// MyDispose runs first; the finally makes sure base.Dispose still runs if releasing lob or
		/// the client throws.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			try {
				MyDispose();
			}
			finally {
				base.Dispose( disposing );
			}
		}
		#endregion Destructor Helpers

		#region Implemented Events
		
			#region OnError
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			// Synchronized accessors lock this instance, so handlers added or removed at the same
			// time on different threads are not lost from cbo, cbp, cbq or cbr.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { cbo += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { cbo -= value; }
		}
		#endregion OnError
		#region OnNotification
		[Description("Notification returned by the server upon successful request (if applicable).")]
		public event OnNotificationHandler OnNotification {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { cbp += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { cbp -= value; }
		}
		#endregion OnNotification
		#region OnSSLServerAuthentication
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { cbq += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { cbq -= value; }
		}
		#endregion OnSSLServerAuthentication
		#region OnSSLStatus
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { cbr += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { cbr -= value; }
		}
		#endregion OnSSLStatus
		#endregion Implemented Events
		#region Firing Events externally

		/// <summary>
		/// Read on every Fire call, so a new control applies to later events only.
		/// </summary>
		[DefaultValue(null),
		Description("If set to a valid Control, all event calls are synchronized through it."),
		Browsable(true)]
		public Control InvokeThrough {
			get { return invoker; }
			set { invoker = value; }
		}

		/// <summary>
		/// The getter reads the client's root, and the setter goes through the IShipSync interface
		/// on the same client.
		/// </summary>
		[Browsable(false)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot {
			get { return obj.GetSyncRoot(); }
			set { ((IShipSync)obj).SetSyncRoot(value); }
		}

		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (cbo != null) {
				UspsratesErrorEventArgs e = new UspsratesErrorEventArgs();
				e.Charset = ((ValueComparer)obj).GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					if (invoker != null && invoker.InvokeRequired) {
						lock (syncObj) {
							System.IAsyncResult ar = invoker.BeginInvoke(cbo, new object[] { this, e });
							while(!ar.IsCompleted) {
								Shipping.Tracking.ShipThreading.Wait(syncObj, 10);
							}
							invoker.EndInvoke(ar);
						}
					} else {
						cbo(this, e);
					}
				}
				catch (Exception ex) {
					// Example: a handler throwing an exception with message "x" produces code -1
					// and the description "External application error: x".
					ServiceException nvoEx = new ServiceException(ex, -1, "External application error: " + ex.Message);
                    ((ValueComparer)obj).ReportError(nvoEx);
				}
			}
		}
		/// <summary>
		/// Like FireError it sets Charset and message, marshals when needed, and wraps handler
		/// failures as code -1.
		/// </summary>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FireNotification(string message) {
			if (cbp != null) {
				UspsratesNotificationEventArgs e = new UspsratesNotificationEventArgs();
				e.Charset = ((ValueComparer)obj).GetCharset();
				e._Message = message;
				try {
					if (invoker != null && invoker.InvokeRequired) {
						lock (syncObj) {
							System.IAsyncResult ar = invoker.BeginInvoke(cbp, new object[] { this, e });
							while(!ar.IsCompleted) {
								Shipping.Tracking.ShipThreading.Wait(syncObj, 10);
							}
							invoker.EndInvoke(ar);
						}
					} else {
						cbp(this, e);
					}
				}
				catch (Exception ex) {
					ServiceException nvoEx = new ServiceException(ex, -1, "External application error: " + ex.Message);
					// Before reporting to the client, a handler failure is raised as OnError
					// directly on the current thread, not through the invoker. Its args carry the
					// wrapped exception's code and description but no Charset.
					if(cbo != null) {
						UspsratesErrorEventArgs erroor = new UspsratesErrorEventArgs();
						erroor._ErrorCode = nvoEx.GetCode();
						erroor._Description = nvoEx.GetDescription();
						cbo(this, erroor);
					}
                    ((ValueComparer)obj).ReportError(nvoEx);
				}
			}
		}
		/// <summary>
		/// accept is an in/out slot: its first element seeds the handler's answer and receives the
		/// final answer.
		/// </summary>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (cbq != null) {
				UspsratesSSLServerAuthenticationEventArgs e = new UspsratesSSLServerAuthenticationEventArgs();
				e.Charset = ((ValueComparer)obj).GetCharset();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				// When a handler is attached, accept needs at least one element; otherwise
				// indexing throws before any handler runs.
				e._Accept = accept[0];
				try {
					if (invoker != null && invoker.InvokeRequired) {
						lock (syncObj) {
							System.IAsyncResult ar = invoker.BeginInvoke(cbq, new object[] { this, e });
							while(!ar.IsCompleted) {
								Shipping.Tracking.ShipThreading.Wait(syncObj, 10);
							}
							invoker.EndInvoke(ar);
						}
					} else {
						cbq(this, e);
					}
				}
				catch (Exception ex) {
					ServiceException nvoEx = new ServiceException(ex, -1, "External application error: " + ex.Message);
					if(cbo != null) {
						UspsratesErrorEventArgs erroor = new UspsratesErrorEventArgs();
						erroor._ErrorCode = nvoEx.GetCode();
						erroor._Description = nvoEx.GetDescription();
						cbo(this, erroor);
					}
                    ((ValueComparer)obj).ReportError(nvoEx);
				}
				// Written back after the catch, so the caller gets the handler's decision, or the
				// seeded value unchanged if the handler threw before setting it.
				accept[0] = e._Accept;
			}
		}
		/// <summary>
		/// Same flow as FireNotification; a failing status handler is raised as OnError before
		/// being reported to the client.
		/// </summary>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (cbr != null) {
				UspsratesSSLStatusEventArgs e = new UspsratesSSLStatusEventArgs();
				e.Charset = ((ValueComparer)obj).GetCharset();
				e._Message = message;
				try {
					if (invoker != null && invoker.InvokeRequired) {
						lock (syncObj) {
							System.IAsyncResult ar = invoker.BeginInvoke(cbr, new object[] { this, e });
							while(!ar.IsCompleted) {
								Shipping.Tracking.ShipThreading.Wait(syncObj, 10);
							}
							invoker.EndInvoke(ar);
						}
					} else {
						cbr(this, e);
					}
				}
				catch (Exception ex) {
					ServiceException nvoEx = new ServiceException(ex, -1, "External application error: " + ex.Message);
					if(cbo != null) {
						UspsratesErrorEventArgs erroor = new UspsratesErrorEventArgs();
						erroor._ErrorCode = nvoEx.GetCode();
						erroor._Description = nvoEx.GetDescription();
						cbo(this, erroor);
					}
                    ((ValueComparer)obj).ReportError(nvoEx);
				}
			}
		}
		#endregion Firing Events externally

		#region Serialization support for subobjects


		/// <summary>
		/// Each read builds a new Firewall around the client's data, or returns null when the
		/// client has none; a write passes Unwrap() or null down.
		/// </summary>
		[Category("USPSRates")]
		[Description(@"A set of properties related to firewall access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public Firewall Firewall {
			get {
				try {
					FirewallData firewallData = obj.GetFirewall();
					return (firewallData == null) ? null : new Firewall(firewallData);
				} catch (ServiceException nvoEx) {
					throw new InShipUspsratesException(nvoEx);
				}
			}
			set {
				try {
					obj.SetFirewall((value == null) ? null : value.Unwrap());
				} catch (ServiceException nvoEx) {
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		/// <summary>
		/// Designer hook: the firewall is serialised only when non-null. It runs the getter, so a
		/// client error surfaces as InShipUspsratesException.
		/// </summary>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {
			return (this.Firewall != null);
		}
	
		/// <summary>
		/// Read-only and hidden from the grid; each read wraps the client's package list with a
		/// false flag, and errors become InShipException.
		/// </summary>
		[Category("USPSRates")]
		[Description(@"A collection of packages contained in the shipment.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PackageDetailList Packages {
			get {
				try {
					return new PackageDetailList(obj.GetPackages(),false);
				} catch (ServiceException nvoEx) {
					throw new InShipException(nvoEx);
				}
			}
		}
		


		/// <summary>
		/// Same wrap-on-read and unwrap-on-write pattern as Firewall, for proxy data.
		/// </summary>
		[Category("USPSRates")]
		[Description(@"A set of properties related to proxy access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public Proxy Proxy {
			get {
				try {
					ProxyData proxyData = obj.GetProxy();
					return (proxyData == null) ? null : new Proxy(proxyData);
				} catch (ServiceException nvoEx) {
					throw new InShipUspsratesException(nvoEx);
				}
			}
			set {
				try {
					obj.SetProxy((value == null) ? null : value.Unwrap());
				} catch (ServiceException nvoEx) {
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			return (this.Proxy != null);
		}
	
		/// <summary>
		/// Reads and writes the client's destination address through new AddressDetail wrappers;
		/// ShouldSerializeRecipientAddress persists it only when non-null.
		/// </summary>
		[Category("USPSRates")]
		[Description("Identifies the recipient's address.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public AddressDetail RecipientAddress {
			get {
				try {
					AddressInfo recipient = obj.GetDestinationAddress();
					return (recipient == null) ? null : new AddressDetail(recipient);
				} catch (ServiceException nvoEx) {
					throw new InShipUspsratesException(nvoEx);
				}
			}
			set {
				try {
					obj.SetDestinationAddress((value == null) ? null : value.Unwrap());
				} catch (ServiceException nvoEx) {
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeRecipientAddress() {
			return (this.RecipientAddress != null);
		}
	
		/// <summary>
		/// Same as RecipientAddress but mapped to the client's origin address.
		/// </summary>
		[Category("USPSRates")]
		[Description("Identifies the sender's address from which the shipment is originating.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public AddressDetail SenderAddress {
			get {
				try {
					AddressInfo sender = obj.GetOriginAddress();
					return (sender == null) ? null : new AddressDetail(sender);
				} catch (ServiceException nvoEx) {
					throw new InShipUspsratesException(nvoEx);
				}
			}
			set {
				try {
					obj.SetOriginAddress((value == null) ? null : value.Unwrap());
				} catch (ServiceException nvoEx) {
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeSenderAddress() {
			return (this.SenderAddress != null);
		}
	
		/// <summary>
		/// Wraps the client's current service package with a true flag; errors become
		/// InShipException. Its visibility is Visible, so only the list reference is serialised and
		/// not its contents.
		/// </summary>
		[Category("USPSRates")]
		[Description("Collection of all mail services available, as returned by USPS Server .")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ServiceDetailList Services {
			get {
				try {
					return new ServiceDetailList(obj.GetCurrentServicePackage(),true);
				} catch (ServiceException nvoEx) {
					throw new InShipException(nvoEx);
				}
			}
		}
		


		/// <summary>
		/// Certificate set here goes to the client's accept-server-certificate slot; null clears
		/// it.
		/// </summary>
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		[Category("USPSRates")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					CertificateData acceptCert = obj.GetAcceptServerCert();
					return (acceptCert == null) ? null : new Certificate(acceptCert);
				} catch (ServiceException nvoEx) {
					throw new InShipUspsratesException(nvoEx);
				}
			}
			set {
				try {
					obj.SetAcceptServerCert((value == null) ? null : value.Unwrap());
				} catch (ServiceException nvoEx) {
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return (this.SSLAcceptServerCert != null);
		}
	
		/// <summary>
		/// Client certificate for the handshake; each read wraps the client's certificate data, and
		/// null is passed through.
		/// </summary>
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		[Category("USPSRates")]
		[Description("The certificate to be used during SSL negotiation.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public Certificate SSLCert {
			get {
				try {
					CertificateData clientCert = obj.GetCertificate();
					return (clientCert == null) ? null : new Certificate(clientCert);
				} catch (ServiceException nvoEx) {
					throw new InShipUspsratesException(nvoEx);
				}
			}
			set {
				try {
					obj.SetCertificate((value == null) ? null : value.Unwrap());
				} catch (ServiceException nvoEx) {
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return (this.SSLCert != null);
		}
	
		/// <summary>
		/// Read-only view of the server certificate from the last connection;
		/// ShouldSerializeSSLServerCert returns false, so it is never persisted.
		/// </summary>
		[Category("USPSRates")]
		[Description("The server certificate for the last established connection.")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public Certificate SSLServerCert {
			get {
				try {
					CertificateData serverCert = obj.GetServerCertificate();
					return (serverCert == null) ? null : new Certificate(serverCert);
				} catch (ServiceException nvoEx) {
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			return false;
		}
	
		/// <summary>
		/// Account data is held by the client as AddressFields and wrapped in a new USPSAccount on
		/// each read; null passes through both ways.
		/// </summary>
		[Category("USPSRates")]
		[Description("Login information for USPS.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public USPSAccount USPSAccount {
			get {
				try {
					AddressFields account = obj.GetAccount();
					return (account == null) ? null : new USPSAccount(account);
				} catch (ServiceException nvoEx) {
					throw new InShipUspsratesException(nvoEx);
				}
			}
			set {
				try {
					obj.SetAccount((value == null) ? null : value.Unwrap());
				} catch (ServiceException nvoEx) {
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private bool ShouldSerializeUSPSAccount() {
			return (this.USPSAccount != null);
		}
		 
		#endregion Serialization support for subobjects

		#region Properties

		/// <summary>
		/// Like CustomsForms, ExpressMailInfo, Observations, Prohibitions and Restrictions, a
		/// read-only string read live from the client and hidden from serialisation, so nothing is
		/// persisted.
		/// </summary>
		[Category("USPSRates")]
		[Description(@"Areas where the PackagingType service is available when shipped to CountryCode .")]
		[DefaultValue(@"")]
		[ReadOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string AreasServed {
			get 
			{
				try
				{
					return obj.GetAreasServed();
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		[Category("USPSRates")]
		[Description(@"Customs forms required to mail to CountryCode .")]
		[DefaultValue(@"")]
		[ReadOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string CustomsForms {
			get 
			{
				try
				{
					return obj.GetCustomsForms();
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		/// <summary>
		/// Backed by the client's commitment information, not a stored number of days.
		/// </summary>
		[Category("USPSRates")]
		[Description(@"Estimated time for delivery.")]
		[DefaultValue(@"")]
		[ReadOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Days {
			get 
			{
				try
				{
					return obj.GetCommitmentInfo();
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		[Category("USPSRates")]
		[Description(@"Express Mail information when shipping to CountryCode .")]
		[DefaultValue(@"")]
		[ReadOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ExpressMailInfo {
			get 
			{
				try
				{
					return obj.GetExpressMail();
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		/// <summary>
		/// Stored in the client's rates-included flag; the constructor sets that flag to true,
		/// matching DefaultValue(true).
		/// </summary>
		[Category("USPSRates")]
		[Description("Indicates if the package being shipped is classified as machinable.")]
		[DefaultValue(true)]
		[Browsable(true)]
		public bool Machinable {
			get 
			{
				try
				{
					return obj.IsRatesIncluded();
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
			set 
			{
				try
				{
					obj.SetRatesIncluded(value);
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		[Category("USPSRates")]
		[Description(@"Additional mailing information based on country of destination.")]
		[DefaultValue(@"")]
		[ReadOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Observations {
			get 
			{
				try
				{
					return obj.GetObservations();
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		/// <summary>
		/// The client's int is read through IShipPostageOptions and cast straight to the enum, and
		/// written back as an int, so there is no range check in either direction.
		/// </summary>
		[Category("USPSRates")]
		[Description("The postage provider to use.")]
		[DefaultValue(UspsratesPostageProviders.ppNone)]
		[Browsable(true)]
		public UspsratesPostageProviders PostageProvider {
			get 
			{
				try
				{
					return (UspsratesPostageProviders) ((Shipping.Tracking.IShipPostageOptions)obj).GetPostageProvider();
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
			set 
			{
				try
				{
					obj.SetPostageProvider((int) value);
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		/// <summary>
		/// Text from the client's zone value, hidden from serialisation.
		/// </summary>
		[Category("USPSRates")]
		[Description(@"Indicates the number of postal rate zones between the origin and destination zip codes.")]
		[DefaultValue(@"")]
		[ReadOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string PostalZone {
			get 
			{
				try
				{
					return obj.GetZone();
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		[Category("USPSRates")]
		[Description(@"List of items prohibited from mailing to the destination country.")]
		[DefaultValue(@"")]
		[ReadOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Prohibitions {
			get 
			{
				try
				{
					return obj.GetProhibitions();
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		/// <summary>
		/// Round-trips through the client's int service type with plain casts; the constructor
		/// writes 0.
		/// </summary>
		[Category("USPSRates")]
		[Description("Service type for which the shipping rate is requested.")]
		[DefaultValue(ServiceTypes.stUnspecified)]
		[Browsable(true)]
		public ServiceTypes RequestedService {
			get 
			{
				try
				{
					return (ServiceTypes) obj.GetServiceType();
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
			set 
			{
				try
				{
					obj.SetServiceType((int) value);
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		[Category("USPSRates")]
		[Description(@"Restrictions on items being shipped.")]
		[DefaultValue(@"")]
		[ReadOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Restrictions {
			get 
			{
				try
				{
					return obj.GetRestrictions();
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		/// <summary>
		/// A long read through IShipPostageOptions and written unchanged; the constructor writes
		/// 0L.
		/// </summary>
		[Category("USPSRates")]
		[Description(@"Contains the collection of special services offered by USPS on shipment level.")]
		[DefaultValue(0L)]
		[Browsable(true)]
		public long ShipmentSpecialServices {
			get 
			{
				try
				{
					return ((IShipPostageOptions)obj).GetSpecialServices();
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
			set 
			{
				try
				{
					obj.SetSpecialServices(value);
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		/// <summary>
		/// Read through the TimeoutSettings view of the client; the constructor writes 60. Any int
		/// is passed down without checking.
		/// </summary>
		[Category("USPSRates")]
		[Description("A timeout for the component.")]
		[DefaultValue(60)]
		[Browsable(true)]
		public int Timeout {
			get 
			{
				try
				{
					return ((TimeoutSettings)obj).GetTimeout();
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
			set 
			{
				try
				{
					obj.SetTimeout(value);
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}

		/// <summary>
		/// The contents value is kept as a string; the constructor writes "".
		/// </summary>
		[Category("USPSRates")]
		[Description("Total value of the items inside the package.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string TotalValue {
			get 
			{
				try
				{
					return obj.GetValueOfContents();
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
			set 
			{
				try
				{
					obj.SetValueOfContents(value);
				}
				catch(ServiceException nvoEx)
				{
					throw new InShipUspsratesException(nvoEx);
				}
			}
		}
		#endregion Properties

		#region Methods

		/// <summary>
		/// Runs the one-time license check first. Only the exact, case-sensitive string "NodeID" is
		/// answered locally from ConfigDefaults; anything else, including "nodeid", goes to the
		/// client's Config.
		/// </summary>
		public string Config (string configurationString) {
			if (!rtk_pass)
			{
			    LicenseChecker.Check(41, typeof(Uspsrates), rtk);
			    rtk_pass = true;
			}
			if (configurationString == "NodeID")
			    return ConfigDefaults.GetNodeId();

			try {
				return ((ValueComparer)obj).Config(configurationString);
			} catch (ServiceException nvoEx) {
				throw new InShipUspsratesException(nvoEx);
			}
		}

		/// <summary>
		/// After the license check, delegates to the client's RequestRates and wraps any
		/// ServiceException.
		/// </summary>
		public void GetRates() {
			if (!rtk_pass)
			{
			    LicenseChecker.Check(41, typeof(Uspsrates), rtk);
			    rtk_pass = true;
			}
			try {
				obj.RequestRates();
			} catch (ServiceException nvoEx) {
				throw new InShipUspsratesException(nvoEx);
			}
		}

		/// <summary>
		/// After the license check, delegates to the client's BuildServiceLabelRequest and wraps
		/// any ServiceException.
		/// </summary>
		public void GetShippingTime() {
			if (!rtk_pass)
			{
			    LicenseChecker.Check(41, typeof(Uspsrates), rtk);
			    rtk_pass = true;
			}
			try {
				obj.BuildServiceLabelRequest();
			} catch (ServiceException nvoEx) {
				throw new InShipUspsratesException(nvoEx);
			}
		}

		/// <summary>
		/// After the license check, delegates to the client's Reset; the defaults written by the
		/// constructor are not written again here.
		/// </summary>
		public void Reset() {
			if (!rtk_pass)
			{
			    LicenseChecker.Check(41, typeof(Uspsrates), rtk);
			    rtk_pass = true;
			}
			try {
				obj.Reset();
			} catch (ServiceException nvoEx) {
				throw new InShipUspsratesException(nvoEx);
			}
		}
		#endregion Methods
		#region Events

		#region OnError

		/// <summary>
		/// Handler signatures; every Fire method passes this component as the sender.
		/// </summary>
		public delegate void OnErrorHandler(object sender, UspsratesErrorEventArgs e);
		#endregion OnError

		#region OnNotification

		public delegate void OnNotificationHandler(object sender, UspsratesNotificationEventArgs e);
		#endregion OnNotification

		#region OnSSLServerAuthentication

		public delegate void OnSSLServerAuthenticationHandler(object sender, UspsratesSSLServerAuthenticationEventArgs e);
		#endregion OnSSLServerAuthentication

		#region OnSSLStatus

		public delegate void OnSSLStatusHandler(object sender, UspsratesSSLStatusEventArgs e);
		#endregion OnSSLStatus
		 
		#endregion Events
		#endregion Methods
	}
}
