-- The rows a first start needs.
INSERT IGNORE INTO masters.country (ID, Name, Alias, IsDefault) VALUES (1, 'United States', 'US', 1), (2, 'Canada', 'CA', 0);
INSERT IGNORE INTO masters.state (ID, CountryID, Name) VALUES
  (1, 1, 'California'), (2, 1, 'New York'), (3, 1, 'Texas'), (4, 2, 'Ontario'), (5, 2, 'Quebec');
