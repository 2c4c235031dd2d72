-- The rows a first start needs.
INSERT IGNORE INTO masters.country (ID, Name, Alias, IsDefault) VALUES (1, 'United States', 'US', 1), (2, 'Canada', 'CA', 0);
INSERT IGNORE INTO masters.state (ID, CountryID, Name) VALUES
  (1, 1, 'California'), (2, 1, 'New York'), (3, 1, 'Texas'), (4, 2, 'Ontario'), (5, 2, 'Quebec');
-- Customers, orders and promotions (DAL Customer, Orders, Promotions): the customer name
-- entities (BO CustomerSettings: First Name 3, Last Name 4), a default customer group, the quote
-- and order statuses, the action types of catalog (rule type 1) and shopping cart (2) rules as
-- BLL Orders and 010 Coupons switch on them, the condition fields they evaluate by name, the
-- operators (condition types) by the code they compare, and which field offers which operator.
-- DealerName is the ERP dealer the order screens read from the site settings (added once).
INSERT IGNORE INTO eseller.customerentitytypes (ID, Name, DataTypeID, SortOrder) VALUES
  (1, 'Title', 1, 1), (2, 'Name', 1, 2), (3, 'First Name', 1, 3), (4, 'Last Name', 1, 4), (5, 'Phone', 1, 5);
INSERT IGNORE INTO eseller.customergroups (ID, Name, Description, CreatedBy) VALUES (1, 'General', 'Customers without another group', 1);
INSERT IGNORE INTO eseller.orderstatus (ID, Name, IsDefault, IsOption) VALUES
  (1, 'Pending', 1, 0), (2, 'Processing', 0, 0), (3, 'Shipped', 0, 0), (4, 'Completed', 0, 0), (5, 'Cancelled', 0, 1);
INSERT IGNORE INTO eseller.actiontypes (ID, RuleTypeID, Name) VALUES
  (1, 1, 'By percentage of the original price'), (2, 1, 'By fixed amount'),
  (5, 2, 'Percent of product price discount for whole cart'), (6, 2, 'Fixed amount discount'),
  (7, 2, 'Fixed amount discount for whole cart'), (8, 2, 'Buy X get Y free (discount amount is Y)'),
  (9, 2, 'Percentage of the highest priced item'), (10, 2, 'Free shipping for whole cart'),
  (11, 2, 'Free shipping only on selected products'), (13, 2, 'Percentage of selected items');
INSERT IGNORE INTO eseller.conditiontypes (ID, Name, Code) VALUES
  (1, 'is', '=='), (2, 'is not', '!='), (3, 'greater than', '>'), (4, 'equals or greater than', '>='),
  (5, 'less than', '<'), (6, 'equals or less than', '<='), (7, 'is one of', '{}'), (8, 'is not one of', '!{}');
INSERT IGNORE INTO eseller.promotionconditionfields (ID, RuleTypeID, Name, Code, IsDecimal, DataType, Priority) VALUES
  (1, 1, 'Category', 'category', 0, 3, 1), (2, 1, 'Item No', 'itemno', 0, 3, 2), (3, 1, 'Attributes', 'attributes', 0, 3, 3),
  (11, 2, 'Category', 'category', 0, 3, 1), (12, 2, 'Item No', 'itemno', 0, 3, 2), (13, 2, 'Attributes', 'attributes', 0, 3, 3),
  (14, 2, 'Customer First Order', 'firstorder', 0, 1, 4), (15, 2, 'Price in Cart', 'price', 1, 5, 5),
  (16, 2, 'Quantity in Cart', 'quantity', 0, 5, 6), (17, 2, 'Shipping Postcode', 'postcode', 0, 3, 7),
  (18, 2, 'Shipping State', 'state', 0, 3, 8), (19, 2, 'Shipping Country', 'country', 0, 3, 9);
INSERT IGNORE INTO eseller.conditionfieldtypes (FieldID, ConditionTypeID)
  SELECT f.ID, t.ID FROM eseller.promotionconditionfields f JOIN eseller.conditiontypes t
  ON (f.Name IN ('Category', 'Item No', 'Shipping Postcode', 'Shipping State', 'Shipping Country') AND t.Code IN ('==', '!=', '{}', '!{}'))
  OR (f.Name IN ('Price in Cart', 'Quantity in Cart') AND t.Code IN ('==', '!=', '>', '>=', '<', '<='))
  OR (f.Name = 'Attributes') OR (f.Name = 'Customer First Order' AND t.Code = '==');
DELIMITER //
BEGIN NOT ATOMIC
  IF EXISTS (SELECT 1 FROM information_schema.TABLES t WHERE t.TABLE_SCHEMA = 'eseller' AND t.TABLE_NAME = 'sitesettingentity') THEN
    INSERT INTO eseller.sitesettingentity (GroupID, Name, Value, SortOrder, CreatedBy)
    SELECT 1, 'DealerName', 'RenreBex', 12, 1 FROM DUAL
    WHERE NOT EXISTS (SELECT 1 FROM eseller.sitesettingentity s WHERE s.Name = 'DealerName');
  END IF;
END //
DELIMITER ;
