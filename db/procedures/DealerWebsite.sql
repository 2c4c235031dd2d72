-- Procedures of DAL DealerPortal.Website: the websites grid, status, delete, save (with the user
-- groups), details, the website's site settings and its countries. Grids answer the page, then
-- the total count (core.GridPage and the grid helpers of db10's CommonClass.sql). A save answers
-- the website with resultID 1, or resultID -1 when the name is empty or another website has it.
DELIMITER //
CREATE OR REPLACE PROCEDURE dealer.GetAllWebsite(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                 p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT w.ID AS websiteID, w.Name AS Name, w.Description AS description, w.IsActive AS isactive, w.IsDeleted AS isdelete,
            w.CreatedBy AS CreatedBy, w.ModifiedBy AS modifiedby, w.CreatedOn AS createdon, w.ModifiedOn AS modifiedon,
            core.fn_ModifiedUserGroup(IFNULL(w.ModifiedBy, w.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM dealer.websites w
     WHERE w.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, w.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''Name'', w.Name) AND core.fn_GridFilter(@g_Filter, ''description'', w.Description)
       AND core.fn_GridFilter(@g_Filter, ''websiteID'', w.ID) AND core.fn_GridCanView(@g_Filter, w.CreatedBy, @g_UserId)',
    'Name,websiteID,description,isactive,createdon,modifiedon', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE dealer.WebsiteIsActive(p_id INT, p_UserId INT, p_IsActive TINYINT(1))
BEGIN
  UPDATE dealer.websites w SET w.IsActive = p_IsActive, w.ModifiedBy = p_UserId, w.ModifiedOn = NOW()
  WHERE w.ID = p_id AND w.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_id, 0) AS websiteID;
END //
CREATE OR REPLACE PROCEDURE dealer.deletewebsitebyid(p_WebsiteID INT)
BEGIN
  UPDATE dealer.websites w SET w.IsDeleted = 1, w.ModifiedOn = NOW() WHERE w.ID = p_WebsiteID AND w.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_WebsiteID, 0) AS websiteID;
END //
CREATE OR REPLACE PROCEDURE dealer.SaveAndUpdateWebsite(p_websiteDetails LONGTEXT, p_userId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_websiteDetails, '/Website/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(eseller.fn_CmsXmlText(p_websiteDetails, '/Website/Name'));
  DECLARE v_active TINYINT(1) DEFAULT ExtractValue(p_websiteDetails, '/Website/IsActive') IN ('1', 'True');
  DECLARE v_count INT DEFAULT ExtractValue(p_websiteDetails, 'count(/Website/UserGroupDetails/UserGroup)');
  DECLARE i INT DEFAULT 1;
  IF v_name = '' OR EXISTS (SELECT 1 FROM dealer.websites w WHERE w.Name = v_name AND w.IsDeleted = 0 AND w.ID <> v_id) THEN
    SELECT v_id AS websiteID, v_name AS Name, -1 AS resultID;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO dealer.websites (Name, Description, IsActive, CreatedBy, CreatedOn)
      VALUES (v_name, eseller.fn_CmsXmlText(p_websiteDetails, '/Website/Description'), v_active, p_userId, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE dealer.websites w SET w.Name = v_name, w.Description = eseller.fn_CmsXmlText(p_websiteDetails, '/Website/Description'),
             w.IsActive = v_active, w.ModifiedBy = p_userId, w.ModifiedOn = NOW()
      WHERE w.ID = v_id;
    END IF;
    DELETE wg FROM dealer.websiteusergroups wg WHERE wg.WebsiteID = v_id;
    WHILE i <= v_count DO
      INSERT IGNORE INTO dealer.websiteusergroups (WebsiteID, UserGroupID)
      VALUES (v_id, CAST(ExtractValue(p_websiteDetails, CONCAT('/Website/UserGroupDetails/UserGroup[', i, ']/ID')) AS INT));
      SET i = i + 1;
    END WHILE;
    SELECT w.ID AS websiteID, w.Name AS Name, w.Description AS description, w.IsActive AS isactive, w.IsDeleted AS isdelete,
           w.CreatedBy AS CreatedBy, w.ModifiedBy AS modifiedby, 1 AS resultID, 2 AS modifiedUserGroup
    FROM dealer.websites w WHERE w.ID = v_id;
  END IF;
END //
CREATE OR REPLACE PROCEDURE dealer.GetWebsiteInformationbyId(p_WebsiteId INT)
BEGIN
  SELECT w.ID AS websiteID, w.Name AS Name, w.Description AS description, w.IsActive AS isactive, w.IsDeleted AS isdelete,
         w.CreatedBy AS CreatedBy, w.ModifiedBy AS modifiedby, 2 AS modifiedUserGroup
  FROM dealer.websites w WHERE w.ID = p_WebsiteId AND w.IsDeleted = 0;
  SELECT ug.ID AS usergroupid, ug.Name AS usergroupname, ug.IsActive AS isactive, ug.IsDeleted AS isdeleted,
         ug.CreatedBy AS createdby, ug.CreatedOn AS createdon, ug.ModifiedBy AS modifiedby, ug.ModifiedOn AS modifiedon
  FROM dealer.websiteusergroups wg JOIN core.usergroups ug ON ug.ID = wg.UserGroupID
  JOIN dealer.websites w ON w.ID = wg.WebsiteID AND w.IsDeleted = 0
  WHERE wg.WebsiteID = p_WebsiteId AND ug.IsDeleted = 0 ORDER BY ug.Name;
END //
-- Every active website, or only the given one when a website id is passed.
CREATE OR REPLACE PROCEDURE dealer.GetAllWebsiteForSettings(p_WebsiteID INT, p_UserID INT)
BEGIN
  SELECT w.ID AS websiteID, w.Name AS Name, w.Description AS description, w.IsActive AS isactive, w.IsDeleted AS isdelete,
         w.CreatedBy AS CreatedBy, w.ModifiedBy AS modifiedby
  FROM dealer.websites w
  WHERE w.IsDeleted = 0 AND w.IsActive = 1 AND (IFNULL(p_WebsiteID, 0) = 0 OR w.ID = p_WebsiteID)
  ORDER BY w.Name;
END //
-- One row per setting of the group (every group for 0): the website's own value, else the
-- setting's default value.
CREATE OR REPLACE PROCEDURE dealer.GetAllSettingByWebsiteId(p_websiteId INT, p_grouptypeId INT)
BEGIN
  SELECT w.ID AS websiteID, g.ID AS sgtid, g.Name AS sgtname, g.Description AS sgtdescription, g.SortOrder AS sgtsortorder,
         g.IsActive AS sgtisactive, g.IsDeleted AS sgtisdeleted,
         IFNULL(ws.ID, 0) AS sitesettingID, e.ID AS ConfigID, IFNULL(ws.DataTypeID, e.DataTypeID) AS DataTypeID, e.Name AS Name,
         IFNULL(ws.Value, e.Value) AS Value, e.SortOrder AS SortOrder, e.IsActive AS IsActive, e.IsDeleted AS IsDeleted,
         IFNULL(ws.CreatedBy, e.CreatedBy) AS CreatedBy, IFNULL(ws.CreatedOn, e.CreatedOn) AS CreatedOn,
         ws.ModifiedBy AS ModifiedBy, ws.ModifiedOn AS ModifiedOn, 2 AS modifiedUserGroup
  FROM dealer.websites w
  JOIN eseller.sitesettingentity e ON e.IsDeleted = 0 AND (IFNULL(p_grouptypeId, 0) = 0 OR e.GroupID = p_grouptypeId)
  LEFT JOIN eseller.sitesettinggrouptypes g ON g.ID = e.GroupID
  LEFT JOIN dealer.websitesitesettings ws ON ws.WebsiteID = w.ID AND ws.ConfigID = e.ID
  WHERE w.ID = p_websiteId AND w.IsDeleted = 0
  ORDER BY e.SortOrder, e.ID;
END //
-- xmlInfo: <SiteInfo><WebsiteID/><ID/><ConfigID/><DataTypeID/><Value/></SiteInfo>..., no root.
CREATE OR REPLACE PROCEDURE dealer.SaveAndUpdateDealerSetting(p_xmlInfo LONGTEXT, p_userId INT)
BEGIN
  DECLARE v_count INT DEFAULT ExtractValue(p_xmlInfo, 'count(/SiteInfo)');
  DECLARE v_website INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_xmlInfo, '/SiteInfo[1]/WebsiteID'), '') AS INT), 0);
  DECLARE i INT DEFAULT 1;
  WHILE i <= v_count DO
    INSERT INTO dealer.websitesitesettings (WebsiteID, ConfigID, DataTypeID, Value, CreatedBy, CreatedOn)
    VALUES (CAST(ExtractValue(p_xmlInfo, CONCAT('/SiteInfo[', i, ']/WebsiteID')) AS INT),
            CAST(ExtractValue(p_xmlInfo, CONCAT('/SiteInfo[', i, ']/ConfigID')) AS INT),
            IFNULL(CAST(NULLIF(ExtractValue(p_xmlInfo, CONCAT('/SiteInfo[', i, ']/DataTypeID')), '') AS INT), 1),
            eseller.fn_CmsXmlText(p_xmlInfo, CONCAT('/SiteInfo[', i, ']/Value')), p_userId, NOW())
    ON DUPLICATE KEY UPDATE Value = VALUES(Value), DataTypeID = VALUES(DataTypeID), ModifiedBy = p_userId, ModifiedOn = NOW();
    SET i = i + 1;
  END WHILE;
  SELECT w.ID AS websiteID, w.Name AS Name, w.Description AS description, w.IsActive AS isactive, v_count AS resultID
  FROM dealer.websites w WHERE w.ID = v_website;
