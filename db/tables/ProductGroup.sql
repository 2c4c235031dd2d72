-- Product groups (DAL ProductGroup) and the products in each.
CREATE TABLE IF NOT EXISTS core.productgroup (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Description TEXT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  ERPReferenceSystemID INT, ERPReferenceID INT,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.productgroupproduct (
  ProductGroupID INT NOT NULL,
  ProductID INT NOT NULL,
  PRIMARY KEY (ProductGroupID, ProductID)
);
