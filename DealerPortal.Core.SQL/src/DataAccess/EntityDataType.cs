/*
 * Describes a data type record with audit fields, plus the site setting entities and customer
 * entity types linked to it.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    using System.Collections.Generic;
    
    public partial class EntityDataType
    {
        public EntityDataType()
        {
            // Both sets start empty so callers can add linked rows at once, though the public
            // setters can still replace them, even with null.
            this.SiteSettingEntities = new HashSet<SiteSettingEntity>();
            this.CustomerEntityTypes = new HashSet<CustomerEntityType>();
        }
    
        public int ID { get; set; }
        public string Dataype { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public int CreatedBy { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
    
        public virtual ICollection<SiteSettingEntity> SiteSettingEntities { get; set; }
        public virtual ICollection<CustomerEntityType> CustomerEntityTypes { get; set; }
    }
}
