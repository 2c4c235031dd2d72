-- CMS (DAL CMS): pages and blocks (eseller.cms, TypeID as the caller gives it), the content items
-- of a page or block (eseller.cmscontent: text, image, product or category items), the sliders
-- and posts a page shows (eseller.cmssliders, eseller.cmsposts), menus, forms and the CMS email
-- templates.
CREATE TABLE IF NOT EXISTS eseller.cms (
  ID INT AUTO_INCREMENT PRIMARY KEY,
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
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS eseller.cmscontent (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CMSID INT NOT NULL,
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
CREATE TABLE IF NOT EXISTS eseller.sliders (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Title VARCHAR(500),
  Description TEXT,
  Url VARCHAR(1000),
  Images TEXT,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS eseller.cmssliders (
  CMSID INT NOT NULL,
  SliderID INT NOT NULL,
  PRIMARY KEY (CMSID, SliderID)
);
CREATE TABLE IF NOT EXISTS eseller.cmsposts (
  CMSID INT NOT NULL,
  PostID INT NOT NULL,
  PRIMARY KEY (CMSID, PostID)
);
-- Menus: Type is the menu's type (header, footer...), CMSID the page it opens, ParentID the menu
-- it hangs under (NULL at the top).
CREATE TABLE IF NOT EXISTS eseller.menus (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Title VARCHAR(500) NOT NULL,
  Url VARCHAR(1000),
  CMSID INT,
  ParentID INT,
  Level INT NOT NULL DEFAULT 0,
  Type INT NOT NULL DEFAULT 0,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
-- Forms: TemplateID is the mail template (core.emailtemplates) sent when the form is submitted.
CREATE TABLE IF NOT EXISTS eseller.cmsforms (
  ID INT AUTO_INCREMENT PRIMARY KEY,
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
CREATE TABLE IF NOT EXISTS eseller.cmsemailtemplates (
  ID INT AUTO_INCREMENT PRIMARY KEY,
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
