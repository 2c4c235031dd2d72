-- The rows a first start needs.
INSERT IGNORE INTO masters.country (ID, Name, Alias, IsDefault) VALUES (1, 'United States', 'US', 1), (2, 'Canada', 'CA', 0);
INSERT IGNORE INTO masters.state (ID, CountryID, Name) VALUES
  (1, 1, 'California'), (2, 1, 'New York'), (3, 1, 'Texas'), (4, 2, 'Ontario'), (5, 2, 'Quebec');
-- Catalogs, hierarchies, suppliers (db13): the workflow statuses a catalog or hierarchy can stand
-- at (Draft the default), and a stock location for product suppliers.
INSERT IGNORE INTO core.status (ID, Name, IsDefault, IsOption, SortOrder) VALUES
  (1, 'Draft', 1, 0, 1), (2, 'In Review', 0, 0, 2), (3, 'Approved', 0, 0, 3), (4, 'Rejected', 0, 0, 4), (5, 'Published', 0, 0, 5);
INSERT IGNORE INTO core.location (ID, Name) VALUES (1, 'Main warehouse');
