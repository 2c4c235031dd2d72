-- The rows a first start needs.
-- United States is country 234, the country 005's Customer and DealerPortal Customers write for every customer
-- address; a database seeded before with it as country 1 has it and its states moved to 234.
UPDATE masters.state s JOIN masters.country c ON c.ID = s.CountryID AND c.ID = 1 AND c.Alias = 'US' SET s.CountryID = 234;
UPDATE masters.country SET ID = 234 WHERE ID = 1 AND Alias = 'US';
INSERT IGNORE INTO masters.country (ID, Name, Alias, IsDefault) VALUES (234, 'United States', 'US', 1), (2, 'Canada', 'CA', 0);
INSERT IGNORE INTO masters.state (ID, CountryID, Name) VALUES
  (1, 234, 'California'), (2, 234, 'New York'), (3, 234, 'Texas'), (4, 2, 'Ontario'), (5, 2, 'Quebec');
-- Users, groups, roles, modules and permissions the login reads (DAL Shopper, Role, Permission,
-- UserGroup). Administrator login: admin@renrebex.local / Admin@123. The stored password is
-- P21_EncryptDecrypt.EncryptString("Admin@123") under appSetting P21EncryptionKey
-- "renrebex-p21-key" (AES-CBC, key SHA-256 and IV MD5 of the key text, Base64).
INSERT IGNORE INTO core.usergroups (ID, Name, CreatedBy) VALUES (1, 'Master Admin', 1), (2, 'Admin', 1), (3, 'Shoppers', 1);
INSERT IGNORE INTO core.roles (ID, Name, CreatedBy) VALUES (1, 'Administrator', 1);
INSERT IGNORE INTO core.users (ID, Name, FirstName, LastName, EmailID, Password, GroupID, RoleID, IsApproved, CreatedBy) VALUES
  (1, 'Administrator', 'Site', 'Administrator', 'admin@renrebex.local', '5peAVBfmOl4NGBByVIAEIA==', 1, 1, 1, 1);
INSERT IGNORE INTO core.modules (ID, Name) VALUES (1, 'B2B Central'), (2, 'Output'), (3, 'Dealer Portal'), (4, 'Boost'), (5, 'App');
INSERT IGNORE INTO core.permissions (ID, Name, ModuleID, CreatedBy) VALUES
  (1, 'Products', 1, 1), (2, 'Categories', 1, 1), (3, 'Attributes', 1, 1), (4, 'Catalogs', 1, 1), (5, 'Hierarchies', 1, 1),
  (6, 'Families', 1, 1), (7, 'Suppliers', 1, 1), (8, 'Customers', 1, 1), (9, 'Orders', 1, 1), (10, 'Promotions', 1, 1),
  (11, 'CMS', 1, 1), (12, 'Import and Export', 1, 1), (13, 'Users', 1, 1), (14, 'User Groups', 1, 1), (15, 'Roles', 1, 1),
  (16, 'Permissions', 1, 1), (17, 'Site Settings', 1, 1), (18, 'Styles and Themes', 1, 1), (19, 'Audit Trail', 1, 1),
  (20, 'Reports', 2, 1), (21, 'Dealer Portal', 3, 1);
INSERT IGNORE INTO core.rolepermissions (RoleID, PermissionID, Value, ModifiedBy) SELECT 1, p.ID, '777', 1 FROM core.permissions p WHERE p.ID <= 21;
INSERT IGNORE INTO core.permissiongrouptypes (ID, ModuleID, Name) VALUES (0, 1, 'Attribute'), (1, 1, 'Catalog'), (2, 1, 'Hierarchy'), (3, 1, 'Category'), (4, 1, 'Product');
INSERT IGNORE INTO core.usermenus (ID, Name, DisplayName, ParentID, MenuType, ModuleID, SortOrder) VALUES
  (1, 'Dashboard', 'Dashboard', 0, 'Admin', 1, 1), (2, 'Products', 'Products', 0, 'Admin', 1, 2),
  (3, 'Customers', 'Customers', 0, 'Admin', 1, 3), (4, 'Orders', 'Orders', 0, 'Admin', 1, 4),
  (5, 'Settings', 'Settings', 0, 'Admin', 1, 5), (6, 'Users', 'Users', 5, 'Admin', 1, 6),
  (7, 'Roles', 'Roles', 5, 'Admin', 1, 7), (8, 'Reports', 'Reports', 0, 'Admin', 2, 8);
