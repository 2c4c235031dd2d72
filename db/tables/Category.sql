-- Categories (DAL Category): the categories, where each sits in a hierarchy (under a parent
-- category, or at the top with ParentCategoryID 0), the modules a category is scoped to, its
-- metadata, the values of its category attributes, and the products it holds. Hierarchies are
-- referenced by id only (db13 writes core.hierarchy), users by id (core.users), modules by id
-- (core.modules).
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
-- The table above is the one the RalviVia DAL (ralvi's RalviCategory.sql) defines, and keeps
-- its first placement (ParentCategoryID, CategoryLevel); the admin's columns are added to it
-- whichever file made it.
ALTER TABLE core.category
  ADD COLUMN IF NOT EXISTS PageTitle VARCHAR(500),
  ADD COLUMN IF NOT EXISTS MetaName VARCHAR(500),
  ADD COLUMN IF NOT EXISTS MetaKeywords VARCHAR(1000),
  ADD COLUMN IF NOT EXISTS MetaDescription VARCHAR(2000),
  ADD COLUMN IF NOT EXISTS RootCategory TINYINT(1) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS IsRelated TINYINT(1) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS IsWorkFlow INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS AssignedTo INT,
  ADD COLUMN IF NOT EXISTS AssignedOn DATETIME,
  ADD COLUMN IF NOT EXISTS StatusID INT;
CREATE TABLE IF NOT EXISTS core.categoryrelation (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  HierarchyID INT NOT NULL DEFAULT 0,
  CategoryID INT NOT NULL,
  ParentCategoryID INT NOT NULL DEFAULT 0,
  Level INT NOT NULL DEFAULT 1,
  SortOrder INT NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  UNIQUE KEY ux_categoryrelation (HierarchyID, CategoryID, ParentCategoryID),
  KEY ix_categoryrelation_parent (ParentCategoryID)
);
CREATE TABLE IF NOT EXISTS core.categoryscope (
  CategoryID INT NOT NULL,
  ModuleID INT NOT NULL,
  PRIMARY KEY (CategoryID, ModuleID)
);
CREATE TABLE IF NOT EXISTS core.categorymetadata (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CategoryID INT NOT NULL,
  Name VARCHAR(200),
  Value TEXT,
  KEY ix_categorymetadata_category (CategoryID)
);
CREATE TABLE IF NOT EXISTS core.categoryattributevalues (
  CategoryID INT NOT NULL,
  AttributeID INT NOT NULL,
  String_Value TEXT,
  Numeric_Value VARCHAR(100),
  IsMultiLine TINYINT(1) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  PRIMARY KEY (CategoryID, AttributeID)
);
-- Products, their attribute values and their categories: the RalviVia DAL's definitions
-- (ralvi's RalviCategory.sql), copied verbatim; they hold the columns the inline SQL of DAL
-- Product names.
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
CREATE TABLE IF NOT EXISTS core.productattributesvalues (
  ProductID INT NOT NULL,
  AttributeID INT NOT NULL,
  String_Value VARCHAR(4000),
  Numeric_Value DECIMAL(18,4),
  IsMultiLine TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (ProductID, AttributeID)
);
