/*
 * Maps customer, address, company, customer group, role and shopping list data between
 * DAL.Customer and the BO types, and sends account emails. Most read methods share one pattern:
 * call a DAL method, check the returned DataSet or its first table with Utility, then build one BO
 * object per row by wrapping it in a CDataRow. Paged lists take their rows from table 0 and their
 * total count from the first cell of table 1. Save methods first turn the BO object into an XML
 * string, escaping text values with EscapeXml, and pass it to the DAL. Site settings are looked up
 * by Name on every call that needs them and control the feature flag, the email content and the
 * SMTP delivery.
 */
namespace RenreBex.BLL
{
    #region Using

    using System;
    using System.Data;
    using System.Net.Mail;
    using RenreBex.BO;
    using System.Text;
    using System.Net;
    using System.Collections.Generic;

    using RenreBex.Common;
    using System.Linq;
    using RazorEngine;
  

  

    #endregion

    /// <summary>
    /// Customer Class
    /// </summary>
    public class Customer
    {
        /// <summary>
        /// The manager
        /// </summary>
        private DAL.Customer objManager = new DAL.Customer();
        /// <summary>
        /// Supplies the site settings rows read by ConfigurationGetSiteSettings; nothing is cached,
        /// so each call runs a fresh query.
        /// </summary>
        private DAL.SiteSettings objConfiguration = new DAL.SiteSettings();
       /// <summary>
       /// Used only by GetEmailTemplates to load the template rows.
       /// </summary>
       private DAL.EmailTemplate objEmailTemplate = new DAL.EmailTemplate();
        /// <summary>
        /// Data Row
        /// </summary>
        private CDataRow cDataRow;

               ///<summary>
                /// Get the paged customer list
                /// </summary>
                /// <param name="objPageSort">Input Parameter as paging and sorting</param>
                /// <param name="userId">Input Parameter as userId</param>
                /// <param name="filter">Input Parameter as filter</param>
                /// <returns>Returns the customer grid</returns>

                public CustomGrid GetCustomerList(PageingSorting objPageSort, int userId, string filter)
        {
            // The DataSet is expected to hold the page of customer rows in table 0 and a single
            // cell with the total record count in table 1.
            DataSet paSetting = objManager.GetCustomerList(objPageSort, userId, filter);
            // Stays null when Utility.ValidateDataSet rejects the result, so callers must handle a
            // null grid rather than an empty one.
            CustomGrid paList = null;
            if (Utility.ValidateDataSet(paSetting))
            {
                int rowsCount = paSetting.Tables[0].Rows.Count;
                paList = new CustomGrid();
                // The array is sized to the rows of this page only, not to the total record count.
                paList.Customer = new BO.Customer.Detail[rowsCount];
                for (int i = 0; i < rowsCount; i++)
                {
                    paList.Customer[i] = new BO.Customer.Detail(new CDataRow(paSetting.Tables[0].Rows[i]));
                    // Every row mapped here gets ModifiedUserGroup set to 1, whatever the row
                    // holds. GetCustomerListByGroupID maps the same rows without this step.
                    paList.Customer[i].ModifiedUserGroup = 1;

                }
                // The total comes from the first cell of table 1, not from rowsCount. For example,
                // a page of 10 rows out of 137 matching customers gives 10 array entries and a
                // TotalRecordCount of 137.
                paList.TotalRecordCount = Utility.ToInt(paSetting.Tables[1].Rows[0][0]);
            }
            return paList;

        }
        /// <summary>
        /// Returns a paged grid of address rows for one customer, filled into the Customer array
        /// exactly like GetCustomerList. It returns null when the DataSet fails validation.
        /// </summary>
        public CustomGrid GetAddressByCustomerID(PageingSorting objPageSort, int customerid,int userId,string filter)
        {
            // The customer ID is passed along with the usual paging, user and filter arguments.
            // The result must have the same two-table shape as the customer list.
            DataSet paSetting = objManager.GetAddressByCustomerID(objPageSort, customerid,userId, filter);
            CustomGrid paList = null;
            if (Utility.ValidateDataSet(paSetting))
            {
                int rowsCount = paSetting.Tables[0].Rows.Count;
                paList = new CustomGrid();
                paList.Customer = new BO.Customer.Detail[rowsCount];
                for (int i = 0; i < rowsCount; i++)
                {
                    paList.Customer[i] = new BO.Customer.Detail(new CDataRow(paSetting.Tables[0].Rows[i]));
                    // As in GetCustomerList, every mapped address row gets ModifiedUserGroup set
                    // to 1.
                    paList.Customer[i].ModifiedUserGroup = 1;

                }
                // The total count is read from the first cell of table 1.
                paList.TotalRecordCount = Utility.ToInt(paSetting.Tables[1].Rows[0][0]);
            }
            return paList;

        }

             /// <summary>
        /// Get the customer details
        /// </summary>
        /// <param name="customerID">Input Parameter as customerID</param>
        /// <param name="userID">Input Parameter as userID</param>
        /// <param name="AddresstypeID">Input Parameter as AddresstypeID</param>
        /// <returns>Returns the customer detail</returns>
       
        public BO.Customer.Detail GetCustomerByID(int customerID, int userID, int AddresstypeID)
        {
            // paDetail starts as an empty Detail, so this method returns a non-null object even
            // when table 0 has no usable row.
            BO.Customer.Detail paDetail = new BO.Customer.Detail();

            BO.Customer.Entity[] paValues = null;
            // Validation is applied to Tables[0] and Tables[1] one at a time rather than to the
            // whole DataSet, so each part is loaded only if its own table passes.
            DataSet paSettings = objManager.GetCustomerByID(customerID, userID, AddresstypeID);
            if (Utility.ValidateDataTable(paSettings.Tables[0]))
            {
                DataTable paSetting = paSettings.Tables[0];
                int rowsCount = paSettings.Tables[0].Rows.Count;
                // Only the first row of table 0 is used for the customer itself; any further rows
                // are ignored.
                CDataRow paSettingValue = new CDataRow(paSetting.Rows[0]);
                paDetail = new BO.Customer.Detail(paSettingValue);
                // Guest customers keep the password value exactly as stored. For all others it is
                // passed through P21_EncryptDecrypt.DecryptString before being returned.
                if (!paDetail.IsGuest)
                {
                    paDetail.Password = P21_EncryptDecrypt.DecryptString(paDetail.Password);
                }
            }
            // Table 1 holds the customer's entity rows, such as first and last name. They are
            // loaded only when AddresstypeID is 0; any other value leaves Entity unset.
            if (AddresstypeID == 0)
            {
                if (Utility.ValidateDataTable(paSettings.Tables[1]))
                {
                    DataTable paSetting = paSettings.Tables[1];
                    int rowsCount = paSettings.Tables[1].Rows.Count;
                    CDataRow paSettingValue = new CDataRow(paSetting.Rows[0]);
                    paValues = new BO.Customer.Entity[rowsCount];
                    // One Entity is built per row of table 1, in row order.
                    for (int j = 0; j < rowsCount; j++)
                    {
                        paValues[j] = new BO.Customer.Entity(new CDataRow(paSetting.Rows[j]));
                    }
                    paDetail.Entity = paValues;
                }
            }
            // Settings are fetched again on every call. The "IsEnableLandavexFunctinality" row
            // must exist, because FirstOrDefault returns null for a missing name and reading Value
            // on null throws.
            SiteSetting[] appSettings = ConfigurationGetSiteSettings();
            Boolean isLandavexFunctionality = false;
            isLandavexFunctionality = Utility.ToBool(appSettings.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);
            // The site-wide flag is copied onto the returned detail, so callers see it without
            // loading the settings themselves.
            paDetail.IsNabcofunctinality = isLandavexFunctionality; 
            return paDetail;
        }

