-- Procedures of DAL CommonClass, and the grid helpers the paging procedures of the Account,
-- Roles, Permissions, User groups, Styles and Site settings jobs share:
--   core.fn_ModifiedUserGroup(rowUser, userId): the permission class of a row for the acting
--     user (2 row made by an admin or master admin, groups 1 and 2; 1 by the user's own group;
--     4 others), as the inline SQL of DAL Product computes modifiedUserGroup;
--   core.fn_GridCanView(filter, rowUser, userId): the view digit of Filter.PermissionCHMOD
--     allows that class (no CHMOD: allowed);
--   core.fn_GridActive(filter, isActive): inactive rows only when Filter.IncludeInActive is set
--     (no filter: all rows);
--   core.fn_GridFilter(filter, column, value): every Filter.Rows/Columns entry whose ID names the
--     column holds for the value (StringCondition 1 LIKE, 2 EXACT, 3 NOT; NumericCondition
--     1 =, 2 >, 3 <, 4 BETWEEN Value[0] and Value[1], 5 <>);
--   core.GridPage: runs a grid's fixed SELECT text (which reads the values @g_Filter, @g_UserId,
--     @g_Key as variables) ordered by a column checked against the grid's columns, one page
--     (PageIndex from 0), then the total count.
DELIMITER //
CREATE OR REPLACE FUNCTION core.fn_ModifiedUserGroup(p_RowUser INT, p_UserId INT) RETURNS INT
READS SQL DATA
BEGIN
  DECLARE v_group INT;
  SELECT MAX(CASE WHEN us.GroupID IN (1, 2) THEN 2
                  WHEN us.GroupID = (SELECT me.GroupID FROM core.users me WHERE me.ID = p_UserId) THEN 1
                  ELSE 4 END) INTO v_group
  FROM core.users us WHERE us.ID = p_RowUser;
  RETURN IFNULL(v_group, 4);
END //
CREATE OR REPLACE FUNCTION core.fn_GridCanView(p_Filter LONGTEXT, p_RowUser INT, p_UserId INT) RETURNS TINYINT(1)
READS SQL DATA
BEGIN
  DECLARE v_chmod VARCHAR(10);
  IF p_Filter IS NULL OR JSON_VALID(p_Filter) = 0 THEN RETURN 1; END IF;
  SET v_chmod = JSON_VALUE(p_Filter, '$.Filter.PermissionCHMOD');
  IF v_chmod IS NULL OR v_chmod = '' OR v_chmod NOT REGEXP '^[0-7]' THEN RETURN 1; END IF;
  RETURN (CAST(LEFT(v_chmod, 1) AS UNSIGNED) & core.fn_ModifiedUserGroup(p_RowUser, p_UserId)) > 0;
END //
CREATE OR REPLACE FUNCTION core.fn_GridActive(p_Filter LONGTEXT, p_IsActive TINYINT(1)) RETURNS TINYINT(1)
DETERMINISTIC
BEGIN
  IF p_IsActive = 1 OR p_Filter IS NULL OR JSON_VALID(p_Filter) = 0 THEN RETURN 1; END IF;
  RETURN IFNULL(JSON_VALUE(p_Filter, '$.Filter.IncludeInActive'), '0') NOT IN ('0', 'false');
