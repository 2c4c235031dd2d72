/*
 * Holds seventeen text fields plus three int settings for an invoice. Values are read through X
 * methods and written through XIndex methods, which pass the text to the matching store and return
 * its int result. Origin is range-checked, while format and timeout take any int. The constructor
 * does not call Reset, so until Reset runs, origin, format and timeout are all 0 rather than the
 * 0, 1 and 20 that Reset assigns.
 */
namespace App.Certificates {
internal sealed class InvoiceDetails2 : System.ICloneable {
/// <summary>
/// The only allowed values are 0, 1 and 2, and only SetOrigin enforces this.
/// </summary>
private int origin;
private int format;
private int timeout;
private FieldStore title = new FieldStore();
private FieldStore description = new FieldStore();
private FieldStore reference = new FieldStore();
private FieldStore email = new FieldStore();
private FieldStore phone = new FieldStore();
private FieldStore address = new FieldStore();
private FieldStore city = new FieldStore();
private FieldStore state = new FieldStore();
private FieldStore zip = new FieldStore();
private FieldStore country = new FieldStore();
private FieldStore currency = new FieldStore();
private FieldStore note = new FieldStore();
private FieldStore memo = new FieldStore();
private FieldStore footer = new FieldStore();
private FieldStore header = new FieldStore();
private FieldStore tag = new FieldStore();
private FieldStore label = new FieldStore();
public InvoiceDetails2() {
}
public string Title() {
return title.R();
}
public string Description() {
return description.R();
}
public string Reference() {
return this.reference.R();
}
public string Email() {
return email.R();
}
public string Phone() {
return phone.R();
}
public string Address() {
return address.R();
}
public string City() {
return city.R();
}
public string State() {
return state.R();
}
public string Zip() {
return zip.R();
}
public string Country() {
return country.R();
}
public string Currency() {
return currency.R();
}
public string Note() {
return note.R();
}
public string Memo() {
return memo.R();
}
public string Footer() {
return footer.R();
}
public string Header() {
return header.R();
}
public string Tag() {
return tag.R();
}
public string Label() {
return label.R();
}
public int Origin() {
return origin;
}
public int Format() {
return format;
}
public int Timeout() {
return timeout;
}
/// <summary>
/// Every XIndex method below follows the same pattern: the text goes straight to the field's store
/// and the store's int comes back unchanged, with no checks here.
/// </summary>
public int TitleIndex(string text) {
return title.R(text);
}
public int DescriptionIndex(string text) {
return description.R(text);
}
public int ReferenceIndex(string text) {
return this.reference.R(text);
}
public int EmailIndex(string text) {
return email.R(text);
}
public int PhoneIndex(string text) {
return phone.R(text);
}
public int AddressIndex(string text) {
return address.R(text);
}
public int CityIndex(string text) {
return city.R(text);
}
public int StateIndex(string text) {
return state.R(text);
}
public int ZipIndex(string text) {
return zip.R(text);
}
public int CountryIndex(string text) {
return country.R(text);
}
public int CurrencyIndex(string text) {
return currency.R(text);
}
public int NoteIndex(string text) {
return note.R(text);
}
public int MemoIndex(string text) {
return memo.R(text);
}
public int FooterIndex(string text) {
return footer.R(text);
}
public int HeaderIndex(string text) {
return header.R(text);
}
public int TagIndex(string text) {
return tag.R(text);
}
public int LabelIndex(string text) {
return label.R(text);
}
/// <summary>
/// Out-of-range input such as 3 or -1 throws ApiException 2202 before the assignment, so the
/// previous origin survives a rejected call.
/// </summary>
public int SetOrigin(int value) {
if (value < 0 || value >= 3) throw new ApiException(2202, "Attempted to set invalid value for InvoiceDetails Origin property.");
origin = value;
return 0;
}
public int SetFormat(int value) {
format = value;
return 0;
}
/// <summary>
/// No bounds are applied, so zero or negative values are stored as given.
/// </summary>
public int SetTimeout(int value) {
timeout = value;
return 0;
}
/// <summary>
/// Must be called explicitly after construction to get format 1 and timeout 20. Every text store is
/// reset too, and the result is always 0.
/// </summary>
public int Reset() {
title.v();
description.v();
this.reference.v();
email.v();
phone.v();
address.v();
city.v();
state.v();
zip.v();
country.v();
currency.v();
note.v();
memo.v();
footer.v();
header.v();
tag.v();
label.v();
origin = 0;
format = 1;
timeout = 20;
return 0;
}
/// <summary>
/// Shallow copy: the three ints are copied by value and the FieldStore fields are copied as they
/// stand.
/// </summary>
public object Clone() {
return MemberwiseClone();
}
}
}
