/*
 * Gives designers and callers a property-based view of an internal TransactionSearchRequest, which
 * is the class's only state. Every property get and set goes to a matching getter or setter on
 * that request, and any ApiException it throws comes back as InPayPalException. When an instance
 * is built over an existing request through the internal constructor, it keeps that request rather
 * than a copy, and Unwrap returns that same request. So the wrapper and the request stay one set
 * of data, and a change through either shows in both.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using App.Certificates;

namespace nsoftware.InPayPal {
/// <summary>
/// ExpandableObjectConverter lets a property grid show these criteria as a nested, expandable group
/// of fields.
/// </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public class SearchCriteria : System.ICloneable, System.IDisposable, IDescriptiveProps {
  /// <summary>
  /// Every accessor, Clone and the descriptive-property methods read and write through this
  /// request, and Dispose sets it to null.
  /// </summary>
  private TransactionSearchRequest obj = null;

  public SearchCriteria() {
    obj = new TransactionSearchRequest();
  }

  /// <summary>
  /// The start date goes unchanged to the inner request's constructor, with no parsing or checking
  /// here.
  /// </summary>
  public SearchCriteria(string startDate) {
    obj = new TransactionSearchRequest(startDate);
  }

  /// <summary>
  /// Keeps the given request itself, so edits through this wrapper change that request; the list
  /// classes use this to re-wrap the requests they store.
  /// </summary>
  internal SearchCriteria(TransactionSearchRequest obj) {
    this.obj = obj;
  }

  /// <summary>
  /// Returns the very request this object edits, which lets list classes store raw requests instead
  /// of wrappers.
  /// </summary>
  internal TransactionSearchRequest Unwrap() {
    return obj;
  }

  #region Properties

  /// <summary>
  /// Tells designers and the property grid that an empty string is this property's default value.
  /// </summary>
  [DefaultValue("")]
  public string Amount {
    get {
      try {
        return obj.GetAmount();
      }
      catch (ApiException e) {
        // Every accessor converts ApiException this way, so a caller only has to catch
        // InPayPalException for failures the inner request reports.
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        obj.SetAmount(value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string CardNumber {
    get {
      try {
        return obj.GetAccountNumber();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        obj.SetAccountNumber(value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string CurrencyCode {
    get {
      try {
        return obj.GetCurrencyCode();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        obj.SetCurrencyCode(value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string EndDate {
    get {
      try {
        return obj.GetEndDate();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        obj.SetEndDate(value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string InvoiceId {
    get {
      try {
        return obj.GetInvoiceNumber();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        obj.SetInvoiceNumber(value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string ItemNumber {
    get {
      try {
        return obj.GetAuctionItemNumber();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        obj.SetAuctionItemNumber(value);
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

    set {
      try {
        obj.SetEmail(value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string PayerFirstName {
    get {
      try {
        return obj.GetFirstName();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        obj.SetFirstName(value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string PayerLastName {
    get {
      try {
        return obj.GetLastName();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        obj.SetLastName(value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string PayerMiddleName {
    get {
      try {
        return obj.GetMiddleName();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        obj.SetMiddleName(value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string PayerSalutation {
    get {
      try {
        return obj.GetSalutation();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        obj.SetSalutation(value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string PayerSuffix {
    get {
      try {
        return obj.GetSuffix();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        obj.SetSuffix(value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string ReceiptId {
    get {
      try {
        return obj.GetReceiptId();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        obj.SetReceiptId(value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string RecipientEmail {
    get {
      try {
        return obj.GetReceiver();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        obj.SetReceiver(value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  [DefaultValue("")]
  public string StartDate {
    get {
      try {
        return obj.GetStartDate();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        obj.SetStartDate(value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  /// <summary>
  /// The default is the enum member sNone, and the inner request keeps the value only as an int.
  /// </summary>
  [DefaultValue(TStatus.sNone)]
  public TStatus Status {
    get {
      try {
        // This is a plain cast, so an int with no matching TStatus member comes back as that
        // number without any check.
        return (TStatus)obj.GetStatus();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        // Stores the enum's numeric value, because the inner request works only with the int.
        obj.SetStatus((int)value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  /// <summary>
  /// The default is tcAll, and like Status the value is read and written as an int cast.
  /// </summary>
  [DefaultValue(TTransactionClass.tcAll)]
  public TTransactionClass TransactionClass {
    get {
      try {
        return (TTransactionClass)obj.GetTransactionClass();
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }

    set {
      try {
        obj.SetTransactionClass((int)value);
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

    set {
      try {
        obj.SetTransactionId(value);
      }
      catch (ApiException e) {
        throw new InPayPalException(e);
      }
    }
  }

  #endregion

  /// <summary>
  /// Disposes the inner request only if it implements IDisposable, then drops it, so afterwards the
  /// properties and Clone have no request to reach.
  /// </summary>
  public void Dispose() {
    if (obj != null && obj is System.IDisposable) ((System.IDisposable)obj).Dispose();
    obj = null;
  }

  /// <summary>
  /// Clones the inner request and wraps the copy, so the clone and this object no longer share
  /// data; the cast expects the inner Clone to return a TransactionSearchRequest.
  /// </summary>
  public object Clone() {
    return new SearchCriteria((TransactionSearchRequest)obj.Clone());
  }

  /// <summary>
  /// Hidden from IntelliSense. Returns the inner request's descriptive property names, or an empty
  /// array when the request does not implement IDescriptiveProps.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public string[] GetDescriptiveProps() {
    if (obj is IDescriptiveProps) return ((IDescriptiveProps)obj).GetDescriptiveProps();
    return new string[0];
  }

  /// <summary>
  /// Also hidden. Forwards to the inner request, and answers false when the request lacks
  /// IDescriptiveProps.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public bool GetShouldSerialize() {
    if (obj is IDescriptiveProps) return ((IDescriptiveProps)obj).GetShouldSerialize();
    return false;
  }
}
}
