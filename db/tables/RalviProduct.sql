-- Storefront products (RalviVia DAL Product): a shopper's cart lines (shopper = core.users id).
-- The related products, product inventory and restricted products and categories the storefront
-- procedures read are defined in Product.sql.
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
