/*
 * Turns data sets returned by the data-access SiteSettings class into BO objects and turns BO
 * objects into XML strings for saving. Most reads follow one path: call objManager, pass the data
 * set to Common.Utility.ValidateDataSet, then build one BO object per row of the first table
 * through a BO.CDataRow. Paged reads also take a total record count from the first cell of the
 * second table. Saves serialize their input with the private XML helpers, hand the text to
 * objManager, and rebuild one object from the first returned row. The only shared state is
 * objManager, so no call order is required.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RenreBex.Promotions;
namespace RenreBex.BLL
{
    public class SiteSettings
    {
        #region Constructor
        /// <summary>
        /// Created with the instance and used by every public method for all database calls, so
        /// each BLL instance has its own data-access object.
        /// </summary>
        private DAL.SiteSettings objManager = new DAL.SiteSettings();
      
        #endregion
        #region Methods
        /// <summary>
        /// GetSiteSettings Method is Used to get the SiteSetting settings
        /// </summary>
        /// <returns>Site array</returns>
        public BO.SiteSetting[] GetSiteSettings()
        {
            // Stays null when the data set fails validation, so callers get null, not an empty
            // array.
            BO.SiteSetting[] objSSettings = null;
            System.Data.DataSet objDataset = objManager.GetSiteSettings();
            // Every row of Tables[0] is mapped only after this check succeeds; the table is not
            // read before it.
            if (Common.Utility.ValidateDataSet(objDataset))
            {
                System.Data.DataTable objTable = objDataset.Tables[0];
                int intCategoryCount = objTable.Rows.Count;
                objSSettings = new BO.SiteSetting[intCategoryCount];
                for (int intCount = 0; intCount < intCategoryCount; intCount++)
                {
                    // Each row is wrapped in a BO.CDataRow and handed to the BO.SiteSetting
                    // constructor, so the array keeps the row order of the result.
                    objSSettings[intCount] = new BO.SiteSetting(new BO.CDataRow(objTable.Rows[intCount]));
                }
            }
            return objSSettings;
        }

        /// <summary>
        /// SerializeSiteSettings is Used to Serialize SiteSettings
        /// </summary>
        /// <param name="objSite">objSite Object</param>
        /// <returns>strXml xml string</returns>
        private string SerializeSiteSettings(BO.SiteSetting[] objSite)
        {
            System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
            // Unlike SerializeSiteInfoToXml, this output has a single root element that wraps
            // every Setting element.
            objStringBuilder.AppendFormat("<SiteSettings>");
            // objSite must not be null, because Length is read without a check.
            for (int intCount = 0; intCount < objSite.Length; intCount++)
            {
                objStringBuilder.AppendFormat("<Setting>");
                objStringBuilder.AppendFormat("<ID>{0}</ID>", objSite[intCount].ID);
                // Value and Name go through XmlText, so markup characters cannot break the
                // document. ID is written as formatted by AppendFormat.
                objStringBuilder.AppendFormat("<Value>{0}</Value>", XmlText(objSite[intCount].Value));
                objStringBuilder.AppendFormat("<Name>{0}</Name>", XmlText(objSite[intCount].Name));
                objStringBuilder.AppendFormat("</Setting>");
            }
            objStringBuilder.AppendFormat("</SiteSettings>");
            return objStringBuilder.ToString();
        }

        /// <summary>
        /// Escapes a value for use as XML element text
        /// </summary>
        private static string XmlText(object value)
        {
            // Null becomes an empty string; anything else is converted with ToString and escaped
            // by SecurityElement.Escape. For example, "A<B&C" becomes "A&lt;B&amp;C".
            return value == null ? string.Empty : System.Security.SecurityElement.Escape(value.ToString());
        }

        /// <summary>
        /// SaveSiteSettings method saves the site settings
        /// </summary>
        /// <param name="objsite">SiteSettings to be saved</param>
        /// <returns>result returned by the save</returns>
        public string SaveSiteSettings(BO.SiteSetting[] objsite)
        {
            // The array is sent to objManager as one XML string, and the string objManager returns
            // is passed back unchanged.
            string strXml = SerializeSiteSettings(objsite);
            string strGuid = objManager.SaveSiteSettings(strXml);
            return strGuid;
        }

        /// <summary>
        /// GetConfigurationSiteSettings Method is Used to get the SiteSetting settings
        /// </summary>
        /// <returns>Site array</returns>
        public BO.SiteSetting[] GetConfigurationSiteSettings()
        {
            // Uses the same objManager.GetSiteSettings call and the same row mapping as
            // GetSiteSettings, so the two methods return equivalent arrays.
            BO.SiteSetting[] objSetting = null;
            System.Data.DataSet objDataset = objManager.GetSiteSettings();
            if (Common.Utility.ValidateDataSet(objDataset))
            {
                System.Data.DataTable objTable = objDataset.Tables[0];
                int intCategoryCount = objTable.Rows.Count;
                objSetting = new BO.SiteSetting[intCategoryCount];
                for (int intCount = 0; intCount < intCategoryCount; intCount++)
                {
                    objSetting[intCount] = new BO.SiteSetting(new BO.CDataRow(objTable.Rows[intCount]));
                }
            }
            return objSetting;
        }
        /// <summary>
        /// Get All Site settings Groups
        /// </summary>
        public BO.SiteSettings.SiteSettingGroupType GetAllSiteSettingsByGroupID(int groupID,int userId)
        {
            BO.SiteSettings.SiteSettingGroupType objSiteSetting = new BO.SiteSettings.SiteSettingGroupType();
            System.Data.DataSet objDataset = objManager.GetAllSiteSettingsByGroupID(groupID,userId);
            // Tables[0] and its row count are read before ValidateDataSet runs, so this method
            // expects a data set with at least one table.
            System.Data.DataTable objTable = objDataset.Tables[0];
            int intUserCount = objTable.Rows.Count;
            if (Common.Utility.ValidateDataSet(objDataset))
            {
                // Rows are mapped to BO.SiteSettings.SiteSetting, the nested type, not to
                // BO.SiteSetting.
                BO.SiteSettings.SiteSetting[] objSiteSettings = new BO.SiteSettings.SiteSetting[intUserCount];
                for (int intCount = 0; intCount < intUserCount; intCount++)
                {
                    objSiteSettings[intCount] = new BO.SiteSettings.SiteSetting(new BO.CDataRow(objDataset.Tables[0].Rows[intCount]));
                }

                // Assigned only when validation passes; otherwise the returned group keeps
                // whatever SiteSettings value its parameterless constructor leaves.
                objSiteSetting.SiteSettings = objSiteSettings;
            }
            return objSiteSetting;
        }
        /// <summary>
        /// To saving and Updating the site setting
        /// </summary>
        public BO.SiteSettings.SiteSetting SaveAndUpdateSiteSetting(BO.SiteSettings.SiteSetting[] objInfo, int userId)
        {
            BO.SiteSettings.SiteSetting objBoInfo=null;
            // The array is turned into a series of SiteInfo fragments with no root element; a null
            // array yields an empty string.
            string strXml = SerializeSiteInfoToXml(objInfo);
            System.Data.DataSet objDs = objManager.SaveAndUpdateSiteSetting(strXml, userId);
            if (Common.Utility.ValidateDataSet(objDs))
            {
                System.Data.DataTable objTable = objDs.Tables[0];
                BO.CDataRow objRow = null;
                // Only the first returned row is mapped, so a multi-row result still produces one
                // object.
                objRow = new BO.CDataRow(objTable.Rows[0]);
                objBoInfo = new BO.SiteSettings.SiteSetting(objRow);
            }
            return objBoInfo;
        }
        /// <summary>
        /// SerialixedToXML
        /// </summary>
        private string SerializeSiteInfoToXml(BO.SiteSettings.SiteSetting[] objSite)
        {
            System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
            // A null array leaves the builder empty, so the data layer receives an empty string
            // rather than an error.
            if (objSite != null)
            {
                for (int intCount = 0; intCount < objSite.Length; intCount++)
                {
                    // Fragments are concatenated; two settings give
                    // "<SiteInfo>…</SiteInfo><SiteInfo>…</SiteInfo>". Only Value is escaped, while
                    // the ID, ConfigID and DataTypeID fields are formatted directly.
                    objStringBuilder.AppendFormat("<SiteInfo>");
                    objStringBuilder.AppendFormat("<ID>{0}</ID>", objSite[intCount].ID);
                    objStringBuilder.AppendFormat("<ConfigID>{0}</ConfigID>", objSite[intCount].ConfigID);
                    objStringBuilder.AppendFormat("<DataTypeID>{0}</DataTypeID>", objSite[intCount].DataTypeID);
                    objStringBuilder.AppendFormat("<Value>{0}</Value>", XmlText(objSite[intCount].Value));
                    objStringBuilder.AppendFormat("</SiteInfo>");
                }

            }
            return objStringBuilder.ToString();
        }
        /// <summary>
        /// Get All Site Setting Group Type
        /// </summary>
        public BO.SiteSettings.SiteSettingGroupType[] GetAllSiteSettingGroupType(int userId)
        {
            BO.SiteSettings.SiteSettingGroupType[] objSiteSetting = null;
            System.Data.DataSet objDs = objManager.GetAllSiteSettingGroupType(userId);
            if (Common.Utility.ValidateDataSet(objDs))
            {
                System.Data.DataTable objTable = objDs.Tables[0];
                int intCountCount = objTable.Rows.Count;
                objSiteSetting = new BO.SiteSettings.SiteSettingGroupType[intCountCount];
                for (int intCount = 0; intCount < intCountCount; intCount++)
                {
                    // Each row of Tables[0] becomes one group object built through its BO.CDataRow
                    // constructor.
                    objSiteSetting[intCount] = new BO.SiteSettings.SiteSettingGroupType(new BO.CDataRow(objTable.Rows[intCount]));
                }
            }
            return objSiteSetting;
        }
        /// <summary>
        /// Get All Site Setting Entities
        /// </summary>
        public BO.SiteSettings.SiteSetting[] GetAllSiteSettingEntity(int userId)
        {
            BO.SiteSettings.SiteSetting[] objSiteSettings = null;
            System.Data.DataSet objDs = objManager.GetAllSiteSettingEntity(userId);
            if (Common.Utility.ValidateDataSet(objDs))
            {
                System.Data.DataTable objTable = objDs.Tables[0];
                int intCount = objTable.Rows.Count;
                objSiteSettings = new BO.SiteSettings.SiteSetting[intCount];
                for (int i = 0; i < intCount; i++)
                {
                    // Same mapping as GetAllSiteSettingsByGroupID, but it checks validation first
                    // and returns null when the check fails.
                    objSiteSettings[i] = new BO.SiteSettings.SiteSetting(new BO.CDataRow(objTable.Rows[i]));
                }
            }
            return objSiteSettings;
        }
        /// <summary>
        /// Get All countries for site Settings
        /// </summary>
        public BO.CustomGrid GetAllCountryforSiteSettings(BO.PageingSorting objPage, int userId,string filter)
        {
            BO.CustomGrid objCountries = null;
            // The paging, sorting and filter arguments are passed straight to the data layer; this
            // method does no paging itself.
            System.Data.DataSet objDs = objManager.GetAllCountryforSiteSettings(objPage, userId,filter);
            if (Common.Utility.ValidateDataSet(objDs))
            {
                objCountries = new BO.CustomGrid();
                System.Data.DataTable objTable = objDs.Tables[0];
                int intCount = objTable.Rows.Count;
                // Each row of Tables[0] becomes a BO.Country, so the array holds only the rows of
                // the requested page.
                BO.Country[] objCountryArray = new BO.Country[intCount];
                BO.CDataRow objCDatarow = null;
                for (int intCountCount = 0; intCountCount < intCount; intCountCount++)
                {
                    objCDatarow = new BO.CDataRow(objTable.Rows[intCountCount]);
                    objCountryArray[intCountCount] = new BO.Country(objCDatarow);
                }
                objCountries.Countries = objCountryArray;
                // The total for the grid comes from the first cell of Tables[1], so a valid result
                // needs a second table with at least one row.
                objCountries.TotalRecordCount = Common.Utility.ToInt(objDs.Tables[1].Rows[0][0]);
            }
            return objCountries;
        }
        /// <summary>
        /// UpdateCountryIsActiveStatusbyId
        /// </summary>
        public String UpdateCountryIsActiveStatusbyId(int countryID, bool IsActive, int userid)
        {
           // Passes straight through to objManager and returns its status string unchanged.
           return objManager.UpdateCountryIsActiveStatusbyId(countryID, IsActive, userid);
         }
        /// <summary>
        /// UpdateCountryIsDefaultStatusbyId
        /// </summary>
         public String UpdateCountryIsDefaultStatusbyId(int countryID, bool IsDefault, int userid)
        {
            // Passes straight through, like the IsActive update, and returns the data layer's
            // string unchanged.
            return objManager.UpdateCountryIsDefaultStatusbyId(countryID, IsDefault, userid);
         }
        /// <summary>
        /// Get AUTO Completefor MetaDataProperty
        /// </summary>
         public BO.AttributeType[] GetAutoCompleteforMetaData(string searchName)
         {
             BO.AttributeType[] objType = null;
             // The search text goes to the data layer unchanged; each matching row becomes a
             // BO.AttributeType.
             System.Data.DataSet objDataSet = objManager.GetAutoCompleteforMetaData(searchName);
             if (Common.Utility.ValidateDataSet(objDataSet))
             {
                 System.Data.DataTable objTble = objDataSet.Tables[0];
                 int intCount = objTble.Rows.Count;
                 objType = new BO.AttributeType[intCount];
                 for (int intCounts = 0; intCounts < intCount; intCounts++)
                 {
                     objType[intCounts] = new BO.AttributeType(new BO.CDataRow(objTble.Rows[intCounts]));
                 }
             }
             return objType;
         }
         /// <summary>
         /// Save gloabal 
         /// </summary>
         public BO.SiteSettings.SiteSetting SaveGlobalMetaDataSetting(BO.SiteSettings.SiteSetting[] objsite,int userId)
         {
             BO.SiteSettings.SiteSetting objBoInfo = null;
             // Builds MetaData fragments with no root element; a null array yields an empty
             // string.
             string strXml = SerializeMetaDataInfoToXml(objsite);
             System.Data.DataSet objDs = objManager.SaveGlobalMetaDataSetting(strXml, userId);
             if (Common.Utility.ValidateDataSet(objDs))
             {
                 System.Data.DataTable objTable = objDs.Tables[0];
                 BO.CDataRow objRow = null;
                 // Only the first returned row is mapped into the result object.
                 objRow = new BO.CDataRow(objTable.Rows[0]);
                 objBoInfo = new BO.SiteSettings.SiteSetting(objRow);
             }
             return objBoInfo;
         }
         /// <summary>
         /// Serializing object to Xml Information
         /// </summary>
         private string SerializeMetaDataInfoToXml(BO.SiteSettings.SiteSetting[] objSite)
         {
             System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
             if (objSite != null)
             {
                 for (int intCount = 0; intCount < objSite.Length; intCount++)
                 {
                     objStringBuilder.AppendFormat("<MetaData>");
                     objStringBuilder.AppendFormat("<ID>{0}</ID>", objSite[intCount].ID);
                     // Name is escaped with XmlText, but Value on the next line goes through
                     // Common.Utility.WebHtmlEncode, so the two fields are encoded by different
                     // routines.
                     objStringBuilder.AppendFormat("<Name>{0}</Name>", XmlText(objSite[intCount].Name));
                     objStringBuilder.AppendFormat("<Value>{0}</Value>", Common.Utility.WebHtmlEncode(objSite[intCount].Value));
                     objStringBuilder.AppendFormat("</MetaData>");
                 }

             }
             return objStringBuilder.ToString();
         }
         /// <summary>
         /// To Get the Global meta data Attr
         /// </summary>
         public BO.SiteSettings.SiteSetting[] GetProductAndCategoryMetaDataSettingByID(int metaID, int metatype, string filter, int userId)
         {
             BO.SiteSettings.SiteSetting[] objSiteSetting = null;
             // Rows of Tables[0] become BO.SiteSettings.SiteSetting objects in result order; the
             // function returns null when validation fails.
             System.Data.DataSet objDataset = objManager.GetProductAndCategoryMetaDataSettingByID(metaID, metatype, filter, userId);
             if (Common.Utility.ValidateDataSet(objDataset))
             {
                 System.Data.DataTable objTable = objDataset.Tables[0];
                 int intCount = objTable.Rows.Count;
                 objSiteSetting = new BO.SiteSettings.SiteSetting[intCount];
                 for (int intCountVal = 0; intCountVal < intCount; intCountVal++)
                 {
                     objSiteSetting[intCountVal] = new BO.SiteSettings.SiteSetting(new BO.CDataRow(objTable.Rows[intCountVal]));
                 }
             }
             return objSiteSetting;
         }
        /// <summary>
        /// Get Manage storefront
        /// </summary>
         public BO.CustomGrid GetManageStoreFronts(BO.PageingSorting objPage, int userId, string filter)
         {
             BO.CustomGrid objStoreFront = null;
             // Same shape as GetAllCountryforSiteSettings, but rows map to BO.StoreFront and land
             // in the grid's StoreFront property.
             System.Data.DataSet objDs = objManager.GetManageStoreFronts(objPage, userId, filter);
             if (Common.Utility.ValidateDataSet(objDs))
             {
                 objStoreFront = new BO.CustomGrid();
                 System.Data.DataTable objTable = objDs.Tables[0];
                 int intCount = objTable.Rows.Count;
                 BO.StoreFront[] objStore = new BO.StoreFront[intCount];
                 BO.CDataRow objCDatarow = null;
                 for (int intCountCount = 0; intCountCount < intCount; intCountCount++)
                 {
                     objCDatarow = new BO.CDataRow(objTable.Rows[intCountCount]);
                     objStore[intCountCount] = new BO.StoreFront(objCDatarow);
                 }
                 objStoreFront.StoreFront = objStore;
                 // The total record count is read from the first cell of Tables[1], as in the
                 // other paged reads.
                 objStoreFront.TotalRecordCount = Common.Utility.ToInt(objDs.Tables[1].Rows[0][0]);
             }
             return objStoreFront;
         }
        /// <summary>
        /// Deleting the store in the manage store 
        /// </summary>
         public String DeleteStoreFront(int storeid, int userid)
         {
             // The status string from the data layer is returned as is.
             string status = objManager.DeleteStoreFront(storeid, userid);
             return status;
         }
        /// <summary>
        /// Update Store Is Active Status
        /// </summary>
         public BO.StoreFront UpdateStoreIsActiveStatus(int storeId, bool isActive, int userId)
         {
             BO.StoreFront objStoreFront = null;
             // The data layer returns the updated store as a data set; only its first row is
             // mapped.
             System.Data.DataSet objDataSet = objManager.UpdateStoreIsActiveStatus(storeId, isActive, userId);
             if (Common.Utility.ValidateDataSet(objDataSet))
             {
                 System.Data.DataTable objTable = objDataSet.Tables[0];
                 BO.CDataRow objRow = null;
                 objRow = new BO.CDataRow(objTable.Rows[0]);
                 objStoreFront = new BO.StoreFront(objRow);
             }
             return objStoreFront;
         }
         /// <summary>
         /// Save store Details
         /// </summary>
         public BO.StoreFront SaveStoreFrontDetails(BO.StoreFront objStoreFront,int userId)
         {
             BO.StoreFront objstore = null;
             // Three XML payloads are built from the same object: the store fields, its Inventory
             // flags and its product quantities. objStoreFront, its Inventory, State, Country and
             // Products must all be non-null, because each serializer reads them directly.
             string strXml = SerializableStoreDetailsToxml(objStoreFront);
             string storeInv = SerializableStoreInventoryToXml(objStoreFront);
             string StrInvDetailsXml = SerializableProductinventorydetailsToxml(objStoreFront);
             // All three payloads and the user ID go to one data-layer call, and the first
             // returned row becomes the result.
             System.Data.DataSet objDs = objManager.SaveStoreFrontDetails(strXml,storeInv,StrInvDetailsXml,userId);
             if (Common.Utility.ValidateDataSet(objDs))
             {
                 System.Data.DataTable objTable = objDs.Tables[0];
                 BO.CDataRow objRow = null;
                 objRow = new BO.CDataRow(objTable.Rows[0]);
                 objstore = new BO.StoreFront(objRow);
             }
             return objstore;
         }
         /// <summary>
         /// Serializable Store Inventory To Xml
         /// </summary>
         private string SerializableStoreInventoryToXml(BO.StoreFront objStoreFront)
         {
             System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
             objStringBuilder.AppendFormat("<StoreInventory>");
             // Has a single StoreInventory root element, keyed by the store's ID.
             objStringBuilder.AppendFormat("<StoreFrontID>{0}</StoreFrontID>", objStoreFront.ID);
             // Booleans are formatted by ToString, so true is written as "True" and false as
             // "False".
             objStringBuilder.AppendFormat("<IsManageStock>{0}</IsManageStock>", objStoreFront.Inventory.IsManageStock);
             objStringBuilder.AppendFormat("<IsBackOrder>{0}</IsBackOrder>", objStoreFront.Inventory.IsBackOrder);
             objStringBuilder.AppendFormat("<IsSellable>{0}</IsSellable>", objStoreFront.Inventory.IsSellable);
             objStringBuilder.AppendFormat("<IsStockable>{0}</IsStockable>", objStoreFront.Inventory.IsStockable);
             objStringBuilder.AppendFormat("<IsNP>{0}</IsNP>", objStoreFront.Inventory.IsNP);
             // Only the message fields are escaped. The flags and quantities are written as
             // formatted.
             objStringBuilder.AppendFormat("<NpMessage>{0}</NpMessage>", XmlText(objStoreFront.Inventory.NpMessage));
             objStringBuilder.AppendFormat("<IsCP>{0}</IsCP>", objStoreFront.Inventory.IsCP);
             objStringBuilder.AppendFormat("<CpMessage>{0}</CpMessage>", XmlText(objStoreFront.Inventory.CpMessage));
             objStringBuilder.AppendFormat("<IsPickUp>{0}</IsPickUp>", objStoreFront.Inventory.IsPickUp);
             objStringBuilder.AppendFormat("<IsDiscontinued>{0}</IsDiscontinued>", objStoreFront.Inventory.IsDiscontinued);
             objStringBuilder.AppendFormat("<IsHazmat>{0}</IsHazmat>", objStoreFront.Inventory.IsHazmat);
             // The element names MinQtyInCart and MaxQtyInCart differ from the property names
             // MinQtyCart and MaxQtyCart; the element names are what the data layer receives.
             objStringBuilder.AppendFormat("<MinQtyInCart>{0}</MinQtyInCart>", objStoreFront.Inventory.MinQtyCart);
             objStringBuilder.AppendFormat("<MaxQtyInCart>{0}</MaxQtyInCart>", objStoreFront.Inventory.MaxQtyCart);
             objStringBuilder.AppendFormat("<ItemQtyOutofStock>{0}</ItemQtyOutofStock>", objStoreFront.Inventory.ItemQtyOutofStock);
             objStringBuilder.AppendFormat("<OutofStockMessage>{0}</OutofStockMessage>", XmlText(objStoreFront.Inventory.OutOfStockMessage));
             objStringBuilder.AppendFormat("<IsDisplayOutofStock>{0}</IsDisplayOutofStock>", objStoreFront.Inventory.IsDisplayOutofStock);
             objStringBuilder.AppendFormat("</StoreInventory>");
             return objStringBuilder.ToString();
         }
         /// <summary>
         /// Serializable Store Details to xml
         /// </summary>
         private string SerializableStoreDetailsToxml(BO.StoreFront objStoreFront)
         {
             System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
             objStringBuilder.AppendFormat("<StoreFront>");
             objStringBuilder.AppendFormat("<ID>{0}</ID>", objStoreFront.ID);
             // Text fields pass through XmlText, so a null field becomes an empty element instead
             // of an exception.
             objStringBuilder.AppendFormat("<Name>{0}</Name>", XmlText(objStoreFront.Name));
             objStringBuilder.AppendFormat("<ContactName>{0}</ContactName>", XmlText(objStoreFront.ContactName));
             objStringBuilder.AppendFormat("<Email>{0}</Email>", XmlText(objStoreFront.Email));
             objStringBuilder.AppendFormat("<Website>{0}</Website>", XmlText(objStoreFront.Website));
             objStringBuilder.AppendFormat("<Address>{0}</Address>", XmlText(objStoreFront.Address));
             objStringBuilder.AppendFormat("<City>{0}</City>", XmlText(objStoreFront.City));
             // State and Country are written as their ID values only, so both objects must be set
             // even when only an ID is known.
             objStringBuilder.AppendFormat("<State>{0}</State>", objStoreFront.State.ID);
             objStringBuilder.AppendFormat("<Country>{0}</Country>", objStoreFront.Country.ID);
             objStringBuilder.AppendFormat("<ZipCode>{0}</ZipCode>", XmlText(objStoreFront.Zipcode));
             objStringBuilder.AppendFormat("<Phone>{0}</Phone>", XmlText(objStoreFront.Phone));
             objStringBuilder.AppendFormat("<Fax>{0}</Fax>", XmlText(objStoreFront.Fax));
             objStringBuilder.AppendFormat("<IsActive>{0}</IsActive>", objStoreFront.IsActive);
             objStringBuilder.AppendFormat("</StoreFront>"); ;
             return objStringBuilder.ToString();
         }
         /// <summary>
         /// Get Store Front Details By Id
         /// </summary>
         public BO.StoreFront GetStoreFrontDetailsById(int storeId, string filter, int userId)
         {
             BO.StoreFront objStore = null;
             System.Data.DataSet objDataSet = objManager.GetStoreFrontDetailsById(storeId, filter, userId);
             if (Common.Utility.ValidateDataSet(objDataSet))
             {
                 System.Data.DataTable objTable = objDataSet.Tables[0];
                 BO.CDataRow objRow = null;
                 // The first row feeds both the BO.StoreFront and, below, its
                 // BO.StoreProductInventory, so that row carries both sets of columns.
                 objRow = new BO.CDataRow(objTable.Rows[0]);
                 objStore = new BO.StoreFront(objRow);
                 BO.StoreProductInventory objInventory = null;
                 objInventory = new BO.StoreProductInventory(objRow);
                 // Inventory is attached here, which lets SerializableStoreInventoryToXml work
                 // when this object is saved back.
                 objStore.Inventory = objInventory;
             }
             return objStore;

         }
        /// <summary>
        /// Save and Update ProductInventry by productId
        /// </summary>
         public BO.StoreFront SaveAndUpdateProductInventry(BO.StoreFront objStoreFront,int userId)
         {
             BO.StoreFront objStore = null;
             // Only the product quantities are serialized; the store ID travels as a separate
             // argument.
             string strXml = SerializableProductinventorydetailsToxml(objStoreFront);
             System.Data.DataSet objDs = objManager.SaveAndUpdateProductInventry(strXml, objStoreFront.ID, userId);
             if (Common.Utility.ValidateDataSet(objDs))
             {
                 System.Data.DataTable objTable = objDs.Tables[0];
                 BO.CDataRow objRow = null;
                 objRow = new BO.CDataRow(objTable.Rows[0]);
                 objStore = new BO.StoreFront(objRow);
             }
             return objStore;
         }
         /// <summary>
         /// Serializable to Xml
         /// </summary>
         private string SerializableProductinventorydetailsToxml(BO.StoreFront objStoreFront)
         {
             System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
             // A null store gives an empty string, but a non-null store with a null Products array
             // throws at Length.
             if (objStoreFront != null)
             {
                 for (int intCount = 0; intCount < objStoreFront.Products.Length; intCount++)
                 {
                     objStringBuilder.AppendFormat("<ProductInventory>");
                     objStringBuilder.AppendFormat("<ID>{0}</ID>", objStoreFront.Products[intCount].ID);
                     // Each product contributes its ID and Quantity; with two products the output
                     // is two ProductInventory fragments and no root element.
                     objStringBuilder.AppendFormat("<Quantity>{0}</Quantity>", objStoreFront.Products[intCount].Quantity);
                     objStringBuilder.AppendFormat("</ProductInventory>");
                 }
             }
             return objStringBuilder.ToString();
         }
         public BO.Product[] GetProductSearchForProductInventory(string typename, string typeValue, string searchText, int _userId, int StoreFrontId, string filter)
        {
            BO.Product[] objAllProduct = null;
            // The data set can hold several rows per product, one for each attribute and supplier
            // combination, and they are merged by ID below.
            System.Data.DataSet objDataSEt = objManager.GetProductSearchForProductInventory(typename, typeValue, searchText, _userId, StoreFrontId, filter);
            if (Common.Utility.ValidateDataSet(objDataSEt))
            {
                System.Data.DataTable objDTableProduct = objDataSEt.Tables[0];
                int intProductCount = objDTableProduct.Rows.Count;
               
                BO.CDataRow objCDR = null;
                objAllProduct = new BO.Product[intProductCount];
                for (int intCount = 0; intCount < intProductCount; intCount++)
                {
                    objCDR = new BO.CDataRow(objDTableProduct.Rows[intCount]);
                    objAllProduct[intCount] = new BO.Product(objCDR);
                    // Every row is read three times, as a product, an attribute and a supplier, so
                    // the grouping step can gather the attributes and suppliers.
                    objAllProduct[intCount].ProductAttribute = new BO.ProductAttribute(objCDR);
                    objAllProduct[intCount].Suplier=new BO.Supplier(objCDR);
                }
                // Rows are grouped by ID in order of first appearance. For example, rows (ID 5,
                // Price) and (ID 5, Color) become one product 5 with both attributes in
                // ProductAttributes and both suppliers in lstSupplier. The scalar fields come from
                // the group's first row.
                var allProductArr = (from p in objAllProduct
                                     group p by new
                                     {
                                         p.ID
                                     } into g
                                     select g.Select(x => new BO.Product
                                     {
                                         ID = x.ID,
                                         ItemNo = x.ItemNo,
                                         ProductAttributes = g.Select(b => b.ProductAttribute).ToList(),
                                         lstSupplier = g.Select(s => s.Suplier).ToList(),
                                         IsShowProductPrice = x.IsShowProductPrice
                                     }).FirstOrDefault()).ToList();
                // The merged products carry only ID, ItemNo, ProductAttributes, lstSupplier and
                // IsShowProductPrice; any other field filled from the rows is not copied.
                objAllProduct = allProductArr.ToArray();
                bool isShowProductPrice = false;
                if (objAllProduct.Count() > 0)
                {
                    // The flag is read from the first merged product only, and it decides the
                    // filtering for the whole list.
                    isShowProductPrice = objAllProduct.FirstOrDefault().IsShowProductPrice;
                    if (!isShowProductPrice)
                    {
                        // Keeps only products with an attribute named "price" in any letter case.
                        // NumericValues is compared as text, so only the exact strings "0" and
                        // empty are excluded, while for example "0.00" is kept.
                        objAllProduct = objAllProduct.Where(s => s.ProductAttributes.Any(d => d.Name.ToLower() == "price" && d.NumericValues != "0" && d.NumericValues != string.Empty)).ToArray();
                    }
                }
            }
            return objAllProduct;
        }
         //***********************Advanced Search for Categories***********************


         public BO.Product[] GetProductsAdvancedSearchForProductInventory(BO.Product CategoryId, int AssembId)
         {


             BO.Product[] objAllProduct = null;
             // Only the Categories of the passed product are used; each one becomes a Category
             // fragment holding just its ID.
             string strCategory = SerializeCategories(CategoryId.Categories);
             System.Data.DataSet objDataSEt = objManager.GetProductsAdvancedSearchForProductInventory(strCategory,AssembId);
             if (Common.Utility.ValidateDataSet(objDataSEt))
             {
                 System.Data.DataTable objDTableProduct = objDataSEt.Tables[0];
                 int intProductCount = objDTableProduct.Rows.Count;
                 BO.CDataRow objCDR = null;
                 objAllProduct = new BO.Product[intProductCount];
                 for (int intCount = 0; intCount < intProductCount; intCount++)
                 {
                     objCDR = new BO.CDataRow(objDTableProduct.Rows[intCount]);
                     objAllProduct[intCount] = new BO.Product(objCDR);
                     // Supplier and attribute are read from the same row, as in
                     // GetProductSearchForProductInventory.
                     objAllProduct[intCount].Suplier = new BO.Supplier(objCDR);
                     objAllProduct[intCount].ProductAttribute = new BO.ProductAttribute(objCDR);
                 }
                 // Same merge by product ID as the simple search, except that ERPReferenceId is
                 // also copied from the group's first row.
                 var allproductArr = (from p in objAllProduct
                                      group p by new
                                      {
                                          p.ID
                                      } into g
                                      select g.Select(x => new BO.Product
                                      {
                                          ID = x.ID,
                                          ERPReferenceId = x.ERPReferenceId,
                                          ItemNo = x.ItemNo,
                                          ProductAttributes = g.Select(b => b.ProductAttribute).ToList(),
                                          lstSupplier = g.Select(s => s.Suplier).ToList(),
                                          IsShowProductPrice = x.IsShowProductPrice
                                      }).FirstOrDefault()).ToList();
                 objAllProduct = allproductArr.ToArray();
                 bool isShowProductPrice = false;
                 if (objAllProduct.Count() > 0)
                 {
                     isShowProductPrice = objAllProduct.FirstOrDefault().IsShowProductPrice;
                     if (!isShowProductPrice)
                     {
                         // Same price rule as the simple search, driven by the first merged
                         // product's IsShowProductPrice.
                         objAllProduct = objAllProduct.Where(s => s.ProductAttributes.Any(d => d.Name.ToLower() == "price" && d.NumericValues != "0" && d.NumericValues != string.Empty)).ToArray();
                     }
                 }

                 // Tables[1] is read at its first row, so a valid result must contain a second
                 // table with at least one row or an exception is thrown.
                 System.Data.DataTable objCategory = objDataSEt.Tables[1];
                 BO.CDataRow objData = null;
                 objData = new BO.CDataRow(objCategory.Rows[0]);
                 BO.Category objCategories = new BO.Category(objData);
             }


             return objAllProduct;
         }
         private string SerializeCategories(BO.Category[] objcat)
         {
             System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
             // A null array yields an empty string, which goes to the data layer as the category
             // list.
             if (objcat != null)
             {
                 for (int intCount = 0; intCount < objcat.Length; intCount++)
                 {
                     objStringBuilder.AppendFormat("<Category>");
                     objStringBuilder.AppendFormat("<ID>{0}</ID>", objcat[intCount].ID);
                     objStringBuilder.AppendFormat("</Category>");
                 }

             }

             return objStringBuilder.ToString();
         }
         /// <summary>
         /// Inventory Details by storeFrontId
         /// </summary>
         public BO.CustomGrid GetProductInventoryDetailbyStoreFrontId(int StoreFrontId, BO.PageingSorting objPageSort,int UserId,string filter)
         {
             // The data set is fetched before the result variable is set up; paging and filtering
             // are left to the data layer.
             System.Data.DataSet objDataSEt = objManager.GetProductInventoryDetailbyStoreFrontId(StoreFrontId,objPageSort,UserId, filter);
             BO.CustomGrid objCustomGrid = null;
             
             if (Common.Utility.ValidateDataSet(objDataSEt))
             {
                 int intStorefrontCount = objDataSEt.Tables[0].Rows.Count;
                 objCustomGrid = new BO.CustomGrid();
                 objCustomGrid.StoreFront = new BO.StoreFront[intStorefrontCount];
                 for (int intCount = 0; intCount < intStorefrontCount; intCount++)
                 {
                     // Each row of Tables[0] becomes one BO.StoreFront in the grid, in result
                     // order.
                     objCustomGrid.StoreFront[intCount] = new BO.StoreFront(new BO.CDataRow(objDataSEt.Tables[0].Rows[intCount]));
                 }
                 // The total record count comes from the first cell of Tables[1].
                 objCustomGrid.TotalRecordCount = Common.Utility.ToInt(objDataSEt.Tables[1].Rows[0][0]);

             }
             return objCustomGrid;
         }
        public BO.StoreFront ProductInventoryDetilsByStorefrontId(int id,int userId)
         {
             BO.StoreFront objStorefrontList =null ;
             System.Collections.Generic.List<BO.Product> objProductList = new System.Collections.Generic.List<BO.Product> ();
             System.Data.DataSet objDataSet = objManager.ProductInventoryDetilsByStorefrontId(id,userId);
             if (Common.Utility.ValidateDataSet(objDataSet))
             {
                 // The store is built from the first row, so every row is expected to repeat the
                 // store's columns.
                 objStorefrontList = new BO.StoreFront(new BO.CDataRow(objDataSet.Tables[0].Rows[0]));
                 // Every row of the same table, including the first, also becomes a BO.Product, so
                 // the products are in row order and one product is built per row.
                 objStorefrontList.Products = (from c in objDataSet.Tables[0].AsEnumerable() select new BO.Product(new BO.CDataRow(c))).ToArray();
             }
             return objStorefrontList;
         }
        #endregion
    }
}
