/*
 * Holds nine customer text fields (id, name, email, phone, company and four address parts), each
 * in its own FieldStore, behind paired SetX and X methods. The constructor runs Reset, so every
 * store starts in the state Reset leaves. Each setter returns whatever int its store's call
 * returns.
 */
namespace App.Certificates {
internal sealed class CustomerInfo : System.ICloneable {
/// <summary>
/// MemberwiseClone is shallow: each FieldStore field is copied as it stands, so if FieldStore is a
/// reference type the clone and the original share those stores.
/// </summary>
public object Clone() {
return MemberwiseClone();
}
private FieldStore customerId = new FieldStore();
private FieldStore customerName = new FieldStore();
private FieldStore customerEmail = new FieldStore();
private FieldStore customerPhone = new FieldStore();
private FieldStore customerCompany = new FieldStore();
private FieldStore customerStreet = new FieldStore();
private FieldStore customerCity = new FieldStore();
private FieldStore customerState = new FieldStore();
private FieldStore customerZip = new FieldStore();
public CustomerInfo() {
Reset();
}
/// <summary>
/// Always returns 0. Callers can use it to wipe a customer before filling it again.
/// </summary>
public int Reset() {
customerId.v();
customerName.v();
this.customerEmail.v();
customerPhone.v();
customerCompany.v();
customerStreet.v();
customerCity.v();
customerState.v();
customerZip.v();
return 0;
}
public int SetCustomerId(string text) {
return customerId.R(text);
}
public int SetCustomerName(string text) {
return customerName.R(text);
}
public int SetCustomerEmail(string text) {
return this.customerEmail.R(text);
}
public int SetCustomerPhone(string text) {
return customerPhone.R(text);
}
public int SetCustomerCompany(string text) {
return customerCompany.R(text);
}
public int SetCustomerStreet(string text) {
return customerStreet.R(text);
}
public int SetCustomerCity(string text) {
return customerCity.R(text);
}
public int SetCustomerState(string text) {
return customerState.R(text);
}
public int SetCustomerZip(string text) {
return customerZip.R(text);
}
public string CustomerId() {
return customerId.R();
}
public string CustomerName() {
return customerName.R();
}
public string CustomerEmail() {
return this.customerEmail.R();
}
public string CustomerPhone() {
return customerPhone.R();
}
public string CustomerCompany() {
return customerCompany.R();
}
public string CustomerStreet() {
return customerStreet.R();
}
public string CustomerCity() {
return customerCity.R();
}
public string CustomerState() {
return customerState.R();
}
public string CustomerZip() {
return customerZip.R();
}
}
}
