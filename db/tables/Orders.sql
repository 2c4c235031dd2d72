-- Quotes and orders (DAL Orders): a quote with its products (eseller.quotereferenceproducts, as
-- the inline SQL of DAL SiteSettings names it), the customers it was sent to and its comments;
-- an order with its products (eseller.orderreferenceproducts), applied coupons, payment, the
-- billing and shipping address it went to (rows of eseller.customeraddresses), the status list,
-- the status history of quotes and orders, and the tracking numbers of shipped products.
CREATE TABLE IF NOT EXISTS eseller.orderstatus (
  ID INT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  IsDefault TINYINT(1) NOT NULL DEFAULT 0,
  IsOption INT NOT NULL DEFAULT 0,
  Comments VARCHAR(500),
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS eseller.quotes (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200),
  Total DECIMAL(18,4) NOT NULL DEFAULT 0,
  StatusID INT,
  Comments TEXT,
  IsGuest TINYINT(1) NOT NULL DEFAULT 0,
  IsLandavex TINYINT(1) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDelete TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS eseller.quotereferenceproducts (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  QuoteID INT NOT NULL,
  ProductID INT NOT NULL,
  OriginalPrice DECIMAL(18,4) NOT NULL DEFAULT 0,
  CustomPrice DECIMAL(18,4) NOT NULL DEFAULT 0,
  Qty INT NOT NULL DEFAULT 1,
  UomID INT,
  SubTotal DECIMAL(18,4) NOT NULL DEFAULT 0,
  GrandTotal DECIMAL(18,4) NOT NULL DEFAULT 0,
  SpecialNotes TEXT,
  KEY ix_quotereferenceproducts_quote (QuoteID)
);
CREATE TABLE IF NOT EXISTS eseller.quotecustomers (
  QuoteID INT NOT NULL,
  CustomerID INT NOT NULL,
  IsGuest TINYINT(1) NOT NULL DEFAULT 0,
  EmailID VARCHAR(200),
  IsOrderCreated TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (QuoteID, CustomerID)
);
CREATE TABLE IF NOT EXISTS eseller.orders (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CustomerID INT,
  QuoteID INT,
  StatusID INT,
  Discount DECIMAL(18,4) NOT NULL DEFAULT 0,
  Tax DECIMAL(18,4) NOT NULL DEFAULT 0,
  SubTotal DECIMAL(18,4) NOT NULL DEFAULT 0,
  ShippingCharge DECIMAL(18,4) NOT NULL DEFAULT 0,
  HandlingCharge DECIMAL(18,4) NOT NULL DEFAULT 0,
  Total DECIMAL(18,4) NOT NULL DEFAULT 0,
  Comments TEXT,
  DueDate DATETIME,
  ShippingMethodID INT,
  ShippingMethodName VARCHAR(100),
  BillingAddressID INT,
  ShippingAddressID INT,
  IsBillOrShip TINYINT(1) NOT NULL DEFAULT 0,
  IsGuest TINYINT(1) NOT NULL DEFAULT 0,
  IsLandavex TINYINT(1) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDelete TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_orders_customer (CustomerID)
);
CREATE TABLE IF NOT EXISTS eseller.orderreferenceproducts (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  OrderID INT NOT NULL,
  ProductID INT NOT NULL,
  OriginalPrice DECIMAL(18,4) NOT NULL DEFAULT 0,
  CustomPrice DECIMAL(18,4) NOT NULL DEFAULT 0,
  Qty INT NOT NULL DEFAULT 1,
  Uom VARCHAR(50),
  Discount DECIMAL(18,4) NOT NULL DEFAULT 0,
  Tax DECIMAL(18,4) NOT NULL DEFAULT 0,
  SubTotal DECIMAL(18,4) NOT NULL DEFAULT 0,
  GrandTotal DECIMAL(18,4) NOT NULL DEFAULT 0,
  SpecialNotes TEXT,
  KEY ix_orderreferenceproducts_order (OrderID)
);
CREATE TABLE IF NOT EXISTS eseller.orderlocationquantities (
  OrderID INT NOT NULL,
  ProductID INT NOT NULL,
  LocationID INT NOT NULL,
  Quantity INT NOT NULL DEFAULT 0,
  IsQuote TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (OrderID, ProductID, LocationID, IsQuote)
);
CREATE TABLE IF NOT EXISTS eseller.ordercoupons (
  OrderID INT NOT NULL,
  RuleID INT NOT NULL,
  CustomerID INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (OrderID, RuleID)
);
CREATE TABLE IF NOT EXISTS eseller.orderpayments (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  OrderID INT NOT NULL,
  PONumber VARCHAR(100),
  PaymentTypeID INT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  KEY ix_orderpayments_order (OrderID)
);
CREATE TABLE IF NOT EXISTS eseller.orderstatushistory (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  RefID INT NOT NULL,
  IsOrder TINYINT(1) NOT NULL DEFAULT 1,
  StatusID INT NOT NULL,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS eseller.ordertracking (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  OrderID INT NOT NULL,
  ProductID INT NOT NULL,
  ShippingMethodID INT,
  TrackingNo VARCHAR(200),
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  KEY ix_ordertracking_order (OrderID)
);