END //
CREATE OR REPLACE PROCEDURE dealer.GetCountryListByWebsiteId(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                             p_UserID INT, p_websiteId INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_websiteId;
  CALL core.GridPage(
    'SELECT c.ID AS ContryID, c.Name AS ContryName, c.Alias AS Alais, IFNULL(wc.IsActive, c.IsActive) AS IsActive,
            c.IsDeleted AS IsDeleted, c.IsDefault AS IsDefault, c.CreatedBy AS CreatedBy, c.CreatedOn AS CreatedOn,
            IFNULL(wc.ModifiedBy, c.ModifiedBy) AS ModifiedBy, IFNULL(wc.ModifiedOn, c.ModifiedOn) AS ModifiedOn, 2 AS modifiedUserGroup
     FROM masters.country c
     LEFT JOIN dealer.websitecountries wc ON wc.CountryID = c.ID AND wc.WebsiteID = @g_Key
     WHERE c.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, IFNULL(wc.IsActive, c.IsActive))
       AND core.fn_GridFilter(@g_Filter, ''ContryName'', c.Name) AND core.fn_GridFilter(@g_Filter, ''Alais'', c.Alias)',
    'ContryName,ContryID,Alais,IsActive,IsDefault', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE dealer.UpdateCountryIsActivebyIDandWebsiteID(p_CountryID INT, p_IsActive TINYINT(1), p_UserId INT, p_WebsiteId INT, p_TypeId INT)
BEGIN
  INSERT INTO dealer.websitecountries (WebsiteID, CountryID, TypeID, IsActive, ModifiedBy, ModifiedOn)
  VALUES (p_WebsiteId, p_CountryID, IFNULL(p_TypeId, 0), IFNULL(p_IsActive, 0), p_UserId, NOW())
  ON DUPLICATE KEY UPDATE TypeID = VALUES(TypeID), IsActive = VALUES(IsActive), ModifiedBy = p_UserId, ModifiedOn = NOW();
  SELECT IF(p_IsActive = 1, 'Country activated', 'Country deactivated') AS Message;
END //
DELIMITER ;
