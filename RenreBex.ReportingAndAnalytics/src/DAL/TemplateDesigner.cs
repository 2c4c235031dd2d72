/*
 * Lists, loads, saves and deletes report templates, and finds the reports that use a template,
 * through named database commands. Each method creates its own DBManager for Application.RenreBex
 * in a using block and passes a Hashtable of "@"-named parameters. Results are a DataSet, an
 * untyped scalar or a bool from the affected count. The manager and table fields are replaced on
 * every call and cleared by Dispose.
 */
using System;
using System.Collections;
using System.Data;

using RenreBex.Common;
using RenreBex.DL;

namespace RenreBex.ReportingAndAnalytics.DAL
{
    public class TemplateDesigner : IDisposable
    {
        private const string GETALLTEMPLATES = "RAA.GetAllTemplates";
        private const string LOADTEMPLATE = "RAA.LoadTemplate";
        private const string SAVETEMPLATE = "RAA.SaveTemplate";
        private const string DELETETEMPLATE = "RAA.DeleteTemplate";
        private const string GETREPORTSBYTEMPLATEID = "RAA.GetReportsByTemplateID";
        private DBManager objManager;
        private Hashtable objTable;

        public DataSet GetAll(int userID, string filter)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                // This key is spelled @UserId, while other methods in this class use @userID.
                this.objTable.Add("@UserId", userID);
                this.objTable.Add("@filter", filter);

                return this.objManager.ExecuteQuery(GETALLTEMPLATES, this.objTable);
            }
        }

        public DataSet Load(long id)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@id", id);
                
                return this.objManager.ExecuteQuery(LOADTEMPLATE, this.objTable);
            }
        }

        /// <summary>
        /// Unlike the other classes' Save methods, this one receives an explicit isNew flag rather
        /// than relying on the ID alone. The scalar result is returned as an untyped object.
        /// </summary>
        public object Save(long id, string name, string description, bool isNew, int userID)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@id", id);
                this.objTable.Add("@name", name);
                this.objTable.Add("@description", description);
                // Sends the flag as an int, so true becomes 1 and false becomes 0, whereas the
                // other bool parameters in this code are passed as bool.
                this.objTable.Add("@isNew", isNew ? 1 : 0);
                this.objTable.Add("@userID", userID);

                return this.objManager.ExecuteScalar(SAVETEMPLATE, this.objTable);
            }
        }

        /// <summary>
        /// Returns true only when the command reports one or more affected rows.
        /// </summary>
        public bool Delete(long id, int userID)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@id", id);

                this.objTable.Add("@userID", userID);
                
                return (this.objManager.ExecuteNoQuery(DELETETEMPLATE, this.objTable) > 0);
            }
        }

        /// <summary>
        /// The template ID arrives here as a string, not a long as in Load and Delete, and is
        /// passed on unchanged with the IsScheduled flag.
        /// </summary>
        public DataSet GetAllReportsByTemplateID(string templateID, bool IsScheduled)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@templateID", templateID);
                this.objTable.Add("@IsScheduled", IsScheduled);
                return this.objManager.ExecuteQuery(GETREPORTSBYTEMPLATEID, this.objTable);
            }
        }

        /// <summary>
        /// Disposes the manager reference the last method stored, if any, and clears both fields.
        /// </summary>
        public void Dispose()
        {
            if (this.objManager != null) { this.objManager.Dispose(); this.objManager = null; }
            if (this.objTable != null) { this.objTable = null; }
        }
    }
}
