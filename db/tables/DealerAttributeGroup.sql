-- Web attribute groups of a dealer website (DAL DealerPortal.AttributeGroup): the group types
-- a website shows on its product pages, and the attributes placed in each (one row per attribute).
CREATE TABLE IF NOT EXISTS dealer.webattributegrouptypes (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT NOT NULL,
  Name VARCHAR(200) NOT NULL,
  Description TEXT,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_webattributegrouptypes_website (WebsiteID)
);
CREATE TABLE IF NOT EXISTS dealer.webattributegroups (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  GroupTypeID INT NOT NULL,
  WebsiteID INT NOT NULL,
  AttributeID INT NOT NULL,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  UNIQUE KEY ux_webattributegroups (GroupTypeID, AttributeID)
);
