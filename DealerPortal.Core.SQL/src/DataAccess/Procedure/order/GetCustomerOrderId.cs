/*
 * Describes a call to the procedure that inserts a customer order id, passing a single id
 * parameter.
 */
using System.Data;
using EntityFrameworkExtras.EF6;
using DealerPortal.Model.Datastructure;

namespace DealerPortal.Core.SQL.DataAccess.Procedure.order
{

    [StoredProcedure("[dealer].[InsertCustomerOrderId]")]
    public class GetCustomerOrderId
    {
        [StoredProcedureParameter(SqlDbType.Int, ParameterName = "id")]
        public int id { get; set; }
    }
}
