-- Modules, permissions, their sub-permissions and permission group types, and the value
-- (three CHMOD digits: view, edit, delete; bits 1 self and groups, 2 admin and master admin,
-- 4 others) each role holds for a permission (DAL Permission).
CREATE TABLE IF NOT EXISTS core.modules (
  ID INT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  IsActive TINYINT(1) NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS core.permissions (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  ModuleID INT NOT NULL DEFAULT 1,
  SubModuleID INT NOT NULL DEFAULT 0,
  DefaultPermissions VARCHAR(3) NOT NULL DEFAULT '777',
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.rolepermissions (
  RoleID INT NOT NULL,
  PermissionID INT NOT NULL,
  Value VARCHAR(3) NOT NULL DEFAULT '000',
  ModifiedBy INT, ModifiedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (RoleID, PermissionID)
);
CREATE TABLE IF NOT EXISTS core.subpermissions (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  PermissionID INT NOT NULL,
  Name VARCHAR(100) NOT NULL,
  IsActive TINYINT(1) NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS core.permissiongrouptypes (
  ID INT PRIMARY KEY,
  ModuleID INT NOT NULL,
  Name VARCHAR(100) NOT NULL
);
