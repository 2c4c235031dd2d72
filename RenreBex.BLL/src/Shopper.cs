/*
 * Turns user, company, budget and role requests into calls on a data-access object of the same
 * name, and turns the DataSets it returns into BO objects by wrapping each DataRow in a CDataRow.
 * Write operations first build an XML string with StringBuilder, passing text through XmlText, and
 * hand that string to the data layer. Login does the most work: it checks the supplied password
 * against the decrypted stored one, then groups modules and role permissions and has
 * GetPermissionbyModule decode each permission's digit string into three PermissionGroup flag
 * sets. All methods share the one data-access instance held in a field, which Dispose releases, so
 * an instance is meant to be used and then disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Linq.Expressions;
using System.Security;
using RenreBex.BO;
using RenreBex.Common;

namespace RenreBex.BLL
{
    /// <summary>
    /// Every public method forwards to the matching method of the data-access Shopper, and most
    /// return null when Utility.ValidateDataSet rejects the result.
    /// </summary>
    public class Shopper : IDisposable
    {
        /// <summary>
        /// Created with each instance and shared by every method, so one BLL object reuses one
        /// data-access object until Dispose is called.
        /// </summary>
        RenreBex.DAL.Shopper objUserManager = new RenreBex.DAL.Shopper();

        /// <summary>
        /// User Login method.
        /// </summary>
        public RenreBex.BO.Shopper Login(RenreBex.BO.Shopper objBOUser)
        {
            // The DataSet is read by position: table 0 holds the user together with module and
            // permission rows, table 1 restricted categories and products, table 2 orders, table 3
            // menu items and table 4 a list of shoppers.
            DataSet dsUserTables = objUserManager.Login(objBOUser);
            BO.Shopper objBOShopper = null;
            if (Utility.ValidateDataSet(dsUserTables))
            {
                // A table 0 with a single column is not treated as a user record, so the method
                // falls through and returns null.
                if (dsUserTables.Tables[0].Columns.Count > 1)
                {
                    // Shopper fields come from the first row only; every row of the same table is
                    // read again below as one module and one permission.
                    CDataRow objCDataRow = new CDataRow(dsUserTables.Tables[0].Rows[0]);
                    objBOShopper = new BO.Shopper(objCDataRow);

                    // The stored password is decrypted and compared with the supplied one by
                    // exact, case-sensitive string equality; on a match the returned object
                    // carries the plain text.
                    string strPasswd = P21_EncryptDecrypt.DecryptString(objBOShopper.Password);
                    if (strPasswd == objBOUser.Password)
                    {
                        objBOShopper.Password = strPasswd;
                    }
                    else
                    {
                        // A wrong password gives the same null result as an unknown user, and none
                        // of the other tables are read.
                        objBOShopper = null;
                        return objBOShopper;
                    }

                    //SET Permissions
                    DataTable dt = dsUserTables.Tables[0];
                    // The two arrays run in parallel, so index i of each holds the module and the
                    // permission read from row i.
                    int i, rowCount = dt.Rows.Count;
                    BO.Module[] arrModule = new BO.Module[rowCount];
                    BO.Permission[] arrPermission = new BO.Permission[rowCount];

                    for (i = 0; i < rowCount; i++)
                    {
                        objCDataRow = new CDataRow(dt.Rows[i]);
                        arrModule[i] = new BO.Module(objCDataRow);
                        arrPermission[i] = new BO.Permission(objCDataRow);
                    }

                    // GroupBy keeps groups in the order their keys first appear, so module IDs 3,
                    // 3, 5 in rows 0 to 2 give two groups, 3 then 5.
                    List<IGrouping<int, RenreBex.BO.Module>> ModulesList = arrModule.GroupBy(x => x.ID).ToList();
                    arrModule = new BO.Module[ModulesList.Count];

                    i = 0;
                    foreach (IGrouping<int, BO.Module> item in ModulesList)
                    {
                        // Only the first row of each group supplies ID, Name and Role; Role is
                        // assigned by reference, so the new module shares the Role object of that
                        // row's module.
                        arrModule[i] = item.Select(x => new BO.Module() { ID = x.ID, Name = x.Name, Role = x.Role }).FirstOrDefault();
                        // Permissions are grouped by RoleID over all rows, not just this module's
                        // rows, so every module whose role has the same ID receives the same
                        // permission array.
                        IEnumerable<IGrouping<int, BO.Permission>> grpPermission = arrPermission.GroupBy(x => x.RoleID);
                        foreach (IGrouping<int, BO.Permission> x in grpPermission)
                        {
                            // A group is never empty, so FirstOrDefault here always returns a
                            // permission and is never null.
                            if (arrModule[i].Role.ID == x.FirstOrDefault().RoleID)
                            {
                                arrModule[i].Role.Permissions = x.ToArray();
                            }
                        }
                        i++;
                    }

                    objBOShopper.Modules = arrModule;

                    // GetPermissionbyModule changes the permissions inside the array and returns
                    // that same array, so assigning it back refers to the same object.
                    arrModule = GetPermissionbyModule(objBOShopper.Modules);

                    objBOShopper.Modules = arrModule;

                    // Created before tables 1 to 4 are checked, so callers always find a non-null
                    // RestrictedCategoriesAndProducts, with empty contents when table 1 has no
                    // rows.
                    objBOShopper.RestrictedCategoriesAndProducts = new BO.RestrictedCategoriesAndProducts();

                    #region Orders
                    // Tables 1 to 4 are indexed directly, so once table 0 has a user row the data
                    // layer must return at least five tables.
                    if (Utility.ValidateDataTable(dsUserTables.Tables[2]))
                    {
                        BO.Order[] orders = null;
                        objCDataRow = new CDataRow(dsUserTables.Tables[2].Rows[0]);
                        // Each row of table 2 becomes one order, in row order.
                        orders = dsUserTables.Tables[2].AsEnumerable().Select(x => new BO.Order(new CDataRow(x))).ToArray<BO.Order>();
                        objBOShopper.Orders = orders;
                    }
                    #endregion

                    #region Restricted Categories and Products
                    if (Utility.ValidateDataTable(dsUserTables.Tables[1]))
                    {
                        DataTable dtCatAndProd = dsUserTables.Tables[1];
                        // One table holds both kinds of row: a row with productID above zero
                        // becomes a product and a row with categoryId above zero becomes a
                        // category, so a row with both above zero appears in both arrays and a row
                        // with neither appears in none.
                        objBOShopper.RestrictedCategoriesAndProducts.Products = dtCatAndProd.AsEnumerable().Where(x => Utility.ToInt(x["productID"]) > 0).Select(x => new BO.Product(new CDataRow(x))).ToArray();
                        objBOShopper.RestrictedCategoriesAndProducts.Categories = dtCatAndProd.AsEnumerable().Where(x => Utility.ToInt(x["categoryId"]) > 0).Select(x => new BO.Category(new CDataRow(x))).ToArray();
                    }
                    #endregion

                    #region Menu
                    if (Utility.ValidateDataTable(dsUserTables.Tables[3]))
                    {
                        BO.Menu[] grpMenu = null;
                        objCDataRow = new CDataRow(dsUserTables.Tables[3].Rows[0]);
                        // Each row of table 3 becomes one menu entry.
                        grpMenu = dsUserTables.Tables[3].AsEnumerable().Select(x => new BO.Menu(new CDataRow(x))).ToArray<BO.Menu>();
                        objBOShopper.Menu = grpMenu;
                    }
                    #endregion

                    #region All Shopper
                    if (Utility.ValidateDataTable(dsUserTables.Tables[4]))
                    {
                        DataTable dt2 = dsUserTables.Tables[4];
                        int itemCount = dt2.Rows.Count;
                        BO.Shopper[] lstShopper = new BO.Shopper[itemCount];

                        // Each row of table 4 becomes a full shopper object, in row order, stored
                        // on lstUser.
                        for (int j = 0; j < itemCount; j++)
                        {
                            objCDataRow = new CDataRow(dt2.Rows[j]);
                            lstShopper[j] = new BO.Shopper(objCDataRow);
                        }
                        objBOShopper.lstUser = lstShopper;
                    }
                    #endregion
                }
            }
            // Null here means an invalid DataSet, a single-column table 0 or a password mismatch.
            return objBOShopper;
        }

        /// <summary>
        /// GetPermissionbyModule method.
        /// </summary>
        /// <param name="arrModule">arrModule.</param>

        public RenreBex.BO.Module[] GetPermissionbyModule(RenreBex.BO.Module[] arrModule)
        {
            // Value is read as three digits, one each for view, edit and delete, and each digit is
            // a sum of 1 for SelfAndGroups, 2 for AdminAndMasterAdmin and 4 for Others; for
            // example "715" gives view to all three groups, edit to SelfAndGroups only, and delete
            // to SelfAndGroups and Others.
            foreach (RenreBex.BO.Module currentModule in arrModule)
            {
                foreach (RenreBex.BO.Permission currentPermission in currentModule.Role.Permissions)
                {
                    string strValue = currentPermission.Value;
                    string str = strValue;
                    // Pass 0 fills SelfAndGroups, pass 1 AdminAndMasterAdmin and pass 2 Others,
                    // each reading the same three characters against a different bit.
                    for (int i = 0; i <= 2; i++)
                    {
                        // An empty Value or "0" creates no group objects, leaving the three
                        // properties as the Permission constructor set them; any other Value must
                        // have at least three characters or Substring throws.
                        if (strValue != "" && strValue != "0")
                        {
                            if (i == 0)
                            {
                                // Each group is created fresh with every flag false, so a digit
                                // that matches no case, such as 0, 8 or 9, leaves that right
                                // denied.
                                currentPermission.SelfAndGroups = new BO.PermissionGroup();
                                currentPermission.SelfAndGroups.ID = currentPermission.ID;
                                currentPermission.SelfAndGroups.CanView = false;
                                currentPermission.SelfAndGroups.CanEdit = false;
                                currentPermission.SelfAndGroups.CanDelete = false;

                                // Digits 1, 3, 5 and 7 contain the 1 bit, so they grant the right
                                // to SelfAndGroups.
                                switch (Utility.ToInt(str.Substring(0, 1)))
                                {
                                    case 1:
                                    case 3:
                                    case 5:
                                    case 7:
                                        currentPermission.SelfAndGroups.CanView = true;
                                        break;
                                }
                                switch (Utility.ToInt(str.Substring(1, 1)))
                                {
                                    case 1:
                                    case 3:
                                    case 5:
                                    case 7:
                                        currentPermission.SelfAndGroups.CanEdit = true;
                                        break;
                                }
                                switch (Utility.ToInt(str.Substring(2, 1)))
                                {
                                    case 1:
                                    case 3:
                                    case 5:
                                    case 7:
                                        currentPermission.SelfAndGroups.CanDelete = true;
                                        break;
                                }
                            }
                            else if (i == 1)
                            {
                                currentPermission.AdminAndMasterAdmin = new BO.PermissionGroup();
                                currentPermission.AdminAndMasterAdmin.ID = currentPermission.ID;
                                currentPermission.AdminAndMasterAdmin.CanView = false;
                                currentPermission.AdminAndMasterAdmin.CanEdit = false;
                                currentPermission.AdminAndMasterAdmin.CanDelete = false;

                                // Digits 2, 3, 6 and 7 contain the 2 bit, so they grant the right
                                // to AdminAndMasterAdmin.
                                switch (Utility.ToInt(str.Substring(0, 1)))
                                {
                                    case 2:
                                    case 3:
                                    case 6:
                                    case 7:
                                        currentPermission.AdminAndMasterAdmin.CanView = true;
                                        break;
                                }
                                switch (Utility.ToInt(str.Substring(1, 1)))
                                {
                                    case 2:
                                    case 3:
                                    case 6:
                                    case 7:
                                        currentPermission.AdminAndMasterAdmin.CanEdit = true;
                                        break;
                                }
                                switch (Utility.ToInt(str.Substring(2, 1)))
                                {
                                    case 2:
                                    case 3:
                                    case 6:
                                    case 7:
                                        currentPermission.AdminAndMasterAdmin.CanDelete = true;
                                        break;
                                }
                            }
                            else if (i == 2)
                            {
                                currentPermission.Others = new BO.PermissionGroup();
                                currentPermission.Others.ID = currentPermission.ID;
                                currentPermission.Others.CanView = false;
                                currentPermission.Others.CanEdit = false;
                                currentPermission.Others.CanDelete = false;

                                // Digits 4, 5, 6 and 7 contain the 4 bit, so they grant the right
                                // to Others.
                                switch (Utility.ToInt(str.Substring(0, 1)))
                                {
                                    case 4:
                                    case 5:
                                    case 6:
                                    case 7:
                                        currentPermission.Others.CanView = true;
                                        break;
                                }
                                switch (Utility.ToInt(str.Substring(1, 1)))
                                {
                                    case 4:
                                    case 5:
                                    case 6:
                                    case 7:
                                        currentPermission.Others.CanEdit = true;
                                        break;
                                }
                                switch (Utility.ToInt(str.Substring(2, 1)))
                                {
                                    case 4:
                                    case 5:
                                    case 6:
                                    case 7:
                                        currentPermission.Others.CanDelete = true;
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            // The array passed in is returned after being changed in place; its length and order
            // are unchanged.
            return arrModule;
        }

        private static string XmlText(object value)
        {
            // SecurityElement.Escape replaces the XML special characters <, >, &, " and ' with
            // entities; null stays null, and AppendFormat writes a null argument as an empty
            // element.
            return value == null ? null : SecurityElement.Escape(value.ToString());
        }

        public void Dispose()
        {
            // GC.SuppressFinalize runs only when the data-access object is present, and the field
            // is not cleared afterwards.
            if (objUserManager != null)
            {
                objUserManager.Dispose();
                GC.SuppressFinalize(this);
            }
        }

        public string SerializeObject(BO.Shopper objShopper)
        {
            // The passed object's Password is overwritten with the encrypted value, so after this
            // call the caller's object no longer holds the plain text.
            objShopper.Password = P21_EncryptDecrypt.EncryptString(objShopper.Password);
            StringBuilder strXml = new StringBuilder();
            strXml.AppendFormat("<Shopper>");
            // Concatenation treats null as empty, so FirstName "Ann" with a null LastName gives
            // the Name "Ann " with a trailing space.
            string strfuKey = objShopper.FirstName + " " + objShopper.LastName;
            if (objShopper.ID != 0)
            {
                strXml.AppendFormat("<ShopperID>{0}</ShopperID>", objShopper.ID);
            }
            else
            {
                strXml.AppendFormat("<ShopperID>{0}</ShopperID>", objShopper.ID);
            }
            strXml.AppendFormat("<Name>{0}</Name>", XmlText(strfuKey));

            // ShipMethod is written only when a shipping method is set and its ID is not zero;
            // otherwise the element is left out entirely.
            if ((objShopper.ShippingMethod != null) && (objShopper.ShippingMethod.ID != 0))
            {
                strXml.AppendFormat("<ShipMethod>{0}</ShipMethod>", objShopper.ShippingMethod.ID);
            }
            strXml.AppendFormat("<Password>{0}</Password>", XmlText(objShopper.Password));
            strXml.AppendFormat("<FirstName>{0}</FirstName>", XmlText(objShopper.FirstName));
            strXml.AppendFormat("<LastName>{0}</LastName>", XmlText(objShopper.LastName));
            strXml.AppendFormat("<EmailID>{0}</EmailID>", XmlText(objShopper.EmailID));
            strXml.AppendFormat("<IsApproved>{0}</IsApproved>", objShopper.IsApproved);
            strXml.AppendFormat("<DefaultURL>{0}</DefaultURL>", XmlText(objShopper.DefaultURL));
            strXml.AppendFormat("<Company>");
            // The Company element and its Code child are always written, with an empty Code when
            // the shopper has no company.
            strXml.AppendFormat("<Code>{0}</Code>", (objShopper.Company != null) ? XmlText(objShopper.Company.Code) : string.Empty);
            strXml.AppendFormat("</Company>");
            strXml.AppendFormat("</Shopper>");
            return strXml.ToString();
        }


        /// <summary>
        /// Like SerializeObject this encrypts the caller's Password in place, but it writes
        /// UserName as Name and writes no ShopperID, ship method or company.
        /// </summary>
        public string SerializeShopperObjects(BO.Shopper objCompany, Guid genereteId)
        {
            objCompany.Password = P21_EncryptDecrypt.EncryptString(objCompany.Password);
            StringBuilder strXml = new StringBuilder();
            strXml.AppendFormat("<Shopper>");
            strXml.AppendFormat("<Name>{0}</Name>", XmlText(objCompany.UserName));
            strXml.AppendFormat("<Password>{0}</Password>", XmlText(objCompany.Password));
            strXml.AppendFormat("<FirstName>{0}</FirstName>", XmlText(objCompany.FirstName));
            strXml.AppendFormat("<LastName>{0}</LastName>", XmlText(objCompany.LastName));
            strXml.AppendFormat("<EmailID>{0}</EmailID>", XmlText(objCompany.EmailID));
            strXml.AppendFormat("</Shopper>");
            return strXml.ToString();
        }


        /// <summary>
        /// Address together with its City, State and Country must be non-null, because their
        /// members are read without checks.
        /// </summary>
        public string SerializeCompanyObjects(BO.Company objCompany, Guid genereteId)
        {
            StringBuilder strXml = new StringBuilder();
            strXml.AppendFormat("<Company>");
            strXml.AppendFormat("<Name>{0}</Name>", XmlText(objCompany.Name));
            // IsActive is always written as 1.
            strXml.AppendFormat("<IsActive>{0}</IsActive>", 1);
            strXml.AppendFormat("<IsApproved>{0}</IsApproved>", objCompany.IsApproved);
            // ID is written only when it is non-zero, so a company without an ID is sent without
            // that element.
            if (objCompany.ID != 0)
            {
                strXml.AppendFormat("<ID>{0}</ID>", objCompany.ID);
            }
            // A company without a Code gets the Guid passed in, written in the default hyphenated
            // hexadecimal form.
            if (string.IsNullOrEmpty(objCompany.Code))
            {
                strXml.AppendFormat("<Code>{0}</Code>", genereteId);
            }
            else
            {
                strXml.AppendFormat("<Code>{0}</Code>", XmlText(objCompany.Code));
            }
            strXml.AppendFormat("<Contact>");
            strXml.AppendFormat("<CompanyNames>{0}</CompanyNames>", XmlText(objCompany.Name));
            strXml.AppendFormat("<Address>{0}</Address>", XmlText(objCompany.Address.AddressInfo));
            strXml.AppendFormat("<Address2>{0}</Address2>", XmlText(objCompany.Address.AddressInfo));
            strXml.AppendFormat("<City>{0}</City>", XmlText(objCompany.Address.City.Name));
            strXml.AppendFormat("<State>{0}</State>", objCompany.Address.State.ID);
            strXml.AppendFormat("<Country>{0}</Country>", objCompany.Address.Country.ID);
            strXml.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", XmlText(objCompany.Address.PhoneNumber));
            strXml.AppendFormat("<FaxNumber>{0}</FaxNumber>", XmlText(objCompany.Address.Fax));
            strXml.AppendFormat("<ZipCode>{0}</ZipCode>", XmlText(objCompany.Address.ZipCode));
            strXml.AppendFormat("<CompanyWebsite>{0}</CompanyWebsite>", XmlText(objCompany.Website));
            strXml.AppendFormat("<IsDefault>{0}</IsDefault>", objCompany.Address.IsDefault ? 1 : 0);
            strXml.AppendFormat("</Contact>");

            // Billing and Shipping sections are written only when a billing address exists;
            // IsBilling is 1 when billing and shipping are the same address.
            if (objCompany.BillingAddress != null)
            {
                strXml.AppendFormat("<Billing>");
                strXml.AppendFormat("<ID>{0}</ID>", objCompany.BillingAddress.ID);
                strXml.AppendFormat("<Address>{0}</Address>", XmlText(objCompany.BillingAddress.AddressInfo));
                strXml.AppendFormat("<City>{0}</City>", XmlText(objCompany.BillingAddress.City.Name));
                strXml.AppendFormat("<State>{0}</State>", objCompany.BillingAddress.State.ID);
                strXml.AppendFormat("<Country>{0}</Country>", objCompany.BillingAddress.Country.ID);
                strXml.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", XmlText(objCompany.BillingAddress.PhoneNumber));
                strXml.AppendFormat("<FaxNumber>{0}</FaxNumber>", XmlText(objCompany.BillingAddress.Fax));
                strXml.AppendFormat("<ZipCode>{0}</ZipCode>", XmlText(objCompany.BillingAddress.ZipCode));
                strXml.AppendFormat("<IsBilling>{0}</IsBilling>", objCompany.isSameBillingShipping ? 1 : 0);
                strXml.AppendFormat("</Billing>");

                // Shipping is written only when the addresses differ, and ShippingAddress with its
                // City, State and Country must then be non-null.
                if (!objCompany.isSameBillingShipping)
                {
                    strXml.AppendFormat("<Shipping>");
                    strXml.AppendFormat("<ID>{0}</ID>", objCompany.ShippingAddress.ID);
                    strXml.AppendFormat("<Address>{0}</Address>", XmlText(objCompany.ShippingAddress.AddressInfo));
                    strXml.AppendFormat("<City>{0}</City>", XmlText(objCompany.ShippingAddress.City.Name));
                    strXml.AppendFormat("<State>{0}</State>", objCompany.ShippingAddress.State.ID);
                    strXml.AppendFormat("<Country>{0}</Country>", objCompany.ShippingAddress.Country.ID);
                    strXml.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", XmlText(objCompany.ShippingAddress.PhoneNumber));
                    strXml.AppendFormat("<FaxNumber>{0}</FaxNumber>", XmlText(objCompany.ShippingAddress.Fax));
                    strXml.AppendFormat("<ZipCode>{0}</ZipCode>", XmlText(objCompany.ShippingAddress.ZipCode));
                    strXml.AppendFormat("</Shipping>");
                }
            }
            strXml.AppendFormat("</Company>");
            return strXml.ToString();
        }

        /// <summary>
        /// Either argument may be null, in which case an empty string is sent for that part; a
        /// non-null shopper has its Password encrypted in place by the serializer.
        /// </summary>
        public RenreBex.BO.Shopper RegisterCompanyAndShopper(BO.Company objCompany, BO.Shopper objShopper, int userId)
        {
            Guid genereteId = default(Guid);
            // One Guid is made per call and given to both serializers; only the company serializer
            // writes it, as the fallback Code.
            genereteId = Guid.NewGuid();
            string strShopperObjects = "";
            string strCompanyObjects = "";
            if (objShopper != null)
            {
                strShopperObjects = SerializeShopperObjects(objShopper, genereteId);
            }
            if (objCompany != null)
            {
                strCompanyObjects = SerializeCompanyObjects(objCompany, genereteId);
            }
            // If the DataSet is rejected the method returns objShopper as passed in, which may be
            // null.
            DataSet dSShopper = objUserManager.RegisterCompanyAndShopper(strCompanyObjects, strShopperObjects, userId);
            if (Utility.ValidateDataSet(dSShopper))
            {
                // A multi-column table 0 is a full shopper record: the shopper comes from the
                // first row and each row adds one permission.
                if (dSShopper.Tables[0].Columns.Count > 1)
                {
                    CDataRow objCDataRow = new CDataRow(dSShopper.Tables[0].Rows[0]);
                    objShopper = new BO.Shopper(objCDataRow);

                    int rowCount = dSShopper.Tables[0].Rows.Count;
                    objShopper.Permissions = new BO.Permission[rowCount];

                    for (int i = 0; i < rowCount; i++)
                    {
                        objShopper.Permissions[i] = new BO.Permission(new CDataRow(dSShopper.Tables[0].Rows[i]));
                    }
                }
                else
                {
                    // Otherwise table 0's first cell is taken as the company ID; table 1's first
                    // cell gives the shopper ID when the second check passes, else an empty
                    // shopper is returned carrying only the company.
                    if (Utility.ValidateDataSet(dSShopper, 1))
                    {
                        objShopper = new RenreBex.BO.Shopper { ID = Utility.ToInt(dSShopper.Tables[1].Rows[0][0]) };
                    }
                    else
                    {
                        objShopper = new RenreBex.BO.Shopper();
                    }
                    objShopper.Company = new BO.Company { ID = Utility.ToInt(dSShopper.Tables[0].Rows[0][0]) };
                }
            }
            return objShopper;
        }

        public RenreBex.BO.Shopper RegisterShopper(BO.Shopper objShopper, int userId)
        {
            // SerializeObject encrypts the passed object's Password in place before the XML is
            // sent.
            string strShopperObjects = SerializeObject(objShopper);
            DataSet dSShopper = objUserManager.RegisterShopper(strShopperObjects, userId);
            if (Utility.ValidateDataSet(dSShopper))
            {
                // A multi-column result is read as a full shopper plus one permission per row; a
                // single-column result is read as just the new or updated ID in its first cell.
                if (dSShopper.Tables[0].Columns.Count > 1)
                {
                    CDataRow objCDataRow = new CDataRow(dSShopper.Tables[0].Rows[0]);
                    objShopper = new BO.Shopper(objCDataRow);
                    int rowCount = dSShopper.Tables[0].Rows.Count;
                    objShopper.Permissions = new BO.Permission[rowCount];
                    for (int i = 0; i < rowCount; i++)
                    {
                        objShopper.Permissions[i] = new BO.Permission(new CDataRow(dSShopper.Tables[0].Rows[i]));
                    }
                }
                else
                {
                    objShopper = new BO.Shopper { ID = Utility.ToInt(dSShopper.Tables[0].Rows[0][0]) };
                }
            }
            // When the DataSet is rejected the input object is returned, now with its Password
            // encrypted.
            return objShopper;
        }

        public RenreBex.BO.Company[] SearchCompany(BO.Company objSearchCompany)
        {
            BO.Company[] arrCompanyDetails = null;
            DataSet dsCompanyDetails = objUserManager.SearchCompany(objSearchCompany); ;
            if (Utility.ValidateDataSet(dsCompanyDetails))
            {
                DataTable dt = dsCompanyDetails.Tables[0];
                int i, rowCount = dt.Rows.Count;
                // One company per row of table 0; null rather than an empty array when the data
                // layer returns nothing valid.
                arrCompanyDetails = new BO.Company[rowCount];
                for (i = 0; i < rowCount; i++)
                {
                    arrCompanyDetails[i] = new BO.Company(new CDataRow(dt.Rows[i]));
                }
            }
            return arrCompanyDetails;
        }

        public RenreBex.BO.Shopper[] SearchShopperDetails(BO.Shopper objSearchShopper)
        {
            BO.Shopper[] arrCompanyDetails = null;
            DataSet dsShopperDetails = objUserManager.SearchShopperDetails(objSearchShopper); ;
            if (Utility.ValidateDataSet(dsShopperDetails))
            {
                DataTable dt = dsShopperDetails.Tables[0];
                int i, rowCount = dt.Rows.Count;
                arrCompanyDetails = new BO.Shopper[rowCount];
                for (i = 0; i < rowCount; i++)
                {
                    // The same row feeds both the shopper and its company, so the row carries the
                    // columns of both.
                    arrCompanyDetails[i] = new BO.Shopper(new CDataRow(dt.Rows[i]));
                    arrCompanyDetails[i].Company = new BO.Company(new CDataRow(dt.Rows[i]));
                }
            }
            return arrCompanyDetails;
        }

        public RenreBex.BO.Company GetCompanydetailsbyID(int CompanyID)
        {
            BO.Company objCompany = null;
            DataSet dsCompanyDetails = objUserManager.GetCompanydetailsbyID(CompanyID); ;
            if (Utility.ValidateDataSet(dsCompanyDetails))
            {
                // Each row is one address flagged by three boolean columns; Field<bool> throws on
                // a DBNull, so these columns must be non-null.
                DataRow dr1 = dsCompanyDetails.Tables[0].AsEnumerable().Where(item => item.Field<bool>("IsDefaultAddress")).FirstOrDefault();
                DataRow dr2 = dsCompanyDetails.Tables[0].AsEnumerable().Where(item => item.Field<bool>("IsBilling")).FirstOrDefault();
                DataRow dr3 = dsCompanyDetails.Tables[0].AsEnumerable().Where(item => item.Field<bool>("IsShipping")).FirstOrDefault();
                // The company comes from the first default-address row; without one the result is
                // null even when billing or shipping rows exist.
                if (dr1 != null)
                {
                    objCompany = new BO.Company(new CDataRow(dr1));
                    if (dr2 != null)
                    {
                        objCompany.BillingAddress = new BO.Address(new CDataRow(dr2));
                    }
                    if (dr3 != null)
                    {
                        objCompany.ShippingAddress = new BO.Address(new CDataRow(dr3));
                        // Billing and shipping rows with the same address ID, say 12 and 12, mark
                        // the company as using the same address for both.
                        if (objCompany.BillingAddress != null && objCompany.BillingAddress.ID == objCompany.ShippingAddress.ID)
                        {
                            objCompany.isSameBillingShipping = true;
                        }
                    }                    
                }                
            }
            return objCompany;
        }

        public RenreBex.BO.Shopper SaveShopperBudgetDetails(RenreBex.BO.Shopper objShopper, int userId)
        {
            // The XML is passed to the data layer typed as object; the saved shopper is built from
            // the first returned row, or null is returned.
            object strShopperObjects = SerializeBudgetObject(objShopper);
            BO.Shopper objNewShopper = null;
            DataSet dsShopper = objUserManager.SaveShopperBudgetDetails(strShopperObjects, userId);
            if (Utility.ValidateDataSet(dsShopper))
            {                
                objNewShopper = new BO.Shopper(new CDataRow(dsShopper.Tables[0].Rows[0]));
            }
            return objNewShopper;
        }

        private object SerializeBudgetObject(RenreBex.BO.Shopper objShopper)
        {
            StringBuilder strXml = new StringBuilder();
            strXml.AppendFormat("<Shopper>");
            strXml.AppendFormat("<ShopperID>{0}</ShopperID>", objShopper.ID);
            strXml.AppendFormat("<Budget>");
            // budget and its PaymentMethod must be non-null, because their members are read
            // without checks.
            if (objShopper.budget.ID != 0)
            {
                strXml.AppendFormat("<BudgetID>{0}</BudgetID>", objShopper.budget.ID);
            }
            else
            {
                strXml.AppendFormat("<BudgetID>{0}</BudgetID>", objShopper.budget.ID);
            }
            strXml.AppendFormat("<PaymentID>{0}</PaymentID>", objShopper.budget.PaymentMethod.ID);
            // Numeric values are written through AppendFormat without a format provider, so they
            // follow the current culture's formatting.
            strXml.AppendFormat("<Amount>{0}</Amount>", objShopper.budget.Amount);
            strXml.AppendFormat("<Period>{0}</Period>", XmlText(objShopper.budget.period));
            strXml.AppendFormat("<Weekly>{0}</Weekly>", objShopper.budget.Weekly);
            strXml.AppendFormat("<Monthly>{0}</Monthly>", objShopper.budget.Monthly);
            strXml.AppendFormat("<Quatarly>{0}</Quatarly>", objShopper.budget.Quatarly);
            strXml.AppendFormat("<Yearly>{0}</Yearly>", objShopper.budget.Yearly);
            strXml.AppendFormat("<DiscountPercent>{0}</DiscountPercent>", objShopper.budget.DiscountPercent);
            strXml.AppendFormat("<CreditMin>{0}</CreditMin>", objShopper.budget.CreditMin);
            strXml.AppendFormat("<CreditMax>{0}</CreditMax>", objShopper.budget.CreditMax);
            strXml.AppendFormat("</Budget>");
            strXml.AppendFormat("</Shopper>");
            return strXml.ToString();
        }

        /// <summary>
        /// Writes the shopper ID and the ID of its role; Role must be non-null.
        /// </summary>
        private object SerializeRolesObject(RenreBex.BO.Shopper objShopper)
        {
            StringBuilder strXml = new StringBuilder();
            strXml.AppendFormat("<Shopper>");
            strXml.AppendFormat("<ShopperID>{0}</ShopperID>", objShopper.ID);
            strXml.AppendFormat("<Rollid>{0}</Rollid>", objShopper.Role.ID);
            strXml.AppendFormat("</Shopper>");
            return strXml.ToString();
        }

        public RenreBex.BO.Shopper SaveRollInfo(RenreBex.BO.Shopper objShopper, int userId)
        {
            // Returns the shopper built from the first returned row, or null when the data layer
            // returns nothing valid.
            object strShopperObjects = SerializeRolesObject(objShopper);
            BO.Shopper objNewShopper = null;
            DataSet dsShopper = objUserManager.SaveShopperRolesDetails(strShopperObjects, userId);
            if (Utility.ValidateDataSet(dsShopper))
            {
                objNewShopper = new BO.Shopper(new CDataRow(dsShopper.Tables[0].Rows[0]));
            }
            return objNewShopper;
        }

        public RenreBex.BO.Shopper GetShopperDetailsbyID(int ShopperID)
        {
            BO.Shopper objShopper = null;
            DataSet dsShopperDetails = objUserManager.GetShopperDetailsbyID(ShopperID);
            if (Utility.ValidateDataSet(dsShopperDetails))
            {
                // Shopper and company are both built from the first row, and the stored password
                // is decrypted so the returned object carries it in plain text.
                objShopper = new BO.Shopper(new CDataRow(dsShopperDetails.Tables[0].Rows[0]));
                string decyptedPwd = P21_EncryptDecrypt.DecryptString(objShopper.Password);
                objShopper.Password = decyptedPwd;
                objShopper.Company = new RenreBex.BO.Company(new CDataRow(dsShopperDetails.Tables[0].Rows[0]));
            }
            return objShopper;
        }

        public RenreBex.BO.Shopper DeleteShopperUser(int ShopperID, int userId)
        {
            BO.Shopper objShopper = null;
            DataSet dsShopperDetails = objUserManager.DeleteShopperUser(ShopperID, userId);
            if (Utility.ValidateDataSet(dsShopperDetails))
            {
                // The data layer's first cell is returned as the ID; null means the result was
                // rejected.
                objShopper = new RenreBex.BO.Shopper { ID = Utility.ToInt(dsShopperDetails.Tables[0].Rows[0][0]) };
            }
            return objShopper;
        }

        public RenreBex.BO.Company[] GetAllCompany()
        {
            BO.Company[] arrCompanyDetails = null;
            DataSet dsCompanyDetails = objUserManager.GetAllCompany(); ;
            if (Utility.ValidateDataSet(dsCompanyDetails))
            {
                DataTable dt = dsCompanyDetails.Tables[0];
                int i, rowCount = dt.Rows.Count;
                // One company per row, with null rather than an empty array when the result is
                // rejected.
                arrCompanyDetails = new BO.Company[rowCount];
                for (i = 0; i < rowCount; i++)
                {
                    arrCompanyDetails[i] = new BO.Company(new CDataRow(dt.Rows[i]));
                }
            }
            return arrCompanyDetails;
        }

        public ShippingMethod[] GetShippingMethod()
        {
            ShippingMethod[] arrShippinMethod = null;
            DataSet dSShippingMethod = objUserManager.GetShippingMethod(); ;
            if (Utility.ValidateDataSet(dSShippingMethod))
            {
                DataTable dt = dSShippingMethod.Tables[0];
                int i, rowCount = dt.Rows.Count;
                // One shipping method per row, with null when the result is rejected.
                arrShippinMethod = new ShippingMethod[rowCount];
                for (i = 0; i < rowCount; i++)
                {
                    arrShippinMethod[i] = new ShippingMethod(new CDataRow(dt.Rows[i]));
                }
            }
            return arrShippinMethod;
        }

        public PaymentMethods[] GetPaymentMethods()
        {
            PaymentMethods[] arrPaymentMethod = null;
            DataSet dSShippinMethod = objUserManager.GetPaymentMethods(); ;
            if (Utility.ValidateDataSet(dSShippinMethod))
            {
                DataTable dt = dSShippinMethod.Tables[0];
                int i, rowCount = dt.Rows.Count;
                // One payment method per row, with null when the result is rejected.
                arrPaymentMethod = new PaymentMethods[rowCount];
                for (i = 0; i < rowCount; i++)
                {
                    arrPaymentMethod[i] = new PaymentMethods(new CDataRow(dt.Rows[i]));
                }
            }
            return arrPaymentMethod;
        }

        public RenreBex.BO.Shopper[] GetShopperListByCompanyID(int CompanyID)
        {
            BO.Shopper[] arrCompanyDetails = null;
            DataSet dsCompanyDetails = objUserManager.GetShopperListByCompanyID(CompanyID); ;
            if (Utility.ValidateDataSet(dsCompanyDetails))
            {
                DataTable dt = dsCompanyDetails.Tables[0];
                int i, rowCount = dt.Rows.Count;
                // As in SearchShopperDetails, each row supplies both a shopper and its company.
                arrCompanyDetails = new BO.Shopper[rowCount];
                for (i = 0; i < rowCount; i++)
                {
                    arrCompanyDetails[i] = new BO.Shopper(new CDataRow(dt.Rows[i]));
                    arrCompanyDetails[i].Company = new BO.Company(new CDataRow(dt.Rows[i]));
                }
            }
            return arrCompanyDetails;
        }

        public RenreBex.BO.Company DeleteCompany(int CompanyID, int userId)
        {
            BO.Company objCompany = null;
            DataSet dsCompanyDetails = objUserManager.DeleteCompany(CompanyID, userId);
            if (Utility.ValidateDataSet(dsCompanyDetails))
            {
                // Only the ID from the first cell is filled; null means the result was rejected.
                objCompany = new RenreBex.BO.Company { ID = Utility.ToInt(dsCompanyDetails.Tables[0].Rows[0][0]) };
            }
            return objCompany;
        }

        public RenreBex.BO.Shopper DeActivatedShopper(int ShopperID, int userId)
        {
            BO.Shopper objShopper = null;
            DataSet dsShopperDetails = objUserManager.DeActivatedShopper(ShopperID, userId);
            if (Utility.ValidateDataSet(dsShopperDetails))
            {
                // Only the ID from the first cell is filled; null means the result was rejected.
                objShopper = new RenreBex.BO.Shopper { ID = Utility.ToInt(dsShopperDetails.Tables[0].Rows[0][0]) };
            }
            return objShopper;
        }

        public RenreBex.BO.Company DeActivatedCompany(int CompanyID, int userId)
        {
            BO.Company objCompany = null;
            DataSet dsCompanyDetails = objUserManager.DeActivatedCompany(CompanyID, userId);
            if (Utility.ValidateDataSet(dsCompanyDetails))
            {
                // Only the ID from the first cell is filled; null means the result was rejected.
                objCompany = new RenreBex.BO.Company { ID = Utility.ToInt(dsCompanyDetails.Tables[0].Rows[0][0]) };
            }
            return objCompany;
        }

        #region

        public BO.Contact GetContactByID(int contactID, int shopperID)
        {
            RenreBex.BO.Contact ObjContact = null;

            DataSet dsContactsDetails = objUserManager.GetContactByID(contactID, shopperID); ;
            if (Utility.ValidateDataSet(dsContactsDetails))
            {
                // Only the first row is used, even when the data layer returns several.
                ObjContact = new BO.Contact(new CDataRow(dsContactsDetails.Tables[0].Rows[0]));
            }
            return ObjContact;
        }

        public BO.Shopper[] GetAllUser(int UserId)
        {
            BO.Shopper[] arrShopper = null;
            DataSet dsShopperDetails = objUserManager.GetAllUser(UserId); ;
            if (Utility.ValidateDataSet(dsShopperDetails))
            {
                DataTable dt = dsShopperDetails.Tables[0];
                int i, rowCount = dt.Rows.Count;
                // Each row becomes a shopper with no company or permissions attached; null when
                // the result is rejected.
                arrShopper = new BO.Shopper[rowCount];
                for (i = 0; i < rowCount; i++)
                {
                    arrShopper[i] = new BO.Shopper(new CDataRow(dt.Rows[i]));
                }
            }
            return arrShopper;
        }
        #endregion
    }
}
