/*
 * Stores order information as one string, with optional website and customer ids.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class OrderLog
    {
        public int Id { get; set; }
        public string OrderInfo { get; set; }
        public Nullable<int> WebsiteId { get; set; }
        public Nullable<int> CustomerId { get; set; }
    }
}
