-- Procedures of DAL Stylesandthemes: the styles (Type 1) and themes (Type 2), and choosing one
-- style (type1, its ID) and one theme (type2) for a portal.
DELIMITER //
CREATE OR REPLACE PROCEDURE web.GetAllStylesAndThemes()
BEGIN
  SELECT st.ID AS stid, st.Name AS stname, st.Type AS sttype, st.Url AS sturl, st.IsActive AS stisactive,
         st.CreatedBy AS stcreatedby, st.CreatedOn AS stcreatedon, st.ModifiedBy AS stmodifiedby, st.ModifiedOn AS stmodifiedon,
         st.IsSelected AS stisselected, st.PortalID AS stportalid
  FROM web.stylesandthemes st WHERE st.IsActive = 1 ORDER BY st.Type, st.Name;
END //
CREATE OR REPLACE PROCEDURE web.SaveStylesAndThemes(p_type1 INT, p_type2 INT, p_portalid INT)
BEGIN
  DECLARE v_result INT DEFAULT 0;
  IF EXISTS (SELECT 1 FROM web.stylesandthemes st WHERE st.ID = p_type1 AND st.Type = 1 AND st.IsActive = 1) THEN
    UPDATE web.stylesandthemes st SET st.IsSelected = (st.ID = p_type1), st.ModifiedOn = NOW()
    WHERE st.Type = 1 AND st.PortalID = IFNULL(p_portalid, 1);
    SET v_result = v_result + 1;
  END IF;
  IF EXISTS (SELECT 1 FROM web.stylesandthemes st WHERE st.ID = p_type2 AND st.Type = 2 AND st.IsActive = 1) THEN
    UPDATE web.stylesandthemes st SET st.IsSelected = (st.ID = p_type2), st.ModifiedOn = NOW()
    WHERE st.Type = 2 AND st.PortalID = IFNULL(p_portalid, 1);
    SET v_result = v_result + 1;
  END IF;
  SELECT st.ID AS stid, st.Name AS stname, st.Type AS sttype, st.Url AS sturl, st.IsActive AS stisactive,
         st.CreatedBy AS stcreatedby, st.CreatedOn AS stcreatedon, st.ModifiedBy AS stmodifiedby, st.ModifiedOn AS stmodifiedon,
         st.IsSelected AS stisselected, st.PortalID AS stportalid, v_result AS result
  FROM web.stylesandthemes st WHERE st.IsActive = 1 AND st.PortalID = IFNULL(p_portalid, 1) ORDER BY st.Type, st.Name;
END //
DELIMITER ;
