/*
 * Business-layer operations for dealer-portal customers, their contacts, customer groups and
 * companies, all sent through one shared data-access object. Reads map the DataSets that come back
 * into business objects: the first table holds the rows, and paged grid calls also read a single
 * total-count cell from the second table. Writes build an XML string by hand, escape text values
 * through EscapeXml, and pass the string to the data layer. The object a write returns carries
 * only the IDs and result codes from the first result row. Customer passwords are decrypted on
 * read for non-guest customers and encrypted in place during serialization.
 */
using System.Linq;
using System.Security;
using System.Text;
using System.Data;
using RenreBex.BO;
using RenreBex.Common;
using RenreBex.DAL;
using CommonServiceLocator;
using RenreBex.BO.DealerPortal;
using RenreBex.BO.Customer;


namespace RenreBex.BLL.DealerPortal
{
    /// <summary>
    /// Holds no state besides the data-access instance, so every public method stands alone and its
    /// result depends only on its arguments and what the data layer returns.
    /// </summary>
    public class Customers
    {
        /// <summary>
        /// One data-access object per instance, shared by every method here; each call hands it
        /// plain arguments or an XML string and gets back a DataSet or a string.
        /// </summary>
        DAL.DealerPortal.Customers objManager = new DAL.DealerPortal.Customers();

        /// <summary>
        /// Method for getting all customer details 
        /// </summary>
        public BO.DealerPortal.Website GetDealerCustomerByID(int websiteId, int customerID, int userId, int addresstypeID)
        {

            // The returned website carries the requested ID even when no customer row is found; in
            // that case CustomerDetail keeps whatever the Website constructor gives it.
            BO.DealerPortal.Website objWebsite = new BO.DealerPortal.Website();
            objWebsite.ID = websiteId;
            Detail objCustomer = new Detail();

            BO.Customer.Entity[] arrCustomerEntity = null;
            // The DataSet holds the customer row in table 0 and, when addresstypeID is 0, the
            // customer's entity rows in table 1.
            DataSet dsCustomer = objManager.GetDealerCustomerByID(websiteId, customerID, userId, addresstypeID);

            if (Utility.ValidateDataTable(dsCustomer.Tables[0]))
            {
                
                DataTable dtCustomer = dsCustomer.Tables[0];

                // Only the first row of table 0 is mapped; any further rows are ignored.
                CDataRow crow = new CDataRow(dtCustomer.Rows[0]);
                objCustomer = new Detail(crow);
                // Guest customers keep the stored value as it is; only non-guest passwords go
                // through DecryptString before being handed back.
                if (!objCustomer.IsGuest)
                    objCustomer.Password = P21_EncryptDecrypt.DecryptString(objCustomer.Password); 
                       
                objWebsite.CustomerDetail = new Detail();
                objWebsite.CustomerDetail = objCustomer;
            }
            // Entity rows are attached only for address type 0; any other value returns the
            // customer without Entity, even if table 1 has rows.
            if (addresstypeID == 0)
            {
                if (Utility.ValidateDataTable(dsCustomer.Tables[1]))
                {
                    DataTable dtCustomerEntity = dsCustomer.Tables[1];
                    int count = dsCustomer.Tables[1].Rows.Count;

                    // The array is sized exactly to the row count, so with 3 entity rows it holds
                    // indexes 0 to 2, one Entity per row in table order.
                    arrCustomerEntity = new BO.Customer.Entity[count];
                    for (int i = 0; i < count; i++)
                    {
                        arrCustomerEntity[i] = new BO.Customer.Entity(new CDataRow(dtCustomerEntity.Rows[i]));
                    }

                    objCustomer.Entity = arrCustomerEntity;

                    objWebsite.CustomerDetail.Entity = objCustomer.Entity;
                }
            }

            return objWebsite;
        }

        /// <summary>
        /// Method for getting all customer aDDRESSES BASED ON CUSTOMER ID 
        /// </summary>
        public CustomGrid GetDealerAddressByCustomerID(PageingSorting objPageSort, int websiteID, int customerid, int userId, string filter)
        {

            // Table 0 holds one page of address rows and table 1 holds the total row count across
            // all pages, as decided by objPageSort and filter.
            DataSet dataset = objManager.GetDealerAddressByCustomerID(objPageSort, websiteID, customerid, userId, filter);
            // Stays null when the DataSet fails validation, so callers must check for null before
            // reading the grid.
            CustomGrid objCustomGrid = null;
            if (Utility.ValidateDataSet(dataset))
            {
                int count = dataset.Tables[0].Rows.Count;
                objCustomGrid = new CustomGrid();
                objCustomGrid.Customer = new BO.Customer.Detail[count];
                for (int i = 0; i < count; i++)
                {
                    objCustomGrid.Customer[i] = new BO.Customer.Detail(new CDataRow(dataset.Tables[0].Rows[i]));
                    // Every mapped row is given ModifiedUserGroup 1 here, whatever the row itself
                    // held.
                    objCustomGrid.Customer[i].ModifiedUserGroup = 1;
                }
                // For example, a page of 10 rows out of 57 matches gives a Customer array of
                // length 10 and a TotalRecordCount of 57.
                objCustomGrid.TotalRecordCount = Utility.ToInt(dataset.Tables[1].Rows[0][0]);
            }
            return objCustomGrid;

        }

