/*
 * Hosts an IPN engine object inside an ASP.NET control that feeds PayPal IPN form data to the
 * engine and triggers its verification call against a configurable URL. The constructor builds the
 * engine around a private sync object, sets a 30-second timeout and the default URL, then settles
 * licensing by one of four routes; every public method repeats a registry call once if none of
 * those routes set rtk_pass. Properties are pass-throughs that wrap engine values in public types
 * and convert ApiException to InPayPalIpnException. The three Fire methods raise the control's
 * events and hand handler exceptions, wrapped, back to the engine.
 */
namespace nsoftware.InPayPal
{
	using System;
	using System.ComponentModel; 
	using System.ComponentModel.Design;
	using System.Security;
	using System.Security.Permissions;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Runtime;
	using System.Runtime.CompilerServices;

		#region Ipn event arg classes.
		
		/// <summary>
		/// Error event data: FireError fills the internal fields before invoking handlers, and
		/// handlers can only read them. Charset is copied from the engine only in FireError; the
		/// error args built inside the other Fire methods leave it null.
		/// </summary>
		public class IpnErrorEventArgs : EventArgs
		{
			 
			
			new internal string Charset = null;
			
			
			
			
			public int ErrorCode
			{
				get { return _ErrorCode; }
			}
			
			
			
			public string Description
			{
				get { return _Description; }
			}
			
			
			
			internal int _ErrorCode = 0;
			internal string _Description = null;
			
			public IpnErrorEventArgs()
			{
			}
		}
		
		public class IpnSSLServerAuthenticationEventArgs : EventArgs
		{
			 
			
			new internal string Charset = null;
			
			
			
			
			/// <summary>
			/// Returns the very array the caller passed to FireSSLServerAuthentication, not a copy.
			/// </summary>
			public byte[] CertEncodedB
			{
				get { return _CertEncodedB; }
			}
			
			/// <summary>
			/// Computed on each read by passing the raw certificate bytes and the Charset set by
			/// FireSSLServerAuthentication to CertificateEncoder.s.
			/// </summary>
			public string CertEncoded
			{
				get
				{
					return App.Certificates.CertificateEncoder.s(this.CertEncodedB, this.Charset);
				}
			}
			
			
			public string CertSubject
			{
				get { return _CertSubject; }
			}
			
			
			
			public string CertIssuer
			{
				get { return _CertIssuer; }
			}
			
			
			
			public string Status
			{
				get { return _Status; }
			}
			
			
			
			/// <summary>
			/// The only writable member: its starting value comes from accept[0], and whatever a
			/// handler leaves here is copied back to the caller's array after the event.
			/// </summary>
			public bool Accept
			{
				get { return _Accept; }
				set { _Accept = value; }
			}
			
			
			internal byte[] _CertEncodedB = null;
			internal string _CertSubject = null;
			internal string _CertIssuer = null;
			internal string _Status = null;
			internal bool _Accept = false;
			
			public IpnSSLServerAuthenticationEventArgs()
			{
			}
		}
		
		public class IpnSSLStatusEventArgs : EventArgs
		{
			 
			
			new internal string Charset = null;
			
			
			
			
			public string Message
			{
				get { return _Message; }
			}
			
			 
			
			internal string _Message = null;
			
			public IpnSSLStatusEventArgs()
			{
			}
		}
		#endregion

	////////////////////////////////////////////////////////////////////////////
	// Ipn Class                                                              //
	////////////////////////////////////////////////////////////////////////////
	[DefaultEvent("OnSSLStatus")]
	[LicenseProvider(typeof(IpnExtraValues))]
	public class Ipn : System.Web.UI.Control, App.Certificates.IIpnListener, App.Certificates.IComponentSettings
	{
		/// <summary>
		/// Key passed to LockContext and UnlockContext; only a caller holding this same object can
		/// unlock the context the constructor swaps in.
		/// </summary>
		private static readonly object licenseManagerLock = new Object();
		
