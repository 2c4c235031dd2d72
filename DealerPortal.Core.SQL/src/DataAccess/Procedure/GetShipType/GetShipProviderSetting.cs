/*
 * Describes a call that reads ship provider settings for a website, filtered by a method name sent
 * as an nvarchar parameter.
 */
using System.Data;
using EntityFrameworkExtras.EF6;
namespace DealerPortal.Core.SQL.DataAccess.Procedure.GetShipType
{
    [StoredProcedureAttribute("[web].[GetShipProviderSetting]")]
    public class GetShipProviderSetting
    {
        [StoredProcedureParameter(SqlDbType.Int, ParameterName = "WebsiteId")]
        public int WebsiteId { get; set; }
        [StoredProcedureParameter(SqlDbType.NVarChar, ParameterName = "MethodName")]
        public string MethodName { get; set; }
    }
}
