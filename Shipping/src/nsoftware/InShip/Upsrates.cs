/*
 * Exposes a shipping-rate request as a component that can be dropped onto a designer surface. Each
 * property forwards its get or set to one inner UpsRateRequest and rethrows any ServiceException
 * as a component exception. GetRates, GetShippingTime, Reset and Config first make sure a license
 * check has passed for this instance, then call the inner request. The inner request is given this
 * component and a shared lock object when it is created. The Fire methods raise the public events,
 * either directly or marshalled through the InvokeThrough control while holding that lock.
 */
using Shipping.Tracking;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;

namespace nsoftware.InShip {
	#region Component

	/**
	 * The Upsrates control.
	 * @version 2016 
	 * @keywords upsrates, ups, rates, shipping
	 * @category UPSRates
	 * @export Upsrates
	 */
	[DefaultEvent("OnSSLStatus")]
	[LicenseProvider(typeof(UpsratesExtraValues))]
	public class Upsrates : System.ComponentModel.Component, ShipmentContext, IConfigurable {
		
		#region Fields
		/// <summary>
		/// The inner request that every property, method and event argument reads through; it is
		/// created once in the constructor and disposed in MyDispose.
		/// </summary>
		private UpsRateRequest obj;
		
		/// <summary>
		/// Lock shared with the inner request at construction; the Fire methods hold it while they
		/// wait for a handler marshalled to the InvokeThrough control.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Runtime key from the constructor or from RuntimeLicense; the lazy license check in the
		/// public methods passes it to LicenseChecker.J.
		/// </summary>
		private string rtk;
        /// <summary>
        /// Set only by the constructor's last license branch; MyDispose disposes and clears it.
        /// </summary>
        private System.ComponentModel.License lob = null;
		#endregion
		
		#region Constructors
		/// <summary>
		/// The shorter constructors all delegate to the two-argument one, passing null for a
		/// missing container or key.
		/// </summary>
		public Upsrates() : this(null, null) {}

		public Upsrates(string rtk) : this(null, rtk) {}

		public Upsrates(System.ComponentModel.IContainer container) : this(container, null) {}
		
		/// <summary>
		/// Becomes true when a constructor branch marks it or when a lazy check in a public method
		/// returns without throwing. While it is false, Config, GetRates, GetShippingTime and Reset
		/// each call LicenseChecker.J first.
		/// </summary>
		private bool rtk_pass = false;
		
		public Upsrates(System.ComponentModel.IContainer container, string rtk) {
			System.ComponentModel.LicenseContext context = null;
						
			// Registering with the container lets the container dispose this component along with
			// its others.
			if (container != null) container.Add(this);

			try {
				syncObj = new object();
				// The inner request is built before any license branch runs, so it exists even if
				// a later branch throws out of the constructor.
				obj = new Shipping.Tracking.UpsRateRequest(this, syncObj);
				// Seeds values through the same calls the property setters use. For example,
				// ss(60) is what the Timeout setter calls, so Timeout reads 60, matching its
				// DefaultValue; "0.00" and "1.0" do the same for TotalValue and TotalWeight. A
				// ServiceException in any step is swallowed, so construction completes but every
				// seed after the failing one is skipped.
				obj.mx("");
				obj.mP(0);
				obj.SetCustomerType(4);
				obj.ApplyRatesToShipments(0);
				obj.me(0);
				obj.SetServiceType(0);
				obj.SetPickupDate("");
				obj.mT(0L);
				obj.ss(60);
				obj.SetDeclaredValue("0.00");
				obj.SetWeight("1.0");
			} catch (Shipping.Tracking.ServiceException) {}

			// The license branches are tried in order and only the first that applies runs. If
			// ValueComparer.J() returns true, no key check or LicenseManager check is made at all.
			if (Shipping.Tracking.ValueComparer.J()) {
				rtk_pass = true;
			}
			else if (rtk != null) {
				// A supplied key is kept for RuntimeLicense and later checks. If LicenseChecker.J
				// throws, the exception leaves the constructor before rtk_pass is set.
				this.rtk = rtk;
				LicenseChecker.J(31, typeof(Upsrates), rtk);
				rtk_pass = true;
			}
			else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
				// LicenseManager.CurrentContext is process-wide, so locking on its type stops two
				// constructors from swapping it at the same time.
				lock (typeof(System.ComponentModel.LicenseManager)) {
					context = System.ComponentModel.LicenseManager.CurrentContext;
					try {
						// Installs a RuntimeLicenseContext for the duration of Validate and locks
						// it with licenseManagerLock so nothing else can replace it in between.
						// The finally unlocks with the same key and restores the saved context.
						// Validation errors are swallowed, so this branch does not throw and sets
						// neither lob nor rtk_pass.
						System.ComponentModel.LicenseManager.CurrentContext = new Shipping.Tracking.RuntimeLicenseContext();
						System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.Validate(typeof(Upsrates), this);
					} catch (Exception) { } finally {
						System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.CurrentContext = context;
					}
				}
			}
			else {
				// LicenseManager.Validate throws LicenseException when no license can be granted,
				// and that exception leaves the constructor. On success the license is kept for
				// disposal. rtk_pass stays false, so the first public method call still runs
				// LicenseChecker.J.
				lob = System.ComponentModel.LicenseManager.Validate(typeof(Upsrates), this);
			}
		}

