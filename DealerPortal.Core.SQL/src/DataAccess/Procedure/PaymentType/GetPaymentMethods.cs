/*
 * Describes a call that lists the active payment methods for a website, narrowed by an entity name
 * passed as nvarchar.
 */
using System.Data;
using EntityFrameworkExtras.EF6;
namespace DealerPortal.Core.SQL.DataAccess.Procedure.PaymentType
{
    [StoredProcedure("[web].[GetActivePaymentMethods]")]
    public class GetPaymentMethods
    {
        [StoredProcedureParameter(SqlDbType.Int, ParameterName = "WebsiteId")]
        public int WebsiteId { get; set; }
        [StoredProcedureParameter(SqlDbType.NVarChar, ParameterName = "EntityName")]
        public string EntityName { get; set; }
    }
}
