-- Assemblies of a dealer website (DAL DealerPortal.Assemblies): a sellable kit with its own item
-- number and price, the categories it is listed in and the products (with quantities) it holds.
CREATE TABLE IF NOT EXISTS dealer.assemblies (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT NOT NULL,
  Name VARCHAR(200),
  ItemNo VARCHAR(100),
  Description TEXT,
  LongDescription LONGTEXT,
  Image1 VARCHAR(1000),
  Image2 VARCHAR(1000),
  Price DECIMAL(18,4) NOT NULL DEFAULT 0,
  IsOverWritePrice TINYINT(1) NOT NULL DEFAULT 0,
  Url VARCHAR(1000),
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_assemblies_website (WebsiteID)
);
CREATE TABLE IF NOT EXISTS dealer.assemblycategories (
  AssemblyID INT NOT NULL,
  CategoryID INT NOT NULL,
  PRIMARY KEY (AssemblyID, CategoryID)
);
CREATE TABLE IF NOT EXISTS dealer.assemblyitems (
  AssemblyID INT NOT NULL,
  ProductID INT NOT NULL,
  Quantity INT NOT NULL DEFAULT 1,
  PRIMARY KEY (AssemblyID, ProductID)
);
