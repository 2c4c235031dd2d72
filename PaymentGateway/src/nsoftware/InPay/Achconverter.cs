/*
 * Wraps an engine object that converts between ACH data and XML, and exposes it as a web and
 * design-time component that checks a runtime license. The constructor builds the engine around a
 * private sync object and blanks its input, output and verify settings. It then settles licensing
 * by a skip flag, an explicit key, a web-request validation or plain LicenseManager validation.
 * Each configuration, conversion, reset and stream method repeats the license check until one
 * passes, then forwards to the engine. Engine GatewayExceptions surface as
 * InPayAchconverterException. The nested license provider supplies a saved key at runtime or
 * stores one taken from the assembly.
 */
using PaymentGateway;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.IO;
using System.Web.UI;
using System.Security;
using System.Drawing.Design;


namespace nsoftware.InPay {
	[DefaultEvent("OnError")]
	[LicenseProvider(typeof(AchconverterExtraValues))]
	public class Achconverter : Control, IGatewayControl  {
		private PaymentGateway.AchconverterEngine obj;
		private object syncObj;
		static object licenseManagerLock = new object();
		private string rtk;
		private License lob;
		/// <summary>
		/// When set, GetHttpContext returns this instead of the current request context; nothing in
		/// this class assigns it, so it stays null here.
		/// </summary>
		private static object httpCtx = null;
		
		/// <summary>
		/// HttpContext.Current is null whenever the call runs outside an ASP.NET request, such as
		/// on a designer surface.
		/// </summary>
		private static object GetHttpContextBase() {
		    return System.Web.HttpContext.Current;
		 }
		 
		 
		 /// <summary>
		 /// Any exception while reading the context yields null, which sends the constructor to the
		 /// plain LicenseManager.Validate branch.
		 /// </summary>
		 private static object GetHttpContext() {
		      
		       try {
				return (httpCtx != null ? httpCtx : GetHttpContextBase());
		    } catch {
		       // safe fallback
		       return (null);
		    }
	        }
		
		/// <summary>
		/// Becomes true once a license check succeeds, so the public methods stop re-checking the
		/// key after the first success.
		/// </summary>
		private bool rtk_pass = false;
		
		public Achconverter() : this(null, null) {}
		public Achconverter(string rtk) : this(null, rtk) {}
		public Achconverter(IContainer container) : this(container, null) {}
		public Achconverter(IContainer container, string rtk) {
			if (container != null) {
				container.Add(this);
			}
			
			// Seeds the new engine with empty input file, input string and output file and verify
			// mode 0; a GatewayException here is caught and does not stop construction.
			try {
				this.syncObj = new object();
				this.obj = new AchconverterEngine(this, this.syncObj);
				this.obj.SetInputFile("");
				this.obj.SetInputString("");
				this.obj.SetOutputFile("");
				this.obj.SetVerifyMode(0);
			} catch (PaymentGateway.GatewayException) {}
			if (TextHelper.SkipLicenseCheck()) {
				this.rtk_pass = true;
			} else {
				
				if (rtk != null) {
					this.rtk = rtk;
					// CheckRuntimeLicense runs before the flag is set, so a rejected key throws
					// out of the constructor and leaves rtk_pass false.
					LicenseHelper.CheckRuntimeLicense(73, typeof(Achconverter), rtk);
					this.rtk_pass = true;
				} else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
					// Inside a request, validation runs under a temporary RuntimeLicenseContext
					// that is locked with licenseManagerLock so other callers cannot swap it
					// meanwhile. The finally block unlocks it and restores the previous context
					// even when validation fails. A failure here is swallowed, which leaves
					// rtk_pass false, so the first method call checks the key again.
					lock (typeof(LicenseManager)) {
						LicenseContext oldContext = LicenseManager.CurrentContext;
						try {
							LicenseManager.CurrentContext = new RuntimeLicenseContext();
							LicenseManager.LockContext(licenseManagerLock);
							LicenseManager.Validate(typeof (Achconverter), this);
						} catch (Exception) {
								
						} finally {
							LicenseManager.UnlockContext(licenseManagerLock);
							LicenseManager.CurrentContext = oldContext;
						}
					}
				} else {
					// LicenseManager.Validate throws a LicenseException when no valid license is
					// found; the license it returns is kept in lob so MyDispose can release it.
					this.lob = LicenseManager.Validate(typeof(Achconverter), this);
				}
			}
		}
		