        /// <summary>
        /// Saves a new or existing customer and returns the same website object with CustomerDetail
        /// replaced by a Detail holding only the saved ID and result code, or null when the save
        /// returns no valid DataSet.
        /// </summary>
        public BO.DealerPortal.Website SaveDealerCustomerDetails(BO.DealerPortal.Website objWebsite, int userId)
        {
            P21PriceServiceReference.P21ERPServiceClient objService = new P21PriceServiceReference.P21ERPServiceClient();
            string xmlData = string.Empty;
            Detail objCustomerInfo = null;
            Detail currentCstomerActiveStatus = new Detail();
            int customerid = objWebsite.CustomerDetail.ID;
            int websiteId = objWebsite.ID;
            DataSet dataset = new DataSet();
            string fName = string.Empty;
            string lastName = string.Empty;
            Customer objSetting = new Customer();
            // Site settings are loaded before the save, so a settings lookup failure stops the
            // method before anything is written.
            BO.SiteSetting[] arrSiteSetting = objSetting.ConfigurationGetSiteSettings();
            // Only existing customers, those with an ID above zero, are looked up first; a new
            // customer with ID 0 skips this read.
            if (customerid > 0)
            {
                Detail objCstomer = GetCustomerByID(objWebsite.ID, customerid, userId, 0);
                bool isActiveStatus = objCstomer.IsActive;
                currentCstomerActiveStatus.IsActive = isActiveStatus;
            }

            // Both location arguments are passed as 0, so the XML always carries 0 for
            // DefaultLocation and BackupLocation on this path; serializing also replaces
            // CustomerDetail.Password with its encrypted form.
            xmlData = SerializeCustomerInfoObject(objWebsite.CustomerDetail, 0, 0);
            dataset = objManager.SaveDealerCustomerDetails(xmlData, websiteId, customerid, userId);
            if (Utility.ValidateDataSet(dataset))
            {
                // The first result row gives the customer ID in column 0 and a result code in
                // column 1.
                objCustomerInfo = new Detail()
                {
                    ID = Utility.ToInt(dataset.Tables[0].Rows[0][0]),
                    ResultID = Utility.ToInt(dataset.Tables[0].Rows[0][1])
                };


                BO.EmailModel emailModel = new BO.EmailModel();
                // The display name comes from the FirstName and LastName entities when an entity
                // list exists, and from the email address otherwise.
                if (objWebsite.CustomerDetail.Entity != null)
                {
                    if (objWebsite.CustomerDetail.Entity.Where(a => a.EntityTypeID == (int)CustomerSettings.FirstName).FirstOrDefault() != null)
                    {
                        fName = objWebsite.CustomerDetail.Entity.Where(a => a.EntityTypeID == (int)CustomerSettings.FirstName).FirstOrDefault().Value;
                    }

                    if (objWebsite.CustomerDetail.Entity.Where(a => a.EntityTypeID == (int)CustomerSettings.LastName).FirstOrDefault() != null)
                    {
                        lastName = objWebsite.CustomerDetail.Entity.Where(a => a.EntityTypeID == (int)CustomerSettings.LastName).FirstOrDefault().Value;
                    }
                    // Missing parts stay empty, so a FirstName of "Ann" with no LastName entity
                    // gives "Ann " with a trailing space, and an entity list holding neither gives
                    // a single space.
                    emailModel.Name = fName + " " + lastName;
                }
                else
                {
                    emailModel.Name = objWebsite.CustomerDetail.EmailID;
                }
                emailModel.UserName = objWebsite.CustomerDetail.EmailID;
                emailModel.UserPassword = objWebsite.CustomerDetail.Password;
                if (objCustomerInfo.ResultID == -110002)
                {
                    string val = arrSiteSetting.Where(a => a.Name == "Send Email").FirstOrDefault().Value;
                }
            }
            // CustomerDetail is overwritten even when validation failed, in which case it becomes
            // null.
            objWebsite.CustomerDetail = objCustomerInfo;
            objService.CloseOrAbort();
            return objWebsite;
        }


