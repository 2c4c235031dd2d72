/*
 * Adds a PhoneNumber FieldStore to the AddressFields members; LookupSlot09 and GetPhoneNumber
 * forward to its R overloads, and ClearAll calls its v() before returning the base ClearAll
 * result.
 */
namespace App.Certificates
{
    internal sealed class PayerInfo2:AddressFields
    {
        internal FieldStore PhoneNumber=new FieldStore();

        public PayerInfo2()
        {
        }

        public string GetPhoneNumber()
        {
            return PhoneNumber.R();
        }

        public int LookupSlot09(string value)
        {
            return PhoneNumber.R(value);
        }

        public override int ClearAll()
        {
            PhoneNumber.v();
            return base.ClearAll();
        }
    }
}
