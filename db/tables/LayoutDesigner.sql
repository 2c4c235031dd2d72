-- Table layouts (for products or categories) with their style, and their super (grouping) and
-- merged columns (DAL LayoutDesigner).
CREATE TABLE IF NOT EXISTS core.tablelayouts (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Layout LONGTEXT,
  IsCategory TINYINT(1) NOT NULL DEFAULT 0,
  StyleID INT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.layoutsupercolumns (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  LayoutID INT NOT NULL,
  Name VARCHAR(200) NOT NULL,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  ModifiedBy INT, ModifiedOn DATETIME DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS core.layoutmergecolumns (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  LayoutID INT NOT NULL,
  Name VARCHAR(200) NOT NULL,
  ModifiedBy INT, ModifiedOn DATETIME DEFAULT CURRENT_TIMESTAMP
);
