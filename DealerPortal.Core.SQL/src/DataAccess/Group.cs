/*
 * Holds a group's id and name, with IsActive as a nullable int, not a bool.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class Group
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public Nullable<int> IsActive { get; set; }
    }
}
