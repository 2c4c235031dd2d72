-- Post types (DAL PostType): a post type's layout (HTML) and the controls (fields) its posts
-- fill, each with a default value and an optional template.
CREATE TABLE IF NOT EXISTS eseller.posttypes (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  HTML LONGTEXT,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS eseller.posttypecontrols (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  PostTypeID INT NOT NULL,
  ControlTypeID INT NOT NULL,
  Value TEXT,
  TemplateID INT NOT NULL DEFAULT 0,
  Template LONGTEXT,
  SortOrder INT NOT NULL DEFAULT 0,
  KEY ix_posttypecontrols_type (PostTypeID)
);