		void MyDispose() {
			// Nulling lob after disposal keeps a second MyDispose call from disposing the license
			// again.
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if (obj != null) obj.Dispose();
		}
		
		[Browsable(false)]
		[Category("ACHConverter")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			// Lazily asks LicenseHelper for a key when none is stored. If that throws or returns
			// null, the getter yields "" and leaves rtk null, so the next read tries again.
			get {
				if ((rtk == null || rtk.Length <= 0)) {
					try {
						int stack = 0;
						rtk = LicenseHelper.GetRuntimeKey(73, typeof(Achconverter), ref stack);
					} catch (Exception) {}
					return (rtk == null) ? "" : rtk;
				} else {
					return rtk;
				}
			}
			set {
				// Null or empty values are ignored and keep the current key. The value "-" is
				// first stored, then replaced by null, which clears the key.
				if (value != null && value.Length > 0) {
					rtk = value;
				}
				if (value == "-") {
					rtk = null;
				}
			}
		}
		
		public override void Dispose() {
			try {
				MyDispose();
			}
			finally {
				// base.Dispose is in finally, so the control's own disposal still runs when
				// releasing the license or engine throws.
				base.Dispose();
			}

		}
		static string aspxRenderTemplate = "<div style='display:inline-block;padding:4px;font:messagebox;color:buttontext;background-color:buttonface;border:solid 1px;border-color:buttonhighlight buttonshadow buttonshadow buttonhighlight;white-space:nowrap;'><b>{0}</b> - {1}<br/>{2}</div>";
		protected override void Render( 
			System.Web.UI.HtmlTextWriter output) {
				// Draws a placeholder box only when no HttpContext exists, as on a design surface;
				// during a real request it writes nothing. The template's {0} receives the
				// control's ToString, {1} its ID and {2} the product line.
				if (System.Web.HttpContext.Current == null) {
					output.Write(String.Format(
						Achconverter.aspxRenderTemplate,
						this,
						this.ID,
						"E-Payment Integrator 2016 from Example Vendor Ltd. - <a href='http://www.vendor.example/'>www.vendor.example</a>."
						));
				}
			}
		
