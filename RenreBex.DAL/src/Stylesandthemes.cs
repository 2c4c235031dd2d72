using System;
using System.Collections;
using System.Data;
using RenreBex.DL;

namespace RenreBex.DAL
{
    /// <summary>
    /// Purpose          : To perform all operations assosiated with the
    ///                    page and styles and themes.
    /// </summary>
    public class StylesAndThemes : IDisposable
    {
        private const string GETALLSTYLESANDTHEMES = "web.GetAllStylesAndThemes";
        private const string SAVESTYLESANDTHEMES = "web.SaveStylesAndThemes";

        private DBManager objManager;
        private Hashtable objTable;
        public DataSet GetAllStylesAndThemes()
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.eWeb))
            {
                objResult = objManager.ExecuteQuery(GETALLSTYLESANDTHEMES);
            }
            return objResult;
        }
        public DataSet SaveStylesAndThemes(int type1, int type2, int portalid)
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.eWeb))
            {
                // A new table is built for each call so these three Add calls cannot collide with
                // keys left over from an earlier call.
                objTable = new Hashtable();
                objTable.Add("@type1", type1);
                objTable.Add("@type2", type2);
                objTable.Add("@portalid", portalid);
                objResult = objManager.ExecuteQuery(SAVESTYLESANDTHEMES, objTable);
            }
            return objResult;
        }



        /// <summary>
        /// Dispose method. note this method should be the last to be called.
        /// Dispose(); methods needs to be ordered accordingly.
        /// </summary>
        public void Dispose()
        {
            // Each query method's using block has already disposed the manager stored here, so
            // this disposes it again. Nulling the fields makes any later Dispose call skip both
            // branches.
            if ((objManager != null))
            {
                objManager.Dispose();
                objManager = null;
            }
            if ((objTable != null))
            {
                objTable = null;
            }
        }
    }
}