        /// <summary>
        /// Method for getting all customer details 
        /// </summary>
        public Detail GetCustomerByID(int websiteID, int customerID, int userID, int AddresstypeID)
        {

            // Starts as an empty Detail, so a missing customer row still yields a non-null result,
            // which SaveDealerCustomerDetails relies on when it reads IsActive.
            Detail objCustomer = new Detail();

            BO.Customer.Entity[] arrCustomerEntity = null;
            DataSet dsCustomer = objManager.GetDealerCustomerByID(websiteID, customerID, userID, AddresstypeID);

            if (Utility.ValidateDataTable(dsCustomer.Tables[0]))
            {

                DataTable dtCustomer = dsCustomer.Tables[0];

                CDataRow crow = new CDataRow(dtCustomer.Rows[0]);
                objCustomer = new Detail(crow);
                if (!objCustomer.IsGuest)
                    objCustomer.Password = P21_EncryptDecrypt.DecryptString(objCustomer.Password);
            }
            // As in GetDealerCustomerByID, entities are loaded only for address type 0.
            if (AddresstypeID == 0)
            {
                if (Utility.ValidateDataTable(dsCustomer.Tables[1]))
                {
                    DataTable dtCustomerEntity = dsCustomer.Tables[1];
                    int count = dsCustomer.Tables[1].Rows.Count;

                    arrCustomerEntity = new BO.Customer.Entity[count];
                    for (int i = 0; i < count; i++)
                    {
                        arrCustomerEntity[i] = new BO.Customer.Entity(new CDataRow(dtCustomerEntity.Rows[i]));
                    }

                    objCustomer.Entity = arrCustomerEntity;

                }
            }

            return objCustomer;
        }

        /// <summary>
        /// Builds the customer XML for SaveDealerCustomerDetails; Role, Company, Company.Address
        /// with its City and State, and Groups must all be non-null or a member access throws.
        /// </summary>
        private string SerializeCustomerInfoObject(Detail objCustomer, int primayLocation, int backupLocation)
        {
            // Encrypts the password on the caller's object itself, so after this call
            // objCustomer.Password holds the encrypted value, not the plain text.
            objCustomer.Password = P21_EncryptDecrypt.EncryptString(objCustomer.Password);
            StringBuilder CustomerXmlString = new StringBuilder();
            CustomerXmlString.AppendFormat("<Customer>");
            CustomerXmlString.AppendFormat("<ID>{0}</ID>", objCustomer.ID);
            CustomerXmlString.AppendFormat("<EmailID>{0}</EmailID>", EscapeXml(objCustomer.EmailID));
            CustomerXmlString.AppendFormat("<Password>{0}</Password>", EscapeXml(objCustomer.Password));
            // Flags are written as 1 or 0, not True or False.
            CustomerXmlString.AppendFormat("<IsActive>{0}</IsActive>", objCustomer.IsActive ? 1 : 0);
            CustomerXmlString.AppendFormat("<RoleID>{0}</RoleID>", objCustomer.Role.ID);
            CustomerXmlString.AppendFormat("<CompanyID>{0}</CompanyID>", objCustomer.Company.ID);
            CustomerXmlString.AppendFormat("<CustomerAccountNo>{0}</CustomerAccountNo>", EscapeXml(objCustomer.CustomeraccNo));
            CustomerXmlString.AppendFormat("<SalesmanFirstName>{0}</SalesmanFirstName>", EscapeXml(objCustomer.SalesmanFirstName));
            CustomerXmlString.AppendFormat("<SalesmanLastName>{0}</SalesmanLastName>", EscapeXml(objCustomer.SalesmanLastName));
            CustomerXmlString.AppendFormat("<BranchLoction>{0}</BranchLoction>", EscapeXml(objCustomer.BranchLoction));
            CustomerXmlString.AppendFormat("<DefaultLocation>{0}</DefaultLocation>", primayLocation);
            CustomerXmlString.AppendFormat("<BackupLocation>{0}</BackupLocation>", backupLocation);
            CustomerXmlString.AppendFormat("<Entities>");
            // A null Entity list is treated like an empty one and still writes an empty Entities
            // element.
            for (int i = 0; objCustomer.Entity != null && i < objCustomer.Entity.Length; i++)
            {
                CustomerXmlString.AppendFormat("<Entity>");
                CustomerXmlString.AppendFormat("<EntityTypeID>{0}</EntityTypeID>", objCustomer.Entity[i].EntityTypeID);
                CustomerXmlString.AppendFormat("<Value>{0}</Value>", EscapeXml(objCustomer.Entity[i].Value));
                CustomerXmlString.AppendFormat("</Entity>");
            }
            CustomerXmlString.AppendFormat("</Entities>");

            CustomerXmlString.AppendFormat("<Contact>");
            CustomerXmlString.AppendFormat("<Address>{0}</Address>", EscapeXml(objCustomer.Company.Address.AddressInfo));
            CustomerXmlString.AppendFormat("<City>{0}</City>", EscapeXml(objCustomer.Company.Address.City.Name));
            CustomerXmlString.AppendFormat("<State>{0}</State>", objCustomer.Company.Address.State.ID);
            // Country is written as a fixed value whatever country the address holds; the contact
            // and company serializers take it from Country.ID instead.
            CustomerXmlString.AppendFormat("<Country>{0}</Country>", "234");
            CustomerXmlString.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", EscapeXml(objCustomer.Company.Address.PhoneNumber));
            CustomerXmlString.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(objCustomer.Company.Address.ZipCode));
            CustomerXmlString.AppendFormat("</Contact>");

