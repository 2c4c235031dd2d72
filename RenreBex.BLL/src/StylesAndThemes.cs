/*
 * Maps style and theme rows from the DAL StylesAndThemes object into arrays of BO.StylesAndThemes,
 * one entry per row of the first table. Both the read and the save return null, not an empty
 * array, when Utility.ValidateDataSet rejects the DataSet.
 */
#region "Using"
using System;
using System.Data;
using RenreBex.BO;
using RenreBex.DAL;
using RenreBex.Common;
#endregion

namespace RenreBex.BLL
{
    public class StylesAndThemes : IDisposable
    {
        private RenreBex.DAL.StylesAndThemes objManager = new RenreBex.DAL.StylesAndThemes();

        /// <summary>
        /// Get All StylesAndThemes
        /// </summary>
        /// <returns></returns>
        public BO.StylesAndThemes[] GetAllStylesAndThemes()
        {
            BO.StylesAndThemes[] dataStylesAndThemes = null;
            DataSet dsStylesAndThemes = objManager.GetAllStylesAndThemes();
            if (Utility.ValidateDataSet(dsStylesAndThemes))
            {
                DataTable dtblStylesAndThemes = dsStylesAndThemes.Tables[0];
                int rowCount = dtblStylesAndThemes.Rows.Count;
                dataStylesAndThemes = new BO.StylesAndThemes[rowCount];

                for (int i = 0; i < rowCount; i++)
                {
                    dataStylesAndThemes[i] = new BO.StylesAndThemes(new CDataRow(dtblStylesAndThemes.Rows[i]));
                }
            }

            return dataStylesAndThemes;
        }

        /// <summary>
        /// Passes the three ids to the DAL save and maps the rows it returns the same way as
        /// GetAllStylesAndThemes.
        /// </summary>
        public BO.StylesAndThemes[] SaveStylesAndThemes(int type1, int type2, int portalid)
        {
            BO.StylesAndThemes[] dataStylesAndThemes = null;
            DataSet dsStylesAndThemes = objManager.SaveStylesAndThemes(type1, type2, portalid);
            if (Utility.ValidateDataSet(dsStylesAndThemes))
            {
                DataTable dtblStylesAndThemes = dsStylesAndThemes.Tables[0];
                int rowCount = dtblStylesAndThemes.Rows.Count;
                dataStylesAndThemes = new BO.StylesAndThemes[rowCount];

                for (int i = 0; i < rowCount; i++)
                {
                    dataStylesAndThemes[i] = new BO.StylesAndThemes(new CDataRow(dtblStylesAndThemes.Rows[i]));
                }
            }

            return dataStylesAndThemes;
        }

        /// <summary>
        /// Disposes the DAL object this instance owns. SuppressFinalize runs only inside the null
        /// check, and the field is set by its initializer.
        /// </summary>
        public void Dispose()
        {
            if (objManager != null)
            {
                objManager.Dispose();
                GC.SuppressFinalize(this);
            }
        }
    }
}
