-- Roles (DAL Role). ParentRoleID is the role whose permission values a new role starts from
-- (BO.Role.Selectedpermisnroleid).
CREATE TABLE IF NOT EXISTS core.roles (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  ParentRoleID INT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
