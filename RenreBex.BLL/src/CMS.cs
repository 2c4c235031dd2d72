using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Security;
using RenreBex.Common;
using RenreBex.DAL;
using RenreBex.BO;

namespace RenreBex.BLL
{
    public class CMS
    {
        private DAL.CMS objManager = new DAL.CMS();

        /// <summary>
        /// Table 0 holds the current page of rows and table 1 a single cell with the total count
        /// used for paging. Null is returned when the data set fails validation.
        /// </summary>
        public CustomGrid GetAllPageByTypeID(int typeID, PageingSorting objPage, int userId, string filter)
        {
            CustomGrid objResult = null;
            DataSet objDs = new DataSet();

            objDs = objManager.GetAllPageByTypeID(typeID, objPage, userId, filter);

            if (Utility.ValidateDataSet(objDs))
            {
                objResult = new CustomGrid();

                DataTable objDt = objDs.Tables[0];
                int count = objDt.Rows.Count;

                BO.CMS.Information[] objInfo = new BO.CMS.Information[count];
                CDataRow objRow = null;

                for (int i = 0;
                    i < count;
                    i++)
                {
                    objRow = new CDataRow(objDt.Rows[i]);
                    objInfo[i] = new BO.CMS.Information(objRow);
                }

                objResult.CMSInformations = objInfo;
                // Assumes the data layer always returns a second table with at least one row;
                // without it this index throws.
                objResult.TotalRecordCount = Utility.ToInt(objDs.Tables[1].Rows[0][0]);
            }
            return objResult;
        }

        /// <summary>
        /// The data layer returns the saved record in table 1, not table 0, so the index here
        /// differs from the other save methods.
        /// </summary>
        public BO.CMS.Information SaveAndUpdatePageAndBlock(BO.CMS.Information objInfo, int typeID, int userId)
        {
            BO.CMS.Information objResult = null;

            string strCMSInfo = SerializeCMSInfoToXml(objInfo);

            DataSet objDs = objManager.SaveAndUpdatePageAndBlock(strCMSInfo, typeID, userId);

            if (Utility.ValidateDataSet(objDs))
            {
                DataTable objDt = objDs.Tables[1];
                CDataRow objRow = null;

                // Only the first row is used; with an empty table 1 this throws.
                objRow = new CDataRow(objDt.Rows[0]);
                objResult = new BO.CMS.Information(objRow);
            }

            return objResult;
        }


        /// <summary>
        /// This method serialize given CMS Object into and store in XML string
        /// </summary>
        /// <param name="CMSInfo">Holds CMS Object</param>
        /// <returns>Returns generated XML</returns>
        private string SerializeCMSInfoToXml(BO.CMS.Information CMSInfo)
        {
            // A null object gives an empty string, so the data layer then receives no CMSInfo
            // element.
            StringBuilder strBuild = new StringBuilder();

            // checking weather object is null or not
            if (CMSInfo != null)
            {
                // starting xml tag
                strBuild.AppendFormat("<CMSInfo>");

                // serializing all attributes
                strBuild.AppendFormat("<PageID>{0}</PageID>", CMSInfo.ID);
                // Title and Description are escaped with SecurityElement.Escape so that characters
                // such as < or & do not break the XML, while Url, Value and Images use the Utility
                // encoders.
                strBuild.AppendFormat("<ContentTypeID>{0}</ContentTypeID>", CMSInfo.ContentTypeID);
                strBuild.AppendFormat("<Title>{0}</Title>", SecurityElement.Escape(CMSInfo.Title));
                // Url, Images and the Content, Menu, slider and post parts are written only when
                // present, so the data layer must treat a missing element as "not supplied".
                if (CMSInfo.Url != null)
                {
                    strBuild.AppendFormat("<Url>{0}</Url>", Utility.HtmlEncoderReplace(CMSInfo.Url));
                }
                strBuild.AppendFormat("<IsActive>{0}</IsActive>", CMSInfo.IsActive);
                strBuild.AppendFormat("<Value>{0}</Value>", Utility.WebHtmlEncode(CMSInfo.Value));


                if (CMSInfo.Content != null)
                {
                    strBuild.AppendFormat("<ContentID>{0}</ContentID>", CMSInfo.Content.ID);
                    strBuild.AppendFormat("<ProductID>{0}</ProductID>", CMSInfo.Content.ProductID);
                    strBuild.AppendFormat("<CategoryID>{0}</CategoryID>", CMSInfo.Content.CategoryID);

                    if (CMSInfo.Content.Images != null)
                    {
                        strBuild.AppendFormat("<Images>{0}</Images>", Utility.WebHtmlEncode(CMSInfo.Content.Images));
                    }
                    strBuild.AppendFormat("<Description>{0}</Description>", SecurityElement.Escape(CMSInfo.Content.Description));
                }


                if (CMSInfo.Menu != null)
                {
                    strBuild.AppendFormat("<MenuID>{0}</MenuID>", CMSInfo.Menu.ID);
                    strBuild.AppendFormat("<ParentID>{0}</ParentID>", CMSInfo.Menu.ParentID);

                    strBuild.AppendFormat("<MenuType>{0}</MenuType>", CMSInfo.Menu.MenuType);
                }

                if (CMSInfo.ContentSlider != null)
                {
                    // One Slider element per attached slider carrying only its ID; an empty array
                    // writes no Slider elements.
                    for (int j = 0; j < CMSInfo.ContentSlider.Length; j++)
                    {
                        strBuild.AppendFormat("<Slider>");
                        strBuild.AppendFormat("<SliderID>{0}</SliderID>", CMSInfo.ContentSlider[j].ID);
                        strBuild.AppendFormat("</Slider>");
                    }
                }

                if (CMSInfo.ContentPost != null)
                {
                    // One Post element per attached post carrying only its ID.
                    for (int k = 0; k < CMSInfo.ContentPost.Length; k++)
                    {
                        strBuild.AppendFormat("<Post>");
                        strBuild.AppendFormat("<PostID>{0}</PostID>", CMSInfo.ContentPost[k].ID);
                        strBuild.AppendFormat("</Post>");
                    }
                }

                // adding ending root tag of XML
                strBuild.AppendFormat("</CMSInfo>");
            }

            return strBuild.ToString();
        }


