/*
 * Gives read-only access to an internal TransactionSummary, which is the class's only state. Each
 * property getter goes to a matching getter on that summary, and any ApiException comes back as
 * InPayPalException. There are no setters, but the internal constructor and Unwrap share the
 * summary without copying it, so changes made to it elsewhere show through.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using App.Certificates;

namespace nsoftware.InPayPal {
[TypeConverter(typeof(ExpandableObjectConverter))]
public class SearchResult : System.ICloneable, System.IDisposable, IDescriptiveProps {
  private TransactionSummary obj = null;

  public SearchResult() {
    obj = new TransactionSummary();
  }

  internal SearchResult(TransactionSummary obj) {
    this.obj = obj;
  }

  internal TransactionSummary Unwrap() {
    return obj;
  }

  #region Properties

  [DefaultValue("")]
  public string FeeAmount {
    get {
      try {
        return obj.GetFee();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string GrossAmount {
    get {
      try {
        return obj.GetAmount();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string NetAmount {
    get {
      try {
        return obj.GetNetAmount();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string PayerDisplayName {
    get {
      try {
        return obj.GetName();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string PayerEmail {
    get {
      try {
        return obj.GetEmail();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string Status {
    get {
      try {
        return obj.GetStatus();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string TimeStamp {
    get {
      try {
        return obj.GetTimestamp();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string TimeZone {
    get {
      try {
        return obj.GetTimeZone();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string TransactionId {
    get {
      try {
        return obj.GetTransactionId();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string TransactionType {
    get {
      try {
        // Calls the summary's own GetType method, which returns a string, not the Type that
        // System.Object's GetType would return.
        return obj.GetType();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  #endregion

  /// <summary>
  /// Disposes the summary if it implements IDisposable, then drops the reference.
  /// </summary>
  public void Dispose() {
    if (obj != null && obj is System.IDisposable) ((System.IDisposable)obj).Dispose();
    obj = null;
  }

  /// <summary>
  /// Returns a wrapper over a cloned summary, so the copy shares nothing with this object.
  /// </summary>
  public object Clone() {
    return new SearchResult((TransactionSummary)obj.Clone());
  }

  /// <summary>
  /// Returns an empty array when the summary lacks IDescriptiveProps.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public string[] GetDescriptiveProps() {
    if (obj is IDescriptiveProps) return ((IDescriptiveProps)obj).GetDescriptiveProps();
    return new string[0];
  }

  /// <summary>
  /// Returns false when the summary lacks IDescriptiveProps.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public bool GetShouldSerialize() {
    if (obj is IDescriptiveProps) return ((IDescriptiveProps)obj).GetShouldSerialize();
    return false;
  }
}
}
