-- Procedures of DAL LayoutDesigner. Layout XML: <TableLayout><ID/><Name/><Layout/><IsActive/>
-- <IsCategory>True</IsCategory><StyleID/></TableLayout>; super and merged columns:
-- <SuperColumn><id/><Name/><LayoutID/></SuperColumn> and <MergeColumn>...</MergeColumn>. Layout
-- rows carry their style (TableId, TableName, Style) too. The layout is markup, read as the raw
-- inner text of <Layout> (a CDATA section unwrapped).
DELIMITER //
CREATE OR REPLACE PROCEDURE core.LoadLayout(p_id INT)
BEGIN
  SELECT tl.ID, tl.Name, tl.Layout, tl.IsCategory, tl.CreatedBy, tl.CreatedOn, tl.ModifiedBy AS modifiedby, tl.ModifiedOn,
         tl.IsActive AS isactive, ts.ID AS TableId, ts.Name AS TableName, ts.Style, ts.IsDefault AS isdefault
  FROM core.tablelayouts tl LEFT JOIN core.tablestyles ts ON ts.ID = tl.StyleID
  WHERE tl.ID = p_id AND tl.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE core.LoadAllAttributes(p_isCategory TINYINT(1))
BEGIN
  -- The attributes a layout can show (core.attribute of the Attributes job); Code is the name.
  SELECT a.ID, a.Name, a.Name AS Code FROM core.attribute a
  WHERE a.IsActive = 1 ORDER BY a.Name;
END //
CREATE OR REPLACE PROCEDURE core.GetAllTableLayouts(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                    p_UserID INT, p_Filter LONGTEXT, p_isCategory INT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_isCategory;
  CALL core.GridPage(
    'SELECT tl.ID, tl.Name, tl.Layout, tl.IsCategory, tl.CreatedBy, tl.CreatedOn, tl.ModifiedBy AS modifiedby, tl.ModifiedOn,
            tl.IsActive AS isactive, ts.ID AS TableId, ts.Name AS TableName, ts.Style, ts.IsDefault AS isdefault,
            core.fn_ModifiedUserGroup(IFNULL(tl.ModifiedBy, tl.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.tablelayouts tl LEFT JOIN core.tablestyles ts ON ts.ID = tl.StyleID
     WHERE tl.IsDeleted = 0 AND (@g_Key IS NULL OR tl.IsCategory = (@g_Key <> 0))
       AND core.fn_GridActive(@g_Filter, tl.IsActive) AND core.fn_GridFilter(@g_Filter, ''Name'', tl.Name)
       AND core.fn_GridCanView(@g_Filter, tl.CreatedBy, @g_UserId)',
    'Name,ID,isactive,IsCategory,TableName,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE core.DeleteLayout(p_LayoutId INT, p_UserId INT)
BEGIN
  UPDATE core.tablelayouts tl SET tl.IsDeleted = 1, tl.ModifiedBy = p_UserId, tl.ModifiedOn = NOW() WHERE tl.ID = p_LayoutId AND tl.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_LayoutId, 0) AS ID;
END //
CREATE OR REPLACE PROCEDURE core.SaveAndUpdateLayouts(p_XML LONGTEXT, p_UserID INT)
BEGIN
  -- Answers the layout, or ID -1 when the name is empty or another layout of that kind has it.
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_XML, '/TableLayout/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_XML, '/TableLayout/Name')));
  DECLARE v_category TINYINT(1) DEFAULT ExtractValue(p_XML, '/TableLayout/IsCategory') IN ('True', '1');
  DECLARE v_style INT DEFAULT NULLIF(CAST(NULLIF(ExtractValue(p_XML, '/TableLayout/StyleID'), '') AS INT), 0);
  DECLARE v_result INT DEFAULT 1;
  IF v_name = '' OR EXISTS (SELECT 1 FROM core.tablelayouts tl WHERE tl.Name = v_name AND tl.IsCategory = v_category AND tl.IsDeleted = 0 AND tl.ID <> v_id) THEN
    SELECT -1 AS ID, -1 AS resultID;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO core.tablelayouts (Name, Layout, IsCategory, StyleID, IsActive, CreatedBy, CreatedOn)
      VALUES (v_name, core.fn_XmlInner(p_XML, 'Layout'), v_category, v_style, ExtractValue(p_XML, '/TableLayout/IsActive') IN ('True', '1'), p_UserID, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE core.tablelayouts tl SET tl.Name = v_name, tl.Layout = core.fn_XmlInner(p_XML, 'Layout'), tl.IsCategory = v_category,
             tl.StyleID = v_style, tl.IsActive = ExtractValue(p_XML, '/TableLayout/IsActive') IN ('True', '1'),
             tl.ModifiedBy = p_UserID, tl.ModifiedOn = NOW()
      WHERE tl.ID = v_id AND tl.IsDeleted = 0;
      SET v_result = 2;
    END IF;
    SELECT tl.ID, tl.Name, tl.Layout, tl.IsCategory, tl.CreatedBy, tl.CreatedOn, tl.ModifiedBy AS modifiedby, tl.ModifiedOn,
           tl.IsActive AS isactive, ts.ID AS TableId, ts.Name AS TableName, ts.Style, v_result AS resultID
    FROM core.tablelayouts tl LEFT JOIN core.tablestyles ts ON ts.ID = tl.StyleID WHERE tl.ID = v_id;
  END IF;
END //
CREATE OR REPLACE PROCEDURE core.SaveSuperColumn(p_XML LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_XML, '/SuperColumn/id'), '') AS INT), 0);
  DECLARE v_layout INT DEFAULT CAST(NULLIF(ExtractValue(p_XML, '/SuperColumn/LayoutID'), '') AS INT);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_XML, '/SuperColumn/Name')));
  IF v_name = '' OR NOT EXISTS (SELECT 1 FROM core.tablelayouts tl WHERE tl.ID = v_layout AND tl.IsDeleted = 0) THEN
    SET v_id = 0;
  ELSEIF v_id = 0 THEN
    INSERT INTO core.layoutsupercolumns (LayoutID, Name, ModifiedBy) VALUES (v_layout, v_name, p_UserId);
    SET v_id = LAST_INSERT_ID();
  ELSE
    UPDATE core.layoutsupercolumns sc SET sc.Name = v_name, sc.ModifiedBy = p_UserId, sc.ModifiedOn = NOW() WHERE sc.ID = v_id AND sc.LayoutID = v_layout;
  END IF;
  SELECT v_id AS ColumnId;