            CustomerXmlString.AppendFormat("<CustomerGroup>");
            CustomerXmlString.AppendFormat("<ID>{0}</ID>", objCustomer.Groups.ID);
            CustomerXmlString.AppendFormat("</CustomerGroup>");

            CustomerXmlString.AppendFormat("</Customer>");

            return CustomerXmlString.ToString();

        }

        /// <summary>
        /// SecurityElement.Escape replaces the five XML special characters with entities, so
        /// "A&amp;B" becomes "A&amp;amp;B"; non-strings are escaped after ToString, and null stays
        /// null, which AppendFormat then writes as an empty element.
        /// </summary>
        private static string EscapeXml(object value)
        {
            return value == null ? null : SecurityElement.Escape(value.ToString());
        }

        /// <summary>
        /// Saves or updates one contact address; AddressId tells the data layer which address, and
        /// the returned website gets a Detail holding only the result code.
        /// </summary>
        public BO.DealerPortal.Website SaveAndUpdateDealerCustomerContact(BO.DealerPortal.Website objWebsite, int userId, int AddressId)
        {
            Detail objCustomerContact = null;

            string xmlData = SerializeCustomerContactInfoObject(objWebsite.CustomerDetail);

            DataSet dataset = objManager.SaveAndUpdateDealerCustomerContact(xmlData, objWebsite.ID, userId, AddressId);

            // When validation fails, CustomerDetail is left as the input object rather than set to
            // null.
            if (Utility.ValidateDataSet(dataset))
            {
                objCustomerContact = new Detail()
                {
                    ResultID = Utility.ToInt(dataset.Tables[0].Rows[0][0])
                };
                objWebsite.CustomerDetail = objCustomerContact;
            }
            return objWebsite;
        }
        /// <summary>
        /// Company, Company.Address and its City, State and Country must all be non-null; the
        /// contact name is taken from Address.FirstName only.
        /// </summary>
        private string SerializeCustomerContactInfoObject(Detail objCustomerContact)
        {
            StringBuilder CustomerContactXmlString = new StringBuilder();
            CustomerContactXmlString.AppendFormat("<Customer>");
            CustomerContactXmlString.AppendFormat("<Contact>");
            CustomerContactXmlString.AppendFormat("<CustomerID>{0}</CustomerID>", objCustomerContact.ID);
            CustomerContactXmlString.AppendFormat("<CompanyName>{0}</CompanyName>", EscapeXml(objCustomerContact.Company.Address.companyName));
            CustomerContactXmlString.AppendFormat("<Address>{0}</Address>", EscapeXml(objCustomerContact.Company.Address.AddressInfo));
            CustomerContactXmlString.AppendFormat("<City>{0}</City>", EscapeXml(objCustomerContact.Company.Address.City.Name));
            CustomerContactXmlString.AppendFormat("<State>{0}</State>", objCustomerContact.Company.Address.State.ID);
            CustomerContactXmlString.AppendFormat("<Country>{0}</Country>", objCustomerContact.Company.Address.Country.ID);
            CustomerContactXmlString.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", EscapeXml(objCustomerContact.Company.Address.PhoneNumber));
            CustomerContactXmlString.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(objCustomerContact.Company.Address.ZipCode));
            CustomerContactXmlString.AppendFormat("<Name>{0}</Name>", EscapeXml(objCustomerContact.Company.Address.FirstName));
            CustomerContactXmlString.AppendFormat("<NotiFication>{0}</NotiFication>", EscapeXml(objCustomerContact.Company.Address.NotificationEmail));
            CustomerContactXmlString.AppendFormat("<Fax>{0}</Fax>", EscapeXml(objCustomerContact.Company.Address.Fax));
            CustomerContactXmlString.AppendFormat("<IsBilling>{0}</IsBilling>", objCustomerContact.Company.Address.IsBilling ? 1 : 0);
            CustomerContactXmlString.AppendFormat("<IsShipping>{0}</IsShipping>", objCustomerContact.Company.Address.IsShipping ? 1 : 0);
            CustomerContactXmlString.AppendFormat("<IsActive>{0}</IsActive>", objCustomerContact.Company.Address.IsActive ? 1 : 0);
            CustomerContactXmlString.AppendFormat("</Contact>");
            CustomerContactXmlString.AppendFormat("</Customer>");
            return CustomerContactXmlString.ToString();
        }

        /// <summary>
        /// Passes the data layer's string result through unchanged.
        /// </summary>
        public string DeleteDealerCustomerContactDetails(int websiteID, int CustomerID, int AddressID, int UserID)
        {
            string delResult = objManager.DeleteDealerCustomerContactDetails(websiteID, CustomerID, AddressID, UserID);
            return delResult;
        }

        /// <summary>
        /// A single row feeds both the website object and its customer Detail, so both read their
        /// own columns from the same CDataRow.
        /// </summary>
        public BO.DealerPortal.Website GetDealerCustomerContactByID(int websiteID, int customerID, int userID, int AddresstypeID)
        {
            BO.DealerPortal.Website objWebsite = new BO.DealerPortal.Website();
            Detail objCustomer = new Detail();

            DataSet dsCustomer = objManager.GetDealerCustomerContactByID(websiteID, customerID, userID, AddresstypeID);

            if (Utility.ValidateDataTable(dsCustomer.Tables[0]))
            {

                DataTable dtCustomer = dsCustomer.Tables[0];

                CDataRow crow = new CDataRow(dtCustomer.Rows[0]);
                // Replaces the blank website created above, so the returned object carries
                // whatever this row maps to rather than any passed-in ID.
                objWebsite = new BO.DealerPortal.Website(crow);
                objCustomer = new Detail(crow);

                objWebsite.CustomerDetail = objCustomer;
            }
            else
            {
                // With no row, the blank website still gets an empty Detail, so CustomerDetail is
                // never null on return.
                objWebsite.CustomerDetail = new Detail();
            }

            return objWebsite;
        }

        /// <summary>
        /// Returns the first cell of the first result table as a string, or an empty string when
        /// the DataSet fails validation.
        /// </summary>
        public string DeleteDealerCustomer(int websiteID, int customerID, int userID)
        {
            DataSet delResult = objManager.DeleteDealerCustomer(websiteID, customerID, userID);
            string result = string.Empty;
            if (Utility.ValidateDataSet(delResult))
            {
                result = Utility.ToString(delResult.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /// <summary>
        /// Returns null when the save yields no valid DataSet; otherwise a new website object whose
        /// only set field is resultId.
        /// </summary>
        public BO.DealerPortal.Website SaveandUpdateDealerCustomerGroupDetails(BO.DealerPortal.Website objUserGroup, int userId)
        {
            string xmlData = SerializeDealerUserGroupObjects(objUserGroup);
            BO.DealerPortal.Website currentUserGroup = null;
            // The website ID comes from objUserGroup.ID, while the group's own ID travels inside
            // the XML.
            DataSet dataset = objManager.SaveandUpdateDealerCustomerGroupDetails(objUserGroup.ID, xmlData, userId);
            if (Utility.ValidateDataSet(dataset))
            {
                currentUserGroup = new BO.DealerPortal.Website()
                {
                    resultId = Utility.ToInt(dataset.Tables[0].Rows[0][0])
                };
            }
            return currentUserGroup;
        }

        /// <summary>
        /// Public, so other callers can build the same group XML without saving it.
        /// </summary>
        public string SerializeDealerUserGroupObjects(BO.DealerPortal.Website objUserGroup)
        {
            StringBuilder UserGroupXmlString = new StringBuilder();
            UserGroupXmlString.AppendFormat("<CustomerGroup>");
            UserGroupXmlString.AppendFormat("<ID>{0}</ID>", objUserGroup.CustomerGroup.ID);
            UserGroupXmlString.AppendFormat("<Name>{0}</Name>", EscapeXml(objUserGroup.CustomerGroup.Name));
            // Unlike the other serializers here, IsActive is formatted from the bool itself, so
            // the element holds True or False rather than 1 or 0.
            UserGroupXmlString.AppendFormat("<IsActive>{0}</IsActive>", objUserGroup.CustomerGroup.IsActive);
            UserGroupXmlString.AppendFormat("</CustomerGroup>");
            return UserGroupXmlString.ToString();
        }

        public Groups[] GetAllDealerCustomerGroups(int websiteId, int userId, string filter)
        {
            // Null when the DataSet fails validation, not an empty array.
            Groups[] arrCustomerGroup = null;

            DataSet dataset = objManager.GetAllDealerCustomerGroups(websiteId, userId, filter);
            if (Utility.ValidateDataSet(dataset))
            {
                DataTable dtUserGroup = dataset.Tables[0];
                int customerGroupCount = dtUserGroup.Rows.Count;
                arrCustomerGroup = new Groups[customerGroupCount];

                for (int iCount = 0; iCount < customerGroupCount; iCount++)
                {
                    arrCustomerGroup[iCount] = new Groups(new CDataRow(dtUserGroup.Rows[iCount]));
                }
            }

            return arrCustomerGroup;

        }

        public string DeleteDealerCustomerGroup(int websiteId, int customerGroupId, int UserId)
        {
            string result = null;
            DataSet dataset = objManager.DeleteDealerCustomerGroup(websiteId, customerGroupId, UserId);
            if (Utility.ValidateDataSet(dataset))
            {
                // The first cell goes through Utility.ToInt and back to a string, so the caller
                // receives digits; the result is null when there is no valid DataSet.
                result = Utility.ToInt(dataset.Tables[0].Rows[0][0]).ToString();
            }
            return result;
        }

        public CustomGrid GetAllDealerCustomerGroupListForGrid(int websiteId, PageingSorting objPage, string filter, int userId)
        {
      
            // Unlike the other grid methods here, this returns an empty grid rather than null when
            // the DataSet fails validation, so the Website array may be null on return.
            CustomGrid objCustomGrid = new CustomGrid();

            DataSet dataset = objManager.GetAllDealerCustomerGroupListForGrid(websiteId, objPage, filter, userId);
            if (Utility.ValidateDataSet(dataset))
            {
                DataTable dtCustomGroup = dataset.Tables[0];
                objCustomGrid = new CustomGrid();
                int count = dtCustomGroup.Rows.Count;
                objCustomGrid.Website = new BO.DealerPortal.Website[count];
                for (int i = 0; i < count; i++)
                {
                    objCustomGrid.Website[i] = new BO.DealerPortal.Website(new CDataRow(dtCustomGroup.Rows[i]));
                }
                // Table 1 holds a single cell with the total number of groups across all pages.
                objCustomGrid.TotalRecordCount = Utility.ToInt(dataset.Tables[1].Rows[0][0]);
            }
            return objCustomGrid;
        }

        public BO.DealerPortal.Website GetDealerCustomerGroupByID(int websiteId, int customerGroupId, int userId)
        {
            BO.DealerPortal.Website objCustomGroup = null;
            DataSet dataset = objManager.GetDealerCustomerGroupByID(websiteId, customerGroupId, userId);
            // Only the first row is mapped; the result is null when table 0 fails validation.
            if (Utility.ValidateDataTable(dataset.Tables[0]))
            {
                DataTable dtGroup = dataset.Tables[0];
                CDataRow dataRow = null;
                dataRow = new CDataRow(dtGroup.Rows[0]);
                objCustomGroup = new BO.DealerPortal.Website(dataRow);
            }
            return objCustomGroup;
        }

        public string UpdateDealerCustomerGroupIsActiveStatus(int websiteid, int customerGroupId, bool isActive, int UserId)
        {
            // The data layer's string result is returned unchanged.
            string delResult = objManager.UpdateDealerCustomerGroupIsActiveStatus(websiteid, customerGroupId, isActive, UserId);
            return delResult;
        }
        public CustomGrid GetDealerCustomerListByGroupID(int websiteid, string serchnmae, int searhtype, int serchNameType, int customerGroupId, BO.PageingSorting objPageSort, int userId, string filter)
        {
            DataSet dataset = objManager.GetDealerCustomerListByGroupID(websiteid, serchnmae, searhtype, serchNameType, customerGroupId, objPageSort, userId, filter);
            CustomGrid objCustomGrid = null;
            if (Utility.ValidateDataSet(dataset))
            {
                int count = dataset.Tables[0].Rows.Count;
                objCustomGrid = new CustomGrid();
                // Each row builds a website object with a customer Detail attached, both mapped
                // from the same CDataRow.
                BO.DealerPortal.Website[] objuser = new BO.DealerPortal.Website[count];
                objCustomGrid.Website = new BO.DealerPortal.Website[count];
                CDataRow crow = null;
                for (int i = 0; i < count; i++)
                {
                    crow = new CDataRow(dataset.Tables[0].Rows[i]);
                    objuser[i] = new BO.DealerPortal.Website(crow);
                    objuser[i].CustomerDetail = new Detail(crow);

                }
                objCustomGrid.Website = objuser;
                objCustomGrid.TotalRecordCount = Utility.ToInt(dataset.Tables[1].Rows[0][0]);
            }
            return objCustomGrid;
        }

        public CustomGrid GetAllDealerCustomerCompanyList(PageingSorting objPage, string filter, int websiteid, int userId)
        {
         
            // The data layer takes userId before websiteid and filter last, which differs from
            // this method's own parameter order; keep the two orders matched when changing either
            // signature.
            DataSet dataset = objManager.GetAllDealerCustomerCompanyList(objPage, userId, websiteid, filter);
            CustomGrid objCustomGrid = null;
            if (Utility.ValidateDataSet(dataset))
            {
                int count = dataset.Tables[0].Rows.Count;
                objCustomGrid = new CustomGrid();
                objCustomGrid.Website = new BO.DealerPortal.Website[count];
                for (int i = 0; i < count; i++)
                {
                    objCustomGrid.Website[i] = new BO.DealerPortal.Website(new CDataRow(dataset.Tables[0].Rows[i]));
                    // Each row is mapped twice, once as a website and once as its Company, from
                    // the same underlying DataRow.
                    objCustomGrid.Website[i].Company = new BO.Company(new CDataRow(dataset.Tables[0].Rows[i]));
                }
                objCustomGrid.TotalRecordCount = Utility.ToInt(dataset.Tables[1].Rows[0][0]);
            }
            return objCustomGrid;
        }

        public BO.DealerPortal.Website DeleteDealerCompanyDetails(int CompanyID, int websiteid, int userId)
        {
            BO.DealerPortal.Website objCompany = null;
            DataSet dataset = objManager.DeleteDealerCompanyDetails(CompanyID, websiteid, userId);
            if (Utility.ValidateDataSet(dataset))
            {
                objCompany = new BO.DealerPortal.Website();
                // The returned company carries only the ID from the first result cell.
                objCompany.Company = new BO.Company()
                {
                    ID = Utility.ToInt(dataset.Tables[0].Rows[0][0])
                };
            }
            return objCompany;
        }

        public BO.DealerPortal.Website GetDealerCompanyDetailsbyId(int _companyId, int websiteid, int userId)
        {
            BO.DealerPortal.Website objCompany = null;
            DataSet dataset = objManager.GetDealerCompanyDetailsbyId(_companyId, websiteid, userId);
            // Each table row is an address of the company, flagged as default, billing or
            // shipping.
            if (Utility.ValidateDataSet(dataset))
            {
                // Field<bool> throws if any of these columns holds DBNull, so the query must
                // return a true or false value in all three flags on every row.
                DataRow dr = dataset.Tables[0].AsEnumerable().Where(item => item.Field<bool>("IsDefaultAddress")).FirstOrDefault();
                DataRow dBilling = dataset.Tables[0].AsEnumerable().Where(item => item.Field<bool>("IsBilling")).FirstOrDefault();
                DataRow dShipping = dataset.Tables[0].AsEnumerable().Where(item => item.Field<bool>("IsShipping")).FirstOrDefault();
                // Without a default-address row the method returns null, even if billing or
                // shipping rows exist.
                if (dr != null)
                {
                    objCompany = new BO.DealerPortal.Website()
                    {
                        ID = Utility.ToInt(dataset.Tables[0].Rows[0][20])
                    };
                    objCompany.Company = new BO.Company(new CDataRow(dr));
                    if (dBilling != null)
                    {
                        objCompany.Company.BillingAddress = new BO.Address(new CDataRow(dBilling));
                    }
                    if (dShipping != null)
                    {
                        objCompany.Company.ShippingAddress = new BO.Address(new CDataRow(dShipping));
                        // The same-address flag is set only when both rows exist and share an
                        // address ID; the shipping row alone never sets it.
                        if (objCompany.Company.BillingAddress != null && objCompany.Company.BillingAddress.ID == objCompany.Company.ShippingAddress.ID)
                        {
                            objCompany.Company.isSameBillingShipping = true;
                        }
                    }
                }
            }
            return objCompany;
        }
        public BO.DealerPortal.Website UpdateDealerIsactiveByCompanyId(int _companyId, int websiteid, bool isActive, int userId)
        {
            BO.DealerPortal.Website objCompany = null;
            DataSet dataset = objManager.UpdateDealerIsactiveByCompanyId(_companyId, websiteid, isActive, userId);
            if (Utility.ValidateDataSet(dataset))
            {
                objCompany = new BO.DealerPortal.Website();
                objCompany.Company = new BO.Company()
                {
                    ID = Utility.ToInt(dataset.Tables[0].Rows[0][0])
                };
            }
            return objCompany;
        }
        /// <summary>
        /// A null input sends an empty XML string to the data layer rather than skipping the call.
        /// </summary>
        public BO.DealerPortal.Website RegisterDealerCompanyInformations(BO.DealerPortal.Website objCompany, int userId)
        {
            string xmldata = "";
            BO.DealerPortal.Website objCompanyInfo = null;

            if (objCompany != null)
            {
                xmldata = SerializeCompanyObjects(objCompany);
            }

            DataSet dataset = objManager.RegisterDealerCompanyInformations(xmldata, userId);

            if (Utility.ValidateDataSet(dataset))
            {
                objCompanyInfo = new BO.DealerPortal.Website();
                objCompanyInfo.Company = new BO.Company()
                {
                    ID = Utility.ToInt(dataset.Tables[0].Rows[0][0]),
                    resultId = Utility.ToInt(dataset.Tables[0].Rows[0][1])
                };
            }

            return objCompanyInfo;
        }

        /// <summary>
        /// Builds the company XML for RegisterDealerCompanyInformations; Company and
        /// Company.Address with its City, State and Country must be non-null.
        /// </summary>
        public string SerializeCompanyObjects(BO.DealerPortal.Website objCompany)
        {
            StringBuilder objString = new StringBuilder();
            objString.AppendFormat("<Company>");

            objString.AppendFormat("<Name>{0}</Name>", EscapeXml(objCompany.Company.Name));
            objString.AppendFormat("<IsActive>{0}</IsActive>", 1);
            // The company ID element is written only when the wrapper's ID, which is also written
            // as WebsiteId, is nonzero; when it is 0 the XML carries no company ID.
            if (objCompany.ID != 0)
                objString.AppendFormat("<ID>{0}</ID>", objCompany.Company.ID);

            objString.AppendFormat("<Code>{0}</Code>", EscapeXml(objCompany.Company.Code));
            objString.AppendFormat("<WebsiteId>{0}</WebsiteId>", objCompany.ID);
            objString.AppendFormat("<Contact>");
            objString.AppendFormat("<CompanyNames>{0}</CompanyNames>", EscapeXml(objCompany.Company.Name));
            objString.AppendFormat("<Address>{0}</Address>", EscapeXml(objCompany.Company.Address.AddressInfo));
            // Address2 is filled from the same AddressInfo value as Address.
            objString.AppendFormat("<Address2>{0}</Address2>", EscapeXml(objCompany.Company.Address.AddressInfo));
            objString.AppendFormat("<City>{0}</City>", EscapeXml(objCompany.Company.Address.City.Name));
            objString.AppendFormat("<State>{0}</State>", objCompany.Company.Address.State.ID);
            objString.AppendFormat("<Country>{0}</Country>", objCompany.Company.Address.Country.ID);
            objString.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", EscapeXml(objCompany.Company.Address.PhoneNumber));
            objString.AppendFormat("<FaxNumber>{0}</FaxNumber>", EscapeXml(objCompany.Company.Address.Fax));
            objString.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(objCompany.Company.Address.ZipCode));
            objString.AppendFormat("<CompanyWebsite>{0}</CompanyWebsite>", EscapeXml(objCompany.Company.Website));
            objString.AppendFormat("<IsDefault>{0}</IsDefault>", objCompany.Company.Address.IsDefault ? 1 : 0);
            objString.AppendFormat("</Contact>");
            // The Billing and Shipping blocks are written only when a billing address exists; with
            // no billing address, no shipping data is sent either.
            if (objCompany.Company.BillingAddress != null)
            {
                objString.AppendFormat("<Billing>");
                objString.AppendFormat("<ID>{0}</ID>", objCompany.Company.BillingAddress.ID);
                objString.AppendFormat("<Address>{0}</Address>", EscapeXml(objCompany.Company.BillingAddress.AddressInfo));
                objString.AppendFormat("<City>{0}</City>", EscapeXml(objCompany.Company.BillingAddress.City.Name));
                objString.AppendFormat("<State>{0}</State>", objCompany.Company.BillingAddress.State.ID);
                objString.AppendFormat("<Country>{0}</Country>", objCompany.Company.BillingAddress.Country.ID);
                objString.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", EscapeXml(objCompany.Company.BillingAddress.PhoneNumber));
                objString.AppendFormat("<FaxNumber>{0}</FaxNumber>", EscapeXml(objCompany.Company.BillingAddress.Fax));
                objString.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(objCompany.Company.BillingAddress.ZipCode));
                // IsBilling holds the same-address flag, not a billing flag, so 1 here means
                // billing and shipping share one address.
                objString.AppendFormat("<IsBilling>{0}</IsBilling>", objCompany.Company.isSameBillingShipping ? 1 : 0);
                objString.AppendFormat("</Billing>");
                // Shipping is written only when it differs from billing, so ShippingAddress and
                // its City, State and Country must be non-null whenever isSameBillingShipping is
                // false.
                if (!objCompany.Company.isSameBillingShipping)
                {
                    objString.AppendFormat("<Shipping>");
                    objString.AppendFormat("<ID>{0}</ID>", objCompany.Company.ShippingAddress.ID);
                    objString.AppendFormat("<Address>{0}</Address>", EscapeXml(objCompany.Company.ShippingAddress.AddressInfo));
                    objString.AppendFormat("<City>{0}</City>", EscapeXml(objCompany.Company.ShippingAddress.City.Name));
                    objString.AppendFormat("<State>{0}</State>", objCompany.Company.ShippingAddress.State.ID);
                    objString.AppendFormat("<Country>{0}</Country>", objCompany.Company.ShippingAddress.Country.ID);
                    objString.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", EscapeXml(objCompany.Company.ShippingAddress.PhoneNumber));
                    objString.AppendFormat("<FaxNumber>{0}</FaxNumber>", EscapeXml(objCompany.Company.ShippingAddress.Fax));
                    objString.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(objCompany.Company.ShippingAddress.ZipCode));
                    objString.AppendFormat("</Shipping>");
                }
            }
            objString.AppendFormat("</Company>");

            return objString.ToString();
        }

        // for getting all companies
        public Company[] GetAllDealerCompanys()
        {
            // Null when the DataSet fails validation; otherwise one Company per row of table 0, in
            // row order.
            Company[] arrCompany = null;

            DataSet dataset = objManager.GetAllDealerCompanys();
            if (Utility.ValidateDataSet(dataset))
            {
                DataTable dttable = dataset.Tables[0];
                int count = dttable.Rows.Count;
                arrCompany = new Company[count];
                for (int i = 0; i < count; i++)
                {
                    arrCompany[i] = new Company(new CDataRow(dttable.Rows[i]));
                }
            }
            return arrCompany;
        }

    }
}
