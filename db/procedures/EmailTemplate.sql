-- Procedures of DAL EmailTemplate.
DELIMITER //
CREATE OR REPLACE PROCEDURE core.GetEmailTemplates()
BEGIN
  SELECT et.ID AS templateid, et.Content AS templatecontent, et.Type AS templatetype, et.Subject AS templatesubject,
         et.Name AS templatename, et.IsActive AS tempalteisactive
  FROM core.emailtemplates et WHERE et.IsActive = 1 ORDER BY et.Name;
END //
DELIMITER ;
