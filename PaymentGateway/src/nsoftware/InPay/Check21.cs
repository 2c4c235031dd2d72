using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using PaymentGateway;
namespace nsoftware.InPay {
	/// <summary>
	/// The Check21 component writes X9.37 files, including substitute images, in compliance with the Check 21 Act.
	///
	/// </summary>
	[LicenseProvider(typeof(nsoftware.InPay.Check21ExtraValues))]
	[DefaultEvent("OnStatus")]
	public class Check21 : System.Web.UI.Control, PaymentGateway.IInPayComponent, PaymentGateway.IConfigurable {
		private PaymentGateway.CheckFileWriter obj;
		private object syncObj;
		private string rtk;
		private License lob;
		private bool rtk_pass = false;
		private static object GetHttpContextBase() { return System.Web.HttpContext.Current; }
		private static object GetHttpContext() { try {return httpCtx ?? GetHttpContextBase();} catch {return null;}}
		private static readonly object licenseManagerLock = new object();
		private static object httpCtx = null;

		public Check21() : this(null, null) {}
		public Check21(string rtk) : this(null, rtk) {}
		public Check21(IContainer container) : this(container, null) {}

		/// <summary>
		/// Every constructor overload ends here. A null container skips registration, and a null
		/// runtime key sends licensing down the context-based paths below.
		/// </summary>
		public Check21(IContainer container, string rtk) {
			if (container != null) container.Add(this);
			try {
				// The same lock object is handed to the writer, so SyncRoot and the writer's
				// internal locking refer to one monitor unless SyncRoot is later replaced.
				syncObj = new object();
				obj = new PaymentGateway.CheckFileWriter(this, syncObj);
				// These setters put each header field into its documented default state: empty
				// strings, collection type 1, record type 0 and SSL start mode 3. Reading a
				// property before assigning it then returns those values.
				obj.SetBusinessDate("");
				obj.SetCashLetterId("");
				obj.SetCollectionType(1);
				obj.SetBundleCycleCode("");
				obj.SetImmediateDestinationName("");
				obj.SetImmediateDestination("");
				obj.SetConversionIndicator("");
				obj.SetOutputFileName("");
				obj.SetRecordType(0);
				obj.SetBundleRoutingNumber("");
				obj.SetSettlementDate("");
				obj.SetSslStartMode(3);
			} catch (PaymentGateway.GatewayException) {}
			// Licensing is checked in a fixed order: a bypass flag first, then an explicit key,
			// then hosted ASP.NET at runtime, and finally the standard LicenseManager path. Only
			// the first branch that applies runs.
			if (PaymentGateway.TextHelper.IsLicenseCheckBypassed()) {
				rtk_pass = true;
			} else if (rtk != null) {
				// The key is stored before validation, so RuntimeLicense returns it even if
				// ValidateRuntimeKey throws out of the constructor.
				this.rtk = rtk;
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(33, typeof(Check21), rtk);
				rtk_pass = true;
			} else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
				// force runtime validation when hosted in ASP.NET
				lock(typeof(System.ComponentModel.LicenseManager)) {
					System.ComponentModel.LicenseContext ctx = System.ComponentModel.LicenseManager.CurrentContext;
					try {
						// A runtime context is installed for the duration of the Validate call so
						// that validation runs in runtime mode.
						System.ComponentModel.LicenseManager.CurrentContext = new PaymentGateway.RuntimeLicenseContext();
						// LockContext stops other code from replacing CurrentContext while
						// Validate is running. The same key object must be passed to UnlockContext
						// in the finally block.
						System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.Validate(typeof(Check21), this);
					} catch (Exception) {
					} finally {
						// The unlock must come before the context is restored, because
						// CurrentContext cannot be assigned while it is locked.
						System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.CurrentContext = ctx;
					}
				}
			} else {
				// On this path a failed validation throws out of the constructor. The returned
				// License is kept in lob so that Dispose can release it.
				lob = System.ComponentModel.LicenseManager.Validate(typeof(Check21), this);
			}
		}


