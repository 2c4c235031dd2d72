using System;

namespace DealerPortal.Model.Contracts.Account
{
    /// <summary>
    /// Declared as a class, not an interface, and every member is private, so nothing outside can
    /// read or set these values.
    /// </summary>
    public class ICustomerEntity
    {
        /// <summary>
        /// Gets or sets website Id.
        /// </summary>
        private int WebsiteId { get; set; }

        /// <summary>
        /// Gets or sets customer Id.
        /// </summary>
        private int CustomerId { get; set; }

        /// <summary>
        /// Gets or sets customer entity typeId.
        /// </summary>
        private int EntityTypeId { get; set; }

        /// <summary>
        /// Gets or sets customer entity dateTypeId.
        /// </summary>
        private int DateTypeId { get; set; }

        /// <summary>
        /// Gets or sets customer entity Name
        /// </summary>
        private string EntityName { get; set; }

        /// <summary>
        /// Gets or sets customer entity Value.
        /// </summary>
        private string EntityValue { get; set; }

        /// <summary>
        ///  Gets or sets customer entity IsMandatory.
        /// </summary>
        private bool IsMandatory { get; set; }

        /// <summary>
        ///  Gets or sets customer entity CreatedOn.
        /// </summary>
        private DateTime CreatedOn { get; set; }

        /// <summary>
        ///  Gets or sets customer entity CreatedBy.
        /// </summary>
        private int CreatedBy { get; set; }

        /// <summary>
        ///  Gets or sets customer entity IsUpdate.
        /// </summary>
        private bool IsUpdate { get; set; }
    }
}
