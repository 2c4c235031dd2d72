-- Procedures of 011 DAL TemplateDesigner.
DELIMITER //
CREATE OR REPLACE PROCEDURE raa.GetAllTemplates(p_UserId INT, p_filter TEXT)
BEGIN
  SELECT t.ID, t.Name, t.Description, t.HTMLFile FROM raa.template t WHERE t.IsActive = 1 ORDER BY t.Name;
END //
CREATE OR REPLACE PROCEDURE raa.LoadTemplate(p_id BIGINT)
BEGIN
  SELECT t.ID, t.Name, t.Description, t.HTMLFile FROM raa.template t WHERE t.ID = p_id AND t.IsActive = 1;
END //
CREATE OR REPLACE PROCEDURE raa.SaveTemplate(p_id BIGINT, p_name VARCHAR(200), p_description VARCHAR(1000), p_isNew INT, p_userID INT)
BEGIN
  -- A new template's file is named after its id (<id>.html); returns the template's id.
  IF IFNULL(p_isNew, 0) = 1 THEN
    INSERT INTO raa.template (Name, Description, CreatedBy, CreatedOn) VALUES (p_name, p_description, p_userID, NOW());
    UPDATE raa.template t SET t.HTMLFile = CONCAT(t.ID, '.html') WHERE t.ID = LAST_INSERT_ID();
    SELECT LAST_INSERT_ID() AS ID;
  ELSE
    UPDATE raa.template t SET t.Name = p_name, t.Description = p_description, t.ModifiedBy = p_userID, t.ModifiedOn = NOW()
    WHERE t.ID = p_id AND t.IsActive = 1;
    SELECT t.ID FROM raa.template t WHERE t.ID = p_id AND t.IsActive = 1;
  END IF;
END //
CREATE OR REPLACE PROCEDURE raa.DeleteTemplate(p_id BIGINT, p_userID INT)
BEGIN
  UPDATE raa.template t SET t.IsActive = 0, t.ModifiedBy = p_userID, t.ModifiedOn = NOW()
  WHERE t.ID = p_id AND t.IsActive = 1;
END //
CREATE OR REPLACE PROCEDURE raa.GetReportsByTemplateID(p_templateID VARCHAR(1000), p_IsScheduled TINYINT(1))
BEGIN
  -- p_templateID: one id or a comma-separated list. With p_IsScheduled only the reports that have a
  -- scheduled run are listed.
  SELECT r.ID FROM raa.report r
  WHERE r.IsActive = 1 AND FIND_IN_SET(r.TemplateId, REPLACE(IFNULL(p_templateID, ''), ' ', '')) > 0
    AND (IFNULL(p_IsScheduled, 0) = 0
         OR EXISTS (SELECT 1 FROM raa.runreport s WHERE s.ReportID = r.ID AND s.IsActive = 1 AND s.SPhase IS NOT NULL));
END //
DELIMITER ;
