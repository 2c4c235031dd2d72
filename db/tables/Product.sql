-- Products (DAL Product): the product, its attribute values and categories (the RalviVia DAL's
-- definitions, with the columns the inline SQL of DAL Product names), and what
-- the product screens keep about a product: its type, attribute presets of the product grid,
-- inventory, related products (core.relatedproducts, as DAL SiteSettings' inline SQL joins it)
-- and their types, reviews, shipping rates per country and state, classes and discount groups
-- with their products, units of measure, meta data (eseller.metadatasettings, MetaType 1), the
-- restricted products and categories of a company or group, allowed and restricted items of a
-- customer, customer group or company (type 1 product, 2 category, 3 supplier, 4 location,
-- 5 assembly), the search keypad buttons, assemblies with their categories and items, and a
-- store front's inventory rules per product. Users, companies, categories, attributes,
-- families, suppliers and store fronts are referenced by id only.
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
  ModifiedBy INT, ModifiedOn DATETIME,
  ProductTypeID INT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS core.productcategory (
  ProductID INT NOT NULL,
  CategoryID INT NOT NULL,
  SortOrder INT NOT NULL DEFAULT 0,
  PRIMARY KEY (ProductID, CategoryID)
);
-- The report module (OutputEntity's ProductCategory) reads only active links; a link is active unless set otherwise.
ALTER TABLE core.productcategory ADD COLUMN IF NOT EXISTS IsActive TINYINT(1) NOT NULL DEFAULT 1;
CREATE TABLE IF NOT EXISTS core.productattributesvalues (
  ProductID INT NOT NULL,
  AttributeID INT NOT NULL,
  String_Value VARCHAR(4000),
  Numeric_Value DECIMAL(18,4),
  IsMultiLine TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (ProductID, AttributeID)
);
CREATE TABLE IF NOT EXISTS core.presetattribute (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.presetattributedetail (
  PresetID INT NOT NULL,
  AttributeID INT NOT NULL,
  SortOrder INT NOT NULL DEFAULT 0,
  PRIMARY KEY (PresetID, AttributeID)
);
CREATE TABLE IF NOT EXISTS core.productinventory (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ProductID INT NOT NULL UNIQUE,
  IsManageStock INT NOT NULL DEFAULT 0,
  IsBackOrder INT NOT NULL DEFAULT 0,
  MaxQtyCart INT NOT NULL DEFAULT 0,
  MinQtyCart INT NOT NULL DEFAULT 0,
  ItemQtyOutofStock INT NOT NULL DEFAULT 0,
  Quantity INT NOT NULL DEFAULT 0,
  IsMultiples TINYINT(1) NOT NULL DEFAULT 0,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.relatedproducttype (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.relatedproducts (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ProductID INT NOT NULL,
  RelatedProductID INT NOT NULL,
  RelatedProductTypeID INT NOT NULL DEFAULT 0,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  UNIQUE KEY ux_relatedproducts (ProductID, RelatedProductID, RelatedProductTypeID)
);
CREATE TABLE IF NOT EXISTS core.productreviews (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ProductID INT NOT NULL,
  ShopperID INT NOT NULL DEFAULT 0,
  ProductRate INT NOT NULL DEFAULT 0,
  Title VARCHAR(500),
  Reviews TEXT,
  IsActive TINYINT(1) NOT NULL DEFAULT 0,
  IsAnonymous TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_productreviews_product (ProductID)
);
CREATE TABLE IF NOT EXISTS core.productshippingrate (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ProductID INT NOT NULL,
  CountryID INT NOT NULL DEFAULT 0,
  PriceType INT NOT NULL DEFAULT 0,
  Rate DECIMAL(18,4) NOT NULL DEFAULT 0,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  KEY ix_productshippingrate_product (ProductID)
);
CREATE TABLE IF NOT EXISTS core.productshippingratestate (
  RateID INT NOT NULL,
  StateID INT NOT NULL,
  PRIMARY KEY (RateID, StateID)
);
CREATE TABLE IF NOT EXISTS core.productclass (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Description TEXT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  ERPReferenceSystemID INT, ERPReferenceID INT,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.productclassproduct (
  ProductClassID INT NOT NULL,
  ProductID INT NOT NULL,
  PRIMARY KEY (ProductClassID, ProductID)
);
CREATE TABLE IF NOT EXISTS core.productdiscountgroup (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Description TEXT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  ERPReferenceSystemID INT, ERPReferenceID INT,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.productdiscountgroupproduct (
  DiscountGroupID INT NOT NULL,
  ProductID INT NOT NULL,
  PRIMARY KEY (DiscountGroupID, ProductID)
);
CREATE TABLE IF NOT EXISTS core.uom (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  IsActive TINYINT(1) NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS core.productuom (
  ProductID INT NOT NULL,
  UOMID INT NOT NULL,
  UnitSize INT NOT NULL DEFAULT 1,
  IsDefault TINYINT(1) NOT NULL DEFAULT 0,
  IsPrimary TINYINT(1) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  UOMRefNumber VARCHAR(100),
  UOMPrice DECIMAL(18,4),
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  PRIMARY KEY (ProductID, UOMID)
);
CREATE TABLE IF NOT EXISTS core.restrictedproductsandcategories (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CompanyID INT NOT NULL DEFAULT 0,
  GroupID INT NOT NULL DEFAULT 0,
  ProductID INT NOT NULL DEFAULT 0,
  CategoryID INT NOT NULL DEFAULT 0,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS core.allowedrestricteditems (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  TypeID INT NOT NULL,
  ItemID INT NOT NULL,
  CustomerID INT NOT NULL DEFAULT 0,
  CustomerGroupID INT NOT NULL DEFAULT 0,
  CompanyID INT NOT NULL DEFAULT 0,
  IsRestricted TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS core.allowedrestrictedsetting (
  TypeID INT NOT NULL,
  CustomerID INT NOT NULL DEFAULT 0,
  CustomerGroupID INT NOT NULL DEFAULT 0,
  CompanyID INT NOT NULL DEFAULT 0,
  IsAllowed TINYINT(1) NOT NULL DEFAULT 0,
  IsRestricted TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (TypeID, CustomerID, CustomerGroupID, CompanyID)
);
-- A keypad button of a product search: the screen it belongs to (TypeName), its caption and
-- the product field it searches (SearchBy: CatalogItemNo, Description, PartNo, Supplier).
CREATE TABLE IF NOT EXISTS core.productsearchsettings (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  TypeName VARCHAR(100) NOT NULL,
  Name VARCHAR(100) NOT NULL,
  SearchBy VARCHAR(100) NOT NULL,
  SearchValue VARCHAR(100),
  SortOrder INT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS eseller.assembly (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  ItemNo VARCHAR(100),
  URL VARCHAR(500),
  ShortDescription VARCHAR(1000),
  Description TEXT,
  LongDescription TEXT,
  Image1 VARCHAR(500), Image2 VARCHAR(500),
  Price DECIMAL(18,4),
  IsOverWritePrice TINYINT(1) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  Createdby INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  Modifiedby INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS eseller.assemblycategory (
  AssemblyID INT NOT NULL,
  CategoryID INT NOT NULL,
  PRIMARY KEY (AssemblyID, CategoryID)
);
CREATE TABLE IF NOT EXISTS eseller.assemblyitem (
  AssemblyID INT NOT NULL,
  ProductID INT NOT NULL,
  Quantity INT NOT NULL DEFAULT 1,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  Price DECIMAL(18,4),
  Createdby INT, Modifiedby INT,
  PRIMARY KEY (AssemblyID, ProductID)
);
CREATE TABLE IF NOT EXISTS eseller.storefrontproductinventory (
  StoreFrontID INT NOT NULL,
  ProductID INT NOT NULL,
  IsManageStock TINYINT(1) NOT NULL DEFAULT 0, IsBackOrder TINYINT(1) NOT NULL DEFAULT 0,
  IsSellable TINYINT(1) NOT NULL DEFAULT 1, IsStockable TINYINT(1) NOT NULL DEFAULT 1,
  IsNP TINYINT(1) NOT NULL DEFAULT 0, NpMessage VARCHAR(500),
  IsCP TINYINT(1) NOT NULL DEFAULT 0, CpMessage VARCHAR(500),
  IsPickUp TINYINT(1) NOT NULL DEFAULT 0, IsDiscontinued TINYINT(1) NOT NULL DEFAULT 0, IsHazmat TINYINT(1) NOT NULL DEFAULT 0,
  ItemQtyOutofStock VARCHAR(20), MaxQtyCart VARCHAR(20), MinQtyCart VARCHAR(20),
  OutofStockMessage VARCHAR(500), IsDisplayOutofStock TINYINT(1) NOT NULL DEFAULT 0,
  Quantity INT NOT NULL DEFAULT 0, IsMultiples TINYINT(1) NOT NULL DEFAULT 0,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  ModifiedBy INT, ModifiedOn DATETIME,
  PRIMARY KEY (StoreFrontID, ProductID)
);
