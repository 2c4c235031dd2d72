/*
 * Row type for the product-and-price table parameter, with the product id in column one and the
 * price in column two.
 */
using EntityFrameworkExtras.EF6;
namespace DealerPortal.Core.SQL.DataAccess.Procedure.Discount
{
    [UserDefinedTableType("[dealer].[TT_ProductANDPrice]")]
    public class TTProductAndPrice
    {
        [UserDefinedTableTypeColumn(1)]
        public int ProductId { get; set; }
        [UserDefinedTableTypeColumn(2)]
        public decimal Price { get; set; }
    }
}
