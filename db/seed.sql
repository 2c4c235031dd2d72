-- The rows a first start needs.
INSERT IGNORE INTO masters.country (ID, Name, Alias, IsDefault) VALUES (1, 'United States', 'US', 1), (2, 'Canada', 'CA', 0);
INSERT IGNORE INTO masters.state (ID, CountryID, Name) VALUES
  (1, 1, 'California'), (2, 1, 'New York'), (3, 1, 'Texas'), (4, 2, 'Ontario'), (5, 2, 'Quebec');
-- Categories and attributes (DAL Category, AttributeGroup): attribute types and data types.
INSERT IGNORE INTO core.attributetype (ID, Name, Code) VALUES (1, 'Product Attribute', 'PA'), (2, 'Category Attribute', 'CA');
INSERT IGNORE INTO core.attributedatatype (ID, Name) VALUES (1, 'Text'), (2, 'Numeric'), (3, 'Image');
