/*
 * Describes one menu item of a website, with title, URL, optional CMS and category links, parent
 * id, level, type, sort order and audit fields; it refers to its own type through the Menu1 set
 * and the Menu2 reference.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    using System.Collections.Generic;
    
    public partial class Menu
    {
        public Menu()
        {
            // The Menu1 set starts empty, so items can be added to it without a null check.
            this.Menu1 = new HashSet<Menu>();
        }
    
        public int WebSiteID { get; set; }
        public int ID { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public Nullable<int> CMSID { get; set; }
        public Nullable<int> ParentID { get; set; }
        /// <summary>
        /// A nullable byte, so it holds 0 to 255 or null.
        /// </summary>
        public Nullable<byte> Level { get; set; }
        public Nullable<int> Type { get; set; }
        /// <summary>
        /// IsActive is a plain bool while IsDeleted is nullable, so an item always has an active
        /// state but may lack a deleted state.
        /// </summary>
        public bool IsActive { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public int CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public Nullable<int> SortOrder { get; set; }
        public Nullable<int> CategoryId { get; set; }
    
        public virtual ICollection<Menu> Menu1 { get; set; }
        public virtual Menu Menu2 { get; set; }
        public virtual Website Website { get; set; }
        public virtual CM CM { get; set; }
        public virtual User User { get; set; }
        public virtual User User1 { get; set; }
    }
}
