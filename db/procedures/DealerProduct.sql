-- Procedures of DAL DealerPortal.Product: the allowed and restricted items of a dealer website
-- (dealer.allowedrestricteditems; type 1 product, 2 category, 3 supplier, 4 location, 5 the
-- website's assemblies) kept for one owner: a customer, else a company, else a customer group
-- (the first id given that is not 0), the owner searches (customers, companies, groups), the
-- allowed/restricted list setting and the product searches of the rule screen.
DELIMITER //
-- True when a rule row belongs to the owner (customer, else company, else group).
CREATE OR REPLACE FUNCTION dealer.fn_RuleOwner(p_RuleCustomer INT, p_RuleGroup INT, p_RuleCompany INT,
                                               p_Customer INT, p_Group INT, p_Company INT) RETURNS TINYINT(1)
DETERMINISTIC
BEGIN
  IF IFNULL(p_Customer, 0) <> 0 THEN RETURN p_RuleCustomer = p_Customer; END IF;
  IF IFNULL(p_Company, 0) <> 0 THEN RETURN p_RuleCustomer = 0 AND p_RuleCompany = p_Company; END IF;
  IF IFNULL(p_Group, 0) <> 0 THEN RETURN p_RuleCustomer = 0 AND p_RuleCompany = 0 AND p_RuleGroup = p_Group; END IF;
  RETURN p_RuleCustomer = 0 AND p_RuleCompany = 0 AND p_RuleGroup = 0;
END //
-- The items of a type whose name holds p_name (all of them, or only the owner's ruled ones when
-- p_OnlyRuled is 1), each with whether it is restricted for the owner on the website.
CREATE OR REPLACE PROCEDURE dealer.RestrictedItemRows(p_WebsiteID INT, p_typeid INT, p_name VARCHAR(200), p_OnlyRuled TINYINT(1),
                                                      p_cusid INT, p_cusGrp INT, p_comid INT)
BEGIN
  DECLARE v_like VARCHAR(202) DEFAULT CONCAT('%', IFNULL(TRIM(p_name), ''), '%');
  DROP TEMPORARY TABLE IF EXISTS tmp_rules;
  CREATE TEMPORARY TABLE tmp_rules AS
  SELECT r.ItemID AS ItemID, MAX(r.IsRestricted) AS IsRestricted FROM dealer.allowedrestricteditems r
  WHERE r.WebsiteID = p_WebsiteID AND r.TypeID = p_typeid AND dealer.fn_RuleOwner(r.CustomerID, r.CustomerGroupID, r.CompanyID, p_cusid, p_cusGrp, p_comid)
  GROUP BY r.ItemID;
  CASE p_typeid
  WHEN 2 THEN
    SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, c.IsActive AS categoryIsActive,
           IFNULL(t.IsRestricted, 0) AS IsRestricted
    FROM core.category c LEFT JOIN tmp_rules t ON t.ItemID = c.ID
    WHERE c.IsDeleted = 0 AND c.Name LIKE v_like AND (p_OnlyRuled = 0 OR t.ItemID IS NOT NULL) ORDER BY c.Name;
  WHEN 3 THEN
    SELECT s.ID AS supplierid, s.Name AS suppliername, s.DisplayName AS displayname, s.IsActive AS isactive,
           IFNULL(t.IsRestricted, 0) AS IsRestricted
    FROM core.supplier s LEFT JOIN tmp_rules t ON t.ItemID = s.ID
    WHERE s.IsDeleted = 0 AND s.Name LIKE v_like AND (p_OnlyRuled = 0 OR t.ItemID IS NOT NULL) ORDER BY s.Name;
  WHEN 4 THEN
    SELECT l.ID AS LocationID, l.Name AS LocationName, l.City AS city, l.State AS state, IFNULL(t.IsRestricted, 0) AS IsRestricted
    FROM core.location l LEFT JOIN tmp_rules t ON t.ItemID = l.ID
    WHERE l.Name LIKE v_like AND (p_OnlyRuled = 0 OR t.ItemID IS NOT NULL) ORDER BY l.Name;
  WHEN 5 THEN
    SELECT a.ID AS AssemblyId, a.Name AS AssemblyName, a.ItemNo AS ItemNo, a.IsActive AS IsActive, IFNULL(t.IsRestricted, 0) AS IsRestricted
    FROM dealer.assemblies a LEFT JOIN tmp_rules t ON t.ItemID = a.ID
    WHERE a.WebsiteID = p_WebsiteID AND a.IsDeleted = 0 AND IFNULL(a.Name, '') LIKE v_like AND (p_OnlyRuled = 0 OR t.ItemID IS NOT NULL)
    ORDER BY a.Name;
  ELSE
    SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, p.IsActive AS IsActive,
           1 - IFNULL(t.IsRestricted, 1) AS proIsAllowed, IFNULL(t.IsRestricted, 0) AS IsRestricted
    FROM core.product p LEFT JOIN tmp_rules t ON t.ItemID = p.ID
    WHERE p.IsDeleted = 0 AND (p.CatalogItemNo LIKE v_like OR IFNULL(p.Description, '') LIKE v_like)
      AND (p_OnlyRuled = 0 OR t.ItemID IS NOT NULL) ORDER BY p.CatalogItemNo;
  END CASE;
  DROP TEMPORARY TABLE IF EXISTS tmp_rules;
END //
-- Products matching the search (p_typename 'Catalog ItemNo' the item number, 'Supplier PartNo'
-- a supplier part number, else the value of attribute p_typeValue) that are not yet ruled for the
-- owner (on p_WebsiteID, or on any website when it is NULL), one row per attribute value and
-- supplier.
CREATE OR REPLACE PROCEDURE dealer.RestrictedProductSearch(p_WebsiteID INT, p_typename VARCHAR(100), p_typeValue VARCHAR(200),
                                                           p_productsearchvalue VARCHAR(500), p_cus INT, p_grp INT, p_com INT)
BEGIN
  DECLARE v_like VARCHAR(510) DEFAULT CONCAT('%', IFNULL(TRIM(p_productsearchvalue), ''), '%');
  SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, p.IsActive AS IsActive,
         at.ID AS pattributeId, at.Name AS pattributeName, pav.String_Value AS pstringValue, CAST(pav.Numeric_Value AS CHAR) AS pnumericValue,
         s.ID AS supplierid, s.Name AS suppliername, psl.PartNo AS PartNo
  FROM core.product p
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
  LEFT JOIN core.attribute at ON at.ID = pav.AttributeID
  LEFT JOIN core.productsupplierlocation psl ON psl.ProductID = p.ID
  LEFT JOIN core.supplier s ON s.ID = psl.SupplierID
  WHERE p.IsDeleted = 0
    AND CASE WHEN p_typename = 'Catalog ItemNo' THEN p.CatalogItemNo LIKE v_like
             WHEN p_typename = 'Supplier PartNo' THEN EXISTS (SELECT 1 FROM core.productsupplierlocation x WHERE x.ProductID = p.ID AND x.PartNo LIKE v_like)
             ELSE EXISTS (SELECT 1 FROM core.productattributesvalues x WHERE x.ProductID = p.ID
                          AND x.AttributeID = IF(p_typeValue REGEXP '^[0-9]+$', CAST(p_typeValue AS INT), NULL)
                          AND IFNULL(x.String_Value, CAST(x.Numeric_Value AS CHAR)) LIKE v_like) END
    AND NOT EXISTS (SELECT 1 FROM dealer.allowedrestricteditems r
                    WHERE r.TypeID = 1 AND r.ItemID = p.ID AND (p_WebsiteID IS NULL OR r.WebsiteID = p_WebsiteID)
                      AND dealer.fn_RuleOwner(r.CustomerID, r.CustomerGroupID, r.CompanyID, p_cus, p_grp, p_com))
  ORDER BY p.CatalogItemNo, p.ID, at.ID;
END //
-- The owners a rule can be kept for whose name or e-mail holds p_name: customers (type 1),
-- companies (type 2) or customer groups (otherwise).
CREATE OR REPLACE PROCEDURE dealer.SearchDealerRestrictedandAllowdCustomerandCompany(p_WebsiteId INT, p_name VARCHAR(200), p_typeid INT, p_UserId INT,
                                                                                    p_Filter LONGTEXT)
BEGIN
  DECLARE v_like VARCHAR(202) DEFAULT CONCAT('%', IFNULL(TRIM(p_name), ''), '%');
  IF p_typeid = 1 THEN
    SELECT c.ID AS customerid, c.EmailID AS customeremailid, c.IsActive AS customerisactive, c.CreatedOn AS customercreatedon,
           CONCAT_WS(' ', fn.Value, ln.Value) AS customername
    FROM eseller.customers c
    LEFT JOIN eseller.customerentityvalues fn ON fn.CustomerID = c.ID AND fn.EntityTypeID = 3
    LEFT JOIN eseller.customerentityvalues ln ON ln.CustomerID = c.ID AND ln.EntityTypeID = 4
    WHERE c.IsDeleted = 0 AND c.IsGuest = 0 AND (c.EmailID LIKE v_like OR CONCAT_WS(' ', fn.Value, ln.Value) LIKE v_like)
    ORDER BY c.EmailID;
  ELSEIF p_typeid = 2 THEN
    SELECT 0 AS customerid, co.ID AS companyID, co.Name AS companyName, co.Code AS companyCode, co.Website AS companyWebsite,
           co.IsApproved AS companyisapproved, co.IsActive AS companyisactive
    FROM core.companies co WHERE co.IsDeleted = 0 AND co.Name LIKE v_like ORDER BY co.Name;
  ELSE
    SELECT 0 AS customerid, cg.ID AS groupID, cg.Name AS groupName, cg.Description AS groupDesc, cg.IsActive AS groupIsActive
    FROM eseller.customergroups cg WHERE cg.IsDeleted = 0 AND cg.Name LIKE v_like ORDER BY cg.Name;
  END IF;
END //
-- One page of the owner's rules of a type on the website (rows as in dealer.RestrictedItemRows),
-- then the total count.
CREATE OR REPLACE PROCEDURE dealer.GetAllowedAndRestrictedDealerItems(p_websiteId INT, p_customerid INT, p_customerGroupID INT, p_customerCompanyID INT,
                                                                     p_typeID INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                                     p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_Key = p_websiteId, @g_Type = p_typeID,
      @g_Cus = IFNULL(p_customerid, 0), @g_Grp = IFNULL(p_customerGroupID, 0), @g_Com = IFNULL(p_customerCompanyID, 0);
  SET @ar_rules = ' AND r.WebsiteID = @g_Key AND r.TypeID = @g_Type AND dealer.fn_RuleOwner(r.CustomerID, r.CustomerGroupID, r.CompanyID, @g_Cus, @g_Grp, @g_Com)';
  CASE p_typeID
  WHEN 2 THEN
    CALL core.GridPage(CONCAT('SELECT r.WebsiteID AS websiteID, c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode,
        c.IsActive AS categoryIsActive, r.IsRestricted AS IsRestricted
      FROM dealer.allowedrestricteditems r JOIN core.category c ON c.ID = r.ItemID WHERE c.IsDeleted = 0', @ar_rules,
      ' AND core.fn_GridFilter(@g_Filter, ''categoryName'', c.Name) AND core.fn_GridFilter(@g_Filter, ''categoryCode'', c.CategoryCode)'),
      'categoryName,categoryId,categoryCode,IsRestricted', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
  WHEN 3 THEN
    CALL core.GridPage(CONCAT('SELECT r.WebsiteID AS websiteID, s.ID AS supplierid, s.Name AS suppliername, s.DisplayName AS displayname,
        r.IsRestricted AS IsRestricted
      FROM dealer.allowedrestricteditems r JOIN core.supplier s ON s.ID = r.ItemID WHERE s.IsDeleted = 0', @ar_rules,
      ' AND core.fn_GridFilter(@g_Filter, ''suppliername'', s.Name)'),
      'suppliername,supplierid,displayname,IsRestricted', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
  WHEN 4 THEN
    CALL core.GridPage(CONCAT('SELECT r.WebsiteID AS websiteID, l.ID AS LocationID, l.Name AS LocationName, l.City AS city, l.State AS state,
        r.IsRestricted AS IsRestricted
      FROM dealer.allowedrestricteditems r JOIN core.location l ON l.ID = r.ItemID WHERE 1 = 1', @ar_rules,
      ' AND core.fn_GridFilter(@g_Filter, ''LocationName'', l.Name)'),
      'LocationName,LocationID,city,state,IsRestricted', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
  WHEN 5 THEN
    CALL core.GridPage(CONCAT('SELECT r.WebsiteID AS websiteID, a.ID AS AssemblyId, a.Name AS AssemblyName, a.ItemNo AS ItemNo,
        r.IsRestricted AS IsRestricted
      FROM dealer.allowedrestricteditems r JOIN dealer.assemblies a ON a.ID = r.ItemID AND a.WebsiteID = r.WebsiteID WHERE a.IsDeleted = 0', @ar_rules,
      ' AND core.fn_GridFilter(@g_Filter, ''AssemblyName'', a.Name)'),
      'AssemblyName,AssemblyId,ItemNo,IsRestricted', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
  ELSE
    CALL core.GridPage(CONCAT('SELECT r.WebsiteID AS websiteID, p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description,
        1 - r.IsRestricted AS proIsAllowed, r.IsRestricted AS IsRestricted
      FROM dealer.allowedrestricteditems r JOIN core.product p ON p.ID = r.ItemID WHERE p.IsDeleted = 0', @ar_rules,
      ' AND core.fn_GridFilter(@g_Filter, ''CatalogItemNo'', p.CatalogItemNo) AND core.fn_GridFilter(@g_Filter, ''Description'', p.Description)'),
      'CatalogItemNo,productID,Description,IsRestricted', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
  END CASE;
END //
-- Sets whether the owner's items of the type are an allowed or a restricted list (both flags 0
-- only reads it); answers 1 allowed, 2 restricted, 0 neither.
CREATE OR REPLACE PROCEDURE dealer.AllowedDealerRestrictedRadioButtom(p_WebsiteId INT, p_customerid INT, p_customerGroupID INT, p_customerCompanyID INT,
                                                                     p_typeId INT, p_IsAllowed INT, p_IsRestricted INT)
BEGIN
  IF IFNULL(p_IsAllowed, 0) <> 0 OR IFNULL(p_IsRestricted, 0) <> 0 THEN
    INSERT INTO dealer.allowedrestrictedsetting (WebsiteID, TypeID, CustomerID, CustomerGroupID, CompanyID, IsAllowed, IsRestricted)
    VALUES (p_WebsiteId, p_typeId, IFNULL(p_customerid, 0), IFNULL(p_customerGroupID, 0), IFNULL(p_customerCompanyID, 0),
            IFNULL(p_IsAllowed, 0) <> 0, IFNULL(p_IsRestricted, 0) <> 0)
    ON DUPLICATE KEY UPDATE IsAllowed = VALUES(IsAllowed), IsRestricted = VALUES(IsRestricted);
  END IF;
  SELECT IFNULL((SELECT IF(s.IsAllowed = 1, 1, IF(s.IsRestricted = 1, 2, 0)) FROM dealer.allowedrestrictedsetting s
                 WHERE s.WebsiteID = p_WebsiteId AND s.TypeID = p_typeId AND s.CustomerID = IFNULL(p_customerid, 0)
                   AND s.CustomerGroupID = IFNULL(p_customerGroupID, 0) AND s.CompanyID = IFNULL(p_customerCompanyID, 0)), 0) AS result;
END //
-- The DAL passes the customer group's id as customerCompanyID and the company's id as
-- customerGroupID; they are read in that order.
CREATE OR REPLACE PROCEDURE dealer.GetDealerProductSearchForRestricted(p_WebsiteId INT, p_typename VARCHAR(100), p_typeValue VARCHAR(200),
                                                                      p_productsearchvalue VARCHAR(500), p_customerid INT, p_customerCompanyID INT,
                                                                      p_customerGroupID INT, p_userId INT, p_filter LONGTEXT)
BEGIN
  CALL dealer.RestrictedProductSearch(IFNULL(p_WebsiteId, 0), p_typename, p_typeValue, p_productsearchvalue, p_customerid, p_customerCompanyID, p_customerGroupID);
END //
-- Saves rules: Products, Categorys, Suppliers, Locations and Assemblies elements, each with
-- IsRestricted (the allowed flag as the business layer writes it: True allowed, False or empty
-- restricted), ID and one owner (Customers, Company or Groups). A rule replaces the owner's rule
-- for the same item. Answers the number of rules saved as resCompany.
CREATE OR REPLACE PROCEDURE dealer.AddDealerAllowedAndRestrictedRules(p_xmlAllowedAndRestricted LONGTEXT, p_UserId INT, p_websiteId INT)
BEGIN
  DECLARE k INT DEFAULT 1;
  DECLARE i INT;
  DECLARE n INT;
  DECLARE v_path VARCHAR(60);
  DECLARE v_item INT;
  DECLARE v_saved INT DEFAULT 0;
  WHILE k <= 5 DO
    SET n = IFNULL(ExtractValue(IFNULL(p_xmlAllowedAndRestricted, ''), CONCAT('count(/', ELT(k, 'Products', 'Categorys', 'Suppliers', 'Locations', 'Assemblies'), ')')), 0);
    SET i = 1;
    WHILE i <= n DO
      SET v_path = CONCAT('/', ELT(k, 'Products', 'Categorys', 'Suppliers', 'Locations', 'Assemblies'), '[', i, ']/');
      SET v_item = eseller.fn_XmlInt(p_xmlAllowedAndRestricted, CONCAT(v_path, 'ID'));
      IF v_item > 0 THEN
        REPLACE INTO dealer.allowedrestricteditems (WebsiteID, TypeID, ItemID, CustomerID, CustomerGroupID, CompanyID, IsRestricted, CreatedBy, CreatedOn)
        VALUES (IFNULL(p_websiteId, 0), k, v_item, eseller.fn_XmlInt(p_xmlAllowedAndRestricted, CONCAT(v_path, 'Customers')),
                eseller.fn_XmlInt(p_xmlAllowedAndRestricted, CONCAT(v_path, 'Groups')), eseller.fn_XmlInt(p_xmlAllowedAndRestricted, CONCAT(v_path, 'Company')),
                1 - eseller.fn_XmlBool(p_xmlAllowedAndRestricted, CONCAT(v_path, 'IsRestricted')), p_UserId, NOW());
        SET v_saved = v_saved + 1;
      END IF;
      SET i = i + 1;
    END WHILE;
    SET k = k + 1;
  END WHILE;
  SELECT v_saved AS resCompany;
END //
-- Categories (2), suppliers (3), locations (4) or the website's assemblies (5) whose name holds
-- p_name, each with whether it is restricted for the owner.
CREATE OR REPLACE PROCEDURE dealer.SearchSupplierRestricted(p_websiteId INT, p_name VARCHAR(200), p_typeid INT, p_UserId INT, p_cusid INT, p_comid INT,
                                                            p_cusGrp INT, p_Filter LONGTEXT)
BEGIN
  CALL dealer.RestrictedItemRows(p_websiteId, p_typeid, p_name, 0, p_cusid, p_cusGrp, p_comid);
END //
-- Removes the owner's rule for item ResID of the type (every rule of the type when ResID is 0);
-- answers the owner's rules of the type that are left.
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerAllRestrictedItems(p_typeId INT, p_ResID INT, p_customerid INT, p_customerGroupID INT,
                                                                 p_customerCompanyID INT, p_WebsiteId INT)
BEGIN
  DELETE r FROM dealer.allowedrestricteditems r
  WHERE r.WebsiteID = p_WebsiteId AND r.TypeID = p_typeId AND (IFNULL(p_ResID, 0) = 0 OR r.ItemID = p_ResID)
    AND dealer.fn_RuleOwner(r.CustomerID, r.CustomerGroupID, r.CompanyID, p_customerid, p_customerGroupID, p_customerCompanyID);
  CALL dealer.RestrictedItemRows(p_WebsiteId, p_typeId, NULL, 1, p_customerid, p_customerGroupID, p_customerCompanyID);
END //
-- As dealer.GetDealerProductSearchForRestricted, over the owner's rules on every website.
CREATE OR REPLACE PROCEDURE dealer.GetProductSearchForRestrictedDealer(p_typename VARCHAR(100), p_typeValue VARCHAR(200), p_productsearchvalue VARCHAR(500),
                                                                      p_customerid INT, p_customerCompanyID INT, p_customerGroupID INT,
                                                                      p_userId INT, p_filter LONGTEXT)
BEGIN
  CALL dealer.RestrictedProductSearch(NULL, p_typename, p_typeValue, p_productsearchvalue, p_customerid, p_customerCompanyID, p_customerGroupID);
END //
DELIMITER ;
