/*
 * Builds a product report as an .xls file under the application's Files\Reports\Output folder and
 * returns its path. CreateXLS loads the product rows. Only when there are rows and a
 * comma-separated grouping string does it read an optional display-name XML and call
 * ProductWithoutGrouping. That method renames fields in place, loads the matching active
 * ProductCategory rows in slices, and passes them through ProductDetails_OP to DataTableToExcel,
 * which writes the cells. All writing goes through the thread-static row cursor iXLSPos, which
 * CreateXLS resets before the first row.
 */
using RenreBex.Common;
using RenreBex.Common.Output;
using RenreBex.DAL.Output;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.IO;
using System.Xml.Linq;
using RenreBex.BO.Output;


namespace RenreBex.BLL.Output
{
    internal class GenerateExcel
    {
        /// <summary>
        /// One loader instance serves both the product query in CreateXLS and the table building in
        /// ProductDetails_OP.
        /// </summary>
        LoadReportData objLoadReportData;
        public GenerateExcel()
        {
            objLoadReportData = new LoadReportData();
        }

        /// <summary>
        /// If the product list or the grouping string is missing, the empty worksheet is still
        /// saved to disk. The file name must resolve inside the output folder, or an
        /// ArgumentException is thrown.
        /// </summary>
        public string CreateXLS(BO.Output.ReportSetting ReportData, int moduleId, int userId, string filter, OutputEntity _entities, AwsCloud objAWSCloud)
        {
            ExcelDocument xlWorkSheet = new ExcelDocument();
            
            // The worksheet takes the ANSI code page of the current culture, so the encoding of
            // the output depends on the culture of the thread that runs the export.
            xlWorkSheet.CodePage = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage;

            IEnumerable<GetProductDetails_Result> productList = objLoadReportData.Generator(ReportData.Categories, ReportData.ItemRangeFrom, ReportData.ItemRangeTo,
                 ReportData.ProductGrpId, ReportData.DiscountGrpId, ReportData.SupplierId, ReportData.ProductClass, moduleId, userId, filter, _entities);

            if (Utility.IsNotNullObject(productList) && Utility.IsNotNullString(ReportData.ProductGrouping))
            {
                // Split keeps empty entries, so "a,,b" yields three grouping items, one of them
                // empty.
                List<string> strArrProdGrp = ReportData.ProductGrouping.Split(',').ToList();

                if (Utility.IsNotNullObject(strArrProdGrp) && strArrProdGrp.Count > 0)
                {
                    string strCurrencySymbol = Helper.GetCurrencySymbol(userId, _entities);

                    // The row cursor is static and kept per thread, so it is reset here
                    // before each export begins writing from the first row.
                    iXLSPos = 0;

                    XDocument xdoc_PG=null;
                    // The grouping XML is looked up by report ID, for example
                    // "Report_7_PGValue.xml" for report 7. The returned local path is loaded only
                    // if a file exists there.
                    string srcFile = objAWSCloud.ReadProductGroupingXML("Report_" + ReportData.ID + "_PGValue.xml");
                    // A missing file or unreadable XML leaves xdoc_PG null, and every display name
                    // then stays as loaded from the database.
                    try
                    {
                        if (File.Exists(srcFile))
                        {
                            xdoc_PG = XDocument.Load(srcFile);
                        }
                    }
                    catch (Exception)
                    {
                        xdoc_PG = null;
                    }


                    xlWorkSheet = ProductWithoutGrouping(productList.ToList(), strArrProdGrp, ReportData, strCurrencySymbol, xlWorkSheet, xdoc_PG, ReportData.ProdImagePath, _entities, userId, filter);
                }
            }


            string filepath = AppDomain.CurrentDomain.BaseDirectory;
            filepath = Path.Combine(filepath, "Files");
            if (!Directory.Exists(filepath))
            {
                Directory.CreateDirectory(filepath);
            }

            filepath = Path.Combine(filepath, "Reports");
            if (!Directory.Exists(filepath))
            {
                Directory.CreateDirectory(filepath);
            }

            filepath = Path.Combine(filepath, "Output");
            if (!Directory.Exists(filepath))
            {
                Directory.CreateDirectory(filepath);
            }

            string outputFolder = filepath;
            filepath = Path.Combine(filepath, ReportData.OutputFileName + ".xls");
            if (!IsInFolder(outputFolder, filepath))
            {
                throw new ArgumentException("The output file name must refer to a file in the output folder.");
            }

            var stream = new FileStream(filepath, FileMode.Create);

            xlWorkSheet.Save(stream);
            stream.Close();
            return filepath;
        }

