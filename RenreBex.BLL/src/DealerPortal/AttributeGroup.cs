/*
 * Maps dealer-portal attribute group and group type requests onto the data-access class and turns
 * the DataSets it returns into business objects. Writes first serialize the business object into
 * small XML strings built with StringBuilder. Reads copy rows through CDataRow into object arrays
 * or into a CustomGrid that holds a page of rows plus a total count. A DataSet that fails
 * validation gives null in most methods, but the grid readers that check single tables return an
 * empty grid.
 */
using System;
using System.Text;
using RenreBex.Common;
using RenreBex.BO;
using System.Data;
using RenreBex.BO.DealerPortal;


namespace RenreBex.BLL.DealerPortal
{
    public class AttributeGroup
    {
        /// <summary>
        /// Each BLL instance owns one data-access object, and every public method below sends its
        /// call through it.
        /// </summary>
        private RenreBex.DAL.DealerPortal.AttributeGroup objManager = new DAL.DealerPortal.AttributeGroup();
        #region Web Attribute Group Type

        public BO.DealerPortal.AttributeGroupType SaveAndUpdateDealerWebAttributeGroupType(BO.DealerPortal.AttributeGroupType objAttrGroup, int userId)
        {
            BO.DealerPortal.AttributeGroupType result = null;
            // Two separate XML strings go to the DAL: one element for the group itself and a list
            // of attribute IDs.
            string productXML = SerializableWebAttributeGroup(objAttrGroup);
            string attrxml = SerializeAttributes(objAttrGroup.ProductAttributes);
            DataSet ds = objManager.SaveAndUpdateDealerWebAttributeGroupType(productXML, attrxml, userId);
            // On success the first cell of the first row is the saved group type's ID; the
            // returned object carries only that ID.
            if (RenreBex.Common.Utility.ValidateDataSet(ds))
            {
                result = new BO.DealerPortal.AttributeGroupType();
                result.GroupTypeID = RenreBex.Common.Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        private string SerializableWebAttributeGroup(BO.DealerPortal.AttributeGroupType objAttrGroup)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<WebAttributeGroup>");
            sb.AppendFormat("<ID>{0}</ID>", objAttrGroup.GroupTypeID);
            sb.AppendFormat("<WebsiteId>{0}</WebsiteId>", objAttrGroup.WebsiteId);
            // SecurityElement.Escape turns <, >, &, " and ' into entities, so "A&B" is written as
            // <Name>A&amp;B</Name>. It returns null for null input, which AppendFormat writes as
            // an empty element. IDs and the bool are written unescaped; the bool appears as True
            // or False.
            sb.AppendFormat("<Name>{0}</Name>", System.Security.SecurityElement.Escape(objAttrGroup.Name));
            sb.AppendFormat("<Description>{0}</Description>", System.Security.SecurityElement.Escape(objAttrGroup.GroupDescription));
            sb.AppendFormat("<IsActive>{0}</IsActive>", objAttrGroup.IsActive);
            sb.AppendFormat("</WebAttributeGroup>");

            return sb.ToString();
        }

        /// <summary>
        /// Produces a list of sibling elements with no root. For IDs 5 and 9 the result is
        /// &lt;Attribute&gt;&lt;ID&gt;5&lt;/ID&gt;&lt;/Attribute&gt;&lt;Attribute&gt;&lt;ID&gt;9&lt;/ID&gt;&lt;/Attribute&gt;.
        /// An empty array gives an empty string, and the array itself must not be null.
        /// </summary>
        private string SerializeAttributes(BO.DealerPortal.ProductAttribute[] objattri)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < objattri.Length; i++)
            {
                sb.AppendFormat("<Attribute>");
                sb.AppendFormat("<ID>{0}</ID>", objattri[i].Id);
                sb.AppendFormat("</Attribute>");
            }
            return sb.ToString();
        }

