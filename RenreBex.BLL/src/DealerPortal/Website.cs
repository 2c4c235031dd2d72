/*
 * Maps dealer-portal website data between the data layer and business objects. Each public method
 * makes one call on the shared objManager and turns the returned DataSet into
 * BO.DealerPortal.Website, BO.Country or CustomGrid objects. Before a save, the business object is
 * serialized into an XML string, and its text fields are escaped through XmlText. Every method
 * that reads a DataSet returns null when Utility.ValidateDataSet rejects it. Grid methods take
 * their rows from table 0 and the total record count from the first cell of table 1.
 */
using System;
using System.Text;
using System.Data;
using System.Security;
using RenreBex.BO;
using RenreBex.Common;

namespace RenreBex.BLL.DealerPortal
{
    public class Website
    {
        /// <summary>
        /// One data-access instance is created per Website object and used by every method here.
        /// Nothing in this class resets or replaces it.
        /// </summary>
        private DAL.DealerPortal.Website objManager = new DAL.DealerPortal.Website();

        public BO.CustomGrid GetAllWebsites(Int32 websiteId, PageingSorting objPage, Int32 userId, String filter)
        {
            CustomGrid objGrid = null;

            // Table 0 supplies the grid rows and table 1 supplies the total count, so a DataSet
            // that passes validation must contain at least two tables.
            DataSet dsResult = objManager.GetAllWebsites(objPage, userId, filter);
            if (Utility.ValidateDataSet(dsResult))
            {
                objGrid = new CustomGrid();
                DataTable dtResult = dsResult.Tables[0];

                Int32 RowCount = dtResult.Rows.Count;
                // The array is sized from the row count. If validation accepts a table 0 with no
                // rows, the result is an empty array rather than null.
                BO.DealerPortal.Website[] objResult = new BO.DealerPortal.Website[RowCount];

                CDataRow objRow1 = null;

                for (Int32 i = 0; i < RowCount; i++)
                {
                    objRow1 = new CDataRow(dtResult.Rows[i]);
                    objResult[i] = new BO.DealerPortal.Website(objRow1);
                }
                objGrid.Website = objResult;
                // TotalRecordCount comes from the first cell of table 1 and does not depend on how
                // many rows table 0 returned. For example, 10 mapped rows and a count cell of 245
                // give Website.Length 10 and TotalRecordCount 245.
                objGrid.TotalRecordCount = Utility.ToInt(dsResult.Tables[1].Rows[0][0]);
            }

            return objGrid;
        }

