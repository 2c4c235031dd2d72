-- Procedures of DAL ProductType. The grid answers the page, then the total count
-- (core.GridPage); saves, deletes and status changes answer the type's ID in the first cell, a
-- save -1 when the name is empty or already taken.
DELIMITER //
CREATE OR REPLACE PROCEDURE core.GetAllProductType(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                   p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT pt.ID AS ProductTypeId, pt.Name AS ProductTypeName, pt.Description AS Description, pt.CreatedBy AS CreatedBy,
            pt.IsActive AS isactive, pt.CreatedOn AS CreatedOn, pt.ModifiedBy AS modifiedby, pt.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(pt.ModifiedBy, pt.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.producttype pt
     WHERE pt.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, pt.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''ProductTypeName'', pt.Name) AND core.fn_GridFilter(@g_Filter, ''Description'', pt.Description)
       AND core.fn_GridFilter(@g_Filter, ''ProductTypeId'', pt.ID) AND core.fn_GridCanView(@g_Filter, pt.CreatedBy, @g_UserId)',
    'ProductTypeName,ProductTypeId,Description,isactive,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE core.GetProductTypeByID(p_ProductTypeId INT, p_UserId INT)
BEGIN
  SELECT pt.ID AS ProductTypeId, pt.Name AS ProductTypeName, pt.Description AS Description, pt.CreatedBy AS CreatedBy,
         pt.IsActive AS isactive, pt.ModifiedBy AS modifiedby,
         core.fn_ModifiedUserGroup(IFNULL(pt.ModifiedBy, pt.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM core.producttype pt WHERE pt.ID = p_ProductTypeId AND pt.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE core.SaveProductType(p_id INT, p_name VARCHAR(200), p_IsActive TINYINT(1), p_Description TEXT, p_createdBy INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(p_id, 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(IFNULL(p_name, ''));
  IF v_name = '' OR EXISTS (SELECT 1 FROM core.producttype pt WHERE pt.Name = v_name AND pt.IsDeleted = 0 AND pt.ID <> v_id) THEN
    SET v_id = -1;
  ELSEIF v_id = 0 THEN
    INSERT INTO core.producttype (Name, Description, IsActive, CreatedBy, CreatedOn)
    VALUES (v_name, p_Description, IFNULL(p_IsActive, 1), p_createdBy, NOW());
    SET v_id = LAST_INSERT_ID();
  ELSE
    UPDATE core.producttype pt SET pt.Name = v_name, pt.Description = p_Description, pt.IsActive = IFNULL(p_IsActive, pt.IsActive),
           pt.ModifiedBy = p_createdBy, pt.ModifiedOn = NOW()
    WHERE pt.ID = v_id;
  END IF;
  SELECT v_id AS ProductTypeId;
END //
CREATE OR REPLACE PROCEDURE core.DeleteProductType(p_id INT, p_UserId INT)
BEGIN
  UPDATE core.producttype pt SET pt.IsDeleted = 1, pt.ModifiedBy = p_UserId, pt.ModifiedOn = NOW() WHERE pt.ID = p_id AND pt.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_id, 0) AS ProductTypeId;
END //
CREATE OR REPLACE PROCEDURE core.IsActiveProductType(p_id INT, p_UserId INT, p_IsActive TINYINT(1))
BEGIN
  UPDATE core.producttype pt SET pt.IsActive = IFNULL(p_IsActive, 0), pt.ModifiedBy = p_UserId, pt.ModifiedOn = NOW()
  WHERE pt.ID = p_id AND pt.IsDeleted = 0;
  SELECT IFNULL((SELECT pt.ID FROM core.producttype pt WHERE pt.ID = p_id AND pt.IsDeleted = 0), 0) AS ProductTypeId;
END //
-- The products of the XML (Products/ID elements) become restricted for everyone; answers how
-- many were added.
CREATE OR REPLACE PROCEDURE core.AddRestrictedProducts(p_ProductDetails LONGTEXT, p_userId INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_ProductDetails, 'count(/Products)'), 0);
  DECLARE v_added INT DEFAULT 0;
  DECLARE v_pid INT;
  WHILE i <= n DO
    SET v_pid = CAST(NULLIF(ExtractValue(p_ProductDetails, CONCAT('/Products[', i, ']/ID')), '') AS INT);
    IF v_pid IS NOT NULL AND NOT EXISTS (SELECT 1 FROM core.restrictedproductsandcategories r
                                         WHERE r.ProductID = v_pid AND r.CompanyID = 0 AND r.GroupID = 0 AND r.CategoryID = 0) THEN
      INSERT INTO core.restrictedproductsandcategories (ProductID) VALUES (v_pid);
      SET v_added = v_added + 1;
    END IF;
    SET i = i + 1;
  END WHILE;
  SELECT v_added AS resultID;
END //
DELIMITER ;
