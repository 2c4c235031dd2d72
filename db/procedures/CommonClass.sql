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
