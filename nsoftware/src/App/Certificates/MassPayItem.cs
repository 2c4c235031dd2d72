/*
 * Holds one mass-payment recipient as four text fields: receiver id, amount, email and note. They
 * are read with XValue methods and written with XIndex methods that return the store's int result.
 */
namespace App.Certificates {
internal sealed class MassPayItem : System.ICloneable {
private FieldStore receiverId = new FieldStore();
private FieldStore amount = new FieldStore();
private FieldStore email = new FieldStore();
private FieldStore note = new FieldStore();
public MassPayItem() {
}
/// <summary>
/// The overloads fill fields in the order email, receiver id, amount, note, with each longer
/// overload adding one more field.
/// </summary>
public MassPayItem(string email) {
this.email.R(email);
}
public MassPayItem(string email, string receiverId) {
this.email.R(email);
this.receiverId.R(receiverId);
}
public MassPayItem(string email, string receiverId, string amount) {
this.email.R(email);
this.receiverId.R(receiverId);
this.amount.R(amount);
}
public MassPayItem(string email, string receiverId, string amount, string note) {
this.email.R(email);
this.receiverId.R(receiverId);
this.amount.R(amount);
this.note.R(note);
}
public string ReceiverIdValue() {
return receiverId.R();
}
public string AmountValue() {
return amount.R();
}
public string EmailValue() {
return email.R();
}
public string NoteValue() {
return note.R();
}
public int ReceiverIdIndex(string text) {
return receiverId.R(text);
}
public int AmountIndex(string text) {
return amount.R(text);
}
public int EmailIndex(string text) {
return email.R(text);
}
public int NoteIndex(string text) {
return note.R(text);
}
/// <summary>
/// Shallow copy through MemberwiseClone.
/// </summary>
public object Clone() {
return MemberwiseClone();
}
}
}