        public BO.DealerPortal.Website WebsiteIsActiveStatus(Int32 WebsiteId, Int32 userId, Boolean IsActive)
        {
            BO.DealerPortal.Website objWebsite = null;
            // Only the ID from the first cell of table 0 is copied back. Every other field of the
            // returned Website keeps its default, so callers should not read Name or IsActive from
            // it.
            DataSet ds = objManager.WebsiteIsActiveStatus(WebsiteId, userId, IsActive);

            if (Utility.ValidateDataSet(ds))
            {
                objWebsite = new BO.DealerPortal.Website()
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])
                };
            }
            return objWebsite;
        }

        public BO.DealerPortal.Website DeleteWebsite(Int32 WebsiteID)
        {
            BO.DealerPortal.Website objWebsite = null;
            // This follows the same pattern as the status update. A non-null result with its ID
            // set means the DAL returned a valid set, and null means it did not.
            DataSet ds = objManager.DeleteWebsite(WebsiteID);

            if (Utility.ValidateDataSet(ds))
            {
                objWebsite = new BO.DealerPortal.Website()
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])
                };
            }
            return objWebsite;
        }

        /// <summary>
        /// Table 0 is the website row and table 1 lists its user groups. If table 0 fails
        /// validation, objWebsite stays null and the user groups are not read.
        /// </summary>
        public BO.DealerPortal.Website GetWebsiteDetailsByID(Int32 websiteId)
        {
            BO.DealerPortal.Website objWebsite = null;
            DataSet ds = objManager.GetWebsiteDetailsByID(websiteId);

            if (Utility.ValidateDataSet(ds))
            {
                objWebsite = new BO.DealerPortal.Website(new CDataRow(ds.Tables[0].Rows[0]));
            }

            if (objWebsite != null && Utility.ValidateDataTable(ds.Tables[1]))
            {
                Int32 UserGroupRowCount = ds.Tables[1].Rows.Count;
                // If table 1 fails ValidateDataTable, Group is left as the row constructor set it
                // and is not replaced with an empty array.
                BO.UserGroup[] objUserGroup = new BO.UserGroup[UserGroupRowCount];

                for (Int32 i = 0; i < UserGroupRowCount; i++)
                {
                    objUserGroup[i] = new BO.UserGroup(new CDataRow(ds.Tables[1].Rows[i]));
                }
                objWebsite.Group = objUserGroup;

            }
            return objWebsite;
        }

        public BO.DealerPortal.Website SaveAndUpdateWebsite(BO.DealerPortal.Website objWebsite, int userid)
        {
            BO.DealerPortal.Website objResult = null;

            // The website reaches the DAL as a single XML string, so any change to the element
            // layout in SerializeWebsiteInfoObject changes what the DAL receives.
            String websiteInfo = SerializeWebsiteInfoObject(objWebsite);

            DataSet dsResult = objManager.SaveAndUpdateWebsite(websiteInfo, userid);
            if (Utility.ValidateDataSet(dsResult))
            {
                DataTable dtResult = dsResult.Tables[0];

                CDataRow objRow1 = null;
                // Only the first row of table 0 is mapped. It gives the saved website as the DAL
                // returns it.
                objRow1 = new CDataRow(dtResult.Rows[0]);

                objResult = new BO.DealerPortal.Website(objRow1);
            }

            return objResult;
        }

        /// <summary>
        /// Builds a &lt;Website&gt; element with the ID, the escaped Name and Description, and
        /// IsActive, where anything other than true is written as 0. Inside
        /// &lt;UserGroupDetails&gt; it adds one &lt;UserGroup&gt;&lt;ID&gt; per group. Group must
        /// be non-null, and an empty array yields an empty
        /// &lt;UserGroupDetails&gt;&lt;/UserGroupDetails&gt;.
        /// </summary>
        private string SerializeWebsiteInfoObject(BO.DealerPortal.Website objWebsite)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<Website>");
            sb.AppendFormat("<ID>{0}</ID>", objWebsite.ID);
            sb.AppendFormat("<Name>{0}</Name>", XmlText(objWebsite.Name));
            sb.AppendFormat("<Description>{0}</Description>", XmlText(objWebsite.Description));
            sb.AppendFormat("<IsActive>{0}</IsActive>", objWebsite.IsActive == true ? 1 : 0);
            sb.AppendFormat("<UserGroupDetails>");
            for (int i = 0; i < objWebsite.Group.Length; i++)
            {
                sb.AppendFormat("<UserGroup>");
                sb.AppendFormat("<ID>{0}</ID>", objWebsite.Group[i].ID);
                sb.AppendFormat("</UserGroup>");
            }
            sb.AppendFormat("</UserGroupDetails>");
            sb.AppendFormat("</Website>");
            return sb.ToString();
        }

        /// <summary>
        /// Converts any value to a string and escapes the XML special characters, so a Name such as
        /// A&amp;B is written as A&amp;amp;B. A null value becomes an empty element, because
        /// Convert.ToString turns a null object into an empty string.
        /// </summary>
        private static String XmlText(Object value)
        {
            return SecurityElement.Escape(Convert.ToString(value));
        }


        public BO.DealerPortal.Website[] GetAllWebsiteForSettings(Int32 websiteid, Int32 userid)
        {
            DataSet ds = objManager.GetAllWebsiteForSettings(websiteid, userid);
            BO.DealerPortal.Website[] obWebsite = null;

            // Each row of table 0 becomes one Website. When validation fails, the method returns
            // null instead of an empty array.
            if (Utility.ValidateDataSet(ds))
            {
                Int32 RowCount = ds.Tables[0].Rows.Count;
                obWebsite = new BO.DealerPortal.Website[RowCount];
                for (Int32 i = 0; i < RowCount; i++)
                {
                    obWebsite[i] = new BO.DealerPortal.Website(new CDataRow(ds.Tables[0].Rows[i]));
                }
            }
            return obWebsite;
        }


        public BO.DealerPortal.Website GetAllSettingByWebsiteId(int websiteId, int groupid)
        {
            BO.DealerPortal.Website objBoWebsite = null;
            DataSet ds = objManager.GetAllSettingByWebsiteId(websiteId, groupid);
            if (Utility.ValidateDataSet(ds))
            {
                // Both the website and its settings are built from table 0. The Website
                // constructor reads row 0, and the SiteSettingWebsite constructor reads every row
                // including row 0, so an n-row table gives one Website holding n settings.
                objBoWebsite = new BO.DealerPortal.Website(new CDataRow(ds.Tables[0].Rows[0]));

                int RowCount = ds.Tables[0].Rows.Count;
                BO.DealerPortal.SiteSettingWebsite[] objSiteSetting = new BO.DealerPortal.SiteSettingWebsite[RowCount];
                for (int i = 0; i < RowCount; i++)
                {
                    objSiteSetting[i] = new BO.DealerPortal.SiteSettingWebsite(new CDataRow(ds.Tables[0].Rows[i]));
                }
                objBoWebsite.SitesettngWebsite = objSiteSetting;
            }
            return objBoWebsite;
        }


        public BO.DealerPortal.Website SaveAndUpdateDealerSetting(BO.DealerPortal.Website objInfo, int userId)
        {
            BO.DealerPortal.Website objResult = null;

            // The settings become a sequence of <SiteInfo> elements with no enclosing root, and
            // the DAL receives that fragment as one string.
            String siteInfomation = SerializeSiteInfoToXml(objInfo);

            DataSet dsResult = objManager.SaveAndUpdateDealerSetting(siteInfomation, userId);
            if (Utility.ValidateDataSet(dsResult))
            {
                DataTable dtResult = dsResult.Tables[0];

                CDataRow objRow1 = null;
                objRow1 = new CDataRow(dtResult.Rows[0]);

                objResult = new BO.DealerPortal.Website(objRow1);
            }

            return objResult;
        }

        /// <summary>
        /// Writes one &lt;SiteInfo&gt; per entry of SiteSettings, and each entry repeats the
        /// website ID. For example, two settings on website 5 give two elements, each containing
        /// &lt;WebsiteID&gt;5&lt;/WebsiteID&gt;. A null objSite gives an empty string, but
        /// SiteSettings itself must be non-null. Only Value is escaped.
        /// </summary>
        private String SerializeSiteInfoToXml(BO.DealerPortal.Website objSite)
        {
            StringBuilder sbSiteCollection = new StringBuilder();
            if (objSite != null)
            {
                for (int i = 0; i < objSite.SiteSettings.Length; i++)
                {
                    sbSiteCollection.AppendFormat("<SiteInfo>");
                    sbSiteCollection.AppendFormat("<WebsiteID>{0}</WebsiteID>", objSite.ID);
                    sbSiteCollection.AppendFormat("<ID>{0}</ID>", objSite.SiteSettings[i].ID);
                    sbSiteCollection.AppendFormat("<ConfigID>{0}</ConfigID>", objSite.SiteSettings[i].ConfigID);
                    sbSiteCollection.AppendFormat("<DataTypeID>{0}</DataTypeID>", objSite.SiteSettings[i].DataTypeID);
                    sbSiteCollection.AppendFormat("<Value>{0}</Value>", XmlText(objSite.SiteSettings[i].Value));
                    sbSiteCollection.AppendFormat("</SiteInfo>");
                }
            }
            return sbSiteCollection.ToString();
        }


        public BO.CustomGrid GetAllCountryforWebSiteSettings(PageingSorting objPage, int websiteId, int userId, String filter)
        {
            CustomGrid objGrid = null;

            // Loads country rows for the website settings grid. Table 0 becomes Countries and the
            // first cell of table 1 becomes TotalRecordCount.
            DataSet dsResult = objManager.GetAllCountryforWebSiteSettings(objPage, websiteId, userId, filter);
            if (Utility.ValidateDataSet(dsResult))
            {
                objGrid = new CustomGrid();
                DataTable dtResult = dsResult.Tables[0];

                Int32 RowCount = dtResult.Rows.Count;
                BO.Country[] objResult = new BO.Country[RowCount];

                CDataRow objRow1 = null;

                for (Int32 i = 0; i < RowCount; i++)
                {
                    objRow1 = new CDataRow(dtResult.Rows[i]);
                    objResult[i] = new BO.Country(objRow1);
                }
                objGrid.Countries = objResult;
                objGrid.TotalRecordCount = Utility.ToInt(dsResult.Tables[1].Rows[0][0]);
            }

            return objGrid;
        }


        public String UpdateCountryIsActivebyIDandWebsiteID(int countryID, bool IsActive,int WebsiteId,int typeId, int UserID)
        {            
            // Passes the call straight through. The string from the DAL reaches the caller
            // unchanged, and no DataSet validation applies.
            return objManager.UpdateCountryIsActivebyIDandWebsiteID(countryID, IsActive, WebsiteId, typeId, UserID);          
        }

    }
}
