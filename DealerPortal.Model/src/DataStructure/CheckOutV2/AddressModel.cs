namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;

    /// <summary>
    /// A customer address used in checkout, shipping and tax, with the state and country names
    /// beside their ids.
    /// </summary>
    public class AddressModel : IAddressModel
    {
        public int WebsiteID { get; set; }

        public int CustomerID { get; set; }

        public int ID { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Company { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string PhoneNumber { get; set; }

        public string Fax { get; set; }

        public string ZipCode { get; set; }

        public int StateId { get; set; }

        public int CountryId { get; set; }

        /// <summary>
        /// Gets or sets the state name.
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Gets or sets the country name.
        /// </summary>
        public string Country { get; set; }

        public string AddressValidationError { get; set; }

        public bool IsValid { get; set; }

        public string Email { get; set; }

        public string Guid { get; set; }

        public string AlaisState { get; set; }

        public string AlaisCountry { get; set; }
    }
}
