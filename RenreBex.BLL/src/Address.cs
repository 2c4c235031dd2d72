using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using RenreBex.BO;

namespace RenreBex.BLL
{
    /// <summary>
    /// This class is for performing all operation related to countries and states
    /// </summary>
    public class Address
    {
        /// <summary>
        /// One data-access instance is created per Address object and shared by all four lookups.
        /// </summary>
        private DAL.Address objUserManager = new DAL.Address();

        /// <summary>
        /// This method gets the List of Countries available in the databse.
        /// </summary>
        /// <returns><value>CountryBOList</value></returns>
        public RenreBex.BO.Country[] GetCountryList()
        {
            // Stays null when the data set fails validation, so callers must check for null, not
            // just for an empty array.
            Country[] objMemberCountryBOList = null;
            DataSet objCountryList = objUserManager.GetCountryList();
            if (RenreBex.Common.Utility.ValidateDataSet(objCountryList))
            {
                // Only the first table of the data set is read; any further tables are ignored.
                DataTable objDataTable = objCountryList.Tables[0];
                int iCount = objDataTable.Rows.Count;
                objMemberCountryBOList = new Country[iCount];

                for (int i = 0; i < iCount; i++)
                {
                    // Each row is wrapped in CDataRow before it is handed to the Country
                    // constructor; the array keeps the row order of the first table.
                    objMemberCountryBOList[i] = new Country(new CDataRow(objDataTable.Rows[i]));
                }
            }
            return objMemberCountryBOList;
        }

        /// <summary>
        /// This method gets all the States for a given CountryID.
        /// </summary>
        /// <param name="countryID">int <value>countryID</value></param>
        /// <returns><value>StateBOList</value></returns>
        public RenreBex.BO.State[] GetStateByCountryID(int countryID)
        {
            // Null is returned when the data set fails validation, so a country with no usable
            // result gives null, not an empty array.
            State[] objStateBOList = null;
            DataSet objStateListSet = objUserManager.GetStateByCountryID(countryID);
            if (RenreBex.Common.Utility.ValidateDataSet(objStateListSet))
            {
                DataTable objDataTable = objStateListSet.Tables[0];
                int iCount = objDataTable.Rows.Count;

                objStateBOList = new State[iCount];
                for (int i = 0; i < iCount; i++)
                {
                    objStateBOList[i] = new State(new CDataRow(objDataTable.Rows[i]));
                }
            }
            return objStateBOList;
        }
        /// <summary>
        /// Get Country name based on CountryID
        /// </summary>
        /// <param name="countryID"><value>CountryID</value></param>
        /// <returns><value>CountryName</value></returns>
        public string GetCountryNameByID(int countryID)
        {
            // Passed straight to the data-access layer with no checking of the identifier here.
            return objUserManager.GetCountryNameByID(countryID);
        }
        /// <summary>
        /// Get State name based on StateID
        /// </summary>
        /// <param name="stateID">int stateID</param>
        /// <returns><value>StateName</value></returns>
        public string GetStateNameByID(int stateID)
        {
            return objUserManager.GetStateNameByID(stateID);
        }
    }
}
