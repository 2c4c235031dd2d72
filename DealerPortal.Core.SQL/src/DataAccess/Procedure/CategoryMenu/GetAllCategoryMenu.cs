/*
 * Declares the call shapes for three category-menu stored procedures and one table type.
 * GetAllCategoryMenu and GetCategoryMenu each take only a website id. GetCategoryData also takes a
 * list of name-and-level rows, which EntityFrameworkExtras sends as a table-valued parameter of
 * TT_CategoryNames.
 */
using System.Collections.Generic;
using System.Data;
using EntityFrameworkExtras.EF6;

namespace DealerPortal.Core.SQL.DataAccess.Procedure.CategoryMenu
{
    [StoredProcedure(@"[Dealer].[GetAllCategoryMenu]")]
    public class GetAllCategoryMenu
    {
        [StoredProcedureParameter(SqlDbType.Int, ParameterName = "WebsiteId")]
        public int WebsiteID { get; set; }
    }

    [StoredProcedure(@"[Dealer].[GetCategoryData]")]
    public class GetCategoryData
    {
        [StoredProcedureParameter(SqlDbType.Udt, ParameterName = "Category")]
        public List<TTCategoryWithLevel> Category { get; set; }
        [StoredProcedureParameter(SqlDbType.Int, ParameterName = "WebsiteId")]
        public int WebsiteID { get; set; }
    }

    [UserDefinedTableType("[dealer].[TT_CategoryNames]")]
    public class TTCategoryWithLevel
    {
        /// <summary>
        /// The column indexes set each value's position in the table-type row, so Name is sent
        /// first and Level second.
        /// </summary>
        [UserDefinedTableTypeColumn(1)]
        public string Name { get; set; }
        [UserDefinedTableTypeColumn(2)]
        public int Level { get; set; }
    }

    [StoredProcedure(@"[Dealer].[GetCategoryMenu]")]
    public class GetCategoryMenu
    {
        [StoredProcedureParameter(SqlDbType.Int, ParameterName = "WebsiteId")]
        public int WebsiteID { get; set; }
    }
}
