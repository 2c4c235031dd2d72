/*
 * ASP.NET control that holds Level II transaction fields (duty, freight, PO number, ZIP codes, tax
 * amount, tax-exempt flag) and extra named fields, and can produce them as one XML aggregate
 * string. Every value is stored in an internal Level2Data object, and each property or method
 * wraps a GatewayException thrown there in a public InPay exception. The constructor checks the
 * license in one of four ways, chosen by design time, an explicit key, a web runtime or anything
 * else. Methods that do work re-check the runtime key once per instance through the rtk_pass flag.
 * Level2ExtraValues is the license provider that LicenseManager consults for this type.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace nsoftware.InPay {
using PaymentGateway;
  // **
  // * The event args class for the Level2.Error event, which fires when errors occur during data delivery.
  // **
  public class Level2ErrorEventArgs : EventArgs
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
  // * Level II Data.
  // **
  [DefaultEvent("OnError")]
  [LicenseProvider(typeof(Level2ExtraValues))]
  public class Level2 : System.Web.UI.Control, InPayI
  {
    /// <summary>
    /// Backing store for all Level II values. It stays null if its constructor throws, which is why
    /// MyDispose tests it before use.
    /// </summary>
    private Level2Data obj;
    private object syncObj;
    /// <summary>
    /// Runtime key, given to the constructor, assigned through RuntimeLicense or fetched lazily by
    /// the RuntimeLicense getter.
    /// </summary>
    private string rtk;
    /// <summary>
    /// License returned by LicenseManager.Validate in the final constructor branch. MyDispose
    /// releases it.
    /// </summary>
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

	/// <summary>
	/// Any exception while reading the context yields null, so the constructor then treats the call
	/// as happening outside a web request.
	/// </summary>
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

	public Level2() : this(null, null)
    {
    }

    public Level2(string rtk) : this(null, rtk)
    {
    }


    public Level2(IContainer container) : this(container, null)
    {
    }

	/// <summary>
	/// True once licensing has passed for this instance. AddSpecialField, Config and GetAggregate
	/// validate rtk and set this flag when it is still false.
	/// </summary>
	private bool rtk_pass = false;

    public Level2(IContainer container, string rtk)
    {
      if (container != null)
        container.Add(this);


      // Starts every field at an empty value and TaxExempt at 0. A GatewayException here is
      // swallowed, so construction still continues to the license check.
      try
      {
        syncObj = new object();
        obj = new Level2Data(this, syncObj);  // create the internal implementation class
        obj.SetDutyAmount("");
        obj.SetFreightAmount("");
        obj.SetPoNumber("");
        obj.SetShipFromZip("");
        obj.SetShipToZip("");
        obj.SetTaxAmount("");
        obj.SetTaxExempt(0);
      }
      catch (GatewayException) {}
      // Design time skips validation and marks the instance as passed.
      if (TextHelper.IsDesignTime()) 
			{
				rtk_pass = true;
			}
			else if (rtk != null)
			{
				// An explicit key is stored and validated before the instance is marked as passed.
				this.rtk = rtk;
				LicenseHelper.ValidateRuntimeKey(21, typeof(Level2), rtk);  // validate the runtime key
				rtk_pass = true;
			}
			else if ((GetHttpContext() != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime))
			{
				// Inside a web request at runtime, validation swaps in a RuntimeLicenseContext
				// under a lock and swallows any failure. The finally block always unlocks and
				// restores the saved context for other components. rtk_pass stays false here, so
				// the first AddSpecialField, Config or GetAggregate call validates rtk.
				lock (typeof(System.ComponentModel.LicenseManager)) 
				{
					System.ComponentModel.LicenseContext ctxSaved = System.ComponentModel.LicenseManager.CurrentContext;
					try 
					{
						System.ComponentModel.LicenseManager.CurrentContext = new RuntimeLicenseContext();
						System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.Validate(typeof(Level2),this);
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
				// Outside the web and design cases, LicenseManager asks Level2ExtraValues for a
				// license. That provider returns a non-null license whenever the context is
				// non-null.
				lob = LicenseManager.Validate(typeof(Level2), this);
			}
		
    }

    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }

            if (obj != null) obj.Dispose();
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Level2")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [DefaultValue("")]
    public string RuntimeLicense {
      // Returns the cached key if it is non-empty. Otherwise it tries to derive one with product
      // code 21, ignores any failure and returns "" instead of null.
      get {
        if ((rtk != null) && (rtk.Length > 0)) return rtk;
		try {
			int ri = 0;
			rtk = LicenseHelper.GetRuntimeKey(21, typeof(Level2), ref ri);
		}
		catch (System.Exception) {
		}
        return (rtk == null) ? "" : rtk;
      }
      // Null or empty values leave the key unchanged. "-" first passes the length test and is
      // stored, then the next check clears rtk to null. So setting "-" makes the next get try to
      // derive a key again.
      set {
        if ((value != null) && (value.Length > 0))
          rtk = value;
        if (value == "-")
          rtk = null; // due to Integrator property serialization
      }
    }
    /// <summary>
    /// The finally block makes sure the base control is disposed even if releasing the license or
    /// the data object throws.
    /// </summary>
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
	    // Writes the placeholder box only when there is no current HTTP context, as in a page
	    // designer. During a live request this control renders nothing.
	    if (System.Web.HttpContext.Current == null) {
		    output.Write(string.Format(aspxRenderTemplate, this, ID, "E-Payment Integrator 2016 from Example Vendor Inc. - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
	    }
    }
    
    [ParenthesizePropertyName(true)]
    [DefaultValue("E-Payment Integrator 2016 - www.vendor.example")]
	  [Description("Information about the component. Click to visit the product web page.")]
    [Editor(typeof(AboutLevel2TypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string About {
      get {
        return "E-Payment Integrator 2016 [Build 6458]";
      }
      // Assignments are ignored, so About always reports the fixed build string.
      set { /* do nothing - here to make this a read-only property */ }
    }

    // **
    // * Information about errors during data delivery.
    // **
		
	
    public delegate void OnErrorHandler(System.Object sender, Level2ErrorEventArgs e);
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
      // With no subscribers nothing happens. A handler's exception is not passed to the caller: it
      // is wrapped as a GatewayException with code -1 and "External application error: " prefixed,
      // then sent to obj.ReportError.
      if (OnError != null) {
        Level2ErrorEventArgs ea = new Level2ErrorEventArgs();
        // Copies the data object's charset so the event args carry the same encoding setting.
        ea.Charset = obj.GetCharset();
        ea._ErrorCode = errorCode;
        ea._Description = description;
        try {
          OnError(this, ea);
        }
        catch (Exception ex) {
          GatewayException exc = new GatewayException(ex, -1, "External application error: " + ex.Message);
          obj.ReportError(exc);
        }
#pragma warning restore 1591
      }
    }

    // **
    // * A list of additional fields to send in the request.
    // **
	[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Level2")]
	[Description("A list of additional fields to send in the request.")]
	public EPSpecialFieldList SpecialFields {
      // Builds a new list wrapper over the stored entries on every read. A failure here is wrapped
      // as a plain InPayException, not InPayLevel2Exception.
      get {
        try {
          return new EPSpecialFieldList(obj.GetEntries(), false);
        }
        catch (GatewayException e) {
          throw new InPayException(e);
        }
      }
    }

    // **
    // * Duty fees (if any) for imported goods.
    // **
	[Category("Level2")]
	[Description("Duty fees (if any) for imported goods.")]
    [Browsable(true), DefaultValue("")]
	public string DutyAmount {
      // This and the following Level II properties pass values straight to Level2Data and only
      // translate GatewayException into InPayLevel2Exception.
      get {
        try {
          return obj.GetDutyAmount();
        }
        catch (GatewayException e) {
          throw new InPayLevel2Exception(e);
        }
      }
      set {
        try {
          obj.SetDutyAmount(value);
        }
        catch (GatewayException e) {
          throw new InPayLevel2Exception(e);
        }
      }
    }
	    // **
    // * Shipping charges associated with this transaction.
    // **
    [Category("Level2")]
	[Description("Shipping charges associated with this transaction.")]
    [Browsable(true), DefaultValue("")]
	public string FreightAmount {
      get {
        try {
          return obj.GetFreightAmount();
        }
        catch (GatewayException e) {
          throw new InPayLevel2Exception(e);
        }
      }
      set {
        try {
          obj.SetFreightAmount(value);
        }
        catch (GatewayException e) {
          throw new InPayLevel2Exception(e);
        }
      }
    }
	    // **
    // * Purchase order number assigned by the merchant.
    // **
    [Category("Level2")]
	[Description("Purchase order number assigned by the merchant.")]
    [Browsable(true), DefaultValue("")]
	public string PONumber {
      get {
        try {
          return obj.GetPoNumber();
        }
        catch (GatewayException e) {
          throw new InPayLevel2Exception(e);
        }
      }
      set {
        try {
          obj.SetPoNumber(value);
        }
        catch (GatewayException e) {
          throw new InPayLevel2Exception(e);
        }
      }
    }
    // **
    // * Zip code the goods are being shipped from.
    // **
    [Category("Level2")]
	[Description("Zip code the goods are being shipped from.")]
    [Browsable(true), DefaultValue("")]
	public string ShipFromZip {
      get {
        try {
          return obj.GetShipFromZip();
        }
        catch (GatewayException e) {
          throw new InPayLevel2Exception(e);
        }
      }
      set {
        try {
          obj.SetShipFromZip(value);
        }
        catch (GatewayException e) {
          throw new InPayLevel2Exception(e);
        }
      }
    }
    // **
    // * Zip code the goods are being shipped TO.
    // **
    [Category("Level2")]
	[Description("Zip code the goods are being shipped TO.")]
    [Browsable(true), DefaultValue("")]
	public string ShipToZip {
      get {
        try {
          return obj.GetShipToZip();
        }
        catch (GatewayException e) {
          throw new InPayLevel2Exception(e);
        }
      }
      set {
        try {
          obj.SetShipToZip(value);
        }
        catch (GatewayException e) {
          throw new InPayLevel2Exception(e);
        }
      }
    }
	    // **
    // * Sales tax charged in addition to the original TransactionAmount.
    // **
    [Category("Level2")]
	[Description("Sales tax charged in addition to the original TransactionAmount.")]
    [Browsable(true), DefaultValue("")]
	public string TaxAmount {
      get {
        try {
          return obj.GetTaxAmount();
        }
        catch (GatewayException e) {
          throw new InPayLevel2Exception(e);
        }
      }
      set {
        try {
          obj.SetTaxAmount(value);
        }
        catch (GatewayException e) {
          throw new InPayLevel2Exception(e);
        }
      }
    }
	    // **
    // * Specifies the tax exempt status of the transaction.
    // **
    [Category("Level2")]
	[Description("Specifies the tax exempt status of the transaction.")]
    [Browsable(true), DefaultValue(Level2TaxExempts.teNotProvided)]
	public Level2TaxExempts TaxExempt {
      get {
        try {
          // The stored integer is cast to the enum without a range check, so an out-of-range value
          // comes back as an undefined Level2TaxExempts value.
          return (Level2TaxExempts)(obj.GetTaxExempt());
        }
        catch (GatewayException e) {
          throw new InPayLevel2Exception(e);
        }
      }
      set {
        try {
          obj.SetTaxExempt((int) value);
        }
        catch (GatewayException e) {
          throw new InPayLevel2Exception(e);
        }
      }
    }

    public void AddSpecialField(string name, string val) {
			// Lazy license check for instances constructed without one. After one success the flag
			// skips it on later calls.
			if (rtk_pass == false) 
			{
				LicenseHelper.ValidateRuntimeKey(21, typeof(Level2), rtk);  // validate the runtime key
				rtk_pass = true;
			} 
      try {
        obj.AddEntry(name, val);
      }
      catch (GatewayException e) {
        throw new InPayLevel2Exception(e);
      }
    }

    public string Config(string configurationString) {
			if (rtk_pass == false) 
			{
				LicenseHelper.ValidateRuntimeKey(21, typeof(Level2), rtk);  // validate the runtime key
				rtk_pass = true;
			} 
			// "NodeID" is answered from ComponentInfo before the data object is consulted. Any
			// other string goes to Level2Data.Config.
			if (configurationString == "NodeID") 
			{
				return ComponentInfo.GetNodeId();
			}
      try {
        return obj.Config(configurationString);
      }
      catch (GatewayException e) {
        throw new InPayLevel2Exception(e);
      }
    }

    public string GetAggregate() {
			if (rtk_pass == false) 
			{
				LicenseHelper.ValidateRuntimeKey(21, typeof(Level2), rtk);  // validate the runtime key
				rtk_pass = true;
			} 
      try {
        // Serializes all stored Level II values to an XML string.
        return obj.ToXmlString();
      }
      catch (GatewayException e) {
        throw new InPayLevel2Exception(e);
      }
    }
  }


