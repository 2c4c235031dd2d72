/*
 * Describes a call that computes catalog discounts for a group on a website. Each product is sent
 * with its price as a row of the TT_ProductANDPrice table type.
 */
using EntityFrameworkExtras.EF6;
using System.Collections.Generic;
using System.Data;

namespace DealerPortal.Core.SQL.DataAccess.Procedure.Discount
{
    [StoredProcedure("[dealer].[GetCalculatedCatalogDiscount]")]
    public class GetCatalogDiscount
    {
        [StoredProcedureParameter(SqlDbType.Int, ParameterName = "Groupid")]
        public int Groupid { get; set; }
        [StoredProcedureParameter(SqlDbType.Int, ParameterName = "WEBSITEID")]
        public int WebsiteId { get; set; }
        [StoredProcedureParameter(SqlDbType.Udt, ParameterName = "ProductIds")]
        public List<TTProductAndPrice> ProductIds { get; set; }
    }
}