INSERT IGNORE INTO masters.shippingmethods (ID, Name, Value) VALUES (1, 'Ground', 'GROUND'), (2, 'Next Day Air', 'NEXTDAY');
INSERT IGNORE INTO masters.paymentmethods (ID, Name) VALUES (1, 'Credit Card'), (2, 'Purchase Order');
-- Site settings the business layer reads by name (DAL SiteSettings; each must exist, the readers
-- take FirstOrDefault().Value). Mail goes to the local SMTP sink on 127.0.0.1 (the code fixes
-- port 587; SSL only with a site setting "Smtp Enable Ssl" of True, which the seed leaves out).
INSERT IGNORE INTO eseller.sitesettinggrouptypes (ID, Name, Description, SortOrder, CreatedBy) VALUES
  (1, 'General', 'Site addresses and switches', 1, 1), (2, 'Store', 'Store name and contacts', 2, 1), (3, 'Mail', 'Outgoing mail', 3, 1);
INSERT IGNORE INTO eseller.sitesettingentity (GroupID, Name, Value, SortOrder, CreatedBy) VALUES
  (1, 'Site Url', 'http://127.0.0.1:8080', 1, 1), (1, 'SSL Url', 'http://127.0.0.1:8080', 2, 1),
  (1, 'Admin Site Url', 'http://127.0.0.1:8080', 3, 1), (1, 'Image Server Url', 'http://127.0.0.1:8080/images', 4, 1),
  (1, 'No Image Url', 'http://127.0.0.1:8080/images/noImageAvailable.jpg', 5, 1), (1, 'Login Url', 'http://127.0.0.1:8080/login', 6, 1),
  (1, 'My Account Url', 'http://127.0.0.1:8080/account', 7, 1), (1, 'LogoName', 'logo.png', 8, 1),
  (1, 'IsEnableLandavexFunctinality', 'False', 9, 1), (1, 'IsEnableNabcoFunctinality', 'False', 10, 1),
  (1, 'IsP21PriceEnable', 'False', 11, 1),
  (2, 'Store Name', 'RenreBex Store', 1, 1), (2, 'Store Email', 'store@renrebex.local', 2, 1), (2, 'Store Phone', '555-0100', 3, 1),
  (3, 'Send Email', 'True', 1, 1), (3, 'Smtp Server', '127.0.0.1', 2, 1), (3, 'Smtp Username', 'renrebex', 3, 1),
  (3, 'Smtp Password', 'renrebex', 4, 1), (3, 'Registration', 'registration@renrebex.local', 5, 1),
  (3, 'Sales', 'sales@renrebex.local', 6, 1), (3, 'Contact', 'contact@renrebex.local', 7, 1);
-- Styles (Type 1) and themes (Type 2) of the portal, one of each chosen (DAL Stylesandthemes).
INSERT IGNORE INTO web.stylesandthemes (ID, Name, Type, Url, IsSelected, PortalID, CreatedBy) VALUES
  (1, 'Default', 1, '/Content/styles/default.css', 1, 1, 1), (2, 'Compact', 1, '/Content/styles/compact.css', 0, 1, 1),
  (3, 'Light', 2, '/Content/themes/light.css', 1, 1, 1), (4, 'Dark', 2, '/Content/themes/dark.css', 0, 1, 1);
-- Dashboard tiles (DAL CommonClass); a tile counts its table once that table exists.
INSERT IGNORE INTO core.dashboarditems (ID, Name, SourceTable) VALUES
  (1, 'Users', 'core.users'), (2, 'User Groups', 'core.usergroups'), (3, 'Roles', 'core.roles'),
  (4, 'Products', 'core.product'), (5, 'Customers', 'eseller.customers'), (6, 'Store Fronts', 'eseller.storefronts');
