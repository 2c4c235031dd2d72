using System.Collections.Generic;
using DealerPortal.Model.Contracts.Category;

namespace DealerPortal.Model.Datastructure.Category
{
    /// <summary>
    /// Groups filter items under one heading name. Items is not created here and stays null until
    /// assigned.
    /// </summary>
    public class FilterCategory : IFilterCategory
    {
        /// <summary>
        /// Gets or sets Name
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Items
        /// </summary>    
        public List<FilterItems> Items
        {
            get;
            set;
        }
    }
}
