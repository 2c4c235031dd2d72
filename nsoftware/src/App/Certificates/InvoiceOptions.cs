/*
 * Holds fifteen text fields and one int origin, with X getters and XIndex methods that forward
 * text to the matching store and return its int result. SetOrigin accepts only 0 to 2, and Reset
 * clears every store and sets origin to 0. The constructor does nothing, but the int default is
 * already 0, so a fresh object matches Reset for origin.
 */
namespace App.Certificates {
internal sealed class InvoiceOptions : System.ICloneable {
/// <summary>
/// The valid range is 0 to 2, checked only in SetOrigin.
/// </summary>
private int origin;
private FieldStore name = new FieldStore();
private FieldStore subject = new FieldStore();
private FieldStore body = new FieldStore();
private FieldStore sender = new FieldStore();
private FieldStore recipient = new FieldStore();
private FieldStore account = new FieldStore();
private FieldStore identifier = new FieldStore();
private FieldStore category = new FieldStore();
private FieldStore kind = new FieldStore();
private FieldStore detail = new FieldStore();
private FieldStore owner = new FieldStore();
private FieldStore status = new FieldStore();
private FieldStore code = new FieldStore();
private FieldStore message = new FieldStore();
private FieldStore extra = new FieldStore();
public InvoiceOptions() {
}
public string Name() {
return name.R();
}
public string Subject() {
return subject.R();
}
public string Body() {
return body.R();
}
public string Sender() {
return sender.R();
}
public string Recipient() {
return recipient.R();
}
public string Account() {
return account.R();
}
public string Identifier() {
return identifier.R();
}
public string Category() {
return category.R();
}
public string Kind() {
return kind.R();
}
public string Detail() {
return detail.R();
}
public string Owner() {
return this.owner.R();
}
public string Status() {
return status.R();
}
public string Code() {
return this.code.R();
}
public string Message() {
return message.R();
}
public string Extra() {
return extra.R();
}
public int Origin() {
return origin;
}
/// <summary>
/// Like every XIndex method here, this adds no validation of its own and returns the store's int
/// result.
/// </summary>
public int NameIndex(string text) {
return name.R(text);
}
public int SubjectIndex(string text) {
return subject.R(text);
}
public int BodyIndex(string text) {
return body.R(text);
}
public int SenderIndex(string text) {
return sender.R(text);
}
public int RecipientIndex(string text) {
return recipient.R(text);
}
public int AccountIndex(string text) {
return account.R(text);
}
public int IdentifierIndex(string text) {
return identifier.R(text);
}
public int CategoryIndex(string text) {
return category.R(text);
}
public int KindIndex(string text) {
return kind.R(text);
}
public int DetailIndex(string text) {
return detail.R(text);
}
public int OwnerIndex(string text) {
return this.owner.R(text);
}
public int StatusIndex(string text) {
return status.R(text);
}
public int CodeIndex(string text) {
return this.code.R(text);
}
public int MessageIndex(string text) {
return message.R(text);
}
public int ExtraIndex(string text) {
return extra.R(text);
}
/// <summary>
/// Rejects anything outside 0 to 2 with ApiException 2202 and leaves origin unchanged. For example,
/// 2 is stored and 3 throws.
/// </summary>
public int SetOrigin(int value) {
if (value < 0 || value >= 3) throw new ApiException(2202, "Attempted to set invalid value for InvoiceDetails Origin property.");
origin = value;
return 0;
}
/// <summary>
/// Always returns 0. The text stores are reset in declaration order before origin is zeroed.
/// </summary>
public int Reset() {
name.v();
subject.v();
body.v();
sender.v();
recipient.v();
account.v();
identifier.v();
category.v();
kind.v();
detail.v();
this.owner.v();
status.v();
this.code.v();
message.v();
extra.v();
origin = 0;
return 0;
}
/// <summary>
/// Shallow copy through MemberwiseClone; the origin int is copied by value.
/// </summary>
public object Clone() {
return MemberwiseClone();
}
}
}
