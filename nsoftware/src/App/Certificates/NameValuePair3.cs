/*
 * Holds one name and one value as text stores, filled by the two-argument constructor or by
 * NameIndex and ValueIndex; Clone is shallow.
 */
namespace App.Certificates {
internal sealed class NameValuePair3 : System.ICloneable {
private FieldStore name = new FieldStore();
private FieldStore value = new FieldStore();
public NameValuePair3() {
}
public NameValuePair3(string name, string value) {
this.name.R(name);
this.value.R(value);
}
public string Name() {
return name.R();
}
public string Value() {
return value.R();
}
public int NameIndex(string text) {
return name.R(text);
}
public int ValueIndex(string text) {
return value.R(text);
}
public object Clone() {
return MemberwiseClone();
}
}
}