END //
CREATE OR REPLACE FUNCTION core.fn_GridFilter(p_Filter LONGTEXT, p_Column VARCHAR(100), p_Value TEXT) RETURNS TINYINT(1)
DETERMINISTIC
BEGIN
  DECLARE v_ok TINYINT(1);
  IF p_Filter IS NULL OR JSON_VALID(p_Filter) = 0 THEN RETURN 1; END IF;
  SELECT MIN(CASE
           WHEN IFNULL(f.ncond, 0) = 1 THEN CAST(p_Value AS DECIMAL(38,6)) = CAST(f.v0 AS DECIMAL(38,6))
           WHEN IFNULL(f.ncond, 0) = 2 THEN CAST(p_Value AS DECIMAL(38,6)) > CAST(f.v0 AS DECIMAL(38,6))
           WHEN IFNULL(f.ncond, 0) = 3 THEN CAST(p_Value AS DECIMAL(38,6)) < CAST(f.v0 AS DECIMAL(38,6))
           WHEN IFNULL(f.ncond, 0) = 4 THEN CAST(p_Value AS DECIMAL(38,6)) BETWEEN CAST(f.v0 AS DECIMAL(38,6)) AND CAST(f.v1 AS DECIMAL(38,6))
           WHEN IFNULL(f.ncond, 0) = 5 THEN CAST(p_Value AS DECIMAL(38,6)) <> CAST(f.v0 AS DECIMAL(38,6))
           WHEN IFNULL(f.scond, 0) = 2 THEN IFNULL(p_Value, '') = f.v0
           WHEN IFNULL(f.scond, 0) = 3 THEN IFNULL(p_Value, '') NOT LIKE CONCAT('%', f.v0, '%')
           ELSE IFNULL(p_Value, '') LIKE CONCAT('%', f.v0, '%') END)
    INTO v_ok
  FROM (SELECT c.id, c.v0, c.v1, c.scond, c.ncond FROM JSON_TABLE(p_Filter, '$.Filter.Columns[*]' COLUMNS (
          id VARCHAR(100) PATH '$.ID', v0 TEXT PATH '$.Value[0]', v1 TEXT PATH '$.Value[1]',
          scond INT PATH '$.StringCondition', ncond INT PATH '$.NumericCondition')) c
        UNION ALL
        SELECT r.id, r.v0, r.v1, r.scond, r.ncond FROM JSON_TABLE(p_Filter, '$.Filter.Rows[*]' COLUMNS (
          id VARCHAR(100) PATH '$.ID', v0 TEXT PATH '$.Value[0]', v1 TEXT PATH '$.Value[1]',
          scond INT PATH '$.StringCondition', ncond INT PATH '$.NumericCondition')) r) f
  WHERE LOWER(f.id) = LOWER(p_Column) AND f.v0 IS NOT NULL AND f.v0 <> '';
  RETURN IFNULL(v_ok, 1);
END //
CREATE OR REPLACE PROCEDURE core.GridPage(p_Select LONGTEXT, p_Columns TEXT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                          p_PageIndex INT, p_RecordPerPage INT)
BEGIN
  -- p_Columns: the grid's result columns, comma separated; the first is the default order.
  DECLARE v_col VARCHAR(100) DEFAULT SUBSTRING_INDEX(p_Columns, ',', 1);
  IF p_OrderByCol IS NOT NULL AND FIND_IN_SET(LOWER(TRIM(p_OrderByCol)), LOWER(p_Columns)) > 0 THEN
    SET v_col = TRIM(p_OrderByCol);
  END IF;
  SET @g_Offset = GREATEST(IFNULL(p_PageIndex, 0), 0) * IFNULL(NULLIF(p_RecordPerPage, 0), 2147483647);
  SET @g_Count = IFNULL(NULLIF(p_RecordPerPage, 0), 2147483647);
  SET @g_sql = CONCAT('SELECT g.* FROM (', p_Select, ') g ORDER BY g.`', v_col, '` ',
                      IF(IFNULL(p_IsAsc, 1) = 1, 'ASC', 'DESC'), ' LIMIT ?, ?');
  PREPARE g_stmt FROM @g_sql;
  EXECUTE g_stmt USING @g_Offset, @g_Count;
  DEALLOCATE PREPARE g_stmt;
  SET @g_sql = CONCAT('SELECT COUNT(*) AS TotalRecordCount FROM (', p_Select, ') g');
  PREPARE g_stmt FROM @g_sql;
  EXECUTE g_stmt;
  DEALLOCATE PREPARE g_stmt;