		[Description("Information about the component. Click to visit the product web page.")]
		[ParenthesizePropertyName(true)]
		[DefaultValue("E-Payment Integrator 2016 - www.vendor.example")]
		[Editor(typeof(AboutAchconverterTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string About {
			get {
				return "E-Payment Integrator 2016 [Build 6458]";
			}
			// The setter discards any assigned value, so the property always reads the fixed build
			// string.
			set {}
		}
		
		public delegate void OnErrorHandler(object sender, AchconverterErrorEventArgs e);
		private OnErrorHandler onErrorDelegate;
		
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			// Synchronized accessors lock the instance, so concurrent subscribe and unsubscribe
			// calls cannot lose a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onErrorDelegate += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onErrorDelegate -= value;
			}
		}
		
		#region Public Properties
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
			public object SyncRoot {
				// The sync root is held by the engine, which was given syncObj when it was
				// constructed.
				get { return obj.GetSyncRoot(); }
				set { obj.SetSyncRoot(value); }
			}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			// Does nothing when there are no subscribers. An exception from a handler does not
			// reach the caller: it is wrapped as a GatewayException with code -1 and an "External
			// application error:" message and passed to the engine's ReportError.
			if (this.onErrorDelegate != null) {
				AchconverterErrorEventArgs e = new AchconverterErrorEventArgs();
				e.Charset = obj.GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					this.onErrorDelegate(this, e);
				} catch (Exception ex) {
					PaymentGateway.GatewayException ex_ibp = new PaymentGateway.GatewayException(ex, -1, "External application error: " + ex.Message);
					obj.ReportError(ex_ibp);
					return;
				}
			}
		}	

		[Category("ACHConverter")]
		[Description("Total number of batches contained in the file.")]
		[Browsable(true)]
		[DefaultValue(0L)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public long FileBatchCount {
			get {
				try {
					// Like every property below, this forwards to the engine and rethrows any
					// GatewayException as InPayAchconverterException built from it.
					return this.obj.GetFileBatchCount();
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
		}

		[Category("ACHConverter")]
		[Description("Total number of blocks in a file.")]
		[Browsable(true)]
		[DefaultValue(0L)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public long FileBlockCount {
			get {
				try {
					return this.obj.GetFileBlockCount();
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
		}

		[Category("ACHConverter")]
		[Description("Total amount credited to the merchant's bank account.")]
		[Browsable(true)]
		[DefaultValue("0")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FileCreditTotal {
			get {
				try {
					return this.obj.GetFileCreditTotal();
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
		}

		[Category("ACHConverter")]
		[Description("Total amount debited from the merchant's bank account.")]
		[Browsable(true)]
		[DefaultValue("0")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FileDebitTotal {
			get {
				try {
					return this.obj.GetFileDebitTotal();
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
		}

		[Category("ACHConverter")]
		[Description("Total number of entries in a file.")]
		[Browsable(true)]
		[DefaultValue(0)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int FileEntryCount {
			get {
				try {
					return this.obj.GetFileEntryCount();
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
		}

		[Category("ACHConverter")]
		[Description("Hash of the routing numbers from each detail record in the file.")]
		[Browsable(true)]
		[DefaultValue("0")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FileEntryHash {
			get {
				try {
					return this.obj.GetFileEntryHash();
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
		}

		[Category("ACHConverter")]
		[Description("Specifies the file to read data from when calling ConvertXML or ConvertACH .")]
		[Browsable(true)]
		[DefaultValue("")]
		public string InputFile {
			get {
				try {
					return this.obj.GetInputFile();
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
			set {
				try {
					this.obj.SetInputFile(value);
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
		}

		[Category("ACHConverter")]
		[Description("Data in memory to read from when calling ConvertXML or ConvertACH .")]
		[Browsable(true)]
		[DefaultValue("")]
		public string InputString {
			get {
				try {
					return this.obj.GetInputString();
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
			set {
				try {
					this.obj.SetInputString(value);
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
		}

		[Category("ACHConverter")]
		[Description("Specifies the file data is written to when calling ConvertXML or ConvertACH .")]
		[Browsable(true)]
		[DefaultValue("")]
		public string OutputFile {
			get {
				try {
					return this.obj.GetOutputFile();
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
			set {
				try {
					this.obj.SetOutputFile(value);
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
		}

		[Category("ACHConverter")]
		[Description("Contains the results from ConvertXML or ConvertACH .")]
		[Browsable(true)]
		[DefaultValue("")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string OutputString {
			get {
				try {
					return this.obj.GetOutputString();
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
		}

		[Category("ACHConverter")]
		[Description("Returns the XSD Schema used to create XML from ACH files.")]
		[Browsable(false)]
		[DefaultValue("")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Schema {
			get {
				try {
					return this.obj.GetSchema();
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
		}

		[Category("ACHConverter")]
		[Description("Determines how the totals in the Batch and File control records are validated.")]
		[Browsable(true)]
		[DefaultValue(AchconverterVerifyModes.vmValidateTotals)]
		public AchconverterVerifyModes VerifyMode {
			get {
				try {
					// The engine stores the mode as an int; the casts map it to and from the enum,
					// and an int without a named member still casts without error.
					return (AchconverterVerifyModes) this.obj.GetVerifyMode();
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
			set {
				try {
					this.obj.SetVerifyMode((int) value);
				} catch (PaymentGateway.GatewayException ex) {
					throw new InPayAchconverterException(ex);
				}
			}
		}


		#endregion
		
		#region Public Methods

		public string Config(string configurationString) {
			// The same pattern opens each method below: the stored key, which may be null, is
			// checked, and only on success is rtk_pass set, so a failing check is retried on every
			// call.
			if (!rtk_pass) {
				LicenseHelper.CheckRuntimeLicense(73, typeof(Achconverter), rtk);
				rtk_pass = true;
			}
			// "NodeID" is answered by ComponentInfo without reaching the engine, but only after
			// the license check has passed.
			if (configurationString == "NodeID") {
				return ComponentInfo.GetNodeId();
			}
			try {
				return this.obj.Config(configurationString);
			} catch (PaymentGateway.GatewayException ex) {
				throw new InPayAchconverterException(ex);
			}
		}

		public void ConvertACH() {
			if (!rtk_pass) {
				LicenseHelper.CheckRuntimeLicense(73, typeof(Achconverter), rtk);
				rtk_pass = true;
			}
			try {
				// Per the property descriptions, the conversion reads the configured input file or
				// string and writes to OutputFile or OutputString.
				this.obj.ConvertACH();
			} catch (PaymentGateway.GatewayException ex) {
				throw new InPayAchconverterException(ex);
			}
		}

		public void ConvertXML() {
			if (!rtk_pass) {
				LicenseHelper.CheckRuntimeLicense(73, typeof(Achconverter), rtk);
				rtk_pass = true;
			}
			try {
				this.obj.ConvertXML();
			} catch (PaymentGateway.GatewayException ex) {
				throw new InPayAchconverterException(ex);
			}
		}

		public void Reset() {
			if (!rtk_pass) {
				LicenseHelper.CheckRuntimeLicense(73, typeof(Achconverter), rtk);
				rtk_pass = true;
			}
			try {
				this.obj.Reset();
			} catch (PaymentGateway.GatewayException ex) {
				throw new InPayAchconverterException(ex);
			}
		}

		public void SetInputStream(Stream inputStream) {
			if (!rtk_pass) {
				LicenseHelper.CheckRuntimeLicense(73, typeof(Achconverter), rtk);
				rtk_pass = true;
			}
			try {
				this.obj.SetInputStream(inputStream);
			} catch (PaymentGateway.GatewayException ex) {
				throw new InPayAchconverterException(ex);
			}
		}

		public void SetOutputStream(Stream outputStream) {
			if (!rtk_pass) {
				LicenseHelper.CheckRuntimeLicense(73, typeof(Achconverter), rtk);
				rtk_pass = true;
			}
			try {
				this.obj.SetOutputStream(outputStream);
			} catch (PaymentGateway.GatewayException ex) {
				throw new InPayAchconverterException(ex);
			}
		}

		#endregion
		
	}

	/// <summary>
	/// Bound to Achconverter through its LicenseProvider attribute, so LicenseManager.Validate
	/// calls GetLicense during construction.
	/// </summary>
	internal sealed class AchconverterExtraValues : LicenseProvider {
		
		#region LicenseProvider Implementation
		
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			int stack = 0;
			ComponentLicense newLicense = null;
			// A null result makes LicenseManager.Validate throw a LicenseException.
			if (null == context) {
				
				return null;
			}
			
			if (context.UsageMode == LicenseUsageMode.Runtime) {
				string key = null;
				try {
					// A SecurityException while reading the saved key is treated the same as
					// having no key.
					key = context.GetSavedLicenseKey(type, null);
				} catch (System.Security.SecurityException) {
					key = null;
				}
				
				if (key != null) {
					// The key is encoded in the system default encoding with a trailing NUL byte.
					// It is also copied into the control's RuntimeLicense, so later method checks
					// use it; this assumes instance is an Achconverter.
					byte[] licBytes = Encoding.Default.GetBytes(key + "\0");
					newLicense = new ComponentLicense(licBytes);
					Achconverter ctl = (Achconverter)instance;
					ctl.RuntimeLicense = key;
				}
				
				if (newLicense != null) {
					return newLicense;
				}
			}
			
			// At design time, or at runtime without a saved key, a key is taken from the assembly
			// and saved in the context for later GetSavedLicenseKey calls.
			if (newLicense == null) {
				
				// key is not set in the context, see if we can get a key from our assembly
				string key = null;
				try {
					key = LicenseHelper.GetRuntimeKey(73, type, ref stack);
				} catch (Exception) {}
				
				if (key != null) {
					context.SetSavedLicenseKey(type, key);
				}
			}
			
			// Returning an empty license rather than null lets Validate succeed on this path
			// without a key attached.
			return new ComponentLicense(null);
		}
		
		#endregion
		
	}
}
