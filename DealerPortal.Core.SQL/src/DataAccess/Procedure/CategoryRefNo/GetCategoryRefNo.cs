/*
 * Maps a stored procedure that looks up reference numbers for a set of products within one
 * category. The product ids are sent as a table-valued parameter made of single-column id rows.
 * CategoryRefNoResult holds one product id with its reference number.
 */
using System.Collections.Generic;
using System.Data;
using EntityFrameworkExtras.EF6;

namespace DealerPortal.Core.SQL.DataAccess.Procedure.CategoryRefNo
{
    public class CategoryRefNoResult
    {
        public int ProductId { get; set; }
        public string RefNo { get; set; }
    }

    [StoredProcedure("[Dealer].[GetCategoryProductRefNo]")]
    public class GetCategoryProductRefNo
    {
        [StoredProcedureParameter(SqlDbType.Udt, ParameterName = "Productids")]
        public List<TTProductId> Productids { get; set; }
        [StoredProcedureParameter(SqlDbType.Int, ParameterName = "CategoryId")]
        public int CategoryId { get; set; }
       
    }


    [UserDefinedTableType("[dbo].[UDTT_IDs]")]
    public class TTProductId
    {
        [UserDefinedTableTypeColumn(1)]
        public long Id { get; set; }
    }

}
