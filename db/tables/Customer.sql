-- Customers (DAL Customer): the customer accounts with their name entities (first name, last
-- name... as eseller.customerentitytypes lists them), customer groups and the group each
-- customer is in (eseller.customergroupreference, as the inline SQL of DAL SiteSettings joins
-- them), the customers' and companies' addresses (the companies they belong to are
-- core.companies, in Shopper.sql), and the wish lists (shopping lists) of a customer.
CREATE TABLE IF NOT EXISTS eseller.customers (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  EmailID VARCHAR(200) NOT NULL,
  Password VARCHAR(500),
  CompanyID INT,
  RoleID INT,
  CustomerAccountNo VARCHAR(50),
  SalesmanFirstName VARCHAR(100),
  SalesmanLastName VARCHAR(100),
  BranchLoction VARCHAR(100),
  DefaultLocation INT NOT NULL DEFAULT 0,
  NDTransferLocation INT NOT NULL DEFAULT 0,
  BackUpLocation INT NOT NULL DEFAULT 0,
  IsGuest TINYINT(1) NOT NULL DEFAULT 0,
  IsApproved TINYINT(1) NOT NULL DEFAULT 1,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_customers_email (EmailID)
);
CREATE TABLE IF NOT EXISTS eseller.customerentitytypes (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  DataTypeID INT NOT NULL DEFAULT 1,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS eseller.customerentityvalues (
  CustomerID INT NOT NULL,
  EntityTypeID INT NOT NULL,
  Value VARCHAR(1000),
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (CustomerID, EntityTypeID)
);
CREATE TABLE IF NOT EXISTS eseller.customergroups (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  Description VARCHAR(500),
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS eseller.customergroupreference (
  CustomerID INT NOT NULL PRIMARY KEY,
  CustomerGroupID INT NOT NULL,
  ModifiedBy INT, ModifiedOn DATETIME DEFAULT CURRENT_TIMESTAMP
);
-- Addresses of a customer (CustomerID) or of a company (CompanyID, no CustomerID); orders point
-- at the billing and shipping address they were sent to.
CREATE TABLE IF NOT EXISTS eseller.customeraddresses (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CustomerID INT,
  CompanyID INT,
  CompanyName VARCHAR(200),
  FirstName VARCHAR(100),
  LastName VARCHAR(100),
  Address VARCHAR(500),
  Address2 VARCHAR(500),
  City VARCHAR(100),
  StateID INT,
  CountryID INT,
  PhoneNumber VARCHAR(50),
  Fax VARCHAR(50),
  ZipCode VARCHAR(20),
  NotificationMail VARCHAR(200),
  IsBilling TINYINT(1) NOT NULL DEFAULT 0,
  IsShipping TINYINT(1) NOT NULL DEFAULT 0,
  IsDefault TINYINT(1) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_customeraddresses_customer (CustomerID),
  KEY ix_customeraddresses_company (CompanyID)
);
CREATE TABLE IF NOT EXISTS eseller.wishlists (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  ShopperID INT NOT NULL,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS eseller.wishlistproducts (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  WishListID INT NOT NULL,
  ProductID INT NOT NULL,
  Price DECIMAL(18,4) NOT NULL DEFAULT 0,
  Qty DECIMAL(18,4) NOT NULL DEFAULT 1,
  UomID INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP
);
