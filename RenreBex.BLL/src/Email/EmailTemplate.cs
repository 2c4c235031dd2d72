/*
 * Loads every email template through the data layer and maps each row of the first table to a
 * BO.EmailTemplate. When Utility.ValidateDataSet rejects the result, it returns null instead of an
 * array.
 */
using System;
using System.Data;
using RenreBex.BO;
using RenreBex.Common;


namespace RenreBex.BLL.Email
{
    public class EmailTemplate
    {
        private DAL.EmailTemplate objManager = new DAL.EmailTemplate();

        public BO.EmailTemplate[] GetEmailTemplates()
        {

            BO.EmailTemplate[] objResult = null;

            DataSet dsResult = objManager.GetEmailTemplates();
            if (Utility.ValidateDataSet(dsResult))
            {
                DataTable dtResult = dsResult.Tables[0];

                Int32 RowCount = dtResult.Rows.Count;
                objResult = new BO.EmailTemplate[RowCount];
                for (Int32 i = 0; i < RowCount; i++)
                {
                    objResult[i] = new BO.EmailTemplate(new CDataRow(dtResult.Rows[i]));

                }

            }
            return objResult;
        }
    }
}
