/*
 * Wraps a remote name-value-pair service's transaction search and transaction-detail calls on top
 * of ApiCallBase. TransactionSearchCaller takes its criteria from a TransactionSearchRequest.
 * ApplyRequestParameters turns them into request parameters, and ReadResponseHeaders turns the
 * indexed reply keys into TransactionSummary rows in its results list. TransactionDetailsCaller is
 * given one transaction id, sends it, then copies the reply into its own fields, an AddressFields,
 * a ResponseBase and a list of LineItem rows. Each caller clears its own state and hands the
 * endpoint address to iH before calling base.ResetState, and its constructor runs that reset once.
 */
using System;
namespace App.Certificates {
/// <summary>
/// Holds four string settings, each kept in its own FieldStore and read or written through the
/// matching Get or Set pair.
/// </summary>
internal sealed class Credentials : System.ICloneable {
  private FieldStore username = new FieldStore();
  private FieldStore password = new FieldStore();
  private FieldStore signature = new FieldStore();
  private FieldStore subject = new FieldStore();
  public Credentials() {
  }
  public string GetUsername() {
    return username.R();
  }
  public string GetPassword() {
    return password.R();
  }
  public string GetSignature() {
    return signature.R();
  }
  public string GetSubject() {
    return subject.R();
  }
  public int SetUsername(string value) {
    return username.R(value);
  }
  public int SetPassword(string value) {
    return password.R(value);
  }
  public int SetSignature(string value) {
    return signature.R(value);
  }
  public int SetSubject(string value) {
    return subject.R(value);
  }
  /// <summary>
  /// MemberwiseClone makes a shallow copy, so the clone refers to the same four FieldStore objects
  /// as the original.
  /// </summary>
  public object Clone() {
    return this.MemberwiseClone();
  }
}
/// <summary>
/// Search criteria read by TransactionSearchCaller.ApplyRequestParameters. Status and
/// TransactionClass are plain ints checked against fixed ranges, and the other criteria are strings
/// in FieldStore objects.
/// </summary>
internal sealed class TransactionSearchRequest : System.ICloneable {
  private int status;
  private int transactionClass;
  private FieldStore amount = new FieldStore();
  private FieldStore accountNumber = new FieldStore();
  private FieldStore currencyCode = new FieldStore();
  private FieldStore endDate = new FieldStore();
  private FieldStore invoiceNumber = new FieldStore();
  private FieldStore auctionItemNumber = new FieldStore();
  private FieldStore email = new FieldStore();
  private FieldStore firstName = new FieldStore();
  private FieldStore lastName = new FieldStore();
  private FieldStore middleName = new FieldStore();
  private FieldStore salutation = new FieldStore();
  private FieldStore suffix = new FieldStore();
  private FieldStore receiptId = new FieldStore();
  private FieldStore receiver = new FieldStore();
  private FieldStore startDate = new FieldStore();
  private FieldStore transactionId = new FieldStore();
  public TransactionSearchRequest() {
    status = 0;
    transactionClass = 0;
  }
  /// <summary>
  /// Only the start date is filled in here; every other string criterion keeps the FieldStore's
  /// initial content, and both ints start at zero.
  /// </summary>
  public TransactionSearchRequest(string startDate) {
    this.startDate.R(startDate);
    status = 0;
    transactionClass = 0;
  }
  public string GetAmount() {
    return amount.R();
  }
  public string GetAccountNumber() {
    return accountNumber.R();
  }
  public string GetCurrencyCode() {
    return currencyCode.R();
  }
  public string GetEndDate() {
    return endDate.R();
  }
  public string GetInvoiceNumber() {
    return this.invoiceNumber.R();
  }
  public string GetAuctionItemNumber() {
    return auctionItemNumber.R();
  }
  public string GetEmail() {
    return email.R();
  }
  public string GetFirstName() {
    return firstName.R();
  }
  public string GetLastName() {
    return lastName.R();
  }
  public string GetMiddleName() {
    return middleName.R();
  }
  public string GetSalutation() {
    return salutation.R();
  }
  public string GetSuffix() {
    return this.suffix.R();
  }
  public string GetReceiptId() {
    return receiptId.R();
  }
  public string GetReceiver() {
    return receiver.R();
  }
  public string GetStartDate() {
    return startDate.R();
  }
  public int GetStatus() {
    return status;
  }
  public int GetTransactionClass() {
    return transactionClass;
  }
  public string GetTransactionId() {
    return transactionId.R();
  }
  public int SetAmount(string value) {
    return amount.R(value);
  }
  public int SetAccountNumber(string value) {
    return accountNumber.R(value);
  }
  public int SetCurrencyCode(string value) {
    return currencyCode.R(value);
  }
  public int SetEndDate(string value) {
    return endDate.R(value);
  }
  public int SetInvoiceNumber(string value) {
    return this.invoiceNumber.R(value);
  }
  public int SetAuctionItemNumber(string value) {
    return auctionItemNumber.R(value);
  }
  public int SetEmail(string value) {
    return email.R(value);
  }
  public int SetFirstName(string value) {
    return firstName.R(value);
  }
  public int SetLastName(string value) {
    return lastName.R(value);
  }
  public int SetMiddleName(string value) {
    return middleName.R(value);
  }
  public int SetSalutation(string value) {
    return salutation.R(value);
  }
  public int SetSuffix(string value) {
    return this.suffix.R(value);
  }
  public int SetReceiptId(string value) {
    return receiptId.R(value);
  }
  public int SetReceiver(string value) {
    return receiver.R(value);
  }
  public int SetStartDate(string value) {
    return startDate.R(value);
  }
  /// <summary>
  /// Accepts 0 to 5, the same codes GetStatusName maps to names. For example, 6 or -1 throws
  /// ApiException 2202 and leaves the stored status as it was.
  /// </summary>
  public int SetStatus(int value) {
    if (value < 0 || value > 5) {
      throw new ApiException(2202, "Attempted to set invalid value for Status property.");
    }
    status = value;
    return 0;
  }
  /// <summary>
  /// Accepts 0 to 21, matching the cases in GetTransactionClassName. For example, 22 throws
  /// ApiException 2202 and the old value stays.
  /// </summary>
  public int SetTransactionClass(int value) {
    if (value < 0 || value > 21) {
      throw new ApiException(2202, "Attempted to set invalid value for TransactionClass property.");
    }
    transactionClass = value;
    return 0;
  }
  public int SetTransactionId(string value) {
    return transactionId.R(value);
  }
  /// <summary>
  /// Writes an empty string to each string criterion except AccountNumber and sets both codes back
  /// to zero. TransactionSearchCaller.ResetState clears AccountNumber in a separate call.
  /// </summary>
  public int ResetAll() {
    SetAmount("");
    SetCurrencyCode("");
    this.SetEndDate("");
    SetInvoiceNumber("");
    SetAuctionItemNumber("");
    this.SetEmail("");
    SetSalutation("");
    SetFirstName("");
    this.SetMiddleName("");
    this.SetLastName("");
    SetSuffix("");
    SetReceiptId("");
    SetReceiver("");
    SetStartDate("");
    SetTransactionId("");
    // Zero is inside both accepted ranges, so these two calls never throw.
    SetStatus(0);
    SetTransactionClass(0);
    return 0;
  }
  public object Clone() {
    return this.MemberwiseClone();
  }
}
/// <summary>
/// One row of a search reply, filled field by field in TransactionSearchCaller.ReadResponseHeaders.
/// All values, including status and amounts, are kept as strings.
/// </summary>
internal sealed class TransactionSummary : System.ICloneable {
  private FieldStore fee = new FieldStore();
  private FieldStore amount = new FieldStore();
  private FieldStore netAmount = new FieldStore();
  private FieldStore name = new FieldStore();
  private FieldStore email = new FieldStore();
  private FieldStore status = new FieldStore();
  private FieldStore timestamp = new FieldStore();
  private FieldStore timeZone = new FieldStore();
  private FieldStore transactionId = new FieldStore();
  private FieldStore type = new FieldStore();
  public TransactionSummary() {
  }
  public string GetFee() {
    return fee.R();
  }
  public string GetAmount() {
    return amount.R();
  }
  public string GetNetAmount() {
    return netAmount.R();
  }
  public string GetName() {
    return name.R();
  }
  public string GetEmail() {
    return email.R();
  }
  public string GetStatus() {
    return status.R();
  }
  public string GetTimestamp() {
    return timestamp.R();
  }
  public string GetTimeZone() {
    return timeZone.R();
  }
  public string GetTransactionId() {
    return this.transactionId.R();
  }
  /// <summary>
  /// The new modifier hides object.GetType only. A call made through an object or ICloneable
  /// reference still returns the runtime Type, not this stored string.
  /// </summary>
  public new string GetType() {
    return type.R();
  }
  public int SetFee(string value) {
    return fee.R(value);
  }
  public int SetAmount(string value) {
    return amount.R(value);
  }
  public int SetNetAmount(string value) {
    return netAmount.R(value);
  }
  public int SetName(string value) {
    return name.R(value);
  }
  public int SetEmail(string value) {
    return email.R(value);
  }
  public int SetStatus(string value) {
    return status.R(value);
  }
  public int SetTimestamp(string value) {
    return timestamp.R(value);
  }
  public int SetTimeZone(string value) {
    return timeZone.R(value);
  }
  public int SetTransactionId(string value) {
    return this.transactionId.R(value);
  }
  public int SetType(string value) {
    return type.R(value);
  }
  public object Clone() {
    return this.MemberwiseClone();
  }
}
/// <summary>
/// A name and value pair, each stored in a FieldStore. Both constructors call Reset first, so the
/// value-taking constructor writes its arguments over whatever Reset left.
/// </summary>
internal sealed class NameValuePair : System.ICloneable {
  public object Clone() {
    return this.MemberwiseClone();
  }
  private FieldStore name = new FieldStore();
  private FieldStore value = new FieldStore();
  public NameValuePair() {
    Reset();
  }
  /// <summary>
  /// The order matters: Reset runs before the two setters, otherwise it would undo them.
  /// </summary>
  public NameValuePair(string name, string value) {
    Reset();
    SetName(name);
    this.SetValue(value);
  }
  public int Reset() {
    this.name.v();
    this.value.v();
    return 0;
  }
  public int SetName(string name) {
    return this.name.R(name);
  }
  public int SetValue(string value) {
    return this.value.R(value);
  }
  public string GetName() {
    return this.name.R();
  }
  public string GetValue() {
    return this.value.R();
  }
}
/// <summary>
/// Runs the GetTransactionDetails method for a single transaction id. It exposes the reply through
/// getters, through the shared AddressFields and ResponseBase objects, and through the results list
/// of LineItem rows.
/// </summary>
internal sealed class TransactionDetailsCaller : ApiCallBase {
  /// <summary>
  /// Errors are passed on only when the owner given to the constructor implements IErrorSink.
  /// Otherwise errorSink stays null and the error is dropped here.
  /// </summary>
  public override void OnError(int code, string description) {
    if (errorSink != null)
      errorSink.FireError(code, description);
  }
  private FieldStore buyerId = new FieldStore();
  private FieldStore closingDate = new FieldStore();
  private FieldStore currencyCode = new FieldStore();
  private FieldStore custom = new FieldStore();
  private FieldStore invoiceNumber = new FieldStore();
  private FieldStore note = new FieldStore();
  private FieldStore parentTransactionId = new FieldStore();
  private FieldStore protectionEligibility = new FieldStore();
  private FieldStore reasonCode = new FieldStore();
  private FieldStore receiptId = new FieldStore();
  private FieldStore receiverEmail = new FieldStore();
  private FieldStore receiverId = new FieldStore();
  private FieldStore salesTax = new FieldStore();
  private FieldStore amount = new FieldStore();
  private FieldStore period = new FieldStore();
  private FieldStore transactionId = new FieldStore();
  private AddressFields address = new AddressFields();
  /// <summary>
  /// GetPaymentDetails and GetPassword hand out these same instances rather than copies, so a
  /// caller holding one sees the values written by the next ReadResponseHeaders.
  /// </summary>
  private ResponseBase paymentDetails = new ResponseBase();
  private IErrorSink errorSink = null;
  /// <summary>
  /// Rebuilt from scratch on every ReadResponseHeaders and emptied by ResetState.
  /// </summary>
  internal ObjectList results = new ObjectList();
  /// <summary>
  /// The owner is tested for IErrorSink once, here. An owner that implements it later is never
  /// picked up.
  /// </summary>
  public TransactionDetailsCaller(object owner, object context) : base(owner, context) {
    if (owner is IErrorSink)
      errorSink = (IErrorSink)owner;
    // An ApiException thrown by the reset is swallowed, so construction succeeds even if the reset
    // fails partway.
    try {
      ResetState();
    } catch (ApiException) {
    }
  }
  public string GetBuyerId() {
    return buyerId.R();
  }
  public string GetClosingDate() {
    return closingDate.R();
  }
  public string GetCurrencyCode() {
    return currencyCode.R();
  }
  public string GetSubject() {
    return custom.R();
  }
  public string GetInvoiceNumber() {
    return invoiceNumber.R();
  }
  public string GetNote() {
    return note.R();
  }
  public string GetParentTransactionId() {
    return parentTransactionId.R();
  }
  public string GetReasonCode() {
    return this.reasonCode.R();
  }
  public string GetReceiptId() {
    return this.receiptId.R();
  }
  public string GetReceiverEmail() {
    return receiverEmail.R();
  }
  public string GetServiceName() {
    return receiverId.R();
  }
  public string GetSalesTax() {
    return this.salesTax.R();
  }
  public string GetVersion() {
    return this.amount.R();
  }
  public string GetPeriod() {
    return period.R();
  }
  public AddressFields GetPassword() {
    return address;
  }
  public ResponseBase GetPaymentDetails() {
    return paymentDetails;
  }
  public ObjectList GetResults() {
    return results;
  }
  /// <summary>
  /// Clears only results, amount and period among this class's own fields. The other reply fields
  /// keep their last values until the next ReadResponseHeaders overwrites them. Own state is reset
  /// before base.ResetState runs.
  /// </summary>
  public override void ResetState() {
    results.Clear();
    this.amount.v();
    period.v();
    iH("https://api-3t.paypal.com/nvp");
    base.ResetState();
  }
  /// <summary>
  /// Stores the id first, because ApplyRequestParameters reads transactionId while ExecuteMethod is
  /// running.
  /// </summary>
  public void SetAuthSubject(string transactionId) {
    this.transactionId.R(transactionId);
    ExecuteMethod("GetTransactionDetails");
  }
  /// <summary>
  /// Copies every reply key into a field, the shared address and payment objects or line items,
  /// then defers to the base class. SHIPTOCOUNTRYCODE is passed to both slot 05 and slot 06.
  /// </summary>
  protected internal override int ReadResponseHeaders() {
    receiverEmail.R(GetResponseValue("RECEIVEREMAIL"));
    receiverId.R(GetResponseValue("RECEIVERID"));
    address.LookupSlot01(GetResponseValue("SHIPTONAME"));
    address.LookupSlot02(GetResponseValue("ADDRESSSTATUS"));
    address.LookupSlot03(GetResponseValue("PAYERBUSINESS"));
    address.LookupSlot04(GetResponseValue("SHIPTOCITY"));
    address.LookupSlot05(GetResponseValue("SHIPTOCOUNTRYCODE"));
    address.LookupSlot06(GetResponseValue("SHIPTOCOUNTRYCODE"));
    address.LookupSlot07(GetResponseValue("EMAIL"));
    address.LookupSlot08(GetResponseValue("FIRSTNAME"));
    address.LookupSlot09(GetResponseValue("PAYERID"));
    address.LookupSlot10(GetResponseValue("LASTNAME"));
    address.LookupSlot11(GetResponseValue("MIDDLENAME"));
    address.LookupSlot12(GetResponseValue("SALUTATION"));
    address.LookupSlot13(GetResponseValue("SHIPTOSTATE"));
    address.LookupSlot14(GetResponseValue("PAYERSTATUS"));
    address.LookupSlot15(GetResponseValue("SHIPTOSTREET"));
    address.LookupSlot16(GetResponseValue("SHIPTOSTREET2"));
    address.LookupSlot17(GetResponseValue("SUFFIX"));
    address.LookupSlot18(GetResponseValue("SHIPTOZIP"));
    paymentDetails.M(GetResponseValue("ORDERTIME"));
    paymentDetails.o(GetResponseValue("EXCHANGERATE"));
    paymentDetails.T(GetResponseValue("FEEAMT"));
    paymentDetails.w(GetResponseValue("AMT"));
    paymentDetails.I(GetResponseValue("PAYMENTTYPE"));
    paymentDetails.F(GetResponseValue("PENDINGREASON"));
    paymentDetails.b(GetResponseValue("SETTLEAMT"));
    paymentDetails.G(GetResponseValue("PAYMENTSTATUS"));
    protectionEligibility.R(GetResponseValue("ProtectionEligibility"));
    paymentDetails.D(GetResponseValue("TRANSACTIONID"));
    paymentDetails.h(GetResponseValue("TRANSACTIONTYPE"));
    paymentDetails.k(GetResponseValue("TAXAMT"));
    custom.R(GetResponseValue("CUSTOM"));
    invoiceNumber.R(GetResponseValue("INVNUM"));
    note.R(GetResponseValue("NOTE"));
    this.salesTax.R(GetResponseValue("SALESTAX"));
    buyerId.R(GetResponseValue("BUYERID"));
    closingDate.R(GetResponseValue("CLOSINGDATE"));
    currencyCode.R(GetResponseValue("CURRENCYCODE"));
    parentTransactionId.R(GetResponseValue("PARENTTRANSACTIONID"));
    this.reasonCode.R(GetResponseValue("REASONCODE"));
    this.receiptId.R(GetResponseValue("RECEIPTID"));
    // AMT is read a second time here, into the amount field that GetVersion returns, besides the
    // copy given to paymentDetails.w.
    this.amount.R(GetResponseValue("AMT"));
    period.R(GetResponseValue("PERIOD"));
    // Line items are read by a running index starting at zero. Each key FieldStore gets a prefix
    // such as L_DESC through M and the index through o, and its R() result is looked up in the
    // reply.
    int index = 0;
    results.Clear();
    while (true) {
      FieldStore descriptionKey = new FieldStore();
      descriptionKey.M("L_DESC");
      descriptionKey.o(index);
      FieldStore amountKey = new FieldStore();
      amountKey.M("L_AMT");
      amountKey.o(index);
      FieldStore numberKey = new FieldStore();
      numberKey.M("L_NUMBER");
      numberKey.o(index);
      FieldStore quantityKey = new FieldStore();
      quantityKey.M("L_QTY");
      quantityKey.o(index);
      FieldStore optionNameKey = new FieldStore();
      optionNameKey.M("L_OPTIONSNAME");
      optionNameKey.o(index);
      FieldStore optionValueKey = new FieldStore();
      optionValueKey.M("L_OPTIONSVALUE");
      optionValueKey.o(index);
      FieldStore nameKey = new FieldStore();
      nameKey.M("L_NAME");
      nameKey.o(index);
      string itemDescription = GetResponseValue(descriptionKey.R());
      string itemName = GetResponseValue(nameKey.R());
      string itemNumber = GetResponseValue(numberKey.R());
      string itemAmount = GetResponseValue(amountKey.R());
      string itemQuantity = GetResponseValue(quantityKey.R());
      string optionName = GetResponseValue(optionNameKey.R());
      string optionValue = GetResponseValue(optionValueKey.R());
      // The loop ends at the first index where all six checks on description, name, number,
      // amount, quantity and option name give zero. The option value is not part of the test. For
      // example, if index 2 has none of those six, the list holds items 0 and 1 only.
      if (y(itemDescription) == 0 && y(itemName) == 0 && y(itemNumber) == 0 && y(itemAmount) == 0 && y(itemQuantity) == 0 && y(optionName) == 0) {
        break;
      }
      LineItem item = new LineItem();
      item.I(itemDescription);
      item.k(itemNumber);
      item.x(itemName);
      item.F(itemAmount);
      item.SetQuantity(this.R(itemQuantity));
      // Option name and value are joined with nothing between them. For example, name Size and
      // value L become SizeL.
      item.A(optionName + optionValue);
      results.Add(item);
      index++;
    }
    return base.ReadResponseHeaders();
  }
  /// <summary>
  /// The stored transactionId is the only parameter this class adds; the rest comes from the base
  /// class.
  /// </summary>
  protected internal override int ApplyRequestParameters() {
    q("TRANSACTIONID", transactionId.R());
    return base.ApplyRequestParameters();
  }
  /// <summary>
  /// Matches the field name against a fixed set of names. Branches for names that match but where
  /// field.M() is false, and names that match none, all drop through to base.ResolveField.
  /// </summary>
  protected internal override string ResolveField(RequestContext field) {
    if (field.r("ParentTransactionId")) {
      if (field.M()) {
        return GetParentTransactionId();
      }
    }
    else
      if (field.r("PaymentProtectionEligibility")) {
        if (field.M()) {
          return protectionEligibility.R();
        }
        // Only this name has a branch for when field.M() is false: it stores field.P() in
        // protectionEligibility and still falls through to the base call.
        protectionEligibility.R(field.P());
      }
      else
        if (field.r("ShippingAmount")) {
          if (field.M())
            return GetResponseValue("SHIPPINGAMT");
        }
        else
          if (field.r("ItemShippingAmount")) {
            // The three Item names read a per-item reply key, with field.q() as the index. The
            // plain ShippingAmount name reads the reply key directly, without an index.
            if (field.M())
              return GetIndexedResponseValue("L_SHIPPINGAMT", field.q());
          }
          else
            if (field.r("ItemHandlingAmount")) {
              if (field.M())
                return GetIndexedResponseValue("L_HANDLINGAMT", field.q());
            }
            else
              if (field.r("ItemCurrencyCode")) {
                if (field.M())
                  return GetIndexedResponseValue("L_CURRENCYCODE", field.q());
              }
    // Also reached after the PaymentProtectionEligibility store, so the base class sees every
    // field, including handled ones.
    return base.ResolveField(field);
  }
}
/// <summary>
/// Runs the TransactionSearch method. The criteria come from a TransactionSearchRequest, and each
/// reply row becomes a TransactionSummary in the results list.
/// </summary>
internal sealed class TransactionSearchCaller : ApiCallBase {
  public override void OnError(int code, string description) {
    if (errorNotifier != null)
      errorNotifier.FireError(code, description);
  }
  private IErrorNotifier errorNotifier = null;
  /// <summary>
  /// Swapped out by SetRequest. ResetState and ApplyRequestParameters both work on whichever
  /// instance is current.
  /// </summary>
  private TransactionSearchRequest request = new TransactionSearchRequest();
  private ObjectList results = new ObjectList();
  public TransactionSearchCaller(object owner, object context) : base(owner, context) {
    if (owner is IErrorNotifier)
      errorNotifier = (IErrorNotifier)owner;
    try {
      ResetState();
    } catch (ApiException) {
    }
  }
  public TransactionSearchRequest GetUser() {
    return request;
  }
  /// <summary>
  /// The instance itself is stored, not a clone, so later changes made through the caller's
  /// reference show up in the next search. Passing null makes both ResetState and
  /// ApplyRequestParameters throw NullReferenceException.
  /// </summary>
  public int SetRequest(TransactionSearchRequest value) {
    request = value;
    return 0;
  }
  public ObjectList GetResults() {
    return results;
  }
  /// <summary>
  /// Empties the results and the current request before the base reset runs, so values set on a
  /// request passed to SetRequest are cleared by a later reset.
  /// </summary>
  public override void ResetState() {
    results.Clear();
    request.ResetAll();
    // ResetAll does not touch AccountNumber, so it is cleared here.
    request.SetAccountNumber("");
    iH("https://api-3t.paypal.com/nvp");
    base.ResetState();
  }
  /// <summary>
  /// Rows are read by index from zero. L_TRANSACTIONID is checked first, and the other nine keys of
  /// a row are read only once it passes.
  /// </summary>
  protected internal override int ReadResponseHeaders() {
    int index = 0;
    results.Clear();
    while (true) {
      FieldStore timestampKey = new FieldStore();
      timestampKey.M("L_TIMESTAMP");
      timestampKey.o(index);
      FieldStore timeZoneKey = new FieldStore();
      timeZoneKey.M("L_TIMEZONE");
      timeZoneKey.o(index);
      FieldStore typeKey = new FieldStore();
      typeKey.M("L_TYPE");
      typeKey.o(index);
      FieldStore emailKey = new FieldStore();
      emailKey.M("L_EMAIL");
      emailKey.o(index);
      FieldStore nameKey = new FieldStore();
      nameKey.M("L_NAME");
      nameKey.o(index);
      FieldStore transactionIdKey = new FieldStore();
      transactionIdKey.M("L_TRANSACTIONID");
      transactionIdKey.o(index);
      FieldStore statusKey = new FieldStore();
      statusKey.M("L_STATUS");
      statusKey.o(index);
      FieldStore amountKey = new FieldStore();
      amountKey.M("L_AMT");
      amountKey.o(index);
      FieldStore feeKey = new FieldStore();
      feeKey.M("L_FEEAMT");
      feeKey.o(index);
      FieldStore netAmountKey = new FieldStore();
      netAmountKey.M("L_NETAMT");
      netAmountKey.o(index);
      string transactionId = GetResponseValue(transactionIdKey.R());
      // The first index whose transaction id fails this check ends the loop. For example, ids at 0
      // and 1 and none at 2 gives two summaries, even if later indexes have values.
      if (y(transactionId) == 0) {
        break;
      }
      string timestamp = GetResponseValue(timestampKey.R());
      string timeZone = GetResponseValue(timeZoneKey.R());
      string type = GetResponseValue(typeKey.R());
      string email = GetResponseValue(emailKey.R());
      string name = GetResponseValue(nameKey.R());
      string status = GetResponseValue(statusKey.R());
      string amount = GetResponseValue(amountKey.R());
      string fee = GetResponseValue(feeKey.R());
      string netAmount = GetResponseValue(netAmountKey.R());
      TransactionSummary summary = new TransactionSummary();
      summary.SetFee(fee);
      summary.SetAmount(amount);
      summary.SetNetAmount(netAmount);
      summary.SetName(name);
      summary.SetEmail(email);
      summary.SetStatus(status);
      summary.SetTimestamp(timestamp);
      summary.SetTimeZone(timeZone);
      summary.SetTransactionId(transactionId);
      summary.SetType(type);
      results.Add(summary);
      index++;
    }
    return base.ReadResponseHeaders();
  }
  /// <summary>
  /// Criteria are added in a fixed order. Every one except the start date is sent only when its
  /// check passes, so an empty optional criterion leaves its key out of the request.
  /// </summary>
  protected internal override int ApplyRequestParameters() {
    // Always sent, even when the request holds no start date.
    q("STARTDATE", request.GetStartDate());
    string endDate = request.GetEndDate();
    if (y(endDate) > 0) {
      q("ENDDATE", endDate);
    }
    string email = request.GetEmail();
    if (y(email) > 0) {
      q("EMAIL", email);
    }
    string receiver = request.GetReceiver();
    if (y(receiver) > 0) {
      q("RECEIVER", receiver);
    }
    string receiptId = request.GetReceiptId();
    if (y(receiptId) > 0) {
      q("RECEIPTID", receiptId);
    }
    string transactionId = request.GetTransactionId();
    if (y(transactionId) > 0) {
      q("TRANSACTIONID", transactionId);
    }
    string invoiceNumber = request.GetInvoiceNumber();
    if (y(invoiceNumber) > 0) {
      q("INVNUM", invoiceNumber);
    }
    string accountNumber = request.GetAccountNumber();
    if (y(accountNumber) > 0) {
      q("ACCT", accountNumber);
    }
    string auctionItemNumber = request.GetAuctionItemNumber();
    if (y(auctionItemNumber) > 0) {
      q("AUCTIONITEMNUMBER", auctionItemNumber);
    }
    // The class code is turned into a name first, then that name goes through the same check as
    // the string criteria. Code 0 gives All and code 21 gives ECheck.
    string transactionClass = GetTransactionClassName(request.GetTransactionClass());
    if (y(transactionClass) > 0) {
      q("TRANSACTIONCLASS", transactionClass);
    }
    string amount = request.GetAmount();
    if (y(amount) > 0) {
      q("AMT", amount);
    }
    string currencyCode = request.GetCurrencyCode();
    if (y(currencyCode) > 0) {
      q("CURRENCYCODE", currencyCode);
    }
    // Status 0 sends no STATUS key at all. Any other stored code, which SetStatus limits to 1 to
    // 5, is sent as its name. For example, 4 is sent as Denied.
    if (request.GetStatus() != 0) {
      string status = this.GetStatusName(request.GetStatus());
      q("STATUS", status);
    }
    string salutation = request.GetSalutation();
    if (y(salutation) > 0) {
      q("SALUTATION", salutation);
    }
    string firstName = request.GetFirstName();
    if (y(firstName) > 0) {
      q("FIRSTNAME", firstName);
    }
    string middleName = request.GetMiddleName();
    if (y(middleName) > 0) {
      q("MIDDLENAME", middleName);
    }
    string lastName = request.GetLastName();
    if (y(lastName) > 0) {
      q("LASTNAME", lastName);
    }
    string suffix = request.GetSuffix();
    if (y(suffix) > 0) {
      q("SUFFIX", suffix);
    }
    return base.ApplyRequestParameters();
  }
  public void RunSearch() {
    ExecuteMethod("TransactionSearch");
  }
  /// <summary>
  /// Maps the status codes SetStatus accepts to the names sent as STATUS. Cases are listed out of
  /// numeric order: 1 Pending, 2 Processing, 3 Success. Any code outside 0 to 5 gives an empty
  /// string.
  /// </summary>
  private string GetStatusName(int status) {
    switch (status) {
      case 0:
        return "None";
      case 3:
        return "Success";
      case 1:
        return "Pending";
      case 4:
        return "Denied";
      case 5:
        return "Reversed";
      case 2:
        return "Processing";
      default:
        return "";
    }
  }
  /// <summary>
  /// Maps codes 0 to 21 to the names sent as TRANSACTIONCLASS. A code outside that range gives an
  /// empty string, but SetTransactionClass already rejects such codes.
  /// </summary>
  private string GetTransactionClassName(int transactionClass) {
    switch (transactionClass) {
      case 0:
        return "All";
      case 1:
        return "Sent";
      case 2:
        return "Received";
      case 3:
        return "MassPay";
      case 4:
        return "MoneyRequest";
      case 5:
        return "FundsAdded";
      case 6:
        return "FundsWithdrawn";
      case 7:
        return "PayPalDebitCard";
      case 8:
        return "PrimaryDebitCard";
      case 9:
        return "SecondaryDebitCard";
      case 10:
        return "Referral";
      case 11:
        return "Fee";
      case 12:
        return "Subscription";
      case 13:
        return "Dividend";
      case 14:
        return "Billpay";
      case 15:
        return "Refund";
      case 16:
        return "CurrencyConversions";
      case 17:
        return "BalanceTransfer";
      case 18:
        return "Reversal";
      case 19:
        return "Shipping";
      case 20:
        return "BalanceAffecting";
      case 21:
        return "ECheck";
      default:
        return "";
    }
  }
  /// <summary>
  /// Adds no field names of its own. Every lookup goes straight to the base class.
  /// </summary>
  protected internal override string ResolveField(RequestContext field) {
    return base.ResolveField(field);
  }
}
}
