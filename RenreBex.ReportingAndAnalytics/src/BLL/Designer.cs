/*
 * Serves the report designer: it reads configuration, report lists, single report definitions and
 * search results through the data-access Designer object, and maps the first table of each DataSet
 * into BO types. ReportLoader composes one loader object by calling LoadReport, ReportType,
 * TemplateDesigner and Connection in turn, with reportID deciding which parts are filled. Each
 * data call creates and disposes its own DAL.Designer instance, and nothing is shared between
 * calls. Exceptions are logged and turned into null, 0 or false rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RenreBex.ReportingAndAnalytics.BLL
{
    using RenreBex.BO.RAA;
    using RenreBex.Common;
    using System.Data;
    public class Designer
    {
        /// <summary>
        /// Returns Helper.ReportConfig directly. LoadReportConfigFromDB, below, instead reads the
        /// stored name/value rows each time it is called.
        /// </summary>
        public ReportConfig LoadReportConfig()
        {
            return Helper.ReportConfig;
        }

        /// <summary>
        /// Reads a name/value table and picks each setting by an exact, case-sensitive match on
        /// Name. A name with no row leaves its property null. The method returns null for a missing
        /// DataSet, no tables, zero rows, or any exception.
        /// </summary>
        public ReportConfig LoadReportConfigFromDB()
        {
            ReportConfig objReportConfig = null;
            try
            {
                DataSet dsReport = null;
                using (DAL.Designer dalDesigner = new DAL.Designer())
                {
                    dsReport = dalDesigner.LoadReportConfig();
                }
                if (RenreBex.Common.Utility.IsNotNullObject(dsReport) && dsReport.Tables.Count > 0 && dsReport.Tables[0].Rows.Count > 0)
                {
                    objReportConfig = new ReportConfig();
                    // The row sequence is scanned once per setting, fourteen times in all. If a
                    // name appears in two rows, the first row's Value wins through FirstOrDefault.
                    var _lstReport = dsReport.Tables[0].AsEnumerable();
                    // Matching uses string ==, so a row named "awsaccesskey" in lower case is not
                    // found and AWSAccessKey stays null.
                    objReportConfig.AWSAccessKey = _lstReport.Where(i => i.Field<string>("Name") == "AWSACCESSKEY").Select(i => i.Field<string>("Value")).FirstOrDefault();
                    objReportConfig.AWSSecretKey = _lstReport.Where(i => i.Field<string>("Name") == "AWSSECRETKEY").Select(i => i.Field<string>("Value")).FirstOrDefault();
                    objReportConfig.AWSRegionName = _lstReport.Where(i => i.Field<string>("Name") == "AWSREGIONNAME").Select(i => i.Field<string>("Value")).FirstOrDefault();
                    objReportConfig.AWSURL = _lstReport.Where(i => i.Field<string>("Name") == "AWSURL").Select(i => i.Field<string>("Value")).FirstOrDefault();
                    objReportConfig.AWSBucket = _lstReport.Where(i => i.Field<string>("Name") == "AWSBUCKET").Select(i => i.Field<string>("Value")).FirstOrDefault();
                    objReportConfig.AWSDelimiter = _lstReport.Where(i => i.Field<string>("Name") == "AWSDELIMITER").Select(i => i.Field<string>("Value")).FirstOrDefault();
                    objReportConfig.AWSReportsFolder = _lstReport.Where(i => i.Field<string>("Name") == "AWSREPORTSFOLDER").Select(i => i.Field<string>("Value")).FirstOrDefault();
                    objReportConfig.AWSInputFolder = _lstReport.Where(i => i.Field<string>("Name") == "AWSINPUTFOLDER").Select(i => i.Field<string>("Value")).FirstOrDefault();
                    objReportConfig.AWSOutputFolder = _lstReport.Where(i => i.Field<string>("Name") == "AWSOUTPUTFOLDER").Select(i => i.Field<string>("Value")).FirstOrDefault();
                    objReportConfig.AWSFileSourceFolder = _lstReport.Where(i => i.Field<string>("Name") == "AWSFILESOURCEFOLDER").Select(i => i.Field<string>("Value")).FirstOrDefault();
                    // The page and image sizes stay strings here; nothing in this method parses or
                    // checks them as numbers.
                    objReportConfig.PDFPageWidth = _lstReport.Where(i => i.Field<string>("Name") == "PDFPAGEWIDTH").Select(i => i.Field<string>("Value")).FirstOrDefault();
                    objReportConfig.PDFPageHeight = _lstReport.Where(i => i.Field<string>("Name") == "PDFPAGEHEIGHT").Select(i => i.Field<string>("Value")).FirstOrDefault();
                    objReportConfig.PDFImageWidth = _lstReport.Where(i => i.Field<string>("Name") == "PDFIMAGEWIDTH").Select(i => i.Field<string>("Value")).FirstOrDefault();
                    objReportConfig.PDFImageHeight = _lstReport.Where(i => i.Field<string>("Name") == "PDFIMAGEHEIGHT").Select(i => i.Field<string>("Value")).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                RenreBex.Common.Log.Instance.Write(ex);
                // The result is reset so that a partly filled config built before the exception is
                // not returned to the caller.
                objReportConfig = null;
            }
            return objReportConfig;
        }
        /// <summary>
        /// Lists reports for a type, user and filter. It returns null for a missing DataSet or no
        /// tables, and an empty list for zero rows. ID and TypeId are read as long, and a DBNull in
        /// any non-string column throws, which sends the call to the catch block and returns null.
        /// </summary>
        public List<ReportSetting> LoadReports(int reportTypeID, int userID, string filter)
        {
            try
            {
                DataSet dsReport = null;
                using (DAL.Designer dalDesigner = new DAL.Designer())
                {
                    dsReport = dalDesigner.LoadReports(reportTypeID, userID, filter);
                }
                if (RenreBex.Common.Utility.IsNotNullObject(dsReport) && dsReport.Tables.Count > 0)
                {
                    var lstReport = (from dt in dsReport.Tables[0].AsEnumerable()
                                     select new ReportSetting
                                     {
                                         ID = dt.Field<long>("ID"),
                                         TypeId = dt.Field<long>("TypeId"),
                                         Name = dt.Field<string>("Name"),
                                         CreatedBy = dt.Field<string>("CreatedBy"),
                                         CreatedOn = dt.Field<DateTime>("CreatedOn"),
                                         IsEdit = dt.Field<int>("IsEdit") > 0 ? true : false,
                                         IsDelete = dt.Field<int>("IsDelete") > 0 ? true : false,
                                         IsScheduled = dt.Field<int>("IsScheduled") > 0 ? true : false,
                                         IsToday = dt.Field<int>("IsToday") > 0 ? true : false,
                                         IsTodayPending = dt.Field<int>("IsTodayPending") > 0 ? true : false
                                     }).ToList();
                    return lstReport;
                }
                return null;
            }
            catch (Exception ex)
            {
                RenreBex.Common.Log.Instance.Write(ex);
                return null;
            }
        }
        /// <summary>
        /// Loads one report's full definition from the first row only, so a zero-row table yields
        /// null. The text columns such as Query, Filter, Tables and Analytics are copied as stored,
        /// without parsing.
        /// </summary>
        public ReportSetting LoadReport(long reportID)
        {
            try
            {
                DataSet dsReport = null;
                using (DAL.Designer dalDesigner = new DAL.Designer())
                {
                    dsReport = dalDesigner.LoadReport(reportID);
                }
                if (RenreBex.Common.Utility.IsNotNullObject(dsReport) && dsReport.Tables.Count > 0)
                {
                    var objReportSetting = (from dt in dsReport.Tables[0].AsEnumerable()
                                            select new ReportSetting
                                            {
                                                ID = dt.Field<long>("ID"),
                                                TypeId = dt.Field<long>("TypeId"),
                                                Name = dt.Field<string>("Name"),
                                                DSFileName = dt.Field<string>("DSFileName"),
                                                Plugins = dt.Field<string>("Plugins"),
                                                ReportDesigner = dt.Field<string>("ReportDesigner"),
                                                Query = dt.Field<string>("Query"),
                                                QueryGenerator = dt.Field<string>("QueryGenerator"),
                                                Filter = dt.Field<string>("Filter"),
                                                SortBy = dt.Field<string>("SortBy"),
                                                Tables = dt.Field<string>("Tables"),
                                                Analytics = dt.Field<string>("Analytics"),
                                                TemplateId = dt.Field<long>("TemplateId"),
                                                ImagePath = dt.Field<string>("ImagePath"),
                                                FlowType = dt.Field<int>("FlowType"),
                                                OutputType = dt.Field<int>("OutputType"),
                                                UseDrill = dt.Field<bool>("UseDrill"),
                                            }).FirstOrDefault();
                    return objReportSetting;
                }
                return null;
            }
            catch (Exception ex)
            {
                RenreBex.Common.Log.Instance.Write(ex);
                return null;
            }
        }
        /// <summary>
        /// reportID decides the mode. A value above 0 loads that report and leaves
        /// DefaultConnections null. A value of 0 or below leaves Report null and loads the default
        /// connections for a new report. For example, 0 gives Report null with defaults filled, and
        /// 5 gives LoadReport(5) with DefaultConnections null.
        /// </summary>
        public ReportLoader ReportLoader(long reportID, int userID, string reportTypeFilter, string templateFilter, string connectionFilter)
        {
            try
            {
                ReportLoader objLoader = new ReportLoader();
                // LoadReport catches its own exceptions, so a failed lookup shows up as a null
                // Report rather than reaching this method's catch block.
                objLoader.Report = reportID > 0 ? LoadReport(reportID) : null;
                // If this call or the template call throws, the catch block below returns null for
                // the whole loader, discarding the report already loaded.
                objLoader.ReportTypes = new ReportType().LoadByUser(userID, reportTypeFilter);

                objLoader.Templates = new BLL.TemplateDesigner().GetAll(userID, templateFilter);

                // LoadDefaults also logs its own failures and returns null, so a null
                // DefaultConnections can mean either an existing report or a failed lookup.
                objLoader.DefaultConnections = reportID < 1 ? new BLL.Connection().LoadDefaults(userID, connectionFilter) : null;
                return objLoader;
            }
            catch (Exception ex)
            {
                RenreBex.Common.Log.Instance.Write(ex);
                return null;
            }
        }
        /// <summary>
        /// Passes searchText to the data layer and maps only ID and Name from each row. As in the
        /// other loaders, null means no DataSet, no tables, or a logged exception, while zero rows
        /// give an empty list.
        /// </summary>
        public List<AdvancedSearch> AdvancedSearch(string searchText)
        {
            try
            {
                DataSet dsReport = null;
                using (DAL.Designer dalDesigner = new DAL.Designer())
                {
                    dsReport = dalDesigner.AdvancedSearch(searchText);
                }
                if (RenreBex.Common.Utility.IsNotNullObject(dsReport) && dsReport.Tables.Count > 0)
                {
                    var lstAdvancedSearch = (from dt in dsReport.Tables[0].AsEnumerable()
                                             select new AdvancedSearch
                                             {
                                                 ID = dt.Field<int>("ID"),
                                                 Name = dt.Field<string>("Name"),

                                             }).ToList();
                    return lstAdvancedSearch;
                }
                return null;
            }
            catch (Exception ex)
            {
                RenreBex.Common.Log.Instance.Write(ex);
                return null;
            }
        }
        /// <summary>
        /// This overload returns table locations (DBType, Schema, TableName) for the given id and
        /// dbtype, and leaves ID and Name at their defaults.
        /// </summary>
        public List<AdvancedSearch> AdvancedSearch(int id, string dbtype)
        {
            try
            {
                DataSet dsReport = null;
                using (DAL.Designer dalDesigner = new DAL.Designer())
                {
                    dsReport = dalDesigner.AdvancedSearch(id, dbtype);
                }
                if (RenreBex.Common.Utility.IsNotNullObject(dsReport) && dsReport.Tables.Count > 0)
                {
                    var lstAdvancedSearch = (from dt in dsReport.Tables[0].AsEnumerable()
                                             select new AdvancedSearch
                                             {
                                                 DBType = dt.Field<string>("DBType"),
                                                 Schema = dt.Field<string>("Schema"),
                                                 TableName = dt.Field<string>("TableName"),
                                             }).ToList();
                    return lstAdvancedSearch;
                }
                return null;
            }
            catch (Exception ex)
            {
                RenreBex.Common.Log.Instance.Write(ex);
                return null;
            }
        }
        /// <summary>
        /// The data layer's result goes through Utility.ToString and then Utility.ToInt before
        /// being returned as a long. An exception is logged and gives 0, so callers cannot tell a
        /// failure apart from a result that converts to 0.
        /// </summary>
        public long Save(ReportSetting objReportSetting, bool isInitOReport, int userID)
        {
            try
            {
                using (DAL.Designer dalDesigner = new DAL.Designer())
                {
                    return Utility.ToInt(Utility.ToString(dalDesigner.Save(objReportSetting, isInitOReport, userID)));
                }
            }
            catch (Exception ex)
            {
                RenreBex.Common.Log.Instance.Write(ex);
                return 0;
            }
        }

        /// <summary>
        /// Returns the data layer's bool unchanged. Any exception is logged and reported as false.
        /// </summary>
        public bool Delete(long ID, int userID)
        {
            try
            {
                using (DAL.Designer dalDesigner = new DAL.Designer())
                {
                    return dalDesigner.Delete(ID, userID);
                }
            }
            catch (Exception ex)
            {
                RenreBex.Common.Log.Instance.Write(ex);
                return false;
            }
        }
    }
}