		/// <summary>
		/// The license is cleared to null after disposal so a second call does not dispose it
		/// again. The writer is disposed each time this runs.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {lob.Dispose(); lob = null;}
			if (obj != null) obj.Dispose();
		}

		private static string aspxRenderTemplate = "<div style='display:inline-block;padding:4px;font:messagebox;color:buttontext;background-color:buttonface;border:solid 1px;border-color:buttonhighlight buttonshadow buttonshadow buttonhighlight;white-space:nowrap;'><b>{0}</b> - {1}<br/>{2}</div>";

		/// <summary>
		/// The runtime license set by the user.
		/// </summary>
		/// <value>A string specifying the run-time license key.</value>
		/// <remarks>
		/// If this license key is not set explicitly, the component checks for a valid design time 
		/// license before executing.
		/// In addition, you can set this property to a machine-specific key obtained from the component vendor.
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		  Browsable(false),
		  DefaultValue(""),
		  Category("Check21"),
		  Description("Runtime license key (derived automatically from the development license).")
		]
		public string RuntimeLicense {
			get {
				// An explicitly set key always takes precedence over a design-time key.
				if (rtk != null && rtk.Length > 0) return rtk;
				try {
					int n = 0;
					// The design-time key is cached in rtk, so later reads return it without
					// another lookup. Any failure leaves rtk unchanged, and null is returned as
					// "".
					rtk = PaymentGateway.LicenseHelper.GetDesignTimeKey(33, typeof(Check21), ref n);
				} catch (Exception) {}
				return rtk == null ? "" : rtk;
			}
			set {
				// Null and "" are ignored, so neither can clear a key already stored.
				if (value != null && value.Length > 0) rtk = value;
				// "-" is the only value that clears the stored key. It is first stored as a key by
				// the line above and then immediately reset to null.
				if (value == "-") rtk = null;
			}
		}
		/// <summary>
		/// The base Dispose runs even if releasing the writer or the license throws.
		/// </summary>
		public override void Dispose() {try {MyDispose();} finally {base.Dispose();}}
		protected override void Render(System.Web.UI.HtmlTextWriter output) {
			// Markup is written only when there is no current HTTP request, which is the
			// design-surface case. At runtime the control renders nothing.
			if (HttpContext.Current == null) {
				output.Write(String.Format(aspxRenderTemplate, this, ID, "E-Payment Integrator 2016 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
			}
		}

		/// <summary>
		/// Information about the component.
		/// </summary>
		/// <value>An information string (Read-only).</value>
		/// <remarks>
		/// Click this property and click the [...] that appears to visit the product web page.
		/// </remarks>
		[ DefaultValue("E-Payment Integrator 2016 - www.vendor.example"),
		  Description("Information about the component. Click to visit the product web page."),
		  ParenthesizePropertyName(true),
		  Editor(typeof(AboutCheck21TypeEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string About {
			get { return "E-Payment Integrator 2016 [Build 6458]"; }
			// The setter is empty so that designers can serialize the property without changing
			// the fixed value.
			set {}
		}

		#region Events

		/// <summary>
		/// Fires when a non-fatal error occurs in file construction.
		/// </summary>
		public delegate void OnErrorHandler(object sender, Check21ErrorEventArgs e);
		[Description("Information about non-fatal errors encountered during file construction.")]
		public event OnErrorHandler OnError;
	
		/// <summary>
		/// Fires after the server presents its certificate to the client.
		/// </summary>
		public delegate void OnSSLServerAuthenticationHandler(object sender, Check21SSLServerAuthenticationEventArgs e);
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
	
		/// <summary>
		/// Shows the progress of the secure connection.
		/// </summary>
		public delegate void OnSSLStatusHandler(object sender, Check21SSLStatusEventArgs e);
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;
	
		/// <summary>
		/// Traces the commands sent to the server, and the respective replies.
		/// </summary>
		public delegate void OnStatusHandler(object sender, Check21StatusEventArgs e);
		[Description("Traces the commands sent to the server, and the respective replies.")]
		public event OnStatusHandler OnStatus;
	
		#endregion

		#region Fire Events

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				Check21ErrorEventArgs e = new Check21ErrorEventArgs();
				e.Charset = obj.GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;
				// Both handlers are shown the same event args, and the error code and description
				// are set before they run.
				try {OnError(this, e);}
				catch (Exception ex) {
					PaymentGateway.GatewayException ipwex = new PaymentGateway.GatewayException(ex, -1, "External application error: " + ex.Message);
					obj.ReportError(ipwex);
				}
			}
		}
	

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSLServerAuthentication != null) {
				Check21SSLServerAuthenticationEventArgs e = new Check21SSLServerAuthenticationEventArgs();
				e.Charset = obj.GetCharset();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
				try {OnSSLServerAuthentication(this, e);}
				catch (Exception ex) {
					PaymentGateway.GatewayException ipwex = new PaymentGateway.GatewayException(ex, -1, "External application error: " + ex.Message);
					// When a handler throws, OnError is raised first and then the writer is
					// notified. The error args here are created without a Charset.
					if (OnError != null) {
						Check21ErrorEventArgs he = new Check21ErrorEventArgs();
						he._ErrorCode = ipwex.GetErrorCode();
						he._Description = ipwex.GetErrorMessage();
						OnError(this, he);
					}
					obj.ReportError(ipwex);
				}
				// Write-back happens even after a handler exception, so the value stored in
				// _Accept by then is kept.
				accept[0] = e._Accept;
			}
		}
	

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (OnSSLStatus != null) {
				Check21SSLStatusEventArgs e = new Check21SSLStatusEventArgs();
				e.Charset = obj.GetCharset();
				e._Message = message;
				try {OnSSLStatus(this, e);}
				catch (Exception ex) {
					PaymentGateway.GatewayException ipwex = new PaymentGateway.GatewayException(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						Check21ErrorEventArgs he = new Check21ErrorEventArgs();
						he._ErrorCode = ipwex.GetErrorCode();
						he._Description = ipwex.GetErrorMessage();
						OnError(this, he);
					}
					obj.ReportError(ipwex);
				}
			}
		}
	

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStatus(string message) {
			if (OnStatus != null) {
				Check21StatusEventArgs e = new Check21StatusEventArgs();
				e.Charset = obj.GetCharset();
				e._Message = message;
				try {OnStatus(this, e);}
				catch (Exception ex) {
					PaymentGateway.GatewayException ipwex = new PaymentGateway.GatewayException(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						Check21ErrorEventArgs he = new Check21ErrorEventArgs();
						he._ErrorCode = ipwex.GetErrorCode();
						he._Description = ipwex.GetErrorMessage();
						OnError(this, he);
					}
					obj.ReportError(ipwex);
				}
			}
		}
	

		#endregion

		#region Properties

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  Browsable(false),
		  Description("Gets or sets an object that can be used to synchronize access to this component.")
		]
		public object SyncRoot {
			// SyncRoot is delegated to the writer, so assigning it changes the lock the writer
			// uses, not the syncObj field.
			get {return obj.GetSyncRoot();} 
			set {obj.SetSyncRoot(value);}
		}




		/// <summary>
		/// A list of CheckDetail objects.
		/// </summary>
		/// <value>
		/// A CheckDetailList object to be populated with check information prior  to calling BuildFile.
		/// </value>
		/// <remarks>
		/// The Checks property is a collection of checks to be included in the file.
		///
		/// Each CheckDetail object represents a single check in the file. Together, they constitute
		/// the body of the file. Before writing a file, at least one CheckDetail object should be present 
		/// in the Checks collection.
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		  Browsable(false),
		  Category("Check21"),
		  Description("Collection of checks to be written to the file.")
		]
		public CheckDetailList Checks {
			get {
				try {
					// Each read returns a new wrapper over the writer's current bundle list. The
					// false argument is passed through to CheckDetailList.
					return new CheckDetailList(obj.GetCurrentBundleChecks(), false);
				} catch (PaymentGateway.GatewayException e) {
					// This getter wraps errors in InPayException, while the other properties use
					// InPayCheck21Exception. Callers that catch only the Check21 type will miss
					// errors from this getter.
					throw new InPayException(e);
				}
			}
		}

		/// <summary>
		/// Information about the FTP server you're uploading to.
		/// </summary>
		/// <value>
		/// An FTPConnection object containing information about the FTP/FTPS server you're uploading to. 
		/// </value>
		/// <remarks>
		/// The FTP object can be used to describe the FTP or FTPS server that the file should be uploaded to 
		/// if BuildAndUploadFile is called.  Configuration information about SSL is contained within this object.
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  Browsable(false),
		  Category("Check21"),
		  Description("Information about the FTP or FTPS server you're uploading to.")
		]
		public FTPConnection FTP {
			get {
				try {
					PaymentGateway.ConnectionSettings retval_ = obj.GetReusePiSslSessionInDi();
					// A null from the writer stays null instead of producing an empty wrapper.
					// ShouldSerializeFTP depends on that.
					return retval_ == null ? null : new FTPConnection(retval_);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					// Assigning null passes null on to the writer, which clears the setting.
					obj.SetOptions(value == null ? null : value.Unwrap());
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFTP() { return FTP == null ? false : true; }

		/// <summary>
		/// Information about the originator of this file.
		/// </summary>
		/// <value>
		/// An Origin object containing information about the originator of this file and its contents.
		/// </value>
		/// <remarks>
		/// The Origin object identifies the owner of the debits/credits contained within this file, as well as 
		/// the organization responsible for creating the file itself.
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  Browsable(false),
		  Category("Check21"),
		  Description("Contains information about the originator of this file and the checks contained within.")
		]
		public Origin Origin {
			get {
				try {
					PaymentGateway.OriginData retval_ = obj.GetFileHeader();
					return retval_ == null ? null : new Origin(retval_);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					obj.SetFileHeader(value == null ? null : value.Unwrap());
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeOrigin() { return Origin == null ? false : true; }

		/// <summary>
		/// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
		/// </summary>
		/// <value>
		/// A Certificate object containing the server certificate to accept.
		/// </value>
		[ Browsable(true),
		  Category("Check21"),
		  Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate."),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		  Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					PaymentGateway.CertificateData retval_ = obj.GetSslAcceptServerCert();
					return retval_ == null ? null : new Certificate(retval_);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					obj.SetSslAcceptServerCert(value == null ? null : value.Unwrap());
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert == null ? false : true; }

		/// <summary>
		/// The certificate to be used during SSL negotiation.
		/// </summary>
		/// <value>The certificate to be used during SSL negotiation.</value>
		/// <remarks>
		/// This property can be used to set the SSL certificate directly.
		/// 
		/// If specified, the component will use this certificate to set up a secure connection with the remote host.  
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		  Browsable(true),
		  Category("Check21"),
		  Description("The certificate to be used during SSL negotiation."),
		  Editor(typeof(CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public Certificate SSLCert {
			get {
				try {
					PaymentGateway.CertificateData retval_ = obj.GetSslCert();
					return retval_ == null ? null : new Certificate(retval_);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					obj.SetSslCert(value == null ? null : value.Unwrap());
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return SSLCert == null ? false : true; }

		/// <summary>
		/// The server certificate for the last established connection.
		/// </summary>
		/// <value>A read-only Certificate object representing the server certificate for the last established connection.</value>
		/// <remarks>
		/// After an SSL negotiation is complete, this property contains the SSL certificate 
		/// provided by the remote host.
		/// </remarks>
		[ ReadOnly(true),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		  Browsable(true),
		  Category("Check21"),
		  Description("The server certificate for the last established connection.")
		]
		public Certificate SSLServerCert {
			get {
				try {
					PaymentGateway.CertificateData retval_ = obj.GetSslServerCert();
					return retval_ == null ? null : new Certificate(retval_);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false; }

		/// <summary>
		/// A string that specifies the business date at the Bank of First Deposit (BFD).
		/// </summary>
		/// <value>
		/// A string specifying the business date.
		/// </value>
		/// <remarks>
		/// The BusinessDate is used to identify the business date at the BFD.
		///
		/// BusinessDate should follow the format:
		/// YYYYMMDD
		/// </remarks>
		[ DefaultValue(""),
		  Browsable(true),
		  Category("Check21"),
		  Description("The year, month, and day that designates the business date at the Bank of First Deposit.")
		]
		public string BusinessDate {
			get {
				try {
					return obj.GetBusinessDate();
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					obj.SetBusinessDate(value);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		/// <summary>
		/// An identifier for the cash letter.
		/// </summary>
		/// <value>
		/// A string specifying the cash letter identifier.
		/// </value>
		/// <remarks>
		/// CashLetterId is a string used to uniquely identify the cash letter inside the file.  
		/// It's a good idea to make this a runing count of cash letters inside the X9.37 file.
		/// </remarks>
		[ DefaultValue(""),
		  Browsable(true),
		  Category("Check21"),
		  Description("A code used to uniquely identify the cash letter inside the file.")
		]
		public string CashLetterId {
			get {
				try {
					return obj.GetCashLetterId();
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					obj.SetCashLetterId(value);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		/// <summary>
		/// An identifier for the type of cash letter this file contains.
		/// </summary>
		/// <value>
		/// A value specifying the type of this cash letter.
		/// </value>
		/// <remarks>
		/// CollectionType specifies the type of cash letter and bundle contained in the file.
		///
		/// Defaults to ForwardInfo if not set.
		/// </remarks>
		[ Browsable(true),
		  Category("Check21"),
		  Description("A code that indicates the type of cash letter and bundle contained in the file."),
		  DefaultValue(nsoftware.InPay.Check21CollectionTypes.ctForwardInfo)
		]
		public Check21CollectionTypes CollectionType {
			get {
				try {
					// The integer is cast without a range check. An unknown code from the writer
					// appears as an undefined enum value instead of an error.
					return (Check21CollectionTypes) obj.GetCollectionType();
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					// The enum's underlying integer goes to the writer unchanged. The
					// constructor's default of 1 has to agree with ctForwardInfo in the
					// DefaultValue attribute.
					obj.SetCollectionType((int) value);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		/// <summary>
		/// A string that specifies the cycle number.
		/// </summary>
		/// <value>
		/// A string specifying the cycle number.
		/// </value>
		/// <remarks>
		/// CycleNumber is used to denote the cycle under which the file is created.  The use of this
		/// field is defined by the image Exchange Mark/National Association for Image Exchange and so
		/// will vary between financial institutions.
		///
		/// CycleNumber should follow the format:
		/// n+
		/// Where n is a one or two digit integer.
		/// 
		/// Defaults to "" if not set.
		/// </remarks>
		[ DefaultValue(""),
		  Browsable(true),
		  Category("Check21"),
		  Description("Denotes the cycle under which the file is created.")
		]
		public string CycleNumber {
			get {
				try {
					return obj.GetBundleCycleCode();
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					obj.SetBundleCycleCode(value);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		/// <summary>
		/// The name of the file destination.
		/// </summary>
		/// <value>
		/// A string indicating the name of the file destination.
		/// </value>
		/// <remarks>
		/// DestinationName is the short name that identifies the institution to which 
		/// this X9.37 file is being sent.  If the file is being sent to the federal reserve, this would be 
		/// "F R RESERVE".
		///
		/// DestinationName supports up to 18 characters.
		/// </remarks>
		[ DefaultValue(""),
		  Browsable(true),
		  Category("Check21"),
		  Description("The short name that identifies the institution that receives the file.")
		]
		public string DestinationName {
			get {
				try {
					return obj.GetImmediateDestinationName();
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					obj.SetImmediateDestinationName(value);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		/// <summary>
		/// The destination's routing number.
		/// </summary>
		/// <value>
		/// A string representing the routing number of the file destination.
		/// </value>
		/// <remarks>
		/// DestinationRoutingNumber sets the institution to which the file is being sent, and is used to
		/// populate the immediate destination routing number in the File Header.  If the checks contained
		/// within the file are being sent directly to the federal reserve, this should be set to "231380104".
		/// </remarks>
		[ DefaultValue(""),
		  Browsable(true),
		  Category("Check21"),
		  Description("This number identifies the institution that receives the file.")
		]
		public string DestinationRoutingNumber {
			get {
				try {
					return obj.GetImmediateDestination();
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					obj.SetImmediateDestination(value);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		/// <summary>
		/// The type of documentation included in this file.
		/// </summary>
		/// <value>
		/// A single-character string representing the type of documentation contained within the file.
		/// </value>
		/// <remarks>
		/// DocumentationType is a code that indicates the type of documentation that supports all Checks records in 
		/// the file.
		///
		/// 
		/// These are the valid options for DocumentationType:
		///   I - Image { Check Image } (Created from scanning a physical check)
		///   S - Substitute { Substitute Check Image } 
		///   G - Image Replacement Document
		///   U - Electronic Data { x'fa' vendor specific data, Substitute Check UCD and image reference key }
		///
		/// Defaults to "" if not set.
		/// </remarks>
		[ DefaultValue(""),
		  Browsable(true),
		  Category("Check21"),
		  Description("A code that indicates the type of documentation that supports all Checks records in the file.")
		]
		public string DocumentationType {
			get {
				try {
					return obj.GetConversionIndicator();
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					obj.SetConversionIndicator(value);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		/// <summary>
		/// The contents of the X9.37 file.
		/// </summary>
		/// <value>
		/// A byte array containing the X9.37 file data.
		/// </value>
		/// <remarks>
		/// The FileData property contains the binary contents of the X9.37 file created by the BuildFile method.
		///
		/// The FileData cannot be modified directly. To write FileData to a file, use the Filename property.
		///
		/// The property can only be used if the file being written is less than 2GB in size.
		/// </remarks>
		[ Browsable(false),
		  Category("Check21"),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  Description("Contains the binary contents of the X9.37 file created by the BuildFile method."),
		  ReadOnly(true)
		]
		public byte[] FileDataB {
			get {
				try {
					// This returns the writer's output buffer as given. It holds data only after
					// BuildFile has run.
					return obj.GetOutputBytes();
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		/// <summary>
		/// The contents of the X9.37 file.
		/// </summary>
		/// <value>
		/// A string containing the X9.37 file data.
		/// </value>
		/// <remarks>
		/// The FileData property contains the binary contents of the X9.37 file created by the BuildFile method.
		///
		/// The FileData cannot be modified directly. To write FileData to a file, use the Filename property.
		///
		/// The property can only be used if the file being written is less than 2GB in size.
		/// </remarks>
		[ Browsable(true),
		  Category("Check21"),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  Description("Contains the binary contents of the X9.37 file created by the BuildFile method."),
		  DefaultValue("")
		]
		public string FileData {
			get {
				try {
					// The bytes are decoded using the writer's current charset, so the same file
					// can give different text if the charset setting changes.
					return PaymentGateway.TextConverter.BytesToString(obj.GetOutputBytes(), obj.GetCharset());
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		/// <summary>
		/// The name of the file to be written.
		/// </summary>
		/// <value>
		/// A string specifying the path and name of the file to be written to disk by the BuildFile method.
		/// </value>
		/// <remarks>
		/// The Filename property identifies the name and path of the file to be written to disk.
		/// </remarks>
		[ DefaultValue(""),
		  Browsable(true),
		  Category("Check21"),
		  Description("Path and name of the file to be written to disk by the BuildFile method.")
		]
		public string Filename {
			get {
				try {
					return obj.GetOutputFileName();
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					obj.SetOutputFileName(value);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		/// <summary>
		/// An identifier for the type of records contained within this file.
		/// </summary>
		/// <value>
		/// An integer indicating the type of records contained within this file.
		/// </value>
		/// <remarks>
		/// RecordType provides the end recipient with information the information type contained within the file.
		/// 
		/// These are the valid options for RecordType:
		///   0 - No Checks
		///   1 - Check does not need to be presented for payment
		///   2 - Check needs to be presented for payment
		///
		/// Defaults to 0 (No Checks) if not set.
		/// </remarks>
		[ Browsable(true),
		  Category("Check21"),
		  Description("A code that indicates the type of records contained in this file."),
		  DefaultValue(nsoftware.InPay.Check21RecordTypes.rtNoChecks)
		]
		public Check21RecordTypes RecordType {
			get {
				try {
					// The value is cast without validation. The constructor default of 0 matches
					// rtNoChecks in the DefaultValue attribute.
					return (Check21RecordTypes) obj.GetRecordType();
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					obj.SetRecordType((int) value);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		/// <summary>
		/// The Return routing number for this Cash Letter.
		/// </summary>
		/// <value>
		/// A string containing the ReturnRoutingNumber.
		/// </value>
		/// <remarks>
		/// The ReturnRoutingNumber property should identify the location to which returns and notification of change 
		/// requests should be sent.
		///
		/// ReturnRoutingNumber should follow the format:
		/// n+
		/// Where n is a nine digit number.
		/// </remarks>
		[ DefaultValue(""),
		  Browsable(true),
		  Category("Check21"),
		  Description("A routing number indicating the location to which returns and return notifications should be sent.")
		]
		public string ReturnRoutingNumber {
			get {
				try {
					return obj.GetBundleRoutingNumber();
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					obj.SetBundleRoutingNumber(value);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		/// <summary>
		/// The date that the institution that created the file expects settlement.
		/// </summary>
		/// <value>
		/// A string specifying the settlement date.
		/// </value>
		/// <remarks>
		/// SettlementDate is used to identify the date that the institution that created the file anticipates
		/// settlement for this Cash Letter.
		///
		/// SettlementDate should follow the format:
		/// YYYYMMDD
		/// </remarks>
		[ DefaultValue(""),
		  Browsable(true),
		  Category("Check21"),
		  Description("The date that the institution that created the file expects settlement.")
		]
		public string SettlementDate {
			get {
				try {
					return obj.GetSettlementDate();
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					obj.SetSettlementDate(value);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		/// <summary>
		/// Determines how the component starts the SSL negotiation.
		/// </summary>
		/// <value>A value denoting the type of SSL negotiation being used.</value>
		/// <remarks>
		/// This property determines when SSL negotiation starts for a given component instance.
		/// </remarks>
		[ DefaultValue(nsoftware.InPay.Check21SSLStartModes.sslNone),
		  Browsable(true),
		  Category("Check21"),
		  Description("Determines how the component starts the SSL negotiation.")
		]
		public Check21SSLStartModes SSLStartMode {
			get {
				try {
					return (Check21SSLStartModes) obj.GetSslStartMode();
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
			set {
				try {
					// The constructor sets mode 3. The designer default attribute is sslNone, so
					// the two agree only if sslNone is 3.
					obj.SetSslStartMode((int) value);
				} catch (PaymentGateway.GatewayException e) {
					throw new InPayCheck21Exception(e);
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Constructs a Check21 file from the provided checks and uploads it to a designated server.
		/// </summary>
		public void BuildAndUploadFile() {
			// Each public method validates the runtime key lazily, once. After a successful
			// validation rtk_pass skips the check. A failure throws before the writer is touched,
			// and the next call tries again.
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(33, typeof(Check21), rtk);
				rtk_pass = true;
			}
			try {
				// WriteFile is the writer call that both builds the file and uploads it using the
				// FTP settings.
				obj.WriteFile();
			} catch (PaymentGateway.GatewayException e) {
				throw new InPayCheck21Exception(e);
			}
		}

		/// <summary>
		/// Constructs a Check21 file from the provided checks.
		/// </summary>
		public void BuildFile() {
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(33, typeof(Check21), rtk);
				rtk_pass = true;
			}
			try {
				obj.BuildFile();
			} catch (PaymentGateway.GatewayException e) {
				throw new InPayCheck21Exception(e);
			}
		}

		/// <summary>
		/// Sets or retrieves configuration settings.
		/// </summary>
		public string Config(string configurationString) {
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(33, typeof(Check21), rtk);
				rtk_pass = true;
			}
			// "NodeID" is answered locally and is never forwarded to the writer. Any other string
			// goes to the writer's Config.
			if (configurationString == "NodeID") {
				return PaymentGateway.ComponentInfo.GetNodeId();
			}
			try {
				return obj.Config(configurationString);
			} catch (PaymentGateway.GatewayException e) {
				throw new InPayCheck21Exception(e);
			}
		}

		/// <summary>
		/// Processes events from the internal message queue.
		/// </summary>
		/// <remarks>
		/// Calling this method will cause the control to process any events currently in its message queue. This
		/// method is useful for those languages that do not support multithreading. Calling DoEvents periodically
		/// gives the control time to receive and process incoming messages and to send queued messages.
		/// This method may be necessary during critical sections of the code, where the thread is busy however it is
		/// still necessary to receive/process incoming events. Calling DoEvents may cause number of recursion issues,
		/// as during message processing new events may appear. Note that while the control will remain responsive during
		/// DoEvents(), no other operation may be started. Also, it is advisable to disable any functionality on the user
		/// interface which may cause the component's state to be altered or data to be sent. This may cause
		/// unpredictable results and instability.
		/// </remarks>
		public void DoEvents() {
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(33, typeof(Check21), rtk);
				rtk_pass = true;
			}
			try {
				obj.DoEvents();
			} catch (PaymentGateway.GatewayException e) {
				throw new InPayCheck21Exception(e);
			}
		}

		/// <summary>
		/// Interrupts the current method.
		/// </summary>
		public void Interrupt() {
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(33, typeof(Check21), rtk);
				rtk_pass = true;
			}
			try {
				obj.Interrupt();
			} catch (PaymentGateway.GatewayException e) {
				throw new InPayCheck21Exception(e);
			}
		}

		/// <summary>
		/// Resets the component.
		/// </summary>
		public void Reset() {
			if (!rtk_pass) {
				PaymentGateway.LicenseHelper.ValidateRuntimeKey(33, typeof(Check21), rtk);
				rtk_pass = true;
			}
			try {
				// Reset is delegated to the writer's Connect call.
				obj.Connect();
			} catch (PaymentGateway.GatewayException e) {
				throw new InPayCheck21Exception(e);
			}
		}

		#endregion

	}
}
