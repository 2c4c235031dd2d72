/*
 * Builds a paged T-SQL search over categories or products from the facets on a Details object, and
 * stores the text back on that object as FinalQuery. BuildQuery picks the base table by What, then
 * walks the facets: for each flag in a facet's Using, Append methods add inner joins and select
 * columns, and a Where method adds one parenthesized clause. Bit sets on Details (AllEnum,
 * AddedJoin, AddedColumn, AllWhereEnum) record what is already written, so guarded text appears
 * once. BuildFinalQuery adds the user join and permission filter, then pages the rows by
 * ROW_NUMBER, or first pages matching ids into a table variable when an attribute-value facet
 * exists. The constructor must run first, and the Where methods read the facet held in
 * currentFacet.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using RenreBex.BO;
using System.Collections;
using RenreBex.BO.Bulk;

namespace RenreBex.BLL
{
    /// <summary>
    /// An instance builds into the Details object held in objBulk. The constructor resets AllEnum
    /// and AllWhereEnum but leaves AddedJoin and AddedColumn as the Details object holds them.
    /// BuildQuery replaces QueryJoins and QueryWhere but appends to QueryColumns, so bit sets and
    /// column text carry over between builds that share one Details object.
    /// </summary>
    internal class BulkSearchQueryFactory
    {
        /// <summary>
        /// Request and result holder for the whole build. Every StringBuilder and bit set the
        /// methods below touch is reached through it, and GetData hands the same reference back to
        /// the caller.
        /// </summary>
        private Details objBulk;
        /// <summary>
        /// Facet the facet loop is on. The Where methods and AppendProductSupplier read it instead
        /// of taking a parameter, so they produce meaningful output only after a loop has stored a
        /// facet here.
        /// </summary>
        private Facet currentFacet;
        /// <summary>
        /// Statements placed ahead of the final SELECT, keyed by flag. Only the USERINFO entry is
        /// created, and its {0} slot is filled with UserID in BuildFinalQuery.
        /// </summary>
        private IDictionary<Using, string[]> htGrouping;
        /// <summary>
        /// Select expressions per flag. AppendColumns writes a flag's list the first time it is
        /// asked for, and each alias prefix (c, h, ca, p, pav, pcls, supp and so on) has to match
        /// the alias the corresponding Append method gives its join.
        /// </summary>
        private IDictionary<Using, string[]> htColumn;
        /// <summary>
        /// Separator for every comma-separated list read from a facet's Name, value or related-id
        /// fields; Split with RemoveEmptyEntries uses it throughout.
        /// </summary>
        private readonly string[] splitUsing = new string[] { "," };
        /// <summary>
        /// Alias of the base table, set by BuildQuery to c or p. AppendUser and WhereUser add
        /// nothing while it is null or empty, and the paging ROW_NUMBER orders by a column on this
        /// alias.
        /// </summary>
        private string tableAlies;
        /// <summary>
        /// Column the paging ROW_NUMBER orders by; while it is null or empty BuildFinalQuery orders
        /// by ID instead.
        /// </summary>
        private string rowNumberColumn;

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>The data.</value>
        public virtual Details GetData
        {
            // Returns the caller's own Details instance, so FinalQuery and the builders filled by
            // BuildQuery are visible on the object that was passed in.
            get { return objBulk; }
            // Replacing the value changes which Details object every Append and Where method
            // writes to, since they all go through objBulk.
            set { objBulk = value; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BulkSearchQueryFactory"/> class.
        /// </summary>
        /// <param name="boBulk">The bo bulk.</param>
        internal BulkSearchQueryFactory(Details boBulk)
        {
            // The first statement declares @GroupId and the second fills it from core.users for
            // the id BuildFinalQuery formats into {0}. The USERINFO column below compares
            // us.GroupID with @GroupId, so these lines have to precede the SELECT in the same
            // batch.
            htGrouping = new Dictionary<Using, string[]>()
            {
                { Using.USERINFO, new string[] { " Declare @GroupId int; "
                                                ," set @GroupId=(select GroupId from core.users where id = {0} ); "} }
            };

            // Aliases combine a table prefix with a three-digit index, for example 'p_002' for
            // p.CatalogItemNo and 'sup_003' for psupp.partno. The USERINFO entry yields 2 when
            // us.GroupID is 1 or 2, 1 when it equals @GroupId, otherwise 4, and reads the
            // core.users join written by AppendUser. The ProductSupplier entry reads both supp and
            // psupp, and ProductLocation reads loc and ploc, the aliases AppendProductSupplier
            // creates together.
            htColumn = new Dictionary<Using, string[]>(){
                { Using.USERINFO,new string[]{
                                    @"case when (us.GroupID=1 or us.GroupID=2) then 2
		                                       when (us.GroupID=@GroupId) then 1
		                                       else 4 end AS 'modifiedUserGroup'"
				}},
                { Using.Catalog, new string[] { "ca.id                   AS 'ca_001'"
                                                ,"ca.NAME                 AS 'ca_002'"
                                                ,"ca.CreateBy             AS 'ca_003'"
                                                ,"ca.CreateOn             AS 'ca_004'"}
                },
                { Using.Hierarchy, new string[]{"h.id                    AS 'h_001'"
                                                ,"h.NAME                  AS 'h_002'"
                                                ,"h.Createby              AS 'h_003'"
                                                ,"h.CreateOn              AS 'h_004'"} 
                },
                { Using.Category, new string[] { "c.ID                    AS 'c_001'"
                                                ,"c.NAME                  AS 'c_002'"
                                                ,"c.Createdby             AS 'c_003'"
                                                ,"c.CreatedOn             AS 'c_004'"} 
                },{ 
                    Using.CategoryAttributeValue, new string[] { "cav.AttributeID         AS 'cav_001'"
                                                                ,"cav.String_Value        AS 'cav_002'"
                                                                ,"cav.Numeric_Value       AS 'cav_003'"
                                                                ,"cav.Datatype            AS 'cav_004'"
                                                                ,"cav.IsMultiLine         AS 'cav_005'"
                                                                ,"cav.Createdby           AS 'cav_006'"
                                                                ,"cav.CreatedOn           AS 'cav_007'"} 
                },
                { 
                    Using.Product, new string[] { "p.ID                    AS 'p_001'"
                                                ,"p.CatalogItemNo         AS 'p_002'"
                                                ,"p.CreatedBy             AS 'p_003'"
                                                ,"p.CreatedOn             AS 'p_004'"} 
                },
                { 
                    Using.ProductAttributeVAlue, new string[] { "PAV.AttributeID         AS 'pav_001'"
                                                               ,"PAV.String_Value        AS 'pav_002'"
                                                               ,"PAV.Numeric_Value       AS 'pav_003'"
                                                               ,"PAV.DataType            AS 'pav_004'"
                                                               ,"pav.IsMultiLine         AS 'pav_005'"
                                                               ,"pav.Createdby           AS 'pav_006'"
                                                               ,"pav.CreatedOn           AS 'pav_007'"} 
                },
                { 
                    Using.ProductGroup, new string[] { "pg.id                   AS 'pg_001'"
                                                      ,"pg.name                 AS 'pg_002'"} 
                },
                { 
                    Using.ProductDiscountGroup, new string[] { "pdg.id                  AS 'pdg_001'"
                                                              ,"pdg.name                AS 'pdg_002'"} 
                },
                { 
                    Using.ProductClass, new string[] { "pcls.id                  AS 'pcl_001'"
                                                      ,"pcls.name                AS 'pcl_002'"} 
                },
                { 
                    Using.ProductFamily, new string[] { "fmly.id                 AS 'fmly_001'"
                                                       ,"fmly.name               AS 'fmly_002'"} 
                },
                { 
                    Using.ProductType, new string[] { "ptyp.id                 AS 'ptyp_001'"
                                                     ,"ptyp.name               AS 'ptyp_002'"} 
                },
                { 
                    Using.ProductSupplier, new string[] { "supp.id                 AS 'sup_001'"
                                                         ,"supp.name               AS 'sup_002'"
                                                         ,"psupp.partno            AS 'sup_003'"} 
                },
                { 
                    Using.ProductLocation, new string[] { "loc.id                  AS 'loc_001'"
                                                         ,"loc.name                AS 'loc_002'"
                                                         ,"ploc.partno             AS 'loc_003'"} 
                },
                { 
                    Using.ProductSupplierPartNo, new string[] { "psupppartno.partno      AS 'psupppartno_001'" } 
                },
                {
                    Using.Attribute, new string[] { "attr.ID                 AS 'attr_001'"
                                                               ,"attr.Name               AS 'attr_002'"
                                                               ,"attr.DisplayName        AS 'attr_003'"
                                                               ,"attr.AttributeTypeID    AS 'attr_004'"}
                }
            };

            // From here on the class reads these tables only through objBulk.GetColumn and
            // objBulk.GetGrouping, so they are installed before any Append method or the final
            // step runs.
            boBulk.SetColumn = htColumn;
            boBulk.SetGrouping = htGrouping;

            // AllEnum starts as Using.All, every flag bit the Append methods test, and is used as a
            // bit set of joins that may still be added. Every Append method checks its bit, then
            // subtracts it once the join is written.
            boBulk.AllEnum = (int)Using.All;
            // AllWhereEnum is the WHERE-side counterpart: each Where method tests its flag and
            // removes it after writing, so only the first facet of a given kind that passes the
            // checks adds a clause, and later facets of that kind add none.
            boBulk.AllWhereEnum = (int)Using.All;
            boBulk.PavEnum = (int)Using.ProductAttributeVAlue;

            // Only a null builder is replaced. QueryWhere is replaced again by BuildQueryCategory
            // or BuildQueryProduct, so only QueryColumns keeps any text a caller put there
            // beforehand.
            boBulk.QueryColumns = boBulk.QueryColumns ?? new StringBuilder();
            boBulk.QueryWhere = boBulk.QueryWhere ?? new StringBuilder();

            // Goes through the property setter, which stores boBulk in objBulk for the rest of the
            // build.
            this.GetData = boBulk;
        }

        /// <summary>
        /// Query evenual build on base of condition.
        /// </summary>
        /// <returns></returns>
        public Details BuildQuery()
        {
            // Only Category and Product set a base table and alias. For any other What, QueryJoins
            // and tableAlies stay as they were, and BuildFinalQuery, which tests the same two
            // values, sets no FinalQuery.
            switch (objBulk.What)
            {
                case What.Category:
                    // The base table opens QueryJoins; every Append method adds an inner join
                    // after it, and its alias c is what the category-side ON clauses refer to.
                    objBulk.QueryJoins = new StringBuilder("core.category c ");
                    // Recorded for AppendUser, WhereUser and the paging ROW_NUMBER, which all
                    // build column references as alias.column.
                    tableAlies = "c";
                    BuildQueryCategory();
                    break;
                case What.Product:
                    // Same as the category case with core.product as p, the alias the product-side
                    // joins and the p columns use.
                    objBulk.QueryJoins = new StringBuilder("core.product p ");
                    tableAlies = "p";
                    BuildQueryProduct();
                    break;
                default:
                    break;
            }
            // Has to follow the facet walk: the final step copies QueryJoins and QueryWhere, as
            // they stand at this point, into the paged statement or the id-paging CTE.
            BuildFinalQuery();
            // Returns the same Details object, now holding FinalQuery and the builders it was made
            // from.
            return GetData;
        }
        /// <summary>
        /// Builds the query category.
        /// </summary>
        private void BuildQueryCategory()
        {
            Using usingColumn = Using.Category;
            int usingC = (int)usingColumn;
            // The base table's flag goes into AddedJoin but stays in AllEnum, so
            // AppendCategoryForProduct, which needs AddedJoin to lack it, never joins a second
            // core.Category as c. The += assumes the bit is clear; adding an already set bit would
            // carry into the next higher bit.
            objBulk.AddedJoin += usingC;
            // Category columns are written first, so c_001 is the first select column and every
            // later list is joined on with a leading comma.
            AppendColumns((usingColumn));
            // The constant condition lets every facet clause begin with AND or OR. WhereUser also
            // depends on the text starting with exactly "\n where", because it inserts a
            // parenthesis right after those characters.
            objBulk.QueryWhere = new StringBuilder("\n where 1 = 1 ");

            // With Usings at zero no facet is read, and the query returns the base rows restricted
            // only by the user join and permission filter added in BuildFinalQuery.
            if (objBulk.Usings > 0)
            {
                // Facet order matters: a join is written at the first facet that needs it, and for
                // each Where method only the first qualifying facet of its kind adds a clause.
                foreach (var item in objBulk.Facets)
                {
                    // Stored before any chained call so the Where methods see this facet and
                    // compute its position in Facets.
                    currentFacet = item;
                    // Each flag in the facet's Using is tested on its own below, so a facet
                    // carrying several flags runs several chains in the order they appear.
                    int usings = (int)currentFacet.Using; ;
                    if ((usings & (int)Using.Catalog) == (int)Using.Catalog)
                    {
                        // Join order follows the alias chain: ch refers to c, h to ch, cah to h
                        // and ca to cah, and each ON clause may name only tables already in the
                        // FROM list. Links written by an earlier facet are skipped through their
                        // flags, so repeating them in a chain is harmless.
                        AppendCategoryRefHierarchy().AppendHierarchyOfCategroy().AppendCatalogRefHierarchy().AppendCatalog().AppendColumns((Using.Hierarchy))
                            .AppendColumns((Using.Catalog)).WhereCatalog();
                    }
                    if ((usings & (int)Using.Hierarchy) == (int)Using.Hierarchy)
                    {
                        // Reuses the first two links of the catalog chain; if a catalog facet
                        // already wrote them, only the Hierarchy columns and the hierarchy clause
                        // are new.
                        AppendCategoryRefHierarchy().AppendHierarchyOfCategroy().AppendColumns((Using.Hierarchy)).WhereHierarchy();
                    }

                    if ((usings & (int)Using.Category) == (int)Using.Category)
                    {
                        // Category is the base table here, so the clause needs no join.
                        WhereCategory();
                    }

                    if ((usings & (int)Using.CategoryAttributeValue) == (int)Using.CategoryAttributeValue)
                    {
                        // AppendCategoryAttributeValue also joins core.Attribute as attr, the
                        // table the Attribute columns read.
                        AppendCategoryAttributeValue().AppendColumns((Using.CategoryAttributeValue)).AppendColumns(Using.Attribute).WhereCategoryAttributeValue();
                    }
                    if ((usings & (int)Using.Product) == (int)Using.Product)
                    {
                        // Products are reached through core.ProductCategory from the category
                        // side; a category with several products yields one row per product.
                        AppendCategoryRefProduct().AppendProductForCategory().AppendColumns(Using.Product).WhereProduct();
                    }
                    if ((usings & (int)Using.ProductAttributeVAlue) == (int)Using.ProductAttributeVAlue)
                    {
                        // pav hangs off p, so the product links come first; when the Product
                        // branch above already wrote them, their flags skip them.
                        AppendCategoryRefProduct().AppendProductForCategory().AppendProductAttributeValue().AppendColumns(Using.ProductAttributeVAlue).WhereProductAttributeValue();
                    }
                }
            }
        }
        /// <summary>
        /// Builds the query product.
        /// </summary>
        private void BuildQueryProduct()
        {
            Using usingColumn = Using.Product;
            int usingC = (int)usingColumn;
            // As in the category builder, the base flag marks core.product as already joined, so
            // AppendProductForCategory skips it on this path.
            objBulk.AddedJoin += usingC;
            AppendColumns((usingColumn));
            objBulk.QueryWhere = new StringBuilder("\n where 1 = 1 ");

            if (objBulk.Usings > 0)
            {
                foreach (var item in objBulk.Facets)
                {
                    currentFacet = item;
                    int usings = (int)currentFacet.Using; ;
                    if ((usings & (int)Using.Catalog) == (int)Using.Catalog)
                    {
                        // Six links from p: pc, c, ch, h, cah and ca, each naming only aliases
                        // joined before it. Category, Hierarchy and Catalog columns are listed
                        // because all three tables are now in the FROM clause.
                        AppendProductRefCategory().AppendCategoryForProduct().AppendCategoryRefHierarchy().AppendHierarchyOfCategroy().AppendCatalogRefHierarchy().AppendCatalog().AppendColumns((Using.Category))
                            .AppendColumns((Using.Hierarchy)).AppendColumns((Using.Catalog)).WhereCatalog();
                    }
                    if ((usings & (int)Using.Hierarchy) == (int)Using.Hierarchy)
                    {
                        // Same chain as the catalog case without the two catalog links.
                        AppendProductRefCategory().AppendCategoryForProduct().AppendCategoryRefHierarchy().AppendHierarchyOfCategroy().AppendColumns((Using.Category))
                            .AppendColumns((Using.Hierarchy)).WhereHierarchy();
                    }

                    if ((usings & (int)Using.Category) == (int)Using.Category)
                    {
                        // Only the product-to-category bridge and core.Category are needed for a
                        // category filter.
                        AppendProductRefCategory().AppendCategoryForProduct().AppendColumns((Using.Category)).WhereCategory();
                    }
                    if ((usings & (int)Using.CategoryAttributeValue) == (int)Using.CategoryAttributeValue)
                    {
                        // Category attribute values hang off c, so the category link comes first,
                        // then cav and attr.
                        AppendProductRefCategory().AppendCategoryForProduct().AppendCategoryAttributeValue().AppendColumns((Using.Category))
                            .AppendColumns((Using.CategoryAttributeValue)).AppendColumns((Using.Attribute)).WhereCategoryAttributeValue();
                    }
                    if ((usings & (int)Using.Product) == (int)Using.Product)
                    {
                        // Product is the base table, so only the clause is added.
                        WhereProduct();
                    }
                    // When this facet has the product attribute flag, the else part is skipped, so
                    // its group, discount, class, family, type and supplier flags write nothing;
                    // other facets are unaffected.
                    if ((usings & (int)Using.ProductAttributeVAlue) == (int)Using.ProductAttributeVAlue)
                    {
                        // pav is joined on p.id, and attr on pav.attributeid unless a join to
                        // core.Attribute was already written.
                        AppendProductAttributeValue().AppendColumns((Using.ProductAttributeVAlue)).AppendColumns((Using.Attribute))
                            .WhereProductAttributeValue();
                    }
                    else
                    {
                        if ((usings & (int)Using.ProductGroup) == (int)Using.ProductGroup)
                        {
                            // Bridge table prefpg first, then pg, whose ON clause reads prefpg.
                            AppendProductRefGroup().AppendProductGroup().AppendColumns((Using.ProductGroup)).WhereProductGroup();
                        }
                        if ((usings & (int)Using.ProductDiscountGroup) == (int)Using.ProductDiscountGroup)
                        {
                            // Discount groups follow the same bridge-then-table order through
                            // prefdisg and pdg.
                            AppendProductRefDiscountGroup().AppendProductDiscountGroup().AppendColumns((Using.ProductDiscountGroup))
                                .WhereProductDiscountGroup();
                        }
                        if ((usings & (int)Using.ProductClass) == (int)Using.ProductClass)
                        {
                            // Classes go through prefcls, then pcls.
                            AppendProductRefClass().AppendProductClass().AppendColumns((Using.ProductClass)).WhereProductClass();
                        }
                        if ((usings & (int)Using.ProductFamily) == (int)Using.ProductFamily)
                        {
                            // Families go through preffmly, then fmly.
                            AppendProductRefFamily().AppendProductFamily().AppendColumns((Using.ProductFamily)).WhereProductFamily();
                        }
                        if ((usings & (int)Using.ProductType) == (int)Using.ProductType)
                        {
                            // Types need no bridge: core.ProductType is joined straight on
                            // p.ProductTypeID.
                            AppendProductType().AppendColumns((Using.ProductType)).WhereProductType();
                        }
                        // Any of the three supplier-side flags leads here; AppendProductSupplier
                        // then picks the join by exact comparison with the facet's Using.
                        if (((usings & (int)Using.ProductSupplier) == (int)Using.ProductSupplier) ||
                            ((usings & (int)Using.ProductSupplierPartNo) == (int)Using.ProductSupplierPartNo) ||
                            ((usings & (int)Using.ProductLocation) == (int)Using.ProductLocation))
                        {
                            // AppendProductSupplier writes the matching columns itself, so no
                            // AppendColumns call follows in this chain.
                            AppendProductSupplier().WhereSupplier();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the final query.
        /// </summary>
        private void BuildFinalQuery()
        {
            // The two USERINFO lines joined by a newline and later formatted with UserID; for
            // UserID 42 the second becomes a select of GroupId from core.users where id = 42.
            // Braces other than {0} in those lines would make string.Format throw a
            // FormatException.
            var lstGrouping = objBulk.GetGrouping(Using.USERINFO);
            // Serves only to learn whether an attribute-value facet exists; the loops below keep
            // the last match.
            Facet objFacet = null;

            if (objBulk.What == What.Product)
            {
                for (int i = 0; i < objBulk.Facets.Length; i++)
                {
                    // Exact equality, so a facet whose Using combines the attribute flag with
                    // other flags does not lead to the CTE path.
                    if (objBulk.Facets[i].Using == Using.ProductAttributeVAlue)
                    {
                        objFacet = objBulk.Facets[i];
                    }
                }
                if (objFacet != null)
                {
                    // The CTE is built before AppendUser and WhereUser, so its page of ids comes
                    // from the facet joins and filters alone. It then appends the join to
                    // @tattrval to QueryJoins, which limits the main SELECT to that page.
                    AppendCteForAttributeValue(Using.ProductAttributeVAlue);
                    // Adds the core.users join and, when UserID and Permission are set, the
                    // permission filter to the main query only.
                    AppendUser().WhereUser(null);
                    // Order in the batch: declaration and fill of @tattrval, then the @GroupId
                    // lines, then the SELECT. No RowNum column is added here because paging
                    // already happened inside the CTE.
                    objBulk.FinalQuery = string.Format("{0} {1} {2}",
                        objBulk.CTEForAttributeValue.ToString(),
                        string.Format(string.Join("\n", lstGrouping), objBulk.UserID),
                        string.Format("\nSELECT {0} \n from {1} {2}", objBulk.QueryColumns, objBulk.QueryJoins.ToString(), objBulk.QueryWhere.ToString()));
                }
                else
                {
                    // AppendUser appends the USERINFO column at the end of the list before the
                    // ROW_NUMBER text is inserted at position 0, so RowNum stays the first column.
                    AppendUser().WhereUser(null);
                    // The inserted text ends with a comma so it joins the existing first column.
                    // With alias p and no rowNumberColumn it reads ROW_NUMBER() OVER ( ORDER BY
                    // p.ID ) AS RowNum.
                    objBulk.QueryColumns.Insert(0, string.Format(" ROW_NUMBER() OVER ( ORDER BY {0}.{1} ) AS RowNum, \n\t", tableAlies, (string.IsNullOrEmpty(rowNumberColumn) ? "ID" : rowNumberColumn)));
                    // The semicolon before WITH ends the previous statement, which T-SQL requires
                    // before a CTE. Bounds use a zero-based page Index: Index 2 with RecordPerPage
                    // 25 gives RowNum 51 to 75, Index 0 gives 1 to 25. The outer SELECT * returns
                    // RowNum alongside the data columns.
                    objBulk.FinalQuery = string.Format("{0} \n ;WITH "
                                          + " cte AS ( \n select {1} \n from {2} {3} ) \n"
                                          + " SELECT * FROM cte where RowNum BETWEEN {4} and {5} ;"
                        , string.Format(string.Join("\n", lstGrouping), objBulk.UserID)
                        , objBulk.QueryColumns.ToString()
                        , objBulk.QueryJoins.ToString()
                        , objBulk.QueryWhere.ToString()
                        , (objBulk.PageingSorting.Index * objBulk.PageingSorting.RecordPerPage) + 1
                        , ((objBulk.PageingSorting.Index + 1) * objBulk.PageingSorting.RecordPerPage));
                }
            }
            else if (objBulk.What == What.Category)
            {
                // Category mirror of the product branch, keyed on the category attribute value
                // flag; the same exact-equality rule applies when looking for the facet.
                for (int i = 0; i < objBulk.Facets.Length; i++)
                {
                    if (objBulk.Facets[i].Using == Using.CategoryAttributeValue)
                    {
                        objFacet = objBulk.Facets[i];
                    }
                }
                if (objFacet != null)
                {
                    // Pages category ids through @tattrval under c_001 and joins tav.c_001 to c.ID
                    // for the main SELECT.
                    AppendCteForAttributeValue(Using.CategoryAttributeValue);
                    AppendUser().WhereUser(null);
                    objBulk.FinalQuery = string.Format("{0} {1} {2}",
                        objBulk.CTEForAttributeValue.ToString(),
                        string.Format(string.Join("\n", lstGrouping), objBulk.UserID),
                        string.Format("\nSELECT {0} \n from {1} {2}", objBulk.QueryColumns, objBulk.QueryJoins.ToString(), objBulk.QueryWhere.ToString()));
                }
                else
                {
                    AppendUser().WhereUser(null);
                    // Orders by c.ID unless rowNumberColumn is set.
                    objBulk.QueryColumns.Insert(0, string.Format(" ROW_NUMBER() OVER ( ORDER BY {0}.{1} ) AS RowNum, \n\t", tableAlies, (string.IsNullOrEmpty(rowNumberColumn) ? "ID" : rowNumberColumn)));
                    // Same paged wrapper as the product case; Index 1 with RecordPerPage 10 keeps
                    // RowNum 11 to 20.
                    objBulk.FinalQuery = string.Format("{0} \n ;WITH "
                                          + " cte AS ( \n select {1} \n from {2} {3} ) \n"
                                          + " SELECT * FROM cte where RowNum BETWEEN {4} and {5} ;"
                        , string.Format(string.Join("\n", lstGrouping), objBulk.UserID)
                        , objBulk.QueryColumns.ToString()
                        , objBulk.QueryJoins.ToString()
                        , objBulk.QueryWhere.ToString()
                        , (objBulk.PageingSorting.Index * objBulk.PageingSorting.RecordPerPage) + 1
                        , ((objBulk.PageingSorting.Index + 1) * objBulk.PageingSorting.RecordPerPage));
                }
            }

        }
        #region append join
        /// <summary>
        /// Appends the columns.
        /// </summary>
        /// <param name="columnFor">The column for.</param>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendColumns(RenreBex.BO.Using columnFor)
        {
            int columns = (int)columnFor;
            // Bitwise test, so a list is written once per build; a flag made of several bits
            // counts as written only when all of its bits are set.
            if ((objBulk.AddedColumn & columns) != columns)
            {
                // A null or empty list writes no text, but the flag is still marked below.
                string[] lstColumn = objBulk.GetColumn(columnFor);
                if (lstColumn != null && lstColumn.Length > 0)
                {
                    // The first list goes in bare and later ones start with ", \n\t"; items within
                    // one list are joined by " ,\n\t". Category then Hierarchy gives c.ID AS
                    // 'c_001' ,\n\tc.NAME ... then , \n\th.id AS 'h_001' and so on.
                    objBulk.QueryColumns.Append((objBulk.AddedColumn > 0 ? ", \n\t" : string.Empty) + string.Join(" ,\n\t", lstColumn));
                }
                // Marked even when nothing was written, so later calls for the same flag do
                // nothing; the += relies on the bit being clear, which the test above ensures.
                objBulk.AddedColumn += columns;
            }
            // Returning this lets the call chain on into the next Append or Where method.
            return this;
        }
        /// <summary>
        /// Appends the catalog.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendCatalog()
        {
            int catalog = (int)Using.Catalog;

            // Two bit sets guard this join, as in most Append methods: AllEnum must still hold the
            // flag and AddedJoin must lack it. A base table's flag is set only in AddedJoin, which
            // is what keeps its table from being joined a second time.
            if ((objBulk.AllEnum & catalog) == catalog && ((objBulk.AddedJoin & (int)Using.Catalog) != (int)Using.Catalog))
            {
                // Both sets are updated together; the subtraction is exact because the test above
                // proved the bit is set.
                objBulk.AllEnum -= (int)Using.Catalog;
                objBulk.AddedJoin += (int)Using.Catalog;
                // Reads cah, which is why every chain runs AppendCatalogRefHierarchy before this.
                objBulk.QueryJoins.Append("\n\t inner  join core.Catalog ca on ca.id = cah.catalogid ");
            }
            return this;
        }
        /// <summary>
        /// Appends the catalog ref hierarchy.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendCatalogRefHierarchy()
        {
            // Joins core.CatalogHierarchy from the hierarchy side. It shares its flag with
            // AppendCatalogRefHierarchyForCatalog, so only one direction can be written per build.
            int category = (int)Using.CatalogReferenceHierarchy;
            if ((objBulk.AllEnum & category) == category && ((objBulk.AddedJoin & (int)Using.CatalogReferenceHierarchy) != (int)Using.CatalogReferenceHierarchy))
            {
                objBulk.AllEnum -= (int)Using.CatalogReferenceHierarchy;
                objBulk.AddedJoin += (int)Using.CatalogReferenceHierarchy;
                // Reads h, so the hierarchy link has to be in place first.
                objBulk.QueryJoins.Append("\n\t inner  join core.CatalogHierarchy cah on cah.hierarchyid = h.id ");
            }
            return this;
        }

        /// <summary>
        /// Appends the catalog ref hierarchy.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendCatalogRefHierarchyForCatalog()
        {
            // Same flag as AppendCatalogRefHierarchy but entered from the catalog side, for a
            // query whose base is core.Catalog as ca.
            int category = (int)Using.CatalogReferenceHierarchy;
            if ((objBulk.AllEnum & category) == category && ((objBulk.AddedJoin & (int)Using.CatalogReferenceHierarchy) != (int)Using.CatalogReferenceHierarchy))
            {
                objBulk.AllEnum -= (int)Using.CatalogReferenceHierarchy;
                objBulk.AddedJoin += (int)Using.CatalogReferenceHierarchy;
                objBulk.QueryJoins.Append("\n\t inner  join core.CatalogHierarchy cah on cah.CatalogID = ca.id ");
            }
            return this;
        }

        /// <summary>
        /// Appends the hierarchy of categroy.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendHierarchyOfCategroy()
        {
            // Joins core.Hierarchy through ch. It shares the Hierarchy flag with
            // AppendHierarchyForCatalog, so whichever runs first decides how h is reached.
            int hierarchy = (int)Using.Hierarchy;
            if ((objBulk.AllEnum & hierarchy) == hierarchy && ((objBulk.AddedJoin & (int)Using.Hierarchy) != (int)Using.Hierarchy))
            {
                objBulk.AllEnum -= (int)Using.Hierarchy;
                objBulk.AddedJoin += (int)Using.Hierarchy;
                // Reads ch, written by AppendCategoryRefHierarchy.
                objBulk.QueryJoins.Append("\n\t inner  join core.Hierarchy h on h.id = ch.hierarchyid ");
            }
            return this;
        }

        /// <summary>
        /// Appends the hierarchy for catalog.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendHierarchyForCatalog()
        {
            // Reaches h through cah instead of ch, for the catalog-based chain.
            int hierarchy = (int)Using.Hierarchy;
            if ((objBulk.AllEnum & hierarchy) == hierarchy && ((objBulk.AddedJoin & (int)Using.Hierarchy) != (int)Using.Hierarchy))
            {
                objBulk.AllEnum -= (int)Using.Hierarchy;
                objBulk.AddedJoin += (int)Using.Hierarchy;
                objBulk.QueryJoins.Append("\n\t inner  join core.Hierarchy h on h.id = cah.hierarchyid ");
            }
            return this;
        }
        /// <summary>
        /// Appends the category ref hierarchy.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendCategoryRefHierarchy()
        {
            // Pure delegation; both names write the same category-to-hierarchy link under one
            // flag.
            return AppendHierarchyCategory();
        }
        /// <summary>
        /// Appends the hierarchy category.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendHierarchyCategory()
        {
            // Joins core.CategoryHierarchy as ch on c, so c has to be the base table or already
            // joined.
            int category = (int)Using.CategoryReferenceHierarchy;
            if ((objBulk.AllEnum & category) == category && ((objBulk.AddedJoin & (int)Using.CategoryReferenceHierarchy) != (int)Using.CategoryReferenceHierarchy))
            {
                objBulk.AllEnum -= (int)Using.CategoryReferenceHierarchy;
                objBulk.AddedJoin += (int)Using.CategoryReferenceHierarchy;
                objBulk.QueryJoins.Append("\n\t inner  join core.CategoryHierarchy ch on ch.CategoryID = c.ID ");
            }
            return this;
        }
        /// <summary>
        /// Appends the category for product.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendCategoryForProduct()
        {
            // Skipped on a category query because the base flag is already in AddedJoin; on a
            // product query it adds c after the pc bridge.
            int category = (int)Using.Category;
            if ((objBulk.AllEnum & category) == category && ((objBulk.AddedJoin & (int)Using.Category) != (int)Using.Category))
            {
                objBulk.AllEnum -= (int)Using.Category;
                objBulk.AddedJoin += (int)Using.Category;
                // Reads pc from AppendProductRefCategory.
                objBulk.QueryJoins.Append("\n\t inner  join core.Category c on c.id  = pc.categoryid ");
            }
            return this;
        }
        /// <summary>
        /// Appends the category for category attribute value.
        /// </summary>
        /// <returns></returns>
        [Obsolete]
        private BulkSearchQueryFactory AppendCategoryForCategoryAttributeValue()
        {
            // Joins c from the cav side, for a query whose base table is
            // core.CategoryAttributeValues.
            int category = (int)Using.Category;
            if ((objBulk.AllEnum & category) == category && ((objBulk.AddedJoin & (int)Using.Category) != (int)Using.Category))
            {
                objBulk.AllEnum -= (int)Using.CategoryAttributeValue;
                objBulk.AddedJoin += (int)Using.CategoryAttributeValue;
                objBulk.QueryJoins.Append("\n\t inner  join core.Category c on c.ID = cav.CategoryID  ");
            }
            return this;
        }
        /// <summary>
        /// Appends the category attribute value.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendCategoryAttributeValue()
        {
            // The join yields one row per matching attribute value, so a category with several
            // values repeats; the GROUP BY in AppendCteForAttributeValue pages distinct categories
            // instead.
            int categoryAttributeValue = (int)Using.CategoryAttributeValue;
            if ((objBulk.AllEnum & categoryAttributeValue) == categoryAttributeValue
                && ((objBulk.AddedJoin & (int)Using.CategoryAttributeValue) != (int)Using.CategoryAttributeValue))
            {
                objBulk.AllEnum -= (int)Using.CategoryAttributeValue;
                objBulk.AddedJoin += (int)Using.CategoryAttributeValue;
                // Joining core.Attribute here gives the attr columns their table. The same join
                // also appears in AppendProductAttributeValue; the Attribute bit lets only the
                // first of the two write it.
                objBulk.QueryJoins.Append("\n\t inner  join core.CategoryAttributeValues cav on cav.CategoryID = c.ID  ");
                if ((objBulk.AddedJoin & (int)Using.Attribute) != (int)Using.Attribute)
                {
                    objBulk.AddedJoin += (int)Using.Attribute;
                    objBulk.QueryJoins.Append("\n\t inner  join core.Attribute attr on attr.ID =  cav.attributeid ");
                }
            }
            return this;
        }
        /// <summary>
        /// Appends the product ref category.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductRefCategory()
        {
            // Bridge from the product side. It shares the ProductReferenceCategory flag with
            // AppendCategoryRefProduct, so core.ProductCategory is joined once whichever side
            // starts.
            int products = (int)Using.ProductReferenceCategory;
            if ((objBulk.AllEnum & products) == products && ((objBulk.AddedJoin & (int)Using.ProductReferenceCategory) != (int)Using.ProductReferenceCategory))
            {
                objBulk.AllEnum -= (int)Using.ProductReferenceCategory;
                objBulk.AddedJoin += (int)Using.ProductReferenceCategory;
                objBulk.QueryJoins.Append("\n\t inner  join core.ProductCategory pc on pc.productid = p.id ");
            }
            return this;
        }
        /// <summary>
        /// Appends the category ref product.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendCategoryRefProduct()
        {
            // Same bridge entered from c, for a category query.
            int products = (int)Using.ProductReferenceCategory;
            if ((objBulk.AllEnum & products) == products && ((objBulk.AddedJoin & (int)Using.ProductReferenceCategory) != (int)Using.ProductReferenceCategory))
            {
                objBulk.AllEnum -= (int)Using.ProductReferenceCategory;
                objBulk.AddedJoin += (int)Using.ProductReferenceCategory;
                objBulk.QueryJoins.Append("\n\t inner  join core.ProductCategory pc on pc.categoryid = c.id ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product for category.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductForCategory()
        {
            // p from the bridge; skipped on a product query, where p is already the base table.
            int products = (int)Using.Product;
            if ((objBulk.AllEnum & products) == products && ((objBulk.AddedJoin & (int)Using.Product) != (int)Using.Product))
            {
                objBulk.AllEnum -= (int)Using.Product;
                objBulk.AddedJoin += (int)Using.Product;
                objBulk.QueryJoins.Append("\n\t inner  join core.Product p on p.id  = pc.productid ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product for product attrubute value.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductForProductAttrubuteValue()
        {
            // Joins p and core.Attribute from pav, for a query based on
            // core.ProductAttributesValues; both joins sit behind the single Product flag.
            int products = (int)Using.Product;
            if ((objBulk.AllEnum & products) == products && ((objBulk.AddedJoin & (int)Using.Product) != (int)Using.Product))
            {
                objBulk.AllEnum -= (int)Using.Product;
                objBulk.AddedJoin += (int)Using.Product;
                objBulk.QueryJoins.Append("\n\t inner  join core.Product p on p.id  = pav.productid ");
                objBulk.QueryJoins.Append("\n\t inner  join core.Attribute attr on attr.ID =  pav.attributeid ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product attribute value.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductAttributeValue()
        {
            // pav joined on p.id yields one row per attribute value of a product, which the CTE
            // later groups back to one row per product.
            int productAttributeValues = (int)Using.ProductAttributeVAlue;
            if ((objBulk.AllEnum & productAttributeValues) == productAttributeValues && ((objBulk.AddedJoin & (int)Using.ProductAttributeVAlue) != (int)Using.ProductAttributeVAlue))
            {
                objBulk.AllEnum -= (int)Using.ProductAttributeVAlue;
                objBulk.AddedJoin += (int)Using.ProductAttributeVAlue;
                objBulk.QueryJoins.Append("\n\t inner  join core.ProductAttributesValues pav on pav.productid = p.id ");
                if ((objBulk.AddedJoin & (int)Using.Attribute) != (int)Using.Attribute)
                {
                    objBulk.AddedJoin += (int)Using.Attribute;
                    objBulk.QueryJoins.Append("\n\t inner  join core.Attribute attr on attr.ID =  pav.attributeid ");
                }
            }
            return this;
        }
        /// <summary>
        /// Appends the product ref group.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductRefGroup()
        {
            // Product-side bridge to product groups; AppendProductForProductGroup uses the same
            // flag from the group side.
            int Groups = (int)Using.ProductReferenceGroup;
            if ((objBulk.AllEnum & Groups) == Groups && ((objBulk.AddedJoin & (int)Using.ProductReferenceGroup) != (int)Using.ProductReferenceGroup))
            {
                objBulk.AllEnum -= (int)Using.ProductReferenceGroup;
                objBulk.AddedJoin += (int)Using.ProductReferenceGroup;
                objBulk.QueryJoins.Append("\n\t inner join core.ProductReferenceProductGroup prefpg on prefpg.ProductID = p.ID  ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product group.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductGroup()
        {
            // Reads prefpg from AppendProductRefGroup.
            int Groups = (int)Using.ProductGroup;
            if ((objBulk.AllEnum & Groups) == Groups && ((objBulk.AddedJoin & (int)Using.ProductGroup) != (int)Using.ProductGroup))
            {
                objBulk.AllEnum -= (int)Using.ProductGroup;
                objBulk.AddedJoin += (int)Using.ProductGroup;
                objBulk.QueryJoins.Append("\n\t inner join core.ProductGroup pg on pg.ID = prefpg.ProductGroupID  ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product for product group.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductForProductGroup()
        {
            // Reverse direction for a pg-based query: writes the bridge and then p under one flag,
            // so pg has to be the base table.
            int Groups = (int)Using.ProductReferenceGroup;
            if ((objBulk.AllEnum & Groups) == Groups && ((objBulk.AddedJoin & (int)Using.ProductReferenceGroup) != (int)Using.ProductReferenceGroup))
            {
                objBulk.AllEnum -= (int)Using.ProductReferenceGroup;
                objBulk.AddedJoin += (int)Using.ProductReferenceGroup;
                objBulk.QueryJoins.Append("\n\t inner join core.ProductReferenceProductGroup prefpg on prefpg.ProductGroupID = pg.ID  ");
                objBulk.QueryJoins.Append("\n\t inner join core.Product p on p.ID = prefpg.ProductID  ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product ref discount group.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductRefDiscountGroup()
        {
            // Bridge to discount groups as prefdisg, keyed on the product.
            int DiscountGroups = (int)Using.ProductReferenceDiscountGroup;
            if ((objBulk.AllEnum & DiscountGroups) == DiscountGroups && ((objBulk.AddedJoin & (int)Using.ProductReferenceDiscountGroup) != (int)Using.ProductReferenceDiscountGroup))
            {
                objBulk.AllEnum -= (int)Using.ProductReferenceDiscountGroup;
                objBulk.AddedJoin += (int)Using.ProductReferenceDiscountGroup;
                objBulk.QueryJoins.Append("\n\t inner join core.ProductReferenceDiscountGroup prefdisg on prefdisg.ProductID = p.ID  ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product discount group.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductDiscountGroup()
        {
            // Reads prefdisg; pdg is the alias the discount group columns use.
            int DiscountGroups = (int)Using.ProductDiscountGroup;
            if ((objBulk.AllEnum & DiscountGroups) == DiscountGroups && ((objBulk.AddedJoin & (int)Using.ProductDiscountGroup) != (int)Using.ProductDiscountGroup))
            {
                objBulk.AllEnum -= (int)Using.ProductDiscountGroup;
                objBulk.AddedJoin += (int)Using.ProductDiscountGroup;
                objBulk.QueryJoins.Append("\n\t inner join core.ProductDiscountGroup pdg on pdg.ID = prefdisg.DiscountGroupID  ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product for product discount group.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductForProductDiscountGroup()
        {
            // For a pdg-based query: the bridge and then p, both under the reference flag.
            int DiscountGroups = (int)Using.ProductReferenceDiscountGroup;
            if ((objBulk.AllEnum & DiscountGroups) == DiscountGroups && ((objBulk.AddedJoin & (int)Using.ProductReferenceDiscountGroup) != (int)Using.ProductReferenceDiscountGroup))
            {
                objBulk.AllEnum -= (int)Using.ProductReferenceDiscountGroup;
                objBulk.AddedJoin += (int)Using.ProductReferenceDiscountGroup;
                objBulk.QueryJoins.Append("\n\t inner join core.ProductReferenceDiscountGroup prefdisg on prefdisg.DiscountGroupID = pdg.ID  ");
                objBulk.QueryJoins.Append("\n\t inner join core.Product p on p.ID = prefdisg.ProductID  ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product ref class.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductRefClass()
        {
            // Bridge to classes as prefcls, keyed on the product.
            int classes = (int)Using.ProductReferenceClass;
            if ((objBulk.AllEnum & classes) == classes && ((objBulk.AddedJoin & (int)Using.ProductReferenceClass) != (int)Using.ProductReferenceClass))
            {
                objBulk.AllEnum -= (int)Using.ProductReferenceClass;
                objBulk.AddedJoin += (int)Using.ProductReferenceClass;
                objBulk.QueryJoins.Append("\n\t inner join core.ProductRefernceClass prefcls on prefcls.ProductID = p.ID  ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product class.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductClass()
        {
            // Reads prefcls; pcls matches the ProductClass column aliases.
            int classes = (int)Using.ProductClass;
            if ((objBulk.AllEnum & classes) == classes && ((objBulk.AddedJoin & (int)Using.ProductClass) != (int)Using.ProductClass))
            {
                objBulk.AllEnum -= (int)Using.ProductClass;
                objBulk.AddedJoin += (int)Using.ProductClass;
                objBulk.QueryJoins.Append("\n\t inner join core.ProductClass pcls on pcls.ID = prefcls.ProductClassID  ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product for product class.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductForProductClass()
        {
            // For a pcls-based query: the bridge and then p under one flag.
            int classes = (int)Using.ProductReferenceClass;
            if ((objBulk.AllEnum & classes) == classes && ((objBulk.AddedJoin & (int)Using.ProductReferenceClass) != (int)Using.ProductReferenceClass))
            {
                objBulk.AllEnum -= (int)Using.ProductReferenceClass;
                objBulk.AddedJoin += (int)Using.ProductReferenceClass;
                objBulk.QueryJoins.Append("\n\t inner join core.ProductRefernceClass prefcls on prefcls.ProductClassID = pcls.ID  ");
                objBulk.QueryJoins.Append("\n\t inner join core.Product p on p.ID = prefcls.ProductID  ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product ref family.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductRefFamily()
        {
            // The family bridge is core.ProductFamily as preffmly, keyed on the product.
            int families = (int)Using.ProductReferenceFamily;
            if ((objBulk.AllEnum & families) == families && ((objBulk.AddedJoin & (int)Using.ProductReferenceFamily) != (int)Using.ProductReferenceFamily))
            {
                objBulk.AllEnum -= (int)Using.ProductReferenceFamily;
                objBulk.AddedJoin += (int)Using.ProductReferenceFamily;
                objBulk.QueryJoins.Append("\n\t inner join core.ProductFamily preffmly on preffmly.ProductID = p.ID  ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product family.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductFamily()
        {
            // core.Family is the family table, reached through preffmly.FamilyID.
            int families = (int)Using.ProductFamily;
            if ((objBulk.AllEnum & families) == families && ((objBulk.AddedJoin & (int)Using.ProductFamily) != (int)Using.ProductFamily))
            {
                objBulk.AllEnum -= (int)Using.ProductFamily;
                objBulk.AddedJoin += (int)Using.ProductFamily;
                objBulk.QueryJoins.Append("\n\t inner join core.Family fmly on fmly.ID = preffmly.FamilyID  ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product for product family.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductForProductFamily()
        {
            // For an fmly-based query: the bridge and then p under one flag.
            int families = (int)Using.ProductReferenceFamily;
            if ((objBulk.AllEnum & families) == families && ((objBulk.AddedJoin & (int)Using.ProductReferenceFamily) != (int)Using.ProductReferenceFamily))
            {
                objBulk.AllEnum -= (int)Using.ProductReferenceFamily;
                objBulk.AddedJoin += (int)Using.ProductReferenceFamily;
                objBulk.QueryJoins.Append("\n\t inner join core.Productfamily preffmly on preffmly.familyid = fmly.ID  ");
                objBulk.QueryJoins.Append("\n\t inner join core.Product p on p.ID = preffmly.ProductID  ");
            }
            return this;
        }
        /// <summary>
        /// Appends the type of the product.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductType()
        {
            // No bridge; ptyp is joined directly on p.ProductTypeID.
            int productType = (int)Using.ProductType;
            if ((objBulk.AllEnum & productType) == productType && ((objBulk.AddedJoin & (int)Using.ProductType) != (int)Using.ProductType))
            {
                objBulk.AllEnum -= (int)Using.ProductType;
                objBulk.AddedJoin += (int)Using.ProductType;
                objBulk.QueryJoins.Append("\n\t inner join core.ProductType ptyp on ptyp.ID = p.ProductTypeID  ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product for product type.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductForProductType()
        {
            // For a ptyp-based query, p is joined on its ProductTypeID; this method uses the
            // ProductReferenceType flag rather than ProductType.
            int productType = (int)Using.ProductReferenceType;
            if ((objBulk.AllEnum & productType) == productType && ((objBulk.AddedJoin & (int)Using.ProductReferenceType) != (int)Using.ProductReferenceType))
            {
                objBulk.AllEnum -= (int)Using.ProductReferenceType;
                objBulk.AddedJoin += (int)Using.ProductReferenceType;
                objBulk.QueryJoins.Append("\n\t inner join core.Product p on p.ProductTypeID =  ptyp.ID ");
            }
            return this;
        }
        /// <summary>
        /// Appends the product supplier.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendProductSupplier()
        {
            // The three flags share core.ProductSupplierLocation, each under its own alias (psupp,
            // ploc, psupppartno), so two such facets create two independent joins and each filter
            // applies to its own rows.
            int ProductSupplier = (int)Using.ProductSupplier;
            int ProductPartNo = (int)Using.ProductSupplierPartNo;
            int ProductLocation = (int)Using.ProductLocation;

            // The outer test only asks whether any of the three joins may still be written; the
            // branches below decide which one.
            if ((objBulk.AllEnum & ProductSupplier) == ProductSupplier || (objBulk.AllEnum & ProductPartNo) == ProductPartNo
                || (objBulk.AllEnum & ProductLocation) == ProductLocation)
            {
                // Compared with ==, so only a facet whose Using is exactly one of the three flags
                // adds a join here.
                if ((int)currentFacet.Using == ProductSupplier && (objBulk.AllEnum & ProductSupplier) == ProductSupplier)
                {
                    if (((objBulk.AddedJoin & (int)Using.ProductSupplier) != (int)Using.ProductSupplier))
                    {
                        const Using useFor = (Using.ProductSupplier);
                        objBulk.AllEnum -= ProductSupplier;
                        // Columns are written here rather than by the caller; sup_001 to sup_003
                        // read supp and psupp, both joined right after.
                        AppendColumns(useFor);
                        objBulk.QueryJoins.Append("\n\t inner  join core.ProductSupplierLocation psupp on psupp.ProductID = p.ID  ");
                        objBulk.QueryJoins.Append("\n\t inner  join core.Supplier supp on supp.ID = psupp.SupplierID  ");
                        objBulk.AddedJoin += ProductSupplier;
                    }
                }
                else if ((int)currentFacet.Using == ProductLocation && (objBulk.AllEnum & ProductLocation) == ProductLocation)
                {
                    if (((objBulk.AddedJoin & (int)Using.ProductLocation) != (int)Using.ProductLocation))
                    {
                        RenreBex.BO.Using useFor = Using.ProductLocation;
                        objBulk.AllEnum -= ProductLocation;
                        // Location columns read loc and ploc, joined just below.
                        AppendColumns(useFor);
                        objBulk.QueryJoins.Append("\n\t inner  join core.ProductSupplierLocation ploc on ploc.ProductID = p.ID  ");
                        objBulk.QueryJoins.Append("\n\t inner  join core.Location loc on loc.ID = ploc.LocationID  ");
                        objBulk.AddedJoin += ProductLocation;
                    }
                }
                else if ((int)currentFacet.Using == ProductPartNo && (objBulk.AllEnum & ProductPartNo) == ProductPartNo)
                {
                    if (((objBulk.AddedJoin & (int)Using.ProductSupplierPartNo) != (int)Using.ProductSupplierPartNo))
                    {
                        const Using useFor = Using.ProductSupplierPartNo;
                        objBulk.AllEnum -= ProductPartNo;
                        // Only the bridge is joined; the part number column lives on psupppartno
                        // itself.
                        AppendColumns(useFor);
                        objBulk.QueryJoins.Append("\n\t inner  join core.ProductSupplierLocation psupppartno on psupppartno.ProductID = p.ID  ");
                        objBulk.AddedJoin += ProductPartNo;
                    }
                }
            }
            return this;
        }
        /// <summary>
        /// Appends the user.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendUser(string _columnName = null)
        {
            // Besides the two flag tests a base alias is required, because the join condition
            // reads tableAlies.column.
            int user = (int)Using.USERINFO;
            if ((objBulk.AllEnum & user) == user && ((objBulk.AddedJoin & (int)Using.USERINFO) != (int)Using.USERINFO)
                && !string.IsNullOrEmpty(tableAlies))
            {
                objBulk.AllEnum -= (int)Using.USERINFO;
                objBulk.AddedJoin += (int)Using.USERINFO;
                // The users row is the creator of the base row: CreatedBy by default, or the
                // column the caller names. With alias c this gives us.ID = c.CreatedBy.
                objBulk.QueryJoins.AppendFormat("\n\t inner  join core.users us on us.ID = {0}.{1}  ", tableAlies, _columnName ?? "CreatedBy");
                // Adds the modifiedUserGroup column, which compares us.GroupID with @GroupId from
                // the grouping lines.
                AppendColumns(Using.USERINFO);
            }
            return this;
        }
        /// <summary>
        /// Appends the count of result.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendCountOfResult()
        {
            // Returns the factory unchanged and writes nothing.
            return this;
        }
        /// <summary>
        /// Appends the CTE for attribute value.
        /// </summary>
        /// <param name="usingfor">The usingfor.</param>
        /// <returns></returns>
        private BulkSearchQueryFactory AppendCteForAttributeValue(Using usingfor)
        {
            // An existing builder is kept and appended to.
            objBulk.CTEForAttributeValue = objBulk.CTEForAttributeValue ?? new StringBuilder();
            Using productOrCategoryAttribute = usingfor;
            switch (productOrCategoryAttribute)
            {
                case Using.CategoryAttributeValue:
                    // @tattrval is a table variable, which lives for one batch, so FinalQuery puts
                    // this text and the main SELECT in one string. Its columns rno, optional
                    // TotalItems and c_001 line up by position with the CTE's rowNum, TotalItems
                    // and c_001, which INSERT ... SELECT * depends on.
                    objBulk.CTEForAttributeValue.Append("DECLARE @tattrval TABLE( rno int, " + (objBulk.IsAll ? "TotalItems int, " : "") + "c_001 int); ");
                    objBulk.CTEForAttributeValue.Append("\n;WITH cteattr AS ( \nSELECT ");
                    // ROW_NUMBER over cav.categoryid numbers the grouped rows, so each distinct
                    // category gets one number.
                    objBulk.CTEForAttributeValue.Append("\n\tROW_NUMBER() OVER (ORDER BY cav.categoryid) rowNum,");
                    // TotalItems is added only when IsAll is set and carries the window count of
                    // matched categories. @tattrval then declares it too, so it matches SELECT *.
                    objBulk.CTEForAttributeValue.Append(objBulk.IsAll ? "\n\t count(cav.categoryid) OVER() TotalItems," : "");
                    objBulk.CTEForAttributeValue.Append("\n\t cav.categoryID                    AS 'c_001' \nFROM "
                                                        );
                    // The FROM and WHERE text is the facet joins and clauses collected so far; the
                    // @tattrval join and the user join and filter are added only afterwards.
                    objBulk.CTEForAttributeValue.Append(objBulk.QueryJoins.ToString());
                    objBulk.CTEForAttributeValue.Append(objBulk.QueryWhere.ToString());
                    // Window functions run after GROUP BY, so rowNum counts categories: three
                    // categories with five matching values each get rowNum 1 to 3.
                    objBulk.CTEForAttributeValue.Append("\nGROUP BY cav.categoryid )\nINSERT INTO @tattrval ");
                    // Same page bounds as the ROW_NUMBER wrapper: Index 1 with RecordPerPage 20
                    // keeps rows 21 to 40.
                    objBulk.CTEForAttributeValue.AppendFormat("\n\tSELECT * FROM cteattr \n\tWHERE rownum "
                                                                + " BETWEEN {0} AND {1} ;\n\n", ((objBulk.PageingSorting.Index * objBulk.PageingSorting.RecordPerPage) + 1),
                                                                ((objBulk.PageingSorting.Index + 1) * objBulk.PageingSorting.RecordPerPage));
                    // The main SELECT keeps only the page's categories but still returns one row
                    // per joined attribute value.
                    objBulk.QueryJoins.Append("\n\t inner  join  @tattrval tav on tav.c_001 = c.ID");
                    break;
                case Using.ProductAttributeVAlue:
                    // Product counterpart: p_001 holds pav.productID, and the column order again
                    // has to match the CTE for SELECT *.
                    objBulk.CTEForAttributeValue.Append("DECLARE @tattrval TABLE( rno int, " + (objBulk.IsAll ? "TotalItems int, " : "") + "p_001 int); ");
                    objBulk.CTEForAttributeValue.Append("\n;WITH cteattr AS ( \nSELECT ");
                    // Numbers distinct products once grouping by pav.productid has collapsed their
                    // value rows.
                    objBulk.CTEForAttributeValue.Append("\n\tROW_NUMBER() OVER (ORDER BY pav.productid) rowNum,");
                    objBulk.CTEForAttributeValue.Append(objBulk.IsAll ? "\n\t count(pav.productid) OVER() TotalItems," : "");
                    objBulk.CTEForAttributeValue.Append("\n\tpav.productID                    AS 'p_001' \nFROM  ");
                    objBulk.CTEForAttributeValue.Append(objBulk.QueryJoins.ToString());
                    objBulk.CTEForAttributeValue.Append(objBulk.QueryWhere.ToString());
                    // Grouping by product id turns a product's several value rows into one, so
                    // paging counts products rather than values.
                    objBulk.CTEForAttributeValue.Append("\nGROUP BY pav.productid )\nINSERT INTO @tattrval ");
                    objBulk.CTEForAttributeValue.AppendFormat("\n\tSELECT * FROM cteattr \n\tWHERE rownum "
                                                                + " BETWEEN {0} AND {1} ;\n\n", ((objBulk.PageingSorting.Index * objBulk.PageingSorting.RecordPerPage) + 1),
                                                                ((objBulk.PageingSorting.Index + 1) * objBulk.PageingSorting.RecordPerPage));
                    // Limits the main SELECT to the paged product ids through tav.p_001.
                    objBulk.QueryJoins.Append("\n\t inner  join  @tattrval tav on tav.p_001 = p.ID");
                    break;
                default:
                    break;
            }
            return this;
        }
        #endregion
        #region where condition
        /// <summary>
        /// Wheres the catalog.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory WhereCatalog()
        {
            // Tested against AllWhereEnum, a set separate from the join flags in AllEnum, so a
            // join written by one facet does not stop another facet from adding its clause.
            int usings = (int)Using.Catalog;
            // The facet's position picks the connector: the facet before it supplies AND or OR.
            int facetIndex = Array.IndexOf(objBulk.Facets, currentFacet);

            // Catalogs, ItemCondition and ItemLogicalConjuction are parallel arrays indexed by
            // item and have to share one non-zero length; otherwise no clause is written and the
            // flag remains, so a later catalog facet can still write one.
            if ((objBulk.AllWhereEnum & usings) == usings && currentFacet.Catalogs != null && currentFacet.ItemCondition != null
                && currentFacet.ItemLogicalConjuction != null
                && currentFacet.Catalogs.Length == currentFacet.ItemCondition.Length && currentFacet.ItemCondition.Length == currentFacet.ItemLogicalConjuction.Length
                && currentFacet.Catalogs.Length > 0)
            {
                // Removed once, so the first qualifying catalog facet is the only one to add a
                // clause.
                objBulk.AllWhereEnum -= (int)Using.Catalog;
                // The first facet is joined to 1 = 1 with AND; later ones use the previous facet's
                // LogicalConjuction. Facets [hierarchy with OR, catalog] give ... AND (hierarchy
                // items) OR (catalog items). The previous facet's setting is used even if that
                // facet wrote nothing.
                objBulk.QueryWhere.AppendFormat(" {0} ", ((facetIndex == 0 || (facetIndex > 0 && objBulk.Facets[facetIndex - 1].LogicalConjuction == BooleanCondition.AND)) ? "\n \t AND" : "\n \t OR"));
                // Wraps all items of this facet, so item-level and/or do not mix with the
                // facet-level connector.
                objBulk.QueryWhere.Append("\n ( ");
                for (int i = 0; i < currentFacet.Catalogs.Length; i++)
                {
                    objBulk.QueryWhere.Append("\n\t ( ");
                    var catalog = currentFacet.Catalogs[i];
                    var itemCondition = currentFacet.ItemCondition[i];
                    // Picks 1 for string, 2 for numeric or 3 for date for this item from its three
                    // condition values.
                    var selectedCondition = SelectedCondition(itemCondition);
                    switch (selectedCondition)
                    {
                        case 1:
                            if (!string.IsNullOrEmpty(catalog.Name))
                            {
                                // Name can hold several comma-separated values; empty pieces are
                                // dropped.
                                var arrCatalogName = catalog.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries);
                                // Each piece is escaped and quoted, trimmed for every condition
                                // except IN. For IN, "Spring, Summer" gives 'Spring',' Summer'
                                // with the space kept; for NotIN it gives 'Spring','Summer'.
                                arrCatalogName = arrCatalogName.Select(x => string.Format("'{0}'", EscapeSql(itemCondition.StringCondition != FacetStringCondition.IN ? x.Trim() : x))).ToArray();
                                switch (itemCondition.StringCondition)
                                {
                                    case FacetStringCondition.ContainsIn:
                                        // ContainsIn, StartsWith and EndsWith match the whole Name
                                        // text, commas included, not the split pieces.
                                        objBulk.QueryWhere.AppendFormat(" ca.Name LIKE '%{0}%' ", EscapeSql(catalog.Name));
                                        break;
                                    case FacetStringCondition.IN:
                                        objBulk.QueryWhere.AppendFormat(" ca.Name IN ({0}) ", string.Join(",", arrCatalogName));
                                        break;
                                    case FacetStringCondition.StartsWith:
                                        objBulk.QueryWhere.AppendFormat(" ca.Name LIKE'{0}%' ", EscapeSql(catalog.Name));
                                        break;
                                    case FacetStringCondition.EndsWith:
                                        objBulk.QueryWhere.AppendFormat(" ca.Name LIKE'%{0}' ", EscapeSql(catalog.Name));
                                        break;
                                    case FacetStringCondition.Range:
                                        // Range uses the first two pieces as inclusive bounds:
                                        // "A,M" gives ca.Name >= 'A' AND ca.Name <= 'M'; a single
                                        // piece serves as both bounds.
                                        objBulk.QueryWhere.AppendFormat(" ca.Name >= {0} AND  ca.Name <= {1}  ", arrCatalogName[0], (arrCatalogName.Length > 1 ? arrCatalogName[1] : arrCatalogName[0]));
                                        break;
                                    case FacetStringCondition.NotIN:
                                        objBulk.QueryWhere.AppendFormat(" ca.Name NOT IN ({0}) ", string.Join(",", arrCatalogName));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 2:
                            // A numeric item needs a positive ID even when Name carries an id
                            // list.
                            if (catalog.ID > 0)
                            {
                                string[] arrCatalogId = new string[0];
                                // Name doubles as an id list; ToSqlNumbers turns each non-number
                                // into NULL, so "4,abc" becomes 4,NULL.
                                if (!string.IsNullOrEmpty(catalog.Name)) arrCatalogId = ToSqlNumbers(catalog.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries));
                                switch (itemCondition.NumericCondition)
                                {
                                    case FacetNumericCondition.Equal:
                                        // Uses the list when present, otherwise the single ID: ID
                                        // 3 with Name "5,9" gives ca.ID IN (5,9); with an empty
                                        // Name it gives IN (3).
                                        objBulk.QueryWhere.AppendFormat(" ca.ID IN ({0}) ", (arrCatalogId.Length > 0 ? string.Join(",", arrCatalogId) : Common.Utility.ToString(catalog.ID)));
                                        break;
                                    case FacetNumericCondition.GreaterThanEqual:
                                        // These comparisons use ID only and ignore any list in
                                        // Name.
                                        objBulk.QueryWhere.AppendFormat(" ca.ID >= {0} ", catalog.ID);
                                        break;
                                    case FacetNumericCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" ca.ID <= {0} ", catalog.ID);
                                        break;
                                    case FacetNumericCondition.Range:
                                        if (arrCatalogId.Length == 0) arrCatalogId = new[] { Common.Utility.ToString(catalog.ID) };
                                        // Name "10,20" gives between 10 AND 20; with no list the
                                        // range is ID to ID.
                                        objBulk.QueryWhere.AppendFormat(" ca.ID between {0} AND {1} ", arrCatalogId[0], (arrCatalogId.Length > 1 ? arrCatalogId[1] : arrCatalogId[0]));
                                        break;
                                    case FacetNumericCondition.NotEqual:
                                        // Here the list is used only with two or more entries: ID
                                        // 3 with Name "5" gives NOT IN (3), Name "5,9" gives NOT
                                        // IN (5,9).
                                        objBulk.QueryWhere.AppendFormat(" ca.ID NOT IN ({0}) ", (arrCatalogId.Length > 1 ? string.Join(",", arrCatalogId) : Common.Utility.ToString(catalog.ID)));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 3:
                            if (catalog.CreatedOn != null)
                            {
                                // Time of day is dropped, so every date comparison starts at
                                // midnight of the given day.
                                DateTime catCreateDate = new DateTime(catalog.CreatedOn.Value.Year, catalog.CreatedOn.Value.Month, catalog.CreatedOn.Value.Day, 0, 0, 0);
                                DateTime? catCreateDateTo = null;
                                switch (itemCondition.DateCondition)
                                {
                                    case FacetDateCondition.Between:
                                        // Between covers the whole given day, 00:00:00 to
                                        // 23:59:59.
                                        catCreateDateTo = catCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        objBulk.QueryWhere.AppendFormat(" ca.CreateOn >= '{0}' AND ca.CreateOn <= '{1}' ", catCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), catCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.LessThanEqual:
                                        // LessThanEqual compares with midnight, so rows created
                                        // later on that same day do not match; GreaterThanEqual
                                        // includes the whole day and everything after.
                                        objBulk.QueryWhere.AppendFormat(" ca.CreateOn <= '{0}' ", catCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.GreaterThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" ca.CreateOn >= '{0}' ", catCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.RANGE:
                                        // RANGE runs from the start of CreatedOn's day to the end
                                        // of ModifiedOn's day; without ModifiedOn it covers that
                                        // single day.
                                        if (catalog.ModifiedOn != null)
                                        {
                                            catCreateDateTo = new DateTime(catalog.ModifiedOn.Value.Year, catalog.ModifiedOn.Value.Month, catalog.ModifiedOn.Value.Day, 23, 59, 59);
                                        }
                                        else
                                        {
                                            catCreateDateTo = catCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        }
                                        objBulk.QueryWhere.AppendFormat(" ca.CreateOn >= '{0}' AND ca.CreateOn <= '{1}' ", catCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), catCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    // Closes the item's parentheses whichever branch ran.
                    objBulk.QueryWhere.Append(" ) ");
                    // ItemLogicalConjuction[i] links item i to item i+1, and the last entry is
                    // never read: three items with [AND, OR, AND] give (a) and (b) or (c).
                    if (i < (currentFacet.Catalogs.Length - 1))
                    {
                        objBulk.QueryWhere.AppendFormat(" {0} ", (currentFacet.ItemLogicalConjuction[i] == BooleanCondition.AND ? "and" : "or"));
                    }
                }
                // Closes the facet group opened before the loop.
                objBulk.QueryWhere.Append("\n ) ");
            }
            return this;

        }
        /// <summary>
        /// Wheres the hierarchy.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory WhereHierarchy()
        {
            // The clauses name h, so core.Hierarchy has to be joined before this runs; every chain
            // that calls it appends the hierarchy links first or has h as its base.
            int usings = (int)Using.Hierarchy;
            int facetIndex = Array.IndexOf(objBulk.Facets, currentFacet);


            // Same parallel-array rule as for catalogs, with Hierarchies as the item array.
            if ((objBulk.AllWhereEnum & usings) == usings && currentFacet.Hierarchies != null && currentFacet.ItemCondition != null
                && currentFacet.ItemLogicalConjuction != null
                && currentFacet.Hierarchies.Length == currentFacet.ItemCondition.Length && currentFacet.ItemCondition.Length == currentFacet.ItemLogicalConjuction.Length
                && currentFacet.Hierarchies.Length > 0)
            {
                objBulk.AllWhereEnum -= (int)Using.Hierarchy;

                // Connector taken from the previous facet, AND for the first facet.
                objBulk.QueryWhere.AppendFormat(" {0} ", ((facetIndex == 0 || (facetIndex > 0 && objBulk.Facets[facetIndex - 1].LogicalConjuction == BooleanCondition.AND)) ? "\n \t AND" : "\n \t OR"));

                objBulk.QueryWhere.Append("\n ( ");
                for (int i = 0; i < currentFacet.Hierarchies.Length; i++)
                {
                    objBulk.QueryWhere.Append("\n\t ( ");
                    var hierarchy = currentFacet.Hierarchies[i];
                    var itemCondition = currentFacet.ItemCondition[i];
                    var selectedCondition = SelectedCondition(itemCondition);
                    switch (selectedCondition)
                    {
                        case 1:
                            if (!string.IsNullOrEmpty(hierarchy.Name))
                            {
                                var arrHierarchyName = hierarchy.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries);
                                // Pieces are trimmed except for IN, where a space after a comma
                                // stays inside the quotes.
                                arrHierarchyName = arrHierarchyName.Select(x => string.Format("'{0}'", EscapeSql(itemCondition.StringCondition != FacetStringCondition.IN ? x.Trim() : x))).ToArray();
                                switch (itemCondition.StringCondition)
                                {
                                    case FacetStringCondition.ContainsIn:
                                        objBulk.QueryWhere.AppendFormat(" h.Name LIKE '%{0}%' ", EscapeSql(hierarchy.Name));
                                        break;
                                    case FacetStringCondition.IN:
                                        objBulk.QueryWhere.AppendFormat(" h.Name IN ({0}) ", string.Join(",", arrHierarchyName));
                                        break;
                                    case FacetStringCondition.StartsWith:
                                        objBulk.QueryWhere.AppendFormat(" h.Name LIKE'{0}%' ", EscapeSql(hierarchy.Name));
                                        break;
                                    case FacetStringCondition.EndsWith:
                                        objBulk.QueryWhere.AppendFormat(" h.Name LIKE'%{0}' ", EscapeSql(hierarchy.Name));
                                        break;
                                    case FacetStringCondition.Range:
                                        // Bounds are inclusive and compared as text, so "B,D"
                                        // matches names from 'B' up to 'D' itself but not 'Da',
                                        // which sorts after 'D'.
                                        objBulk.QueryWhere.AppendFormat(" h.Name >= {0} AND  h.Name <= {1}  ", arrHierarchyName[0], (arrHierarchyName.Length > 1 ? arrHierarchyName[1] : arrHierarchyName[0]));
                                        break;
                                    case FacetStringCondition.NotIN:
                                        objBulk.QueryWhere.AppendFormat(" h.Name NOT IN ({0}) ", string.Join(",", arrHierarchyName));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 2:
                            // Numeric items require a positive ID.
                            if (hierarchy.ID > 0)
                            {
                                string[] arrHierarchyId = new string[0];
                                // Name becomes a list of numeric ids; non-numbers become NULL.
                                if (!string.IsNullOrEmpty(hierarchy.Name)) arrHierarchyId = ToSqlNumbers(hierarchy.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries));
                                switch (itemCondition.NumericCondition)
                                {
                                    case FacetNumericCondition.Equal:
                                        // ID 8 with Name "8,12" gives h.ID IN (8,12).
                                        objBulk.QueryWhere.AppendFormat(" h.ID IN ({0}) ", (arrHierarchyId.Length > 0 ? string.Join(",", arrHierarchyId) : Common.Utility.ToString(hierarchy.ID)));
                                        break;
                                    case FacetNumericCondition.GreaterThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" h.ID >= {0} ", hierarchy.ID);
                                        break;
                                    case FacetNumericCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" h.ID <= {0} ", hierarchy.ID);
                                        break;
                                    case FacetNumericCondition.Range:
                                        if (arrHierarchyId.Length == 0) arrHierarchyId = new[] { Common.Utility.ToString(hierarchy.ID) };
                                        // A one-entry list uses that entry for both bounds.
                                        objBulk.QueryWhere.AppendFormat(" h.ID between {0} AND {1} ", arrHierarchyId[0], (arrHierarchyId.Length > 1 ? arrHierarchyId[1] : arrHierarchyId[0]));
                                        break;
                                    case FacetNumericCondition.NotEqual:
                                        // Single-entry lists fall back to the ID, as in
                                        // WhereCatalog.
                                        objBulk.QueryWhere.AppendFormat(" h.ID NOT IN ({0}) ", (arrHierarchyId.Length > 1 ? string.Join(",", arrHierarchyId) : Common.Utility.ToString(hierarchy.ID)));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 3:
                            if (hierarchy.CreatedOn != null)
                            {
                                // Dates compare h.CreateOn, the column spelling the Hierarchy
                                // columns also use.
                                DateTime hierarchyCreateDate = new DateTime(hierarchy.CreatedOn.Value.Year, hierarchy.CreatedOn.Value.Month, hierarchy.CreatedOn.Value.Day, 0, 0, 0);
                                DateTime? hierarchyCreateDateTo = null;
                                switch (itemCondition.DateCondition)
                                {
                                    case FacetDateCondition.Between:
                                        hierarchyCreateDateTo = hierarchyCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        objBulk.QueryWhere.AppendFormat(" h.CreateOn >= '{0}' AND h.CreateOn <= '{1}' ", hierarchyCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), hierarchyCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" h.CreateOn <= '{0}' ", hierarchyCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.GreaterThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" h.CreateOn >= '{0}' ", hierarchyCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.RANGE:
                                        if (hierarchy.ModifiedOn != null)
                                        {
                                            // ModifiedOn only supplies the upper day; its time is
                                            // replaced by 23:59:59.
                                            hierarchyCreateDateTo = new DateTime(hierarchy.ModifiedOn.Value.Year, hierarchy.ModifiedOn.Value.Month, hierarchy.ModifiedOn.Value.Day, 23, 59, 59);
                                        }
                                        else
                                        {
                                            hierarchyCreateDateTo = hierarchyCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        }
                                        objBulk.QueryWhere.AppendFormat(" h.CreateOn >= '{0}' AND h.CreateOn <= '{1}' ", hierarchyCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), hierarchyCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    objBulk.QueryWhere.Append(" ) ");
                    if (i < (currentFacet.Hierarchies.Length - 1))
                    {
                        // Item conjunctions work as in WhereCatalog, the last one unused.
                        objBulk.QueryWhere.AppendFormat(" {0} ", (currentFacet.ItemLogicalConjuction[i] == BooleanCondition.AND ? "and" : "or"));
                    }
                }
                objBulk.QueryWhere.Append("\n ) ");
            }
            return this;
        }
        /// <summary>
        /// Wheres the category.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory WhereCategory()
        {
            // On a category query c is the base table; on a product query the caller joins it
            // through pc first.
            int usings = (int)Using.Category;
            int facetIndex = Array.IndexOf(objBulk.Facets, currentFacet);

            // Categories, ItemCondition and ItemLogicalConjuction have to line up one to one and
            // be non-empty.
            if ((objBulk.AllWhereEnum & usings) == usings && currentFacet.Categories != null && currentFacet.ItemCondition != null
                && currentFacet.ItemLogicalConjuction != null
                && currentFacet.Categories.Length == currentFacet.ItemCondition.Length && currentFacet.ItemCondition.Length == currentFacet.ItemLogicalConjuction.Length
                && currentFacet.Categories.Length > 0)
            {
                objBulk.AllWhereEnum -= (int)Using.Category;
                objBulk.QueryWhere.AppendFormat(" {0} ", ((facetIndex == 0 || (facetIndex > 0 && objBulk.Facets[facetIndex - 1].LogicalConjuction == BooleanCondition.AND)) ? "\n \t AND" : "\n \t OR"));

                objBulk.QueryWhere.Append("\n ( ");
                for (int i = 0; i < currentFacet.Categories.Length; i++)
                {
                    objBulk.QueryWhere.Append("\n\t ( ");
                    var category = currentFacet.Categories[i];
                    var itemCondition = currentFacet.ItemCondition[i];
                    var selectedCondition = SelectedCondition(itemCondition);
                    switch (selectedCondition)
                    {
                        case 1:
                            if (!string.IsNullOrEmpty(category.Name))
                            {
                                var arrCategoryName = category.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries);
                                // Unlike the other Where methods, every piece is trimmed here, IN
                                // included: "A, B" gives 'A','B'.
                                arrCategoryName = arrCategoryName.Select(x => string.Format("'{0}'", EscapeSql(x.Trim()))).ToArray();
                                switch (itemCondition.StringCondition)
                                {
                                    case FacetStringCondition.ContainsIn:
                                        objBulk.QueryWhere.AppendFormat(" c.Name LIKE '%{0}%' ", EscapeSql(category.Name));
                                        break;
                                    case FacetStringCondition.IN:
                                        objBulk.QueryWhere.AppendFormat(" c.Name IN ({0}) ", string.Join(",", arrCategoryName));
                                        break;
                                    case FacetStringCondition.StartsWith:
                                        objBulk.QueryWhere.AppendFormat(" c.Name LIKE'{0}%' ", EscapeSql(category.Name));
                                        break;
                                    case FacetStringCondition.EndsWith:
                                        objBulk.QueryWhere.AppendFormat(" c.Name LIKE'%{0}' ", EscapeSql(category.Name));
                                        break;
                                    case FacetStringCondition.Range:
                                        objBulk.QueryWhere.AppendFormat(" c.Name >= {0} AND  c.Name <= {1}  ", arrCategoryName[0], (arrCategoryName.Length > 1 ? arrCategoryName[1] : arrCategoryName[0]));
                                        break;
                                    case FacetStringCondition.NotIN:
                                        objBulk.QueryWhere.AppendFormat(" c.Name NOT IN ({0}) ", string.Join(",", arrCategoryName));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 2:
                            // Accepts an item with either a positive ID or a Name id list.
                            if (category.ID > 0 || !string.IsNullOrEmpty(category.Name))
                            {
                                string[] arrCategoryId = new string[0];
                                if (!string.IsNullOrEmpty(category.Name)) arrCategoryId = ToSqlNumbers(category.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries));
                                switch (itemCondition.NumericCondition)
                                {
                                    case FacetNumericCondition.Equal:
                                        // With no ID but Name "4,7", Equal gives c.ID IN (4,7).
                                        objBulk.QueryWhere.AppendFormat(" c.ID IN ({0}) ", (arrCategoryId.Length > 0 ? string.Join(",", arrCategoryId) : Common.Utility.ToString(category.ID)));
                                        break;
                                    case FacetNumericCondition.GreaterThanEqual:
                                        // These compare with ID alone; the Name list is ignored.
                                        objBulk.QueryWhere.AppendFormat(" c.ID >= {0} ", category.ID);
                                        break;
                                    case FacetNumericCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" c.ID <= {0} ", category.ID);
                                        break;
                                    case FacetNumericCondition.Range:
                                        if (arrCategoryId.Length == 0) arrCategoryId = new[] { Common.Utility.ToString(category.ID) };
                                        objBulk.QueryWhere.AppendFormat(" c.ID between {0} AND {1} ", arrCategoryId[0], (arrCategoryId.Length > 1 ? arrCategoryId[1] : arrCategoryId[0]));
                                        break;
                                    case FacetNumericCondition.NotEqual:
                                        // As in the catalog version, a single list entry falls
                                        // back to the ID.
                                        objBulk.QueryWhere.AppendFormat(" c.ID NOT IN ({0}) ", (arrCategoryId.Length > 1 ? string.Join(",", arrCategoryId) : Common.Utility.ToString(category.ID)));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 3:
                            if (category.CreatedOn != null)
                            {
                                DateTime categoryCreateDate = new DateTime(category.CreatedOn.Value.Year, category.CreatedOn.Value.Month, category.CreatedOn.Value.Day, 0, 0, 0);
                                DateTime? categoryCreateDateTo = null;
                                switch (itemCondition.DateCondition)
                                {
                                    case FacetDateCondition.Between:
                                        categoryCreateDateTo = categoryCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        // Category dates use c.CreatedOn, the column c_004 also
                                        // reads.
                                        objBulk.QueryWhere.AppendFormat(" c.CreatedOn >= '{0}' AND c.CreatedOn <= '{1}' ", categoryCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), categoryCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" c.CreatedOn <= '{0}' ", categoryCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.GreaterThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" c.CreatedOn >= '{0}' ", categoryCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.RANGE:
                                        if (category.ModifiedOn != null)
                                        {
                                            categoryCreateDateTo = new DateTime(category.ModifiedOn.Value.Year, category.ModifiedOn.Value.Month, category.ModifiedOn.Value.Day, 23, 59, 59);
                                        }
                                        else
                                        {
                                            categoryCreateDateTo = categoryCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        }
                                        objBulk.QueryWhere.AppendFormat(" c.CreatedOn >= '{0}' AND c.CreatedOn <= '{1}' ", categoryCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), categoryCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    objBulk.QueryWhere.Append(" ) ");
                    if (i < (currentFacet.Categories.Length - 1))
                    {
                        // Item conjunctions as in WhereCatalog.
                        objBulk.QueryWhere.AppendFormat(" {0} ", (currentFacet.ItemLogicalConjuction[i] == BooleanCondition.AND ? "and" : "or"));
                    }
                }
                objBulk.QueryWhere.Append("\n ) ");
            }
            return this;
        }
        /// <summary>
        /// Wheres the category attribute value.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory WhereCategoryAttributeValue()
        {
            int usings = (int)Using.CategoryAttributeValue;
            int facetIndex = Array.IndexOf(objBulk.Facets, currentFacet);
            // The clause is collected in a local builder and appended at the end, so a failed
            // guard adds nothing to QueryWhere.
            StringBuilder queryWhere = new StringBuilder();

            // Besides equal array lengths, at least one entry has to carry a numeric or string
            // value; an empty array fails this Any test.
            if ((objBulk.AllWhereEnum & usings) == usings && currentFacet.CategoryAttributes != null && currentFacet.ItemCondition != null && currentFacet.ItemLogicalConjuction != null
                && currentFacet.CategoryAttributes.Length == currentFacet.ItemCondition.Length && currentFacet.ItemCondition.Length == currentFacet.ItemLogicalConjuction.Length
                && currentFacet.CategoryAttributes.Any(a => !string.IsNullOrEmpty(a.NumericValues) || !string.IsNullOrEmpty(a.StringValue)))
            {
                objBulk.AllWhereEnum -= (int)Using.CategoryAttributeValue;

                // Connector from the previous facet, as in the other Where methods.
                queryWhere.AppendFormat(" {0} ", ((facetIndex == 0 || (facetIndex > 0 && objBulk.Facets[facetIndex - 1].LogicalConjuction == BooleanCondition.AND)) ? "\n \t AND" : "\n \t OR"));

                queryWhere.Append("\n ( ");
                for (int i = 0; i < currentFacet.CategoryAttributes.Length; i++)
                {
                    CategoryAttributes categoryAttribute = currentFacet.CategoryAttributes[i];
                    var itemCondition = currentFacet.ItemCondition[i];
                    string[] arrCategoryAttributeValue = null;
                    // Entries with neither a numeric nor a string value are skipped completely,
                    // including their parentheses and their conjunction. An entry before them is
                    // joined to the next entry with a value, and a facet of none writes nothing.
                    if (!string.IsNullOrEmpty(categoryAttribute.NumericValues) || !string.IsNullOrEmpty(categoryAttribute.StringValue))
                    {
                        queryWhere.Append("\n\t ( ");
                        // String, numeric or date for this entry; there is no date branch for
                        // attribute values.
                        var selectedCondition = SelectedCondition(itemCondition);
                        switch (selectedCondition)
                        {
                            case 1:
                                // String filters need a positive attribute Id and a non-empty
                                // StringValue.
                                if (categoryAttribute.Id > 0 && !string.IsNullOrEmpty(categoryAttribute.StringValue))
                                {
                                    switch (itemCondition.StringCondition)
                                    {
                                        case FacetStringCondition.ContainsIn:
                                            // Each condition pairs the attribute with its value,
                                            // {1} being the Id: Id 12 with value red gives
                                            // cav.AttributeID = 12 AND cav.String_Value LIKE
                                            // '%red%'.
                                            queryWhere.AppendFormat(" cav.AttributeID = {1} AND cav.String_Value LIKE '%{0}%' ", EscapeSql(categoryAttribute.StringValue), categoryAttribute.Id);
                                            break;
                                        case FacetStringCondition.IN:
                                            // IN tests equality with the whole value; it is not
                                            // split into a list here.
                                            queryWhere.AppendFormat(" cav.AttributeID = {1} AND cav.String_Value = '{0}' ", EscapeSql(categoryAttribute.StringValue), categoryAttribute.Id);
                                            break;
                                        case FacetStringCondition.StartsWith:
                                            queryWhere.AppendFormat(" cav.AttributeID = {1} AND cav.String_Value LIKE'{0}%' ", EscapeSql(categoryAttribute.StringValue), categoryAttribute.Id);
                                            break;
                                        case FacetStringCondition.EndsWith:
                                            queryWhere.AppendFormat(" cav.AttributeID = {1} AND cav.String_Value LIKE'%{0}' ", EscapeSql(categoryAttribute.StringValue), categoryAttribute.Id);
                                            break;
                                        case FacetStringCondition.Range:
                                            // Range splits the value on commas: "a,f" gives
                                            // String_Value from 'a' to 'f' inclusive, and a single
                                            // piece serves as both bounds.
                                            arrCategoryAttributeValue = categoryAttribute.StringValue.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries);
                                            queryWhere.AppendFormat(" cav.AttributeID = {2} AND  (cav.String_Value >= '{0}' AND  cav.String_Value <= '{1}')  ", EscapeSql(arrCategoryAttributeValue[0]), EscapeSql(arrCategoryAttributeValue.Length > 1 ? arrCategoryAttributeValue[1] : arrCategoryAttributeValue[0]), categoryAttribute.Id);
                                            break;
                                        case FacetStringCondition.NotIN:
                                            // isnull maps a missing string to empty text, so such
                                            // rows pass NotIN for any non-empty search value.
                                            queryWhere.AppendFormat(" cav.AttributeID = {1} AND isnull(cav.String_Value,'') NOT LIKE'%{0}%' ", EscapeSql(categoryAttribute.StringValue), categoryAttribute.Id);
                                            break;
                                        default:
                                            break;

                                    }
                                }
                                break;
                            case 2:
                                switch (itemCondition.NumericCondition)
                                {
                                    case FacetNumericCondition.Equal:
                                        // SqlNumber passes numeric text unchanged and turns
                                        // anything else into NULL: "7.5" gives Numeric_Value =
                                        // 7.5.
                                        queryWhere.AppendFormat(" cav.AttributeID = {1} AND cav.Numeric_Value = {0} ", SqlNumber(categoryAttribute.NumericValues), categoryAttribute.Id);
                                        break;
                                    case FacetNumericCondition.GreaterThanEqual:
                                        queryWhere.AppendFormat(" cav.AttributeID = {1} AND cav.Numeric_Value >= {0} ", SqlNumber(categoryAttribute.NumericValues), categoryAttribute.Id);
                                        break;
                                    case FacetNumericCondition.LessThanEqual:
                                        queryWhere.AppendFormat(" cav.AttributeID = {1} AND cav.Numeric_Value <= {0} ", SqlNumber(categoryAttribute.NumericValues), categoryAttribute.Id);
                                        break;
                                    case FacetNumericCondition.Range:
                                        // Each bound goes through ToSqlNumbers on its own.
                                        arrCategoryAttributeValue = ToSqlNumbers(categoryAttribute.NumericValues.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries));
                                        // isnull treats a missing numeric value as 0, so "0,10"
                                        // includes rows without a number; "5" alone gives between
                                        // 5 AND 5.
                                        queryWhere.AppendFormat(" cav.AttributeID = {2} AND isnull(cav.Numeric_Value,0) between {0} AND {1} ", arrCategoryAttributeValue[0], (arrCategoryAttributeValue.Length > 1 ? arrCategoryAttributeValue[1] : arrCategoryAttributeValue[0]), categoryAttribute.Id);
                                        break;
                                    case FacetNumericCondition.NotEqual:
                                        queryWhere.AppendFormat(" cav.AttributeID = {1} AND cav.Numeric_Value <> {0} ", SqlNumber(categoryAttribute.NumericValues), categoryAttribute.Id);
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            default:
                                break;
                        }
                        queryWhere.Append(" ) ");
                        // The connector is this entry's own ItemLogicalConjuction[i] and is
                        // written only when some later entry carries a value.
                        if (currentFacet.CategoryAttributes.Skip(i + 1).Any(a => !string.IsNullOrEmpty(a.NumericValues) || !string.IsNullOrEmpty(a.StringValue)))
                        {
                            queryWhere.AppendFormat(" {0} ", (currentFacet.ItemLogicalConjuction[i] == BooleanCondition.AND ? "and" : "or"));
                        }
                    }
                }
                queryWhere.Append("\n ) ");
            }
            // Appended even when empty, which adds nothing.
            objBulk.QueryWhere.Append(queryWhere);
            return this;
        }
        /// <summary>
        /// Wheres the product.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory WhereProduct()
        {
            // p is the base table on a product query; category chains join it through pc.
            int usings = (int)Using.Product;
            int facetIndex = Array.IndexOf(objBulk.Facets, currentFacet);
            // Products have to match ItemCondition and ItemLogicalConjuction in length and be
            // non-empty.
            if ((objBulk.AllWhereEnum & usings) == usings && currentFacet.Products != null && currentFacet.ItemCondition != null
                && currentFacet.ItemLogicalConjuction != null
                && currentFacet.Products.Length == currentFacet.ItemCondition.Length && currentFacet.ItemCondition.Length == currentFacet.ItemLogicalConjuction.Length
                && currentFacet.Products.Length > 0)
            {
                objBulk.AllWhereEnum -= (int)Using.Product;
                objBulk.QueryWhere.AppendFormat(" {0} ", ((facetIndex == 0 || (facetIndex > 0 && objBulk.Facets[facetIndex - 1].LogicalConjuction == BooleanCondition.AND)) ? "\n \t  AND" : "\n \t  OR"));
                objBulk.QueryWhere.Append("\n ( ");
                for (int i = 0; i < currentFacet.Products.Length; i++)
                {
                    objBulk.QueryWhere.Append("\n\t ( ");
                    var product = currentFacet.Products[i];
                    var itemCondition = currentFacet.ItemCondition[i];
                    string[] arrProductValue = new string[0];
                    switch (SelectedCondition(itemCondition))
                    {
                        case 1:
                            // ItemNo is split on commas for IN, NotIN and Range.
                            arrProductValue = product.ItemNo.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries);
                            // Pieces are trimmed except for IN.
                            arrProductValue = arrProductValue.Select(x => string.Format("'{0}'", EscapeSql(itemCondition.StringCondition != FacetStringCondition.IN ? x.Trim() : x))).ToArray();
                            switch (itemCondition.StringCondition)
                            {
                                case FacetStringCondition.ContainsIn:
                                    // Substring conditions use the whole ItemNo text.
                                    objBulk.QueryWhere.AppendFormat(" p.catalogitemno LIKE '%{0}%' ", EscapeSql(product.ItemNo));
                                    break;
                                case FacetStringCondition.IN:
                                    objBulk.QueryWhere.AppendFormat(" p.catalogitemno IN ({0}) ", string.Join(",", arrProductValue));
                                    break;
                                case FacetStringCondition.StartsWith:
                                    objBulk.QueryWhere.AppendFormat(" p.catalogitemno LIKE'{0}%' ", EscapeSql(product.ItemNo));
                                    break;
                                case FacetStringCondition.EndsWith:
                                    objBulk.QueryWhere.AppendFormat(" p.catalogitemno LIKE'%{0}' ", EscapeSql(product.ItemNo));
                                    break;
                                case FacetStringCondition.Range:
                                    // Item numbers compare as text: "A100,A200" keeps items from
                                    // 'A100' to 'A200' inclusive.
                                    objBulk.QueryWhere.AppendFormat(" p.catalogitemno >= {0} AND  p.catalogitemno <= {1}  ", arrProductValue[0], (arrProductValue.Length > 1 ? arrProductValue[1] : arrProductValue[0]));
                                    break;
                                case FacetStringCondition.NotIN:
                                    objBulk.QueryWhere.AppendFormat(" p.catalogitemno NOT IN ({0}) ", string.Join(",", arrProductValue));
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case 2:
                            // Accepts a positive ID or a RelatedProductId list.
                            if (product.ID > 0 || !string.IsNullOrEmpty(product.RelatedProductId))
                            {
                                // RelatedProductId is trimmed, split and checked number by number;
                                // "3, 8" gives 3 and " 8", which parses with its leading space and
                                // passes unchanged.
                                if (!string.IsNullOrEmpty(product.RelatedProductId)) arrProductValue = ToSqlNumbers(product.RelatedProductId.Trim().Split(splitUsing, StringSplitOptions.RemoveEmptyEntries));
                                switch (itemCondition.NumericCondition)
                                {
                                    case FacetNumericCondition.Equal:
                                        // An empty id list lets a facet with only ID set fall back
                                        // to that single ID.
                                        objBulk.QueryWhere.AppendFormat(" p.ID IN ({0}) ", (arrProductValue != null && arrProductValue.Length > 0 ? string.Join(",", arrProductValue) : Common.Utility.ToString(product.ID)));
                                        break;
                                    case FacetNumericCondition.GreaterThanEqual:
                                        // These compare with ID alone.
                                        objBulk.QueryWhere.AppendFormat(" p.ID >= {0} ", product.ID);
                                        break;
                                    case FacetNumericCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" p.ID <= {0} ", product.ID);
                                        break;
                                    case FacetNumericCondition.Range:
                                        // Without a list, ID becomes the single entry.
                                        if (arrProductValue.Length == 0) arrProductValue = new[] { Common.Utility.ToString(product.ID) };
                                        // Two entries give a between range; a single entry N gives
                                        // p.ID between 1 AND N. So ID 7 with no list keeps ids 1
                                        // to 7, and "10,40" keeps 10 to 40.
                                        if (arrProductValue.Length > 1)
                                            objBulk.QueryWhere.AppendFormat(" p.ID between {0} AND {1} ", arrProductValue[0], arrProductValue[1]);
                                        else if (arrProductValue.Length == 1)
                                            objBulk.QueryWhere.AppendFormat(" p.ID between 1 AND {0} ", arrProductValue[0]);
                                        break;
                                    case FacetNumericCondition.NotEqual:
                                        // Here any list, even a single entry, replaces ID.
                                        objBulk.QueryWhere.AppendFormat(" p.ID NOT IN ({0}) ", (arrProductValue.Length > 0 ? string.Join(",", arrProductValue) : Common.Utility.ToString(product.ID)));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 3:
                            if (product.CreatedOn != null)
                            {
                                // Product dates use p.CreatedOn, truncated to midnight like the
                                // others.
                                DateTime prdCreateDate = new DateTime(product.CreatedOn.Value.Year, product.CreatedOn.Value.Month, product.CreatedOn.Value.Day, 0, 0, 0);
                                DateTime? prdCreateDateTo = null;
                                switch (itemCondition.DateCondition)
                                {
                                    case FacetDateCondition.Between:
                                        prdCreateDateTo = prdCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        objBulk.QueryWhere.AppendFormat(" p.CreatedOn >= '{0}' AND p.CreatedOn <= '{1}' ", prdCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), prdCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" p.CreatedOn <= '{0}' ", prdCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.GreaterThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" p.CreatedOn >= '{0}' ", prdCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.RANGE:
                                        if (product.ModifiedOn != null)
                                        {
                                            // End of ModifiedOn's day forms the upper bound.
                                            prdCreateDateTo = new DateTime(product.ModifiedOn.Value.Year, product.ModifiedOn.Value.Month, product.ModifiedOn.Value.Day, 23, 59, 59);
                                        }
                                        else
                                        {
                                            prdCreateDateTo = prdCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        }
                                        objBulk.QueryWhere.AppendFormat(" p.CreatedOn >= '{0}' AND p.CreatedOn <= '{1}' ", prdCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), prdCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    objBulk.QueryWhere.Append(" ) ");
                    if (i < (currentFacet.Products.Length - 1))
                    {
                        // Item conjunctions as in WhereCatalog.
                        objBulk.QueryWhere.AppendFormat(" {0} ", (currentFacet.ItemLogicalConjuction[i] == BooleanCondition.AND ? "and" : "or"));
                    }
                }
                objBulk.QueryWhere.Append("\n ) ");
            }
            return this;
        }
        /// <summary>
        /// Wheres the product attribute value.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory WhereProductAttributeValue()
        {
            int usings = (int)Using.ProductAttributeVAlue;
            int facetIndex = Array.IndexOf(objBulk.Facets, currentFacet);
            // Local builder, as in the category attribute version.
            StringBuilder queryWhere = new StringBuilder();

            // No per-entry value test here: every entry gets its parentheses and connector.
            if ((objBulk.AllWhereEnum & usings) == usings && currentFacet.ProductsAttributes != null && currentFacet.ItemCondition != null
                && currentFacet.ItemLogicalConjuction != null
                && currentFacet.ProductsAttributes.Length == currentFacet.ItemCondition.Length && currentFacet.ItemCondition.Length == currentFacet.ItemLogicalConjuction.Length
                && currentFacet.ProductsAttributes.Length > 0)
            {
                objBulk.AllWhereEnum -= usings;
                queryWhere.AppendFormat(" {0} ", ((facetIndex == 0 || (facetIndex > 0 && objBulk.Facets[facetIndex - 1].LogicalConjuction == BooleanCondition.AND)) ? "\n \t AND" : "\n \t OR"));
                queryWhere.Append("\n ( ");
                for (int i = 0; i < currentFacet.ProductsAttributes.Length; i++)
                {
                    queryWhere.Append("\n\t ( ");
                    var productAttribute = currentFacet.ProductsAttributes[i];
                    var itemCondition = currentFacet.ItemCondition[i];
                    var selectedCondition = SelectedCondition(itemCondition);
                    string[] arrProductAttributeValue = null;
                    switch (selectedCondition)
                    {
                        // No positive Id check before the string conditions.
                        case 1:
                            switch (itemCondition.StringCondition)
                            {
                                case FacetStringCondition.ContainsIn:
                                    // Id 5 with value steel gives pav.AttributeID = 5 AND
                                    // pav.String_Value LIKE '%steel%'.
                                    queryWhere.AppendFormat(" pav.AttributeID = {1} AND pav.String_Value LIKE '%{0}%' ", EscapeSql(productAttribute.StringValue), productAttribute.Id);
                                    break;
                                case FacetStringCondition.IN:
                                    queryWhere.AppendFormat(" pav.AttributeID = {1} AND pav.String_Value = '{0}' ", EscapeSql(productAttribute.StringValue), productAttribute.Id);
                                    break;
                                case FacetStringCondition.StartsWith:
                                    queryWhere.AppendFormat(" pav.AttributeID = {1} AND pav.String_Value LIKE'{0}%' ", EscapeSql(productAttribute.StringValue), productAttribute.Id);
                                    break;
                                case FacetStringCondition.EndsWith:
                                    queryWhere.AppendFormat(" pav.AttributeID = {1} AND pav.String_Value LIKE'%{0}' ", EscapeSql(productAttribute.StringValue), productAttribute.Id);
                                    break;
                                case FacetStringCondition.Range:
                                    arrProductAttributeValue = productAttribute.StringValue.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries);
                                    // Each bound is escaped separately; a single piece serves as
                                    // both bounds.
                                    queryWhere.AppendFormat(" pav.AttributeID = {2} AND  (pav.String_Value >= '{0}' AND  pav.String_Value <= '{1}')  ", EscapeSql(arrProductAttributeValue[0]), EscapeSql(arrProductAttributeValue.Length > 1 ? arrProductAttributeValue[1] : arrProductAttributeValue[0]), productAttribute.Id);
                                    break;
                                case FacetStringCondition.NotIN:
                                    // isnull makes rows without a string value pass NotIN.
                                    queryWhere.AppendFormat(" pav.AttributeID = {1} AND isnull(pav.String_Value,'') NOT LIKE'%{0}%' ", EscapeSql(productAttribute.StringValue), productAttribute.Id);
                                    break;
                                default:
                                    break;

                            }
                            break;
                        case 2:
                            switch (itemCondition.NumericCondition)
                            {
                                case FacetNumericCondition.Equal:
                                    // Non-numeric text becomes NULL through SqlNumber.
                                    queryWhere.AppendFormat(" pav.AttributeID = {1} AND pav.Numeric_Value = {0} ", SqlNumber(productAttribute.NumericValues), productAttribute.Id);
                                    break;
                                case FacetNumericCondition.GreaterThanEqual:
                                    queryWhere.AppendFormat(" pav.AttributeID = {1} AND pav.Numeric_Value >= {0} ", SqlNumber(productAttribute.NumericValues), productAttribute.Id);
                                    break;
                                case FacetNumericCondition.LessThanEqual:
                                    queryWhere.AppendFormat(" pav.AttributeID = {1} AND pav.Numeric_Value <= {0} ", SqlNumber(productAttribute.NumericValues), productAttribute.Id);
                                    break;
                                case FacetNumericCondition.Range:
                                    arrProductAttributeValue = ToSqlNumbers(productAttribute.NumericValues.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries));
                                    // "1.5,3" gives isnull(pav.Numeric_Value,0) between 1.5 AND 3.
                                    queryWhere.AppendFormat(" pav.AttributeID = {2} AND isnull(pav.Numeric_Value,0) between {0} AND {1} ", arrProductAttributeValue[0], (arrProductAttributeValue.Length > 1 ? arrProductAttributeValue[1] : arrProductAttributeValue[0]), productAttribute.Id);
                                    break;
                                case FacetNumericCondition.NotEqual:
                                    queryWhere.AppendFormat(" pav.AttributeID = {1} AND pav.Numeric_Value <> {0} ", SqlNumber(productAttribute.NumericValues), productAttribute.Id);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    queryWhere.Append(" ) ");
                    // Connector for every entry but the last, whatever the entries carry.
                    if (i < (currentFacet.ProductsAttributes.Length - 1))
                    {
                        queryWhere.AppendFormat(" {0} ", (currentFacet.ItemLogicalConjuction[i] == BooleanCondition.AND ? "and" : "or"));
                    }
                }
                queryWhere.Append("\n ) ");
            }
            // Appended even when empty, which adds nothing.
            objBulk.QueryWhere.Append(queryWhere);
            return this;
        }
        /// <summary>
        /// Wheres the product group.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory WhereProductGroup()
        {
            // The clauses name pg, which the product chain reaches through prefpg.
            int usings = (int)Using.ProductGroup;
            int facetIndex = Array.IndexOf(objBulk.Facets, currentFacet);
            // ProductGroups has to match the condition arrays in length and be non-empty.
            if ((objBulk.AllWhereEnum & usings) == usings && currentFacet.ProductGroups != null && currentFacet.ItemCondition != null
                && currentFacet.ItemLogicalConjuction != null
                && currentFacet.ProductGroups.Length == currentFacet.ItemCondition.Length && currentFacet.ItemCondition.Length == currentFacet.ItemLogicalConjuction.Length
                && currentFacet.ProductGroups.Length > 0)
            {
                objBulk.AllWhereEnum -= (int)Using.ProductGroup;
                objBulk.QueryWhere.AppendFormat(" {0} ", ((facetIndex == 0 || (facetIndex > 0 && objBulk.Facets[facetIndex - 1].LogicalConjuction == BooleanCondition.AND)) ? "\n \t  AND" : "\n \t  OR"));
                objBulk.QueryWhere.Append("\n ( ");
                for (int i = 0; i < currentFacet.ProductGroups.Length; i++)
                {
                    objBulk.QueryWhere.Append("\n\t ( ");
                    var group = currentFacet.ProductGroups[i];
                    var itemCondition = currentFacet.ItemCondition[i];
                    var selectedCondition = SelectedCondition(itemCondition);
                    switch (selectedCondition)
                    {
                        case 1:
                            if (!string.IsNullOrEmpty(group.Name))
                            {
                                var arrProductGroupName = group.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries);
                                // Pieces are trimmed except for IN.
                                arrProductGroupName = arrProductGroupName.Select(x => string.Format("'{0}'", EscapeSql(itemCondition.StringCondition != FacetStringCondition.IN ? x.Trim() : x))).ToArray();
                                switch (itemCondition.StringCondition)
                                {
                                    case FacetStringCondition.ContainsIn:
                                        objBulk.QueryWhere.AppendFormat(" pg.Name LIKE '%{0}%' ", EscapeSql(group.Name));
                                        break;
                                    case FacetStringCondition.IN:
                                        objBulk.QueryWhere.AppendFormat(" pg.Name IN ({0}) ", string.Join(",", arrProductGroupName));
                                        break;
                                    case FacetStringCondition.StartsWith:
                                        objBulk.QueryWhere.AppendFormat(" pg.Name LIKE'{0}%' ", EscapeSql(group.Name));
                                        break;
                                    case FacetStringCondition.EndsWith:
                                        objBulk.QueryWhere.AppendFormat(" pg.Name LIKE'%{0}' ", EscapeSql(group.Name));
                                        break;
                                    case FacetStringCondition.Range:
                                        // Group names compare as text with inclusive bounds.
                                        objBulk.QueryWhere.AppendFormat(" pg.Name >= {0} AND  pg.Name <= {1}  ", arrProductGroupName[0], (arrProductGroupName.Length > 1 ? arrProductGroupName[1] : arrProductGroupName[0]));
                                        break;
                                    case FacetStringCondition.NotIN:
                                        objBulk.QueryWhere.AppendFormat(" pg.Name NOT IN ({0}) ", string.Join(",", arrProductGroupName));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 2:
                            // Numeric items need a positive ID; Name serves as an id list.
                            if (group.ID > 0)
                            {
                                string[] arrGroupId = new string[0];
                                if (!string.IsNullOrEmpty(group.Name)) arrGroupId = ToSqlNumbers(group.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries));
                                switch (itemCondition.NumericCondition)
                                {
                                    case FacetNumericCondition.Equal:
                                        // Equal uses the list when present, otherwise ID.
                                        objBulk.QueryWhere.AppendFormat(" pg.ID IN ({0}) ", (arrGroupId.Length > 0 ? string.Join(",", arrGroupId) : Common.Utility.ToString(group.ID)));
                                        break;
                                    case FacetNumericCondition.GreaterThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" pg.ID >= {0} ", group.ID);
                                        break;
                                    case FacetNumericCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" pg.ID <= {0} ", group.ID);
                                        break;
                                    case FacetNumericCondition.Range:
                                        if (arrGroupId.Length == 0) arrGroupId = new[] { Common.Utility.ToString(group.ID) };
                                        objBulk.QueryWhere.AppendFormat(" pg.ID between {0} AND {1} ", arrGroupId[0], (arrGroupId.Length > 1 ? arrGroupId[1] : arrGroupId[0]));
                                        break;
                                    case FacetNumericCondition.NotEqual:
                                        // Unlike catalog, hierarchy and category, any non-empty
                                        // list replaces ID here, even a single entry.
                                        objBulk.QueryWhere.AppendFormat(" pg.ID NOT IN ({0}) ", (arrGroupId.Length > 0 ? string.Join(",", arrGroupId) : Common.Utility.ToString(group.ID)));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 3:
                            if (group.CreatedOn != null)
                            {
                                // Group dates compare pg.CreatedOn from midnight of the given day.
                                DateTime pgCreateDate = new DateTime(group.CreatedOn.Value.Year, group.CreatedOn.Value.Month, group.CreatedOn.Value.Day, 0, 0, 0);
                                DateTime? pgCreateDateTo = null;
                                switch (itemCondition.DateCondition)
                                {
                                    case FacetDateCondition.Between:
                                        pgCreateDateTo = pgCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        objBulk.QueryWhere.AppendFormat(" pg.CreatedOn >= '{0}' AND pg.CreatedOn <= '{1}' ", pgCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), pgCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" pg.CreatedOn <= '{0}' ", pgCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.GreaterThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" pg.CreatedOn >= '{0}' ", pgCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.RANGE:
                                        if (group.ModifiedOn != null)
                                        {
                                            // RANGE ends at 23:59:59 on ModifiedOn's day.
                                            pgCreateDateTo = new DateTime(group.ModifiedOn.Value.Year, group.ModifiedOn.Value.Month, group.ModifiedOn.Value.Day, 23, 59, 59);
                                        }
                                        else
                                        {
                                            pgCreateDateTo = pgCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        }
                                        objBulk.QueryWhere.AppendFormat(" pg.CreatedOn >= '{0}' AND pg.CreatedOn <= '{1}' ", pgCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), pgCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    objBulk.QueryWhere.Append(" ) ");
                    if (i < (currentFacet.ProductGroups.Length - 1))
                    {
                        objBulk.QueryWhere.AppendFormat(" {0} ", (currentFacet.ItemLogicalConjuction[i] == BooleanCondition.AND ? "and" : "or"));
                    }
                }
                objBulk.QueryWhere.Append("\n ) ");
            }
            return this;
        }
        /// <summary>
        /// Wheres the product discount group.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory WhereProductDiscountGroup()
        {
            // The clauses name pdg, joined through prefdisg by the product chain.
            int usings = (int)Using.ProductDiscountGroup;
            int facetIndex = Array.IndexOf(objBulk.Facets, currentFacet);
            // ProductDiscountGroups has to match the condition arrays in length and be non-empty.
            if ((objBulk.AllWhereEnum & usings) == usings && currentFacet.ProductDiscountGroups != null && currentFacet.ItemCondition != null
                && currentFacet.ItemLogicalConjuction != null
                && currentFacet.ProductDiscountGroups.Length == currentFacet.ItemCondition.Length && currentFacet.ItemCondition.Length == currentFacet.ItemLogicalConjuction.Length
                && currentFacet.ProductDiscountGroups.Length > 0)
            {
                objBulk.AllWhereEnum -= (int)Using.ProductDiscountGroup;
                objBulk.QueryWhere.AppendFormat(" {0} ", ((facetIndex == 0 || (facetIndex > 0 && objBulk.Facets[facetIndex - 1].LogicalConjuction == BooleanCondition.AND)) ? "\n \t  AND" : "\n \t  OR"));
                objBulk.QueryWhere.Append("\n ( ");
                for (int i = 0; i < currentFacet.ProductDiscountGroups.Length; i++)
                {
                    objBulk.QueryWhere.Append("\n\t ( ");
                    var discountGroup = currentFacet.ProductDiscountGroups[i];
                    var itemCondition = currentFacet.ItemCondition[i];
                    // 1, 2 or 3 selects string, numeric or date handling.
                    int selectedCondition = SelectedCondition(itemCondition);
                    switch (selectedCondition)
                    {
                        case 1:
                            if (!string.IsNullOrEmpty(discountGroup.Name))
                            {
                                var arrDiscountGroupName = discountGroup.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries);
                                // Pieces are trimmed except for IN.
                                arrDiscountGroupName = arrDiscountGroupName.Select(x => string.Format("'{0}'", EscapeSql(itemCondition.StringCondition != FacetStringCondition.IN ? x.Trim() : x))).ToArray();
                                switch (itemCondition.StringCondition)
                                {
                                    case FacetStringCondition.ContainsIn:
                                        objBulk.QueryWhere.AppendFormat(" pdg.Name LIKE '%{0}%' ", EscapeSql(discountGroup.Name));
                                        break;
                                    case FacetStringCondition.IN:
                                        objBulk.QueryWhere.AppendFormat(" pdg.Name IN ({0}) ", string.Join(",", arrDiscountGroupName));
                                        break;
                                    case FacetStringCondition.StartsWith:
                                        objBulk.QueryWhere.AppendFormat(" pdg.Name LIKE'{0}%' ", EscapeSql(discountGroup.Name));
                                        break;
                                    case FacetStringCondition.EndsWith:
                                        objBulk.QueryWhere.AppendFormat(" pdg.Name LIKE'%{0}' ", EscapeSql(discountGroup.Name));
                                        break;
                                    case FacetStringCondition.Range:
                                        // Discount group names compare as text with inclusive
                                        // bounds.
                                        objBulk.QueryWhere.AppendFormat(" pdg.Name >= {0} AND  pdg.Name <= {1}  ", arrDiscountGroupName[0], (arrDiscountGroupName.Length > 1 ? arrDiscountGroupName[1] : arrDiscountGroupName[0]));
                                        break;
                                    case FacetStringCondition.NotIN:
                                        objBulk.QueryWhere.AppendFormat(" pdg.Name NOT IN ({0}) ", string.Join(",", arrDiscountGroupName));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 2:
                            if (discountGroup.ID > 0)
                            {
                                string[] arrDiscountGroupId = new string[0];
                                // Name is read as a comma list of ids, non-numbers becoming NULL.
                                if (!string.IsNullOrEmpty(discountGroup.Name)) arrDiscountGroupId = ToSqlNumbers(discountGroup.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries));
                                switch (itemCondition.NumericCondition)
                                {
                                    case FacetNumericCondition.Equal:
                                        // ID 6 with Name "6,11" gives pdg.ID IN (6,11).
                                        objBulk.QueryWhere.AppendFormat(" pdg.ID IN ({0}) ", (arrDiscountGroupId.Length > 0 ? string.Join(",", arrDiscountGroupId) : Common.Utility.ToString(discountGroup.ID)));
                                        break;
                                    case FacetNumericCondition.GreaterThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" pdg.ID >= {0} ", discountGroup.ID);
                                        break;
                                    case FacetNumericCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" pdg.ID <= {0} ", discountGroup.ID);
                                        break;
                                    case FacetNumericCondition.Range:
                                        if (arrDiscountGroupId.Length == 0) arrDiscountGroupId = new[] { Common.Utility.ToString(discountGroup.ID) };
                                        objBulk.QueryWhere.AppendFormat(" pdg.ID between {0} AND {1} ", arrDiscountGroupId[0], (arrDiscountGroupId.Length > 1 ? arrDiscountGroupId[1] : arrDiscountGroupId[0]));
                                        break;
                                    case FacetNumericCondition.NotEqual:
                                        // Any non-empty list replaces ID.
                                        objBulk.QueryWhere.AppendFormat(" pdg.ID NOT IN ({0}) ", (arrDiscountGroupId.Length > 0 ? string.Join(",", arrDiscountGroupId) : Common.Utility.ToString(discountGroup.ID)));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 3:
                            if (discountGroup.CreatedOn != null)
                            {
                                // Dates compare pdg.CreatedOn.
                                DateTime pdgCreateDate = new DateTime(discountGroup.CreatedOn.Value.Year, discountGroup.CreatedOn.Value.Month, discountGroup.CreatedOn.Value.Day, 0, 0, 0);
                                DateTime? pdgCreateDateTo = null;
                                switch (itemCondition.DateCondition)
                                {
                                    case FacetDateCondition.Between:
                                        pdgCreateDateTo = pdgCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        objBulk.QueryWhere.AppendFormat(" pdg.CreatedOn >= '{0}' AND pdg.CreatedOn <= '{1}' ", pdgCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), pdgCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" pdg.CreatedOn <= '{0}' ", pdgCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.GreaterThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" pdg.CreatedOn >= '{0}' ", pdgCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.RANGE:
                                        if (discountGroup.ModifiedOn != null)
                                        {
                                            // End of ModifiedOn's day.
                                            pdgCreateDateTo = new DateTime(discountGroup.ModifiedOn.Value.Year, discountGroup.ModifiedOn.Value.Month, discountGroup.ModifiedOn.Value.Day, 23, 59, 59);
                                        }
                                        else
                                        {
                                            pdgCreateDateTo = pdgCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        }
                                        objBulk.QueryWhere.AppendFormat(" pdg.CreatedOn >= '{0}' AND pdg.CreatedOn <= '{1}' ", pdgCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), pdgCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    objBulk.QueryWhere.Append(" ) ");
                    if (i < (currentFacet.ProductDiscountGroups.Length - 1))
                    {
                        // Item conjunctions as in WhereCatalog.
                        objBulk.QueryWhere.AppendFormat(" {0} ", (currentFacet.ItemLogicalConjuction[i] == BooleanCondition.AND ? "and" : "or"));
                    }
                }
                objBulk.QueryWhere.Append("\n ) ");
            }
            return this;
        }
        /// <summary>
        /// Wheres the product class.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory WhereProductClass()
        {
            // The clauses name pcls, joined through prefcls.
            int usings = (int)Using.ProductClass;
            int facetIndex = Array.IndexOf(objBulk.Facets, currentFacet);
            // ProductClasses has to match the condition arrays in length and be non-empty.
            if ((objBulk.AllWhereEnum & usings) == usings && currentFacet.ProductClasses != null && currentFacet.ItemCondition != null
                && currentFacet.ItemLogicalConjuction != null
                && currentFacet.ProductClasses.Length == currentFacet.ItemCondition.Length && currentFacet.ItemCondition.Length == currentFacet.ItemLogicalConjuction.Length
                && currentFacet.ProductClasses.Length > 0)
            {
                objBulk.AllWhereEnum -= (int)Using.ProductClass;
                objBulk.QueryWhere.AppendFormat(" {0} ", ((facetIndex == 0 || (facetIndex > 0 && objBulk.Facets[facetIndex - 1].LogicalConjuction == BooleanCondition.AND)) ? "\n \t  AND" : "\n \t  OR"));
                objBulk.QueryWhere.Append("\n ( ");
                for (int i = 0; i < currentFacet.ProductClasses.Length; i++)
                {
                    objBulk.QueryWhere.Append("\n\t ( ");
                    var cls = currentFacet.ProductClasses[i];
                    var itemCondition = currentFacet.ItemCondition[i];
                    // String, numeric or date handling, chosen as elsewhere.
                    switch (SelectedCondition(itemCondition))
                    {
                        case 1:
                            if (!string.IsNullOrEmpty(cls.Name))
                            {
                                var arrProdctClassName = cls.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries);
                                // Pieces are trimmed except for IN.
                                arrProdctClassName = arrProdctClassName.Select(x => string.Format("'{0}'", EscapeSql(itemCondition.StringCondition != FacetStringCondition.IN ? x.Trim() : x))).ToArray();
                                switch (itemCondition.StringCondition)
                                {
                                    case FacetStringCondition.ContainsIn:
                                        objBulk.QueryWhere.AppendFormat(" pcls.Name LIKE '%{0}%' ", EscapeSql(cls.Name));
                                        break;
                                    case FacetStringCondition.IN:
                                        objBulk.QueryWhere.AppendFormat(" pcls.Name IN ({0}) ", string.Join(",", arrProdctClassName));
                                        break;
                                    case FacetStringCondition.StartsWith:
                                        objBulk.QueryWhere.AppendFormat(" pcls.Name LIKE'{0}%' ", EscapeSql(cls.Name));
                                        break;
                                    case FacetStringCondition.EndsWith:
                                        objBulk.QueryWhere.AppendFormat(" pcls.Name LIKE'%{0}' ", EscapeSql(cls.Name));
                                        break;
                                    case FacetStringCondition.Range:
                                        // Class names compare as text with inclusive bounds.
                                        objBulk.QueryWhere.AppendFormat(" pcls.Name >= {0} AND  pcls.Name <= {1}  ", arrProdctClassName[0], (arrProdctClassName.Length > 1 ? arrProdctClassName[1] : arrProdctClassName[0]));
                                        break;
                                    case FacetStringCondition.NotIN:
                                        objBulk.QueryWhere.AppendFormat(" pcls.Name NOT IN ({0}) ", string.Join(",", arrProdctClassName));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 2:
                            // Numeric items need a positive ID.
                            if (cls.ID > 0)
                            {
                                string[] arrClassId = new string[0];
                                if (!string.IsNullOrEmpty(cls.Name)) arrClassId = ToSqlNumbers(cls.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries));
                                switch (itemCondition.NumericCondition)
                                {
                                    case FacetNumericCondition.Equal:
                                        // List when present, otherwise ID.
                                        objBulk.QueryWhere.AppendFormat(" pcls.ID IN ({0}) ", (arrClassId.Length > 0 ? string.Join(",", arrClassId) : Common.Utility.ToString(cls.ID)));
                                        break;
                                    case FacetNumericCondition.GreaterThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" pcls.ID >= {0} ", cls.ID);
                                        break;
                                    case FacetNumericCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" pcls.ID <= {0} ", cls.ID);
                                        break;
                                    case FacetNumericCondition.Range:
                                        if (arrClassId.Length == 0) arrClassId = new[] { Common.Utility.ToString(cls.ID) };
                                        objBulk.QueryWhere.AppendFormat(" pcls.ID between {0} AND {1} ", arrClassId[0], (arrClassId.Length > 1 ? arrClassId[1] : arrClassId[0]));
                                        break;
                                    case FacetNumericCondition.NotEqual:
                                        // Any non-empty list replaces ID.
                                        objBulk.QueryWhere.AppendFormat(" pcls.ID NOT IN ({0}) ", (arrClassId.Length > 0 ? string.Join(",", arrClassId) : Common.Utility.ToString(cls.ID)));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 3:
                            if (cls.CreatedOn != null)
                            {
                                // Dates compare pcls.CreatedOn.
                                DateTime pclsCreateDate = new DateTime(cls.CreatedOn.Value.Year, cls.CreatedOn.Value.Month, cls.CreatedOn.Value.Day, 0, 0, 0);
                                DateTime? pclsCreateDateTo = null;
                                switch (itemCondition.DateCondition)
                                {
                                    case FacetDateCondition.Between:
                                        pclsCreateDateTo = pclsCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        objBulk.QueryWhere.AppendFormat(" pcls.CreatedOn >= '{0}' AND pcls.CreatedOn <= '{1}' ", pclsCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), pclsCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" pcls.CreatedOn <= '{0}' ", pclsCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.GreaterThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" pcls.CreatedOn >= '{0}' ", pclsCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.RANGE:
                                        if (cls.ModifiedOn != null)
                                        {
                                            // End of ModifiedOn's day.
                                            pclsCreateDateTo = new DateTime(cls.ModifiedOn.Value.Year, cls.ModifiedOn.Value.Month, cls.ModifiedOn.Value.Day, 23, 59, 59);
                                        }
                                        else
                                        {
                                            pclsCreateDateTo = pclsCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        }
                                        objBulk.QueryWhere.AppendFormat(" pcls.CreatedOn >= '{0}' AND pcls.CreatedOn <= '{1}' ", pclsCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), pclsCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    objBulk.QueryWhere.Append(" ) ");
                    if (i < (currentFacet.ProductClasses.Length - 1))
                    {
                        // Item conjunctions as in WhereCatalog.
                        objBulk.QueryWhere.AppendFormat(" {0} ", (currentFacet.ItemLogicalConjuction[i] == BooleanCondition.AND ? "and" : "or"));
                    }
                }
                objBulk.QueryWhere.Append("\n ) ");
            }
            return this;
        }
        /// <summary>
        /// Wheres the product family.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory WhereProductFamily()
        {
            // The clauses name fmly, joined through preffmly.
            int usings = (int)Using.ProductFamily;
            int facetIndex = Array.IndexOf(objBulk.Facets, currentFacet);
            // ProductFamilies has to match the condition arrays in length and be non-empty.
            if ((objBulk.AllWhereEnum & usings) == usings && currentFacet.ProductFamilies != null && currentFacet.ItemCondition != null
                && currentFacet.ItemLogicalConjuction != null
                && currentFacet.ProductFamilies.Length == currentFacet.ItemCondition.Length && currentFacet.ItemCondition.Length == currentFacet.ItemLogicalConjuction.Length
                && currentFacet.ProductFamilies.Length > 0)
            {
                objBulk.AllWhereEnum -= (int)Using.ProductFamily;
                objBulk.QueryWhere.AppendFormat(" {0} ", ((facetIndex == 0 || (facetIndex > 0 && objBulk.Facets[facetIndex - 1].LogicalConjuction == BooleanCondition.AND)) ? "\n \t  AND" : "\n \t  OR"));
                objBulk.QueryWhere.Append("\n ( ");
                for (int i = 0; i < currentFacet.ProductFamilies.Length; i++)
                {
                    objBulk.QueryWhere.Append("\n\t ( ");
                    var fly = currentFacet.ProductFamilies[i];
                    var itemCondition = currentFacet.ItemCondition[i];
                    switch (SelectedCondition(itemCondition))
                    {
                        case 1:
                            if (!string.IsNullOrEmpty(fly.Name))
                            {
                                // Name can hold several comma-separated family names.
                                var arrProductFamilyName = fly.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries);
                                arrProductFamilyName = arrProductFamilyName.Select(x => string.Format("'{0}'", EscapeSql(itemCondition.StringCondition != FacetStringCondition.IN ? x.Trim() : x))).ToArray();
                                switch (itemCondition.StringCondition)
                                {
                                    case FacetStringCondition.ContainsIn:
                                        objBulk.QueryWhere.AppendFormat(" fmly.Name LIKE '%{0}%' ", EscapeSql(fly.Name));
                                        break;
                                    case FacetStringCondition.IN:
                                        objBulk.QueryWhere.AppendFormat(" fmly.Name IN ({0}) ", string.Join(",", arrProductFamilyName));
                                        break;
                                    case FacetStringCondition.StartsWith:
                                        objBulk.QueryWhere.AppendFormat(" fmly.Name LIKE'{0}%' ", EscapeSql(fly.Name));
                                        break;
                                    case FacetStringCondition.EndsWith:
                                        objBulk.QueryWhere.AppendFormat(" fmly.Name LIKE'%{0}' ", EscapeSql(fly.Name));
                                        break;
                                    case FacetStringCondition.Range:
                                        // Family names compare as text with inclusive bounds.
                                        objBulk.QueryWhere.AppendFormat(" fmly.Name >= {0} AND  fmly.Name <= {1}  ", arrProductFamilyName[0], (arrProductFamilyName.Length > 1 ? arrProductFamilyName[1] : arrProductFamilyName[0]));
                                        break;
                                    case FacetStringCondition.NotIN:
                                        objBulk.QueryWhere.AppendFormat(" fmly.Name NOT IN ({0}) ", string.Join(",", arrProductFamilyName));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 2:
                            // Numeric items need a positive ID.
                            if (fly.ID > 0)
                            {
                                string[] arrFamilyId = new string[0];
                                if (!string.IsNullOrEmpty(fly.Name)) arrFamilyId = ToSqlNumbers(fly.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries));
                                switch (itemCondition.NumericCondition)
                                {
                                    case FacetNumericCondition.Equal:
                                        // ID 2 with Name "2,5" gives fmly.ID IN (2,5).
                                        objBulk.QueryWhere.AppendFormat(" fmly.ID IN ({0}) ", (arrFamilyId.Length > 0 ? string.Join(",", arrFamilyId) : Common.Utility.ToString(fly.ID)));
                                        break;
                                    case FacetNumericCondition.GreaterThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" fmly.ID >= {0} ", fly.ID);
                                        break;
                                    case FacetNumericCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" fmly.ID <= {0} ", fly.ID);
                                        break;
                                    case FacetNumericCondition.Range:
                                        if (arrFamilyId.Length == 0) arrFamilyId = new[] { Common.Utility.ToString(fly.ID) };
                                        objBulk.QueryWhere.AppendFormat(" fmly.ID between {0} AND {1} ", arrFamilyId[0], (arrFamilyId.Length > 1 ? arrFamilyId[1] : arrFamilyId[0]));
                                        break;
                                    case FacetNumericCondition.NotEqual:
                                        // Any non-empty list replaces ID.
                                        objBulk.QueryWhere.AppendFormat(" fmly.ID NOT IN ({0}) ", (arrFamilyId.Length > 0 ? string.Join(",", arrFamilyId) : Common.Utility.ToString(fly.ID)));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 3:
                            if (fly.CreatedOn != null)
                            {
                                // Dates compare fmly.CreatedOn.
                                DateTime fmlyCreateDate = new DateTime(fly.CreatedOn.Value.Year, fly.CreatedOn.Value.Month, fly.CreatedOn.Value.Day, 0, 0, 0);
                                DateTime? fmlyCreateDateTo = null;
                                switch (itemCondition.DateCondition)
                                {
                                    case FacetDateCondition.Between:
                                        fmlyCreateDateTo = fmlyCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        objBulk.QueryWhere.AppendFormat(" fmly.CreatedOn >= '{0}' AND fmly.CreatedOn <= '{1}' ", fmlyCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), fmlyCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" fmly.CreatedOn <= '{0}' ", fmlyCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.GreaterThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" fmly.CreatedOn >= '{0}' ", fmlyCreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    case FacetDateCondition.RANGE:
                                        if (fly.ModifiedOn != null)
                                        {
                                            // End of ModifiedOn's day.
                                            fmlyCreateDateTo = new DateTime(fly.ModifiedOn.Value.Year, fly.ModifiedOn.Value.Month, fly.ModifiedOn.Value.Day, 23, 59, 59);
                                        }
                                        else
                                        {
                                            fmlyCreateDateTo = fmlyCreateDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                                        }
                                        objBulk.QueryWhere.AppendFormat(" fmly.CreatedOn >= '{0}' AND fmly.CreatedOn <= '{1}' ", fmlyCreateDate.ToString("yyyy-MM-dd HH:mm:ss"), fmlyCreateDateTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    objBulk.QueryWhere.Append(" ) ");
                    if (i < (currentFacet.ProductFamilies.Length - 1))
                    {
                        objBulk.QueryWhere.AppendFormat(" {0} ", (currentFacet.ItemLogicalConjuction[i] == BooleanCondition.AND ? "and" : "or"));
                    }
                }
                objBulk.QueryWhere.Append("\n ) ");
            }
            return this;
        }
        /// <summary>
        /// Wheres the type of the product.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory WhereProductType()
        {
            // The clauses name ptyp, joined directly on p.ProductTypeID.
            int usings = (int)Using.ProductType;
            int facetIndex = Array.IndexOf(objBulk.Facets, currentFacet);
            // ProductTypes has to match the condition arrays in length and be non-empty.
            if ((objBulk.AllWhereEnum & usings) == usings && currentFacet.ProductTypes != null && currentFacet.ItemCondition != null
                && currentFacet.ItemLogicalConjuction != null
                && currentFacet.ProductTypes.Length == currentFacet.ItemCondition.Length && currentFacet.ItemCondition.Length == currentFacet.ItemLogicalConjuction.Length
                && currentFacet.ProductTypes.Length > 0)
            {
                objBulk.AllWhereEnum -= (int)Using.ProductType;
                objBulk.QueryWhere.AppendFormat(" {0} ", ((facetIndex == 0 || (facetIndex > 0 && objBulk.Facets[facetIndex - 1].LogicalConjuction == BooleanCondition.AND)) ? "\n \t  AND" : "\n \t  OR"));
                objBulk.QueryWhere.Append("\n ( ");
                for (int i = 0; i < currentFacet.ProductTypes.Length; i++)
                {
                    objBulk.QueryWhere.Append("\n\t ( ");
                    var typ = currentFacet.ProductTypes[i];
                    var itemCondition = currentFacet.ItemCondition[i];
                    // Only string and numeric cases exist for types; there is no date branch.
                    switch (SelectedCondition(itemCondition))
                    {
                        case 1:
                            if (!string.IsNullOrEmpty(typ.Name))
                            {
                                var arrProductTypeName = typ.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries);
                                // Pieces are trimmed except for IN.
                                arrProductTypeName = arrProductTypeName.Select(x => string.Format("'{0}'", EscapeSql(itemCondition.StringCondition != FacetStringCondition.IN ? x.Trim() : x))).ToArray();
                                switch (itemCondition.StringCondition)
                                {
                                    case FacetStringCondition.ContainsIn:
                                        objBulk.QueryWhere.AppendFormat(" ptyp.Name LIKE '%{0}%' ", EscapeSql(typ.Name));
                                        break;
                                    case FacetStringCondition.IN:
                                        objBulk.QueryWhere.AppendFormat(" ptyp.Name IN ({0}) ", string.Join(",", arrProductTypeName));
                                        break;
                                    case FacetStringCondition.StartsWith:
                                        objBulk.QueryWhere.AppendFormat(" ptyp.Name LIKE'{0}%' ", EscapeSql(typ.Name));
                                        break;
                                    case FacetStringCondition.EndsWith:
                                        objBulk.QueryWhere.AppendFormat(" ptyp.Name LIKE'%{0}' ", EscapeSql(typ.Name));
                                        break;
                                    case FacetStringCondition.Range:
                                        // Type names compare as text with inclusive bounds.
                                        objBulk.QueryWhere.AppendFormat(" ptyp.Name >= {0} AND  ptyp.Name <= {1}  ", arrProductTypeName[0], (arrProductTypeName.Length > 1 ? arrProductTypeName[1] : arrProductTypeName[0]));
                                        break;
                                    case FacetStringCondition.NotIN:
                                        objBulk.QueryWhere.AppendFormat(" ptyp.Name NOT IN ({0}) ", string.Join(",", arrProductTypeName));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case 2:
                            // Numeric items need a positive ID.
                            if (typ.ID > 0)
                            {
                                string[] arrTypeId = new string[0];
                                if (!string.IsNullOrEmpty(typ.Name)) arrTypeId = ToSqlNumbers(typ.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries));
                                switch (itemCondition.NumericCondition)
                                {
                                    case FacetNumericCondition.Equal:
                                        // List when present, otherwise ID.
                                        objBulk.QueryWhere.AppendFormat(" ptyp.ID IN ({0}) ", (arrTypeId.Length > 0 ? string.Join(",", arrTypeId) : Common.Utility.ToString(typ.ID)));
                                        break;
                                    case FacetNumericCondition.GreaterThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" ptyp.ID >= {0} ", typ.ID);
                                        break;
                                    case FacetNumericCondition.LessThanEqual:
                                        objBulk.QueryWhere.AppendFormat(" ptyp.ID <= {0} ", typ.ID);
                                        break;
                                    case FacetNumericCondition.Range:
                                        if (arrTypeId.Length == 0) arrTypeId = new[] { Common.Utility.ToString(typ.ID) };
                                        objBulk.QueryWhere.AppendFormat(" ptyp.ID between {0} AND {1} ", arrTypeId[0], (arrTypeId.Length > 1 ? arrTypeId[1] : arrTypeId[0]));
                                        break;
                                    case FacetNumericCondition.NotEqual:
                                        // Any non-empty list replaces ID.
                                        objBulk.QueryWhere.AppendFormat(" ptyp.ID NOT IN ({0}) ", (arrTypeId.Length > 0 ? string.Join(",", arrTypeId) : Common.Utility.ToString(typ.ID)));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    objBulk.QueryWhere.Append(" ) ");
                    if (i < (currentFacet.ProductTypes.Length - 1))
                    {
                        // Item conjunctions as in WhereCatalog.
                        objBulk.QueryWhere.AppendFormat(" {0} ", (currentFacet.ItemLogicalConjuction[i] == BooleanCondition.AND ? "and" : "or"));
                    }
                }
                objBulk.QueryWhere.Append("\n ) ");
            }
            return this;
        }
        /// <summary>
        /// Wheres the supplier.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory WhereSupplier()
        {
            // The flag is the facet's whole Using, so the checks and the switch below work on the
            // exact value the facet carries.
            int usings = (int)currentFacet.Using;
            int facetIndex = Array.IndexOf(objBulk.Facets, currentFacet);

            // Only the two condition arrays are compared with each other; the item count comes
            // from the array chosen below.
            if ((objBulk.AllWhereEnum & usings) == usings && currentFacet.ItemCondition != null
                && currentFacet.ItemLogicalConjuction != null
                && currentFacet.ItemCondition.Length == currentFacet.ItemLogicalConjuction.Length)
            {
                // The clause opens when any of Suppliers, SuppliersPartNos or Locations has
                // entries.
                if (currentFacet.Suppliers.Length > 0 || currentFacet.SuppliersPartNos.Length > 0 || currentFacet.Locations.Length > 0)
                {
                    // Removing the facet's own flag means only the first facet with this exact
                    // flag adds a clause.
                    objBulk.AllWhereEnum -= usings;
                    objBulk.QueryWhere.AppendFormat(" {0} ", ((facetIndex == 0 || (facetIndex > 0 && objBulk.Facets[facetIndex - 1].LogicalConjuction == BooleanCondition.AND))
                                                    ? "\n \t  AND" : "\n \t  OR"));
                    objBulk.QueryWhere.Append("\n ( ");
                    var batchLength = 0;
                    var prefix = string.Empty;
                    var concatBy = "Name";
                    var returnField = "ID";

                    // Picks the item array, the table alias and the text column; concatBy stays
                    // Name except for part numbers.
                    switch (usings)
                    {
                        case (int)Using.ProductSupplier:
                            batchLength = currentFacet.Suppliers.Length;
                            prefix = "supp";
                            break;
                        case (int)Using.ProductSupplierPartNo:
                            batchLength = currentFacet.SuppliersPartNos.Length;
                            prefix = "psupppartno";
                            // Part numbers are matched on psupppartno.PartNo.
                            concatBy = "PartNo";
                            break;
                        case (int)Using.ProductLocation:
                            batchLength = currentFacet.Locations.Length;
                            prefix = "loc";
                            break;
                        default:
                            break;
                    }
                    for (int i = 0; i < batchLength; i++)
                    {
                        objBulk.QueryWhere.Append("\n\t ( ");
                        var itemName = string.Empty;
                        var itemId = string.Empty;
                        // dynamic because the three arrays hold different element types; Name,
                        // PartNo and ID are bound at run time, so a renamed member fails only when
                        // this line executes.
                        dynamic individualSupplier = null;

                        switch (usings)
                        {
                            case (int)Using.ProductSupplier:
                                individualSupplier = currentFacet.Suppliers[i];
                                itemName = individualSupplier.Name;
                                // For suppliers and locations the id list is read from Name, as in
                                // the other Where methods.
                                itemId = individualSupplier.Name;
                                break;
                            case (int)Using.ProductSupplierPartNo:
                                individualSupplier = currentFacet.SuppliersPartNos[i];
                                // Part numbers leave itemId empty, so the numeric branch below is
                                // skipped for them.
                                itemName = individualSupplier.PartNo;
                                break;
                            case (int)Using.ProductLocation:
                                individualSupplier = currentFacet.Locations[i];
                                itemName = individualSupplier.Name;
                                itemId = individualSupplier.Name;
                                break;
                            default:
                                break;
                        }
                        // Conditions are indexed by the same position as the items.
                        var itemCondition = currentFacet.ItemCondition[i];

                        switch (SelectedCondition(itemCondition))
                        {
                            case 1:
                                if (!string.IsNullOrEmpty(itemName))
                                {
                                    var arrProductTypeName = itemName.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries);
                                    arrProductTypeName = arrProductTypeName.Select(x => string.Format("'{0}'", EscapeSql(itemCondition.StringCondition != FacetStringCondition.IN ? x.Trim() : x))).ToArray();

                                    switch (itemCondition.StringCondition)
                                    {
                                        case FacetStringCondition.ContainsIn:
                                            // With prefix supp and concatBy Name, StartsWith on Ac
                                            // gives supp.Name LIKE 'Ac%'.
                                            objBulk.QueryWhere.AppendFormat(" {1}.{2} LIKE '%{0}%' ", EscapeSql(itemName), prefix, concatBy);
                                            break;
                                        case FacetStringCondition.IN:
                                            objBulk.QueryWhere.AppendFormat(" {1}.{2} IN ({0}) ", string.Join(",", arrProductTypeName), prefix, concatBy);
                                            break;
                                        case FacetStringCondition.StartsWith:
                                            objBulk.QueryWhere.AppendFormat(" {1}.{2} LIKE '{0}%' ", EscapeSql(itemName), prefix, concatBy);
                                            break;
                                        case FacetStringCondition.EndsWith:
                                            objBulk.QueryWhere.AppendFormat(" {1}.{2} LIKE '%{0}' ", EscapeSql(itemName), prefix, concatBy);
                                            break;
                                        case FacetStringCondition.Range:
                                            // Bounds are quoted pieces compared as text.
                                            objBulk.QueryWhere.AppendFormat(" {2}.{3} >= {0} AND  {2}.{3} <= {1} ",
                                                arrProductTypeName[0],
                                                (arrProductTypeName.Length > 1 ? arrProductTypeName[1] : arrProductTypeName[0]), prefix, concatBy);
                                            break;
                                        case FacetStringCondition.NotIN:
                                            objBulk.QueryWhere.AppendFormat(" {1}.{2} NOT IN ({0}) ", string.Join(",", arrProductTypeName), prefix, concatBy);
                                            break;
                                        default:
                                            break;
                                    }

                                }
                                break;
                            case 2:
                                if (!string.IsNullOrEmpty(itemId))
                                {
                                    // Name parsed into numeric ids; non-numbers become NULL.
                                    string[] arrItemId = individualSupplier.Name.Split(splitUsing, StringSplitOptions.RemoveEmptyEntries);
                                    arrItemId = ToSqlNumbers(arrItemId);

                                    switch (itemCondition.NumericCondition)
                                    {
                                        case FacetNumericCondition.Equal:
                                            // List when present, otherwise the item's ID.
                                            objBulk.QueryWhere.AppendFormat(" {1}.{2} IN ({0}) ", (arrItemId.Length > 0 ? string.Join(",", arrItemId) : Common.Utility.ToString(individualSupplier.ID)), prefix, returnField);
                                            break;
                                        case FacetNumericCondition.GreaterThanEqual:
                                            objBulk.QueryWhere.AppendFormat(" {1}.{2} >= {0} ", individualSupplier.ID, prefix, returnField);
                                            break;
                                        case FacetNumericCondition.LessThanEqual:
                                            objBulk.QueryWhere.AppendFormat(" {1}.{2} <= {0} ", individualSupplier.ID, prefix, returnField);
                                            break;
                                        case FacetNumericCondition.Range:
                                            // Range writes nothing when the list is empty; a
                                            // single entry serves as both bounds.
                                            if (arrItemId.Length > 0)
                                                objBulk.QueryWhere.AppendFormat(" {2}.{3} between {0} AND {1} ", arrItemId[0], (arrItemId.Length > 1 ? arrItemId[1] : arrItemId[0]), prefix, returnField);
                                            break;
                                        case FacetNumericCondition.NotEqual:
                                            objBulk.QueryWhere.AppendFormat(" {1}.{2} NOT IN ({0}) ", (arrItemId.Length > 0 ? string.Join(",", arrItemId) : Common.Utility.ToString(individualSupplier.ID)), prefix, returnField);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        objBulk.QueryWhere.Append(" ) ");
                        if (i < (batchLength - 1))
                        {
                            // Item conjunctions as in WhereCatalog.
                            objBulk.QueryWhere.AppendFormat(" {0} ", (currentFacet.ItemLogicalConjuction[i] == BooleanCondition.AND ? "and" : "or"));
                        }
                    }
                    objBulk.QueryWhere.Append("\n ) ");
                }

            }
            return this;
        }
        /// <summary>
        /// Wheres the user.
        /// </summary>
        /// <returns></returns>
        private BulkSearchQueryFactory WhereUser(string _columnName = null)
        {
            int usings = (int)Using.USERINFO;

            // Needs the flag, a base alias, a positive UserID and a non-empty Permission; without
            // any of them the query gets no permission filter.
            if ((objBulk.AllWhereEnum & usings) == usings && (!string.IsNullOrEmpty(tableAlies)) && objBulk.UserID > 0 && !string.IsNullOrEmpty(objBulk.Permission))
            {
                // The insertion point is "\n where".Length, which is 7, right after where in the
                // text BuildQueryCategory or BuildQueryProduct started: "\n where 1 = 1 ..."
                // becomes "\n where ( 1 = 1 ..." and the appended "\n ) " closes it.
                objBulk.AllWhereEnum -= usings;
                // The earlier clause is closed in parentheses after "where" and this filter is
                // ANDed onto the whole of it, so an OR between facets cannot let rows past it.
                objBulk.QueryWhere.Insert("\n where".Length, " (").Append("\n ) ");
                // AND joins the permission test to the wrapped facet clauses.
                objBulk.QueryWhere.AppendFormat("\n \t AND");
                objBulk.QueryWhere.Append("\n ( \n\t");
                // UserID and the escaped Permission are passed as quoted text, and the base row's
                // creator column has to appear in the function's result; IN with select * needs
                // that result to have one column. With alias p, UserID 42 and Permission perm:
                // p.CreatedBy in (select * from dbo.fn_GetUserGroupbyPermission('42','perm')).
                objBulk.QueryWhere.AppendFormat("{0}.{1} in (select * from dbo.fn_GetUserGroupbyPermission('{2}','{3}'))", tableAlies, (_columnName ?? "CreatedBy"), objBulk.UserID, EscapeSql(objBulk.Permission));
                objBulk.QueryWhere.Append("\n ) ");
            }
            return this;
        }
        #endregion

        #region other operation
        /// <summary>
        /// Selecteds the condition.
        /// </summary>
        /// <param name="_itemCondition">The _item condition.</param>
        /// <returns></returns>
        private int SelectedCondition(ItemCondition _itemCondition)
        {
            // Compares the integer values of the three conditions: string wins when its value
            // exceeds the numeric one, numeric wins when it exceeds the date one, and date is the
            // fallback. Values (String 2, Numeric 0, Date 0) give 1, (0, 3, 0) give 2, and (0, 0,
            // 0) give 3; a tie between string and numeric goes on to the numeric-date test.
            int selectedCondition = (int)_itemCondition.StringCondition > (int)_itemCondition.NumericCondition ? 1 :
                                    ((int)_itemCondition.NumericCondition > (int)_itemCondition.DateCondition ? 2 : 3);
            return selectedCondition;
        }
        /// <summary>
        /// Escapes a value for use inside a quoted SQL literal.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside a quoted literal: it's becomes
            // it''s. Null stays null, which string.Format writes as empty text.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Determines whether the value is a plain number.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static bool IsNumber(string value)
        {
            decimal number;
            // NumberStyles.Float allows surrounding white space, a leading sign, a decimal point
            // and an exponent but no thousands separator, and the invariant culture fixes the
            // point as the decimal mark: "-1.5", " 7 " and "2e3" pass, "1,000" and null fail.
            return decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }
        /// <summary>
        /// Returns the value when it is a number, otherwise NULL.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static string SqlNumber(string value)
        {
            // The original text is returned, spaces and exponent included, so " 7 " goes into the
            // SQL as is; anything else becomes the literal NULL.
            return IsNumber(value) ? value : "NULL";
        }
        /// <summary>
        /// Replaces every value that is not a number by NULL.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <returns></returns>
        private static string[] ToSqlNumbers(string[] values)
        {
            // Maps each entry through SqlNumber; a null array stays null and the length is kept,
            // so index-based bounds still line up with the input pieces.
            return values == null ? null : values.Select(SqlNumber).ToArray();
        }
        #endregion

        #region test for delete
        /// <summary>
        /// Builds the query catalog.
        /// </summary>
        [Obsolete]
        private void BuildQueryCatalog()
        {
            Using usingColumn = Using.Catalog;
            int usingC = (int)usingColumn;
            // Marks core.Catalog as the base table. These builders set neither a base table in
            // QueryJoins nor tableAlies, so their AppendUser and WhereUser calls add nothing
            // unless tableAlies was set earlier.
            objBulk.AddedJoin += usingC;
            AppendColumns((usingColumn));
            objBulk.QueryWhere = new StringBuilder("\n where 1 = 1 ");

            if (objBulk.Usings > 0)
            {
                foreach (var item in objBulk.Facets)
                {
                    currentFacet = item;
                    int usings = (int)currentFacet.Using; ;
                    if ((usings & (int)Using.Catalog) == (int)Using.Catalog)
                    {
                        // Catalog is the base here, so WhereCatalog needs no join.
                        WhereCatalog();
                    }
                    if ((usings & (int)Using.Hierarchy) == (int)Using.Hierarchy)
                    {
                        // Hierarchy is reached from ca: cah on cah.CatalogID, then h on
                        // cah.hierarchyid.
                        AppendCatalogRefHierarchyForCatalog().AppendHierarchyForCatalog().AppendColumns((Using.Hierarchy)).WhereHierarchy();
                    }
                }
            }
            // The user link and permission filter read the createby column of the base row.
            AppendUser("createby").WhereUser("createby");
        }
        /// <summary>
        /// Builds the query hierarchy.
        /// </summary>
        [Obsolete]
        private void BuildQueryHierarchy()
        {
            Using usingColumn = Using.Hierarchy;
            int usingC = (int)usingColumn;
            // Hierarchy as the base table, marked in AddedJoin only.
            objBulk.AddedJoin += usingC;
            AppendColumns((usingColumn));
            objBulk.QueryWhere = new StringBuilder("\n where 1 = 1 ");

            if (objBulk.Usings > 0)
            {
                foreach (var item in objBulk.Facets)
                {
                    currentFacet = item;
                    int usings = (int)currentFacet.Using; ;
                    if ((usings & (int)Using.Catalog) == (int)Using.Catalog)
                    {
                        // Catalog reached from h through cah, then ca.
                        AppendCatalogRefHierarchy().AppendCatalog().AppendColumns((Using.Catalog))
                            .WhereCatalog();
                    }
                    if ((usings & (int)Using.Hierarchy) == (int)Using.Hierarchy)
                    {
                        WhereHierarchy();
                    }
                }
            }
            // User link and filter on the createby column.
            AppendUser("createby").WhereUser("createby");
        }
        /// <summary>
        /// Builds the query category attributes values.
        /// </summary>
        [Obsolete]
        private void BuildQueryCategoryAttributesValues()
        {
            Using usingColumn = Using.CategoryAttributeValue;
            int usingC = (int)usingColumn;
            objBulk.AddedJoin += usingC;
            // cav is the base; its own columns and the Attribute columns are listed first.
            AppendColumns((usingColumn)).AppendColumns((Using.Attribute));
            objBulk.QueryWhere = new StringBuilder("\n where 1 = 1 ");

            if (objBulk.Usings > 0)
            {
                foreach (var item in objBulk.Facets)
                {
                    currentFacet = item;
                    int usings = (int)currentFacet.Using;
                    if ((usings & (int)Using.Category) == (int)Using.Category)
                    {
                        // core.Category is joined from cav before the Category columns and clause.
                        AppendCategoryForCategoryAttributeValue().AppendColumns((Using.Category))
                            .WhereCategory();
                    }
                    if ((usings & (int)Using.CategoryAttributeValue) == (int)Using.CategoryAttributeValue)
                    {
                        WhereCategoryAttributeValue();
                    }
                }
            }
            // Default CreatedBy column for the user link and filter.
            AppendUser().WhereUser();
        }
        /// <summary>
        /// Builds the query product attributes values.
        /// </summary>
        [Obsolete]
        private void BuildQueryProductAttributesValues()
        {
            Using usingColumn = Using.ProductAttributeVAlue;
            int usingC = (int)usingColumn;
            objBulk.AddedJoin += usingC;
            // Attribute value and Attribute columns are listed first for a pav-based query.
            AppendColumns((usingColumn)).AppendColumns((Using.Attribute));
            objBulk.QueryWhere = new StringBuilder("\n where 1 = 1 ");
            if (objBulk.Usings > 0)
            {
                foreach (var item in objBulk.Facets)
                {
                    currentFacet = item;
                    int usings = (int)currentFacet.Using;
                    if ((usings & (int)Using.Product) == (int)Using.Product)
                    {
                        // p and attr are joined from pav before the product columns and clause.
                        AppendProductForProductAttrubuteValue().AppendColumns((Using.Product)).WhereProduct();
                    }
                    if ((usings & (int)Using.ProductAttributeVAlue) == (int)Using.ProductAttributeVAlue)
                    {
                        WhereProductAttributeValue();
                    }
                }
            }
            // Default CreatedBy column for the user link and filter.
            AppendUser().WhereUser();
        }
        /// <summary>
        /// Builds the query product group.
        /// </summary>
        [Obsolete]
        private void BuildQueryProductGroup()
        {
            Using usingColumn = Using.ProductGroup;
            int usingC = (int)usingColumn;
            objBulk.AddedJoin += usingC;
            AppendColumns((usingColumn));
            objBulk.QueryWhere = new StringBuilder("\n where 1 = 1 ");

            if (objBulk.Usings > 0)
            {
                foreach (var item in objBulk.Facets)
                {
                    currentFacet = item;
                    int usings = (int)currentFacet.Using; ;
                    if ((usings & (int)Using.Product) == (int)Using.Product)
                    {
                        // Product reached from pg through the prefpg bridge.
                        AppendProductForProductGroup().AppendColumns((Using.Product)).WhereProduct();
                    }
                    if ((usings & (int)Using.ProductGroup) == (int)Using.ProductGroup)
                    {
                        WhereProductGroup();
                    }
                }
            }
            // User link and filter on the created column.
            AppendUser("created").WhereUser("created");
        }
        /// <summary>
        /// Builds the query product discount group.
        /// </summary>
        [Obsolete]
        private void BuildQueryProductDiscountGroup()
        {
            Using usingColumn = Using.ProductDiscountGroup;
            int usingC = (int)usingColumn;
            objBulk.AddedJoin += usingC;
            AppendColumns((usingColumn));
            objBulk.QueryWhere = new StringBuilder("\n where 1 = 1 ");

            if (objBulk.Usings > 0)
            {
                foreach (var item in objBulk.Facets)
                {
                    currentFacet = item;
                    int usings = (int)currentFacet.Using; ;
                    if ((usings & (int)Using.Product) == (int)Using.Product)
                    {
                        // Product reached from pdg through prefdisg.
                        AppendProductForProductDiscountGroup().AppendColumns((Using.Product)).WhereProduct();
                    }
                    if ((usings & (int)Using.ProductDiscountGroup) == (int)Using.ProductDiscountGroup)
                    {
                        WhereProductDiscountGroup();
                    }
                }
            }
            // User link and filter on the created column.
            AppendUser("created").WhereUser("created");
        }
        /// <summary>
        /// Builds the query product class.
        /// </summary>
        [Obsolete]
        private void BuildQueryProductClass()
        {
            Using usingColumn = Using.ProductClass;
            int usingC = (int)usingColumn;
            objBulk.AddedJoin += usingC;
            AppendColumns((usingColumn));
            objBulk.QueryWhere = new StringBuilder("\n where 1 = 1 ");

            if (objBulk.Usings > 0)
            {
                foreach (var item in objBulk.Facets)
                {
                    currentFacet = item;
                    int usings = (int)currentFacet.Using; ;
                    if ((usings & (int)Using.Product) == (int)Using.Product)
                    {
                        // Product reached from pcls through prefcls.
                        AppendProductForProductClass().AppendColumns((Using.Product)).WhereProduct();
                    }
                    if ((usings & (int)Using.ProductClass) == (int)Using.ProductClass)
                    {
                        WhereProductClass();
                    }
                }
            }
            // User link and filter on the created column.
            AppendUser("created").WhereUser("created");
        }
        /// <summary>
        /// Builds the query product family.
        /// </summary>
        [Obsolete]
        private void BuildQueryProductFamily()
        {
            Using usingColumn = Using.ProductFamily;
            int usingC = (int)usingColumn;
            objBulk.AddedJoin += usingC;
            AppendColumns((usingColumn));
            objBulk.QueryWhere = new StringBuilder("\n where 1 = 1 ");

            if (objBulk.Usings > 0)
            {
                foreach (var item in objBulk.Facets)
                {
                    currentFacet = item;
                    int usings = (int)currentFacet.Using; ;
                    if ((usings & (int)Using.Product) == (int)Using.Product)
                    {
                        // Product reached from fmly through preffmly.
                        AppendProductForProductFamily().AppendColumns((Using.Product)).WhereProduct();
                    }
                    if ((usings & (int)Using.ProductFamily) == (int)Using.ProductFamily)
                    {
                        WhereProductFamily();
                    }
                }
            }
            // User link and filter on the created column.
            AppendUser("created").WhereUser("created");
        }
        /// <summary>
        /// Builds the query type of the product.
        /// </summary>
        [Obsolete]
        private void BuildQueryProductType()
        {
            Using usingColumn = Using.ProductType;
            int usingC = (int)usingColumn;
            objBulk.AddedJoin += usingC;
            AppendColumns((usingColumn));
            objBulk.QueryWhere = new StringBuilder("\n where 1 = 1 ");

            if (objBulk.Usings > 0)
            {
                foreach (var item in objBulk.Facets)
                {
                    currentFacet = item;
                    int usings = (int)currentFacet.Using; ;
                    if ((usings & (int)Using.Product) == (int)Using.Product)
                    {
                        // p joined on ptyp through its ProductTypeID.
                        AppendProductForProductType().AppendColumns((Using.Product)).WhereProduct();
                    }
                    if ((usings & (int)Using.ProductType) == (int)Using.ProductType)
                    {
                        WhereProductType();
                    }
                }
            }
            // User link and filter on the created column.
            AppendUser("created").WhereUser("created");
        }
        #endregion
    }
}
