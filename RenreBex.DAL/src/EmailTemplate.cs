/*
 * Reads every email template from the core schema by running one stored procedure with no
 * parameter table and returning its DataSet. The DBManager sits in objManager only for the call's
 * using block. Dispose later disposes that same manager a second time and clears the fields.
 */
using System;
using System.Collections;
using System.Data;
using RenreBex.DL;

namespace RenreBex.DAL
{
    public class EmailTemplate : IDisposable
    {
        #region Variables
        DBManager objManager;
        DapperManager objDapManager;
        Hashtable objTable;
        #endregion

        #region Constants
        private const string GETEMAILTEMPLATES = "core.GetEmailTemplates";
        #endregion

        public DataSet GetEmailTemplates()
        {
            DataSet getEmailTemplates;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                getEmailTemplates = objManager.ExecuteQuery(GETEMAILTEMPLATES);
            }
            return getEmailTemplates;
        }

        #region IDisposable Members
        public void Dispose()
        {
            if (objManager != null)
            {
                objManager.Dispose();
                objManager = null;
            }

            if (objTable != null)
            {
                objTable = null;
            }
        }
        #endregion
    }
}
