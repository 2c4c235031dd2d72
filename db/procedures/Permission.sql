-- Procedures of DAL Permission. prmvalue is the role's CHMOD value for the permission (three
-- digits view, edit, delete), prmisassociated 1 when the role holds the permission. A save
-- answers the permission's ID, or -1 when the name is empty or another permission has it.
DELIMITER //
CREATE OR REPLACE PROCEDURE core.SavePermission(p_id INT, p_name VARCHAR(100), p_modifiedBy INT, p_createdBy INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(p_id, 0);
  IF TRIM(IFNULL(p_name, '')) = '' OR EXISTS (SELECT 1 FROM core.permissions p WHERE p.Name = TRIM(p_name) AND p.IsDeleted = 0 AND p.ID <> v_id) THEN
    SET v_id = -1;
  ELSEIF v_id = 0 THEN
    INSERT INTO core.permissions (Name, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES (TRIM(p_name), p_createdBy, NOW(), p_modifiedBy, NOW());
    SET v_id = LAST_INSERT_ID();
  ELSE
    UPDATE core.permissions p SET p.Name = TRIM(p_name), p.ModifiedBy = p_modifiedBy, p.ModifiedOn = NOW() WHERE p.ID = v_id;
  END IF;
  SELECT v_id AS prmid;
END //
CREATE OR REPLACE PROCEDURE core.DeletePermission(p_id INT, p_modifiedBy INT)
BEGIN
  UPDATE core.permissions p SET p.IsDeleted = 1, p.ModifiedBy = p_modifiedBy, p.ModifiedOn = NOW() WHERE p.ID = p_id AND p.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_id, 0) AS prmid;
END //
CREATE OR REPLACE PROCEDURE core.ViewPermissions(p_id INT)
BEGIN
  -- Every permission, with what the role (p_id) holds of it.
  SELECT p.ID AS prmid, p.Name AS prmname, p.ModifiedBy AS prmmodifiedby, p.CreatedBy AS prmcreatedby,
         IF(rp.RoleID IS NULL, 0, 1) AS prmisassociated, p.IsActive AS prmisactive, p.CreatedOn AS prmcreatedon,
         p.ModifiedOn AS prmmodifiedon, IFNULL(rp.Value, '000') AS prmvalue, p.DefaultPermissions AS prmdefaultpermissions,
         p_id AS RoleId
  FROM core.permissions p LEFT JOIN core.rolepermissions rp ON rp.PermissionID = p.ID AND rp.RoleID = p_id
  WHERE p.IsDeleted = 0 ORDER BY p.ModuleID, p.Name;
END //
CREATE OR REPLACE PROCEDURE core.ViewPermissionsByRole(p_id INT)
BEGIN
  SELECT p.ID AS prmid, p.Name AS prmname, p.ModifiedBy AS prmmodifiedby, p.CreatedBy AS prmcreatedby,
         1 AS prmisassociated, p.IsActive AS prmisactive, p.CreatedOn AS prmcreatedon, p.ModifiedOn AS prmmodifiedon,
         rp.Value AS prmvalue, p.DefaultPermissions AS prmdefaultpermissions, rp.RoleID AS RoleId
  FROM core.rolepermissions rp JOIN core.permissions p ON p.ID = rp.PermissionID
  WHERE rp.RoleID = p_id AND p.IsDeleted = 0 ORDER BY p.ModuleID, p.Name;
END //
CREATE OR REPLACE PROCEDURE core.GetPermissionByID(p_id INT)
BEGIN
  SELECT p.ID AS prmid, p.Name AS prmname, p.ModifiedBy AS prmmodifiedby, p.CreatedBy AS prmcreatedby,
         p.IsActive AS prmisactive, p.CreatedOn AS prmcreatedon, p.ModifiedOn AS prmmodifiedon,
         p.DefaultPermissions AS prmvalue, p.DefaultPermissions AS prmdefaultpermissions
  FROM core.permissions p WHERE p.ID = p_id AND p.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE core.AssociateDisassociatePermissionAndRole(p_roleid INT, p_permissionid INT, p_value INT)
BEGIN
  -- value 1 gives the role the permission with its default value, 0 takes it away.
  IF IFNULL(p_value, 0) <> 0 THEN
    INSERT IGNORE INTO core.rolepermissions (RoleID, PermissionID, Value, ModifiedOn)
    SELECT p_roleid, p.ID, p.DefaultPermissions, NOW() FROM core.permissions p WHERE p.ID = p_permissionid AND p.IsDeleted = 0;
  ELSE
    DELETE FROM core.rolepermissions WHERE RoleID = p_roleid AND PermissionID = p_permissionid;
  END IF;
  SELECT p_permissionid AS prmid;
END //
CREATE OR REPLACE PROCEDURE core.GetPermissionbyRoleID(p_RoleId INT, p_ModuleId INT, p_SubModuleId INT)
BEGIN
  -- Table 0: the module's permissions with the role's values; table 1: their sub-permissions.
  SELECT p.ID AS prmid, p.Name AS prmname, p.ModifiedBy AS prmmodifiedby, p.CreatedBy AS prmcreatedby,
         IF(rp.RoleID IS NULL, 0, 1) AS prmisassociated, p.IsActive AS prmisactive, p.CreatedOn AS prmcreatedon,
         p.ModifiedOn AS prmmodifiedon, IFNULL(rp.Value, '000') AS prmvalue, p.DefaultPermissions AS prmdefaultpermissions,
         p_RoleId AS RoleId
  FROM core.permissions p LEFT JOIN core.rolepermissions rp ON rp.PermissionID = p.ID AND rp.RoleID = p_RoleId
  WHERE p.IsDeleted = 0 AND (IFNULL(p_ModuleId, 0) = 0 OR p.ModuleID = p_ModuleId)
    AND (IFNULL(p_SubModuleId, 0) = 0 OR p.SubModuleID = p_SubModuleId)
  ORDER BY p.Name;
  SELECT s.ID AS sbprmid, s.Name AS sbprmname, s.IsActive AS sbprmisactive, s.PermissionID AS prmid
  FROM core.subpermissions s JOIN core.permissions p ON p.ID = s.PermissionID
  WHERE p.IsDeleted = 0 AND (IFNULL(p_ModuleId, 0) = 0 OR p.ModuleID = p_ModuleId)
    AND (IFNULL(p_SubModuleId, 0) = 0 OR p.SubModuleID = p_SubModuleId)
  ORDER BY s.PermissionID, s.Name;
END //
CREATE OR REPLACE PROCEDURE core.GetSubPermissionbyID(p_RoleId INT, p_PermissionId INT)
BEGIN
  SELECT s.ID AS sbprmid, s.Name AS sbprmname, s.IsActive AS sbprmisactive, s.PermissionID AS prmid,
         IFNULL(rp.Value, '000') AS prmvalue, p_RoleId AS RoleId
  FROM core.subpermissions s LEFT JOIN core.rolepermissions rp ON rp.PermissionID = s.PermissionID AND rp.RoleID = p_RoleId
  WHERE s.PermissionID = p_PermissionId ORDER BY s.Name;
END //
CREATE OR REPLACE PROCEDURE core.SaveandUpdatePermissionValuebyID(p_PermissionId INT, p_RoleId INT, p_PermissionValue VARCHAR(3), p_UserId INT)
BEGIN
  INSERT INTO core.rolepermissions (RoleID, PermissionID, Value, ModifiedBy, ModifiedOn)
  VALUES (p_RoleId, p_PermissionId, p_PermissionValue, p_UserId, NOW())
  ON DUPLICATE KEY UPDATE Value = p_PermissionValue, ModifiedBy = p_UserId, ModifiedOn = NOW();
  SELECT p_PermissionId AS prmid;
END //
CREATE OR REPLACE PROCEDURE core.GetAllPermissionType()
BEGIN
  SELECT t.ID AS pgtid, t.Name AS pgtname, t.ModuleID AS moduleId FROM core.permissiongrouptypes t ORDER BY t.ModuleID, t.ID;
END //
DELIMITER ;
