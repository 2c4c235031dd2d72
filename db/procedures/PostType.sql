-- Procedures of DAL PostType. A post type's row carries posttypeid, posttypename ... resultID as
-- BO.PostType reads it; by id and after a save it comes once per control type (controltypeid,
-- controlvalue, templateid, template), then the templates a control can use (the CMS email
-- templates, as BO.Page: PageID, PageName...). A save answers resultID 1 (added) or 2 (updated);
-- an empty name or one another post type has is refused (posttypeid 0, resultID -1).
-- XML values are read with eseller.fn_CmsXmlText / fn_CmsXmlInt / fn_CmsXmlBool (db/procedures/CMS.sql).
DELIMITER //
CREATE OR REPLACE PROCEDURE eseller.PostTypeTemplates(p_PostTypeID INT)
BEGIN
  -- Empty when the post type does not exist (the BLL hangs these rows on the type's row).
  SELECT t.ID AS PageID, t.Name AS PageName, t.ModifiedBy AS PageModifiedByID, t.CreatedBy AS PageCreatedByID,
         t.IsActive AS PageIsActive, t.CreatedOn AS PageCreatedOn, t.ModifiedOn AS PageModifiedOn
  FROM eseller.cmsemailtemplates t
  WHERE t.IsDeleted = 0 AND t.IsActive = 1 AND EXISTS (SELECT 1 FROM eseller.posttypes pt WHERE pt.ID = p_PostTypeID AND pt.IsDeleted = 0)
  ORDER BY t.Name;
END //
CREATE OR REPLACE PROCEDURE eseller.PostTypeRows(p_PostTypeID INT, p_ResultID INT)
BEGIN
  SELECT pt.ID AS posttypeid, pt.Name AS posttypename, pt.IsActive AS isactive, pt.IsDeleted AS isdelete, pt.CreatedBy AS createdby,
         pt.CreatedOn AS createdon, pt.ModifiedOn AS modifiedon, pt.ModifiedBy AS modifiedby, pt.SortOrder AS SortOrder, pt.HTML AS HTML,
         p_ResultID AS resultID, ptc.ControlTypeID AS controltypeid, ptc.Value AS controlvalue, ptc.TemplateID AS templateid,
         ptc.Template AS template
  FROM eseller.posttypes pt LEFT JOIN eseller.posttypecontrols ptc ON ptc.PostTypeID = pt.ID
  WHERE pt.ID = p_PostTypeID AND pt.IsDeleted = 0
  ORDER BY ptc.SortOrder, ptc.ID;
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllPostType(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                   p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT pt.ID AS posttypeid, pt.Name AS posttypename, pt.IsActive AS isactive, pt.IsDeleted AS isdelete, pt.CreatedBy AS createdby,
            pt.CreatedOn AS createdon, pt.ModifiedOn AS modifiedon, pt.ModifiedBy AS modifiedby, pt.SortOrder AS SortOrder,
            core.fn_ModifiedUserGroup(IFNULL(pt.ModifiedBy, pt.CreatedBy), @g_UserId) AS modifiedUserGroup,
            (SELECT COUNT(*) FROM eseller.posts p WHERE p.PostTypeID = pt.ID AND p.IsDeleted = 0) AS postcount
     FROM eseller.posttypes pt
     WHERE pt.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, pt.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''posttypename'', pt.Name) AND core.fn_GridFilter(@g_Filter, ''posttypeid'', pt.ID)
       AND core.fn_GridCanView(@g_Filter, pt.CreatedBy, @g_UserId)',
    'posttypename,posttypeid,isactive,createdon,modifiedon,SortOrder,postcount', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.GetPostTypebyid(p_PostID INT, p_UserId INT)
BEGIN
  CALL eseller.PostTypeRows(p_PostID, 0);
  CALL eseller.PostTypeTemplates(p_PostID);
END //
CREATE OR REPLACE PROCEDURE eseller.DeletePostType(p_PostID INT)
BEGIN
  -- Answers the id of the deleted post type, or 0 when there is none.
  UPDATE eseller.posttypes pt SET pt.IsDeleted = 1, pt.ModifiedOn = NOW() WHERE pt.ID = p_PostID AND pt.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_PostID, 0) AS posttypeid;
