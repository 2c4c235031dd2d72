-- Procedures of DAL Catalog (the Catalogs job). A catalog holds hierarchies
-- (core.cataloghierarchy); a catalog or hierarchy under workflow (IsWorkFlow 1) is assigned to a
-- user and stands at a status (core.status). Grids use db10's helpers core.GridPage,
-- fn_GridFilter, fn_GridActive, fn_GridCanView, fn_ModifiedUserGroup; XML text goes through
-- db12's core.fn_XmlText and fn_XmlBool. Changes are written to the audit trail (db10's
-- core.audittrail; AuditTypeID 1 catalog, 2 hierarchy). A refused save (empty name, or a name
-- another catalog has) returns -1 as its id; deletes and status changes return the id, or 0
-- when there is no such row.
DELIMITER //
-- One audit row when a column's value changed.
CREATE OR REPLACE PROCEDURE core.CatalogAudit(p_AuditTypeID INT, p_EntityID INT, p_Column VARCHAR(100), p_Old TEXT, p_New TEXT, p_UserId INT)
BEGIN
  IF NOT (p_Old <=> p_New) THEN
    INSERT INTO core.audittrail (AuditTypeID, EntityID, Name, CatalogID, HierarchyID, CatalogName, HierarchyName, ColumnName,
                                 OldValue, NewValue, Status, AssignedUser, AuditGuid, UserID, ChangedOn)
    SELECT p_AuditTypeID, p_EntityID, COALESCE(c.Name, h.Name), IF(p_AuditTypeID = 1, p_EntityID, NULL), IF(p_AuditTypeID = 2, p_EntityID, NULL),
           c.Name, h.Name, p_Column, p_Old, p_New, s.Name, au.Name, UUID(), p_UserId, NOW()
    FROM (SELECT 1 AS one) x
    LEFT JOIN core.catalog c ON p_AuditTypeID = 1 AND c.ID = p_EntityID
    LEFT JOIN core.hierarchy h ON p_AuditTypeID = 2 AND h.ID = p_EntityID
    LEFT JOIN core.status s ON s.ID = COALESCE(c.StatusID, h.StatusID)
    LEFT JOIN core.users au ON au.ID = COALESCE(c.AssignedTo, h.AssignedTo);
  END IF;
END //

