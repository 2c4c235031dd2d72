-- Procedures of 011 DAL Designer. A report is editable and deletable by the user who created it.
DELIMITER //
CREATE OR REPLACE PROCEDURE raa.LoadReportConfig()
BEGIN
  SELECT c.Name, c.Value FROM raa.reportconfig c;
END //
CREATE OR REPLACE PROCEDURE raa.LoadReports(p_reportTypeID INT, p_userID INT, p_filter TEXT)
BEGIN
  -- A type id of 0 lists the reports of every type. IsScheduled: a run of the report has a
  -- schedule; IsToday: one falls due today (by raa.RunIsDueOn); IsTodayPending: one falls due today
  -- and has made no version yet today.
  SELECT r.ID, r.TypeId, r.Name, CAST(r.CreatedBy AS CHAR) AS CreatedBy, r.CreatedOn,
         IFNULL(r.CreatedBy = p_userID, 0) AS IsEdit, IFNULL(r.CreatedBy = p_userID, 0) AS IsDelete,
         EXISTS (SELECT 1 FROM raa.runreport s WHERE s.ReportID = r.ID AND s.IsActive = 1 AND s.SPhase IS NOT NULL) AS IsScheduled,
         EXISTS (SELECT 1 FROM raa.runreport s WHERE s.ReportID = r.ID AND s.IsActive = 1 AND raa.RunIsDueOn(s.ID, CURDATE())) AS IsToday,
         EXISTS (SELECT 1 FROM raa.runreport s WHERE s.ReportID = r.ID AND s.IsActive = 1 AND raa.RunIsDueOn(s.ID, CURDATE())
                 AND NOT EXISTS (SELECT 1 FROM raa.reportversion v WHERE v.RunID = s.ID AND v.IsActive = 1
                                 AND v.CreatedOn >= CURDATE())) AS IsTodayPending
  FROM raa.report r
  WHERE r.IsActive = 1 AND (IFNULL(p_reportTypeID, 0) = 0 OR r.TypeId = p_reportTypeID)
  ORDER BY r.Name;
END //
CREATE OR REPLACE PROCEDURE raa.LoadReport(p_reportID BIGINT)
BEGIN
  SELECT r.ID, r.TypeId, r.Name, r.DSFileName, r.Plugins, r.ReportDesigner, r.Query, r.QueryGenerator, r.Filter, r.SortBy,
         r.Tables, r.Analytics, r.TemplateId, r.ImagePath, r.FlowType, r.OutputType, r.UseDrill
  FROM raa.report r WHERE r.ID = p_reportID AND r.IsActive = 1;
END //
CREATE OR REPLACE PROCEDURE raa.AdvancedSearch(p_searchText VARCHAR(200))
BEGIN
  -- The connections whose name holds the text.
  SELECT c.ID, c.Name FROM raa.connection c
  WHERE c.IsActive = 1 AND c.Name LIKE CONCAT('%', IFNULL(p_searchText, ''), '%')
  ORDER BY c.Name;
END //
CREATE OR REPLACE PROCEDURE raa.AdvancedERSearch(p_id INT, p_dbtype VARCHAR(20))
BEGIN
  -- The tables (DBType TABLE) and views (VIEW) of the connection's database, as this server's
  -- catalogue lists them; p_dbtype empty gives both.
  SELECT t.TABLE_NAME AS TableName, t.TABLE_SCHEMA AS `Schema`,
         CASE WHEN t.TABLE_TYPE = 'VIEW' THEN 'VIEW' ELSE 'TABLE' END AS DBType
  FROM raa.connection c
  JOIN information_schema.TABLES t ON t.TABLE_SCHEMA = c.`Database`
  WHERE c.ID = p_id AND c.IsActive = 1
    AND (IFNULL(p_dbtype, '') = '' OR p_dbtype = CASE WHEN t.TABLE_TYPE = 'VIEW' THEN 'VIEW' ELSE 'TABLE' END)
  ORDER BY t.TABLE_NAME;
END //
CREATE OR REPLACE PROCEDURE raa.SaveReport(p_ID BIGINT, p_typeID BIGINT, p_name VARCHAR(200), p_dsFileName VARCHAR(500),
  p_plugins LONGTEXT, p_reportDesigner LONGTEXT, p_query LONGTEXT, p_runqueries LONGTEXT, p_queryGenerator LONGTEXT,
  p_filter LONGTEXT, p_sortBy LONGTEXT, p_tables LONGTEXT, p_analytics LONGTEXT, p_templateID BIGINT, p_imagePath VARCHAR(500),
  p_flowType INT, p_outputType INT, p_useDrill TINYINT(1), p_isInitOReport TINYINT(1), p_userID INT)
BEGIN
  -- An id of 0 creates the report; returns the report's id.
  IF IFNULL(p_ID, 0) = 0 THEN
    INSERT INTO raa.report (TypeId, Name, DSFileName, Plugins, ReportDesigner, Query, RunQueries, QueryGenerator, Filter, SortBy,
                            Tables, Analytics, TemplateId, ImagePath, FlowType, OutputType, UseDrill, IsInitOReport, CreatedBy, CreatedOn)
    VALUES (IFNULL(p_typeID, 0), p_name, p_dsFileName, p_plugins, p_reportDesigner, p_query, p_runqueries, p_queryGenerator, p_filter,
            p_sortBy, p_tables, p_analytics, IFNULL(p_templateID, 0), p_imagePath, IFNULL(p_flowType, 0), IFNULL(p_outputType, 0),
            IFNULL(p_useDrill, 0), IFNULL(p_isInitOReport, 0), p_userID, NOW());
    SELECT LAST_INSERT_ID() AS ID;
  ELSE
    UPDATE raa.report r
    SET r.TypeId = IFNULL(p_typeID, 0), r.Name = p_name, r.DSFileName = p_dsFileName, r.Plugins = p_plugins,
        r.ReportDesigner = p_reportDesigner, r.Query = p_query, r.RunQueries = p_runqueries, r.QueryGenerator = p_queryGenerator,
        r.Filter = p_filter, r.SortBy = p_sortBy, r.Tables = p_tables, r.Analytics = p_analytics, r.TemplateId = IFNULL(p_templateID, 0),
        r.ImagePath = p_imagePath, r.FlowType = IFNULL(p_flowType, 0), r.OutputType = IFNULL(p_outputType, 0),
        r.UseDrill = IFNULL(p_useDrill, 0), r.IsInitOReport = IFNULL(p_isInitOReport, 0), r.ModifiedBy = p_userID, r.ModifiedOn = NOW()
    WHERE r.ID = p_ID AND r.IsActive = 1;
    SELECT r.ID FROM raa.report r WHERE r.ID = p_ID AND r.IsActive = 1;
  END IF;
END //
CREATE OR REPLACE PROCEDURE raa.DeleteReport(p_ID BIGINT, p_userID INT)
BEGIN
  UPDATE raa.report r SET r.IsActive = 0, r.ModifiedBy = p_userID, r.ModifiedOn = NOW()
  WHERE r.ID = p_ID AND r.IsActive = 1 AND r.CreatedBy = p_userID;
END //
DELIMITER ;
