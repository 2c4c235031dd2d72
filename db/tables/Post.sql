-- Posts (DAL Post): a post of a post type and the value it gives each of the type's controls.
CREATE TABLE IF NOT EXISTS eseller.posts (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  PostTypeID INT NOT NULL,
  Name VARCHAR(500) NOT NULL,
  StatusID INT NOT NULL DEFAULT 0,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_posts_type (PostTypeID)
);
CREATE TABLE IF NOT EXISTS eseller.postcontrolvalues (
  PostID INT NOT NULL,
  ControlTypeID INT NOT NULL,
  Value TEXT,
  TemplateID INT NOT NULL DEFAULT 0,
  PRIMARY KEY (PostID, ControlTypeID)
);