		private static object httpCtx;
		private static object GetHttpContextBase()
		{
			return HttpContext.Current;
		}
	
		/// <summary>
		/// Placeholders: {0} the control itself (through ToString), {1} its ID, {2} the credit text
		/// built in Render.
		/// </summary>
		private static string aspxRenderTemplate =
	      "<div style='display:inline-block;padding:4px;font:messagebox;color:buttontext;background-color:buttonface;"+
	      "border:solid 1px;border-color:buttonhighlight buttonshadow buttonshadow buttonhighlight;white-space:nowrap;'>"+
	      "<b>{0}</b> - {1}<br/>{2}</div>";

		/// <summary>
		/// Returns httpCtx when it holds a value, otherwise HttpContext.Current; any exception
		/// while reading is swallowed and reported as null, which the constructor treats as having
		/// no web request.
		/// </summary>
		private static object GetHttpContext()
		{
			try{
				if (httpCtx != null) return httpCtx;
				else return GetHttpContextBase();
			}catch{
				return null;
			}
		}	  
		
		/// <summary>
		/// Engine behind every property and method; it is created in the constructor and disposed
		/// by MyDispose.
		/// </summary>
		private App.Certificates.IpnMessage obj;
		/// <summary>
		/// Created once per control and given to the engine's constructor.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Runtime key given to the constructor or set through RuntimeLicense; it may stay null.
		/// </summary>
		private string rtk;
		/// <summary>
		/// License returned by LicenseManager.Validate on the constructor's last route only;
		/// MyDispose releases it.
		/// </summary>
		private License lob;
		
		#region Constructors and Destructor

		public Ipn() : this(null, null)
		{
		}

		public Ipn(string rtk) : this(null, rtk)
		{
		}
		
		public	Ipn(IContainer container) : this(container, null)
		{
		}
		
		/// <summary>
		/// Becomes true once a license route has registered the key; each public method checks it
		/// and, while false, calls LicenseRegistry.d with rtk before doing its work.
		/// </summary>
		private bool rtk_pass = false;
		
		public Ipn(IContainer container, string rtk) 
		{
			// Adding to the container happens first and outside the try, so the control is in the
			// container even if engine setup throws.
			if (container != null) container.Add(this);
			// An ApiException from engine setup is swallowed; if it comes from the IpnMessage
			// constructor, obj stays null.
			try
			{
				this.syncObj = new Object();
				this.obj = new App.Certificates.IpnMessage(this, this.syncObj);
				obj.ApplyBlocking(30);
				obj.SetUrl("https://www.paypal.com/cgi-bin/webscr");
			}
			catch(App.Certificates.ApiException){}
			
			// Four licensing routes, tried in order: IEngineState.q() returning true, a key passed
			// in, a live web request at runtime, and otherwise plain validation. Only the first
			// two set rtk_pass; the others leave the registry call to the first public method.
			if (App.Certificates.IEngineState.q())
			{
				rtk_pass = true;
			}
			else if (rtk != null)
			{
				this.rtk = rtk;
				App.Certificates.LicenseRegistry.d(17, typeof(Ipn), rtk);
				this.rtk_pass = true;
			}
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
			{
				// CurrentContext is process-wide, so locking on the LicenseManager type serializes
				// the swap between threads; Validate here reaches IpnExtraValues.GetLicense
				// through the LicenseProvider attribute, and any failure is ignored.
				lock(typeof(LicenseManager))
				{
					LicenseContext oldLicContext = LicenseManager.CurrentContext;
					try
					{
						LicenseManager.CurrentContext = new App.Certificates.RuntimeLicenseContext();
						LicenseManager.LockContext(licenseManagerLock);
						LicenseManager.Validate(typeof(Ipn), this);
					}
					catch (Exception)
					{}
					finally
					{
						// Unlock must come before restoring the old context, because setting
						// CurrentContext while it is locked throws InvalidOperationException.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = oldLicContext;
						
					}
				}
			}
			else
			{
				// Reached when there is no web request or the usage mode is not runtime; a
				// LicenseException from Validate escapes the constructor, and the returned License
				// is kept for disposal.
				lob = LicenseManager.Validate(typeof(Ipn), this);
			}
		}
		
