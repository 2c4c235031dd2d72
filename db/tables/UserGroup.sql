-- User groups (DAL UserGroup). Groups 1 and 2 are the master administrators and administrators
-- that the permission recipe (modifiedUserGroup) treats as "admin and master admin".
CREATE TABLE IF NOT EXISTS core.usergroups (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
