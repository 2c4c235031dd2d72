-- Categories (DAL Category): the categories, where each sits in a hierarchy (under a parent
-- category, or at the top with ParentCategoryID 0), the modules a category is scoped to, its
-- metadata and the values of its category attributes (the products it holds are
-- core.productcategory, in Product.sql). Hierarchies are referenced by id only (db13 writes
-- core.hierarchy), users by id (core.users), modules by id (core.modules).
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
  ModifiedBy INT, ModifiedOn DATETIME,
  PageTitle VARCHAR(500),
  MetaName VARCHAR(500),
  MetaKeywords VARCHAR(1000),
  MetaDescription VARCHAR(2000),
  RootCategory TINYINT(1) NOT NULL DEFAULT 0,
  IsRelated TINYINT(1) NOT NULL DEFAULT 0,
  IsWorkFlow INT NOT NULL DEFAULT 0,
  AssignedTo INT,
  AssignedOn DATETIME,
  StatusID INT
);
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
