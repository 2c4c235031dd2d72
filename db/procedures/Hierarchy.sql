-- Procedures of DAL Hierarchy (the Hierarchies job). A hierarchy is held by catalogs
-- (core.cataloghierarchy) and places categories (db12's core.categoryrelation). Grids use db10's
-- helpers; XML text goes through db12's core.fn_XmlText and fn_XmlBool; changes go to the audit
-- trail through core.CatalogAudit (Catalog.sql; AuditTypeID 2). A refused save (empty name, or a
-- name another hierarchy has) returns -1 as its id (resultID -1); deletes and status changes
-- return the id, or 0 when there is no such row.
DELIMITER //
-- Hierarchies, one page, the total count, then every hierarchy's catalogs (CatalogID, CatalogName, HierarchyId).
CREATE OR REPLACE PROCEDURE core.GetAllHierarchy(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                 p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT h.ID AS HierarchyId, h.Name AS HierarchyName, h.Description AS Description, h.CreatedBy AS CreatedBy, h.IsActive AS isactive,
      h.AssignedTo AS assignedTo, au.Name AS assignedToName, h.AssignedOn AS assignedOn, h.StatusID AS StatusID, s.Name AS StatusName,
      h.CreatedOn AS HierarchyCreatedOn, cu.Name AS HierarchyCreatedbyName, IFNULL(h.ModifiedBy, h.CreatedBy) AS modifiedby,
      core.fn_ModifiedUserGroup(IFNULL(h.ModifiedBy, h.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.hierarchy h LEFT JOIN core.status s ON s.ID = h.StatusID LEFT JOIN core.users au ON au.ID = h.AssignedTo
     LEFT JOIN core.users cu ON cu.ID = h.CreatedBy
     WHERE h.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, h.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''HierarchyName'', h.Name) AND core.fn_GridFilter(@g_Filter, ''Description'', h.Description)
       AND core.fn_GridFilter(@g_Filter, ''StatusName'', s.Name) AND core.fn_GridCanView(@g_Filter, h.CreatedBy, @g_UserId)',
    'HierarchyId,HierarchyName,Description,isactive,assignedToName,assignedOn,StatusName,HierarchyCreatedOn,HierarchyCreatedbyName',
    p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
  SELECT c.ID AS CatalogID, c.Name AS CatalogName, c.Description AS Description, c.IsActive AS isactive, ch.HierarchyID AS HierarchyId
  FROM core.cataloghierarchy ch JOIN core.catalog c ON c.ID = ch.CatalogID AND c.IsDeleted = 0
  JOIN core.hierarchy h ON h.ID = ch.HierarchyID AND h.IsDeleted = 0
  ORDER BY ch.HierarchyID, c.Name;
END //

-- A hierarchy with its status, then its catalogs.
CREATE OR REPLACE PROCEDURE core.GetHierarchyInformationByID(p_HierarchyId INT, p_userId INT)
BEGIN
  SELECT h.ID AS HierarchyId, h.Name AS HierarchyName, h.Description AS Description, h.CreatedBy AS CreatedBy, h.IsActive AS isactive,
         h.AssignedTo AS assignedTo, au.Name AS assignedToName, h.AssignedOn AS assignedOn, h.IsWorkFlow AS isWorkFlow,
         s.ID AS StatusID, s.Name AS StatusName, s.IsDefault AS IsDefault, s.Comments AS Comments, s.IsOption AS IsOption,
         h.CreatedOn AS HierarchyCreatedOn, IFNULL(h.ModifiedBy, h.CreatedBy) AS modifiedby,
         core.fn_ModifiedUserGroup(IFNULL(h.ModifiedBy, h.CreatedBy), p_userId) AS modifiedUserGroup
  FROM core.hierarchy h LEFT JOIN core.status s ON s.ID = h.StatusID LEFT JOIN core.users au ON au.ID = h.AssignedTo
  WHERE h.ID = p_HierarchyId AND h.IsDeleted = 0;
  SELECT c.ID AS CatalogID, c.Name AS CatalogName, c.Description AS Description, c.Version AS Version, c.IsActive AS isactive,
         ch.HierarchyID AS HierarchyId
  FROM core.cataloghierarchy ch JOIN core.catalog c ON c.ID = ch.CatalogID AND c.IsDeleted = 0
  JOIN core.hierarchy h ON h.ID = ch.HierarchyID AND h.IsDeleted = 0
  WHERE ch.HierarchyID = p_HierarchyId
  ORDER BY c.Name;
END //

-- Saves a hierarchy from <Hierarchy><ID/><Name/><Description/><IsActive/><UserID/><IsWorkFlow/>[<AssignedTo/><Status/>]</Hierarchy>
-- (ID 0: a new one) held by the catalogs listed in <Catalog><ID/></Catalog>...; returns the hierarchy.
CREATE OR REPLACE PROCEDURE core.AddUpdatehierarchy(p_HierarchyDetails LONGTEXT, p_CatalogDetails LONGTEXT, p_userId INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_CatalogDetails, ''), 'count(/Catalog)'), 0);
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_HierarchyDetails, '/Hierarchy/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_HierarchyDetails, '/Hierarchy/Name')));
  DECLARE v_desc TEXT DEFAULT core.fn_XmlText(ExtractValue(p_HierarchyDetails, '/Hierarchy/Description'));
  DECLARE v_active TINYINT(1) DEFAULT core.fn_XmlBool(ExtractValue(p_HierarchyDetails, '/Hierarchy/IsActive'));
  DECLARE v_workflow INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_HierarchyDetails, '/Hierarchy/IsWorkFlow'), '') AS INT), 0);
  DECLARE v_assigned INT DEFAULT CAST(NULLIF(ExtractValue(p_HierarchyDetails, '/Hierarchy/AssignedTo'), '') AS INT);
  DECLARE v_status INT DEFAULT CAST(NULLIF(ExtractValue(p_HierarchyDetails, '/Hierarchy/Status'), '') AS INT);
  DECLARE v_user INT DEFAULT IFNULL(p_userId, CAST(NULLIF(ExtractValue(p_HierarchyDetails, '/Hierarchy/UserID'), '') AS INT));
  DECLARE o_name VARCHAR(200);
  DECLARE o_desc TEXT;
  DECLARE o_active TINYINT(1);
  IF IFNULL(v_name, '') = '' OR EXISTS (SELECT 1 FROM core.hierarchy h WHERE h.Name = v_name AND h.IsDeleted = 0 AND h.ID <> v_id)
     OR (v_id > 0 AND NOT EXISTS (SELECT 1 FROM core.hierarchy h WHERE h.ID = v_id AND h.IsDeleted = 0)) THEN
    SELECT -1 AS HierarchyId, v_name AS HierarchyName, v_desc AS Description, v_user AS CreatedBy, v_active AS isactive, -1 AS resultID;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO core.hierarchy (Name, Description, IsActive, IsWorkFlow, AssignedTo, AssignedOn, StatusID, CreatedBy, CreatedOn)
      VALUES (v_name, v_desc, v_active, v_workflow, IF(v_workflow = 1, v_assigned, NULL),
              IF(v_workflow = 1 AND v_assigned IS NOT NULL, NOW(), NULL),
              IF(v_workflow = 1, IFNULL(v_status, (SELECT s.ID FROM core.status s WHERE s.IsDefault = 1 ORDER BY s.ID LIMIT 1)), NULL),
              v_user, NOW());
      SET v_id = LAST_INSERT_ID();
      CALL core.CatalogAudit(2, v_id, 'Name', NULL, v_name, v_user);
    ELSE
      SELECT h.Name, h.Description, h.IsActive INTO o_name, o_desc, o_active FROM core.hierarchy h WHERE h.ID = v_id;
      UPDATE core.hierarchy h
      SET h.Name = v_name, h.Description = v_desc, h.IsActive = v_active, h.IsWorkFlow = v_workflow,
          h.AssignedOn = IF(v_workflow = 1 AND NOT (h.AssignedTo <=> v_assigned), NOW(), IF(v_workflow = 1, h.AssignedOn, NULL)),
          h.AssignedTo = IF(v_workflow = 1, v_assigned, NULL),
          h.StatusID = IF(v_workflow = 1, IFNULL(v_status, h.StatusID), NULL),
          h.ModifiedBy = v_user, h.ModifiedOn = NOW()
      WHERE h.ID = v_id;
      CALL core.CatalogAudit(2, v_id, 'Name', o_name, v_name, v_user);
      CALL core.CatalogAudit(2, v_id, 'Description', o_desc, v_desc, v_user);
      CALL core.CatalogAudit(2, v_id, 'IsActive', o_active, v_active, v_user);
      DELETE ch FROM core.cataloghierarchy ch WHERE ch.HierarchyID = v_id;
    END IF;
    WHILE i <= n DO
      INSERT IGNORE INTO core.cataloghierarchy (CatalogID, HierarchyID, CreatedBy, CreatedOn)
      SELECT c.ID, v_id, v_user, NOW() FROM core.catalog c
      WHERE c.ID = CAST(NULLIF(ExtractValue(p_CatalogDetails, CONCAT('/Catalog[', i, ']/ID')), '') AS INT) AND c.IsDeleted = 0;
      SET i = i + 1;
    END WHILE;
    SELECT h.ID AS HierarchyId, h.Name AS HierarchyName, h.Description AS Description, h.CreatedBy AS CreatedBy, h.IsActive AS isactive,
           h.AssignedTo AS assignedTo, h.AssignedOn AS assignedOn, h.ID AS resultID, IFNULL(h.ModifiedBy, h.CreatedBy) AS modifiedby
    FROM core.hierarchy h WHERE h.ID = v_id;
  END IF;
