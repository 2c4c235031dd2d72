-- Allowed and restricted items of a dealer website (DAL DealerPortal.Product): a rule keeps one
-- item (TypeID 1 product, 2 category, 3 supplier, 4 location, 5 dealer assembly) allowed or
-- restricted for one owner (a customer, else a company, else a customer group; the other two ids
-- 0), and the setting says whether the owner's items of a type form an allowed or a restricted
-- list.
CREATE TABLE IF NOT EXISTS dealer.allowedrestricteditems (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT NOT NULL,
  TypeID INT NOT NULL,
  ItemID INT NOT NULL,
  CustomerID INT NOT NULL DEFAULT 0,
  CustomerGroupID INT NOT NULL DEFAULT 0,
  CompanyID INT NOT NULL DEFAULT 0,
  IsRestricted TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  UNIQUE KEY ux_allowedrestricteditems (WebsiteID, TypeID, ItemID, CustomerID, CustomerGroupID, CompanyID)
);
CREATE TABLE IF NOT EXISTS dealer.allowedrestrictedsetting (
  WebsiteID INT NOT NULL,
  TypeID INT NOT NULL,
  CustomerID INT NOT NULL DEFAULT 0,
  CustomerGroupID INT NOT NULL DEFAULT 0,
  CompanyID INT NOT NULL DEFAULT 0,
  IsAllowed TINYINT(1) NOT NULL DEFAULT 0,
  IsRestricted TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (WebsiteID, TypeID, CustomerID, CustomerGroupID, CompanyID)
);
