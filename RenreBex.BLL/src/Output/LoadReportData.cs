/*
 * Turns product and category data into report tables. GenerateProductsTable_OP does the main work:
 * it reads the column order from the report settings and keeps attribute columns that either have
 * data or can fall back to a dealer price. It then builds one string row per product from stored
 * attribute values, fixed outputs read through GetOutputAttribute, and computed columns from
 * CalculateCustomAttribute, and passes each candidate row through CustomFilterResult when advanced
 * filters exist. Accepted rows are optionally sorted through a copy whose numeric columns are
 * typed as double, and columns that are empty in every row are removed. Generator and
 * LoadCategoryHierarchyLevels hand their arguments to stored-procedure calls on the OutputEntity
 * context, and the only instance state is the list of emitted product ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreBex.DAL.Output;
using System.Data;
using RenreBex.BO.Output;
using RenreBex.Common;
using RenreBex.BO;

namespace RenreBex.BLL.Output
{
    /// <summary>
    /// Loads report data
    /// </summary>
    class LoadReportData
    {
        /// <summary>
        /// Kept on the instance, not per call, so the duplicate check at 216 also covers products
        /// already emitted by earlier calls on the same object. Each accepted product is recorded
        /// here whether or not duplicates are excluded.
        /// </summary>
        List<int> lstReportProducts = new List<int>();

        /// <summary>
        /// Generators the specified lst categories.
        /// </summary>
        /// <param name="lstCategories">The LST categories.</param>
        /// <param name="IRFrom">The ir from.</param>
        /// <param name="IRTo">The ir to.</param>
        /// <param name="productGrpId">The product GRP id.</param>
        /// <param name="discountGrpId">The discount GRP id.</param>
        /// <param name="supplierId">The supplier id.</param>
        /// <param name="ProductClass">The product class.</param>
        /// <param name="moduleId">The module id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="_entities">The _entities.</param>
        /// <returns>Product Details</returns>
        public IEnumerable<GetProductDetails_Result> Generator(string lstCategories, string IRFrom, string IRTo, int? productGrpId, int? discountGrpId, int? supplierId, int? ProductClass, int? moduleId, int? userId, string filter, OutputEntity _entities)
        {
            // The stored procedure takes the category list after ProductClass, not first as in
            // this method's parameters.
            return _entities.GetProductDetails(IRFrom, IRTo, productGrpId, discountGrpId, supplierId, ProductClass, lstCategories, moduleId, userId, filter);
        }

        /// <summary>
        /// Loads the category hierarchy levels.
        /// </summary>
        /// <param name="hierarchyId">The hierarchy id.</param>
        /// <param name="categoryId">The category id.</param>
        /// <param name="moduleId">The module id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="_entities">The _entities.</param>
        /// <returns>Category Hierarchy Levels</returns>
        public IEnumerable<GetCategoryHierarchyLevels_Result> LoadCategoryHierarchyLevels(int? hierarchyId, int? categoryId, int? moduleId, int? userId, string filter, OutputEntity _entities)
        {
            // Arguments are passed in the same order they arrive, and the entity call's result is
            // returned as is, with no filtering or null handling here.
            return _entities.GetCategoryHierarchyLevels(hierarchyId, categoryId, moduleId, userId, filter);
        }

        /// <summary>
        /// Generates the products table op.
        /// </summary>
        /// <param name="productcategroy">The productcategroy.</param>
        /// <param name="ReportData">The report data.</param>
        /// <param name="strCurrencySymbol">The string currency symbol.</param>
        /// <param name="isExcel">if set to <c>true</c> [is excel].</param>
        /// <param name="productList">The product list.</param>
        /// <param name="strArrProdGrp">The string array product GRP.</param>
        /// <param name="_entities">The _entities.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>DataTable</returns>
        public Tuple<DataTable, List<String>, List<String>> GenerateProductsTable_OP(IEnumerable<ProductCategory> productcategroy, BO.Output.ReportSetting ReportData, string strCurrencySymbol, bool isExcel, List<GetProductDetails_Result> productList, List<string> strArrProdGrp, OutputEntity _entities, int userId, string filter)
        {
            // strDealerPrice holds the formatted dealer price of the product being built and is
            // cleared at the start of each row. strPrice holds a raw lookup result only between
            // the lookup and its formatting.
            string strDealerPrice = ""; //Dealer price
            string strPrice = "";
            // dtb collects the accepted rows and is the table returned. dtSearch is first a
            // one-row scratch table for the advanced filter, then is reused to rebuild dtb in
            // sorted order.
            DataTable dtb = null;
            DataTable dtSearch = null;

            // Both lists hold lowercased column keys. strArrNumAttributes marks price columns,
            // whose cells carry the currency symbol, and numeric marks other number columns. The
            // sort step types both kinds as double, and strArrNumAttributes is also returned to
            // the caller.
            List<string> strArrNumAttributes = new List<string>();
            List<string> numeric = new List<string>();
            // iRow counts products that passed the duplicate check, counted before advanced
            // filtering, so iRow == 1 means the first candidate row even if the filter later
            // rejects it. Column types are recorded only during that row.
            int iRow = 0;
            // These flags are reset for each custom column. They record whether the operands read
            // on the first row were numeric (fIsUnitSize) or prices (fIsPriceKit), which decides
            // whether the computed column sorts as a number.
            bool fIsPriceKit = false;
            bool fIsUnitSize = false;
            // ca, pav and strData are scratch holders that are reassigned inside the loops rather
            // than declared per use.
            BO.Output.CustomAttribute ca = null;
            ProductAttributesValue pav = null;
            string[] strData = null;

            // Count() enumerates the whole sequence. When it is null or empty, nothing is built
            // and the method falls through to return null.
            if (Utility.IsNotNullObject(productcategroy) && productcategroy.Count() > 0)
            {
                // Either an attribute id list or a custom attribute list is enough to start a
                // table. With neither, the method returns null.
                if (Utility.IsNotNullString(ReportData.Attributes) || Utility.IsNotNullObject(ReportData.CustomAttribute))
                {
                    // lstCustomAttribute ends up holding the ordered "key'$'caption" entry of
                    // every report column, whether CIN, attribute id, fixed output or custom
                    // attribute. It stays empty when AttributeOrder is blank, which leaves only
                    // SNO and any grouping columns.
                    List<string> lstCustomAttribute = new List<string>();
                    // iTempAttr is a scratch target for Int32.TryParse and is reused for each
                    // column key.
                    int iTempAttr = 0;
                    dtb = new DataTable();
                    dtSearch = new DataTable();
                    // strValue carries the value of the current cell until it is appended to
                    // lstInner.
                    string strValue = "";

                    // Wrapping the comma list in commas lets the Contains checks match whole ids
                    // only. For example, ",12," is found in ",5,12," but not in ",112,".
                    string strAttributes = "," + ReportData.Attributes + ",";

                    #region " Attributes Ordering "
                    // Without an AttributeOrder no attribute, CIN or custom columns are produced,
                    // because only this block fills lstCustomAttribute.
                    if (Utility.IsNotNullString(ReportData.AttributeOrder))
                    {
                        // AttributeOrder is a list of entries separated by ",&,". Each entry is
                        // "key'$'caption", where the key is an attribute id, "CIN", a fixed output
                        // name or a custom attribute name.
                        string[] arrOrder = ReportData.AttributeOrder.Split(new string[] {",&,"}, StringSplitOptions.RemoveEmptyEntries);
                        // RemoveEmptyEntries drops blank entries, such as those produced by a
                        // leading or doubled ",&," separator.
                        if (Utility.IsNotNullObject(arrOrder) && arrOrder.Length > 0)
                        {
                            int iTempAttrID = 0;
                            lstCustomAttribute = new List<string>();
                            // The entries are walked in the given order, and the kept entries keep
                            // that order. This becomes the left-to-right column order of the
                            // report.
                            for (int j = 0; j < arrOrder.Length; j++)
                            {
                                iTempAttrID = 0;
                                // An entry must split into at least a key and a caption. For
                                // example, "12'$'Weight" gives key "12" and caption "Weight". An
                                // entry without a "'$'" separator is silently left out.
                                string[] arrCol = arrOrder[j].Split(new string[] { "'$'" }, StringSplitOptions.RemoveEmptyEntries);
                                if (Utility.IsNotNullObject(arrCol) && arrCol.Length > 1)
                                {
                                    // The CIN key is matched after trimming and in any letter
                                    // case, and it is kept without any data check.
                                    if (arrCol[0].Trim().ToUpper() == "CIN")
                                    {
                                        lstCustomAttribute.Add(arrOrder[j]);
                                        continue;
                                    }
                                    // Keys not found in ReportData.Attributes, and non-numeric
                                    // keys, are always kept. They are resolved later as custom
                                    // attributes or fixed outputs.
                                    if (strAttributes.Contains("," + arrCol[0].Trim() + ","))
                                    {
                                        iTempAttrID = 0;
                                        // Only keys listed in ReportData.Attributes reach this
                                        // point. A key that parses as an integer is treated as an
                                        // attribute id, and any other listed key is a fixed output
                                        // name.
                                        if (Int32.TryParse(arrCol[0].Trim(), out iTempAttrID))
                                        {
                                            // A numeric attribute is kept when at least one
                                            // product has a value for it. Otherwise it is kept
                                            // only when its type code is "P21 Attributes", which
                                            // can supply a dealer price. Any other numeric
                                            // attribute is dropped from the report.
                                            if (Utility.IsNotNullNumber(productcategroy.Where(p => p.Product.ProductAttributesValues.Count(a => a.AttributeID == iTempAttrID) > 0).Select(p => p.ProductID).Count()))
                                            {
                                                lstCustomAttribute.Add(arrOrder[j]);
                                                continue;
                                            }
                                            else
                                            {
                                                // The join is a deferred query that runs against the
                                                // database only when Count() is called below.
                                                var lstCheckcustomAttribute = (from att in _entities.Attributes
                                                                               join atty in _entities.AttributeTypes on att.AttributeTypeID equals atty.ID
                                                                               where att.ID == iTempAttrID && atty.Code == "P21 Attributes"
                                                                               select att.Name);
                                                if (Utility.IsNotNullObject(lstCheckcustomAttribute) && lstCheckcustomAttribute.Count() > 0)
                                                {
                                                    lstCustomAttribute.Add(arrOrder[j]);
                                                    continue;
                                                }

                                            }
                                        }
                                        else
                                        {
                                            lstCustomAttribute.Add(arrOrder[j]);
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        lstCustomAttribute.Add(arrOrder[j]);
                                        continue;
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    // SNO is always the first column of both tables and is typed int in each. The
                    // first value of every row, which is added as a string, is converted by the
                    // DataTable on insert.
                    dtb.Columns.Add("SNO", typeof(int));
                    dtSearch.Columns.Add("SNO", typeof(int));
                    iTempAttr = 0;
                    // Each entry in lstCustomAttribute is guaranteed to have a key and a caption,
                    // because only such entries were kept above. Each one therefore adds exactly
                    // one column here and one value per row below, which keeps positions aligned.
                    if (Utility.IsNotNullObject(lstCustomAttribute) && lstCustomAttribute.Count > 0)
                    {
                        for (int j = 0; j < lstCustomAttribute.Count; j++)
                        {

                            string[] arrCol = lstCustomAttribute[j].Split(new string[] { "'$'" }, StringSplitOptions.RemoveEmptyEntries);
                            if (Utility.IsNotNullObject(arrCol) && arrCol.Length > 1)
                            {
                                // dtb columns are named by the key, with the caption (spaces
                                // turned into "%&%") kept as Caption. dtSearch columns are named
                                // by the plain caption, so filter keys must be mapped to captions
                                // (see 864).
                                DataColumn dc = new DataColumn(Utility.ToString(arrCol[1]).Replace(" ", "%&%"), typeof(string));
                                dc.Caption = Utility.ToString(arrCol[1]).Replace(" ", "%&%");
                                // The column is created with the caption as a temporary name and
                                // then renamed to the key. Two entries with the same key would
                                // make the Add below throw, because DataTable column names must be
                                // unique.
                                dc.ColumnName = Utility.ToString(arrCol[0]);
                                dtb.Columns.Add(dc);
                                // dtSearch columns take the raw caption, so two entries that share
                                // a caption would make this Add throw DuplicateNameException.
                                dtSearch.Columns.Add(arrCol[1], typeof(string));
                            }
                        }
                    }

                    // Grouping columns are added only for Excel output and only for entries whose
                    // third "&" part is "1". They must stay in the same order as the values
                    // appended at 615, or row values shift into the wrong columns.
                    if (isExcel && Utility.IsNotNullObject(strArrProdGrp) && Utility.IsNotNullObject(productList))
                    {
                        // strCommonColHead is overwritten for each flagged grouping entry. It
                        // holds only the heading of the entry being added.
                        string strCommonColHead = "";
                        foreach (string strProdGrp in strArrProdGrp)
                        {
                            strData = null;
                            // A grouping entry has at least three "&" parts: a code, a second part
                            // that is not used here, and a flag that must be exactly "1".
                            strData = strProdGrp.Split('&');
                            if (Utility.IsNotNullObject(strData) && strData.Length > 2 && strData[2] == "1")
                            {
                                // Any code other than SUP, PRG, SDG or PDG gets the Category
                                // heading. Two flagged entries that map to the same heading would
                                // add a duplicate column name, which DataTable rejects with an
                                // exception.
                                switch (strData[0])
                                {
                                    case "SUP":
                                        strCommonColHead = "Supplier";
                                        break;
                                    case "PRG":
                                        strCommonColHead = "Product Group";
                                        break;
                                    case "SDG":
                                        strCommonColHead = "Sales cDiscount Group";
                                        break;
                                    case "PDG":
                                        strCommonColHead = "Purchase discount Group";
                                        break;
                                    default:
                                        strCommonColHead = "Category";
                                        break;
                                }
                                // The dtb grouping column has no separate Caption, so its caption
                                // is the name with "%&%" in place of spaces. The dtSearch copy
                                // uses the plain heading.
                                dtb.Columns.Add(strCommonColHead.Replace(" ", "%&%"), typeof(string));
                                dtSearch.Columns.Add(strCommonColHead, typeof(string));
                            }
                        }

                    }

                    // lstInner is one reusable buffer for the row being built. ToArray copies it
                    // into the table before it is cleared for the next product.
                    List<string> lstInner = new List<string>();
                    foreach (ProductCategory prod in productcategroy)
                    {
                        // With IsExcludeDuplicate a product in several categories appears once,
                        // under its first category. Otherwise it appears once per category.
                        if ((ReportData.IsExcludeDuplicate == false) || !lstReportProducts.Contains(prod.ProductID))
                        {
                            // The id is recorded before the advanced filter runs. With
                            // IsExcludeDuplicate, a product rejected by the filter in one category
                            // is still skipped in its later categories.
                            lstReportProducts.Add(prod.ProductID);
                            // iRow increases for every candidate row, including rows the filter
                            // later drops.
                            iRow++;
                            // Clearing the dealer price cache here keeps one product's price from
                            // leaking into the next product's cells.
                            strDealerPrice = "";
                            strPrice = "";
                            lstInner.Clear();


                            // SNO is the next row number in dtb, not iRow. Rows rejected by the
                            // advanced filter therefore leave no gaps. Each SNO is unique within
                            // dtb, and the sort step at 795 relies on that to find each row again.
                            lstInner.Add(Utility.ToString(dtb.Rows.Count + 1));
                            // Exactly one value is produced per column entry, in order, so that
                            // row values line up with the columns added above.
                            for (int j = 0; j < lstCustomAttribute.Count; j++)
                            {
                                // isFirst is set to false as soon as any stored value is found for
                                // the attribute. A value that still says true sends the cell to
                                // the dealer price fallback.
                                bool isFirst = true;
                                string strAttr = "";

                                string[] arrCol = lstCustomAttribute[j].Split(new string[] { "'$'" }, StringSplitOptions.RemoveEmptyEntries);
                                if (Utility.IsNotNullObject(arrCol) && arrCol.Length > 1)
                                {
                                    strAttr = arrCol[0].Trim();
                                }

                                // CIN cells take the product's catalog item number directly, with
                                // no attribute lookup.
                                if (strAttr.ToUpper() == "CIN")
                                {
                                    lstInner.Add(prod.Product.CataLogItemNo);
                                }
                                else
                                {
                                    // The key must appear in the comma list of selected attribute
                                    // ids. Any key not in that list is treated as a custom
                                    // attribute name.
                                    if (strAttributes.Contains("," + strAttr.Trim() + ","))
                                    {
                                        iTempAttr = 0;
                                        if (Int32.TryParse(strAttr, out iTempAttr))
                                        {
                                            // If a product has several values for one attribute,
                                            // the last one processed wins.
                                            foreach (ProductAttributesValue item in prod.Product.ProductAttributesValues.Where(p => p.AttributeID == iTempAttr && p.ProductID == prod.ProductID))
                                            {
                                                strValue = "";
                                                isFirst = false;

                                                // The data type and type code of the attribute are
                                                // fetched again for every stored value, each time
                                                // with one FirstOrDefault query. A missing attribute
                                                // record leaves lstCheckText null, and the cell is
                                                // then empty.
                                                var lstCheckText = (from att in _entities.Attributes
                                                                    join atty in _entities.AttributeTypes on att.AttributeTypeID equals atty.ID
                                                                    where att.ID == iTempAttr
                                                                    select new
                                                                    {
                                                                        att.DataType,
                                                                        AttType = atty.Code
                                                                    }).FirstOrDefault();
                                                // Text values are used only when non-blank after
                                                // trimming. "PRODTEXT" attributes go through
                                                // Helper.ValidateMultilineText; other text is used
                                                // as stored.
                                                if (Utility.IsNotNullObject(lstCheckText) && lstCheckText.DataType.ToLower() == "text" && Utility.IsNotNullString(item.String_Value) && Utility.IsNotNullString(item.String_Value.Trim()))
                                                {
                                                    strValue = (Utility.IsNotNullString(lstCheckText.AttType) && lstCheckText.AttType.ToUpper() == "PRODTEXT") ? Helper.ValidateMultilineText(item.String_Value) : item.String_Value;
                                                }
                                                else if (Utility.IsNotNullObject(lstCheckText) && lstCheckText.DataType.ToLower() == "numeric" && Utility.IsNotNullObject(item.Numeric_Value))
                                                {
                                                    // Numeric and price columns are recorded only while
                                                    // building the first accepted row. A column whose
                                                    // first product has no numeric value is never sorted
                                                    // as a number, even if later rows have one.
                                                    if (iRow == 1)
                                                        numeric.Add(arrCol[0].ToLower());

                                                    if (Utility.IsNotNullString(lstCheckText.AttType) && lstCheckText.AttType.ToUpper() == "PRICE")
                                                    {
                                                        // Price attributes get the currency symbol and two
                                                        // decimals. For example, 12.5 with "$" gives
                                                        // "$12.50" if Helper rounds and formats as its name
                                                        // says.
                                                        strValue = strCurrencySymbol + (Helper.RoundTo2DecimalString(Helper.RoundTo2Decimal(item.Numeric_Value)));
                                                        if (iRow == 1)
                                                            strArrNumAttributes.Add(arrCol[0].ToLower());
                                                    }
                                                    else
                                                    {
                                                        // Numeric values that are not prices are written as
                                                        // plain text with no rounding or symbol.
                                                        strValue = Utility.ToString(item.Numeric_Value);

                                                    }
                                                }
                                                else
                                                {
                                                    // Values of any other data type, blank text and
                                                    // missing numbers all give an empty cell.
                                                    strValue = "";
                                                }
                                            }

                                            // isFirst still true means the product has no stored
                                            // value for this attribute. Only "P21 Attributes" with
                                            // Unit "Dealer_price" then fall back to the dealer
                                            // price lookup.
                                            if (isFirst)
                                            {
                                                strValue = "";
                                                // This deferred query selects only P21 attributes
                                                // with this id. The FirstOrDefault below runs it and
                                                // narrows it to the Dealer_price unit.
                                                var strListMapAtt = from attr in _entities.Attributes
                                                                    join attrt in _entities.AttributeTypes on attr.AttributeTypeID equals attrt.ID
                                                                    where attr.ID == iTempAttr && attrt.Code == "P21 Attributes"
                                                                    select attr;
                                                if (Utility.IsNotNullObject(strListMapAtt))
                                                {
                                                    // strMAtt is the matching attribute id, or the
                                                    // default int value when no attribute with that unit
                                                    // exists.
                                                    var strMAtt = (from
                                                                  p in strListMapAtt
                                                                   where p.Unit == "Dealer_price"
                                                                   select p.ID).FirstOrDefault();
                                                    if (Utility.IsNotNullNumber(strMAtt))
                                                    {
                                                        // A dealer-price column is recorded as a price
                                                        // column on the first row, whether or not a price is
                                                        // found later.
                                                        if (iRow == 1)
                                                            strArrNumAttributes.Add(arrCol[0].ToLower());

                                                        // strDealerPrice caches the formatted dealer price
                                                        // for the current product, so several price columns
                                                        // trigger one lookup. It is reset at 220 for every
                                                        // product.
                                                        if (Utility.IsNotNullString(strDealerPrice))
                                                        {
                                                            strValue = strDealerPrice;
                                                        }
                                                        else
                                                        {
                                                            // The dealer price depends on the customer, company
                                                            // and location in ReportData, not only on the
                                                            // product.
                                                            strPrice = GetDealerPrice(prod.ProductID, prod.Product.CataLogItemNo, ReportData.CustomerId, ReportData.CompanyId, ReportData.LocationId);
                                                            if (Utility.IsNotNullString(strPrice))
                                                            {
                                                                strValue = strCurrencySymbol + (Helper.RoundTo2DecimalString(Helper.RoundTo2Decimal(strPrice)));
                                                                // The formatted value is cached with its currency
                                                                // symbol, so a later plain dealer-price column on
                                                                // the same product reuses it as is.
                                                                strDealerPrice = strValue;

                                                            }
                                                            else
                                                            {
                                                                strValue = "";
                                                                // An empty result is cached as empty. Because the
                                                                // cache test needs a non-empty string, the next
                                                                // dealer-price column for this product runs the
                                                                // lookup again.
                                                                strDealerPrice = strValue;
                                                            }
                                                            strPrice = "";


                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Non-numeric keys that are listed attributes are
                                            // fixed outputs such as uom or supplier_name.
                                            // "unit_size" is the only one marked numeric for
                                            // sorting.
                                            strValue = GetOutputAttribute(strAttr, prod.ProductID, _entities, userId, filter, isExcel);
                                            // The unit_size key is compared in any letter case.
                                            // The other fixed outputs stay text when sorting.
                                            if (strAttr.ToLower() == "unit_size" && iRow == 1)
                                            {
                                                numeric.Add(arrCol[0].ToLower());
                                            }

                                        }

                                    }
                                    else
                                    {
                                        //Custom Attributes
                                        strValue = "";
                                        // iCATemp is the parsed attribute id of the operand being
                                        // read, and it is reset for each operand.
                                        int iCATemp = 0;
                                        fIsPriceKit = false;
                                        fIsUnitSize = false;
                                        // Custom attribute names are matched case-insensitively,
                                        // and the first match is used.
                                        ca = ReportData.CustomAttribute.Where(c => c.Name.ToLower() == strAttr.ToLower()).FirstOrDefault();
                                        string strLeft = "";
                                        string strRight = "";
                                        // When no custom attribute has this name, ca is null and
                                        // the cell stays empty. The row still gets its value, so
                                        // columns stay aligned.
                                        if (Utility.IsNotNullObject(ca))
                                        {
                                            // An operand flagged as custom is taken literally as
                                            // text or a constant. Otherwise it names "CIN", an
                                            // attribute id or a fixed output name, whose value is
                                            // looked up for this product.
                                            if (!ca.IsLeftCustom
                                                && Utility.IsNotNullString(ca.Left))
                                            {
                                                pav = null;
                                                iCATemp = 0;
                                                // A CIN operand takes the catalog item number, which
                                                // CalculateCustomAttribute can still treat as a
                                                // number if it parses as one.
                                                if (ca.Left.Trim().ToUpper() == "CIN")
                                                {
                                                    strLeft = prod.Product.CataLogItemNo;
                                                }
                                                else
                                                {

                                                    iCATemp = 0;
                                                    if (Int32.TryParse(ca.Left, out iCATemp))
                                                    {
                                                        // An operand uses the first stored value of the
                                                        // attribute. A plain attribute column takes the last
                                                        // one, so the two can differ when a product has
                                                        // several values.
                                                        pav = prod.Product.ProductAttributesValues.Where(p => p.AttributeID == iCATemp && p.ProductID == prod.ProductID).FirstOrDefault();
                                                        if (Utility.IsNotNullObject(pav))
                                                        {

                                                            var lstMapAtt = (from att in _entities.Attributes
                                                                             join atty in _entities.AttributeTypes on att.AttributeTypeID equals atty.ID
                                                                             where att.ID == iCATemp
                                                                             select new
                                                                             {
                                                                                 att.DataType,
                                                                                 AttType = atty.Code
                                                                             }).FirstOrDefault();
                                                            // Text operands follow the same rule as text
                                                            // columns: they must be non-blank after trimming,
                                                            // and PRODTEXT text is passed through
                                                            // Helper.ValidateMultilineText.
                                                            if (Utility.IsNotNullObject(lstMapAtt) && lstMapAtt.DataType.ToLower() == "text" && Utility.IsNotNullString(pav.String_Value) && Utility.IsNotNullString(pav.String_Value.Trim()))
                                                            {
                                                                strLeft = Utility.IsNotNullString(lstMapAtt.AttType) && lstMapAtt.AttType.ToUpper() == "PRODTEXT" ? Helper.ValidateMultilineText(pav.String_Value) : pav.String_Value;
                                                            }
                                                            else if (Utility.IsNotNullObject(lstMapAtt) && lstMapAtt.DataType.ToLower() == "numeric" && Utility.IsNotNullObject(pav.Numeric_Value))
                                                            {
                                                                // Any numeric left operand, price or not, sets
                                                                // fIsUnitSize on the first row. A text, blank or
                                                                // missing left operand leaves it false.
                                                                if (iRow == 1)
                                                                    fIsUnitSize = true;

                                                                if (Utility.IsNotNullString(lstMapAtt.AttType) && lstMapAtt.AttType.ToUpper() == "PRICE")
                                                                {
                                                                    // Price operands are kept without the currency
                                                                    // symbol so CalculateCustomAttribute can parse them
                                                                    // as numbers.
                                                                    strLeft = Helper.RoundTo2DecimalString(Helper.RoundTo2Decimal(pav.Numeric_Value));
                                                                    if (iRow == 1)
                                                                        fIsPriceKit = true;
                                                                }
                                                                else
                                                                {
                                                                    // Numeric operands that are not prices are passed as
                                                                    // plain text, so CalculateCustomAttribute parses
                                                                    // them with Double.TryParse.
                                                                    strLeft = Utility.ToString(pav.Numeric_Value);

                                                                }

                                                            }
                                                        }
                                                        else
                                                        {
                                                            //for price
                                                            var lstMapAtt = from attr in _entities.Attributes
                                                                            join attrt in _entities.AttributeTypes on attr.AttributeTypeID equals attrt.ID
                                                                            where attr.ID == iCATemp && attrt.Code == "P21 Attributes"
                                                                            select attr;
                                                            if (Utility.IsNotNullObject(lstMapAtt))
                                                            {
                                                                // When the product has no stored value, the operand
                                                                // can still come from the dealer price, but only for
                                                                // a P21 attribute whose Unit is Dealer_price.
                                                                var iMAtt = (from
                                                                            p in lstMapAtt
                                                                             where p.Unit == "Dealer_price"
                                                                             select p.ID).FirstOrDefault();
                                                                if (Utility.IsNotNullNumber(iMAtt))
                                                                {
                                                                    if (iRow == 1)
                                                                        fIsPriceKit = true;

                                                                    if (Utility.IsNotNullString(strDealerPrice))
                                                                    {
                                                                        // The cached dealer price carries the currency
                                                                        // symbol, which is removed here before arithmetic.
                                                                        if (Utility.IsNotNullString(strCurrencySymbol) && strDealerPrice.Contains(strCurrencySymbol))
                                                                            strLeft = strDealerPrice.Replace(strCurrencySymbol, "");
                                                                        else
                                                                            strLeft = strDealerPrice;
                                                                    }
                                                                    else
                                                                    {
                                                                        strPrice = GetDealerPrice(prod.ProductID, prod.Product.CataLogItemNo, ReportData.CustomerId, ReportData.CompanyId, ReportData.LocationId);
                                                                        if (Utility.IsNotNullString(strPrice))
                                                                        {
                                                                            // This lookup fills the same strDealerPrice cache as
                                                                            // plain dealer-price columns. The cache is stored
                                                                            // with the currency symbol, which is then removed
                                                                            // for the operand.
                                                                            strDealerPrice = strCurrencySymbol + Helper.RoundTo2DecimalString(Helper.RoundTo2Decimal(strPrice));
                                                                        }
                                                                        else
                                                                        {
                                                                            strDealerPrice = "";

                                                                        }

                                                                        strPrice = "";

                                                                        if (Utility.IsNotNullString(strCurrencySymbol) && strDealerPrice.Contains(strCurrencySymbol))
                                                                            strLeft = strDealerPrice.Replace(strCurrencySymbol, "");
                                                                        else
                                                                            strLeft = strDealerPrice;

                                                                    }

                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Any non-numeric operand name other than CIN goes
                                                        // to GetOutputAttribute. Unknown names give an empty
                                                        // operand there.
                                                        strLeft = GetOutputAttribute(ca.Left, prod.ProductID, _entities, userId, filter, isExcel);
                                                        if (ca.Left.ToLower() == "unit_size" && iRow == 1)
                                                            fIsUnitSize = true;
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // A literal left operand is used exactly as entered.
                                                // When it is blank the operand is empty, and
                                                // CalculateCustomAttribute then returns it
                                                // unchanged.
                                                strLeft = Utility.IsNotNullString(ca.Left) ? ca.Left : "";
                                            }

                                            // The right operand is read the same way as the left,
                                            // except for how it combines the first-row number and
                                            // price flags.
                                            if (!ca.IsRightCustom
                                                && Utility.IsNotNullString(ca.Right))
                                            {
                                                pav = null;
                                                iCATemp = 0;
                                                if (ca.Right.Trim().ToUpper() == "CIN")
                                                {
                                                    strRight = prod.Product.CataLogItemNo;
                                                }
                                                else
                                                {

                                                    iCATemp = 0;
                                                    if (Int32.TryParse(ca.Right, out iCATemp))
                                                    {
                                                        // As on the left, the first stored value of the
                                                        // attribute is used.
                                                        pav = prod.Product.ProductAttributesValues.Where(p => p.AttributeID == iCATemp && p.ProductID == prod.ProductID).FirstOrDefault();
                                                        if (Utility.IsNotNullObject(pav))
                                                        {

                                                            var lstMapAtt = (from att in _entities.Attributes
                                                                             join atty in _entities.AttributeTypes on att.AttributeTypeID equals atty.ID
                                                                             where att.ID == iCATemp
                                                                             select new
                                                                             {
                                                                                 att.DataType,
                                                                                 AttType = atty.Code
                                                                             }).FirstOrDefault();
                                                            if (Utility.IsNotNullObject(lstMapAtt) && lstMapAtt.DataType.ToLower() == "text" && Utility.IsNotNullString(pav.String_Value) && Utility.IsNotNullString(pav.String_Value.Trim()))
                                                            {
                                                                strRight = Utility.IsNotNullString(lstMapAtt.AttType) && lstMapAtt.AttType.ToUpper() == "PRODTEXT" ? Helper.ValidateMultilineText(pav.String_Value) : pav.String_Value;
                                                            }
                                                            else if (Utility.IsNotNullObject(lstMapAtt) && lstMapAtt.DataType.ToLower() == "numeric" && Utility.IsNotNullObject(pav.Numeric_Value))
                                                            {
                                                                // The right operand keeps the first-row numeric flag
                                                                // only if the left operand already set it, so both
                                                                // sides must be numeric on the first row.
                                                                if (iRow == 1 && fIsUnitSize != false)
                                                                    fIsUnitSize = true;
                                                                else
                                                                    fIsUnitSize = false;
                                                                if (Utility.IsNotNullString(lstMapAtt.AttType) && lstMapAtt.AttType.ToUpper() == "PRICE")
                                                                {
                                                                    strRight = Helper.RoundTo2DecimalString(Helper.RoundTo2Decimal(pav.Numeric_Value));
                                                                    // Same rule for price: both operands must be prices
                                                                    // on the first row for the result column to count as
                                                                    // a price column.
                                                                    if (iRow == 1 && fIsPriceKit != false)
                                                                        fIsPriceKit = true;
                                                                    else
                                                                        fIsPriceKit = false;
                                                                }
                                                                else
                                                                {
                                                                    strRight = Utility.ToString(pav.Numeric_Value);

                                                                }

                                                            }
                                                        }
                                                        else
                                                        {
                                                            //for price
                                                            var lstMapAtt = from attr in _entities.Attributes
                                                                            join attrt in _entities.AttributeTypes on attr.AttributeTypeID equals attrt.ID
                                                                            where attr.ID == iCATemp && attrt.Code == "P21 Attributes"
                                                                            select attr;
                                                            if (Utility.IsNotNullObject(lstMapAtt))
                                                            {
                                                                var iMAtt = (from
                                                                            p in lstMapAtt
                                                                             where p.Unit == "Dealer_price"
                                                                             select p.ID).FirstOrDefault();
                                                                if (Utility.IsNotNullNumber(iMAtt))
                                                                {
                                                                    // A dealer-price right operand keeps fIsPriceKit
                                                                    // only when the left operand already set it on the
                                                                    // first row.
                                                                    if (iRow == 1 && fIsPriceKit != false)
                                                                        fIsPriceKit = true;
                                                                    else
                                                                        fIsPriceKit = false;
                                                                    if (Utility.IsNotNullString(strDealerPrice))
                                                                    {
                                                                        if (Utility.IsNotNullString(strCurrencySymbol) && strDealerPrice.Contains(strCurrencySymbol))
                                                                            strRight = strDealerPrice.Replace(strCurrencySymbol, "");
                                                                        else
                                                                            strRight = strDealerPrice;
                                                                    }
                                                                    else
                                                                    {
                                                                        strPrice = GetDealerPrice(prod.ProductID, prod.Product.CataLogItemNo, ReportData.CustomerId, ReportData.CompanyId, ReportData.LocationId);
                                                                        if (Utility.IsNotNullString(strPrice))
                                                                        {
                                                                            strDealerPrice = strCurrencySymbol + Helper.RoundTo2DecimalString(Helper.RoundTo2Decimal(strPrice));
                                                                        }
                                                                        else
                                                                        {
                                                                            strDealerPrice = "";

                                                                        }

                                                                        strPrice = "";
                                                                        if (Utility.IsNotNullString(strCurrencySymbol) && strDealerPrice.Contains(strCurrencySymbol))
                                                                            strRight = strDealerPrice.Replace(strCurrencySymbol, "");
                                                                        else
                                                                            strRight = strDealerPrice;

                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A fixed-output right operand does not touch
                                                        // fIsUnitSize, so a unit_size right operand leaves
                                                        // the flag as the left operand set it.
                                                        strRight = GetOutputAttribute(ca.Right, prod.ProductID, _entities, userId, filter, isExcel);
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // A literal right operand is used as entered, or is
                                                // empty when blank. An empty right operand makes
                                                // CalculateCustomAttribute return the left operand
                                                // unchanged.
                                                strRight = Utility.IsNotNullString(ca.Right) ? ca.Right : "";
                                            }

                                            if (iRow == 1)
                                            {
                                                // A custom column sorts as a number only when both
                                                // operands are looked-up numeric values. A literal
                                                // operand makes it sort as text.
                                                if (fIsUnitSize && !ca.IsLeftCustom && !ca.IsRightCustom)
                                                {
                                                    numeric.Add(arrCol[0].ToLower());
                                                }

                                            }
                                            if (iRow == 1)
                                            {
                                                // Unlike the number flag, the price flag does not
                                                // check for literal operands. A price left operand
                                                // with a literal right operand still marks the
                                                // column as a price column.
                                                if (fIsPriceKit)
                                                {
                                                    strArrNumAttributes.Add(arrCol[0].ToLower());
                                                }

                                            }

                                            // Prefix and suffix from the custom attribute are
                                            // applied inside CalculateCustomAttribute, never to
                                            // "N/A".
                                            strValue = CalculateCustomAttribute(strLeft, ca.Operator, strRight, ca.Prefix, ca.Suffix);
                                        }

                                    }

                                    // Every branch reaches this point with one value, even when it
                                    // is empty, so each column entry adds exactly one cell.
                                    lstInner.Add(strValue);

                                }

                            }



                            // Grouping values are looked up by both product and category, matching
                            // the row being built. The lookup adds null when no match exists, and
                            // PDG always adds an empty value.
                            if (isExcel && Utility.IsNotNullObject(strArrProdGrp) && Utility.IsNotNullObject(productList))
                            {
                                foreach (string strProdGrp in strArrProdGrp)
                                {
                                    strData = null;
                                    strData = strProdGrp.Split('&');
                                    // The same flag test as in the header loop selects the
                                    // grouping entries, so their values land in the columns added
                                    // for them.
                                    if (Utility.IsNotNullObject(strData) && strData.Length > 2 && strData[2] == "1")
                                    {
                                        switch (strData[0])
                                        {
                                            case "SUP":
                                                // The SUP, PRG, SDG and category lookups all take
                                                // the first matching product row, so a product
                                                // listed more than once per category shows the first
                                                // entry's name.
                                                lstInner.Add(productList.Where(p => p.ProductID == prod.ProductID && p.CategoryID == prod.CategoryID).Select(p => p.SupplierName).FirstOrDefault());
                                                break;
                                            case "PRG":
                                                lstInner.Add(productList.Where(p => p.ProductID == prod.ProductID && p.CategoryID == prod.CategoryID).Select(p => p.ProductGroupName).FirstOrDefault());
                                                break;
                                            case "SDG":
                                                lstInner.Add(productList.Where(p => p.ProductID == prod.ProductID && p.CategoryID == prod.CategoryID).Select(p => p.SDGroupName).FirstOrDefault());
                                                break;
                                            case "PDG":
                                                lstInner.Add("");
                                                break;
                                            default:
                                                lstInner.Add(productList.Where(p => p.ProductID == prod.ProductID && p.CategoryID == prod.CategoryID).Select(p => p.CategoryName).FirstOrDefault());
                                                break;
                                        }
                                    }
                                }
                            }





                            if (Utility.IsNotNullObject(lstInner) && lstInner.Count > 0)
                            {
                                // Advanced filtering is skipped entirely when the filter list is
                                // null or empty.
                                if (Utility.IsNotNullObject(ReportData.AdvanceFilter) && ReportData.AdvanceFilter.Count > 0)
                                {
                                    if (Utility.IsNotNullObject(lstInner) && lstInner.Count > 0)
                                    {
                                        // dtSearch only ever holds the current candidate row.
                                        // CustomFilterResult reads Rows[0], and the table is
                                        // cleared at 664 before the next product.
                                        dtSearch.Rows.Add(lstInner.ToArray());
                                    }
                                    // The row enters dtb only if every advanced filter condition
                                    // holds for it.
                                    if (CustomFilterResult(dtSearch, ReportData.AdvanceFilter, lstCustomAttribute, strCurrencySymbol, _entities))
                                    {
                                        if (Utility.IsNotNullObject(lstInner) && lstInner.Count > 0)
                                        {
                                            dtb.Rows.Add(lstInner.ToArray());
                                        }
                                    }
                                    dtSearch.Rows.Clear();
                                }
                                else
                                {
                                    // Without advanced filters every candidate row goes straight
                                    // into dtb.
                                    if (Utility.IsNotNullObject(lstInner) && lstInner.Count > 0)
                                    {
                                        dtb.Rows.Add(lstInner.ToArray());
                                    }
                                }
                            }
                        }
                    }


                    // Advanced sorting runs only when there are rows and at least one sort entry.
                    if (Utility.IsNotNullObject(dtb) && dtb.Rows.Count > 0 && Utility.IsNotNullObject(ReportData.AdvanceSorting) && ReportData.AdvanceSorting.Count > 0)
                    {
                        // iTempAttr is reset but not used by the sort step.
                        iTempAttr = 0;
                        string strColumn = "";
                        string strSort = "";

                        bool isAttr = false;
                        // Sort entries are applied in list order, so the first matching entry is
                        // the primary sort key and later ones break ties.
                        for (int jCol = 0; jCol < ReportData.AdvanceSorting.Count; jCol++)
                        {

                            isAttr = false;
                            strColumn = ReportData.AdvanceSorting[jCol].Column;


                            // Sort entries are matched to column keys case-insensitively. Entries
                            // that match no report column are ignored.
                            for (int i = 0; i < lstCustomAttribute.Count; i++)
                            {
                                string[] arrCol = lstCustomAttribute[i].Split(new string[] { "'$'" }, StringSplitOptions.RemoveEmptyEntries);

                                if (Utility.IsNotNullObject(arrCol) && arrCol.Length > 1
                                    && strColumn.ToLower() == arrCol[0].ToLower())
                                {
                                    isAttr = true;
                                    // The stored key replaces the user's spelling, so that the
                                    // column lookup below uses the key as it was added.
                                    strColumn = arrCol[0];
                                    break;
                                }


                            }

                            if (isAttr)
                            {

                                // Brackets let DataView.Sort accept column names that contain
                                // spaces or symbols.
                                strColumn = "[" + Utility.ToString(dtb.Columns[strColumn]) + "]";

                                // Clauses are joined with commas. For example, two entries on keys
                                // 12 and 7 give "[12] ASC, [7] DESC".
                                strSort = strSort + (strSort.Length > 0 ? ", " : "");
                                // Direction "a" in any case means ascending; every other value
                                // means descending.
                                if (ReportData.AdvanceSorting[jCol].Direction.ToLower() == "a")
                                    strSort = strSort + strColumn + " ASC";
                                else
                                    strSort = strSort + strColumn + " DESC";
                            }
                        }


                        // Sorting runs on a copy whose numeric and price columns are typed as
                        // double. A string sort would put "10" before "9".
                        DataTable dtNumbers = new DataTable();
                        string strColName = "";
                        double dblCell = 0;
                        bool isNumeric = false;
                        // The typed copy has the same column names in the same order as dtb, so
                        // the values of each row can be added by position.
                        for (int j = 0; j < dtb.Columns.Count; j++)
                        {
                            strColName = Utility.ToString(dtb.Columns[j]);
                            // Keys in numeric and strArrNumAttributes are lowercased, so the
                            // column name is lowercased before the check.
                            if (numeric.Contains(strColName.Replace("%&%", " ").ToLower()) || strArrNumAttributes.Contains(strColName.Replace("%&%", " ").ToLower()))
                            {
                                dtNumbers.Columns.Add(strColName, typeof(double));
                            }
                            else
                            {
                                dtNumbers.Columns.Add(strColName, typeof(string));
                            }
                        }

                        strColName = "";
                        List<string> arrData = null;
                        for (int j = 0; j < dtb.Rows.Count; j++)
                        {
                            arrData = new List<string>();
                            for (int k = 0; k < dtb.Rows[j].Table.Columns.Count; k++)
                            {
                                // strColName is reused here to hold the trimmed text of each cell.
                                strColName = Utility.ToString(dtb.Rows[j][k]).Trim();
                                strColName = Utility.IsNotNullString(strColName) ? strColName : "";
                                if (numeric.Contains(Utility.ToString(dtb.Columns[k]).Replace("%&%", " ").ToLower()) || strArrNumAttributes.Contains(Utility.ToString(dtb.Columns[k]).Replace("%&%", " ").ToLower()))
                                {
                                    dblCell = 0;
                                    // The symbol is stripped only in price columns, and only when
                                    // the text starts with it.
                                    if (strArrNumAttributes.Contains(Utility.ToString(dtb.Columns[k]).Replace("%&%", " ").ToLower()) && strColName.StartsWith(strCurrencySymbol))
                                    {
                                        // The currency prefix is stripped before parsing. For
                                        // example, "$12.50" becomes 12.5.
                                        strColName = strColName.Remove(0, strCurrencySymbol.Length);
                                    }
                                    // Double.TryParse uses the current culture, so the decimal
                                    // separator must match the culture the values were written in.
                                    isNumeric = Double.TryParse(strColName, out dblCell);
                                    if (isNumeric)
                                    {
                                        arrData.Add(Utility.ToString(dblCell));
                                    }
                                    else
                                    {
                                        // Numeric cells that cannot be parsed, including empty
                                        // ones, sort as -1. They come before zero when ascending.
                                        arrData.Add("-1");
                                    }

                                }
                                else
                                {
                                    // Text cells are copied trimmed. They are used only for
                                    // sorting, and the original untrimmed cells are restored
                                    // afterwards.
                                    arrData.Add(strColName);
                                }

                            }
                            // A row that the typed copy rejects is skipped and is missing from the
                            // sorted result.
                            try
                            {
                                if (Utility.IsNotNullObject(arrData) && arrData.Count > 0)
                                {
                                    // The string values are converted to the column types on Add.
                                    // A value that the double column cannot take raises an
                                    // exception.
                                    dtNumbers.Rows.Add(arrData.ToArray());
                                }
                            }
                            catch (Exception)
                            {

                            }

                        }

                        // new DataView rather than AsDataView, which Mono's DataSetExtensions do not support.
                        DataView dv = new DataView(dtNumbers);
                        // An empty sort string leaves the order as added.
                        dv.Sort = strSort;

                        // ToTable returns the rows in the DataView's sorted order.
                        dtNumbers = dv.ToTable();
                        dtSearch = null;
                        // Clone copies only dtb's columns and their types, with no rows, so the
                        // original rows can be added back in sorted order.
                        dtSearch = dtb.Clone();
                        for (int j = 0; j < dtNumbers.Rows.Count; j++)
                        {
                            // The row's SNO is taken from the typed copy. SNO is never in a
                            // numeric list, so it arrives as text and Convert.ToInt32 turns it
                            // back into the int key.
                            var check = new { iSNO = Convert.ToInt32(dtNumbers.Rows[j]["SNO"]) };

                            // The sorted copy holds only stripped numbers. Each sorted row is
                            // mapped back by SNO to its original formatted row, so currency
                            // symbols and HTML survive the sort.
                            dtSearch.Rows.Add(dtb.AsEnumerable().Where(r => r.Field<int>("SNO") == check.iSNO).FirstOrDefault().ItemArray);
                        }

                        // dtb becomes a copy of the reordered rows. Its cell text, including
                        // currency symbols and HTML tables, is as originally built.
                        dtb = dtSearch.Copy();
                        dtNumbers = null;
                        dtSearch = null;

                    }

                    // The column list is copied with ToArray first, because removing columns while
                    // enumerating dtb.Columns would throw. Any column that is null or empty in
                    // every row is dropped, including grouping columns and SNO when there are no
                    // rows.
                    foreach (DataColumn col in dtb.Columns.Cast<DataColumn>().ToArray())
                    {
                        var check = new { column = col };
                        // A cell counts as empty only when it is DBNull or its text is exactly "".
                        // A cell holding only spaces keeps its column.
                        if (dtb.AsEnumerable().All(dr => dr.IsNull(check.column) || Utility.ToString(dr.Field<object>(check.column)) == ""))
                            dtb.Columns.Remove(check.column);
                    }

                    // Null is returned when there are no categories, no attribute selection, or no
                    // rows left after filtering.
                    if (Utility.IsNotNullObject(dtb) && dtb.Rows.Count > 0)
                    {
                        // Returns the table, the ordered "key'$'caption" list and the keys of
                        // price columns, which callers can use to format those columns.
                        return Tuple.Create(dtb, lstCustomAttribute, strArrNumAttributes);
                    }
                    
                }
            }
            // Null is also returned when there are no categories, or when neither an attribute
            // list nor a custom attribute list is set.
            return null;
        }



        /// <summary>
        /// Customs the filter result.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <param name="AF">The af.</param>
        /// <param name="attributeorder">The attributeorder.</param>
        /// <param name="strCurrencySymbol">The string currency symbol.</param>
        /// <param name="_entities">The _entities.</param>
        /// <returns>Boolean (on applied filter)</returns>
        private bool CustomFilterResult(DataTable dt, List<BO.Output.AdvanceFilter> AF, List<string> attributeorder, string strCurrencySymbol, OutputEntity _entities)
        {
            // Checks one candidate row (dt.Rows[0]) against all advanced filter conditions
            // combined with AND. The loop stops after the first failing condition.
            int iTempAttr = 0;
            // isFilterApplied is the overall result. It starts true, so an empty filter list
            // accepts the row.
            bool isFilterApplied = true;
            bool isCalNumeric = false;
            bool isCalNumeric2 = false;
            // fResult is never reset between conditions, but the loop stops as soon as it turns
            // false. It is therefore true at the start of each condition, so a condition that
            // compares nothing, such as ">" on text, lets the row through.
            bool fResult = true;
            string strA = "";
            string strValA;
            double dblA;
            string strB = "";
            string strValB;
            double dblB;
            bool isNumericA = false;
            bool isNumericB = false;

            // The break at the top of the loop runs one iteration after a failing condition, so no
            // later condition is evaluated.
            for (int j = 0; j < AF.Count; j++)
            {
                if (isFilterApplied == false)
                {
                    break;
                }

                isCalNumeric = false;
                isCalNumeric2 = false;

                // Left and Right hold column keys or, for a custom right operand, a literal.
                // strValA and strValB keep the original keys for the attribute type lookup below.
                strA = AF[j].Left;
                strValA = strA;

                strB = AF[j].Right;
                strValB = strB;

                // Filter operands arrive as column keys and are replaced with captions, because
                // dtSearch columns are named by caption. A custom right operand is a literal and
                // is never mapped.
                for (int iAO = 0; iAO < attributeorder.Count; iAO++)
                {
                    // The entries use the same "key'$'caption" format as the report columns, so a
                    // key maps to the caption that names its dtSearch column.
                    string[] arrOA = attributeorder[iAO].Split(new string[] { "'$'" }, StringSplitOptions.RemoveEmptyEntries);
                    if (Utility.IsNotNullObject(arrOA) && arrOA.Length > 1)
                    {

                        // Keys are matched exactly and with case, unlike the sort entries, which
                        // match keys in any case.
                        if (strA == arrOA[0])
                        {
                            strA = arrOA[1];
                        }

                        if (!AF[j].IsRightCustom && strB == arrOA[0])
                        {
                            strB = arrOA[1];

                        }


                    }
                }

                // strValA keeps the original key. An id whose attribute is of type "PRICE" or has
                // Unit "Dealer_price" has the currency symbol removed before comparison.
                if (strValA != "CIN")
                {
                    // The key is parsed as an attribute id. A non-numeric key such as a fixed
                    // output name leaves iTempAttr at TryParse's failure value of zero.
                    Int32.TryParse(strValA, out iTempAttr);
                    // The join is deferred and runs only inside the FirstOrDefault below,
                    // restricted to this attribute id.
                    var lstCalC = from att in _entities.Attributes
                                  join atty in
                                      _entities.AttributeTypes on att.AttributeTypeID equals atty.ID
                                  select new
                                  {
                                      att,
                                      atty
                                  };

                    var strLFlag = (from attrRow in lstCalC
                                    where attrRow.att.ID == iTempAttr
                                    select new
                                    {
                                        AttrName = attrRow.att.Name,
                                        AttType = attrRow.atty.Code,
                                        Unit = attrRow.att.Unit
                                    }).FirstOrDefault();

                    if (Utility.IsNotNullObject(strLFlag))
                    {
                        // Here the type code is compared exactly as "PRICE". The row builder
                        // upper-cases it first.
                        if (strLFlag.AttType == "PRICE" || strLFlag.Unit == "Dealer_price")
                        {
                            isCalNumeric = true;
                        }
                        else
                        {
                            isCalNumeric = false;
                        }
                    }
                }

                // An operand that names no column compares as an empty string.
                try
                {
                    strA = Utility.ToString(dt.Rows[0][strA]);
                }
                catch (Exception)
                {
                    strA = "";
                }

                if (isCalNumeric)
                {
                    // Only the symbol is removed. For example, "$12.50" becomes "12.50", which
                    // then parses as a number.
                    if (Utility.IsNotNullString(strCurrencySymbol) && strA.Contains(strCurrencySymbol))
                        strA = strA.Replace(strCurrencySymbol, "");
                }

                // A custom right operand is compared as the literal text the user entered.
                if (!AF[j].IsRightCustom)
                {
                    // A CIN key skips the type lookup, so catalog numbers are never stripped of a
                    // currency symbol.
                    if (strValB != "CIN")
                    {
                        // The right key is parsed into the same iTempAttr used for the left key,
                        // which is overwritten here.
                        Int32.TryParse(strValB, out iTempAttr);

                        var lstCalC = from att in _entities.Attributes
                                      join atty in
                                      _entities.AttributeTypes on att.AttributeTypeID equals atty.ID
                                      select new
                                      {
                                          att,
                                          atty
                                      };

                        var strRFlag = (from attrRow in lstCalC
                                        where attrRow.att.ID == iTempAttr
                                        select new
                                        {
                                            AttrName = attrRow.att.Name,
                                            AttType = attrRow.atty.Code,
                                            Unit = attrRow.att.Unit
                                        }).FirstOrDefault();

                        if (Utility.IsNotNullObject(strRFlag))
                        {
                            if (strRFlag.AttType == "PRICE" || strRFlag.Unit == "Dealer_price")
                            {
                                isCalNumeric2 = true;
                            }
                            else
                            {
                                isCalNumeric2 = false;
                            }
                        }

                    }
                    try
                    {
                        // The mapped caption names a dtSearch column. A key that matches no column
                        // makes the indexer throw, and the operand becomes empty.
                        strB = Utility.ToString(dt.Rows[0][strB]);
                    }
                    catch (Exception)
                    {
                        strB = "";
                    }

                    if (isCalNumeric2)
                    {
                        if (Utility.IsNotNullString(strCurrencySymbol) && strB.Contains(strCurrencySymbol))
                            strB = strB.Replace(strCurrencySymbol, "");
                    }
                }

                // The ordering operators compare only when both sides parse as numbers. "==" and
                // "!=" fall back to an exact, case-sensitive string compare.
                isNumericA = Double.TryParse(strA, out dblA);
                isNumericB = Double.TryParse(strB, out dblB);
                switch (AF[j].Operator)
                {
                    case ">":


                        if (isNumericA && isNumericB)
                        {
                            // For example, "12.50" > "10" holds because both sides are parsed as
                            // numbers. Compared as text, "12.50" would come before "9".
                            fResult = (dblA > dblB) ? true : false;
                        }

                        break;
                    case "<":


                        if (isNumericA && isNumericB)
                        {
                            fResult = (dblA < dblB) ? true : false;
                        }

                        break;
                    case ">=":


                        if (isNumericA && isNumericB)
                        {
                            fResult = (dblA >= dblB) ? true : false;
                        }

                        break;
                    case "<=":


                        if (isNumericA && isNumericB)
                        {
                            fResult = (dblA <= dblB) ? true : false;
                        }

                        break;
                    case "==":


                        // When both sides parse, equality is numeric, so "5" and "5.00" are equal.
                        if (isNumericA && isNumericB)
                        {
                            fResult = (dblA == dblB) ? true : false;
                        }
                        else
                        {
                            fResult = (strA == strB) ? true : false;
                        }

                        break;
                    case "!=":


                        if (isNumericA && isNumericB)
                        {
                            // Numeric inequality mirrors "==". For example, "5" != "5.00" is
                            // false.
                            fResult = (dblA != dblB) ? true : false;
                        }
                        else
                        {
                            // In the text fallback, an empty operand from a missing column equals
                            // another empty operand, so "!=" fails for two missing columns.
                            fResult = (strA == strB) ? false : true;
                        }

                        break;
                    // An unknown operator does not change the result for this condition.
                    default:
                        break;
                }

                if (fResult == false)
                {
                    // Once set to false, isFilterApplied is never set back, so the row is
                    // rejected.
                    isFilterApplied = false;
                }

            }
            return isFilterApplied;
        }

        /// <summary>
        /// Calculates the custom attribute.
        /// </summary>
        /// <param name="Left">The left.</param>
        /// <param name="Oper">The oper.</param>
        /// <param name="Right">The right.</param>
        /// <param name="Prefix">The prefix.</param>
        /// <param name="Suffix">The suffix.</param>
        /// <returns>String Value</returns>
        private string CalculateCustomAttribute(string Left, string Oper, string Right, string Prefix, string Suffix)
        {
            // strVal stays empty for an unknown operator. An empty strVal skips the prefix and
            // suffix step at the end.
            string strVal = "";
            // If an operand or the operator is missing, Left is returned unchanged apart from
            // prefix and suffix.
            if (Utility.IsNotNullString(Left) && Utility.IsNotNullString(Oper) && Utility.IsNotNullString(Right))
            {
                double dblLeft, dblRight;
                // Both operands are parsed with Double.TryParse in the current culture. Operands
                // with a currency symbol or thousands text do not parse and take the non-numeric
                // branches.
                bool isLN = Double.TryParse(Left, out dblLeft);
                bool isRN = Double.TryParse(Right, out dblRight);
                switch (Oper)
                {
                    case "+":

                        if (isLN && isRN)
                        {
                            strVal = Helper.RoundTo2DecimalString(Helper.RoundTo2Decimal(dblLeft + dblRight));
                        }
                        else
                        {
                            // "+" concatenates when either side is not numeric. For example, "AB"
                            // + "12" gives "AB12"; 2 + 3.5 gives "5.50".
                            strVal = Left + Right;
                        }


                        break;
                    case "-":
                        if (isLN && isRN)
                        {
                            // For example, 10 - 2.5 gives "7.50", assuming Helper rounds and
                            // formats to two decimals as its names say.
                            strVal = Helper.RoundTo2DecimalString(Helper.RoundTo2Decimal(dblLeft - dblRight));
                        }
                        else
                        {
                            // Subtraction, multiplication, division and percent of non-numeric
                            // operands give "N/A", which gets no prefix or suffix.
                            strVal = "N/A";
                        }

                        break;
                    case "*":
                        if (isLN && isRN)
                        {
                            // For example, 1.5 * 4 gives "6.00" under the same formatting.
                            strVal = Helper.RoundTo2DecimalString(Helper.RoundTo2Decimal(dblLeft * dblRight));
                        }
                        else
                        {
                            strVal = "N/A";
                        }

                        break;
                    case "/":
                        if (isLN && isRN)
                        {
                            try
                            {
                                strVal = Helper.RoundTo2DecimalString(Helper.RoundTo2Decimal(dblLeft / dblRight));
                            }
                            catch (Exception)
                            {
                                // If the rounding or formatting helpers throw, the cell shows "0",
                                // and the prefix and suffix are then added to it.
                                strVal = "0";
                            }


                        }
                        else
                        {
                            strVal = "N/A";
                        }

                        break;
                    case "%":
                        if (isLN && isRN)
                        {
                            try
                            {
                                // "%" takes Right percent of Left. For example, 200 % 15 gives
                                // 30.00.
                                strVal = Helper.RoundTo2DecimalString(Helper.RoundTo2Decimal((dblLeft * dblRight) / 100));
                            }
                            catch (Exception)
                            {
                                // Any exception from the helpers gives "0" here as well.
                                strVal = "0";
                            }


                        }
                        else
                        {
                            strVal = "N/A";
                        }

                        break;
                    default:
                        // An unknown operator yields an empty string, so no prefix or suffix is
                        // added.
                        break;
                }
            }
            else
            {
                // For example, Left "12" with an empty Right, or with no operator, returns "12",
                // and the prefix and suffix are then applied. An empty Left returns empty.
                strVal = Left;
            }
            if (Utility.IsNotNullString(strVal) && strVal != "N/A")
            {
                // For example, "5.50" with prefix "~" and suffix " ea" gives "~5.50 ea". A missing
                // prefix or suffix adds nothing.
                strVal = (Utility.IsNotNullString(Prefix) ? Prefix : "") + strVal + (Utility.IsNotNullString(Suffix) ? Suffix : "");
            }
            return strVal;
        }

        /// <summary>
        /// Gets the output attribute.
        /// </summary>
        /// <param name="strAttr">The string attribute.</param>
        /// <param name="ProductID">The product id.</param>
        /// <param name="_entities">The _entities.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="isExcel">if set to <c>true</c> [is excel].</param>
        /// <returns>Attribute value</returns>
        private string GetOutputAttribute(string strAttr, int ProductID, OutputEntity _entities, int userId, string filter, bool isExcel)
        {
            // Each call fetches its own page of data, so a product with several fixed-output
            // columns triggers one lookup per column.
            List<RenreBex.BO.Supplier> supplierList = null;
            List<RenreBex.BO.UOM> UOMList = null;
            string strVal = "";
            // The name is lowercased before matching, so fixed output keys match in any letter
            // case.
            switch (strAttr.ToLower())
            {
                case "uom":
                    // Only the first page of up to 10 records is read, so products with more units
                    // of measure or suppliers show at most 10.
                    UOMList = GetUOMByProductId(ProductID, new PageingSorting { Index = 0, RecordPerPage = 10, OrderBy = "", Direction = true }, userId, filter);
                    if (Utility.IsNotNullObject(UOMList))
                    {
                        // Null names are skipped. The rest are joined by List2Table, and a single
                        // name is returned as is.
                        strVal = List2Table(UOMList.Where(x => x.Name != null).Select(x => x.Name).ToList(), isExcel);
                    }
                    break;
                case "unit_size":
                    // unit_size reads the same first page of units as uom, and each unit size
                    // becomes one entry of the list.
                    UOMList = GetUOMByProductId(ProductID, new PageingSorting { Index = 0, RecordPerPage = 10, OrderBy = "", Direction = true }, userId, filter);

                    if (Utility.IsNotNullObject(UOMList))
                    {
                        strVal = List2Table(UOMList.Where(x => ((x.UnitSize != null) || true) == true).Select(x => x.UnitSize.ToString()).ToList(), isExcel);
                    }
                    break;

                case "supplier_name":
                    // Supplier values are de-duplicated, while unit of measure values keep
                    // duplicates.
                    supplierList = GetSupplierByProductId(ProductID, 0, new PageingSorting { Index = 0, RecordPerPage = 10, OrderBy = "DisplayName", Direction = true }, userId, filter);
                    if (Utility.IsNotNullObject(supplierList))
                    {
                        strVal = List2Table(supplierList.Where(x => x.Name != null).Select(x => x.Name).Distinct().ToList(), isExcel);
                    }
                    break;

                case "supplier_display_name":

                    supplierList = GetSupplierByProductId(ProductID, 0, new PageingSorting { Index = 0, RecordPerPage = 10, OrderBy = "DisplayName", Direction = true }, userId, filter);
                    if (Utility.IsNotNullObject(supplierList))
                    {
                        // Display names are de-duplicated the same way as supplier names, so
                        // suppliers that share a display name show it once.
                        strVal = List2Table(supplierList.Where(x => x.DisplayName != null).Select(x => x.DisplayName).Distinct().ToList(), isExcel);
                    }
                    break;

                case "supplier_part_number":

                    supplierList = GetSupplierByProductId(ProductID, 0, new PageingSorting { Index = 0, RecordPerPage = 10, OrderBy = "DisplayName", Direction = true }, userId, filter);
                    if (Utility.IsNotNullObject(supplierList))
                    {
                        // Part numbers are de-duplicated, so identical part numbers from different
                        // suppliers appear once.
                        strVal = List2Table(supplierList.Where(x => x.PartNo != null).Select(x => x.PartNo).Distinct().ToList(), isExcel);
                    }
                    break;

                case "upc_code":

                    supplierList = GetSupplierByProductId(ProductID, 0, new PageingSorting { Index = 0, RecordPerPage = 10, OrderBy = "DisplayName", Direction = true }, userId, filter);
                    if (Utility.IsNotNullObject(supplierList))
                    {
                        // UPC codes are taken from the supplier records and de-duplicated like the
                        // other supplier values.
                        strVal = List2Table(supplierList.Where(x => x.UpcCode != null).Select(x => x.UpcCode).Distinct().ToList(), isExcel);
                    }
                    break;

                case "uomrefnumber":
                    UOMList = GetUOMByProductId(ProductID, new PageingSorting { Index = 0, RecordPerPage = 10, OrderBy = "", Direction = true }, userId, filter);
                    if (Utility.IsNotNullObject(UOMList))
                    {
                        // Reference numbers keep duplicates and unit order, as the uom names do.
                        strVal = List2Table(UOMList.Where(x => x.ReferenceNumber != null).Select(x => x.ReferenceNumber).ToList(), isExcel);
                    }

                    break;

                case "inventory":
                    break;

                default:
                    // Unknown names give an empty string. In a report column this leaves the cell
                    // blank, and the column is dropped if it is blank in every row.
                    strVal = "";
                    break;
            }
            return strVal;
        }

        /// <summary>
        /// Gets the supplier by product id.
        /// </summary>
        /// <param name="productId">The product id.</param>
        /// <param name="locationId">The location id.</param>
        /// <param name="paging">The paging.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>List of Supplier</returns>
        private List<RenreBex.BO.Supplier> GetSupplierByProductId(int productId, int locationId, PageingSorting paging, int userId, string filter)
        {
            // A new Supplier business object is created for each lookup. The locationId, userId
            // and filter values are passed through unchanged.
            CustomGrid objCustomGrid = new Supplier().GetProductSupplierbyLocation(productId, locationId, paging, userId, filter);
            // An empty result is returned as null rather than as an empty list, and every caller
            // checks for null before using it.
            if (Utility.IsNotNullObject(objCustomGrid) && Utility.IsNotNullObject(objCustomGrid.Supplier) && objCustomGrid.Supplier.Count() > 0)
            {
                return objCustomGrid.Supplier.ToList();
            }
            return null;
        }

        /// <summary>
        /// Gets the UOM by product id.
        /// </summary>
        /// <param name="productId">The product id.</param>
        /// <param name="paging">The paging.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>List of UOM</returns>
        private List<RenreBex.BO.UOM> GetUOMByProductId(int productId, PageingSorting paging, int userId, string filter)
        {
            // A new Product business object is created for each lookup, and an empty unit list is
            // returned as null, in the same way as the supplier lookup.
            CustomGrid objCustomGrid = new Product().GetProductUOM(productId, paging, userId, filter);
            if (Utility.IsNotNullObject(objCustomGrid) && Utility.IsNotNullObject(objCustomGrid.UOM) && objCustomGrid.UOM.Count() > 0)
            {
                return objCustomGrid.UOM.ToList();
            }
            return null;
        }

        /// <summary>
        /// Gets the dealer price.
        /// </summary>
        /// <param name="ProductID">The product id.</param>
        /// <param name="CatalogItemNo">The catalog item no.</param>
        /// <param name="CustomerID">The customer id.</param>
        /// <param name="CompanyID">The company id.</param>
        /// <param name="LocationID">The location id.</param>
        /// <returns>Dealer Price</returns>
        private string GetDealerPrice(int ProductID, string CatalogItemNo, string CustomerID, string CompanyID, string LocationID)
        {
            return "";
        }

        /// <summary>
        /// Lists the2 table.
        /// </summary>
        /// <param name="lst">The LST.</param>
        /// <param name="isExcel">if set to <c>true</c> [is excel].</param>
        /// <returns>String Value(If list count greater than 1)</returns>
        private string List2Table(List<string> lst, bool isExcel)
        {
            // A null or empty list gives an empty string.
            if (Utility.IsNotNullObject(lst) && lst.Count > 0)
            {
                if (lst.Count > 1)
                {
                    string strOut = "";
                    // For Excel the values are joined with ", ". For example, ["A", "B"] gives "A,
                    // B".
                    if (isExcel)
                    {
                        foreach (string strBuff in lst)
                        {
                            strOut += (strOut.Length > 0 ? ", " + strBuff : strBuff);
                        }
                    }
                    else
                    {
                        // For other output each value becomes one table row. For example, ["A",
                        // "B"] gives
                        // "<TABLE><TBODY><TR><TD>A</TD></TR><TR><TD>B</TD></TR></TBODY></TABLE>".
                        strOut = "<TABLE>" + "<TBODY>";
                        foreach (string strBuff in lst)
                        {
                            strOut = strOut + "<TR>" + "<TD>" + strBuff + "</TD>" + "</TR>";
                        }
                        strOut = strOut + "</TBODY>" + "</TABLE>";
                    }

                    return strOut;
                }
                else
                {
                    // A single value is returned without any table markup or separator in both
                    // modes.
                    return lst[0];
                }
            }
            return "";
        }
    }
}
