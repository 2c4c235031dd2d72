/*
 * Holds one named string setting for a website, with active and deleted flags, audit fields and
 * two User navigations.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class MetaDataGlobalSetting
    {
        public int Websiteid { get; set; }
        public int ID { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
    
        /// <summary>
        /// User and User1 are separate references whose names do not say which audit field each
        /// matches.
        /// </summary>
        public virtual User User { get; set; }
        public virtual User User1 { get; set; }
    }
}
