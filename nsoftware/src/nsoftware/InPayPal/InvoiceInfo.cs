/*
 * Wraps one App.Certificates.InvoiceInfo2 instance, held in obj, as a read-write set of invoice
 * header fields. Each getter and setter forwards to a same-named pair of calls on obj, reading
 * with no argument and writing with one. Both convert an App.Certificates.ApiException into an
 * InPayPalException that carries it. InvoiceInfoList keeps the inner objects and builds wrappers
 * on demand through the internal constructor, while Unwrap returns the inner object. Clone wraps a
 * clone of obj, and Dispose releases obj and leaves the wrapper unusable.
 */
using nsoftware.InPayPal;
using System;
using System.ComponentModel;

namespace nsoftware.InPayPal {
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class InvoiceInfo : ICloneable, IDisposable, App.Certificates.IDescriptiveProps {
    /// <summary>
    /// Set by every constructor and cleared only by Dispose. No member checks it for null, so any
    /// use after Dispose throws NullReferenceException rather than InPayPalException.
    /// </summary>
    private App.Certificates.InvoiceInfo2 obj = null;
    /// <summary>
    /// Starts from a fresh inner object, whose initial field values are whatever InvoiceInfo2 gives
    /// them.
    /// </summary>
    public InvoiceInfo() {
      obj = new App.Certificates.InvoiceInfo2();
    }

    /// <summary>
    /// Shares the given object instead of copying it, so setters on this wrapper change the object
    /// a list holds.
    /// </summary>
    internal InvoiceInfo(App.Certificates.InvoiceInfo2 obj) {
      this.obj = obj;
    }

    internal App.Certificates.InvoiceInfo2 Unwrap() {
      return obj;
    }

    /// <summary>
    /// Date maps to obj's InvoiceDate calls rather than to a call named Date.
    /// </summary>
    [DefaultValue("")]    
    public string Date     {
      get      {
        try        {
          return obj.InvoiceDate();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      // The text is passed on with no checking here; the only failure translated is an
      // ApiException thrown by obj.
      set {
        try {
          obj.InvoiceDate(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    [DefaultValue("")]    
    public string DiscountAmount     {
      get      {
        try        {
          return obj.DiscountAmount();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.DiscountAmount(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    [DefaultValue("")]    
    public string DiscountPercent     {
      get      {
        try        {
          return obj.DiscountPercent();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.DiscountPercent(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    [DefaultValue("")]    
    public string DueDate     {
      get      {
        try        {
          return obj.DueDate();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.DueDate(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    /// <summary>
    /// LogoURL forwards to obj's LogoUrl pair; only the spelling of the name differs.
    /// </summary>
    [DefaultValue("")]    
    public string LogoURL     {
      get      {
        try        {
          return obj.LogoUrl();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.LogoUrl(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    [DefaultValue("")]    
    public string MerchantMemo     {
      get      {
        try        {
          return obj.MerchantMemo();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.MerchantMemo(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    [DefaultValue("")]    
    public string Note     {
      get      {
        try        {
          return obj.Note();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.Note(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    [DefaultValue("")]    
    public string Number     {
      get      {
        try        {
          return obj.Number();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.Number(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    /// <summary>
    /// The enum travels as an int. The setter casts it to int, and the getter casts obj's result
    /// back without checking it against the defined PaymentTerms members.
    /// </summary>
    [DefaultValue(PaymentTerms.ptDueOnReceipt)]    
    public PaymentTerms PaymentTerm     {
      get      {
        try        {
          return (PaymentTerms) obj.PaymentTerm();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.PaymentTerm((int)value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    [DefaultValue("")]    
    public string ShippingAmount     {
      get      {
        try        {
          return obj.ShippingAmount();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.ShippingAmount(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    [DefaultValue("")]    
    public string ShippingTaxName     {
      get      {
        try        {
          return obj.ShippingTaxName();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.ShippingTaxName(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    [DefaultValue("")]    
    public string ShippingTaxRate     {
      get      {
        try        {
          return obj.ShippingTaxRate();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.ShippingTaxRate(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    [DefaultValue("")]    
    public string Terms     {
      get      {
        try        {
          return obj.Terms();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.Terms(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    /// <summary>
    /// Disposes obj when it implements IDisposable and then sets it to null. A wrapper read from
    /// InvoiceInfoList shares the list's inner object, so disposing it also disposes the item the
    /// list still holds.
    /// </summary>
    public void Dispose() {
      if (obj != null && obj is IDisposable) {
        ((IDisposable) obj).Dispose();
      }
      obj = null;
    }

    /// <summary>
    /// Wraps a clone of obj, so the copy has its own inner object.
    /// </summary>
    public object Clone() {
      return new InvoiceInfo((App.Certificates.InvoiceInfo2)obj.Clone());
    }

    /// <summary>
    /// Delegates to obj when it implements App.Certificates.IDescriptiveProps and otherwise returns
    /// an empty array.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      if (obj is App.Certificates.IDescriptiveProps) {
        return ((App.Certificates.IDescriptiveProps) obj).GetDescriptiveProps();
      } else return new string[0];
    }

    /// <summary>
    /// Delegates the same way, falling back to false when obj does not implement the interface.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      if (obj is App.Certificates.IDescriptiveProps) {
        return ((App.Certificates.IDescriptiveProps) obj).GetShouldSerialize();
      } else return false;
    }

  }
}
