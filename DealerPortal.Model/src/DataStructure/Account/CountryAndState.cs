using DealerPortal.Model.Contracts.Account;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.Account
{
    /// <summary>
    /// Country or state node. stateList nests the same type, so a country holds its states; it is
    /// null until assigned.
    /// </summary>
    public  class CountryAndState
    {
        /// <summary>
        /// Gets or sets ID.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Gets or sets name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets state list.
        /// </summary>
        public List<CountryAndState> stateList { get; set; }
       
    }
}
