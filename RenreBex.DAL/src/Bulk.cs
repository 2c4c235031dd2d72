using RenreBex.DL;
using System.Data;
using System.Collections;
namespace RenreBex.DAL
{
    /// <summary>
    /// Class to get the Bulk details
    /// </summary>
    public class Bulk
    {
        #region Variables

        private DBManager objManager;

        private Hashtable objTable;
        #endregion

        #region Methods

        /// <summary>
        ///  Method to get the bulk data
        /// </summary>
        public DataSet GetBulkData(string query)
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.DAL))
            {

                // The query runs as plain text with no parameters, so any values must already be
                // written into the string.
                objResult = objManager.ExecuteQuery(query, CommandType.Text);

            }
            return objResult;
        }
        #endregion

    }
}