INSERT IGNORE INTO eseller.sitesettingentity (GroupID, Name, Value, SortOrder, CreatedBy) VALUES (2, 'Show Product Price', 'True', 4, 1);
-- Categories and attributes (DAL Category, AttributeGroup): attribute types and data types.
INSERT IGNORE INTO core.attributetype (ID, Name, Code) VALUES (1, 'Product Attribute', 'PA'), (2, 'Category Attribute', 'CA');
INSERT IGNORE INTO core.attributedatatype (ID, Name) VALUES (1, 'Text'), (2, 'Numeric'), (3, 'Image');
-- Catalogs, hierarchies, suppliers (db13): the workflow statuses a catalog or hierarchy can stand
-- at (Draft the default), and a stock location for product suppliers.
INSERT IGNORE INTO core.status (ID, Name, IsDefault, IsOption, SortOrder) VALUES
  (1, 'Draft', 1, 0, 1), (2, 'In Review', 0, 0, 2), (3, 'Approved', 0, 0, 3), (4, 'Rejected', 0, 0, 4), (5, 'Published', 0, 0, 5);
INSERT IGNORE INTO core.location (ID, Name) VALUES (1, 'Main warehouse');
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
-- Products (db11): the search keypad buttons of the product searches, and the units of
-- measure a product can be sold in (no screen adds either).
INSERT IGNORE INTO core.productsearchsettings (ID, TypeName, Name, SearchBy, SearchValue, SortOrder) VALUES
  (1, 'Product', 'Item No', 'CatalogItemNo', '', 1),
  (2, 'Product', 'Description', 'Description', '', 2),
  (3, 'Product', 'Part No', 'PartNo', '', 3),
  (4, 'Product', 'Supplier', 'Supplier', '', 4),
  (5, 'Product', 'Attribute', 'Attribute', '', 5);
INSERT IGNORE INTO core.uom (ID, Name, IsActive) VALUES (1, 'Each', 1), (2, 'Box', 1), (3, 'Case', 1), (4, 'Pack', 1);

-- Customers (BLL Customer.UpdateCustomerIsActiveStatus): the e-mail templates of an activated and a
-- deactivated account (CMS, Razor over BO.EmailModel) and the settings that name them by ID.
INSERT INTO eseller.cmsemailtemplates (Name, Title, Value, Template, TemplateTypeID, IsActive, CreatedBy)
SELECT v.Name, v.Title, v.Value, 0, 0, 1, 1
FROM (SELECT 'Account Activated' AS Name, 'Your @Model.StoreName account is active' AS Title,
             '<p>Hello @Model.Name, your account @Model.UserName is active: @Model.LoginUrl</p>' AS Value
      UNION ALL SELECT 'Account Deactivated', 'Your @Model.StoreName account is deactivated',
             '<p>Hello @Model.Name, your account @Model.UserName is deactivated. @Model.Phone</p>') v
WHERE NOT EXISTS (SELECT 1 FROM eseller.cmsemailtemplates t WHERE t.Name = v.Name AND t.IsDeleted = 0);
INSERT IGNORE INTO eseller.sitesettingentity (GroupID, Name, Value, SortOrder, CreatedBy)
SELECT 3, CONCAT(t.Name, ' Template'), t.ID, 8, 1 FROM eseller.cmsemailtemplates t
WHERE t.Name IN ('Account Activated', 'Account Deactivated') AND t.IsDeleted = 0;
-- The report module's settings (output.configuration, read by name by BLL Output's
-- LoadOutputConfig): files go to the S3 bucket renrebex-reports on the local S3 server (moto,
-- which start.sh starts and gives the bucket), under Reports/Input, Reports/Input/ProductGrouping
-- and Reports/Output. FOP's folders name where Apache FOP would be; this machine has none.
INSERT IGNORE INTO output.configuration (Name, Value, IsActive) VALUES
  ('FOPCMDWORKINGDIRECTORY', 'C:\\fop', 1), ('FOPPATH', 'C:\\fop', 1),
  ('AWSACCESSKEY', 'local', 1), ('AWSSECRETKEY', 'local', 1), ('AWSREGIONNAME', 'us-east-1', 1),
  ('AWSURL', 'http://127.0.0.1:5000/renrebex-reports/', 1), ('AWSBUCKET', 'renrebex-reports', 1), ('AWSDELIMITER', '/', 1),
  ('AWSREPORTSFOLDER', 'Reports', 1), ('AWSINPUTFOLDER', 'Input', 1), ('AWSOUTPUTFOLDER', 'Output', 1),
  ('AWSPRODUCTGROUPINGFOLDER', 'ProductGrouping', 1), ('PDFPAGEWIDTH', '8.5in', 1), ('PDFPAGEHEIGHT', '11in', 1),
  ('PDFIMAGEWIDTH', '1.5in', 1), ('PDFIMAGEHEIGHT', '1.5in', 1);
