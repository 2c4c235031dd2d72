-- Procedures of DAL Customer: customers (grid, by id with their name entities, save, status,
-- delete), their addresses (contacts), customer groups and the customers in them, companies
-- with their default, billing and shipping addresses, customer roles and shopping lists.
-- Grids answer the page, then the total count (core.GridPage and the core.fn_Grid* helpers of
-- DAL CommonClass). Saves refuse an empty or taken e-mail (customer) or name (group, company):
-- resultid -1. eseller.fn_Xml* are in Promotions.sql.
DELIMITER //
-- The columns of a customer row (BO Customer.Detail with its Company, Groups, Role and the
-- name entity First Name / Last Name) for the customer p_CustomerID.
CREATE OR REPLACE PROCEDURE eseller.CustomerRow(p_CustomerID INT, p_UserID INT, p_ResultID INT)
BEGIN
  SELECT c.ID AS customerid, c.EmailID AS customeremailid, c.Password AS customerpassword, c.IsActive AS customerisactive,
         c.IsApproved AS customerisapproved, c.CompanyID AS customercompanyid, c.CreatedBy AS customercreatedby,
         c.CreatedOn AS customercreatedon, c.ModifiedBy AS customermodifiedby, c.ModifiedOn AS customermodifiedon,
         core.fn_ModifiedUserGroup(IFNULL(c.ModifiedBy, c.CreatedBy), p_UserID) AS modifiedUserGroup, p_ResultID AS resultid,
         c.IsGuest AS isguest, IF(c.CustomerAccountNo REGEXP '^[0-9]+$', CAST(c.CustomerAccountNo AS INT), 0) AS accountno,
         c.DefaultLocation AS defaultLocation, c.NDTransferLocation AS ndTransferLocation, c.BackUpLocation AS backupLocation,
         c.CustomerAccountNo AS customeraccNo, c.SalesmanFirstName AS SalesmanFirstName, c.SalesmanLastName AS SalesmanLastName,
         c.BranchLoction AS BranchLoction,
         IFNULL(co.ID, 0) AS companyID, co.Name AS companyName, co.Code AS companyCode, co.Website AS companyWebsite,
         co.IsApproved AS companyisapproved, co.IsActive AS companyisactive,
         cg.ID AS groupID, cg.Name AS groupName, cg.Description AS groupDesc, cg.IsActive AS groupIsActive,
         r.ID AS RoleId, r.Name AS RoleName, r.IsActive AS RoleIsActive,
         (SELECT ev.Value FROM eseller.customerentityvalues ev WHERE ev.CustomerID = c.ID AND ev.EntityTypeID = 3) AS FirstName,
         (SELECT ev.Value FROM eseller.customerentityvalues ev WHERE ev.CustomerID = c.ID AND ev.EntityTypeID = 4) AS LastName
  FROM eseller.customers c
  LEFT JOIN core.companies co ON co.ID = c.CompanyID
  LEFT JOIN eseller.customergroupreference gr ON gr.CustomerID = c.ID
  LEFT JOIN eseller.customergroups cg ON cg.ID = gr.CustomerGroupID
  LEFT JOIN core.roles r ON r.ID = c.RoleID
  WHERE c.ID = p_CustomerID;
