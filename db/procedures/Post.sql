-- Procedures of DAL Post. A post's row carries postid, postname ... statusid as BO.CMS.Post reads
-- it, with its type's posttypeid, posttypename and HTML (the type's layout); by id it comes with
-- one row per control of its type (controltypeid, the post's controlvalue and templateid, the
-- type's template). A save answers the post's row; an empty name or a post type that does not
-- exist is refused (postid 0). XML values are read with eseller.fn_CmsXml* (db/procedures/CMS.sql).
DELIMITER //
CREATE OR REPLACE PROCEDURE eseller.PostRow(p_PostID INT, p_UserId INT)
BEGIN
  SELECT p.ID AS postid, p.Name AS postname, p.IsActive AS isactive, p.IsDeleted AS isdelete, p.CreatedBy AS createdby,
         p.CreatedOn AS createdon, p.ModifiedOn AS modifiedon, p.ModifiedBy AS modifiedby, p.SortOrder AS SortOrder, pt.HTML AS HTML,
         core.fn_ModifiedUserGroup(IFNULL(p.ModifiedBy, p.CreatedBy), p_UserId) AS modifiedUserGroup, p.StatusID AS statusid,
         pt.ID AS posttypeid, pt.Name AS posttypename
  FROM eseller.posts p JOIN eseller.posttypes pt ON pt.ID = p.PostTypeID
  WHERE p.ID = p_PostID AND p.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllPost(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                               p_UserID INT, p_Filter LONGTEXT, p_typeId INT, p_postTypeId INT)
BEGIN
  -- The posts of post type p_postTypeId (0: of every type). p_typeId is taken as the DAL sends it;
  -- posts carry no other type.
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = IFNULL(p_postTypeId, 0);
  CALL core.GridPage(
    'SELECT p.ID AS postid, p.Name AS postname, p.IsActive AS isactive, p.IsDeleted AS isdelete, p.CreatedBy AS createdby,
            p.CreatedOn AS createdon, p.ModifiedOn AS modifiedon, p.ModifiedBy AS modifiedby, p.SortOrder AS SortOrder,
            core.fn_ModifiedUserGroup(IFNULL(p.ModifiedBy, p.CreatedBy), @g_UserId) AS modifiedUserGroup, p.StatusID AS statusid,
            pt.ID AS posttypeid, pt.Name AS posttypename
     FROM eseller.posts p JOIN eseller.posttypes pt ON pt.ID = p.PostTypeID
     WHERE p.IsDeleted = 0 AND (@g_Key = 0 OR p.PostTypeID = @g_Key) AND core.fn_GridActive(@g_Filter, p.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''postname'', p.Name) AND core.fn_GridFilter(@g_Filter, ''posttypename'', pt.Name)
       AND core.fn_GridFilter(@g_Filter, ''postid'', p.ID) AND core.fn_GridCanView(@g_Filter, p.CreatedBy, @g_UserId)',
    'SortOrder,postid,postname,posttypename,isactive,createdon,modifiedon', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.SaveandUpdatePost(p_Postxml LONGTEXT, p_UserId INT)
BEGIN
  -- <Post><ID/><PostName/><PostTypeID/><IsActive/><SortOrder/><EntityControlType><ID/><Value/><TemplateId/>
  -- </EntityControlType>*</Post>: the control values sent replace the post's values.
  DECLARE v_id INT DEFAULT eseller.fn_CmsXmlInt(p_Postxml, '/Post/ID');
  DECLARE v_name VARCHAR(500) DEFAULT TRIM(IFNULL(eseller.fn_CmsXmlText(p_Postxml, '/Post/PostName'), ''));
  DECLARE v_type INT DEFAULT eseller.fn_CmsXmlInt(p_Postxml, '/Post/PostTypeID');
  DECLARE v_sort INT DEFAULT eseller.fn_CmsXmlInt(p_Postxml, '/Post/SortOrder');
  DECLARE v_n INT DEFAULT IFNULL(ExtractValue(p_Postxml, 'count(/Post/EntityControlType)'), 0);
  DECLARE v_i INT DEFAULT 1;
  IF v_name = '' OR NOT EXISTS (SELECT 1 FROM eseller.posttypes pt WHERE pt.ID = v_type AND pt.IsDeleted = 0) THEN
    SELECT 0 AS postid, v_name AS postname;
  ELSE
    IF v_id = 0 OR NOT EXISTS (SELECT 1 FROM eseller.posts p WHERE p.ID = v_id AND p.IsDeleted = 0) THEN
      INSERT INTO eseller.posts (PostTypeID, Name, SortOrder, IsActive, CreatedBy, CreatedOn)
      SELECT v_type, v_name, IF(v_sort > 0, v_sort, IFNULL(MAX(p.SortOrder), 0) + 1), eseller.fn_CmsXmlBool(p_Postxml, '/Post/IsActive'), p_UserId, NOW()
      FROM eseller.posts p WHERE p.IsDeleted = 0;
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE eseller.posts p
      SET p.PostTypeID = v_type, p.Name = v_name, p.SortOrder = IF(v_sort > 0, v_sort, p.SortOrder),
          p.IsActive = eseller.fn_CmsXmlBool(p_Postxml, '/Post/IsActive'), p.ModifiedBy = p_UserId, p.ModifiedOn = NOW()
      WHERE p.ID = v_id;
    END IF;
    DELETE FROM eseller.postcontrolvalues WHERE PostID = v_id;
    WHILE v_i <= v_n DO
      INSERT INTO eseller.postcontrolvalues (PostID, ControlTypeID, Value, TemplateID)
      VALUES (v_id, eseller.fn_CmsXmlInt(p_Postxml, CONCAT('/Post/EntityControlType[', v_i, ']/ID')),
              eseller.fn_CmsXmlText(p_Postxml, CONCAT('/Post/EntityControlType[', v_i, ']/Value')),
              eseller.fn_CmsXmlInt(p_Postxml, CONCAT('/Post/EntityControlType[', v_i, ']/TemplateId')))
      ON DUPLICATE KEY UPDATE Value = VALUES(Value), TemplateID = VALUES(TemplateID);
      SET v_i = v_i + 1;
    END WHILE;
    CALL eseller.PostRow(v_id, p_UserId);
  END IF;
END //
CREATE OR REPLACE PROCEDURE eseller.GetPostByID(p_PostID INT, p_UserId INT)
BEGIN
  CALL eseller.PostRow(p_PostID, p_UserId);
  SELECT ptc.ControlTypeID AS controltypeid, IFNULL(pcv.Value, ptc.Value) AS controlvalue,
         IF(IFNULL(pcv.TemplateID, 0) <> 0, pcv.TemplateID, ptc.TemplateID) AS templateid, ptc.Template AS template
  FROM eseller.posts p
  JOIN eseller.posttypecontrols ptc ON ptc.PostTypeID = p.PostTypeID
  LEFT JOIN eseller.postcontrolvalues pcv ON pcv.PostID = p.ID AND pcv.ControlTypeID = ptc.ControlTypeID
  WHERE p.ID = p_PostID AND p.IsDeleted = 0
  ORDER BY ptc.SortOrder, ptc.ID;
END //
CREATE OR REPLACE PROCEDURE eseller.PostIsActiveStatus(p_id INT, p_UserId INT, p_IsActive TINYINT(1))
BEGIN
  UPDATE eseller.posts p SET p.IsActive = p_IsActive, p.ModifiedBy = p_UserId, p.ModifiedOn = NOW() WHERE p.ID = p_id AND p.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM eseller.posts t WHERE t.ID = p_id AND t.IsDeleted = 0), p_id, 0) AS postid;
