/*
 * Describes a call that computes a shipping amount for a website from the destination state,
 * country and zip, together with a list of products. The product list is sent as rows of the
 * TT_ShipAmountData table type.
 */
using System.Collections.Generic;
using System.Data;
using EntityFrameworkExtras.EF6;
using DealerPortal.Core.SQL.DataAccess.Procedure.Discount;
namespace DealerPortal.Core.SQL.DataAccess.Procedure.GetShippingAmount
{
    [StoredProcedure(@"[web].[CalculateShipAmountForAllCondition]")]
    public class GetShippingAmountAllCondition
    {
        [StoredProcedureParameter(SqlDbType.Int, ParameterName = "WebsiteId")]
        public int WebsiteId { get; set; }
        /// <summary>
        /// Each list element becomes one row of the table-valued parameter. The row type's column
        /// indexes decide which value lands in which column.
        /// </summary>
        [StoredProcedureParameter(SqlDbType.Udt, ParameterName = "ProductIds")]
        public List<TTShipAmountData> ProductIds { get; set; }
        [StoredProcedureParameter(SqlDbType.NVarChar, ParameterName = "State")]
        public string State { get; set; }
        [StoredProcedureParameter(SqlDbType.NVarChar, ParameterName = "Country")]
        public string Country { get; set; }
        [StoredProcedureParameter(SqlDbType.NVarChar, ParameterName = "Zip")]
        public string Zip { get; set; }     
    }
}
