/*
 * Base class holding eleven text stores, each with a getter and a setter that returns the store's
 * int result. PaymentDetails2 extends it. IpnMessage fills its status, date, payment type, gross
 * and fee from the notification.
 */
namespace App.Certificates {
internal class ResponseBase : System.ICloneable {
private FieldStore date = new FieldStore();
private FieldStore field02 = new FieldStore();
private FieldStore fee = new FieldStore();
private FieldStore gross = new FieldStore();
private FieldStore paymentType = new FieldStore();
private FieldStore field06 = new FieldStore();
private FieldStore field07 = new FieldStore();
private FieldStore status = new FieldStore();
private FieldStore field09 = new FieldStore();
private FieldStore field10 = new FieldStore();
private FieldStore field11 = new FieldStore();
/// <summary>
/// Nothing is reset here; the stores start as newly constructed.
/// </summary>
public ResponseBase() {
}
public string GetDate() {
return date.R();
}
public string GetField02() {
return field02.R();
}
public string GetFee() {
return fee.R();
}
public string GetGross() {
return gross.R();
}
public string GetPaymentType() {
return paymentType.R();
}
public string GetField06() {
return field06.R();
}
public string GetField07() {
return field07.R();
}
public string GetStatus() {
return this.status.R();
}
public string GetField09() {
return field09.R();
}
public string GetField10() {
return field10.R();
}
public string GetField11() {
return field11.R();
}
/// <summary>
/// IpnMessage passes "" here in ClearFields and the payment_date value in LoadFields.
/// </summary>
public int SetDate(string text) {
return date.R(text);
}
public int SetField02(string text) {
return field02.R(text);
}
public int SetFee(string text) {
return fee.R(text);
}
public int SetGross(string text) {
return gross.R(text);
}
public int SetPaymentType(string text) {
return paymentType.R(text);
}
public int SetField06(string text) {
return field06.R(text);
}
public int SetField07(string text) {
return field07.R(text);
}
public int SetStatus(string text) {
return this.status.R(text);
}
public int SetField09(string text) {
return field09.R(text);
}
public int SetField10(string text) {
return field10.R(text);
}
public int SetField11(string text) {
return field11.R(text);
}
/// <summary>
/// MemberwiseClone copies the runtime type, so cloning a PaymentDetails2 yields a PaymentDetails2
/// with its currency field copied too. The copy is shallow.
/// </summary>
public object Clone() {
return MemberwiseClone();
}
}
}