	    private void MyDispose()
		{
			// lob is nulled after disposal so a second Dispose does not release it twice.
			if (lob != null)
			{
				lob.Dispose();
				lob = null;
			}
			if (obj != null) obj.Dispose();
		}
		
		[Category("IPN")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			get {
				// A cached non-empty key wins; otherwise the registry is asked for a key for Ipn
				// and the answer cached, and a failure leaves it null so "" is returned.
				if (this.rtk != null && this.rtk.Length > 0) return this.rtk;
				else
				{
					try
					{
						int rc = 0;
						this.rtk = App.Certificates.LicenseRegistry.J(17, typeof(Ipn), ref rc);
					}
					catch (Exception){}
					return this.rtk == null ? "" : this.rtk;
				}
			}
			set {
				// Null and empty values are ignored, and "-" clears the key: it is first stored
				// because its length is 1, then the next check resets rtk to null.
				if (value != null && value.Length > 0) this.rtk = value;
				if (value == "-") this.rtk = null;
			}
		}
		
		public override void Dispose()
		{
			// finally makes sure the base Control is disposed even when releasing the license or
			// engine throws.
			try
			{
				this.MyDispose();
			}
			finally
			{
				base.Dispose();
			}
		}
		
		protected override void Render(HtmlTextWriter output)
		{
			// Outside a live HTTP request the control draws a labelled box from
			// aspxRenderTemplate; during a request it writes no markup.
			if (HttpContext.Current == null)
			{
				output.Write(string.Format(Ipn.aspxRenderTemplate, this, ID, "PayPal Integrator 2016" + " from Example Components Ltd. - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
			}
		}

		#endregion
		
		#region BeginBlock Public Instance Properties
		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("PayPal Integrator 2016 - www.vendor.example")]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutIpnTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string About {
			get {
				return "PayPal Integrator 2016 [Build 6446]";
			}
			// Assignments are discarded, so About always reads the fixed build string.
			set {}
		}
#endregion
		
		#region BeginBlock Public Instance Events

        public delegate void OnErrorHandler(object sender, IpnErrorEventArgs e);
		
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			// Synchronized add and remove lock this instance, so concurrent subscriptions do not
			// lose handlers; the Fire methods read the delegate fields without that lock.
			[MethodImpl(MethodImplOptions.Synchronized)] add { this.axz += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { this.axz -= value; }
		}
		/// <summary>
		/// Backing delegate for OnError; FireSSLServerAuthentication and FireSSLStatus also invoke
		/// it to report failures of their own handlers.
		/// </summary>
		private OnErrorHandler axz = null;

	    public delegate void OnSSLServerAuthenticationHandler(object sender, IpnSSLServerAuthenticationEventArgs e);
		
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
			[MethodImpl(MethodImplOptions.Synchronized)] add { this.aya += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { this.aya -= value; }
		}
		private OnSSLServerAuthenticationHandler aya = null;

	    public delegate void OnSSLStatusHandler(object sender, IpnSSLStatusEventArgs e);
		
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus {
			[MethodImpl(MethodImplOptions.Synchronized)] add { this.ayb += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { this.ayb -= value; }
		}
		private OnSSLStatusHandler ayb = null;
		
		#endregion
		#region BeginBlock Public Instance Methods
		
		#region Intrastructure
		[Browsable(false)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot
		{
			// Both accessors go straight to the engine, the getter through IEngineState and the
			// setter through ProxySocket.SetOwner.
			get { return ((App.Certificates.IEngineState)this.obj).J(); }
			set { ((App.Certificates.ProxySocket)this.obj).SetOwner(value); }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description)
		{
			// With no OnError subscribers nothing is built or raised. A handler exception is not
			// rethrown: it is wrapped as an ApiException with code -1, for example "boom" becoming
			// "External application error: boom", and passed to the engine's w.
			if (this.axz != null)
			{
				IpnErrorEventArgs e = new IpnErrorEventArgs();
				e.Charset = ((App.Certificates.IEngineState)this.obj).C();
				e._ErrorCode = errorCode;
				e._Description = description;
				try 
				{
					this.axz.Invoke(this, e);
				}
				catch (Exception ex)
				{
					App.Certificates.ApiException upEx = new App.Certificates.ApiException(ex, -1, "External application error: " + ex.Message);
					this.obj.w(upEx);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
		{
			// accept is a one-element in/out array; it must hold at least one element when a
			// handler is attached, and is left untouched when none is.
			if (this.aya != null)
			{
				IpnSSLServerAuthenticationEventArgs e = new IpnSSLServerAuthenticationEventArgs();
				e.Charset = ((App.Certificates.IEngineState)this.obj).C();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
				try 
				{
					this.aya.Invoke(this, e);
				}
				catch (Exception ex)
				{
					App.Certificates.ApiException upEx = new App.Certificates.ApiException(ex, -1, "External application error: " + ex.Message);
					// When the handler throws, OnError subscribers are told first, using the
					// wrapped exception's K() and O() values, before the engine receives it.
					if (this.axz != null)
					{
						IpnErrorEventArgs exc = new IpnErrorEventArgs();
						exc._ErrorCode = upEx.K();
						exc._Description = upEx.O();
						this.axz.Invoke(this, exc);
					}
					this.obj.w(upEx);
				}
				// Runs after the catch too, so a decision a handler made before throwing is still
				// written back.
				accept[0] = e._Accept;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message)
		{
			// Same pattern as FireSSLServerAuthentication, without a value to write back.
			if (this.ayb != null)
			{
				IpnSSLStatusEventArgs e = new IpnSSLStatusEventArgs();
				e.Charset = ((App.Certificates.IEngineState)this.obj).C();
				e._Message = message;
				try 
				{
					this.ayb.Invoke(this, e);
				}
				catch (Exception ex)
				{
					App.Certificates.ApiException upEx = new App.Certificates.ApiException(ex, -1, "External application error: " + ex.Message);
					if (this.axz != null)
					{
						IpnErrorEventArgs exc = new IpnErrorEventArgs();
						exc._ErrorCode = upEx.K();
						exc._Description = upEx.O();
						this.axz.Invoke(this, exc);
					}
					this.obj.w(upEx);
				}
			}
		}
		#endregion

		#region Apply Annotated Attributes
		#region Address
		[Category("IPN")]
		[Description("The address of the buyer.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		public Address Address
		{
			get
			{
				try
				{
					App.Certificates.PostalAddress ptr = this.obj.Address();
					// A fresh wrapper is built on every read, or null when the engine has no
					// address; ShouldSerializeAddress returning false keeps designers from
					// persisting it.
					return ptr != null ? new Address(ptr) : null;
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeAddress()
		{
			return false;
		}
		#endregion

		#region Firewall
		[Category("IPN")]
		[Description("A set of properties related to firewall access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public Firewall Firewall
		{
			get
			{
				try
				{
					App.Certificates.FirewallHandle ptr = this.obj.GetProxySettings();
					return ptr != null ? new Firewall(ptr) : null;
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
			set
			{
				try
				{
					// Null clears the engine setting; a non-null Firewall is passed as its
					// unwrapped handle.
					obj.SetProxySettings(value != null ? value.Unwrap() : null);
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall()
        {
            // Reading Firewall here builds a wrapper and can throw InPayPalIpnException during
            // designer serialization.
            return !object.ReferenceEquals(this.Firewall, null);
        }
		#endregion

		#region FormVars
		[Category("IPN")]
		[Description("Form variables for the current request.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FormVarList FormVars
		{
			get
			{
				try
				{
					return new FormVarList(this.obj.IsFirewallListener(), false);
				}
				catch (App.Certificates.ApiException ex)
				{
					// Unlike the other members this wraps failures in the base InPayPalException,
					// so code catching only InPayPalIpnException will not see them.
					throw new InPayPalException(ex);
				}
			}
		}
		#endregion

		#region Payer
		[Category("IPN")]
		[Description("Details about the payer are described here.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		public IPNPayer Payer
		{
			get
			{
				try
				{
					App.Certificates.PayerInfo ptr = this.obj.Payer();
					return ptr != null ? new IPNPayer(ptr) : null;
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializePayer()
		{
			return false;
		}
		#endregion

		#region Payment
		[Category("IPN")]
		[Description("Payment contains details about the payment.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		public IPNPayment Payment
		{
			get
			{
				try
				{
					App.Certificates.PaymentDetails2 ptr = this.obj.Payment();
					return ptr != null ? new IPNPayment(ptr) : null;
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializePayment()
		{
			return false;
		}
		#endregion

		#region Proxy	
		[Category("IPN")]
		[Description("A set of properties related to proxy access.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Proxy Proxy
		{
			get
			{
				try
				{
					App.Certificates.ProxyBypassRules ptr = this.obj.iu();
					return ptr != null ? new Proxy(ptr) : null;
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
			set
			{
				try
				{
					// @in escapes the C# keyword so the engine member can be called.
					obj.@in(value != null ? value.Unwrap() : null);
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy()
        {
            return !object.ReferenceEquals(this.Proxy, null);
        }
		#endregion

		#region SSLAcceptServerCert		
		[Category("IPN")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Certificate SSLAcceptServerCert
		{
			get
			{
				try
				{
					App.Certificates.CertificateHandle ptr = this.obj.GetClientCertificate();
					return ptr != null ? new Certificate(ptr) : null;
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
			set
			{
				try
				{
					obj.SetClientCertificate(value != null ? value.Unwrap() : null);
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert()
		{
			// Persisted by designers only when a certificate is set; the check goes through the
			// getter, which builds a new Certificate.
			return this.SSLAcceptServerCert != null;
		}
		#endregion

		#region SSLCert		
		[Category("IPN")]
		[Description("The certificate to be used during SSL negotiation.")]
		[Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Certificate SSLCert
		{
			get
			{
				try
				{
					App.Certificates.CertificateHandle ptr = this.obj.GetSslCertificate();
					return ptr != null ? new Certificate(ptr) : null;
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
			set
			{
				try
				{
					obj.SetSslCertificate(value != null ? value.Unwrap() : null);
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert()
		{
			return this.SSLCert != null;
		}
		#endregion

		#region SSLServerCert	
		[Category("IPN")]
		[Description("The server certificate for the last established connection.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		public Certificate SSLServerCert
		{
			get
			{
				try
				{
					App.Certificates.CertificateHandle ptr = this.obj.GetLastServerCertificate();
					return ptr != null ? new Certificate(ptr) : null;
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert()
		{
			// Read-only and never persisted by designers.
			return false;
		}
		#endregion

		#region Idle
		[Category("IPN")]
		[Description("The current status of the component.")]
		[Browsable(true)]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public bool Idle
		{
			get
			{
				try
				{
					// Value comes from the engine's GetUseNtlmV2 through an HttpClient cast.
					return ((App.Certificates.HttpClient)this.obj).GetUseNtlmV2();
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		#endregion

		#region ItemName
		[Category("IPN")]
		[Description("Name of item purchased.")]
		[Browsable(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public string ItemName
		{
			get
			{
				try
				{
					return this.obj.ItemName();
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		#endregion

		#region ItemNumber
		
		[Category("IPN")]
		[Description("Identification or product number associated with the item purchased.")]
		[Browsable(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public string ItemNumber
		{
			get
			{
				try
				{
					return this.obj.ItemNumber();
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}		
		#endregion

		#region Memo
		[Category("IPN")]
		[Description("Note entered by customer when paying for item.")]
		[Browsable(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public string Memo
		{
			get
			{
				try
				{
					return this.obj.Memo();
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		#endregion

		#region Quantity
		[Category("IPN")]
		[Description("Quantity of items purchased.")]
		[Browsable(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public string Quantity
		{
			get
			{
				try
				{
					return this.obj.Quantity();
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		#endregion

		#region RecipientEmail
		[Category("IPN")]
		[Description("Primary email address of the payment recipient (the seller).")]
		[Browsable(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public string RecipientEmail
		{
			get
			{
				try
				{
					return this.obj.ReceiverEmail();
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		#endregion

		#region Response
		[Category("IPN")]
		[Description("Response to the verification.")]
		[Browsable(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public string Response
		{
			get
			{
				try
				{
					// Returns the engine's PayerName value.
					return this.obj.PayerName();
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		#endregion

		#region Timeout
		[Category("IPN")]
		[Description("A timeout for the component.")]
		[Browsable(true)]
		[DefaultValue(30)]
		public int Timeout
		{
			get
			{
				try
				{
					// Read through the ApiClientBase view of the engine; the setter goes through
					// ApplyBlocking, the same call the constructor uses to set 30, which matches
					// DefaultValue so designers skip it at that value.
					return ((App.Certificates.ApiClientBase)this.obj).w();
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
			set
			{
				try
				{
					obj.ApplyBlocking(value);
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		#endregion

		#region TransactionId
		[Category("IPN")]
		[Description("Id of the transaction for which the Instant Payment Notification was sent.")]
		[Browsable(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public string TransactionId
		{
			get
			{
				try
				{
					return this.obj.TxnId();
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		#endregion

		#region TransactionType
		[Category("IPN")]
		[Description("The type of transaction.")]
		[Browsable(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ReadOnly(true)]
		public string TransactionType
		{
			get
			{
				try
				{
					return this.obj.TxnType();
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}
		#endregion

		#region URL
		[Category("IPN")]
		[Description("URL to which an IPN verification request is sent.")]
		[Browsable(true)]
		[DefaultValue("https://www.paypal.com/cgi-bin/webscr")]
		public string URL
		{
			get
			{
				try
				{
					// The constructor sets this same URL, matching DefaultValue, so designers
					// persist it only after it is changed.
					return this.obj.GetUrl();
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
			set
			{
				try
				{
					obj.SetUrl(value);
				}
				catch(App.Certificates.ApiException ex)
				{
					throw new InPayPalIpnException(ex);
				}
			}
		}

		#endregion
		#endregion
		
		public void AddFormVar(string varName, string varValue)
		{		
			// rtk may still be null here when licensing went through LicenseManager; any exception
			// from LicenseRegistry.d propagates unwrapped, and because the flag is set only after
			// d returns, a failed call is retried on the next method.
			if (!rtk_pass)
			{
				App.Certificates.LicenseRegistry.d(17, typeof(Ipn), rtk);
				this.rtk_pass = true;
			}
	
			try
			{
				// Engine failures are rethrown as InPayPalIpnException, as in every method below.
				this.obj.q(varName, varValue);
			}
			catch (App.Certificates.ApiException ex)
			{
				throw new InPayPalIpnException(ex);
			}
		}
		
		public string Config(string configurationString)
		{		
			if (!rtk_pass)
			{
				App.Certificates.LicenseRegistry.d(17, typeof(Ipn), rtk);
				this.rtk_pass = true;
			}
	
			// Case-sensitive match: "NodeID" is answered by ConfigDefaults.d() without touching
			// the engine, while "nodeid" goes on to the engine's T.
			if (configurationString == "NodeID")
			{
				return App.Certificates.ConfigDefaults.d();
			}
			try
			{
				return ((App.Certificates.IEngineState)this.obj).T(configurationString);
			}
			catch (App.Certificates.ApiException ex)
			{
				throw new InPayPalIpnException(ex);
			}
		}
		
		public void DoEvents()
		{		
			if (!rtk_pass)
			{
				App.Certificates.LicenseRegistry.d(17, typeof(Ipn), rtk);
				this.rtk_pass = true;
			}
	
			try
			{
				this.obj.hp();
			}
			catch (App.Certificates.ApiException ex)
			{
				throw new InPayPalIpnException(ex);
			}
		}
		
		public void FillFormVars(string postdata)
		{		
			if (!rtk_pass)
			{
				App.Certificates.LicenseRegistry.d(17, typeof(Ipn), rtk);
				this.rtk_pass = true;
			}
	
			try
			{
				// postdata is handed to the engine's ParseIpnBody unchanged.
				this.obj.ParseIpnBody(postdata);
			}
			catch (App.Certificates.ApiException ex)
			{
				throw new InPayPalIpnException(ex);
			}
		}
		
		public string GetValue(string name)
		{		
			if (!rtk_pass)
			{
				App.Certificates.LicenseRegistry.d(17, typeof(Ipn), rtk);
				this.rtk_pass = true;
			}
	
			try
			{
				return this.obj.GetValue(name);
			}
			catch (App.Certificates.ApiException ex)
			{
				throw new InPayPalIpnException(ex);
			}
		}
		
		public void Interrupt()
		{		
			if (!rtk_pass)
			{
				App.Certificates.LicenseRegistry.d(17, typeof(Ipn), rtk);
				this.rtk_pass = true;
			}
	
			try
			{
				// Calls the engine's GetNtlmCredential and discards its result.
				this.obj.GetNtlmCredential();
			}
			catch (App.Certificates.ApiException ex)
			{
				throw new InPayPalIpnException(ex);
			}
		}
		
		public void Reset()
		{		
			if (!rtk_pass)
			{
				App.Certificates.LicenseRegistry.d(17, typeof(Ipn), rtk);
				this.rtk_pass = true;
			}
	
			try
			{
				// Delegates to the engine's Prepare.
				this.obj.Prepare();
			}
			catch (App.Certificates.ApiException ex)
			{
				throw new InPayPalIpnException(ex);
			}
		}
		
		public void VerifyIPN()
		{		
			if (!rtk_pass)
			{
				App.Certificates.LicenseRegistry.d(17, typeof(Ipn), rtk);
				this.rtk_pass = true;
			}
	
			try
			{
				// Delegates to VerifyWithPaypal on the engine.
				this.obj.VerifyWithPaypal();
			}
			catch (App.Certificates.ApiException ex)
			{
				throw new InPayPalIpnException(ex);
			}
		}

		#endregion

	}

	/// <summary>
	/// License provider for Ipn with the same logic as InvoiceExtraValues but registry number 17;
	/// LicenseManager.Validate in the Ipn constructor reaches it through the LicenseProvider
	/// attribute.
	/// </summary>
	internal sealed class IpnExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			int ret_code = 0;
			License fromCtx = null;
			string licenseKey;
			Ipn ctrl;
			
			if (null == context)
				return null;

			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				licenseKey = null;
				try
				{
					licenseKey = context.GetSavedLicenseKey(type, null);
				}
				catch (System.Security.SecurityException)
				{
				}
				
				if (licenseKey != null)			
				{
					fromCtx = new App.Certificates.LicenseData(Encoding.Default.GetBytes(licenseKey + "\0"));
					// Throws InvalidCastException if the licensed instance is not an Ipn; the key
					// goes into RuntimeLicense, which ignores null or empty values.
					ctrl = (Ipn)instance;
					
					ctrl.RuntimeLicense = licenseKey;
				}
				
				if (fromCtx != null)
				{
					return fromCtx;
				}
			}

			if (fromCtx == null)
			{
				licenseKey = null;
				try
				{
					licenseKey = App.Certificates.LicenseRegistry.J(17, type, ref ret_code);
				}
				catch (System.Exception)
				{
				}
				
				if (licenseKey != null)			
				{
					context.SetSavedLicenseKey(type, licenseKey);
				}
			}
			// A non-null License is returned even when no key was found, so Validate does not
			// raise LicenseException for a missing key.
			return new App.Certificates.LicenseData(null);
		}
	}
}
