/*
 * Exposes a designer-friendly object whose string and enum properties each read from and write to
 * one wrapped App.Certificates.PhoneNumber, so the wrapper keeps no values of its own. Every
 * accessor forwards to a method on that inner object and rethrows any
 * App.Certificates.ApiException as an InPayPalException built from it, so callers deal with one
 * exception type. The internal constructor and Unwrap let BillingDetailsList store bare inner
 * objects and build wrappers around them when read. Because of this, two wrappers can share one
 * inner object and see each other's changes.
 */
using System;
using System.ComponentModel;
namespace nsoftware.InPayPal {
  /// <summary>
  /// ExpandableObjectConverter lets a property grid show this object's properties as an expandable
  /// node.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class BillingDetails : ICloneable, IDisposable, App.Certificates.IDescriptiveProps  {
    /// <summary>
    /// This is the only state. Dispose sets it to null, and after that the properties and Clone
    /// dereference null, so a disposed instance must not be used again.
    /// </summary>
    private App.Certificates.PhoneNumber obj = null;
    public BillingDetails() {
      this.obj = new App.Certificates.PhoneNumber();
    }
    /// <summary>
    /// Adopts the given object without copying it. BillingDetailsList wraps its stored items this
    /// way, so edits made through the returned wrapper change the list's item directly.
    /// </summary>
    internal BillingDetails(App.Certificates.PhoneNumber obj) {
      this.obj = obj;
    }
    internal App.Certificates.PhoneNumber Unwrap() {
      return obj;
    }

    [DefaultValue("")]
    public string Amount {
      // Only ApiException is translated; any other exception from the inner call passes through
      // unchanged. The other properties follow the same pattern.
      get {
        try {
          return obj.GetCountryCode();
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
      set {
        try {
          obj.J(value);
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
    }
    [DefaultValue("")]
    public string CurrencyCode {
      get {
        try {
          return obj.GetExtension();
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
      set {
        try {
          obj.h(value);
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
    }
    [DefaultValue("")]
    public string Frequency {
      get {
        try {
          return obj.GetPhoneNumber();
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
      set {
        try {
          obj.A(value);
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
    }
    [DefaultValue(BillingPeriods.bpDay)]
    public BillingPeriods Period {
      get {
        try {
          // The stored int is cast straight to the enum, so an int with no named BillingPeriods
          // member still comes back as an enum value without error.
          return (BillingPeriods) obj.GetPhoneType();
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
      set {
        try {
          obj.D((int) value);
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
    }
    [DefaultValue("")]
    public string ShippingAmount {
      get {
        try {
          return obj.U();
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
      set {
        try {
          obj.b(value);
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
    }
    [DefaultValue("")]
    public string StartDate {
      get {
        try {
          return obj.A();
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
      set {
        try {
          obj.k(value);
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
    }
    [DefaultValue("")]
    public string TaxAmount {
      get {
        try {
          return obj.G();
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
      set {
        try {
          obj.v(value);
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
    }
    [DefaultValue("")]
    public string TotalCycles {
      get {
        try {
          return obj.P();
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
      set {
        try {
          obj.S(value);
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
    }
    public void Dispose() {
      // The reference is cleared even when the inner object is not disposable.
      if(obj != null && obj is IDisposable) ((IDisposable)obj).Dispose();
      obj = null;
    }

    public object Clone() {
      // Clones the inner object instead of sharing it, so edits to the copy do not reach this
      // instance or a list holding it.
      return new BillingDetails((App.Certificates.PhoneNumber) obj.Clone());
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      // When the inner object lacks IDescriptiveProps, including after Dispose, this returns an
      // empty array and GetShouldSerialize returns false.
      if(obj is App.Certificates.IDescriptiveProps) {
        return ((App.Certificates.IDescriptiveProps) obj).GetDescriptiveProps();
      }
      return new string[0];
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      if(obj is App.Certificates.IDescriptiveProps) {
        return ((App.Certificates.IDescriptiveProps)obj).GetShouldSerialize();
      }
      return false;
    }
  }
}
