/*
 * Business layer for a dealer portal's CMS pages, blocks, menus, forms and email templates, plus a
 * product search used when products are attached to content. Read methods call the data-layer
 * objManager, check the returned DataSet with ValidateDataSet, and map rows through CDataRow into
 * Website, Information, Menu or Product objects. Grid readers also take a total count from the
 * first cell of a second table. Save methods first flatten the input object into an XML fragment
 * with a private serializer and pass that string down. When ValidateDataSet rejects the result,
 * every method that builds an object returns null, while the status and some delete methods hand
 * back the data layer's string unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Security;

namespace RenreBex.BLL.DealerPortal
{
    public class CMS
    {
        /// <summary>
        /// One data-layer instance is created with each instance of this class. Every public method
        /// forwards its arguments or XML to it, and the methods share no other state.
        /// </summary>
        RenreBex.DAL.DealerPortal.CMS objManager = new RenreBex.DAL.DealerPortal.CMS();
        /// <summary>
        /// Get All Cms Dealer Pages
        /// </summary>
        /// <param name="typeID"></param>
        /// <param name="WebsiteId"></param>
        /// <param name="objPage"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RenreBex.BO.CustomGrid GetAllDealerPageByTypeID(int typeID, int WebsiteId, RenreBex.BO.PageingSorting objPage, int userId, string filter)
        {
            // Stays null unless ValidateDataSet accepts the DataSet, so callers must handle a null
            // grid and not just an empty one.
            RenreBex.BO.CustomGrid objCustomGridInfo = null;
            DataSet dsResults = objManager.GetAllDealerPageByTypeID(typeID, WebsiteId, objPage, userId, filter);
            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                objCustomGridInfo = new BO.CustomGrid();
                DataTable dt = dsResults.Tables[0];
                Int32 rowsCount = dt.Rows.Count;
                // One Website per row of the first table, in the order the data layer returned
                // them. objPage is only passed on to the data layer, and this method does no
                // paging or sorting itself.
                RenreBex.BO.DealerPortal.Website[] objInfo = new RenreBex.BO.DealerPortal.Website[rowsCount];

                BO.CDataRow row = null;
                for (int count = 0; count < rowsCount; count++)
                {
                    // The same wrapped row is read twice, once for the Website fields and once for
                    // the nested CMS Information, so one row feeds both objects.
                    row = new BO.CDataRow(dt.Rows[count]);
                    objInfo[count] = new BO.DealerPortal.Website(row);
                    objInfo[count].CMSinformation = new BO.CMS.Information(row);
                }
                objCustomGridInfo.Website = objInfo;
                
                // TotalRecordCount comes from the first cell of the second table, not from the row
                // count of the first, so the two can differ. The code reads table 1, row 0 without
                // a count check, so an accepted DataSet must carry that second table with a row.
                objCustomGridInfo.TotalRecordCount = RenreBex.Common.Utility.ToInt(dsResults.Tables[1].Rows[0][0]);
            }
            return objCustomGridInfo;
        }/// <summary>
        /// Save and Update Dealer CMS pages and blocks 
        /// </summary>
        /// <param name="objInfo"></param>
        /// <returns></returns>
        public BO.DealerPortal.Website SaveAndUpdateDealerPageandBlock(RenreBex.BO.DealerPortal.Website objInfo, Int32 typeID, Int32 userId)
        {
            // Returns the saved record as the data layer sends it back, or null when
            // ValidateDataSet rejects the result.
            BO.DealerPortal.Website obj = null;

            // The whole page or block, with its content, menu, slider and post links, travels as
            // one XML string. typeID and userId are passed as separate arguments.
            string xml = SerializeDealerCMSInfoToXml(objInfo);
            DataSet dsResults = objManager.SaveAndUpdateDealerPageandBlock(xml, typeID, userId);

            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                // The saved row is read from the second table, not the first. Row 0 is read
                // without a count check, so an accepted result must hold at least two tables with
                // a row in the second.
                DataTable dt = dsResults.Tables[1];
                BO.CDataRow row = null;

                row = new BO.CDataRow(dt.Rows[0]);
                obj = new RenreBex.BO.DealerPortal.Website(row);
                obj.CMSinformation = new BO.CMS.Information(row);
            }
            return obj;
        }
        /// <summary>
        /// Serialize Dealerer CMS Info into XML String
        /// </summary>
        /// <param name="CMSInfo"></param>
        /// <returns></returns>
        private string SerializeDealerCMSInfoToXml(RenreBex.BO.DealerPortal.Website CMSInfo)
        {
            // Builds a single CMSInfo element for the data layer, or an empty string when the
            // input is null.
            StringBuilder objXml = new StringBuilder();

            // Only the outer object is checked for null. CMSinformation is read without a check,
            // so it must be set whenever CMSInfo is non-null.
            if (CMSInfo != null)
            {
                objXml.AppendFormat("<CMSInfo>");
                objXml.AppendFormat("<PageID>{0}</PageID>", CMSInfo.CMSinformation.ID);
                objXml.AppendFormat("<ContentTypeID>{0}</ContentTypeID>", CMSInfo.CMSinformation.ContentTypeID);
                // Title and Url are optional. A null value leaves the element out entirely; it
                // does not write an empty tag.
                if (CMSInfo.CMSinformation.Title != null)
                {
                    objXml.AppendFormat("<Title>{0}</Title>", RenreBex.Common.Utility.HtmlEncoderReplace(CMSInfo.CMSinformation.Title));
                }
                if (CMSInfo.CMSinformation.Url != null)
                {
                    objXml.AppendFormat("<Url>{0}</Url>", RenreBex.Common.Utility.HtmlEncoderReplace(CMSInfo.CMSinformation.Url));
                }
                // A bool is written with its default text, True or False. The form and template
                // serializers below write 1 or 0 for the same flag.
                objXml.AppendFormat("<IsActive>{0}</IsActive>", CMSInfo.CMSinformation.IsActive);
                // Value has no null check. AppendFormat renders a null argument as an empty
                // string, so what arrives for a null value depends on what WebHtmlEncode returns.
                objXml.AppendFormat("<Value>{0}</Value>", RenreBex.Common.Utility.WebHtmlEncode(CMSInfo.CMSinformation.Value));
                if (CMSInfo.CMSinformation.Content != null)
                {
                    // Content fields are emitted only when a Content object is attached.
                    // ContentID, ProductID and CategoryID are then written even when they are
                    // zero.
                    objXml.AppendFormat("<ContentID>{0}</ContentID>", CMSInfo.CMSinformation.Content.ID);
                    objXml.AppendFormat("<ProductID>{0}</ProductID>", CMSInfo.CMSinformation.Content.ProductID);
                    objXml.AppendFormat("<CategoryID>{0}</CategoryID>", CMSInfo.CMSinformation.Content.CategoryID);
                    if (CMSInfo.CMSinformation.Content.Images != null)
                    {
                        objXml.AppendFormat("<Images>{0}</Images>", RenreBex.Common.Utility.WebHtmlEncode(CMSInfo.CMSinformation.Content.Images));
                    }
                    // SecurityElement.Escape turns less-than, greater-than, ampersand, quote and
                    // apostrophe into entities and returns null for null input. A null description
                    // therefore yields an empty Description element.
                    objXml.AppendFormat("<Description>{0}</Description>", SecurityElement.Escape(CMSInfo.CMSinformation.Content.Description));
                }
                if (CMSInfo.CMSinformation.Menu != null)
                {



                    // Menu link fields are written as flat children of CMSInfo, not inside a
                    // nested Menu element, and only when a Menu object is attached.
                    objXml.AppendFormat("<MenuID>{0}</MenuID>", CMSInfo.CMSinformation.Menu.ID);
                    objXml.AppendFormat("<ParentID>{0}</ParentID>", CMSInfo.CMSinformation.Menu.ParentID);
                    objXml.AppendFormat("<MenuType>{0}</MenuType>", CMSInfo.CMSinformation.Menu.MenuType);
                }
                if (CMSInfo.CMSinformation.ContentSlider != null)
                {
                    // Each linked slider becomes its own Slider element holding only its ID. For
                    // sliders 3 and 7 the output is two Slider elements, the first wrapping
                    // SliderID 3 and the second SliderID 7. An empty array writes nothing.
                    for (int slider = 0; slider < CMSInfo.CMSinformation.ContentSlider.Length; slider++)
                    {
                        objXml.AppendFormat("<Slider>");
                        objXml.AppendFormat("<SliderID>{0}</SliderID>", CMSInfo.CMSinformation.ContentSlider[slider].ID);
                        objXml.AppendFormat("</Slider>");
                    }
                }
                if (CMSInfo.CMSinformation.ContentPost != null)
                {
                    // Posts follow the same pattern as sliders: one Post element per linked item,
                    // carrying only PostID.
                    for (int post = 0; post < CMSInfo.CMSinformation.ContentPost.Length; post++)
                    {
                        objXml.AppendFormat("<Post>");
                        objXml.AppendFormat("<PostID>{0}</PostID>", CMSInfo.CMSinformation.ContentPost[post].ID);
                        objXml.AppendFormat("</Post>");
                    }
                }
                // WebSiteID comes from the outer Website object, not from CMSinformation, and is
                // the last child before the closing tag.
                objXml.AppendFormat("<WebSiteID>{0}</WebSiteID>", CMSInfo.ID);
                objXml.AppendFormat("</CMSInfo>");
            }
            return objXml.ToString();
        }
        /// <summary>
        /// Delete Dealer Page
        /// </summary>
        /// <param name="pageID"></param>
        /// <returns></returns>
        public RenreBex.BO.DealerPortal.Website DeleteDealerPage(Int32 pageID, int WebsiteId, Int32 userId)
        {
            // On success the result carries only resultId, taken from the first cell of the first
            // table. The data layer defines what that number means.
            BO.DealerPortal.Website obj = null;

            DataSet dsResults = objManager.DeleteDealerPage(pageID, WebsiteId, userId);

            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                obj = new BO.DealerPortal.Website() { resultId = RenreBex.Common.Utility.ToInt(dsResults.Tables[0].Rows[0][0]) };
            }
            return obj;
        }
        /// <summary>
        /// Get Dealer Page ByID
        /// </summary>
        /// <param name="pageID"></param>
        /// <returns></returns>
        public RenreBex.BO.DealerPortal.Website GetDealerPageByID(Int32 pageID, int WebsiteId, int userId, string filter)
        {
            // Only the first row of the first table is mapped, and only into Website fields. No
            // CMS Information is attached here, unlike the save and list methods for pages.
            BO.DealerPortal.Website obj = null;

            DataSet dsResults = objManager.GetDealerPageByID(pageID, WebsiteId, userId, filter);

            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                DataTable dt = dsResults.Tables[0];
                BO.CDataRow row = null;

                row = new BO.CDataRow(dt.Rows[0]);
                obj = new BO.DealerPortal.Website(row);
            }
            return obj;
        }
        /// <summary>
        /// Get All Cms Dealer blocks By Page  ID
        /// </summary>
        /// <param name="pageID"></param>
        /// <param name="WebsiteId"></param>
        /// <param name="objPage"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RenreBex.BO.CustomGrid GetDealerBlocksByPageID(Int32 pageID, int WebsiteId, RenreBex.BO.PageingSorting objPage, int userId, string filter)
        {
            // Block grid: same flow as the page grid, with a pageID in place of a typeID sent to
            // the data layer.
            RenreBex.BO.CustomGrid objCustomGridInfo = null;
            DataSet dsResults = objManager.GetDealerBlocksByPageID(pageID, WebsiteId, objPage, userId, filter);
            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                objCustomGridInfo = new BO.CustomGrid();
                DataTable dt = dsResults.Tables[0];
                Int32 rowsCount = dt.Rows.Count;
                RenreBex.BO.DealerPortal.Website[] objInfo = new RenreBex.BO.DealerPortal.Website[rowsCount];

                BO.CDataRow row = null;
                for (int count = 0; count < rowsCount; count++)
                {
                    // Rows here map only to Website. CMSinformation is left as Website's row
                    // constructor sets it, so callers must not expect the separately built
                    // Information object the page grid adds.
                    row = new BO.CDataRow(dt.Rows[count]);
                    objInfo[count] = new BO.DealerPortal.Website(row);


                }
                objCustomGridInfo.Website = objInfo;
                // As in the page grid, the total count is read from the first cell of the second
                // table, independent of how many block rows were returned.
                objCustomGridInfo.TotalRecordCount = RenreBex.Common.Utility.ToInt(dsResults.Tables[1].Rows[0][0]);
            }
            return objCustomGridInfo;
        }
        /// <summary>
        /// Update Dealer Page IsActive Status By ID
        /// </summary>
        /// <param name="pageID"></param>
        /// <param name="IsActive"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public String UpdateDealerPageIsActiveStatusByID(Int32 pageID, int WebsiteId, Boolean IsActive, Int32 userid)
        {
            // Pass-through: the status string from the data layer is returned unchanged, with no
            // DataSet check.
            return objManager.UpdateDealerPageIsActiveStatusByID(pageID, WebsiteId, IsActive, userid);
        }
        /// <summary>
        /// Get Dealer Block ByID
        /// </summary>
        /// <param name="blockID"></param>
        /// <returns></returns>
        public RenreBex.BO.DealerPortal.Website GetDealerBlockByID(Int32 blockID, int WebsiteId, int userId, string filter)
        {
            // Mirrors GetDealerPageByID: first row only, mapped into Website fields, with no
            // separate Information object attached.
            BO.DealerPortal.Website obj = null;

            DataSet dsResults = objManager.GetDealerBlockByID(blockID, WebsiteId, userId, filter);

            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                DataTable dt = dsResults.Tables[0];
                BO.CDataRow row = null;

                row = new BO.CDataRow(dt.Rows[0]);
                obj = new BO.DealerPortal.Website(row);
            }
            return obj;
        }
        /// <summary>
        /// Add Dealer Products To The CMS
        /// </summary>
        /// <param name="objpro"></param>
        /// <param name="contentID"></param>
        /// <param name="title"></param>
        /// <param name="userId"></param>
        public BO.DealerPortal.Website AddDealerProductsToCMS(RenreBex.BO.DealerPortal.Website objpro, Int32 contentID, string title, Int32 userId)
        {
            // Only product IDs and objpro.ID reach the data layer; the other fields of each
            // Product are not sent.
            RenreBex.BO.DealerPortal.Website obj = null;

            // objpro.CMSinformation.Content must be set. Its Products array may be null, which
            // serializes to an empty string.
            string productIDs = SerializeProductsfordealer(objpro.CMSinformation.Content.Products, objpro.ID);

            DataSet dsResults = objManager.AddDealerProductsToCMS(productIDs, contentID, title, userId);

            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                // The result carries only the content ID from the first cell of the first table.
                // It is wrapped in fresh Information and Content objects so callers read it at the
                // same path they sent it on.
                obj = new RenreBex.BO.DealerPortal.Website() { CMSinformation = new BO.CMS.Information() };
                obj.CMSinformation.Content = new BO.CMS.Content() { ID = RenreBex.Common.Utility.ToInt(dsResults.Tables[0].Rows[0][0]) };
            }
            return obj;
        }
        /// <summary>
        /// Serialize products for dealer
        /// </summary>
        /// <param name="objPro"></param>
        /// <param name="websiteid"></param>
        /// <returns></returns>
        private string SerializeProductsfordealer(RenreBex.BO.Product[] objPro, int websiteid)
        {
            // Produces sibling Product elements with no root element, each repeating the same
            // website ID. For product IDs 11 and 12 on website 4, there are two Product elements,
            // both with WebsiteId 4.
            StringBuilder objXml = new StringBuilder();
            if (objPro != null)
            {
                for (int count = 0; count < objPro.Length; count++)
                {
                    objXml.AppendFormat("<Product>");
                    objXml.AppendFormat("<ID>{0}</ID>", objPro[count].ID);
                    objXml.AppendFormat("<WebsiteId>{0}</WebsiteId>", websiteid);
                    objXml.AppendFormat("</Product>");

                }
            }
            // A null array and an empty array both give an empty string.
            return objXml.ToString();
        }
        /// <summary>
        /// Get Dealear Productsfor Search For TheCMS
        /// </summary>
        /// <param name="typename"></param>
        /// <param name="typeValue"></param>
        /// <param name="searchText"></param>
        /// <returns></returns>
        public RenreBex.BO.Product[] GetDealerProductSearchForCMS(string typename, string typeValue, string searchText, int _userId, int blockID, int WebsiteId, string filter)
        {
            // The search itself runs in the data layer. This method merges the rows it returns
            // into one Product per ID, picks a description from attributes, then filters
            // attributes by typeValue.
            RenreBex.BO.Product[] objPro = null;
            DataSet dsResults = objManager.GetDealerProductSearchForCMS(typename, typeValue, searchText, _userId, blockID, WebsiteId, filter);
            
            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                DataTable dt = dsResults.Tables[0];
                Int32 rowCount = dt.Rows.Count;

                RenreBex.BO.CDataRow row = null;

                objPro = new BO.Product[rowCount];
                for (int count = 0; count < rowCount; count++)
                {
                    // Each row carries one product with one attribute and one supplier. A product
                    // with three attributes therefore arrives as three rows sharing the same ID.
                    row = new RenreBex.BO.CDataRow(dt.Rows[count]);
                    objPro[count] = new BO.Product(row);
                    objPro[count].ProductAttribute = new RenreBex.BO.ProductAttribute(row);
                    objPro[count].Suplier = new RenreBex.BO.Supplier(row);
                }

                List<BO.Product> objproducts = new List<BO.Product>();
                // Grouping by ID folds those rows into one Product. ItemNo comes from the group's
                // first row, while every row's attribute and supplier are kept as lists. Rows for
                // product 5 with attributes A, B and C become one Product 5 holding three
                // attributes and three supplier entries.
                var _results = from x in objPro
                               group x by new { x.ID } into unique
                              
                               select new BO.Product
                               {
                                   ID = unique.Key.ID,
                                   ItemNo = unique.Select(x => x.ItemNo).FirstOrDefault(),

                                   ProductAttributes = unique.Select(y => y.ProductAttribute).ToList(),
                                   lstSupplier = unique.Select(y => y.Suplier).ToList()

                               };
                // GroupBy keeps groups in the order each ID first appears, so the merged list
                // follows the data layer's row order.
                objproducts.AddRange(_results);

                // objPro now holds the grouped objects. The list and the array refer to the same
                // Product instances, so changes made through one are seen through the other.
                objPro = objproducts.ToArray();

                
                foreach (RenreBex.BO.Product pr in objPro)
                {
                        // IDs are unique after grouping, so this lookup finds the same object as
                        // pr. The attribute list read through item is the one that is replaced at
                        // the end of this iteration.
                        BO.Product item=  objproducts.Where(x => x.ID == pr.ID).FirstOrDefault();
                        if (item.ProductAttributes != null)
                        {
                            // Description precedence: a non-empty Short_Description wins. If that
                            // attribute exists but is empty, a non-empty Description is used. Only
                            // the first attribute with each name is consulted.
                            if (item.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() != null)
                            {

                                if (!string.IsNullOrEmpty(item.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue))
                                {
                                    pr.Description = item.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue; 
                                }
                                else if (item.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                {
                                 
                                    if (!string.IsNullOrEmpty(item.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                    {
                                        pr.Description = item.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue; 
                                    }
                                }
                            }

                            // Covers the case the block above skips: no attribute named
                            // Short_Description at all. A non-empty Description is then used. With
                            // neither, Description keeps the grouped object's value.
                            if (item.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() == null)
                            {
                              
                                if (item.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                {
                                    if (!string.IsNullOrEmpty(item.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                    {
                                        pr.Description = item.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue; 
                                    }
                                }
                            }
                        }
                        // Runs after the description is chosen, so the description can come from
                        // an attribute this filter removes. Only attributes whose Id equals
                        // typeValue converted by Utility.ToInt are kept.
                        pr.ProductAttributes = item.ProductAttributes.Where(x => x.Id == RenreBex.Common.Utility.ToInt(typeValue)).ToList();
                }

            }
            if (objPro != null)
            {
             // For the two item-number search types, every grouped product is returned even with
             // no attributes left. For any other typename, products whose attributes were all
             // filtered out are dropped. With typeValue 9, a product with attributes 9 and 12
             // keeps only 9, and one with only 12 is removed.
             if(typename == "Catalog ItemNo" || typename == "Supplier PartNo")
             {
                 objPro = objPro.ToArray();
             }
             else
             {
                 objPro = objPro.Where(x => x.ProductAttributes.Count != 0).ToArray();
            }
            }
             // Null when the data layer result was rejected. Otherwise an array, possibly empty
             // after the attribute filter.
             return objPro;
        }
        /// <summary>
        /// Update Dealer Block IsActive Status By ID
        /// </summary>
        /// <param name="blockID"></param>
        /// <param name="IsActive"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public String UpdateDealerBlockIsActiveStatusbyID(Int32 blockID, Int32 WebsiteId, Boolean IsActive, Int32 userid)
        {
            // Pass-through of the block status string, with the same argument order the data layer
            // takes.
            return objManager.UpdateDealerBlockIsActiveStatusbyID(blockID, WebsiteId, IsActive, userid);
        }
        /// <summary>
        /// Page And Block Dealer Sort Order
        /// </summary>
        /// <param name="objsort"></param>
        /// <param name="typeID"></param>
        public RenreBex.BO.DealerPortal.Website PageAndBlockDealerSortOrder(RenreBex.BO.CustomGrid objsort, Int32 typeID,int WebsiteId)
        {
            // objsort.Website lists the items to reorder and must be non-null, as must each item's
            // CMSinformation.
            RenreBex.BO.DealerPortal.Website obj = null;
            // Only each item's CMSinformation.ID is sent, in array order. The sequence of elements
            // is therefore the only ordering information passed to the data layer.
            string xml = SerializeCMSIDObject(objsort.Website);
            DataSet dsResults = objManager.PageAndBlockDealerSortOrder(xml, typeID, WebsiteId);

            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                obj = new RenreBex.BO.DealerPortal.Website();
                // The result is the first cell of the first table, exposed as CMSinformation.ID on
                // a new Website.
                obj.CMSinformation = new BO.CMS.Information() { ID = RenreBex.Common.Utility.ToInt(dsResults.Tables[0].Rows[0][0]) };
            }

            return obj;

        }
        /// <summary>
        /// Serialize CMS ID Object
        /// </summary>
        /// <param name="objInfo"></param>
        /// <returns></returns>
        private string SerializeCMSIDObject(RenreBex.BO.DealerPortal.Website[] objInfo)
        {
            StringBuilder objXml = new StringBuilder();
            // Has no null guard, unlike the other collection serializers. IDs 8, 3 and 5 become
            // three CMSSortOrder elements in that order, and an empty array yields an empty
            // string.
            for (int count = 0; count < objInfo.Length; count++)
            {
                objXml.AppendFormat("<CMSSortOrder>");
                objXml.AppendFormat("<CMSID>{0}</CMSID>", objInfo[count].CMSinformation.ID);
                objXml.AppendFormat("</CMSSortOrder>");
            }
            return objXml.ToString();
        }
        /// <summary>
        /// Get Dealer Products For Advanced Search By CategoryId
        /// </summary>
        /// <param name="CategoryId"></param>
        /// <returns></returns>
        public RenreBex.BO.Product[] GetDealerProductsforAdvancedSearchByCategoryId(RenreBex.BO.Product CategoryId, Int32 selectionID, int ProductID, int WebsiteId)
        {
            RenreBex.BO.Product[] objProduct = null;
            // Only the Categories of the passed product are used for the query. selectionID,
            // ProductID and WebsiteId go to the data layer as plain arguments.
            string xml = SerializeCategories(CategoryId.Categories);
            DataSet dsResults = objManager.GetDealerProductsforAdvancedSearchByCategoryId(xml,selectionID, ProductID, WebsiteId);
            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                DataTable dt = dsResults.Tables[0];
                Int32 rowCount = dt.Rows.Count;

                RenreBex.BO.CDataRow row = null;
                objProduct = new BO.Product[rowCount];
                for (int count = 0; count < rowCount; count++)
                {
                    // As in the search method, each row holds one product, one supplier and one
                    // attribute, so a product can span several rows.
                    row = new BO.CDataRow(dt.Rows[count]);
                    objProduct[count] = new BO.Product(row);
                    objProduct[count].Suplier = new BO.Supplier(row);
                    objProduct[count].ProductAttribute = new RenreBex.BO.ProductAttribute(row);
                }

                List<BO.Product> objproducts = new List<BO.Product>();
                // Same grouping as the search method, except Description is also taken from the
                // group's first row. No description fallback or attribute filter follows, so each
                // Product keeps every attribute and supplier row.
                var _results = from x in objProduct
                               group x by new { x.ID } into unique
                               select new BO.Product
                               {
                                   ID = unique.Key.ID,
                                   ItemNo = unique.Select(x => x.ItemNo).FirstOrDefault(),
                                   Description = unique.Select(x => x.Description).FirstOrDefault(),

                                   ProductAttributes = unique.Select(c => c.ProductAttribute).ToList(),
                                   lstSupplier = unique.Select(y => y.Suplier).ToList()

                               };
                objproducts.AddRange(_results);

                objProduct = objproducts.ToArray();
            }

            return objProduct;
        }

        /// <summary>
        /// Serialize The Categories
        /// </summary>
        /// <param name="objcat"></param>
        /// <returns></returns>
        private string SerializeCategories(RenreBex.BO.Category[] objcat)
        {
            // A null array gives an empty string. Otherwise there is one Category element per
            // entry, each holding only its ID, with no root element.
            StringBuilder objXml = new StringBuilder();
            if (objcat != null)
            {
                for (int count = 0; count < objcat.Length; count++)
                {
                    objXml.AppendFormat("<Category>");
                    objXml.AppendFormat("<ID>{0}</ID>", objcat[count].ID);
                    objXml.AppendFormat("</Category>");

                }
            }
            return objXml.ToString();
        }

        /// <summary>
        /// Delete Dealer Block
        /// </summary>
        /// <param name="blockID"></param>
        /// <returns></returns>
        public BO.DealerPortal.Website DeleteDealerBlock(Int32 blockID, int WebsiteId, Int32 userId)
        {
            // Same shape as DeleteDealerPage: on success only resultId is set, from the first cell
            // of the first table.
            BO.DealerPortal.Website obj = null;

            DataSet dsResults = objManager.DeleteDealerBlock(blockID, WebsiteId, userId);

            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                obj = new BO.DealerPortal.Website() { resultId = RenreBex.Common.Utility.ToInt(dsResults.Tables[0].Rows[0][0]) };
            }
            return obj;
        }
        /// <summary>
        /// Dealer Menu Search
        /// </summary>
        /// <param name="typeID"></param>
        /// <param name="objPage"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public RenreBex.BO.CustomGrid GetDealerMenuByTypeID(Int32 typeID, int parentMenuId, int WebSiteId, RenreBex.BO.PageingSorting objPage, Int32 userId, string filter)
        {
            // parentMenuId is only passed through. This method does no filtering by parent itself.
            RenreBex.BO.CustomGrid objCustomGridInfo = null;
            DataSet dsResults = objManager.GetDealerMenuByTypeID(typeID, parentMenuId, WebSiteId, objPage, userId, filter);
            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                objCustomGridInfo = new BO.CustomGrid();
                DataTable dt = dsResults.Tables[0];
                Int32 rowsCount = dt.Rows.Count;
                RenreBex.BO.DealerPortal.Website[] objInfo = new RenreBex.BO.DealerPortal.Website[rowsCount];

                BO.CDataRow row = null;
                for (int count = 0; count < rowsCount; count++)
                {
                    row = new BO.CDataRow(dt.Rows[count]);
                    objInfo[count] = new BO.DealerPortal.Website(row);
                    // Menu data goes to Website.Menu. The menu serializer below reads
                    // CMSinformation.Menu instead, so a grid item cannot be sent back to save
                    // unchanged.
                    objInfo[count].Menu = new BO.CMS.Menu(row);
                }
                objCustomGridInfo.Website = objInfo;
                // Total count comes from the first cell of the second table, as in the other
                // grids.
                objCustomGridInfo.TotalRecordCount = RenreBex.Common.Utility.ToInt(dsResults.Tables[1].Rows[0][0]);
            }
            return objCustomGridInfo;
        }
        /// <summary>
        /// Dealer MenuBy ID
        /// </summary>
        /// <param name="menuID"></param>
        /// <returns></returns>
        public RenreBex.BO.DealerPortal.Website GetDealerMenuByID(Int32 menuID, int WebsiteID, int userId, string filter)
        {
            // First row only, mapped into Website fields; no Menu object is attached separately.
            BO.DealerPortal.Website obj = null;

            DataSet dsResults = objManager.GetDealerMenuByID(menuID, WebsiteID, userId, filter);

            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                DataTable dt = dsResults.Tables[0];
                BO.CDataRow row = null;

                row = new BO.CDataRow(dt.Rows[0]);
                obj = new BO.DealerPortal.Website(row);
            }
            return obj;
        }
        public RenreBex.BO.DealerPortal.Website GetAlldealerParentMenus(int websiteId)
        {
            // Unlike the other readers, menus go into Website.Menus as an array, and no total
            // count is read.
            BO.DealerPortal.Website objWebsiteCMS = null;
            DataSet dsResults = objManager.GetAlldealerParentMenus(websiteId);
            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                objWebsiteCMS = new BO.DealerPortal.Website(); 
                DataTable dt = dsResults.Tables[0];
                int RowCount = dt.Rows.Count;
                // One Menu per row of the first table. If that table has no rows, Menus is an
                // empty array, not null.
                BO.CMS.Menu[] objlist = new BO.CMS.Menu[RowCount];
                BO.CDataRow row = null;
                for (int count = 0; count < RowCount; count++)
                {
                    row = new BO.CDataRow(dt.Rows[count]);
                    objlist[count] = new BO.CMS.Menu(row);
                }
                objWebsiteCMS.Menus = objlist;
            }
            return objWebsiteCMS;
        }

        /// <summary>
        /// Save And Update Dealer Menu Items
        /// </summary>
        /// <param name="ObjCMSMenu"></param>
        /// <param name="UserId"></param>
        public BO.DealerPortal.Website SaveAndUpdateDealerMenuItems(RenreBex.BO.DealerPortal.Website ObjCMSMenu, Int32 UserId)
        {
            BO.DealerPortal.Website menuObj = null;

            // ObjCMSMenu and its CMSinformation.Menu must be set, because the serializer reads
            // them without checks.
            string xml = SerializeDealerMenuToXml(ObjCMSMenu);
            DataSet dsResults = objManager.SaveAndUpdateDealerMenuItems(xml, UserId);
            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                DataTable dt = dsResults.Tables[0];
                BO.CDataRow row = null;

                // Reads the first table, unlike SaveAndUpdateDealerPageandBlock, which reads the
                // saved row from the second.
                row = new BO.CDataRow(dt.Rows[0]);

                menuObj = new BO.DealerPortal.Website(row);
            }
            return menuObj;
        }
        /// <summary>
        /// Serialize Dealer Menu To Xml
        /// </summary>
        /// <param name="ObjCMSMenu"></param>
        /// <returns></returns>
        private string SerializeDealerMenuToXml(RenreBex.BO.DealerPortal.Website ObjCMSMenu)
        {
            // A WebSite root with its ID wraps one Menu element. TypeID is filled from
            // Menu.MenuType and PageID from CMSinformation.ID, so element names do not match
            // property names.
            StringBuilder objXml = new StringBuilder();
            objXml.AppendFormat("<WebSite>");
            objXml.AppendFormat("<ID>{0}</ID>", ObjCMSMenu.ID);
                objXml.AppendFormat("<Menu>");
                objXml.AppendFormat("<ID>{0}</ID>", ObjCMSMenu.CMSinformation.Menu.ID);
                objXml.AppendFormat("<TypeID>{0}</TypeID>", ObjCMSMenu.CMSinformation.Menu.MenuType);
                objXml.AppendFormat("<PageID>{0}</PageID>", ObjCMSMenu.CMSinformation.ID);
                // Title is always written. SecurityElement.Escape returns null for a null title,
                // which yields an empty Title element, while a null Url leaves the Url element
                // out.
                objXml.AppendFormat("<Title>{0}</Title>", SecurityElement.Escape(ObjCMSMenu.CMSinformation.Menu.Title));
                if (ObjCMSMenu.CMSinformation.Menu.URL != null)
                {
                    objXml.AppendFormat("<Url>{0}</Url>", RenreBex.Common.Utility.HtmlEncoderReplace(ObjCMSMenu.CMSinformation.Menu.URL));
                }
                // IsActive is written as True or False here, not 1 or 0.
                objXml.AppendFormat("<IsActive>{0}</IsActive>", ObjCMSMenu.CMSinformation.Menu.IsActive);
                objXml.AppendFormat("<ParentMenuID>{0}</ParentMenuID>", ObjCMSMenu.CMSinformation.Menu.ParentID);
                objXml.AppendFormat("</Menu>");
            objXml.AppendFormat("</WebSite>");
            return objXml.ToString();
        }
        /// <summary>
        /// Update Dealer Menu IsActive Status By ID
        /// </summary>
        /// <param name="menuID"></param>
        /// <param name="IsActive"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public String UpdateDealerMenuIsActiveStatusByID(Int32 menuID, Boolean IsActive, Int32 userid, int WebsiteId)
        {
            // Pass-through. WebsiteId comes last here, after userid, unlike the page and block
            // status methods; the call keeps this same order for the data layer.
            return objManager.UpdateDealerMenuIsActiveStatusByID(menuID, IsActive, userid, WebsiteId);
        }
        /// <summary>
        /// Delete Dealer Menu
        /// </summary>
        /// <param name="menuID"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public String DeleteDealerMenu(Int32 menuID, Int32 userId, int WebsiteId)
        {
            // Pass-through returning the data layer's string. This is unlike the page, block and
            // template deletes, which wrap resultId in a Website.
            return objManager.DeleteDealerMenu(menuID, userId, WebsiteId);
        }
        /// <summary>
        /// Save And Update Dealer Form
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <param name="userId"></param>
        /// <param name="templateid"></param>
        /// <returns></returns>
        public RenreBex.BO.DealerPortal.Website SaveAndUpdateDealerForm(RenreBex.BO.DealerPortal.Website objWebsite, Int32 userId, Int32 templateid)
        {
            BO.DealerPortal.Website obj = null;
            // templateid is not read from objWebsite. It is written into the XML as TemplateID, so
            // the caller chooses it separately.
            string xml = SerializeCMSFormToXml(objWebsite, templateid);
            DataSet dsResults = objManager.SaveAndUpdateDealerForm(xml, userId);

            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                DataTable dt = dsResults.Tables[0];
                BO.CDataRow row = null;

                row = new BO.CDataRow(dt.Rows[0]);
                // The saved row is read from the first table and mapped into both Website and CMS
                // Information.
                obj = new BO.DealerPortal.Website(row);
                obj.CMSinformation = new BO.CMS.Information(row);
            }
            return obj;
        }
        /// <summary>
        /// Serialize CMS Form To XML
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <param name="templateid"></param>
        /// <returns></returns>
        private string SerializeCMSFormToXml(RenreBex.BO.DealerPortal.Website objWebsite, Int32 templateid)
        {
            // Guarded only on CMSinformation. objWebsite must be non-null, a null CMSinformation
            // gives an empty string, and Form must be set whenever CMSinformation is.
            StringBuilder objXml = new StringBuilder();

            if (objWebsite.CMSinformation != null)
            {
                objXml.AppendFormat("<Website>");
                objXml.AppendFormat("<ID>{0}</ID>", objWebsite.ID);
                objXml.AppendFormat("<CMSinformation>");
                objXml.AppendFormat("<FormID>{0}</FormID>", objWebsite.CMSinformation.ID);
              
                // Text fields go through SecurityElement.Escape, so markup characters become
                // entities and a null value yields an empty element.
                objXml.AppendFormat("<Title>{0}</Title>", SecurityElement.Escape(objWebsite.CMSinformation.Title));
                objXml.AppendFormat("<Description>{0}</Description>", SecurityElement.Escape(objWebsite.CMSinformation.Description));

                objXml.AppendFormat("<SendMail>{0}</SendMail>", objWebsite.CMSinformation.Form.SendMail);
                objXml.AppendFormat("<Message>{0}</Message>", SecurityElement.Escape(objWebsite.CMSinformation.Form.Message));
                // HTML is encoded with WebHtmlEncode rather than SecurityElement.Escape, so it
                // follows whatever rules that helper applies.
                objXml.AppendFormat("<HTML>{0}</HTML>", RenreBex.Common.Utility.WebHtmlEncode(objWebsite.CMSinformation.Form.HTML));
                // IsActive is written as 1 or 0, so true becomes 1, matching the email template
                // serializer but not the page or menu serializers.
                objXml.AppendFormat("<IsActive>{0}</IsActive>", objWebsite.CMSinformation.Form.IsActive ? 1 : 0);
                objXml.AppendFormat("<TemplateID>{0}</TemplateID>", templateid);
                objXml.AppendFormat("</CMSinformation>");
                objXml.AppendFormat("</Website>");
            }
            return objXml.ToString();
        }
        /// <summary>
        /// Get All Dealer Form
        /// </summary>
        /// <param name="objPage"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public RenreBex.BO.CustomGrid GetAllDealerForm(RenreBex.BO.PageingSorting objPage, int websiteId, Int32 userId, string filter)
        {
            // Form grid: same flow as the page grid, with websiteId and filter passed to the data
            // layer.
            RenreBex.BO.CustomGrid objCustomGridInfo = null;
            DataSet dsResults = objManager.GetAllDealerForm(objPage, websiteId, userId, filter);
            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                objCustomGridInfo = new BO.CustomGrid();
                DataTable dt = dsResults.Tables[0];
                Int32 rowsCount = dt.Rows.Count;
                RenreBex.BO.DealerPortal.Website[] objInfo = new RenreBex.BO.DealerPortal.Website[rowsCount];

                BO.CDataRow row = null;
                for (int count = 0; count < rowsCount; count++)
                {
                    row = new BO.CDataRow(dt.Rows[count]);
                    objInfo[count] = new BO.DealerPortal.Website(row);
                    objInfo[count].CMSinformation = new BO.CMS.Information(row);
                }
                objCustomGridInfo.Website = objInfo;
                // Total count from the first cell of the second table, independent of the number
                // of form rows returned.
                objCustomGridInfo.TotalRecordCount = RenreBex.Common.Utility.ToInt(dsResults.Tables[1].Rows[0][0]);
            }
            return objCustomGridInfo;
        }
        /// <summary>
        /// Update Dealer Form IsActive Status By ID
        /// </summary>
        /// <param name="formID"></param>
        /// <param name="IsActive"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public String UpdateDealerFormIsActiveStatusByID(Int32 websiteID, Int32 formID, Boolean IsActive, Int32 userid)
        {
            // Pass-through. websiteID is the first argument here, ahead of formID.
            return objManager.UpdateDealerFormIsActiveStatusByID(websiteID, formID, IsActive, userid);
        }
        /// <summary>
        /// Delete Dealer Form
        /// </summary>
        /// <param name="formID"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public String DeleteDealerForm(Int32 websiteID, Int32 formID, Int32 userId)
        {
            // Pass-through returning the data layer's string, with websiteID first as in the form
            // status method.
            return objManager.DeleteDealerForm(websiteID, formID, userId);
        }
        /// <summary>
        /// Get Dealer Form ByID
        /// </summary>
        /// <param name="formID"></param>
        /// <returns></returns>
        public RenreBex.BO.DealerPortal.Website GetDealerFormByID(int websiteID, Int32 formID, int userId, string filter)
        {
            // First row only, mapped into both Website and CMS Information, unlike the page and
            // block readers.
            BO.DealerPortal.Website obj = null;

            DataSet dsResults = objManager.GetDealerFormByID(websiteID, formID, userId, filter);

            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                DataTable dt = dsResults.Tables[0];
                BO.CDataRow row = null;

                row = new BO.CDataRow(dt.Rows[0]);
                obj = new BO.DealerPortal.Website(row);
                obj.CMSinformation = new BO.CMS.Information(row);

            }
            return obj;
        }
        /// <summary>
        /// Get All Dealer Email Template
        /// </summary>
        /// <param name="objPage"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public RenreBex.BO.CustomGrid GetAllDealerEmailTemplate(RenreBex.BO.PageingSorting objPage, Int32 userId, string filter, int websiteid)
        {
            // Template grid: filter comes before websiteid in this signature, and that order is
            // kept for the data layer.
            RenreBex.BO.CustomGrid objCustomGridInfo = null;
            DataSet dsResults = objManager.GetAllDealerEmailTemplate(objPage, userId, filter, websiteid);
            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                objCustomGridInfo = new BO.CustomGrid();
                DataTable dt = dsResults.Tables[0];
                Int32 rowsCount = dt.Rows.Count;
                RenreBex.BO.DealerPortal.Website[] objInfo = new RenreBex.BO.DealerPortal.Website[rowsCount];

                BO.CDataRow row = null;
                for (int count = 0; count < rowsCount; count++)
                {
                    row = new BO.CDataRow(dt.Rows[count]);

                    objInfo[count] = new BO.DealerPortal.Website(row);
                    objInfo[count].CMSinformation = new BO.CMS.Information(row);
                }
                objCustomGridInfo.Website = objInfo;
                objCustomGridInfo.TotalRecordCount = RenreBex.Common.Utility.ToInt(dsResults.Tables[1].Rows[0][0]);
            }
            return objCustomGridInfo;
        }
        /// <summary>
        ///  Save And Update Dealer Email Template
        /// </summary>
        /// <param name="objTemplate"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public BO.DealerPortal.Website SaveAndUpdateDealerEmailTemplate(RenreBex.BO.DealerPortal.Website objTemplate, Int32 userId)
        {
            BO.DealerPortal.Website obj = null;
            // The template is flattened to one CMSInfo element before it is sent.
            string xml = SerializeDealerEmailTemplateToXml(objTemplate);
            DataSet dsResults = objManager.SaveAndUpdateDealerEmailTemplate(xml, userId);

            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                // The saved row is read from the first table and mapped into both Website and CMS
                // Information.
                DataTable dt = dsResults.Tables[0];
                BO.CDataRow row = null;

                row = new BO.CDataRow(dt.Rows[0]);
                obj = new BO.DealerPortal.Website(row);
                obj.CMSinformation = new BO.CMS.Information(row);
            }
            return obj;
        }
        /// <summary>
        /// Serialize Dealer EmailTemplate To Xml
        /// </summary>
        /// <param name="CMSTemplate"></param>
        /// <returns></returns>
        private string SerializeDealerEmailTemplateToXml(RenreBex.BO.DealerPortal.Website CMSTemplate)
        {
            StringBuilder objXml = new StringBuilder();

            // Null input gives an empty string. Otherwise CMSinformation must be set, since it is
            // read without a check.
            if (CMSTemplate != null)
            {
                objXml.AppendFormat("<CMSInfo>");
                objXml.AppendFormat("<TemplateID>{0}</TemplateID>", CMSTemplate.CMSinformation.ID);


                objXml.AppendFormat("<Name>{0}</Name>", SecurityElement.Escape(CMSTemplate.CMSinformation.Name));
                objXml.AppendFormat("<Title>{0}</Title>", SecurityElement.Escape(CMSTemplate.CMSinformation.Title));
                objXml.AppendFormat("<Value>{0}</Value>", RenreBex.Common.Utility.WebHtmlEncode(CMSTemplate.CMSinformation.Value));
                // Template is converted with ToString before escaping, so it must be non-null. Its
                // string form is what is stored.
                objXml.AppendFormat("<Template>{0}</Template>", SecurityElement.Escape(CMSTemplate.CMSinformation.Template.ToString()));
                objXml.AppendFormat("<TemplateTypeID>{0}</TemplateTypeID>", CMSTemplate.CMSinformation.TemplateTypeID);
                // WebsiteId is the outer Website ID, placed after the CMS fields.
                objXml.AppendFormat("<WebsiteId>{0}</WebsiteId>", CMSTemplate.ID);
                // IsActive is written as 1 or 0, as in the form serializer.
                objXml.AppendFormat("<IsActive>{0}</IsActive>", CMSTemplate.CMSinformation.IsActive ? 1 : 0);
                objXml.AppendFormat("</CMSInfo>");
            }
            return objXml.ToString();
        }

        /// <summary>
        /// Get Dealer EmailTemplate ByID
        /// </summary>
        /// <param name="templateID"></param>
        /// <returns></returns>
        public RenreBex.BO.DealerPortal.Website GetDealerEmailTemplateByID(Int32 templateID, int WebsiteId, int userId, string filter)
        {
            // First row only, mapped into both Website and CMS Information.
            BO.DealerPortal.Website obj = null;

            DataSet dsResults = objManager.GetDealerEmailTemplateByID(templateID, WebsiteId, userId, filter);

            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                DataTable dt = dsResults.Tables[0];
                BO.CDataRow row = null;

                row = new BO.CDataRow(dt.Rows[0]);
                obj = new RenreBex.BO.DealerPortal.Website(row);
                obj.CMSinformation = new BO.CMS.Information(row);
            }
            return obj;
        }
        /// <summary>
        /// Update Dealer EmailTemplate IsActive StatusbyID
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="IsActive"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public String UpdateDealerEmailTemplateIsActiveStatusbyID(Int32 templateID, int WebsiteId, Boolean IsActive, Int32 userid)
        {
            // Pass-through of the template status string, with WebsiteId before IsActive.
            return objManager.UpdateDealerEmailTemplateIsActiveStatusbyID(templateID, WebsiteId, IsActive, userid);
        }
        /// <summary>
        /// Delete Dealer EmailTemplate
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public BO.DealerPortal.Website DeleteDealerEmailTemplate(Int32 templateID, int WebsiteId, Int32 userId)
        {
            // On success only resultId is set, from the first cell of the first table, as in the
            // page and block deletes.
            BO.DealerPortal.Website obj = null;

            DataSet dsResults = objManager.DeleteDealerEmailTemplate(templateID, WebsiteId, userId);

            if (RenreBex.Common.Utility.ValidateDataSet(dsResults))
            {
                obj = new BO.DealerPortal.Website() { resultId = RenreBex.Common.Utility.ToInt(dsResults.Tables[0].Rows[0][0]) };
            }
            return obj;
        }
    }
}
