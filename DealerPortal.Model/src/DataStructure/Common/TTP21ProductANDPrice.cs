/*
 * Maps one row of the user-defined table type [dealer].[TT_P21ProductANDPrice] for
 * EntityFrameworkExtras. This lets a list of these rows be sent as a table-valued parameter.
 */
using DealerPortal.Model.Contracts.Common;
using EntityFrameworkExtras.EF6;

namespace DealerPortal.Model.Datastructure.Common
{
    [UserDefinedTableType("[dealer].[TT_P21ProductANDPrice]")]
    public class TTP21ProductANDPrice : ITTP21ProductANDPrice
    {
        /// <summary>
        /// Ordinals 1 to 4 must follow the table type's column order. Renumbering them breaks the
        /// mapping.
        /// </summary>
        [UserDefinedTableTypeColumn(1)]
        public int ProductId { get; set; }

        [UserDefinedTableTypeColumn(2)]
        public decimal Price { get; set; }

        [UserDefinedTableTypeColumn(3)]
        public int Quantity { get; set; }

        [UserDefinedTableTypeColumn(4)]
        public int ProductTypeid { get; set; }
    }
}
