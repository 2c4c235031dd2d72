-- Site settings (DAL SiteSettings): setting groups, the settings (name and value; ConfigID is the
-- setting's own ID), product and category meta data, and store fronts with their inventory rules
-- and product quantities.
CREATE TABLE IF NOT EXISTS eseller.sitesettinggrouptypes (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  Description VARCHAR(500),
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS eseller.sitesettingentity (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  GroupID INT NOT NULL DEFAULT 1,
  Name VARCHAR(100) NOT NULL,
  Value TEXT,
  DataTypeID INT NOT NULL DEFAULT 1,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  UNIQUE KEY ux_sitesettingentity_name (Name)
);
-- MetaType 0 global, 1 product, 2 category; MetaID the product or category (0 for global).
CREATE TABLE IF NOT EXISTS eseller.metadatasettings (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  MetaType INT NOT NULL DEFAULT 0,
  MetaID INT NOT NULL DEFAULT 0,
  Name VARCHAR(200) NOT NULL,
  Value TEXT,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS eseller.storefronts (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  ContactName VARCHAR(200), Email VARCHAR(200), Website VARCHAR(300),
  Address VARCHAR(500), City VARCHAR(100), StateID INT, CountryID INT,
  ZipCode VARCHAR(20), Phone VARCHAR(50), Fax VARCHAR(50),
  ErpReferenceSystemId INT, ErpRefID INT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS eseller.storefrontinventory (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  StoreFrontID INT NOT NULL UNIQUE,
  IsManageStock TINYINT(1) NOT NULL DEFAULT 0, IsBackOrder TINYINT(1) NOT NULL DEFAULT 0,
  IsSellable TINYINT(1) NOT NULL DEFAULT 1, IsStockable TINYINT(1) NOT NULL DEFAULT 1,
  IsNP TINYINT(1) NOT NULL DEFAULT 0, NpMessage VARCHAR(500),
  IsCP TINYINT(1) NOT NULL DEFAULT 0, CpMessage VARCHAR(500),
  IsPickUp TINYINT(1) NOT NULL DEFAULT 0, IsDiscontinued TINYINT(1) NOT NULL DEFAULT 0, IsHazmat TINYINT(1) NOT NULL DEFAULT 0,
  MinQtyInCart VARCHAR(20), MaxQtyInCart VARCHAR(20), ItemQtyOutofStock VARCHAR(20),
  OutofStockMessage VARCHAR(500), IsDisplayOutofStock TINYINT(1) NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS eseller.storeproductinventory (
  StoreFrontID INT NOT NULL,
  ProductID INT NOT NULL,
  Quantity INT NOT NULL DEFAULT 0,
  ModifiedBy INT, ModifiedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (StoreFrontID, ProductID)
);
