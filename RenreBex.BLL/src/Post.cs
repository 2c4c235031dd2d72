/*
 * Connects the post screens to DAL.Post: it pages and filters posts into a BO.CustomGrid, fetches
 * one post with its control values, saves a post, deletes it, changes its active flag and stores a
 * new order. Saving and reordering first build XML strings by hand and send each as a single
 * argument, while the other calls pass plain values. Results come back as DataSets whose first row
 * gives either a full post or just an ID, and a set that fails Utility.ValidateDataSet yields
 * null.
 */
using System;
using System.Text;
using System.Data;
using RenreBex.Common;
using System.Linq;
namespace RenreBex.BLL
{
    public class Post
    {
        /// <summary>
        /// One data-layer instance shared by every method of this object.
        /// </summary>
        DAL.Post objManager = new DAL.Post();

        public BO.CustomGrid GetAllPost(BO.PageingSorting objPage, int userId, string filter,int typeId,int postTypeId)
        {
            BO.CustomGrid objPost = null;

            DataSet ds = objManager.GetAllPost(objPage,userId,filter, typeId, postTypeId);
            if (Utility.ValidateDataSet(ds))
            {
                objPost = new BO.CustomGrid();
                DataTable dTable = ds.Tables[0];

                var rows = dTable.Rows;
                var rowCount = rows.Count;
                BO.CMS.Post[] objPost1 = new BO.CMS.Post[rowCount];
                BO.CDataRow objExRow = null;
                for (int i = 0; i < rowCount; i++)
                {
                    objExRow = new BO.CDataRow(dTable.Rows[i]);
                    objPost1[i] = new BO.CMS.Post(objExRow);
                }
                objPost.Post = objPost1;
                // Table 1 must hold the total matching count in its first cell. It is read without
                // separate validation, while table 0 holds just the current page of rows.
                objPost.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return objPost;
        }

        /// <summary>
        /// objentity supplies the control values and objPost the post fields, and the two are
        /// merged into one XML document before the save.
        /// </summary>
        public BO.CMS.Post SaveandUpdatePost(BO.CMS.Post objPost, BO.PostType objentity, int UserID)
        {
            var objEntity = default(BO.CMS.Post);
            string sPostXml = SerializablePostToXml(objPost, objentity);
            var ds = objManager.SaveandUpdatePost(sPostXml, UserID);
            // Only table 0 is checked here, not the whole set, so ds itself must be non-null for
            // this line to run.
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dtSaveUpdate = ds.Tables[0];
                BO.CDataRow dRow = new BO.CDataRow(dtSaveUpdate.Rows[0]);
                objEntity = new BO.CMS.Post(dRow);
            }

            return objEntity;
        }

        /// <summary>
        /// Builds a single Post element with the ID, encoded name, post type ID, active flag and
        /// sort order, followed by one EntityControlType child per control value. objPost.PostType
        /// and objEntity must be non-null. IsActive is formatted by bool.ToString, giving True or
        /// False, unlike the 1 or 0 written for post types.
        /// </summary>
        private string SerializablePostToXml(RenreBex.BO.CMS.Post objPost,BO.PostType objEntity)
        {
            var XmlBuilder = new StringBuilder();
            XmlBuilder.AppendFormat("<Post>");
            XmlBuilder.AppendFormat("<ID>{0}</ID>", objPost.ID);
            XmlBuilder.AppendFormat("<PostName>{0}</PostName>", Utility.HtmlEncoderReplace(objPost.Name));
            XmlBuilder.AppendFormat("<PostTypeID>{0}</PostTypeID>", objPost.PostType.ID);
            XmlBuilder.AppendFormat("<IsActive>{0}</IsActive>", objPost.IsActive);
            XmlBuilder.AppendFormat("<SortOrder>{0}</SortOrder>", objPost.SortOrder);
            if (objEntity.PostControlType != null)
            {
                for (int i = 0; i < objEntity.PostControlType.Count(); i++)
                {
                    XmlBuilder.AppendFormat("<EntityControlType>");
                    XmlBuilder.AppendFormat("<ID>{0}</ID>", objEntity.PostControlType[i].TypeId);
                    // Control values go through WebHtmlEncode while the name uses
                    // HtmlEncoderReplace, so the two fields are escaped by different helpers.
                    XmlBuilder.AppendFormat("<Value>{0}</Value>", Utility.WebHtmlEncode(objEntity.PostControlType[i].Value));
                    XmlBuilder.AppendFormat("<TemplateId>{0}</TemplateId>", objEntity.PostControlType[i].TemplateId);
                    XmlBuilder.AppendFormat("</EntityControlType>");
                }
            }
            XmlBuilder.AppendFormat("</Post>");
            return XmlBuilder.ToString();
        }

