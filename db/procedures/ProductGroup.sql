-- Procedures of DAL ProductGroup: product groups and their products, the class and discount
-- group lists, and the search keypad. Grids answer the page, then the total count
-- (core.GridPage); saves, deletes and status changes answer the group's ID in the first cell, a
-- save -1 when the name is empty or already taken. The product searches fill core.tmp_prodlist
-- (core.ProductSearchList) and answer core.ProductSearchRows (both in Product.sql).
DELIMITER //
CREATE OR REPLACE PROCEDURE core.GetAllActiveProductGroup(p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SELECT pg.ID AS groupID, pg.Name AS groupName, pg.Description AS groupDesc, pg.IsActive AS groupIsActive,
         pg.ModifiedBy AS modifiedby, core.fn_ModifiedUserGroup(IFNULL(pg.ModifiedBy, pg.CreatedBy), p_UserID) AS modifiedUserGroup
  FROM core.productgroup pg
  WHERE pg.IsDeleted = 0 AND pg.IsActive = 1 AND core.fn_GridFilter(p_Filter, 'groupName', pg.Name)
  ORDER BY pg.Name;
END //
CREATE OR REPLACE PROCEDURE core.GetProductGroup(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                 p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT pg.ID AS groupID, pg.Name AS groupName, pg.Description AS groupDesc, pg.IsActive AS groupIsActive,
            pg.CreatedBy AS groupcreatedby, pg.CreatedOn AS groupcreatedon, pg.ModifiedBy AS modifiedby, pg.ModifiedOn AS groupmodifiedon,
            core.fn_ModifiedUserGroup(IFNULL(pg.ModifiedBy, pg.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.productgroup pg
     WHERE pg.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, pg.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''groupName'', pg.Name) AND core.fn_GridFilter(@g_Filter, ''groupDesc'', pg.Description)
       AND core.fn_GridFilter(@g_Filter, ''groupID'', pg.ID) AND core.fn_GridCanView(@g_Filter, pg.CreatedBy, @g_UserId)',
    'groupName,groupID,groupDesc,groupIsActive,groupcreatedon,groupmodifiedon', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
-- The group with each of its products (one row with no product when it has none).
CREATE OR REPLACE PROCEDURE core.GetProductGroupDetailsbyID(p_GroupId INT)
BEGIN
  SELECT pg.ID AS groupID, pg.Name AS groupName, pg.Description AS groupDesc, pg.IsActive AS groupIsActive,
         p.ID AS productID, p.CatalogItemNo, p.Description AS Description, p.ShortDescription, p.ERPReferenceId,
         p.ProductTypeID, p.IsActive AS IsActive, p.DefaultPrice AS Price
  FROM core.productgroup pg
  LEFT JOIN core.productgroupproduct pgp ON pgp.ProductGroupID = pg.ID
  LEFT JOIN core.product p ON p.ID = pgp.ProductID AND p.IsDeleted = 0
  WHERE pg.ID = p_GroupId AND pg.IsDeleted = 0
  ORDER BY p.CatalogItemNo;
END //
-- Saves the group (ProductGroup: ID, NAME) and adds the products (GridProductID/PRODUCTID).
CREATE OR REPLACE PROCEDURE core.SaveProductGroupandID(p_GroupDetails LONGTEXT, p_ProductDetails LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_GroupDetails, '/ProductGroup/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_GroupDetails, '/ProductGroup/NAME')));
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_ProductDetails, 'count(/GridProductID)'), 0);
  DECLARE v_pid INT;
  IF v_name = '' OR EXISTS (SELECT 1 FROM core.productgroup pg WHERE pg.Name = v_name AND pg.IsDeleted = 0 AND pg.ID <> v_id) THEN
    SET v_id = -1;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO core.productgroup (Name, CreatedBy, CreatedOn) VALUES (v_name, p_UserId, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE core.productgroup pg SET pg.Name = v_name, pg.ModifiedBy = p_UserId, pg.ModifiedOn = NOW() WHERE pg.ID = v_id;
    END IF;
    WHILE i <= n DO
      SET v_pid = CAST(NULLIF(TRIM(ExtractValue(p_ProductDetails, CONCAT('/GridProductID[', i, ']/PRODUCTID'))), '') AS INT);
      IF v_pid IN (SELECT p.ID FROM core.product p WHERE p.IsDeleted = 0) THEN
        INSERT IGNORE INTO core.productgroupproduct (ProductGroupID, ProductID) VALUES (v_id, v_pid);
      END IF;
      SET i = i + 1;
    END WHILE;
  END IF;
  SELECT v_id AS groupID;
END //
CREATE OR REPLACE PROCEDURE core.DeleteProductGroupandId(p_GroupId INT, p_Productid INT)
BEGIN
  DELETE pgp FROM core.productgroupproduct pgp WHERE pgp.ProductGroupID = p_GroupId AND pgp.ProductID = p_Productid;
  SELECT IF(ROW_COUNT() > 0, p_GroupId, 0) AS groupID;
END //
CREATE OR REPLACE PROCEDURE core.GetProductClass(p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SELECT pc.ID AS classgroupID, pc.Name AS classgroupName, pc.Description AS classDesc, pc.IsActive AS classIsActive,
         pc.ModifiedBy AS modifiedby, core.fn_ModifiedUserGroup(IFNULL(pc.ModifiedBy, pc.CreatedBy), p_UserID) AS modifiedUserGroup
  FROM core.productclass pc
  WHERE pc.IsDeleted = 0 AND core.fn_GridActive(p_Filter, pc.IsActive) AND core.fn_GridFilter(p_Filter, 'classgroupName', pc.Name)
  ORDER BY pc.Name;
END //
CREATE OR REPLACE PROCEDURE core.GetProductDisCountGroup(p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SELECT dg.ID AS discountgroupID, dg.Name AS discountgroupName, dg.Description AS discountDesc, dg.IsActive AS discountIsActive,
         dg.ModifiedBy AS modifiedby, core.fn_ModifiedUserGroup(IFNULL(dg.ModifiedBy, dg.CreatedBy), p_UserID) AS modifiedUserGroup
  FROM core.productdiscountgroup dg
  WHERE dg.IsDeleted = 0 AND core.fn_GridActive(p_Filter, dg.IsActive) AND core.fn_GridFilter(p_Filter, 'discountgroupName', dg.Name)
  ORDER BY dg.Name;
END //
-- Saves the group (ProductGroup: ID, Name, Description, IsActive as True/False) and adds the
-- products (Product/ID; an ID 0 adds nothing).
CREATE OR REPLACE PROCEDURE core.SaveAndUpdateProductGroup(p_ProductGroupDetails LONGTEXT, p_ProductDetails LONGTEXT, p_userId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_ProductGroupDetails, '/ProductGroup/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_ProductGroupDetails, '/ProductGroup/Name')));
  DECLARE v_desc TEXT DEFAULT core.fn_XmlText(ExtractValue(p_ProductGroupDetails, '/ProductGroup/Description'));
  DECLARE v_active TINYINT(1) DEFAULT core.fn_XmlBool(ExtractValue(p_ProductGroupDetails, '/ProductGroup/IsActive'));
  IF v_name = '' OR EXISTS (SELECT 1 FROM core.productgroup pg WHERE pg.Name = v_name AND pg.IsDeleted = 0 AND pg.ID <> v_id) THEN
    SET v_id = -1;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO core.productgroup (Name, Description, IsActive, CreatedBy, CreatedOn) VALUES (v_name, v_desc, v_active, p_userId, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE core.productgroup pg SET pg.Name = v_name, pg.Description = v_desc, pg.IsActive = v_active,
             pg.ModifiedBy = p_userId, pg.ModifiedOn = NOW()
      WHERE pg.ID = v_id;
    END IF;
    CALL core.AddProductsXml(p_ProductDetails, 'productgroupproduct', 'ProductGroupID', v_id);
  END IF;
  SELECT v_id AS groupID;
END //
CREATE OR REPLACE PROCEDURE core.GetProductsNotAssociateGroup(p_productGroupId INT)
BEGIN
  SELECT p.ID AS productID, p.CatalogItemNo, p.Description AS Description, p.ShortDescription, p.ProductTypeID,
         p.IsActive AS IsActive, p.DefaultPrice AS Price
  FROM core.product p
  WHERE p.IsDeleted = 0
    AND NOT EXISTS (SELECT 1 FROM core.productgroupproduct pgp WHERE pgp.ProductID = p.ID AND pgp.ProductGroupID = p_productGroupId)
  ORDER BY p.CatalogItemNo;
END //
-- The group's products: the page, the total count, then each product's supplier part numbers,
-- then its description attribute values (attributes named like Description).
CREATE OR REPLACE PROCEDURE core.GetProductsAssociateGroup(p_productGroupId INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                           p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_productGroupId;
  CALL core.GridPage(
    'SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, p.ShortDescription AS ShortDescription,
            p.ProductTypeID AS ProductTypeID, p.ERPReferenceId AS ERPReferenceId, p.IsActive AS IsActive, p.DefaultPrice AS Price,
            p.CreatedBy AS CreatedByID, p.CreatedOn AS CreatedOn, p.ModifiedBy AS ModifiedByID, p.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(p.ModifiedBy, p.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.productgroupproduct pgp JOIN core.product p ON p.ID = pgp.ProductID
     WHERE pgp.ProductGroupID = @g_Key AND p.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, p.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''CatalogItemNo'', p.CatalogItemNo) AND core.fn_GridFilter(@g_Filter, ''Description'', p.Description)',
    'CatalogItemNo,productID,Description,IsActive,Price,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
  SELECT pgp.ProductID AS productID, psl.SupplierID AS supplierid, psl.PartNo AS PartNo, psl.UpcCode AS UpcCode
  FROM core.productgroupproduct pgp JOIN core.productsupplierlocation psl ON psl.ProductID = pgp.ProductID
  WHERE pgp.ProductGroupID = p_productGroupId AND IFNULL(psl.PartNo, '') <> ''
  ORDER BY pgp.ProductID, psl.IsPrimary DESC, psl.ID;
  SELECT pgp.ProductID AS productID, a.ID AS pattributeId, a.Name AS pattributeName, pav.String_Value AS pstringValue
  FROM core.productgroupproduct pgp
  JOIN core.productattributesvalues pav ON pav.ProductID = pgp.ProductID
  JOIN core.attribute a ON a.ID = pav.AttributeID
  WHERE pgp.ProductGroupID = p_productGroupId AND a.Name LIKE '%Description%' AND IFNULL(pav.String_Value, '') <> ''
  ORDER BY pgp.ProductID, a.SortOrder, a.ID;
END //
CREATE OR REPLACE PROCEDURE core.UpdateProductGroupIsActiveStatusByID(p_ProductGroupID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE core.productgroup pg SET pg.IsActive = IFNULL(p_IsActive, 0), pg.ModifiedBy = p_UserId, pg.ModifiedOn = NOW()
  WHERE pg.ID = p_ProductGroupID AND pg.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM core.productgroup t WHERE t.ID = p_ProductGroupID AND t.IsDeleted = 0), p_ProductGroupID, 0) AS groupID;
END //
CREATE OR REPLACE PROCEDURE core.DeleteProductGroup(p_productGroupID INT, p_UserId INT)
BEGIN
  UPDATE core.productgroup pg SET pg.IsDeleted = 1, pg.ModifiedBy = p_UserId, pg.ModifiedOn = NOW()
  WHERE pg.ID = p_productGroupID AND pg.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_productGroupID, 0) AS groupID;
  DELETE pgp FROM core.productgroupproduct pgp WHERE pgp.ProductGroupID = p_productGroupID;
END //
-- The keypad buttons of a search screen (those of 'Product' when the screen has none).
CREATE OR REPLACE PROCEDURE core.GetProductSearchSettings(p_typename VARCHAR(100))
BEGIN
  DECLARE v_type VARCHAR(100) DEFAULT IFNULL(NULLIF(TRIM(p_typename), ''), 'Product');
  IF NOT EXISTS (SELECT 1 FROM core.productsearchsettings s WHERE s.TypeName = v_type) THEN
    SET v_type = 'Product';
  END IF;
  SELECT s.ID AS searchID, s.Name AS searchName, s.SearchBy AS searchBy, s.SearchValue AS searchValue
  FROM core.productsearchsettings s WHERE s.TypeName = v_type ORDER BY s.SortOrder, s.ID;
END //
-- Products not yet in the group that match the search, one row per attribute value and supplier.
CREATE OR REPLACE PROCEDURE core.GetProductSearchBySettings(p_typename VARCHAR(100), p_typeValue VARCHAR(200), p_productsearchvalue VARCHAR(500),
                                                            p_productgroupId INT, p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL core.ProductSearchList(p_typename, p_typeValue, p_productsearchvalue);
  DELETE t FROM core.tmp_prodlist t JOIN core.productgroupproduct pgp ON pgp.ProductID = t.ProductID AND pgp.ProductGroupID = p_productgroupId;
  CALL core.ProductSearchRows(NULL);
END //
DELIMITER ;
