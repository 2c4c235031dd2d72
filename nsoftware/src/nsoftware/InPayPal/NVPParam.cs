/*
 * Wraps one App.Certificates.NameValuePair3 and exposes its name and value as string properties
 * whose reads and writes forward to that object, rethrowing App.Certificates.ApiException as
 * InPayPalException. The internal constructor and Unwrap let NVPParamList store bare pairs and
 * wrap them on access, so wrappers handed out by the list share the stored pair.
 */
using System;
using System.ComponentModel;
namespace nsoftware.InPayPal {
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class NVPParam : ICloneable, IDisposable, App.Certificates.IDescriptiveProps  {
    private App.Certificates.NameValuePair3 obj = null;
    public NVPParam() {
      this.obj = new App.Certificates.NameValuePair3();
    }
    /// <summary>
    /// Hands both strings to the inner constructor; nothing is checked here.
    /// </summary>
    public NVPParam(string name,string value) {
      this.obj = new App.Certificates.NameValuePair3(name,value);
    }
    internal NVPParam(App.Certificates.NameValuePair3 obj) {
      this.obj = obj;
    }
    internal App.Certificates.NameValuePair3 Unwrap() {
      return obj;
    }

    [DefaultValue("")]
    public string Name {
      get {
        try {
          return obj.Name();
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
      set {
        try {
          obj.NameIndex(value);
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
    }
    [DefaultValue("")]
    public string Value {
      get {
        try {
          return obj.Value();
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
      set {
        try {
          obj.ValueIndex(value);
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
    }
    public void Dispose() {
      if(obj != null && obj is IDisposable) ((IDisposable)obj).Dispose();
      obj = null;
    }

    public object Clone() {
      // Copies the pair, so edits to the clone never reach this instance or a list holding the
      // original.
      return new NVPParam((App.Certificates.NameValuePair3) obj.Clone());
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      if(obj is App.Certificates.IDescriptiveProps) {
        return ((App.Certificates.IDescriptiveProps) obj).GetDescriptiveProps();
      }
      return new string[0];
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      // Returns false when the pair lacks IDescriptiveProps, which includes the state after
      // Dispose has cleared it.
      if(obj is App.Certificates.IDescriptiveProps) {
        return ((App.Certificates.IDescriptiveProps)obj).GetShouldSerialize();
      }
      return false;
    }
  }
}
