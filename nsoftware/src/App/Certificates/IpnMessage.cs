/*
 * Turns a PayPal Instant Payment Notification body into typed fields and can post it back to
 * PayPal for validation. ParseIpnBody splits the form-encoded text into name/value entries held by
 * the base class. LoadFields then copies known keys into the address, payer and payment objects
 * and into the scalar stores. VerifyWithPaypal reuses those same entries as its request, adds
 * cmd=_notify-validate when needed and requires a VERIFIED reply. The constructor runs Prepare,
 * which resets the base, blanks every field and hands iH the PayPal webscr address.
 */
namespace App.Certificates {
internal sealed class IpnMessage : ClientBase {
/// <summary>
/// Set only from the for_auction key in LoadFields; ClearFields puts it back to false.
/// </summary>
private bool forAuction;
/// <summary>
/// Errors reach a listener only when the owner passed to the constructor implements IIpnListener.
/// Otherwise they are dropped here.
/// </summary>
public override void ReportError(int code, string message) {
if (listener != null) listener.FireError(code, message);
}
private IIpnListener listener = null;
private PostalAddress address = new PostalAddress();
private PayerInfo payer = new PayerInfo();
private PaymentDetails2 payment = new PaymentDetails2();
private FieldStore txnId = new FieldStore();
private FieldStore txnType = new FieldStore();
private FieldStore itemName = new FieldStore();
private FieldStore itemNumber = new FieldStore();
private FieldStore memo = new FieldStore();
private FieldStore quantity = new FieldStore();
private FieldStore receiverEmail = new FieldStore();
private FieldStore response = new FieldStore();
private FieldStore firstName = new FieldStore();
private FieldStore lastName = new FieldStore();
private FieldStore contactPhone = new FieldStore();
private FieldStore payerBusinessName = new FieldStore();
private FieldStore invoice = new FieldStore();
private FieldStore receiverId = new FieldStore();
private FieldStore custom = new FieldStore();
private FieldStore tax = new FieldStore();
private FieldStore authId = new FieldStore();
private FieldStore authExp = new FieldStore();
private FieldStore authStatus = new FieldStore();
private FieldStore authAmount = new FieldStore();
private FieldStore parentTxnId = new FieldStore();
private FieldStore pendingReason = new FieldStore();
private FieldStore protectionEligibility = new FieldStore();
private FieldStore reasonCode = new FieldStore();
private FieldStore remainingSettle = new FieldStore();
private FieldStore auctionBuyerId = new FieldStore();
private FieldStore auctionClosingDate = new FieldStore();
/// <summary>
/// Prepare runs inside the constructor, so any ApiException it throws is caught and ignored, and
/// the object is still created.
/// </summary>
public IpnMessage(object owner, object context) : base(owner, context) {
if (owner is IIpnListener) listener = (IIpnListener)owner;
try {
Prepare();
} catch (ApiException) {
}
}
/// <summary>
/// These private setters are called from ClearFields, LoadFields and, for the response,
/// VerifyWithPaypal. Outside code can only read the values.
/// </summary>
private int SetTxnId(string text) {
return txnId.R(text);
}
private int SetTxnType(string text) {
return this.txnType.R(text);
}
private int SetItemName(string text) {
return itemName.R(text);
}
private int SetItemNumber(string text) {
return itemNumber.R(text);
}
private int SetMemo(string text) {
return memo.R(text);
}
private int SetQuantity(string text) {
return quantity.R(text);
}
private int SetReceiverEmail(string text) {
return receiverEmail.R(text);
}
private int SetResponse(string text) {
return this.response.R(text);
}
private int SetFirstName(string text) {
return firstName.R(text);
}
private int SetLastName(string text) {
return lastName.R(text);
}
private int SetContactPhone(string text) {
return contactPhone.R(text);
}
private int SetPayerBusinessName(string text) {
return this.payerBusinessName.R(text);
}
private int SetInvoice(string text) {
return invoice.R(text);
}
private int SetReceiverId(string text) {
return receiverId.R(text);
}
private int SetCustom(string text) {
return custom.R(text);
}
private int SetTax(string text) {
return tax.R(text);
}
private int SetAuthId(string text) {
return authId.R(text);
}
private int SetAuthExp(string text) {
return authExp.R(text);
}
private int SetAuthStatus(string text) {
return authStatus.R(text);
}
private int SetAuthAmount(string text) {
return authAmount.R(text);
}
private int SetParentTxnId(string text) {
return parentTxnId.R(text);
}
private int SetPendingReason(string text) {
return pendingReason.R(text);
}
private int SetReasonCode(string text) {
return reasonCode.R(text);
}
private int SetRemainingSettle(string text) {
return remainingSettle.R(text);
}
private int SetAuctionBuyerId(string text) {
return this.auctionBuyerId.R(text);
}
private int SetForAuction(bool value) {
forAuction = value;
return 0;
}
private int SetAuctionClosingDate(string text) {
return auctionClosingDate.R(text);
}
public string TxnId() {
return txnId.R();
}
public string TxnType() {
return this.txnType.R();
}
public string ItemName() {
return itemName.R();
}
public string ItemNumber() {
return itemNumber.R();
}
public string Memo() {
return memo.R();
}
public string Quantity() {
return quantity.R();
}
public string ReceiverEmail() {
return receiverEmail.R();
}
public string PayerName() {
return this.response.R();
}
public PostalAddress Address() {
return address;
}
/// <summary>
/// Payer and Payment hand out the held objects themselves, not copies, so a caller's changes show
/// up in this message until the next ClearFields or LoadFields overwrites them.
/// </summary>
public PayerInfo Payer() {
return payer;
}
public PaymentDetails2 Payment() {
return payment;
}
public void Prepare() {
base.ResetState();
ClearFields();
iH("https://www.paypal.com/cgi-bin/webscr");
}
public void VerifyWithPaypal() {
T(0);
// Only the last entry's name is checked. A cmd entry anywhere else in the list does not stop the
// validate pair from being added.
bool lastIsCmd = w(base.o() - 1).dX().Equals("cmd");
if (!lastIsCmd) {
q("cmd", "_notify-validate");
}
// The fields are loaded from the entries before G() runs, so they are filled even when the reply
// is not VERIFIED and ApiException 2280 is thrown.
LoadFields();
G();
SetResponse(UrlEncoder.pd(iv()));
// Any reply that fails the VERIFIED test on the response store throws ApiException 2280.
if (!this.response.G("VERIFIED")) throw new ApiException(2280, "IPN was not verified.");
}
/// <summary>
/// Fields are cleared first, so values from an earlier notification never survive a parse. Keys
/// missing from the new body come back as empty strings.
/// </summary>
public void ParseIpnBody(string body) {
ClearFields();
F(0);
string name, value;
int start = 0;
// Index walk for "a=1&b=2": start 0, '=' at 1 and '&' at 3 give the first pair. The next pass has
// start 4, '=' at 5 and no '&' (-1), so the last value is taken by UrlEncoder.e from position 6
// and done ends the loop.
int equalsPos = body.IndexOf('=');
int ampPos = body.IndexOf('&');
bool done = false;
while (!done) {
name = UrlEncoder.E(body, start, equalsPos);
EncodingWriter decoder;
if (ampPos == -1) {
value = UrlEncoder.e(body, equalsPos + 1);
done = true;
}
else value = UrlEncoder.E(body, equalsPos + 1, ampPos);
// Each name and then each value goes through a fresh EncodingWriter and UrlEncoder before the pair
// is handed to q.
decoder = new EncodingWriter(null, this);
decoder.v(3);
decoder.w(UrlEncoder.pB(name));
decoder.w();
name = UrlEncoder.pd(decoder.y());
decoder.w(UrlEncoder.pB(value));
decoder.w();
value = UrlEncoder.pd(decoder.y());
q(name, value);
// Searches resume just after the last '&', so the next pair's positions are found in the rest of
// the body.
start = ampPos + 1;
equalsPos = body.IndexOf('=', start);
ampPos = body.IndexOf('&', start);
}
LoadFields();
}
/// <summary>
/// Blanks every field and resets forAuction to false, always returning 0. Prepare calls it, and so
/// does the start of ParseIpnBody.
/// </summary>
private int ClearFields() {
address.T("");
address.v("");
address.b("");
address.D("");
address.x("");
address.S("");
payer.LookupSlot09("");
payer.LookupSlot14("");
payer.LookupSlot07("");
payment.SetStatus("");
payment.SetDate("");
payment.SetPaymentType("");
payment.SetFee("");
payment.SetCurrency("");
payment.SetGross("");
SetTxnId("");
SetTxnType("");
SetItemName("");
SetItemNumber("");
SetMemo("");
SetQuantity("");
this.SetReceiverEmail("");
this.SetFirstName("");
SetLastName("");
SetContactPhone("");
this.SetPayerBusinessName("");
SetInvoice("");
SetReceiverId("");
SetCustom("");
this.SetTax("");
SetAuthId("");
SetAuthExp("");
SetAuthStatus("");
this.SetAuthAmount("");
SetParentTxnId("");
this.SetPendingReason("");
SetReasonCode("");
SetRemainingSettle("");
this.SetAuctionBuyerId("");
SetForAuction(false);
SetAuctionClosingDate("");
return 0;
}
/// <summary>
/// Maps IPN keys to fields one by one. A key absent from the entries yields "" from FindValue, so
/// the matching field ends up empty rather than keeping an old value.
/// </summary>
private void LoadFields() {
address.T(this.FindValue("address_status"));
address.v(this.FindValue("address_name"));
address.b(this.FindValue("address_street"));
address.D(this.FindValue("address_city"));
address.x(this.FindValue("address_state"));
address.S(this.FindValue("address_country"));
address.w(this.FindValue("address_zip"));
payer.LookupSlot09(this.FindValue("payer_id"));
payer.LookupSlot14(this.FindValue("payer_status"));
payer.LookupSlot07(this.FindValue("payer_email"));
payment.SetStatus(this.FindValue("payment_status"));
payment.SetDate(this.FindValue("payment_date"));
payment.SetPaymentType(this.FindValue("payment_type"));
payment.SetGross(this.FindValue("mc_gross"));
payment.SetCurrency(this.FindValue("mc_currency"));
payment.SetFee(this.FindValue("mc_fee"));
SetTxnId(this.FindValue("txn_id"));
SetTxnType(this.FindValue("txn_type"));
SetItemName(this.FindValue("item_name"));
SetItemNumber(this.FindValue("item_number"));
SetMemo(this.FindValue("memo"));
SetQuantity(this.FindValue("quantity"));
this.SetReceiverEmail(this.FindValue("receiver_email"));
this.SetFirstName(this.FindValue("first_name"));
SetLastName(this.FindValue("last_name"));
SetContactPhone(this.FindValue("contact_phone"));
this.SetPayerBusinessName(this.FindValue("payer_business_name"));
SetInvoice(this.FindValue("invoice"));
SetReceiverId(this.FindValue("receiver_id"));
SetCustom(this.FindValue("custom"));
this.SetTax(this.FindValue("tax"));
SetAuthId(this.FindValue("auth_id"));
SetAuthExp(this.FindValue("auth_exp"));
SetAuthStatus(this.FindValue("auth_status"));
this.SetAuthAmount(this.FindValue("auth_amount"));
SetParentTxnId(this.FindValue("parent_txn_id"));
this.SetPendingReason(this.FindValue("pending_reason"));
SetReasonCode(this.FindValue("reason_code"));
SetRemainingSettle(this.FindValue("remaining_settle"));
// protection_eligibility has no private setter. Its value goes straight to its store, and
// ResolveField can also read or write it.
protectionEligibility.R(this.FindValue("protection_eligibility"));
this.SetAuctionBuyerId(this.FindValue("auction_buyer_id"));
SetForAuction(F(this.FindValue("for_auction"), "true") == 0);
SetAuctionClosingDate(this.FindValue("auction_closing_date"));
}
/// <summary>
/// Scans entries from index 0 and returns at the first one whose name passes UrlEncoder.o, so with
/// duplicate names the earliest wins. No match returns "", which looks the same as an empty value.
/// </summary>
private string FindValue(string name) {
for (int i = 0; i < base.o(); i++) {
FieldEntry entry = w(i);
if (UrlEncoder.o(entry.dX(), name)) return entry.F();
}
return "";
}
public string GetValue(string name) {
return this.FindValue(name);
}
/// <summary>
/// Only the PaymentProtectionEligibility name is handled here. One branch returns the stored value;
/// the other stores field.P() and then falls through to the base. Every other name goes straight to
/// the base.
/// </summary>
protected internal override string ResolveField(RequestContext field) {
if (field.r("PaymentProtectionEligibility")) {
if (field.M()) {
return protectionEligibility.R();
}
protectionEligibility.R(field.P());
}
return base.ResolveField(field);
}
}
}
