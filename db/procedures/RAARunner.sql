-- Procedures of 011 DAL Runner. A run or version is editable and deletable by the user who created it.
DELIMITER //
-- Whether a run's schedule falls due on the given day. SPhase is BO.RAA.Schedule: 0 one time (on
-- SDate), 1 every day, 2 weekly (SDay is BO.RAA.Days, Sunday 0), 3 monthly (SDay is the day of the
-- month), 4 quarterly (that day in SMonth and every third month after), 5 yearly (SDay of SMonth).
-- Recurring runs start on SDate when it is set.
CREATE OR REPLACE FUNCTION raa.RunIsDueOn(p_runID BIGINT, p_day DATE) RETURNS INT READS SQL DATA
BEGIN
  RETURN IFNULL((SELECT CASE s.SPhase
      WHEN 0 THEN DATE(s.SDate) = p_day
      WHEN 1 THEN TRUE
      WHEN 2 THEN s.SDay = DAYOFWEEK(p_day) - 1
      WHEN 3 THEN s.SDay = DAY(p_day)
      WHEN 4 THEN s.SDay = DAY(p_day) AND MOD(MONTH(p_day) - s.SMonth + 12, 3) = 0
      WHEN 5 THEN s.SDay = DAY(p_day) AND s.SMonth = MONTH(p_day)
      ELSE FALSE END AND (s.SPhase = 0 OR s.SDate IS NULL OR DATE(s.SDate) <= p_day)
    FROM raa.runreport s WHERE s.ID = p_runID), 0);
END //
CREATE OR REPLACE PROCEDURE raa.LoadRunnersByReportId(p_rid BIGINT, p_userID INT, p_filter TEXT)
BEGIN
  SELECT s.ID, s.ReportID, s.Name, s.SPhase, s.SDate, s.STime, s.SDay, s.SMonth, CAST(s.CreatedBy AS CHAR) AS CreatedBy, s.CreatedOn,
         IFNULL(s.CreatedBy = p_userID, 0) AS IsEdit, IFNULL(s.CreatedBy = p_userID, 0) AS IsDelete
  FROM raa.runreport s
  WHERE s.ReportID = p_rid AND s.IsActive = 1
  ORDER BY s.CreatedOn DESC, s.ID DESC;
END //
CREATE OR REPLACE PROCEDURE raa.LoadRunReport(p_runID BIGINT)
BEGIN
  SELECT s.ID, s.ReportID, s.Name, s.Filter, s.Queries, s.TemplateId, s.ImagePath, s.SPhase, s.SDate, s.STime, s.SDay, s.SMonth,
         s.MailFrom, s.MailTo, s.MailCC, s.MailBCC, s.MailSubject, s.MailBody
  FROM raa.runreport s WHERE s.ID = p_runID AND s.IsActive = 1;
END //
CREATE OR REPLACE PROCEDURE raa.SaveRunReport(p_ID BIGINT, p_reportID BIGINT, p_name VARCHAR(200), p_filter LONGTEXT,
  p_queries LONGTEXT, p_templateID BIGINT, p_imagePath VARCHAR(500), p_sPhase INT, p_sDate DATETIME, p_sTime TIME, p_sDay INT,
  p_sMonth INT, p_mFrom VARCHAR(500), p_mTo TEXT, p_mCC TEXT, p_mBCC TEXT, p_mSubject VARCHAR(1000), p_mBody LONGTEXT,
  p_isDefault TINYINT(1), p_isInitOReport TINYINT(1), p_isAddMyRep TINYINT(1), p_userID INT)
BEGIN
  -- An id of 0 creates the run; returns the run's id.
  IF IFNULL(p_ID, 0) = 0 THEN
    INSERT INTO raa.runreport (ReportID, Name, Filter, Queries, TemplateId, ImagePath, SPhase, SDate, STime, SDay, SMonth,
                               MailFrom, MailTo, MailCC, MailBCC, MailSubject, MailBody, IsDefault, IsInitOReport, IsAddMyRep,
                               CreatedBy, CreatedOn)
    VALUES (p_reportID, p_name, p_filter, p_queries, IFNULL(p_templateID, 0), p_imagePath, p_sPhase, p_sDate, p_sTime, p_sDay, p_sMonth,
            p_mFrom, p_mTo, p_mCC, p_mBCC, p_mSubject, p_mBody, IFNULL(p_isDefault, 0), IFNULL(p_isInitOReport, 0),
            IFNULL(p_isAddMyRep, 0), p_userID, NOW());
    SELECT LAST_INSERT_ID() AS ID;
  ELSE
    UPDATE raa.runreport s
    SET s.ReportID = p_reportID, s.Name = p_name, s.Filter = p_filter, s.Queries = p_queries, s.TemplateId = IFNULL(p_templateID, 0),
        s.ImagePath = p_imagePath, s.SPhase = p_sPhase, s.SDate = p_sDate, s.STime = p_sTime, s.SDay = p_sDay, s.SMonth = p_sMonth,
        s.MailFrom = p_mFrom, s.MailTo = p_mTo, s.MailCC = p_mCC, s.MailBCC = p_mBCC, s.MailSubject = p_mSubject, s.MailBody = p_mBody,
        s.IsDefault = IFNULL(p_isDefault, 0), s.IsInitOReport = IFNULL(p_isInitOReport, 0), s.IsAddMyRep = IFNULL(p_isAddMyRep, 0),
        s.ModifiedBy = p_userID, s.ModifiedOn = NOW()
    WHERE s.ID = p_ID AND s.IsActive = 1;
    SELECT s.ID FROM raa.runreport s WHERE s.ID = p_ID AND s.IsActive = 1;
  END IF;
