-- Storefront search (RalviVia DAL Search): each fresh search a shopper runs.
CREATE TABLE IF NOT EXISTS solr.searchlog (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  SearchText VARCHAR(1000),
  SearchedBy INT,
  FilterQuery VARCHAR(2000),
  SearchedOn DATETIME DEFAULT CURRENT_TIMESTAMP
);
