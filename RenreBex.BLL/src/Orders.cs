using System;
using System.Linq;
using System.Security;
using System.Text;
using System.Data;
#region Application specific
using RenreBex.BO;
using RenreBex.BO.Promotion;
using RenreBex.Common;
#endregion

namespace RenreBex.BLL
{
    /// <summary>
    /// Class for Placing quote/Orders for products.
    /// </summary>
    public partial class Orders
    {
        /// <summary>
        ///  To fetch manage quotes
        /// </summary>   
        /// <param name="objPage">Page Sorting object</param>
        /// <param name="userId">User Id</param>
        /// <param name="filter"> Filter for fetching particular quotes </param>
        /// <returns>Return CustomGrid object</returns>
        public CustomGrid GetManageQuotes(PageingSorting objPage, int userId, string filter)
        {
            CustomGrid objCustomGrid = null;
            DataSet ds = objManager.GetManageQuotes(objPage, userId, filter);
            // When the data set fails validation the method returns null rather than an empty
            // grid, so callers must check for null.
            if (Utility.ValidateDataSet(ds))
            {
                objCustomGrid = new CustomGrid();
                DataTable dt = ds.Tables[0];
                int len = dt.Rows.Count;
                Quote[] objQuote = new Quote[len];
                CDataRow dr = null;
                for (int count = 0; count < len; count++)
                {
                    dr = new CDataRow(dt.Rows[count]);
                    objQuote[count] = new Quote(dr);
                }
                objCustomGrid.Quotes = objQuote;
                // The second table holds the total count across all pages in its first cell, while
                // the first table holds only the current page of rows.
                objCustomGrid.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }

            return objCustomGrid;
        }

        /// <summary>
        ///  To fetch manage customers
        /// </summary>   
        /// <param name="objPage">Page Sorting object</param>
        /// <param name="userId">User Id</param>
        /// <param name="filter"> Filter for fetching particular customers </param>
        /// <returns>Return CustomGrid object</returns>
        public CustomGrid GetManageCustomers(PageingSorting objPage, int userId, string filter)
        {
            CustomGrid objCustomGrid = null;
            DataSet ds = objManager.GetManageCustomers(objPage, userId, filter);
            // As with quotes, a failed validation returns null; the second table supplies the
            // total customer count for paging.
            if (Utility.ValidateDataSet(ds))
            {
                objCustomGrid = new CustomGrid();
                DataTable dt = ds.Tables[0];
                int len = dt.Rows.Count;
                RenreBex.BO.Customer.Detail[] objCustomer = new RenreBex.BO.Customer.Detail[len];
                CDataRow dr = null;
                for (int count = 0; count < len; count++)
                {
                    dr = new CDataRow(dt.Rows[count]);
                    objCustomer[count] = new RenreBex.BO.Customer.Detail(dr);
                }
                objCustomGrid.Customer = objCustomer;
                objCustomGrid.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }

            return objCustomGrid;
        }

        /// <summary>
        /// To Save and Update Quotes
        /// </summary>   
        /// <param name="quoteInfo">Quote Information object</param>
        /// <param name="objCustomer">Customer object</param>
        /// <param name="objProduct">Product object</param>
        /// <param name="userId">User Id</param>
        /// <returns>Returns Quote Object</returns>
        public Quote SaveAndUpdateQuotes(Quote quoteInfo, RenreBex.BO.Customer.Detail[] objCustomer, BO.Product[] objProduct, int userId)
        {
            Quote objQuote = null;

            // A fresh Quote is returned even when the save yields no data set, so callers get an
            // object rather than null.
            objQuote = new Quote();

            bool enableLandavexFunctionality = false;
            SiteSetting[] settings = objCustomerBLL.ConfigurationGetSiteSettings();
            // FirstOrDefault returns null when the setting row is absent, so the .Value access
            // throws; the setting must exist in the site settings for a quote to be saved.
            enableLandavexFunctionality = Utility.ToBool(settings.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);
            // The flag is set on both objects: quoteInfo carries it into the quote XML as
            // LandavexEnable, and objQuote keeps it if the data layer returns no rows.
            objQuote.IsNabcofunctinality = enableLandavexFunctionality;
            quoteInfo.IsNabcofunctinality = enableLandavexFunctionality;

            string quoteXml = SerializeQuoteToXml(quoteInfo);
            string quoteproductXml = SerializeQuoteProductToXml(objProduct, enableLandavexFunctionality);
            string quotecustomerXml = SerializeSelectedCustomerToXml(objCustomer);
            string quotecommentsXml = SerializeQuoteCommentsToXml(quoteInfo);

            DataSet ds = objManager.SaveAndUpdateQuotes(quoteXml, quoteproductXml, quotecustomerXml, quotecommentsXml, userId);

            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                CDataRow dr = null;
                dr = new CDataRow(dt.Rows[0]);
                // Only the first row of the first table is read; the data layer is expected to
                // return the saved quote there.
                objQuote = new Quote(dr);
            }
            return objQuote;

        }

        /// <summary>
        /// Serialize Quote Details to Xml
        /// </summary>
        /// <param name="objQuote">Get Quote object</param>
        /// <returns>Returns Quote Xml</returns>
        private string SerializeQuoteToXml(RenreBex.BO.Quote objQuote)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("<Quote>");
            // Numeric and boolean values are written unescaped; only free-text fields pass through
            // SecurityElement.Escape. Status and user must be non-null or this throws.
            sb.AppendFormat("<ID>{0}</ID>", objQuote.ID);
            sb.AppendFormat("<Total>{0}</Total>", objQuote.Total);
            sb.AppendFormat("<StatusId>{0}</StatusId>", objQuote.Status.ID);
            sb.AppendFormat("<CreatedBy>{0}</CreatedBy>", objQuote.user.ID);
            sb.AppendFormat("<LandavexEnable>{0}</LandavexEnable>", objQuote.IsNabcofunctinality);
            sb.AppendFormat("</Quote>");

