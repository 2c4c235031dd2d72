/*
 * Describes a call that fetches dealer product details for a website. The products are sent as a
 * list of TTP21ProductANDPrice rows in a table-valued parameter. The attributes are written with
 * full namespaces because the file has no using directive for them.
 */
using DealerPortal.Model.Datastructure.Common;
using System.Collections.Generic;

namespace DealerPortal.Core.SQL.DataAccess.Procedure.Price
{
    [EntityFrameworkExtras.EF6.StoredProcedure("[dealer].[GetDealerProductDetails]")]
    public class GetDealerPrice
    {
        [EntityFrameworkExtras.EF6.StoredProcedureParameter(System.Data.SqlDbType.Int, ParameterName="WebsiteID")]
        public int WebsiteID { get; set; }
        [EntityFrameworkExtras.EF6.StoredProcedureParameter(System.Data.SqlDbType.Udt, ParameterName = "Products")]
        public List<TTP21ProductANDPrice> Products { get; set; }
    }
}
