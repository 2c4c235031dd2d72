/*
 * Turns the data layer's page results into BO.Page objects for saving, listing by role, fetching,
 * deleting and toggling a page-role link. Each method passes its input to the DAL.Page instance
 * held in objManager, checks the returned DataSet with Utility.ValidateDataSet and returns null
 * when the check fails. Write calls return a page that carries only the ID read from the first
 * cell of the first row, while reads build full pages from rows.
 */
using System;
using RenreBex.Common;
using System.Data;
namespace RenreBex.BLL
{
    public class Page : IDisposable
    {
        /// <summary>
        /// Created once per instance and shared by every method until Dispose releases it.
        /// </summary>
        DAL.Page objManager = new DAL.Page();

        public BO.Page SavePage(BO.Page objPage)
        {
            DataSet ds = objManager.SavePage(objPage);
            BO.Page objPage1 = null;
            if (Utility.ValidateDataSet(ds))
            {

                objPage1 = new BO.Page
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])
                };
            }
            return objPage1;
        }

        public BO.Page[] ViewPages(BO.Role objRole)
        {
            BO.Page[] objPages = null;
            DataSet ds = objManager.ViewPages(objRole);
            if (Utility.ValidateDataSet(ds))
            {
                // The array has exactly one entry per row of table 0, kept in row order.
                objPages = new BO.Page[ds.Tables[0].Rows.Count];
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    objPages[i] = new BO.Page(new BO.CDataRow(ds.Tables[0].Rows[i]));
                }
            }
            return objPages;
        }

        public BO.Page DeletePage(BO.Page objPage)
        {
            BO.Page objSavePage = null;
            DataSet ds = objManager.DeletePage(objPage);
            if (Utility.ValidateDataSet(ds))
            {
                objSavePage = new BO.Page()
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])
                };
            }
            return objSavePage;
        }

        public BO.Page GetPageByID(int id)
        {
            BO.Page objPage = null;
            DataSet ds = objManager.GetPageByID(id);
            if (Utility.ValidateDataSet(ds))
            {
                objPage = new BO.Page(new BO.CDataRow(ds.Tables[0].Rows[0]));
            }
            return objPage;
        }

        /// <summary>
        /// Only the two IDs are passed down, so whether the link is added or removed is settled by
        /// the data layer; just the resulting ID comes back.
        /// </summary>
        public BO.Page AssociateDisassociatePageAndRole(int roleid, int pageid)
        {
            BO.Page objPage1 = null;
            DataSet ds = objManager.AssociateDisassociatePageAndRole(roleid, pageid);
            if (Utility.ValidateDataSet(ds))
            {
                objPage1 = new BO.Page
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])
                };
            }
            return objPage1;
        }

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
