/*
 * Wraps one App.Certificates.MassPayItem and exposes its fields as four string properties. Each
 * property forwards reads and writes to a method on that item and rethrows
 * App.Certificates.ApiException as InPayPalException. The public constructors pass recipient
 * email, amount, note and transaction id, in that order, to the matching MassPayItem constructor.
 * The internal constructor and Unwrap let MassPayTransactionList keep bare items and wrap them on
 * access, so several wrappers may share one item.
 */
using System;
using System.ComponentModel;
namespace nsoftware.InPayPal {
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class MassPayTransaction : ICloneable, IDisposable, App.Certificates.IDescriptiveProps  {
    private App.Certificates.MassPayItem obj = null;
    public MassPayTransaction() {
      this.obj = new App.Certificates.MassPayItem();
    }
    public MassPayTransaction(string recipientEmail) {
      this.obj = new App.Certificates.MassPayItem(recipientEmail);
    }
    public MassPayTransaction(string recipientEmail,string amount) {
      this.obj = new App.Certificates.MassPayItem(recipientEmail,amount);
    }
    public MassPayTransaction(string recipientEmail,string amount,string note) {
      this.obj = new App.Certificates.MassPayItem(recipientEmail,amount,note);
    }
    public MassPayTransaction(string recipientEmail,string amount,string note,string transactionId) {
      this.obj = new App.Certificates.MassPayItem(recipientEmail,amount,note,transactionId);
    }
    /// <summary>
    /// Shares the given item instead of copying it, so a wrapper returned by the list edits the
    /// stored item directly.
    /// </summary>
    internal MassPayTransaction(App.Certificates.MassPayItem obj) {
      this.obj = obj;
    }
    internal App.Certificates.MassPayItem Unwrap() {
      return obj;
    }

    [DefaultValue("")]
    public string Amount {
      get {
        try {
          // Only ApiException is translated here and in the other accessors; other exceptions from
          // the inner call are not caught.
          return obj.ReceiverIdValue();
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
      set {
        try {
          obj.ReceiverIdIndex(value);
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
    }
    [DefaultValue("")]
    public string Note {
      get {
        try {
          return obj.AmountValue();
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
      set {
        try {
          obj.AmountIndex(value);
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
    }
    [DefaultValue("")]
    public string RecipientEmail {
      get {
        try {
          return obj.EmailValue();
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
      set {
        try {
          obj.EmailIndex(value);
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
    }
    [DefaultValue("")]
    public string TransactionId {
      get {
        try {
          return obj.NoteValue();
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
      set {
        try {
          obj.NoteIndex(value);
        }catch(App.Certificates.ApiException e){throw new InPayPalException(e);}
      }
    }
    /// <summary>
    /// After this, obj is null, and any property or Clone call dereferences null, so the instance
    /// cannot be reused.
    /// </summary>
    public void Dispose() {
      if(obj != null && obj is IDisposable) ((IDisposable)obj).Dispose();
      obj = null;
    }

    public object Clone() {
      // Copies the inner item, so the clone can be edited without affecting this instance or any
      // list holding it.
      return new MassPayTransaction((App.Certificates.MassPayItem) obj.Clone());
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      // When the item lacks IDescriptiveProps, including after Dispose, this returns an empty
      // array and GetShouldSerialize returns false.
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
