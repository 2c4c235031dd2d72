/*
 * Describes a call to the stored procedure that returns the best-selling products for one category
 * on one website, passing the website id and the category id as parameters.
 */
using EntityFrameworkExtras.EF6;
using System.Data;

namespace DealerPortal.Core.SQL.DataAccess.Procedure.CategoryBestSeller
{ 
    [StoredProcedure("[dealer].[GetCategoryBestSellingProducts]")]
    public class GetTopItemOrderDetails
    {
        [StoredProcedureParameter(SqlDbType.BigInt, ParameterName = "WebSiteID")]
        public int Websiteid { get; set; }
        [StoredProcedureParameter(SqlDbType.BigInt, ParameterName = "Categoryid")]
        public int CategoryID { get; set; }
    }
}
