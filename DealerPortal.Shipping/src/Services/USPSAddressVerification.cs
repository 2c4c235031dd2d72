/*
 * Checks a delivery address with the USPS address validation service through the InShip
 * Uspsaddress component, and returns the same AddressModel updated. When USPS finds matches, the
 * first one replaces the street, city, state and ZIP code, and the address is marked valid. An
 * address whose Country is "Bermuda" is marked valid as entered, both when validation throws and
 * when it finds no match. For other countries, failures throw and an empty result records an error
 * message.
 */
using DealerPortal.Model.Datastructure.CheckOutV2;
using DealerPortal.Shipping.Contracts;
using System;
using System.Web;
using nsoftware.InShip;

namespace DealerPortal.Shipping.Services
{
    public class USPSAddressVerification : IUSPSAddressVerification
    {
        public AddressModel VerifyAddress(ShippingMethod shippingMethod, AddressModel address)
        {
            Uspsaddress uspsaddress = new Uspsaddress()
            {
                USPSAccount = new USPSAccount()
                {
                    Server ="http://production.shippingapis.com/ShippingAPI.dll",
                    Password = "USPS_PASSWORD",
                    UserId =  "USPS_USER_ID"
                },
                Address = new AddressDetail()
                {
                    Address1 = address.Address,
                    City = address.City,
                    State = address.State,
                    ZipCode = address.ZipCode
                }
            };
            try
            {
                uspsaddress.RuntimeLicense = "INSHIP_RUNTIME_LICENSE";
                uspsaddress.ValidateAddress();
            }
            catch (Exception x)
            {
                // For Bermuda the exception is dropped and the address is kept as entered.
                // Execution then continues to the match check below.
                if (address.Country == "Bermuda")
                {
                    address.Address = address.Address;
                    address.City = address.City;
                    address.State = address.State;
                    address.ZipCode = address.ZipCode;
                    address.IsValid = true;
                }
                else
                {
                    throw x;
                }

            }
            // Only the first match is used, even when USPS returns several.
            if (uspsaddress.Matches.Count > 0)
            {
                address.Address = uspsaddress.Matches[0].Address1;
                address.City = uspsaddress.Matches[0].City;
                address.State = uspsaddress.Matches[0].State;
                address.ZipCode = uspsaddress.Matches[0].ZipCode;
                address.IsValid = true;
            }
            else if (address.Country == "Bermuda")
            {
                address.Address = address.Address;
                address.City = address.City;
                address.State = address.State;
                address.ZipCode = address.ZipCode;
                address.IsValid = true;
            }
            else
            {
                // A no-match result is reported through AddressValidationError and IsValid rather
                // than by throwing.
                address.AddressValidationError = "No matches were found.";
                address.IsValid = false;
            }
            return address;
        }
    }
}
