-- Procedures of DAL Page. A save answers the page's ID, or -1 when the name is empty or taken.
DELIMITER //
CREATE OR REPLACE PROCEDURE masters.SavePage(p_id INT, p_name VARCHAR(200), p_modifiedBy INT, p_createdBy INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(p_id, 0);
  IF TRIM(IFNULL(p_name, '')) = '' OR EXISTS (SELECT 1 FROM masters.pages pg WHERE pg.Name = TRIM(p_name) AND pg.IsDeleted = 0 AND pg.ID <> v_id) THEN
    SET v_id = -1;
  ELSEIF v_id = 0 THEN
    INSERT INTO masters.pages (Name, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES (TRIM(p_name), p_createdBy, NOW(), p_modifiedBy, NOW());
    SET v_id = LAST_INSERT_ID();
  ELSE
    UPDATE masters.pages pg SET pg.Name = TRIM(p_name), pg.ModifiedBy = p_modifiedBy, pg.ModifiedOn = NOW() WHERE pg.ID = v_id;
  END IF;
  SELECT v_id AS PageID;
END //
CREATE OR REPLACE PROCEDURE masters.ViewPages(p_id INT)
BEGIN
  -- The pages of role p_id (every page when p_id is 0).
  SELECT pg.ID AS PageID, pg.Name AS PageName, pg.ModifiedBy AS PageModifiedByID, pg.CreatedBy AS PageCreatedByID,
         pg.IsActive AS PageIsActive, pg.CreatedOn AS PageCreatedOn, pg.ModifiedOn AS PageModifiedOn
  FROM masters.pages pg
  WHERE pg.IsDeleted = 0 AND (IFNULL(p_id, 0) = 0 OR EXISTS (SELECT 1 FROM masters.rolepages rp WHERE rp.PageID = pg.ID AND rp.RoleID = p_id))
  ORDER BY pg.Name;
END //
CREATE OR REPLACE PROCEDURE masters.DeletePage(p_id INT, p_modifiedBy INT)
BEGIN
  UPDATE masters.pages pg SET pg.IsDeleted = 1, pg.ModifiedBy = p_modifiedBy, pg.ModifiedOn = NOW() WHERE pg.ID = p_id AND pg.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_id, 0) AS PageID;
END //
CREATE OR REPLACE PROCEDURE masters.GetPageByID(p_id INT)
BEGIN
  SELECT pg.ID AS PageID, pg.Name AS PageName, pg.ModifiedBy AS PageModifiedByID, pg.CreatedBy AS PageCreatedByID,
         pg.IsActive AS PageIsActive, pg.CreatedOn AS PageCreatedOn, pg.ModifiedOn AS PageModifiedOn
  FROM masters.pages pg WHERE pg.ID = p_id AND pg.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE masters.AssociateDisassociatePageAndRole(p_roleid INT, p_pageid INT)
BEGIN
  -- Gives the role the page, or takes it away when the role already has it.
  IF EXISTS (SELECT 1 FROM masters.rolepages rp WHERE rp.RoleID = p_roleid AND rp.PageID = p_pageid) THEN
    DELETE FROM masters.rolepages WHERE RoleID = p_roleid AND PageID = p_pageid;
  ELSE
    INSERT INTO masters.rolepages (RoleID, PageID) SELECT p_roleid, pg.ID FROM masters.pages pg WHERE pg.ID = p_pageid AND pg.IsDeleted = 0;
  END IF;
  SELECT p_pageid AS PageID;
END //
DELIMITER ;
