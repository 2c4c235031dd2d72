-- Procedures of DAL Shopper: login, shopper and company registration and upkeep, and the
-- shipping and payment method lists. Shopper rows carry the BO.Shopper columns (shopper*),
-- company rows the BO.Company ones (company*), address rows the BO.Address ones.
DELIMITER //
CREATE OR REPLACE PROCEDURE core.Login(p_emailid VARCHAR(200), p_password VARCHAR(500))
BEGIN
  -- The password arrives encrypted and is compared in that form.
  DECLARE v_id INT;
  DECLARE v_company INT;
  SELECT u.ID, u.CompanyID INTO v_id, v_company FROM core.users u
  WHERE u.EmailID = p_emailid AND u.Password = p_password AND u.IsActive = 1 AND u.IsDeleted = 0 LIMIT 1;
  -- Table 0: the user, one row per permission of the user's role, with its module and role.
  SELECT u.ID AS shopperid, u.Name AS shoppername, u.Password AS shopperpassword, u.FirstName AS shopperfirstname,
         u.LastName AS shopperlastname, u.EmailID AS shopperemailid, u.IsActive AS shopperisactive,
         u.DefaultURL AS shopperdefaulturl, u.IsAllowOrderCancel AS shopperisallowordercancel,
         u.IsAllowOrderEdit AS shopperisalloworderedit, u.IsApproved AS shopperisapproved, u.Type AS shoppertype,
         u.Persistent AS shopperpersistent, u.WebsiteID AS shopperwebsiteid, u.GroupID AS usergroupid,
         u.CreatedBy AS shoppercreatedby, u.CreatedOn AS shoppercreatedon, u.ModifiedBy AS shoppermodifiedby, u.ModifiedOn AS shoppermodifiedon,
         r.ID AS RoleId, r.Name AS RoleName, r.ModifiedBy AS RoleModifiedByID, r.CreatedBy AS RoleCreatedByID,
         r.IsActive AS RoleIsActive, r.CreatedOn AS RoleCreatedOn, r.ModifiedOn AS RoleModifiedOn,
         IFNULL(m.ID, 0) AS moduleId, m.Name AS modulename,
         IFNULL(rp.PermissionID, 0) AS prmid, rp.Name AS prmname, rp.ModifiedBy AS prmmodifiedby, rp.CreatedBy AS prmcreatedby,
         IF(rp.PermissionID IS NULL, 0, 1) AS prmisassociated, rp.IsActive AS prmisactive, rp.CreatedOn AS prmcreatedon,
         rp.ModifiedOn AS prmmodifiedon, IFNULL(rp.Value, '000') AS prmvalue, rp.DefaultPermissions AS prmdefaultpermissions
  FROM core.users u
  LEFT JOIN core.roles r ON r.ID = u.RoleID AND r.IsDeleted = 0
  LEFT JOIN (SELECT x.RoleID, x.PermissionID, x.Value, p.Name, p.ModuleID, p.ModifiedBy, p.CreatedBy, p.IsActive, p.CreatedOn,
                    p.ModifiedOn, p.DefaultPermissions
             FROM core.rolepermissions x JOIN core.permissions p ON p.ID = x.PermissionID AND p.IsDeleted = 0 AND p.IsActive = 1) rp
    ON rp.RoleID = r.ID
  LEFT JOIN core.modules m ON m.ID = rp.ModuleID
  WHERE u.ID = v_id
  ORDER BY m.ID, rp.PermissionID;
  -- Table 1: categories and products restricted for the shopper (none are kept for users here).
  SELECT 0 AS productID, 0 AS categoryId FROM DUAL WHERE FALSE;
  -- Table 2: the shopper's orders (the order tables belong to the Orders job; none are read here).
  SELECT 0 AS orderid FROM DUAL WHERE FALSE;
  -- Table 3: the menu of the modules the user's role reaches.
  SELECT mn.ID AS usermenuId, mn.Name AS usermenuname, mn.DisplayName AS displayName, mn.ParentID AS parentId, mn.MenuType AS menutype
  FROM core.usermenus mn
  WHERE v_id IS NOT NULL AND mn.ModuleID IN (SELECT p.ModuleID FROM core.users u JOIN core.rolepermissions rp ON rp.RoleID = u.RoleID
                                             JOIN core.permissions p ON p.ID = rp.PermissionID WHERE u.ID = v_id)
  ORDER BY mn.SortOrder, mn.ID;
  -- Table 4: the users of the same company (all users for one without a company).
  SELECT u.ID AS shopperid, u.Name AS shoppername, u.FirstName AS shopperfirstname, u.LastName AS shopperlastname,
         u.EmailID AS shopperemailid, u.IsActive AS shopperisactive, u.IsApproved AS shopperisapproved, u.Type AS shoppertype
  FROM core.users u
  WHERE v_id IS NOT NULL AND u.IsDeleted = 0 AND u.IsActive = 1 AND (v_company IS NULL OR u.CompanyID = v_company)
  ORDER BY u.Name;
