-- Procedures of DAL Help: tours found by name, a tour's steps for a shopper (the GUID keeps the
-- shopper's place in the tour; a new one is made when none is given), and ending a shopper's tour.
DELIMITER //
CREATE OR REPLACE PROCEDURE help.GetHelpSupportMenubySearch(p_MenuName VARCHAR(200), p_UserId INT, p_filter LONGTEXT)
BEGIN
  SELECT t.ID AS tourId, t.Name AS tourName, t.Url AS toururl FROM help.tours t
  WHERE t.IsActive = 1 AND (IFNULL(p_MenuName, '') = '' OR t.Name LIKE CONCAT('%', p_MenuName, '%'))
    AND core.fn_GridFilter(p_filter, 'tourName', t.Name)
  ORDER BY t.Name;
END //
CREATE OR REPLACE PROCEDURE help.GetTourContentByTourId(p_TourId INT, p_UserId INT, p_filter LONGTEXT, p_guid VARCHAR(64), p_stepid INT)
BEGIN
  DECLARE v_guid VARCHAR(64) DEFAULT IFNULL(NULLIF(TRIM(p_guid), ''), CAST(UUID() AS CHAR(36)));
  INSERT INTO help.shoppertours (TourGuid, ShopperID, TourID, StepID) VALUES (v_guid, p_UserId, p_TourId, IFNULL(p_stepid, 0))
  ON DUPLICATE KEY UPDATE TourID = p_TourId, StepID = IFNULL(p_stepid, 0);
  SELECT tc.ElementID AS tourElementId, tc.Content AS tourContent, tc.TargetElement AS tourtargetelement,
         tc.TargetEvent AS tourtargetevent, v_guid AS shopperRandom, tc.StepID AS stepId
  FROM help.tourcontents tc JOIN help.tours t ON t.ID = tc.TourID AND t.IsActive = 1
  WHERE tc.TourID = p_TourId AND tc.StepID >= IFNULL(p_stepid, 0)
  ORDER BY tc.StepID, tc.ID;
END //
CREATE OR REPLACE PROCEDURE help.RemoveTourForShopperByGUID(p_GUID VARCHAR(64))
BEGIN
  DELETE FROM help.shoppertours WHERE TourGuid = p_GUID;
  SELECT ROW_COUNT() AS result;
END //
DELIMITER ;