END //
CREATE OR REPLACE PROCEDURE eseller.DeletePost(p_PostID INT)
BEGIN
  -- Answers the id of the deleted post, or 0 when there is none; pages stop showing it.
  UPDATE eseller.posts p SET p.IsDeleted = 1, p.ModifiedOn = NOW() WHERE p.ID = p_PostID AND p.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_PostID, 0) AS postid;
  DELETE FROM eseller.cmsposts WHERE PostID = p_PostID;
END //
CREATE OR REPLACE PROCEDURE eseller.PostSortorder(p_PostID LONGTEXT)
BEGIN
  -- <PostSortOrder><PostID/></PostSortOrder>* in the new order.
  DECLARE v_n INT DEFAULT IFNULL(ExtractValue(p_PostID, 'count(/PostSortOrder)'), 0);
  DECLARE v_i INT DEFAULT 1;
  DECLARE v_id INT;
  DECLARE v_done INT DEFAULT 0;
  WHILE v_i <= v_n DO
    SET v_id = eseller.fn_CmsXmlInt(p_PostID, CONCAT('/PostSortOrder[', v_i, ']/PostID'));
    UPDATE eseller.posts p SET p.SortOrder = v_i WHERE p.ID = v_id AND p.IsDeleted = 0;
    SET v_done = v_done + EXISTS (SELECT 1 FROM eseller.posts t WHERE t.ID = v_id AND t.IsDeleted = 0), v_i = v_i + 1;
  END WHILE;
  SELECT v_done AS SortedCount;
END //
DELIMITER ;
