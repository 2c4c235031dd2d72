/*
 * Declares an address record scoped by website and customer, with name, company, street, city,
 * phone, fax, zip, state and country ids, email and guid, plus validation error text with a
 * validity flag and alias state and country text.
 */
using System;

namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface IAddressModel
    {        
        int WebsiteID { get; set; }

        int CustomerID { get; set; }

        int ID { get; set; }

        String FirstName { set; get; }

        String LastName { set; get; }

        String Company { set; get; }

        String Address { set; get; }

        String City { set; get; }

        String PhoneNumber { set; get; }

        String Fax { set; get; }

        string ZipCode { set; get; }

        int StateId { set; get; }

        int CountryId { set; get; }

        String AddressValidationError { get; set; }

        bool IsValid { get; set; }

        String Email { get; set; }

        String Guid { get; set; }


        String AlaisState { get; set; }

        String AlaisCountry { get; set; }
    }
}
