-- Procedures of DAL TableStyleDesigner. The style XML is
-- <TableStyle><ID/><Name/><Style/><IsActive>True</IsActive></TableStyle>; a save answers the
-- style, or TableId -1 when the name is empty or another style has it.
DELIMITER //
CREATE OR REPLACE PROCEDURE core.GetAllTableStyles(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                   p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT ts.ID AS TableId, ts.Name AS TableName, ts.Style, ts.CreatedBy, ts.CreatedOn, ts.ModifiedBy AS modifiedby, ts.ModifiedOn,
            ts.IsActive AS isactive, ts.IsDefault AS isdefault,
            core.fn_ModifiedUserGroup(IFNULL(ts.ModifiedBy, ts.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.tablestyles ts
     WHERE ts.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, ts.IsActive) AND core.fn_GridFilter(@g_Filter, ''TableName'', ts.Name)
       AND core.fn_GridCanView(@g_Filter, ts.CreatedBy, @g_UserId)',
    'TableName,TableId,isactive,isdefault,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE core.GetTableStyleSettings(p_Id INT, p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SELECT ts.ID AS TableId, ts.Name AS TableName, ts.Style, ts.CreatedBy, ts.CreatedOn, ts.ModifiedBy AS modifiedby, ts.ModifiedOn,
         ts.IsActive AS isactive, ts.IsDefault AS isdefault,
         core.fn_ModifiedUserGroup(IFNULL(ts.ModifiedBy, ts.CreatedBy), p_UserID) AS modifiedUserGroup
  FROM core.tablestyles ts WHERE ts.ID = p_Id AND ts.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE core.SaveAndUpdateTableStyles(p_StyleXML LONGTEXT, p_UserID INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_StyleXML, '/TableStyle/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_StyleXML, '/TableStyle/Name')));
  DECLARE v_result INT DEFAULT 1;
  IF v_name = '' OR EXISTS (SELECT 1 FROM core.tablestyles ts WHERE ts.Name = v_name AND ts.IsDeleted = 0 AND ts.ID <> v_id) THEN
    SELECT -1 AS TableId, -1 AS resultID;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO core.tablestyles (Name, Style, IsActive, CreatedBy, CreatedOn)
      VALUES (v_name, core.fn_XmlText(ExtractValue(p_StyleXML, '/TableStyle/Style')), ExtractValue(p_StyleXML, '/TableStyle/IsActive') IN ('True', '1'), p_UserID, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE core.tablestyles ts SET ts.Name = v_name, ts.Style = core.fn_XmlText(ExtractValue(p_StyleXML, '/TableStyle/Style')),
             ts.IsActive = ExtractValue(p_StyleXML, '/TableStyle/IsActive') IN ('True', '1'), ts.ModifiedBy = p_UserID, ts.ModifiedOn = NOW()
      WHERE ts.ID = v_id AND ts.IsDeleted = 0;
      SET v_result = 2;
    END IF;
    SELECT ts.ID AS TableId, ts.Name AS TableName, ts.Style, ts.CreatedBy, ts.CreatedOn, ts.ModifiedBy AS modifiedby, ts.ModifiedOn,
           ts.IsActive AS isactive, ts.IsDefault AS isdefault, v_result AS resultID
    FROM core.tablestyles ts WHERE ts.ID = v_id;
  END IF;
END //
CREATE OR REPLACE PROCEDURE core.DeleteStyle(p_styleId INT, p_UserId INT)
BEGIN
  -- A style that a layout still uses is kept (answer 0).
  UPDATE core.tablestyles ts SET ts.IsDeleted = 1, ts.ModifiedBy = p_UserId, ts.ModifiedOn = NOW()
  WHERE ts.ID = p_styleId AND ts.IsDeleted = 0
    AND NOT EXISTS (SELECT 1 FROM core.tablelayouts tl WHERE tl.StyleID = p_styleId AND tl.IsDeleted = 0);
  SELECT IF(ROW_COUNT() > 0, p_styleId, 0) AS TableId;
END //
CREATE OR REPLACE PROCEDURE core.UpdateStyleIsActiveStatus(p_StyleId INT, p_Status TINYINT(1), p_UserId INT)
BEGIN
  UPDATE core.tablestyles ts SET ts.IsActive = p_Status, ts.ModifiedBy = p_UserId, ts.ModifiedOn = NOW() WHERE ts.ID = p_StyleId AND ts.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM core.tablestyles ts WHERE ts.ID = p_StyleId AND ts.IsDeleted = 0), p_StyleId, 0) AS TableId;
END //
DELIMITER ;
