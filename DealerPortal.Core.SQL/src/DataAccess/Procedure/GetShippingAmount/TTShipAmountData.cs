/*
 * Row type for shipping-amount data. Its column indexes fix the order product id, price, Qunatity
 * and weight when the rows are sent as a table-valued parameter.
 */
using EntityFrameworkExtras.EF6;
namespace DealerPortal.Core.SQL.DataAccess.Procedure.GetShippingAmount
{
    [UserDefinedTableType("[web].[TT_ShipAmountData]")]
    public class TTShipAmountData
    {
        [UserDefinedTableTypeColumn(1)]
        public int ProductId { get; set; }
        [UserDefinedTableTypeColumn(2)]
        public decimal Price { get; set; }
        [UserDefinedTableTypeColumn(3)]
        public int Qunatity { get; set; }
        [UserDefinedTableTypeColumn(4)]
        public decimal Weight { get; set; }        
    }
}