        /// <summary>
        /// Loads every customer entity row and returns null when table 0 fails validation.
        /// </summary>
        public BO.Customer.Entity[] GetAllCustomerEntity()
        {
            BO.Customer.Entity[] paValues = null;
            DataSet paSettings = objManager.GetAllCustomerEntity();
            // The flag is read once, before the loop, so every entity returned by this call
            // carries the same value.
            SiteSetting[] appSettings = ConfigurationGetSiteSettings();
            Boolean isLandavexFunctionality = false;
            isLandavexFunctionality = Utility.ToBool(appSettings.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);

            if (Utility.ValidateDataTable(paSettings.Tables[0]))
            {
                DataTable paSetting = paSettings.Tables[0];
                int rowsCount = paSettings.Tables[0].Rows.Count;
                CDataRow paSettingValue = new CDataRow(paSetting.Rows[0]);
                paValues = new BO.Customer.Entity[rowsCount];
                for (int j = 0; j < rowsCount; j++)
                {
                    paValues[j] = new BO.Customer.Entity(new CDataRow(paSetting.Rows[j]));
                    // Each entity gets the site setting value, not a value from its own row.
                    paValues[j].IsNabcofunctinality = isLandavexFunctionality; 

                }               
            }
            return paValues;
        }




        /// <summary>
        /// save or update the Customer details
        /// </summary>
        /// <param name="customerDetails">Input Parameter as Customer Detail</param>
        /// <param name="userId">Input parameter as userId</param>
        /// <returns>Returns</returns>
        public BO.Customer.Detail SaveCustomerDetails(BO.Customer.Detail customerDetails, int userId)
        {
            // A new service client is created for each save and closed by the CloseOrAbort call
            // just before the method returns.
            P21PriceServiceReference.P21ERPServiceClient objPA = new P21PriceServiceReference.P21ERPServiceClient();
            string paXMLDetails = string.Empty;
            // Stays null unless the DAL save returns a valid DataSet or the branch check below
            // reports an error.
            BO.Customer.Detail paIDValue = null;
            // Holds only the customer's previous IsActive value, read below for existing
            // customers.
            BO.Customer.Detail oldCustomer=new BO.Customer.Detail ();
            // The incoming ID is passed to the DAL save unchanged; 0 marks a new customer, because
            // only positive IDs trigger the lookup below.
            int paid = customerDetails.ID;
            DataSet paSettings = new DataSet();
            DataSet isteValidation = new DataSet();
            Boolean isLandavexFunctional = false;
            SiteSetting[] appSettings = ConfigurationGetSiteSettings();
            // This is the site-wide flag. The branch below depends on the flag carried by the
            // request object, not on this value.
            isLandavexFunctional = Utility.ToBool(appSettings.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);
            if (customerDetails.ID > 0)
            { 
                // Passing 0 as AddresstypeID loads the entities as well. As a side effect this
                // call also decrypts the stored password and reads the site settings again.
                BO.Customer.Detail getCustomerDetails = GetCustomerByID(customerDetails.ID, userId, 0);
                Boolean oldActiveStatus = getCustomerDetails.IsActive;
                oldCustomer.IsActive = oldActiveStatus;
            }


            // When the request carries the feature flag, the account number is first checked with
            // the external service and its location IDs are saved. Otherwise both locations are
            // saved as 0.
            if (customerDetails.IsNabcofunctinality)
            {
                // CustomeraccNo is converted with Utility.ToInt before the service call, so the
                // account number must be numeric for the check to use it.
                var resultobj = objPA.CheckCustomer_code(Utility.ToInt(customerDetails.CustomeraccNo), "CS", null, null);
                if (!resultobj.haserror)
                {
                    // The primary and backup location IDs returned by the service become the
                    // DefaultLocation and BackupLocation elements of the XML.
                    paXMLDetails = SerializeCustomerInfoObject(customerDetails, resultobj.resultobj.primary_location_id, resultobj.resultobj.backup_location_id);
                    int result = customerDetails.ID;


                    paSettings = objManager.SaveCustomerDetails(paXMLDetails, paid, userId);
                }
                else
                {
                    // When the service reports an error, nothing is sent to the DAL and paSettings
                    // stays the empty DataSet created above. The BranchError result set here is
                    // what the caller receives, unless the validation below replaces it.
                    paIDValue = new BO.Customer.Detail() { ResultID = Convert.ToInt32(CustomerStatusResult.BranchError) };
                }
            }
            else
            {
                // Without the feature flag, the customer is serialized with 0 for both the default
                // and the backup location.
                paXMLDetails = SerializeCustomerInfoObject(customerDetails, 0, 0);
                paSettings = objManager.SaveCustomerDetails(paXMLDetails, paid, userId);
            }
            if (Utility.ValidateDataSet(paSettings))
            {
                // The first row of the save result holds the customer ID in column 0 and a status
                // code in column 1. The status code is compared with CustomerStatusResult values.
                paIDValue = new BO.Customer.Detail()
                {
                    ID = Utility.ToInt(paSettings.Tables[0].Rows[0][0]),
                    ResultID = Utility.ToInt(paSettings.Tables[0].Rows[0][1])
                };

                EmailModel emailModel = new EmailModel();
                // Both branches build the name the same way from the FirstName and LastName
                // entities. Only the branch taken when the feature is off falls back to the email
                // address when Entity is null.
                if (isLandavexFunctional)
                {
                    if (customerDetails.Entity != null)
                    {
                        string fname = ""; string lname = "";
                        if (customerDetails.Entity.Where(a => a.EntityTypeID == (int)CustomerSettings.FirstName).FirstOrDefault() != null)
                        {
                            fname = customerDetails.Entity.Where(a => a.EntityTypeID == (int)CustomerSettings.FirstName).FirstOrDefault().Value;
                        }
                        if (customerDetails.Entity.Where(a => a.EntityTypeID == (int)CustomerSettings.LastName).FirstOrDefault() != null)
                        {
                            lname = customerDetails.Entity.Where(a => a.EntityTypeID == (int)CustomerSettings.LastName).FirstOrDefault().Value;
                        }
                        // A missing part stays empty, so a first name of "Ann" with no LastName
                        // entity gives "Ann " with a trailing space.
                        emailModel.Name = fname + ' ' + lname;
                    }
                }
                else
                {
                    if (customerDetails.Entity != null)
                    {
                        string fname = ""; string lname = "";
                        if (customerDetails.Entity.Where(a => a.EntityTypeID == (int)CustomerSettings.FirstName).FirstOrDefault() != null)
                        {
                            fname = customerDetails.Entity.Where(a => a.EntityTypeID == (int)CustomerSettings.FirstName).FirstOrDefault().Value;
                        }
                        if (customerDetails.Entity.Where(a => a.EntityTypeID == (int)CustomerSettings.LastName).FirstOrDefault() != null)
                        {
                            lname = customerDetails.Entity.Where(a => a.EntityTypeID == (int)CustomerSettings.LastName).FirstOrDefault().Value;
                        }
                        emailModel.Name = fname + ' ' + lname;
                    }
                    else
                    {
                        // Without any entities, the email address is used as the display name.
                        emailModel.Name = customerDetails.EmailID;
                    }
                
                }
                emailModel.UserName = customerDetails.EmailID;
               // If SerializeCustomerInfoObject ran above, it has already replaced
               // customerDetails.Password with the encrypted value, and that value is what goes
               // into the model.
               emailModel.UserPassword = customerDetails.Password;
               string sendmail;
                // The "Send Email" setting is looked up only when the DAL reports that a new
                // account was created.
                if (paIDValue.ResultID == Convert.ToInt32(CustomerStatusResult.AccountCreated))
                {

                    sendmail = appSettings.Where(a => a.Name == "Send Email").FirstOrDefault().Value;
                }
            }
               

          
            // Reached on every path that does not throw, so the client is closed after both the
            // success and the BranchError cases.
            objPA.CloseOrAbort();
            return paIDValue;
        }

