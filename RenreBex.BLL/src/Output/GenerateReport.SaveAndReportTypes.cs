/*
 * Saves report settings and report types, and produces report output files. ValidateAndSaveReport
 * writes a setting and replaces its child rows by deactivating the active ones and adding new
 * ones. SaveAndGenerateReport builds on it to make a spreadsheet, and UpdatePDFData builds on
 * GetReport to make a PDF. Both upload through an AwsCloud that GetAwsCloud builds from
 * Helper.OutputConfig, and record the output as a Report row. Settings and generated reports are
 * deleted softly by clearing IsActive, while report types are removed outright. Changes collect on
 * the shared _entities context until a method calls SaveChanges, and id lists arrive as
 * comma-separated text parsed by SplitIds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using RenreBex.Common;
using RenreBex.DAL.Output;

namespace RenreBex.BLL.Output
{
    public partial class GenerateReport
    {
        #region ***Save and Generate Methods***
        /// <summary>
        /// Saves the report setting (a new one when ReportData.ID is 0) with its schedule, e-mail,
        /// filters, custom attributes and sortings, which replace the active ones it had. A report
        /// needs a name; without one nothing is saved and 0 comes back, else the report id.
        /// </summary>
        public long ValidateAndSaveReport(RenreBex.BO.Output.ReportSetting ReportData, int userId)
        {
            // A report without a name stops here, before any lookup, so nothing is added to the
            // context.
            if (!Utility.IsNotNullString(ReportData.ReportName))
            {
                return 0;
            }
            // Only an active setting is matched, so an id that matches no active row, such as a
            // deactivated one, falls into the creation branch and yields a new setting instead of
            // reviving the old one.
            DAL.Output.ReportSetting data = _entities.ReportSettings.Where(rs => rs.ID == ReportData.ID && rs.IsActive == true).FirstOrDefault();
            if (data == null)
            {
                // The store assigns the new setting's ID when SaveChanges runs, which is why
                // data.ID is read only after the save below.
                data = new DAL.Output.ReportSetting() { IsActive = true, CreatedBy = userId, CreatedOn = DateTime.Now };
                _entities.ReportSettings.Add(data);
            }
            else
            {
                data.ModifiedBy = userId;
                data.ModifiedOn = DateTime.Now;
                // Earlier schedule, e-mail, filter, custom attribute and sorting rows stay in
                // their tables but inactive. The rows added further down become the only active
                // ones.
                foreach (var sr in data.ScheduledReports.Where(sr => sr.IsActive).ToList()) sr.IsActive = false;
                foreach (var es in data.EmailSettings.Where(es => es.IsActive).ToList()) es.IsActive = false;
                foreach (var af in data.AdvanceFilters.Where(af => af.IsActive).ToList()) af.IsActive = false;
                foreach (var ca in data.CustomAttributes.Where(ca => ca.IsActive).ToList()) ca.IsActive = false;
                foreach (var asort in data.AdvanceSortings.Where(asort => asort.IsActive).ToList()) asort.IsActive = false;
            }
            // Every field is copied unconditionally, so a null or default value in ReportData
            // overwrites what was stored.
            data.ReportType = ReportData.ReportType;
            data.TypeId = ReportData.TypeId;
            data.CustomerId = ReportData.CustomerId;
            data.CustomerName = ReportData.CustomerName;
            data.CompanyId = ReportData.CompanyId;
            data.CompanyName = ReportData.CompanyName;
            data.LocationId = ReportData.LocationId;
            data.LocationName = ReportData.LocationName;
            data.ShippAddr1 = ReportData.ShippAddr1;
            data.ShippAddr2 = ReportData.ShippAddr2;
            data.ItemRangeFrom = ReportData.ItemRangeFrom;
            data.ItemRangeTo = ReportData.ItemRangeTo;
            data.ProductGrpId = ReportData.ProductGrpId;
            data.ProductGrpName = ReportData.ProductGrpName;
            data.DiscountGrpId = ReportData.DiscountGrpId;
            data.DiscountGrpName = ReportData.DiscountGrpName;
            data.SupplierId = ReportData.SupplierId;
            data.SupplierName = ReportData.SupplierName;
            data.PurchaseDiscountGrp = ReportData.PurchaseDiscountGrp;
            data.IsShowInstock = ReportData.IsShowInstock;
            data.CatalogId = ReportData.CatalogId;
            data.HierarchyId = ReportData.HierarchyId;
            data.Categories = ReportData.Categories;
            data.IsUseProductLayoutSetup = ReportData.IsUseProductLayoutSetup;
            data.Attributes = ReportData.Attributes;
            data.HasCoverPage = ReportData.HasCoverPage;
            data.HasTOC = ReportData.HasTOC;
            data.HasIndex = ReportData.HasIndex;
            data.FlowType = ReportData.FlowType;
            data.Template = ReportData.Template;
            data.GenerateOption = ReportData.GenerateOption;
            data.OutputFileName = ReportData.OutputFileName;
            data.ReportName = ReportData.ReportName;
            data.HeaderLeft = ReportData.HeaderLeft;
            data.HeaderRight = ReportData.HeaderRight;
            data.AttributeOrder = ReportData.AttributeOrder;
            data.ImagePath = ReportData.ImagePath;
            data.CPHeaderText = ReportData.CPHeaderText;
            data.CPHeaderImage = ReportData.CPHeaderImage;
            data.CPFooterImage = ReportData.CPFooterImage;
            data.ProductLayout = ReportData.ProductLayout;
            data.IsShowCustomer = ReportData.IsShowCustomer;
            data.WithoutCatalogItemNo = ReportData.WithoutCatalogItemNo;
            data.ProdImagePath = ReportData.ProdImagePath;
            data.AttributesMerge = ReportData.AttributesMerge;
            data.ProductGrouping = ReportData.ProductGrouping;
            data.OutputType = ReportData.OutputType;
            data.ProductClass = ReportData.ProductClass;
            data.IsShowStockable = ReportData.IsShowStockable;
            data.IsEnableCartLink = ReportData.IsEnableCartLink;
            data.CartLink = ReportData.CartLink;
            data.IsExcludeDuplicate = ReportData.IsExcludeDuplicate;
            DateTime dtDate;
            TimeSpan tsTime;
            // Date and Time are parsed leniently: text that fails to parse, or null, is stored as
            // null instead of throwing. For example, Time "09:30" becomes 9 h 30 min, while "abc"
            // becomes null. GetScheduledReports requires Date.HasValue, so a schedule with an
            // unparseable date never appears there.
            if (ReportData.Scheduler != null)
                data.ScheduledReports.Add(new DAL.Output.ScheduledReport() { Phase = ReportData.Scheduler.Phase, Date = DateTime.TryParse(ReportData.Scheduler.Date, out dtDate) ? dtDate : (DateTime?)null, Time = TimeSpan.TryParse(ReportData.Scheduler.Time, out tsTime) ? tsTime : (TimeSpan?)null, Day = ReportData.Scheduler.Day, Month = ReportData.Scheduler.Month, IsActive = true, CreatedBy = userId, CreatedOn = DateTime.Now });
            // At most one e-mail row is added per save. With a null EmailSetting, the setting is
            // left with no active e-mail row, because the old ones were deactivated above.
            if (ReportData.EmailSetting != null)
                data.EmailSettings.Add(new DAL.Output.EmailSetting() { From = ReportData.EmailSetting.From, To = ReportData.EmailSetting.To, CC = ReportData.EmailSetting.CC, BCC = ReportData.EmailSetting.BCC, Subject = ReportData.EmailSetting.Subject, Body = ReportData.EmailSetting.Body, IsActive = true });
            // A null list counts as empty, so passing null for filters, custom attributes or
            // sortings clears the active ones.
            foreach (var af in ReportData.AdvanceFilter ?? new List<RenreBex.BO.Output.AdvanceFilter>())
                data.AdvanceFilters.Add(new DAL.Output.AdvanceFilter() { Left = af.Left, Operator = af.Operator, Right = af.Right, IsRightCustom = af.IsRightCustom, IsActive = true, CreatedBy = userId, CreatedOn = DateTime.Now });
            foreach (var ca in ReportData.CustomAttribute ?? new List<RenreBex.BO.Output.CustomAttribute>())
                data.CustomAttributes.Add(new DAL.Output.CustomAttribute() { Name = ca.Name, Left = ca.Left, Operator = ca.Operator, Right = ca.Right, IsLeftCustom = ca.IsLeftCustom, IsRightCustom = ca.IsRightCustom, Prefix = ca.Prefix, Suffix = ca.Suffix, IsActive = true });
            foreach (var asort in ReportData.AdvanceSorting ?? new List<RenreBex.BO.Output.AdvanceSorting>())
                data.AdvanceSortings.Add(new DAL.Output.AdvanceSorting() { Column = asort.Column, Direction = asort.Direction, IsActive = true, CreatedBy = userId, CreatedOn = DateTime.Now });
            // A single SaveChanges writes the setting and all its new and deactivated child rows
            // together.
            _entities.SaveChanges();
            return data.ID;
        }

        /// <summary>
        /// Saves the report setting, writes its spreadsheet under Files\Reports\Output, uploads it
        /// to the output folder and records the generated report. Returns the path of the file, or
        /// an empty string when the setting was not saved.
        /// </summary>
        public string SaveAndGenerateReport(RenreBex.BO.Output.ReportSetting ReportData, int moduleId, int userId, string filter)
        {
            // Saving first gives a new setting its id and writes that id back into the caller's
            // ReportData.
            ReportData.ID = ValidateAndSaveReport(ReportData, userId);
            // ValidateAndSaveReport returns 0 for a report with no name; in that case no file is
            // made and nothing is uploaded.
            if (ReportData.ID <= 0)
            {
                return string.Empty;
            }
            AwsCloud objAWSCloud = GetAwsCloud();
            // The returned path's file name is used both as the name passed to UploadOutput and as
            // OutputFileName of the Report row, so the recorded name matches the uploaded file.
            string filepath = new GenerateExcel().CreateXLS(ReportData, moduleId, userId, filter, _entities, objAWSCloud);
            objAWSCloud.UploadOutput(Path.GetFileName(filepath), filepath);
            // The generated report is recorded as already completed, and ReportId links it to the
            // setting. GetAllReports finds it by this ReportId and by the date of CreatedOn.
            _entities.Reports.Add(new Report() { ReportId = ReportData.ID, ReportName = ReportData.ReportName, OutputFileName = Path.GetFileName(filepath), OutputType = ReportData.OutputType, IsCompleted = true, CompletedOn = DateTime.Now, IsActive = true, CreatedBy = userId, CreatedOn = DateTime.Now });
            _entities.SaveChanges();
            return filepath;
        }

        /// <summary>
        /// Writes the product table of a saved report as the input XML of its PDF template, uploads
        /// it, and makes the PDF with FOP; the PDF goes to the output folder and is recorded as a
        /// generated report. Returns the PDF path, or an empty string when it was not made.
        /// </summary>
        public string UpdatePDFData(long reportId, int moduleId, int userId, string filter)
        {
            // When GetReport yields null, no XML or PDF is written and nothing is recorded.
            RenreBex.BO.Output.ReportSetting ReportData = GetReport(reportId);
            if (ReportData == null)
            {
                return string.Empty;
            }
            // The product rows come from the setting's own filters together with the module, the
            // user and the access filter.
            List<GetProductDetails_Result> productList = new LoadReportData().Generator(ReportData.Categories, ReportData.ItemRangeFrom, ReportData.ItemRangeTo,
                 ReportData.ProductGrpId, ReportData.DiscountGrpId, ReportData.SupplierId, ReportData.ProductClass, moduleId, userId, filter, _entities).ToList();
            // Products and categories are checked as two separate lists. With rows (P1,C1) and
            // (P2,C2), a product category (P1,C2) also passes both Contains checks below.
            List<int> lstProd = productList.Select(p => p.ProductID).ToList();
            List<int> lstCat = productList.Select(p => p.CategoryID).ToList();
            // The Include loads each product's attribute values and their attributes in the same
            // query.
            var productcategory = _entities.ProductCategories.Include("Product.ProductAttributesValues.Attribute").Where(pc => pc.IsActive == true && lstProd.Contains(pc.ProductID) && lstCat.Contains(pc.CategoryID)).ToList();
            // The grouping text is split on commas, for example "a,b" into ["a","b"]; null or
            // empty text gives an empty list.
            List<string> strArrProdGrp = Utility.IsNotNullString(ReportData.ProductGrouping) ? ReportData.ProductGrouping.Split(',').ToList() : new List<string>();
            var dtTables = new LoadReportData().GenerateProductsTable_OP(productcategory, ReportData, Helper.GetCurrencySymbol(userId, _entities), false, productList, strArrProdGrp, _entities, userId, filter);

            // The folder lies under the application base directory, and CreateDirectory does
            // nothing when it already exists.
            string inputFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Files", "Reports", "Input");
            Directory.CreateDirectory(inputFolder);
            // The name depends only on the report id, so every run for report 42 overwrites the
            // same Report_42.xml.
            string xmlFile = Path.Combine(inputFolder, "Report_" + reportId + ".xml");
            // The DataSet name becomes the XML root, and the table name below becomes each row's
            // element, so rows are written as Product elements under a Report root.
            DataSet dsReport = new DataSet("Report");
            if (Utility.IsNotNullObject(dtTables) && Utility.IsNotNullObject(dtTables.Item1))
            {
                dtTables.Item1.TableName = "Product";
                // A DataTable can belong to only one DataSet, and adding one that already belongs
                // to another throws, so a copy is added instead.
                dsReport.Tables.Add(dtTables.Item1.Copy());
            }
            // Without a product table, the file still gets written, holding only the empty root
            // element.
            dsReport.WriteXml(xmlFile);

            AwsCloud objAWSCloud = GetAwsCloud();
            objAWSCloud.UploadInputXML(Path.GetFileName(xmlFile), xmlFile);
            // An empty result means no PDF was made. In that case nothing is uploaded or recorded,
            // and the empty string is returned as it is.
            string pdfFile = new GeneratePDF().Generate(ReportData.Template, xmlFile, ReportData.OutputFileName, objAWSCloud);
            if (Utility.IsNotNullString(pdfFile))
            {
                objAWSCloud.UploadOutput(Path.GetFileName(pdfFile), pdfFile);
                _entities.Reports.Add(new Report() { ReportId = reportId, ReportName = ReportData.ReportName, OutputFileName = Path.GetFileName(pdfFile), OutputType = ReportData.OutputType, IsCompleted = true, CompletedOn = DateTime.Now, IsActive = true, CreatedBy = userId, CreatedOn = DateTime.Now });
                _entities.SaveChanges();
            }
            return pdfFile;
        }

        /// <summary>
        /// Marks a generated report completed.
        /// </summary>
        public bool UpdateReportCompletion(long reportsId, int UserID)
        {
            // Only an active generated report can be completed; an inactive or unknown id returns
            // false.
            Report report = _entities.Reports.Where(r => r.ID == reportsId && r.IsActive).FirstOrDefault();
            if (report == null)
            {
                return false;
            }
            // The completion time is overwritten on every call, even when the report was already
            // completed.
            report.IsCompleted = true;
            report.CompletedOn = DateTime.Now;
            report.ModifiedBy = UserID;
            report.ModifiedOn = DateTime.Now;
            _entities.SaveChanges();
            return true;
        }

        /// <summary>
        /// Deactivates the report settings whose ids Reports lists and the generated reports whose
        /// ids AllReports lists (comma separated).
        /// </summary>
        public bool DeleteReport(string Reports, string AllReports, int UserID)
        {
            // Reports holds ReportSetting ids and AllReports holds Report ids; either may be null
            // or empty.
            List<long> lstReports = SplitIds(Reports);
            List<long> lstAllReports = SplitIds(AllReports);
            foreach (var report in _entities.ReportSettings.Where(rs => lstReports.Contains(rs.ID) && rs.IsActive).ToList())
            {
                report.IsActive = false;
                report.ModifiedBy = UserID;
                report.ModifiedOn = DateTime.Now;
            }
            foreach (var report in _entities.Reports.Where(r => lstAllReports.Contains(r.ID) && r.IsActive).ToList())
            {
                report.IsActive = false;
                report.ModifiedBy = UserID;
                report.ModifiedOn = DateTime.Now;
            }
            // Returns true only when at least one row changed. Ids that are unknown or already
            // inactive give false.
            return _entities.SaveChanges() > 0;
        }
        #endregion

        #region ***Report Type Methods***
        /// <summary>
        /// The report types of the user's group (and those of no group), in their sort order.
        /// </summary>
        public List<RenreBex.BO.Output.CompanyDetails> LoadReportTypesByUser(int UserId, string filter)
        {
            // GetUserGroup gives 0 for an unknown user, who then sees only the report types with
            // no group.
            int GroupId = GetUserGroup(UserId);
            return _entities.Set<ReportType>().Where(rt => rt.UserGroupId == null || rt.UserGroupId == GroupId).OrderBy(rt => rt.SortOrder)
                            .Select(rt => new RenreBex.BO.Output.CompanyDetails() { ID = rt.ID, Name = rt.Name }).ToList();
        }

        /// <summary>
        /// Removes the report type row itself instead of marking it inactive. Returns false when no
        /// type has that id.
        /// </summary>
        public bool DeleteReportType(long ReportTypeId, int UserId)
        {
            ReportType reportType = _entities.Set<ReportType>().Where(rt => rt.ID == ReportTypeId).FirstOrDefault();
            if (reportType == null)
            {
                return false;
            }
            _entities.Set<ReportType>().Remove(reportType);
            return _entities.SaveChanges() > 0;
        }

        /// <summary>
        /// Renames the report type, or adds it (last in the sort order, for the user's group) when
        /// ReportTypeId is 0. Returns its id.
        /// </summary>
        public long SaveReportType(long ReportTypeId, string ReportTypeName, int UserId)
        {
            // An id of 0, or any id with no matching row, creates a new type instead of renaming
            // one.
            ReportType reportType = _entities.Set<ReportType>().Where(rt => rt.ID == ReportTypeId).FirstOrDefault();
            if (reportType == null)
            {
                int GroupId = GetUserGroup(UserId);
                // The sort order counts across the types of all groups. With an empty table, Max
                // yields null, so the first type gets 1; with a current maximum of 5, the new type
                // gets 6.
                reportType = new ReportType() { UserGroupId = GroupId, SortOrder = (_entities.Set<ReportType>().Select(rt => (int?)rt.SortOrder).Max() ?? 0) + 1, CreatedBy = UserId, CreatedOn = DateTime.Now };
                _entities.Set<ReportType>().Add(reportType);
            }
            else
            {
                reportType.ModifiedBy = UserId;
                reportType.ModifiedOn = DateTime.Now;
            }
            reportType.Name = ReportTypeName;
            _entities.SaveChanges();
            return reportType.ID;
        }

        /// <summary>
        /// RTOrder lists the report type ids (comma separated) in their new order.
        /// </summary>
        public bool UpdateRTSortOrder(string RTOrder, int UserId)
        {
            // Ids absent from the table are ignored. Types not listed keep their old SortOrder,
            // which can then equal a new one.
            List<long> lstOrder = SplitIds(RTOrder);
            foreach (var reportType in _entities.Set<ReportType>().Where(rt => lstOrder.Contains(rt.ID)).ToList())
            {
                // The position in the list plus one becomes the order, so "7,3,9" gives type 7
                // order 1, type 3 order 2 and type 9 order 3. For a repeated id, IndexOf takes its
                // first position.
                reportType.SortOrder = lstOrder.IndexOf(reportType.ID) + 1;
                reportType.ModifiedBy = UserId;
                reportType.ModifiedOn = DateTime.Now;
            }
            return _entities.SaveChanges() > 0;
        }
        #endregion

        /// <summary>
        /// Each part is trimmed and blank parts are skipped, so "1, 2,,3" gives [1,2,3] and null
        /// gives an empty list. A part that is not a number makes Convert.ToInt64 throw a
        /// FormatException.
        /// </summary>
        private static List<long> SplitIds(string ids)
        {
            return (ids ?? string.Empty).Split(',').Where(s => Utility.IsNotNullString(s.Trim())).Select(s => Convert.ToInt64(s.Trim())).ToList();
        }

        private static AwsCloud GetAwsCloud()
        {
            // The configuration is read again on every call, and each caller gets a new AwsCloud
            // built from it.
            RenreBex.BO.RAA.ReportConfig config = Helper.OutputConfig;
            return new AwsCloud(config.AWSAccessKey, config.AWSSecretKey, config.AWSRegionName, config.AWSBucket, config.AWSDelimiter, config.AWSReportsFolder,
                                config.AWSInputFolder, config.AWSOutputFolder, config.AWSProductGroupingFolder);
        }
    }
}