END //
CREATE OR REPLACE PROCEDURE eseller.PostTypeIsActiveStatus(p_id INT, p_UserId INT, p_IsActive TINYINT(1))
BEGIN
  UPDATE eseller.posttypes pt SET pt.IsActive = p_IsActive, pt.ModifiedBy = p_UserId, pt.ModifiedOn = NOW() WHERE pt.ID = p_id AND pt.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM eseller.posttypes t WHERE t.ID = p_id AND t.IsDeleted = 0), p_id, 0) AS posttypeid;
END //
CREATE OR REPLACE PROCEDURE eseller.SaveAndUpdatePostType(p_posttypexml LONGTEXT, p_UserId INT)
BEGIN
  -- <PostTypeInfo><ID/><Name/><IsActive/><HTML/><ControlType><ID/><Value/><TemplateID/><Template/></ControlType>*
  -- </PostTypeInfo>: the controls sent replace the type's controls.
  DECLARE v_id INT DEFAULT eseller.fn_CmsXmlInt(p_posttypexml, '/PostTypeInfo/ID');
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(IFNULL(eseller.fn_CmsXmlText(p_posttypexml, '/PostTypeInfo/Name'), ''));
  DECLARE v_result INT DEFAULT 2;
  DECLARE v_n INT DEFAULT IFNULL(ExtractValue(p_posttypexml, 'count(/PostTypeInfo/ControlType)'), 0);
  DECLARE v_i INT DEFAULT 1;
  IF v_name = '' OR EXISTS (SELECT 1 FROM eseller.posttypes pt WHERE pt.Name = v_name AND pt.IsDeleted = 0 AND pt.ID <> v_id) THEN
    SELECT 0 AS posttypeid, v_name AS posttypename, -1 AS resultID;
  ELSE
    IF v_id = 0 OR NOT EXISTS (SELECT 1 FROM eseller.posttypes pt WHERE pt.ID = v_id AND pt.IsDeleted = 0) THEN
      INSERT INTO eseller.posttypes (Name, HTML, SortOrder, IsActive, CreatedBy, CreatedOn)
      SELECT v_name, eseller.fn_CmsXmlText(p_posttypexml, '/PostTypeInfo/HTML'), IFNULL(MAX(pt.SortOrder), 0) + 1,
             eseller.fn_CmsXmlBool(p_posttypexml, '/PostTypeInfo/IsActive'), p_UserId, NOW()
      FROM eseller.posttypes pt WHERE pt.IsDeleted = 0;
      SET v_id = LAST_INSERT_ID(), v_result = 1;
    ELSE
      UPDATE eseller.posttypes pt
      SET pt.Name = v_name, pt.HTML = eseller.fn_CmsXmlText(p_posttypexml, '/PostTypeInfo/HTML'),
          pt.IsActive = eseller.fn_CmsXmlBool(p_posttypexml, '/PostTypeInfo/IsActive'), pt.ModifiedBy = p_UserId, pt.ModifiedOn = NOW()
      WHERE pt.ID = v_id;
    END IF;
    DELETE FROM eseller.posttypecontrols WHERE PostTypeID = v_id;
    WHILE v_i <= v_n DO
      INSERT INTO eseller.posttypecontrols (PostTypeID, ControlTypeID, Value, TemplateID, Template, SortOrder)
      VALUES (v_id, eseller.fn_CmsXmlInt(p_posttypexml, CONCAT('/PostTypeInfo/ControlType[', v_i, ']/ID')),
              eseller.fn_CmsXmlText(p_posttypexml, CONCAT('/PostTypeInfo/ControlType[', v_i, ']/Value')),
              eseller.fn_CmsXmlInt(p_posttypexml, CONCAT('/PostTypeInfo/ControlType[', v_i, ']/TemplateID')),
              eseller.fn_CmsXmlText(p_posttypexml, CONCAT('/PostTypeInfo/ControlType[', v_i, ']/Template')), v_i);
      SET v_i = v_i + 1;
    END WHILE;
    CALL eseller.PostTypeRows(v_id, v_result);
  END IF;
  CALL eseller.PostTypeTemplates(v_id);
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllPostTypeForDDL()
BEGIN
  SELECT pt.ID AS posttypeid, pt.Name AS posttypename, pt.IsActive AS isactive, pt.SortOrder AS SortOrder
  FROM eseller.posttypes pt WHERE pt.IsDeleted = 0 AND pt.IsActive = 1
  ORDER BY pt.SortOrder, pt.Name;
END //
DELIMITER ;
