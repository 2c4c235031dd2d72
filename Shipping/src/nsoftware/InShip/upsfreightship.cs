/*
 * Wraps a Shipping.Tracking.FreightShipmentRequest (held in obj) as a designer-friendly Component.
 * Each property forwards to obj: data objects are wrapped in the public detail classes, and a
 * ServiceException becomes an InShip exception. The constructor seeds obj's defaults and then runs
 * one of four license paths. Config, GetShipmentDocuments and Reset repeat the key validation
 * until it has passed once. The Fire* methods raise the four events, optionally marshalling to the
 * InvokeThrough control while holding syncObj, and route handler exceptions to OnError and
 * obj.ReportError.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using nsoftware.InShip;

namespace nsoftware.InShip{
	/// <summary>
	/// DefaultEvent names the event a designer wires up by default. LicenseProvider names the
	/// provider that LicenseManager.Validate consults on the constructor's last two license paths.
	/// </summary>
	[DefaultEvent("OnSSLStatus")]
	[LicenseProvider(typeof(UpsfreightshipExtraValues))]
public class Upsfreightship : System.ComponentModel.Component, Shipping.Tracking.ServiceHost, Shipping.Tracking.IConfigurable {
		/// <summary>
		/// Request object that every property, method and Fire* charset lookup goes through. It is
		/// created once in the constructor with this component as its host and with syncObj.
		/// </summary>
		private Shipping.Tracking.FreightShipmentRequest obj;
		/// <summary>
		/// Lock object shared with obj at construction. The Fire* methods hold it while they wait
		/// for a handler marshalled to the InvokeThrough thread.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Key passed to LicenseChecker.Validate. It is set by the string constructor or the
		/// RuntimeLicense setter, and filled on demand by the RuntimeLicense getter.
		/// </summary>
		private String rtk;
		/// <summary>
		/// License returned only on the constructor's final LicenseManager.Validate path. It stays
		/// null on every other path and is disposed in MyDispose.
		/// </summary>
		License lob;
		
		/// <summary>
		/// Static token for LicenseManager.LockContext and UnlockContext. The context can only be
		/// unlocked with the same object that locked it, so both calls share this one instance.
		/// </summary>
		static private object licenseManagerLock = 
			new object();
		#region GetHttpContext
		/// <summary>
		/// Always returns null, so GetHttpContext yields a non-null value only through httpCtx.
		/// </summary>
		static private object GetHttpContextBase()
		{
			return null;
		}
		
/// <summary>
/// When non-null, this value is returned by GetHttpContext ahead of the base lookup.
/// </summary>
static private object httpCtx = null;
		
		/// <summary>
		/// Any exception from the lookup is swallowed and reported as null. A non-null result sends
		/// the constructor down the runtime license-context path.
		/// </summary>
		static private object GetHttpContext()
		{
			try{
				return httpCtx ?? GetHttpContextBase();
			}catch{
				return null;
			}
		}
		#endregion
		/// <summary>
		/// All three shorter constructors forward to the two-argument constructor, passing null for
		/// whatever they omit.
		/// </summary>
		public Upsfreightship() : this(null, null) {}
		public Upsfreightship(string rtk) : this(null, rtk) {}
		public Upsfreightship(IContainer container) : this(container, null) {}
		/// <summary>
		/// Becomes true once a license check has passed or the environment reports itself licensed.
		/// While false, Config, GetShipmentDocuments and Reset validate rtk before doing any work.
		/// </summary>
		bool rtk_pass = false;
		public Upsfreightship(IContainer container, string rtk) {
			// Adding the component to a non-null container sites it there, so disposing the
			// container also disposes this component.
			if (container != null){
				container.Add(this);
			}
			// The seeded values match the DefaultValue attributes on the string and Timeout
			// properties: empty text, and 60 for Timeout. A ServiceException from any setter is
			// swallowed, and the setters after it in this block are skipped.
			try {
			syncObj = new object();
			obj = new Shipping.Tracking.FreightShipmentRequest(this, syncObj);
			obj.SetCodPayorType(0);
			obj.SetCodTotalAmount("");
			obj.SetCodType(0);
			obj.SetHandlingUnit("");
			obj.SetHazMatContactName("");
			obj.SetHazMatContactPhone("");
			obj.SetServiceCode(0);
			obj.SetTimeout(60);
			}
			catch(Shipping.Tracking.ServiceException e) {}
			
			// License paths, tried in this order. If IsLicensed is true, the check passes at once.
			// Otherwise an explicit key is validated. Otherwise, with a non-null context at
			// runtime, validation runs under a temporary license context. Failing all of those,
			// LicenseManager.Validate runs and its License is kept in lob. Only the first two
			// paths set rtk_pass.
			if (Shipping.Tracking.ValueComparer.IsLicensed()){			
				rtk_pass = true;
			}
			else if(rtk != null)
			{
				this.rtk = rtk;
				// No catch surrounds this call, so any exception it throws leaves the constructor.
				// rtk_pass is set only after it returns.
				Shipping.Tracking.LicenseChecker.Validate(36,typeof(Upsfreightship),rtk);
				rtk_pass = true;
			}
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
			{
				// CurrentContext is process-wide, so swapping it is serialized on the
				// LicenseManager type. Exceptions from validation are swallowed here and rtk_pass
				// stays false, which means the public methods validate rtk on their first call.
				lock (typeof(System.ComponentModel.LicenseManager))
				{
					LicenseContext savedContext = LicenseManager.CurrentContext;
					try
					{						
						LicenseManager.CurrentContext = new Shipping.Tracking.RuntimeLicenseContext();
						LicenseManager.LockContext(licenseManagerLock);
						LicenseManager.Validate(typeof (Upsfreightship), this);
					}
					catch (System.Exception e){}
					finally
					{
						// The context must be unlocked before CurrentContext is restored:
						// LicenseManager rejects a CurrentContext change while the context is
						// locked. The finally block also ensures the saved context comes back even
						// when validation throws.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = savedContext;
					}
				}
			}
			else lob = LicenseManager.Validate(typeof(Upsfreightship), this);
		}
		
		/// <summary>
		/// lob is disposed and cleared first, then obj is disposed. Both steps check for null, so a
		/// partly built instance can still be disposed.
		/// </summary>
		private void MyDispose() {
			if (lob != null){ lob.Dispose(); lob = null; }
			if (obj != null) obj.Dispose();
		}
		
		#region Properties
		/// <summary>
		/// Hidden from the property grid but serialized as content, so a key assigned at design
		/// time can be persisted with the component.
		/// </summary>
		[Browsable(false)]
		[DefaultValue("")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[Category("UPSFreightShip")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			get { 
				// A non-empty stored key wins. Otherwise LicenseChecker.GetRuntimeKey supplies
				// one: its exceptions are swallowed, its flld out value is ignored, and a null
				// result is returned as "".
				if(rtk != null && rtk.Length > 0) return rtk; 
        			try{
					int flld = 0;
					rtk = Shipping.Tracking.LicenseChecker.GetRuntimeKey(36,typeof(Upsfreightship),ref flld);
				} 
				catch (System.Exception e) {}
				return (rtk == null) ? "" : rtk; 
			}
			set { 
				// Null or empty assignments are ignored. "-" clears the key: it is first stored
				// (length 1), then the next line resets rtk to null, so the next get regenerates
				// the key through GetRuntimeKey.
				if ((value != null) && (value.Length > 0)) rtk = value;
				if (value == "-") rtk = null;
			}
		}
		#endregion
		/// <summary>
		/// MyDispose runs in try and base.Dispose runs in finally, so the Component base cleanup
		/// still happens if releasing lob or obj throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try { MyDispose(); }
			finally { base.Dispose(disposing); }
		}

		#region About
		[Editor(typeof(AboutUpsfreightshipTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("Shipping Integrator 2016 - www.shipvendor.example")]
		[ParenthesizePropertyName(true)]
		public string About {
			// The getter returns a fixed string and the setter discards every assignment, so the
			// property always reads the same value.
			get { return "Shipping Integrator 2016 [Build 6486]"; }
			set { }
		}
		#endregion

		#region AboutUpsfreightshipTypeEditor
		/// <summary>
		/// Gives the About editor this component's type through ComponentType.
		/// </summary>
		class AboutUpsfreightshipTypeEditor : nsoftware.InShip.ComponentAboutUITypeEditor 
		{
			public override Type ComponentType {
				get {return typeof(Upsfreightship);}
			}
		}
		#endregion
		#region Methods
		#endregion

		#region Events
		#region OnError
		  /// <summary>
		  /// Handler signature shared by the OnError event and the direct cam calls made inside the
		  /// other Fire* methods.
		  /// </summary>
		  public delegate void OnErrorHandler(object sender, UpsfreightshipErrorEventArgs e);
		  
		/// <summary>
		/// Holds the OnError handlers. Besides FireError, FireNotification,
		/// FireSSLServerAuthentication and FireSSLStatus call it directly when their own handler
		/// throws.
		/// </summary>
		OnErrorHandler cam;
		
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			// Synchronized locks this instance for the duration of each add and remove, so
			// concurrent subscriptions don't lose handlers when the delegate is combined.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				cam += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				
				cam -= value;
				
			}
		}
		#endregion
		#region OnNotification
		  public delegate void OnNotificationHandler(object sender, UpsfreightshipNotificationEventArgs e);
		  
		/// <summary>
		/// Holds OnNotification handlers. FireNotification does nothing while it is null.
		/// </summary>
		OnNotificationHandler can;
		
		[Description("Notification returned by the server upon successful request (if applicable).")]
		public event OnNotificationHandler OnNotification {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				can += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				
				can -= value;
				
			}
		}
		#endregion
		#region OnSSLServerAuthentication
		  public delegate void OnSSLServerAuthenticationHandler(object sender, UpsfreightshipSSLServerAuthenticationEventArgs e);
		  
		/// <summary>
		/// Holds OnSSLServerAuthentication handlers. While it is null, FireSSLServerAuthentication
		/// leaves the caller's accept flag untouched.
		/// </summary>
		OnSSLServerAuthenticationHandler cao;
		
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				cao += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				
				cao -= value;
				
			}
		}
		#endregion
		#region OnSSLStatus
		  public delegate void OnSSLStatusHandler(object sender, UpsfreightshipSSLStatusEventArgs e);
		  
		/// <summary>
		/// Holds OnSSLStatus handlers. FireSSLStatus does nothing while it is null.
		/// </summary>
		OnSSLStatusHandler cap;
		
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				cap += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				
				cap -= value;
				
			}
		}
		#endregion		
#endregion
		/// <summary>
		/// When set to a control whose InvokeRequired is true, each Fire* method runs the handlers
		/// on that control's thread instead of the calling thread.
		/// </summary>
		[DefaultValue(null)]
		[Browsable(true)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public Control InvokeThrough {
			get { return invoker; }
			set { invoker = value; }
			}
		private Control invoker;
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			// Both accessors go straight to obj: reads use its GetSyncRoot, writes go through its
			// IShipSync interface.
			get { return obj.GetSyncRoot(); }
			set { ((Shipping.Tracking.IShipSync)obj).SetSyncRoot(value); }
		}

		/// <summary>
		/// Event args take obj's charset before the handlers run. Exceptions from handlers, or from
		/// marshalling, are wrapped with code -1 and passed to obj.ReportError. Unlike the other
		/// Fire* methods, OnError is not raised again for its own failure.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if(cam!=null) {
				UpsfreightshipErrorEventArgs ecam = new UpsfreightshipErrorEventArgs();
				ecam.Charset=((Shipping.Tracking.ValueComparer)obj).GetCharset();
				ecam._ErrorCode=errorCode;
				ecam._Description=description;
				try {
					if (invoker != null && invoker.InvokeRequired) {
						lock(syncObj){
							// BeginInvoke queues the handlers on the control's thread. The loop
							// then polls IsCompleted in 10 ms waits on syncObj, so this call
							// blocks until the handlers finish.
							IAsyncResult ar = invoker.BeginInvoke(cam, new object[] {this, ecam});
							while (!ar.IsCompleted) Shipping.Tracking.ShipThreading.Wait(syncObj, 10);
							// EndInvoke rethrows any exception the handlers raised on the
							// control's thread, which lets the catch below convert it just like a
							// direct call.
							invoker.EndInvoke(ar);
						}
					}
					else cam(this, ecam);
				}
				catch (System.Exception e) {
					// For example, a handler throwing "boom" becomes a ServiceException with code
					// -1 and the description "External application error: boom".
					Shipping.Tracking.ServiceException ex = new Shipping.Tracking.ServiceException(e, -1, "External application error: " + e.Message);
					((Shipping.Tracking.ValueComparer)obj).ReportError(ex);
				}
			}
		}
		
		/// <summary>
		/// Same dispatch as FireError. If a handler fails, OnError is raised first and ReportError
		/// runs afterwards.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void FireNotification(string message) {
			if(can!=null) {
				UpsfreightshipNotificationEventArgs ecan = new UpsfreightshipNotificationEventArgs();
				ecan.Charset=((Shipping.Tracking.ValueComparer)obj).GetCharset();
				ecan._Message=message;
				try {	
					if (invoker != null && invoker.InvokeRequired) {
						lock(syncObj){
							IAsyncResult ar = invoker.BeginInvoke(can, new object[] {this, ecan});
							while (!ar.IsCompleted) Shipping.Tracking.ShipThreading.Wait(syncObj, 10);
							invoker.EndInvoke(ar);
						}
					}
					else can(this, ecan);
				}
				catch (System.Exception e) {
					Shipping.Tracking.ServiceException ex = new Shipping.Tracking.ServiceException(e, -1, "External application error: " + e.Message);
					// This OnError call runs directly on the current thread, not through
					// InvokeThrough, and its args carry no Charset.
					if(cam!=null){
						UpsfreightshipErrorEventArgs eerr = new UpsfreightshipErrorEventArgs();
						eerr._ErrorCode =ex.GetErrorCode();
						eerr._Description =ex.GetDescription();
						cam(this, eerr);
					}
					((Shipping.Tracking.ValueComparer)obj).ReportError(ex);
				}
			}
		}
		
		/// <summary>
		/// accept is an in/out flag in a single-element array. Element 0 seeds the args' Accept
		/// value, and the handler's final choice is written back. A handler is only needed when cao
		/// is non-null, and then accept must hold at least one element.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if(cao!=null) {
				UpsfreightshipSSLServerAuthenticationEventArgs ecao = new UpsfreightshipSSLServerAuthenticationEventArgs();
				ecao.Charset=((Shipping.Tracking.ValueComparer)obj).GetCharset();
				ecao._CertEncodedB=certEncoded;
				ecao._CertSubject=certSubject;
				ecao._CertIssuer=certIssuer;
				ecao._Status=status;
				ecao._Accept=accept[0];
				try {
					if (invoker != null && invoker.InvokeRequired) {
						lock(syncObj){
							IAsyncResult ar = invoker.BeginInvoke(cao, new object[] {this, ecao});
							while (!ar.IsCompleted) Shipping.Tracking.ShipThreading.Wait(syncObj, 10);
							invoker.EndInvoke(ar);
						}
					}
					else cao(this, ecao);
				}
				catch (System.Exception e) {
					Shipping.Tracking.ServiceException ex = new Shipping.Tracking.ServiceException(e, -1, "External application error: " + e.Message);
					if(cam!=null){
						UpsfreightshipErrorEventArgs eerr = new UpsfreightshipErrorEventArgs();
						eerr._ErrorCode =ex.GetErrorCode();
						eerr._Description =ex.GetDescription();
						cam(this, eerr);
					}
					((Shipping.Tracking.ValueComparer)obj).ReportError(ex);
				}
				// The write-back sits after the try/catch, so whatever the handler set before
				// failing is still returned to the caller.
				accept[0]=ecao._Accept;
			}
		}
		
		/// <summary>
		/// Same dispatch and failure handling as FireNotification, for secure-connection progress
		/// messages.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if(cap!=null) {
				UpsfreightshipSSLStatusEventArgs ecap = new UpsfreightshipSSLStatusEventArgs();
				ecap.Charset=((Shipping.Tracking.ValueComparer)obj).GetCharset();
				ecap._Message=message;
				try {	
					if (invoker != null && invoker.InvokeRequired) {
						lock(syncObj){
							IAsyncResult ar = invoker.BeginInvoke(cap, new object[] {this, ecap});
							while (!ar.IsCompleted) Shipping.Tracking.ShipThreading.Wait(syncObj, 10);
							invoker.EndInvoke(ar);
						}
					}
					else cap(this, ecap);
				}
				catch (System.Exception e) {
					Shipping.Tracking.ServiceException ex = new Shipping.Tracking.ServiceException(e, -1, "External application error: " + e.Message);
					if(cam!=null){
						UpsfreightshipErrorEventArgs eerr = new UpsfreightshipErrorEventArgs();
						eerr._ErrorCode =ex.GetErrorCode();
						eerr._Description =ex.GetDescription();
						cam(this, eerr);
					}
					((Shipping.Tracking.ValueComparer)obj).ReportError(ex);
				}
			}
		}
		#region Charges
		/// <summary>
		/// Read-only collection. Each get wraps obj's current charge list in a new
		/// ChargeDetailList. Like the other collection getters, it converts failures to
		/// InShipException, not InShipUpsfreightshipException.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Collection of shipment charges.")]
		[Category("UPSFreightShip")]
		public ChargeDetailList Charges {
			get { try { return new ChargeDetailList(obj.GetCharges(),false); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipException(ex); } }
		}
		#endregion
		#region CODRemitToAddress
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Specifies the contact address detail of the contact to whom to send COD funds. If not specified, sender address will be used.")]
		[Category("UPSFreightShip")]
		public AddressDetail CODRemitToAddress {
			// Object-property pattern used by the properties that follow. The getter returns null
			// when obj holds none, and otherwise a fresh AddressDetail around obj's data. The
			// setter unwraps the value, and null clears obj's value.
			get { try { Shipping.Tracking.AddressInfo r2469 = obj.GetCodRemitToAddress(); return (r2469 != null) ? new AddressDetail(r2469) : null; } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetCodRemitToAddress((value!=null)?value.Unwrap():null); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		
		/// <summary>
		/// The designer persists the value only when it is non-null. The check runs the full
		/// getter, so a failing getter throws here too.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeCODRemitToAddress() { return (CODRemitToAddress != null); }
		#endregion
		#region CODRemitToContact
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Specifies the contact detail of the contact to whom to send COD funds. If not specified, funds will be sent to the sender.")]
		[Category("UPSFreightShip")]
		public ContactDetail CODRemitToContact {
			// The getter maps null to null and otherwise returns a new ContactDetail. The setter
			// stores the unwrapped contact, or null.
			get { try { Shipping.Tracking.ContactAddress r2469 = obj.GetCodRemitToContact(); return (r2469 != null) ? new ContactDetail(r2469) : null; } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetCodRemitToContact((value!=null)?value.Unwrap():null); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeCODRemitToContact() { return (CODRemitToContact != null); }
		#endregion
		#region Commodities
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Collection of commodity items of the shipment.")]
		[Category("UPSFreightShip")]
		public CommodityDetailList Commodities {
			// Each get wraps obj's commodity list in a new CommodityDetailList, passing false as
			// the second argument.
			get { try { return new CommodityDetailList(obj.GetCommodities(),false); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipException(ex); } }
		}
		#endregion
		#region Documents
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Collection of information about each of the requested documents.")]
		[Category("UPSFreightShip")]
		public DocumentInfoList Documents {
			// The list is reached through obj's RequestBase interface rather than directly.
			get { try { return new DocumentInfoList(((Shipping.Tracking.RequestBase)obj).GetDocuments(),false); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipException(ex); } }
		}
		#endregion
		#region Firewall
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("A set of properties related to firewall access.")]
		[Category("UPSFreightShip")]
		public Firewall Firewall {
			// Follows the same wrap and unwrap pattern, with FirewallData converted to and from
			// Firewall.
			get { try { Shipping.Tracking.FirewallData r2402 = obj.GetFirewall(); return (r2402 != null) ? new Firewall(r2402) : null; } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetFirewall((value!=null)?value.Unwrap():null); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() { return (this.Firewall != null); }
		#endregion
		#region Notify
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Collection of e-mail notifications to be sent.")]
		[Category("UPSFreightShip")]
		public NotifyDetailList Notify {
			// Hidden from the property grid. Each get wraps obj.GetNotifications in a new
			// NotifyDetailList.
			get { try { return new NotifyDetailList(obj.GetNotifications(),false); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipException(ex); } }
		}
		#endregion
		#region OverSeasLeg
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Identifies the OverSeasLeg detail. Required when origin or destination is Hawaii, Alaska, and Puerto Rico.")]
		[Category("UPSFreightShip")]
		public OverSeasLegDetail OverSeasLeg {
			// Backed by obj's SummaryTotals value, which is wrapped as an OverSeasLegDetail.
			get { try { Shipping.Tracking.SummaryTotals r2469 = obj.GetOverSeasLeg(); return (r2469 != null) ? new OverSeasLegDetail(r2469) : null; } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetOverSeasLeg((value!=null)?value.Unwrap():null); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeOverSeasLeg() { return (OverSeasLeg != null); }
		#endregion
		#region Payor
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Identifies the payor of transportation charges for the shipment.")]
		[Category("UPSFreightShip")]
		public PayorDetail Payor {
			get { try { Shipping.Tracking.PayorData r2469 = obj.GetPayor(); return (r2469 != null) ? new PayorDetail(r2469) : null; } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetPayor((value!=null)?value.Unwrap():null); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializePayor() { return (Payor != null); }
		#endregion
		#region PickupRequester
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Identifies the pickup requester's contact info. Used with the EarliestPickupTime and LatestPickupTime configuration settings.")]
		[Category("UPSFreightShip")]
		public ContactDetail PickupRequester {
			// Maps to obj's Requester accessors. The property name differs from the getter and
			// setter it calls.
			get { try { Shipping.Tracking.ContactAddress r2469 = obj.GetRequester(); return (r2469 != null) ? new ContactDetail(r2469) : null; } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetRequester((value!=null)?value.Unwrap():null); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializePickupRequester() { return (PickupRequester != null); }
		#endregion
		#region Proxy
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("A set of properties related to proxy access.")]
		[Category("UPSFreightShip")]
		public Proxy Proxy {
			// Follows the same pattern for proxy settings: ProxyData is wrapped as Proxy, and null
			// passes through both ways.
			get { try { Shipping.Tracking.ProxyData r2402 = obj.GetProxy(); return (r2402 != null) ? new Proxy(r2402) : null; } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetProxy((value!=null)?value.Unwrap():null); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() { return (this.Proxy != null); }
		#endregion
		#region RecipientAddress
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Identifies the recipient's address.")]
		[Category("UPSFreightShip")]
		public AddressDetail RecipientAddress {
			// The getter reads through obj's ApiClientBase interface, while the setter calls obj
			// directly.
			get { try { Shipping.Tracking.AddressInfo r2469 = ((Shipping.Tracking.ApiClientBase)obj).GetRecipientAddress(); return (r2469 != null) ? new AddressDetail(r2469) : null; } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetRecipientAddress((value!=null)?value.Unwrap():null); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeRecipientAddress() { return (RecipientAddress != null); }
		#endregion
		#region RecipientContact
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Identifies the recipient's contact info.")]
		[Category("UPSFreightShip")]
		public ContactDetail RecipientContact {
			// The recipient contact is wrapped as ContactDetail, and null is kept as null in both
			// directions.
			get { try { Shipping.Tracking.ContactAddress r2469 = obj.GetRecipientContact(); return (r2469 != null) ? new ContactDetail(r2469) : null; } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetRecipientContact((value!=null)?value.Unwrap():null); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeRecipientContact() { return (RecipientContact != null); }
		#endregion
		#region References
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Collection of reference numbers for the shipment.")]
		[Category("UPSFreightShip")]
		public ReferenceDetailList References {
			// Unlike the other collection wrappers, this one passes true as the second argument,
			// and is serialized as Visible rather than Content.
			get { try { return new ReferenceDetailList(((Shipping.Tracking.RequestBase)obj).GetReferences(),true); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipException(ex); } }
		}
		#endregion
		#region SenderAddress
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Identifies the sender's address.")]
		[Category("UPSFreightShip")]
		public AddressDetail SenderAddress {
			// The getter wraps obj's sender address in a new AddressDetail each time. The setter
			// stores the unwrapped value.
			get { try { Shipping.Tracking.AddressInfo r2469 = obj.GetSenderAddress(); return (r2469 != null) ? new AddressDetail(r2469) : null; } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetSenderAddress((value!=null)?value.Unwrap():null); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeSenderAddress() { return (SenderAddress != null); }
		#endregion
		#region SenderContact
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Identifies the sender's contact info.")]
		[Category("UPSFreightShip")]
		public ContactDetail SenderContact {
			// The sender contact follows the same null-preserving wrap and unwrap pattern.
			get { try { Shipping.Tracking.ContactAddress r2469 = obj.GetSenderContact(); return (r2469 != null) ? new ContactDetail(r2469) : null; } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetSenderContact((value!=null)?value.Unwrap():null); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeSenderContact() { return (SenderContact != null); }
		#endregion
		#region SSLAcceptServerCert
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Category("UPSFreightShip")]
		public Certificate SSLAcceptServerCert {
			// The certificate is wrapped and unwrapped like the other object properties, with
			// CertificateData held by obj.
			get { try { Shipping.Tracking.CertificateData r2469 = obj.GetSslAcceptServerCert(); return (r2469 != null) ? new Certificate(r2469) : null; } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetSslAcceptServerCert((value!=null)?value.Unwrap():null); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return (SSLAcceptServerCert != null); }
		#endregion
		#region SSLCert
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Description("The certificate to be used during SSL negotiation.")]
		[Category("UPSFreightShip")]
		public Certificate SSLCert {
			// The client certificate uses the same wrap and unwrap as SSLAcceptServerCert.
			get { try { Shipping.Tracking.CertificateData r2469 = obj.GetSslCert(); return (r2469 != null) ? new Certificate(r2469) : null; } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetSslCert((value!=null)?value.Unwrap():null); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return (SSLCert != null); }
		#endregion
		#region SSLServerCert
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The server certificate for the last established connection.")]
		[ReadOnly(true)]
		[Category("UPSFreightShip")]
		public Certificate SSLServerCert {
			// Read-only. It reports obj's server certificate, or null when obj holds none.
			get { try { Shipping.Tracking.CertificateData r2469 = obj.GetSslServerCert(); return (r2469 != null) ? new Certificate(r2469) : null; } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		
		/// <summary>
		/// Returns false unconditionally, so the designer never persists this read-only
		/// certificate.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false; }
		#endregion
		#region UPSAccount
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Login information for UPS.")]
		[Category("UPSFreightShip")]
		public UPSAccount UPSAccount {
			// Account data is wrapped as UPSAccount, and null passes through unchanged.
			get { try { Shipping.Tracking.UpsAccountData r2469 = obj.GetUpsAccount(); return (r2469 != null) ? new UPSAccount(r2469) : null; } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetUpsAccount((value!=null)?value.Unwrap():null); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeUPSAccount() { return (this.UPSAccount != null); }
		#endregion
		#region BillableWeight
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Represents the billable weight associated with the shipment.")]
		[Category("UPSFreightShip")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string BillableWeight {
			// Read-only and hidden from serialization. The value is the string obj currently
			// holds.
			get { try { return obj.GetBillableWeight(); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		#endregion
		#region BOLID
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The retrieval key for the stored BOL (Bill of Lading).")]
		[Category("UPSFreightShip")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string BOLID {
			// Backed by obj's confirmation number, not a field with a matching name.
			get { try { return obj.GetConfirmationNumber(); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		#endregion
		#region CODPayorType
		[Browsable(true)]
		[DefaultValue(UpsfreightshipCODPayorTypes.fcodptCollect)]
		[Description("The type of payment that will be used for the COD payment.")]
		[Category("UPSFreightShip")]
		public UpsfreightshipCODPayorTypes CODPayorType {
			// The int from obj is cast to the enum without a range check, so a value with no named
			// member passes through unchanged. The setter sends the enum's integer value.
			get { try { return (UpsfreightshipCODPayorTypes) obj.GetCodPayorType(); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetCodPayorType((int)value); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		#endregion
		#region CODTotalAmount
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The total amount of additional fees.")]
		[Category("UPSFreightShip")]
		public string CODTotalAmount {
			// The amount is kept as a string and passed to obj as given.
			get { try { return obj.GetCodTotalAmount(); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetCodTotalAmount(value); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		#endregion
		#region CODType
		[Browsable(true)]
		[DefaultValue(UpsfreightshipCODTypes.fcodtsCertifiedCheck)]
		[Description("The code that indicates the type of funds that will be used for the COD payment.")]
		[Category("UPSFreightShip")]
		public UpsfreightshipCODTypes CODType {
			// Same unchecked int and enum conversion as CODPayorType.
			get { try { return (UpsfreightshipCODTypes) obj.GetCodType(); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetCodType((int)value); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		#endregion
		#region DimensionalWeight
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Represents the dimensional weight associated with the shipment.")]
		[Category("UPSFreightShip")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DimensionalWeight {
			// Read-only text from obj, hidden from serialization.
			get { try { return obj.GetDimensionalWeight(); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		#endregion
		#region HandlingUnit
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Describe the Handling Units (Movable Pieces) in this Shipment.")]
		[Category("UPSFreightShip")]
		public string HandlingUnit {
			// Plain string passthrough. The constructor seeds it with an empty string.
			get { try { return obj.GetHandlingUnit(); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetHandlingUnit(value); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		#endregion
		#region HazMatContactName
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Identifies the contact name for questions of the hazardous materials. Required when any commodity  is marked as a hazardous material.")]
		[Category("UPSFreightShip")]
		public string HazMatContactName {
			// Plain passthrough to obj. The constructor seeds an empty value.
			get { try { return obj.GetHazMatContactName(); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetHazMatContactName(value); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		#endregion
		#region HazMatContactPhone
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Identifies the contact phone for questions of the hazardous materials. Required when any commodity  is marked as a hazardous material.")]
		[Category("UPSFreightShip")]
		public string HazMatContactPhone {
			// Plain passthrough to obj. The constructor seeds an empty value.
			get { try { return obj.GetHazMatContactPhone(); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetHazMatContactPhone(value); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		#endregion
		#region ServiceType
		[Browsable(true)]
		[DefaultValue(UpsfreightshipServiceTypes.stUPSFreight)]
		[Description("The service selected for the shipment.")]
		[Category("UPSFreightShip")]
		public UpsfreightshipServiceTypes ServiceType {
			// Backed by obj's service code: the enum is cast to and from int with no validation.
			get { try { return (UpsfreightshipServiceTypes) obj.GetServiceCode(); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetServiceCode((int)value); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		#endregion
		#region ShipmentNumber
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The shipment number assigned to the shipment.")]
		[Category("UPSFreightShip")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ShipmentNumber {
			// Read-only shipment number taken from obj.
			get { try { return obj.GetShipmentNumber(); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		#endregion
		#region Timeout
		[Browsable(true)]
		[DefaultValue(60)]
		[Description("A timeout for the component.")]
		[Category("UPSFreightShip")]
		public int Timeout {
			// The getter reads through obj's TimeoutSettings interface, while the setter calls obj
			// directly. The constructor seeds 60.
			get { try { return ((Shipping.Tracking.TimeoutSettings)obj).GetTimeout(); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
			set { try { obj.SetTimeout(value); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		#endregion
		#region TotalCharge
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Represents the total shipment charge.")]
		[Category("UPSFreightShip")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TotalCharge {
			// Read-only total charge text from obj, hidden from serialization.
			get { try { return obj.GetTotalCharge(); } catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); } }
		}
		#endregion
		/// <summary>
		/// If the key validation throws, rtk_pass stays false, so the next call to any of the three
		/// methods validates again.
		/// </summary>
		public string Config(string configurationString){
			if (!rtk_pass) {
				Shipping.Tracking.LicenseChecker.Validate(36,typeof(Upsfreightship),rtk);
				rtk_pass = true;
			}
			// An exact, case-sensitive match on "NodeID" is answered by ConfigDefaults without
			// touching obj. Every other string goes to obj.Configure through its ValueComparer
			// view.
			if (configurationString == "NodeID"){ 
				return Shipping.Tracking.ConfigDefaults.GetNodeId(); 
			}
			else try { return ((Shipping.Tracking.ValueComparer)obj).Configure(configurationString); }
			catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); }
		}
		/// <summary>
		/// After the license check, this only calls obj.RequestShipment. A ServiceException is
		/// rethrown as InShipUpsfreightshipException.
		/// </summary>
		public void GetShipmentDocuments() {
			if (!rtk_pass) {
				Shipping.Tracking.LicenseChecker.Validate(36,typeof(Upsfreightship),rtk);
				rtk_pass = true;
			}
			try { obj.RequestShipment(); }
			catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); }
		}
		/// <summary>
		/// Forwards to obj.Reset after the same one-time license check used by Config and
		/// GetShipmentDocuments.
		/// </summary>
		public void Reset() {
			if (!rtk_pass) {
				Shipping.Tracking.LicenseChecker.Validate(36,typeof(Upsfreightship),rtk);
				rtk_pass = true;
			}
			try { obj.Reset(); }
			catch(Shipping.Tracking.ServiceException ex) { throw new InShipUpsfreightshipException(ex); }
		}
	}
}
