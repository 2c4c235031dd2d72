/*
 * Builds and sends a PayPal NVP MassPay call. Recipients are MassPayItem objects in items, added
 * by index through EnsureItemCount and the SetItem methods or loaded from a tab-separated file,
 * one line per item. ApplyRequestParameters turns the top-level values and each item into numbered
 * L_ keys before the base adds its own. SendMassPay then runs the MassPay method.
 */
namespace App.Certificates {
internal sealed class MassPayRequest : ApiCallBase {
/// <summary>
/// Reachable only through ResolveField under the name SendReceiverIds. It decides which key carries
/// each item's ReceiverId value.
/// </summary>
private bool sendReceiverIds;
public override void ReportError(int code, string message) {
if (this.errorReporter != null) this.errorReporter.FireError(code, message);
}
private FieldStore currencyCode = new FieldStore();
private FieldStore emailSubject = new FieldStore();
private IParseErrorReporter errorReporter = null;
internal ObjectList items = new ObjectList();
public MassPayRequest(object owner, object context) : base(owner, context) {
if (owner is IParseErrorReporter) this.errorReporter = (IParseErrorReporter)owner;
try {
ResetState();
} catch (ApiException) {
}
}
public string EmailSubject() {
return this.currencyCode.R();
}
public string CurrencyCode() {
return emailSubject.R();
}
public int EmailSubjectIndex(string text) {
return this.currencyCode.R(text);
}
public int CurrencyCodeIndex(string text) {
return emailSubject.R(text);
}
public ObjectList Items() {
return items;
}
public string ReceiverEmail(int index) {
return ((MassPayItem)items.C(index)).ReceiverIdValue();
}
public string ReceiverId(int index) {
return ((MassPayItem)items.C(index)).EmailValue();
}
public string Amount(int index) {
return ((MassPayItem)items.C(index)).NoteValue();
}
public string Note(int index) {
return ((MassPayItem)items.C(index)).AmountValue();
}
public int ItemCount() {
return items.q();
}
public int SetItemReceiverId(int index, string text) {
return ((MassPayItem)items.C(index)).ReceiverIdIndex(text);
}
public int SetItemAmount(int index, string text) {
return ((MassPayItem)items.C(index)).AmountIndex(text);
}
public int SetItemEmail(int index, string text) {
return ((MassPayItem)items.C(index)).EmailIndex(text);
}
public int SetItemNote(int index, string text) {
return ((MassPayItem)items.C(index)).NoteIndex(text);
}
/// <summary>
/// For a count at or below the current size it calls items.h(count). For a larger count it appends
/// empty MassPayItem objects; for example, going from 2 items to count 5 appends three. Always
/// returns 0.
/// </summary>
public int EnsureItemCount(int count) {
if (count <= items.q()) {
items.h(count);
}
else {
for (int i = items.q(); i < count; i++) {
items.Add(new MassPayItem());
}
}
return 0;
}
/// <summary>
/// Also runs from the constructor, where any ApiException is swallowed. EnsureItemCount(0) empties
/// the item list.
/// </summary>
public override void ResetState() {
sendReceiverIds = false;
CurrencyCodeIndex("");
EnsureItemCount(0);
iH("https://api-3t.paypal.com/nvp");
base.ResetState();
}
/// <summary>
/// Reads one column. If no tokens are left, it returns "". A token found in delimiters marks an
/// empty column and also returns "". Otherwise the token is returned and the token after it, if
/// any, is skipped.
/// </summary>
private string NextToken(StringTokenizer tokens, string delimiters) {
if (!tokens.P()) return "";
string token = tokens.w();
if (delimiters.IndexOf(token) != -1) return "";
if (tokens.P()) tokens.w();
return token;
}
/// <summary>
/// Always appends exactly one item, even for a blank line. Columns go to the SetItem methods in the
/// order email, receiver id, note, amount.
/// </summary>
private void AddItemFromLine(string line) {
StringTokenizer tokens = new StringTokenizer(line, "\t\r", true);
int index = ItemCount();
EnsureItemCount(index + 1);
SetItemEmail(index, NextToken(tokens, "\t"));
this.SetItemReceiverId(index, NextToken(tokens, "\t"));
SetItemNote(index, NextToken(tokens, "\t"));
SetItemAmount(index, NextToken(tokens, "\t"));
}
/// <summary>
/// Appends to the current items rather than replacing them. An empty name returns at once, and a
/// missing file throws ApiException 4 before any open. An open failure gives code 4 and a read
/// failure code 5; the reader is closed first, ignoring close errors, and then the stored error is
/// thrown.
/// </summary>
public void LoadFromFile(string fileName) {
if (fileName.Length == 0) return;
CsvReader reader = null;
ApiException error = null;
if (!new FileLocator(fileName).T()) throw new ApiException(4, "File \"" + fileName + "\" does not exist.");
try {
reader = new FileReader(fileName);
}
catch (System.IO.IOException) {
error = new ApiException(4, "Cannot open file \"" + fileName + "\".");
}
if (error == null) {
try {
int ch;
TextBuffer line = new TextBuffer();
while ((ch = reader.s()) != -1) {
// Lines end only at character 10. A carriage return stays in the line, where AddItemFromLine's
// tokenizer treats it as a delimiter.
if (ch == 10) {
AddItemFromLine(line.M());
line.G(0);
}
else line.K((char)ch);
}
// A last line with no trailing newline is still added, but only when it is non-empty.
string rest = line.M();
if (rest.Length > 0) AddItemFromLine(rest);
}
catch (System.IO.IOException) {
error = new ApiException(5, "Cannot read from file \"" + fileName + "\".");
}
}
if (reader != null) {
try {
reader.K();
}
catch (System.IO.IOException) {
}
}
if (error != null) throw new ApiException(error);
}
/// <summary>
/// Top-level keys are added only when their stores report a positive h(). Each item i then gets
/// keys built in fresh FieldStores from the L_ prefixes and i, and each item value is sent only
/// when y() reports it positive.
/// </summary>
protected internal override int ApplyRequestParameters() {
FieldStore emailKey, receiverIdKey, amountKey, noteKey, uniqueIdKey;
if (emailSubject.h() > 0) {
q("EMAILSUBJECT", emailSubject.R());
}
if (this.currencyCode.h() > 0) {
q("CURRENCYCODE", this.currencyCode.R());
}
for (int i = 0; i < ItemCount(); i++) {
emailKey = new FieldStore();
emailKey.M("L_EMAIL");
emailKey.o(i);
receiverIdKey = new FieldStore();
receiverIdKey.M("L_RECEIVERID");
receiverIdKey.o(i);
amountKey = new FieldStore();
amountKey.M("L_AMT");
amountKey.o(i);
noteKey = new FieldStore();
noteKey.M("L_NOTE");
noteKey.o(i);
uniqueIdKey = new FieldStore();
uniqueIdKey.M("L_UNIQUEID");
uniqueIdKey.o(i);
// SendReceiverIds chooses the key for ReceiverId(i): the L_EMAIL-based key when false, the
// L_RECEIVERID-based key when true.
if (!sendReceiverIds && y(ReceiverId(i)) > 0) {
q(emailKey.R(), ReceiverId(i));
}
else if (y(ReceiverId(i)) > 0) {
q(receiverIdKey.R(), ReceiverId(i));
}
if (y(Amount(i)) > 0) {
q(uniqueIdKey.R(), Amount(i));
}
if (y(ReceiverEmail(i)) > 0) {
q(amountKey.R(), ReceiverEmail(i));
}
if (y(Note(i)) > 0) {
q(noteKey.R(), Note(i));
}
}
return base.ApplyRequestParameters();
}
public void SendMassPay() {
ExecuteMethod("MassPay");
}
/// <summary>
/// Handles only the SendReceiverIds name. One branch reports it as "True" or "False"; the other
/// sets it from field.k() and returns "".
/// </summary>
protected internal override string ResolveField(RequestContext field) {
if (!field.r("SendReceiverIds")) return base.ResolveField(field);
if (field.M()) return sendReceiverIds ? "True" : "False";
sendReceiverIds = field.k();
return "";
}
}
}
