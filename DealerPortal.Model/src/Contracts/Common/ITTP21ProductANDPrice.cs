/*
 * Contract mapped by EntityFrameworkExtras.EF6 onto the SQL user-defined table type named in the
 * attribute, so a collection of implementers can be passed to the database as a table-valued
 * parameter. Each row carries a product id, price, quantity and product type id.
 */
using EntityFrameworkExtras.EF6;

namespace DealerPortal.Model.Contracts.Common
{
    [UserDefinedTableType("[dealer].[TT_P21ProductANDPrice]")]
    public interface ITTP21ProductANDPrice
    {
        /// <summary>
        /// The column ordinals 1 to 4 fix the order in which values map to the table type's
        /// columns, so they must match that type's definition.
        /// </summary>
        [UserDefinedTableTypeColumn(1)]
        int ProductId { get; set; }
        [UserDefinedTableTypeColumn(2)]
        decimal Price { get; set; }
        [UserDefinedTableTypeColumn(3)]
        int Quantity { get; set; }
        [UserDefinedTableTypeColumn(4)]
        int ProductTypeid { get; set; }
        
    }
}
