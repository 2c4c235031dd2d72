/*
 * Runs a sync pass for a user through the DAL. It first calls a temporary-table clean-up. When
 * that returns a DataSet that Utility.ValidateDataSet accepts, it logs a check entry and requests
 * XML data. It then places a series of SQL statements one at a time in Sqlstring and writes each
 * to the shared log with a step label. An exception raised inside the try is logged together with
 * the statement current at the time, and the method returns null.
 */
using RenreBex.Common;
using RenreBex.DAL.DealerPortal;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace RenreBex.BLL.DealerPortal
{
    public class DataSync
    {
        /// <summary>
        /// userId and filter reach only the first DAL call. Null is returned both when the steps
        /// finish and after an exception is caught.
        /// </summary>
        public string DataSyncAutomation(int userId,  string filter)
        {

            DAL.DealerPortal.DataSync Dsync = new DAL.DealerPortal.DataSync();

            // Declared outside the try so that the catch block can log the statement held when the
            // failure happened.
            string Sqlstring = string.Empty;
            var str = new StringBuilder();

            try
            {

                DataSet Dset = Dsync.SolrTemporaryTableDeleted(userId, filter);
                DataSet ds = null;
                if (Utility.ValidateDataSet(Dset))
                {
                    TimeZoneInfo easternZone = TimeZoneInfo.FindSystemTimeZoneById("Eastern Standard Time");
                    TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, easternZone);
                    Log.Instance.Write("Check");
                    Dsync.GetSolrXMlData(Utility.ToString(Sqlstring));

                }

                Sqlstring = string.Empty;
                // For each inv_mast row, the query builds the text of an INSERT into item_test.
                // Doubling single quotes keeps apostrophes in item_desc and extended_desc inside
                // the literal, so O'Ring becomes O''Ring. isnull turns a null extended_desc into
                // an empty string.
                Sqlstring = "select 'insert into item_test (inv_mast_uid,item_id,item_desc,extended_desc)values('''+cast(inv_mast_uid as nvarchar(max))+''', '''+item_id+''', '''+Replace(item_desc,'''','''''')+''', '''+isnull(CAST(Replace(cast(extended_desc as nvarchar(max)),'''','''''') as nvarchar(max)),'' )+''') ' from dbo.inv_mast";
                Log.Instance.Write("All Product to temp table");
                Log.Instance.Write(Sqlstring);

                Sqlstring = string.Empty;
                // Selects products whose ERP id matches an item_test row but whose catalog item
                // number differs, and only where the new item_id is not already used by any
                // product.
                Sqlstring = "SELECT A.INV_MAST_UID,A.ITEM_ID,B.erpreferenceid,B.CatalogItemNo FROM ITEM_TEST  A JOIN core.PRODUCT B ON A.INV_MAST_UID = B.erpreferenceid WHERE A.ITEM_ID<> B.CatalogItemNo and a.item_id not in(select catalogitemno from core.product)";
                Log.Instance.Write("Select Mismateched items");
                Log.Instance.Write(Sqlstring);
                if (Utility.ValidateDataSet(ds))
                {
                    Sqlstring = string.Empty;
                    Sqlstring = "update b set b.catalogitemno=a.item_id,Modifiedon=getdate() FROM ITEM_TEST  A JOIN core.PRODUCT B ON A.INV_MAST_UID = B.erpreferenceid WHERE A.ITEM_ID<> B.CatalogItemNo  and a.item_id not in(select catalogitemno from core.product)";
                    ds = null;
                    Log.Instance.Write("Updated Mismateched items");
                    Log.Instance.Write(Sqlstring);
                }
                Sqlstring = string.Empty;
                // Sets sync row 1 to status 1, with start and end dates both set to the current
                // time.
                Sqlstring = "update p21_sync_status set sync_status=1 ,sync_message='Data Received from ERP',startdate=getdate(),EndDate=GETDATE() where Sync_Id = 1";
                ds = null;
                Log.Instance.Write("Data Received from ERP - Updated Status");
                Log.Instance.Write(Sqlstring);
                Log.Instance.Write("P21 To Core Table Data Sync");
                Log.Instance.Write("P21 Core Table To Core Product Attributes Values Data Sync");
                Log.Instance.Write("P21 To Core Table Active and Inactive Items");
                Log.Instance.Write("Core Category,Product Data Inserted To All Websites- Web ");
            }
            catch (Exception ex)
            {
                Log.Instance.Write("Exceptions");
                // Logs the value Sqlstring held at the failure, which shows the last step reached.
                Log.Instance.Write(Sqlstring);
                Log.Instance.Write(ex);
            }
            return null;
            
        }

    }
}
