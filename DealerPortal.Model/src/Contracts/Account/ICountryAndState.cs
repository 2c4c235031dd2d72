using DealerPortal.Model.Datastructure.Account;
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Account
{
    /// <summary>
    /// Country with its nested states.
    /// </summary>
    public interface ICountryAndState
    {
        /// <summary>
        /// Gets or sets ID.
        /// </summary>
        int ID { get; set; }

        /// <summary>
        /// Gets or sets name.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Gets or sets state list.
        /// </summary>
        List<CountryAndState> stateList { get; set; }
    }
}
