-- Dealer CMS (DAL DealerPortal.CMS), per website: pages (dealer.cms, TypeID as the caller gives
-- it), the blocks of a page (dealer.cmscontent: text, image, product or category items), the
-- sliders and posts a page shows, menus, forms and the e-mail templates.
CREATE TABLE IF NOT EXISTS dealer.cms (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT NOT NULL,
  TypeID INT NOT NULL,
  Name VARCHAR(200),
  ContentTypeID INT NOT NULL DEFAULT 0,
  DataTypeID INT NOT NULL DEFAULT 0,
  Title VARCHAR(500) NOT NULL,
  Url VARCHAR(1000),
  Value LONGTEXT,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_cms_website (WebsiteID, TypeID)
);
CREATE TABLE IF NOT EXISTS dealer.cmscontent (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CMSID INT NOT NULL,
  WebsiteID INT NOT NULL,
  Title VARCHAR(500),
  Description TEXT,
  Url VARCHAR(1000),
  Images TEXT,
  ProductID INT,
  CategoryID INT,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_cmscontent_cms (CMSID)
);
CREATE TABLE IF NOT EXISTS dealer.cmssliders (
  CMSID INT NOT NULL,
  SliderID INT NOT NULL,
  PRIMARY KEY (CMSID, SliderID)
);
CREATE TABLE IF NOT EXISTS dealer.cmsposts (
  CMSID INT NOT NULL,
  PostID INT NOT NULL,
  PRIMARY KEY (CMSID, PostID)
);
-- Menus: Type is the menu's type (header, footer...), CMSID the page it opens, ParentID the menu
-- it hangs under (0 at the top).
CREATE TABLE IF NOT EXISTS dealer.menus (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT NOT NULL,
  Title VARCHAR(500) NOT NULL,
  Url VARCHAR(1000),
  CMSID INT,
  ParentID INT NOT NULL DEFAULT 0,
  Level INT NOT NULL DEFAULT 0,
  Type INT NOT NULL DEFAULT 0,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_menus_website (WebsiteID, Type)
);
-- Forms: TemplateID is the mail template sent when the form is submitted.
CREATE TABLE IF NOT EXISTS dealer.cmsforms (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT NOT NULL,
  Title VARCHAR(500) NOT NULL,
  Description TEXT,
  SendMail VARCHAR(500),
  Message TEXT,
  HTML LONGTEXT,
  TemplateID INT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS dealer.cmsemailtemplates (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  WebsiteID INT NOT NULL,
  Name VARCHAR(200) NOT NULL,
  Title VARCHAR(500),
  Value LONGTEXT,
  Template INT NOT NULL DEFAULT 0,
  TemplateTypeID INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
