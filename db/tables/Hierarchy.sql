-- Hierarchies (DAL Hierarchy): the category hierarchies; the categories placed in one are
-- core.categoryrelation's rows of that HierarchyID (db12), the catalogs holding one are
-- core.cataloghierarchy's (Catalog.sql).
CREATE TABLE IF NOT EXISTS core.hierarchy (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Description TEXT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  IsWorkFlow INT NOT NULL DEFAULT 0,
  AssignedTo INT,
  AssignedOn DATETIME,
  StatusID INT,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
