-- Users and shoppers (one table: an administrator is a user in group 1 or 2), companies, their
-- contacts and addresses, budgets, the login menu, and the shipping and payment method lists
-- (DAL Shopper).
CREATE TABLE IF NOT EXISTS core.users (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200),
  FirstName VARCHAR(100),
  LastName VARCHAR(100),
  EmailID VARCHAR(200) NOT NULL,
  Password VARCHAR(500),
  GroupID INT,
  RoleID INT,
  CompanyID INT,
  DefaultURL VARCHAR(500),
  IsAllowOrderCancel TINYINT(1) NOT NULL DEFAULT 0,
  IsAllowOrderEdit TINYINT(1) NOT NULL DEFAULT 0,
  IsApproved TINYINT(1) NOT NULL DEFAULT 1,
  Type INT NOT NULL DEFAULT 0,
  Persistent INT NOT NULL DEFAULT 0,
  ShipMethod INT,
  WebsiteID INT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_users_email (EmailID)
);
CREATE TABLE IF NOT EXISTS core.usermenus (
  ID INT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  DisplayName VARCHAR(100),
  ParentID INT NOT NULL DEFAULT 0,
  MenuType VARCHAR(50),
  ModuleID INT NOT NULL DEFAULT 1,
  SortOrder INT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS core.companies (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Code VARCHAR(100),
  Website VARCHAR(300),
  IsApproved TINYINT(1) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS core.contacts (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CompanyID INT,
  ShopperID INT,
  Name VARCHAR(200),
  Address VARCHAR(500),
  Address2 VARCHAR(500),
  City VARCHAR(100),
  StateID INT,
  CountryID INT,
  PhoneNumber VARCHAR(50),
  Fax VARCHAR(50),
  ZipCode VARCHAR(20),
  CompanyWebsite VARCHAR(300),
  IsBilling TINYINT(1) NOT NULL DEFAULT 0,
  IsShipping TINYINT(1) NOT NULL DEFAULT 0,
  IsDefault TINYINT(1) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  CompanyName VARCHAR(200)
);
CREATE TABLE IF NOT EXISTS core.budgets (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ShopperID INT NOT NULL,
  PaymentID INT,
  Amount DECIMAL(18,2),
  Period INT,
  Weekly VARCHAR(50), Monthly VARCHAR(50), Quatarly VARCHAR(50), Yearly VARCHAR(50),
  DiscountPercent DECIMAL(18,2),
  CreditMin DECIMAL(18,2), CreditMax DECIMAL(18,2),
  ModifiedBy INT, ModifiedOn DATETIME DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS masters.shippingmethods (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  Value VARCHAR(100),
  IsActive TINYINT(1) NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS masters.paymentmethods (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  IsActive TINYINT(1) NOT NULL DEFAULT 1
);
