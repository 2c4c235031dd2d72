-- Homepage slider banners of a dealer website (DAL DealerPortal.Slider).
CREATE TABLE IF NOT EXISTS dealer.sliders (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT NOT NULL,
  Title VARCHAR(500),
  Description TEXT,
  Url VARCHAR(1000),
  Images TEXT,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_sliders_website (WebsiteID)
);
