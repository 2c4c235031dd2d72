using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DealerPortal.Model.Contracts.Account;
using DealerPortal.Model.Datastructure.Common;
using DealerPortal.Model.DataStructure;

namespace DealerPortal.Model.Datastructure.Account
{
    /// <summary>
    /// Address entry that carries both the stored address fields and the ship-to form fields. Only
    /// the ship-to fields and PhoneNo carry Required attributes, so model validation passes with
    /// City, ZipCode or the names empty. Countries and States are the option lists for the form and
    /// stay null until filled. StateId and CountryId default to zero when unset. ErrorMessage and
    /// ErrorNumber hold a failure result as strings, and IsUpdate marks whether the entry is to be
    /// updated rather than added.
    /// </summary>
    public class Address : BaseEntity, IAddress
    {
        /// <summary>
        /// Gets or sets city
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Gets or sets company
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// Gets or sets countries
        /// </summary>
        public List<Country> Countries { get; set; }

        /// <summary>
        /// Gets or sets country ID
        /// </summary>
        public int CountryId { get; set; }

        /// <summary>
        /// Gets or sets fax
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Gets or sets first name
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets address ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets last name
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets phone
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets states
        /// </summary>
        public List<State> States { get; set; }

        /// <summary>
        /// Gets or sets state ID.
        /// </summary>
        public int StateId { get; set; }

        /// <summary>
        /// State Name
        /// </summary>
        public string StateName { get; set; }

        /// <summary>
        /// State Code
        /// </summary>
        public string StateCode { get; set; }

        /// <summary>
        /// Name of the country.
        /// </summary>
        public string CountryName { get; set; }

        /// <summary>
        /// Gets or sets the zip code.
        /// </summary>
        public string ZipCode { get; set; }

        /// <summary>
        /// Gets or sets the IsUpdate.
        /// </summary>
        public bool IsUpdate { get; set; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the error number.
        /// </summary>
        public string ErrorNumber { get; set; }

        /// <summary>
        /// Gets or sets the customer code.
        /// </summary>
        public int CustomerCode { get; set; }

        /// <summary>
        /// Gets or sets the carrier ID.
        /// </summary>
        public int CarrierId { get; set; }

        /// <summary>
        /// Car Carrier
        /// </summary>
        public string CarrierName { get; set; }

        /// <summary>
        /// Gets or sets se shipto address1.
        /// </summary>
        [Required(ErrorMessage = "Address should not be empty")]
        public string ShipToAddress1 { get; set; }

        /// <summary>
        /// Gets or sets the shipto address2.
        /// </summary>
        public string ShipToAddress2 { get; set; }

        /// <summary>
        /// Gets or sets the shipto city.
        /// </summary>
        [Required(ErrorMessage = "City should not be empty")]
        public string ShipToCity { get; set; }

        /// <summary>
        /// Gets or sets the shipto state.
        /// </summary>
        [Required(ErrorMessage = "State Should be selected")]
        public string ShipToState { get; set; }

        /// <summary>
        /// Gets or sets the shipto country.
        /// </summary>
        [Required(ErrorMessage = "Country should not be empty")]
        public string ShipToCountry { get; set; }

        /// <summary>
        /// Gets or sets the shipto zip.
        /// </summary>
        [Required(ErrorMessage = "Zip should not be empty")]
        public string ShipToZip { get; set; }

        /// <summary>
        /// Gets or sets the PHONE NO.
        /// </summary>
        [Required(ErrorMessage = "PhoneNumber should not be empty")]
        public string PhoneNo { get; set; }

        /// <summary>
        /// Gets or sets the shipto name.
        /// </summary>
        public string ShipToName { get; set; }

        /// <summary>
        /// Gets or sets the shipping type.
        /// </summary>
        public string ShippingType { get; set; }

        /// <summary>
        /// Get or Set AddressLine
        /// </summary>
        public string AddressLine { get; set; }
    }
}