            return sb.ToString();
        }

        /// <summary>
        /// Serialize Quote Product Details to Xml
        /// </summary>
        /// <param name="objProduct">Get Product object</param>
        /// <param name="nabcofunctionality">Get whether the functinality enable or not</param>
        /// <returns>Returns Quote Product Xml</returns>        
        private string SerializeQuoteProductToXml(BO.Product[] objProduct, bool nabcofunctionality)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("<QuoteReferenceProducts>");

            for (int product = 0; product < objProduct.Length; product++)
            {
                sb.AppendFormat("<Products>");
                sb.AppendFormat("<ID>{0}</ID>", objProduct[product].ID);
                // Decimal values are formatted with the current culture, so the data layer must
                // read them with the same number format.
                sb.AppendFormat("<OriginalPrice>{0}</OriginalPrice>", objProduct[product].Price);
                sb.AppendFormat("<CustomPrice>{0}</CustomPrice>", objProduct[product].CustomPrice);
                sb.AppendFormat("<Qty>{0}</Qty>", objProduct[product].Quantity);
                sb.AppendFormat("<UomId>{0}</UomId>", objProduct[product].UOM.UID);
                sb.AppendFormat("<Subtotal>{0}</Subtotal>", objProduct[product].SubTotal);
                sb.AppendFormat("<GrandTotal>{0}</GrandTotal>", objProduct[product].GrandTotal);
                // SpecialNotes is free text, so it is escaped to keep the product XML well formed;
                // Convert.ToString turns a null note into an empty string before escaping.
                sb.AppendFormat("<SpecialNotes>{0}</SpecialNotes>", SecurityElement.Escape(Convert.ToString(objProduct[product].SpecialNotes)));

                // Per-location quantities are written only when the site setting is on and the
                // product carries them; otherwise the product element holds no LocationQuantities
                // children.
                if (nabcofunctionality && objProduct[product].LocationQuatities != null)
                {
                    for (int location = 0; location < objProduct[product].LocationQuatities.Length; location++)
                    {
                        sb.AppendFormat("<LocationQuantities>");
                        // The product ID is repeated inside each location entry so the data layer
                        // can join location rows to their product without reading the parent
                        // element.
                        sb.AppendFormat("<ProductID>{0}</ProductID>", objProduct[product].ID);
                        sb.AppendFormat("<LocationId>{0}</LocationId>", objProduct[product].LocationQuatities[location].ID);
                        sb.AppendFormat("<Quantity>{0}</Quantity>", objProduct[product].LocationQuatities[location].Quantity);
                        sb.AppendFormat("</LocationQuantities>");
                    }
                }

                sb.AppendFormat("</Products>");
            }
            sb.AppendFormat("</QuoteReferenceProducts>");

            return sb.ToString();
        }

        /// <summary>
        /// Serialize Selected Customer to Xml
        /// </summary>
        /// <param name="objCustomer">Get Seleceted Customer object</param>
        /// <returns>Returns Selected Customer Xml</returns>
        private string SerializeSelectedCustomerToXml(RenreBex.BO.Customer.Detail[] objCustomer)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("<SelectedCustomers>");
            // An empty customer array still yields an empty SelectedCustomers element, which keeps
            // the XML valid for the data layer.
            for (int customer = 0; customer < objCustomer.Length; customer++)
            {
                sb.AppendFormat("<Customer>");
                sb.AppendFormat("<Id>{0}</Id>", objCustomer[customer].ID);
                sb.AppendFormat("<IsGuest>{0}</IsGuest>", objCustomer[customer].IsGuest);
                // The email address is escaped because it is user input that may contain XML
                // special characters.
                sb.AppendFormat("<EmailId>{0}</EmailId>", SecurityElement.Escape(Convert.ToString(objCustomer[customer].EmailID)));
                sb.AppendFormat("</Customer>");

            }
            sb.AppendFormat("</SelectedCustomers>");

            return sb.ToString();
        }

        /// <summary>
        /// Serialize Quote Comments Details to Xml
        /// </summary>
        /// <param name="objQuote">Get Quote object</param>
        /// <returns>Returns Quote Comments Xml</returns>
        private string SerializeQuoteCommentsToXml(RenreBex.BO.Quote objQuote)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("<QuoteComments>");
            // Comments are escaped for the same reason as notes; a null comment becomes an empty
            // comments element.
            sb.AppendFormat("<comments>{0}</comments>", SecurityElement.Escape(Convert.ToString(objQuote.Comments)));
            sb.AppendFormat("</QuoteComments>");

            return sb.ToString();

        }

        /// <summary>
        /// Delete Quote
        /// </summary>
        /// <param name="QuoteId">Quote Id</param>
        /// <param name="UserId">User Id that is updating delete status</param>
        /// <returns>Return string-sucess or failure</returns>
        public string DeleteQuote(int QuoteId, int UserId)
        {
            // The result string from the data layer is passed through unchanged, so callers
            // interpret success or failure from its content.
            string success = objManager.DeleteQuote(QuoteId, UserId);
            return success;

        }
    }
}