        /// <summary>
        /// update the Customer contactDetails
        /// </summary>
        /// <param name="customercontactDetails">Input Parameter as Customer Detail</param>
        /// <param name="userId">Input parameter as userId</param>
        /// <param name="AddressId">Input parameter as AddressId</param>
        /// <returns>Returns</returns>
        public BO.Customer.Detail SaveAndUpdateCustomerContact(BO.Customer.Detail customercontactDetails, int userId, int AddressId)
        {
            // Stays null when the DAL result fails validation.
            BO.Customer.Detail paIDValue = null;           
            string paXMLDetails1 = SerializeCustomerContactInfoObject(customercontactDetails);
            // The address ID travels as its own argument and is not part of the XML.
            DataSet paSettings = objManager.SaveAndUpdateCustomerContact(paXMLDetails1, userId, AddressId);

            if (Utility.ValidateDataSet(paSettings))
            {
                // Only a status code is returned, taken from the first cell of table 0; the ID
                // property is left at its default.
                paIDValue = new BO.Customer.Detail()
                {
                    ResultID = Utility.ToInt(paSettings.Tables[0].Rows[0][0])


                };

            }
            return paIDValue;
        }

        /// <summary>
        /// Builds a Customer/Contact XML fragment from the customer's company address. Text fields
        /// go through EscapeXml; IDs and booleans are written raw. Company, Address, City, State
        /// and Country must all be non-null, or a NullReferenceException is thrown.
        /// </summary>
        private string SerializeCustomerContactInfoObject(BO.Customer.Detail objCustomerContact)
        {
            StringBuilder sbXMLdata = new StringBuilder();

            // The tag strings contain no placeholders, so AppendFormat appends them as literal
            // text. A brace added to such a string would make the call throw a FormatException.
            sbXMLdata.AppendFormat("<Customer>");
            sbXMLdata.AppendFormat("<Contact>");
            sbXMLdata.AppendFormat("<CustomerID>{0}</CustomerID>", objCustomerContact.ID);
            sbXMLdata.AppendFormat("<CompanyName>{0}</CompanyName>", EscapeXml(objCustomerContact.Company.Address.companyName));
            sbXMLdata.AppendFormat("<Address>{0}</Address>", EscapeXml(objCustomerContact.Company.Address.AddressInfo));
            sbXMLdata.AppendFormat("<City>{0}</City>", EscapeXml(objCustomerContact.Company.Address.City.Name));
            // State and Country are written as numeric IDs, not names, and are not escaped.
            sbXMLdata.AppendFormat("<State>{0}</State>", objCustomerContact.Company.Address.State.ID);
            sbXMLdata.AppendFormat("<Country>{0}</Country>", objCustomerContact.Company.Address.Country.ID);
            sbXMLdata.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", EscapeXml(objCustomerContact.Company.Address.PhoneNumber));
            sbXMLdata.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(objCustomerContact.Company.Address.ZipCode));
            // The Name element takes its value from the address FirstName.
            sbXMLdata.AppendFormat("<Name>{0}</Name>", EscapeXml(objCustomerContact.Company.Address.FirstName));
            sbXMLdata.AppendFormat("<NotiFication>{0}</NotiFication>", EscapeXml(objCustomerContact.Company.Address.NotificationEmail));
            sbXMLdata.AppendFormat("<Fax>{0}</Fax>", EscapeXml(objCustomerContact.Company.Address.Fax));
            // Each boolean becomes 1 or 0, so a billing-only address gives IsBilling 1, IsShipping
            // 0.
            sbXMLdata.AppendFormat("<IsBilling>{0}</IsBilling>", objCustomerContact.Company.Address.IsBilling ? 1 : 0);
            sbXMLdata.AppendFormat("<IsShipping>{0}</IsShipping>", objCustomerContact.Company.Address.IsShipping ? 1 : 0);
            sbXMLdata.AppendFormat("<IsActive>{0}</IsActive>", objCustomerContact.Company.Address.IsActive ? 1 : 0);



            sbXMLdata.AppendFormat("</Contact>");
            sbXMLdata.AppendFormat("</Customer>");

            return sbXMLdata.ToString();
        }

        private static string EscapeXml(object value)
        {
            // A null value stays null, and AppendFormat writes a null argument as an empty string,
            // so the element comes out empty, as in <Fax></Fax>. Other values are converted with
            // ToString, and SecurityElement.Escape replaces the five XML special characters; for
            // example "A&B" becomes "A&amp;B".
            return value == null ? null : System.Security.SecurityElement.Escape(value.ToString());
        }
            

                 /// <summary>
        /// Serialize Customer Info Object
        /// </summary>
        /// <param name="objCustomer"></param>
        /// <param name="primayLocation"></param>
        /// <param name="backupLocation"></param>
        /// <returns></returns>
        private string SerializeCustomerInfoObject(BO.Customer.Detail objCustomer, int primayLocation, int backupLocation )
        {

             // The encrypted password is written back into the caller's object, not just into the
             // XML. Serializing the same object twice therefore encrypts a value that is already
             // encrypted.
             objCustomer.Password = P21_EncryptDecrypt.EncryptString(objCustomer.Password);            
            StringBuilder sbXMLdata = new StringBuilder();
           
            sbXMLdata.AppendFormat("<Customer>");
            // An ID of 0 is written as is, leaving the DAL to tell a new customer from an existing
            // one.
            sbXMLdata.AppendFormat("<ID>{0}</ID>", objCustomer.ID);
            sbXMLdata.AppendFormat("<EmailID>{0}</EmailID>", EscapeXml(objCustomer.EmailID));
            sbXMLdata.AppendFormat("<Password>{0}</Password>", EscapeXml(objCustomer.Password));
            sbXMLdata.AppendFormat("<IsActive>{0}</IsActive>", objCustomer.IsActive ? 1 : 0);
            sbXMLdata.AppendFormat("<RoleID>{0}</RoleID>", objCustomer.Role.ID);
            sbXMLdata.AppendFormat("<CompanyID>{0}</CompanyID>", objCustomer.Company.ID);
            sbXMLdata.AppendFormat("<CustomerAccountNo>{0}</CustomerAccountNo>", EscapeXml(objCustomer.CustomeraccNo));
            sbXMLdata.AppendFormat("<SalesmanFirstName>{0}</SalesmanFirstName>", EscapeXml(objCustomer.SalesmanFirstName));
            sbXMLdata.AppendFormat("<SalesmanLastName>{0}</SalesmanLastName>", EscapeXml(objCustomer.SalesmanLastName));
            sbXMLdata.AppendFormat("<BranchLoction>{0}</BranchLoction>", EscapeXml(objCustomer.BranchLoction));
            // The location IDs come from the caller and are 0 when the external check was not
            // used.
            sbXMLdata.AppendFormat("<DefaultLocation>{0}</DefaultLocation>", primayLocation);
            sbXMLdata.AppendFormat("<BackupLocation>{0}</BackupLocation>", backupLocation);
            sbXMLdata.AppendFormat("<Entities>");
            // The null test is part of the loop condition, so a customer without entities still
            // gets an empty <Entities></Entities> element.
            for (int i = 0; objCustomer.Entity != null && i < objCustomer.Entity.Length; i++)
            {
                sbXMLdata.AppendFormat("<Entity>");
                sbXMLdata.AppendFormat("<EntityTypeID>{0}</EntityTypeID>", objCustomer.Entity[i].EntityTypeID);
                // Each entity becomes one Entity element with its type ID raw and its value
                // escaped.
                sbXMLdata.AppendFormat("<Value>{0}</Value>", EscapeXml(objCustomer.Entity[i].Value));
                sbXMLdata.AppendFormat("</Entity>");
            }
            sbXMLdata.AppendFormat("</Entities>");
            sbXMLdata.AppendFormat("<Contact>");
            sbXMLdata.AppendFormat("<Address>{0}</Address>", EscapeXml(objCustomer.Company.Address.AddressInfo));
            sbXMLdata.AppendFormat("<City>{0}</City>", EscapeXml(objCustomer.Company.Address.City.Name));
            sbXMLdata.AppendFormat("<State>{0}</State>", objCustomer.Company.Address.State.ID);
            // Country is always written as the fixed text "234", whatever Address.Country holds.
            sbXMLdata.AppendFormat("<Country>{0}</Country>", "234");
            sbXMLdata.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", EscapeXml(objCustomer.Company.Address.PhoneNumber));
            sbXMLdata.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(objCustomer.Company.Address.ZipCode));
            sbXMLdata.AppendFormat("</Contact>");
            sbXMLdata.AppendFormat("<CustomerGroup>");
            // Groups must be non-null, because its ID is read unconditionally.
            sbXMLdata.AppendFormat("<ID>{0}</ID>", objCustomer.Groups.ID);
            sbXMLdata.AppendFormat("</CustomerGroup>");
            sbXMLdata.AppendFormat("</Customer>");

