/*
 * Sheet rows, import logs and export requests are turned into XML strings or Solr queries for
 * DAL.Import, and the DataSets or entries it returns are mapped into business objects. FinalImport
 * returns one log entry per change for a sheet row, and SaveImportLogDetails stores a process
 * summary in the database and those entries in Solr and DynamoDB. RestoreImportLog and
 * RestoreImportLogItem read the entries back from Solr by ProcessID, send their old values to the
 * data layer and flag each restored entry as rolled back. GetExportDetails registers each Export
 * in a static dictionary that every instance shares under a lock, and moves its Action and State
 * forward as it works, while GetExportDataStatus and GetAllExportDataStatus hand out clones of the
 * registered objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using OfficeOpenXml;
using RenreBex.BO;
using RenreBex.Common;
using SolrNet;
using SolrNet.Commands.Parameters;

namespace RenreBex.BLL
{
    /// <summary>
    /// Business-layer wrapper over DAL.Import: the final import of one sheet row, the import log
    /// (database, DynamoDB and Solr), its restore, and the export of categories and products to a
    /// file. Readers return null when the DataSet fails Utility.ValidateDataSet.
    /// </summary>
    public class Import : IDisposable
    {
        /// <summary>
        /// Each Import instance owns its own data-layer object, and Dispose releases it.
        /// </summary>
        private DAL.Import objManager = new DAL.Import();

        /// <summary>
        /// The exports submitted in this process, by process ID, so their status can be asked for
        /// while and after they run.
        /// </summary>
        private static readonly Dictionary<string, Export> dicExports = new Dictionary<string, Export>();

        public Import()
        {
        }

        #region Import

        public AttributeType[] GetAllAttributesForIMPORT()
        {
            // Stays null when the DataSet fails validation, so callers get null rather than an
            // empty array.
            AttributeType[] arrTypes = null;
            DataSet objDataSet = objManager.GetAllAttributesForIMPORT();
            if (Utility.ValidateDataSet(objDataSet))
            {
                // One AttributeType is built from each row of table 0, in row order.
                arrTypes = objDataSet.Tables[0].AsEnumerable().Select(r => new AttributeType(new CDataRow(r))).ToArray();
            }
            return arrTypes;
        }

        /// <summary>
        /// Imports one sheet row: the categories (under the given hierarchy), the product, its
        /// attribute values, the category attribute values, the scope modules and the supplier go
        /// to the data layer as XML. Each row the data layer returns is one log entry of the
        /// import process, tagged with the process, the sheet row and the user.
        /// </summary>
        public ImportLog[] FinalImport(BO.Category[] impObjCategory, BO.Product impObjProduct, BO.ProductAttribute[] impObjProdAttr, CategoryAttributes[] impObjCatAttr,
            int userID, int hierarchyId, Module[] impObjModule, BO.Supplier impObjSupplier, int rowIndex, ImportLog importLog)
        {
            // Each builder starts empty, so a null input array reaches the data layer as an empty
            // string. The elements are concatenated with no root element: two categories give
            // <Category>…</Category><Category>…</Category>.
            StringBuilder xmlCategory = new StringBuilder();
            if (impObjCategory != null)
            {
                foreach (BO.Category objCategory in impObjCategory)
                {
                    xmlCategory.AppendFormat("<Category>");
                    xmlCategory.AppendFormat("<ID>{0}</ID>", objCategory.ID);
                    // SecurityElement.Escape returns null for a null string, and AppendFormat
                    // writes a null argument as nothing, so a missing name becomes an empty
                    // element.
                    xmlCategory.AppendFormat("<Name>{0}</Name>", System.Security.SecurityElement.Escape(objCategory.Name));
                    xmlCategory.AppendFormat("<CategoryCode>{0}</CategoryCode>", System.Security.SecurityElement.Escape(objCategory.CategoryCode));
                    xmlCategory.AppendFormat("<CategoryLevel>{0}</CategoryLevel>", objCategory.CategoryLevel);
                    xmlCategory.AppendFormat("<ParentCategoryID>{0}</ParentCategoryID>", objCategory.ParentCategoryId);
                    // The same hierarchyId is repeated in every Category element, because each
                    // element carries its own copy.
                    xmlCategory.AppendFormat("<HierarchyID>{0}</HierarchyID>", hierarchyId);
                    xmlCategory.AppendFormat("</Category>");
                }
            }

            StringBuilder xmlProduct = new StringBuilder();
            if (impObjProduct != null)
            {
                xmlProduct.AppendFormat("<Product>");
                xmlProduct.AppendFormat("<ID>{0}</ID>", impObjProduct.ID);
                // Only the ID, ItemNo and TypeID of the product are sent; ItemNo is the one
                // escaped field because the others are formatted as numbers.
                xmlProduct.AppendFormat("<ItemNo>{0}</ItemNo>", System.Security.SecurityElement.Escape(impObjProduct.ItemNo));
                xmlProduct.AppendFormat("<TypeID>{0}</TypeID>", impObjProduct.TypeID);
                xmlProduct.AppendFormat("</Product>");
            }

            StringBuilder xmlProdAttr = new StringBuilder();
            if (impObjProdAttr != null)
            {
                foreach (BO.ProductAttribute objAttr in impObjProdAttr)
                {
                    xmlProdAttr.AppendFormat("<ProductAttribute>");
                    xmlProdAttr.AppendFormat("<AttributeID>{0}</AttributeID>", objAttr.Id);
                    xmlProdAttr.AppendFormat("<DataType>{0}</DataType>", System.Security.SecurityElement.Escape(objAttr.DataType));
                    // Booleans are written as 1 or 0, not True or False.
                    xmlProdAttr.AppendFormat("<IsMultiLine>{0}</IsMultiLine>", objAttr.IsMultiLine ? 1 : 0);
                    xmlProdAttr.AppendFormat("<StringValue>{0}</StringValue>", System.Security.SecurityElement.Escape(objAttr.StringValue));
                    // NumericValues is sent as text and escaped exactly like StringValue.
                    xmlProdAttr.AppendFormat("<NumericValue>{0}</NumericValue>", System.Security.SecurityElement.Escape(objAttr.NumericValues));
                    xmlProdAttr.AppendFormat("</ProductAttribute>");
                }
            }

            StringBuilder xmlCatAttr = new StringBuilder();
            if (impObjCatAttr != null)
            {
                foreach (CategoryAttributes objAttr in impObjCatAttr)
                {
                    xmlCatAttr.AppendFormat("<CategoryAttribute>");
                    xmlCatAttr.AppendFormat("<AttributeID>{0}</AttributeID>", objAttr.Id);
                    xmlCatAttr.AppendFormat("<DataType>{0}</DataType>", System.Security.SecurityElement.Escape(objAttr.DataType));
                    xmlCatAttr.AppendFormat("<IsMultiLine>{0}</IsMultiLine>", objAttr.IsMultiLine ? 1 : 0);
                    xmlCatAttr.AppendFormat("<StringValue>{0}</StringValue>", System.Security.SecurityElement.Escape(objAttr.StringValue));
                    xmlCatAttr.AppendFormat("<NumericValue>{0}</NumericValue>", System.Security.SecurityElement.Escape(objAttr.NumericValues));
                    xmlCatAttr.AppendFormat("</CategoryAttribute>");
                }
            }

            StringBuilder xmlModule = new StringBuilder();
            if (impObjModule != null)
            {
                foreach (Module objModule in impObjModule)
                {
                    xmlModule.AppendFormat("<Module>");
                    // Modules are sent by ID only.
                    xmlModule.AppendFormat("<ID>{0}</ID>", objModule.ID);
                    xmlModule.AppendFormat("</Module>");
                }
            }

            StringBuilder xmlSupplier = new StringBuilder();
            if (impObjSupplier != null)
            {
                xmlSupplier.AppendFormat("<Supplier>");
                xmlSupplier.AppendFormat("<ID>{0}</ID>", impObjSupplier.ID);
                xmlSupplier.AppendFormat("<Name>{0}</Name>", System.Security.SecurityElement.Escape(impObjSupplier.Name));
                xmlSupplier.AppendFormat("<PartNo>{0}</PartNo>", System.Security.SecurityElement.Escape(impObjSupplier.PartNo));
                xmlSupplier.AppendFormat("<UpcCode>{0}</UpcCode>", System.Security.SecurityElement.Escape(impObjSupplier.UpcCode));
                xmlSupplier.AppendFormat("</Supplier>");
            }

            // Stays null when the result fails validation, so the caller must handle a row that
            // produced no log entries.
            ImportLog[] arrLogs = null;
            DataSet objDataSet = objManager.FinalImport(xmlCategory.ToString(), xmlProduct.ToString(), xmlProdAttr.ToString(), xmlCatAttr.ToString(), userID, xmlModule.ToString(), xmlSupplier.ToString());
            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable objTable = objDataSet.Tables[0];
                int recordCount = objTable.Rows.Count;
                arrLogs = new ImportLog[recordCount];
                for (int i = 0; i < recordCount; i++)
                {
                    arrLogs[i] = new ImportLog(new CDataRow(objTable.Rows[i]));
                    // When an importLog is given, every entry takes its ProcessID, so all rows of
                    // one run share a process ID; otherwise the value read from the row is kept.
                    arrLogs[i].ProcessID = importLog != null ? importLog.ProcessID : arrLogs[i].ProcessID;
                    // A fresh GUID per entry gives each entry its own key; RestoreImportLogItem
                    // matches on it and RestoreLogs uses it to flag the entry in Solr.
                    arrLogs[i].UniqueID = Guid.NewGuid().ToString();
                    // The sheet row and the user come from the arguments, not from the returned
                    // row, and overwrite whatever the row held.
                    arrLogs[i].RowIndex = rowIndex;
                    arrLogs[i].CreatedBy = userID;
                }
            }
            return arrLogs;
        }

        #endregion

        #region Import log

        /// <summary>
        /// Saves the summary of an import process in the database, and its log entries in
        /// DynamoDB and in the Solr import log core.
        /// </summary>
        public void SaveImportLogDetails(ImportLog objImportDetails, ImportLog[] arrImportDetailForAWSDynamoDB)
        {
            // The summary and the entry array are handled independently, so either may be null
            // while the other is still saved.
            if (objImportDetails != null)
            {
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.AppendFormat("<ImportLog>");
                strBuilder.AppendFormat("<ProcessID>{0}</ProcessID>", System.Security.SecurityElement.Escape(objImportDetails.ProcessID));
                strBuilder.AppendFormat("<ClientName>{0}</ClientName>", System.Security.SecurityElement.Escape(objImportDetails.ClientName));
                strBuilder.AppendFormat("<File>{0}</File>", System.Security.SecurityElement.Escape(objImportDetails.File));
                strBuilder.AppendFormat("<Sheet>{0}</Sheet>", System.Security.SecurityElement.Escape(objImportDetails.Sheet));
                strBuilder.AppendFormat("<Settings>{0}</Settings>", System.Security.SecurityElement.Escape(objImportDetails.Settings));
                // The three counts are numbers and are written without escaping.
                strBuilder.AppendFormat("<RowCount>{0}</RowCount>", objImportDetails.RowCount);
                strBuilder.AppendFormat("<InsertedRows>{0}</InsertedRows>", objImportDetails.InsertedRows);
                strBuilder.AppendFormat("<FailedRows>{0}</FailedRows>", objImportDetails.FailedRows);
                strBuilder.AppendFormat("<CreatedBy>{0}</CreatedBy>", objImportDetails.CreatedBy);
                strBuilder.AppendFormat("</ImportLog>");
                objManager.SaveImportLogDetails(strBuilder.ToString());
            }
            // An empty array skips both stores. Solr is written before DynamoDB, so if
            // SaveSolrItem throws, the DynamoDB batch write is not reached.
            if (arrImportDetailForAWSDynamoDB != null && arrImportDetailForAWSDynamoDB.Length > 0)
            {
                objManager.SaveSolrItem(arrImportDetailForAWSDynamoDB);
                objManager.SaveBatchWriteItem(arrImportDetailForAWSDynamoDB);
            }
        }

        public CustomGrid GetImportLogDetails(PageingSorting objPage, int userID, string filter)
        {
            CustomGrid objGrid = null;
            DataSet objDataSet = objManager.GetImportLogDetails(objPage, userID, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objGrid = new CustomGrid();
                objGrid.ImportLog = objDataSet.Tables[0].AsEnumerable().Select(r => new ImportLog(new CDataRow(r))).ToArray();
                // When the two-argument check on table 1 fails, the total is 0 instead of being
                // read from its first cell.
                objGrid.TotalRecordCount = Utility.ValidateDataSet(objDataSet, 1) ? Utility.ToInt(objDataSet.Tables[1].Rows[0][0]) : 0;
            }
            return objGrid;
        }

        /// <summary>
        /// One page of the log entries of a process, read from the Solr import log core. The page
        /// index starts at 1; the total count is the number of matching entries.
        /// </summary>
        public CustomGrid GetImportLogDetailsFromSolr(string processID, PageingSorting objPage, int userID, string filter)
        {
            int resultCount;
            // With no usable paging, Start and Rows keep the QueryOptions defaults.
            QueryOptions objOptions = new QueryOptions();
            if (objPage != null && objPage.RecordPerPage > 0)
            {
                // Index 3 with 20 per page gives Start 40 and Rows 20. An Index of 0 or below is
                // treated as 1, so Start becomes 0.
                objOptions.Start = (Math.Max(objPage.Index, 1) - 1) * objPage.RecordPerPage;
                objOptions.Rows = objPage.RecordPerPage;
            }
            CustomGrid objGrid = new CustomGrid();
            // resultCount is filled through the out parameter with the count of all matching
            // entries, not just the number on this page.
            objGrid.ImportLog = objManager.GetImportLogDetailsFromSolr<ImportLog>(new SolrQueryByField("ProcessID", processID), objOptions, out resultCount);
            objGrid.TotalRecordCount = resultCount;
            return objGrid;
        }

        /// <summary>
        /// Restores the old values of every log entry of a process and marks the process as
        /// rolled back.
        /// </summary>
        public void RestoreImportLog(string processID)
        {
            // All entries of the process are fetched. RestoreLogs skips those already flagged, so
            // a second call sends nothing for entries the first call flagged.
            ImportLog[] arrLogs = objManager.GetImportLogFromSolrMultiCretria<ImportLog>(new SolrQueryByField("ProcessID", processID));
            RestoreLogs(arrLogs);
            // The process is marked as rolled back even when RestoreLogs returned early because no
            // entry needed restoring.
            objManager.SaveImportLogDetailsRollBack(processID);
        }

        /// <summary>
        /// Restores the old value of one log entry of a process.
        /// </summary>
        public void RestoreImportLogItem(string processID, string uniqueID)
        {
            ImportLog[] arrLogs = objManager.GetImportLogFromSolrMultiCretria<ImportLog>(new SolrQueryByField("ProcessID", processID));
            // An unknown uniqueID gives an empty array, and RestoreLogs then returns without
            // calling the data layer. A null Solr result is passed on as null.
            RestoreLogs(arrLogs == null ? null : arrLogs.Where(l => l.UniqueID == uniqueID).ToArray());
        }

        /// <summary>
        /// Sends the entries not yet rolled back to the data layer as XML (item, attribute, attribute
        /// type, action and old value; the procedure tells products from categories by the
        /// attribute type), then flags each one as rolled back in Solr.
        /// </summary>
        private void RestoreLogs(ImportLog[] arrLogs)
        {
            if (arrLogs == null) return;
            // Entries already flagged IsRollBack are left out, so the same old value is not
            // applied twice.
            ImportLog[] arrRestore = arrLogs.Where(l => !l.IsRollBack).ToArray();
            if (arrRestore.Length == 0) return;
            StringBuilder strBuilder = new StringBuilder();
            foreach (ImportLog objLog in arrRestore)
            {
                strBuilder.AppendFormat("<Item>");
                strBuilder.AppendFormat("<ItemID>{0}</ItemID>", objLog.ItemID);
                strBuilder.AppendFormat("<AttributeID>{0}</AttributeID>", objLog.AttributeID);
                strBuilder.AppendFormat("<AttributeTypeID>{0}</AttributeTypeID>", objLog.AttributeTypeID);
                strBuilder.AppendFormat("<ActionID>{0}</ActionID>", objLog.ActionType);
                // OldValue is the only escaped field; the IDs and the action are formatted as
                // numbers or enum values.
                strBuilder.AppendFormat("<OldValue>{0}</OldValue>", System.Security.SecurityElement.Escape(objLog.OldValue));
                strBuilder.AppendFormat("</Item>");
            }
            // All items go to the data layer in one call, with null as the second argument.
            objManager.RestoreImportLog(strBuilder.ToString(), null);
            // The Solr flags are set only after the data-layer call returns. If that call throws,
            // no entry is flagged, so a retry sends the same entries again.
            foreach (ImportLog objLog in arrRestore)
            {
                objManager.UpdateSolrField<ImportLog>("IsRollBack", objLog.UniqueID, true);
            }
        }

        #endregion

        #region Export

        /// <summary>
        /// Runs an export: the category hierarchy, the counts, the products with their attribute
        /// values, then the file (CSV or Excel) in the export's directory. The export object is
        /// kept by process ID with its action, state and message, for GetExportDataStatus.
        /// </summary>
        public void GetExportDetails(Export objExport)
        {
            // A ProcessID is assigned when missing, so the caller can later poll
            // GetExportDataStatus with this same object.
            if (string.IsNullOrEmpty(objExport.ProcessID))
            {
                objExport.ProcessID = Guid.NewGuid().ToString();
            }
            // The dictionary is static and shared by every instance, so access is locked;
            // registering a ProcessID that is already there replaces the earlier export.
            lock (dicExports)
            {
                dicExports[objExport.ProcessID] = objExport;
            }
            objExport.State = ExportStatus.RUNNING;
            try
            {
                // Null means all categories or all attributes. With the flag false, an empty or
                // null list serializes to an empty string instead, which is sent as a different
                // value.
                string categoryXML = objExport.IsAllCategories ? null : SerializeExportCategories(objExport.Categories);
                string attributeXML = objExport.IsAllAttributes ? null : SerializeExportAttributes(objExport.Attributes);

                // Action is set before each step, so a status reader sees the step in progress,
                // and after an error Action still names the step that failed.
                objExport.Action = ExportAction.GETCATEGORYHIERARCHY;
                DataSet dsHierarchy = objManager.GetExportCategoryHierarchy(categoryXML, attributeXML);
                if (Utility.ValidateDataSet(dsHierarchy))
                {
                    // The hierarchy is the first cell of table 0, converted to a string.
                    objExport.CategoryHierarchy = Utility.ToString(dsHierarchy.Tables[0].Rows[0][0]);
                }

                objExport.Action = ExportAction.CATEGORYPROCESSING;
                DataSet dsCount = objManager.GetExportDetailCount(categoryXML, attributeXML);
                if (Utility.ValidateDataSet(dsCount))
                {
                    CDataRow objRow = new CDataRow(dsCount.Tables[0].Rows[0]);
                    objExport.CategoryCount = objRow.IntValue("CategoryCount");
                    objExport.ProductCount = objRow.IntValue("ProductCount");
                    objExport.CategoryAttributeValueCount = objRow.IntValue("CategoryAttributeValueCount");
                    objExport.ProductAttributeValueCount = objRow.IntValue("ProductAttributeValueCount");
                }
                // With GetCountBeforeData set, the export stops after the counts with State
                // COMPLETED, and no file is written or FilePath set.
                if (objExport.GetCountBeforeData)
                {
                    objExport.State = ExportStatus.COMPLETED;
                    return;
                }

                objExport.Action = ExportAction.GETTINGPRODUCTS;
                DataSet dsDetails = objManager.GetExportDetails(categoryXML, attributeXML);
                // A null DataSet or one with no tables gives an empty DataTable, so a file is
                // still produced with no data rows.
                DataTable dtDetails = dsDetails != null && dsDetails.Tables.Count > 0 ? dsDetails.Tables[0] : new DataTable();

                objExport.Action = ExportAction.CREATEFILE;
                if (string.IsNullOrEmpty(objExport.FileName))
                {
                    // Process ID abc with CSV output gives abc.csv; any output type other than CSV
                    // gives abc.xlsx.
                    objExport.FileName = objExport.ProcessID + (objExport.OutputType == ExportOutputFileType.CSV ? ".csv" : ".xlsx");
                }
                // Without a DirectoryPath the system temp folder is used.
                // Directory.CreateDirectory does nothing when the folder already exists.
                string directory = string.IsNullOrEmpty(objExport.DirectoryPath) ? Path.GetTempPath() : objExport.DirectoryPath;
                Directory.CreateDirectory(directory);
                objExport.FilePath = Path.Combine(directory, objExport.FileName);
                if (objExport.OutputType == ExportOutputFileType.CSV)
                {
                    WriteCsv(dtDetails, objExport.FilePath);
                }
                else
                {
                    using (ExcelPackage objPackage = new ExcelPackage())
                    {
                        // The second argument writes the column names in row 1, so the data starts
                        // at A2 on a sheet named Export.
                        objPackage.Workbook.Worksheets.Add("Export").Cells["A1"].LoadFromDataTable(dtDetails, true);
                        objPackage.SaveAs(new FileInfo(objExport.FilePath));
                    }
                }
                // The whole table goes into one file, so CurrentFile and FilesCount are both 1 and
                // CurrentRow is the number of data rows.
                objExport.CurrentRow = dtDetails.Rows.Count;
                objExport.CurrentFile = 1;
                objExport.FilesCount = 1;

                objExport.Action = ExportAction.SAVEDFILE;
                objExport.State = ExportStatus.COMPLETED;
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller learns of the failure
                // only through State and Message.
                objExport.State = ExportStatus.ERROR;
                objExport.Message = ex.Message;
                Log.Instance.Write(ex);
            }
        }

        /// <summary>
        /// The export of the same process ID as it stands now, or null when none was submitted.
        /// </summary>
        public Export GetExportDataStatus(Export objExport)
        {
            Export objResult = null;
            lock (dicExports)
            {
                if (objExport != null && objExport.ProcessID != null)
                {
                    dicExports.TryGetValue(objExport.ProcessID, out objResult);
                }
            }
            // A clone is returned rather than the registered object, so callers never get the
            // instance that GetExportDetails is still updating.
            return objResult == null ? null : objResult.Clone();
        }

        public Export[] GetAllExportDataStatus()
        {
            lock (dicExports)
            {
                // Enumeration runs under the lock, because another thread may register an export
                // at the same time.
                return dicExports.Values.Select(e => e.Clone()).ToArray();
            }
        }

        public BO.ProductAttribute[] GetExportAttributesForSelectedCategory(Export objExport)
        {
            BO.ProductAttribute[] arrAttributes = null;
            // The same rule as in GetExportDetails applies: IsAllCategories sends null, and
            // otherwise the category IDs go as XML.
            DataSet objDataSet = objManager.GetExportAttributesForSelectedCategory(objExport.IsAllCategories ? null : SerializeExportCategories(objExport.Categories));
            if (Utility.ValidateDataSet(objDataSet))
            {
                arrAttributes = objDataSet.Tables[0].AsEnumerable().Select(r => new BO.ProductAttribute(new CDataRow(r))).ToArray();
            }
            return arrAttributes;
        }

        /// <summary>
        /// Only the category IDs are written, as root-less Category elements; a null array gives an
        /// empty string.
        /// </summary>
        private static string SerializeExportCategories(BO.Category[] arrCategories)
        {
            StringBuilder strBuilder = new StringBuilder();
            if (arrCategories != null)
            {
                foreach (BO.Category objCategory in arrCategories)
                {
                    strBuilder.AppendFormat("<Category>");
                    strBuilder.AppendFormat("<ID>{0}</ID>", objCategory.ID);
                    strBuilder.AppendFormat("</Category>");
                }
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// Only the attribute IDs are written, as root-less Attribute elements; a null array gives
        /// an empty string.
        /// </summary>
        private static string SerializeExportAttributes(BO.ProductAttribute[] arrAttributes)
        {
            StringBuilder strBuilder = new StringBuilder();
            if (arrAttributes != null)
            {
                foreach (BO.ProductAttribute objAttribute in arrAttributes)
                {
                    strBuilder.AppendFormat("<Attribute>");
                    strBuilder.AppendFormat("<ID>{0}</ID>", objAttribute.Id);
                    strBuilder.AppendFormat("</Attribute>");
                }
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// The table with a header row, each value quoted and inner quotes doubled.
        /// </summary>
        private static void WriteCsv(DataTable dtDetails, string filePath)
        {
            // false overwrites an existing file. Encoding.UTF8 writes a byte order mark at the
            // start.
            using (StreamWriter objWriter = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                // Every field is quoted, so commas and line breaks inside a value stay in one
                // field. A column named He said "hi" is written as "He said ""hi""".
                objWriter.WriteLine(string.Join(",", dtDetails.Columns.Cast<DataColumn>().Select(c => "\"" + c.ColumnName.Replace("\"", "\"\"") + "\"")));
                foreach (DataRow objRow in dtDetails.Rows)
                {
                    // Each value goes through Utility.ToString before its quotes are doubled, so
                    // numbers and dates are written in that method's text form.
                    objWriter.WriteLine(string.Join(",", objRow.ItemArray.Select(v => "\"" + Utility.ToString(v).Replace("\"", "\"\"") + "\"")));
                }
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // The data-layer object is disposed, and finalization is suppressed only in this
            // branch.
            if (objManager != null)
            {
                objManager.Dispose();
                GC.SuppressFinalize(this);
            }
        }

        #endregion
    }
}
