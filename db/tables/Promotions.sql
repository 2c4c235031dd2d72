-- Promotions (DAL Promotions): sales rules of rule type 1 (catalog price rules) and 2 (shopping
-- cart price rules), each with one action, the customer groups it applies to and its
-- conditions; the action types and condition fields of each rule type and the operators
-- (condition types) a condition field offers.
CREATE TABLE IF NOT EXISTS eseller.salesrules (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  RuleTypeID INT NOT NULL,
  Name VARCHAR(200) NOT NULL,
  Description TEXT,
  CouponCode VARCHAR(100),
  UsesPerCoupon VARCHAR(20),
  UsesPerCustomer VARCHAR(20),
  FromDate DATETIME,
  ToDate DATETIME,
  OtherCondition VARCHAR(200),
  OtherConditionValue TINYINT(1) NOT NULL DEFAULT 0,
  Priority INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDelete TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS eseller.actiontypes (
  ID INT PRIMARY KEY,
  RuleTypeID INT NOT NULL,
  Name VARCHAR(200) NOT NULL
);
CREATE TABLE IF NOT EXISTS eseller.salesruleactions (
  RuleID INT NOT NULL PRIMARY KEY,
  ActionTypeID INT NOT NULL,
  DiscountAmount DECIMAL(18,4) NOT NULL DEFAULT 0,
  MaximumQty VARCHAR(20),
  DiscountQty VARCHAR(20),
  StopRulesProcessing TINYINT(1) NOT NULL DEFAULT 0,
  FreeShip TINYINT(1) NOT NULL DEFAULT 0,
  ApplytoShipping TINYINT(1) NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS eseller.salesrulecustomergroups (
  RuleID INT NOT NULL,
  CustomerGroupID INT NOT NULL,
  PRIMARY KEY (RuleID, CustomerGroupID)
);
CREATE TABLE IF NOT EXISTS eseller.promotionconditionfields (
  ID INT PRIMARY KEY,
  RuleTypeID INT NOT NULL,
  Name VARCHAR(100) NOT NULL,
  Code VARCHAR(50),
  IsDecimal TINYINT(1) NOT NULL DEFAULT 0,
  DataType INT NOT NULL DEFAULT 3,
  Priority INT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS eseller.conditiontypes (
  ID INT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  Code VARCHAR(10) NOT NULL
);
CREATE TABLE IF NOT EXISTS eseller.conditionfieldtypes (
  FieldID INT NOT NULL,
  ConditionTypeID INT NOT NULL,
  PRIMARY KEY (FieldID, ConditionTypeID)
);
CREATE TABLE IF NOT EXISTS eseller.salesruleconditions (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  RuleID INT NOT NULL,
  FieldID INT NOT NULL,
  AttributeID INT NOT NULL DEFAULT 0,
  ConditionTypeID INT NOT NULL,
  Value VARCHAR(1000),
  Priority INT NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_salesruleconditions_rule (RuleID)
);