        /// <summary>
        /// The renames change the GetProductDetails_Result objects in productList in place, and the
        /// same list is later passed to GenerateProductsTable_OP, so the tables see the new display
        /// names.
        /// </summary>
        private ExcelDocument ProductWithoutGrouping(List<GetProductDetails_Result> productList, List<string> strArrProdGrp, BO.Output.ReportSetting ReportData, string strCurrencySymbol, ExcelDocument xlWorkSheet, XDocument xdoc_PG, string ProdImagePath, OutputEntity _entities, int userId, string filter)
        {
            // Only the first CAT element is used. Each val element is matched by comparing its "n"
            // attribute with the category name after ReplaceSpecialCharacters, and every matching
            // row takes the "dn" value. A val without "n" or "dn" throws as soon as it is compared
            // against any row.
            if (Utility.IsNotNullObject(xdoc_PG)) // To get updated catagory distplay name
            {
                var Cat = (from p in xdoc_PG.Root.Elements("CAT")
                           select p).FirstOrDefault();
                if (Utility.IsNotNullObject(Cat))
                {
                    foreach (var ele in Cat.Elements("val"))
                    {
                        List<GetProductDetails_Result>
                            test =
                                productList.Where(p => Helper.ReplaceSpecialCharacters(p.CategoryName) == ele.Attribute("n").Value).ToList();
                        test.ForEach(lst => lst.CategoryName = ele.Attribute("dn").Value);
                    }
                }
            }


            // The same rename pattern applies here, keyed by the first SUP element and the
            // supplier name; the PRG and SDG blocks below follow it for product group and
            // subscription duration group names.
            if (Utility.IsNotNullObject(xdoc_PG)) // To get updated supplier distplay name
            {
                var Sup = (from p in xdoc_PG.Root.Elements("SUP")
                           select p).FirstOrDefault();
                if (Utility.IsNotNullObject(Sup))
                {
                    foreach (var ele in Sup.Elements("val"))
                    {
                        List<GetProductDetails_Result>
                            test =
                                productList.Where(p => Helper.ReplaceSpecialCharacters(p.SupplierName) == ele.Attribute("n").Value).ToList();
                        test.ForEach(lst => lst.SupplierName = ele.Attribute("dn").Value);
                    }
                }
            }


            if (Utility.IsNotNullObject(xdoc_PG)) // To get updated ProductGroupName distplay name
            {
                var Prg = (from p in xdoc_PG.Root.Elements("PRG")
                           select p).FirstOrDefault();
                if (Utility.IsNotNullObject(Prg))
                {
                    foreach (var ele in Prg.Elements("val"))
                    {
                        List<GetProductDetails_Result>
                            test =
                                productList.Where(p => Helper.ReplaceSpecialCharacters(p.ProductGroupName) == ele.Attribute("n").Value).ToList();
                        test.ForEach(lst => lst.ProductGroupName = ele.Attribute("dn").Value);
                    }
                }
            }


            if (Utility.IsNotNullObject(xdoc_PG)) // To get updated SubscriptionDurationGroup distplay name
            {
                var Sdg = (from p in xdoc_PG.Root.Elements("SDG")
                           select p).FirstOrDefault();
                if (Utility.IsNotNullObject(Sdg))
                {
                    foreach (var ele in Sdg.Elements("val"))
                    {
                        List<GetProductDetails_Result>
                            test =
                                productList.Where(p => Helper.ReplaceSpecialCharacters(p.SDGroupName) == ele.Attribute("n").Value).ToList();
                        test.ForEach(lst => lst.SDGroupName = ele.Attribute("dn").Value);
                    }
                }
            }
            // Distinct IDs feed the batched load below. For example, 2500 distinct products are
            // loaded in passes of 1000, 1000 and 500, and a fourth pass finds the list empty and
            // ends the loop.
            var productIdsSet = (from plst in productList
                                select plst.ProductID).Distinct().ToList();
            var catIdsSet = (from plst in productList
                             select plst.CategoryID).Distinct().ToList();
            List<int> lstProd = productIdsSet;
            List<int> lstCat = catIdsSet;
            List<ProductCategory> finalProdCategoryList = new List<ProductCategory>();
            // loopflag stays true only after a pass that loaded a slice, so an empty product list
            // runs the body once and leaves finalProdCategoryList empty.
            bool loopflag = true;
            do
            {
                loopflag = false;
                if (Utility.IsNotNullObject(lstProd) && lstProd.Count() > 0)
                {
                    loopflag = true;
                    // Taking at most 1000 IDs keeps the ID list in each database query bounded.
                    // The category list is not sliced and goes whole into every pass.
                    var idListToApplySkip = lstProd.Select(p => p).Take(1000).ToList();
                    // The filter uses only the current slice, so each pass loads rows for
                    // products not loaded by earlier passes.
                    var skippedProdCategory =
                        _entities.ProductCategories.Include("Product.ProductAttributesValues.Attribute").Where(
                            pc => pc.IsActive == true && idListToApplySkip.Contains(pc.ProductID) && lstCat.Contains(pc.CategoryID)).ToList();
                    // A product linked to several of the listed categories contributes one
                    // ProductCategory row per category.
                    finalProdCategoryList = finalProdCategoryList.Concat(skippedProdCategory).ToList();
                    // Removing the slice makes the next pass start at the following 1000 IDs.
                    lstProd = lstProd.Except(idListToApplySkip).ToList();
                }
            } while (loopflag == true);
            xlWorkSheet = ProductDetails_OP(finalProdCategoryList, ReportData, strCurrencySymbol, xlWorkSheet, true, productList, strArrProdGrp, ProdImagePath, _entities, userId, filter);
            return xlWorkSheet;
        }

