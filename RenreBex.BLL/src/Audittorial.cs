/*
 * Turns the rows of the first table returned by the data layer's auditorial query, for a type,
 * audit type, filter and sort direction, into an array of business objects, one per row.
 */
using RenreBex.BO;
using System.Data;

namespace RenreBex.BLL
{
    public class Audittorial
    {
        private DAL.Audittorial objManager = new DAL.Audittorial();

        public BO.Auditorial[] GetAuditorialByTypeID(int TypeID, int AuditTypeID,string Filter,bool IsAsc)
        {
            BO.Auditorial[] objAuditorial = null;
            DataSet dsAuditorial = objManager.GetAuditorialByTypeID(TypeID, AuditTypeID, Filter, IsAsc);
            if (Common.Utility.ValidateDataSet(dsAuditorial))
            {
                DataTable dtAuditorial = dsAuditorial.Tables[0];
                int totalCount = dtAuditorial.Rows.Count;
                objAuditorial = new Auditorial[totalCount];
                for (int i = 0; i < totalCount; i++)
                {
                    objAuditorial[i] = new Auditorial(new CDataRow(dtAuditorial.Rows[i]));
                }
            }
            // Null, not an empty array, when the data set fails validation.
            return objAuditorial;
        }

    }
}