END //
CREATE OR REPLACE PROCEDURE core.GetSuperColumnByLayoutID(p_LayoutID INT)
BEGIN
  SELECT sc.ID AS ColumnId, sc.Name AS ColumnName, tl.ID, tl.Name, tl.IsCategory
  FROM core.layoutsupercolumns sc JOIN core.tablelayouts tl ON tl.ID = sc.LayoutID
  WHERE sc.LayoutID = p_LayoutID AND sc.IsDeleted = 0 ORDER BY sc.ID;
END //
CREATE OR REPLACE PROCEDURE core.SaveMergeColumn(p_XML LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_XML, '/MergeColumn/id'), '') AS INT), 0);
  DECLARE v_layout INT DEFAULT CAST(NULLIF(ExtractValue(p_XML, '/MergeColumn/LayoutID'), '') AS INT);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_XML, '/MergeColumn/Name')));
  IF v_name = '' OR NOT EXISTS (SELECT 1 FROM core.tablelayouts tl WHERE tl.ID = v_layout AND tl.IsDeleted = 0) THEN
    SET v_id = 0;
  ELSEIF v_id = 0 THEN
    INSERT INTO core.layoutmergecolumns (LayoutID, Name, ModifiedBy) VALUES (v_layout, v_name, p_UserId);
    SET v_id = LAST_INSERT_ID();
  ELSE
    UPDATE core.layoutmergecolumns mc SET mc.Name = v_name, mc.ModifiedBy = p_UserId, mc.ModifiedOn = NOW() WHERE mc.ID = v_id AND mc.LayoutID = v_layout;
  END IF;
  SELECT v_id AS MergeColumnId;
END //
CREATE OR REPLACE PROCEDURE core.GetMergeColumnByLayoutID(p_LayoutID INT)
BEGIN
  SELECT mc.ID AS MergeColumnId, mc.Name AS MergeColumnName, tl.ID, tl.Name, tl.IsCategory
  FROM core.layoutmergecolumns mc JOIN core.tablelayouts tl ON tl.ID = mc.LayoutID
  WHERE mc.LayoutID = p_LayoutID ORDER BY mc.ID;
END //
CREATE OR REPLACE PROCEDURE core.DeleteSuperColumnByLayoutID(p_SuperColumnId INT, p_LayoutId INT, p_UserId INT)
BEGIN
  UPDATE core.layoutsupercolumns sc SET sc.IsDeleted = 1, sc.ModifiedBy = p_UserId, sc.ModifiedOn = NOW()
  WHERE sc.ID = p_SuperColumnId AND sc.LayoutID = p_LayoutId AND sc.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_SuperColumnId, 0) AS ColumnId;
END //
DELIMITER ;
