/*
 * Describes a call that checks which shipping type a website uses.
 */
using System.Data;
using EntityFrameworkExtras.EF6;
namespace DealerPortal.Core.SQL.DataAccess.Procedure.GetShipType
{
    [StoredProcedure("[web].[CheckShippingType]")]
    public class GetShipType
    {
        [StoredProcedureParameter(SqlDbType.Int, ParameterName = "WebsiteId")]
        public int WebsiteId { get; set; }
    }
}
