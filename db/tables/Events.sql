-- A user's calendar events (DAL Events).
CREATE TABLE IF NOT EXISTS eseller.events (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  UserID INT NOT NULL,
  Title VARCHAR(200),
  Place VARCHAR(200),
  Description TEXT,
  StartDateTime DATETIME,
  EndDateTime DATETIME,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedOn DATETIME
);
