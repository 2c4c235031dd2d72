-- Search index upkeep (DAL Solr): when each product was last handed to the search index
-- (IsNew 1 when it was first indexed by the create call, 0 after an update).
CREATE TABLE IF NOT EXISTS eseller.solrindex (
  ProductID INT PRIMARY KEY,
  IsNew TINYINT(1) NOT NULL DEFAULT 1,
  IndexedOn DATETIME DEFAULT CURRENT_TIMESTAMP
);
