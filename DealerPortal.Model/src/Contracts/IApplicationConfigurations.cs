using DealerPortal.Model.Datastructure.Account;
using DealerPortal.Model.Datastructure.Common;
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts
{
    /// <summary>
    /// Site settings as a key and value map plus the header, footer and customer details.
    /// </summary>
    public interface IApplicationConfigurations
    {
        /// <summary>
        ///Gets or sets the configuration
        /// </summary> 
        Dictionary<string, string> Configs { get; set; }

        /// <summary>
        /// Gets or Sets the header
        /// </summary>
        List<HeaderFooter> Header { get; set; }

        /// <summary>
        /// Gets or Sets the Footer
        /// </summary>
        List<HeaderFooter> Footer { get; set; }

        /// <summary>
        /// Gets or Sets the Customer
        /// </summary>
        Home CustomerDetail { get; set; }
        
    }
}
