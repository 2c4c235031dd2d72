-- Mail templates (DAL EmailTemplate): Razor subject and body per template type.
CREATE TABLE IF NOT EXISTS core.emailtemplates (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Type VARCHAR(100) NOT NULL,
  Subject VARCHAR(500),
  Content LONGTEXT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1
);
