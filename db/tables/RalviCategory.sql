-- Categories, products, their attribute values and price rules (RalviVia DAL Category).
CREATE TABLE IF NOT EXISTS core.category (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  CategoryCode VARCHAR(50),
  ParentCategoryID INT NOT NULL DEFAULT 0,
  CategoryLevel INT NOT NULL DEFAULT 1,
  ImagePath VARCHAR(500),
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.product (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CatalogItemNo VARCHAR(100) NOT NULL,
  Description VARCHAR(1000),
  ShortDescription VARCHAR(500),
  ERPReferenceId VARCHAR(50),
  DefaultPrice DECIMAL(18,4) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.productcategory (
  ProductID INT NOT NULL,
  CategoryID INT NOT NULL,
  SortOrder INT NOT NULL DEFAULT 0,
  PRIMARY KEY (ProductID, CategoryID)
);
CREATE TABLE IF NOT EXISTS core.attribute (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  DataType VARCHAR(50) NOT NULL DEFAULT 'varchar',
  AttributeTypeID INT NOT NULL DEFAULT 1,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS core.productattributesvalues (
  ProductID INT NOT NULL,
  AttributeID INT NOT NULL,
  String_Value VARCHAR(4000),
  Numeric_Value DECIMAL(18,4),
  IsMultiLine TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (ProductID, AttributeID)
);
-- A price rule marks a product's ERP price up or down, by a flat amount or a percentage.
CREATE TABLE IF NOT EXISTS core.pricesetting (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Value INT NOT NULL DEFAULT 0,
  IsPercentage TINYINT(1) NOT NULL DEFAULT 0,
  IsMarkedDown TINYINT(1) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS core.pricesettingproduct (
  PriceSettingID INT NOT NULL,
  ProductID INT NOT NULL,
  PRIMARY KEY (PriceSettingID, ProductID)
);