END //
CREATE OR REPLACE PROCEDURE core.GetCustomerList(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                 p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT c.ID AS customerid, c.EmailID AS customeremailid, c.IsActive AS customerisactive, c.IsApproved AS customerisapproved,
            c.CompanyID AS customercompanyid, c.CreatedBy AS customercreatedby, c.CreatedOn AS customercreatedon,
            c.ModifiedBy AS customermodifiedby, c.ModifiedOn AS customermodifiedon,
            core.fn_ModifiedUserGroup(IFNULL(c.ModifiedBy, c.CreatedBy), @g_UserId) AS modifiedUserGroup, c.IsGuest AS isguest,
            c.CustomerAccountNo AS customeraccNo, c.DefaultLocation AS defaultLocation, c.BackUpLocation AS backupLocation,
            IFNULL(co.ID, 0) AS companyID, co.Name AS companyName, co.Code AS companyCode,
            cg.ID AS groupID, cg.Name AS groupName,
            fn.Value AS FirstName, ln.Value AS LastName, CONCAT_WS('' '', fn.Value, ln.Value) AS customername
     FROM eseller.customers c
     LEFT JOIN core.companies co ON co.ID = c.CompanyID
     LEFT JOIN eseller.customergroupreference gr ON gr.CustomerID = c.ID
     LEFT JOIN eseller.customergroups cg ON cg.ID = gr.CustomerGroupID
     LEFT JOIN eseller.customerentityvalues fn ON fn.CustomerID = c.ID AND fn.EntityTypeID = 3
     LEFT JOIN eseller.customerentityvalues ln ON ln.CustomerID = c.ID AND ln.EntityTypeID = 4
     WHERE c.IsDeleted = 0 AND c.IsGuest = 0 AND core.fn_GridActive(@g_Filter, c.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''customeremailid'', c.EmailID) AND core.fn_GridFilter(@g_Filter, ''customerid'', c.ID)
       AND core.fn_GridFilter(@g_Filter, ''FirstName'', fn.Value) AND core.fn_GridFilter(@g_Filter, ''LastName'', ln.Value)
       AND core.fn_GridFilter(@g_Filter, ''companyName'', co.Name) AND core.fn_GridFilter(@g_Filter, ''groupName'', cg.Name)
       AND core.fn_GridCanView(@g_Filter, c.CreatedBy, @g_UserId)',
    'customerid,customeremailid,customerisactive,customercreatedon,customermodifiedon,FirstName,LastName,customername,companyName,groupName',
    p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
-- The address columns (BO Address, read through Company as the contact of a customer row).
CREATE OR REPLACE PROCEDURE core.GetAddressByCustomerID(p_CustomerID INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                        p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_CustomerID;
  CALL core.GridPage(
    'SELECT a.CustomerID AS customerid, IFNULL(a.CompanyID, 0) AS companyID, a.CompanyName AS companyName,
            a.ID AS addressid, a.Address AS addressinfo, a.CountryID AS ContryID, ct.Name AS ContryName, a.StateID AS StateID,
            st.Name AS StateName, 0 AS cityId, a.City AS cityName, a.PhoneNumber AS PhoneNumber, a.Fax AS Fax,
            a.ZipCode AS ZipCode, a.IsBilling AS IsBilling, a.IsShipping AS IsShipping, a.IsDefault AS IsDefaultAddress,
            a.IsActive AS addressisactive, a.IsActive AS IsActiveStatus, a.FirstName AS FirstName, a.LastName AS LastName,
            a.NotificationMail AS NotificationMail, a.CreatedOn AS customercreatedon,
            core.fn_ModifiedUserGroup(IFNULL(a.ModifiedBy, a.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM eseller.customeraddresses a
     LEFT JOIN masters.country ct ON ct.ID = a.CountryID
     LEFT JOIN masters.state st ON st.ID = a.StateID
     WHERE a.CustomerID = @g_Key AND a.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, a.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''addressinfo'', a.Address) AND core.fn_GridFilter(@g_Filter, ''cityName'', a.City)
       AND core.fn_GridFilter(@g_Filter, ''companyName'', a.CompanyName)',
    'addressid,addressinfo,companyName,cityName,StateName,ContryName,ZipCode,PhoneNumber,IsBilling,IsShipping,IsDefaultAddress',
    p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
-- Table 0 the customer (with the address of the type asked: 1 billing, 2 shipping, otherwise the
-- default one), table 1 the customer's name entities.
CREATE OR REPLACE PROCEDURE core.GetCustomerByID(p_CustomerID INT, p_UserID INT, p_AddresstypeID INT)
BEGIN
  DECLARE v_address INT;
  SELECT a.ID INTO v_address FROM eseller.customeraddresses a
  WHERE a.CustomerID = p_CustomerID AND a.IsDeleted = 0
    AND ((IFNULL(p_AddresstypeID, 0) = 1 AND a.IsBilling = 1) OR (p_AddresstypeID = 2 AND a.IsShipping = 1) OR IFNULL(p_AddresstypeID, 0) NOT IN (1, 2))
  ORDER BY a.IsDefault DESC, a.ID LIMIT 1;
  SELECT c.ID AS customerid, c.EmailID AS customeremailid, c.Password AS customerpassword, c.IsActive AS customerisactive,
         c.IsApproved AS customerisapproved, c.CompanyID AS customercompanyid, c.CreatedBy AS customercreatedby,
         c.CreatedOn AS customercreatedon, c.ModifiedBy AS customermodifiedby, c.ModifiedOn AS customermodifiedon,
         core.fn_ModifiedUserGroup(IFNULL(c.ModifiedBy, c.CreatedBy), p_UserID) AS modifiedUserGroup,
         c.IsGuest AS isguest, IF(c.CustomerAccountNo REGEXP '^[0-9]+$', CAST(c.CustomerAccountNo AS INT), 0) AS accountno,
         c.DefaultLocation AS defaultLocation, c.NDTransferLocation AS ndTransferLocation, c.BackUpLocation AS backupLocation,
         c.CustomerAccountNo AS customeraccNo, c.SalesmanFirstName AS SalesmanFirstName, c.SalesmanLastName AS SalesmanLastName,
         c.BranchLoction AS BranchLoction,
         IFNULL(co.ID, 0) AS companyID, IFNULL(a.CompanyName, co.Name) AS companyName, co.Code AS companyCode, co.Website AS companyWebsite,
         co.IsApproved AS companyisapproved, co.IsActive AS companyisactive,
         IFNULL(a.ID, 0) AS addressid, a.Address AS addressinfo, a.CountryID AS ContryID, ct.Name AS ContryName, a.StateID AS StateID,
         st.Name AS StateName, 0 AS cityId, a.City AS cityName, a.PhoneNumber AS PhoneNumber, a.Fax AS Fax,
         a.ZipCode AS ZipCode, a.IsBilling AS IsBilling, a.IsShipping AS IsShipping, a.IsDefault AS IsDefaultAddress,
         a.IsActive AS addressisactive, a.NotificationMail AS NotificationMail,
         (SELECT ev.Value FROM eseller.customerentityvalues ev WHERE ev.CustomerID = c.ID AND ev.EntityTypeID = 3) AS FirstName,
         (SELECT ev.Value FROM eseller.customerentityvalues ev WHERE ev.CustomerID = c.ID AND ev.EntityTypeID = 4) AS LastName,
         IFNULL(cg.ID, 0) AS groupID, cg.Name AS groupName, cg.Description AS groupDesc, cg.IsActive AS groupIsActive,
         IFNULL(r.ID, 0) AS RoleId, r.Name AS RoleName, r.IsActive AS RoleIsActive
  FROM eseller.customers c
  LEFT JOIN core.companies co ON co.ID = c.CompanyID
  LEFT JOIN eseller.customeraddresses a ON a.ID = v_address
  LEFT JOIN masters.country ct ON ct.ID = a.CountryID
  LEFT JOIN masters.state st ON st.ID = a.StateID
  LEFT JOIN eseller.customergroupreference gr ON gr.CustomerID = c.ID
  LEFT JOIN eseller.customergroups cg ON cg.ID = gr.CustomerGroupID
  LEFT JOIN core.roles r ON r.ID = c.RoleID
  WHERE c.ID = p_CustomerID AND c.IsDeleted = 0;
  SELECT et.ID AS customerentitytypeid, ev.Value AS entityvalue, ev.IsActive AS entityisactive, ev.IsDeleted AS entityisdelete,
         et.ID AS entitytypeid, et.Name AS entityname, et.DataTypeID AS entitydatatypeid, et.IsActive AS entitytypeisactive
  FROM eseller.customerentityvalues ev
  JOIN eseller.customerentitytypes et ON et.ID = ev.EntityTypeID
  JOIN eseller.customers c ON c.ID = ev.CustomerID AND c.IsDeleted = 0
  WHERE ev.CustomerID = p_CustomerID AND ev.IsDeleted = 0
  ORDER BY et.SortOrder, et.ID;
END //
CREATE OR REPLACE PROCEDURE core.GetAllCustomerEntity()
BEGIN
  SELECT et.ID AS customerentitytypeid, et.ID AS entitytypeid, et.Name AS entityname, et.DataTypeID AS entitydatatypeid,
         et.IsActive AS entitytypeisactive, et.IsActive AS entityisactive
  FROM eseller.customerentitytypes et WHERE et.IsActive = 1 ORDER BY et.SortOrder, et.ID;
END //
-- Saves a customer from the customer XML of the business layer: ID, e-mail, encrypted password,
-- role, company, ERP fields, name entities, the contact address (the default one) and the
-- customer group. Answers ID and resultid: 1 account created, 2 updated, -1 e-mail empty or taken.
CREATE OR REPLACE PROCEDURE core.SaveCustomerDetails(p_customerXml LONGTEXT, p_CustomerID INT, p_UserID INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(NULLIF(p_CustomerID, 0), eseller.fn_XmlInt(p_customerXml, '/Customer/ID'));
  DECLARE v_email VARCHAR(200) DEFAULT TRIM(eseller.fn_XmlValue(p_customerXml, '/Customer/EmailID'));
  DECLARE v_result INT DEFAULT 2;
  DECLARE v_address INT;
  DECLARE v_group INT DEFAULT eseller.fn_XmlInt(p_customerXml, '/Customer/CustomerGroup/ID');
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_customerXml, 'count(/Customer/Entities/Entity)'), 0);
  IF v_email = '' OR EXISTS (SELECT 1 FROM eseller.customers c WHERE c.EmailID = v_email AND c.IsDeleted = 0 AND c.IsGuest = 0 AND c.ID <> v_id) THEN
    SELECT v_id AS customerid, -1 AS resultid;
  ELSE
    IF v_id = 0 OR NOT EXISTS (SELECT 1 FROM eseller.customers c WHERE c.ID = v_id) THEN
      INSERT INTO eseller.customers (EmailID, CreatedBy, CreatedOn) VALUES (v_email, p_UserID, NOW());
      SET v_id = LAST_INSERT_ID(), v_result = 1;
    END IF;
    UPDATE eseller.customers c
    SET c.EmailID = v_email,
        c.Password = IFNULL(NULLIF(eseller.fn_XmlValue(p_customerXml, '/Customer/Password'), ''), c.Password),
        c.IsActive = eseller.fn_XmlBool(p_customerXml, '/Customer/IsActive'),
        c.RoleID = NULLIF(eseller.fn_XmlInt(p_customerXml, '/Customer/RoleID'), 0),
        c.CompanyID = NULLIF(eseller.fn_XmlInt(p_customerXml, '/Customer/CompanyID'), 0),
        c.CustomerAccountNo = NULLIF(eseller.fn_XmlValue(p_customerXml, '/Customer/CustomerAccountNo'), ''),
        c.SalesmanFirstName = NULLIF(eseller.fn_XmlValue(p_customerXml, '/Customer/SalesmanFirstName'), ''),
        c.SalesmanLastName = NULLIF(eseller.fn_XmlValue(p_customerXml, '/Customer/SalesmanLastName'), ''),
        c.BranchLoction = NULLIF(eseller.fn_XmlValue(p_customerXml, '/Customer/BranchLoction'), ''),
        c.DefaultLocation = eseller.fn_XmlInt(p_customerXml, '/Customer/DefaultLocation'),
        c.BackUpLocation = eseller.fn_XmlInt(p_customerXml, '/Customer/BackupLocation'),
        c.IsGuest = 0, c.ModifiedBy = p_UserID, c.ModifiedOn = NOW()
    WHERE c.ID = v_id;
    WHILE i <= n DO
      INSERT INTO eseller.customerentityvalues (CustomerID, EntityTypeID, Value)
      SELECT v_id, et.ID, eseller.fn_XmlValue(p_customerXml, CONCAT('/Customer/Entities/Entity[', i, ']/Value'))
      FROM eseller.customerentitytypes et WHERE et.ID = eseller.fn_XmlInt(p_customerXml, CONCAT('/Customer/Entities/Entity[', i, ']/EntityTypeID'))
      ON DUPLICATE KEY UPDATE Value = VALUES(Value), IsDeleted = 0;
      SET i = i + 1;
    END WHILE;
    IF TRIM(eseller.fn_XmlValue(p_customerXml, '/Customer/Contact/Address')) <> '' THEN
      SELECT a.ID INTO v_address FROM eseller.customeraddresses a WHERE a.CustomerID = v_id AND a.IsDefault = 1 AND a.IsDeleted = 0 LIMIT 1;
      IF v_address IS NULL THEN
        INSERT INTO eseller.customeraddresses (CustomerID, IsBilling, IsShipping, IsDefault, CreatedBy, CreatedOn) VALUES (v_id, 1, 1, 1, p_UserID, NOW());
        SET v_address = LAST_INSERT_ID();
      END IF;
      UPDATE eseller.customeraddresses a
      SET a.Address = eseller.fn_XmlValue(p_customerXml, '/Customer/Contact/Address'), a.City = eseller.fn_XmlValue(p_customerXml, '/Customer/Contact/City'),
          a.StateID = NULLIF(eseller.fn_XmlInt(p_customerXml, '/Customer/Contact/State'), 0),
          a.CountryID = NULLIF(eseller.fn_XmlInt(p_customerXml, '/Customer/Contact/Country'), 0),
          a.PhoneNumber = eseller.fn_XmlValue(p_customerXml, '/Customer/Contact/PhoneNumber'),
          a.ZipCode = eseller.fn_XmlValue(p_customerXml, '/Customer/Contact/ZipCode'),
          a.CompanyID = (SELECT c.CompanyID FROM eseller.customers c WHERE c.ID = v_id),
          a.FirstName = (SELECT ev.Value FROM eseller.customerentityvalues ev WHERE ev.CustomerID = v_id AND ev.EntityTypeID = 3),
          a.LastName = (SELECT ev.Value FROM eseller.customerentityvalues ev WHERE ev.CustomerID = v_id AND ev.EntityTypeID = 4),
          a.ModifiedBy = p_UserID, a.ModifiedOn = NOW()
      WHERE a.ID = v_address;
    END IF;
    IF v_group > 0 AND EXISTS (SELECT 1 FROM eseller.customergroups cg WHERE cg.ID = v_group AND cg.IsDeleted = 0) THEN
      REPLACE INTO eseller.customergroupreference (CustomerID, CustomerGroupID, ModifiedBy, ModifiedOn) VALUES (v_id, v_group, p_UserID, NOW());
    END IF;
    SELECT v_id AS customerid, v_result AS resultid;
  END IF;
END //
-- Adds (p_AddressId 0) or updates an address of a customer; answers the address ID, or -1 when
-- the customer does not exist or the address is not the customer's.
CREATE OR REPLACE PROCEDURE eseller.SaveAndUpdateCustomerContact(p_customercontactxml LONGTEXT, p_userid INT, p_AddressId INT)
BEGIN
  DECLARE v_customer INT DEFAULT eseller.fn_XmlInt(p_customercontactxml, '/Customer/Contact/CustomerID');
  DECLARE v_id INT DEFAULT IFNULL(p_AddressId, 0);
  IF NOT EXISTS (SELECT 1 FROM eseller.customers c WHERE c.ID = v_customer AND c.IsDeleted = 0)
     OR (v_id > 0 AND NOT EXISTS (SELECT 1 FROM eseller.customeraddresses a WHERE a.ID = v_id AND a.CustomerID = v_customer AND a.IsDeleted = 0)) THEN
    SELECT -1 AS resultid;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO eseller.customeraddresses (CustomerID, CompanyID, CreatedBy, CreatedOn)
      SELECT c.ID, c.CompanyID, p_userid, NOW() FROM eseller.customers c WHERE c.ID = v_customer;
      SET v_id = LAST_INSERT_ID();
    END IF;
    UPDATE eseller.customeraddresses a
    SET a.CompanyName = eseller.fn_XmlValue(p_customercontactxml, '/Customer/Contact/CompanyName'),
        a.Address = eseller.fn_XmlValue(p_customercontactxml, '/Customer/Contact/Address'),
        a.City = eseller.fn_XmlValue(p_customercontactxml, '/Customer/Contact/City'),
        a.StateID = NULLIF(eseller.fn_XmlInt(p_customercontactxml, '/Customer/Contact/State'), 0),
        a.CountryID = NULLIF(eseller.fn_XmlInt(p_customercontactxml, '/Customer/Contact/Country'), 0),
        a.PhoneNumber = eseller.fn_XmlValue(p_customercontactxml, '/Customer/Contact/PhoneNumber'),
        a.ZipCode = eseller.fn_XmlValue(p_customercontactxml, '/Customer/Contact/ZipCode'),
        a.FirstName = eseller.fn_XmlValue(p_customercontactxml, '/Customer/Contact/Name'),
        a.NotificationMail = eseller.fn_XmlValue(p_customercontactxml, '/Customer/Contact/NotiFication'),
        a.Fax = eseller.fn_XmlValue(p_customercontactxml, '/Customer/Contact/Fax'),
        a.IsBilling = eseller.fn_XmlBool(p_customercontactxml, '/Customer/Contact/IsBilling'),
        a.IsShipping = eseller.fn_XmlBool(p_customercontactxml, '/Customer/Contact/IsShipping'),
        a.IsActive = eseller.fn_XmlBool(p_customercontactxml, '/Customer/Contact/IsActive'),
        a.ModifiedBy = p_userid, a.ModifiedOn = NOW()
    WHERE a.ID = v_id;
    SELECT v_id AS resultid;
  END IF;
END //
CREATE OR REPLACE PROCEDURE core.UpdateCustomerIsActiveStatus(p_CustomerID INT, p_IsActive TINYINT(1), p_userID INT)
BEGIN
  UPDATE eseller.customers c SET c.IsActive = p_IsActive, c.ModifiedBy = p_userID, c.ModifiedOn = NOW() WHERE c.ID = p_CustomerID AND c.IsDeleted = 0;
  CALL eseller.CustomerRow(p_CustomerID, p_userID,
       IF(EXISTS (SELECT 1 FROM eseller.customers t WHERE t.ID = p_CustomerID AND t.IsDeleted = 0), 1, 0));
END //
-- The store's part of a mail model (BO EmailModel), from the site settings.
CREATE OR REPLACE PROCEDURE core.GetEmailModel()
BEGIN
  SELECT MAX(CASE WHEN s.Name = 'Site Url' THEN s.Value END) AS storeurl, MAX(CASE WHEN s.Name = 'Admin Site Url' THEN s.Value END) AS adminurl,
         MAX(CASE WHEN s.Name = 'Login Url' THEN s.Value END) AS loginurl, MAX(CASE WHEN s.Name = 'My Account Url' THEN s.Value END) AS accounturl,
         MAX(CASE WHEN s.Name = 'LogoName' THEN s.Value END) AS storelogo, MAX(CASE WHEN s.Name = 'Store Phone' THEN s.Value END) AS storephone,
         MAX(CASE WHEN s.Name = 'Store Name' THEN s.Value END) AS storename, MAX(CASE WHEN s.Name = 'Store Email' THEN s.Value END) AS storeemail,
         MAX(CASE WHEN s.Name = 'Sales' THEN s.Value END) AS storeadminmail
  FROM eseller.sitesettingentity s;
END //
CREATE OR REPLACE PROCEDURE core.DeleteCustomer(p_CustomerID INT, p_UserID INT)
BEGIN
  UPDATE eseller.customers c SET c.IsDeleted = 1, c.ModifiedBy = p_UserID, c.ModifiedOn = NOW() WHERE c.ID = p_CustomerID AND c.IsDeleted = 0;
  SELECT p_CustomerID AS customerid, IF(ROW_COUNT() > 0, 1, 0) AS resultid;
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllCustomerGroups(p_filter LONGTEXT, p_UserId INT)
BEGIN
  SELECT cg.ID AS groupID, cg.Name AS groupName, cg.Description AS groupDesc, cg.IsActive AS groupIsActive,
         IFNULL(cg.ModifiedBy, cg.CreatedBy) AS modifiedby, core.fn_ModifiedUserGroup(IFNULL(cg.ModifiedBy, cg.CreatedBy), p_UserId) AS modifiedUserGroup,
         cg.CreatedBy AS groupcreatedby, cg.CreatedOn AS groupcreatedon
  FROM eseller.customergroups cg
  WHERE cg.IsDeleted = 0 AND core.fn_GridActive(p_filter, cg.IsActive) AND core.fn_GridFilter(p_filter, 'groupName', cg.Name)
  ORDER BY cg.Name;
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateCustomerGroupByID(p_CustomerId INT, p_GroupId INT, p_UserId INT)
BEGIN
  DECLARE v_ok INT DEFAULT EXISTS (SELECT 1 FROM eseller.customers c WHERE c.ID = p_CustomerId AND c.IsDeleted = 0)
                       AND EXISTS (SELECT 1 FROM eseller.customergroups cg WHERE cg.ID = p_GroupId AND cg.IsDeleted = 0);
  IF v_ok THEN
    REPLACE INTO eseller.customergroupreference (CustomerID, CustomerGroupID, ModifiedBy, ModifiedOn) VALUES (p_CustomerId, p_GroupId, p_UserId, NOW());
  END IF;
  CALL eseller.CustomerRow(p_CustomerId, p_UserId, v_ok);
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllCustomerGroupList(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                            p_Filter LONGTEXT, p_UserId INT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId;
  CALL core.GridPage(
    'SELECT cg.ID AS groupID, cg.Name AS groupName, cg.Description AS groupDesc, cg.IsActive AS groupIsActive,
            IFNULL(cg.ModifiedBy, cg.CreatedBy) AS modifiedby, core.fn_ModifiedUserGroup(IFNULL(cg.ModifiedBy, cg.CreatedBy), @g_UserId) AS modifiedUserGroup,
            cg.CreatedBy AS groupcreatedby, cg.CreatedOn AS groupcreatedon
     FROM eseller.customergroups cg
     WHERE cg.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, cg.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''groupName'', cg.Name) AND core.fn_GridFilter(@g_Filter, ''groupID'', cg.ID)
       AND core.fn_GridCanView(@g_Filter, cg.CreatedBy, @g_UserId)',
    'groupName,groupID,groupDesc,groupIsActive,groupcreatedon', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.SaveandUpdateCustomerGroupDetails(p_CustomerGroupDetails LONGTEXT, p_UserID INT)
BEGIN
  DECLARE v_id INT DEFAULT eseller.fn_XmlInt(p_CustomerGroupDetails, '/CustomerGroup/ID');
  DECLARE v_name VARCHAR(100) DEFAULT TRIM(eseller.fn_XmlValue(p_CustomerGroupDetails, '/CustomerGroup/Name'));
  DECLARE v_active TINYINT(1) DEFAULT eseller.fn_XmlBool(p_CustomerGroupDetails, '/CustomerGroup/IsActive');
  IF v_name = '' OR EXISTS (SELECT 1 FROM eseller.customergroups cg WHERE cg.Name = v_name AND cg.IsDeleted = 0 AND cg.ID <> v_id) THEN
    SET v_id = -1;
  ELSEIF v_id = 0 THEN
    INSERT INTO eseller.customergroups (Name, IsActive, CreatedBy, CreatedOn) VALUES (v_name, v_active, p_UserID, NOW());
    SET v_id = LAST_INSERT_ID();
  ELSE
    UPDATE eseller.customergroups cg SET cg.Name = v_name, cg.IsActive = v_active, cg.ModifiedBy = p_UserID, cg.ModifiedOn = NOW()
    WHERE cg.ID = v_id AND cg.IsDeleted = 0;
  END IF;
  SELECT v_id AS groupID;
END //
CREATE OR REPLACE PROCEDURE eseller.GetCustomerGroupDetailsByID(p_CustomerGroupID INT, p_UserId INT)
BEGIN
  SELECT cg.ID AS groupID, cg.Name AS groupName, cg.Description AS groupDesc, cg.IsActive AS groupIsActive,
         IFNULL(cg.ModifiedBy, cg.CreatedBy) AS modifiedby, core.fn_ModifiedUserGroup(IFNULL(cg.ModifiedBy, cg.CreatedBy), p_UserId) AS modifiedUserGroup,
         cg.CreatedBy AS groupcreatedby, cg.CreatedOn AS groupcreatedon
  FROM eseller.customergroups cg WHERE cg.ID = p_CustomerGroupID AND cg.IsDeleted = 0;
END //
-- Deletes a group and takes its customers out of it; answers the ID, or 0 when nothing was deleted.
CREATE OR REPLACE PROCEDURE eseller.DeleteCustomerGroup(p_CustomerGroupID INT, p_UserId INT)
BEGIN
  UPDATE eseller.customergroups cg SET cg.IsDeleted = 1, cg.ModifiedBy = p_UserId, cg.ModifiedOn = NOW() WHERE cg.ID = p_CustomerGroupID AND cg.IsDeleted = 0;
  IF ROW_COUNT() > 0 THEN
    DELETE FROM eseller.customergroupreference WHERE CustomerGroupID = p_CustomerGroupID;
    DELETE FROM eseller.salesrulecustomergroups WHERE CustomerGroupID = p_CustomerGroupID;
    SELECT p_CustomerGroupID AS groupID;
  ELSE
    SELECT 0 AS groupID;
  END IF;
END //
-- Answers the group ID as text, or 0 when the group does not exist.
CREATE OR REPLACE PROCEDURE eseller.UpdateCustomerGroupIsActiveStatus(p_CustomerGroupID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE eseller.customergroups cg SET cg.IsActive = p_IsActive, cg.ModifiedBy = p_UserId, cg.ModifiedOn = NOW()
  WHERE cg.ID = p_CustomerGroupID AND cg.IsDeleted = 0;
  SELECT CAST(IF(EXISTS (SELECT 1 FROM eseller.customergroups t WHERE t.ID = p_CustomerGroupID AND t.IsDeleted = 0), p_CustomerGroupID, 0) AS CHAR) AS groupID;
END //
-- The customers to assign to a group: p_searhtype 1 those in the group, 2 those not in it,
-- otherwise all; p_serchnmae searches the e-mail (p_serchNameType 1), the name (2) or both.
CREATE OR REPLACE PROCEDURE eseller.GetCustomerListByUserGroupID(p_CustomerGroupID INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                                 p_IsAsc TINYINT(1), p_Filter LONGTEXT, p_UserId INT, p_serchnmae VARCHAR(200),
                                                                 p_searhtype INT, p_serchNameType INT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId, @g_Key = p_CustomerGroupID, @g_Search = IFNULL(TRIM(p_serchnmae), ''),
      @g_SearchType = IFNULL(p_searhtype, 0), @g_NameType = IFNULL(p_serchNameType, 0);
  CALL core.GridPage(
    'SELECT c.ID AS customerid, c.EmailID AS customeremailid, c.IsActive AS customerisactive, c.CreatedBy AS customercreatedby,
            c.CreatedOn AS customercreatedon, c.ModifiedOn AS customermodifiedon,
            core.fn_ModifiedUserGroup(IFNULL(c.ModifiedBy, c.CreatedBy), @g_UserId) AS modifiedUserGroup,
            cg.ID AS groupID, cg.Name AS groupName, fn.Value AS FirstName, ln.Value AS LastName,
            CONCAT_WS('' '', fn.Value, ln.Value) AS customername
     FROM eseller.customers c
     LEFT JOIN eseller.customergroupreference gr ON gr.CustomerID = c.ID
     LEFT JOIN eseller.customergroups cg ON cg.ID = gr.CustomerGroupID
     LEFT JOIN eseller.customerentityvalues fn ON fn.CustomerID = c.ID AND fn.EntityTypeID = 3
     LEFT JOIN eseller.customerentityvalues ln ON ln.CustomerID = c.ID AND ln.EntityTypeID = 4
     WHERE c.IsDeleted = 0 AND c.IsGuest = 0 AND core.fn_GridActive(@g_Filter, c.IsActive)
       AND (@g_SearchType NOT IN (1, 2) OR (@g_SearchType = 1 AND gr.CustomerGroupID = @g_Key)
            OR (@g_SearchType = 2 AND IFNULL(gr.CustomerGroupID, 0) <> @g_Key))
       AND (@g_Search = '''' OR (@g_NameType <> 2 AND c.EmailID LIKE CONCAT(''%'', @g_Search, ''%''))
            OR (@g_NameType <> 1 AND CONCAT_WS('' '', fn.Value, ln.Value) LIKE CONCAT(''%'', @g_Search, ''%'')))
       AND core.fn_GridFilter(@g_Filter, ''customeremailid'', c.EmailID) AND core.fn_GridFilter(@g_Filter, ''customername'', CONCAT_WS('' '', fn.Value, ln.Value))',
    'customerid,customeremailid,customername,FirstName,LastName,customerisactive,groupName,customercreatedon', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllCustomerRoles()
BEGIN
  SELECT r.ID AS RoleId, r.Name AS RoleName, r.IsActive AS RoleIsActive, r.CreatedBy AS RoleCreatedByID, r.CreatedOn AS RoleCreatedOn,
         r.ModifiedBy AS RoleModifiedByID, r.ModifiedOn AS RoleModifiedOn
  FROM core.roles r WHERE r.IsDeleted = 0 AND r.IsActive = 1 ORDER BY r.Name;
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllCustomerCompanyList(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                              p_Filter LONGTEXT, p_UserId INT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId;
  CALL core.GridPage(
    'SELECT co.ID AS companyID, co.Name AS companyName, co.Website AS companyWebsite, co.IsApproved AS companyisapproved,
            co.IsActive AS companyisactive, co.Code AS companyCode, co.CreatedBy AS companycreatedby, co.CreatedOn AS companycreatedon,
            IFNULL(co.ModifiedBy, co.CreatedBy) AS modifiedby, core.fn_ModifiedUserGroup(IFNULL(co.ModifiedBy, co.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.companies co
     WHERE co.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, co.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''companyName'', co.Name) AND core.fn_GridFilter(@g_Filter, ''companyCode'', co.Code)
       AND core.fn_GridFilter(@g_Filter, ''companyID'', co.ID) AND core.fn_GridCanView(@g_Filter, co.CreatedBy, @g_UserId)',
    'companyName,companyID,companyCode,companyWebsite,companyisactive,companycreatedon', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
-- One address of a company from the company XML (element p_Path: Contact, Billing or Shipping).
CREATE OR REPLACE PROCEDURE eseller.SaveCompanyAddress(p_CompanyID INT, p_Xml LONGTEXT, p_Path VARCHAR(50), p_IsDefault TINYINT(1),
                                                       p_IsBilling TINYINT(1), p_IsShipping TINYINT(1), p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT eseller.fn_XmlInt(p_Xml, CONCAT(p_Path, '/ID'));
  IF p_IsDefault = 1 THEN
    SELECT a.ID INTO v_id FROM eseller.customeraddresses a WHERE a.CompanyID = p_CompanyID AND a.CustomerID IS NULL AND a.IsDefault = 1 AND a.IsDeleted = 0 LIMIT 1;
  END IF;
  IF IFNULL(v_id, 0) = 0 OR NOT EXISTS (SELECT 1 FROM eseller.customeraddresses a WHERE a.ID = v_id AND a.CompanyID = p_CompanyID AND a.CustomerID IS NULL) THEN
    INSERT INTO eseller.customeraddresses (CompanyID, CreatedBy, CreatedOn) VALUES (p_CompanyID, p_UserId, NOW());
    SET v_id = LAST_INSERT_ID();
  END IF;
  UPDATE eseller.customeraddresses a
  SET a.CompanyName = (SELECT co.Name FROM core.companies co WHERE co.ID = p_CompanyID),
      a.Address = eseller.fn_XmlValue(p_Xml, CONCAT(p_Path, '/Address')),
      a.Address2 = NULLIF(eseller.fn_XmlValue(p_Xml, CONCAT(p_Path, '/Address2')), ''),
      a.City = eseller.fn_XmlValue(p_Xml, CONCAT(p_Path, '/City')),
      a.StateID = NULLIF(eseller.fn_XmlInt(p_Xml, CONCAT(p_Path, '/State')), 0),
      a.CountryID = NULLIF(eseller.fn_XmlInt(p_Xml, CONCAT(p_Path, '/Country')), 0),
      a.PhoneNumber = eseller.fn_XmlValue(p_Xml, CONCAT(p_Path, '/PhoneNumber')),
      a.Fax = eseller.fn_XmlValue(p_Xml, CONCAT(p_Path, '/FaxNumber')),
      a.ZipCode = eseller.fn_XmlValue(p_Xml, CONCAT(p_Path, '/ZipCode')),
      a.IsDefault = p_IsDefault, a.IsBilling = p_IsBilling, a.IsShipping = p_IsShipping, a.IsActive = 1,
      a.ModifiedBy = p_UserId, a.ModifiedOn = NOW()
  WHERE a.ID = v_id;
END //
-- Saves a company with its default address (Contact) and its billing and shipping addresses
-- (Billing/IsBilling 1: the billing address ships too). Answers ID and resultId: 1 saved,
-- -1 name empty or taken.
CREATE OR REPLACE PROCEDURE eseller.RegisterCompanyInformations(p_CompanyDetail LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT eseller.fn_XmlInt(p_CompanyDetail, '/Company/ID');
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(eseller.fn_XmlValue(p_CompanyDetail, '/Company/Name'));
  DECLARE v_same TINYINT(1) DEFAULT eseller.fn_XmlBool(p_CompanyDetail, '/Company/Billing/IsBilling');
  IF v_name = '' OR EXISTS (SELECT 1 FROM core.companies co WHERE co.Name = v_name AND co.IsDeleted = 0 AND co.ID <> v_id) THEN
    SELECT v_id AS companyID, -1 AS resultId;
  ELSE
    IF v_id = 0 OR NOT EXISTS (SELECT 1 FROM core.companies co WHERE co.ID = v_id AND co.IsDeleted = 0) THEN
      INSERT INTO core.companies (Name, CreatedBy, CreatedOn) VALUES (v_name, p_UserId, NOW());
      SET v_id = LAST_INSERT_ID();
    END IF;
    UPDATE core.companies co
    SET co.Name = v_name, co.Code = NULLIF(eseller.fn_XmlValue(p_CompanyDetail, '/Company/Code'), ''),
        co.Website = NULLIF(eseller.fn_XmlValue(p_CompanyDetail, '/Company/Contact/CompanyWebsite'), ''),
        co.IsActive = eseller.fn_XmlBool(p_CompanyDetail, '/Company/IsActive'), co.IsApproved = 1,
        co.ModifiedBy = p_UserId, co.ModifiedOn = NOW()
    WHERE co.ID = v_id;
    CALL eseller.SaveCompanyAddress(v_id, p_CompanyDetail, '/Company/Contact', 1, 0, 0, p_UserId);
    IF ExtractValue(p_CompanyDetail, 'count(/Company/Billing)') > 0 THEN
      CALL eseller.SaveCompanyAddress(v_id, p_CompanyDetail, '/Company/Billing', 0, 1, v_same, p_UserId);
    END IF;
    IF ExtractValue(p_CompanyDetail, 'count(/Company/Shipping)') > 0 THEN
      CALL eseller.SaveCompanyAddress(v_id, p_CompanyDetail, '/Company/Shipping', 0, 0, 1, p_UserId);
    END IF;
    SELECT v_id AS companyID, 1 AS resultId;
  END IF;
END //
CREATE OR REPLACE PROCEDURE eseller.DeleteCompany(p_id INT, p_UserId INT)
BEGIN
  UPDATE core.companies co SET co.IsDeleted = 1, co.ModifiedBy = p_UserId, co.ModifiedOn = NOW() WHERE co.ID = p_id AND co.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_id, 0) AS companyID;
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateIsactiveByCompanyId(p_CompanyId INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE core.companies co SET co.IsActive = p_IsActive, co.ModifiedBy = p_UserId, co.ModifiedOn = NOW() WHERE co.ID = p_CompanyId AND co.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM core.companies t WHERE t.ID = p_CompanyId AND t.IsDeleted = 0), p_CompanyId, 0) AS companyID;
END //
-- One row per address of the company, each carrying the company columns; the readers pick the
-- default, billing and shipping rows by IsDefaultAddress, IsBilling and IsShipping.
CREATE OR REPLACE PROCEDURE eseller.GetCompanyDetailsbyId(p_CompanyID INT, p_UserId INT)
BEGIN
  SELECT co.ID AS companyID, co.Name AS companyName, co.Website AS companyWebsite, co.IsApproved AS companyisapproved,
         co.IsActive AS companyisactive, co.Code AS companyCode, co.CreatedBy AS companycreatedby, co.CreatedOn AS companycreatedon,
         IFNULL(co.ModifiedBy, co.CreatedBy) AS modifiedby, core.fn_ModifiedUserGroup(IFNULL(co.ModifiedBy, co.CreatedBy), p_UserId) AS modifiedUserGroup,
         a.ID AS addressid, a.Address AS addressinfo, a.CountryID AS ContryID, ct.Name AS ContryName, a.StateID AS StateID, st.Name AS StateName,
         0 AS cityId, a.City AS cityName, a.PhoneNumber AS PhoneNumber, a.Fax AS Fax, a.ZipCode AS ZipCode,
         a.IsBilling AS IsBilling, a.IsShipping AS IsShipping, a.IsDefault AS IsDefaultAddress, a.IsActive AS addressisactive
  FROM core.companies co
  JOIN eseller.customeraddresses a ON a.CompanyID = co.ID AND a.CustomerID IS NULL AND a.IsDeleted = 0
  LEFT JOIN masters.country ct ON ct.ID = a.CountryID
  LEFT JOIN masters.state st ON st.ID = a.StateID
  WHERE co.ID = p_CompanyID AND co.IsDeleted = 0
  ORDER BY a.IsDefault DESC, a.ID;
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllCompany()
BEGIN
  SELECT co.ID AS companyID, co.Name AS companyName, co.Website AS companyWebsite, co.IsApproved AS companyisapproved,
         co.IsActive AS companyisactive, co.Code AS companyCode
  FROM core.companies co WHERE co.IsDeleted = 0 AND co.IsActive = 1 ORDER BY co.Name;
END //
CREATE OR REPLACE PROCEDURE eseller.DeleteCustomerContactDetails(p_CustomerID INT, p_AddressID INT, p_UserID INT)
BEGIN
  UPDATE eseller.customeraddresses a SET a.IsDeleted = 1, a.ModifiedBy = p_UserID, a.ModifiedOn = NOW()
  WHERE a.ID = p_AddressID AND a.CustomerID = p_CustomerID AND a.IsDeleted = 0;
  SELECT p_CustomerID AS customerid, IF(ROW_COUNT() > 0, 1, 0) AS resultid;
END //
-- The customer with one of its addresses: the address p_AddresstypeID names, else the first
-- of that type (1 billing, 2 shipping), else the default one.
CREATE OR REPLACE PROCEDURE core.GetCustomerContactByID(p_CustomerID INT, p_UserID INT, p_AddresstypeID INT)
BEGIN
  DECLARE v_address INT;
  SELECT a.ID INTO v_address FROM eseller.customeraddresses a
  WHERE a.CustomerID = p_CustomerID AND a.IsDeleted = 0
  ORDER BY (a.ID = p_AddresstypeID) DESC, ((p_AddresstypeID = 1 AND a.IsBilling = 1) OR (p_AddresstypeID = 2 AND a.IsShipping = 1)) DESC,
           a.IsDefault DESC, a.ID
  LIMIT 1;
  SELECT c.ID AS customerid, c.EmailID AS customeremailid, c.IsActive AS customerisactive, c.IsGuest AS isguest,
         core.fn_ModifiedUserGroup(IFNULL(c.ModifiedBy, c.CreatedBy), p_UserID) AS modifiedUserGroup,
         IFNULL(a.CompanyID, 0) AS companyID, a.CompanyName AS companyName,
         IFNULL(a.ID, 0) AS addressid, a.Address AS addressinfo, a.CountryID AS ContryID, ct.Name AS ContryName, a.StateID AS StateID,
         st.Name AS StateName, 0 AS cityId, a.City AS cityName, a.PhoneNumber AS PhoneNumber, a.Fax AS Fax,
         a.ZipCode AS ZipCode, a.IsBilling AS IsBilling, a.IsShipping AS IsShipping, a.IsDefault AS IsDefaultAddress,
         a.IsActive AS addressisactive, a.FirstName AS FirstName, a.LastName AS LastName, a.NotificationMail AS NotificationMail
  FROM eseller.customers c
  LEFT JOIN eseller.customeraddresses a ON a.ID = v_address
  LEFT JOIN masters.country ct ON ct.ID = a.CountryID
  LEFT JOIN masters.state st ON st.ID = a.StateID
  WHERE c.ID = p_CustomerID AND c.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE core.GetAllShoppingList(p_CustomerID INT)
BEGIN
  SELECT w.ID AS wishlistid, w.Name AS wishlistname, w.ShopperID AS wshopperid, w.IsActive AS wisactive,
         w.CreatedBy AS wcreatedby, w.CreatedOn AS wcreatedon, w.ModifiedBy AS wmodifiedby, w.ModifiedOn AS wmodifiedon
  FROM eseller.wishlists w WHERE w.ShopperID = p_CustomerID ORDER BY w.Name;
END //
-- The products of a shopping list (p_shopperID is the list, as the Customers job passes it), one
-- row per product attribute value; 004 passes only the list too.
CREATE OR REPLACE PROCEDURE eseller.GetWishListByShopperID(p_shopperID INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                           p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, wp.Price AS Price, wp.Qty AS Quantity,
         w.ID AS wishlistid, w.Name AS wishlistname,
         pav.AttributeID AS pattributeId, at.Name AS pattributeName, pav.String_Value AS pstringValue, pav.Numeric_Value AS pnumericValue,
         at.AttributeTypeID AS pattributeTypeId, at.DataType AS pdataType
  FROM eseller.wishlists w
  JOIN eseller.wishlistproducts wp ON wp.WishListID = w.ID
  JOIN core.product p ON p.ID = wp.ProductID AND p.IsDeleted = 0
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
  LEFT JOIN core.attribute at ON at.ID = pav.AttributeID
  WHERE w.ID = p_shopperID
  ORDER BY p.ID, at.SortOrder, at.ID;
END //
DELIMITER ;
