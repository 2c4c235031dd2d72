-- Procedures of DAL Family (the Families job): product families and the product attributes each
-- groups (core.familyattribute; attributes are db12's core.attribute, product attributes being
-- AttributeTypeID 1). Grids use db10's helpers; XML text goes through db12's core.fn_XmlText and
-- fn_XmlBool. A refused save (empty name, or a name another family has) returns -1 as its id;
-- deletes and status changes return the id, or 0 when there is no such row.
DELIMITER //
-- Every family.
CREATE OR REPLACE PROCEDURE core.GetAllFamily(p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SELECT f.ID AS familyID, f.Name AS familyName, f.IsActive AS familyIsActive, f.Description AS familyDescription,
         IFNULL(f.ModifiedBy, f.CreatedBy) AS modifiedby, f.CreatedBy AS familycreatedby, f.CreatedOn AS familycreatedon,
         core.fn_ModifiedUserGroup(IFNULL(f.ModifiedBy, f.CreatedBy), p_UserID) AS modifiedUserGroup
  FROM core.family f
  WHERE f.IsDeleted = 0 AND core.fn_GridActive(p_Filter, f.IsActive) AND core.fn_GridFilter(p_Filter, 'familyName', f.Name)
    AND core.fn_GridCanView(p_Filter, f.CreatedBy, p_UserID)
  ORDER BY f.Name;
END //

-- A family's attributes, each row carrying the family's columns too.
CREATE OR REPLACE PROCEDURE core.GetAttributesbyFamilyId(p_FamilyId INT)
BEGIN
  SELECT f.ID AS familyID, f.Name AS familyName, f.IsActive AS familyIsActive, f.Description AS familyDescription,
         a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, a.AttributeTypeID AS pattributeTypeId,
         t.Code AS pattributeTypeCode, a.DataType AS pdataType, a.IsActive AS pisActive, a.IsDefault AS pisDefault,
         a.IsMandatory AS pisMandatory, a.IsSearch AS pisSearchable, a.IsMultiLineChecked AS pattributeismultiline,
         fa.SortOrder AS psortOrder, a.DefaultValue AS pDefaultValue, a.RegEx AS pRegEx, a.Unit AS pUnit
  FROM core.family f JOIN core.familyattribute fa ON fa.FamilyID = f.ID
  JOIN core.attribute a ON a.ID = fa.AttributeID AND a.IsDelete = 0
  LEFT JOIN core.attributetype t ON t.ID = a.AttributeTypeID
  WHERE f.ID = p_FamilyId AND f.IsDeleted = 0
  ORDER BY fa.SortOrder, a.Name;
END //

-- Deletes a family with its attribute and product links; returns its id, 0 when there is no such family.
CREATE OR REPLACE PROCEDURE core.DeleteFamily(p_FamilyId INT, p_UserId INT)
BEGIN
  DECLARE v_done INT;
  UPDATE core.family f SET f.IsDeleted = 1, f.ModifiedBy = p_UserId, f.ModifiedOn = NOW() WHERE f.ID = p_FamilyId AND f.IsDeleted = 0;
  SET v_done = ROW_COUNT();
  IF v_done > 0 THEN
    DELETE fa FROM core.familyattribute fa WHERE fa.FamilyID = p_FamilyId;
    DELETE pf FROM core.productfamily pf WHERE pf.FamilyID = p_FamilyId;
  END IF;
  SELECT IF(v_done > 0, p_FamilyId, 0) AS familyID;
END //

-- Takes an attribute out of a family; returns the family's id, 0 when the family did not hold it.
CREATE OR REPLACE PROCEDURE core.DeleteAttributebyFamilyId(p_FamilyId INT, p_AttributeId INT)
BEGIN
  DELETE fa FROM core.familyattribute fa WHERE fa.FamilyID = p_FamilyId AND fa.AttributeID = p_AttributeId;
  SELECT IF(ROW_COUNT() > 0, p_FamilyId, 0) AS familyID;
END //

-- Saves a family's name from <Family><ID/><NAME/></Family> (ID 0: a new one); returns its id.
CREATE OR REPLACE PROCEDURE core.SaveFamily(p_FamilyDetails LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_FamilyDetails, '/Family/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_FamilyDetails, '/Family/NAME')));
  IF IFNULL(v_name, '') = '' OR EXISTS (SELECT 1 FROM core.family f WHERE f.Name = v_name AND f.IsDeleted = 0 AND f.ID <> v_id)
     OR (v_id > 0 AND NOT EXISTS (SELECT 1 FROM core.family f WHERE f.ID = v_id AND f.IsDeleted = 0)) THEN
    SELECT -1 AS familyID;
  ELSEIF v_id = 0 THEN
    INSERT INTO core.family (Name, CreatedBy, CreatedOn) VALUES (v_name, p_UserId, NOW());
    SELECT LAST_INSERT_ID() AS familyID;
  ELSE
    UPDATE core.family f SET f.Name = v_name, f.ModifiedBy = p_UserId, f.ModifiedOn = NOW() WHERE f.ID = v_id;
    SELECT v_id AS familyID;
  END IF;
END //

-- Families, one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetProductFamily(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                  p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT f.ID AS familyID, f.Name AS familyName, f.IsActive AS familyIsActive, f.Description AS familyDescription,
      IFNULL(f.ModifiedBy, f.CreatedBy) AS modifiedby, f.CreatedBy AS familycreatedby, f.CreatedOn AS familycreatedon,
      (SELECT COUNT(*) FROM core.familyattribute fa WHERE fa.FamilyID = f.ID) AS attributeCount,
      core.fn_ModifiedUserGroup(IFNULL(f.ModifiedBy, f.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.family f
     WHERE f.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, f.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''familyName'', f.Name) AND core.fn_GridFilter(@g_Filter, ''familyDescription'', f.Description)
       AND core.fn_GridCanView(@g_Filter, f.CreatedBy, @g_UserId)',
    'familyID,familyName,familyDescription,familyIsActive,familycreatedon,attributeCount',
    p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //

-- One family.
CREATE OR REPLACE PROCEDURE core.GetFamilyInformationbyId(p_familyId INT, p_UserId INT)
BEGIN
  SELECT f.ID AS familyID, f.Name AS familyName, f.IsActive AS familyIsActive, f.Description AS familyDescription,
         IFNULL(f.ModifiedBy, f.CreatedBy) AS modifiedby, f.CreatedBy AS familycreatedby, f.CreatedOn AS familycreatedon,
         core.fn_ModifiedUserGroup(IFNULL(f.ModifiedBy, f.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM core.family f WHERE f.ID = p_familyId AND f.IsDeleted = 0;
END //

-- Saves a family from <ProductFamily><ID/><Name/><Description/><IsActive/></ProductFamily> (ID 0: a
-- new one) and adds the attributes listed in <Attribute><ID/></Attribute>... (ID 0: none); returns its id.
CREATE OR REPLACE PROCEDURE core.SaveAndUpdateProductFamily(p_ProductFamilyDetails LONGTEXT, p_AttributeDetails LONGTEXT, p_userId INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_AttributeDetails, ''), 'count(/Attribute)'), 0);
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_ProductFamilyDetails, '/ProductFamily/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_ProductFamilyDetails, '/ProductFamily/Name')));
  DECLARE v_desc TEXT DEFAULT core.fn_XmlText(ExtractValue(p_ProductFamilyDetails, '/ProductFamily/Description'));
  DECLARE v_active TINYINT(1) DEFAULT core.fn_XmlBool(ExtractValue(p_ProductFamilyDetails, '/ProductFamily/IsActive'));
  IF IFNULL(v_name, '') = '' OR EXISTS (SELECT 1 FROM core.family f WHERE f.Name = v_name AND f.IsDeleted = 0 AND f.ID <> v_id)
     OR (v_id > 0 AND NOT EXISTS (SELECT 1 FROM core.family f WHERE f.ID = v_id AND f.IsDeleted = 0)) THEN
    SELECT -1 AS familyID;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO core.family (Name, Description, IsActive, CreatedBy, CreatedOn) VALUES (v_name, v_desc, v_active, p_userId, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE core.family f SET f.Name = v_name, f.Description = v_desc, f.IsActive = v_active, f.ModifiedBy = p_userId, f.ModifiedOn = NOW()
      WHERE f.ID = v_id;
    END IF;
    WHILE i <= n DO
      INSERT IGNORE INTO core.familyattribute (FamilyID, AttributeID, SortOrder, CreatedBy, CreatedOn)
      SELECT v_id, a.ID, a.SortOrder, p_userId, NOW() FROM core.attribute a
      WHERE a.ID = CAST(NULLIF(ExtractValue(p_AttributeDetails, CONCAT('/Attribute[', i, ']/ID')), '') AS INT) AND a.IsDelete = 0;
      SET i = i + 1;
    END WHILE;
    SELECT v_id AS familyID;
  END IF;
END //

-- Turns a family on or off; the scalar is its id, 0 when there is no such family.
CREATE OR REPLACE PROCEDURE core.UpdateProductFamilyIsActiveStatusByID(p_ProductFamilyID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE core.family f SET f.IsActive = IFNULL(p_IsActive, 0), f.ModifiedBy = p_UserId, f.ModifiedOn = NOW()
  WHERE f.ID = p_ProductFamilyID AND f.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM core.family f WHERE f.ID = p_ProductFamilyID AND f.IsDeleted = 0), p_ProductFamilyID, 0) AS familyID;
END //

-- Product attributes the family does not hold.
CREATE OR REPLACE PROCEDURE core.GetAttributeNotAssociateFamily(p_productFamilyId INT)
BEGIN
  SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, a.AttributeTypeID AS pattributeTypeId,
         t.Code AS pattributeTypeCode, a.DataType AS pdataType, a.IsActive AS pisActive, a.IsDefault AS pisDefault,
         a.IsMandatory AS pisMandatory, a.IsSearch AS pisSearchable, a.SortOrder AS psortOrder
  FROM core.attribute a LEFT JOIN core.attributetype t ON t.ID = a.AttributeTypeID
  WHERE a.AttributeTypeID = 1 AND a.IsDelete = 0 AND a.IsActive = 1
    AND NOT EXISTS (SELECT 1 FROM core.familyattribute fa WHERE fa.FamilyID = p_productFamilyId AND fa.AttributeID = a.ID)
  ORDER BY a.SortOrder, a.Name;
END //

-- The family's attributes, one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetAttributeAssociateFamily(p_productFamilyId INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                             p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_productFamilyId;
  CALL core.GridPage(
    'SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, a.AttributeTypeID AS pattributeTypeId,
      a.DataType AS pdataType, a.IsActive AS pisActive, a.IsDefault AS pisDefault, a.IsMandatory AS pisMandatory,
      a.IsSearch AS pisSearchable, fa.SortOrder AS psortOrder, fa.CreatedBy AS CreatedByID, fa.CreatedOn AS CreatedOn,
      core.fn_ModifiedUserGroup(fa.CreatedBy, @g_UserId) AS ModifiedUserGroup
     FROM core.familyattribute fa JOIN core.attribute a ON a.ID = fa.AttributeID AND a.IsDelete = 0
     WHERE fa.FamilyID = @g_Key AND core.fn_GridActive(@g_Filter, a.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''pattributeName'', a.Name) AND core.fn_GridFilter(@g_Filter, ''pDisplayName'', a.DisplayName)
       AND core.fn_GridFilter(@g_Filter, ''pdataType'', a.DataType) AND core.fn_GridCanView(@g_Filter, fa.CreatedBy, @g_UserId)',
    'psortOrder,pattributeId,pattributeName,pDisplayName,pdataType,pisActive,CreatedOn',
    p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
DELIMITER ;
