-- Dealer websites (DAL DealerPortal.Website): the websites, the user groups each one serves, its
-- own values of the site settings (ConfigID is the eseller.sitesettingentity the value belongs to)
-- and the countries it has switched on or off (TypeID as the caller gives it).
CREATE TABLE IF NOT EXISTS dealer.websites (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Description TEXT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS dealer.websiteusergroups (
  WebsiteID INT NOT NULL,
  UserGroupID INT NOT NULL,
  PRIMARY KEY (WebsiteID, UserGroupID)
);
CREATE TABLE IF NOT EXISTS dealer.websitesitesettings (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT NOT NULL,
  ConfigID INT NOT NULL,
  DataTypeID INT NOT NULL DEFAULT 1,
  Value TEXT,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  UNIQUE KEY ux_websitesitesettings (WebsiteID, ConfigID)
);
CREATE TABLE IF NOT EXISTS dealer.websitecountries (
  WebsiteID INT NOT NULL,
  CountryID INT NOT NULL,
  TypeID INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  ModifiedBy INT, ModifiedOn DATETIME,
  PRIMARY KEY (WebsiteID, CountryID)
);