END //
DELIMITER ;
DELIMITER //
CREATE OR REPLACE FUNCTION core.fn_XmlInner(p_Xml LONGTEXT, p_Tag VARCHAR(64)) RETURNS LONGTEXT
DETERMINISTIC
BEGIN
  -- The raw inner text of the first <tag>...</tag> (markup kept), a CDATA section unwrapped.
  DECLARE v_start INT DEFAULT LOCATE(CONCAT('<', p_Tag, '>'), p_Xml);
  DECLARE v_end INT;
  DECLARE v LONGTEXT;
  IF p_Xml IS NULL OR v_start = 0 THEN RETURN NULL; END IF;
  SET v_start = v_start + LENGTH(p_Tag) + 2;
  SET v_end = LOCATE(CONCAT('</', p_Tag, '>'), p_Xml, v_start);
  IF v_end = 0 THEN RETURN NULL; END IF;
  SET v = SUBSTRING(p_Xml, v_start, v_end - v_start);
  IF v LIKE '<![CDATA[%]]>' THEN SET v = SUBSTRING(v, 10, CHAR_LENGTH(v) - 12); END IF;
  RETURN v;
END //
CREATE OR REPLACE FUNCTION core.fn_ParseDate(p_Value VARCHAR(50)) RETURNS DATETIME
DETERMINISTIC
BEGIN
  -- Dates as .NET writes them with DateTime.ToString() (en-US or invariant) or ISO.
  DECLARE v VARCHAR(50) DEFAULT TRIM(REPLACE(p_Value, 'T', ' '));
  IF v IS NULL OR v = '' THEN RETURN NULL; END IF;
  IF v REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4} [0-9]{1,2}:[0-9]{2}:[0-9]{2} ?[AaPp][Mm]$' THEN RETURN STR_TO_DATE(v, '%m/%d/%Y %h:%i:%s %p'); END IF;
  IF v REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4} [0-9]{1,2}:[0-9]{2}:[0-9]{2}$' THEN RETURN STR_TO_DATE(v, '%m/%d/%Y %H:%i:%s'); END IF;
  IF v REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4}$' THEN RETURN STR_TO_DATE(v, '%m/%d/%Y'); END IF;
  IF v REGEXP '^[0-9]{4}-[0-9]{2}-[0-9]{2} [0-9]{2}:[0-9]{2}:[0-9]{2}' THEN RETURN STR_TO_DATE(LEFT(v, 19), '%Y-%m-%d %H:%i:%s'); END IF;
  IF v REGEXP '^[0-9]{4}-[0-9]{2}-[0-9]{2}$' THEN RETURN STR_TO_DATE(v, '%Y-%m-%d'); END IF;
  RETURN NULL;
END //
CREATE OR REPLACE PROCEDURE core.DashboardCounts(p_userID INT, p_Selected TINYINT(1))
BEGIN
  -- Counts each dashboard item's table (total, active, last insert and update) where the table
  -- exists; p_Selected 1 gives the user's tiles in position order, 0 the tiles not chosen.
  DECLARE v_done INT DEFAULT 0;
  DECLARE v_id INT;
  DECLARE v_table VARCHAR(100);
  DECLARE v_cols TEXT;
  DECLARE c_items CURSOR FOR SELECT di.ID, di.SourceTable FROM core.dashboarditems di WHERE di.IsActive = 1;
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;
  CREATE TEMPORARY TABLE IF NOT EXISTS core.tmp_dashboard (ItemID INT PRIMARY KEY, TotalCount INT, IsActiveCount INT, LastUpdated VARCHAR(30), LastInserted VARCHAR(30));
  TRUNCATE TABLE core.tmp_dashboard;
  OPEN c_items;
  items: LOOP
    FETCH c_items INTO v_id, v_table;
    IF v_done = 1 THEN LEAVE items; END IF;
    SELECT GROUP_CONCAT(LOWER(c.COLUMN_NAME)) INTO v_cols FROM information_schema.COLUMNS c
    WHERE c.TABLE_SCHEMA = SUBSTRING_INDEX(v_table, '.', 1) AND c.TABLE_NAME = SUBSTRING_INDEX(v_table, '.', -1);
    IF v_cols IS NOT NULL THEN
      SET @d_sql = CONCAT('INSERT INTO core.tmp_dashboard SELECT ', v_id, ', COUNT(*), ',
        IF(FIND_IN_SET('isactive', v_cols), 'SUM(t.IsActive = 1)', 'COUNT(*)'), ', ',
        IF(FIND_IN_SET('modifiedon', v_cols), 'DATE_FORMAT(MAX(t.ModifiedOn), ''%Y-%m-%d %H:%i'')', 'NULL'), ', ',
        IF(FIND_IN_SET('createdon', v_cols), 'DATE_FORMAT(MAX(t.CreatedOn), ''%Y-%m-%d %H:%i'')', 'NULL'),
        ' FROM ', SUBSTRING_INDEX(v_table, '.', 1), '.`', SUBSTRING_INDEX(v_table, '.', -1), '` t',
        IF(FIND_IN_SET('isdeleted', v_cols), ' WHERE IFNULL(t.IsDeleted, 0) = 0', ''));
      PREPARE d_stmt FROM @d_sql;
      EXECUTE d_stmt;
      DEALLOCATE PREPARE d_stmt;
    END IF;
  END LOOP;
  CLOSE c_items;
  SELECT di.ID AS Id, IFNULL(t.TotalCount, 0) AS TotalCount, IFNULL(t.IsActiveCount, 0) AS IsActiveCount,
         t.LastUpdated, t.LastInserted, IFNULL(ud.Position, 0) AS Position, IF(ud.ID IS NULL, 0, 1) AS Selection, di.Name
  FROM core.dashboarditems di
  LEFT JOIN core.userdashboard ud ON ud.ItemID = di.ID AND ud.UserID = p_userID
  LEFT JOIN core.tmp_dashboard t ON t.ItemID = di.ID
  WHERE di.IsActive = 1 AND (ud.ID IS NOT NULL) = (p_Selected = 1)
  ORDER BY ud.Position, di.Name;
  DROP TEMPORARY TABLE core.tmp_dashboard;
