-- Dashboard tiles (DAL CommonClass): each item counts the rows of one table (schema.table, read
-- only when that table exists); a user's chosen tiles and their positions.
CREATE TABLE IF NOT EXISTS core.dashboarditems (
  ID INT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  SourceTable VARCHAR(100) NOT NULL,
  IsActive TINYINT(1) NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS core.userdashboard (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  UserID INT NOT NULL,
  ItemID INT NOT NULL,
  Position INT NOT NULL DEFAULT 0,
  UNIQUE KEY ux_userdashboard (UserID, ItemID)
);
