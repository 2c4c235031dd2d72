-- Audit trail rows (DAL Audittorial): one changed column of one entity; AuditTypeID is
-- BO.AuditTrailTypes (1 catalog, 2 hierarchy, 3 product, 4 category, ... 12 user group), EntityID
-- the ID of the changed entity.
CREATE TABLE IF NOT EXISTS core.audittrail (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  AuditTypeID INT NOT NULL,
  EntityID INT NOT NULL,
  Name VARCHAR(200),
  CatalogID INT, HierarchyID INT, CategoryID INT, ProductID INT, AttributeID INT,
  HierarchyName VARCHAR(200), CatalogName VARCHAR(200),
  ProductClassID INT, ProductGroupID INT,
  ColumnName VARCHAR(100),
  OldValue TEXT, NewValue TEXT,
  Status VARCHAR(50),
  AssignedUser VARCHAR(200),
  AuditGuid CHAR(36),
  UserID INT,
  ChangedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  KEY ix_audittrail_entity (AuditTypeID, EntityID)
);
-- (an older load may lack the two name columns)
ALTER TABLE core.audittrail ADD COLUMN IF NOT EXISTS HierarchyName VARCHAR(200), ADD COLUMN IF NOT EXISTS CatalogName VARCHAR(200);
