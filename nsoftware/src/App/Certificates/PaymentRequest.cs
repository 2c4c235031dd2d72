/*
 * Wraps a PaymentDetails object in credentials, plus a bool flag and five extra text stores. Most
 * setters and getters simply forward to credentials, while the flag and the five stores are
 * handled here. The constructor runs Reset, so every part starts in its reset state.
 */
namespace App.Certificates {
internal sealed class PaymentRequest : System.ICloneable {
/// <summary>
/// These internal fields can be changed directly by other code in the assembly, bypassing these
/// methods.
/// </summary>
internal bool isSet;
/// <summary>
/// Shallow copy: credentials and the stores are copied as they stand, so a reference-type
/// credentials object is shared with the clone.
/// </summary>
public object Clone() {
return MemberwiseClone();
}
internal PaymentDetails credentials = new PaymentDetails();
internal FieldStore fieldsA = new FieldStore();
internal FieldStore fieldsB = new FieldStore();
internal FieldStore fieldsC = new FieldStore();
internal FieldStore fieldsD = new FieldStore();
internal FieldStore fieldsE = new FieldStore();
public PaymentRequest() {
Reset();
}
public int Reset() {
credentials.ResetFields();
isSet = false;
fieldsA.v();
fieldsB.v();
fieldsC.v();
fieldsD.v();
fieldsE.v();
return 0;
}
public int SetDetail(string text) {
return credentials.SetDetail(text);
}
public int SetLabel(string text) {
return credentials.SetLabel(text);
}
public int SetCode(string text) {
return credentials.SetCode(text);
}
public int SetMessage(string text) {
return credentials.SetMessage(text);
}
public int SetReference(string text) {
return credentials.SetReference(text);
}
public int SetNote(string text) {
return credentials.SetNote(text);
}
public int SetEnabled(bool value) {
return credentials.SetEnabled(value);
}
/// <summary>
/// Takes text, while GetPaymentType returns an int. Both go through credentials.
/// </summary>
public int SetPaymentTypeFromName(string text) {
return credentials.SetPaymentTypeFromName(text);
}
/// <summary>
/// The flag stays false after Reset until it is set here; no other method of this class changes it.
/// </summary>
public int SetFlag(bool value) {
isSet = value;
return 0;
}
public int SetFieldA(string text) {
return fieldsA.R(text);
}
public int SetFieldB(string text) {
return fieldsB.R(text);
}
public int SetFieldC(string text) {
return fieldsC.R(text);
}
public int SetFieldD(string text) {
return fieldsD.R(text);
}
public int SetFieldE(string text) {
return fieldsE.R(text);
}
public string GetDetail() {
return credentials.GetDetail();
}
public string GetLabel() {
return credentials.GetLabel();
}
public string GetCode() {
return credentials.GetCode();
}
public string GetMessage() {
return credentials.GetMessage();
}
public string GetReference() {
return credentials.GetReference();
}
public string GetNote() {
return credentials.GetNote();
}
public bool IsEnabled() {
return credentials.IsEnabled();
}
public int GetPaymentType() {
return credentials.GetPaymentType();
}
public bool GetFlag() {
return isSet;
}
public string GetFieldA() {
return fieldsA.R();
}
public string GetFieldB() {
return fieldsB.R();
}
public string GetFieldC() {
return fieldsC.R();
}
public string GetFieldD() {
return fieldsD.R();
}
public string GetFieldE() {
return fieldsE.R();
}
}
}
