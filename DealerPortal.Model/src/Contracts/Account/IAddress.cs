/*
 * Declares a mutable address contract that carries a contact address, a separate set of ship-to
 * fields and the country and state lists beside it. It has no logic, so nothing here keeps the
 * various fields consistent with each other.
 */
using System.Collections.Generic;
using DealerPortal.Model.Datastructure.Common;

namespace DealerPortal.Model.Contracts.Account
{
    /// <summary>
    /// Customer address with its ship-to fields and the country and state lists for the form.
    /// </summary>
    public interface IAddress
    {
        string City { get; set; }

        string Company { get; set; }

        List<Country> Countries { get; set; }

        int CountryId { get; set; }

        string Fax { get; set; }

        string FirstName { get; set; }

        int Id { get; set; }

        string LastName { get; set; }

        string Phone { get; set; }

        List<State> States { get; set; }

        /// <summary>
        /// StateId, StateName and StateCode are independent properties, so setting one does not
        /// update the others.
        /// </summary>
        int StateId { get; set; }

        string StateName { get; set; }

        string StateCode { get; set; }

        string CountryName { get; set; }

        string ZipCode { get; set; }

        bool IsUpdate { get; set; }

        string ErrorMessage { get; set; }

        string ErrorNumber { get; set; }

        int CustomerCode { get; set; }

        int CarrierId { get; set; }

        string CarrierName { get; set; }

        /// <summary>
        /// The ShipTo fields hold state and country as strings, not as ids like StateId and
        /// CountryId above.
        /// </summary>
        string ShipToAddress1 { get; set; }

        string ShipToAddress2 { get; set; }

        string ShipToCity { get; set; }

        string ShipToState { get; set; }

        string ShipToCountry { get; set; }

        string ShipToZip { get; set; }

        /// <summary>
        /// PhoneNo is declared separately from Phone, and nothing ties the two together.
        /// </summary>
        string PhoneNo { get; set; }

        string ShipToName { get; set; }

        string ShippingType { get; set; }

        string AddressLine { get; set; }
    }
}