END //
CREATE OR REPLACE PROCEDURE core.GetDashboardByUserID(p_userID INT)
BEGIN
  CALL core.DashboardCounts(p_userID, 1);
END //
CREATE OR REPLACE PROCEDURE core.GetDisassociatedDashBoardItemsByUserID(p_userID INT)
BEGIN
  CALL core.DashboardCounts(p_userID, 0);
END //
CREATE OR REPLACE PROCEDURE core.SaveDashBoardItems(p_userID INT, p_itemID INT, p_position INT)
BEGIN
  INSERT INTO core.userdashboard (UserID, ItemID, Position)
  SELECT p_userID, di.ID, IFNULL(p_position, 0) FROM core.dashboarditems di WHERE di.ID = p_itemID
  ON DUPLICATE KEY UPDATE Position = IFNULL(p_position, 0);
  SELECT IF(EXISTS (SELECT 1 FROM core.userdashboard ud WHERE ud.UserID = p_userID AND ud.ItemID = p_itemID), p_itemID, 0) AS Id;
END //
CREATE OR REPLACE PROCEDURE core.DeleteDashBoardItems(p_id INT, p_userID INT)
BEGIN
  DELETE FROM core.userdashboard WHERE UserID = p_userID AND ItemID = p_id;
  SELECT IF(ROW_COUNT() > 0, p_id, 0) AS Id;
END //
CREATE OR REPLACE PROCEDURE eseller.GetEmailTemplatebyConfigSettings(p_TemplateTyepe VARCHAR(100), p_UserId INT)
BEGIN
  -- The site setting named after the template type holds the template's ID.
  SELECT et.ID AS PageID, et.Name, et.Subject AS Title, et.Content AS Value, et.Type AS Description, et.IsActive,
         et.ID AS templateid, et.Content AS templatecontent, et.Type AS templatetype, et.Subject AS templatesubject, et.Name AS templatename
  FROM core.emailtemplates et
  WHERE et.ID = (SELECT CAST(MAX(s.Value) AS INT) FROM eseller.sitesettingentity s WHERE s.Name = p_TemplateTyepe)
     OR (et.Type = p_TemplateTyepe AND NOT EXISTS (SELECT 1 FROM eseller.sitesettingentity s WHERE s.Name = p_TemplateTyepe))
  LIMIT 1;
END //
DELIMITER ;