        /// <summary>
        /// This method gets Information by Page ID
        /// </summary>
        /// <param name="pageID">Holds Page ID</param>
        /// <returns>Returns CMS information</returns>
        public BO.CMS.Information GetPageByID(int pageID, int userId, string filter)
        {
            BO.CMS.Information objResult = null;

            DataSet objDs = objManager.GetPageByID(pageID, userId, filter);

            if (Utility.ValidateDataSet(objDs))
            {
                DataTable objDt = objDs.Tables[0];
                CDataRow objRow = null;

                // Only the first row of table 0 is read; any further rows are ignored.
                objRow = new CDataRow(objDt.Rows[0]);
                objResult = new BO.CMS.Information(objRow);
            }

            return objResult;
        }


        /// <summary>
        /// This method gets all Blocks based on page id
        /// </summary>
        /// <param name="pageID">Holds Page ID</param>
        /// <returns>Returns object as CMS Content type</returns>
        public CustomGrid GetBlocksByPageID(int pageID, PageingSorting objPage, int userId, string filter)
        {
            CustomGrid objResult = null;
            DataSet objDs = new DataSet();

            objDs = objManager.GetBlocksByPageID(pageID, objPage, userId, filter);

            if (Utility.ValidateDataSet(objDs))
            {
                objResult = new CustomGrid();

                DataTable objDt = objDs.Tables[0];
                int count = objDt.Rows.Count;

                BO.CMS.Content[] objInfo = new BO.CMS.Content[count];
                CDataRow objRow = null;

                for (int i = 0;
                    i < count;
                    i++)
                {
                    objRow = new CDataRow(objDt.Rows[i]);
                    objInfo[i] = new BO.CMS.Content(objRow);
                }

                objResult.CMSContents = objInfo;
                objResult.TotalRecordCount = Utility.ToInt(objDs.Tables[1].Rows[0][0]);
            }
            return objResult;
        }


        /// <summary>
        /// This Method Gets Details of Block Based On Block ID
        /// </summary>
        /// <param name="blockID">Holds Block ID</param>
        /// <returns>Returns CMS Content</returns>
        public BO.CMS.Content GetBlockByID(int blockID, int userId, string filter)
        {
            BO.CMS.Content objResult = null;

            DataSet objDs = objManager.GetBlockByID(blockID, userId, filter);

            if (Utility.ValidateDataSet(objDs))
            {
                DataTable objDt = objDs.Tables[0];
                CDataRow objRow = null;

                objRow = new CDataRow(objDt.Rows[0]);
                objResult = new BO.CMS.Content(objRow);
            }

            return objResult;
        }


        /// <summary>
        /// This Method Deletes Page based on ID
        /// </summary>
        /// <param name="pageID">Holds Page ID</param>        
        /// <returns>Returns CMS Information</returns>
        public BO.CMS.Information DeletePage(int pageID, int userId)
        {
            BO.CMS.Information objResult = null;

            DataSet objDs = objManager.DeletePage(pageID, userId);

            if (Utility.ValidateDataSet(objDs))
            {
                // The deleted page comes back only as a result code in the first cell of table 0;
                // all other fields stay at their defaults.
                objResult = new BO.CMS.Information()
                {
                    resultId = Utility.ToInt(objDs.Tables[0].Rows[0][0])
                };
            }

            return objResult;
        }

        /// <summary>
        /// This method updates isActiveFlag form false to true or true to false based on the data given(Used for page)
        /// </summary>
        /// <param name="pageID"></param>
        /// <param name="IsActive"></param>
        /// <returns></returns>
        public string UpdatePageIsActiveStatusByID(int pageID, bool IsActive, int userid)
        {
            // Passes the data layer's string reply through unchanged.
            return objManager.UpdatePageIsActiveStatusByID(pageID, IsActive, userid);
        }


        /// <summary>
        /// This Method Deletes Block based on ID
        /// </summary>
        /// <param name="blockID">Holds Block ID</param>        
        /// <returns>Returns CMS Information</returns>
        public BO.CMS.Information DeleteBlock(int blockID, int userId)
        {
            BO.CMS.Information objResult = null;

            DataSet objDs = objManager.DeleteBlock(blockID, userId);

            if (Utility.ValidateDataSet(objDs))
            {
                objResult = new BO.CMS.Information()
                {
                    resultId = Utility.ToInt(objDs.Tables[0].Rows[0][0])
                };
            }

            return objResult;
        }

        /// <summary>
        /// This method updates isActiveFlag form false to true or true to false based on the data given(Used for block)
        /// </summary>
        /// <param name="blockID"></param>
        /// <param name="IsActive"></param>
        /// <returns></returns>
        public string UpdateBlockIsActiveStatusByID(int blockID, bool IsActive, int userid)
        {
            return objManager.UpdateBlockIsActiveStatusByID(blockID, IsActive, userid);
        }