        /// <summary>
        /// Item1 of the returned tuple is the product table and Item3 the list of price attribute
        /// names. If either one or the tuple itself is null, null is passed on and DataTableToExcel
        /// writes nothing.
        /// </summary>
        private ExcelDocument ProductDetails_OP(IEnumerable<ProductCategory> productcategroy, BO.Output.ReportSetting ReportData, string strCurrencySymbol, ExcelDocument xlWorkSheet, bool isExcel, List<GetProductDetails_Result> productList, List<string> strArrProdGrp, string ProdImagePath, OutputEntity _entities, int userId, string filter)
        {
            var dtTables = objLoadReportData.GenerateProductsTable_OP(productcategroy, ReportData, strCurrencySymbol, isExcel, productList, strArrProdGrp, _entities, userId, filter);
            xlWorkSheet = DataTableToExcel(Utility.IsNotNullObject(dtTables) && Utility.IsNotNullObject(dtTables.Item1) ? dtTables.Item1 : null, xlWorkSheet, Utility.IsNotNullObject(dtTables) && Utility.IsNotNullObject(dtTables.Item3) ? dtTables.Item3 : null, strCurrencySymbol, ProdImagePath);
            return xlWorkSheet;
        }

        /// <summary>
        /// The header goes on row iXLSPos, and each data row goes on the next row as the cursor
        /// advances. After a reset to 0, a table of three rows fills rows 0 to 3. Nothing is
        /// written when the table is null or empty or lstPriceAttr is null.
        /// </summary>
        private ExcelDocument DataTableToExcel(DataTable dtProducts, ExcelDocument xlWorkSheet,
            List<string> lstPriceAttr, string strCurrencySymbol, string ProdImagePath)
        {
            if (Utility.IsNotNullObject(dtProducts) && dtProducts.Rows.Count > 0 && Utility.IsNotNullObject(lstPriceAttr))
            {
                // The SNO column is removed from the caller's DataTable itself, not just from the
                // sheet.
                if (dtProducts.Columns.Contains("SNO"))
                {
                    dtProducts.Columns.Remove("SNO");
                }

                for (int i = 0; i < dtProducts.Columns.Count; i++)
                {
                    // Column captions use "%&%" in place of spaces, so "Unit%&%Price" becomes the
                    // header "Unit Price".
                    xlWorkSheet.Cell(iXLSPos, i).Value = Utility.ToString(dtProducts.Columns[i].Caption).Replace("%&%", " ");
                    xlWorkSheet.Cell(iXLSPos, i).Font = new Font("Tahoma", 10, FontStyle.Bold);
                    xlWorkSheet.Cell(iXLSPos, i).ForeColor = ExcelColor.White;
                    xlWorkSheet.Cell(iXLSPos, i).Alignment = Alignment.Centered;
                    xlWorkSheet.Cell(iXLSPos, i).BackColor = ExcelColor.Gray;
                }

                for (int i = 0; i < dtProducts.Rows.Count; i++)
                {
                    iXLSPos = iXLSPos + 1;

                    for (int j = 0; j < dtProducts.Columns.Count; j++)
                    {
                        // Price columns are found by their lower-cased, space-restored name.
                        // lstPriceAttr must therefore hold lower-case names.
                        if (lstPriceAttr.Contains(Utility.ToString(dtProducts.Columns[j]).Replace("%&%", " ").ToLower()))
                        {
                            // The currency symbol is stripped before rounding and put back through
                            // the number format. With "$", the text "$12.5" becomes "12.5" before
                            // RoundTo2Decimal and is shown with the format "$#,##0.00".
                            xlWorkSheet.Cell(iXLSPos, j).Value = Helper.RoundTo2Decimal(Utility.ToString(dtProducts.Rows[i].ItemArray[j]).Replace(strCurrencySymbol, ""));
                            xlWorkSheet.Cell(iXLSPos, j).Format = strCurrencySymbol + "#,##0.00";
                        }
                        else
                        {
                            // Values that Helper.IsImage accepts get ProdImagePath as a prefix, so
                            // "a.jpg" becomes ProdImagePath + "a.jpg". All other text only has its
                            // HTML entities decoded.
                            xlWorkSheet.Cell(iXLSPos, j).Value = (Helper.IsImage(Utility.ToString(dtProducts.Rows[i].ItemArray[j])) ? ProdImagePath : "") + ReplaceSpecialSymbols(Utility.ToString(dtProducts.Rows[i].ItemArray[j]));
                        }
                        xlWorkSheet.Cell(iXLSPos, j).Font = new Font("Tahoma", 10, FontStyle.Regular);
                    }
                }
            }
            return xlWorkSheet;
        }

