/*
 * Exposes a PayPal mass-payment request as an ASP.NET Control. A single library MassPayRequest
 * held in obj does the work: each property and method forwards to it and turns a library
 * ApiException into a component exception. The constructor creates obj, seeds its defaults and
 * then settles licensing by one of four routes, recording success in rtk_pass. Every public method
 * rechecks rtk_pass before touching obj. The library reports back through FireError,
 * FireSSLServerAuthentication and FireSSLStatus, which fill the event-args classes declared here.
 * MasspayExtraValues is the LicenseProvider that LicenseManager consults for this type.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Text;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Caching;
using System.Web.UI;


namespace nsoftware.InPayPal {
	/// <summary>
	/// Read-only view handed to OnError handlers; FireError fills the internal fields before
	/// raising the event.
	/// </summary>
	public class MasspayErrorEventArgs : EventArgs {
		public int ErrorCode { get { return _ErrorCode;}  }
		public string Description { get { return _Description;}  }

		internal String Charset = null;
		internal int _ErrorCode = 0;
		internal String _Description = null;

    public MasspayErrorEventArgs() {} //default constructor
  }
	/// <summary>
	/// Accept is the only writable member. FireSSLServerAuthentication seeds it from the library's
	/// flag and copies it back after the handlers run, so a handler decides the outcome by setting
	/// it.
	/// </summary>
	public class MasspaySSLServerAuthenticationEventArgs : EventArgs {
		public byte[] CertEncodedB { get { return _CertEncodedB;}  }
		/// <summary>
		/// Converts the raw bytes on every read, using the Charset that the firing method copied
		/// from obj; CertEncodedB returns the bytes as received.
		/// </summary>
		public String CertEncoded { get { return App.Certificates.CertificateEncoder.BytesToString(CertEncodedB, Charset);}  }
		public String CertSubject { get { return _CertSubject;}  }
		public String CertIssuer { get { return _CertIssuer;}  }
		public String Status { get { return _Status;}  }
    public bool Accept { get { return _Accept; } set { _Accept = value; } }

		internal String Charset = null;
		internal byte[] _CertEncodedB = null;
		internal String _CertSubject = null;
		internal String _CertIssuer = null;
		internal String _Status = null;
    internal bool _Accept = false;

    public MasspaySSLServerAuthenticationEventArgs() {} //default constructor
  }
	/// <summary>
	/// Carries one progress message from FireSSLStatus to OnSSLStatus handlers.
	/// </summary>
	public class MasspaySSLStatusEventArgs : EventArgs {
		public String Message { get { return _Message;}  }

		internal String Charset = null;
		internal String _Message = null;

    public MasspaySSLStatusEventArgs() {} //default constructor
  }

	/// <summary>
	/// Because of this attribute, the LicenseManager.Validate calls in the constructor go through
	/// MasspayExtraValues.GetLicense.
	/// </summary>
	[ LicenseProvider(typeof(MasspayExtraValues))]//the run-time
                                                // licensing mechanism
  [ DefaultEvent("OnSSLStatus") ]
	public class Masspay : Control, App.Certificates.IParseErrorReporter, App.Certificates.IComponentSettings {
    /// <summary>
    /// Static key for LicenseManager.LockContext and UnlockContext, so the temporary context
    /// installed in the constructor can't be swapped by other code until this type unlocks it.
    /// </summary>
    private static readonly Object licenseManagerLock = new Object();
    /// <summary>
    /// Library engine behind every property, method and event of this control.
    /// </summary>
    private App.Certificates.MassPayRequest obj;
    private Object syncObj;
    /// <summary>
    /// Runtime key. It is set from the constructor argument, the RuntimeLicense setter, the license
    /// provider, or the registry lookup in the RuntimeLicense getter.
    /// </summary>
    private String rtk;

    
    
    private static Object httpCtx = null;
    
    private static Object GetHttpContextBase() {
      return HttpContext.Current;
    }
    
    /// <summary>
    /// Returns httpCtx when it is set and otherwise HttpContext.Current. Any exception while
    /// reading yields null, which the constructor treats as not running under ASP.NET.
    /// </summary>
    private static Object GetHttpContext() {
      
      try {
        return httpCtx != null ? httpCtx : GetHttpContextBase();
      } catch {
        return null;
      }
      
      
    }
    

    /// <summary>
    /// License object from the non-ASP.NET Validate path; MyDispose releases it.
    /// </summary>
    private System.ComponentModel.License lob;
		/// <summary>
		/// All constructor overloads funnel into the (container, rtk) constructor, passing null for
		/// the parts not given.
		/// </summary>
		public Masspay() : this((System.ComponentModel.IContainer)null, (String)null) {}

    public Masspay(String rtk) : this((System.ComponentModel.IContainer)null, rtk) {}

    public Masspay(System.ComponentModel.IContainer container) : this(container, (String)null) {}

    /// <summary>
    /// True once licensing has passed. Each public method checks it and validates the runtime key
    /// on first use if the constructor did not.
    /// </summary>
    bool rtk_pass = false;

    public Masspay(System.ComponentModel.IContainer container, String rtk) {
      // Adding the control to a container lets the container dispose it along with its other
      // components.
      if (container != null) {
        container.Add(this);
      }

      
      try {
        syncObj = new Object();
        obj = new App.Certificates.MassPayRequest(this, syncObj);

        // These are the same calls the property setters make, so the starting state matches the
        // DefaultValue attributes below: empty strings, Timeout 30 and the PayPal NVP URL.
        obj.EmailSubjectIndex("");
        obj.CurrencyCodeIndex("");
        obj.SetPassword("");
        obj.SetSignature("");
        obj.ApplyBlocking(30);
        obj.SetUrl("https://api-3t.paypal.com/nvp");
        obj.SetUser("");
      }
      catch (App.Certificates.ApiException) { 
        //ignore & continue, let the library throw the exception when some method is called.
      }

      // Runtime deployment passes at once, and an explicit key is validated right here. Under
      // ASP.NET at runtime, validation uses a temporary context and any failure is swallowed,
      // leaving rtk_pass false so the first method call validates again. Anywhere else the
      // standard Validate runs, and it throws LicenseException if no license is granted.
      if (App.Certificates.IEngineState.IsRuntimeDeployment()) {
        rtk_pass = true;
      } else if (rtk != null) {
        //explicit rtk was passed into ctor.  Alert library so it can validate
        this.rtk = rtk;
        App.Certificates.LicenseRegistry.ValidateRuntimeKey(13, typeof(Masspay), rtk);
        rtk_pass = true;
      }  else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
        //designed for use in ASP.NET or ASP.NET Design-Time; attempt to validate the license with a LicenseContext object.


        lock (typeof(LicenseManager)) {
          
          //Retain our old context (cache), so that we can restore it at the end of the operation.
          LicenseContext oldContext = LicenseManager.CurrentContext;
          try {
            // Installs the library's own context so the provider's GetSavedLicenseKey call reads
            // from it.
            LicenseManager.CurrentContext = new App.Certificates.RuntimeLicenseContext();

            

            LicenseManager.LockContext(licenseManagerLock); 
            // Routes to MasspayExtraValues.GetLicense; the License it returns is not kept on this
            // path.
            LicenseManager.Validate(typeof(Masspay), this);

          } catch (Exception ) {
            // Does not have a valid runtime license.
            
            
          } finally {
            // Unlocking must come first, because LicenseManager rejects a change to CurrentContext
            // while it is locked, and the restore on the next line would then throw.
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = oldContext;
            
            
          }
        }
        
        
      } else {
        //do not use ASP.NET mode
        lob = LicenseManager.Validate(typeof(Masspay), this) ;
      }
      
    } //class constructor
    #region Base & InitLicenseStdImpl
    /// <summary>
    /// Releases the license first, then the engine. Nulling lob keeps a second Dispose from
    /// disposing the license again.
    /// </summary>
    private void MyDispose() {
      //license manager dispose must happen
      if (lob != null) {
        lob.Dispose();
        lob= null ;
      }
      //our internal dispose.
      if (obj != null) obj.Dispose();
    }

    
    /// <summary>
    /// Placeholders: {0} is the control itself, rendered through ToString; {1} is its ID; {2} is
    /// the product text.
    /// </summary>
    private static string aspxRenderTemplate = "<div style='display:inline-block;padding:4px;font:messagebox;color:buttontext;background-color:buttonface;border:solid 1px;border-color:buttonhighlight buttonshadow buttonshadow buttonhighlight;white-space:nowrap;'><b>{0}</b> - {1}<br/>{2}</div>";

    [Browsable(false)] [DefaultValue("")] [Category("MassPay")] [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] [Description("Runtime license key (derived automatically from the development license).")]
    public string RuntimeLicense {
      // Returns the cached key when it is non-empty. Otherwise it asks the registry with selector
      // 13 and caches the answer in rtk. On any exception it falls back to "".
      get {
        if ( rtk != null && rtk.Length > 0 ) return rtk;
        try {
          int i = 0;
          rtk = App.Certificates.LicenseRegistry.GetRuntimeKey(13, typeof(Masspay), ref i); //get runtime key
          
          
          
        } catch( Exception ) {
          //license provider should handle this
        }
        return ( rtk == null ) ? "" : rtk;
      }
      // Null or empty values are ignored. "-" clears the key: the first line stores "-", the
      // second replaces it with null, and the next get fetches a fresh key from the registry.
      set {
        if ( value != null && value.Length > 0 ) rtk = value;
        if ( value == "-") rtk = null;
      }
    }

    //wraps Control.Dispose
    public override void Dispose() {
      // The finally block makes sure Control.Dispose runs even when MyDispose throws.
      try {
        MyDispose() ;
      } finally {
        base.Dispose();
      }
    }

    /// <summary>
    /// Draws the product box only when there is no current HttpContext, such as on a design
    /// surface; during a live request the control renders nothing.
    /// </summary>
    protected override void Render(HtmlTextWriter output) {
      if (HttpContext.Current == null) {
        output.Write(string.Format(aspxRenderTemplate, this, ID, "PayPal Integrator 2016 from /n software inc. - <a href='http://www.nsoftware.com/'>www.nsoftware.com</a>."));
      }
    }
    #endregion

    #region InitConnectionDescriptionStdImpl

    [Editor(typeof(AboutMasspayTypeEditor), typeof(UITypeEditor))] [ParenthesizePropertyName(true)] [Description("Information about the component. Click to visit the product web page.")] [DefaultValue("PayPal Integrator 2016 - www.nsoftware.com")]
    public string About {
      get {
        
          // Fixed text; the setter below discards whatever it is given.
          return "PayPal Integrator 2016 [Build 6446]";
        
      }
      set {}
    }

    #endregion

    #region InitEventStdImpl
    //delegate invokers
    public delegate void OnErrorHandler(object sender, MasspayErrorEventArgs e);
    public delegate void OnSSLServerAuthenticationHandler(object sender, MasspaySSLServerAuthenticationEventArgs e);
    public delegate void OnSSLStatusHandler(object sender, MasspaySSLStatusEventArgs e);

    [Description("Information about errors during data delivery.")] 
    public event OnErrorHandler OnError {
      // Synchronized add and remove lock the instance, so concurrent subscription cannot lose a
      // handler from the delegate chain.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { errorHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { errorHandler -= value; }
    }
    OnErrorHandler errorHandler;

    [Description("Fired after the server presents its certificate to the client.")] 
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { sslServerAuthenticationHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { sslServerAuthenticationHandler -= value; }
    }
    OnSSLServerAuthenticationHandler sslServerAuthenticationHandler;

    [Description("Shows the progress of the secure connection.")] 
    public event OnSSLStatusHandler OnSSLStatus {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { sslStatusHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { sslStatusHandler -= value; }
    }
    OnSSLStatusHandler sslStatusHandler;

		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
#region Serialization
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
#endregion
		public object SyncRoot {
			// Reads the sync root from the engine; the setter hands the new object to the engine's
			// SetOwner.
			get {return ((App.Certificates.IEngineState) obj).GetSyncRoot();}
			set {((App.Certificates.ProxySocket)obj).SetOwner(value);}
		}

[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, String description) {
			if (errorHandler != null) {
        MasspayErrorEventArgs e = new MasspayErrorEventArgs();
				e.Charset = ((App.Certificates.IEngineState)obj).GetCharset(); 
				e._ErrorCode = errorCode;
				e._Description = description;
				
				try {
					errorHandler(this, e);
				} catch (Exception ex) {
          App.Certificates.ApiException e2 = new App.Certificates.ApiException(ex, -1, "External application error: " + ex.Message);
          obj.ReportError(e2);
					
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept) {
			if (sslServerAuthenticationHandler != null) {
        MasspaySSLServerAuthenticationEventArgs e = new MasspaySSLServerAuthenticationEventArgs();
				e.Charset = ((App.Certificates.IEngineState)obj).GetCharset(); 
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
				
				try {
					sslServerAuthenticationHandler(this, e);
				} catch (Exception ex) {
					App.Certificates.ApiException e2 = new App.Certificates.ApiException(ex, -1, "External application error: " + ex.Message);
					if (errorHandler != null) { 
            // This error args object gets no Charset. The handler failure goes to OnError first
            // and is then reported to obj.
            MasspayErrorEventArgs e3 = new MasspayErrorEventArgs();
						e3._ErrorCode = e2.GetCode();
						e3._Description = e2.GetDescription();
						errorHandler(this, e3);
					} 
          obj.ReportError(e2);
					
				}
				accept[0] = e._Accept;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(String message) {
			if (sslStatusHandler != null) {
        MasspaySSLStatusEventArgs e = new MasspaySSLStatusEventArgs();
				e.Charset = ((App.Certificates.IEngineState)obj).GetCharset(); 
				e._Message = message;
				
				try {
					sslStatusHandler(this, e);
				} catch (Exception ex) {
					App.Certificates.ApiException e2 = new App.Certificates.ApiException(ex, -1, "External application error: " + ex.Message);
					if (errorHandler != null) { 
            MasspayErrorEventArgs e3 = new MasspayErrorEventArgs();
						e3._ErrorCode = e2.GetCode();
						e3._Description = e2.GetDescription();
						errorHandler(this, e3);
					} 
          obj.ReportError(e2);
					
				}
			}
		}
   #endregion

		#region InitPropertyStdImpl
    [Category("MassPay")] [Browsable(true)] [Description("A set of properties related to firewall access.")] [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Firewall Firewall {
      // Builds a new Firewall wrapper on each read when the engine has a handle and returns null
      // when it has none. Setting null passes null through to the engine.
      get {
        try {
          App.Certificates.FirewallHandle val = obj.GetProxySettings();
          return ( val != null )? new Firewall(val) : null;
        } catch(App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
      set {
        try {
          obj.SetProxySettings(value == null ? null : value.Unwrap());
        } catch(App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
    }
		/// <summary>
		/// The designer serializer finds ShouldSerialize methods by name, so this private method
		/// still controls whether Firewall is written out.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() {
			return ( Firewall != null );
		}

		[Category("MassPay")] [Browsable(true)] [Description("A set of properties related to proxy access.")] [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Proxy Proxy {
      get {
        try {
          // Same wrapper-per-read pattern as Firewall, over the engine's proxy settings.
          App.Certificates.ProxyBypassRules val = obj.GetProxy();
          return ( val != null )? new Proxy(val) : null;
        } catch(App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
      set {
        try {
          obj.SetProxy(value == null ? null : value.Unwrap());
        } catch(App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
    }
		[EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() {
			return ( Proxy != null );
		}

		[Category("MassPay")] 
    [Browsable(true)]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLAcceptServerCert {
      get {
        try {
          // Wraps the engine's certificate handle in a new Certificate on each read; null means
          // none is set.
          App.Certificates.CertificateHandle val = obj.GetClientCertificate();
          return ( val != null )? new Certificate(val) : null;
        } catch(App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
      set {
        try {
          obj.SetClientCertificate(value == null ? null : value.Unwrap());
        } catch(App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
    }
		[EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
			return ( SSLAcceptServerCert != null );
		}

		[Category("MassPay")] [Browsable(true)] [Description("The certificate to be used during SSL negotiation.")] [Editor(typeof(CertificateUITypeEditor), typeof(UITypeEditor))] [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLCert {
      get {
        try {
          // Wraps the engine's SSL certificate handle; assigning null clears it in the engine.
          App.Certificates.CertificateHandle val = obj.GetSslCertificate();
          return ( val != null )? new Certificate(val) : null;
        } catch(App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
      set {
        try {
          obj.SetSslCertificate(value == null ? null : value.Unwrap());
        } catch(App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
    }
		[EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
			return ( SSLCert != null );
		}

		[Category("MassPay")] [Browsable(true)] [Description("The server certificate for the last established connection.")] [ReadOnly(true)] [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLServerCert {
      get {
        try {
          // Read-only view of the certificate from the last connection;
          // ShouldSerializeSSLServerCert returns false, so designers never persist it.
          App.Certificates.CertificateHandle val = obj.GetLastServerCertificate();
          return ( val != null )? new Certificate(val) : null;
        } catch(App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
    }
		[EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
			return false;
		}

 			[Category("MassPay")] [Browsable(false)] [Description("The transactions in the mass payment.")] [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public MassPayTransactionList Transactions {
      get {
        try {
          // Each read builds a new list over obj.Items(). Failures here raise the base
          // InPayPalException, not the Masspay-specific type.
          return new MassPayTransactionList(obj.Items(),false);
        } catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }
      }
    }

    #endregion

		#region PropertyImpl
    [DefaultValue("") ] [Category("MassPay")] [Browsable(true)] [Description("Acknowledgement code received from PayPal.")] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] [ReadOnly(true)]
    public string Ack {
      get {
        try {
          // Read-only value the engine holds after a request.
          return obj.GetAck();
        } catch(App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
    }

    [DefaultValue("") ] [Category("MassPay")] [Browsable(true)] [Description("Type of currency you're paying with.")] 
    public string CurrencyCode {
      get {
        try {
          return obj.EmailSubject();
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
      set {
        try {
          obj.EmailSubjectIndex(value);
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
    }

    [DefaultValue("") ] [Category("MassPay")] [Browsable(true)] [Description("Subject for the email sent to recipients.")] 
    public string EmailSubject {
      get {
        try {
          return obj.CurrencyCode();
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
      set {
        try {
          obj.CurrencyCodeIndex(value);
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
    }

    [DefaultValue(true) ] [Category("MassPay")] [Browsable(true)] [Description("The current status of the component.")] [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] [ReadOnly(true)]
    public bool Idle {
      get {
        try {
          return ((App.Certificates.HttpClient)obj).GetUseNtlmV2();
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
    }

    [DefaultValue("") ] [Category("MassPay")] [Browsable(true)] [Description("Password for communicating with PayPal.")] 
    public string Password {
      get {
        try {
          return obj.GetPassword();
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
      set {
        try {
          obj.SetPassword(value);
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
    }

    [DefaultValue("") ] [Category("MassPay")] [Browsable(true)] [Description("Value to use with PayPal's Signature Authentication scheme.")] 
    public string Signature {
      get {
        try {
          return obj.GetSignature();
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
      set {
        try {
          obj.SetSignature(value);
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
    }

    [DefaultValue(30) ] [Category("MassPay")] [Browsable(true)] [Description("A timeout for the component.")] 
    public int Timeout {
      get {
        try {
          // Read through ApiClientBase and written through ApplyBlocking, the same call the
          // constructor uses to set 30.
          return ((App.Certificates.ApiClientBase)obj).GetTimeout();
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
      set {
        try {
          obj.ApplyBlocking(value);
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
    }

    [DefaultValue("https://api-3t.paypal.com/nvp") ] [Category("MassPay")] [Browsable(true)] [Description("URL all PayPal transactions are posted to.")] 
    public string URL {
      get {
        try {
          return obj.GetUrl();
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
      set {
        try {
          obj.SetUrl(value);
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
    }

    [DefaultValue("") ] [Category("MassPay")] [Browsable(true)] [Description("User name for communicating with Paypal.")] 
    public string User {
      get {
        try {
          return obj.GetUser();
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
      set {
        try {
          obj.SetUser(value);
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
    }
		#endregion

		#region MethodsImpl
    public void AddCustomField(String name, String value) {
      // Lazy license check shared by every method. If ValidateRuntimeKey throws, rtk_pass stays
      // false and the next call tries again. rtk may still be null at this point.
      if (!rtk_pass) {
			  App.Certificates.LicenseRegistry.ValidateRuntimeKey(13, typeof(Masspay), rtk);
			  rtk_pass = true;
      }
			try {
        obj.AddCustomField(name, value);
      } catch (App.Certificates.ApiException ex) {
        throw new InPayPalMasspayException(ex);
      }
    }

    
    public string Config(string configurationString) {
      if (!rtk_pass) {
        App.Certificates.LicenseRegistry.ValidateRuntimeKey(13, typeof(Masspay), rtk);
        rtk_pass = true;
      }
      // An exact, case-sensitive "NodeID" is answered from ConfigDefaults without touching obj;
      // every other string goes to the engine's Config.
      if (configurationString == "NodeID") {
        return App.Certificates.ConfigDefaults.GetNodeId();
      } else {
        try {
          return ((App.Certificates.IEngineState)obj).Config(configurationString);
        } catch (App.Certificates.ApiException ex) {
          throw new InPayPalMasspayException(ex);
        }
      }
    }
    

    public void DoEvents() {
      if (!rtk_pass) {
			  App.Certificates.LicenseRegistry.ValidateRuntimeKey(13, typeof(Masspay), rtk);
			  rtk_pass = true;
      }
			try {
        obj.DoEvents();
      } catch (App.Certificates.ApiException ex) {
        throw new InPayPalMasspayException(ex);
      }
    }

    /// <summary>
    /// Looks up a named value through the engine; an ApiException is rethrown as the Masspay
    /// exception.
    /// </summary>
    public String GetResponseVar(String name) {
      if (!rtk_pass) {
			  App.Certificates.LicenseRegistry.ValidateRuntimeKey(13, typeof(Masspay), rtk);
			  rtk_pass = true;
      }
			try {
        return obj.GetResponseVar(name);
      } catch (App.Certificates.ApiException ex) {
        throw new InPayPalMasspayException(ex);
      }
    }

    public void Interrupt() {
      if (!rtk_pass) {
			  App.Certificates.LicenseRegistry.ValidateRuntimeKey(13, typeof(Masspay), rtk);
			  rtk_pass = true;
      }
			try {
        ((App.Certificates.ClientBase)obj).GetNtlmCredential();
      } catch (App.Certificates.ApiException ex) {
        throw new InPayPalMasspayException(ex);
      }
    }

    /// <summary>
    /// Hands the file name to the engine's LoadFromFile.
    /// </summary>
    public void LoadInputFile(String filename) {
      if (!rtk_pass) {
			  App.Certificates.LicenseRegistry.ValidateRuntimeKey(13, typeof(Masspay), rtk);
			  rtk_pass = true;
      }
			try {
        obj.LoadFromFile(filename);
      } catch (App.Certificates.ApiException ex) {
        throw new InPayPalMasspayException(ex);
      }
    }

    /// <summary>
    /// Resets the engine state behind the same license check as the other methods.
    /// </summary>
    public void Reset() {
      if (!rtk_pass) {
			  App.Certificates.LicenseRegistry.ValidateRuntimeKey(13, typeof(Masspay), rtk);
			  rtk_pass = true;
      }
			try {
        obj.ResetState();
      } catch (App.Certificates.ApiException ex) {
        throw new InPayPalMasspayException(ex);
      }
    }

    /// <summary>
    /// Sends the payment request through the engine; library failures surface as
    /// InPayPalMasspayException.
    /// </summary>
    public void SendMassPayment() {
      if (!rtk_pass) {
			  App.Certificates.LicenseRegistry.ValidateRuntimeKey(13, typeof(Masspay), rtk);
			  rtk_pass = true;
      }
			try {
        obj.SendMassPay();
      } catch (App.Certificates.ApiException ex) {
        throw new InPayPalMasspayException(ex);
      }
    }
		#endregion

	} //end of class


  #region LicenseProvider
  sealed class MasspayExtraValues : LicenseProvider {
    /// <summary>
    /// A null context returns null. At runtime, a saved key is turned into a LicenseData and also
    /// stored on the control's RuntimeLicense. In every other case, the registry key is saved into
    /// the context when one is found, and a LicenseData built from null is returned, so a non-null
    /// license comes back whenever a context exists.
    /// </summary>
    public override System.ComponentModel.License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
      int i = 0;
      App.Certificates.LicenseData lob = null;

      if(null==context) {
        return null;
      }

      if (context.UsageMode == LicenseUsageMode.Runtime) {
        
        
        String exist_lic = null;
        try {
          exist_lic = context.GetSavedLicenseKey(type, null);
        } catch ( System.Security.SecurityException) { //ignore
        }
        if ( exist_lic != null ) {
          lob = new App.Certificates.LicenseData( System.Text.Encoding.Default.GetBytes(exist_lic + "\0")); //must insert a null at end of ascii-esque string.
          // The cast assumes LicenseManager is validating a Masspay instance, as the constructor
          // does.
          Masspay control = (Masspay)instance;
          control.RuntimeLicense = exist_lic;
        }
        if ( lob != null ) {
          return (License)lob; 
        }
      }
      if ( lob == null ) {
        String key = null;
        try {
          key = App.Certificates.LicenseRegistry.GetRuntimeKey(13, type, ref i);
        } catch( Exception  ) {
        }
        if( key != null ){
          // Recording the key in the context lets a later runtime GetSavedLicenseKey call on that
          // context find it.
          context.SetSavedLicenseKey(type, key);
        }
      }
      return new App.Certificates.LicenseData(null);
    }
  }
  #endregion
}
