-- Procedures of DAL DealerPortal.Slider: the sliders of a website. Rows carry the website
-- (websiteID) and the slider as CMS content (conID, conTitle...). Grids answer the page, then the
-- total count (core.GridPage of db10's CommonClass.sql).
DELIMITER //
CREATE OR REPLACE PROCEDURE dealer.GetAllDealerSlider(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                      p_UserId INT, p_Filter LONGTEXT, p_typeId INT, p_WebsiteId INT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId, @g_Key = p_WebsiteId;
  CALL core.GridPage(
    'SELECT s.WebsiteID AS websiteID, s.ID AS conID, s.ID AS SliderID, s.Title AS conTitle, s.Description AS conDescription,
            s.Url AS conUrl, s.Images AS conImages, s.IsActive AS conIsActive, s.IsActive AS isactive, s.SortOrder AS SortOrder,
            s.CreatedBy AS CreatedBy, s.CreatedOn AS CreatedOn, s.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(s.ModifiedBy, s.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM dealer.sliders s
     WHERE s.WebsiteID = @g_Key AND s.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, s.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''conTitle'', s.Title) AND core.fn_GridFilter(@g_Filter, ''conDescription'', s.Description)
       AND core.fn_GridCanView(@g_Filter, s.CreatedBy, @g_UserId)',
    'SortOrder,conID,conTitle,conDescription,conUrl,conIsActive,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
-- WebsiteDetails: <Website><ID/><CMSInfo><ContentID/><Images/><Title/>[<Url/>]<Description/><IsActive/></CMSInfo></Website>
CREATE OR REPLACE PROCEDURE dealer.SaveAndUpdateDealerSlider(p_WebsiteDetails LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_website INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_WebsiteDetails, '/Website/ID'), '') AS INT), 0);
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_WebsiteDetails, '/Website/CMSInfo/ContentID'), '') AS INT), 0);
  DECLARE v_active TINYINT(1) DEFAULT ExtractValue(p_WebsiteDetails, '/Website/CMSInfo/IsActive') IN ('1', 'True');
  IF v_id = 0 THEN
    INSERT INTO dealer.sliders (WebsiteID, Title, Description, Url, Images, SortOrder, IsActive, CreatedBy, CreatedOn)
    VALUES (v_website, eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSInfo/Title'), eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSInfo/Description'),
            eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSInfo/Url'), eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSInfo/Images'),
            (SELECT IFNULL(MAX(s.SortOrder), 0) + 1 FROM dealer.sliders s WHERE s.WebsiteID = v_website), v_active, p_UserId, NOW());
    SET v_id = LAST_INSERT_ID();
  ELSE
    UPDATE dealer.sliders s
    SET s.Title = eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSInfo/Title'), s.Description = eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSInfo/Description'),
        s.Url = IF(ExtractValue(p_WebsiteDetails, 'count(/Website/CMSInfo/Url)') > 0, eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSInfo/Url'), s.Url),
        s.Images = eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSInfo/Images'), s.IsActive = v_active, s.ModifiedBy = p_UserId, s.ModifiedOn = NOW()
    WHERE s.ID = v_id AND s.WebsiteID = v_website;
  END IF;
  SELECT s.WebsiteID AS websiteID, s.ID AS conID, s.ID AS SliderID, s.Title AS conTitle, s.Description AS conDescription, s.Url AS conUrl,
         s.Images AS conImages, s.IsActive AS conIsActive, s.IsActive AS isactive, 1 AS resultId
  FROM dealer.sliders s WHERE s.ID = v_id AND s.WebsiteID = v_website;
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerSliderByID(p_SliderID INT, p_UserId INT, p_Filter LONGTEXT, p_WebsiteId INT)
BEGIN
  SELECT s.WebsiteID AS websiteID, s.ID AS conID, s.ID AS SliderID, s.Title AS conTitle, s.Description AS conDescription, s.Url AS conUrl,
         s.Images AS conImages, s.IsActive AS conIsActive, s.IsActive AS isactive, s.SortOrder AS SortOrder,
         core.fn_ModifiedUserGroup(IFNULL(s.ModifiedBy, s.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM dealer.sliders s WHERE s.ID = p_SliderID AND s.WebsiteID = p_WebsiteId AND s.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE dealer.UpdateDealerSliderIsActiveStatusbyID(p_SliderID INT, p_IsActive TINYINT(1), p_UserId INT, p_WebsiteId INT)
BEGIN
  UPDATE dealer.sliders s SET s.IsActive = p_IsActive, s.ModifiedBy = p_UserId, s.ModifiedOn = NOW()
  WHERE s.ID = p_SliderID AND s.WebsiteID = p_WebsiteId AND s.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_SliderID, 0) AS resultId;
END //
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerSlider(p_SliderID INT, p_UserId INT, p_WebsiteID INT)
BEGIN
  DECLARE v_done INT;
  UPDATE dealer.sliders s SET s.IsDeleted = 1, s.ModifiedBy = p_UserId, s.ModifiedOn = NOW()
  WHERE s.ID = p_SliderID AND s.WebsiteID = p_WebsiteID AND s.IsDeleted = 0;
  SET v_done = ROW_COUNT();
  DELETE cs FROM dealer.cmssliders cs WHERE cs.SliderID = p_SliderID AND v_done > 0;
  SELECT IF(v_done > 0, 1, 0) AS resultId;
END //
-- SortID: <SliderSortOrder><SliderID/></SliderSortOrder>..., no root; the position is the new order.
CREATE OR REPLACE PROCEDURE dealer.DealerSliderSortorder(p_SortID LONGTEXT)
BEGIN
  DECLARE v_count INT DEFAULT ExtractValue(p_SortID, 'count(/SliderSortOrder)');
  DECLARE i INT DEFAULT 1;
  WHILE i <= v_count DO
    UPDATE dealer.sliders s SET s.SortOrder = i
    WHERE s.ID = CAST(ExtractValue(p_SortID, CONCAT('/SliderSortOrder[', i, ']/SliderID')) AS INT);
    SET i = i + 1;
  END WHILE;
  SELECT v_count AS ID;
END //
DELIMITER ;
