/*
 * Forms a menu tree in which each Menu holds a name, value and sort order, plus a SubMenu list of
 * child Menu objects.
 */
using DealerPortal.Model.Contracts.Common;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.Common
{
    public class Menu : IMenu
    {        
        public string Name { get; set; }
        public string Value { get; set; }
        public int SortOrder { get; set; }
        /// <summary>
        /// Null until assigned, so a leaf may carry null or an empty list.
        /// </summary>
        public List<Menu> SubMenu { get; set; }
    }
}
