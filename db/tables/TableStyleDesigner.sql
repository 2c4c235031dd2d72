-- Table styles (CSS for printed and exported tables) (DAL TableStyleDesigner).
CREATE TABLE IF NOT EXISTS core.tablestyles (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Style LONGTEXT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDefault TINYINT(1) NOT NULL DEFAULT 0,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
