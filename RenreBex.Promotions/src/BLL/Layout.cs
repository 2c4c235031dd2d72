namespace RenreBex.Promotions.BLL
{

    #region Namespace imports
    using RenreBex.BO;
    using RenreBex.BO.DealerPortal;
    using RenreBex.BO.LayoutDesigner;
    using RenreBex.Common;
    using RenreBex.DAL;
    using RenreBex.DAL.DealerPortal;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;
    #endregion

    /// <summary>
    /// This BLL manages all layout related functionalities for the Site
    /// </summary>
    public class Layout
    {
        #region Fields and Constants
        /// <summary>
        /// The DAL instances are declared here
        /// </summary>
        RenreBex.DAL.Category objCategory = new RenreBex.DAL.Category();

        /// <summary>
        /// The instance for the WebSite class is declared here
        /// </summary>
        Website objWebsite = new Website();

        /// <summary>
        /// The instance for the TableStyleDesigner class is declared here
        /// </summary>
        TableStyleDesigner objManager = new TableStyleDesigner();

        /// <summary>
        /// The instance for the UserGroup class is declared here
        /// </summary>
        UserGroup objUserGroup = new UserGroup();

        /// <summary>
        /// The instance for the SiteSetting class is declared here
        /// </summary>
        SiteSettings objConfiguration = new SiteSettings();

        /// <summary>
        /// The image height
        /// </summary>
        private string _imgheight = "75";

        /// <summary>
        /// The image width
        /// </summary>
        private string _imgwidth = "75";

        /// <summary>
        /// The row count
        /// </summary>
        private static int rowcount;
        #endregion

        #region Methods
        /// <summary>
        /// This method will get all site settings.
        /// </summary>
        /// <returns>This method will return site settings</returns>
        public SiteSetting[] ConfigurationGetSiteSettings()
        {
            // Reads every site setting through the SiteSettings data object and wraps each row of
            // the first returned table in a SiteSetting. GetLayoutbyHtml calls this once per
            // layout to find the "Image Server Url" entry, and GetProductImage repeats the same
            // loading steps inline rather than calling here.
            DataSet dsGetSiteSettings = objConfiguration.ConfigurationGetSiteSettings();
            // Stays null when the DataSet fails validation, so callers get null rather than an
            // empty array; running LINQ such as Where over that null result throws
            // ArgumentNullException.
            SiteSetting[] arrGetSiteSettings = null;

            if (Utility.ValidateDataSet(dsGetSiteSettings))
            {
                DataTable dtGetSiteSettings = dsGetSiteSettings.Tables[0];
                // The array length is the row count of the first table and array index intIndex
                // always matches row intIndex, so the settings keep the order in which the data
                // layer returned them.
                int Count = dtGetSiteSettings.Rows.Count;
                arrGetSiteSettings = new SiteSetting[Count];
                for (int intIndex = 0; intIndex < Count; intIndex++)
                {
                    arrGetSiteSettings[intIndex] = new SiteSetting(new CDataRow(dtGetSiteSettings.Rows[intIndex]));
                }
            }

            return arrGetSiteSettings;
        }

        /// <summary>
        /// This method will get all category layouts
        /// </summary>
        /// <param name="CategoryId">This parameter has category id</param>
        /// <param name="HierarchyId">This parameter has category hierarchy id</param>
        /// <param name="userid">this parameter has userid</param>
        /// <returns>This method will return category layouts</returns>
        public CategoryHierarchy[] GetAllCategoryLayouts(int CategoryId, int HierarchyId, int userid)
        {
            // Each row of the first returned table becomes one CategoryHierarchy, built through a
            // CDataRow wrapper, in the order the data layer returned the rows; any further tables
            // in the DataSet are ignored.
            DataSet ds = objWebsite.GetCategoriesandSubcategoriesbyCategoryIdandHierarchyId(CategoryId, HierarchyId, userid); //to get all sub categories of a selected category
            // Null rather than an empty array is returned when the DataSet fails validation, so
            // callers must test for null before iterating the result.
            CategoryHierarchy[] objCategoryHierarchy = null;
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dtSubCategories = ds.Tables[0];
                int Count = dtSubCategories.Rows.Count;

                // The same variable is reassigned for every row, but each CategoryHierarchy is
                // built from its own new CDataRow, so no row wrapper is shared between entries.
                CDataRow ins = null;
                objCategoryHierarchy = new CategoryHierarchy[Count];
                for (int intCount = 0; intCount < Count; intCount++)
                {
                    ins = new CDataRow(dtSubCategories.Rows[intCount]);
                    objCategoryHierarchy[intCount] = new CategoryHierarchy(ins);
                }
            }

            return objCategoryHierarchy;
        }

        /// <summary>
        /// Get the layout in HTML format
        /// </summary>
        /// <param name="TableLayoutId">The table layout identifier.</param>
        /// <param name="CategoryId">This parameter has category id</param>
        /// <param name="HierarchyId">This parameter has hierarchy id</param>
        /// <param name="UserId">This parameter has user id </param>
        /// <param name="filter">This parameter has filter</param>
        /// <param name="imagePath">The image path.</param>
        /// <returns>This method will return layout html</returns>
        public LayoutSetting GetLayoutbyHtml(int TableLayoutId, int CategoryId, int HierarchyId, int UserId, string filter, string imagePath)
        {
            // Starts at 0 and is replaced by column 0 of the layout options table. It is matched
            // against TableStyleSettings.ID further down; when no style has that id, every CSS
            // fragment keeps the default assigned before the style XML is read, so the table is
            // drawn with empty borders and colours and zero padding.
            int tableStyleId = 0;
            // Receives one Product per distinct ID after the rows of table 1 are folded together,
            // each carrying in ProductAttributes every attribute row returned for it. The
            // horizontal, vertical and grouped renderings read displayed values from this list,
            // while the grouping itself splits the unfolded arrProduct rows.
            List<Product> lstResultProduct = new List<Product>();
            // Holds one Product per row of table 1, each with exactly one ProductAttribute, so a
            // product with three attribute values appears three times here with the same ID.
            // HtmlString2 and the grouping walk rely on this shape to group products by the value
            // of a single attribute.
            Product[] arrProduct = null;
            ProductAttribute[] arrAttribute = null;
            SuperColumnSettings[] arrSuperColumns = null;
            MergeColumnSettings[] arrMergeColumns = null;
            // Gets ID 1 and the finished markup at the end of the method; when the DataSet fails
            // validation nothing is appended, and Layout is returned as an empty string.
            LayoutSetting objLayout = new LayoutSetting();
            DataSet dsItems;
            StringBuilder htmlstringLayout = new StringBuilder();
            // Default label for the item-number header, used when the attribute with Id 0 has
            // HeaderTurnOnOff false and no customised text; a non-empty first cell of table 5
            // replaces it.
            string DisplayProductId = "CatalogItemNo";
            // Read from column 2 of the layout options row. When true, the row-line, column-line
            // and row colour fragments are cleared after the style is parsed, and the horizontal
            // body puts a black bottom border on every third product row instead.
            bool TransPoseHTML = false;
            // Read from the full settings list before any layout work. FirstOrDefault returns null
            // when no setting has that exact name, and reading Value on it then throws
            // NullReferenceException, so a missing setting stops the whole method and not only the
            // image cells.
            string imageServerUrl = ConfigurationGetSiteSettings().Where(x => x.Name == "Image Server Url").FirstOrDefault().Value; //get the image server url

            // A TableLayoutId of 0 means the caller chose no layout, so the category and hierarchy
            // lookup supplies one from column 0 of its first row. When that lookup returns
            // nothing, the id stays 0 and is passed unchanged to GetCategoryProducts.
            if (TableLayoutId == 0)
            {
                DataSet dsLayoutbyCategory = objCategory.GetLayoutByCategoryAndHierarchy(CategoryId, HierarchyId);
                if (Utility.ValidateDataSet(dsLayoutbyCategory) && Utility.ValidateDataTable(dsLayoutbyCategory.Tables[0]))
                {
                    TableLayoutId = Convert.ToInt32(dsLayoutbyCategory.Tables[0].Rows[0][0]);
                }
            }

            // The product query is read purely by table position: 0 attribute columns, 1 product
            // attribute rows, 2 layout options, 3 super columns, 4 merge columns, 5 item-number
            // label. Once the DataSet passes validation, Tables[1] to Tables[5] are indexed
            // directly, so the query must return all six tables, empty ones included, or the
            // indexer throws.
            dsItems = objCategory.GetCategoryProducts(TableLayoutId, CategoryId, HierarchyId, UserId, filter);

            // Orientation defaults to Horizontal. Only the exact, case-sensitive strings
            // "Horizontal" and "Vertical" choose an ungrouped non-grid rendering, so any other
            // value stored in the options row leaves the ungrouped, non-grid case with no table
            // written.
            string TableHTMLFormat = "Horizontal";
            if (Utility.ValidateDataSet(dsItems))
            {
                //Get all Columns
                if (Utility.ValidateDataTable(dsItems.Tables[0]))
                {
                    // Each row of table 0 becomes a ProductAttribute describing one layout column:
                    // its Id, Name, SortOrder, header and value switches, grouping flags and super
                    // or merge column ids. The attribute with Id 0 only controls the header of the
                    // item-number column; value columns are drawn only from attributes with a
                    // non-zero Id.
                    DataTable dtAttribute = dsItems.Tables[0]; // get Prooducts
                    int Count = dtAttribute.Rows.Count;
                    arrAttribute = new ProductAttribute[Count];
                    for (int intCount = 0; intCount < Count; intCount++)
                    {
                        arrAttribute[intCount] = new ProductAttribute(new CDataRow(dtAttribute.Rows[intCount]));
                    }
                }

                if (Utility.ValidateDataTable(dsItems.Tables[1]))
                {
                    // Table 1 holds one row per product and attribute value. Each row is read
                    // three times through the same CDataRow, as the Product, as its Category and
                    // as the single ProductAttribute that row carries, so all three see the same
                    // column values.
                    DataTable dtItems = dsItems.Tables[1]; // get Prooducts
                    int Count = dtItems.Rows.Count;
                    arrProduct = new Product[Count];
                    CDataRow ins = null;
                    for (int intCount = 0; intCount < Count; intCount++)
                    {
                        ins = new CDataRow(dtItems.Rows[intCount]);
                        arrProduct[intCount] = new Product(ins);
                        arrProduct[intCount].Category = new RenreBex.BO.Category(ins);
                        arrProduct[intCount].ProductAttribute = new ProductAttribute(ins);
                    }

                    // Grouping by ID gathers the per-attribute rows of each product. LINQ GroupBy
                    // yields groups in the order each ID first appears and keeps rows inside a
                    // group in their original order, so the first row of every group is the one
                    // kept below.
                    var result = arrProduct.GroupBy(x => new { x.ID }).ToList(); //group by id for distinct the data.

                    // For every group the first row becomes the product kept in lstResultProduct
                    // and gets a fresh ProductAttributes list; later rows only add their attribute
                    // to it. Each group adds exactly one product, so index intCount addresses that
                    // group's product. Example: rows (P1, Colour), (P1, Size), (P2, Colour) give
                    // P1 with [Colour, Size] and P2 with [Colour].
                    for (int intCount = 0; intCount < result.Count(); intCount++)
                    {
                        Product[] selectedProduct = result[intCount].ToArray(); //group by id for distinct the data.
                        if (selectedProduct.Length > 0)
                        {
                            for (int i = 0; i < selectedProduct.Length; i++)
                            {
                                if (i == 0)
                                {
                                    selectedProduct[i].ProductAttributes = new List<ProductAttribute>();
                                    selectedProduct[i].ProductAttributes.Add(selectedProduct[i].ProductAttribute);
                                    lstResultProduct.Add(selectedProduct[i]);
                                }
                                else
                                {
                                    lstResultProduct[intCount].ProductAttributes.Add(selectedProduct[i].ProductAttribute);
                                }
                            }
                        }
                    }
                }

                // Taken from column 3 of the options row. When true, a grid built from the columns
                // of table 1 is appended after whatever the grouped branch wrote; the horizontal
                // and vertical branches require it to be false.
                bool isGrid = false;
                if (Utility.ValidateDataTable(dsItems.Tables[2]))
                {
                    // Only the first row of table 2 is read: column 0 is the table style id,
                    // column 1 the orientation, column 2 the transpose flag and column 3 the grid
                    // flag.
                    tableStyleId = Utility.ToInt(dsItems.Tables[2].Rows[0][0]);
                    TableHTMLFormat = Utility.ToString(dsItems.Tables[2].Rows[0][1]);
                    // An orientation containing "select" in any letter case counts as unset and
                    // falls back to Horizontal.
                    if (TableHTMLFormat.ToLower().Contains("select"))
                    {
                        TableHTMLFormat = "Horizontal";// orientation with empty value
                    }

                    isGrid = Utility.ToBool(dsItems.Tables[2].Rows[0][3]);
                    // DBNull.ToString() returns an empty string, so a null transpose cell keeps
                    // the false default. Any other value goes to Convert.ToBoolean, which accepts
                    // bools, numbers (non-zero is true) and the text True or False in any case,
                    // and throws FormatException on other text.
                    if (dsItems.Tables[2].Rows[0][2].ToString() != string.Empty)
                    {
                        TransPoseHTML = Convert.ToBoolean(dsItems.Tables[2].Rows[0][2]);
                    }
                }

                if (Utility.ValidateDataTable(dsItems.Tables[3]))
                {
                    // Super columns are optional header groups over several attribute columns.
                    // arrSuperColumns stays null when table 3 is empty, and both the horizontal
                    // and vertical branches test for null before drawing any super header.
                    DataTable dtSupers = dsItems.Tables[3]; // get Supers
                    int Count = dtSupers.Rows.Count;
                    arrSuperColumns = new SuperColumnSettings[Count];
                    for (int intCount = 0; intCount < Count; intCount++)
                    {
                        arrSuperColumns[intCount] = new SuperColumnSettings(new CDataRow(dtSupers.Rows[intCount]));
                    }
                }

                if (Utility.ValidateDataTable(dsItems.Tables[4]))
                {
                    // Merge columns let several attributes share one cell. When arrMergeColumns is
                    // not null, the horizontal branch writes one body cell per merge column and
                    // stacks each merged attribute's value as its own LABEL div inside that cell.
                    DataTable dtMerges = dsItems.Tables[4]; // get Merges
                    int Count = dtMerges.Rows.Count;
                    arrMergeColumns = new MergeColumnSettings[Count];
                    for (int intCount = 0; intCount < Count; intCount++)
                    {
                        arrMergeColumns[intCount] = new MergeColumnSettings(new CDataRow(dtMerges.Rows[intCount]));
                    }
                }

                if (Utility.ValidateDataTable(dsItems.Tables[5]))
                {
                    // Convert.ToString turns DBNull into an empty string, so a null or empty first
                    // cell of table 5 falls back to CatalogItemNo through the check below.
                    DisplayProductId = Convert.ToString(dsItems.Tables[5].Rows[0][0]);

                    if (DisplayProductId == "" || DisplayProductId == null)
                    {
                        DisplayProductId = "CatalogItemNo";
                    }
                }

                // Table styles are fetched as one page of up to 1000 records starting at index 0,
                // ordered by ID, for this user and filter, and then searched in memory for
                // tableStyleId. A style outside that page is not found, and the layout is then
                // drawn with the default style strings.
                PageingSorting objSorting = new PageingSorting();
                objSorting.Index = 0;
                objSorting.RecordPerPage = 1000;
                objSorting.OrderBy = "ID";
                objSorting.Direction = true;
                CustomGrid objGrid = null;

                DataSet dsTableStyleSettings = objManager.GetAllTableStyles(objSorting, UserId, filter);
                if (Utility.ValidateDataSet(dsTableStyleSettings))
                {
                    DataTable dtTableStyleSettings = dsTableStyleSettings.Tables[0];
                    objGrid = new CustomGrid();
                    int Count = dtTableStyleSettings.Rows.Count;
                    TableStyleSettings[] arrTableStyleSettings = new TableStyleSettings[Count];
                    for (int intCount = 0; intCount < Count; intCount++)
                    {
                        arrTableStyleSettings[intCount] = new TableStyleSettings(new CDataRow(dtTableStyleSettings.Rows[intCount]));
                    }

                    objGrid.TableStyleSettings = arrTableStyleSettings;
                    objGrid.TotalRecordCount = Utility.ToInt(dsTableStyleSettings.Tables[1].Rows[0][0]);
                }

                // The null-conditional operator makes gettablestyle null when no style rows were
                // loaded, as well as when none has the chosen id; either way the style XML block
                // below is skipped.
                var gettablestyle = objGrid?.TableStyleSettings.Where(x => x.ID == tableStyleId).FirstOrDefault();

                //FROM HERE- start for getting the table style from table style settings:
                string tbordersize = "";
                string tbordercolor = "";
                string tbordertype = "";  //the border of the table
                string tHcColor = "";
                string tHbgColor = "";
                string tHfontfamily = "";
                string tHfontsize = ""; //the table header , used as th html
                string trowncolor = "";
                string trowbgColor = "";
                string trowfamily = "";
                string trowfsize = ""; //the table rows will be used as td html
                // Outer table border as CSS shorthand, built from the tbordar size, style and
                // colour joined by spaces. Example: pixel 1px, borderStyle solid and bcolor #000
                // give "1px solid #000", which is used as border:{0} on the table, the thead of
                // the grouped table and several header cells.
                string tableouterrowsstyle = string.Empty;
                // Holds the header row declarations for text colour, background, font family and
                // font size without braces, used as the style of the header tr;
                // ttableouterrowsstyle5 holds "0px solid;" and is used as the border of some
                // vertical header cells.
                string ttableouterrowsstyle1 = string.Empty;
                // ttableouterrowsstyle2 and ttableouterrowsstyle6 hold the odd-row and
                // alternate-row declarations wrapped in braces; every place that puts them into a
                // style attribute strips the braces with Replace first.
                string ttableouterrowsstyle2 = string.Empty;
                // ttableouterrowsstyle3 and ttableouterrowsstyle4 hold the row-line and
                // column-line borders as shorthand strings. Most body cells instead use their
                // size, style and colour parts separately, placing row lines on a cell's top edge
                // and column lines on its side edges.
                string ttableouterrowsstyle3 = string.Empty;
                string ttableouterrowsstyle4 = string.Empty;
                string ttableouterrowsstyle5 = string.Empty;
                string ttableouterrowsstyle6 = string.Empty;
                string tacolor = "";
                string tabgcolor = "";
                string tfamily = "";
                string tsize = "";
                string tbordersize1 = "";
                string tbordertype1 = "";
                string tbordercolor1 = "";
                string tbordersize2 = "";
                string tbordertype2 = "";
                string tbordercolor2 = "";
                string tfirstcolrowsstyle = string.Empty;
                string tfccolor = "";
                string tfcbgcolor = "";
                string tfcfontfamily = "";
                string tfcfontsize = "";
                // Becomes the CSS class "uline" when the style XML has an underline element whose
                // text is true in any letter case, otherwise stays empty; it is written into the
                // class attribute of the item-number header cell and of the grid cells.
                string tablefirstcolrowsstyleunderline = "";
                // Cell padding defaults to 0px on every side; when the style has a tcellpadding
                // element, the four sides are combined in CSS order (top, right, bottom, left)
                // into tcellpadding.
                string tlength = "0px";
                string tright = "0px";
                string tbottom = "0px";
                string tleft = "0px";
                string tcellpadding = "0px 0px 0px 0px";

                // Only this block reads the style XML; when gettablestyle is null, the strings
                // above keep their defaults and the layout is still drawn.
                if (gettablestyle != null)
                {
                    // Line breaks of any kind (CRLF, LF or CR) in the stored style are replaced by
                    // single spaces before parsing. XDocument.Parse still throws XmlException on
                    // malformed markup, and that exception propagates out of this method.
                    XDocument Tablestyle = XDocument.Parse(string.Join(" ", System.Text.RegularExpressions.Regex.Split(gettablestyle.Style, @"(?:\r\n|\n|\r)")));
                    //Table Border:
                    tbordersize = Tablestyle.Descendants("tbordar").Descendants("pixel").FirstOrDefault().Value;  // border-width        
                    // The sections tbordar, tHeader, trows, trowlines and tcolumnlines, with the
                    // pixel, borderStyle, bcolor, fColor, fontfamily and fontsize children read
                    // here, must exist, because FirstOrDefault().Value throws
                    // NullReferenceException on a missing element. talterrows and its bcolor,
                    // tfirstcolumn and its underline, and tcellpadding are tested first and may be
                    // absent.
                    tbordertype = Tablestyle.Descendants("tbordar").Descendants("borderStyle").FirstOrDefault().Value; // border style
                    tbordercolor = Tablestyle.Descendants("tbordar").Descendants("bcolor").FirstOrDefault().Value;
                    tableouterrowsstyle = tbordersize + " " + tbordertype + " " + tbordercolor;

                    //Header:
                    tHcColor = Tablestyle.Descendants("tHeader").Descendants("fColor").FirstOrDefault().Value; // text color
                    tHbgColor = Tablestyle.Descendants("tHeader").Descendants("bcolor").FirstOrDefault().Value;  // bgcolor
                    tHfontfamily = Tablestyle.Descendants("tHeader").Descendants("fontfamily").FirstOrDefault().Value; // font family     
                    tHfontsize = Tablestyle.Descendants("tHeader").Descendants("fontsize").FirstOrDefault().Value;  // font size

                    // Header row declarations are concatenated without braces or a trailing
                    // semicolon, for example
                    // "color:#fff;background-color:#333;font-family:Arial;font-size:12px", and
                    // used directly as the style of the header tr.
                    ttableouterrowsstyle1 = "color:" + tHcColor + ";" + "background-color:" + tHbgColor + ";" + "font-family:" + tHfontfamily + ";" + "font-size:" + tHfontsize; // table header row
                    ttableouterrowsstyle5 = "0px solid;";
                    //Rows
                    //Original Rows
                    trowncolor = Tablestyle.Descendants("trows").Descendants("fColor").FirstOrDefault().Value; // text color
                    trowbgColor = Tablestyle.Descendants("trows").Descendants("bcolor").FirstOrDefault().Value;  // bgcolor
                    trowfamily = Tablestyle.Descendants("trows").Descendants("fontfamily").FirstOrDefault().Value; // font family     
                    trowfsize = Tablestyle.Descendants("trows").Descendants("fontsize").FirstOrDefault().Value;  // font size

                    // The odd-row rule is wrapped in braces as a CSS block; every use in this
                    // class strips them with Replace before writing the text into a style
                    // attribute.
                    ttableouterrowsstyle2 = "{color:" + trowncolor + ";" + "background-color:" + trowbgColor + ";" + "font-family:" + trowfamily + ";" + "font-size:" + trowfsize + "}"; // table outer row

                    //Alter rows
                    if (gettablestyle.Style.ToString().Contains("talterrows"))
                    {
                        // The alternate-row section is found by a plain substring search on the
                        // raw style text, not by an XML lookup, so the word talterrows appearing
                        // anywhere in that text enters this block; its fColor, fontfamily and
                        // fontsize children are then required.
                        tacolor = Tablestyle.Descendants("talterrows").Descendants("fColor").FirstOrDefault().Value; // for rows background and font family color
                        // The alternate background colour is optional. tabgcolor left empty turns
                        // off odd/even alternation in the horizontal and grid bodies, which then
                        // use the ttableouterrowsstyle2 declarations on every row; the vertical
                        // body alternates by its own rule.
                        if (Tablestyle.Descendants("talterrows").Descendants("bcolor").Any())
                        {
                            tabgcolor = Tablestyle.Descendants("talterrows").Descendants("bcolor").FirstOrDefault().Value;
                        }

                        tfamily = Tablestyle.Descendants("talterrows").Descendants("fontfamily").FirstOrDefault().Value; // font family   
                        tsize = Tablestyle.Descendants("talterrows").Descendants("fontsize").FirstOrDefault().Value; // font size
                        ttableouterrowsstyle6 = "{color:" + tacolor + ";" + "background-color:" + tabgcolor + ";" + "font-family:" + tfamily + ";" + "font-size:" + tsize + "}"; // table outer row
                    }

                    //row lines style
                    tbordersize1 = Tablestyle.Descendants("trowlines").Descendants("pixel").FirstOrDefault().Value;  // border-width        
                    tbordertype1 = Tablestyle.Descendants("trowlines").Descendants("borderStyle").FirstOrDefault().Value; // border style
                    tbordercolor1 = Tablestyle.Descendants("trowlines").Descendants("bcolor").FirstOrDefault().Value;
                    // An empty row-line colour becomes transparent, so the border shorthand and
                    // the border-color lists of body cells still get a colour value.
                    if (tbordercolor1 == string.Empty)
                    {
                        tbordercolor1 = "transparent";
                    }

                    ttableouterrowsstyle3 = tbordersize1 + " " + tbordertype1 + " " + tbordercolor1;

                    //column lines style
                    tbordersize2 = Tablestyle.Descendants("tcolumnlines").Descendants("pixel").FirstOrDefault().Value;  // border-width        
                    tbordertype2 = Tablestyle.Descendants("tcolumnlines").Descendants("borderStyle").FirstOrDefault().Value; // border style
                    tbordercolor2 = Tablestyle.Descendants("tcolumnlines").Descendants("bcolor").FirstOrDefault().Value;
                    ttableouterrowsstyle4 = tbordersize2 + " " + tbordertype2 + " " + tbordercolor2;

                    //For first col
                    if (Tablestyle.Descendants("tfirstcolumn").Any())
                    {
                        // The first-column block styles the item-number cells. Once tfirstcolumn
                        // exists, its fColor, bcolor, fontfamily and fontsize children are
                        // required, and the result is spliced into those cells' style attribute.
                        tfccolor = Tablestyle.Descendants("tfirstcolumn").Descendants("fColor").FirstOrDefault().Value; // for rows background and font family color
                        tfcbgcolor = Tablestyle.Descendants("tfirstcolumn").Descendants("bcolor").FirstOrDefault().Value;
                        tfcfontfamily = Tablestyle.Descendants("tfirstcolumn").Descendants("fontfamily").FirstOrDefault().Value; // font family   
                        tfcfontsize = Tablestyle.Descendants("tfirstcolumn").Descendants("fontsize").FirstOrDefault().Value; // font size
                        if (Tablestyle.Descendants("tfirstcolumn").Descendants("underline").Any())
                        {
                            tablefirstcolrowsstyleunderline = Tablestyle.Descendants("tfirstcolumn").Descendants("underline").FirstOrDefault().Value; // underline
                            // Only the text true, in any letter case, turns the underline on; any
                            // other value, including an empty element, clears it.
                            if (tablefirstcolrowsstyleunderline.ToLower() == "true")
                            {
                                tablefirstcolrowsstyleunderline = "uline";
                            }
                            else
                            {
                                tablefirstcolrowsstyleunderline = "";
                            }
                        }

                        // Built the same way as the header row: four declarations separated by
                        // semicolons, with no braces and no trailing semicolon.
                        tfirstcolrowsstyle = "color:" + tfccolor + ";" + "background-color:" + tfcbgcolor + ";" + "font-family:" + tfcfontfamily + ";" + "font-size:" + tfcfontsize; // first column
                    }

                    //Table Cell Padding
                    if (Tablestyle.Descendants("tcellpadding").Any())
                    {
                        // A side stored as the text undefined becomes 0px; only the right value is
                        // trimmed before this comparison. Example: top 5px, right undefined,
                        // bottom 5px and left 10px give tcellpadding "5px 0px 5px 10px".
                        tlength = Tablestyle.Descendants("tcellpadding").Descendants("top").FirstOrDefault().Value;
                        if (tlength == "undefined")
                        {
                            tlength = "0px";
                        }

                        tright = Tablestyle.Descendants("tcellpadding").Descendants("right").FirstOrDefault().Value;
                        if (tright.Trim() == "undefined")
                        {
                            tright = "0px";
                        }

                        tbottom = Tablestyle.Descendants("tcellpadding").Descendants("bottom").FirstOrDefault().Value;
                        if (tbottom == "undefined")
                        {
                            tbottom = "0px";
                        }

                        tleft = Tablestyle.Descendants("tcellpadding").Descendants("left").FirstOrDefault().Value;
                        if (tleft == "undefined")
                        {
                            tleft = "0px";
                        }

                        tcellpadding = tlength.ToString() + " " + tright.ToString() + " " + tbottom.ToString() + " " + tleft.ToString();
                    }
                }
                //FROM HERE- end for getting the table style from table style settings:

                if (TransPoseHTML == true)
                {
                    // In transposed mode every row colour and every row-line or column-line
                    // setting is cleared after parsing, leaving only the outer border, header row,
                    // first-column and padding styles. Cell borders built from the cleared parts
                    // become empty strings, and the horizontal branch supplies its own black
                    // bottom border on every third product row.
                    trowncolor = "";
                    trowbgColor = "";
                    trowfamily = "";
                    trowfsize = "";
                    tacolor = "";
                    tabgcolor = "";
                    tfamily = "";
                    tsize = "";
                    tbordersize1 = "";
                    tbordertype1 = "";
                    tbordercolor1 = "";
                    tbordersize2 = "";
                    tbordertype2 = "";
                    tbordercolor2 = "";
                    ttableouterrowsstyle3 = string.Empty;
                    ttableouterrowsstyle4 = string.Empty;
                    ttableouterrowsstyle2 = string.Empty;
                    ttableouterrowsstyle6 = string.Empty;
                }

                // Any groupable attribute sends rendering to the grouped pivot table, whatever the
                // orientation in the options row; if the grid flag is also set, the grid is
                // appended after it. GCount is the number of groupable attributes, and so the
                // number of nesting levels the walk below can use.
                int GCount = arrAttribute.Where(x => x.Groupable).Count();

                if (GCount > 0)
                {
                    // CalculateLevels repeats the grouping walk without writing HTML and returns
                    // two numbers. Index 0 is the largest value of the level counter a, which is
                    // one past the grouping depth where product rows begin; index 1 is the largest
                    // count, over the groups, of non-groupable attributes that a group's first
                    // product has values for. Example: with one groupable attribute, index 0 is 2.
                    System.Collections.Generic.List<int> Levels = CalculateLevels(arrAttribute, GCount, arrProduct, lstResultProduct);

                    // MaxLevel becomes the colspan of the item-number header and is passed to
                    // HtmlString1 as GroupedColumn, where it sets how many filler cells follow a
                    // nested group label; unGroupColumnCount is passed along as UnGroupColumn.
                    var MaxLevel = Levels[0];
                    var unGroupColumnCount = Levels[1];
                    //HTML for pivoting table
                    htmlstringLayout.AppendFormat("<table type='TABLE' style='border:{0}'>", tableouterrowsstyle);
                    htmlstringLayout.AppendFormat("<thead type='THEAD' style='border:{0}'>", tableouterrowsstyle);
                    htmlstringLayout.AppendFormat("<tr type='TR' style='{0}'>", ttableouterrowsstyle1);

                    // The attribute with Id 0 decides the item-number header through the three-way
                    // rule used by most headers in this method: HeaderTurnOnOff true draws an
                    // empty cell; otherwise the customised text is shown, or the default name when
                    // that text is empty. When no Id 0 attribute exists, no item-number header is
                    // written.
                    var attribute = arrAttribute.Where(x => x.Id == 0).FirstOrDefault(); //for showing alias and header names.
                    if (attribute != null)
                    {
                        if (attribute.HeaderTurnOnOff)
                        {
                            htmlstringLayout.AppendFormat("<th colspan=" + MaxLevel + "' aid = 'CIN' class='aleft dtop {7}' type='TH' style='border-width:0px 0px 0px 0px;border-style:none none none none;border-color:transparent transparent transparent transparent;{2};padding:{6};border-right: 1px solid black;'></th>", ttableouterrowsstyle4, string.Empty, tfirstcolrowsstyle, tbordersize2, tbordertype2, tbordercolor2, tcellpadding, tablefirstcolrowsstyleunderline);
                        }
                        else if (!attribute.HeaderTurnOnOff && !string.IsNullOrEmpty(attribute.CustomeizedText))
                        {
                            htmlstringLayout.AppendFormat("<th colspan=" + MaxLevel + "' aid = 'CIN' class='aleft dtop {8}' type='TH' style='border-right: 1px solid black;border-width:0px 0px 0px 0px;border-style:none none none none;border-color:transparent transparent transparent transparent;{2};padding:{6};border-right: 1px solid black;'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle4, HtmlEncode(attribute.CustomeizedText), tfirstcolrowsstyle, tbordersize2, tbordertype2, tbordercolor2, tcellpadding, tbordercolor1, tablefirstcolrowsstyleunderline);
                        }
                        else if (!attribute.HeaderTurnOnOff && string.IsNullOrEmpty(attribute.CustomeizedText))
                        {
                            htmlstringLayout.AppendFormat("<th colspan=" + MaxLevel + "' aid = 'CIN' class='aleft dtop {7}' type='TH' style='border-right: 1px solid black;border-width:0px 0px 0px 0px;border-style:none none none none;border-color:transparent transparent transparent transparent;{2};padding:{6};border-right: 1px solid black;'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle4, HtmlEncode(DisplayProductId), tfirstcolrowsstyle, tbordersize2, tbordertype2, tbordercolor2, tcellpadding, tablefirstcolrowsstyleunderline);
                        }
                    }

                    // Headers are written only for non-groupable value columns, in SortOrder;
                    // groupable attributes appear as group heading rows in the body instead of as
                    // columns.
                    foreach (ProductAttribute item in arrAttribute.Where(x => !x.Groupable && x.Id != 0).OrderBy(x => x.SortOrder)) //for showing layout names based on the sort order. its for layouts headers.
                    {
                        if (item.HeaderTurnOnOff)
                        {
                            htmlstringLayout.AppendFormat("<th class='aleft dtop' aid = '" + item.Id + "' type='TH' style='border-width:0px 0px 0px {2};border-style:none none none {3};border-color:transparent transparent transparent {4};padding:{5};border-right: 1px solid black;'></th>", ttableouterrowsstyle4, string.Empty, tbordersize2, tbordertype2, tbordercolor2, tcellpadding);
                        }
                        else if (!item.HeaderTurnOnOff && !string.IsNullOrEmpty(item.CustomeizedText))
                        {
                            htmlstringLayout.AppendFormat("<th class='aleft dtop' aid = '" + item.Id + "' type='TH' style='border-width:0px 0px 0px {2};border-style:none none none {3};border-color:transparent transparent transparent {4};padding:{5};border-right: 1px solid black;'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle4, HtmlEncode(item.CustomeizedText), tbordersize2, tbordertype2, tbordercolor2, tcellpadding);
                        }
                        else if (!item.HeaderTurnOnOff && string.IsNullOrEmpty(item.CustomeizedText))
                        {
                            htmlstringLayout.AppendFormat("<th class='aleft dtop' aid = '" + item.Id + "' type='TH' style='border-width:0px 0px 0px {2};border-style:none none none {3};border-color:transparent transparent transparent {4};padding:{5};border-right: 1px solid black;'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle4, HtmlEncode(item.Name), tbordersize2, tbordertype2, tbordercolor2, tcellpadding);
                        }
                    }

                    htmlstringLayout.Append("</tr>");
                    htmlstringLayout.Append("</thead>");
                    htmlstringLayout.Append("<tbody type='TBODY'>");
                    List<Product> lstFinalResultProduct = new List<Product>();

                    // Lists the groupable attributes in SortOrder. Nesting level n groups by
                    // GAttributes[n - 1], so SortOrder decides which attribute forms the outermost
                    // groups.
                    List<ProductAttribute> GAttributes = arrAttribute.Where(x => x.Groupable).OrderBy(x => x.SortOrder).ToList(); // to convert to GroupBY and OrderBY
                    GCount = arrAttribute.Where(x => x.Groupable).Count();
                    int Gi = 0;
                    int MaxAttributeId = 0;
                    int FirstAttributeId = 0;
                    int colCount = 0;
                    int a = 0;
                    int TotalColumn = 0;
                    // The test holds whenever GCount is above 0, because GAttributes contains only
                    // groupable attributes and GAttributes[0] then exists.
                    if (GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Groupable)
                    {
                        FirstAttributeId = GAttributes[Gi].Id;
                        // Level 1 takes every product row whose single attribute is the first
                        // groupable attribute and groups the rows by its StringValue, in order of
                        // first appearance. Example: rows with Colour values Red, Blue, Red give
                        // the groups Red then Blue, with the Red group holding two rows.
                        List<IGrouping<string, Product>> result = (arrProduct.Where(x => x.ProductAttribute.Id == GAttributes[Gi].Id).GroupBy(x => x.ProductAttribute.StringValue)).ToList();
                        // The number of non-groupable attributes, counting the Id 0 attribute when
                        // it is not groupable, is passed to HtmlString1 as ACount and ends up in
                        // the rowspan attribute of each group heading row.
                        int ungroupcount = arrAttribute.Where(x => !x.Groupable).Count();
                        Gi++;
                        foreach (var itmGrp in result)
                        {
                            // colCount stays 0 and result holds at least one group while this loop
                            // runs, so Gi is set to 1 for every first-level group; HtmlString1
                            // called with Gi 1 writes the heading as one cell spanning 8 columns.
                            Gi = 0;
                            if (colCount != result.Count)
                            {
                                Gi = 1;
                            }

                            // Writes the heading row for this first-level group, passing
                            // FirstAttributeId so that a GroupableHeader attribute prefixes the
                            // value with its own name.
                            htmlstringLayout = HtmlString1(ungroupcount, htmlstringLayout, itmGrp.Key, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, Gi, ttableouterrowsstyle6, unGroupColumnCount, arrAttribute, FirstAttributeId);
                            // a records the level just written, and TotalColumn keeps the largest
                            // a seen and is passed to BuildHtml as Maxlevel. The same a, set to
                            // the level plus one in the else branches, becomes BuildHtml's
                            // attrlevel and so sets the number of leading empty cells on each
                            // product row.
                            a = 1;
                            if (a >= TotalColumn)
                            {
                                TotalColumn = a;
                            }

                            // When GCount differs from Gi, another groupable attribute is left and
                            // the group is split by it; otherwise the group's distinct products
                            // are written as rows by BuildHtml. Example: with one groupable
                            // attribute GCount and Gi are both 1, so each Colour group gets a
                            // heading row followed by its product rows with attrlevel 2, one
                            // leading empty cell each.
                            if (GCount != Gi && GCount != 0)
                            {
                                // MaxAttributeId is the Id of the groupable attribute for the next
                                // level, GAttributes[Gi]; the Where and FirstOrDefault return that
                                // same element.
                                MaxAttributeId = GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Id;
                                // HtmlString2 gathers every row of the products in the current
                                // group and regroups the rows carrying the next attribute by its
                                // value, giving this level's subgroups.
                                List<IGrouping<string, Product>> result2 = HtmlString2(arrProduct, arrAttribute, itmGrp, MaxAttributeId);
                                // Gi is advanced before the subgroup loop, so each subgroup
                                // heading is written with Gi equal to its level, which HtmlString1
                                // uses for the number of indent cells.
                                Gi++;
                                foreach (var itmGrp2 in result2)
                                {
                                    // Nested headings pass MaxAttributeId, the attribute that
                                    // formed these subgroups, so a GroupableHeader prefix names
                                    // that attribute rather than the first one.
                                    htmlstringLayout = HtmlString1(ungroupcount, htmlstringLayout, itmGrp2.Key, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, Gi, ttableouterrowsstyle6, unGroupColumnCount, arrAttribute, MaxAttributeId);
                                    a = 2;
                                    if (a >= TotalColumn)
                                    {
                                        TotalColumn = a;
                                    }

                                    if (GCount != Gi)
                                    {
                                        MaxAttributeId = GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Id;
                                        List<IGrouping<string, Product>> result3 = HtmlString2(arrProduct, arrAttribute, itmGrp2, MaxAttributeId);
                                        Gi++;
                                        foreach (var itmGrp3 in result3)
                                        {
                                            htmlstringLayout = HtmlString1(ungroupcount, htmlstringLayout, itmGrp3.Key, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, Gi, ttableouterrowsstyle6, unGroupColumnCount, arrAttribute, MaxAttributeId);
                                            a = 3;
                                            if (a >= TotalColumn)
                                            {
                                                TotalColumn = a;
                                            }

                                            if (GCount != Gi)
                                            {
                                                MaxAttributeId = GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Id;
                                                List<IGrouping<string, Product>> result4 = HtmlString2(arrProduct, arrAttribute, itmGrp3, MaxAttributeId);
                                                Gi++;
                                                foreach (var itmGrp4 in result4)
                                                {
                                                    htmlstringLayout = HtmlString1(ungroupcount, htmlstringLayout, itmGrp4.Key, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, Gi, ttableouterrowsstyle6, unGroupColumnCount, arrAttribute, MaxAttributeId);
                                                    a = 4;
                                                    if (a >= TotalColumn)
                                                    {
                                                        TotalColumn = a;
                                                    }

                                                    if (GCount != Gi)
                                                    {
                                                        MaxAttributeId = GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Id;
                                                        List<IGrouping<string, Product>> result5 = HtmlString2(arrProduct, arrAttribute, itmGrp4, MaxAttributeId);
                                                        Gi++;
                                                        foreach (var itmGrp5 in result5)
                                                        {
                                                            htmlstringLayout = HtmlString1(ungroupcount, htmlstringLayout, itmGrp5.Key, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, Gi, ttableouterrowsstyle6, unGroupColumnCount, arrAttribute, MaxAttributeId);
                                                            a = 5;
                                                            if (a >= TotalColumn)
                                                            {
                                                                TotalColumn = a;
                                                            }

                                                            if (GCount != Gi)
                                                            {
                                                                MaxAttributeId = GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Id;
                                                                List<IGrouping<string, Product>> result6 = HtmlString2(arrProduct, arrAttribute, itmGrp5, MaxAttributeId);
                                                                Gi++;
                                                                foreach (var itmGrp6 in result6)
                                                                {
                                                                    htmlstringLayout = HtmlString1(ungroupcount, htmlstringLayout, itmGrp6.Key, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, Gi, ttableouterrowsstyle6, unGroupColumnCount, arrAttribute, MaxAttributeId);
                                                                    a = 6;
                                                                    if (a >= TotalColumn)
                                                                    {
                                                                        TotalColumn = a;
                                                                    }

                                                                    if (GCount != Gi)
                                                                    {
                                                                        MaxAttributeId = GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Id;
                                                                        List<IGrouping<string, Product>> result7 = HtmlString2(arrProduct, arrAttribute, itmGrp6, MaxAttributeId);
                                                                        Gi++;
                                                                        foreach (var itmGrp7 in result7)
                                                                        {
                                                                            htmlstringLayout = HtmlString1(ungroupcount, htmlstringLayout, itmGrp7.Key, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, Gi, ttableouterrowsstyle6, unGroupColumnCount, arrAttribute, MaxAttributeId);
                                                                            a = 7;
                                                                            if (a >= TotalColumn)
                                                                            {
                                                                                TotalColumn = a;
                                                                            }

                                                                            if (GCount != Gi)
                                                                            {
                                                                                MaxAttributeId = GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Id;
                                                                                List<IGrouping<string, Product>> result8 = HtmlString2(arrProduct, arrAttribute, itmGrp7, MaxAttributeId);
                                                                                Gi++;
                                                                                foreach (var itmGrp8 in result8)
                                                                                {
                                                                                    htmlstringLayout = HtmlString1(ungroupcount, htmlstringLayout, itmGrp8.Key, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, Gi, ttableouterrowsstyle6, unGroupColumnCount, arrAttribute, MaxAttributeId);
                                                                                    // At the eighth grouping level each subgroup heading
                                                                                    // is followed directly by its product rows, since
                                                                                    // the nesting goes no deeper.
                                                                                    htmlstringLayout = BuildHtml(lstResultProduct, arrAttribute, htmlstringLayout, itmGrp8.DistinctBy(x => x.ID), TotalColumn, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, ttableouterrowsstyle6, a);
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                a = 8;
                                                                                if (a >= TotalColumn)
                                                                                {
                                                                                    TotalColumn = a;
                                                                                }

                                                                                htmlstringLayout = BuildHtml(lstResultProduct, arrAttribute, htmlstringLayout, itmGrp7.DistinctBy(x => x.ID), TotalColumn, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, ttableouterrowsstyle6, a);
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        a = 7;
                                                                        if (a >= TotalColumn)
                                                                        {
                                                                            TotalColumn = a;
                                                                        }

                                                                        htmlstringLayout = BuildHtml(lstResultProduct, arrAttribute, htmlstringLayout, itmGrp6.DistinctBy(x => x.ID), TotalColumn, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, ttableouterrowsstyle6, a);
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                a = 6;
                                                                if (a >= TotalColumn)
                                                                {
                                                                    TotalColumn = a;
                                                                }

                                                                htmlstringLayout = BuildHtml(lstResultProduct, arrAttribute, htmlstringLayout, itmGrp5.DistinctBy(x => x.ID), TotalColumn, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, ttableouterrowsstyle6, a);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        a = 5;
                                                        if (a >= TotalColumn)
                                                        {
                                                            TotalColumn = a;
                                                        }

                                                        htmlstringLayout = BuildHtml(lstResultProduct, arrAttribute, htmlstringLayout, itmGrp4.DistinctBy(x => x.ID), TotalColumn, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, ttableouterrowsstyle6, a);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                a = 4;
                                                if (a >= TotalColumn)
                                                {
                                                    TotalColumn = a;
                                                }

                                                htmlstringLayout = BuildHtml(lstResultProduct, arrAttribute, htmlstringLayout, itmGrp3.DistinctBy(x => x.ID), TotalColumn, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, ttableouterrowsstyle6, a);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        a = 3;
                                        if (a >= TotalColumn)
                                        {
                                            TotalColumn = a;
                                        }

                                        htmlstringLayout = BuildHtml(lstResultProduct, arrAttribute, htmlstringLayout, itmGrp2.DistinctBy(x => x.ID), TotalColumn, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, ttableouterrowsstyle6, a);
                                    }
                                }
                            }
                            else
                            {
                                a = 2;
                                if (a >= TotalColumn)
                                {
                                    TotalColumn = a;
                                }

                                // First-level groups with no further groupable attribute get their
                                // products written as rows directly beneath the heading, with
                                // attrlevel 2.
                                htmlstringLayout = BuildHtml(lstResultProduct, arrAttribute, htmlstringLayout, itmGrp.DistinctBy(x => x.ID), TotalColumn, ttableouterrowsstyle3, ttableouterrowsstyle2, tbordertype2, tbordercolor1, tfirstcolrowsstyle, tcellpadding, ttableouterrowsstyle4, tbordersize2, tbordercolor2, tbordersize1, tbordertype1, MaxLevel, ttableouterrowsstyle6, a);
                            }
                        }

                        // The tbody and table of the grouped rendering are closed inside the
                        // grouping block, after the last first-level group.
                        htmlstringLayout.Append("</tbody>");
                        htmlstringLayout.Append("</table>");
                    }
                }
                else if (!isGrid && TableHTMLFormat == "Horizontal")
                {
                    //For table style begin
                    htmlstringLayout.AppendFormat("<table type='TABLE' style='border:{0}'>", tableouterrowsstyle);
                    // The horizontal table puts one product per row: the item-number cell first,
                    // then one cell per merge column or value column, under header rows in the
                    // thead.
                    htmlstringLayout.Append("<thead type='THEAD'>");

                    //For supercolumns definition

                    if (arrSuperColumns != null)
                    {
                        // The super column row starts with an empty cell above the item-number
                        // column, followed by one cell per named super column spanning its
                        // attributes. Example: a super column Dimensions over Height and Width
                        // gives colspan 2.
                        htmlstringLayout.AppendFormat("<tr type='TR'>");
                        htmlstringLayout.AppendFormat("<th type='TH' class='aleft dtop' ></th>", string.Empty);

                        foreach (var supercolumn in arrSuperColumns)
                        {
                            // count is the number of value columns assigned to this super column;
                            // the Where already filters on SuperColumnId, so every attribute the
                            // loop visits is counted.
                            int count = 0;
                            foreach (var attr in arrAttribute.Where(x => x.Id != 0).OrderBy(x => x.SortOrder).Where(x => x.SuperColumnId == supercolumn.ID)) //for showing layout names based on the sort order. its for super header
                            {
                                if (attr.SuperColumnId == supercolumn.ID)
                                {
                                    count++;
                                }
                                else
                                {
                                    htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='border:0;'></th>", string.Empty, string.Empty);
                                }
                            }

                            // A super column with an empty name adds no cell to this row, and
                            // value columns that belong to no super column get no cell here.
                            if (!string.IsNullOrEmpty(supercolumn.Name))
                            {
                                htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' colspan='{2}' style='border:{1}'><div type='LABEL' txt='{0}'>{0}</div></th>", HtmlEncode(supercolumn.Name), tableouterrowsstyle, count);
                            }
                        }

                        htmlstringLayout.Append("</tr>");
                    }

                    // The column header row carries the header row declarations from
                    // ttableouterrowsstyle1.
                    htmlstringLayout.AppendFormat("<tr type='TR' style='{0}'>", ttableouterrowsstyle1);
                    //If Header turn on //
                    var attribute = arrAttribute.Where(x => x.Id == 0).FirstOrDefault(); //for showing alias and header names.
                    if (attribute != null)
                    {
                        if (attribute.HeaderTurnOnOff)
                        {
                            htmlstringLayout.AppendFormat("<th aid = 'CIN' class='aleft dtop {7}' type='TH' style='border-width:0px 0px 0px 0px;border-style:none none none none;border-color:transparent transparent transparent transparent;{2};padding:{6};'></th>", ttableouterrowsstyle4, string.Empty, tfirstcolrowsstyle, tbordersize2, tbordertype2, tbordercolor2, tcellpadding, tablefirstcolrowsstyleunderline);
                        }
                        else if (!attribute.HeaderTurnOnOff && !string.IsNullOrEmpty(attribute.CustomeizedText))
                        {
                            htmlstringLayout.AppendFormat("<th aid = 'CIN' class='aleft dtop {8}' type='TH' style='border-width:0px 0px 0px 0px;border-style:none none none none;border-color:transparent transparent transparent transparent;padding:{6};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle4, HtmlEncode(attribute.CustomeizedText), tfirstcolrowsstyle, tbordersize2, tbordertype2, tbordercolor2, tcellpadding, tbordercolor1, tablefirstcolrowsstyleunderline);
                        }
                        else if (!attribute.HeaderTurnOnOff && string.IsNullOrEmpty(attribute.CustomeizedText))
                        {
                            htmlstringLayout.AppendFormat("<th aid = 'CIN' class='aleft dtop {7}' type='TH' style='border-width:0px 0px 0px 0px;border-style:none none none none;border-color:transparent transparent transparent transparent;{2};padding:{6};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle4, HtmlEncode(DisplayProductId), tfirstcolrowsstyle, tbordersize2, tbordertype2, tbordercolor2, tcellpadding, tablefirstcolrowsstyleunderline);
                        }
                    }

                    // With merge columns, headers are written for each named merge column first
                    // and then for the unmerged value columns, using the attribute Name without
                    // consulting HeaderTurnOnOff or customised text. The body writes its cells in
                    // the same order, merge cells first.
                    if (arrMergeColumns != null)
                    {
                        foreach (var mergecolumn in arrMergeColumns)
                        {
                            var count = 0;
                            foreach (var att in arrAttribute.Where(x => x.Id != 0).OrderBy(x => x.SortOrder).Where(x => x.MergeColumnId == mergecolumn.ID))
                            {
                                if (att.MergeColumnId == mergecolumn.ID)
                                {
                                    count++;
                                }
                            }

                            if (!string.IsNullOrEmpty(mergecolumn.Name))
                            {
                                htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='border-width:0px {2} 0px {2};border-style:none {3} none {3};border-color:transparent {4} transparent {4};padding:{5};'><div type='LABEL' txt='{0}'>{0}</div></th>", HtmlEncode(mergecolumn.Name), ttableouterrowsstyle4, tbordersize2, tbordertype2, tbordercolor2, tcellpadding);
                            }
                        }

                        // Unmerged value columns, those with MergeColumnId 0, follow the merge
                        // column headers in SortOrder.
                        foreach (var item in arrAttribute.Where(x => x.Id != 0).OrderBy(x => x.SortOrder).Where(x => x.MergeColumnId == 0))  //for showing layout names based on the sort order. its for layouts headers.
                        {
                            htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='border-width:0px {2} 0px {2};border-style:none {3} none {3};border-color:transparent {4} transparent {4};padding:{5};'><div type='LABEL' txt='{0}'>{0}</div></th>", HtmlEncode(item.Name), ttableouterrowsstyle4, tbordersize2, tbordertype2, tbordercolor2, tcellpadding);
                        }

                        htmlstringLayout.Append("</tr>");
                    }
                    else
                    {
                        // Without merge columns, every value column gets a header in SortOrder
                        // following the three-way rule, tagged with aid set to the attribute Id.
                        foreach (var item in arrAttribute.Where(x => x.Id != 0).OrderBy(x => x.SortOrder))
                        {
                            if (item.HeaderTurnOnOff)
                            {
                                htmlstringLayout.AppendFormat("<th class='aleft dtop' aid = '" + item.Id + "' type='TH' style='border-width:0px 0px 0px {2};border-style:none none none {3};border-color:transparent transparent transparent {4};padding:{5};'></th>", ttableouterrowsstyle4, string.Empty, tbordersize2, tbordertype2, tbordercolor2, tcellpadding);
                            }
                            else if (!item.HeaderTurnOnOff && !string.IsNullOrEmpty(item.CustomeizedText))
                            {
                                htmlstringLayout.AppendFormat("<th class='aleft dtop' aid = '" + item.Id + "' type='TH' style='border-width:0px 0px 0px {2};border-style:none none none {3};border-color:transparent transparent transparent {4};padding:{5};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle4, HtmlEncode(item.CustomeizedText), tbordersize2, tbordertype2, tbordercolor2, tcellpadding);
                            }
                            else if (!item.HeaderTurnOnOff && string.IsNullOrEmpty(item.CustomeizedText))
                            {
                                htmlstringLayout.AppendFormat("<th class='aleft dtop' aid = '" + item.Id + "' type='TH' style='border-width:0px 0px 0px {2};border-style:none none none {3};border-color:transparent transparent transparent {4};padding:{5};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle4, HtmlEncode(item.Name), tbordersize2, tbordertype2, tbordercolor2, tcellpadding);
                            }
                        }
                    }

                    htmlstringLayout.Append("</tr>");
                    htmlstringLayout.Append("</thead>");
                    htmlstringLayout.Append("<tbody type='TBODY'>");
                    // tablerowborder is set only in transposed mode, where it becomes the whole
                    // style of every third product row.
                    string tablerowborder = string.Empty;
                    string TableColorBorder = string.Empty;
                    if (TransPoseHTML)
                    {
                        tablerowborder = "border-bottom:1px solid black;";
                    }

                    // ihtml counts 1 to 3 and restarts, but advances only in transposed mode, so
                    // otherwise it stays 1 and the ihtml == 3 case below never applies. countHtml
                    // numbers the rows from 1 for odd/even styling.
                    int ihtml = 1;
                    int countHtml = 1;
                    // Product rows are ordered by the product SortOrder; OrderBy is stable, so
                    // ties keep the order built from table 1.
                    foreach (Product objProduct in lstResultProduct.OrderBy(p => p.SortOrder))
                    {
                        if (TransPoseHTML)
                        {
                            if (ihtml == 3)
                            {
                                ttableouterrowsstyle3 = tablerowborder;
                            }
                            else
                            {
                                ttableouterrowsstyle3 = string.Empty;
                            }
                        }

                        // Every third row in transposed mode gets only the bottom border as its
                        // style, without the row colour declarations.
                        if (ihtml == 3)
                        {
                            htmlstringLayout.AppendFormat("<tr type='TR' style='{0}'>", ttableouterrowsstyle3);
                        }
                        else if (tabgcolor != string.Empty)
                        {
                            if (countHtml % 2 == 1)
                            {
                                htmlstringLayout.AppendFormat("<tr type='TR' style='border:{0};{1}'>", ttableouterrowsstyle3, ttableouterrowsstyle2.Replace("{", "").Replace("}", ""));
                            }
                            else
                            {
                                htmlstringLayout.AppendFormat("<tr type='TR' style='border:{0};{1}'>", ttableouterrowsstyle3, ttableouterrowsstyle6.Replace("{", "").Replace("}", ""));
                            }
                        }
                        else
                        {
                            htmlstringLayout.AppendFormat("<tr type='TR' style='border:{0};{1}'>", ttableouterrowsstyle3, ttableouterrowsstyle2.Replace("{", "").Replace("}", ""));
                        }

                        // The item-number cell takes its top border from the row-line settings, so
                        // row lines appear between products, and its look from the first-column
                        // declarations.
                        htmlstringLayout.AppendFormat("<td aid = 'CIN' class='aleft dtop' type='TD' style='border-width:{7} 0px 0px 0px;border-style:{8} none none none;border-color:{9} transparent transparent transparent;{2};padding: {10};'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle3, HtmlEncode(objProduct.ItemNo), tfirstcolrowsstyle, ttableouterrowsstyle4, tbordersize2, tbordertype2, tbordercolor2, tbordersize1, tbordertype1, tbordercolor1, tcellpadding);

                        if (arrMergeColumns != null)
                        {
                            foreach (var mergecolumn in arrMergeColumns)
                            {
                                // One cell per merge column: its tag opens here, each merged
                                // attribute adds a LABEL div inside it, and the cell is closed
                                // after the inner loop.
                                htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border-width:{5} 0px 0px {2};border-style:{6} none none {3};border-color:{7} transparent transparent {4};padding: {8};'>", ttableouterrowsstyle4, ttableouterrowsstyle3, tbordersize2, tbordertype2, tbordercolor2, tbordersize1, tbordertype1, tbordercolor1, tcellpadding);
                                // Merged attributes are stacked in SortOrder; a product lacking
                                // one of them still gets an empty div in its place.
                                foreach (var attr in arrAttribute.Where(x => x.Id != 0).Where(x => x.MergeColumnId == mergecolumn.ID).OrderBy(x => x.SortOrder))
                                {
                                    ProductAttribute itPro = objProduct.ProductAttributes.Where(x => x.Id == attr.Id).FirstOrDefault();
                                    if (itPro != null)
                                    {
                                        // TurnOnOffValues true hides the value: the Boolean and
                                        // non-Boolean branches both write an empty label.
                                        if (attr.TurnOnOffValues)
                                        {
                                            if (attr.AttributeTypeID != (int)Utility.LayoutTypeId.Boolean)
                                            {
                                                htmlstringLayout.AppendFormat("<div type='LABEL' txt='{0}'>{0}</div>", string.Empty);
                                            }
                                            else
                                            {
                                                htmlstringLayout.AppendFormat("<div type='LABEL' txt='{0}'>{0}</div>", string.Empty);
                                            }
                                        }
                                        else
                                        {
                                            if (attr.AttributeTypeID != (int)Utility.LayoutTypeId.Boolean)
                                            {
                                                // Image attributes build a path from the imagePath
                                                // argument when it is given, otherwise from the
                                                // image server URL, followed by the stored file
                                                // name. Example: imagePath "/img/" and value "a.jpg"
                                                // give src "/img/a.jpg" inside a 75 by 75 pixel img
                                                // tag.
                                                if (attr.AttributeTypeID == (int)Utility.LayoutTypeId.Image)
                                                {
                                                    string strImagePath = string.Empty;
                                                    string strImageName = string.Empty;

                                                    if (!string.IsNullOrEmpty(imagePath))
                                                    {
                                                        if (itPro != null && itPro.StringValue != "" && itPro.StringValue != null)
                                                        {
                                                            strImagePath = imagePath + itPro.StringValue;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (itPro != null && itPro.StringValue != "" && itPro.StringValue != null)
                                                        {
                                                            strImagePath = imageServerUrl + itPro.StringValue;
                                                        }
                                                    }

                                                    strImagePath = "<img type = 'IMG' src='" + HtmlEncode(strImagePath) + "' id='CatImg' class='' style = 'position:relative;width:" + this._imgwidth + "px;height:" + this._imgheight + "px;' />";
                                                    // The encoded img markup goes into the txt attribute
                                                    // and the raw markup into the div, so the image is
                                                    // drawn while txt holds it as text.
                                                    htmlstringLayout.AppendFormat("<div type='LABEL' txt='{0}'>{1}</div>", HtmlEncode(strImagePath), strImagePath);
                                                }
                                                else
                                                {
                                                    htmlstringLayout.AppendFormat("<div type='LABEL' txt='{0}'>{0}</div>", HtmlEncode(itPro.StringValue));
                                                }
                                            }
                                            else
                                            {
                                                // Boolean attributes show NumericValues rather than
                                                // StringValue.
                                                htmlstringLayout.AppendFormat("<div type='LABEL' txt='{0}'>{0}</div>", HtmlEncode(itPro.NumericValues));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        htmlstringLayout.AppendFormat("<div type='LABEL' txt='{0}'>{0}</div>", string.Empty);
                                    }
                                }

                                htmlstringLayout.AppendFormat("</td>", string.Empty);
                            }

                            // After the merge cells, each unmerged value column gets its own cell
                            // in SortOrder, matching the header order written above.
                            foreach (var item in arrAttribute.Where(x => x.Id != 0).Where(x => x.MergeColumnId == 0).OrderBy(x => x.SortOrder))
                            {
                                ProductAttribute itPro = objProduct.ProductAttributes.Where(x => x.Id == item.Id).FirstOrDefault();
                                if (itPro != null)
                                {
                                    // The same value rules as merged cells apply: hidden values
                                    // give an empty label, images an img tag, Boolean types
                                    // NumericValues and all others StringValue.
                                    if (item.TurnOnOffValues)
                                    {
                                        if (item.AttributeTypeID != (int)Utility.LayoutTypeId.Boolean)
                                        {
                                            htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border-width:{6} {3} 0px {3};border-style:{7} {4} none {4};border-color:{8} {5} transparent {5};padding:{9};'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, string.Empty, ttableouterrowsstyle3, tbordersize2, tbordertype2, tbordercolor2, tbordersize1, tbordertype1, tbordercolor1, tcellpadding);
                                        }
                                        else
                                        {
                                            htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border-width:{6} {3} 0px {3};border-style:{7} {4} none {4};border-color:{8} {5} transparent {5};padding:{9};'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, string.Empty, ttableouterrowsstyle3, tbordersize2, tbordertype2, tbordercolor2, tbordersize1, tbordertype1, tbordercolor1, tcellpadding);
                                        }
                                    }
                                    else
                                    {
                                        if (item.AttributeTypeID != (int)Utility.LayoutTypeId.Boolean)
                                        {
                                            if (item.AttributeTypeID == (int)Utility.LayoutTypeId.Image)
                                            {
                                                string strImagePath = string.Empty;
                                                string strImageName = string.Empty;

                                                if (!string.IsNullOrEmpty(imagePath))
                                                {
                                                    if (itPro != null && itPro.StringValue != "" && itPro.StringValue != null)
                                                    {
                                                        strImagePath = imagePath + itPro.StringValue;
                                                    }
                                                }
                                                else
                                                {
                                                    if (itPro != null && itPro.StringValue != "" && itPro.StringValue != null)
                                                    {
                                                        strImagePath = imageServerUrl + itPro.StringValue;
                                                    }
                                                }

                                                if (string.IsNullOrEmpty(strImagePath))
                                                {
                                                    strImagePath = string.Empty;
                                                }

                                                strImagePath = "<img type = 'IMG' src='" + HtmlEncode(strImagePath) + "' id='CatImg' style = 'position:relative;width:" + this._imgwidth + "px;height:" + this._imgheight + "px;'/>";
                                                htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border-width:{6} {3} 0px {3};border-style:{7} {4} none {4};border-color:{8} {5} transparent {5};padding:{9}'>{1}</td>", ttableouterrowsstyle4, strImagePath, ttableouterrowsstyle3, tbordersize2, tbordertype2, tbordercolor2, tbordersize1, tbordertype1, tbordercolor1, tcellpadding);
                                            }
                                            else
                                            {
                                                htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border-width:{6} {3} 0px {3};border-style:{7} {4} none {4};border-color:{8} {5} transparent {5};padding:{9}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, HtmlEncode(itPro.StringValue), ttableouterrowsstyle3, tbordersize2, tbordertype2, tbordercolor2, tbordersize1, tbordertype1, tbordercolor1, tcellpadding);
                                            }
                                        }
                                        else
                                        {
                                            htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border-width:{6} {3} 0px {3};border-style:{7} {4} none {4};border-color:{8} {5} transparent {5};padding:{9}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, HtmlEncode(itPro.NumericValues), ttableouterrowsstyle3, tbordersize2, tbordertype2, tbordercolor2, tbordersize1, tbordertype1, tbordercolor1, tcellpadding);
                                        }
                                    }
                                }
                                else
                                {
                                    htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border-width:{6} {3} 0px {3};border-style:{7} {4} none {4};border-color:{8} {5} transparent {5};padding:{9}'></td>", ttableouterrowsstyle4, string.Empty, ttableouterrowsstyle3, tbordersize2, tbordertype2, tbordercolor2, tbordersize1, tbordertype1, tbordercolor1, tcellpadding); // empty cell when no value found for the column
                                }
                            }
                        }
                        else
                        {
                            // Without merge columns, each value column gets one cell in SortOrder,
                            // tagged with aid, so the cells line up with the headers written
                            // above.
                            foreach (var item in arrAttribute.Where(x => x.Id != 0).OrderBy(x => x.SortOrder))
                            {
                                ProductAttribute itPro = objProduct.ProductAttributes.Where(x => x.Id == item.Id).FirstOrDefault();
                                if (itPro != null)
                                {
                                    if (item.TurnOnOffValues)
                                    {
                                        if (item.AttributeTypeID != (int)Utility.LayoutTypeId.Boolean)
                                        {
                                            htmlstringLayout.AppendFormat("<td aid = '" + item.Id + "' class='aleft dtop' type='TD' style='border-width:{6} 0px 0px {3};border-style:{7} none none {4};border-color:{8} transparent transparent {5};padding:{9}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle3, string.Empty, ttableouterrowsstyle4, tbordersize2, tbordertype2, tbordercolor2, tbordersize1, tbordertype1, tbordercolor1, tcellpadding);
                                        }
                                        else
                                        {
                                            htmlstringLayout.AppendFormat("<td aid = '" + item.Id + "' class='aleft dtop' type='TD' style='border-width:{6} 0px 0px {3};border-style:{7} none none {4};border-color:{8} transparent transparent {5};padding:{9}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle3, string.Empty, ttableouterrowsstyle4, tbordersize2, tbordertype2, tbordercolor2, tbordersize1, tbordertype1, tbordercolor1, tcellpadding);
                                        }
                                    }
                                    else
                                    {
                                        if (item.AttributeTypeID != (int)Utility.LayoutTypeId.Boolean)
                                        {
                                            if (item.AttributeTypeID == (int)Utility.LayoutTypeId.Image)
                                            {
                                                string strImagePath = string.Empty;
                                                string strImageName = string.Empty;

                                                if (!string.IsNullOrEmpty(imagePath))
                                                {
                                                    if (itPro != null && itPro.StringValue != "" && itPro.StringValue != null)
                                                    {
                                                        strImagePath = imagePath + itPro.StringValue;
                                                    }
                                                }
                                                else
                                                {
                                                    if (itPro != null && itPro.StringValue != "" && itPro.StringValue != null)
                                                    {
                                                        strImagePath = imageServerUrl + itPro.StringValue;
                                                    }
                                                }

                                                if (string.IsNullOrEmpty(strImagePath))
                                                {
                                                    strImagePath = string.Empty;
                                                }

                                                // Here the img tag is built only when a path exists,
                                                // so an image attribute with an empty value leaves
                                                // the cell empty.
                                                if (!string.IsNullOrEmpty(strImagePath))
                                                {
                                                    strImagePath = "<img aid = '" + item.Id + "' type = 'IMG' src='" + HtmlEncode(strImagePath) + "' id='CatImg' class='' style = 'position:relative;width:" + this._imgwidth + "px;height:" + this._imgheight + "px;'/>";
                                                }

                                                htmlstringLayout.AppendFormat("<td aid = '" + item.Id + "' class='aleft dtop' type='TD' style='border-width:{6} 0px 0px {3};border-style:{7} none none {4};border-color:{8} transparent transparent {5};padding:{9}'>{1}</td>", ttableouterrowsstyle3, strImagePath, ttableouterrowsstyle4, tbordersize2, tbordertype2, tbordercolor2, tbordersize1, tbordertype1, tbordercolor1, tcellpadding);
                                            }
                                            else
                                            {
                                                htmlstringLayout.AppendFormat("<td aid = '" + item.Id + "' class='aleft dtop' type='TD' style='border-width:{6} 0px 0px {3};border-style:{7} none none {4};border-color:{8} transparent transparent {5};padding:{9}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle3, HtmlEncode(itPro.StringValue), ttableouterrowsstyle4, tbordersize2, tbordertype2, tbordercolor2, tbordersize1, tbordertype1, tbordercolor1, tcellpadding);
                                            }
                                        }
                                        else
                                        {
                                            htmlstringLayout.AppendFormat("<td aid = '" + item.Id + "' class='aleft dtop' type='TD' style='border-width:{6} 0px 0px {3};border-style:{7} none none {4};border-color:{8} transparent transparent {5};padding:{9}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle3, HtmlEncode(itPro.NumericValues), ttableouterrowsstyle4, tbordersize2, tbordertype2, tbordercolor2, tbordersize1, tbordertype1, tbordercolor1, tcellpadding);
                                        }
                                    }
                                }
                                else
                                {
                                    htmlstringLayout.AppendFormat("<td aid = '" + item.Id + "' class='aleft dtop' type='TD' style='border-width:{6} 0px 0px {3};border-style:{7} none none {4};border-color:{8} transparent transparent {5};padding:{9}'></td>", ttableouterrowsstyle3, string.Empty, ttableouterrowsstyle4, tbordersize2, tbordertype2, tbordercolor2, tbordersize1, tbordertype1, tbordercolor1, tcellpadding); // empty cell when no value found for the column
                                }
                            }
                        }

                        htmlstringLayout.AppendFormat("</tr>", string.Empty);
                        // Advances the three-row cycle after each product row, going back to 1
                        // after 3.
                        if (TransPoseHTML)
                        {
                            if (ihtml == 3)
                            {
                                ihtml = 1;
                            }
                            else
                            {
                                ihtml++;
                            }
                        }

                        countHtml++;
                    }

                    // With no products, a single message row is written whose cell spans every
                    // value column plus the item-number column. Example: four value columns give
                    // colspan 5.
                    if (lstResultProduct.Count() == 0)
                    {
                        int TotalCount = arrAttribute.Where(x => x.Id != 0).OrderBy(x => x.SortOrder).Count() + 1;

                        htmlstringLayout.AppendFormat("<tr type='TR'  style='border:{0}'>", ttableouterrowsstyle3);
                        htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' colspan='" + TotalCount + "' style='border-width:{6} {3} 0px {3};border-style:{7} {4} none {4};border-color:{8} {5} transparent {5};'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle3, "No Products are available", ttableouterrowsstyle4, tbordersize2, tbordertype2, tbordercolor2, tbordersize1, tbordertype1, tbordercolor1);
                        htmlstringLayout.AppendFormat("</tr>", string.Empty);
                    }

                    if (!TransPoseHTML)
                    {
                        htmlstringLayout.Append("</tbody>");
                    }

                    htmlstringLayout.Append("</table>");
                }
                else if (!isGrid && TableHTMLFormat == "Vertical")
                {
                    // The vertical table puts one product per column. The first row holds the
                    // item-number header and each product's item number; each later row holds one
                    // attribute's label cells followed by that attribute's value for every
                    // product, in lstResultProduct order.
                    htmlstringLayout.AppendFormat("<table type='TABLE' style='border:{0}'>", tableouterrowsstyle);
                    htmlstringLayout.AppendFormat("<tr type='TR'>", string.Empty);
                    // With super columns, every attribute row starts with a super column label
                    // cell, so the first row gets an extra empty header cell to keep the columns
                    // aligned.
                    if (arrSuperColumns != null && arrSuperColumns.Count() > 0)
                    {
                        htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};border:{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, string.Empty, ttableouterrowsstyle5);
                    }

                    var attribute = arrAttribute.Where(x => x.Id == 0).FirstOrDefault(); //for showing alias and header names.
                    if (attribute != null)
                    {
                        if (attribute.HeaderTurnOnOff)
                        {
                            htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, string.Empty, tfirstcolrowsstyle);
                        }
                        else if (!attribute.HeaderTurnOnOff && !string.IsNullOrEmpty(attribute.CustomeizedText))
                        {
                            htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, HtmlEncode(attribute.CustomeizedText), tfirstcolrowsstyle);
                        }
                        else if (!attribute.HeaderTurnOnOff && string.IsNullOrEmpty(attribute.CustomeizedText))
                        {
                            htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, HtmlEncode(DisplayProductId), tfirstcolrowsstyle);
                        }
                    }

                    // Numbers the product columns for odd/even styling of the item-number cells.
                    int countHtml = 1;
                    foreach (Product item in lstResultProduct)
                    {
                        // Both comparisons test for the same empty string, so this is true
                        // whenever first-column declarations exist. In that case every item-number
                        // cell uses them and countHtml is not advanced; otherwise the cells
                        // alternate between the odd and alternate row styles.
                        if (tfirstcolrowsstyle != "" || tfirstcolrowsstyle != string.Empty)
                        {
                            htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0};{2}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, HtmlEncode(item.ItemNo), tfirstcolrowsstyle);
                        }
                        else
                        {
                            if (countHtml % 2 == 1)
                            {
                                htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0};{2}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, HtmlEncode(item.ItemNo), ttableouterrowsstyle2.Replace("{", "").Replace("}", ""));
                            }
                            else
                            {
                                htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0};{2}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, HtmlEncode(item.ItemNo), ttableouterrowsstyle6.Replace("{", "").Replace("}", ""));
                            }

                            countHtml++;
                        }
                    }

                    htmlstringLayout.Append("</tr>");

                    if (arrSuperColumns != null && arrSuperColumns.Count() > 0)
                    {
                        foreach (var supercolumn in arrSuperColumns)
                        {
                            // Each super column gets a block of attribute rows. The first super
                            // column also takes every attribute whose SuperColumnId matches none
                            // of the super columns, so no attribute is dropped. Example: with
                            // super columns 1 and 2, an attribute with SuperColumnId 0 is placed
                            // in the block of super column 1.
                            foreach (var attr in arrAttribute.Where(x => x.Id != 0).OrderBy(x => x.SortOrder).Where(x => x.SuperColumnId == supercolumn.ID || (supercolumn == arrSuperColumns[0] && !arrSuperColumns.Any(s => s.ID == x.SuperColumnId))))
                            {
                                // One table row per attribute: a super column cell, then the
                                // attribute's own label by the three-way rule, then one value cell
                                // per product.
                                htmlstringLayout.Append("<tr>");
                                if (attr.HeaderTurnOnOff)
                                {
                                    // attr.SuperColumns supplies the super column label text;
                                    // attributes placed in the first block only because their
                                    // super column id matched nothing get an empty cell there.
                                    if (attr.SuperColumnId == supercolumn.ID)
                                    {
                                        htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};border:{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, HtmlEncode(attr.SuperColumns), tableouterrowsstyle);
                                    }
                                    else
                                    {
                                        htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};border:{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, string.Empty, tableouterrowsstyle);
                                    }

                                    // With HeaderTurnOnOff true the attribute label cell is empty,
                                    // following the same three-way rule as the other headers.
                                    htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};border:{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, string.Empty, tableouterrowsstyle);
                                }
                                else if (!attr.HeaderTurnOnOff && !string.IsNullOrEmpty(attr.CustomeizedText))
                                {
                                    if (attr.SuperColumnId == supercolumn.ID)
                                    {
                                        htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};border:{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, HtmlEncode(attr.SuperColumns), tableouterrowsstyle);
                                    }
                                    else
                                    {
                                        htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};border:{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, string.Empty, tableouterrowsstyle);
                                    }

                                    htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};border:{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, HtmlEncode(attr.CustomeizedText), tableouterrowsstyle);
                                }
                                else if (!attr.HeaderTurnOnOff && string.IsNullOrEmpty(attr.CustomeizedText))
                                {
                                    if (attr.SuperColumnId == supercolumn.ID)
                                    {
                                        htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};border:{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, HtmlEncode(attr.SuperColumns), tableouterrowsstyle);
                                    }
                                    else
                                    {
                                        htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};border:{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, string.Empty, tableouterrowsstyle);
                                    }

                                    htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};border:{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, HtmlEncode(attr.Name), tableouterrowsstyle);
                                }

                                // countHtml restarts at 1 for each attribute row, so the first
                                // product column is odd-styled in every row. Hidden values and
                                // missing values do not advance it.
                                countHtml = 1;
                                foreach (Product itmPro in lstResultProduct)
                                {
                                    ProductAttribute ProdAttr = itmPro.ProductAttributes.Where(x => x.Id == attr.Id).FirstOrDefault();
                                    if (ProdAttr != null)
                                    {
                                        if (attr.TurnOnOffValues)
                                        {
                                            if (attr.AttributeTypeID != (int)Utility.LayoutTypeId.Boolean)
                                            {
                                                htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, string.Empty);
                                            }
                                            else
                                            {
                                                htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, string.Empty);
                                            }
                                        }
                                        else
                                        {
                                            if (attr.AttributeTypeID != (int)Utility.LayoutTypeId.Boolean)
                                            {
                                                if (attr.AttributeTypeID == (int)Utility.LayoutTypeId.Image)
                                                {
                                                    string strImagePath = string.Empty;
                                                    string strImageName = string.Empty;

                                                    if (!string.IsNullOrEmpty(imagePath))
                                                    {
                                                        if (ProdAttr != null && ProdAttr.StringValue != "" && ProdAttr.StringValue != null)
                                                        {
                                                            strImagePath = imagePath + ProdAttr.StringValue;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (ProdAttr != null && ProdAttr.StringValue != "" && ProdAttr.StringValue != null)
                                                        {
                                                            strImagePath = imageServerUrl + ProdAttr.StringValue;
                                                        }
                                                    }

                                                    if (string.IsNullOrEmpty(strImagePath))
                                                    {
                                                        strImagePath = string.Empty;
                                                    }

                                                    strImagePath = "<img type = 'IMG' src='" + HtmlEncode(strImagePath) + "' id='CatImg' class='' style = 'position:relative;width:" + this._imgwidth + "px;height:" + this._imgheight + "px;'/>";

                                                    if (countHtml % 2 == 1)
                                                    {
                                                        // Image cells alternate too, taking the odd row
                                                        // style when countHtml is odd.
                                                        htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0};{2}'>{1}</td>", ttableouterrowsstyle4, strImagePath, ttableouterrowsstyle2.Replace("{", "").Replace("}", ""));
                                                    }
                                                    else
                                                    {
                                                        htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0};{2}'>{1}</td>", ttableouterrowsstyle4, strImagePath, ttableouterrowsstyle6.Replace("{", "").Replace("}", ""));
                                                    }

                                                    countHtml++;
                                                }
                                                else
                                                {
                                                    if (countHtml % 2 == 1)
                                                    {
                                                        htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0};{2}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, HtmlEncode(ProdAttr.StringValue), ttableouterrowsstyle2.Replace("{", "").Replace("}", ""));
                                                    }
                                                    else
                                                    {
                                                        htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0};{2}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, HtmlEncode(ProdAttr.StringValue), ttableouterrowsstyle6.Replace("{", "").Replace("}", ""));
                                                    }

                                                    countHtml++;
                                                }
                                            }
                                            else
                                            {
                                                if (countHtml % 2 == 1)
                                                {
                                                    htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0};{2}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, HtmlEncode(ProdAttr.NumericValues), ttableouterrowsstyle2.Replace("{", "").Replace("}", ""));
                                                }
                                                else
                                                {
                                                    htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0};{2}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, HtmlEncode(ProdAttr.NumericValues), ttableouterrowsstyle6.Replace("{", "").Replace("}", ""));
                                                }

                                                countHtml++;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0}'></td>", ttableouterrowsstyle4, string.Empty);
                                    }
                                }

                                htmlstringLayout.Append("</tr>");
                            }
                        }
                    }
                    else
                    {
                        // Without super columns, each attribute with a non-zero Id gets one row in
                        // SortOrder: a label cell styled with the header declarations and
                        // ttableouterrowsstyle5, then one value cell per product.
                        foreach (var attr in arrAttribute.OrderBy(x => x.SortOrder).Where(x => x.Id != 0))
                        {
                            htmlstringLayout.Append("<tr>");
                            if (attr.HeaderTurnOnOff)
                            {
                                htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};border:{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, string.Empty, ttableouterrowsstyle5);
                            }
                            else if (!attr.HeaderTurnOnOff && !string.IsNullOrEmpty(attr.CustomeizedText))
                            {
                                htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};border:{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, HtmlEncode(attr.CustomeizedText), ttableouterrowsstyle5);
                            }
                            else if (!attr.HeaderTurnOnOff && string.IsNullOrEmpty(attr.CustomeizedText))
                            {
                                htmlstringLayout.AppendFormat("<th class='aleft dtop' type='TH' style='{0};border:{2};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle1, HtmlEncode(attr.Name), ttableouterrowsstyle5);
                            }

                            // One value cell per product, in lstResultProduct order to match the
                            // item-number row above; a missing value gives an empty cell, so the
                            // columns stay aligned.
                            foreach (Product itmPro in lstResultProduct)
                            {
                                ProductAttribute ProdAttr = itmPro.ProductAttributes.Where(x => x.Id == attr.Id).FirstOrDefault();
                                if (ProdAttr != null)
                                {
                                    if (attr.TurnOnOffValues)
                                    {
                                        if (attr.AttributeTypeID != (int)Utility.LayoutTypeId.Boolean)
                                        {
                                            htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, string.Empty);
                                        }
                                        else
                                        {
                                            htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, string.Empty);
                                        }
                                    }
                                    else
                                    {
                                        if (attr.AttributeTypeID != (int)Utility.LayoutTypeId.Boolean)
                                        {
                                            if (attr.AttributeTypeID == (int)Utility.LayoutTypeId.Image)
                                            {
                                                string strImagePath = string.Empty;
                                                string strImageName = string.Empty;

                                                if (!string.IsNullOrEmpty(imagePath))
                                                {
                                                    if (ProdAttr != null && ProdAttr.StringValue != "" && ProdAttr.StringValue != null)
                                                    {
                                                        strImagePath = imagePath + ProdAttr.StringValue;
                                                    }
                                                }
                                                else
                                                {
                                                    if (ProdAttr != null && ProdAttr.StringValue != "")
                                                    {
                                                        strImagePath = imageServerUrl + ProdAttr.StringValue;
                                                    }
                                                }

                                                if (string.IsNullOrEmpty(strImagePath))
                                                {
                                                    strImagePath = string.Empty;
                                                }

                                                strImagePath = "<img type = 'IMG' src='" + HtmlEncode(strImagePath) + "' id='CatImg' class='' style = 'position:relative;width:" + this._imgwidth + "px;height:" + this._imgheight + "px;'/>";

                                                if (countHtml % 2 == 1)
                                                {
                                                    htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0};{2}'>{1}</td>", ttableouterrowsstyle4, strImagePath, ttableouterrowsstyle2.Replace("{", "").Replace("}", ""));
                                                }
                                                else
                                                {
                                                    htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0};{2}'>{1}</td>", ttableouterrowsstyle4, strImagePath, ttableouterrowsstyle6.Replace("{", "").Replace("}", ""));
                                                }

                                                countHtml++;
                                            }
                                            else
                                            {
                                                if (countHtml % 2 == 1)
                                                {
                                                    htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0};{2}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, HtmlEncode(ProdAttr.StringValue), ttableouterrowsstyle2.Replace("{", "").Replace("}", ""));
                                                }
                                                else
                                                {
                                                    htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0};{2}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, HtmlEncode(ProdAttr.StringValue), ttableouterrowsstyle6.Replace("{", "").Replace("}", ""));
                                                }

                                                countHtml++;
                                            }
                                        }
                                        else
                                        {
                                            // Boolean values in this branch get no odd/even
                                            // declarations and do not advance countHtml, unlike
                                            // image and text values.
                                            htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0}'><div type='LABEL' txt='{1}'>{1}</div></td>", ttableouterrowsstyle4, HtmlEncode(ProdAttr.NumericValues));
                                        }
                                    }
                                }
                                else
                                {
                                    htmlstringLayout.AppendFormat("<td class='aleft dtop' type='TD' style='border:{0}'></td>", ttableouterrowsstyle4, string.Empty);
                                }
                            }

                            htmlstringLayout.Append("</tr>");
                        }
                    }

                    htmlstringLayout.Append("</table>");
                }

                // The grid is appended whenever the grid flag is set, including after a grouped
                // table, and it draws the columns of table 1 as the DataTable holds them, one
                // header per DataColumn.
                if (isGrid)
                {
                    //GridHTMLstart
                    if (Utility.ValidateDataSet(dsItems) && Utility.ValidateDataTable(dsItems.Tables[0]))
                    {
                        // arrAttribute is rebuilt from table 0 with the same mapping as at the
                        // start, and is used here only to match column names against attribute
                        // names.
                        DataTable dtAttribute = dsItems.Tables[0]; // get Prooducts
                        int Count = dtAttribute.Rows.Count;
                        arrAttribute = new ProductAttribute[Count];
                        for (int intCount = 0; intCount < Count; intCount++)
                        {
                            arrAttribute[intCount] = new ProductAttribute(new CDataRow(dtAttribute.Rows[intCount]));
                        }
                    }

                    // The grid needs table 1 to pass validation; its DataColumns become the
                    // headers and each of its DataRows becomes one body row.
                    if (Utility.ValidateDataTable(dsItems.Tables[1]))
                    {
                        DataTable dtGrid = dsItems.Tables[1];
                        DataTable dtHeaders = dsItems.Tables[0];
                        // The grid uses the outer border and the header row style like the other
                        // renderings; its cells take the column-line border on their right edge.
                        htmlstringLayout.AppendFormat("<table type='TABLE' style='border:{0}'>", tableouterrowsstyle);                  //Table Header                    
                        htmlstringLayout.Append("<thead type='THEAD'>");
                        htmlstringLayout.AppendFormat("<tr type='TR' style='{0}'>", ttableouterrowsstyle1);

                        for (int i = 0; i < dtGrid.Columns.Count; i++)
                        {
                            // Rebuilt for every column, it holds every attribute except the one
                            // with Id 0 and is used only for name matching.
                            var combinheader = arrAttribute.Where(p => p.Id != 0).ToList();

                            // A column whose name matches no attribute Name shows the column name.
                            // A matching column shows the attribute's customised text when it is
                            // set, else the column name; HeaderTurnOnOff is not consulted here.
                            if (combinheader.Where(x => x.Name == dtGrid.Columns[i].ColumnName).Count() == 0)
                            {
                                htmlstringLayout.AppendFormat("<th  class='aleft dtop {7}' type='TH' style='border-width:0px {8} 0px 0px;border-style:none {9} none none;border-color:transparent {10} transparent transparent;{2};padding:{6};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle4, HtmlEncode(dtGrid.Columns[i].ColumnName), tfirstcolrowsstyle, tbordersize2, tbordertype2, tbordercolor2, tcellpadding, tablefirstcolrowsstyleunderline, tbordersize2, tbordertype2, tbordercolor2);
                            }
                            else
                            {
                                // When several attributes share a Name, First takes the earliest
                                // one in table 0 order.
                                var customizedText = combinheader.Where(x => x.Name == dtGrid.Columns[i].ColumnName).First().CustomeizedText;
                                int k = combinheader.Where(x => x.Name == dtGrid.Columns[i].ColumnName).First().Id;
                                if (string.IsNullOrEmpty(customizedText))
                                {
                                    htmlstringLayout.AppendFormat("<th  class='aleft dtop {7}'  type='TH' style='border-width:0px {8} 0px 0px;border-style:none {9} none none;border-color:transparent {10} transparent transparent;{2};padding:{6};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle4, HtmlEncode(dtGrid.Columns[i].ColumnName), tfirstcolrowsstyle, tbordersize2, tbordertype2, tbordercolor2, tcellpadding, tablefirstcolrowsstyleunderline, tbordersize2, tbordertype2, tbordercolor2);
                                }
                                else
                                {
                                    htmlstringLayout.AppendFormat("<th  class='aleft dtop {7}'   type='TH' style='border-width:0px {8} 0px 0px;border-style:none {9} none none;border-color:transparent {10} transparent transparent;{2};padding:{6};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle4, HtmlEncode(customizedText), tfirstcolrowsstyle, tbordersize2, tbordertype2, tbordercolor2, tcellpadding, tablefirstcolrowsstyleunderline, tbordersize2, tbordertype2, tbordercolor2);
                                }
                            }
                        }

                        htmlstringLayout.AppendFormat("</tr>", string.Empty);
                        htmlstringLayout.Append("</thead>");

                        //Html data coming from database
                        htmlstringLayout.Append("<tbody type='TBODY'>");
                        // z numbers the grid rows from 1; with an alternate background, odd rows
                        // take the first row style and even rows the alternate one.
                        int z = 1;
                        for (int i = 0; i < dtGrid.Rows.Count; i++)
                        {
                            if (tabgcolor != string.Empty)
                            {
                                if ((z) % 2 == 1)
                                {
                                    htmlstringLayout.AppendFormat("<tr type='TR' style='border:{0};{1}'>", ttableouterrowsstyle3, ttableouterrowsstyle2.Replace("{", "").Replace("}", ""));
                                }
                                else
                                {
                                    htmlstringLayout.AppendFormat("<tr type='TR' style='border:{0};{1}'>", ttableouterrowsstyle3, ttableouterrowsstyle6.Replace("{", "").Replace("}", ""));
                                }
                            }
                            else
                            {
                                htmlstringLayout.AppendFormat("<tr type='TR' style='border:{0};{1}'>", ttableouterrowsstyle3, ttableouterrowsstyle2.Replace("{", "").Replace("}", ""));
                            }

                            // Cells follow DataColumn order, not attribute SortOrder, so the
                            // grid's column order is fixed by the query.
                            for (int j = 0; j < dtGrid.Columns.Count; j++)
                            {
                                var combinheader = arrAttribute.Where(p => p.Id != 0).ToList();

                                // Each cell shows the DataTable value converted with ToString and
                                // encoded, so DBNull shows as empty text; cells in columns that
                                // match an attribute also carry aid with that attribute's Id.
                                if (combinheader.Where(x => x.Name == dtGrid.Columns[j].ColumnName).Count() == 0)
                                {
                                    htmlstringLayout.AppendFormat("<td  class='aleft dtop {7}'  type='TD' style='border-width:0px {8} 0px 0px;border-style:none {9} none none;border-color:transparent {10} transparent transparent;{2};padding:{6};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle4, HtmlEncode(dtGrid.Rows[i][j].ToString()), tfirstcolrowsstyle, tbordersize2, tbordertype2, tbordercolor2, tcellpadding, tablefirstcolrowsstyleunderline, tbordersize2, tbordertype2, tbordercolor2);
                                }
                                else
                                {
                                    var k = combinheader.Where(x => x.Name == dtGrid.Columns[j].ColumnName).FirstOrDefault().Id;
                                    htmlstringLayout.AppendFormat("<td  class='aleft dtop {7}' aid ='{11}' type='TD' style='border-width:0px {8} 0px 0px;border-style:none {9} none none;border-color:transparent {10} transparent transparent;{2};padding:{6};'><div type='LABEL' txt='{1}'>{1}</div></th>", ttableouterrowsstyle4, HtmlEncode(dtGrid.Rows[i][j].ToString()), tfirstcolrowsstyle, tbordersize2, tbordertype2, tbordercolor2, tcellpadding, tablefirstcolrowsstyleunderline, tbordersize2, tbordertype2, tbordercolor2, k);
                                }
                            }

                            htmlstringLayout.AppendFormat("</tr>", string.Empty);
                            z++;
                        }

                        htmlstringLayout.Append("</tbody>");
                        htmlstringLayout.AppendFormat("</table>", string.Empty);
                    }
                }
            }

            // Resetting the counter lets the next call start its odd/even pattern with the first
            // grouped row as odd. The field is static, so this value is shared by every Layout
            // instance.
            rowcount = 0;
            // The returned LayoutSetting has ID 1 and carries the whole table markup in Layout;
            // the caller gets no other result from this method.
            objLayout.ID = 1;
            objLayout.Layout = htmlstringLayout.ToString();
            return objLayout;
        }

        /// <summary>
        /// This method will find the levels of datagrid based on the attribute.
        /// </summary>
        /// <param name="lstAttribute">This parameter has array sizes</param>
        /// <param name="GCount">This parameter has GCount</param>
        /// <param name="arrProduct">This parameter has array of products</param>
        /// <param name="lstResultProduct">This parameter has list of resulted products</param>
        public List<int> CalculateLevels(ProductAttribute[] lstAttribute, int GCount, Product[] arrProduct, List<Product> lstResultProduct)
        {
            // Levels gets exactly two entries: index 0 is TotalColumn, the largest level counter
            // reached, and index 1 is i, the largest non-groupable column count found.
            // GetLayoutbyHtml reads them as MaxLevel and unGroupColumnCount.
            List<int> Levels = new List<int>();

            int i = 0;
            int a = 0;
            int UnGroupcolumn = 0;
            int TotalColumn = 0;
            // GCount is recomputed from the attributes, so the value passed in as the argument
            // does not affect the result.
            List<ProductAttribute> GAttributes = lstAttribute.Where(x => x.Groupable).OrderBy(x => x.SortOrder).ToList(); // to convert to GroupBY and OrderBY
            GCount = lstAttribute.Where(x => x.Groupable).Count();
            int Gi = 0;
            int MaxAttributeId = 0;
            int colCount = 0;
            // This walk follows the same nesting, Gi steps and a values as the HTML walk in
            // GetLayoutbyHtml but only records numbers, so the two must be changed together to
            // keep the header colspan and the row indents consistent.
            if (GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Groupable)
            {
                // First-level groups: the product rows carrying the first groupable attribute,
                // grouped by value in order of first appearance.
                List<IGrouping<string, Product>> result = (arrProduct.Where(x => x.ProductAttribute.Id == GAttributes[Gi].Id).GroupBy(x => x.ProductAttribute.StringValue)).ToList();
                int ungroupcount = lstAttribute.Where(x => !x.Groupable).Count();
                Gi++;
                foreach (var itmGrp in result)
                {
                    // As in GetLayoutbyHtml, colCount stays 0 while result is non-empty, so Gi is
                    // 1 for every first-level group.
                    Gi = 0;
                    if (colCount != result.Count)
                    {
                        Gi = 1;
                    }

                    a = 1;
                    if (a >= TotalColumn)
                    {
                        TotalColumn = a;
                    }

                    // When another groupable attribute remains, the group is split by it through
                    // HtmlString2; otherwise a is set to the level plus one and the group's
                    // non-groupable column count is measured.
                    if (GCount != Gi && GCount != 0)
                    {
                        MaxAttributeId = GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Id;
                        List<IGrouping<string, Product>> result2 = HtmlString2(arrProduct, lstAttribute, itmGrp, MaxAttributeId);
                        Gi++;
                        foreach (var itmGrp2 in result2)
                        {
                            a = 2;
                            if (a >= TotalColumn)
                            {
                                TotalColumn = a;
                            }

                            if (GCount != Gi)
                            {
                                MaxAttributeId = GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Id;
                                List<IGrouping<string, Product>> result3 = HtmlString2(arrProduct, lstAttribute, itmGrp2, MaxAttributeId);
                                Gi++;
                                foreach (var itmGrp3 in result3)
                                {
                                    a = 3;
                                    if (a >= TotalColumn)
                                    {
                                        TotalColumn = a;
                                    }

                                    if (GCount != Gi)
                                    {
                                        MaxAttributeId = GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Id;
                                        List<IGrouping<string, Product>> result4 = HtmlString2(arrProduct, lstAttribute, itmGrp3, MaxAttributeId);
                                        Gi++;
                                        foreach (var itmGrp4 in result4)
                                        {
                                            a = 4;
                                            if (a >= TotalColumn)
                                            {
                                                TotalColumn = a;
                                            }

                                            if (GCount != Gi)
                                            {
                                                MaxAttributeId = GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Id;
                                                List<IGrouping<string, Product>> result5 = HtmlString2(arrProduct, lstAttribute, itmGrp4, MaxAttributeId);
                                                Gi++;
                                                foreach (var itmGrp5 in result5)
                                                {
                                                    a = 5;
                                                    if (a >= TotalColumn)
                                                    {
                                                        TotalColumn = a;
                                                    }

                                                    if (GCount != Gi)
                                                    {
                                                        MaxAttributeId = GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Id;
                                                        List<IGrouping<string, Product>> result6 = HtmlString2(arrProduct, lstAttribute, itmGrp5, MaxAttributeId);
                                                        Gi++;
                                                        foreach (var itmGrp6 in result6)
                                                        {
                                                            a = 6;
                                                            if (a >= TotalColumn)
                                                            {
                                                                TotalColumn = a;
                                                            }

                                                            if (GCount != Gi)
                                                            {
                                                                MaxAttributeId = GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Id;
                                                                List<IGrouping<string, Product>> result7 = HtmlString2(arrProduct, lstAttribute, itmGrp6, MaxAttributeId);
                                                                Gi++;
                                                                foreach (var itmGrp7 in result7)
                                                                {
                                                                    a = 7;
                                                                    if (a >= TotalColumn)
                                                                    {
                                                                        TotalColumn = a;
                                                                    }

                                                                    if (GCount != Gi)
                                                                    {
                                                                        MaxAttributeId = GAttributes.Where(x => x.Id == GAttributes[Gi].Id).FirstOrDefault().Id;
                                                                        List<IGrouping<string, Product>> result8 = HtmlString2(arrProduct, lstAttribute, itmGrp7, MaxAttributeId);
                                                                        Gi++;
                                                                        foreach (var itmGrp8 in result8)
                                                                        {
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        a = 8;
                                                                        if (a >= TotalColumn)
                                                                        {
                                                                            TotalColumn = a;
                                                                        }

                                                                        // At every depth the count is taken on itmGrp, the
                                                                        // current first-level group, through
                                                                        // UnGroupColumnCount.
                                                                        UnGroupcolumn = UnGroupColumnCount(lstResultProduct, lstAttribute, itmGrp.DistinctBy(x => x.ID));
                                                                        if (UnGroupcolumn >= i)
                                                                        {
                                                                            i = UnGroupcolumn;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                a = 7;
                                                                if (a >= TotalColumn)
                                                                {
                                                                    TotalColumn = a;
                                                                }

                                                                UnGroupcolumn = UnGroupColumnCount(lstResultProduct, lstAttribute, itmGrp.DistinctBy(x => x.ID));
                                                                if (UnGroupcolumn >= i)
                                                                {
                                                                    i = UnGroupcolumn;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        a = 6;
                                                        if (a >= TotalColumn)
                                                        {
                                                            TotalColumn = a;
                                                        }

                                                        UnGroupcolumn = UnGroupColumnCount(lstResultProduct, lstAttribute, itmGrp.DistinctBy(x => x.ID));
                                                        if (UnGroupcolumn >= i)
                                                        {
                                                            i = UnGroupcolumn;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                a = 5;
                                                if (a >= TotalColumn)
                                                {
                                                    TotalColumn = a;
                                                }

                                                UnGroupcolumn = UnGroupColumnCount(lstResultProduct, lstAttribute, itmGrp.DistinctBy(x => x.ID));
                                                if (UnGroupcolumn >= i)
                                                {
                                                    i = UnGroupcolumn;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        a = 4;
                                        if (a >= TotalColumn)
                                        {
                                            TotalColumn = a;
                                        }

                                        UnGroupcolumn = UnGroupColumnCount(lstResultProduct, lstAttribute, itmGrp.DistinctBy(x => x.ID));
                                        if (UnGroupcolumn >= i)
                                        {
                                            i = UnGroupcolumn;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                a = 3;
                                if (a >= TotalColumn)
                                {
                                    TotalColumn = a;
                                }

                                UnGroupcolumn = UnGroupColumnCount(lstResultProduct, lstAttribute, itmGrp.DistinctBy(x => x.ID));
                                if (UnGroupcolumn >= i)
                                {
                                    i = UnGroupcolumn;
                                }
                            }
                        }
                    }
                    else
                    {
                        a = 2;
                        if (a >= TotalColumn)
                        {
                            TotalColumn = a;
                        }

                        // Example with one groupable attribute: each first-level group sets a to
                        // 2, so TotalColumn ends at 2, and i becomes the largest count
                        // UnGroupColumnCount returns over all groups.
                        UnGroupcolumn = UnGroupColumnCount(lstResultProduct, lstAttribute, itmGrp.DistinctBy(x => x.ID));
                        if (UnGroupcolumn >= i)
                        {
                            i = UnGroupcolumn;
                        }
                    }
                }
            }

            // When no product row carries the first groupable attribute, result is empty and both
            // entries are 0.
            Levels.Add(TotalColumn);
            Levels.Add(i);
            return Levels;
        }

        /// <summary>
        /// This method will find the UnGroupColumn based on the product attributes.
        /// </summary>
        /// <param name="arrProduct">This parameter has array of products</param>
        /// <param name="lstAttribute">This parameter has array of product attributes</param>
        /// <param name="itmGrp">This parameter has product types</param>
        public int UnGroupColumnCount(List<Product> arrProduct, ProductAttribute[] lstAttribute, IEnumerable<Product> itmGrp)
        {
            // Counts how many non-groupable attributes, the Id 0 attribute included when it is not
            // groupable, have a value on the first distinct product of the group. Example: with
            // Size and Weight non-groupable and a first product that has only Size, the result is
            // 1.
            int UnGroupColumns = 0;
            foreach (Product product in itmGrp.DistinctBy(x => x.ID))
            {
                // The product is looked up by ItemNo in the folded list, because only the product
                // kept there has its ProductAttributes list filled by GetLayoutbyHtml; the other
                // per-row Product objects hold a single attribute.
                Product itmPro = arrProduct.Where(x => x.ItemNo == product.ItemNo).FirstOrDefault();

                foreach (var attr in lstAttribute.Where(x => !x.Groupable))
                {
                    if (itmPro.ProductAttributes.Where(x => x.Id == attr.Id).Count() > 0)
                    {
                        UnGroupColumns++;
                    }
                }

                // The break limits the count to the first product of the group; an empty group
                // returns 0.
                break;
            }

            return UnGroupColumns;
        }

        /// <summary>
        /// This method will get the product image based on image name
        /// </summary>
        /// <param name="ImageName">This parameter has Image Name</param>
        /// <param name="userid">This parameter has user id</param>
        public string GetProductImage(string ImageName, int userid)
        {
            // Builds an image URL from an image name. Relative names get a host path from the
            // Image Server Url setting, chosen by the user's group, and absolute http or https
            // URLs are routed through the getexternalimage endpoint with the fixed 75 by 75 size.
            User user = null;
            // Tables[0] is read without validating the DataSet first; user stays null when that
            // table fails validation, which leaves the folder choice below to the branches that do
            // not need a user.
            DataSet dsUser = objUserGroup.GetUserInfo(userid);
            if (Utility.ValidateDataTable(dsUser.Tables[0]))
            {
                user = new User(new CDataRow(dsUser.Tables[0].Rows[0]));
                string decryptusername = P21_EncryptDecrypt.DecryptString(user.Password);
                user.Password = decryptusername;
            }
            // Settings are loaded here the same way as in ConfigurationGetSiteSettings; settings
            // stays null when the DataSet fails validation.
            SiteSetting[] settings = null;
            DataSet dsSetting = objConfiguration.ConfigurationGetSiteSettings();
            if (Utility.ValidateDataSet(dsSetting))
            {
                DataTable dtSetting = dsSetting.Tables[0];
                int Count = dtSetting.Rows.Count;
                settings = new SiteSetting[Count];
                for (int intIndex = 0; intIndex < Count; intIndex++)
                {
                    settings[intIndex] = new SiteSetting(new CDataRow(dtSetting.Rows[intIndex]));
                }
            }

            // Null or empty names skip straight to the not-found image below.
            if (ImageName != null && ImageName != "")
            {
                string HostPath = "";
                string filename = "";
                // Split always yields at least one part, so this test reduces to settings not
                // being null.
                if (((ImageName.Split('/').Count() > 1) && settings != null) || (ImageName.Split('/').Count() == 1 && settings != null))
                {
                    // Only relative names get a host path; absolute URLs leave HostPath empty. A
                    // user group id above 2 uses the group's own folder under /Images/, an SSL Url
                    // containing the fragment tested below uses the bare image server URL, and all
                    // other cases use /Images/. Example: server value S and group West give
                    // S/Images/West/.
                    if (!ImageName.Contains("http://") && !ImageName.Contains("https://"))
                    {
                        // The SSL Url setting must exist, or reading Value on the null
                        // FirstOrDefault result throws NullReferenceException.
                        var url = settings.Where(a => a.Name == "SSL Url").FirstOrDefault().Value;
                        if (user != null && (user.UserGroupID > 2))
                        {
                            HostPath = settings.Where(a => a.Name == "Image Server Url").FirstOrDefault().Value + "/Images/" + user.GroupName + "/";
                        }
                        else if (url.ToLower().Contains("sma"))
                        {
                            HostPath = settings.Where(a => a.Name == "Image Server Url").FirstOrDefault().Value;
                        }
                        else
                        {
                            HostPath = settings.Where(a => a.Name == "Image Server Url").FirstOrDefault().Value + "/Images/";
                        }
                    }
                }

                // A name with no slash is used unchanged as the filename; both branches of the
                // test below assign the same value.
                if (ImageName.Split('/').Count() == 1)
                {
                    if (ImageName.ToLower().Contains("_l.jpg"))
                    {
                        filename = ImageName;
                    }
                    else
                    {
                        filename = ImageName;
                    }

                    // When HostPath contains the storage host named here, the URL is wrapped in
                    // the getexternalimage endpoint, with /admin in front unless the current
                    // request host is localhost. This reads HttpContext.Current, so it needs an
                    // active web request.
                    if (HostPath.Contains("s3.amazonaws.com"))
                    {
                        string extProductimagepath = string.Empty;
                        if (System.Web.HttpContext.Current.Request.Url.Host != "localhost")
                        {
                            extProductimagepath = "/admin";
                        }

                        HostPath = extProductimagepath + "/SiteSettings/getexternalimage?url=" + HostPath;
                    }
                }
                else if (ImageName.Contains("http://") || ImageName.Contains("https://"))
                {
                    // Absolute URLs that contain a slash go through the getexternalimage endpoint,
                    // with an admin prefix unless the SSL Url contains localhost. HostPath is
                    // empty here, so filename becomes the whole result: for a non-local site,
                    // admin/SiteSettings/getexternalimage?url= followed by the name and the size
                    // query.
                    var url = settings.Where(a => a.Name == "SSL Url").FirstOrDefault().Value;
                    if (!url.Contains("localhost"))
                    {
                        filename = "admin/SiteSettings/getexternalimage?url=" + ImageName + "?width=" + this._imgwidth + "&height=" + this._imgheight + "" ?? "";
                    }
                    else
                    {
                        filename = "/SiteSettings/getexternalimage?url=" + ImageName + "?width=" + this._imgwidth + "&height=" + this._imgheight + "" ?? "";
                    }
                }
                else
                {
                    // Relative paths that contain slashes are appended to HostPath unchanged.
                    filename = ImageName;
                }

                return HostPath + filename;
            }

            // An empty name returns the SSL Url followed by the not-found image path; settings
            // must have loaded and contain SSL Url, or this line throws.
            return settings.Where(a => a.Name == "SSL Url").FirstOrDefault().Value + "admin//images/file-not-found.jpg";
        }
        #endregion

        /// <summary>
        /// This function will form the htmlstring comparing first header
        /// </summary>
        /// <param name="ACount">This parameter has ACount</param>
        /// <param name="htmlstring">This parameter has htmlstring</param>
        /// <param name="Value">This parameter has value to append </param>
        /// <param name="tableRowborder">This parameter has tableRowborder</param>
        /// <param name="tableoddrows">This parameter has tableoddrows</param>
        /// <param name="tcBorder">This parameter has tcBorder</param>
        /// <param name="trColor">This parameter has trColor</param>
        /// <param name="tablefirstcolumn">This parameter has tablefirstcolumn</param>
        /// <param name="tcellpadding">This parameter has tcellpadding</param>
        /// <param name="tableColumnborder">This parameter has tableColumnborder</param>
        /// <param name="tcbordersize">This parameter has tcbordersize</param>
        /// <param name="tcColor">This parameter has tcColor</param>
        /// <param name="trbordersize">This parameter has trbordersize</param>
        /// <param name="trBorder">This parameter has trBorder</param>
        /// <param name="GroupedColumn">This parameter has GroupedColumn</param>
        /// <param name="Gi">This parameter has Gi</param>
        /// <param name="tableevenrows">This parameter has tableevenrows</param>
        /// <param name="UnGroupColumn">This parameter has UnGroupColumn</param>
        /// <param name="lstAttribute">This parameter has lstAttribute</param>
        /// <param name="attrbuteId">This parameter has attrbuteId</param>
        public StringBuilder HtmlString1(int ACount, StringBuilder htmlstring, string Value, string tableRowborder, string tableoddrows, string tcBorder, string trColor, string tablefirstcolumn, string tcellpadding, string tableColumnborder, string tcbordersize, string tcColor, string trbordersize, string trBorder, int GroupedColumn, int Gi, string tableevenrows, int UnGroupColumn, ProductAttribute[] lstAttribute, int attrbuteId)
        {
            // Writes one group heading row. rowcount is advanced first, so the first heading after
            // a reset is odd and takes tableoddrows; later rows alternate together with the
            // product rows written by BuildHtml, which advances the same counter.
            rowcount++;
            bool GroupColumnExists = false;
            // Stays null unless the attribute that formed the group is marked GroupableHeader; a
            // null string concatenates as empty text.
            string GroupHeader = null;
            if (lstAttribute.Where(x => x.Id == attrbuteId && x.GroupableHeader).Count() > 0)
            {
                // For a GroupableHeader attribute with a name, the prefix is the encoded name
                // followed by a colon and space; it is written inside the div before the value but
                // not into txt. Example: Name Colour and value Red display "Colour: Red" with txt
                // Red.
                GroupHeader = string.IsNullOrEmpty(lstAttribute.Where(x => x.Id == attrbuteId && x.GroupableHeader).FirstOrDefault().Name) ? "" : HtmlEncode(lstAttribute.Where(x => x.Id == attrbuteId && x.GroupableHeader).FirstOrDefault().Name) + ": ";
            }

            // ACount is written as a rowspan attribute on the tr element itself.
            htmlstring.AppendFormat("<tr rowspan = {0}>", ACount);
            // Gi above 1 marks a nested heading: Gi minus 1 empty cells indent it, one per level
            // above. Example: a third-level heading (Gi 3) starts with two empty cells.
            if (Gi > 1)
            {
                for (int c = 1; c < Gi; c++)
                {
                    htmlstring.AppendFormat("<td aid = 'CIN' class='aleft dtop' type='TD' style='border-width:{6} 0px 0px 0px;border-style:{7} none none none;border-color:{8};{1};padding: {9};'></td>", tableRowborder, rowcount % 2 == 1 ? tableoddrows.Replace("{", "").Replace("}", "") : tableevenrows.Replace("{", "").Replace("}", ""), tableColumnborder, tcbordersize, tcBorder, tcColor, trbordersize, trBorder, trColor, tcellpadding);
                }

                GroupColumnExists = true;
            }

            if (GroupColumnExists)
            {
                // The nested label cell is followed by GroupedColumn minus Gi filler cells when
                // GroupedColumn is above 1, and then by an empty cell per non-groupable value
                // column, so the heading row reaches the full width. Example: MaxLevel 4 and Gi 2
                // give one indent cell, the label and two fillers.
                htmlstring.AppendFormat("<td aid = 'CIN' class='aleft dtop' type='TD' style='border-width:{7} 0px 0px 0px;border-style:{8} none none none;border-color:{9};{2};padding: {10};'><div type='LABEL' txt='{1}'>" + GroupHeader + "{1}</div></td>", tableRowborder, HtmlEncode(Value), rowcount % 2 == 1 ? tableoddrows.Replace("{", "").Replace("}", "") : tableevenrows.Replace("{", "").Replace("}", ""), tableColumnborder, tcbordersize, tcBorder, tcColor, trbordersize, trBorder, trColor, tcellpadding);
                if (GroupedColumn > 1)
                {
                    for (int c = 1; c <= GroupedColumn - Gi; c++)
                    {
                        htmlstring.AppendFormat("<td aid = 'CIN' class='aleft dtop' type='TD' style='border-width:{6} 0px 0px 0px;border-style:{7} none none none;border-color:{8};{1};padding: {9};'></td>", tableRowborder, rowcount % 2 == 1 ? tableoddrows.Replace("{", "").Replace("}", "") : tableevenrows.Replace("{", "").Replace("}", ""), tableColumnborder, tcbordersize, tcBorder, tcColor, trbordersize, trBorder, trColor, tcellpadding);
                    }
                }

                // The empty value cells take tableoddrows or tableevenrows whole, depending on
                // whether rowcount is odd.
                if (rowcount % 2 == 1)
                {
                    foreach (ProductAttribute attrib in lstAttribute.Where(x => x.Id != 0 && !x.Groupable).OrderBy(x => x.SortOrder)) //for showing layouts proper empty data. its for layouts headers.
                    {
                        htmlstring.AppendFormat("<td aid= '" + attrib.Id + "' class='aleft dtop' type='TD' style='border-width:{5} 0px 0px {2};border-right: 1px solid black;border-color:{7} none transparent {4};padding: {8};{9}'></td>", tableColumnborder, tableRowborder, tcbordersize, tcBorder, tcColor, trbordersize, trBorder, trColor, tcellpadding, tableoddrows.Replace("{", "").Replace("}", ""));
                    }
                }
                else
                {
                    foreach (ProductAttribute attrib in lstAttribute.Where(x => x.Id != 0 && !x.Groupable).OrderBy(x => x.SortOrder)) //for showing layouts proper empty data. its for layouts headers.
                    {
                        htmlstring.AppendFormat("<td aid= '" + attrib.Id + "' class='aleft dtop' type='TD' style='border-width:{5} 0px 0px {2};border-right: 1px solid black; border-color:{7} none transparent {4};padding: {8};{9}'></td>", tableColumnborder, tableRowborder, tcbordersize, tcBorder, tcColor, trbordersize, trBorder, trColor, tcellpadding, tableevenrows.Replace("{", "").Replace("}", ""));
                    }
                }
            }
            else if (!GroupColumnExists)
            {
                // First-level headings, where Gi is 1 or less, are a single label cell spanning 8
                // columns, with no indent, filler or value cells.
                htmlstring.AppendFormat("<td aid = 'CIN' colspan='8' class='aleft dtop' type='TD' style='border-width:{7} 0px 0px 0px;border-style:{8} none none none;border-color:{9};{2};padding: {10};'><div type='LABEL'  txt='{1}'>" + GroupHeader + "{1}</div></td>", tableRowborder, HtmlEncode(Value), rowcount % 2 == 1 ? tableoddrows.Replace("{", "").Replace("}", "") : tableevenrows.Replace("{", "").Replace("}", ""), tableColumnborder, tcbordersize, tcBorder, tcColor, trbordersize, trBorder, trColor, tcellpadding);
            }

            htmlstring.Append("</tr>");
            return htmlstring;
        }

        /// <summary>
        /// This function will form the htmlstring comparing second header
        /// </summary>
        /// <param name="arrProduct">This parameter has array of products</param>
        /// <param name="lstAttribute">This parameter has list of attributes</param>
        /// <param name="itmGrp">This parameter has grouped items</param>
        /// <param name="attributeId">This parameter has attributeId</param>
        public List<IGrouping<string, Product>> HtmlString2(Product[] arrProduct, ProductAttribute[] lstAttribute, IEnumerable<Product> itmGrp, int attributeId)
        {
            // The join takes every row of arrProduct whose product ID appears in the current
            // group, so products reached through one attribute bring back all of their other
            // attribute rows.
            var itms = from a in arrProduct

                       join b in itmGrp on a.ID equals b.ID

                       select a;

            int UnGroupColumns = lstAttribute.Where(x => !x.Groupable).Count();

            // Keeps the rows carrying attributeId and groups them by value in order of first
            // appearance. Example: a Red group holding P1 and P3 with sizes S and M gives
            // subgroups S then M, ordered by which size row comes first in arrProduct.
            List<IGrouping<string, Product>> result2 = (itms.Where(x => x.ProductAttribute.Id == attributeId).ToList().GroupBy(x => x.ProductAttribute.StringValue)).ToList(); //group for distinct the data.
            return result2;
        }

        /// <summary>
        /// This function is will form the html string based on the attributes
        /// </summary>
        /// <param name="arrProduct">This parameter has array of products</param>
        /// <param name="lstAttribute">This parameter has list of attributes</param>
        /// <param name="htmlstring">This parameter has htmlstring</param>
        /// <param name="itmGrp">This parameter has grouped items</param>
        /// <param name="Maxlevel">This parameter has Maxlevel</param>
        /// <param name="tableRowborder">This parameter has tableRowborder</param>
        /// <param name="tableoddrows">This parameter has tableoddrows</param>
        /// <param name="tcBorder">This parameter has tcBorder</param>
        /// <param name="trColor">This parameter has trColor</param>
        /// <param name="tablefirstcolumn">This parameter has tablefirstcolumn</param>
        /// <param name="tcellpadding">This parameter has tcellpadding</param>
        /// <param name="tableColumnborder">This parameter has tableColumnborder</param>
        /// <param name="tcbordersize">This parameter has tcbordersize</param>
        /// <param name="tcColor">This parameter has tcColor</param>
        /// <param name="trbordersize">This parameter has trbordersize</param>
        /// <param name="trBorder">This parameter has trBorder</param>
        /// <param name="GroupedColumn">This parameter has GroupedColumn</param>
        /// <param name="tableevenrows">This parameter has tableevenrows</param>
        /// <param name="attrlevel">This parameter has attrlevel</param>
        public StringBuilder BuildHtml(List<Product> arrProduct, ProductAttribute[] lstAttribute, StringBuilder htmlstring, IEnumerable<Product> itmGrp, int Maxlevel, string tableRowborder, string tableoddrows, string tcBorder, string trColor, string tablefirstcolumn, string tcellpadding, string tableColumnborder, string tcbordersize, string tcColor, string trbordersize, string trBorder, int GroupedColumn, string tableevenrows, int attrlevel)
        {
            // Writes one row per distinct product in the group, by ID; rowcount is shared with
            // HtmlString1, so odd/even styling continues across headings and products.
            foreach (Product product in itmGrp.DistinctBy(x => x.ID).ToList())
            {
                rowcount++;
                htmlstring.Append("<tr>");

                // attrlevel minus 1 empty cells indent the product under its group headings; they
                // use the row-line top border and a fixed padding of 2px 0px 0px 10px rather than
                // tcellpadding. Example: attrlevel 2 gives one empty cell.
                for (int k = 0; k < attrlevel - 1; k++)
                {
                    htmlstring.AppendFormat("<td style = 'border-width:{0} 0px 0px 0px;border-style:{1} none none none;border-color:{2} transparent transparent transparent;{3};padding: 2px 0px 0px 10px;'></td>", trbordersize, trBorder, trColor, tablefirstcolumn, tcellpadding);
                }

                // The item-number cell, with its label fixed at 75px width.
                htmlstring.AppendFormat("<td  aid = 'CIN' class='aleft dtop' type='TD' style='border-width:{7} 0px 0px 0px;border-style:{8} none none none;border-color:{9} transparent transparent transparent;{2};padding: {10};'><div type='LABEL' style='width:75px;' txt='{1}'>{1}</div></td>", tableRowborder, HtmlEncode(product.ItemNo), tablefirstcolumn, tableColumnborder, tcbordersize, tcBorder, tcColor, trbordersize, trBorder, trColor, tcellpadding);

                // Values come from the folded product in arrProduct, matched by ItemNo, because
                // the grouped rows carry only one attribute each.
                Product itmPro = arrProduct.Where(x => x.ItemNo == product.ItemNo).FirstOrDefault();
                // Value columns in SortOrder, leaving out the Id 0 attribute and the groupable
                // attributes, which already appear as headings.
                foreach (var attr in lstAttribute.Where(x => x.Id != 0 && !x.Groupable).OrderBy(x => x.SortOrder)) //for showing layouts proper empty data. its for layouts headers.
                {
                    // A column the product has no value for writes no cell, so such a row has
                    // fewer cells than the header. Present values show StringValue whatever the
                    // attribute type, with no image or hidden-value handling.
                    if (itmPro.ProductAttributes.Where(x => x.Id == attr.Id).Count() > 0)
                    {
                        // Odd and even rows are told apart by the shared rowcount, taking the odd
                        // or even declarations with their braces stripped.
                        if (rowcount % 2 == 1)
                        {
                            htmlstring.AppendFormat("<td aid= '" + attr.Id + "' class='aleft dtop' type='TD' style='border-width:{5} 0px 0px {2};border-style:{6} none none {3};border-right: 1px solid black; border-color:{7} none transparent {4};padding: {8};{10}'>{9}</td>", tableColumnborder, tableRowborder, tcbordersize, tcBorder, tcColor, trbordersize, trBorder, trColor, tcellpadding, HtmlEncode(itmPro.ProductAttributes.Where(x => x.Id == attr.Id).FirstOrDefault().StringValue), tableoddrows.Replace("{", "").Replace("}", ""));
                        }
                        else
                        {
                            htmlstring.AppendFormat("<td aid= '" + attr.Id + "' class='aleft dtop' type='TD' style='border-width:{5} 0px 0px {2};border-style:{6} none none {3};border-right: 1px solid black; border-color:{7} none transparent {4};padding: {8};{10}'>{9}</td>", tableColumnborder, tableRowborder, tcbordersize, tcBorder, tcColor, trbordersize, trBorder, trColor, tcellpadding, HtmlEncode(itmPro.ProductAttributes.Where(x => x.Id == attr.Id).FirstOrDefault().StringValue), tableevenrows.Replace("{", "").Replace("}", ""));
                        }
                    }
                }

                htmlstring.Append("</tr>");
            }

            return htmlstring;
        }

        /// <summary>
        /// Encodes a value for output as HTML text or attribute content
        /// </summary>
        /// <param name="value">This parameter has the value to encode</param>
        private static string HtmlEncode(object value)
        {
            // Convert.ToString turns null into an empty string and formats other values with the
            // current culture; HttpUtility.HtmlEncode then escapes characters such as <, >, & and
            // quotes for HTML text and attribute content.
            return System.Web.HttpUtility.HtmlEncode(Convert.ToString(value));
        }
    }
}
