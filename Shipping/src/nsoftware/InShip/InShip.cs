/*
 * Upstrack is a designer-friendly component that puts UPS shipment tracking behind properties,
 * events and three methods, keeping all state in a TrackingSession held in obj. Each property
 * getter and setter forwards to that session and rethrows its ServiceException as
 * InShipUpstrackException; TrackEvents rethrows as InShipException instead. The constructor builds
 * the session around a shared lock object, seeds default values, then picks one of several license
 * checks. Config, Reset and TrackShipment repeat the check with the stored key when the
 * constructor did not set rtk_pass. The public Fire methods build event arguments and run
 * subscribed handlers, either directly or marshalled through the InvokeThrough control. Any
 * exception a handler throws is wrapped and handed back to the session through ReportError.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Shipping.Tracking;

namespace nsoftware.InShip {

	/// <summary>
	/// The IdentifierType property converts between these values and the session's integer by plain
	/// cast, so uitPackageTrackingNumber is 0, uitPackageReferenceNumber is 1 and
	/// uitReferenceNumber is 2; the constructor stores 0, which matches the property's
	/// DefaultValue.
	/// </summary>
	public enum UpstrackIdentifierTypes {
		uitPackageTrackingNumber, 
		uitPackageReferenceNumber, 
		uitReferenceNumber
	}

	/// <summary>Tracks shipments with the UPS tracking service.</summary>
	[DefaultEvent("OnSSLStatus")]
	[LicenseProvider(typeof(UpstrackExtraValues))]
	public class Upstrack : Component, IUpstrackApi, IConfigurable {
		/// <summary>
		/// The session that holds every setting and tracking result; every property and method of
		/// the component reads or writes through it, and MyDispose disposes it.
		/// </summary>
		private TrackingSession obj;
		/// <summary>
		/// Lock object created in the constructor and passed to the session; the Fire methods hold
		/// it while they wait for a handler marshalled to another thread.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Key passed to the constructor or the RuntimeLicense setter, or derived by the
		/// RuntimeLicense getter; the deferred LicenseChecker.Validate calls pass it, even when it
		/// is null.
		/// </summary>
		private string rtk;
		/// <summary>
		/// License returned by LicenseManager.Validate in the constructor's last branch; it is kept
		/// only so MyDispose can release it.
		/// </summary>
		private License lob;
		/// <summary>
		/// Multicast backing delegate for OnError; null while no handler is attached, which is what
		/// FireError and RaiseErrorFor test first.
		/// </summary>
		private OnErrorHandler onErrorHandlers;
		private OnNotificationHandler onNotificationHandlers;
		private OnSSLServerAuthenticationHandler onSSLServerAuthenticationHandlers;
		private OnSSLStatusHandler onSSLStatusHandlers;
		/// <summary>
		/// Control used to marshal handler calls onto its thread; null means handlers run on the
		/// calling thread.
		/// </summary>
		private Control invoker;
		/// <summary>
		/// Becomes true once a license check passes or is skipped; while it is false, Config, Reset
		/// and TrackShipment validate rtk before doing any work.
		/// </summary>
		private bool rtk_pass = false;

		/// <summary>
		/// Key for LicenseManager.LockContext and UnlockContext; both calls must receive this same
		/// object for the unlock to match the lock.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		/// <summary>
		/// Cached context object; GetHttpContext returns it when it is non-null and otherwise falls
		/// back to GetHttpContextBase.
		/// </summary>
		private static object httpCtx = null;

		public delegate void OnErrorHandler(object sender, UpstrackErrorEventArgs e);
		public delegate void OnNotificationHandler(object sender, UpstrackNotificationEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, UpstrackSSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, UpstrackSSLStatusEventArgs e);

		private static object GetHttpContextBase() {
			return null;
		}

		/// <summary>
		/// Any exception is turned into null, so probing for a context can never make the
		/// constructor fail; a null result makes the constructor skip the runtime-context branch.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return httpCtx ?? GetHttpContextBase();
			}
			catch {
				return null;
			}
		}

		/// <summary>
		/// The three shorter constructors forward to the two-argument constructor, passing null for
		/// the container and/or the key.
		/// </summary>
		public Upstrack() : this((IContainer)null, (string)null) {
		}

		public Upstrack(string rtk) : this((IContainer)null, rtk) {
		}

		public Upstrack(IContainer container) : this(container, (string)null) {
		}

		/// <summary>
		/// Registers with the container, builds and seeds the session, then runs the license check.
		/// The checks are tried in order: skipped entirely, an explicit key, a runtime license
		/// context when GetHttpContext returns a value, and otherwise a plain LicenseManager
		/// validation.
		/// </summary>
		public Upstrack(IContainer container, string rtk) {
			// Adding to the container lets the container dispose this component along with its
			// other members.
			if (container != null) {
				container.Add(this);
			}
			// These values match the DefaultValue attributes on IdentifierType, PackageIndex,
			// ShipDateStart, ShipperAccountNumber and Timeout. A ServiceException while seeding is
			// swallowed so construction can still reach the license check.
			try {
				syncObj = new object();
				obj = new TrackingSession(this, syncObj);
				obj.SetIdentifierType(0);
				obj.SetPackageIndex(0);
				obj.SetShipperNumberValue("");
				obj.SetPickupDateRangeValue("");
				obj.SetReferenceNumberValue("");
				obj.SetTimeout(60);
			}
			catch (ServiceException) {
			}
			if (ValueComparer.SkipLicenseCheck()) {
				rtk_pass = true;
			}
			else if (rtk != null) {
				this.rtk = rtk;
				// If Validate throws, the exception leaves the constructor before rtk_pass is set;
				// rtk has already been stored by then.
				LicenseChecker.Validate(34, typeof(Upstrack), rtk);
				rtk_pass = true;
			}
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				// Locking the LicenseManager type object serializes the temporary swap of the
				// process-wide CurrentContext with any other code that locks the same object.
				lock (typeof(LicenseManager)) {
					LicenseContext savedContext = LicenseManager.CurrentContext;
					try {
						try {
							// The context is replaced before it is locked so that Validate runs
							// with a RuntimeLicenseContext. Its result is discarded and its
							// exceptions are swallowed, so this branch sets neither lob nor
							// rtk_pass, and the first Config, Reset or TrackShipment call
							// validates again.
							LicenseManager.CurrentContext = new RuntimeLicenseContext();
							LicenseManager.LockContext(licenseManagerLock);
							LicenseManager.Validate(typeof(Upstrack), this);
						}
						catch (Exception) {
						}
					}
					finally {
						// The unlock and restore steps run in finally, in reverse order of setup,
						// so the previous context is restored even when Validate throws.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = savedContext;
					}
				}
			}
			else {
				// The returned License is kept in lob for disposal. rtk_pass stays false here, so
				// the first Config, Reset or TrackShipment call still runs LicenseChecker.Validate
				// with rtk.
				lob = LicenseManager.Validate(typeof(Upstrack), this);
			}
		}

		/// <summary>
		/// Releases the license before the session. Setting lob to null means a second call does
		/// not dispose the same License twice.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if (obj != null) obj.Dispose();
		}

		/// <summary>
		/// finally makes sure the base Component cleanup, including removal from any container,
		/// runs even if MyDispose throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			}
			finally {
				base.Dispose(disposing);
			}
		}

		/// <summary>Runtime license key (derived automatically from the development license).</summary>
		[DefaultValue("")]
		[Category("UPSTrack")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		[Description("Runtime license key (derived automatically from the development license).")]
		public string RuntimeLicense {
			// Returns a key that is already set and non-empty; otherwise it asks LicenseChecker
			// for one and caches it in rtk. Failures are swallowed, so the getter returns ""
			// instead of throwing or returning null. The ref argument's returned value is ignored.
			get {
				if (rtk != null && rtk.Length > 0) return rtk;
				try {
					int unused = 0;
					rtk = LicenseChecker.GetRuntimeKey(34, typeof(Upstrack), ref unused);
				}
				catch (Exception) {
				}
				return rtk == null ? "" : rtk;
			}
			// Setting null or "" leaves rtk unchanged. Setting "-" is first stored by the earlier
			// line and then cleared to null by the next one, so the following get derives a key
			// again.
			set {
				if (value != null && value.Length > 0) rtk = value;
				if (value == "-") rtk = null;
			}
		}

		/// <summary>Information about the component.</summary>
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutUpstrackTypeEditor), typeof(UITypeEditor))]
		[ParenthesizePropertyName(true)]
		[DefaultValue("Shipping Integrator 2016 - www.nsoftware.example")]
		public string About {
			// Returns a fixed string; the setter does nothing, so designer serialization can write
			// the property without effect.
			get {
				return "Shipping Integrator 2016 [Build 6486]";
			}
			set {
			}
		}

		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			// On an instance accessor, Synchronized locks on this instance, so concurrent
			// subscribe and unsubscribe calls cannot lose a delegate while combining. The same
			// pattern is used for all four events.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onErrorHandlers += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onErrorHandlers -= value;
			}
		}

		[Description("Notification returned by the server upon successful request (if applicable).")]
		public event OnNotificationHandler OnNotification {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onNotificationHandlers += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onNotificationHandlers -= value;
			}
		}

		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onSSLServerAuthenticationHandlers += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onSSLServerAuthenticationHandlers -= value;
			}
		}

		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onSSLStatusHandlers += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onSSLStatusHandlers -= value;
			}
		}

		/// <summary>If set to a valid Control, all event calls are synchronized through it.</summary>
		[Browsable(true)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[DefaultValue((string)null)]
		public Control InvokeThrough {
			// When this control is set and reports InvokeRequired, every Fire method runs its
			// handlers on the control's thread instead of the caller's.
			get {
				return invoker;
			}
			set {
				invoker = value;
			}
		}

		/// <summary>Gets or sets an object that can be used to synchronize access to this component.</summary>
		[Browsable(false)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot {
			// Forwards to the session only; the syncObj field the Fire methods lock is the one
			// created in the constructor and is not replaced by this setter.
			get {
				return obj.GetSyncRoot();
			}
			set {
				obj.SetSyncRoot(value);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (onErrorHandlers == null) return;
			UpstrackErrorEventArgs args = new UpstrackErrorEventArgs();
			// Charset comes from the session viewed as ValueComparer, so the event arguments use
			// the session's current character set.
			args.Charset = ((ValueComparer)obj).GetCharset();
			args._ErrorCode = errorCode;
			args._Description = description;
			try {
				// Marshalled path: BeginInvoke queues the handlers on the control's thread, the
				// loop checks IsCompleted in 10 ms waits on syncObj, and EndInvoke then completes
				// the call. syncObj is held for the whole exchange.
				if (invoker != null && invoker.InvokeRequired) {
					lock (syncObj) {
						IAsyncResult result = invoker.BeginInvoke(onErrorHandlers, new object[] { this, args });
						while (!result.IsCompleted) {
							ShipThreading.Wait(syncObj, 10);
						}
						invoker.EndInvoke(result);
					}
				}
				else {
					onErrorHandlers(this, args);
				}
			}
			catch (Exception ex) {
				// A handler's exception is wrapped with code -1 and a message that begins with the
				// external-application prefix, then reported to the session instead of leaving
				// this method.
				ServiceException error = new ServiceException(ex, -1, "External application error: " + ex.Message);
				((ValueComparer)obj).ReportError(error);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireNotification(string message) {
			// Same dispatch pattern as FireError, but a failing handler is first surfaced to
			// OnError subscribers through RaiseErrorFor and only then reported to the session.
			if (onNotificationHandlers == null) return;
			UpstrackNotificationEventArgs args = new UpstrackNotificationEventArgs();
			args.Charset = ((ValueComparer)obj).GetCharset();
			args._Message = message;
			try {
				if (invoker != null && invoker.InvokeRequired) {
					lock (syncObj) {
						IAsyncResult result = invoker.BeginInvoke(onNotificationHandlers, new object[] { this, args });
						while (!result.IsCompleted) {
							ShipThreading.Wait(syncObj, 10);
						}
						invoker.EndInvoke(result);
					}
				}
				else {
					onNotificationHandlers(this, args);
				}
			}
			catch (Exception ex) {
				ServiceException error = new ServiceException(ex, -1, "External application error: " + ex.Message);
				RaiseErrorFor(error);
				((ValueComparer)obj).ReportError(error);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (onSSLServerAuthenticationHandlers == null) return;
			UpstrackSSLServerAuthenticationEventArgs args = new UpstrackSSLServerAuthenticationEventArgs();
			args.Charset = ((ValueComparer)obj).GetCharset();
			args._CertEncodedB = certEncoded;
			args._CertSubject = certSubject;
			args._CertIssuer = certIssuer;
			args._Status = status;
			args._Accept = accept[0];
			try {
				if (invoker != null && invoker.InvokeRequired) {
					lock (syncObj) {
						IAsyncResult result = invoker.BeginInvoke(onSSLServerAuthenticationHandlers, new object[] { this, args });
						while (!result.IsCompleted) {
							ShipThreading.Wait(syncObj, 10);
						}
						invoker.EndInvoke(result);
					}
				}
				else {
					onSSLServerAuthenticationHandlers(this, args);
				}
			}
			catch (Exception ex) {
				ServiceException error = new ServiceException(ex, -1, "External application error: " + ex.Message);
				RaiseErrorFor(error);
				((ValueComparer)obj).ReportError(error);
			}
			// This runs after the try/catch, so any Accept change a handler made before it threw
			// is still passed back to the caller.
			accept[0] = args._Accept;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			// Same dispatch, error-handling and reporting pattern as FireNotification.
			if (onSSLStatusHandlers == null) return;
			UpstrackSSLStatusEventArgs args = new UpstrackSSLStatusEventArgs();
			args.Charset = ((ValueComparer)obj).GetCharset();
			args._Message = message;
			try {
				if (invoker != null && invoker.InvokeRequired) {
					lock (syncObj) {
						IAsyncResult result = invoker.BeginInvoke(onSSLStatusHandlers, new object[] { this, args });
						while (!result.IsCompleted) {
							ShipThreading.Wait(syncObj, 10);
						}
						invoker.EndInvoke(result);
					}
				}
				else {
					onSSLStatusHandlers(this, args);
				}
			}
			catch (Exception ex) {
				ServiceException error = new ServiceException(ex, -1, "External application error: " + ex.Message);
				RaiseErrorFor(error);
				((ValueComparer)obj).ReportError(error);
			}
		}

		/// <summary>
		/// Calls the OnError handlers directly on the current thread, bypassing InvokeThrough and
		/// syncObj. Charset is not set on these arguments, and only the error's code and
		/// description are copied.
		/// </summary>
		private void RaiseErrorFor(ServiceException error) {
			if (onErrorHandlers == null) return;
			UpstrackErrorEventArgs errorArgs = new UpstrackErrorEventArgs();
			errorArgs._ErrorCode = error.GetCode();
			errorArgs._Description = error.GetDescription();
			onErrorHandlers(this, errorArgs);
		}

		/// <summary>A set of properties related to firewall access.</summary>
		[Category("UPSTrack")]
		[Description("A set of properties related to firewall access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public Firewall Firewall {
			// Each read wraps the session's FirewallData in a new Firewall; a null from the
			// session gives null.
			get {
				try {
					FirewallData data = obj.GetFirewall();
					return data != null ? new Firewall(data) : null;
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
			set {
				try {
					// A null value is passed through as null; otherwise the wrapper is unwrapped
					// to the session's data type. The same pattern is used for Proxy, the
					// addresses, the certificates and UPSAccount.
					obj.SetFirewall(value != null ? value.Unwrap() : null);
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {
			return this.Firewall != null;
		}

		/// <summary>A set of properties related to proxy access.</summary>
		[Description("A set of properties related to proxy access.")]
		[Category("UPSTrack")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public Proxy Proxy {
			get {
				try {
					ProxyData data = obj.GetProxy();
					return data != null ? new Proxy(data) : null;
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
			set {
				try {
					obj.SetProxy(value != null ? value.Unwrap() : null);
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			return this.Proxy != null;
		}

		/// <summary>Identifies the recipient's address.</summary>
		[Category("UPSTrack")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Identifies the recipient's address.")]
		[Browsable(true)]
		public AddressDetail RecipientAddress {
			// The recipient address can be both read and set, unlike SenderAddress, which has only
			// a getter.
			get {
				try {
					AddressInfo data = obj.GetRecipientAddress();
					return data != null ? new AddressDetail(data) : null;
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
			set {
				try {
					obj.SetRecipientAddress(value != null ? value.Unwrap() : null);
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeRecipientAddress() {
			return RecipientAddress != null;
		}

		/// <summary>Identifies the sender's address from which the shipment is originating.</summary>
		[Description("Identifies the sender's address from which the shipment is originating.")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("UPSTrack")]
		[Browsable(true)]
		public AddressDetail SenderAddress {
			// Read-only: there is no setter, and the matching ShouldSerialize method returns
			// false, so the designer never writes this value.
			get {
				try {
					AddressInfo data = obj.GetSenderAddress();
					return data != null ? new AddressDetail(data) : null;
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSenderAddress() {
			return false;
		}

		/// <summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[Category("UPSTrack")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		public Certificate SSLAcceptServerCert {
			// A certificate set here is stored in the session; how it is compared with the
			// server's certificate is handled by the session.
			get {
				try {
					CertificateData data = obj.GetSSLAcceptServerCert();
					return data != null ? new Certificate(data) : null;
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
			set {
				try {
					obj.SetSSLAcceptServerCert(value != null ? value.Unwrap() : null);
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return SSLAcceptServerCert != null;
		}

		/// <summary>The certificate to be used during SSL negotiation.</summary>
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[Description("The certificate to be used during SSL negotiation.")]
		[Category("UPSTrack")]
		public Certificate SSLCert {
			get {
				try {
					CertificateData data = obj.GetSSLCert();
					return data != null ? new Certificate(data) : null;
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
			set {
				try {
					obj.SetSSLCert(value != null ? value.Unwrap() : null);
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return SSLCert != null;
		}

		/// <summary>The server certificate for the last established connection.</summary>
		[Category("UPSTrack")]
		[Browsable(true)]
		[Description("The server certificate for the last established connection.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		public Certificate SSLServerCert {
			// Read-only result property, filled by the session; its ShouldSerialize method returns
			// false so a connection result is never saved by the designer.
			get {
				try {
					CertificateData data = obj.GetSSLServerCert();
					return data != null ? new Certificate(data) : null;
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			return false;
		}

		/// <summary>Collection of tracking details for all scanning events that occur during the shipping process (corresponding to the PackageIndex ).</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Collection of tracking details for all scanning events that occur during the shipping process (corresponding to the PackageIndex ).")]
		[Category("UPSTrack")]
		[Browsable(false)]
		public TrackDetailList TrackEvents {
			// Builds a new TrackDetailList over the session's activities on every read. Unlike the
			// other properties, session errors are rethrown as InShipException.
			get {
				try {
					return new TrackDetailList(obj.GetActivities(), true);
				}
				catch (ServiceException ex) {
					throw new InShipException(ex);
				}
			}
		}

		/// <summary>Login information for UPS.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Login information for UPS.")]
		[Category("UPSTrack")]
		[Browsable(true)]
		public UPSAccount UPSAccount {
			get {
				try {
					UpsAccountData data = obj.GetUpsAccount();
					return data != null ? new UPSAccount(data) : null;
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
			set {
				try {
					obj.SetUpsAccount(value != null ? value.Unwrap() : null);
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeUPSAccount() {
			return this.UPSAccount != null;
		}

		/// <summary>Type of shipment identifier by which the shipment is to be tracked.</summary>
		[Description("Type of shipment identifier by which the shipment is to be tracked.")]
		[Browsable(true)]
		[Category("UPSTrack")]
		[DefaultValue(UpstrackIdentifierTypes.uitPackageTrackingNumber)]
		public UpstrackIdentifierTypes IdentifierType {
			get {
				try {
					// The casts do not check range, so an integer outside 0 to 2 from the session
					// becomes an undefined enum value without error.
					return (UpstrackIdentifierTypes)obj.GetIdentifierType();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
			set {
				try {
					obj.SetIdentifierType((int)value);
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>UPS-assigned tracking number assigned to the whole shipment.</summary>
		[Category("UPSTrack")]
		[DefaultValue("")]
		[ReadOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("UPS-assigned tracking number assigned to the whole shipment .")]
		public string MasterTrackingNumber {
			get {
				try {
					return obj.GetInquiryNumber();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>The number of packages returned for a given shipment id or reference number.</summary>
		[Category("UPSTrack")]
		[Browsable(true)]
		[Description("The number of packages returned for a given shipment id or reference number .")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(0)]
		[ReadOnly(true)]
		public int PackageCount {
			// Read-only count filled by the session; its DefaultValue of 0 matches the state
			// before any tracking request.
			get {
				try {
					return obj.GetPackageCount();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>The package index in a shipment returned for a given shipment id or reference number.</summary>
		[Category("UPSTrack")]
		[Description("The package index in a shipment returned for a given shipment id or reference number .")]
		[DefaultValue(0)]
		[Browsable(true)]
		public int PackageIndex {
			// Chooses which package the Package* properties and TrackEvents describe; the
			// constructor starts it at 0. Any range check on the new value is done by the session.
			get {
				try {
					return obj.GetPackageIndex();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
			set {
				try {
					obj.SetPackageIndex(value);
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>Message describing the shipping status in more details corresponding to the PackageIndex.</summary>
		[DefaultValue("")]
		[Browsable(true)]
		[Category("UPSTrack")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Message describing the shipping status in more details corresponding to the PackageIndex .")]
		[ReadOnly(true)]
		public string PackageMessage {
			get {
				try {
					return obj.GetPackageStatus();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>References (other than tracking number) assigned to the package at PackageIndex by either shipper or customer.</summary>
		[Category("UPSTrack")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("References (other than tracking number) assigned to the package at PackageIndex by either shipper or customer.")]
		[DefaultValue("")]
		[ReadOnly(true)]
		public string PackageReferences {
			get {
				try {
					return obj.GetPackageReference();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>Name of the person signing for package delivery (if applicable) corresponding to the PackageIndex.</summary>
		[DefaultValue("")]
		[Description("Name of the person signing for package delivery (if applicable) corresponding to the PackageIndex .")]
		[Category("UPSTrack")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public string PackageSignedBy {
			get {
				try {
					return obj.GetSignedForName();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>Package's tracking number corresponding to the PackageIndex.</summary>
		[DefaultValue("")]
		[Description("Package's tracking number corresponding to the PackageIndex .")]
		[Category("UPSTrack")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string PackageTrackingNumber {
			get {
				try {
					return obj.GetTrackingNumber();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>Package's weight corresponding to the PackageIndex.</summary>
		[Description("Package's weight corresponding to the PackageIndex .")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[ReadOnly(true)]
		[Browsable(true)]
		[Category("UPSTrack")]
		public string PackageWeight {
			get {
				try {
					return obj.GetPackageWeight();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>Date shipment was originally scheduled for delivery.</summary>
		[ReadOnly(true)]
		[Description("Date shipment was originally scheduled for delivery.")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("UPSTrack")]
		public string ScheduledDeliveryDate {
			get {
				try {
					return obj.GetServiceDescription();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>Time shipment was originally scheduled for delivery.</summary>
		[Category("UPSTrack")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Description("Time shipment was originally scheduled for delivery.")]
		[Browsable(true)]
		public string ScheduledDeliveryTime {
			get {
				try {
					return obj.GetScheduledDeliveryDate();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>Description of a UPS service used to ship the package or shipment being tracked.</summary>
		[Description("Description of a UPS service used to ship the package or shipment being tracked.")]
		[Category("UPSTrack")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		[DefaultValue("")]
		public string ServiceTypeDescription {
			get {
				try {
					return obj.GetPickupDate();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>The date on which the package was tendered to UPS.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("The date on which the package was tendered to UPS.")]
		[DefaultValue("")]
		[ReadOnly(true)]
		[Category("UPSTrack")]
		public string ShipDate {
			get {
				try {
					return obj.GetPickupDateRangeValue();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>End of pickup date range used to narrow down the search.</summary>
		[Description("End of pickup date range used to narrow down the search.")]
		[DefaultValue("")]
		[Browsable(true)]
		[Category("UPSTrack")]
		public string ShipDateEnd {
			get {
				try {
					return obj.GetPickupDateRangeEnd();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
			set {
				try {
					obj.SetShipperNumberValue(value);
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>Start of pickup date range used to narrow down the search.</summary>
		[Browsable(true)]
		[DefaultValue("")]
		[Category("UPSTrack")]
		[Description("Start of pickup date range used to narrow down the search.")]
		public string ShipDateStart {
			get {
				try {
					return obj.GetPickupDateRangeBegin();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
			set {
				try {
					obj.SetPickupDateRangeValue(value);
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>Customer-defined number (that may or may not be unique) used to identify the whole shipment.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("UPSTrack")]
		[Description("Customer-defined number (that may or may not be unique) used to identify the whole shipment.")]
		public string ShipmentReference {
			get {
				try {
					return obj.GetShipperNumberValue();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>Account number associated with shipment.</summary>
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Account number associated with shipment.")]
		[Category("UPSTrack")]
		public string ShipperAccountNumber {
			get {
				try {
					return obj.GetReferenceNumberValue();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
			set {
				try {
					obj.SetReferenceNumberValue(value);
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>A timeout for the component.</summary>
		[Browsable(true)]
		[Description("A timeout for the component.")]
		[DefaultValue(60)]
		[Category("UPSTrack")]
		public int Timeout {
			// The getter reads through the session viewed as TimeoutSettings, while the setter
			// calls the session directly; the constructor seeds 60 to match the DefaultValue.
			get {
				try {
					return ((TimeoutSettings)obj).GetTimeout();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
			set {
				try {
					obj.SetTimeout(value);
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>Shipment's total weight.</summary>
		[Description("Shipment's total weight.")]
		[Category("UPSTrack")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[DefaultValue("")]
		[ReadOnly(true)]
		public string TotalWeight {
			get {
				try {
					return obj.GetShipmentWeight();
				}
				catch (ServiceException ex) {
					throw new InShipUpstrackException(ex);
				}
			}
		}

		/// <summary>Sets or retrieves a configuration setting.</summary>
		public string Config(string configurationString) {
			// Deferred license check for instances whose constructor did not set rtk_pass; a
			// failing Validate throws before the configuration is touched.
			if (!rtk_pass) {
				LicenseChecker.Validate(34, typeof(Upstrack), rtk);
				rtk_pass = true;
			}
			// Exact, case-sensitive match: only "NodeID" is answered locally without the session,
			// and every other string is forwarded to the session's Config.
			if (configurationString == "NodeID") {
				return ConfigDefaults.GetNodeId();
			}
			try {
				// The session's ServiceException is rethrown as InShipUpstrackException, matching
				// the properties.
				return ((ValueComparer)obj).Config(configurationString);
			}
			catch (ServiceException ex) {
				throw new InShipUpstrackException(ex);
			}
		}

		/// <summary>Resets the internal state of the component and all properties to their default values.</summary>
		public void Reset() {
			// Same deferred license check as Config, run before the session is reset.
			if (!rtk_pass) {
				LicenseChecker.Validate(34, typeof(Upstrack), rtk);
				rtk_pass = true;
			}
			try {
				obj.Reset();
			}
			catch (ServiceException ex) {
				throw new InShipUpstrackException(ex);
			}
		}

		/// <summary>Returns detailed tracking information for the given identifier.</summary>
		public void TrackShipment(string idValue) {
			// Same deferred license check, run before any request is built.
			if (!rtk_pass) {
				LicenseChecker.Validate(34, typeof(Upstrack), rtk);
				rtk_pass = true;
			}
			try {
				// The session builds and carries out the request for idValue; after it returns,
				// the read-only result properties show whatever the session now holds.
				obj.BuildTrackRequest(idValue);
			}
			catch (ServiceException ex) {
				throw new InShipUpstrackException(ex);
			}
		}
	}

}