        public BO.CMS.Post GetPostByID(int postID, int userId)
        {
            BO.CMS.Post postEntity = null;
            DataSet ds = objManager.GetPostByID(postID, userId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dtPost = ds.Tables[0];
                BO.CDataRow oRow = null;
                oRow = new BO.CDataRow(dtPost.Rows[0]);
                postEntity = new BO.CMS.Post(oRow);
            }
            // Table 1 is read only when table 0 produced a post, so postEntity is never null
            // when its control types are assigned.
            if (postEntity != null && Utility.ValidateDataTable(ds.Tables[1]))
            {
                DataTable dtpostControl = ds.Tables[1];
                var rows = dtpostControl.Rows;
                var rowCount = rows.Count;
                BO.PostControlType[] objPostControlType = new BO.PostControlType[rowCount];
                BO.CDataRow oRow = null;
                for (int i = 0; i < rowCount; i++)
                {
                    oRow = new BO.CDataRow(dtpostControl.Rows[i]);
                    objPostControlType[i] = new BO.PostControlType(oRow);
                }
                // The control rows are attached to the post's PostType, which the BO.CMS.Post row
                // constructor has to have created.
                postEntity.PostType.PostControlType = objPostControlType.ToArray();
            }
            return postEntity;
        }

        public BO.CMS.Post DeletePost(int PostID)
        {
            BO.CMS.Post objPostDelete = null;
            DataSet ds = objManager.DeletePost(PostID);
            if (Utility.ValidateDataSet(ds))
            {
                objPostDelete = new BO.CMS.Post()
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])
                };
            }
            return objPostDelete;
        }
         /// <summary>
         /// The active flag and user ID go straight to the data layer, and only the affected ID
         /// comes back.
         /// </summary>
         public BO.CMS.Post PostIsActiveStatus(int PostId, int userId, bool IsActive)
        {
            BO.CMS.Post objPostSave = null;
            DataSet ds = objManager.PostIsActiveStatus(PostId, userId, IsActive);
            if (Utility.ValidateDataSet(ds))
            {
                objPostSave = new BO.CMS.Post()
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])
                };
            }
            return objPostSave;
        }
        /// <summary>
        /// Only the grid's Post array is read. The order of that array is what gets serialized, and
        /// the data layer's single-row result supplies the ID returned.
        /// </summary>
        public BO.CMS.Post PostSortorder(BO.CustomGrid objsort)
        {
            BO.CMS.Post objPostsortorder = null;
            string PostSortorder = SerializePostIDObject(objsort.Post);
            DataSet ds = objManager.PostSortorder(PostSortorder);
            if (Utility.ValidateDataSet(ds))
            {
                objPostsortorder = new BO.CMS.Post() { ID = Utility.ToInt(ds.Tables[0].Rows[0][0]) };
            }
            return objPostsortorder;
        }

        /// <summary>
        /// Writes one PostSortOrder fragment per post, with no root element. For IDs 7 then 3 the
        /// string is
        /// &lt;PostSortOrder&gt;&lt;PostID&gt;7&lt;/PostID&gt;&lt;/PostSortOrder&gt;&lt;PostSortOrder&gt;&lt;PostID&gt;3&lt;/PostID&gt;&lt;/PostSortOrder&gt;.
        /// An empty array gives an empty string, and a null array throws on Length.
        /// </summary>
        private string SerializePostIDObject(BO.CMS.Post[] objPost)
        {
            var XMLBuilder = new StringBuilder();
            for (int i = 0; i < objPost.Length; i++)
            {
                XMLBuilder.AppendFormat("<PostSortOrder>");
                XMLBuilder.AppendFormat("<PostID>{0}</PostID>", objPost[i].ID);
                XMLBuilder.AppendFormat("</PostSortOrder>");
            }
            return XMLBuilder.ToString();
        }
    }
}
