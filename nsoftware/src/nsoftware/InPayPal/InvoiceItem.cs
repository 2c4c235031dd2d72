/*
 * Wraps one App.Certificates.LineItem2 instance as a read-write invoice line with text fields
 * only. Each property forwards to a same-named pair of calls on obj. Each converts an
 * App.Certificates.ApiException into an InPayPalException that carries it, and lets other
 * exceptions through. Clone wraps a clone of obj, and Dispose releases obj.
 */
using nsoftware.InPayPal;
using System;
using System.ComponentModel;

namespace nsoftware.InPayPal {
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class InvoiceItem : ICloneable, IDisposable, App.Certificates.IDescriptiveProps {
    /// <summary>
    /// Never null until Dispose. After Dispose, every property and Clone throws
    /// NullReferenceException rather than InPayPalException.
    /// </summary>
    private App.Certificates.LineItem2 obj = null;
    public InvoiceItem() {
      obj = new App.Certificates.LineItem2();
    }

    /// <summary>
    /// Example: new InvoiceItem("Widget", "2", "9.99") hands those three strings to LineItem2
    /// unchanged; this class does no parsing or checking.
    /// </summary>
    public InvoiceItem(string name, string quantity, string unitPrice) {
      obj = new App.Certificates.LineItem2(name, quantity, unitPrice);
    }

    /// <summary>
    /// Shares the given inner object instead of copying it, so two wrappers built on one LineItem2
    /// see each other's changes.
    /// </summary>
    internal InvoiceItem(App.Certificates.LineItem2 obj) {
      this.obj = obj;
    }

    /// <summary>
    /// Returns the shared inner object, not a copy.
    /// </summary>
    internal App.Certificates.LineItem2 Unwrap() {
      return obj;
    }

    [DefaultValue("")]    
    public string Date     {
      get      {
        try        {
          return obj.Date();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.Date(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    [DefaultValue("")]    
    public string Description     {
      get      {
        try        {
          return obj.Description();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.Description(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    [DefaultValue("")]    
    public string Name     {
      get      {
        try        {
          return obj.Name();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.Name(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    /// <summary>
    /// Quantity, like UnitPrice and TaxRate, is a string, and this wrapper never converts or
    /// validates it.
    /// </summary>
    [DefaultValue("")]    
    public string Quantity     {
      get      {
        try        {
          return obj.Quantity();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.Quantity(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    [DefaultValue("")]    
    public string TaxName     {
      get      {
        try        {
          return obj.TaxName();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.TaxName(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    [DefaultValue("")]    
    public string TaxRate     {
      get      {
        try        {
          return obj.TaxRate();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.TaxRate(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    [DefaultValue("")]    
    public string UnitPrice     {
      get      {
        try        {
          return obj.UnitPrice();
        }
        catch (App.Certificates.ApiException ex)        {
          throw new InPayPalException(ex);
        }
      }
      set {
        try {
          obj.UnitPrice(value);
        }
        catch(App.Certificates.ApiException ex) {
          throw new InPayPalException(ex);
        }  
      }
    }

    /// <summary>
    /// Disposes obj when it implements IDisposable and then clears it, so any later use fails.
    /// </summary>
    public void Dispose() {
      if (obj != null && obj is IDisposable) {
        ((IDisposable) obj).Dispose();
      }
      obj = null;
    }

    /// <summary>
    /// Wraps a clone of obj. The cast needs LineItem2.Clone to return a LineItem2, and any other
    /// result throws InvalidCastException.
    /// </summary>
    public object Clone() {
      return new InvoiceItem((App.Certificates.LineItem2)obj.Clone());
    }

    /// <summary>
    /// Returns obj's list when obj implements App.Certificates.IDescriptiveProps and an empty array
    /// otherwise; it is hidden from code completion.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      if (obj is App.Certificates.IDescriptiveProps) {
        return ((App.Certificates.IDescriptiveProps) obj).GetDescriptiveProps();
      } else return new string[0];
    }

    /// <summary>
    /// Same rule, with false as the fallback.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      if (obj is App.Certificates.IDescriptiveProps) {
        return ((App.Certificates.IDescriptiveProps) obj).GetShouldSerialize();
      } else return false;
    }

  }
}
