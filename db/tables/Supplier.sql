-- Suppliers (DAL Supplier): the suppliers with their contact address, the stock locations, and
-- which supplier delivers which product at which location with its part number and UPC
-- (core.productsupplierlocation, as the inline SQL of DAL SiteSettings and the bulk search join
-- it: ProductID, SupplierID, LocationID, PartNo).
CREATE TABLE IF NOT EXISTS core.supplier (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  DisplayName VARCHAR(200),
  Comment TEXT,
  AddressInfo VARCHAR(500),
  CountryID INT,
  StateID INT,
  City VARCHAR(100),
  ZipCode VARCHAR(20),
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.location (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  City VARCHAR(100),
  State VARCHAR(100),
  IsRestricted TINYINT(1) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS core.productsupplierlocation (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ProductID INT NOT NULL,
  SupplierID INT NOT NULL,
  LocationID INT NOT NULL DEFAULT 0,
  PartNo VARCHAR(100),
  UpcCode VARCHAR(100),
  IsPrimary TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  UNIQUE KEY ux_productsupplierlocation (ProductID, SupplierID, LocationID),
  KEY ix_productsupplierlocation_supplier (SupplierID)
);