END //
CREATE OR REPLACE PROCEDURE core.SaveShopperContact(p_xml LONGTEXT, p_path VARCHAR(50), p_CompanyID INT, p_UserId INT,
                                                    p_IsDefault TINYINT(1), p_IsBilling TINYINT(1), p_IsShipping TINYINT(1))
BEGIN
  -- Adds or updates one address element (Contact, Billing or Shipping) of a company XML.
  DECLARE v_id INT DEFAULT CAST(NULLIF(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/ID')), '') AS INT);
  IF ExtractValue(p_xml, CONCAT('count(/Company/', p_path, ')')) > 0 THEN
    IF IFNULL(v_id, 0) = 0 THEN
      INSERT INTO core.contacts (CompanyID, Name, Address, Address2, City, StateID, CountryID, PhoneNumber, Fax, ZipCode, CompanyWebsite,
                                 IsDefault, IsBilling, IsShipping, CreatedBy, CreatedOn)
      VALUES (p_CompanyID, NULLIF(core.fn_XmlText(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/CompanyNames'))), ''),
              core.fn_XmlText(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/Address'))),
              NULLIF(core.fn_XmlText(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/Address2'))), ''),
              core.fn_XmlText(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/City'))),
              CAST(NULLIF(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/State')), '') AS INT),
              CAST(NULLIF(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/Country')), '') AS INT),
              core.fn_XmlText(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/PhoneNumber'))),
              core.fn_XmlText(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/FaxNumber'))),
              core.fn_XmlText(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/ZipCode'))),
              NULLIF(core.fn_XmlText(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/CompanyWebsite'))), ''),
              p_IsDefault, p_IsBilling, p_IsShipping, p_UserId, NOW());
    ELSE
      UPDATE core.contacts c SET c.Address = core.fn_XmlText(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/Address'))),
             c.City = core.fn_XmlText(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/City'))),
             c.StateID = CAST(NULLIF(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/State')), '') AS INT),
             c.CountryID = CAST(NULLIF(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/Country')), '') AS INT),
             c.PhoneNumber = core.fn_XmlText(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/PhoneNumber'))),
             c.Fax = core.fn_XmlText(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/FaxNumber'))),
             c.ZipCode = core.fn_XmlText(ExtractValue(p_xml, CONCAT('/Company/', p_path, '/ZipCode'))),
             c.IsBilling = p_IsBilling, c.IsShipping = p_IsShipping, c.ModifiedBy = p_UserId, c.ModifiedOn = NOW()
      WHERE c.ID = v_id AND c.CompanyID = p_CompanyID;
    END IF;
  END IF;
END //
CREATE OR REPLACE PROCEDURE core.RegisterShopperAndCompany(p_ShopperDetail LONGTEXT, p_CompanyDetail LONGTEXT, p_UserId INT)
BEGIN
  -- Table 0: the company's ID; table 1: the shopper's ID (-1 when the email is empty or taken).
  DECLARE v_company INT DEFAULT NULL;
  DECLARE v_shopper INT DEFAULT 0;
  DECLARE v_email VARCHAR(200);
  DECLARE v_same TINYINT(1) DEFAULT 0;
  IF p_CompanyDetail IS NOT NULL THEN
    SET v_company = CAST(NULLIF(ExtractValue(p_CompanyDetail, '/Company/ID'), '') AS INT);
    IF IFNULL(v_company, 0) = 0 THEN
      INSERT INTO core.companies (Name, Code, Website, IsApproved, IsActive, CreatedBy, CreatedOn)
      VALUES (core.fn_XmlText(ExtractValue(p_CompanyDetail, '/Company/Name')), core.fn_XmlText(ExtractValue(p_CompanyDetail, '/Company/Code')),
              NULLIF(core.fn_XmlText(ExtractValue(p_CompanyDetail, '/Company/Contact/CompanyWebsite')), ''),
              ExtractValue(p_CompanyDetail, '/Company/IsApproved') IN ('True', '1'), 1, p_UserId, NOW());
      SET v_company = LAST_INSERT_ID();
    ELSE
      UPDATE core.companies c SET c.Name = core.fn_XmlText(ExtractValue(p_CompanyDetail, '/Company/Name')),
             c.Website = NULLIF(core.fn_XmlText(ExtractValue(p_CompanyDetail, '/Company/Contact/CompanyWebsite')), ''),
             c.IsApproved = ExtractValue(p_CompanyDetail, '/Company/IsApproved') IN ('True', '1'),
             c.ModifiedBy = p_UserId, c.ModifiedOn = NOW()
      WHERE c.ID = v_company;
    END IF;
    SET v_same = ExtractValue(p_CompanyDetail, '/Company/Billing/IsBilling') = '1';
    IF NOT EXISTS (SELECT 1 FROM core.contacts c WHERE c.CompanyID = v_company AND c.IsDefault = 1) THEN
      CALL core.SaveShopperContact(p_CompanyDetail, 'Contact', v_company, p_UserId, 1, 0, 0);
    END IF;
    CALL core.SaveShopperContact(p_CompanyDetail, 'Billing', v_company, p_UserId, 0, 1, v_same);
    CALL core.SaveShopperContact(p_CompanyDetail, 'Shipping', v_company, p_UserId, 0, 0, 1);
  END IF;
  IF p_ShopperDetail IS NOT NULL THEN
    SET v_email = TRIM(core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/EmailID')));
    IF v_email = '' OR EXISTS (SELECT 1 FROM core.users u WHERE u.EmailID = v_email AND u.IsDeleted = 0) THEN
      SET v_shopper = -1;
    ELSE
      INSERT INTO core.users (Name, FirstName, LastName, EmailID, Password, GroupID, CompanyID, IsApproved, CreatedBy, CreatedOn)
      VALUES (NULLIF(core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/Name')), ''), core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/FirstName')),
              core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/LastName')), v_email, core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/Password')),
              3, v_company, 0, p_UserId, NOW());
      SET v_shopper = LAST_INSERT_ID();
      UPDATE core.contacts c SET c.ShopperID = v_shopper WHERE c.CompanyID = v_company AND c.ShopperID IS NULL;
    END IF;
  END IF;
  SELECT IFNULL(v_company, 0) AS companyID;
  SELECT v_shopper AS shopperid;
END //
CREATE OR REPLACE PROCEDURE core.RegisterShopper(p_ShopperDetail LONGTEXT, p_UserId INT)
BEGIN
  -- Adds (ShopperID 0) or updates a shopper; answers the ID, or -1 when the email is empty or taken.
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_ShopperDetail, '/Shopper/ShopperID'), '') AS INT), 0);
  DECLARE v_email VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/EmailID')));
  DECLARE v_company INT DEFAULT (SELECT MIN(c.ID) FROM core.companies c
                                 WHERE c.Code = core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/Company/Code')) AND c.Code <> '');
  IF v_email = '' OR EXISTS (SELECT 1 FROM core.users u WHERE u.EmailID = v_email AND u.IsDeleted = 0 AND u.ID <> v_id) THEN
    SET v_id = -1;
  ELSEIF v_id = 0 THEN
    INSERT INTO core.users (Name, FirstName, LastName, EmailID, Password, GroupID, CompanyID, ShipMethod, IsApproved, DefaultURL, CreatedBy, CreatedOn)
    VALUES (core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/Name')), core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/FirstName')),
            core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/LastName')), v_email,
            core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/Password')), 3, v_company,
            CAST(NULLIF(ExtractValue(p_ShopperDetail, '/Shopper/ShipMethod'), '') AS INT),
            ExtractValue(p_ShopperDetail, '/Shopper/IsApproved') IN ('True', '1'),
            NULLIF(core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/DefaultURL')), ''), p_UserId, NOW());
    SET v_id = LAST_INSERT_ID();
  ELSE
    UPDATE core.users u SET u.Name = core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/Name')),
           u.FirstName = core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/FirstName')),
           u.LastName = core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/LastName')),
           u.EmailID = v_email, u.Password = IFNULL(NULLIF(core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/Password')), ''), u.Password),
           u.CompanyID = IFNULL(v_company, u.CompanyID),
           u.ShipMethod = IFNULL(CAST(NULLIF(ExtractValue(p_ShopperDetail, '/Shopper/ShipMethod'), '') AS INT), u.ShipMethod),
           u.IsApproved = ExtractValue(p_ShopperDetail, '/Shopper/IsApproved') IN ('True', '1'),
           u.DefaultURL = NULLIF(core.fn_XmlText(ExtractValue(p_ShopperDetail, '/Shopper/DefaultURL')), ''), u.ModifiedBy = p_UserId, u.ModifiedOn = NOW()
    WHERE u.ID = v_id;
  END IF;
  SELECT v_id AS shopperid;
END //
CREATE OR REPLACE PROCEDURE core.SearchCompany(p_name VARCHAR(200), p_stateId INT, p_countryId INT, p_city VARCHAR(100), p_statusId VARCHAR(20))
BEGIN
  SELECT c.ID AS companyID, c.Name AS companyName, c.Website AS companyWebsite, c.Code AS companyCode,
         c.IsApproved AS companyisapproved, c.IsActive AS companyisactive,
         c.CreatedBy AS companycreatedby, c.CreatedOn AS companycreatedon, c.ModifiedBy AS companymodifiedby, c.ModifiedOn AS companymodifiedon,
         a.ID AS addressid, a.Address AS addressinfo, a.City AS cityName, a.City AS cityId, a.StateID, s.Name AS StateName,
         a.CountryID AS ContryID, co.Name AS ContryName, a.PhoneNumber, a.Fax, a.ZipCode
  FROM core.companies c
  LEFT JOIN core.contacts a ON a.CompanyID = c.ID AND a.IsDefault = 1
  LEFT JOIN masters.state s ON s.ID = a.StateID
  LEFT JOIN masters.country co ON co.ID = a.CountryID
  WHERE c.IsDeleted = 0
    AND (IFNULL(p_name, '') = '' OR c.Name LIKE CONCAT('%', p_name, '%'))
    AND (IFNULL(p_stateId, 0) = 0 OR a.StateID = p_stateId)
    AND (IFNULL(p_countryId, 0) = 0 OR a.CountryID = p_countryId)
    AND (IFNULL(p_city, '') = '' OR a.City LIKE CONCAT('%', p_city, '%'))
    AND (IFNULL(p_statusId, '') IN ('', '0') OR c.IsActive = (p_statusId IN ('1', 'True', 'Active')))
  ORDER BY c.Name;
END //
CREATE OR REPLACE PROCEDURE core.Searchshopperdetails(p_name VARCHAR(200), p_email VARCHAR(200), p_CompanyId INT, p_statusId VARCHAR(20))
BEGIN
  SELECT u.ID AS shopperid, u.Name AS shoppername, u.FirstName AS shopperfirstname, u.LastName AS shopperlastname,
         u.EmailID AS shopperemailid, u.IsActive AS shopperisactive, u.DefaultURL AS shopperdefaulturl,
         u.IsApproved AS shopperisapproved, u.Type AS shoppertype,
         c.ID AS companyID, c.Name AS companyName, c.Website AS companyWebsite, c.Code AS companyCode,
         c.IsApproved AS companyisapproved, c.IsActive AS companyisactive
  FROM core.users u LEFT JOIN core.companies c ON c.ID = u.CompanyID
  WHERE u.IsDeleted = 0
    AND (IFNULL(p_name, '') = '' OR CONCAT_WS(' ', u.FirstName, u.LastName, u.Name) LIKE CONCAT('%', p_name, '%'))
    AND (IFNULL(p_email, '') = '' OR u.EmailID LIKE CONCAT('%', p_email, '%'))
    AND (IFNULL(p_CompanyId, 0) = 0 OR u.CompanyID = p_CompanyId)
    AND (IFNULL(p_statusId, '') IN ('', '0') OR u.IsActive = (p_statusId IN ('1', 'True', 'Active')))
  ORDER BY u.FirstName, u.LastName;
END //
CREATE OR REPLACE PROCEDURE core.GetCompanyDetails(p_CompanyId INT)
BEGIN
  -- One row per address of the company; IsDefaultAddress, IsBilling and IsShipping tell them apart.
  SELECT c.ID AS companyID, c.Name AS companyName, c.Website AS companyWebsite, c.Code AS companyCode,
         c.IsApproved AS companyisapproved, c.IsActive AS companyisactive,
         c.CreatedBy AS companycreatedby, c.CreatedOn AS companycreatedon, c.ModifiedBy AS companymodifiedby, c.ModifiedOn AS companymodifiedon,
         a.ID AS addressid, a.Address AS addressinfo, a.City AS cityName, a.City AS cityId, a.StateID, s.Name AS StateName,
         a.CountryID AS ContryID, co.Name AS ContryName, a.PhoneNumber, a.Fax, a.ZipCode, c.Name AS companyName,
         a.IsDefault AS IsDefaultAddress, a.IsBilling, a.IsShipping, a.IsActive AS addressisactive
  FROM core.companies c
  JOIN core.contacts a ON a.CompanyID = c.ID AND a.IsActive = 1
  LEFT JOIN masters.state s ON s.ID = a.StateID
  LEFT JOIN masters.country co ON co.ID = a.CountryID
  WHERE c.ID = p_CompanyId AND c.IsDeleted = 0
  ORDER BY a.IsDefault DESC, a.ID;
END //
CREATE OR REPLACE PROCEDURE core.GetShopperRow(p_ShopperID INT)
BEGIN
  -- The shopper row (BO.Shopper with its role, shipping method, company and budget).
  SELECT u.ID AS shopperid, u.Name AS shoppername, u.Password AS shopperpassword, u.FirstName AS shopperfirstname,
         u.LastName AS shopperlastname, u.EmailID AS shopperemailid, u.IsActive AS shopperisactive,
         u.DefaultURL AS shopperdefaulturl, u.IsAllowOrderCancel AS shopperisallowordercancel,
         u.IsAllowOrderEdit AS shopperisalloworderedit, u.IsApproved AS shopperisapproved, u.Type AS shoppertype,
         u.Persistent AS shopperpersistent, u.WebsiteID AS shopperwebsiteid,
         u.CreatedBy AS shoppercreatedby, u.CreatedOn AS shoppercreatedon, u.ModifiedBy AS shoppermodifiedby, u.ModifiedOn AS shoppermodifiedon,
         r.ID AS RoleId, r.Name AS RoleName, r.IsActive AS RoleIsActive,
         sm.ID AS shippingmethodid, sm.Name AS shippingmethodname, sm.Value AS shippingmethodvalue,
         c.ID AS companyID, c.Name AS companyName, c.Website AS companyWebsite, c.Code AS companyCode,
         c.IsApproved AS companyisapproved, c.IsActive AS companyisactive,
         b.ID AS budgetID, b.Amount AS budgetAmount, b.Weekly AS weekly, b.Monthly AS monthly, b.Quatarly AS quatarly,
         b.Yearly AS yearly, b.DiscountPercent AS discountPercent, b.CreditMin AS CreaditMin, b.CreditMax AS creditMax,
         b.Period AS period, pm.ID AS paymentid, pm.Name AS paymentname
  FROM core.users u
  LEFT JOIN core.roles r ON r.ID = u.RoleID
  LEFT JOIN masters.shippingmethods sm ON sm.ID = u.ShipMethod
  LEFT JOIN core.companies c ON c.ID = u.CompanyID
  LEFT JOIN core.budgets b ON b.ShopperID = u.ID
  LEFT JOIN masters.paymentmethods pm ON pm.ID = b.PaymentID
  WHERE u.ID = p_ShopperID AND u.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE core.SaveShopperBudgetDetails(p_BUDGETdETAILS LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_shopper INT DEFAULT CAST(NULLIF(ExtractValue(p_BUDGETdETAILS, '/Shopper/ShopperID'), '') AS INT);
  DECLARE v_budget INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_BUDGETdETAILS, '/Shopper/Budget/BudgetID'), '') AS INT), 0);
  IF v_budget = 0 THEN
    SET v_budget = IFNULL((SELECT MIN(b.ID) FROM core.budgets b WHERE b.ShopperID = v_shopper), 0);
  END IF;
  IF v_budget = 0 THEN
    INSERT INTO core.budgets (ShopperID) VALUES (v_shopper);
    SET v_budget = LAST_INSERT_ID();
  END IF;
  UPDATE core.budgets b SET
    b.PaymentID = CAST(NULLIF(ExtractValue(p_BUDGETdETAILS, '/Shopper/Budget/PaymentID'), '') AS INT),
    b.Amount = CAST(NULLIF(ExtractValue(p_BUDGETdETAILS, '/Shopper/Budget/Amount'), '') AS DECIMAL(18,2)),
    b.Period = CAST(NULLIF(ExtractValue(p_BUDGETdETAILS, '/Shopper/Budget/Period'), '') AS INT),
    b.Weekly = ExtractValue(p_BUDGETdETAILS, '/Shopper/Budget/Weekly'), b.Monthly = ExtractValue(p_BUDGETdETAILS, '/Shopper/Budget/Monthly'),
    b.Quatarly = ExtractValue(p_BUDGETdETAILS, '/Shopper/Budget/Quatarly'), b.Yearly = ExtractValue(p_BUDGETdETAILS, '/Shopper/Budget/Yearly'),
    b.DiscountPercent = CAST(NULLIF(ExtractValue(p_BUDGETdETAILS, '/Shopper/Budget/DiscountPercent'), '') AS DECIMAL(18,2)),
    b.CreditMin = CAST(NULLIF(ExtractValue(p_BUDGETdETAILS, '/Shopper/Budget/CreditMin'), '') AS DECIMAL(18,2)),
    b.CreditMax = CAST(NULLIF(ExtractValue(p_BUDGETdETAILS, '/Shopper/Budget/CreditMax'), '') AS DECIMAL(18,2)),
    b.ModifiedBy = p_UserId, b.ModifiedOn = NOW()
  WHERE b.ID = v_budget;
  CALL core.GetShopperRow(v_shopper);
END //
CREATE OR REPLACE PROCEDURE core.SaveShopperRolesDetails(p_ROLESDETAILS LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_shopper INT DEFAULT CAST(NULLIF(ExtractValue(p_ROLESDETAILS, '/Shopper/ShopperID'), '') AS INT);
  UPDATE core.users u SET u.RoleID = CAST(NULLIF(ExtractValue(p_ROLESDETAILS, '/Shopper/Rollid'), '') AS INT),
         u.ModifiedBy = p_UserId, u.ModifiedOn = NOW()
  WHERE u.ID = v_shopper;
  CALL core.GetShopperRow(v_shopper);
END //
CREATE OR REPLACE PROCEDURE core.GetShopperDetailsByID(p_ShopperID INT)
BEGIN
  CALL core.GetShopperRow(p_ShopperID);
END //
CREATE OR REPLACE PROCEDURE core.DeleteShopperUser(p_id INT, p_userId INT)
BEGIN
  UPDATE core.users u SET u.IsDeleted = 1, u.ModifiedBy = p_userId, u.ModifiedOn = NOW() WHERE u.ID = p_id AND u.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_id, 0) AS shopperid;
END //
CREATE OR REPLACE PROCEDURE core.DeleteCompany(p_id INT, p_UserId INT)
BEGIN
  UPDATE core.companies c SET c.IsDeleted = 1, c.ModifiedBy = p_UserId, c.ModifiedOn = NOW() WHERE c.ID = p_id AND c.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_id, 0) AS companyID;
END //
CREATE OR REPLACE PROCEDURE core.DeActiveShopper(p_id INT, p_userId INT)
BEGIN
  UPDATE core.users u SET u.IsActive = 0, u.ModifiedBy = p_userId, u.ModifiedOn = NOW() WHERE u.ID = p_id AND u.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM core.users t WHERE t.ID = p_id AND t.IsDeleted = 0), p_id, 0) AS shopperid;
END //
CREATE OR REPLACE PROCEDURE core.DeActiveCompany(p_id INT, p_UserId INT)
BEGIN
  UPDATE core.companies c SET c.IsActive = 0, c.ModifiedBy = p_UserId, c.ModifiedOn = NOW() WHERE c.ID = p_id AND c.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM core.companies t WHERE t.ID = p_id AND t.IsDeleted = 0), p_id, 0) AS companyID;
END //
CREATE OR REPLACE PROCEDURE core.GetAllCompany()
BEGIN
  SELECT c.ID AS companyID, c.Name AS companyName, c.Website AS companyWebsite, c.Code AS companyCode,
         c.IsApproved AS companyisapproved, c.IsActive AS companyisactive,
         c.CreatedBy AS companycreatedby, c.CreatedOn AS companycreatedon, c.ModifiedBy AS companymodifiedby, c.ModifiedOn AS companymodifiedon
  FROM core.companies c WHERE c.IsDeleted = 0 ORDER BY c.Name;
END //
CREATE OR REPLACE PROCEDURE masters.GetShippingMethods()
BEGIN
  SELECT s.ID AS shippingmethodid, s.Name AS shippingmethodname, s.Value AS shippingmethodvalue
  FROM masters.shippingmethods s WHERE s.IsActive = 1 ORDER BY s.Name;
END //
CREATE OR REPLACE PROCEDURE masters.GetPaymentMethods()
BEGIN
  SELECT p.ID AS paymentid, p.Name AS paymentname FROM masters.paymentmethods p WHERE p.IsActive = 1 ORDER BY p.Name;
END //
CREATE OR REPLACE PROCEDURE core.GetShopperListByCompanyID(p_CompanyId INT)
BEGIN
  SELECT u.ID AS shopperid, u.Name AS shoppername, u.FirstName AS shopperfirstname, u.LastName AS shopperlastname,
         u.EmailID AS shopperemailid, u.IsActive AS shopperisactive, u.DefaultURL AS shopperdefaulturl,
         u.IsApproved AS shopperisapproved, u.Type AS shoppertype,
         c.ID AS companyID, c.Name AS companyName, c.Website AS companyWebsite, c.Code AS companyCode,
         c.IsApproved AS companyisapproved, c.IsActive AS companyisactive
  FROM core.users u JOIN core.companies c ON c.ID = u.CompanyID
  WHERE u.CompanyID = p_CompanyId AND u.IsDeleted = 0
  ORDER BY u.FirstName, u.LastName;
END //
CREATE OR REPLACE PROCEDURE core.GetContactByID(p_contactID INT, p_shopperID INT)
BEGIN
  SELECT a.ID AS contactid, a.ShopperID AS shopperid, a.Name AS name, c.Name AS companyname, a.Address AS address,
         a.Address2 AS address2, a.IsBilling AS isbilling, a.IsShipping AS isshipping, a.IsDefault AS isdefault,
         a.IsActive AS isactive, a.CreatedBy AS createby, a.CreatedOn AS createon, a.ModifiedBy AS modifiedby,
         a.ModifiedOn AS modifiedon, a.CompanyID AS companyid, a.PhoneNumber AS phonenumber, a.Fax AS fax,
         a.ZipCode AS zipcode, a.CompanyWebsite AS companywebsite, a.City AS cityName, a.City AS cityId,
         a.StateID, s.Name AS StateName, a.CountryID AS ContryID, co.Name AS ContryName
  FROM core.contacts a
  LEFT JOIN core.companies c ON c.ID = a.CompanyID
  LEFT JOIN masters.state s ON s.ID = a.StateID
  LEFT JOIN masters.country co ON co.ID = a.CountryID
  WHERE a.ID = p_contactID
    AND (IFNULL(p_shopperID, 0) = 0 OR a.ShopperID = p_shopperID
         OR a.CompanyID = (SELECT u.CompanyID FROM core.users u WHERE u.ID = p_shopperID));
END //
CREATE OR REPLACE PROCEDURE core.GetAllUser(p_UserId INT)
BEGIN
  SELECT u.ID AS shopperid, u.Name AS shoppername, u.FirstName AS shopperfirstname, u.LastName AS shopperlastname,
         u.EmailID AS shopperemailid, u.IsActive AS shopperisactive, u.DefaultURL AS shopperdefaulturl,
         u.IsApproved AS shopperisapproved, u.Type AS shoppertype,
         u.CreatedBy AS shoppercreatedby, u.CreatedOn AS shoppercreatedon, u.ModifiedBy AS shoppermodifiedby, u.ModifiedOn AS shoppermodifiedon
  FROM core.users u WHERE u.IsDeleted = 0 ORDER BY u.Name;
END //
DELIMITER ;
