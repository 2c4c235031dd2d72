/*
 * Business-layer wrapper around DAL.LayoutDesigner for table layouts and their super and merge
 * columns. Reads call the data layer, check the DataSet with Utility.ValidateDataSet and map rows
 * of the first table into BO objects, returning null when the check fails. Saves first serialize
 * the BO into a small XML string and pass it with the user ID, then read the result back from the
 * first row. Calls that return only an ID take it from column 0 of row 0 and fill just that ID in
 * a new object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security;
using System.Text;
using RenreBex.BO;
using RenreBex.Common;
using RenreBex.BO.LayoutDesigner;
using RenreBex.BO.Output;

namespace RenreBex.BLL
{
    public class LayoutDesigner
    {
        private DAL.LayoutDesigner objLayoutManager = new DAL.LayoutDesigner();
        public LayoutSetting LoadLayout(int id)
        {
            DataSet ds = objLayoutManager.LoadLayout(id);
            if (Utility.ValidateDataSet(ds))
            {
                return new BO.LayoutDesigner.LayoutSetting(new CDataRow(ds.Tables[0].Rows[0]));
            }

            return null;
        }

        public List<CompanyDetails> LoadAllAttributes(bool isCategory)
        {
            DataSet ds = objLayoutManager.LoadAllAttributes(isCategory);
            if (Utility.ValidateDataSet(ds))
            {
                // Columns are read by name: ID as an int, then Name, and Code, which is stored in
                // Value1. Field<int> throws if ID is DBNull, while the string fields take DBNull
                // as null.
                var tabledata = from dt in ds.Tables[0].AsEnumerable()
                                select new CompanyDetails
                                {
                                    ID = dt.Field<int>("ID"),
                                    Name = dt.Field<string>("Name"),
                                    Value1 = dt.Field<string>("Code")
                                };
                return tabledata.ToList();
            }

            return null;
        }


        public CustomGrid GetAllTableLayouts(PageingSorting objPage, int userID, string filter, int isCategory)
        {
            CustomGrid objCGrid = null;
            DataSet ds = objLayoutManager.GetAllTableLayouts(objPage, userID, filter, isCategory);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dtLayouts = ds.Tables[0];
                objCGrid = new CustomGrid();
                int count = dtLayouts.Rows.Count;
                LayoutSetting[] layouts = new LayoutSetting[count];

                for (int i = 0; i < count; i++)
                {
                    layouts[i] = new LayoutSetting(new CDataRow(dtLayouts.Rows[i]));
                }

                objCGrid.LayoutDesigners = layouts;
                // The second table must exist, because its first cell is read as TotalRecordCount.
                // That count can differ from the number of layout rows in the first table.
                objCGrid.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }


            return objCGrid;
        }

        public LayoutSetting DeleteLayout(int layoutId, int userId)
        {

            BO.LayoutDesigner.LayoutSetting objLayout = null;
            DataSet ds = objLayoutManager.DeleteLayout(layoutId, userId);
            if (Utility.ValidateDataSet(ds))
            {
                // Only the ID is filled, taken from the first cell of the result.
                objLayout = new LayoutSetting() { ID = Utility.ToInt(ds.Tables[0].Rows[0][0]) };
            }

            return objLayout;
        }

        public BO.LayoutDesigner.LayoutSetting SaveLayoutStyles(BO.LayoutDesigner.LayoutSetting layoutStringBo, int userid)
        {
            BO.LayoutDesigner.LayoutSetting objLayout = null;

            string xml = this.SerializeLayoutBOtoXML(layoutStringBo);
            DataSet ds = objLayoutManager.SaveLayoutStyles(xml, userid);
            if (Utility.ValidateDataSet(ds))
            {
                objLayout = new LayoutSetting(new CDataRow(ds.Tables[0].Rows[0]));
            }
            return objLayout;
        }

        private string SerializeLayoutBOtoXML(LayoutSetting layoutStringBo)
        {
            StringBuilder xml = new StringBuilder();

            xml.AppendFormat("<TableLayout>");
            xml.AppendFormat("<ID>{0}</ID>", layoutStringBo.ID);
            xml.AppendFormat("<Name>{0}</Name>", SecurityElement.Escape(layoutStringBo.Name));
            // Category layouts with non-empty text are trimmed and wrapped in CDATA, so their
            // markup is kept as text. For example, "  <b>x</b> " becomes
            // <Layout><![CDATA[<b>x</b>]]></Layout>. Other layouts are written as they stand,
            // untrimmed and unescaped. Layout must be non-null when IsCategory is true, because
            // its Length is read.
            if (layoutStringBo.IsCategory && layoutStringBo.Layout.Length > 0)
            {
                xml.AppendFormat("<Layout><![CDATA[{0}]]></Layout>", layoutStringBo.Layout.Trim());
            }
            else
            {
                xml.AppendFormat("<Layout>{0}</Layout>", layoutStringBo.Layout);
            }
            // IsActive is always sent as 1, and IsCategory is sent as the bool's text, True or
            // False.
            xml.AppendFormat("<IsActive>{0}</IsActive>", 1);
            xml.AppendFormat("<IsCategory>{0}</IsCategory>", layoutStringBo.IsCategory);
            // TableStyle must be non-null; only its ID is sent.
            xml.AppendFormat("<StyleID>{0}</StyleID>", layoutStringBo.TableStyle.ID);
            xml.AppendFormat("</TableLayout>");
            
            return xml.ToString();
        }

        public BO.LayoutDesigner.SuperColumnSettings SaveSuperColumn(BO.LayoutDesigner.SuperColumnSettings objsupercolumn,int LayoutID,int userId)
        {
            // The layout ID is passed separately and written into the XML; it is not taken from
            // the settings object.
            string xml = this.SerializeSuperColumn(objsupercolumn, LayoutID);
             BO.LayoutDesigner.SuperColumnSettings objsuperColumn = null;
           
            DataSet ds = objLayoutManager.SaveSuperColumn(xml, userId);
            if (Utility.ValidateDataSet(ds))
            {
                objsuperColumn = new BO.LayoutDesigner.SuperColumnSettings() { ID = Utility.ToInt(ds.Tables[0].Rows[0][0]) };
            }
            return objsuperColumn;
        }

        private string SerializeSuperColumn(BO.LayoutDesigner.SuperColumnSettings objsupercolumn,int LayoutID)
        {
            StringBuilder xml = new StringBuilder();

            xml.AppendFormat("<SuperColumn>");
            // The element name here is lower-case <id>, unlike <ID> in the layout XML. XML names
            // are case-sensitive, so the two are different elements.
            xml.AppendFormat("<id>{0}</id>", objsupercolumn.ID);
            xml.AppendFormat("<Name>{0}</Name>", SecurityElement.Escape(objsupercolumn.Name));
            xml.AppendFormat("<LayoutID>{0}</LayoutID>", LayoutID);
            xml.AppendFormat("</SuperColumn>");

            return xml.ToString();
        }

        public BO.LayoutDesigner.SuperColumnSettings[] GetSuperColumnByLayoutID(int LayoutID)
        {
            BO.LayoutDesigner.SuperColumnSettings[] objsuperColumn = null;

            DataSet ds = objLayoutManager.GetSuperColumnByLayoutID(LayoutID);
            if (Utility.ValidateDataSet(ds))
            {

                DataTable dtSupperColumn = ds.Tables[0];
                int count = dtSupperColumn.Rows.Count;
                // The array holds one entry per row of the first table; null is returned when the
                // check fails.
                objsuperColumn = new BO.LayoutDesigner.SuperColumnSettings[count];
                for (int i = 0; i < count; i++)
                {
                    objsuperColumn[i] = new BO.LayoutDesigner.SuperColumnSettings(new CDataRow(dtSupperColumn.Rows[i]));
                }
            }
            return objsuperColumn;
        }

        public BO.LayoutDesigner.MergeColumnSettings SaveMergeColumn(BO.LayoutDesigner.MergeColumnSettings objmergecolumn, int LayoutID, int userId)
        {
            string xml = this.SerializeMergeColumn(objmergecolumn, LayoutID);
            BO.LayoutDesigner.MergeColumnSettings objmergeColumn = null;

            DataSet ds = objLayoutManager.SaveMergeColumn(xml, userId);
            if (Utility.ValidateDataSet(ds))
            {
                objmergeColumn = new BO.LayoutDesigner.MergeColumnSettings() { ID = Utility.ToInt(ds.Tables[0].Rows[0][0]) };
            }
            return objmergeColumn;
        }

        private string SerializeMergeColumn(BO.LayoutDesigner.MergeColumnSettings objmergecolumn, int LayoutID)
        {
            StringBuilder xml = new StringBuilder();

            xml.AppendFormat("<MergeColumn>");
            // Same shape as the super-column XML, including the lower-case <id> and the separately
            // passed layout ID.
            xml.AppendFormat("<id>{0}</id>", objmergecolumn.ID);
            xml.AppendFormat("<Name>{0}</Name>", SecurityElement.Escape(objmergecolumn.Name));
            xml.AppendFormat("<LayoutID>{0}</LayoutID>", LayoutID);
            xml.AppendFormat("</MergeColumn>");

            return xml.ToString();
        }

        public BO.LayoutDesigner.MergeColumnSettings[] GetMergeColumnByLayoutID(int LayoutID)
        {
            BO.LayoutDesigner.MergeColumnSettings[] objmergeColumn = null;

            DataSet ds = objLayoutManager.GetMergeColumnByLayoutID(LayoutID);
            if (Utility.ValidateDataSet(ds))
            {

                DataTable dtMergeColumn = ds.Tables[0];
                int count = dtMergeColumn.Rows.Count;
                objmergeColumn = new BO.LayoutDesigner.MergeColumnSettings[count];
                for (int i = 0; i < count; i++)
                {
                    objmergeColumn[i] = new BO.LayoutDesigner.MergeColumnSettings(new CDataRow(dtMergeColumn.Rows[i]));
                }
            }
            return objmergeColumn;
        }

        public BO.LayoutDesigner.SuperColumnSettings DeleteSuperColumn(int SuperColumnId, int LayoutID, int userId)
        {
            BO.LayoutDesigner.SuperColumnSettings objSuperColumn = null;
            DataSet ds = objLayoutManager.DeleteSuperColumn(SuperColumnId, LayoutID, userId);
            if (Utility.ValidateDataSet(ds))
            {
                // Only the ID from the result's first cell is filled.
                objSuperColumn = new SuperColumnSettings() { ID = Utility.ToInt(ds.Tables[0].Rows[0][0]) };
            }

            return objSuperColumn;
        }
    }
}