        /// <summary>
        /// GetFullPath resolves ".." segments before the comparison. The appended separator stops a
        /// sibling such as "Output2" from passing as inside "Output". Case is ignored.
        /// </summary>
        private static bool IsInFolder(string folder, string path)
        {
            string folderFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string pathFull = Path.GetFullPath(path);
            return pathFull.StartsWith(folderFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Null or empty input returns "", and any exception during replacement also yields ""
        /// instead of the original text.
        /// </summary>
        private string ReplaceSpecialSymbols(string input)
        {
            try
            {
                if (Utility.IsNotNullString(input))
                {
                    // "&amp;" is replaced after "&lt;" and "&gt;", so "&amp;lt;" becomes "&lt;"
                    // rather than "<".
                    return ReplacementDictionary.Aggregate(input, (current, replacement) => current.Replace(replacement.Key, replacement.Value));
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }

        }
        /// <summary>
        /// ThreadStatic gives each thread its own cursor. The initializer runs on only one thread,
        /// but every other thread starts at the default 0 anyway.
        /// </summary>
        [ThreadStatic]
        private static int iXLSPos = 0;
        /// <summary>
        /// Aggregate applies these pairs one after another, each to the result of the previous
        /// replacement.
        /// </summary>
        private static Dictionary<string, string> ReplacementDictionary = new Dictionary<string, string>
            {
                { "&lt;", "<" },
                { "&gt;", ">" },
                { "&amp;", "&" },
                { "&quot;", "\"" },
                { "&nbsp;", " " },
            };
    }
}
