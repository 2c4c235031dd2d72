-- Help tours (DAL Help): tours, their steps, and the tour a shopper is following (by GUID).
CREATE TABLE IF NOT EXISTS help.tours (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Url VARCHAR(500),
  IsActive TINYINT(1) NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS help.tourcontents (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  TourID INT NOT NULL,
  StepID INT NOT NULL DEFAULT 1,
  ElementID VARCHAR(200),
  Content TEXT,
  TargetElement VARCHAR(200),
  TargetEvent VARCHAR(50)
);
CREATE TABLE IF NOT EXISTS help.shoppertours (
  TourGuid VARCHAR(64) PRIMARY KEY,
  ShopperID INT,
  TourID INT NOT NULL,
  StepID INT NOT NULL DEFAULT 0,
  StartedOn DATETIME DEFAULT CURRENT_TIMESTAMP
);
