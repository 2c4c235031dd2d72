-- Import log (DAL Import): one row per import process (a sheet of a file), with its settings
-- and counts; the entries of a process (one changed value each) are kept in DynamoDB's
-- Import_log table and the Solr import log core, not here.
CREATE TABLE IF NOT EXISTS logs.importlog (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ProcessID VARCHAR(64) NOT NULL,
  ClientName VARCHAR(200),
  File VARCHAR(500),
  Sheet VARCHAR(200),
  Settings LONGTEXT,
  `RowCount` INT NOT NULL DEFAULT 0,
  InsertedRows INT NOT NULL DEFAULT 0,
  FailedRows INT NOT NULL DEFAULT 0,
  IsRollBack TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedOn DATETIME,
  UNIQUE KEY ux_importlog_process (ProcessID)
);