        /// <summary>
        /// This method will set the SortOrder of Pages and Blocks
        /// </summary>
        /// <param name="objsort">holds CMS ID and sort order </param>
        /// <param name="typeID">Holds type ID</param>
        /// <returns>Returns CMS Information</returns>
        public BO.CMS.Information PageAndBlockSortOrder(CustomGrid objsort, int typeID)
        {
            BO.CMS.Information objResult = null;

            // objsort.CMSInformations must not be null, or serializing throws.
            string strCMSInfo = SerializeCMSIDObject(objsort.CMSInformations);

            DataSet objds = objManager.PageAndBlockSortOrder(strCMSInfo, typeID);

            if (Utility.ValidateDataSet(objds))
            {
                // Only the first cell of table 0 is kept, stored in ID.
                objResult = new BO.CMS.Information()
                {
                    ID = Utility.ToInt(objds.Tables[0].Rows[0][0])
                };
            }

            return objResult;
        }

        /// <summary>
        /// This method serializes PageOrder to string
        /// </summary>
        /// <param name="objInfo">Holds objects(CMS ID and sortorder)</param>
        /// <returns>Returns string</returns>
        private string SerializeCMSIDObject(BO.CMS.Information[] objInfo)
        {
            StringBuilder strBuild = new StringBuilder();

            // An empty array yields an empty string with no root element, unlike the single-record
            // serializers.
            for (int k = 0; k < objInfo.Length; k++)
            {
                strBuild.AppendFormat("<CMSSortOrder>");
                strBuild.AppendFormat("<CMSID>{0}</CMSID>", objInfo[k].ID);
                strBuild.AppendFormat("</CMSSortOrder>");
            }

            return strBuild.ToString();
        }


        /// <summary>
        /// Lists menus of a type under the given parent menu; table 1 carries the total count.
        /// </summary>
        public CustomGrid GetMenuByTypeID(int typeID, int parentMenuId, PageingSorting objPage, int userId, string filter)
        {
            CustomGrid objResult = null;
            DataSet objDs = new DataSet();

            objDs = objManager.GetMenuByTypeID(typeID, parentMenuId, objPage, userId, filter);

            if (Utility.ValidateDataSet(objDs))
            {
                objResult = new CustomGrid();

                DataTable objDt = objDs.Tables[0];
                int count = objDt.Rows.Count;

                BO.CMS.Menu[] objInfo = new BO.CMS.Menu[count];
                CDataRow objRow = null;

                for (int i = 0;
                    i < count;
                    i++)
                {
                    objRow = new CDataRow(objDt.Rows[i]);
                    objInfo[i] = new BO.CMS.Menu(objRow);
                }

                objResult.CMSMenus = objInfo;
                objResult.TotalRecordCount = Utility.ToInt(objDs.Tables[1].Rows[0][0]);
            }
            return objResult;
        }


