/*
 * Wraps five stored procedures for page records and page-to-role links behind methods that return
 * a DataSet. Each method opens a new DBManager for DL.Application.ADMIN in a using block, builds a
 * fresh Hashtable of @-prefixed parameter names and values, runs the procedure through
 * ExecuteQuery and returns its result. The using block disposes the manager when it ends, even if
 * the call throws. The objManager and objTable fields are shared by all methods and hold whatever
 * the latest call set, and Dispose calls Dispose on the manager still in the field and then clears
 * both fields.
 */
using System;
using System.Data;

using RenreBex.DL;

namespace RenreBex.DAL
{
    public class Page : IDisposable
    {
        #region Constants
        /// <summary>
        /// Each constant names one schema-qualified procedure and is read by exactly one method.
        /// </summary>
        private const string SAVEPAGE = "masters.SavePage";
        private const string DELETEPAGE = "masters.DeletePage";
        private const string VIEWPAGES = "masters.ViewPages";
        private const string GETPAGEBYID = "masters.GetPageByID";
        private const string ASSOCIATEDISASSOCIATEPAGEANDROLE = "masters.AssociateDisassociatePageAndRole";
        #endregion

        #region private members
        /// <summary>
        /// Overwritten by every method call, so they always hold the latest call's manager and
        /// parameter table.
        /// </summary>
        DL.DBManager objManager;
        System.Collections.Hashtable objTable;
        #endregion

        #region Methods
        /// <summary>
        /// The C# side makes no insert-or-update choice; id, name and both audit ids go to
        /// masters.SavePage as they are.
        /// </summary>
        public DataSet SavePage(RenreBex.BO.Page objPage)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objTable = new System.Collections.Hashtable();
                // A null objPage throws NullReferenceException here, after the manager is created;
                // the using block still disposes it. Hashtable.Add throws on a duplicate key, so
                // each name appears once per table.
                objTable.Add("@id", objPage.ID);
                objTable.Add("@name", objPage.Name);
                objTable.Add("@modifiedBy", objPage.ModifiedByID);
                objTable.Add("@createdBy", objPage.CreatedByID);

                return objManager.ExecuteQuery(SAVEPAGE, objTable);
            }
        }

        public DataSet ViewPages(RenreBex.BO.Role objRole)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objTable = new System.Collections.Hashtable();
                objTable.Add("@id", objRole.ID); 
                return objManager.ExecuteQuery(VIEWPAGES, objTable);
            }
        }
        
        /// <summary>
        /// Sends only the id and the modifying user; the name is not passed.
        /// </summary>
        public DataSet DeletePage(RenreBex.BO.Page objPage)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objTable = new System.Collections.Hashtable();
                objTable.Add("@id", objPage.ID);
                objTable.Add("@modifiedBy", objPage.ModifiedByID);

                return objManager.ExecuteQuery(DELETEPAGE, objTable);
            }
        }

        public DataSet GetPageByID(int id)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objTable = new System.Collections.Hashtable();
                objTable.Add("@id", id);

                return objManager.ExecuteQuery(GETPAGEBYID, objTable);
            }
        }

        public DataSet AssociateDisassociatePageAndRole(int roleid, int pageid)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objTable = new System.Collections.Hashtable();
                objTable.Add("@roleid", roleid);
                objTable.Add("@pageid", pageid);
             
                return objManager.ExecuteQuery(ASSOCIATEDISASSOCIATEPAGEANDROLE, objTable);
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Each field is set to null after use, so a repeat call finds nothing left to dispose.
        /// </summary>
        public void Dispose()
        {
            if(objManager != null)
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
