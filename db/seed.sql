-- The rows a first start needs.
INSERT IGNORE INTO masters.country (ID, Name, Alias, IsDefault) VALUES (1, 'United States', 'US', 1), (2, 'Canada', 'CA', 0);
INSERT IGNORE INTO masters.state (ID, CountryID, Name) VALUES
  (1, 1, 'California'), (2, 1, 'New York'), (3, 1, 'Texas'), (4, 2, 'Ontario'), (5, 2, 'Quebec');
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
-- port 587, no SSL).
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
