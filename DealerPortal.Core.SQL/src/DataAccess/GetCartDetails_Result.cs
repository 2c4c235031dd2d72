/*
 * Carries one cart line: catalog item number, row id, product image and title, optional quantity
 * and product type id.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetCartDetails_Result
    {
        public string catalogItemNo { get; set; }
        public int ID { get; set; }
        public string ProductImage { get; set; }
        public string ProductTitle { get; set; }
        public Nullable<int> Quantity { get; set; }
        public Nullable<int> ProductTypeID { get; set; }
    }
}
