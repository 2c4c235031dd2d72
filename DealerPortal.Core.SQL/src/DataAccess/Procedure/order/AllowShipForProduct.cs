/*
 * Describes a call that reports whether a product may ship to a zip code on a website. The product
 * id, zip and website id are all sent as int parameters.
 */
using System.Data;
using EntityFrameworkExtras.EF6;
namespace DealerPortal.Core.SQL.DataAccess.Procedure.order
{
    [StoredProcedure("[web].[GetAllowShipStatus]")]
    public class AllowShipForProduct
    {
        [StoredProcedureParameter(SqlDbType.Int, ParameterName = "ProductID")]
        public int ProductID { get; set; }
        [StoredProcedureParameter(SqlDbType.Int, ParameterName = "Zip")]
        public int Zip { get; set; }
        [StoredProcedureParameter(SqlDbType.Int, ParameterName = "WebsiteId")]
        public int WebsiteId { get; set; }
    }
}
