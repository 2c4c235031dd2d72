/*
 * Describes a call that returns the items related to one product on one website, passing both ids
 * as parameters.
 */
using EntityFrameworkExtras.EF6;
using System.Data;


namespace DealerPortal.Core.SQL.DataAccess.Procedure.Product
{
    [StoredProcedure("[dealer].[GetRelatedProductItems]")]
    public class ProductReferencesForProducts
    {
        [StoredProcedureParameter(SqlDbType.BigInt, ParameterName = "productid")]
        public int productid { get; set; }
        [StoredProcedureParameter(SqlDbType.BigInt, ParameterName = "websiteid")]
        public int websiteid { get; set; }
    }
}
