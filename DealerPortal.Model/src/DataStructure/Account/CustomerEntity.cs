using DealerPortal.Model.Contracts.Account;
using System;

namespace DealerPortal.Model.Datastructure.Account
{
    /// <summary>
    /// Name and value pair of extra customer data, keyed by website, customer and entity type.
    /// IsMandatory marks required values, and IsUpdate marks an update rather than an insert.
    /// </summary>
    public class CustomerEntity : ICustomerEntity
    {
        /// <summary>
        /// Gets or sets website Id.
        /// </summary>
        public int WebsiteId { get; set; }

        /// <summary>
        /// Gets or sets customer Id.
        /// </summary>
        public int CustomerId { get; set; }

        /// <summary>
        /// Gets or sets customer entity typeId.
        /// </summary>
        public int EntityTypeId { get; set; }

        /// <summary>
        /// Gets or sets customer entity dateTypeId.
        /// </summary>
        public int DateTypeId { get; set; }

        /// <summary>
        /// Gets or sets customer entity Name
        /// </summary>
        public string EntityName { get; set; }

        /// <summary>
        /// Gets or sets customer entity Value.
        /// </summary>
        public string EntityValue { get; set; }

        /// <summary>
        ///  Gets or sets customer entity IsMandatory.
        /// </summary>
        public bool IsMandatory { get; set; }

        /// <summary>
        ///  Gets or sets customer entity CreatedOn.
        /// </summary>
        public DateTime CreatedOn { get; set; }

        /// <summary>
        ///  Gets or sets customer entity CreatedBy.
        /// </summary>
        public int CreatedBy { get; set; }

        /// <summary>
        ///  Gets or sets customer entity IsUpdate.
        /// </summary>
        public bool IsUpdate { get; set; }

    }
}
