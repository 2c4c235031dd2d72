-- The rows a first start needs.
INSERT IGNORE INTO masters.country (ID, Name, Alias, IsDefault) VALUES (1, 'United States', 'US', 1), (2, 'Canada', 'CA', 0);
INSERT IGNORE INTO masters.state (ID, CountryID, Name) VALUES
  (1, 1, 'California'), (2, 1, 'New York'), (3, 1, 'Texas'), (4, 2, 'Ontario'), (5, 2, 'Quebec');
-- Products (db11): the search keypad buttons of the product searches, and the units of
-- measure a product can be sold in (no screen adds either).
INSERT IGNORE INTO core.productsearchsettings (ID, TypeName, Name, SearchBy, SearchValue, SortOrder) VALUES
  (1, 'Product', 'Item No', 'CatalogItemNo', '', 1),
  (2, 'Product', 'Description', 'Description', '', 2),
  (3, 'Product', 'Part No', 'PartNo', '', 3),
  (4, 'Product', 'Supplier', 'Supplier', '', 4),
  (5, 'Product', 'Attribute', 'Attribute', '', 5);
INSERT IGNORE INTO core.uom (ID, Name, IsActive) VALUES (1, 'Each', 1), (2, 'Box', 1), (3, 'Case', 1), (4, 'Pack', 1);