-- Catalogs, one page, the total count, then every catalog's hierarchies (HierarchyId, HierarchyName, CatalogID).
CREATE OR REPLACE PROCEDURE core.GetAllCatalog(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                               p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT c.ID AS CatalogID, c.Name AS CatalogName, c.Description AS Description, c.Version AS Version, c.Notes AS Notes,
      c.IsActive AS isactive, c.IsWorkFlow AS isWorkFlow, c.CreatedBy AS CreatedBy, c.AssignedTo AS assignedTo,
      au.Name AS assignedToName, c.AssignedOn AS assignedOn, c.StatusID AS StatusID, s.Name AS StatusName,
      c.CreatedOn AS CreatedOn, c.ModifiedOn AS ModifiedOn, IFNULL(c.ModifiedBy, c.CreatedBy) AS modifiedby,
      core.fn_ModifiedUserGroup(IFNULL(c.ModifiedBy, c.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.catalog c LEFT JOIN core.status s ON s.ID = c.StatusID LEFT JOIN core.users au ON au.ID = c.AssignedTo
     WHERE c.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, c.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''CatalogName'', c.Name) AND core.fn_GridFilter(@g_Filter, ''Description'', c.Description)
       AND core.fn_GridFilter(@g_Filter, ''Version'', c.Version) AND core.fn_GridFilter(@g_Filter, ''StatusName'', s.Name)
       AND core.fn_GridCanView(@g_Filter, c.CreatedBy, @g_UserId)',
    'CatalogID,CatalogName,Description,Version,Notes,isactive,isWorkFlow,assignedToName,StatusName,CreatedOn,ModifiedOn',
    p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
  SELECT h.ID AS HierarchyId, h.Name AS HierarchyName, h.Description AS Description, h.IsActive AS isactive, ch.CatalogID AS CatalogID
  FROM core.cataloghierarchy ch JOIN core.hierarchy h ON h.ID = ch.HierarchyID AND h.IsDeleted = 0
  JOIN core.catalog c ON c.ID = ch.CatalogID AND c.IsDeleted = 0
  ORDER BY ch.CatalogID, h.Name;
END //

-- Saves a catalog from <Catalog><ID/><Name/><Description/><Version/><Note/><UserID/><IsActive/><IsWorkFlow/>
-- [<AssignedTo/><Status/>]</Catalog> (ID 0: a new one) holding the hierarchies listed in
-- <Hierarchy><ID/></Hierarchy>...; returns the catalog.
CREATE OR REPLACE PROCEDURE core.SaveCatalog(p_hierarchyID LONGTEXT, p_catalogDetails LONGTEXT, p_userId INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_hierarchyID, ''), 'count(/Hierarchy)'), 0);
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_catalogDetails, '/Catalog/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_catalogDetails, '/Catalog/Name')));
  DECLARE v_desc TEXT DEFAULT core.fn_XmlText(ExtractValue(p_catalogDetails, '/Catalog/Description'));
  DECLARE v_version VARCHAR(50) DEFAULT core.fn_XmlText(ExtractValue(p_catalogDetails, '/Catalog/Version'));
  DECLARE v_notes TEXT DEFAULT core.fn_XmlText(ExtractValue(p_catalogDetails, '/Catalog/Note'));
  DECLARE v_active TINYINT(1) DEFAULT core.fn_XmlBool(ExtractValue(p_catalogDetails, '/Catalog/IsActive'));
  DECLARE v_workflow INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_catalogDetails, '/Catalog/IsWorkFlow'), '') AS INT), 0);
  DECLARE v_assigned INT DEFAULT CAST(NULLIF(ExtractValue(p_catalogDetails, '/Catalog/AssignedTo'), '') AS INT);
  DECLARE v_status INT DEFAULT CAST(NULLIF(ExtractValue(p_catalogDetails, '/Catalog/Status'), '') AS INT);
  DECLARE v_user INT DEFAULT IFNULL(p_userId, CAST(NULLIF(ExtractValue(p_catalogDetails, '/Catalog/UserID'), '') AS INT));
  DECLARE o_name VARCHAR(200);
  DECLARE o_desc TEXT;
  DECLARE o_active TINYINT(1);
  IF IFNULL(v_name, '') = '' OR EXISTS (SELECT 1 FROM core.catalog c WHERE c.Name = v_name AND c.IsDeleted = 0 AND c.ID <> v_id)
     OR (v_id > 0 AND NOT EXISTS (SELECT 1 FROM core.catalog c WHERE c.ID = v_id AND c.IsDeleted = 0)) THEN
    SELECT -1 AS CatalogID, v_name AS CatalogName, v_desc AS Description, v_version AS Version, v_notes AS Notes,
           v_active AS isactive, v_workflow AS isWorkFlow, v_user AS CreatedBy;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO core.catalog (Name, Description, Version, Notes, IsActive, IsWorkFlow, AssignedTo, AssignedOn, StatusID, CreatedBy, CreatedOn)
      VALUES (v_name, v_desc, v_version, v_notes, v_active, v_workflow, IF(v_workflow = 1, v_assigned, NULL),
              IF(v_workflow = 1 AND v_assigned IS NOT NULL, NOW(), NULL),
              IF(v_workflow = 1, IFNULL(v_status, (SELECT s.ID FROM core.status s WHERE s.IsDefault = 1 ORDER BY s.ID LIMIT 1)), NULL),
              v_user, NOW());
      SET v_id = LAST_INSERT_ID();
      CALL core.CatalogAudit(1, v_id, 'Name', NULL, v_name, v_user);
    ELSE
      SELECT c.Name, c.Description, c.IsActive INTO o_name, o_desc, o_active FROM core.catalog c WHERE c.ID = v_id;
      UPDATE core.catalog c
      SET c.Name = v_name, c.Description = v_desc, c.Version = v_version, c.Notes = v_notes, c.IsActive = v_active,
          c.IsWorkFlow = v_workflow,
          c.AssignedOn = IF(v_workflow = 1 AND NOT (c.AssignedTo <=> v_assigned), NOW(), IF(v_workflow = 1, c.AssignedOn, NULL)),
          c.AssignedTo = IF(v_workflow = 1, v_assigned, NULL),
          c.StatusID = IF(v_workflow = 1, IFNULL(v_status, c.StatusID), NULL),
          c.ModifiedBy = v_user, c.ModifiedOn = NOW()
      WHERE c.ID = v_id;
      CALL core.CatalogAudit(1, v_id, 'Name', o_name, v_name, v_user);
      CALL core.CatalogAudit(1, v_id, 'Description', o_desc, v_desc, v_user);
      CALL core.CatalogAudit(1, v_id, 'IsActive', o_active, v_active, v_user);
      DELETE ch FROM core.cataloghierarchy ch WHERE ch.CatalogID = v_id;
    END IF;
    WHILE i <= n DO
      INSERT IGNORE INTO core.cataloghierarchy (CatalogID, HierarchyID, CreatedBy, CreatedOn)
      SELECT v_id, h.ID, v_user, NOW() FROM core.hierarchy h
      WHERE h.ID = CAST(NULLIF(ExtractValue(p_hierarchyID, CONCAT('/Hierarchy[', i, ']/ID')), '') AS INT) AND h.IsDeleted = 0;
      SET i = i + 1;
    END WHILE;
    SELECT c.ID AS CatalogID, c.Name AS CatalogName, c.Description AS Description, c.Version AS Version, c.Notes AS Notes,
           c.IsActive AS isactive, c.IsWorkFlow AS isWorkFlow, c.CreatedBy AS CreatedBy, c.AssignedTo AS assignedTo,
           c.CreatedOn AS CreatedOn, c.ModifiedOn AS ModifiedOn
    FROM core.catalog c WHERE c.ID = v_id;
  END IF;
