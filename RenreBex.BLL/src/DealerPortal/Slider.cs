/*
 * Links dealer-website slider screens to a DAL.DealerPortal.Slider instance. The grid read turns
 * each row of the first table into a Website with CMS Content and takes the total count from the
 * second table. Saves and sort-order changes are sent as XML strings built with StringBuilder.
 * Deletes and reorders report back a single integer from the first cell of the result.
 */
using System;
using RenreBex.DAL;
using RenreBex.BLL;
using System.Data;
using RenreBex.BO;
using RenreBex.Common;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using RenreBex.DAL.DealerPortal;



namespace RenreBex.BLL.DealerPortal
{
    public class Slider
    {
        /// <summary>
        /// Every public method here goes through this per-instance data-layer object.
        /// </summary>
        private DAL.DealerPortal.Slider objManager = new DAL.DealerPortal.Slider();


        /// <summary>
        /// Get All Dealer Website Sliders
        /// </summary>
        /// <param name="objPageSort"></param>
        /// <param name="objWebsite"></param>
        /// <param name="userId"></param>
        /// <param name="typeId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RenreBex.BO.CustomGrid GetAllDealerSlider(RenreBex.BO.PageingSorting objPageSort, BO.DealerPortal.Website objWebsite, int userId, int typeId, string filter)
        {
            // Null is returned when validation fails. Otherwise the grid holds one Website per row
            // of table 0, and the total count comes from the first cell of table 1.
            DataSet ds = objManager.GetAllDealerSlider(objPageSort, objWebsite, userId, typeId, filter);
            RenreBex.BO.CustomGrid objCustomGrid = null;
            if (Utility.ValidateDataSet(ds))
            {
                int Count = ds.Tables[0].Rows.Count;
                objCustomGrid = new CustomGrid();
                DataTable dt = ds.Tables[0];
                BO.DealerPortal.Website[] records = new BO.DealerPortal.Website[Count];
                CDataRow objDataRow = null;
                for (int i = 0; i < Count; i++)
                {
                    objDataRow = new CDataRow(dt.Rows[i]);
                    records[i] = new BO.DealerPortal.Website(objDataRow);
                    // Each slider row carries both website columns and CMS content columns, and
                    // both objects are read from the same row.
                    records[i].Content = new RenreBex.BO.CMS.Content(objDataRow);
                }

                objCustomGrid.Website = records;

                objCustomGrid.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return objCustomGrid;
        }

        /// <summary>
        /// Save And Update Dealer Slider
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public BO.DealerPortal.Website SaveAndUpdateDealerSlider(BO.DealerPortal.Website objWebsite, int userId)
        {
            BO.DealerPortal.Website objContent = null;
            // An empty string is sent when the website or its content is null.
            string xml = SerializeSliderToXml(objWebsite);
            DataSet ds = objManager.SaveAndUpdateDealerSlider(xml, userId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                CDataRow objDataRow = null;
                objDataRow = new CDataRow(dt.Rows[0]);
                objContent = new BO.DealerPortal.Website(objDataRow);
            }
            // Null when validation fails. Otherwise the Website is rebuilt from the first returned
            // row only, and no Content is attached to it.
            return objContent;
        }

        /// <summary>
        /// To Insert And Update Dealer Slider
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <returns></returns>
        private string SerializeSliderToXml(BO.DealerPortal.Website objWebsite)
        {
            StringBuilder sbXml = new StringBuilder();
            if (objWebsite != null && objWebsite.Content != null)
            {
                sbXml.AppendFormat("<Website>");
                sbXml.AppendFormat("<ID>{0}</ID>", objWebsite.ID);
                sbXml.AppendFormat("<CMSInfo>");
                sbXml.AppendFormat("<ContentID>{0}</ContentID>", objWebsite.Content.ID);
                // Images goes through Utility.WebHtmlEncode, and Url goes through
                // Utility.HtmlEncoderReplace, instead of EscapeXml. The three fields are therefore
                // encoded in different ways.
                sbXml.AppendFormat("<Images>{0}</Images>", Utility.WebHtmlEncode(objWebsite.Content.Images));
                sbXml.AppendFormat("<Title>{0}</Title>", EscapeXml(objWebsite.Content.Title));
                // A null URL leaves the Url element out entirely rather than writing an empty one.
                if (objWebsite.Content.URL != null)
                {
                    sbXml.AppendFormat("<Url>{0}</Url>", Utility.HtmlEncoderReplace(objWebsite.Content.URL));
                }
                sbXml.AppendFormat("<Description>{0}</Description>", EscapeXml(objWebsite.Content.Description));
                // The active flag is written with AppendFormat's default formatting and no
                // escaping.
                sbXml.AppendFormat("<IsActive>{0}</IsActive>", objWebsite.Content.IsActive);
                sbXml.AppendFormat("</CMSInfo>");
                sbXml.AppendFormat("</Website>");
            }
            return sbXml.ToString();
        }

        /// <summary>
        /// Escapes a value for use as XML element text.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeXml(object value)
        {
            // Same escaping as the Promotions helper: Convert.ToString, then
            // SecurityElement.Escape. Null passes through as null, and AppendFormat writes it as
            // an empty string.
            return value == null ? null : SecurityElement.Escape(Convert.ToString(value));
        }

        /// <summary>
        /// Get Dealer Slider Details By ID
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RenreBex.BO.DealerPortal.Website GetDealerSliderByID(RenreBex.BO.DealerPortal.Website objWebsite, int userId, string filter)
        {
            // Returns null when validation fails, otherwise a Website read from the first row
            // only.
            BO.DealerPortal.Website objCont = null;
            DataSet ds = objManager.GetDealerSliderByID(objWebsite, userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                CDataRow objDataRow = null;
                objDataRow = new CDataRow(dt.Rows[0]);
                objCont = new BO.DealerPortal.Website(objDataRow);
            }
            return objCont;
        }

        /// <summary>
        /// Update Dealer Slider IsActive Status By ID
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public string UpdateDealerSliderIsActiveStatusbyID(BO.DealerPortal.Website objWebsite, int userid)
        {
            // The status string is returned exactly as the data layer produces it.
            return objManager.UpdateDealerSliderIsActiveStatusbyID(objWebsite, userid);
        }

        /// <summary>
        /// Delete Dealer Slider
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public BO.DealerPortal.Website DeleteDealerSlider(BO.DealerPortal.Website objWebsite, int userId)
        {
            // Always returns the Website that was passed in, with its Content replaced. The old
            // Content is overwritten with null when validation fails.
            RenreBex.BO.CMS.Content objCont = null;
            DataSet ds = objManager.DeleteDealerSlider(objWebsite, userId);
            if (Utility.ValidateDataSet(ds))
            {
                objCont = new BO.CMS.Content();
                // The first cell of the first table is stored as resultId, for example 1 for a
                // single deleted slider, depending on what the data layer returns.
                objCont.resultId = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            // A null objWebsite throws here, because Content is assigned on it.
            objWebsite.Content = objCont;
            return objWebsite;
        }

        /// <summary>
        /// To Dealer Slider Sorting. Drag and Drop
        /// </summary>
        /// <param name="objSort"></param>
        /// <returns></returns>
        public RenreBex.BO.CMS.Content DealerSliderSortorder(RenreBex.BO.CustomGrid objSort)
        {
            RenreBex.BO.CMS.Content objCont = null;
            // CMSContents must not be null. The order of its entries is the only sort information
            // that reaches the data layer.
            string xml = SerializeContentIDObject(objSort.CMSContents);
            DataSet ds = objManager.DealerSliderSortorder(xml);
            if (Utility.ValidateDataSet(ds))
            {
                objCont = new BO.CMS.Content();
                // The first cell of the result is stored in the returned Content's ID, not in
                // resultId as the delete method does.
                objCont.ID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return objCont;
        }
        /// <summary>
        /// To Serialize Content Object to XML
        /// </summary>
        /// <param name="objConts"></param>
        /// <returns></returns>
        private string SerializeContentIDObject(RenreBex.BO.CMS.Content[] objConts)
        {
            // The fragments have no root element. For IDs 4 and 2 the result is
            // <SliderSortOrder><SliderID>4</SliderID></SliderSortOrder><SliderSortOrder><SliderID>2</SliderID></SliderSortOrder>,
            // and an empty array gives an empty string.
            StringBuilder sbXml = new StringBuilder();

            for (int i = 0; i < objConts.Length; i++)
            {
                sbXml.AppendFormat("<SliderSortOrder>");
                sbXml.AppendFormat("<SliderID>{0}</SliderID>", objConts[i].ID);
                sbXml.AppendFormat("</SliderSortOrder>");
            }
            return sbXml.ToString();
        }
    }
}