END //

-- The audit trail of a hierarchy (0: of every hierarchy), one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetAllHierarchyAuditorial(p_hierarchyid INT, p_userId INT, p_filter LONGTEXT, p_index INT, p_recordperpage INT,
                                                           p_orderby VARCHAR(100), p_direction TINYINT(1))
BEGIN
  CALL core.AuditPage(2, p_hierarchyid, p_userId, p_filter, p_index, p_recordperpage, p_orderby, p_direction);
END //

-- Copies a hierarchy (name "Copy of ...", numbered when taken) with its category placements, held by
-- the catalogs listed in <Catalog><Hierarchy><ID/></Hierarchy>...</Catalog> (none listed: the
-- source's); returns the new id, 0 when there is no such hierarchy.
CREATE OR REPLACE PROCEDURE core.CopyHierarchyToAnotherHierarchy(p_Catalog LONGTEXT, p_HierarchyID INT, p_UserId INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_Catalog, ''), 'count(/Catalog/Hierarchy)'), 0);
  DECLARE v_id INT DEFAULT 0;
  DECLARE v_name VARCHAR(200);
  DECLARE k INT DEFAULT 1;
  SELECT CONCAT('Copy of ', h.Name) INTO v_name FROM core.hierarchy h WHERE h.ID = p_HierarchyID AND h.IsDeleted = 0;
  IF v_name IS NULL THEN
    SELECT 0 AS HierarchyId;
  ELSE
    WHILE EXISTS (SELECT 1 FROM core.hierarchy h WHERE h.IsDeleted = 0
                  AND h.Name = IF(k = 1, v_name, CONCAT(v_name, ' (', k, ')'))) DO
      SET k = k + 1;
    END WHILE;
    INSERT INTO core.hierarchy (Name, Description, IsActive, IsWorkFlow, CreatedBy, CreatedOn)
    SELECT IF(k = 1, v_name, CONCAT(v_name, ' (', k, ')')), h.Description, h.IsActive, 0, p_UserId, NOW()
    FROM core.hierarchy h WHERE h.ID = p_HierarchyID;
    SET v_id = LAST_INSERT_ID();
    INSERT IGNORE INTO core.categoryrelation (HierarchyID, CategoryID, ParentCategoryID, Level, SortOrder, CreatedBy, CreatedOn)
    SELECT v_id, r.CategoryID, r.ParentCategoryID, r.Level, r.SortOrder, p_UserId, NOW()
    FROM core.categoryrelation r WHERE r.HierarchyID = p_HierarchyID;
    IF n = 0 THEN
      INSERT IGNORE INTO core.cataloghierarchy (CatalogID, HierarchyID, CreatedBy, CreatedOn)
      SELECT ch.CatalogID, v_id, p_UserId, NOW() FROM core.cataloghierarchy ch WHERE ch.HierarchyID = p_HierarchyID;
    END IF;
    WHILE i <= n DO
      INSERT IGNORE INTO core.cataloghierarchy (CatalogID, HierarchyID, CreatedBy, CreatedOn)
      SELECT c.ID, v_id, p_UserId, NOW() FROM core.catalog c
      WHERE c.ID = CAST(NULLIF(ExtractValue(p_Catalog, CONCAT('/Catalog/Hierarchy[', i, ']/ID')), '') AS INT) AND c.IsDeleted = 0;
      SET i = i + 1;
    END WHILE;
    CALL core.CatalogAudit(2, v_id, 'Name', NULL, (SELECT h.Name FROM core.hierarchy h WHERE h.ID = v_id), p_UserId);
    SELECT v_id AS HierarchyId;
  END IF;
