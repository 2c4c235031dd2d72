/*
 * Payer detail record that adds no members beyond AddressFields.
 */
namespace App.Certificates {
  internal sealed class PayerDetails
    : AddressFields {public PayerDetails() {  }}
}
