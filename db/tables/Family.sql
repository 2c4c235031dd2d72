-- Product families (DAL Family): the families, the product attributes each family groups
-- (core.familyattribute) and the products of a family (core.productfamily, as the bulk search
-- joins it: ProductID, FamilyID).
CREATE TABLE IF NOT EXISTS core.family (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Description TEXT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.familyattribute (
  FamilyID INT NOT NULL,
  AttributeID INT NOT NULL,
  SortOrder INT NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (FamilyID, AttributeID)
);
CREATE TABLE IF NOT EXISTS core.productfamily (
  ProductID INT NOT NULL,
  FamilyID INT NOT NULL,
  PRIMARY KEY (ProductID, FamilyID),
  KEY ix_productfamily_family (FamilyID)
);
