-- Procedures of DAL AttributeGroup (the Attributes job): attributes, attribute group types of
-- product attributes (AttributeTypeID 1: the plain and the Admin forms) and of category
-- attributes (AttributeTypeID 2: the Category forms), and attribute groups (an attribute placed
-- in a group type). Grids use db10's helpers core.GridPage, fn_GridFilter, fn_GridActive,
-- fn_GridCanView and fn_ModifiedUserGroup. A save refused for an empty or duplicate name
-- returns -1 as its id.
DELIMITER //
-- The text of an XML element as ExtractValue gives it, with the five entities decoded (ExtractValue
-- leaves them escaped, so procedures read the business layer's escaped XML text through this).
CREATE OR REPLACE FUNCTION core.fn_XmlText(p_Text LONGTEXT) RETURNS LONGTEXT
DETERMINISTIC
BEGIN
  RETURN REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(p_Text, '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&amp;', '&');
END //
-- An XML boolean (True/False, 1/0) as 0/1.
CREATE OR REPLACE FUNCTION core.fn_XmlBool(p_Text VARCHAR(20)) RETURNS TINYINT(1)
DETERMINISTIC
BEGIN
  RETURN LOWER(TRIM(IFNULL(p_Text, ''))) IN ('1', 'true');
END //

-- Attribute group types of one attribute type, one page, then the total count.
CREATE OR REPLACE PROCEDURE core.AttributeGroupTypePage(p_TypeID INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                        p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_TypeID;
  CALL core.GridPage(
    'SELECT gt.ID AS gtid, gt.Name AS gtname, gt.Description AS gtdescription, gt.IsActive AS gtisactive, gt.SortOrder AS gtsortorder,
            gt.CreatedBy AS gtcreatedby, gt.CreatedOn AS gtcreatedon, gt.ModifiedBy AS gtmodifiedby, gt.ModifiedOn AS gtmodifiedon,
            core.fn_ModifiedUserGroup(IFNULL(gt.ModifiedBy, gt.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.attributegrouptype gt
     WHERE gt.IsDeleted = 0 AND gt.AttributeTypeID = @g_Key AND core.fn_GridActive(@g_Filter, gt.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''gtname'', gt.Name) AND core.fn_GridFilter(@g_Filter, ''gtdescription'', gt.Description)
       AND core.fn_GridFilter(@g_Filter, ''gtid'', gt.ID) AND core.fn_GridCanView(@g_Filter, gt.CreatedBy, @g_UserId)',
    'gtsortorder,gtid,gtname,gtdescription,gtisactive,gtcreatedon,gtmodifiedon,gtcreatedby,gtmodifiedby',
    p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE core.GetAttributeGroupType(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                       p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL core.AttributeGroupTypePage(1, p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_UserID, p_Filter);
END //
CREATE OR REPLACE PROCEDURE core.GetAdminAttributeGroupType(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                            p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL core.AttributeGroupTypePage(1, p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_UserID, p_Filter);
END //
CREATE OR REPLACE PROCEDURE core.GetCategoryAttributeGroupType(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                               p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL core.AttributeGroupTypePage(2, p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_UserID, p_Filter);
END //

-- The attributes of the group type's attribute type that are not yet in the group type.
CREATE OR REPLACE PROCEDURE core.GetDisassociatedAttribute(p_attrigrouptypeid INT)
BEGIN
  SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, a.AttributeTypeID AS pattributeTypeId,
         t.Code AS pattributeTypeCode, a.DataType AS pdataType, a.IsActive AS pisActive, a.IsDefault AS pisDefault,
         a.IsMandatory AS pisMandatory, a.IsSearch AS pisSearchable, a.IsMultiLineChecked AS pattributeismultiline,
         a.SortOrder AS psortOrder, a.DefaultValue AS pDefaultValue, a.RegEx AS pRegEx, a.Unit AS pUnit
  FROM core.attribute a
  JOIN core.attributegrouptype gt ON gt.ID = p_attrigrouptypeid AND gt.AttributeTypeID = a.AttributeTypeID
  LEFT JOIN core.attributetype t ON t.ID = a.AttributeTypeID
  WHERE a.IsDelete = 0
    AND NOT EXISTS (SELECT 1 FROM core.attributegroup ag WHERE ag.GroupTypeID = gt.ID AND ag.AttributeID = a.ID)
  ORDER BY a.Name;
END //

-- The groups of a group type with their attributes, then the attributes still free to add.
CREATE OR REPLACE PROCEDURE core.GetAttributeGroup(p_attrigrouptypeid INT)
BEGIN
  SELECT ag.ID AS agid, ag.GroupTypeID AS agtypeid, ag.IsActive AS agisactive, ag.SortOrder AS agsortorder,
         ag.CreatedBy AS agcreatedby, ag.CreatedOn AS agcreatedon, ag.ModifiedBy AS agmodifiedby, ag.ModifiedOn AS agmodifiedon,
         a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, a.AttributeTypeID AS pattributeTypeId,
         a.DataType AS pdataType, a.IsActive AS pisActive, a.IsDefault AS pisDefault, a.IsMandatory AS pisMandatory,
         a.IsSearch AS pisSearchable, ag.SortOrder AS psortOrder
  FROM core.attributegroup ag JOIN core.attribute a ON a.ID = ag.AttributeID AND a.IsDelete = 0
  WHERE ag.GroupTypeID = p_attrigrouptypeid
  ORDER BY ag.SortOrder, ag.ID;
  CALL core.GetDisassociatedAttribute(p_attrigrouptypeid);
END //

-- Groups of a group type, one page, the total count, then the attributes still free to add.
CREATE OR REPLACE PROCEDURE core.AttributeGroupPage(p_attrigrouptypeid INT, p_index INT, p_recordPerPage INT, p_orderBy VARCHAR(100),
                                                    p_isAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_attrigrouptypeid;
  CALL core.GridPage(
    'SELECT ag.ID AS agid, ag.GroupTypeID AS agtypeid, ag.IsActive AS agisactive, ag.SortOrder AS agsortorder,
            ag.CreatedBy AS agcreatedby, ag.CreatedOn AS agcreatedon, ag.ModifiedBy AS agmodifiedby, ag.ModifiedOn AS agmodifiedon,
            core.fn_ModifiedUserGroup(IFNULL(ag.ModifiedBy, ag.CreatedBy), @g_UserId) AS modifiedUserGroup,
            a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, a.AttributeTypeID AS pattributeTypeId,
            a.DataType AS pdataType, a.IsActive AS pisActive, a.IsDefault AS pisDefault, a.IsMandatory AS pisMandatory,
            a.IsSearch AS pisSearchable, ag.SortOrder AS psortOrder
     FROM core.attributegroup ag JOIN core.attribute a ON a.ID = ag.AttributeID AND a.IsDelete = 0
     WHERE ag.GroupTypeID = @g_Key AND core.fn_GridActive(@g_Filter, ag.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''pattributeName'', a.Name) AND core.fn_GridFilter(@g_Filter, ''pDisplayName'', a.DisplayName)
       AND core.fn_GridFilter(@g_Filter, ''pdataType'', a.DataType) AND core.fn_GridCanView(@g_Filter, ag.CreatedBy, @g_UserId)',
    'agsortorder,agid,pattributeName,pDisplayName,pdataType,agisactive,agcreatedon,agmodifiedon',
    p_orderBy, p_isAsc, p_index, p_recordPerPage);
  CALL core.GetDisassociatedAttribute(p_attrigrouptypeid);
END //
CREATE OR REPLACE PROCEDURE core.GetAdminAttributeGroup(p_attrigrouptypeid INT, p_index INT, p_recordPerPage INT, p_orderBy VARCHAR(100),
                                                        p_isAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL core.AttributeGroupPage(p_attrigrouptypeid, p_index, p_recordPerPage, p_orderBy, p_isAsc, p_UserID, p_Filter);
END //
CREATE OR REPLACE PROCEDURE core.GetCategoryAttributeGroup(p_attrigrouptypeid INT, p_index INT, p_recordPerPage INT, p_orderBy VARCHAR(100),
                                                           p_isAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL core.AttributeGroupPage(p_attrigrouptypeid, p_index, p_recordPerPage, p_orderBy, p_isAsc, p_UserID, p_Filter);
END //

-- Deletes a group type (marked deleted) with its groups; returns its id (0: none).
CREATE OR REPLACE PROCEDURE core.DeleteGroupType(p_GroupTypeId INT, p_UserId INT)
BEGIN
  UPDATE core.attributegrouptype gt SET gt.IsDeleted = 1, gt.ModifiedBy = p_UserId, gt.ModifiedOn = NOW()
  WHERE gt.ID = p_GroupTypeId AND gt.IsDeleted = 0;
  IF ROW_COUNT() > 0 THEN
    DELETE ag FROM core.attributegroup ag WHERE ag.GroupTypeID = p_GroupTypeId;
    SELECT p_GroupTypeId AS gtid;
  ELSE
    SELECT 0 AS gtid;
  END IF;
END //
CREATE OR REPLACE PROCEDURE core.Deleteattributegrouptype(p_grouptypeID INT)
BEGIN
  CALL core.DeleteGroupType(p_grouptypeID, NULL);
END //
CREATE OR REPLACE PROCEDURE core.DeleteAdminAttributeGroupType(p_GroupTypeId INT, p_userId INT)
BEGIN
  CALL core.DeleteGroupType(p_GroupTypeId, p_userId);
END //
CREATE OR REPLACE PROCEDURE core.DeleteCategoryAttributeGroupType(p_GroupTypeId INT, p_userId INT)
BEGIN
  CALL core.DeleteGroupType(p_GroupTypeId, p_userId);
END //

-- Takes an attribute out of its group type; returns the group type id (0: no such group).
CREATE OR REPLACE PROCEDURE core.DeleteAttributeGroup(p_groupID INT)
BEGIN
  DECLARE v_type INT DEFAULT (SELECT ag.GroupTypeID FROM core.attributegroup ag WHERE ag.ID = p_groupID);
  DELETE ag FROM core.attributegroup ag WHERE ag.ID = p_groupID;
  SELECT IFNULL(v_type, 0) AS agtypeid;
END //
CREATE OR REPLACE PROCEDURE core.DeleteAdminAttributeGroup(p_groupID INT, p_UserId INT)
BEGIN
  CALL core.DeleteAttributeGroup(p_groupID);
END //
CREATE OR REPLACE PROCEDURE core.DeleteCategoryAttributeGroup(p_groupID INT, p_UserId INT)
BEGIN
  CALL core.DeleteAttributeGroup(p_groupID);
END //

-- Saves a group type of the given attribute type; -1 for an empty or duplicate name.
CREATE OR REPLACE PROCEDURE core.SaveGroupType(p_TypeID INT, p_ID INT, p_Name VARCHAR(200), p_Description TEXT, p_IsActive TINYINT(1),
                                               p_UserId INT, OUT p_Result INT)
BEGIN
  SET p_Result = IFNULL(p_ID, 0), p_Name = TRIM(IFNULL(p_Name, ''));
  IF p_Name = '' OR EXISTS (SELECT 1 FROM core.attributegrouptype gt WHERE gt.Name = p_Name AND gt.AttributeTypeID = p_TypeID
                            AND gt.IsDeleted = 0 AND gt.ID <> p_Result) THEN
    SET p_Result = -1;
  ELSEIF p_Result = 0 THEN
    INSERT INTO core.attributegrouptype (Name, Description, AttributeTypeID, IsActive, SortOrder, CreatedBy, CreatedOn)
    SELECT p_Name, p_Description, p_TypeID, IFNULL(p_IsActive, 1), IFNULL(MAX(gt.SortOrder), 0) + 1, p_UserId, NOW()
    FROM core.attributegrouptype gt WHERE gt.AttributeTypeID = p_TypeID;
    SET p_Result = LAST_INSERT_ID();
  ELSE
    UPDATE core.attributegrouptype gt SET gt.Name = p_Name, gt.Description = p_Description, gt.IsActive = IFNULL(p_IsActive, gt.IsActive),
           gt.ModifiedBy = p_UserId, gt.ModifiedOn = NOW()
    WHERE gt.ID = p_Result AND gt.IsDeleted = 0;
  END IF;
END //
CREATE OR REPLACE PROCEDURE core.SaveAndUpdateAttributeGroupType(p_name VARCHAR(200), p_description TEXT, p_groupTypeID INT)
BEGIN
  DECLARE v_id INT;
  CALL core.SaveGroupType(1, p_groupTypeID, p_name, p_description, NULL, NULL, v_id);
  SELECT v_id AS gtid;
END //

-- Puts the attributes of a list (<X><ID>n</ID></X>... or <AttributeGroup><AttributeID>n</AttributeID>...,
-- given as the element path) into a group type; returns the last group id.
CREATE OR REPLACE PROCEDURE core.AddAttributesToGroupType(p_GroupTypeID INT, p_Xml LONGTEXT, p_Item VARCHAR(100), p_Field VARCHAR(50),
                                                          p_UserId INT, OUT p_Result INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_Xml, CONCAT('count(', p_Item, ')')), 0);
  DECLARE v_attr INT;
  SET p_Result = 0;
  WHILE i <= n DO
    SET v_attr = CAST(NULLIF(ExtractValue(p_Xml, CONCAT(p_Item, '[', i, ']/', p_Field)), '') AS INT);
    IF v_attr IS NOT NULL AND EXISTS (SELECT 1 FROM core.attributegrouptype gt JOIN core.attribute a ON a.AttributeTypeID = gt.AttributeTypeID
                                       WHERE gt.ID = p_GroupTypeID AND gt.IsDeleted = 0 AND a.ID = v_attr AND a.IsDelete = 0) THEN
      INSERT IGNORE INTO core.attributegroup (GroupTypeID, AttributeID, SortOrder, CreatedBy, CreatedOn)
      SELECT p_GroupTypeID, v_attr, IFNULL(MAX(ag.SortOrder), 0) + 1, p_UserId, NOW() FROM core.attributegroup ag WHERE ag.GroupTypeID = p_GroupTypeID;
      SELECT ag.ID INTO p_Result FROM core.attributegroup ag WHERE ag.GroupTypeID = p_GroupTypeID AND ag.AttributeID = v_attr;
    END IF;
    SET i = i + 1;
  END WHILE;
END //
CREATE OR REPLACE PROCEDURE core.SaveAttributeGroup(p_groupTypeID INT, p_attributeID LONGTEXT, p_createdBy INT)
BEGIN
  DECLARE v_id INT;
  CALL core.AddAttributesToGroupType(p_groupTypeID, p_attributeID, '/ProductAttribute/AttributeGroup', 'AttributeID', p_createdBy, v_id);
  SELECT v_id AS agid;
END //
CREATE OR REPLACE PROCEDURE core.SaveAdminAttributeGroup(p_groupTypeID INT, p_attributeID LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT;
  CALL core.AddAttributesToGroupType(p_groupTypeID, p_attributeID, '/ProductAttribute/AttributeGroup', 'AttributeID', p_UserId, v_id);
  SELECT v_id AS agid;
END //
CREATE OR REPLACE PROCEDURE core.SaveCategoryAttributeGroup(p_groupTypeID INT, p_attributeID LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT;
  CALL core.AddAttributesToGroupType(p_groupTypeID, p_attributeID, '/ProductAttribute/AttributeGroup', 'AttributeID', p_UserId, v_id);
  SELECT v_id AS agid;
END //

-- Saves a group type from <AdminAttributeGroup><ID/><Name/><Description/><IsActive/></AdminAttributeGroup>
-- and adds the attributes <Attribute><ID/></Attribute>...; returns its id (-1: empty or duplicate name).
CREATE OR REPLACE PROCEDURE core.SaveGroupTypeXml(p_TypeID INT, p_AdminGroupDetails LONGTEXT, p_AttributeDetails LONGTEXT, p_userId INT)
BEGIN
  DECLARE v_id INT;
  DECLARE v_group INT;
  CALL core.SaveGroupType(p_TypeID, CAST(NULLIF(ExtractValue(p_AdminGroupDetails, '/AdminAttributeGroup/ID'), '') AS INT),
                          core.fn_XmlText(ExtractValue(p_AdminGroupDetails, '/AdminAttributeGroup/Name')),
                          core.fn_XmlText(ExtractValue(p_AdminGroupDetails, '/AdminAttributeGroup/Description')),
                          core.fn_XmlBool(ExtractValue(p_AdminGroupDetails, '/AdminAttributeGroup/IsActive')), p_userId, v_id);
  IF v_id > 0 THEN
    CALL core.AddAttributesToGroupType(v_id, p_AttributeDetails, '/Attribute', 'ID', p_userId, v_group);
  END IF;
  SELECT v_id AS gtid;
END //
CREATE OR REPLACE PROCEDURE core.SaveAndUpdateAdminAttributeGroupType(p_AdminGroupDetails LONGTEXT, p_AttributeDetails LONGTEXT, p_userId INT)
BEGIN
  CALL core.SaveGroupTypeXml(1, p_AdminGroupDetails, p_AttributeDetails, p_userId);
END //
CREATE OR REPLACE PROCEDURE core.SaveAndUpdateCategoryAttributeGroupType(p_AdminGroupDetails LONGTEXT, p_AttributeDetails LONGTEXT, p_userId INT)
BEGIN
  CALL core.SaveGroupTypeXml(2, p_AdminGroupDetails, p_AttributeDetails, p_userId);
END //

-- One group type.
CREATE OR REPLACE PROCEDURE core.GetAdminGroupTypebyID(p_GroupTypeId INT, p_userId INT)
BEGIN
  SELECT gt.ID AS gtid, gt.Name AS gtname, gt.Description AS gtdescription, gt.IsActive AS gtisactive, gt.SortOrder AS gtsortorder,
         gt.CreatedBy AS gtcreatedby, gt.CreatedOn AS gtcreatedon, gt.ModifiedBy AS gtmodifiedby, gt.ModifiedOn AS gtmodifiedon,
         core.fn_ModifiedUserGroup(IFNULL(gt.ModifiedBy, gt.CreatedBy), p_userId) AS modifiedUserGroup
  FROM core.attributegrouptype gt WHERE gt.ID = p_GroupTypeId AND gt.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE core.GetCategoryGroupTypebyID(p_GroupTypeId INT, p_UserId INT)
BEGIN
  CALL core.GetAdminGroupTypebyID(p_GroupTypeId, p_UserId);
END //

-- Sort orders: the ids in the order given get SortOrder 1, 2, ...; returns the first id.
CREATE OR REPLACE PROCEDURE core.AttributeGroupTypeSortOrder(p_groupTypeID LONGTEXT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_groupTypeID, 'count(/GroupTypeSortOrder/AttributeGroupType)'), 0);
  WHILE i <= n DO
    UPDATE core.attributegrouptype gt SET gt.SortOrder = i
    WHERE gt.ID = CAST(NULLIF(ExtractValue(p_groupTypeID, CONCAT('/GroupTypeSortOrder/AttributeGroupType[', i, ']/GroupTypeID')), '') AS INT);
    SET i = i + 1;
  END WHILE;
  SELECT IFNULL(CAST(NULLIF(ExtractValue(p_groupTypeID, '/GroupTypeSortOrder/AttributeGroupType[1]/GroupTypeID'), '') AS INT), 0) AS gtid;
END //
CREATE OR REPLACE PROCEDURE core.AdminAttributeGroupTypeSortOrder(p_groupTypeID LONGTEXT)
BEGIN
  CALL core.AttributeGroupTypeSortOrder(p_groupTypeID);
END //
CREATE OR REPLACE PROCEDURE core.CategoryAttributeGroupTypeSortOrder(p_groupTypeID LONGTEXT)
BEGIN
  CALL core.AttributeGroupTypeSortOrder(p_groupTypeID);
END //
CREATE OR REPLACE PROCEDURE core.AttributeGroupSortOrder(p_groupID LONGTEXT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_groupID, 'count(/GroupSortOrder/AttributeGroup)'), 0);
  WHILE i <= n DO
    UPDATE core.attributegroup ag SET ag.SortOrder = i
    WHERE ag.ID = CAST(NULLIF(ExtractValue(p_groupID, CONCAT('/GroupSortOrder/AttributeGroup[', i, ']/GroupID')), '') AS INT);
    SET i = i + 1;
  END WHILE;
  SELECT IFNULL(CAST(NULLIF(ExtractValue(p_groupID, '/GroupSortOrder/AttributeGroup[1]/GroupID'), '') AS INT), 0) AS agid;
END //
CREATE OR REPLACE PROCEDURE core.AdminAttributeGroupSortOrder(p_groupID LONGTEXT)
BEGIN
  CALL core.AttributeGroupSortOrder(p_groupID);
END //
CREATE OR REPLACE PROCEDURE core.CategoryAttributeGroupSortOrder(p_groupID LONGTEXT)
BEGIN
  CALL core.AttributeGroupSortOrder(p_groupID);
END //

-- Active status of a group type.
CREATE OR REPLACE PROCEDURE core.AdminProductAttributeIsActiveStatusbyId(p_GroupTypeId INT, p_AStatus TINYINT(1), p_UserId INT)
BEGIN
  UPDATE core.attributegrouptype gt SET gt.IsActive = IFNULL(p_AStatus, 0), gt.ModifiedBy = p_UserId, gt.ModifiedOn = NOW()
  WHERE gt.ID = p_GroupTypeId AND gt.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_GroupTypeId, 0) AS gtid;
END //
CREATE OR REPLACE PROCEDURE core.AdminCategoryAttributeIsActiveStatusbyId(p_GroupTypeId INT, p_AStatus TINYINT(1), p_UserId INT)
BEGIN
  CALL core.AdminProductAttributeIsActiveStatusbyId(p_GroupTypeId, p_AStatus, p_UserId);
END //

-- Attributes of one attribute type, one page of attributes (a row per scope module: the BLL
-- reads columns 10 and 11 as the scope's id and name), then the number of attributes.
CREATE OR REPLACE PROCEDURE core.GetAttributeGridGroupBy(p_TypeId INT, p_PageIndex INT, p_RecordPerPage INT, p_IsAsc TINYINT(1),
                                                         p_OrderByCol VARCHAR(100), p_UserId INT, p_filter LONGTEXT)
BEGIN
  DECLARE v_col VARCHAR(100) DEFAULT 'pattributeName';
  IF p_OrderByCol IS NOT NULL AND FIND_IN_SET(LOWER(TRIM(p_OrderByCol)),
       'pattributeid,pattributename,pdisplayname,pdatatype,pisactive,modifiedbyid,pattributetypeid,pissearchable,pismandatory,createdon,modifiedon') > 0 THEN
    SET v_col = TRIM(p_OrderByCol);
  END IF;
  SET @g_Filter = p_filter, @g_UserId = p_UserId, @g_Key = IFNULL(NULLIF(p_TypeId, 0), 1);
  SET @g_Offset = GREATEST(IFNULL(p_PageIndex, 0), 0) * IFNULL(NULLIF(p_RecordPerPage, 0), 2147483647);
  SET @g_Count = IFNULL(NULLIF(p_RecordPerPage, 0), 2147483647);
  SET @g_attr = 'SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, a.DataType AS pdataType,
            a.IsActive AS pisActive, a.ModifiedBy AS ModifiedByID,
            core.fn_ModifiedUserGroup(IFNULL(a.ModifiedBy, a.CreateBy), @g_UserId) AS ModifiedUserGroup,
            a.AttributeTypeID AS pattributeTypeId, a.IsSearch AS pisSearchable, a.IsMandatory AS pisMandatory,
            a.CreateOn AS CreatedOn, a.ModifiedOn AS ModifiedOn
     FROM core.attribute a
     WHERE a.IsDelete = 0 AND a.AttributeTypeID = @g_Key AND core.fn_GridActive(@g_Filter, a.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''pattributeName'', a.Name) AND core.fn_GridFilter(@g_Filter, ''pDisplayName'', a.DisplayName)
       AND core.fn_GridFilter(@g_Filter, ''pdataType'', a.DataType) AND core.fn_GridCanView(@g_Filter, a.CreateBy, @g_UserId)';
  SET @g_sql = CONCAT('SELECT g.pattributeId, g.pattributeName, g.pDisplayName, g.pdataType, g.pisActive, g.ModifiedByID, g.ModifiedUserGroup,
            g.pattributeTypeId, g.pisSearchable, g.pismandatory, m.ID AS moduleId, m.Name AS modulename
     FROM (SELECT p.* FROM (', @g_attr, ') p ORDER BY p.`', v_col, '` ', IF(IFNULL(p_IsAsc, 1) = 1, 'ASC', 'DESC'), ', p.pattributeId LIMIT ?, ?) g
     LEFT JOIN core.attributescope s ON s.AttributeID = g.pattributeId LEFT JOIN core.modules m ON m.ID = s.ModuleID
     ORDER BY g.`', v_col, '` ', IF(IFNULL(p_IsAsc, 1) = 1, 'ASC', 'DESC'), ', g.pattributeId, m.ID');
  PREPARE g_stmt FROM @g_sql;
  EXECUTE g_stmt USING @g_Offset, @g_Count;
  DEALLOCATE PREPARE g_stmt;
  SET @g_sql = CONCAT('SELECT COUNT(*) AS TotalRecordCount FROM (', @g_attr, ') g');
  PREPARE g_stmt FROM @g_sql;
  EXECUTE g_stmt;
  DEALLOCATE PREPARE g_stmt;
END //

-- One attribute (a row per scope module), then the attribute types.
CREATE OR REPLACE PROCEDURE core.GetAttributeByID(p_id INT, p_userId INT)
BEGIN
  SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, a.AttributeTypeID AS pattributeTypeId,
         t.Code AS pattributeTypeCode, a.DataType AS pdataType, a.IsActive AS pisActive, a.IsDefault AS pisDefault,
         a.IsMandatory AS pisMandatory, a.IsSearch AS pisSearchable, a.IsMultiLineChecked AS pattributeismultiline,
         a.SortOrder AS psortOrder, a.DefaultValue AS pDefaultValue, a.RegEx AS pRegEx, a.Unit AS pUnit, a.MetaData AS MetaData,
         a.CreateBy AS CreatedByID, a.CreateOn AS CreatedOn, a.ModifiedBy AS ModifiedByID, a.ModifiedOn AS ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(a.ModifiedBy, a.CreateBy), p_userId) AS ModifiedUserGroup,
         m.ID AS moduleId, m.Name AS modulename
  FROM core.attribute a
  LEFT JOIN core.attributetype t ON t.ID = a.AttributeTypeID
  LEFT JOIN core.attributescope s ON s.AttributeID = a.ID LEFT JOIN core.modules m ON m.ID = s.ModuleID
  WHERE a.ID = p_id AND a.IsDelete = 0
  ORDER BY m.ID;
  SELECT t.ID AS attiTypeId, t.Name AS attriName, t.Code AS attriTypeCode, t.ID AS attriId
  FROM core.attributetype t ORDER BY t.ID;
END //

-- Saves the main fields of an attribute; returns its id (-1: empty or duplicate name).
CREATE OR REPLACE PROCEDURE core.SaveAndUpdateAttribute(p_Id INT, p_Name VARCHAR(200), p_DisplayName VARCHAR(200), p_IsActive TINYINT(1),
                                                        p_IsDefault TINYINT(1), p_IsMandatory TINYINT(1))
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(p_Id, 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(IFNULL(p_Name, ''));
  IF IFNULL(v_name, '') = '' OR EXISTS (SELECT 1 FROM core.attribute a WHERE a.Name = v_name AND a.IsDelete = 0 AND a.ID <> v_id) THEN
    SET v_id = -1;
  ELSEIF v_id = 0 THEN
    INSERT INTO core.attribute (Name, DisplayName, DataType, IsActive, IsDefault, IsMandatory, CreateOn)
    VALUES (v_name, IFNULL(NULLIF(p_DisplayName, ''), v_name), 'Text', IFNULL(p_IsActive, 1), IFNULL(p_IsDefault, 0), IFNULL(p_IsMandatory, 0), NOW());
    SET v_id = LAST_INSERT_ID();
  ELSE
    UPDATE core.attribute a SET a.Name = v_name, a.DisplayName = p_DisplayName, a.IsActive = IFNULL(p_IsActive, a.IsActive),
           a.IsDefault = IFNULL(p_IsDefault, a.IsDefault), a.IsMandatory = IFNULL(p_IsMandatory, a.IsMandatory), a.ModifiedOn = NOW()
    WHERE a.ID = v_id AND a.IsDelete = 0;
  END IF;
  SELECT v_id AS pattributeId;
END //

-- Saves an attribute from <Attribute><ID/><Name/><DisplayName/><AttrType/><AttrDataType/><DefaultValue/>
-- <RegularExp/><Unit/><IsDefault/><IsActive/><IsMandatory/><IsSearchable/><ScopeModule><ID/></ScopeModule>...
-- </Attribute>. Returns (id, Resultid: 1 added, 2 updated, -1 empty or duplicate name). With
-- IsDefaultChecked (a formula attribute), also the products whose value of this attribute the
-- BLL recalculates, then the values of the attributes the formula names ([id] in RegularExp,
-- or listed in UpdRegExAttrId).
CREATE OR REPLACE PROCEDURE core.UpdateAttributeDetails(p_AttributeDetails LONGTEXT, p_userId INT, p_HtmlExpression LONGTEXT,
                                                        p_IsDefaultChecked TINYINT(1), p_UpdRegExAttrId TEXT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_AttributeDetails, '/Attribute/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_AttributeDetails, '/Attribute/Name')));
  DECLARE v_result INT DEFAULT 2;
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_AttributeDetails, 'count(/Attribute/ScopeModule)'), 0);
  IF IFNULL(v_name, '') = '' OR EXISTS (SELECT 1 FROM core.attribute a WHERE a.Name = v_name AND a.IsDelete = 0 AND a.ID <> v_id) THEN
    SET v_id = -1, v_result = -1;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO core.attribute (Name, DataType, CreateBy, CreateOn) VALUES (v_name, 'Text', p_userId, NOW());
      SET v_id = LAST_INSERT_ID(), v_result = 1;
    END IF;
    UPDATE core.attribute a SET
      a.Name = v_name,
      a.DisplayName = core.fn_XmlText(ExtractValue(p_AttributeDetails, '/Attribute/DisplayName')),
      a.AttributeTypeID = IFNULL(NULLIF(CAST(NULLIF(ExtractValue(p_AttributeDetails, '/Attribute/AttrType'), '') AS INT), 0), a.AttributeTypeID),
      a.DataType = IFNULL(NULLIF(ExtractValue(p_AttributeDetails, '/Attribute/AttrDataType'), ''), a.DataType),
      a.DefaultValue = core.fn_XmlText(ExtractValue(p_AttributeDetails, '/Attribute/DefaultValue')),
      a.RegEx = core.fn_XmlText(ExtractValue(p_AttributeDetails, '/Attribute/RegularExp')),
      a.Unit = core.fn_XmlText(ExtractValue(p_AttributeDetails, '/Attribute/Unit')),
      a.HtmlExpression = p_HtmlExpression,
      a.IsDefault = core.fn_XmlBool(ExtractValue(p_AttributeDetails, '/Attribute/IsDefault')),
      a.IsActive = core.fn_XmlBool(ExtractValue(p_AttributeDetails, '/Attribute/IsActive')),
      a.IsMandatory = core.fn_XmlBool(ExtractValue(p_AttributeDetails, '/Attribute/IsMandatory')),
      a.IsSearch = core.fn_XmlBool(ExtractValue(p_AttributeDetails, '/Attribute/IsSearchable')),
      a.ModifiedBy = IF(v_result = 2, p_userId, a.ModifiedBy), a.ModifiedOn = IF(v_result = 2, NOW(), a.ModifiedOn)
    WHERE a.ID = v_id;
    DELETE s FROM core.attributescope s WHERE s.AttributeID = v_id;
    WHILE i <= n DO
      INSERT IGNORE INTO core.attributescope (AttributeID, ModuleID)
      SELECT v_id, m.ID FROM core.modules m
      WHERE m.ID = CAST(NULLIF(ExtractValue(p_AttributeDetails, CONCAT('/Attribute/ScopeModule[', i, ']/ID')), '') AS INT);
      SET i = i + 1;
    END WHILE;
  END IF;
  SELECT v_id AS pattributeId, v_result AS Resultid;
  IF IFNULL(p_IsDefaultChecked, 0) = 1 THEN
    SELECT p.ID AS productID, a.ID AS pattributeId, a.Name AS pattributeName, a.DataType AS pdataType, pav.Numeric_Value AS pnumericValue
    FROM core.product p JOIN core.attribute a ON a.ID = v_id
    LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID AND pav.AttributeID = a.ID
    WHERE p.IsDeleted = 0 AND v_id > 0
    ORDER BY p.ID;
    SELECT pav.ProductID AS productID, pav.AttributeID AS pattributeId, pav.Numeric_Value AS pnumericValue, pav.String_Value AS pstringValue
    FROM core.productattributesvalues pav JOIN core.product p ON p.ID = pav.ProductID AND p.IsDeleted = 0
    WHERE FIND_IN_SET(pav.AttributeID, REPLACE(IFNULL(p_UpdRegExAttrId, ''), ' ', '')) > 0
       OR (SELECT a.RegEx FROM core.attribute a WHERE a.ID = v_id) LIKE CONCAT('%[', pav.AttributeID, ']%')
    ORDER BY pav.ProductID, pav.AttributeID;
  END IF;
END //

-- Writes recalculated numeric values: <xml><Product><ID/><AttributeId/><Numeric_Value/></Product>...</xml>.
CREATE OR REPLACE PROCEDURE core.UpdateAttributeNumericValues(p_AttributeDetails LONGTEXT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_AttributeDetails, 'count(/xml/Product)'), 0);
  WHILE i <= n DO
    INSERT INTO core.productattributesvalues (ProductID, AttributeID, Numeric_Value)
    VALUES (CAST(ExtractValue(p_AttributeDetails, CONCAT('/xml/Product[', i, ']/ID')) AS INT),
            CAST(ExtractValue(p_AttributeDetails, CONCAT('/xml/Product[', i, ']/AttributeId')) AS INT),
            CAST(NULLIF(ExtractValue(p_AttributeDetails, CONCAT('/xml/Product[', i, ']/Numeric_Value')), '') AS DECIMAL(18,4)))
    ON DUPLICATE KEY UPDATE Numeric_Value = VALUES(Numeric_Value);
    SET i = i + 1;
  END WHILE;
  SELECT n AS pattributeId;
END //

-- Active status of an attribute.
CREATE OR REPLACE PROCEDURE core.UpdateAttributeIsActive(p_Id INT, p_IsActive TINYINT(1), p_ModifiedBy INT)
BEGIN
  UPDATE core.attribute a SET a.IsActive = IFNULL(p_IsActive, 0), a.ModifiedBy = p_ModifiedBy, a.ModifiedOn = NOW()
  WHERE a.ID = p_Id AND a.IsDelete = 0;
  SELECT IF(ROW_COUNT() > 0, p_Id, 0) AS pattributeId;
END //

-- Deletes an attribute (marked deleted) and takes it out of its groups and categories; returns its id (0: none).
CREATE OR REPLACE PROCEDURE core.DeleteAttribute(p_Attrid INT, p_UserId INT)
BEGIN
  UPDATE core.attribute a SET a.IsDelete = 1, a.ModifiedBy = p_UserId, a.ModifiedOn = NOW() WHERE a.ID = p_Attrid AND a.IsDelete = 0;
  IF ROW_COUNT() > 0 THEN
    DELETE ag FROM core.attributegroup ag WHERE ag.AttributeID = p_Attrid;
    DELETE cav FROM core.categoryattributevalues cav WHERE cav.AttributeID = p_Attrid;
    SELECT p_Attrid AS agid;
  ELSE
    SELECT 0 AS agid;
  END IF;
END //

-- Attributes of a type whose name contains the text, not yet in the group type.
CREATE OR REPLACE PROCEDURE core.SearchAttributes(p_name VARCHAR(200), p_attrigrouptypeid INT, p_TypeID INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, a.AttributeTypeID AS pattributeTypeId,
         a.DataType AS pdataType, a.IsActive AS pisActive, a.IsDefault AS pisDefault, a.IsMandatory AS pisMandatory,
         a.IsSearch AS pisSearchable, a.SortOrder AS psortOrder, a.Unit AS pUnit,
         core.fn_ModifiedUserGroup(IFNULL(a.ModifiedBy, a.CreateBy), p_UserId) AS ModifiedUserGroup
  FROM core.attribute a
  WHERE a.IsDelete = 0 AND a.AttributeTypeID = p_TypeID
    AND (IFNULL(p_name, '') = '' OR a.Name LIKE CONCAT('%', p_name, '%') OR a.DisplayName LIKE CONCAT('%', p_name, '%'))
    AND NOT EXISTS (SELECT 1 FROM core.attributegroup ag WHERE ag.GroupTypeID = p_attrigrouptypeid AND ag.AttributeID = a.ID)
    AND core.fn_GridActive(p_Filter, a.IsActive) AND core.fn_GridCanView(p_Filter, a.CreateBy, p_UserId)
  ORDER BY a.Name;
END //
CREATE OR REPLACE PROCEDURE core.SearchProductAttributes(p_name VARCHAR(200), p_attrigrouptypeid INT, p_attritypeid INT, p_UserId INT,
                                                         p_Filter LONGTEXT, p_Typeid INT)
BEGIN
  CALL core.SearchAttributes(p_name, p_attrigrouptypeid, IFNULL(NULLIF(p_Typeid, 0), IFNULL(NULLIF(p_attritypeid, 0), 1)), p_UserId, p_Filter);
END //
CREATE OR REPLACE PROCEDURE core.SearchCategoryAttributes(p_name VARCHAR(200), p_attrigrouptypeid INT, p_attritypeid INT, p_UserId INT,
                                                          p_Filter LONGTEXT)
BEGIN
  CALL core.SearchAttributes(p_name, p_attrigrouptypeid, 2, p_UserId, p_Filter);
END //
DELIMITER ;
