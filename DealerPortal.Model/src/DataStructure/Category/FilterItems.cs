using DealerPortal.Model.Contracts.Category;

namespace DealerPortal.Model.Datastructure.Category
{
    /// <summary>
    /// One selectable filter value with its product count. Name and DisplayName are separate, so
    /// the shown text can differ from the value matched on.
    /// </summary>
    public class FilterItems : IFilterItems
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
        /// Gets or sets Is Selected
        /// </summary>
        public bool IsSelected
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Count
        /// </summary>
        public int Count
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Display Name
        /// </summary>
        public string DisplayName
        {
            get;
            set;
        }   
    }
}
