-- Procedures of DAL Role. A save answers the role's ID, or -1 when the name is empty or another
-- role already has it.
DELIMITER //
CREATE OR REPLACE PROCEDURE core.SaveRole(p_id INT, p_name VARCHAR(100), p_modifiedBy INT, p_createdBy INT, p_SelectedRoleId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(p_id, 0);
  IF TRIM(IFNULL(p_name, '')) = '' OR EXISTS (SELECT 1 FROM core.roles r WHERE r.Name = TRIM(p_name) AND r.IsDeleted = 0 AND r.ID <> v_id) THEN
    SET v_id = -1;
  ELSEIF v_id = 0 THEN
    INSERT INTO core.roles (Name, ParentRoleID, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (TRIM(p_name), NULLIF(p_SelectedRoleId, 0), p_createdBy, NOW(), p_modifiedBy, NOW());
    SET v_id = LAST_INSERT_ID();
    -- A new role starts from the permission values of the role picked as its model.
    INSERT INTO core.rolepermissions (RoleID, PermissionID, Value, ModifiedBy, ModifiedOn)
    SELECT v_id, rp.PermissionID, rp.Value, p_createdBy, NOW() FROM core.rolepermissions rp WHERE rp.RoleID = p_SelectedRoleId;
  ELSE
    UPDATE core.roles r SET r.Name = TRIM(p_name), r.ParentRoleID = IFNULL(NULLIF(p_SelectedRoleId, 0), r.ParentRoleID),
           r.ModifiedBy = p_modifiedBy, r.ModifiedOn = NOW()
    WHERE r.ID = v_id;
  END IF;
  SELECT v_id AS RoleId;
END //
CREATE OR REPLACE PROCEDURE core.DeleteRole(p_id INT, p_modifiedBy INT)
BEGIN
  UPDATE core.roles r SET r.IsDeleted = 1, r.ModifiedBy = p_modifiedBy, r.ModifiedOn = NOW() WHERE r.ID = p_id AND r.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_id, 0) AS RoleId;
END //
CREATE OR REPLACE PROCEDURE core.SearchRoles(p_name VARCHAR(100), p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SELECT r.ID AS RoleId, r.Name AS RoleName, r.ModifiedBy AS RoleModifiedByID, r.CreatedBy AS RoleCreatedByID,
         r.IsActive AS RoleIsActive, r.CreatedOn AS RoleCreatedOn, r.ModifiedOn AS RoleModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(r.ModifiedBy, r.CreatedBy), p_UserId) AS modifiedUserGroup,
         r.ParentRoleID AS Selectedpermisnroleid
  FROM core.roles r
  WHERE r.IsDeleted = 0 AND (IFNULL(p_name, '') = '' OR r.Name LIKE CONCAT('%', p_name, '%'))
    AND core.fn_GridActive(p_Filter, r.IsActive) AND core.fn_GridFilter(p_Filter, 'RoleName', r.Name)
    AND core.fn_GridCanView(p_Filter, r.CreatedBy, p_UserId)
  ORDER BY r.Name;
END //
CREATE OR REPLACE PROCEDURE core.GetRoleByID(p_id INT, p_UserId INT)
BEGIN
  SELECT r.ID AS RoleId, r.Name AS RoleName, r.ModifiedBy AS RoleModifiedByID, r.CreatedBy AS RoleCreatedByID,
         r.IsActive AS RoleIsActive, r.CreatedOn AS RoleCreatedOn, r.ModifiedOn AS RoleModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(r.ModifiedBy, r.CreatedBy), p_UserId) AS modifiedUserGroup,
         r.ParentRoleID AS Selectedpermisnroleid
  FROM core.roles r WHERE r.ID = p_id AND r.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE core.GetAllRoles(p_Filter LONGTEXT, p_UserId INT)
BEGIN
  SELECT r.ID AS RoleId, r.Name AS RoleName, r.ModifiedBy AS RoleModifiedByID, r.CreatedBy AS RoleCreatedByID,
         r.IsActive AS RoleIsActive, r.CreatedOn AS RoleCreatedOn, r.ModifiedOn AS RoleModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(r.ModifiedBy, r.CreatedBy), p_UserId) AS modifiedUserGroup,
         r.ParentRoleID AS Selectedpermisnroleid
  FROM core.roles r
  WHERE r.IsDeleted = 0 AND core.fn_GridActive(p_Filter, r.IsActive) AND core.fn_GridFilter(p_Filter, 'RoleName', r.Name)
    AND core.fn_GridCanView(p_Filter, r.CreatedBy, p_UserId)
  ORDER BY r.Name;
END //
CREATE OR REPLACE PROCEDURE core.GetPermissionGroupTypeByModuleID(p_moduleID INT)
BEGIN
  SELECT t.ID AS pgtid, t.Name AS pgtname FROM core.permissiongrouptypes t
  WHERE t.ModuleID = p_moduleID OR IFNULL(p_moduleID, 0) = 0 ORDER BY t.ID;
END //
DELIMITER ;
