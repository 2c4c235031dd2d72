-- Styles (Type 1) and themes (Type 2) of the web portal (DAL Stylesandthemes); IsSelected marks
-- the one chosen for PortalID.
CREATE TABLE IF NOT EXISTS web.stylesandthemes (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  Type INT NOT NULL,
  Url VARCHAR(500),
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsSelected TINYINT(1) NOT NULL DEFAULT 0,
  PortalID INT NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
