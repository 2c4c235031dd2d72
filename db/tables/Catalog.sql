-- Catalogs (DAL Catalog): the catalogs, the hierarchies each catalog holds (core.cataloghierarchy,
-- as the bulk search joins it: CatalogID, HierarchyID) and the workflow statuses a catalog or
-- hierarchy may stand at (core.status). Users are referenced by id (core.users).
CREATE TABLE IF NOT EXISTS core.catalog (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Description TEXT,
  Version VARCHAR(50),
  Notes TEXT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  IsWorkFlow INT NOT NULL DEFAULT 0,
  AssignedTo INT,
  AssignedOn DATETIME,
  StatusID INT,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.cataloghierarchy (
  CatalogID INT NOT NULL,
  HierarchyID INT NOT NULL,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (CatalogID, HierarchyID),
  KEY ix_cataloghierarchy_hierarchy (HierarchyID)
);
-- IsOption: the status list a status belongs to (GetAllStatus's statusOption; 0 every list).
CREATE TABLE IF NOT EXISTS core.status (
  ID INT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  IsDefault TINYINT(1) NOT NULL DEFAULT 0,
  Comments VARCHAR(500),
  IsOption INT NOT NULL DEFAULT 0,
  SortOrder INT NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
