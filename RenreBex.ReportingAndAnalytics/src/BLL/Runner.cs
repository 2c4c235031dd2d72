/*
 * Business layer for run-report settings and their generated versions. Each method wraps a call on
 * the data-access Runner, or, in LoadRunner, also on Designer and TemplateDesigner, and logs any
 * exception before returning null, 0 or false. LoadRunner loads the report, the chosen run setting
 * and the template list. Then, for every query in the report's Tables JSON, it parses the FROM
 * clause into an XML list of tables and asks GetQueryPermission which column values the user may
 * see. It merges those as fixed IN filters into the report's Filter JSON, and the runner it
 * returns carries that rewritten Filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreBex.Common;
using RenreBex.BO.RAA;
using RenreBex.ReportingAndAnalytics.DAL;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Data;

namespace RenreBex.ReportingAndAnalytics.BLL
{
    public class Runner
    {
        /// <summary>
        /// Get list of run report
        /// </summary>
        /// <param name="rid">Report id whose run reports are to get, if 0 then list of board run report</param>
        /// <param name="userID">User ID</param>
        /// <returns></returns>
        public List<RunReportSetting> LoadRunners(long rid, int userID, string filter)
        {
            // The schedule fields SPhase, SDate, STime, SDay and SMonth are read as nullable and
            // accept DBNull. A null in ID, ReportID, CreatedOn, IsEdit or IsDelete throws inside
            // Field, and the catch returns null. No table gives null; an empty table gives an
            // empty list.
            List<RunReportSetting> result = null;

            try
            {
                System.Data.DataSet ds = null;

                using (RenreBex.ReportingAndAnalytics.DAL.Runner dt = new RenreBex.ReportingAndAnalytics.DAL.Runner())
                {
                    ds = dt.LoadRunners(rid, userID, filter);
                }

                if (Utility.IsNotNullObject(ds) && ds.Tables.Count > 0)
                {
                    result = ds.Tables[0].AsEnumerable().Select(dt => new RunReportSetting
                    {
                        ID = dt.Field<long>("ID"),
                        ReportID = dt.Field<long>("ReportID"),
                        Name = dt.Field<string>("Name"),
                        SPhase = dt.Field<int?>("SPhase"),
                        SDate = dt.Field<DateTime?>("SDate"),
                        STime = dt.Field<TimeSpan?>("STime"),
                        SDay = dt.Field<int?>("SDay"),
                        SMonth = dt.Field<int?>("SMonth"),
                        CreatedBy = dt.Field<string>("CreatedBy"),
                        CreatedOn = dt.Field<DateTime>("CreatedOn"),
                        IsEdit = (dt.Field<int>("IsEdit") > 0 ? true : false),
                        IsDelete = (dt.Field<int>("IsDelete") > 0 ? true : false)
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Get complete run report setting
        /// </summary>
        /// <param name="id">Run report id whose setting you want to get, if 0 then empty setting</param>
        /// <param name="rid">Report id whose setting you want to get, if 0 then empty setting</param>
        /// <returns></returns>
        public ReportRunner LoadRunner(long id, long rid, int userID, string templateFilter)
        {
            // Any failure, including Tables or Filter text that is not valid JSON or a permission
            // value that is not an integer, ends in the catch and returns null rather than a
            // partly built runner.
            try
            {
                //Make Report Runner object
                ReportRunner objReportRunner = new ReportRunner();

                //Load Report Object Setting
                objReportRunner.Report = (rid > 0 ? new Designer().LoadReport(rid) : null);

                //Load Run Report Setting
                objReportRunner.RunReport = (id > 0 ? Load(id) : null);

                //Load all templates
                objReportRunner.Templates = new TemplateDesigner().GetAll(userID, templateFilter);

                // Filters are merged only when a report was loaded and its Tables text parses to a
                // JSON array; otherwise the runner is returned with Report.Filter as loaded.
                if (Utility.IsNotNullObject(objReportRunner) && Utility.IsNotNullObject(objReportRunner.Report))
                {
                    string objTables = objReportRunner.Report.Tables;

                    if (Utility.IsNotNullString(objTables))
                    {
                        // Each array element is read for its ID, Name and From values, From being
                        // the query's FROM clause.
                        JToken token = (JToken)JsonConvert.DeserializeObject(objTables);

                        if (Utility.IsNotNullObject(token) && token.Type == JTokenType.Array)
                        {
                            //Load all the query filter set
                            JArray objQueryFilters = null;
                            string queryFilters = "";

                            // Existing filters are grouped per query ID. A Filter that is empty or
                            // not a JSON array is replaced by a new empty array, so its earlier
                            // content is not kept when Filter is rewritten at the end.
                            queryFilters = objReportRunner.Report.Filter;
                            if (Utility.IsNotNullString(queryFilters))
                            {
                                JToken filterToken = (JToken)JsonConvert.DeserializeObject(queryFilters);
                                if (Utility.IsNotNullObject(filterToken) && filterToken.Type == JTokenType.Array)
                                {
                                    objQueryFilters = (JArray)filterToken;
                                }
                            }

                            if (!Utility.IsNotNullObject(objQueryFilters))
                            {
                                objQueryFilters = new JArray();
                            }

                            // Every join keyword is swapped for this marker so that one Split
                            // yields one piece per joined table. " JOIN " is replaced last: done
                            // first, it would match inside " INNER JOIN " and leave "INNER" at the
                            // end of the preceding piece. Matching is case-sensitive and needs
                            // single spaces around each keyword.
                            string sep = "!@$@!";
                            foreach (JToken tbl in (JArray)token)
                            {
                                string objFrom = (string)tbl["From"];
                                // A query with no From value adds no tables and gets no new filter
                                // entry.
                                if (Utility.IsNotNullString(objFrom))
                                {
                                    objFrom = objFrom.Replace(" INNER JOIN ", sep).Replace(" FULL OUTER JOIN ", sep).Replace(" LEFT OUTER JOIN ", sep).Replace(" RIGHT OUTER JOIN ", sep).Replace(" SELF JOIN ", sep).Replace(" JOIN ", sep);
                                    String inputData = "<tbls>";

                                    foreach (string sFrom in objFrom.Split(new string[] { sep }, StringSplitOptions.RemoveEmptyEntries))
                                    {
                                        // Backticks are dropped and the piece is split on " AS ".
                                        // For "`crm`.`db`.`sales`.`orders` AS o ON o.id = c.id"
                                        // this gives "crm.db.sales.orders" and "o ON o.id = c.id".
                                        // A piece without " AS " is skipped.
                                        string[] arrObjFrom = sFrom.Replace("`", "").Split(new string[] { " AS " }, StringSplitOptions.RemoveEmptyEntries);
                                        if (Utility.IsNotNullObject(arrObjFrom) && arrObjFrom.Count() > 1)
                                        {
                                            string[] arrObjTable = arrObjFrom[0].Split(new char[] { '.' });
                                            // The table name needs at least three dot-separated
                                            // parts. With four, part 0 is sent as plugin, part 2
                                            // as schema and part 3 as table, and part 1 is not
                                            // sent; with exactly three, they are plugin, schema
                                            // and table in order.
                                            if (Utility.IsNotNullObject(arrObjTable) && arrObjTable.Count() > 2)
                                            {
                                                inputData += "<tbl>";
                                                inputData += "<qid>" + (string)tbl["ID"] + "</qid>";
                                                inputData += "<plugin>" + arrObjTable[0] + "</plugin>";
                                                if (arrObjTable.Count() > 3)
                                                {
                                                    inputData += "<schema>" + arrObjTable[2] + "</schema>";
                                                    inputData += "<table>" + arrObjTable[3] + "</table>";
                                                }
                                                else if (arrObjTable.Count() > 2)
                                                {
                                                    inputData += "<schema>" + arrObjTable[1] + "</schema>";
                                                    inputData += "<table>" + arrObjTable[2] + "</table>";
                                                }

                                                // The alias is the text after " AS " up to its first
                                                // space, so "o ON o.id = c.id" gives "o"; a piece
                                                // with nothing after the alias is used whole.
                                                if (arrObjFrom[1].Contains(" "))
                                                {
                                                    inputData += "<alias>" + arrObjFrom[1].Substring(0, arrObjFrom[1].IndexOf(" ")) + "</alias>";
                                                }
                                                else
                                                {
                                                    inputData += "<alias>" + arrObjFrom[1] + "</alias>";
                                                }

                                                inputData += "</tbl>";
                                            }
                                        }
                                    }

                                    inputData += "</tbls>";

                                    if (Utility.IsNotNullString(inputData))
                                    {
                                        // The first filter entry whose ID equals the query's ID is
                                        // used. If none exists, a new entry holding ID, Name and
                                        // an empty Columns array is appended, so every query with
                                        // a From value ends up with an entry in the rewritten
                                        // Filter.
                                        JObject tblFilter = null;
                                        if (Utility.IsNotNullObject(objQueryFilters) && objQueryFilters.Count > 0)
                                        {
                                            foreach (JToken jt in objQueryFilters)
                                            {
                                                if ((string)jt["ID"] == (string)tbl["ID"])
                                                {
                                                    tblFilter = (JObject)jt;
                                                    break;
                                                }
                                            }
                                        }

                                        if (!Utility.IsNotNullObject(tblFilter))
                                        {
                                            tblFilter = JObject.Parse(JsonConvert.SerializeObject(new { ID = (string)tbl["ID"], Name = (string)tbl["Name"], Columns = new JArray() }));
                                            objQueryFilters.Add(tblFilter);
                                        }

                                        JArray objTableFilters = null;
                                        if (Utility.IsNotNullObject(tblFilter))
                                        {
                                            // objTableFilters is the Columns array inside that
                                            // entry, so additions and edits below change
                                            // objQueryFilters directly; Columns must be present as
                                            // an array for the loop over it.
                                            objTableFilters = (JArray)tblFilter["Columns"];
                                        }

                                        // One permission lookup is made per query, with the XML of
                                        // all its tables; each returned row is read for
                                        // "permission" and "Alias".
                                        DataSet dsUserPrivileges = GetQueryPermission(inputData, userID);

                                        if (Utility.IsNotNullObject(dsUserPrivileges) && dsUserPrivileges.Tables.Count > 0 && dsUserPrivileges.Tables[0].Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in dsUserPrivileges.Tables[0].Rows)
                                            {
                                                string privilege = Utility.ToString(dr["permission"]);

                                                // An empty permission becomes "-1", which has no "&"
                                                // and so adds nothing; "0" is skipped outright.
                                                if (!Utility.IsNotNullString(privilege))
                                                {
                                                    privilege = "-1";
                                                }

                                                if (privilege != "0")
                                                {
                                                    // A permission has the form id&values. For
                                                    // "Region&1,2,5" with alias "o", it targets column
                                                    // "o.`Region`" with values [1,2,5]. Text after a
                                                    // second "&" is ignored, and every value must parse
                                                    // as an int, or int.Parse throws and the whole call
                                                    // returns null.
                                                    string[] arrPrivilege = privilege.Split(new char[] { '&' });
                                                    if (Utility.IsNotNullObject(arrPrivilege) && arrPrivilege.Length > 1)
                                                    {
                                                        string priviligeID = arrPrivilege[0];
                                                        string privilegeValues = arrPrivilege[1];

                                                        JObject tblColPriv = null;

                                                        foreach (JToken jt in objTableFilters)
                                                        {
                                                            // The match is an exact string comparison, so an
                                                            // existing entry must spell Column with the same
                                                            // alias, dot and backticks to be found.
                                                            if ((string)jt["Column"] == (dr["Alias"] + ".`" + priviligeID + "`"))
                                                            {
                                                                tblColPriv = (JObject)jt;
                                                                break;
                                                            }
                                                        }

                                                        if (Utility.IsNotNullObject(tblColPriv))
                                                        {
                                                            // An existing column filter keeps its other
                                                            // settings, but its Values are overwritten with the
                                                            // permitted list.
                                                            tblColPriv["Values"] = JArray.Parse(JsonConvert.SerializeObject((privilegeValues.Split(new char[] { ',' }).Select(n => int.Parse(n))).ToList()));
                                                        }
                                                        else
                                                        {
                                                            // With no existing column filter, an int IN
                                                            // condition with Removable set to false is appended
                                                            // to the query's Columns.
                                                            objTableFilters.Add(JObject.Parse(JsonConvert.SerializeObject(new
                                                            {
                                                                Column = (dr["Alias"] + ".`" + priviligeID + "`"),
                                                                ID = priviligeID,
                                                                Type = "int",
                                                                DisplayType = "",
                                                                Values = (privilegeValues.Split(new char[] { ',' }).Select(n => int.Parse(n))).ToList(),
                                                                Condition = "IN",
                                                                Removable = false
                                                            })));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (Utility.IsNotNullObject(objQueryFilters))
                            {
                                // Filter is replaced by the merged array, including any entries
                                // created above.
                                objReportRunner.Report.Filter = JsonConvert.SerializeObject(objQueryFilters);
                            }
                        }
                    }
                }


                return objReportRunner;
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                return null;
            }
        }

        /// <summary>
        /// Get run report setting by id
        /// </summary>
        /// <param name="id">Run report id whose setting you want to get, if 0 then empty setting</param>
        /// <returns></returns>
        public RunReportSetting Load(long id)
        {
            // Only the first row is taken, so no rows gives null, as does an exception. A DBNull
            // in ID, ReportID or TemplateId throws inside Field<long> and also yields null. Unlike
            // LoadRunners, this reads the filter, template, image, mail and query columns.
            RunReportSetting result = null;

            try
            {
                System.Data.DataSet ds = null;

                using (RenreBex.ReportingAndAnalytics.DAL.Runner dt = new RenreBex.ReportingAndAnalytics.DAL.Runner())
                {
                    ds = dt.Load(id);
                }

                if (Utility.IsNotNullObject(ds) && ds.Tables.Count > 0)
                {
                    result = ds.Tables[0].AsEnumerable().Select(dt => new RunReportSetting
                    {
                        ID = dt.Field<long>("ID"),
                        ReportID = dt.Field<long>("ReportID"),
                        Name = dt.Field<string>("Name"),
                        Filter = dt.Field<string>("Filter"),
                        TemplateId = dt.Field<long>("TemplateId"),
                        ImagePath = dt.Field<string>("ImagePath"),
                        SPhase = dt.Field<int?>("SPhase"),
                        SDate = dt.Field<DateTime?>("SDate"),
                        STime = dt.Field<TimeSpan?>("STime"),
                        SDay = dt.Field<int?>("SDay"),
                        SMonth = dt.Field<int?>("SMonth"),
                        MailFrom = dt.Field<string>("MailFrom"),
                        MailTo = dt.Field<string>("MailTo"),
                        MailCC = dt.Field<string>("MailCC"),
                        MailBCC = dt.Field<string>("MailBCC"),
                        MailSubject = dt.Field<string>("MailSubject"),
                        MailBody = dt.Field<string>("MailBody"),
                        Queries = dt.Field<string>("Queries")
                    }).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Save run report setting
        /// </summary>
        /// <param name="objRunReportSetting">Run report setting object to save</param>
        /// <returns></returns>
        public long Save(RunReportSetting objRunReportSetting, bool isInitOReport, bool isAddMyRep, int userID)
        {
            try
            {
                using (RenreBex.ReportingAndAnalytics.DAL.Runner rt = new RenreBex.ReportingAndAnalytics.DAL.Runner())
                {
                    // The returned id passes through ToString and ToInt, so it is held to int
                    // range; 0 is also what a logged exception returns. isInitOReport and
                    // isAddMyRep go to the data layer unchanged.
                    return Utility.ToInt(Utility.ToString(rt.Save(objRunReportSetting, isInitOReport, isAddMyRep, userID)));
                }
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                return 0;
            }
        }

        /// <summary>
        /// Delete run report by id
        /// </summary>
        /// <param name="ID">Run report id to delete</param>
        /// <returns></returns>
        public bool Delete(long ID, int userID)
        {
            try
            {
                using (RenreBex.ReportingAndAnalytics.DAL.Runner rt = new RenreBex.ReportingAndAnalytics.DAL.Runner())
                {
                    // false is returned both when the data layer answers false and when an
                    // exception was logged.
                    return rt.Delete(ID, userID);
                }
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                return false;
            }
        }

        /// <summary>
        /// Save run report versions
        /// </summary>
        /// <param name="objReport">Report to save</param>
        /// <returns></returns>
        public long SaveReportVersion(RenreBex.BO.RAA.Report objReport, int userID)
        {
            try
            {
                using (RenreBex.ReportingAndAnalytics.DAL.Runner rt = new RenreBex.ReportingAndAnalytics.DAL.Runner())
                {
                    // Uses the same int conversion as Save, and returns 0 after a logged failure.
                    return Utility.ToInt(Utility.ToString(rt.SaveReportVersion(objReport, userID)));
                }
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                return 0;
            }
        }

        /// <summary>
        /// Get list of run report versions
        /// </summary>
        /// <param name="runid">Run report id whose report versions you want to get, if 0 then all version</param>
        /// <param name="userID">User ID</param>
        /// <returns></returns>
        public List<Report> LoadReportVersions(long runid, int userID, string filter)
        {
            List<Report> result = null;

            try
            {
                System.Data.DataSet ds = null;

                using (RenreBex.ReportingAndAnalytics.DAL.Runner dt = new RenreBex.ReportingAndAnalytics.DAL.Runner())
                {
                    ds = dt.LoadReportVersions(runid, userID, filter);
                }

                if (Utility.IsNotNullObject(ds) && ds.Tables.Count > 0)
                {
                    // Each row becomes a Report holding only version fields: ID, RunID, the Excel
                    // and PDF values, Status and creator details. A DBNull in any non-nullable
                    // column makes the call return null.
                    result = ds.Tables[0].AsEnumerable().Select(dt => new Report
                    {
                        ID = dt.Field<long>("ID"),
                        RunID = dt.Field<long>("RunID"),
                        Excel = dt.Field<string>("Excel"),
                        PDF = dt.Field<string>("PDF"),
                        Status = dt.Field<int>("Status"),
                        CreatedBy = dt.Field<string>("CreatedBy"),
                        CreatedOn = dt.Field<DateTime>("CreatedOn"),
                        IsEdit = (dt.Field<int>("IsEdit") > 0 ? true : false),
                        IsDelete = (dt.Field<int>("IsDelete") > 0 ? true : false)
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Delete run report version by id
        /// </summary>
        /// <param name="ID">Run report version id to delete</param>
        /// <returns></returns>
        public bool DeleteReportVersion(long ID, int userID)
        {
            try
            {
                using (RenreBex.ReportingAndAnalytics.DAL.Runner rt = new RenreBex.ReportingAndAnalytics.DAL.Runner())
                {
                    // false covers both a data-layer refusal and a logged exception.
                    return rt.DeleteReportVersion(ID, userID);
                }
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                return false;
            }
        }

        /// <summary>
        /// Get user permissions for the queried tables
        /// </summary>
        /// <param name="inputxml">Tables xml</param>
        /// <param name="userID">User ID</param>
        /// <returns></returns>
        public DataSet GetQueryPermission(string inputxml, int userID)
        {
            try
            {
                using (RenreBex.ReportingAndAnalytics.DAL.Runner rt = new RenreBex.ReportingAndAnalytics.DAL.Runner())
                {
                    // The data layer's set is returned unchanged, or null after logging;
                    // LoadRunner adds no permission filters when this is null or its first table
                    // has no rows.
                    return rt.GetQueryPermission(inputxml, userID);
                }
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                return null;
            }
        }
    }
}
