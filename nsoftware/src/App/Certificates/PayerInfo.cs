/*
 * Adds no members to AddressFields; IpnMessage fills it from the payer_ keys.
 */
namespace App.Certificates {
internal sealed class PayerInfo : AddressFields {
public PayerInfo() {
}
}
}