END //

-- The hierarchies of a catalog.
CREATE OR REPLACE PROCEDURE core.GetHierarchybyCatalogID(p_CatalogId INT, p_filter LONGTEXT, p_UserId INT)
BEGIN
  SELECT h.ID AS HierarchyId, h.Name AS HierarchyName, h.Description AS Description, h.CreatedBy AS CreatedBy, h.IsActive AS isactive,
         h.AssignedTo AS assignedTo, au.Name AS assignedToName, h.AssignedOn AS assignedOn, ch.CatalogID AS CatalogID,
         IFNULL(h.ModifiedBy, h.CreatedBy) AS modifiedby,
         core.fn_ModifiedUserGroup(IFNULL(h.ModifiedBy, h.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM core.cataloghierarchy ch JOIN core.hierarchy h ON h.ID = ch.HierarchyID AND h.IsDeleted = 0
  LEFT JOIN core.users au ON au.ID = h.AssignedTo
  WHERE ch.CatalogID = p_CatalogId AND core.fn_GridActive(p_filter, h.IsActive)
    AND core.fn_GridFilter(p_filter, 'HierarchyName', h.Name) AND core.fn_GridCanView(p_filter, h.CreatedBy, p_UserId)
  ORDER BY h.Name;
END //

-- Categories placed in a hierarchy whose name holds the text typed.
CREATE OR REPLACE PROCEDURE core.GetCategoryForAutoComplete(p_CategoryName VARCHAR(200), p_HieararchyID INT)
BEGIN
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, MIN(r.Level) AS categoryLevel,
         MIN(r.ParentCategoryID) AS parentCategoryId, c.IsActive AS categoryIsActive
  FROM core.categoryrelation r JOIN core.category c ON c.ID = r.CategoryID AND c.IsDeleted = 0
  WHERE r.HierarchyID = p_HieararchyID AND c.Name LIKE CONCAT('%', IFNULL(p_CategoryName, ''), '%')
  GROUP BY c.ID, c.Name, c.CategoryCode, c.IsActive
  ORDER BY c.Name
  LIMIT 50;
END //

-- Adds a new hierarchy to a catalog; returns its id, or -1 for an empty name or one another hierarchy has.
CREATE OR REPLACE PROCEDURE core.SaveHierarchybyCatalogID(p_CatalogId INT, p_HierarchyName VARCHAR(200), p_HierarchyDes TEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT;
  IF IFNULL(TRIM(p_HierarchyName), '') = '' OR EXISTS (SELECT 1 FROM core.hierarchy h WHERE h.Name = TRIM(p_HierarchyName) AND h.IsDeleted = 0)
     OR NOT EXISTS (SELECT 1 FROM core.catalog c WHERE c.ID = p_CatalogId AND c.IsDeleted = 0) THEN
    SELECT -1 AS HierarchyId;
  ELSE
    INSERT INTO core.hierarchy (Name, Description, CreatedBy, CreatedOn) VALUES (TRIM(p_HierarchyName), p_HierarchyDes, p_UserId, NOW());
    SET v_id = LAST_INSERT_ID();
    INSERT INTO core.cataloghierarchy (CatalogID, HierarchyID, CreatedBy, CreatedOn) VALUES (p_CatalogId, v_id, p_UserId, NOW());
    CALL core.CatalogAudit(2, v_id, 'Name', NULL, TRIM(p_HierarchyName), p_UserId);
    SELECT v_id AS HierarchyId;
  END IF;
END //

-- Categories not placed in the hierarchy.
CREATE OR REPLACE PROCEDURE core.GetDisassociatedCategoryByHierarchyID(p_HierarchyId INT)
BEGIN
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, c.CategoryLevel AS categoryLevel,
         c.ParentCategoryID AS parentCategoryId, c.IsActive AS categoryIsActive
  FROM core.category c
  WHERE c.IsDeleted = 0 AND NOT EXISTS (SELECT 1 FROM core.categoryrelation r WHERE r.CategoryID = c.ID AND r.HierarchyID = p_HierarchyId)
  ORDER BY c.Name;
END //

-- Hierarchies the catalog does not hold.
CREATE OR REPLACE PROCEDURE core.GetDisassociatedHierarchyByCatalogID(p_CatalogId INT)
BEGIN
  SELECT h.ID AS HierarchyId, h.Name AS HierarchyName, h.Description AS Description, h.CreatedBy AS CreatedBy, h.IsActive AS isactive
  FROM core.hierarchy h
  WHERE h.IsDeleted = 0 AND NOT EXISTS (SELECT 1 FROM core.cataloghierarchy ch WHERE ch.HierarchyID = h.ID AND ch.CatalogID = p_CatalogId)
  ORDER BY h.Name;
END //

-- Adds an existing hierarchy to a catalog; returns the hierarchy's id, 0 when either is missing.
CREATE OR REPLACE PROCEDURE core.SaveExistingHierarchy(p_CatalogId INT, p_HierarchyId INT, p_UserId INT)
BEGIN
  INSERT IGNORE INTO core.cataloghierarchy (CatalogID, HierarchyID, CreatedBy, CreatedOn)
  SELECT c.ID, h.ID, p_UserId, NOW() FROM core.catalog c JOIN core.hierarchy h ON h.ID = p_HierarchyId AND h.IsDeleted = 0
  WHERE c.ID = p_CatalogId AND c.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM core.cataloghierarchy ch WHERE ch.CatalogID = p_CatalogId AND ch.HierarchyID = p_HierarchyId),
            p_HierarchyId, 0) AS HierarchyId;
END //

-- The workflow statuses of one list (0: all).
CREATE OR REPLACE PROCEDURE core.GetAllStatus(p_statusOption INT)
BEGIN
  SELECT s.ID AS StatusID, s.Name AS StatusName, s.IsDefault AS IsDefault, s.Comments AS Comments, s.IsOption AS IsOption,
         s.CreatedBy AS CreatedBy, s.CreatedOn AS CreatedOn, s.ModifiedBy AS ModifiedBy, s.ModifiedOn AS ModifiedOn
  FROM core.status s
  WHERE IFNULL(p_statusOption, 0) = 0 OR s.IsOption IN (0, p_statusOption)
  ORDER BY s.SortOrder, s.ID;
END //

-- A catalog with its status, then its hierarchies.
CREATE OR REPLACE PROCEDURE core.GetCatalogInformationbyId(p_CatalogId INT, p_UserId INT)
BEGIN
  SELECT c.ID AS CatalogID, c.Name AS CatalogName, c.Description AS Description, c.Version AS Version, c.Notes AS Notes,
         c.IsActive AS isactive, c.IsWorkFlow AS isWorkFlow, c.CreatedBy AS CreatedBy, c.AssignedTo AS assignedTo,
         au.Name AS assignedToName, c.AssignedOn AS assignedOn, c.CreatedOn AS CreatedOn, c.ModifiedOn AS ModifiedOn,
         s.ID AS StatusID, s.Name AS StatusName, s.IsDefault AS IsDefault, s.Comments AS Comments, s.IsOption AS IsOption,
         core.fn_ModifiedUserGroup(IFNULL(c.ModifiedBy, c.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM core.catalog c LEFT JOIN core.status s ON s.ID = c.StatusID LEFT JOIN core.users au ON au.ID = c.AssignedTo
  WHERE c.ID = p_CatalogId AND c.IsDeleted = 0;
  SELECT h.ID AS HierarchyId, h.Name AS HierarchyName, h.Description AS Description, h.CreatedBy AS CreatedBy, h.IsActive AS isactive,
         h.AssignedTo AS assignedTo, h.AssignedOn AS assignedOn, ch.CatalogID AS CatalogID
  FROM core.cataloghierarchy ch JOIN core.hierarchy h ON h.ID = ch.HierarchyID AND h.IsDeleted = 0
  JOIN core.catalog c ON c.ID = ch.CatalogID AND c.IsDeleted = 0
  WHERE ch.CatalogID = p_CatalogId
  ORDER BY h.Name;
END //

-- Audit trail rows of one audit type and entity (0: all of that type), one page, then the total count.
CREATE OR REPLACE PROCEDURE core.AuditPage(p_AuditTypeID INT, p_EntityID INT, p_UserId INT, p_Filter LONGTEXT, p_PageIndex INT,
                                           p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1))
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId, @g_Key = p_AuditTypeID, @g_Entity = IFNULL(p_EntityID, 0);
  CALL core.GridPage(
    'SELECT a.ID AS audiId, a.CatalogID AS audicatalogid, a.HierarchyID AS audihierarchyid, a.CategoryID AS audicategoryid,
      a.ProductID AS audiproductid, a.AttributeID AS audiattributeid, a.OldValue AS audioldvalue, a.NewValue AS audinewvalue,
      a.ColumnName AS auditColumnName, a.Status AS auditStatus, a.AssignedUser AS auditAssignedUser, a.ChangedOn AS auditChangedTime,
      u.Name AS auditUserName, a.AuditGuid AS auditGuid, a.UserID AS audicreatedby, a.ChangedOn AS audicreatedon, a.Name AS auditName,
      a.HierarchyName AS auditHierarchyName, a.CatalogName AS auditCatalogName, a.UserID AS auditUserId
     FROM core.audittrail a LEFT JOIN core.users u ON u.ID = a.UserID
     WHERE a.AuditTypeID = @g_Key AND (@g_Entity = 0 OR a.EntityID = @g_Entity)
       AND core.fn_GridFilter(@g_Filter, ''auditColumnName'', a.ColumnName) AND core.fn_GridFilter(@g_Filter, ''auditUserName'', u.Name)
       AND core.fn_GridCanView(@g_Filter, a.UserID, @g_UserId)',
    'auditChangedTime,audiId,auditColumnName,audioldvalue,audinewvalue,auditUserName,auditStatus,auditAssignedUser,auditName',
    p_OrderByCol, IFNULL(p_IsAsc, 0), p_PageIndex, p_RecordPerPage);
END //

-- The audit trail of a catalog (0: of every catalog), one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetAllCatalogAuditorial(p_catalogid INT, p_userId INT, p_filter LONGTEXT, p_index INT, p_recordperpage INT,
                                                         p_orderby VARCHAR(100), p_direction TINYINT(1))
BEGIN
  CALL core.AuditPage(1, p_catalogid, p_userId, p_filter, p_index, p_recordperpage, p_orderby, p_direction);
END //

-- Copies a catalog (name "Copy of ...", numbered when taken) holding the hierarchies listed in
-- <Hierarchy><Catalog><ID/></Catalog>...</Hierarchy> (none listed: the source's); returns the new id,
-- 0 when there is no such catalog.
CREATE OR REPLACE PROCEDURE core.CopyCatalogToAnotherCatalog(p_Hierarchy LONGTEXT, p_CatalogID INT, p_UserId INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_Hierarchy, ''), 'count(/Hierarchy/Catalog)'), 0);
  DECLARE v_id INT DEFAULT 0;
  DECLARE v_name VARCHAR(200);
  DECLARE k INT DEFAULT 1;
  SELECT CONCAT('Copy of ', c.Name) INTO v_name FROM core.catalog c WHERE c.ID = p_CatalogID AND c.IsDeleted = 0;
  IF v_name IS NULL THEN
    SELECT 0 AS CatalogID;
  ELSE
    WHILE EXISTS (SELECT 1 FROM core.catalog c WHERE c.IsDeleted = 0
                  AND c.Name = IF(k = 1, v_name, CONCAT(v_name, ' (', k, ')'))) DO
      SET k = k + 1;
    END WHILE;
    INSERT INTO core.catalog (Name, Description, Version, Notes, IsActive, IsWorkFlow, CreatedBy, CreatedOn)
    SELECT IF(k = 1, v_name, CONCAT(v_name, ' (', k, ')')), c.Description, c.Version, c.Notes, c.IsActive, 0, p_UserId, NOW()
    FROM core.catalog c WHERE c.ID = p_CatalogID;
    SET v_id = LAST_INSERT_ID();
    IF n = 0 THEN
      INSERT IGNORE INTO core.cataloghierarchy (CatalogID, HierarchyID, CreatedBy, CreatedOn)
      SELECT v_id, ch.HierarchyID, p_UserId, NOW() FROM core.cataloghierarchy ch WHERE ch.CatalogID = p_CatalogID;
    END IF;
    WHILE i <= n DO
      INSERT IGNORE INTO core.cataloghierarchy (CatalogID, HierarchyID, CreatedBy, CreatedOn)
      SELECT v_id, h.ID, p_UserId, NOW() FROM core.hierarchy h
      WHERE h.ID = CAST(NULLIF(ExtractValue(p_Hierarchy, CONCAT('/Hierarchy/Catalog[', i, ']/ID')), '') AS INT) AND h.IsDeleted = 0;
      SET i = i + 1;
    END WHILE;
    CALL core.CatalogAudit(1, v_id, 'Name', NULL, (SELECT c.Name FROM core.catalog c WHERE c.ID = v_id), p_UserId);
    SELECT v_id AS CatalogID;
  END IF;
END //

-- Deletes a catalog (its hierarchies stay); returns its id, 0 when there is no such catalog.
CREATE OR REPLACE PROCEDURE core.DeleteCatalog(p_CatalogId INT, p_UserId INT)
BEGIN
  DECLARE v_done INT;
  UPDATE core.catalog c SET c.IsDeleted = 1, c.ModifiedBy = p_UserId, c.ModifiedOn = NOW() WHERE c.ID = p_CatalogId AND c.IsDeleted = 0;
  SET v_done = ROW_COUNT();
  IF v_done > 0 THEN
    DELETE ch FROM core.cataloghierarchy ch WHERE ch.CatalogID = p_CatalogId;
    CALL core.CatalogAudit(1, p_CatalogId, 'IsDeleted', '0', '1', p_UserId);
  END IF;
  SELECT IF(v_done > 0, p_CatalogId, 0) AS CatalogID;
END //

-- Turns a catalog on or off; returns its id, 0 when there is no such catalog.
CREATE OR REPLACE PROCEDURE core.UpdateCatalogIsActiveStatusbyId(p_CatalogId INT, p_AStatus TINYINT(1), p_UserId INT)
BEGIN
  DECLARE o_active TINYINT(1);
  SELECT c.IsActive INTO o_active FROM core.catalog c WHERE c.ID = p_CatalogId AND c.IsDeleted = 0;
  UPDATE core.catalog c SET c.IsActive = IFNULL(p_AStatus, 0), c.ModifiedBy = p_UserId, c.ModifiedOn = NOW()
  WHERE c.ID = p_CatalogId AND c.IsDeleted = 0;
  IF o_active IS NOT NULL THEN
    CALL core.CatalogAudit(1, p_CatalogId, 'IsActive', o_active, IFNULL(p_AStatus, 0), p_UserId);
  END IF;
  SELECT IF(o_active IS NULL, 0, p_CatalogId) AS CatalogID;
END //

-- Assigns a catalog to a user (puts it under workflow); the scalar is its id, 0 when there is no such catalog.
CREATE OR REPLACE PROCEDURE core.SaveandUpdateCatalogStatus(p_CatalogId INT, p_AssignedBy INT, p_UserId INT)
BEGIN
  DECLARE o_assigned INT;
  DECLARE v_found INT DEFAULT 0;
  SELECT c.AssignedTo, 1 INTO o_assigned, v_found FROM core.catalog c WHERE c.ID = p_CatalogId AND c.IsDeleted = 0;
  UPDATE core.catalog c
  SET c.AssignedTo = p_AssignedBy, c.AssignedOn = NOW(), c.IsWorkFlow = 1,
      c.StatusID = IFNULL(c.StatusID, (SELECT s.ID FROM core.status s WHERE s.IsDefault = 1 ORDER BY s.ID LIMIT 1)),
      c.ModifiedBy = p_UserId, c.ModifiedOn = NOW()
  WHERE c.ID = p_CatalogId AND c.IsDeleted = 0;
  IF v_found = 1 THEN
    CALL core.CatalogAudit(1, p_CatalogId, 'AssignedTo', o_assigned, p_AssignedBy, p_UserId);
  END IF;
  SELECT IF(v_found = 1, p_CatalogId, 0) AS CatalogID;
END //

-- Moves a catalog to a status; the scalar is its id, 0 when there is no such catalog or status.
CREATE OR REPLACE PROCEDURE core.SaveandUpdateCatalogStatusbyID(p_CatalogId INT, p_StatusId INT, p_UserId INT)
BEGIN
  DECLARE o_status INT;
  DECLARE v_found INT DEFAULT 0;
  SELECT c.StatusID, 1 INTO o_status, v_found FROM core.catalog c
  WHERE c.ID = p_CatalogId AND c.IsDeleted = 0 AND EXISTS (SELECT 1 FROM core.status s WHERE s.ID = p_StatusId);
  UPDATE core.catalog c SET c.StatusID = p_StatusId, c.ModifiedBy = p_UserId, c.ModifiedOn = NOW()
  WHERE c.ID = p_CatalogId AND c.IsDeleted = 0 AND v_found = 1;
  IF v_found = 1 THEN
    CALL core.CatalogAudit(1, p_CatalogId, 'Status', o_status, p_StatusId, p_UserId);
  END IF;
  SELECT IF(v_found = 1, p_CatalogId, 0) AS CatalogID;
END //
DELIMITER ;
