-- ERP data sync (DAL DealerPortal.DataSync): the ERP (P21) items as the sync receives them
-- (item_test, the table the BLL's generated statements fill from P21's inv_mast), the state of the
-- last run (p21_sync_status, Sync_Id 1), the Solr documents staged for the index (solrtemporary),
-- and the categorized products each dealer website offers after a sync.
CREATE TABLE IF NOT EXISTS core.item_test (
  inv_mast_uid INT PRIMARY KEY,
  item_id VARCHAR(100) NOT NULL,
  item_desc VARCHAR(1000),
  extended_desc TEXT,
  delete_flag CHAR(1) NOT NULL DEFAULT 'N',
  inactive CHAR(1) NOT NULL DEFAULT 'N'
);
CREATE TABLE IF NOT EXISTS core.p21_sync_status (
  Sync_Id INT PRIMARY KEY,
  sync_status INT NOT NULL DEFAULT 0,
  sync_message VARCHAR(500),
  startdate DATETIME,
  EndDate DATETIME
);
CREATE TABLE IF NOT EXISTS core.solrtemporary (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Data LONGTEXT,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS dealer.websitecategoryitems (
  WebsiteID INT NOT NULL,
  CategoryID INT NOT NULL,
  ProductID INT NOT NULL,
  PRIMARY KEY (WebsiteID, CategoryID, ProductID)
);
