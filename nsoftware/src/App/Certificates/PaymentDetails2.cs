/*
 * Extends ResponseBase with one currency store, which IpnMessage fills from mc_currency.
 */
namespace App.Certificates {
internal sealed class PaymentDetails2 : ResponseBase {
private FieldStore currency = new FieldStore();
public PaymentDetails2() {
}
public string GetCurrency() {
return currency.R();
}
public int SetCurrency(string text) {
return currency.R(text);
}
}
}
