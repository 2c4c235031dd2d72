/*
 * Holds one order line: text fields for number, title, SKU, unit price, description and tax rate,
 * plus an int quantity. Each has a getter and a setter, and the setter returns the store's int
 * result.
 */
namespace App.Certificates {
internal sealed class LineItem : System.ICloneable {
private FieldStore number = new FieldStore();
private FieldStore title = new FieldStore();
private FieldStore sku = new FieldStore();
private FieldStore unitPrice = new FieldStore();
private FieldStore description = new FieldStore();
/// <summary>
/// Stays 0 unless the four-argument constructor or SetQuantity sets it. Any int is accepted,
/// including a negative one.
/// </summary>
private int quantity = 0;
private FieldStore taxRate = new FieldStore();
public LineItem() {
}
/// <summary>
/// Each longer constructor fills one more field, in the order SKU, unit price, number, quantity.
/// Title, description and tax rate are set only through their setters.
/// </summary>
public LineItem(string sku) {
this.sku.R(sku);
}
public LineItem(string sku, string unitPrice) {
this.sku.R(sku);
this.unitPrice.R(unitPrice);
}
public LineItem(string sku, string unitPrice, string number) {
this.sku.R(sku);
this.unitPrice.R(unitPrice);
this.number.R(number);
}
public LineItem(string sku, string unitPrice, string number, int quantity) {
this.sku.R(sku);
this.unitPrice.R(unitPrice);
this.number.R(number);
this.quantity = quantity;
}
public string Number() {
return number.R();
}
public string Title() {
return title.R();
}
public string Sku() {
return sku.R();
}
public string UnitPrice() {
return unitPrice.R();
}
public string Description() {
return description.R();
}
public int Quantity() {
return this.quantity;
}
public string TaxRate() {
return taxRate.R();
}
public int SetNumber(string text) {
return number.R(text);
}
public int SetTitle(string text) {
return title.R(text);
}
public int SetSku(string text) {
return sku.R(text);
}
public int SetUnitPrice(string text) {
return unitPrice.R(text);
}
public int SetDescription(string text) {
return description.R(text);
}
public int SetQuantity(int value) {
this.quantity = value;
return 0;
}
public int SetTaxRate(string text) {
return taxRate.R(text);
}
public object Clone() {
return MemberwiseClone();
}
}
}
