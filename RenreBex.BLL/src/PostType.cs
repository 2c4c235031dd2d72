/*
 * Serves the post type screens over DAL.PostType with a paged grid, a dropdown list, fetch by ID,
 * delete, active toggle and save. Fetch and save both rebuild a BO.PostType from table 0 and then
 * attach templates from table 1 as BO.Page objects, skipping them when the first step gave null.
 * Saving goes through SerializePostTypeToXml, which writes the post type's fields and each control
 * type into one PostTypeInfo element, escaping free text with SecurityElement and the web
 * encoders. Methods return null when the DataSet fails Utility.ValidateDataSet.
 */
using System;
using System.Security;
using System.Text;
using System.Data;
using RenreBex.Common;
using System.Linq;
namespace RenreBex.BLL
{
    public class PostType
    {
        DAL.PostType objManager = new DAL.PostType();


        /// <summary>
        /// Same shape as Post.GetAllPost: table 0 is the current page of rows, and row 0, column 0
        /// of table 1 is the total count.
        /// </summary>
        public BO.CustomGrid GetAllPostTypesID(BO.PageingSorting objPage,int userId,string filter)
        {
            BO.CustomGrid objPost = null;

            DataSet ds = objManager.GetallPostType(objPage,userId,filter);
            if (Utility.ValidateDataSet(ds))
            {
                objPost = new BO.CustomGrid();
                DataTable dTable = ds.Tables[0];

                var rows = dTable.Rows;
                var rowCount = rows.Count;
                BO.PostType[] objPost1 = new BO.PostType[rowCount];
                BO.CDataRow objExRow = null;
                for (int i = 0; i < rowCount; i++)
                {
                    objExRow = new BO.CDataRow(dTable.Rows[i]);
                    objPost1[i] = new BO.PostType(objExRow);
                }
                objPost.PostType = objPost1;
                objPost.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return objPost;
        }

        public BO.PostType GetPostTypeByID(int postID, int userId)
        {
            BO.PostType postEntity = null;
            DataSet ds = objManager.GetPostTypeByID(postID, userId);
            if (Utility.ValidateDataSet(ds))
            {
                // Table 0 is read as control types, one per row.
                DataTable dtPostType = ds.Tables[0];
                var rows = dtPostType.Rows;
                var rowCount = rows.Count;
                BO.PostControlType[] objPostControlType = new BO.PostControlType[rowCount];
                BO.CDataRow oRow = null;
                for (int i = 0; i < rowCount; i++)
                {
                    oRow = new BO.CDataRow(dtPostType.Rows[i]);
                    objPostControlType[i] = new BO.PostControlType(oRow);
                }
                // The post type itself is built from the last row of table 0, because oRow still
                // refers to it after the loop, so each row must also carry the post type columns.
                // With rows for controls A, B and C, the type's own fields come from C's row.
                postEntity = new BO.PostType(oRow);
                postEntity.PostControlType = objPostControlType;
            }
            // Table 1 holds the templates, built as BO.Page objects. If table 0 failed validation,
            // postEntity is null here and the templates are skipped.
            if (postEntity != null && Utility.ValidateDataTable(ds.Tables[1]))
            {
                // Every row of table 1 becomes one template, and the new array replaces any
                // Template value already on the object.
                DataTable dtPosttemplate = ds.Tables[1];
                var rows = dtPosttemplate.Rows;
                var rowCount = rows.Count;
                postEntity.Template = new BO.Page[rowCount];
                for (int i = 0; i < rowCount; i++)
                {
                    postEntity.Template[i]=new BO.Page((new BO.CDataRow(dtPosttemplate.Rows[i])));
                }
            }
            return postEntity;
        }

        /// <summary>
        /// Returns a post type holding only the ID from row 0, cell 0 of the result.
        /// </summary>
        public BO.PostType DeletePostType(int PostID)
        {
            BO.PostType objPostTypeDelete = null;
            DataSet ds = objManager.DeletePostType(PostID);
            if (Utility.ValidateDataSet(ds))
            {
                objPostTypeDelete = new BO.PostType()
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])
                };
            }
            return objPostTypeDelete;
        }
        /// <summary>
        /// Passes the new flag straight through, and a non-null result carrying the ID signals
        /// success.
        /// </summary>
        public BO.PostType PostTypeIsActiveStatus(int PostId, int userId, bool IsActive)
        {
            BO.PostType objPostTypeSave = null;
            DataSet ds = objManager.PostTypeIsActiveStatus(PostId, userId, IsActive);
            if (Utility.ValidateDataSet(ds))
            {
                objPostTypeSave = new BO.PostType()
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])
                };
            }
            return objPostTypeSave;
        }
        /// <summary>
        /// Returns an empty string for a null post type. IsActive is written as 1 or 0, the name
        /// goes through HtmlEncoderReplace and the HTML body through WebHtmlEncode.
        /// </summary>
        private string SerializePostTypeToXml(BO.PostType objXML, int userId)
        {
            var XMLBuilder = new StringBuilder();
            if (objXML != null)
            {
                XMLBuilder.AppendFormat("<PostTypeInfo>");
                XMLBuilder.AppendFormat("<ID>{0}</ID>", objXML.ID);
                XMLBuilder.AppendFormat("<Name>{0}</Name>", Utility.HtmlEncoderReplace(objXML.Name));
                XMLBuilder.AppendFormat("<IsActive>{0}</IsActive>", (objXML.IsActive?1:0));
                XMLBuilder.AppendFormat("<HTML>{0}</HTML>", Utility.WebHtmlEncode(objXML.Html));
                if (objXML.PostControlType != null)
                {
                    // LINQ's Count() works on the array. Each element must be non-null because
                    // TypeId is read from it directly.
                    for (int i = 0; i < objXML.PostControlType.Count(); i++)
                    {
                        XMLBuilder.AppendFormat("<ControlType>");
                        XMLBuilder.AppendFormat("<ID>{0}</ID>", objXML.PostControlType[i].TypeId);
                        // Values are escaped through SecurityElement, so the characters &lt;,
                        // &gt;, &amp;, quote and apostrophe become entities. Null becomes an empty
                        // string.
                        XMLBuilder.AppendFormat("<Value>{0}</Value>", XmlText(objXML.PostControlType[i].Value));
                        if (objXML.PostControlType[i].TemplateId == 0)
                            XMLBuilder.AppendFormat("<TemplateID>{0}</TemplateID>", 0);
                        else
                        
                            XMLBuilder.AppendFormat("<TemplateID>{0}</TemplateID>",objXML.PostControlType[i].TemplateId);
                        
                        // Template text is escaped the same way as Value.
                        XMLBuilder.AppendFormat("<Template>{0}</Template>", XmlText(objXML.PostControlType[i].Template));
                        XMLBuilder.AppendFormat("</ControlType>");
                    }
                }
                XMLBuilder.AppendFormat("</PostTypeInfo>");
            }
            return XMLBuilder.ToString();
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string and formats other values with their
        /// ToString before escaping. For example, a value of 5 becomes 5 and a&lt;b becomes
        /// a&amp;lt;b.
        /// </summary>
        private static string XmlText(object value)
        {
            return SecurityElement.Escape(Convert.ToString(value));
        }

        /// <summary>
        /// The saved row comes from table 0 and its templates from table 1. The same ordering rule
        /// and the same null handling apply as in GetPostTypeByID.
        /// </summary>
        public BO.PostType SaveAndUpdatePostType(BO.PostType objPostType, int userId)
        {
            BO.PostType objPostypeSave = null;
            // The whole post type, including its control list, travels to the data layer as one
            // XML string built here.
            string sXML = SerializePostTypeToXml(objPostType, userId);
            DataSet ds = objManager.SaveAndUpdatePostType(sXML, userId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                BO.CDataRow oRow = null;
                oRow = new BO.CDataRow(dt.Rows[0]);
                objPostypeSave = new BO.PostType(oRow);
            }
            if (objPostypeSave != null && Utility.ValidateDataTable(ds.Tables[1]))
            {
                DataTable dt = ds.Tables[1];
                var rows = dt.Rows;
                var rowCount = rows.Count;
                objPostypeSave.Template = new BO.Page[rowCount];
                for (int i = 0; i < rowCount; i++)
                {
                    objPostypeSave.Template[i] = new BO.Page((new BO.CDataRow(dt.Rows[i])));
                }
            }
                return objPostypeSave;
        }
        /// <summary>
        /// Unpaged, unfiltered list for dropdowns, which returns null rather than an empty array
        /// when validation fails.
        /// </summary>
        public BO.PostType[] GetAllPostTypeForDDL()
        {
            BO.PostType[] objPostControltype = null;
            DataSet ds = objManager.GetAllPostTypeForDDL();
            if (Utility.ValidateDataSet(ds))
            { 
                DataTable dTable = ds.Tables[0];               
                var rows = dTable.Rows;
                var rowCount = rows.Count;
                objPostControltype = new BO.PostType[rowCount];
                for (int i = 0; i < rowCount; i++)
                {                 
                    objPostControltype[i] = new BO.PostType(new BO.CDataRow(dTable.Rows[i]));
                }             
            }

            return objPostControltype;
        }
    }
}
