-- Reporting and analytics (part 011): connections, report types, reports, runs, versions,
-- templates, query permissions and report settings.
CREATE TABLE IF NOT EXISTS raa.provider (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(50) NOT NULL,
  Name VARCHAR(100) NOT NULL,
  Description VARCHAR(500)
);
CREATE TABLE IF NOT EXISTS raa.connection (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ProviderID INT NOT NULL,
  Name VARCHAR(200) NOT NULL,
  PluginName VARCHAR(200),
  Server VARCHAR(500),
  Port VARCHAR(20),
  IsWindowsAuth TINYINT(1) NOT NULL DEFAULT 0,
  UserName VARCHAR(200),
  Password VARCHAR(500),
  `Database` VARCHAR(200),
  AccessKey VARCHAR(500),
  SecurityKey VARCHAR(500),
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS raa.reporttype (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  SortOrder INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
-- A user's own order of the report types; types the user never ordered keep their SortOrder.
CREATE TABLE IF NOT EXISTS raa.reporttypeorder (
  UserID INT NOT NULL,
  ReportTypeID INT NOT NULL,
  SortOrder INT NOT NULL,
  PRIMARY KEY (UserID, ReportTypeID)
);
CREATE TABLE IF NOT EXISTS raa.template (
  ID BIGINT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Description VARCHAR(1000),
  HTMLFile VARCHAR(500),
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS raa.report (
  ID BIGINT AUTO_INCREMENT PRIMARY KEY,
  TypeId BIGINT NOT NULL DEFAULT 0,
  Name VARCHAR(200) NOT NULL,
  DSFileName VARCHAR(500),
  Plugins LONGTEXT,
  ReportDesigner LONGTEXT,
  Query LONGTEXT,
  RunQueries LONGTEXT,
  QueryGenerator LONGTEXT,
  Filter LONGTEXT,
  SortBy LONGTEXT,
  Tables LONGTEXT,
  Analytics LONGTEXT,
  TemplateId BIGINT NOT NULL DEFAULT 0,
  ImagePath VARCHAR(500),
  FlowType INT NOT NULL DEFAULT 0,
  OutputType INT NOT NULL DEFAULT 0,
  UseDrill TINYINT(1) NOT NULL DEFAULT 0,
  IsInitOReport TINYINT(1) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
-- A saved run of a report: its filter, schedule (SPhase is BO.RAA.Schedule, SDay is BO.RAA.Days
-- for weekly runs and the day of the month otherwise) and mail settings.
CREATE TABLE IF NOT EXISTS raa.runreport (
  ID BIGINT AUTO_INCREMENT PRIMARY KEY,
  ReportID BIGINT NOT NULL,
  Name VARCHAR(200),
  Filter LONGTEXT,
  Queries LONGTEXT,
  TemplateId BIGINT NOT NULL DEFAULT 0,
  ImagePath VARCHAR(500),
  SPhase INT, SDate DATETIME, STime TIME, SDay INT, SMonth INT,
  MailFrom VARCHAR(500), MailTo TEXT, MailCC TEXT, MailBCC TEXT, MailSubject VARCHAR(1000), MailBody LONGTEXT,
  IsDefault TINYINT(1) NOT NULL DEFAULT 0,
  IsInitOReport TINYINT(1) NOT NULL DEFAULT 0,
  IsAddMyRep TINYINT(1) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
-- One generated output of a run (file names of its Excel and PDF).
CREATE TABLE IF NOT EXISTS raa.reportversion (
  ID BIGINT AUTO_INCREMENT PRIMARY KEY,
  RunID BIGINT NOT NULL,
  Excel VARCHAR(500),
  PDF VARCHAR(500),
  Status INT NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT, CreatedOn DATETIME DEFAULT CURRENT_TIMESTAMP,
  ModifiedBy INT, ModifiedOn DATETIME
);
-- Row-level limits: the user may see only these values of the column in plugin.schema.table.
CREATE TABLE IF NOT EXISTS raa.querypermission (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  UserID INT NOT NULL,
  Plugin VARCHAR(200) NOT NULL,
  SchemaName VARCHAR(200) NOT NULL,
  TableName VARCHAR(200) NOT NULL,
  ColumnName VARCHAR(200) NOT NULL,
  AllowedValues VARCHAR(4000) NOT NULL
);
-- Name/value settings read by Designer.LoadReportConfigFromDB (AWSACCESSKEY, AWSBUCKET, PDFPAGEWIDTH, ...).
CREATE TABLE IF NOT EXISTS raa.reportconfig (
  Name VARCHAR(100) PRIMARY KEY,
  Value VARCHAR(1000)
);
-- The kinds of source a connection can name (a first start needs them to create one).
INSERT IGNORE INTO raa.provider (ID, Code, Name, Description) VALUES
  (1, 'MSSQL', 'SQL Server', 'Server, port, Windows or user authentication, database'),
  (2, 'MYSQL', 'MySQL / MariaDB', 'Server, port, user, password, database'),
  (3, 'AWSS3', 'Amazon S3', 'Access key and security key');
