/*
 * Carries one personal info field of a customer: name, value, data type id and mandatory flag,
 * with an optional website id and creation audit fields.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetCustomerPersonalInfo_Result
    {
        public Nullable<int> websiteid { get; set; }
        public int id { get; set; }
        public int DataTypeId { get; set; }
        public string NAME { get; set; }
        public string Value { get; set; }
        public Nullable<bool> IsMandatory { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> CreatedBy { get; set; }
    }
}
