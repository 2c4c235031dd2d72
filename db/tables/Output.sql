-- Reports (005 BLL Output, the EF6 model OutputEntity): in the database `output`, the module's
-- settings by name (FOP, AWS, PDF sizes), report types, templates, report settings with their
-- schedules, e-mails, filters, custom attributes and sortings, the generated reports, and the
-- report attributes, with the columns the DAL.Output entities name. Users, products, categories
-- and attributes are the core tables the other jobs write; the views over them are in
-- db/procedures/Output.sql, loaded after every table.
CREATE TABLE IF NOT EXISTS output.configuration (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  Value VARCHAR(1000),
  IsActive TINYINT(1) DEFAULT 1,
  UNIQUE KEY ux_configuration_name (Name)
);
CREATE TABLE IF NOT EXISTS output.reporttype (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  UserGroupId INT,
  Name VARCHAR(200),
  SortOrder INT NOT NULL DEFAULT 0,
  CreatedBy INT NOT NULL, CreatedOn DATETIME NOT NULL,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS output.templatesetting (
  ID BIGINT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200),
  Description VARCHAR(1000),
  HTMLFile VARCHAR(200),
  XSLFile VARCHAR(200),
  Layouts LONGTEXT,
  Inserts LONGTEXT,
  IndexeFiels LONGTEXT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT NOT NULL, CreatedOn DATETIME NOT NULL,
  ModifiedBy INT, ModifiedOn DATETIME
);
CREATE TABLE IF NOT EXISTS output.reportsetting (
  ID BIGINT AUTO_INCREMENT PRIMARY KEY,
  ReportType VARCHAR(100),
  CustomerId VARCHAR(100), CustomerName VARCHAR(200),
  CompanyId VARCHAR(100), CompanyName VARCHAR(200),
  LocationId VARCHAR(100), LocationName VARCHAR(200),
  ShippAddr1 VARCHAR(500), ShippAddr2 VARCHAR(500),
  ItemRangeFrom VARCHAR(100), ItemRangeTo VARCHAR(100),
  PurchaseDiscountGrp VARCHAR(200),
  IsShowInstock TINYINT(1),
  Categories LONGTEXT,
  IsUseProductLayoutSetup TINYINT(1),
  Attributes LONGTEXT,
  HasCoverPage TINYINT(1), HasTOC TINYINT(1), HasIndex TINYINT(1),
  Template VARCHAR(200),
  GenerateOption INT NOT NULL DEFAULT 0,
  OutputFileName VARCHAR(200),
  ReportName VARCHAR(200),
  HeaderLeft VARCHAR(500), HeaderRight VARCHAR(500),
  AttributeOrder LONGTEXT,
  ImagePath VARCHAR(500),
  CPHeaderText VARCHAR(1000), CPHeaderImage VARCHAR(500), CPFooterImage VARCHAR(500),
  ProductLayout INT,
  IsShowCustomer TINYINT(1),
  WithoutCatalogItemNo TINYINT(1),
  ProdImagePath VARCHAR(500),
  AttributesMerge LONGTEXT,
  ProductGrouping LONGTEXT,
  OutputType INT,
  ProductClass INT,
  IsShowStockable TINYINT(1),
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT NOT NULL, CreatedOn DATETIME NOT NULL,
  ModifiedBy INT, ModifiedOn DATETIME,
  CatalogId INT, HierarchyId INT,
  SupplierId INT, SupplierName VARCHAR(200),
  ProductGrpId INT, ProductGrpName VARCHAR(200),
  DiscountGrpName VARCHAR(200), DiscountGrpId INT,
  GroupBy VARCHAR(100),
  IsEnableCartLink TINYINT(1), CartLink VARCHAR(500),
  IsExcludeDuplicate TINYINT(1),
  FlowType INT, TypeId INT,
  Frequency VARCHAR(20), Directive VARCHAR(20)
);
CREATE TABLE IF NOT EXISTS output.scheduledreport (
  ID BIGINT AUTO_INCREMENT PRIMARY KEY,
  ReportId BIGINT NOT NULL,
  Phase INT, Date DATETIME, Time TIME, Day INT, Month INT, ScheduleDay INT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT NOT NULL, CreatedOn DATETIME NOT NULL,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_scheduledreport_report (ReportId)
);
CREATE TABLE IF NOT EXISTS output.emailsetting (
  ID BIGINT AUTO_INCREMENT PRIMARY KEY,
  ReportId BIGINT NOT NULL,
  `From` VARCHAR(200), `To` VARCHAR(1000), CC VARCHAR(1000), BCC VARCHAR(1000),
  Subject VARCHAR(500), Body LONGTEXT,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  KEY ix_emailsetting_report (ReportId)
);
CREATE TABLE IF NOT EXISTS output.advancefilter (
  ID BIGINT AUTO_INCREMENT PRIMARY KEY,
  ReportId BIGINT NOT NULL,
  `Left` VARCHAR(500), Operator VARCHAR(50), `Right` VARCHAR(500),
  IsRightCustom TINYINT(1) NOT NULL DEFAULT 0,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT NOT NULL, CreatedOn DATETIME NOT NULL,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_advancefilter_report (ReportId)
);
CREATE TABLE IF NOT EXISTS output.customattribute (
  ID BIGINT AUTO_INCREMENT PRIMARY KEY,
  ReportId BIGINT NOT NULL,
  Name VARCHAR(200),
  `Left` VARCHAR(500), IsLeftCustom TINYINT(1) NOT NULL DEFAULT 0,
  Operator VARCHAR(50),
  `Right` VARCHAR(500), IsRightCustom TINYINT(1) NOT NULL DEFAULT 0,
  Prefix VARCHAR(100), Suffix VARCHAR(100),
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  KEY ix_customattribute_report (ReportId)
);
CREATE TABLE IF NOT EXISTS output.advancesorting (
  ID BIGINT AUTO_INCREMENT PRIMARY KEY,
  ReportId BIGINT NOT NULL,
  `Column` VARCHAR(200), Direction VARCHAR(10),
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT NOT NULL, CreatedOn DATETIME NOT NULL,
  ModifiedBy INT, ModifiedOn DATETIME,
  KEY ix_advancesorting_report (ReportId)
);
CREATE TABLE IF NOT EXISTS output.report (
  ID BIGINT AUTO_INCREMENT PRIMARY KEY,
  ReportId BIGINT NOT NULL,
  IsCompleted TINYINT(1) NOT NULL DEFAULT 0,
  OutputFileName VARCHAR(200),
  ReportName VARCHAR(200),
  OutputType INT,
  CompletedOn DATETIME,
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT NOT NULL, CreatedOn DATETIME NOT NULL,
  ModifiedBy INT, ModifiedOn DATETIME,
  ScheduledTime TIME,
  KEY ix_report_report (ReportId)
);
CREATE TABLE IF NOT EXISTS output.reportattribute (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200),
  Type VARCHAR(100),
  Code VARCHAR(100),
  DataType VARCHAR(50),
  IsActive TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT NOT NULL, CreatedOn DATETIME NOT NULL,
  ModifiedBy INT, ModifiedOn DATETIME
);