		/// <summary>
		/// Releases the license first and then the inner request. Clearing lob makes a second call
		/// skip the license step.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if (obj != null) obj.Dispose();
		}
		#endregion

		#region Shared Methods
		/// <summary>
		/// The key handed to LockContext and UnlockContext. UnlockContext must receive the same
		/// object that locked the context, so one static instance serves every component.
		/// </summary>
		private static readonly object licenseManagerLock = new object();

		/// <summary>
		/// Only its null initializer assigns it here, so GetHttpContext falls through to
		/// GetHttpContextBase.
		/// </summary>
		private static object httpCtx = null;
		
		private static object GetHttpContextBase() {
			return null;
		}
	
		/// <summary>
		/// Returns httpCtx when it is set, otherwise GetHttpContextBase's result, which is null.
		/// Any exception while resolving the value also gives null, so the caller only needs a null
		/// test.
		/// </summary>
		private static Object GetHttpContext() {
			try {
				return httpCtx ?? GetHttpContextBase();
			}
			catch {
				return null;
			}
		}
		#endregion
		
		#region Properties
        [DefaultValue("")]
		[Category("UPSRates")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		public string RuntimeLicense {
			// Returns the cached key when it is non-empty. Otherwise it asks LicenseChecker.B,
			// stores the result in rtk so later reads reuse it, ignores any exception, and turns a
			// null result into "".
			get {
				if (!(rtk == null || rtk.Length <= 0)) return rtk; 
				else {
					try {
						int p = 0;
						rtk = LicenseChecker.B(31, typeof(Upsrates), ref p);
					} catch (Exception) { }
					return (rtk == null) ? "" : rtk;
				}
			}
			// A null or empty value leaves the key unchanged. "-" is non-empty, so it is stored by
			// the first test and then cleared to null by the second, which lets the next get
			// derive the key again.
			set {
				if (value != null && value.Length > 0) rtk = value;
				if (value == "-") rtk = null;
			}
		}


		/// <summary>
		/// base.Dispose runs in the finally, so the component still leaves its container and raises
		/// Disposed even if MyDispose throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}
		
		[Category("UPSRates")]
		[Description("Identifies the UPS account holder's address, if different from the sender's address.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public AddressDetail AccountAddress { 
			// Each read wraps the inner address in a new AddressDetail, so two reads give distinct
			// objects over the same data. A null inner value stays null. The setter unwraps the
			// detail or passes null through.
			get {
				try {
					AddressInfo ret = obj.X();
					return ret == null ? null : new AddressDetail(ret);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.mR(value == null ? null : value.Unwrap());
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		/// <summary>
		/// The designer serializes the address only when it is present. This calls the getter,
		/// which builds a wrapper just for the test.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeAccountAddress() { return AccountAddress != null; }
		
		[Category("UPSRates")]
		[Description("A set of properties related to firewall access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public Firewall Firewall { 
			get {
				try {
					FirewallData ret = obj.th();
					return ret == null ? null : new Firewall(ret);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.UY(value == null ? null : value.Unwrap());
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() { return this.Firewall != null; }
		
		[Category("UPSRates")]
		[Description("A collection of packages contained in the shipment.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		public PackageDetailList Packages { 
			get {
				try {
					// Each read builds a new PackageDetailList. A ServiceException here becomes an
					// InShipException rather than the component-specific exception the other
					// properties throw.
					return new PackageDetailList(((ApiClientBase)this.obj).v(), false);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("A set of properties related to proxy access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public Proxy Proxy { 
			get {
				try {
					ProxyData ret = obj.mo();
					return ret == null ? null : new Proxy(ret);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.vE(value == null ? null : value.Unwrap());
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() { return this.Proxy != null; }
		
		[Category("UPSRates")]
		[Description("Identifies the recipient's address.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public AddressDetail RecipientAddress { 
			get {
				try {
					AddressInfo ret = obj.t();
					return ret == null ? null : new AddressDetail(ret);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.mh(value == null ? null : value.Unwrap());
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeRecipientAddress() { return RecipientAddress != null; }
		
		[Category("UPSRates")]
		[Description("Identifies the sender's address from which the shipment is originating.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public AddressDetail SenderAddress { 
			get {
				try {
					AddressInfo ret = obj.w();
					return ret == null ? null : new AddressDetail(ret);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.mf(value == null ? null : value.Unwrap());
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSenderAddress() { return SenderAddress != null; }
		
		[Category("UPSRates")]
		[Description("Collection of available services returned.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public ServiceDetailList Services { 
			get {
				try {
					// Like Packages, each read builds a fresh list and maps failures to
					// InShipException. The list is filled by the inner request, so it is expected
					// to reflect the last request sent.
					return new ServiceDetailList(this.obj.GetServices(), true);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public Certificate SSLAcceptServerCert { 
			get {
				try {
					CertificateData ret = obj.tF();
					return ret == null ? null : new Certificate(ret);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.Ug(value == null ? null : value.Unwrap());
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }
		
		[Category("UPSRates")]
		[Description("The certificate to be used during SSL negotiation.")]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public Certificate SSLCert { 
			get {
				try {
					// The getter and the setter both call overloads of so, told apart by whether a
					// CertificateData argument is given.
					CertificateData ret = obj.so();
					return ret == null ? null : new Certificate(ret);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.so(value == null ? null : value.Unwrap());
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return SSLCert != null; }
		
		[Category("UPSRates")]
		[Description("The server certificate for the last established connection.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[ReadOnly(true)]
		public Certificate SSLServerCert { 
			get {
				try {
					// Read-only: there is no setter, and the value comes from the inner request.
					CertificateData ret = obj.tK();
					return ret == null ? null : new Certificate(ret);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		/// <summary>
		/// Returning false keeps this read-only certificate out of designer-generated code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false; }
		
		[Category("UPSRates")]
		[Description("Login information for UPS.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public UPSAccount UPSAccount { 
			get {
				try {
					UpsAccountData ret = obj.H();
					return ret == null ? null : new UPSAccount(ret);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.mU(value == null ? null : value.Unwrap());
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeUPSAccount() { return this.UPSAccount != null; }
		
		[Category("UPSRates")]
		[Description("The total amount to be collected on shipment level.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string CODTotalAmount { 
			get {
				try {
					return obj.m();
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.mx(value);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("The code that indicates the type of funds that will be used for the COD payment.")]
		[DefaultValue(UpsratesCODTypes.codtsCash)]
		[Browsable(true)]
		public UpsratesCODTypes CODType { 
			get {
				try {
					// The int from the inner request is cast directly to the enum, and the setter
					// casts back the same way. C# enum casts do not validate, so values outside
					// the declared members pass through both ways unchanged.
					return (UpsratesCODTypes)((ApiClientBase)this.obj).b();
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.mP((int)value);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("Customer classification code.")]
		[DefaultValue(UpsratesCustomerTypes.ccNone)]
		[Browsable(true)]
		public UpsratesCustomerTypes CustomerType { 
			get {
				try {
					// The constructor seeded this with SetCustomerType(4), the same call this
					// setter makes.
					return (UpsratesCustomerTypes)obj.GetCustomerType();
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.SetCustomerType((int)value);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("Disclaimer text.")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Disclaimer { 
			get {
				try {
					// Read-only; the value comes from the inner request and is hidden from
					// designer serialization.
					return obj.GetDisclaimer();
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("Auto duty type applicable for requests outside the US.")]
		[DefaultValue("Dutiable")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DutyType { 
			get {
				try {
					return obj.GetAutoDutyDescription();
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("The service index in the list of available services returned.")]
		[DefaultValue(0)]
		[Browsable(true)]
		public int PackageServiceIndex { 
			get {
				try {
					return obj.GetShipmentIndex();
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					// The setter calls ApplyRatesToShipments with the index, and the getter reads
					// it back through GetShipmentIndex, so the two directions use differently
					// named calls.
					obj.ApplyRatesToShipments(value);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("Pickup type used for the shipment that rate is requested for.")]
		[DefaultValue(UpsratesPickupTypes.ptDailyPickup)]
		[Browsable(true)]
		public UpsratesPickupTypes PickupType { 
			get {
				try {
					return (UpsratesPickupTypes)obj.Z();
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.me((int)value);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("String representing the list of destination address candidates (if any).")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string RecipientCandidateAggregate { 
			get {
				try {
					return obj.GetShipToCandidates();
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("Service type for which the shipping rate is requested.")]
		[DefaultValue(ServiceTypes.stUnspecified)]
		[Browsable(true)]
		public ServiceTypes RequestedService { 
			get {
				try {
					return (ServiceTypes)obj.GetServiceType();
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.SetServiceType((int)value);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("String representing the list of origin address candidates (if any).")]
		[DefaultValue("")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SenderCandidateAggregate { 
			get {
				try {
					return obj.GetShipFromCandidates();
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("The date the user requests UPS to pickup the package from the origin.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string ShipDate { 
			get {
				try {
					return obj.GetPickupDate();
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.SetPickupDate(value);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("Contains the collection of special services offered by UPS on shipment level.")]
		[DefaultValue(0L)]
		[Browsable(true)]
		public long ShipmentSpecialServices { 
			get {
				try {
					return obj.Xk();
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.mT(value);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("A timeout for the component.")]
		[DefaultValue(60)]
		[Browsable(true)]
		public int Timeout { 
			get {
				try {
					// The getter reads through the TimeoutSettings view of the inner request,
					// while the setter calls ss directly, the same call the constructor makes with
					// 60.
					return ((TimeoutSettings)obj).l();
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.ss(value);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("Monetary value of shipment contents.")]
		[DefaultValue("0.00")]
		[Browsable(true)]
		public string TotalValue { 
			get {
				try {
					return obj.GetDeclaredValue();
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.SetDeclaredValue(value);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}
		
		[Category("UPSRates")]
		[Description("Total shipment's weight.")]
		[DefaultValue("1.0")]
		[Browsable(true)]
		public string TotalWeight { 
			get {
				try {
					return obj.GetWeight();
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
			set {
				try {
					obj.SetWeight(value);
				}
				catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
			}
		}

		[ParenthesizePropertyName(true)]
		[DefaultValue("Shipping Integrator 2016 - www.nsoftware.com")]
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(AboutUpsratesTypeEditor), typeof(UITypeEditor))]
		public string About {
			get {
				// A constant. The empty setter lets the designer show and round-trip the property
				// with its editor while ignoring any assigned value.
				return "Shipping Integrator 2016 [Build 6486]";
			}
			set { }
		}
		#endregion

		#region Methods
		
		public string Config(string configurationString) {
			if (!rtk_pass) {
				LicenseChecker.J(31, typeof(Upsrates), rtk);
				rtk_pass = true;
			}
			// The comparison is exact and case-sensitive. Only the string "NodeID" is answered by
			// ConfigDefaults.u() without reaching the inner request; every other string is
			// forwarded.
			if (configurationString == "NodeID") {
				return Shipping.Tracking.ConfigDefaults.u();
			}
			try {
				return ((ValueComparer)obj).v(configurationString);
			}
			catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
		}
		
		public void GetRates() {
			// If LicenseChecker.J throws, rtk_pass stays false and the next call to any public
			// method repeats the check.
			if (!rtk_pass) {
				LicenseChecker.J(31, typeof(Upsrates), rtk);
				rtk_pass = true;
			}
			try {
				this.obj.RequestRates();
			}
			catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
		}
		
		public void GetShippingTime() {
			if (!rtk_pass) {
				LicenseChecker.J(31, typeof(Upsrates), rtk);
				rtk_pass = true;
			}
			try {
				// Uses the same lazy license check as GetRates, then forwards to the inner
				// request's transit-time call.
				this.obj.RequestTimeInTransit();
			}
			catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
		}
		
		public void Reset() {
			if (!rtk_pass) {
				LicenseChecker.J(31, typeof(Upsrates), rtk);
				rtk_pass = true;
			}
			try {
				// Resets through the inner request only. The license state, the cached key, the
				// event handlers and InvokeThrough stay as they are.
				obj.ResetState();
			}
			catch (Shipping.Tracking.ServiceException ex) { throw new InShipUpsratesException(ex); }
		}
		#endregion
		#region Events
		
		public delegate void OnErrorHandler(object sender, UpsratesErrorEventArgs e);

		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			// Synchronized accessors lock on this instance, so concurrent subscribe and
			// unsubscribe calls cannot lose a delegate from the combined handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { errorHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { errorHandler -= value; }
		}

		public delegate void OnNotificationHandler(object sender, UpsratesNotificationEventArgs e);

		[Description("Notification returned by the server upon successful request (if applicable).")]
		public event OnNotificationHandler OnNotification {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { notificationHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { notificationHandler -= value; }
		}

		public delegate void OnSSLServerAuthenticationHandler(object sender, UpsratesSSLServerAuthenticationEventArgs e);

		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { sslServerAuthenticationHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { sslServerAuthenticationHandler -= value; }
		}

		public delegate void OnSSLStatusHandler(object sender, UpsratesSSLStatusEventArgs e);

		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { sslStatusHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { sslStatusHandler -= value; }
		}
		#endregion
		#region Event Handlers
		
		/// <summary>
		/// Backing delegates for the four events. Each Fire method tests its field for null first,
		/// so nothing is built when no one is subscribed.
		/// </summary>
		private OnErrorHandler errorHandler = null;
		private OnNotificationHandler notificationHandler = null;
		private OnSSLServerAuthenticationHandler sslServerAuthenticationHandler = null;
		private OnSSLStatusHandler sslStatusHandler = null;

		[Browsable(true)]
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public Control InvokeThrough {
			get {
				return invoker;
			}
			// When set, any Fire method called on a thread other than this control's own runs its
			// handler on the control's thread.
			set {
				invoker = value;
			}
		}
		
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object SyncRoot {
			get {
				// The getter and setter go through the inner request; this class keeps no copy of
				// the value.
				return this.obj.h();
			}
			set {
				((IShipSync)this.obj).J(value);
			}
		}

		private Control invoker;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			// Builds the arguments only when a handler exists, taking Charset from the inner
			// request. If the invoker needs marshalling, it holds syncObj, starts the handler with
			// BeginInvoke, and keeps calling ShipThreading.b with syncObj and 10 until the result
			// completes. EndInvoke then finishes the call. Otherwise the handler runs on the
			// current thread.
			if (errorHandler != null) {
				UpsratesErrorEventArgs e = new UpsratesErrorEventArgs();
				e.Charset = ((ValueComparer)this.obj).w();
				e._ErrorCode = errorCode; e._Description = description;
				try {
					if (invoker != null && invoker.InvokeRequired) {
						lock (syncObj) {
							System.IAsyncResult ar = invoker.BeginInvoke(errorHandler, new object[] {this, e});
							while (!ar.IsCompleted) {
								ShipThreading.b(syncObj, 10);
							}
							invoker.EndInvoke(ar);
						}
					}
					else errorHandler(this, e);
				} catch (Exception ex) {
					// An exception from an error handler is wrapped with code -1 and a message
					// prefix and passed to the inner request. Unlike the other Fire methods, this
					// one does not raise OnError again.
					ServiceException eex = new ServiceException(ex, -1, "External application error: " + ex.Message);
					((ValueComparer)obj).J(eex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireNotification(string message) {
			if (notificationHandler != null) {
				UpsratesNotificationEventArgs e = new UpsratesNotificationEventArgs();
				e.Charset = ((ValueComparer)this.obj).w();
				e._Message = message;
				try {
					if (invoker != null && invoker.InvokeRequired) {
						lock (syncObj) {
							System.IAsyncResult ar = invoker.BeginInvoke(notificationHandler, new object[] {this, e});
							while (!ar.IsCompleted) {
								ShipThreading.b(syncObj, 10);
							}
							invoker.EndInvoke(ar);
						}
					}
					else notificationHandler(this, e);
				} catch (Exception ex) {
					ServiceException eex = new ServiceException(ex, -1, "External application error: " + ex.Message);
					// A handler failure is first reported to OnError. That handler is called
					// directly on the current thread, not through InvokeThrough, and its arguments
					// carry no Charset. The wrapped exception is then passed to the inner request.
					if (errorHandler != null) {
					UpsratesErrorEventArgs en = new UpsratesErrorEventArgs();
					en._ErrorCode = eex.R();
					en._Description = eex.b();
					errorHandler(this, en);
					}
					((ValueComparer)obj).J(eex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (sslServerAuthenticationHandler != null) {
				UpsratesSSLServerAuthenticationEventArgs e = new UpsratesSSLServerAuthenticationEventArgs();
				e.Charset = ((ValueComparer)this.obj).w();
				// accept is a one-element array used as an in-out flag. Its first slot seeds
				// e.Accept, so a caller must pass a non-null array with at least one element
				// whenever a handler is attached.
				e._CertEncodedB = certEncoded; e._CertSubject = certSubject; e._CertIssuer = certIssuer; e._Status = status; e._Accept = accept[0];
				try {
					if (invoker != null && invoker.InvokeRequired) {
						lock (syncObj) {
							System.IAsyncResult ar = invoker.BeginInvoke(sslServerAuthenticationHandler, new object[] {this, e});
							while (!ar.IsCompleted) {
							ShipThreading.b(syncObj, 10);
							}
							invoker.EndInvoke(ar);
						}
					}
					else sslServerAuthenticationHandler(this, e);
				} catch (Exception ex) {
					ServiceException eex = new ServiceException(ex, -1, "External application error: " + ex.Message);
					if (errorHandler != null) {
					UpsratesErrorEventArgs en = new UpsratesErrorEventArgs();
					en._ErrorCode = eex.R();
					en._Description = eex.b();
					errorHandler(this, en);
					}
					((ValueComparer)obj).J(eex);
				}
				// The handler's choice is written back even when the handler threw. For example,
				// if accept[0] was false and the handler set Accept to true before failing, the
				// caller still sees true.
				accept[0] = e._Accept;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (sslStatusHandler != null) {
				UpsratesSSLStatusEventArgs e = new UpsratesSSLStatusEventArgs();
				e.Charset = ((ValueComparer)this.obj).w();
				e._Message = message;
				try {
					if (invoker != null && invoker.InvokeRequired) {
						lock (syncObj) {
							System.IAsyncResult ar = invoker.BeginInvoke(sslStatusHandler, new object[] {this, e});
							while (!ar.IsCompleted) {
								ShipThreading.b(syncObj, 10);
							}
							invoker.EndInvoke(ar);
						}
					}
					else sslStatusHandler(this, e);
				} catch (Exception ex) {
					ServiceException eex = new ServiceException(ex, -1, "External application error: " + ex.Message);
					// Handler failures are handled the same way as in FireNotification: a direct
					// OnError call first, then the wrapped exception goes to the inner request.
					if (errorHandler != null) {
					UpsratesErrorEventArgs en = new UpsratesErrorEventArgs();
					en._ErrorCode = eex.R();
					en._Description = eex.b();
					errorHandler(this, en);
					}
					((ValueComparer)obj).J(eex);
				}
			}
		}

		#endregion
	}
	#endregion
}
