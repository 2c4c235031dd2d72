-- Storefront products (RalviVia DAL Product): a shopper's cart lines (shopper = core.users id),
-- and, copied verbatim from /work/wt/db11 (DAL Product) because the storefront procedures read
-- them, the related products, the product inventory and the products and categories restricted
-- for a company or user group.
CREATE TABLE IF NOT EXISTS eseller.shoppercart (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ShopperID INT NOT NULL,
  ProductID INT NOT NULL,
  P21ReferenceProductID VARCHAR(50),
  Price DECIMAL(18,4) NOT NULL DEFAULT 0,
  UomID INT NOT NULL DEFAULT 0,
  Qty INT NOT NULL DEFAULT 1,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedOn DATETIME,
  KEY ix_shoppercart_shopper (ShopperID)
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
CREATE TABLE IF NOT EXISTS core.restrictedproductsandcategories (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CompanyID INT NOT NULL DEFAULT 0,
  GroupID INT NOT NULL DEFAULT 0,
  ProductID INT NOT NULL DEFAULT 0,
  CategoryID INT NOT NULL DEFAULT 0,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP
);