        /// <summary>
        /// Searches products for use in a CMS block and returns one entry per product ID, or null
        /// when the data layer returns no valid data set.
        /// </summary>
        public BO.Product[] GetProductSearchForCMS(string typename, string typeValue, string searchText, int _userId, int blockID, string filter)
        {
            BO.Product[] objResult = null;
            DataSet objDs = objManager.GetProductSearchForCMS(typename, typeValue, searchText, _userId, blockID, filter);
            if (Utility.ValidateDataSet(objDs))
            {
                DataTable objDt = objDs.Tables[0];

                int count = objDt.Rows.Count;



                CDataRow objRow = null;
                objResult = new BO.Product[count];

                for (int i = 0; i < count; i++)
                {
                    objRow = new CDataRow(objDt.Rows[i]);
                    objResult[i] = new BO.Product(objRow);
                    objResult[i].ProductAttribute = new BO.ProductAttribute(objRow);
                    objResult[i].Suplier = new BO.Supplier(objRow);
                }


                List<BO.Product> Temp = new List<BO.Product>();
                // Rows repeat per product, one row for each attribute and supplier joined to it,
                // so they are grouped by ID to yield one product per ID.
                var q = from x in objResult
                        group x by new { x.ID } into g
                        select g;

                foreach (var item in q)
                {
                    // Each group becomes a single product that keeps the ID and ItemNo of its
                    // first row and collects every row's attribute and supplier into lists, so a
                    // product with three attribute rows gives one entry holding three attributes.
                    Temp.Add
                    (
                        (from x in item
                        select new BO.Product
                        {
                            ID = x.ID,
                            ItemNo = x.ItemNo,
                            ProductAttributes = (from y in item select y.ProductAttribute).ToList(),
                            lstSupplier = (from y in item select y.Suplier).ToList()
                        }
                        ).FirstOrDefault()
                    );

                }
                // From here on the result holds only the grouped products, and the first-row
                // fields that were not copied (such as Description) start unset.
                objResult = Temp.ToArray();

                foreach (BO.Product item in objResult)
                {
                    // Temp and objResult hold the same instances, so obj is the item itself and
                    // the lookup always finds it.
                    BO.Product obj = Temp.Where(x => x.ID == item.ID).FirstOrDefault();
                    if (obj.ProductAttributes != null)
                    {
                        // Description comes from the "Short_Description" attribute when it is
                        // present and non-empty, otherwise from "Description" when that is
                        // non-empty; when both are missing or empty it stays unset.
                        if (obj.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() != null)
                        {
                            if (!String.IsNullOrEmpty(obj.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue))
                            {
                                item.Description = obj.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue;
                            }
                            else if (obj.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                            {
                                if (!String.IsNullOrEmpty(obj.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                {
                                    item.Description = obj.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                }
                            }


                        }
                        // This branch covers a product with no "Short_Description" attribute at
                        // all, which the block above leaves untouched.
                        if (obj.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() == null)
                        {
                            if (obj.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                            {
                                if (!String.IsNullOrEmpty(obj.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                {
                                    item.Description = obj.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                }
                            }

                        }
                    }
                    // After the description is taken, the attribute list is cut down to those
                    // whose Id equals typeValue as a number, so the other attributes no longer
                    // reach the caller.
                    item.ProductAttributes = obj.ProductAttributes.Where(x => x.Id == Utility.ToInt(typeValue)).ToList();
                }


                // search by catalog item number or supplier part number keeps products without matching attributes
                if (typename == "Catalog ItemNo" || typename == "Supplier PartNo")
                {

                    objResult = objResult.ToArray();
                }
                else
                {
                    objResult = objResult.Where(x => x.ProductAttributes.Count != 0).ToArray();
                }
            }
            return objResult;
        }


        /// <summary>
        /// This method adds products to CMS
        /// </summary>
        /// <param name="objpro">Holds products that are need to be added to blocks</param>
        /// <param name="contentID">Holds content ID of block</param>
        /// <returns>Returns BO.CMS.Content</returns>
        public BO.CMS.Content AddProductsToCMS(BO.CMS.Content objpro, int contentID, string title, int userId)
        {
            BO.CMS.Content objResult = null;

            // With null Products an empty string is sent, as SerializeProducts writes nothing for
            // null.
            string XmlPro = SerializeProducts(objpro.Products);

            DataSet objDs = objManager.AddProductsToCMS(XmlPro, contentID, title, userId);

            if (Utility.ValidateDataSet(objDs))
            {
                objResult = new BO.CMS.Content()
                {
                    ID = Utility.ToInt(objDs.Tables[0].Rows[0][0])
                };
            }

            return objResult;
        }

        /// <summary>
        /// This method serializes products to XML string
        /// </summary>
        /// <param name="objPro">Holds products to be serialized</param>
        /// <returns>Returns string</returns>
        private string SerializeProducts(BO.Product[] objPro)
        {
            StringBuilder strBuild = new StringBuilder();

            // Null gives an empty string; only product IDs are written.
            if (objPro != null)
            {
                for (int k = 0; k < objPro.Length; k++)
                {
                    strBuild.AppendFormat("<Product>");
                    strBuild.AppendFormat("<ID>{0}</ID>", objPro[k].ID);
                    strBuild.AppendFormat("</Product>");
                }
            }

            return strBuild.ToString();
        }


        /// <summary>
        /// This method gets all parent menus
        /// </summary>
        /// <returns>Return Result(Menu Objects)</returns>
        public BO.CMS.Menu[] GetAllParentMenus()
        {
            BO.CMS.Menu[] objResult = null;

            DataSet objDs = objManager.GetAllParentMenus();

            if (Utility.ValidateDataSet(objDs))
            {
                DataTable objDt = objDs.Tables[0];

                int count = objDt.Rows.Count;

                objResult = new BO.CMS.Menu[count];

                for (int i = 0; i < count; i++)
                {
                    objResult[i] = new BO.CMS.Menu(new CDataRow(objDt.Rows[i]));
                }
            }

            return objResult;
        }

        /// <summary>
        /// This method gets CMS menu by ID
        /// </summary>
        /// <param name="menuID">Holds Menu ID</param>
        /// <param name="userId">Holds user ID</param>
        /// <returns>Returns CMS menu</returns>
        public BO.CMS.Menu GetMenuByID(int menuID, int userId, string filter)
        {
            BO.CMS.Menu objResult = null;

            DataSet objDs = objManager.GetMenuByID(menuID, userId, filter);

            if (Utility.ValidateDataSet(objDs))
            {
                DataTable objDt = objDs.Tables[0];
                CDataRow objRow = null;

                objRow = new CDataRow(objDt.Rows[0]);
                objResult = new BO.CMS.Menu(objRow);
            }

            return objResult;
        }

        /// <summary>
        /// This Method Deletes Menu based on ID
        /// </summary>
        /// <param name="menuID">Holds Menu ID</param>        
        /// <returns>Returns CMS Menu</returns>
        public BO.CMS.Menu DeleteMenu(int menuID, int userId)
        {
            BO.CMS.Menu objResult = null;

            DataSet objDs = objManager.DeleteMenu(menuID, userId);

            if (Utility.ValidateDataSet(objDs))
            {
                objResult = new BO.CMS.Menu()
                {
                    resultId = Utility.ToInt(objDs.Tables[0].Rows[0][0])
                };
            }

            return objResult;
        }

        /// <summary>
        /// This method updates isActiveFlag form false to true or true to false based on the data given(Used for menu)
        /// </summary>
        /// <param name="menuID"></param>
        /// <param name="IsActive"></param>
        /// <returns></returns>
        public string UpdateMenuIsActiveStatusByID(int menuID, bool IsActive, int userid)
        {
            return objManager.UpdateMenuIsActiveStatusByID(menuID, IsActive, userid);
        }

        /// <summary>
        /// This method saves and updates CMS Menu details
        /// </summary>
        /// <param name="objMenu">Holds CMS Menu Item</param>
        /// <param name="userId">Holds User ID</param>
        /// <returns>Returns CMS Menu</returns>
        public BO.CMS.Menu SaveAndUpdateMenuItems(BO.CMS.Information objMenu, int userId)
        {
            BO.CMS.Menu objResult = null;

            // serializing menu to xml
            string strCMSInfo = SerializeMenuToXml(objMenu);

            // saving menu by calling store procedure
            DataSet objDs = objManager.SaveAndUpdateMenuItems(strCMSInfo, userId);

            // validating dataset
            if (Utility.ValidateDataSet(objDs))
            {
                // Table 0 row 0 holds the menu ID in column 0 and the result code in column 1.
                objResult = new BO.CMS.Menu()
                {
                    ID = Utility.ToInt(objDs.Tables[0].Rows[0][0]),
                    resultId = Utility.ToInt(objDs.Tables[0].Rows[0][1])
                };
            }

            // returns CMS Menu object
            return objResult;
        }



        /// <summary>
        /// This method serialize given CMS Menu into and store in XML string
        /// </summary>
        /// <param name="CMSInfo">Holds CMS Object</param>
        /// <returns>Returns generated XML</returns>
        private string SerializeMenuToXml(BO.CMS.Information CMSInfo)
        {
            StringBuilder strBuild = new StringBuilder();

            // starting xml tag
            strBuild.AppendFormat("<Menu>");

            // serializing all menu attributes
            strBuild.AppendFormat("<ID>{0}</ID>", CMSInfo.Menu.ID);
            // MenuType is sent in the TypeID element.
            strBuild.AppendFormat("<TypeID>{0}</TypeID>", CMSInfo.Menu.MenuType);
            strBuild.AppendFormat("<PageID>{0}</PageID>", CMSInfo.ID);
            strBuild.AppendFormat("<Title>{0}</Title>", SecurityElement.Escape(CMSInfo.Menu.Title));
            if (CMSInfo.Menu.URL != null)
            {
                strBuild.AppendFormat("<Url>{0}</Url>", Utility.HtmlEncoderReplace(CMSInfo.Menu.URL));
            }
            strBuild.AppendFormat("<IsActive>{0}</IsActive>", CMSInfo.Menu.IsActive);
            strBuild.AppendFormat("<ParentMenuID>{0}</ParentMenuID>", CMSInfo.Menu.ParentID);

            // adding ending root tag of XML
            strBuild.AppendFormat("</Menu>");

            return strBuild.ToString();
        }


        /// <summary>
        /// This method Saves and Updates Form Information
        /// </summary>
        /// <param name="objForm">Holds Form Object</param>
        /// <param name="userId">Holds User ID</param>
        /// <returns>Returns CMS Information</returns>
        public BO.CMS.Information SaveAndUpdateForm(BO.CMS.Information objForm, int userId, int templateid)
        {
            BO.CMS.Information objResult = null;

            // serializing form to xml
            string strForm = SerializeCMSFormToXml(objForm, templateid);

            // saving form by calling store procedure
            DataSet objDs = objManager.SaveAndUpdateForm(strForm, userId);

            // validating dataset
            if (Utility.ValidateDataSet(objDs))
            {
                DataTable objDt = objDs.Tables[0];
                CDataRow objRow = null;

                objRow = new CDataRow(objDt.Rows[0]);
                objResult = new BO.CMS.Information(objRow);

            }

            // returns CMS Info object
            return objResult;
        }


        /// <summary>
        /// This method serialize given CMS Form into and store in XML string
        /// </summary>
        /// <param name="CMSForm">Holds CMS Object</param>
        /// <returns>Returns generated XML</returns>
        private string SerializeCMSFormToXml(BO.CMS.Information CMSForm, int templateid)
        {
            StringBuilder strBuild = new StringBuilder();

            // checking weather object is null or not
            if (CMSForm != null)
            {
                // starting xml tag
                strBuild.AppendFormat("<CMSInfo>");

                // serializing all form attributes
                strBuild.AppendFormat("<FormID>{0}</FormID>", CMSForm.ID);
                strBuild.AppendFormat("<Title>{0}</Title>", SecurityElement.Escape(CMSForm.Title));
                strBuild.AppendFormat("<Description>{0}</Description>", SecurityElement.Escape(CMSForm.Description));
                strBuild.AppendFormat("<SendMail>{0}</SendMail>", CMSForm.Form.SendMail);
                strBuild.AppendFormat("<Message>{0}</Message>", SecurityElement.Escape(CMSForm.Form.Message));
                strBuild.AppendFormat("<HTML>{0}</HTML>", Utility.WebHtmlEncode(CMSForm.Form.HTML));
                // IsActive is written as 1 or 0 here, whereas the page serializer writes the bool
                // text directly.
                strBuild.AppendFormat("<IsActive>{0}</IsActive>", CMSForm.Form.IsActive == true ? 1 : 0);
                strBuild.AppendFormat("<TemplateID>{0}</TemplateID>", templateid);
                // adding ending root tag of XML
                strBuild.AppendFormat("</CMSInfo>");
            }

            return strBuild.ToString();
        }

        /// <summary>
        /// This method gets all FormName
        /// </summary>
        /// <param name="objPage">Holds pageing sorting object</param>
        /// <param name="userId">Holds user Id</param>
        /// <returns>Returns forms and total record count</returns>
        public CustomGrid GetAllForm(PageingSorting objPage, int userId, string filter)
        {
            CustomGrid objResult = null;

            DataSet objDs = objManager.GetAllForm(objPage, userId, filter);

            if (Utility.ValidateDataSet(objDs))
            {
                objResult = new CustomGrid();

                DataTable objDt = objDs.Tables[0];

                int count = objDt.Rows.Count;

                BO.CMS.Information[] objInfo = new BO.CMS.Information[count];
                CDataRow objRow = null;

                for (int i = 0;
                    i < count;
                    i++)
                {
                    objRow = new CDataRow(objDt.Rows[i]);
                    objInfo[i] = new BO.CMS.Information(objRow);
                }

                objResult.CMSInformations = objInfo;
                objResult.TotalRecordCount = Utility.ToInt(objDs.Tables[1].Rows[0][0]);
            }
            return objResult;
        }


        /// <summary>
        /// This method updates isActiveFlag form false to true or true to false based on the data given(Used for FormName)
        /// </summary>
        /// <param name="formID"></param>
        /// <param name="IsActive"></param>
        /// <returns></returns>
        public string UpdateFormIsActiveStatusByID(int formID, bool IsActive, int userid)
        {
            return objManager.UpdateFormIsActiveStatusByID(formID, IsActive, userid);
        }


        /// <summary>
        /// This Method deletes the Form By FormID
        /// </summary>
        /// <param name="formID">Holds formId</param>
        /// <param name="userId">Holds userId</param>
        /// <returns> Returns type CMS Information</returns>
        public BO.CMS.Information DeleteForm(int formID, int userId)
        {
            BO.CMS.Information objResult = null;

            DataSet objDs = objManager.DeleteForm(formID, userId);

            if (Utility.ValidateDataSet(objDs))
            {
                objResult = new BO.CMS.Information()
                {
                    resultId = Utility.ToInt(objDs.Tables[0].Rows[0][0])
                };
            }

            return objResult;
        }

        /// <summary>
        /// This method gets CMS form by ID
        /// </summary>
        /// <param name="formID">Holds Form ID</param>
        /// <param name="userId">Holds user ID</param>
        /// <returns>Returns CMS Information</returns>
        public BO.CMS.Information GetFormByID(int formID, int userId, string filter)
        {
            BO.CMS.Information objResult = null;

            DataSet objDs = objManager.GetFormByID(formID, userId, filter);

            if (Utility.ValidateDataSet(objDs))
            {
                DataTable objDt = objDs.Tables[0];
                CDataRow objRow = null;

                objRow = new CDataRow(objDt.Rows[0]);
                objResult = new BO.CMS.Information(objRow);
            }

            return objResult;
        }

        /// <summary>
        /// This method gets all Email Templates
        /// </summary>
        /// <param name="objPage">Holds pageing sorting object</param>
        /// <param name="userId">Holds user Id</param>
        /// <returns>Returns email templates and total record count</returns>
        public CustomGrid GetAllEmailTemplate(PageingSorting objPage, int userId, string filter)
        {
            CustomGrid objResult = null;

            DataSet objDs = objManager.GetAllEmailTemplate(objPage, userId, filter);

            if (Utility.ValidateDataSet(objDs))
            {
                objResult = new CustomGrid();

                DataTable objDt = objDs.Tables[0];

                int count = objDt.Rows.Count;

                BO.CMS.Information[] objInfo = new BO.CMS.Information[count];
                CDataRow objRow = null;

                for (int i = 0;
                    i < count;
                    i++)
                {
                    objRow = new CDataRow(objDt.Rows[i]);
                    objInfo[i] = new BO.CMS.Information(objRow);
                }

                objResult.CMSInformations = objInfo;
                objResult.TotalRecordCount = Utility.ToInt(objDs.Tables[1].Rows[0][0]);
            }
            return objResult;
        }

        /// <summary>
        /// This method Saves and Updates Email
        /// </summary>
        /// <param name="objTemplate">Holds Email Template Object</param>
        /// <param name="userId">Holds User ID</param>
        /// <returns>Returns CMS Information</returns>
        public BO.CMS.Information SaveAndUpdateEmailTemplate(BO.CMS.Information objTemplate, int userId)
        {
            BO.CMS.Information objResult = null;

            // serializing email template to xml
            string strTemplate = SerializeEmailTemplateToXml(objTemplate);

            // saving email template by calling store procedure
            DataSet objDs = objManager.SaveAndUpdateEmailTemplate(strTemplate, userId);

            // validating dataset
            if (Utility.ValidateDataSet(objDs))
            {
                DataTable objDt = objDs.Tables[0];
                CDataRow objRow = null;

                objRow = new CDataRow(objDt.Rows[0]);
                objResult = new BO.CMS.Information(objRow);

            }

            // returns CMS Info object
            return objResult;
        }


        /// <summary>
        /// This method serialize given Email Template into and store in XML string
        /// </summary>
        /// <param name="CMSTemplate">Holds CMS Object</param>
        /// <returns>Returns generated XML</returns>
        private string SerializeEmailTemplateToXml(BO.CMS.Information CMSTemplate)
        {
            StringBuilder strBuild = new StringBuilder();

            // checking weather object is null or not
            if (CMSTemplate != null)
            {
                // starting xml tag
                strBuild.AppendFormat("<CMSInfo>");

                // serializing all template attributes
                strBuild.AppendFormat("<TemplateID>{0}</TemplateID>", CMSTemplate.ID);
                strBuild.AppendFormat("<Name>{0}</Name>", SecurityElement.Escape(CMSTemplate.Name));
                strBuild.AppendFormat("<Title>{0}</Title>", SecurityElement.Escape(CMSTemplate.Title));
                strBuild.AppendFormat("<Value>{0}</Value>", Utility.WebHtmlEncode(CMSTemplate.Value));
                // Template is written without any encoding, unlike the Value field beside it.
                strBuild.AppendFormat("<Template>{0}</Template>", CMSTemplate.Template);
                strBuild.AppendFormat("<TemplateTypeID>{0}</TemplateTypeID>", CMSTemplate.TemplateTypeID);
                strBuild.AppendFormat("<IsActive>{0}</IsActive>", CMSTemplate.IsActive == true ? 1 : 0);

                // adding ending root tag of XML
                strBuild.AppendFormat("</CMSInfo>");
            }

            return strBuild.ToString();
        }

        /// <summary>
        /// This method gets CMS info by ID
        /// </summary>
        /// <param name="templateID">Holds Template ID</param>
        /// <param name="userId">Holds user ID</param>
        /// <returns>Returns CMS Info</returns>
        public BO.CMS.Information GetEmailTemplateByID(int templateID, int userId, string filter)
        {
            BO.CMS.Information objResult = null;

            DataSet objDs = objManager.GetEmailTemplateByID(templateID, userId, filter);

            if (Utility.ValidateDataSet(objDs))
            {
                DataTable objDt = objDs.Tables[0];
                CDataRow objRow = null;

                objRow = new CDataRow(objDt.Rows[0]);
                objResult = new BO.CMS.Information(objRow);
            }

            return objResult;
        }


        /// <summary>
        /// This method updates isActiveFlag form false to true or true to false based on the data given(Used for Email Template)
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="IsActive"></param>
        /// <returns></returns>
        public string UpdateEmailTemplateIsActiveStatusByID(int templateID, bool IsActive, int userid)
        {
            return objManager.UpdateEmailTemplateIsActiveStatusByID(templateID, IsActive, userid);
        }


        /// <summary>
        /// This Method deletes the Email Template By Template ID
        /// </summary>
        /// <param name="templateID">Holds templateID</param>
        /// <param name="userId">Holds userId</param>
        /// <returns> Returns type CMS Information</returns>
        public BO.CMS.Information DeleteEmailTemplate(int templateID, int userId)
        {
            BO.CMS.Information objResult = null;

            DataSet objDs = objManager.DeleteEmailTemplate(templateID, userId);

            if (Utility.ValidateDataSet(objDs))
            {
                objResult = new BO.CMS.Information()
                {
                    resultId = Utility.ToInt(objDs.Tables[0].Rows[0][0])
                };
            }

            return objResult;
        }

        /// <summary>
        /// This method gets all SliderName
        /// </summary>
        /// <param name="objPage">Holds pageing sorting object</param>
        /// <param name="userId">Holds user Id</param>
        /// <returns>Returns sliders and total record count</returns>
        public CustomGrid GetAllSlider(PageingSorting objPage, int userId, string filter, int typeId)
        {
            CustomGrid objResult = null;

            DataSet objDs = objManager.GetAllSlider(objPage, userId, filter, typeId);

            if (Utility.ValidateDataSet(objDs))
            {
                objResult = new CustomGrid();

                DataTable objDt = objDs.Tables[0];

                int count = objDt.Rows.Count;

                BO.CMS.Content[] objInfo = new BO.CMS.Content[count];
                CDataRow objRow = null;

                for (int i = 0;
                    i < count;
                    i++)
                {
                    objRow = new CDataRow(objDt.Rows[i]);
                    objInfo[i] = new BO.CMS.Content(objRow);
                }

                objResult.CMSContents = objInfo;
                objResult.TotalRecordCount = Utility.ToInt(objDs.Tables[1].Rows[0][0]);
            }
            return objResult;
        }

        /// <summary>
        /// This method Saves and Updates Slider
        /// </summary>
        /// <param name="objSlider">Holds Slider Object</param>
        /// <param name="userId">Holds User ID</param>
        /// <returns>Returns CMS Content</returns>
        public BO.CMS.Content SaveAndUpdateSlider(BO.CMS.Content objSlider, int userId)
        {
            BO.CMS.Content objResult = null;

            // serializing slider to xml
            string strFormName = SerializeSliderToXml(objSlider);

            // saving slider by calling store procedure
            DataSet objDs = objManager.SaveAndUpdateSlider(strFormName, userId);

            // validating dataset
            if (Utility.ValidateDataSet(objDs))
            {
                DataTable objDt = objDs.Tables[0];
                CDataRow objRow = null;

                objRow = new CDataRow(objDt.Rows[0]);
                objResult = new BO.CMS.Content(objRow);

            }

            // returns CMS Content object
            return objResult;
        }


        /// <summary>
        /// This method serialize given Slider into and store in XML string
        /// </summary>
        /// <param name="CMSSlider">Holds CMS Object</param>
        /// <returns>Returns generated XML</returns>
        private string SerializeSliderToXml(BO.CMS.Content CMSSlider)
        {
            StringBuilder strBuild = new StringBuilder();

            // checking weather object is null or not
            if (CMSSlider != null)
            {
                // starting xml tag
                strBuild.AppendFormat("<CMSInfo>");

                // serializing all slider attributes
                strBuild.AppendFormat("<ContentID>{0}</ContentID>", CMSSlider.ID);
                // Images and Description are written even when null; AppendFormat then writes an
                // empty element.
                strBuild.AppendFormat("<Images>{0}</Images>", Utility.WebHtmlEncode(CMSSlider.Images));
                strBuild.AppendFormat("<Title>{0}</Title>", SecurityElement.Escape(CMSSlider.Title));
                if (CMSSlider.URL != null)
                {
                    strBuild.AppendFormat("<Url>{0}</Url>", Utility.HtmlEncoderReplace(CMSSlider.URL));
                }
                strBuild.AppendFormat("<Description>{0}</Description>", SecurityElement.Escape(CMSSlider.Description));
                // The bool is written as its text form rather than 1 or 0.
                strBuild.AppendFormat("<IsActive>{0}</IsActive>", CMSSlider.IsActive);

                // adding ending root tag of XML
                strBuild.AppendFormat("</CMSInfo>");
            }

            return strBuild.ToString();
        }

        /// <summary>
        /// This method gets CMS info by ID
        /// </summary>
        /// <param name="sliderID">Holds Slider ID</param>
        /// <param name="userId">Holds user ID</param>
        /// <returns>Returns CMS Content</returns>
        public BO.CMS.Content GetSliderByID(int sliderID, int userId, string filter)
        {
            BO.CMS.Content objResult = null;

            DataSet objDs = objManager.GetSliderByID(sliderID, userId, filter);

            if (Utility.ValidateDataSet(objDs))
            {
                DataTable objDt = objDs.Tables[0];
                CDataRow objRow = null;

                objRow = new CDataRow(objDt.Rows[0]);
                objResult = new BO.CMS.Content(objRow);
            }

            return objResult;
        }


        /// <summary>
        /// This method updates isActiveFlag form false to true or true to false based on the data given(Used for slider)
        /// </summary>
        /// <param name="sliderID"></param>
        /// <param name="IsActive"></param>
        /// <returns></returns>
        public string UpdateSliderIsActiveStatusByID(int sliderID, bool IsActive, int userid)
        {
            return objManager.UpdateSliderIsActiveStatusByID(sliderID, IsActive, userid);
        }


        /// <summary>
        /// This Method deletes the Slider By SliderID
        /// </summary>
        /// <param name="sliderID">Holds sliderID</param>
        /// <param name="userId">Holds userId</param>
        /// <returns> Returns type CMS Content</returns>
        public BO.CMS.Content DeleteSlider(int sliderID, int userId)
        {
            BO.CMS.Content objResult = null;

            DataSet objDs = objManager.DeleteSlider(sliderID, userId);

            if (Utility.ValidateDataSet(objDs))
            {
                objResult = new BO.CMS.Content()
                {
                    resultId = Utility.ToInt(objDs.Tables[0].Rows[0][0])
                };
            }

            return objResult;
        }


        /// <summary>
        /// This method will set the SortOrder of Sliders
        /// </summary>
        /// <param name="objsort">holds sorder with content id</param>
        /// <returns>Returns CMS Content</returns>
        public BO.CMS.Content SliderSortorder(CustomGrid objsort)
        {
            BO.CMS.Content objResult = null;

            // objsort.CMSContents must not be null.
            string strContIDInfo = SerializeContentIDObject(objsort.CMSContents);

            DataSet objds = objManager.SliderSortorder(strContIDInfo);

            if (Utility.ValidateDataSet(objds))
            {
                objResult = new BO.CMS.Content()
                {
                    ID = Utility.ToInt(objds.Tables[0].Rows[0][0])
                };
            }

            return objResult;
        }

        /// <summary>
        /// This method serializes ContentIDObject to string
        /// </summary>
        /// <param name="objConts">Holds objects(content id and sortorder)</param>
        /// <returns>Returns string</returns>
        private string SerializeContentIDObject(BO.CMS.Content[] objConts)
        {
            StringBuilder strBuild = new StringBuilder();

            for (int k = 0; k < objConts.Length; k++)
            {
                strBuild.AppendFormat("<SliderSortOrder>");
                strBuild.AppendFormat("<SliderID>{0}</SliderID>", objConts[k].ID);
                strBuild.AppendFormat("</SliderSortOrder>");
            }

            return strBuild.ToString();
        }
        /// <summary>
        /// Returns the active email templates from table 0, or null when the data set fails
        /// validation.
        /// </summary>
        public BO.EmailTemplate[] GetEmailTemplatesIsActive()
        {
            BO.EmailTemplate[] objResult = null;

            DataSet objDs = objManager.GetEmailTemplatesIsActive();

            if (Utility.ValidateDataSet(objDs))
            {
                DataTable objDt = objDs.Tables[0];

                int count = objDt.Rows.Count;

                objResult = new BO.EmailTemplate[count];

                for (int i = 0; i < count; i++)
                {
                    objResult[i] = new BO.EmailTemplate(new CDataRow(objDt.Rows[i]));
                }
            }

            return objResult;
        }

        /// <summary>
        /// This method will set the SortOrder of Menus
        /// </summary>
        /// <param name="objsort">holds sorder with Menu id</param>
        /// <returns>Returns CMS Menu</returns>
        public BO.CMS.Menu MenuSortorder(CustomGrid objsort)
        {
            BO.CMS.Menu objResult = null;

            // objsort.CMSMenus must not be null.
            string strMenuIDInfo = SerializeMenuIDObject(objsort.CMSMenus);

            DataSet objds = objManager.MenuSortorder(strMenuIDInfo);

            if (Utility.ValidateDataSet(objds))
            {
                objResult = new BO.CMS.Menu()
                {
                    ID = Utility.ToInt(objds.Tables[0].Rows[0][0])
                };
            }

            return objResult;
        }

        /// <summary>
        /// This method serializes MenuIDObject to string
        /// </summary>
        /// <param name="objMenu">Holds objects(menu id and sortorder)</param>
        /// <returns>Returns string</returns>
        private string SerializeMenuIDObject(BO.CMS.Menu[] objMenu)
        {
            StringBuilder strBuild = new StringBuilder();

            for (int k = 0; k < objMenu.Length; k++)
            {
                strBuild.AppendFormat("<MenuSortOrder>");
                strBuild.AppendFormat("<MenuID>{0}</MenuID>", objMenu[k].ID);
                strBuild.AppendFormat("</MenuSortOrder>");
            }

            return strBuild.ToString();
        }

    }
}