END //

-- Deletes a hierarchy, its catalog links and its category placements; returns its id, 0 when there is no such hierarchy.
CREATE OR REPLACE PROCEDURE core.DeleteHierarchy(p_HierarchyId INT, p_UserId INT)
BEGIN
  DECLARE v_done INT;
  UPDATE core.hierarchy h SET h.IsDeleted = 1, h.ModifiedBy = p_UserId, h.ModifiedOn = NOW() WHERE h.ID = p_HierarchyId AND h.IsDeleted = 0;
  SET v_done = ROW_COUNT();
  IF v_done > 0 THEN
    DELETE ch FROM core.cataloghierarchy ch WHERE ch.HierarchyID = p_HierarchyId;
    DELETE r FROM core.categoryrelation r WHERE r.HierarchyID = p_HierarchyId;
    CALL core.CatalogAudit(2, p_HierarchyId, 'IsDeleted', '0', '1', p_UserId);
  END IF;
  SELECT IF(v_done > 0, p_HierarchyId, 0) AS HierarchyId;
END //

-- Turns a hierarchy on or off; returns its id, 0 when there is no such hierarchy.
CREATE OR REPLACE PROCEDURE core.UpdateHierarchyIsActiveStatusbyId(p_HierarchyId INT, p_AStatus TINYINT(1), p_UserId INT)
BEGIN
  DECLARE o_active TINYINT(1);
  SELECT h.IsActive INTO o_active FROM core.hierarchy h WHERE h.ID = p_HierarchyId AND h.IsDeleted = 0;
  UPDATE core.hierarchy h SET h.IsActive = IFNULL(p_AStatus, 0), h.ModifiedBy = p_UserId, h.ModifiedOn = NOW()
  WHERE h.ID = p_HierarchyId AND h.IsDeleted = 0;
  IF o_active IS NOT NULL THEN
    CALL core.CatalogAudit(2, p_HierarchyId, 'IsActive', o_active, IFNULL(p_AStatus, 0), p_UserId);
  END IF;
  SELECT IF(o_active IS NULL, 0, p_HierarchyId) AS HierarchyId;
