-- Procedures of 011 DAL ReportType. A report type is editable and deletable by the user who created it;
-- each user may keep an own order of the types (raa.reporttypeorder).
DELIMITER //
CREATE OR REPLACE PROCEDURE raa.LoadReportTypesByUser(p_userID INT, p_filter TEXT)
BEGIN
  SELECT rt.ID, rt.Name, IFNULL(o.SortOrder, rt.SortOrder) AS SortOrder,
         IFNULL(rt.CreatedBy = p_userID, 0) AS IsEdit, IFNULL(rt.CreatedBy = p_userID, 0) AS IsDelete
  FROM raa.reporttype rt
  LEFT JOIN raa.reporttypeorder o ON o.ReportTypeID = rt.ID AND o.UserID = p_userID
  WHERE rt.IsActive = 1
  ORDER BY IFNULL(o.SortOrder, rt.SortOrder), rt.Name;
END //
CREATE OR REPLACE PROCEDURE raa.SaveReportType(p_reportTypeId INT, p_reportTypeName VARCHAR(200), p_userID INT)
BEGIN
  -- An id of 0 creates the type at the end of the list; returns the type's id.
  IF IFNULL(p_reportTypeId, 0) = 0 THEN
    INSERT INTO raa.reporttype (Name, SortOrder, CreatedBy, CreatedOn)
    SELECT p_reportTypeName, IFNULL(MAX(rt.SortOrder), 0) + 1, p_userID, NOW() FROM raa.reporttype rt WHERE rt.IsActive = 1;
    SELECT LAST_INSERT_ID() AS ID;
  ELSE
    UPDATE raa.reporttype rt SET rt.Name = p_reportTypeName, rt.ModifiedBy = p_userID, rt.ModifiedOn = NOW()
    WHERE rt.ID = p_reportTypeId AND rt.IsActive = 1;
    SELECT rt.ID FROM raa.reporttype rt WHERE rt.ID = p_reportTypeId AND rt.IsActive = 1;
  END IF;
END //
CREATE OR REPLACE PROCEDURE raa.DeleteReportType(p_reportTypeID INT, p_userID INT)
BEGIN
  UPDATE raa.reporttype rt SET rt.IsActive = 0, rt.ModifiedBy = p_userID, rt.ModifiedOn = NOW()
  WHERE rt.ID = p_reportTypeID AND rt.IsActive = 1 AND rt.CreatedBy = p_userID;
END //
CREATE OR REPLACE PROCEDURE raa.UpdateRTSortOrder(p_rtOrder TEXT, p_userID INT)
BEGIN
  -- p_rtOrder lists the types in XML, e.g. the serialized List<BO.RAA.ReportType>:
  -- <ArrayOfReportType><ReportType><ID>3</ID><SortOrder>1</SortOrder></ReportType>...</ArrayOfReportType>
  DECLARE v_count INT DEFAULT ExtractValue(p_rtOrder, 'count(//ReportType)');
  CREATE TEMPORARY TABLE IF NOT EXISTS raa.tmp_rtorder (ReportTypeID INT, SortOrder INT);
  TRUNCATE TABLE raa.tmp_rtorder;
  SET @i = 1;
  WHILE @i <= v_count DO
    INSERT INTO raa.tmp_rtorder (ReportTypeID, SortOrder)
    VALUES (ExtractValue(p_rtOrder, '//ReportType[$@i]/ID'), ExtractValue(p_rtOrder, '//ReportType[$@i]/SortOrder'));
    SET @i = @i + 1;
  END WHILE;
  INSERT INTO raa.reporttypeorder (UserID, ReportTypeID, SortOrder)
  SELECT p_userID, t.ReportTypeID, t.SortOrder FROM raa.tmp_rtorder t JOIN raa.reporttype rt ON rt.ID = t.ReportTypeID
  ON DUPLICATE KEY UPDATE SortOrder = VALUES(SortOrder);
END //
DELIMITER ;
