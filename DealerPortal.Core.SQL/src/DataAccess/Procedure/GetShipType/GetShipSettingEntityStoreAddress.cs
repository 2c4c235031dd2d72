/*
 * Describes a call that returns the store address configured for a website.
 */
using System.Data;
using EntityFrameworkExtras.EF6;

namespace DealerPortal.Core.SQL.DataAccess.Procedure.GetShipType
{
    [StoredProcedure("[web].[GetStoreAddress]")]
    public class GetShipSettingEntityStoreAddress
    {
        [StoredProcedureParameter(SqlDbType.Int, ParameterName = "WebsiteId")]
        public int WebsiteId { get; set; }
    }
}