END //

-- Assigns a hierarchy to a user (puts it under workflow); the scalar is its id, 0 when there is no such hierarchy.
CREATE OR REPLACE PROCEDURE core.SaveandUpdateHierarchyStatus(p_HierarchyId INT, p_AssignedBy INT, p_UserId INT)
BEGIN
  DECLARE o_assigned INT;
  DECLARE v_found INT DEFAULT 0;
  SELECT h.AssignedTo, 1 INTO o_assigned, v_found FROM core.hierarchy h WHERE h.ID = p_HierarchyId AND h.IsDeleted = 0;
  UPDATE core.hierarchy h
  SET h.AssignedTo = p_AssignedBy, h.AssignedOn = NOW(), h.IsWorkFlow = 1,
      h.StatusID = IFNULL(h.StatusID, (SELECT s.ID FROM core.status s WHERE s.IsDefault = 1 ORDER BY s.ID LIMIT 1)),
      h.ModifiedBy = p_UserId, h.ModifiedOn = NOW()
  WHERE h.ID = p_HierarchyId AND h.IsDeleted = 0;
  IF v_found = 1 THEN
    CALL core.CatalogAudit(2, p_HierarchyId, 'AssignedTo', o_assigned, p_AssignedBy, p_UserId);
  END IF;
  SELECT IF(v_found = 1, p_HierarchyId, 0) AS HierarchyId;
END //

-- Moves a hierarchy to a status; the scalar is its id, 0 when there is no such hierarchy or status.
CREATE OR REPLACE PROCEDURE core.SaveandUpdateHierarchyStatusbyID(p_HierarchyId INT, p_StatusId INT, p_UserId INT)
BEGIN
  DECLARE o_status INT;
  DECLARE v_found INT DEFAULT 0;
  SELECT h.StatusID, 1 INTO o_status, v_found FROM core.hierarchy h
  WHERE h.ID = p_HierarchyId AND h.IsDeleted = 0 AND EXISTS (SELECT 1 FROM core.status s WHERE s.ID = p_StatusId);
  UPDATE core.hierarchy h SET h.StatusID = p_StatusId, h.ModifiedBy = p_UserId, h.ModifiedOn = NOW()
  WHERE h.ID = p_HierarchyId AND h.IsDeleted = 0 AND v_found = 1;
  IF v_found = 1 THEN
    CALL core.CatalogAudit(2, p_HierarchyId, 'Status', o_status, p_StatusId, p_UserId);
  END IF;
  SELECT IF(v_found = 1, p_HierarchyId, 0) AS HierarchyId;
END //
DELIMITER ;
