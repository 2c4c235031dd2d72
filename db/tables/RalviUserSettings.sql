-- Shopper settings (RalviVia DAL UserSettings): a shopper's contacts are core.contacts rows
-- with the shopper's id (core.contacts as db10's Shopper.sql defines it, copied verbatim: this
-- file loads first), and the storefront's contact form also names the company.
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
  ModifiedBy INT, ModifiedOn DATETIME
);
ALTER TABLE core.contacts
  ADD COLUMN IF NOT EXISTS CompanyName VARCHAR(200);