[ComVisible(false)]
public class AboutLevel2TypeEditor : TypeEditorBase
{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Shows the About editor, passing the same product code 21 used for this component's
			// license checks.
			return EditTypeValue(21, context, provider, value);
    }
}
  /// <summary>
  /// License provider named by Level2's LicenseProvider attribute. It never refuses a non-null
  /// context and returns a ComponentLicense either way.
  /// </summary>
  internal sealed class Level2ExtraValues: LicenseProvider 
  {

		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) 
      {
        int locerr = 0;
			ComponentLicense lthis = null;
			string locinfo;

			// A null context is the only case that yields no license.
			if (null == context) {
				return null;
			}
			if (context.UsageMode == LicenseUsageMode.Runtime) 
			{
				locinfo = null; // Validadated at design time, first check context
				try 
				{
					// A saved key from the runtime context is reused. A SecurityException while
					// reading it is treated as having no key.
					locinfo = context.GetSavedLicenseKey(type, null);
				}
				catch (System.Security.SecurityException)
				{
				}
				if (locinfo != null)
				{
					// Builds the license from the key's bytes plus a trailing NUL. It also pushes
					// the key into the instance's RuntimeLicense, so instance must be a Level2 or
					// the cast throws.
					lthis = new ComponentLicense(System.Text.Encoding.Default.GetBytes(locinfo + (char)0));
					Level2 thisctl = (Level2)instance;
					thisctl.RuntimeLicense = locinfo;
				}
				if (lthis != null)
				{ 
					return lthis; // Return previously validated license
				}

			}
			// This test always holds here, because a found license has already been returned
			// above.
			if (lthis == null) { // If not designtime and not in context
				locinfo = null;
				try 
				{
					locinfo = LicenseHelper.GetRuntimeKey(21, type, ref locerr);
				}
				catch (System.Exception)
				{
				}
				if (locinfo != null)
				{
					// Stores the derived key in the context so that later runtime lookups find it
					// through GetSavedLicenseKey.
					context.SetSavedLicenseKey(type, locinfo);  // Cache the runtime key
				}
			}
			// Use the extra License to indicate that this license is valid in case, we have a runtime key but no license
			return new ComponentLicense(null);  


      }
  }
}