        public BO.DealerPortal.ProductAttribute GetAttributeByIDForDealer(int id, int userId)
        {
            BO.DealerPortal.ProductAttribute result = null;
            DataSet ds = objManager.GetAttributeByIDForDealer(id, userId);
            // The result needs at least two tables because both indexes are read directly. Each
            // row of the first table repeats the attribute's columns with one module: the
            // attribute is built from row 0, and a module is built from every row.
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dt = ds.Tables[0];
                int length = ds.Tables[0].Rows.Count;
                result = new BO.DealerPortal.ProductAttribute(new CDataRow(dt.Rows[0]));
                result.ScopeModule = new Module[length];
                for (int i = 0; i < length; i++)
                {
                    result.ScopeModule[i] = new Module(new CDataRow(dt.Rows[i]));
                }
            }
            if (Utility.ValidateDataTable(ds.Tables[1]))
            {
                DataTable dt = ds.Tables[1];
                int length = dt.Rows.Count;
                BO.DealerPortal.AttributeType[] arrAttributeGroupType = new BO.DealerPortal.AttributeType[length];
                for (int i = 0; i < length; i++)
                {
                    arrAttributeGroupType[i] = new BO.DealerPortal.AttributeType(new CDataRow(dt.Rows[i]));
                }
                // If the first table had no rows, an empty attribute is created here only to carry
                // the types. The method returns null only when both tables are empty.
                result = result ?? new BO.DealerPortal.ProductAttribute();
                result.AttributeTypes = arrAttributeGroupType;
            }
            return result;
        }

        public CustomGrid GetWebProductAttributeGroupsForDealer(int grouptypeID, int websiteid, PageingSorting objPageSort, int userId, string filter)
        {
            CustomGrid res = new CustomGrid();
            DataSet ds = objManager.GetWebProductAttributeGroupsForDealer(grouptypeID, websiteid, objPageSort, userId, filter);
            // Table 0 holds the page of groups and table 1 its total count. The count is read only
            // when the page has rows. Otherwise TotalRecordCount keeps its default.
            if (RenreBex.Common.Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dt = ds.Tables[0];
                int length = dt.Rows.Count;
                RenreBex.BO.DealerPortal.AttributeGroup[] arrAttributeGroupType = new RenreBex.BO.DealerPortal.AttributeGroup[length];
                for (int i = 0; i < length; i++)
                {
                    arrAttributeGroupType[i] = new RenreBex.BO.DealerPortal.AttributeGroup(new CDataRow(dt.Rows[i]));
                }
                res.DealerAttributeGroups = arrAttributeGroupType;
                res.TotalRecordCount = RenreBex.Common.Utility.ToInt(ds.Tables[1].Rows[0][0]);

            }
            // Table 2 holds attributes and is read whatever table 0 held. The grid is never null,
            // even when every table is empty.
            if (RenreBex.Common.Utility.ValidateDataTable(ds.Tables[2]))
            {
                DataTable dt = ds.Tables[2];
                int length = dt.Rows.Count;
                BO.DealerPortal.ProductAttribute[] arrAttribute = new BO.DealerPortal.ProductAttribute[length];
                for (int i = 0; i < length; i++)
                {
                    arrAttribute[i] = new BO.DealerPortal.ProductAttribute(new CDataRow(dt.Rows[i]));
                }
                res.DealerProductAttributes = arrAttribute;

            }
            return res;
        }

        public CustomGrid GetAdminAttributeGroupForDealer(int grouptypeID, PageingSorting objPageSort, int userId, string filter)
        {
            CustomGrid res = new CustomGrid();
            DataSet ds = objManager.GetAdminAttributeGroupForDealer(grouptypeID, objPageSort, userId, filter);
            // The layout matches the web grid minus the groups: table 0 holds attributes and table
            // 1 holds the total count.
            if (RenreBex.Common.Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dt = ds.Tables[0];
                int length = dt.Rows.Count;
                BO.DealerPortal.ProductAttribute[] arrAttributeGroupType = new BO.DealerPortal.ProductAttribute[length];
                for (int i = 0; i < length; i++)
                {
                    arrAttributeGroupType[i] = new BO.DealerPortal.ProductAttribute(new CDataRow(dt.Rows[i]));
                }
                res.DealerProductAttributes = arrAttributeGroupType;
                res.TotalRecordCount = RenreBex.Common.Utility.ToInt(ds.Tables[1].Rows[0][0]);

            }
            return res;
        }


        public CustomGrid GetDealerAttributeGroupType(int websiteid, PageingSorting objPageSort, int userId, string filter)
        {
            DataSet ds = objManager.GetDealerAttributeGroupType(websiteid, objPageSort, userId, filter);
            CustomGrid result = null;
            // Unlike the two grid readers above, this one returns null rather than an empty grid
            // when the DataSet fails validation.
            if (Utility.ValidateDataSet(ds))
            {
                int count = ds.Tables[0].Rows.Count;
                result = new CustomGrid();
                result.DealerAttributeGroupTypes = new BO.DealerPortal.AttributeGroupType[count];
                for (int i = 0; i < count; i++)
                {
                    result.DealerAttributeGroupTypes[i] = new BO.DealerPortal.AttributeGroupType(new CDataRow(ds.Tables[0].Rows[i]));
                }
                result.TotalRecordCount = RenreBex.Common.Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return result;
        }

        public BO.DealerPortal.AttributeGroupType GetDealerWebAttributeGroupTypebyID(int groupTypeId, int websiteid, int userID, string xml)
        {
            BO.DealerPortal.AttributeGroupType result = null;
            DataSet ds = objManager.GetDealerWebAttributeGroupTypebyID(groupTypeId, websiteid, userID, xml);
            if (Utility.ValidateDataSet(ds))
            {
                // Only the first row is used; any further rows are ignored.
                result = new BO.DealerPortal.AttributeGroupType(new CDataRow(ds.Tables[0].Rows[0]));
            }
            return result;
        }

        public BO.DealerPortal.ProductAttribute[] SearchCatalogWebAttributesForDealer(int websiteid, string searchValue, int attributeTypeID, int grouptypeid, int userId, string productXmlFilter)
        {
            BO.DealerPortal.ProductAttribute[] result = null;
            DataSet ds = objManager.SearchCatalogWebAttributesForDealer(websiteid, searchValue, attributeTypeID, grouptypeid, userId, productXmlFilter);
            // Null means the DataSet failed validation. An accepted DataSet gives one attribute
            // per row of the first table.
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int length = dt.Rows.Count;
                result = new BO.DealerPortal.ProductAttribute[length];
                for (int i = 0; i < length; i++)
                {
                    result[i] = new BO.DealerPortal.ProductAttribute(new CDataRow(dt.Rows[i]));
                }
            }
            return result;
        }

        public string UpdateDealerWebAttributeIsActiveStatusbyId(int webAttributeGroupId, bool IsActive, int websiteid, int userid, string filter)
        {
            // Passes the DAL's string straight back without reading it.
            return objManager.UpdateDealerWebAttributeIsActiveStatusbyId(webAttributeGroupId, IsActive, websiteid, userid, filter);
        }

        public BO.DealerPortal.AttributeGroupType DeleteDealerWebAttributeGroupType(int grouptypeID, int websiteid, int userid, string filter)
        {
            BO.DealerPortal.AttributeGroupType result = null;
            DataSet ds = objManager.DeleteDealerWebAttributeGroupType(grouptypeID, websiteid, userid, filter);
            if (Utility.ValidateDataSet(ds))
            {
                result = new BO.DealerPortal.AttributeGroupType();
                // As with the save, the first cell is taken as the ID of the affected group type.
                result.GroupTypeID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        public RenreBex.BO.DealerPortal.AttributeGroup DealerWebGroupsortOrder(RenreBex.BO.DealerPortal.AttributeGroup objproduct, int userid)
        {
            RenreBex.BO.DealerPortal.AttributeGroup result = null;
            // The compiler picks the AttributeGroup overload from the argument's static type, so
            // this produces the <GroupIDSortOrder> form.
            string productXML = SerializePostIDObject(objproduct);
            DataSet ds = objManager.DealerWebGroupsortOrder(productXML, userid);
            if (Utility.ValidateDataSet(ds))
            {
                result = new RenreBex.BO.DealerPortal.AttributeGroup();
                result.GroupID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        private string SerializePostIDObject(RenreBex.BO.DealerPortal.AttributeGroup objPost)
        {
            StringBuilder sb = new StringBuilder();
            // All four values are numbers written unescaped. For example, GroupID 3, WebsiteID 1,
            // GroupTypeID 2 and SortOrder 4 give
            // <GroupIDSortOrder><GroupID>3</GroupID><WebsiteID>1</WebsiteID><GroupTypeID>2</GroupTypeID><SortOrder>4</SortOrder></GroupIDSortOrder>.
            sb.AppendFormat("<GroupIDSortOrder>");
            sb.AppendFormat("<GroupID>{0}</GroupID>", objPost.GroupID);
            sb.AppendFormat("<WebsiteID>{0}</WebsiteID>", objPost.WebsiteID);
            sb.AppendFormat("<GroupTypeID>{0}</GroupTypeID>", objPost.GroupTypeID);
            sb.AppendFormat("<SortOrder>{0}</SortOrder>", objPost.SortOrder);
            sb.AppendFormat("</GroupIDSortOrder>");
            return sb.ToString();
        }

        public RenreBex.BO.DealerPortal.AttributeGroup DeleteDealerWebAttributeGroup(int GroupID, int websiteid, int userId, string filter)
        {
            RenreBex.BO.DealerPortal.AttributeGroup result = null;
            DataSet ds = objManager.DeleteDealerWebAttributeGroup(GroupID, websiteid, userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                result = new RenreBex.BO.DealerPortal.AttributeGroup();
                result.GroupID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        public RenreBex.BO.DealerPortal.AttributeGroup[] GetAllDealerWebAttributeGroupsForSorting(int groupid, int websiteid)
        {
            RenreBex.BO.DealerPortal.AttributeGroup[] result = null;
            DataSet ds = objManager.GetAllDealerWebAttributeGroupsForSorting(groupid, websiteid);
            if (Utility.ValidateDataSet(ds))
            {
                int count = ds.Tables[0].Rows.Count;
                // The array is sized from the first table's row count, and row order is kept, so
                // callers see the DAL's ordering.
                result = new RenreBex.BO.DealerPortal.AttributeGroup[count];
                for (int i = 0; i < count; i++)
                {
                    result[i] = new RenreBex.BO.DealerPortal.AttributeGroup(new CDataRow(ds.Tables[0].Rows[i]));
                }
            }
            return result;
        }

        public BO.DealerPortal.AttributeGroupType[] GetWebAttributeGroupSortOrder(int websiteID, int UserId, string Filter)
        {
            BO.DealerPortal.AttributeGroupType[] result = null;
            DataSet ds = objManager.GetWebAttributeGroupSortOrder(websiteID, UserId, Filter);
            if (Utility.ValidateDataSet(ds))
            {
                int count = ds.Tables[0].Rows.Count;
                result = new BO.DealerPortal.AttributeGroupType[count];
                for (int i = 0; i < count; i++)
                {
                    result[i] = new BO.DealerPortal.AttributeGroupType(new CDataRow(ds.Tables[0].Rows[i]));
                }
            }
            return result;

        }

        public BO.DealerPortal.AttributeGroupType WebAttributesortOrderbyWebsiteId(BO.DealerPortal.AttributeGroupType objInfo, int WebsiteId, int userid)
        {
            // Resolves to the AttributeGroupType overload, which sends GroupTypeID as <ID>. The
            // DAL result is not read, and the method returns null in every case.
            string webAttributeXML = SerializePostIDObject(objInfo);
            objManager.WebAttributesortOrderbyWebsiteId(webAttributeXML, WebsiteId, userid);
            return null;
        }

        private string SerializePostIDObject(BO.DealerPortal.AttributeGroupType objPost)
        {
            StringBuilder sb = new StringBuilder();
            // Here ID carries GroupTypeID; the other overload uses GroupID and a different root
            // element.
            sb.AppendFormat("<WebAttributeSortOrder>");
            sb.AppendFormat("<ID>{0}</ID>", objPost.GroupTypeID);
            sb.AppendFormat("<SortOrder>{0}</SortOrder>", objPost.SortOrder);
            sb.AppendFormat("</WebAttributeSortOrder>");
            return sb.ToString();
        }
        #endregion
    }
}
