-- Attributes (DAL AttributeGroup, Category): attribute types (1 product attributes, 2 category
-- attributes), data types, the attributes with the modules they are scoped to, the attribute
-- group types (of product or category attributes) and the attribute groups (one attribute placed
-- in one group type).
CREATE TABLE IF NOT EXISTS core.attributetype (
  ID INT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  Code VARCHAR(20)
);
CREATE TABLE IF NOT EXISTS core.attributedatatype (
  ID INT PRIMARY KEY,
  Name VARCHAR(50) NOT NULL
);
CREATE TABLE IF NOT EXISTS core.attribute (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  DataType VARCHAR(50) NOT NULL DEFAULT 'varchar',
  AttributeTypeID INT NOT NULL DEFAULT 1,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  DisplayName VARCHAR(200),
  DefaultValue TEXT,
  RegEx TEXT,
  HtmlExpression TEXT,
  Unit VARCHAR(50),
  MetaData TEXT,
  IsMandatory TINYINT(1) NOT NULL DEFAULT 0,
  IsDefault TINYINT(1) NOT NULL DEFAULT 0,
  IsSearch TINYINT(1) NOT NULL DEFAULT 0,
  IsMultiLineChecked TINYINT(1) NOT NULL DEFAULT 0,
  IsDelete TINYINT(1) NOT NULL DEFAULT 0,
  CreateBy INT,
  CreateOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT,
  ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.attributescope (
  AttributeID INT NOT NULL,
  ModuleID INT NOT NULL,
  PRIMARY KEY (AttributeID, ModuleID)
);
CREATE TABLE IF NOT EXISTS core.attributegrouptype (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Description TEXT,
  AttributeTypeID INT NOT NULL DEFAULT 1,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.attributegroup (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  GroupTypeID INT NOT NULL,
  AttributeID INT NOT NULL,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  UNIQUE KEY ux_attributegroup (GroupTypeID, AttributeID)
);
