-- Price rules (RalviVia DAL Category); categories, products, attributes and attribute values are
-- defined in Category.sql, Product.sql and AttributeGroup.sql.
-- A price rule marks a product's ERP price up or down, by a flat amount or a percentage.
CREATE TABLE IF NOT EXISTS core.pricesetting (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Value INT NOT NULL DEFAULT 0,
  IsPercentage TINYINT(1) NOT NULL DEFAULT 0,
  IsMarkedDown TINYINT(1) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS core.pricesettingproduct (
  PriceSettingID INT NOT NULL,
  ProductID INT NOT NULL,
  PRIMARY KEY (PriceSettingID, ProductID)
);
