using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace nsoftware.InPay {
using PaymentGateway;
  // **
  // * The event args class for the Level3.Error event, which fires when errors occur during data delivery.
  // **
  public class Level3ErrorEventArgs : EventArgs
  {
    // **
    // * The error code.
    // **
    public int ErrorCode {
      get {
        return _ErrorCode;
      }
    }
    
    // **
    // * The error description.
    // **
    public string Description {
      get {
        return _Description;
      }
    }
    
    internal string Charset = null;
    
    internal int _ErrorCode = 0;
    internal string _Description = null;

  }
  
  // **
  // * Level III Data.
  // **
  [DefaultEvent("OnError")]
  [LicenseProvider(typeof(Level3ExtraValues))]
  public class Level3 : System.Web.UI.Control, InPayI2
  {
    private EventSink obj;
    private object syncObj;
    private string rtk;
    private License lob;

	  //this is the control version of the class

    private static readonly object licenseManagerLock = new object();
    private static object httpCtx = null;
    private static string aspxRenderTemplate = "<div style='display:inline-block;padding:4px;font:messagebox;color:buttontext;background-color:buttonface;border:solid 1px;border-color:buttonhighlight buttonshadow buttonshadow buttonhighlight;white-space:nowrap;'><b>{0}</b> - {1}<br/>{2}</div>";

	private static object GetHttpContextBase()
	{
		//the HttpContext.Current object is not normally available
		//in UI designers, but they seem to support it.  So, we'll try it.
			return System.Web.HttpContext.Current;
	}

	private static object GetHttpContext()
	{
		try 
		{
			if (httpCtx != null)
			{
				return httpCtx;
			}
			return GetHttpContextBase();
		}
		catch
		{
			return null;
		}
	}

	public Level3() : this(null, null)
    {
    }

    public Level3(string rtk) : this(null, rtk)
    {
    }


    public Level3(IContainer container) : this(container, null)
    {
    }

	private bool rtk_pass = false;

    /// <summary>
    /// Unlike Level2, no field defaults are set here. The license branches run in the same order,
    /// with product code 22.
    /// </summary>
    public Level3(IContainer container, string rtk)
    {
      if (container != null)
        container.Add(this);


      try
      {
        syncObj = new object();
        obj = new EventSink(this, syncObj);  // create the internal implementation class
      }
      catch (GatewayException) {}
      if (TextHelper.IsDesignTime()) 
			{
				rtk_pass = true;
			}
			else if (rtk != null)
			{
				this.rtk = rtk;
				LicenseHelper.ValidateRuntimeKey(22, typeof(Level3), rtk);  // validate the runtime key
				rtk_pass = true;
			}
			else if ((GetHttpContext() != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime))
			{
				// The global license context is swapped under a lock and restored in finally, so
				// other components never see the temporary context.
				lock (typeof(System.ComponentModel.LicenseManager)) 
				{
					System.ComponentModel.LicenseContext ctxSaved = System.ComponentModel.LicenseManager.CurrentContext;
					try 
					{
						System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext();
						System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.Validate(typeof(Level3),this);
					}
					catch (System.Exception)
					{
					}
					finally 
					{
						System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.CurrentContext = ctxSaved;
					}
				}
			}
			else
			{
				lob = LicenseManager.Validate(typeof(Level3), this);
			}
		
    }

    /// <summary>
    /// lob is set to null after disposal, so a second call does not dispose it again.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }

            if (obj != null) obj.Dispose();
    }

      // **
    // * Runtime license key (derived automatically from the development license).
    // **
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Level3")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [DefaultValue("")]
    public string RuntimeLicense {
      get {
        // A stored key wins. Otherwise one is derived and cached, and the getter returns "" rather
        // than null when derivation fails.
        if ((rtk != null) && (rtk.Length > 0)) return rtk;
		try {
			int ri = 0;
			rtk = LicenseHelper.GetRuntimeKey(22, typeof(Level3), ref ri);
		}
		catch (System.Exception) {
		}
        return (rtk == null) ? "" : rtk;
      }
      set {
        // A null or empty value leaves the key unchanged. Only "-" clears it.
        if ((value != null) && (value.Length > 0))
          rtk = value;
        if (value == "-")
          rtk = null; // due to Integrator property serialization
      }
    }
    public override void Dispose() {
      try {
        MyDispose();
      }
      finally {
        base.Dispose();
      }
    }

    protected override void Render(System.Web.UI.HtmlTextWriter output)
    {
	    // Markup appears only without an HttpContext, as in a designer. A live request renders
	    // nothing.
	    if (System.Web.HttpContext.Current == null) {
		    output.Write(string.Format(aspxRenderTemplate, this, ID, "E-Payment Integrator 2016 from Example Vendor Inc. - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
	    }
    }
    
    [ParenthesizePropertyName(true)]
    [DefaultValue("E-Payment Integrator 2016 - www.vendor.example")]
	  [Description("Information about the component. Click to visit the product web page.")]
    [Editor(typeof(AboutLevel3TypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string About {
      get {
        return "E-Payment Integrator 2016 [Build 6458]";
      }
      set { /* do nothing - here to make this a read-only property */ }
    }

    // **
    // * Information about errors during data delivery.
    // **
		
	
    public delegate void OnErrorHandler(System.Object sender, Level3ErrorEventArgs e);
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;

    // **
    // * Gets or sets an object that can be used to synchronize access to this component.
    // **
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
	public object SyncRoot {
      get {
        return obj.GetSyncRoot();
      }
      set {
        obj.SetSyncRoot(value);
      }
    }

    // **
    // * This method is used to fire the OnError event.  It should only be called within the component.
    // **
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (OnError != null) {
        Level3ErrorEventArgs ea = new Level3ErrorEventArgs();
        ea.Charset = obj.GetCharset();
        ea._ErrorCode = errorCode;
        ea._Description = description;
        // Handler exceptions are reported with code -1 rather than passed on to the caller that
        // raised the error.
        try {
          OnError(this, ea);
        }
        catch (Exception ex) {
          GatewayException exc = new GatewayException(ex, -1, "External application error: " + ex.Message);
          obj.ReportError(exc);
        }
      }
    }

    // **
    // * A collection of line items to be included in the Level 3 addendum.
    // **
	[Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Level3")]
	[Description("A collection of line items to be included in the Level 3 addendum.")]
	public EPLineItemList LineItems {
      get {
        try {
          // Both collection getters throw the general InPayException, not InPayLevel3Exception.
          return new EPLineItemList(obj.GetLineItems(), false);
        }
        catch (GatewayException e) {
          throw new InPayException(e);
        }
      }
    }
    // **
    // * A list of additional fields to send in the request.
    // **
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Level3")]
	[Description("A list of additional fields to send in the request.")]
	public EPSpecialFieldList SpecialFields {
      get {
        try {
          return new EPSpecialFieldList(obj.GetEntries(), false);
        }
        catch (GatewayException e) {
          throw new InPayException(e);
        }
      }
    }

    public void AddSpecialField(string name, string val) {
			// A deferred key check runs once on first use. A throw leaves rtk_pass false, so the
			// next call retries it.
			if (rtk_pass == false) 
			{
				LicenseHelper.ValidateRuntimeKey(22, typeof(Level3), rtk);  // validate the runtime key
				rtk_pass = true;
			} 
      try {
        obj.AddEntry(name, val);
      }
      catch (GatewayException e) {
        throw new InPayLevel3Exception(e);
      }
    }

    public string Config(string configurationString) {
			if (rtk_pass == false) 
			{
				LicenseHelper.ValidateRuntimeKey(22, typeof(Level3), rtk);  // validate the runtime key
				rtk_pass = true;
			} 
			// "NodeID" is an exact, case-sensitive match and bypasses the implementation object.
			if (configurationString == "NodeID") 
			{
				return ComponentInfo.GetNodeId();
			}
      try {
        return obj.Config(configurationString);
      }
      catch (GatewayException e) {
        throw new InPayLevel3Exception(e);
      }
    }

    public string GetAggregate() {
			if (rtk_pass == false) 
			{
				LicenseHelper.ValidateRuntimeKey(22, typeof(Level3), rtk);  // validate the runtime key
				rtk_pass = true;
			} 
      try {
        return obj.ToXmlString();
      }
      catch (GatewayException e) {
        throw new InPayLevel3Exception(e);
      }
    }
  }


[ComVisible(false)]
public class AboutLevel3TypeEditor : TypeEditorBase
{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			return EditTypeValue(22, context, provider, value);
    }
}
  internal sealed class Level3ExtraValues: LicenseProvider 
  {

		/// <summary>
		/// Runtime prefers a saved key, which it also copies into the control. Otherwise it derives
		/// a key and caches it. A license is returned in every case except a null context.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) 
      {
        int locerr = 0;
			ComponentLicense lthis = null;
			string locinfo;

			if (null == context) {
				return null;
			}
			if (context.UsageMode == LicenseUsageMode.Runtime) 
			{
				locinfo = null; // Validadated at design time, first check context
				try 
				{
					locinfo = context.GetSavedLicenseKey(type, null);
				}
				catch (System.Security.SecurityException)
				{
				}
				if (locinfo != null)
				{
					// The key bytes are stored with a trailing NUL character.
					lthis = new ComponentLicense(System.Text.Encoding.Default.GetBytes(locinfo + (char)0));
					Level3 thisctl = (Level3)instance;
					thisctl.RuntimeLicense = locinfo;
				}
				if (lthis != null)
				{ 
					return lthis; // Return previously validated license
				}

			}
			if (lthis == null) { // If not designtime and not in context
				locinfo = null;
				try 
				{
					locinfo = LicenseHelper.GetRuntimeKey(22, type, ref locerr);
				}
				catch (System.Exception)
				{
				}
				if (locinfo != null)
				{
					context.SetSavedLicenseKey(type, locinfo);  // Cache the runtime key
				}
			}
			// Use the extra License to indicate that this license is valid in case, we have a runtime key but no license
			return new ComponentLicense(null);  


      }
  }
}
