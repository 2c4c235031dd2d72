/*
 * Forwards table-style operations to a data-access manager and turns the returned DataSets into
 * TableStyleSettings objects or a paged CustomGrid. Each public method makes one manager call,
 * checks the DataSet with Utility.ValidateDataSet, and builds a result only when that check
 * passes; otherwise it returns null. Saving first serializes the settings to an XML string, which
 * is then passed to the manager. All calls on one instance share a single manager object.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using RenreBex.DAL;
using RenreBex.BO;
using RenreBex.Common;
using RenreBex.BO.LayoutDesigner;
namespace RenreBex.BLL
{
    public class TableStyleDesigner
    {
        /// <summary>
        /// Created with the instance and used by every method, so callers need no setup before
        /// calling.
        /// </summary>
        RenreBex.DAL.TableStyleDesigner objManager = new RenreBex.DAL.TableStyleDesigner();


        /// <summary>
        /// To Get All Table Style settings
        /// </summary>
        /// <param name="objPage">Paging and Sorting Santax.</param>
        /// <param name="userID">User Id.</param>
        /// <returns>TableStyleSettings.</returns>
        public RenreBex.BO.CustomGrid GetAllTableStyles(PageingSorting objPage, int userID, string filter)
        {
            CustomGrid objCustomGrid = null;

            // The caller gets null rather than an empty grid when validation fails.
            DataSet dsTableStyles = objManager.GetAllTableStyles(objPage, userID, filter);
            if (Utility.ValidateDataSet(dsTableStyles))
            {
                DataTable dtTableStyles = dsTableStyles.Tables[0];
                objCustomGrid = new CustomGrid();
                int count = dtTableStyles.Rows.Count;
                // The array is sized to the rows on this page, and each row is wrapped in a
                // CDataRow before it is mapped to a TableStyleSettings.
                RenreBex.BO.LayoutDesigner.TableStyleSettings[] objTableSetting = new RenreBex.BO.LayoutDesigner.TableStyleSettings[count];
                for (int i = 0; i < count; i++)
                {
                    objTableSetting[i] = new RenreBex.BO.LayoutDesigner.TableStyleSettings(new CDataRow(dtTableStyles.Rows[i]));
                }
                objCustomGrid.TableStyleSettings = objTableSetting;
                // The total comes from the first cell of the second table, not from the row count,
                // so it can exceed the rows on this page. The code assumes that second table is
                // present whenever the first table passes validation.
                objCustomGrid.TotalRecordCount = Utility.ToInt(dsTableStyles.Tables[1].Rows[0][0]);

            }
            return objCustomGrid;
        }

        /// <summary>
        /// To Save and Update the Settings
        /// </summary>
        /// <param name="objTableStyle">StyleBO Object</param>
        /// <returns></returns>
        public RenreBex.BO.LayoutDesigner.TableStyleSettings SaveAndUpdateTableStyles(RenreBex.BO.LayoutDesigner.TableStyleSettings objTableStyle, int userid)
        {
            RenreBex.BO.LayoutDesigner.TableStyleSettings objTableSettings = null;
            // The settings reach the manager only as this XML string, so any property left out of
            // the serializer is never saved.
            string tableStyle = SerializeStyleBOtoXML(objTableStyle);
            DataSet dsTableStyle = objManager.SaveAndUpdateTableStyles(tableStyle, userid);
            if (Utility.ValidateDataSet(dsTableStyle))
            {
                // Only the first returned row is mapped, and it is taken to be the saved or
                // updated record.
                objTableSettings = new RenreBex.BO.LayoutDesigner.TableStyleSettings(new CDataRow(dsTableStyle.Tables[0].Rows[0]));
            }

            return objTableSettings;
        }

        /// <summary>
        /// To Serialize the Table Style BO object to XML.
        /// </summary>
        /// <param name="objTableStyle"></param>
        /// <returns></returns>
        private string SerializeStyleBOtoXML(RenreBex.BO.LayoutDesigner.TableStyleSettings objTableStyle)
        {
            StringBuilder sbTableStyleXML = new StringBuilder();
            sbTableStyleXML.AppendFormat("<TableStyle>");
            sbTableStyleXML.AppendFormat("<ID>{0}</ID>", objTableStyle.ID);
            // Name and Style are escaped, so a name such as A&B is written as A&amp;B. ID and
            // IsActive are formatted directly, so IsActive true becomes True. A full result looks
            // like
            // <TableStyle><ID>5</ID><Name>A&amp;B</Name><Style>…</Style><IsActive>True</IsActive></TableStyle>.
            sbTableStyleXML.AppendFormat("<Name>{0}</Name>", System.Security.SecurityElement.Escape(objTableStyle.Name));
            sbTableStyleXML.AppendFormat("<Style>{0}</Style>", System.Security.SecurityElement.Escape(objTableStyle.Style));
            sbTableStyleXML.AppendFormat("<IsActive>{0}</IsActive>", objTableStyle.IsActive);
            sbTableStyleXML.AppendFormat("</TableStyle>");

            return sbTableStyleXML.ToString();
        }


        /// <summary>
        /// To Delete the Style from Selected Table Style
        /// </summary>
        /// <param name="styleId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public RenreBex.BO.LayoutDesigner.TableStyleSettings DeleteStyle(int styleId, int userId)
        {
            RenreBex.BO.LayoutDesigner.TableStyleSettings objTableStyleSettings = null;
            DataSet dsTableStyle = objManager.DeleteStyle(styleId, userId);
            if (Utility.ValidateDataSet(dsTableStyle))
            {
                // Only ID is filled, from the first cell of the first row, and every other
                // property keeps its default. Callers can use the result to confirm which style
                // was deleted, but not as a full record.
                objTableStyleSettings = new RenreBex.BO.LayoutDesigner.TableStyleSettings
                {
                    ID = Utility.ToInt(dsTableStyle.Tables[0].Rows[0][0])
                };
            }

            return objTableStyleSettings;
        }

        /// <summary>
        /// To Get the Table Style settings by ID
        /// </summary>
        /// <param name="id"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public RenreBex.BO.LayoutDesigner.TableStyleSettings GetTableStyleSettings(int id, int userid, string filter)
        {
            RenreBex.BO.LayoutDesigner.TableStyleSettings objtableStyle = null;
            DataSet dsTableStyle = objManager.GetTableStyleSettings(id, userid, filter);
            if (Utility.ValidateDataSet(dsTableStyle))
            {
                // Only the first row is mapped, even if the filter matches more than one.
                objtableStyle = new RenreBex.BO.LayoutDesigner.TableStyleSettings(new CDataRow(dsTableStyle.Tables[0].Rows[0]));
            }
            return objtableStyle;
        }

        public RenreBex.BO.LayoutDesigner.TableStyleSettings UpdateStyleStatus(int StyleId, bool IsActive, int UserId)
        {
            RenreBex.BO.LayoutDesigner.TableStyleSettings objStyleSetting = null;
            DataSet dsTableStyle = objManager.UpdateStyleStatus(StyleId, IsActive, UserId);
            if (Utility.ValidateDataSet(dsTableStyle))
            {
                // As with DeleteStyle, the result carries only the ID that the manager returns,
                // and it does not include the new IsActive value.
                objStyleSetting = new RenreBex.BO.LayoutDesigner.TableStyleSettings
                {
                    ID = Utility.ToInt(dsTableStyle.Tables[0].Rows[0][0])
                };
            }

            return objStyleSetting;
        }
    }
}
