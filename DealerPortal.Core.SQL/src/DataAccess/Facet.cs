/*
 * Describes one facet of a website: its name, display strings, optional attribute or category
 * link, optional decimal range, sort order and audit fields, plus a reference to its website.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class Facet
    {
        public int ID { get; set; }
        public int WebsiteID { get; set; }
        public string Name { get; set; }
        public string Style { get; set; }
        public string Prefix { get; set; }
        public string Midfix { get; set; }
        public Nullable<int> AttributeId { get; set; }
        public Nullable<int> CategoryID { get; set; }
        /// <summary>
        /// Nullable, so a facet has three states here: true, false or unset, and callers must
        /// handle null.
        /// </summary>
        public Nullable<bool> IsRange { get; set; }
        public Nullable<decimal> StartRange { get; set; }
        public Nullable<decimal> EndRange { get; set; }
        public Nullable<int> SortOrder { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
    
        public virtual Website Website { get; set; }
    }
}