            return sbXMLdata.ToString();

        }

        /// <summary>
        /// Updates the active flag, then reloads the customer and sends the activated or
        /// deactivated email. It returns the row from the update, or null when that table fails
        /// validation.
        /// </summary>
        public BO.Customer.Detail UpdateCustomerIsActiveStatus(int customerID, bool isActive, int userID)
        {
            BO.Customer.Detail paIDValue = null;
            // Tables[0] is read directly, so the DAL must return a DataSet with at least one
            // table.
            DataSet paSettings = objManager.UpdateCustomerIsActiveStatus(customerID, isActive, userID);
            if (Utility.ValidateDataTable(paSettings.Tables[0]))
            {
                paIDValue = new BO.Customer.Detail(new CDataRow(paSettings.Tables[0].Rows[0]));
            }

            // The reload uses AddresstypeID 0 so that the entities needed for the name are loaded.
            // It also returns the password already decrypted for non-guest customers.
            BO.Customer.Detail customerDetail = GetCustomerByID(customerID, userID, 0);
            EmailModel emailModel = new EmailModel();
            if (customerDetail != null && emailModel != null && customerDetail.Entity != null)
            {
                // The first entity with EntityTypeID 2 decides whether a mail goes out; its Value
                // becomes the display name.
                var fname = customerDetail.Entity.Where(a => a.EntityTypeID == 2).FirstOrDefault();
                var lname = customerDetail.Entity.Where(a => a.EntityTypeID == 2).FirstOrDefault();
                if (fname != null && fname.EntityTypeID != 0)
                {
                    emailModel.Name = lname.Value;
                    emailModel.UserName = customerDetail.EmailID;
                    emailModel.UserPassword = customerDetail.Password;
                    // The template name passed here is also the name of the site setting that
                    // holds the template ID. GetFromEmailID maps both names to the Registration
                    // sender.
                    if (isActive)
                    {
                        SendMail(customerDetail.EmailID, emailModel, "Account Activated Template", userID);
                    }
                    else
                    {
                        SendMail(customerDetail.EmailID, emailModel, "Account Deactivated Template", userID);
                    }
                }
            }
            // The result of the update is returned whether or not an email was sent.
            return paIDValue;
        }

        /// <summary>
        /// Gets Site Settings
        /// </summary>
        /// <returns>Returns</returns>
        public SiteSetting[] ConfigurationGetSiteSettings()
        {
            // Returns null when the DataSet fails validation. Callers in this class call Where on
            // the result directly, so they depend on a non-null array.
            SiteSetting[] paValues = null;
            DataSet paSetting = objConfiguration.ConfigurationGetSiteSettings();

            if (Utility.ValidateDataSet(paSetting))
            {
                DataTable paSettings = paSetting.Tables[0];
                int rowCount = paSettings.Rows.Count;
                paValues = new SiteSetting[rowCount];

                for (int i = 0; i < rowCount; i++)
                {
                    // One SiteSetting is built per row of table 0; callers then search this array
                    // by Name.
                    paValues[i] = new SiteSetting(new CDataRow(paSettings.Rows[i]));
                }
            }
            return paValues;
        }

        /// <summary>
        /// To Get EmailTemplate
        /// </summary>
        /// <returns></returns>
        public EmailTemplate[] GetEmailTemplates()
        {
            // Returns null when the DataSet fails validation, otherwise one EmailTemplate per row
            // of table 0.
            EmailTemplate[] paValues = null;
            DataSet paSetting = objEmailTemplate.GetEmailTemplates();

            if (Utility.ValidateDataSet(paSetting))
            {
                DataTable paSettings = paSetting.Tables[0];
                int rowCount = paSettings.Rows.Count;
                paValues = new EmailTemplate[rowCount];

                for (int i = 0; i < rowCount; i++)
                {
                    paValues[i] = new EmailTemplate(new CDataRow(paSettings.Rows[i]));
                }
            }
            return paValues;
        }

        /// <summary>
        /// Gets the Mail address
        /// </summary>
        /// <param name="TemplateType"></param>
        /// <returns></returns>
        public static string GetFromEmailID(string TemplateType)
        {
            // Maps a template type name to the name of the site setting that holds the sender
            // address. Unknown names give an empty string, which SendMail then uses as a setting
            // name.
            string MailID = "";
            if (TemplateType == EmailTemplateType.WelcomeTemplate.ToString())
            {
                // Enum values turn into their member names, so this returns "Registration", the
                // setting SendMail reads for the From address.
                MailID = EmailType.Registration.ToString();
            }          
            else if (TemplateType == EmailTemplateType.ForgotTemplate.ToString())
            {
                MailID = EmailType.Registration.ToString();
            }
            else if (TemplateType == "NewOrderTemplate")
            {
                MailID = EmailType.Sales.ToString();
            }
            else if (TemplateType == EmailTemplateType.ContacUs.ToString())
            {
                MailID = EmailType.Contact.ToString();
            }
            else if (TemplateType == "Account Activated Template")
            {
                MailID = EmailType.Registration.ToString();
            }
            else if (TemplateType == "Account Deactivated Template")
            {
                MailID = EmailType.Registration.ToString();
            }
                
            return MailID;
        }

        /// <summary>
        /// GetEmailTemplateID
        /// </summary>
        /// <param name="TemplateEntityName"></param>
        /// <returns></returns>
        public int GetEmailTemplateID(string TemplateEntityName)
        {
            // Stays 0 for any name other than the three handled below.
            int TemplateID = 0;

            // Welcome, Forgot and NewOrder map to 1, 2 and 3; the account status templates have no
            // ID here.
            if (TemplateEntityName == EmailTemplateType.WelcomeTemplate.ToString())
            {
                TemplateID = 1;
            }
            else if (TemplateEntityName == EmailTemplateType.ForgotTemplate.ToString())
            {
                TemplateID = 2;
            }
            else if (TemplateEntityName == EmailTemplateType.NewOrderTemplate.ToString())
            {
                TemplateID = 3;
            }
            
             
            return TemplateID;
        }

        /// <summary>
        /// To Send e-mail
        /// </summary>
        /// <param name="Email"></param>
        /// <param name="model"></param>
        /// <param name="FromMailType"></param>
        /// <param name="userId"></param>
        public void SendMail(string Email, EmailModel model, string FromMailType,int userId)
        {
            // Fills the model with store details, renders the template stored in the CMS with
            // Razor, and sends the mail over SMTP. Every exception is caught and passed on to the
            // caller.
            try
            {
                // Settings and templates are loaded on every send. Each setting named below with
                // FirstOrDefault().Value must exist, or reading Value throws.
                SiteSetting[] appSettings = ConfigurationGetSiteSettings();
                EmailTemplate[] appTemplates = GetEmailTemplates();
                model.WebUrl = appSettings.Where(a => a.Name == "Site Url").FirstOrDefault().Value;
                // For an admin site URL A and a logo name L the logo path is A/Content/L. No slash
                // is added between the URL and "/Content/" beyond the one in the literal.
                model.Logo = appSettings.Where(a => a.Name == "Admin Site Url").FirstOrDefault().Value + "/Content/"
                      + appSettings.Where(a => a.Name == "LogoName").FirstOrDefault().Value;
                model.Email = appSettings.Where(a => a.Name == "Store Email").FirstOrDefault().Value;
                model.LoginUrl = appSettings.Where(a => a.Name == "Login Url").FirstOrDefault().Value;
                model.AccountUrl = appSettings.Where(a => a.Name == "My Account Url").FirstOrDefault().Value;
                model.Phone = appSettings.Where(a => a.Name == "Store Phone").FirstOrDefault().Value;
                model.StoreName = appSettings.Where(a => a.Name == "Store Name").FirstOrDefault().Value;

                var msg = new MailMessage();

                msg.IsBodyHtml = true;
                msg.To.Add(Email);
                // The Contact setting is split on commas, and blank entries are skipped. Every
                // recipient goes to Bcc, and the untrimmed item is added, so for the value "x, ,y"
                // the entries "x" and " y" are added and the blank middle entry is dropped.
                string[] strCC = appSettings.Where(a => a.Name == EmailType.Contact.ToString()).FirstOrDefault().Value.Split(',');
                foreach (var item in strCC)
                {
                    if(item.Trim() != "")
                    {
                        msg.Bcc.Add(item);
                    }
                    
                }
                // The setting named by FromMailType holds the ID of the CMS template to use. It is
                // null when no such setting exists, and that value is then passed to
                // Utility.ToInt.
                string getSetting = appSettings.Where(a => a.Name == FromMailType).FirstOrDefault() == null ? null : appSettings.Where(a => a.Name == FromMailType).FirstOrDefault().Value;
                CustomGrid cmsGrid = null;

                CMS cms = new CMS();
                // A single page of up to 1000 templates, sorted by ID, is requested so that the ID
                // lookup below can search all of them in memory.
                PageingSorting objPageSort = new PageingSorting()
                {
                    Index = 0,
                    OrderBy = "ID",
                    RecordPerPage = 1000,
                    Direction = true
                };
                // The filter is sent as a literal XML string; only active templates are requested,
                // since IncludeInActive is 0.
                cmsGrid = cms.GetAllEmailTemplate(objPageSort, userId, "<Filter><PermissionCHMOD>777</PermissionCHMOD><ModuleID>1</ModuleID><IncludeInActive>0</IncludeInActive></Filter>");
                BO.CMS.Information cmsInfo = cmsGrid.CMSInformations.Where(a => a.ID == Utility.ToInt(getSetting)).FirstOrDefault();
                // This is the template whose ID matches the setting value. Its Title becomes the
                // subject and its Value the body.
                BO.CMS.Information emailTemp = cmsGrid.CMSInformations.Where(a => a.ID == Utility.ToInt(getSetting)).FirstOrDefault();
                    // Razor.Parse renders the template text with the EmailModel as its model, so
                    // templates can use the fields filled in above.
                    msg.Subject = Razor.Parse(emailTemp.Title, model);
                // The From string is the store name, a space and the sender address from the
                // setting chosen by GetFromEmailID, passed together to the MailAddress
                // constructor.
                msg.From = new MailAddress(appSettings.Where(a => a.Name == "Store Name").FirstOrDefault().Value + " " + appSettings.Where(a => a.Name == GetFromEmailID(FromMailType)).FirstOrDefault().Value);
                msg.Body = Razor.Parse(emailTemp.Value, model);
                SiteSetting smtpSetting = appSettings.Where(a => a.Name == "Smtp Server").FirstOrDefault();

                // An empty or missing "Smtp Server" setting gives null here.
                string smtpServer = (smtpSetting != null && !string.IsNullOrEmpty(smtpSetting.Value)) ? smtpSetting.Value : null;

                // Without an SMTP server the message is built but never sent, and no error is
                // raised.
                if (!string.IsNullOrEmpty(smtpServer))
                {
                    // The port is fixed at 587. SSL is enabled when the "Smtp Enable Ssl" setting
                    // converts to true, and the credentials come from the username and password
                    // settings.
                    SmtpClient smtp = new SmtpClient(smtpServer)
                    {
                        UseDefaultCredentials = false,
                        Port = 587,
                        EnableSsl = Utility.ToBool(appSettings.Where(a => a.Name == "Smtp Enable Ssl").Select(a => a.Value).FirstOrDefault()),
                        Credentials = new NetworkCredential(appSettings.Where(a => a.Name == "Smtp Username").FirstOrDefault().Value, appSettings.Where(a => a.Name == "Smtp Password").FirstOrDefault().Value)
                    };

                    smtp.Send(msg);
                }

            }
            catch ( Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Delete Customer
        /// </summary>
        /// <param name="customerID">Input Parameter as customerID</param>
        /// <param name="userID">Input Parameter as UserId</param>
        /// <returns>Returns the deleted customer detail</returns>
        public BO.Customer.Detail DeleteCustomer(int customerID, int userID)
        {
            // Returns the first row of the delete result mapped to a Detail, or null when that
            // table fails validation.
            BO.Customer.Detail paIDValue = null;
            DataSet paSettings = objManager.DeleteCustomer(customerID, userID);
            if (Utility.ValidateDataTable(paSettings.Tables[0]))
            {
                paIDValue = new BO.Customer.Detail(new CDataRow(paSettings.Tables[0].Rows[0]));
            }          
            return paIDValue;

        }

        /// <summary>
        /// Get all customer groups
        /// </summary>
        /// <param name="userId">Input Parameter as userId</param>
        /// <param name="filter">Input Parameter as filter</param>
        /// <returns>Returns the customer groups</returns>
        public Groups[] GetAllCustomerGroups(int userId, string filter)
        {
            // Returns null when the DataSet fails validation, otherwise one Groups object per row
            // of table 0.
            Groups[] paValues = null;
            DataSet paSetting = objManager.GetAllCustomerGroups(userId, filter);

            if (Utility.ValidateDataSet(paSetting))
            {
                DataTable paSettings = paSetting.Tables[0];
                int rowCount = paSettings.Rows.Count;
                paValues = new Groups[rowCount];

                for (int i = 0; i < rowCount; i++)
                {
                    paValues[i] = new Groups(new CDataRow(paSettings.Rows[i]));
                }
            }
            return paValues;
        }

        /// <summary>
        /// Moves Customer to another Customer Group
        /// </summary>
        /// <param name="customerid">Input Parameter as customerid</param>
        /// <param name="groupid">Input Parameter as groupid</param>
        /// <param name="userid">Input Parameter as userid</param>
        /// <returns>Returns the customer detail</returns>
        public BO.Customer.Detail UpdateCustomerGroupByID(int customerid, int groupid, Int32 userid)
        {
            // Returns the first result row as a Detail, or null when table 0 fails validation.
            BO.Customer.Detail paIDValue = null;
            DataSet paSettings = objManager.UpdateCustomerGroupByID(customerid, groupid, userid);
            if (Utility.ValidateDataTable(paSettings.Tables[0]))
            {
                paIDValue = new BO.Customer.Detail(new CDataRow(paSettings.Tables[0].Rows[0]));
            }
          
            return paIDValue;
        }
        #region CustomerGroup

            /// <summary>
            /// Get the Customer Groups
            /// </summary>
            /// <param name="objPage">Input Parameter as paging and sorting</param>
            /// <param name="filter">Input Parameter as filter</param>
            /// <param name="userId">Input Parameter as userId</param>
            /// <returns>Returns the customer group grid</returns>
            public CustomGrid GetAllCustomerGroupList(PageingSorting objPage, string filter,int userId)
            {
                // Unlike the other list methods in this class, this one returns an empty non-null
                // grid when the DataSet fails validation.
                CustomGrid paIDValue = new CustomGrid();                
                DataSet paSettings = objManager.GetAllCustomerGroupList(objPage, filter,userId);
                if (Utility.ValidateDataSet(paSettings))
                {
                    DataTable paSetting = paSettings.Tables[0];                   
                    paIDValue = new CustomGrid();
                    int rowcount = paSetting.Rows.Count;
                    paIDValue.CustomerGroups = new Groups[rowcount];
                    for (int i = 0; i < rowcount; i++)
                    {
                        paIDValue.CustomerGroups[i] = new Groups(new CDataRow(paSetting.Rows[i]));
                    }
                    // As with the other paged lists, the total count comes from the first cell of
                    // table 1.
                    paIDValue.TotalRecordCount = Utility.ToInt(paSettings.Tables[1].Rows[0][0]);

                }
                return paIDValue;
            }

            /// <summary>
            /// To save and Update Customer Group
            /// </summary>
            /// <param name="objUserGroup">Input Parameter as objUserGroup</param>
            /// <param name="userId">Input Parameter as UserId</param>
            /// <returns>Returns the saved group</returns>
            public Groups SaveandUpdateCustomerGroupDetails(Groups objUserGroup, int userId)
            {
                // The group is serialized before the DAL call; the result is reduced to the ID in
                // the first cell, or null.
                string paXMLDetails = SerializeUserGroupObjects(objUserGroup);
                Groups paIDValue = null;
                DataSet paSettings = objManager.SaveandUpdateCustomerGroupDetails(paXMLDetails, userId);
                if (Utility.ValidateDataSet(paSettings))
                {
                    paIDValue = new Groups()
                    {
                        ID = Utility.ToInt(paSettings.Tables[0].Rows[0][0])
                    };
                }
                return paIDValue;
            }

            /// <summary>
            /// Serialize User Group Objects
            /// </summary>
            /// <param name="ObjUserGroup"></param>
            /// <returns></returns>
            public string SerializeUserGroupObjects(Groups ObjUserGroup)
            {
                // Builds the CustomerGroup XML with an ID, an escaped Name and IsActive.
                StringBuilder sbXMLdata = new StringBuilder();
                sbXMLdata.AppendFormat("<CustomerGroup>");
                sbXMLdata.AppendFormat("<ID>{0}</ID>", ObjUserGroup.ID);
                sbXMLdata.AppendFormat("<Name>{0}</Name>", EscapeXml(ObjUserGroup.Name));
                // IsActive is written through bool.ToString, so the element holds "True" or
                // "False". The other serializers in this class write 1 or 0 instead.
                sbXMLdata.AppendFormat("<IsActive>{0}</IsActive>", ObjUserGroup.IsActive);
                sbXMLdata.AppendFormat("</CustomerGroup>");

                return sbXMLdata.ToString();

            }

            /// <summary>
            /// Get Customer Groups By ID
            /// </summary>
            /// <param name="customerGroupID">Input Parameter as customerGroupID</param>
            /// <param name="userId">Input Parameter as userId</param>
            /// <returns>Returns the customer group</returns>          
            public Groups GetCustomerGroupDetailsByID(int customerGroupID,Int32 userId)
            {
                // Maps the first row of table 0 into a Groups object, or returns null when that
                // table fails validation.
                Groups paIDValue = null;
                DataSet paSettings = objManager.GetCustomerGroupDetailsByID(customerGroupID,userId);
                if (Utility.ValidateDataTable(paSettings.Tables[0]))
                {
                    DataTable paSetting = paSettings.Tables[0];

                    CDataRow paSettingValue = null;
                    paSettingValue = new CDataRow(paSetting.Rows[0]);
                    paIDValue = new Groups(paSettingValue);                   
                }
                return paIDValue;
            }

            /// <summary>
            /// To Delete Customer Group
            /// </summary>
            /// <param name="customerGroupId">Input Parameter as customerGroupId</param>
            /// <param name="UserId">Input Parameter as UserId</param>
            /// <returns>Returns the deleted group</returns>     
        public Groups DeleteCustomerGroup(int customerGroupId,int UserId)
        {
            // Returns only the ID from the first result cell, or null when the DataSet fails
            // validation.
            Groups paIDValue = null;
            DataSet paSettings = objManager.DeleteCustomerGroup(customerGroupId, UserId);
            if (Utility.ValidateDataSet(paSettings))
            {
                paIDValue = new Groups
                {
                    ID = Utility.ToInt(paSettings.Tables[0].Rows[0][0]),
                };
            }
            return paIDValue;
        }

        /// <summary>
        /// To Update IsActive Status
        /// </summary>
        /// <param name="customerGroupId">Input Parameter as customerGroupId</param>
        /// <param name="isActive">Input Parameter as isActive</param>
        /// <param name="UserId">Input Parameter as UserId</param>
        /// <returns>Returns the result</returns>
        public string UpdateCustomerGroupIsActiveStatus(int customerGroupId, bool isActive, int UserId)
        {
            // The DAL string is passed through unchanged; this layer does not interpret it.
            string paValue = objManager.UpdateCustomerGroupIsActiveStatus(customerGroupId, isActive, UserId);
            return paValue;
        }
       

        #endregion

        #region Assign Customer
        #region Get All Customer List By Group Id
        /// <summary>
        /// Get the customer list of a customer group
        /// </summary>
        /// <param name="customerGroupId">Input Parameter as customerGroupId</param>
        /// <returns>Returns the customer grid</returns>
        public CustomGrid GetCustomerListByGroupID(string serchnmae, int searhtype, int serchNameType, int customerGroupId, PageingSorting objPageSort, int userId, string filter)
        {
            // The three search arguments go to the DAL as they are. Unlike GetCustomerList, the
            // rows here keep ModifiedUserGroup as mapped from the data.
            DataSet paSetting = objManager.GetCustomerListByGroupID(serchnmae, searhtype, serchNameType, customerGroupId, objPageSort, userId, filter);
            CustomGrid paList = null;
            if (Utility.ValidateDataSet(paSetting))
            {
                int rowsCount = paSetting.Tables[0].Rows.Count;
                paList = new CustomGrid();
                paList.Customer = new BO.Customer.Detail[rowsCount];
                for (int i = 0; i < rowsCount; i++)
                {
                    paList.Customer[i] = new BO.Customer.Detail(new CDataRow(paSetting.Tables[0].Rows[i]));
                   
                }
                // The total count comes from the first cell of table 1.
                paList.TotalRecordCount = Utility.ToInt(paSetting.Tables[1].Rows[0][0]);
            }
            return paList;

        }
        #endregion
        #endregion

        #region CustomerRoles
            /// <summary>
            /// To Get All Customer Roles    
            /// </summary>         
            /// <returns>Returns the customer roles</returns>
        public BO.Role[] GetAllCustomerRoles()
        {
            // Returns null when the DataSet fails validation, otherwise one Role per row of table
            // 0.
            BO.Role[] paValues = null;
            DataSet paSetting = objManager.GetAllCustomerRoles();

            if (Utility.ValidateDataSet(paSetting))
            {
                DataTable paSettings = paSetting.Tables[0];
                int rowCount = paSettings.Rows.Count;
                paValues = new BO.Role[rowCount];

                for (int i = 0; i < rowCount; i++)
                {
                    paValues[i] = new BO.Role(new CDataRow(paSettings.Rows[i]));
                }
            }
            return paValues;
        }
        #endregion

        #region Customer Company Details

        /// <summary>
        /// To get All Company list
        /// </summary>
        /// <param name="objPage"></param>
        /// <param name="filter"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public CustomGrid GetAllCustomerCompanyList(PageingSorting objPage, string filter, int userId)
        {
            // userId is passed before filter, matching the argument order of the DAL method rather
            // than this method's signature.
            DataSet paSettings = objManager.GetAllCustomerCompanyList(objPage, userId, filter);
            CustomGrid paDetail = null;
            if (Utility.ValidateDataSet(paSettings))
            {
                int rowCount = paSettings.Tables[0].Rows.Count;
                paDetail = new CustomGrid();
                paDetail.CompanyList = new Company[rowCount];
                for (int i = 0; i < rowCount; i++)
                {
                    paDetail.CompanyList[i] = new Company(new CDataRow(paSettings.Tables[0].Rows[i]));
              }
              // The total count comes from the first cell of table 1.
              paDetail.TotalRecordCount = Utility.ToInt(paSettings.Tables[1].Rows[0][0]);
            }
          
            return paDetail;
        }

        /// <summary>
        /// To Register and Update company 
        /// </summary>
        /// <param name="objCompany"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public Company RegisterCompanyInformations(Company objCompany, Int32 userId)
        {
            // When objCompany is null, an empty string is sent to the DAL instead of XML.
            string paXMLDetails = "";
            if (objCompany != null)
            {
                paXMLDetails = SerializeCompanyObjects(objCompany);
            }
            Company paIDValue = null;
            DataSet paSettings = objManager.RegisterCompanyInformations(paXMLDetails, userId);
            if (Utility.ValidateDataSet(paSettings))
            {
                // Column 0 of the first row is the company ID and column 1 the result code.
                paIDValue = new Company()
                {
                    ID = Utility.ToInt(paSettings.Tables[0].Rows[0][0]),
                    resultId = Utility.ToInt(paSettings.Tables[0].Rows[0][1])
                };
            }
            return paIDValue;
        }

        /// <summary>
        /// To Delete customercontact details
        /// </summary>
        /// <param name="CustomerID"></param>
        /// <param name="AddressID"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public BO.Customer.Detail DeleteCustomerContactDetails(int CustomerID, int AddressID, int UserID)
        {
            // Returns the first row of the delete result as a Detail, or null when table 0 fails
            // validation.
            BO.Customer.Detail paIDValue = null;
            DataSet paSettings = objManager.DeleteCustomerContactDetails(CustomerID, AddressID, UserID);
            if (Utility.ValidateDataTable(paSettings.Tables[0]))
            {
                paIDValue = new BO.Customer.Detail(new CDataRow(paSettings.Tables[0].Rows[0]));
            }
            return paIDValue;
        }
        /// <summary>
        ///  Serialize company Objects
        /// </summary>
        /// <param name="objCompany"></param>
        /// <returns></returns>
        public string SerializeCompanyObjects(Company objCompany)
        {
            // Builds the Company XML with its main contact address and optional Billing and
            // Shipping sections. Address, City, State and Country must be non-null on every
            // address that gets written.
            StringBuilder sbXMLdata = new StringBuilder();
            sbXMLdata.AppendFormat("<Company>");
            sbXMLdata.AppendFormat("<Name>{0}</Name>", EscapeXml(objCompany.Name));
            // IsActive is always sent as 1, whatever the object holds.
            sbXMLdata.AppendFormat("<IsActive>{0}</IsActive>", 1);
            // The ID element is written only for an existing company, so a company with ID 0 is
            // sent without one.
            if (objCompany.ID != 0)
            {
                sbXMLdata.AppendFormat("<ID>{0}</ID>", objCompany.ID);
            }
            sbXMLdata.AppendFormat("<Code>{0}</Code>", EscapeXml(objCompany.Code));
            sbXMLdata.AppendFormat("<Contact>");
            // CompanyNames repeats the company Name, and Address2 below repeats AddressInfo, so
            // both pairs always carry the same text.
            sbXMLdata.AppendFormat("<CompanyNames>{0}</CompanyNames>", EscapeXml(objCompany.Name));
            sbXMLdata.AppendFormat("<Address>{0}</Address>", EscapeXml(objCompany.Address.AddressInfo));
            sbXMLdata.AppendFormat("<Address2>{0}</Address2>", EscapeXml(objCompany.Address.AddressInfo));
            sbXMLdata.AppendFormat("<City>{0}</City>", EscapeXml(objCompany.Address.City.Name));
            sbXMLdata.AppendFormat("<State>{0}</State>", objCompany.Address.State.ID);
            sbXMLdata.AppendFormat("<Country>{0}</Country>", objCompany.Address.Country.ID);
            sbXMLdata.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", EscapeXml(objCompany.Address.PhoneNumber));
            sbXMLdata.AppendFormat("<FaxNumber>{0}</FaxNumber>", EscapeXml(objCompany.Address.Fax));
            sbXMLdata.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(objCompany.Address.ZipCode));
            sbXMLdata.AppendFormat("<CompanyWebsite>{0}</CompanyWebsite>", EscapeXml(objCompany.Website));
            sbXMLdata.AppendFormat("<IsDefault>{0}</IsDefault>", objCompany.Address.IsDefault ? 1 : 0);
            sbXMLdata.AppendFormat("</Contact>");
            // With no billing address, neither Billing nor Shipping is written.
            if (objCompany.BillingAddress != null)
            {
                sbXMLdata.AppendFormat("<Billing>");
                sbXMLdata.AppendFormat("<ID>{0}</ID>", objCompany.BillingAddress.ID);
                sbXMLdata.AppendFormat("<Address>{0}</Address>", EscapeXml(objCompany.BillingAddress.AddressInfo));
                sbXMLdata.AppendFormat("<City>{0}</City>", EscapeXml(objCompany.BillingAddress.City.Name));
                sbXMLdata.AppendFormat("<State>{0}</State>", objCompany.BillingAddress.State.ID);
                sbXMLdata.AppendFormat("<Country>{0}</Country>", objCompany.BillingAddress.Country.ID);
                sbXMLdata.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", EscapeXml(objCompany.BillingAddress.PhoneNumber));
                sbXMLdata.AppendFormat("<FaxNumber>{0}</FaxNumber>", EscapeXml(objCompany.BillingAddress.Fax));
                sbXMLdata.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(objCompany.BillingAddress.ZipCode));
                // IsBilling here carries isSameBillingShipping. For example, when it is true the
                // XML has IsBilling 1 and no Shipping element; when it is false it has IsBilling 0
                // followed by a Shipping section.
                sbXMLdata.AppendFormat("<IsBilling>{0}</IsBilling>", objCompany.isSameBillingShipping ? 1 : 0);
                sbXMLdata.AppendFormat("</Billing>");
                if (!objCompany.isSameBillingShipping)
                {
                    sbXMLdata.AppendFormat("<Shipping>");
                    // ShippingAddress must be set whenever the two addresses differ, because its
                    // fields are read without a null check.
                    sbXMLdata.AppendFormat("<ID>{0}</ID>", objCompany.ShippingAddress.ID);
                    sbXMLdata.AppendFormat("<Address>{0}</Address>", EscapeXml(objCompany.ShippingAddress.AddressInfo));
                    sbXMLdata.AppendFormat("<City>{0}</City>", EscapeXml(objCompany.ShippingAddress.City.Name));
                    sbXMLdata.AppendFormat("<State>{0}</State>", objCompany.ShippingAddress.State.ID);
                    sbXMLdata.AppendFormat("<Country>{0}</Country>", objCompany.ShippingAddress.Country.ID);
                    sbXMLdata.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", EscapeXml(objCompany.ShippingAddress.PhoneNumber));
                    sbXMLdata.AppendFormat("<FaxNumber>{0}</FaxNumber>", EscapeXml(objCompany.ShippingAddress.Fax));
                    sbXMLdata.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(objCompany.ShippingAddress.ZipCode));
                    sbXMLdata.AppendFormat("</Shipping>");
                }
            }

            sbXMLdata.AppendFormat("</Company>");
            string val = sbXMLdata.ToString();
            return val;
        }

        /// <summary>
        /// To Delete companydetails
        /// </summary>
        /// <param name="CompanyID">Input Parameter as CompanyID</param>
        /// <param name="userId">Input Parameter as UserId</param>
        /// <returns>Returns the deleted company</returns>
        public Company DeleteCompanyDetails(int CompanyID, Int32 userId)
        {
            // Returns only the ID from the first result cell, or null when the DataSet fails
            // validation.
            Company paIDValue = null;
            DataSet paSettings = objManager.DeleteCompanyDetails(CompanyID, userId);
            if (Utility.ValidateDataSet(paSettings))
            {
                paIDValue = new Company()
                {
                    ID = Utility.ToInt(paSettings.Tables[0].Rows[0][0])
                };
            }
            return paIDValue;

        }
        /// <summary>
        /// To Update companys isactive status
        /// </summary>
        /// <param name="_companyId"></param>
        /// <param name="isActive"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public Company UpdateIsactiveByCompanyId(int _companyId, bool isActive, int userId)
        {
            // Returns only the ID from the first result cell, or null when the DataSet fails
            // validation.
            Company paIDValue = null;
            DataSet paSettings = objManager.UpdateIsactiveByCompanyId(_companyId, isActive, userId);
            if (Utility.ValidateDataSet(paSettings))
            {
                paIDValue = new Company()
                {
                    ID = Utility.ToInt(paSettings.Tables[0].Rows[0][0])
                };
            }
            return paIDValue;

        }

        /// <summary>
        /// To Get company details by Id
        /// </summary>
        /// <param name="_companyId"></param>
        /// <param name="userId"></param>
        /// <returns>Returns the company</returns>
        public Company GetCompanyDetailsbyId(Int32 _companyId,int userId)
        {
            // Stays null unless table 0 has a row flagged as the default address.
            Company paIDValue = null;
            DataSet paSettings = objManager.GetCompanyDetailsbyId(_companyId, userId);
            if (Utility.ValidateDataSet(paSettings))
            {
                // Table 0 holds one row per address with IsDefaultAddress, IsBilling and
                // IsShipping flags. The first row with each flag is taken, and a single row can
                // match more than one flag. Field<bool> throws when a flag column holds DBNull.
                var deffault = paSettings.Tables[0].AsEnumerable().Where(item => item.Field<bool>("IsDefaultAddress")).FirstOrDefault();
                var billing = paSettings.Tables[0].AsEnumerable().Where(item => item.Field<bool>("IsBilling")).FirstOrDefault();
                var shipping = paSettings.Tables[0].AsEnumerable().Where(item => item.Field<bool>("IsShipping")).FirstOrDefault();

                if (deffault != null)
                {
                    // The company itself, with its main address, is built from the default address
                    // row.
                    paIDValue = new Company(new CDataRow(deffault));
                    if (billing != null)
                    {
                        paIDValue.BillingAddress = new BO.Address(new CDataRow(billing));
                    }
                    if (shipping != null)
                    {
                        paIDValue.ShippingAddress = new BO.Address(new CDataRow(shipping));
                        // Matching IDs mark the billing and shipping addresses as the same, which
                        // tells SerializeCompanyObjects to leave out the Shipping section. This
                        // comparison reads the BillingAddress set just above.
                        if (paIDValue.BillingAddress.ID == paIDValue.ShippingAddress.ID)
                        {
                            paIDValue.isSameBillingShipping = true;
                        }
                    }
                }
            }
            return paIDValue;

        }

        /// <summary>
        /// Returns null when the DataSet fails validation, otherwise one Company per row of table
        /// 0.
        /// </summary>
        public Company[] GetAllCompanys()
        {
            Company[] paValues = null;
            DataSet paSetting = objManager.GetAllCompanys();

            if (Utility.ValidateDataSet(paSetting))
            {
                DataTable paSettings = paSetting.Tables[0];
                int rowCount = paSettings.Rows.Count;
                paValues = new Company[rowCount];

                for (int i = 0; i < rowCount; i++)
                {
                    paValues[i] = new Company(new CDataRow(paSettings.Rows[i]));
                }
            }
            return paValues;
        }
        #endregion



        /// <summary>
        /// Get the customer contact details
        /// </summary>
        /// <param name="customerID">Input Parameter as customerID</param>
        /// <param name="userID">Input Parameter as userID</param>
        /// <param name="AddresstypeID">Input Parameter as AddresstypeID</param>
        /// <returns>Returns the customer detail</returns>
        public BO.Customer.Detail GetCustomerContactByID(int customerID, int userID, int AddresstypeID)
        {
            // Never returns null; an empty Detail comes back when table 0 has no usable row.
            BO.Customer.Detail paDetail = new BO.Customer.Detail();
            DataSet paSettings = objManager.GetCustomerContactByID(customerID, userID, AddresstypeID);
            if (Utility.ValidateDataTable(paSettings.Tables[0]))
            {
                DataTable paSetting = paSettings.Tables[0];
                int rowsCount = paSettings.Tables[0].Rows.Count;
                  CDataRow paSettingValue = new CDataRow(paSetting.Rows[0]);
                  // Only the first row is mapped. Unlike GetCustomerByID, no password decryption
                  // and no entity loading take place here.
                  paDetail = new BO.Customer.Detail(paSettingValue);
            }
            return paDetail;
        }
        
        #region "ShoppingList"
        /// <summary>
        /// To Get All Shopping List
        /// </summary>
        /// <param name="customerID">Input Parameter as customerID</param>
        /// <returns>Returns the shopping lists</returns>
        public WishList[] GetAllShoppingList(int customerID)
        {
            // Returns null when the DataSet fails validation, otherwise one WishList per row of
            // table 0.
            WishList[] paValues = null;
            DataSet paSetting = objManager.GetAllShoppingList(customerID);
            if (Utility.ValidateDataSet(paSetting))
            {
                DataTable paSettings = paSetting.Tables[0];
                int rowCount = paSettings.Rows.Count;
                paValues = new WishList[rowCount];

                for (int i = 0; i < rowCount; i++)
                {
                    paValues[i] = new WishList(new CDataRow(paSettings.Rows[i]));
                }
            }
            return paValues;
        }
    /// <summary>
    /// To get Product Details By Shopping Id
    /// </summary>
    /// <param name="shoppingid"></param>
    /// <param name="objPage"></param>
    /// <param name="userId"></param>
    /// <param name="filter"></param>
    /// <returns></returns>
        public CustomGrid GetProductDetailsByShoppingId(int shoppingid, PageingSorting objPage, int userId, string filter)
        {
            // Stays null when the DataSet fails validation. Otherwise the grid holds one product
            // per distinct product ID.
            CustomGrid gridValue = null;
            DataSet paSettings = objManager.GetProductDetailsByShoppingId(shoppingid, objPage, userId, filter);
            if (Utility.ValidateDataSet(paSettings))
            {
                gridValue = new CustomGrid();
                DataTable paSetting = paSettings.Tables[0];               
                int rowcount = paSetting.Rows.Count;
                BO.Product[] productValue = new BO.Product[rowcount];
                CDataRow paCDataRow = null;
                // Table 0 has one row per product attribute, so each row gives both a Product and
                // the ProductAttribute read from the same row.
                for (int i = 0; i < rowcount; i++)
                {
                    paCDataRow = new CDataRow(paSetting.Rows[i]);
                    productValue[i] = new BO.Product(paCDataRow);
                    productValue[i].ProductAttribute = new ProductAttribute(paCDataRow);

                }
                // This holds one entry per row only briefly; it is replaced by the grouped list
                // below.
                gridValue.Products = productValue;

                List<BO.Product> productList = new List<BO.Product>();

                // Rows are grouped by product ID, and each group yields one product holding the ID
                // and ItemNo of its first joined row and all the group's attributes. For example,
                // rows (P1, a), (P1, b), (P2, c) give P1 with [a, b] and P2 with [c].
                foreach (var item in productValue.GroupBy(x => x.ID))
                {
                    productList.Add(
                           item.Join(item.Select(v => v.ProductAttribute), x => x.ProductAttribute.Id, m => m.Id, (x, m) =>  new BO.Product
                               {
                                   ID = x.ID,
                                    ItemNo = x.ItemNo,
                               ProductAttributes = item.Select(y => y.ProductAttribute).ToList()
                               }).FirstOrDefault());
                }
                

                // The grid now holds the grouped products in place of the per-row array.
                gridValue.Products = productList.ToArray();  

                if (gridValue != null)
                {
                    foreach (var products in gridValue.Products)
                    {
                        if (products.ProductAttributes != null)
                        {
                            // The description is taken from a non-empty Short_Description
                            // attribute, else from a non-empty Description attribute, else left as
                            // it was. For example, an empty Short_Description with a Description
                            // of "Steel bolt" gives "Steel bolt".
                            if (products.ProductAttributes.FirstOrDefault(x=> x.Name== "Short_Description") != null)
                            {
                                if (!string.IsNullOrEmpty(products.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue))
                                {
                                    products.Description = products.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue;
                                }
                                else if (products.ProductAttributes.FirstOrDefault(x => x.Name == "Description") != null)
                                {
                                    if (!string.IsNullOrEmpty(products.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                    {
                                        products.Description = products.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                    }
                                }
                            }
                            else if (products.ProductAttributes.FirstOrDefault(x => x.Name == "Description") != null)
                            {
                                if (!string.IsNullOrEmpty(products.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                {
                                    products.Description = products.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                }
                            }

                        }
                    }
                }

                // TotalRecordCount is set to 0 regardless of how many products were returned.
                gridValue.TotalRecordCount = 0;

            }
            return gridValue;
           

        }
        #endregion
    }
}