END //
CREATE OR REPLACE PROCEDURE raa.DeleteRunReport(p_ID BIGINT, p_userID INT)
BEGIN
  UPDATE raa.runreport s SET s.IsActive = 0, s.ModifiedBy = p_userID, s.ModifiedOn = NOW()
  WHERE s.ID = p_ID AND s.IsActive = 1 AND s.CreatedBy = p_userID;
END //
CREATE OR REPLACE PROCEDURE raa.SaveReportVersion(p_ID BIGINT, p_runID BIGINT, p_excel VARCHAR(500), p_pdf VARCHAR(500),
  p_status INT, p_userID INT)
BEGIN
  -- An id of 0 records a new version of the run; returns the version's id.
  IF IFNULL(p_ID, 0) = 0 THEN
    INSERT INTO raa.reportversion (RunID, Excel, PDF, Status, CreatedBy, CreatedOn)
    VALUES (p_runID, p_excel, p_pdf, IFNULL(p_status, 0), p_userID, NOW());
    SELECT LAST_INSERT_ID() AS ID;
  ELSE
    UPDATE raa.reportversion v
    SET v.RunID = p_runID, v.Excel = p_excel, v.PDF = p_pdf, v.Status = IFNULL(p_status, 0), v.ModifiedBy = p_userID, v.ModifiedOn = NOW()
    WHERE v.ID = p_ID AND v.IsActive = 1;
    SELECT v.ID FROM raa.reportversion v WHERE v.ID = p_ID AND v.IsActive = 1;
  END IF;
END //
CREATE OR REPLACE PROCEDURE raa.LoadReportVersions(p_runid BIGINT, p_userID INT, p_filter TEXT)
BEGIN
  SELECT v.ID, v.RunID, v.Excel, v.PDF, v.Status, CAST(v.CreatedBy AS CHAR) AS CreatedBy, v.CreatedOn,
         IFNULL(v.CreatedBy = p_userID, 0) AS IsEdit, IFNULL(v.CreatedBy = p_userID, 0) AS IsDelete
  FROM raa.reportversion v
  WHERE v.RunID = p_runid AND v.IsActive = 1
  ORDER BY v.CreatedOn DESC, v.ID DESC;
END //
CREATE OR REPLACE PROCEDURE raa.DeleteReportVersion(p_ID BIGINT, p_userID INT)
BEGIN
  UPDATE raa.reportversion v SET v.IsActive = 0, v.ModifiedBy = p_userID, v.ModifiedOn = NOW()
  WHERE v.ID = p_ID AND v.IsActive = 1 AND v.CreatedBy = p_userID;
END //
CREATE OR REPLACE PROCEDURE raa.GetQueryPermission(p_inputxml LONGTEXT, p_userID INT)
BEGIN
  -- p_inputxml: <tbls><tbl><qid/><plugin/><schema/><table/><alias/></tbl>...</tbls> (Runner.LoadRunner).
  -- One row per limit the user has on a listed table: permission "column&v1,v2,..." and the
  -- table's alias in the query.
  DECLARE v_count INT DEFAULT ExtractValue(p_inputxml, 'count(/tbls/tbl)');
  CREATE TEMPORARY TABLE IF NOT EXISTS raa.tmp_querytables (Plugin VARCHAR(200), SchemaName VARCHAR(200), TableName VARCHAR(200), Alias VARCHAR(200));
  TRUNCATE TABLE raa.tmp_querytables;
  SET @i = 1;
  WHILE @i <= v_count DO
    INSERT INTO raa.tmp_querytables (Plugin, SchemaName, TableName, Alias)
    VALUES (ExtractValue(p_inputxml, '/tbls/tbl[$@i]/plugin'), ExtractValue(p_inputxml, '/tbls/tbl[$@i]/schema'),
            ExtractValue(p_inputxml, '/tbls/tbl[$@i]/table'), ExtractValue(p_inputxml, '/tbls/tbl[$@i]/alias'));
    SET @i = @i + 1;
  END WHILE;
  SELECT CONCAT(q.ColumnName, '&', q.AllowedValues) AS permission, t.Alias
  FROM raa.tmp_querytables t
  JOIN raa.querypermission q ON q.UserID = p_userID AND q.Plugin = t.Plugin AND q.SchemaName = t.SchemaName AND q.TableName = t.TableName;
END //
DELIMITER ;
