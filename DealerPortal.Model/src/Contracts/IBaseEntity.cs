using System.Collections.Generic;
using DealerPortal.Model.Datastructure.Common;
using DealerPortal.Model.Datastructure.Product;

namespace DealerPortal.Model.Contracts
{
    /// <summary>
    /// Common reply shape. IsSuccess tells whether Message holds an error or the result text, and
    /// Result holds the payload object.
    /// </summary>
    public interface IBaseEntity
    {
        int WebsiteId { get; set; }
        int CustomerId { get; set; }

        /// <summary> 
        /// Gets or Sets the Product configuration
        /// </summary>
        List<SiteSettings> ProductConfiguration { get; set; }

        #region Common

        /// <summary>
        /// Gets or Sets the header
        /// </summary>
        List<DealerPortal.Model.Datastructure.Common.HeaderFooter> Header { get; set; }

        /// <summary>
        /// Gets or Sets the Footer
        /// </summary>
        List<DealerPortal.Model.Datastructure.Common.HeaderFooter> Footer { get; set; }

        /// <summary>
        /// Boolean value that indicates whether the service call result is success or failure
        /// </summary>
        bool IsSuccess { get; set; }

        /// <summary>
        /// If message is failure, response object would have the failure message
        /// else it would have the specified object
        /// If the object has no return value, response object would have empty string
        /// </summary>
        string Message { get; set; }

        /// <summary>
        /// This property acts as result object
        /// </summary>
        object Result { get; set; }

        #endregion
    }
}
