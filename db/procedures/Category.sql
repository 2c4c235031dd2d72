-- Procedures of DAL Category (the Categories job). A category sits in a hierarchy under a
-- parent category (ParentCategoryID 0 at the top), possibly in several places
-- (core.categoryrelation); core.category's ParentCategoryID and CategoryLevel keep its first
-- place for the storefront's procedures. Grids use db10's helpers core.GridPage,
-- fn_GridFilter, fn_GridActive, fn_GridCanView, fn_ModifiedUserGroup; XML text goes through
-- core.fn_XmlText and fn_XmlBool (AttributeGroup.sql). A refused save returns -1 as its id.
DELIMITER //
-- Levels of every placement (1 at the top, a parent's level + 1 below it), and each
-- category's first placement copied into core.category.
CREATE OR REPLACE PROCEDURE core.CategoryFixLevels()
BEGIN
  DECLARE i INT DEFAULT 0;
  DECLARE v_n INT DEFAULT 1;
  UPDATE core.categoryrelation r SET r.Level = 1 WHERE r.ParentCategoryID = 0 AND r.Level <> 1;
  WHILE v_n > 0 AND i < 50 DO
    UPDATE core.categoryrelation r
    JOIN (SELECT p.CategoryID, MIN(p.Level) AS Level FROM core.categoryrelation p GROUP BY p.CategoryID) p
      ON p.CategoryID = r.ParentCategoryID
    SET r.Level = p.Level + 1 WHERE r.Level <> p.Level + 1 AND p.Level < 100;
    SET v_n = ROW_COUNT(), i = i + 1;
  END WHILE;
  UPDATE core.category c
  JOIN (SELECT r.CategoryID, MIN(r.ID) AS ID FROM core.categoryrelation r GROUP BY r.CategoryID) f ON f.CategoryID = c.ID
  JOIN core.categoryrelation r ON r.ID = f.ID
  SET c.ParentCategoryID = r.ParentCategoryID, c.CategoryLevel = r.Level;
END //

-- Places a category from <Categories><Category><ID/>...</Category>...<Hierarchy><ID/></Hierarchy>...</Categories>:
-- under each parent listed, in each hierarchy listed (or p_HierarchyID, or the parents' own
-- hierarchies); with no parent, at the top. Its former places in those hierarchies go.
CREATE OR REPLACE PROCEDURE core.CategoryPlace(p_CategoryID INT, p_Xml LONGTEXT, p_HierarchyID INT, p_UserId INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE j INT;
  DECLARE v_parents INT DEFAULT IFNULL(ExtractValue(IFNULL(p_Xml, ''), 'count(/Categories/Category)'), 0);
  DECLARE v_hierarchies INT DEFAULT IFNULL(ExtractValue(IFNULL(p_Xml, ''), 'count(/Categories/Hierarchy)'), 0);
  DECLARE v_parent INT;
  CREATE TEMPORARY TABLE IF NOT EXISTS core.tmp_categoryplace (HierarchyID INT NOT NULL, ParentCategoryID INT NOT NULL,
                                                               PRIMARY KEY (HierarchyID, ParentCategoryID));
  TRUNCATE TABLE core.tmp_categoryplace;
  SET j = 1;
  WHILE j <= v_hierarchies DO
    INSERT IGNORE INTO core.tmp_categoryplace (HierarchyID, ParentCategoryID)
    VALUES (IFNULL(CAST(NULLIF(ExtractValue(p_Xml, CONCAT('/Categories/Hierarchy[', j, ']/ID')), '') AS INT), 0), -1);
    SET j = j + 1;
  END WHILE;
  IF v_hierarchies = 0 AND IFNULL(p_HierarchyID, 0) > 0 THEN
    INSERT IGNORE INTO core.tmp_categoryplace (HierarchyID, ParentCategoryID) VALUES (p_HierarchyID, -1);
    SET v_hierarchies = 1;
  END IF;
  WHILE i <= v_parents DO
    SET v_parent = IFNULL(CAST(NULLIF(ExtractValue(p_Xml, CONCAT('/Categories/Category[', i, ']/ID')), '') AS INT), 0);
    IF v_parent > 0 AND v_parent <> p_CategoryID THEN
      IF v_hierarchies > 0 THEN
        INSERT IGNORE INTO core.tmp_categoryplace (HierarchyID, ParentCategoryID)
        SELECT h.HierarchyID, v_parent FROM (SELECT DISTINCT t.HierarchyID FROM core.tmp_categoryplace t WHERE t.ParentCategoryID = -1) h;
      ELSE
        INSERT IGNORE INTO core.tmp_categoryplace (HierarchyID, ParentCategoryID)
        SELECT DISTINCT r.HierarchyID, v_parent FROM core.categoryrelation r WHERE r.CategoryID = v_parent;
        INSERT IGNORE INTO core.tmp_categoryplace (HierarchyID, ParentCategoryID)
        SELECT 0, v_parent FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM core.categoryrelation r WHERE r.CategoryID = v_parent);
      END IF;
    END IF;
    SET i = i + 1;
  END WHILE;
  -- A hierarchy with no parent listed: the category sits at its top.
  UPDATE core.tmp_categoryplace t SET t.ParentCategoryID = 0 WHERE t.ParentCategoryID = -1;
  DELETE t FROM core.tmp_categoryplace t
  WHERE t.ParentCategoryID = 0 AND v_parents > 0 AND EXISTS (SELECT 1 FROM (SELECT * FROM core.tmp_categoryplace) x WHERE x.ParentCategoryID > 0);
  IF EXISTS (SELECT 1 FROM core.tmp_categoryplace) THEN
    DELETE r FROM core.categoryrelation r
    WHERE r.CategoryID = p_CategoryID AND r.HierarchyID IN (SELECT DISTINCT t.HierarchyID FROM core.tmp_categoryplace t);
    INSERT IGNORE INTO core.categoryrelation (HierarchyID, CategoryID, ParentCategoryID, CreatedBy, CreatedOn)
    SELECT t.HierarchyID, p_CategoryID, t.ParentCategoryID, p_UserId, NOW() FROM core.tmp_categoryplace t;
  ELSEIF NOT EXISTS (SELECT 1 FROM core.categoryrelation r WHERE r.CategoryID = p_CategoryID) THEN
    INSERT INTO core.categoryrelation (HierarchyID, CategoryID, ParentCategoryID, CreatedBy, CreatedOn) VALUES (0, p_CategoryID, 0, p_UserId, NOW());
  END IF;
  DROP TEMPORARY TABLE IF EXISTS core.tmp_categoryplace;
  CALL core.CategoryFixLevels();
END //

-- Children of a parent in a hierarchy (0: any hierarchy).
CREATE OR REPLACE PROCEDURE core.GetCategoryByParentId(p_ParentCategoryID INT, p_UserId INT, p_Filter LONGTEXT, p_HierarchyId INT)
BEGIN
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, r.Level AS categoryLevel, r.ParentCategoryID
    AS parentCategoryId, c.RootCategory AS rootCategory, c.ImagePath AS categoryImagePath, c.PageTitle AS pageTitle,
    c.MetaName AS metaName, c.MetaKeywords AS metaKeywords, c.MetaDescription AS metaDescription, c.IsActive AS
    categoryIsActive, c.IsRelated AS isRelated, c.IsWorkFlow AS categoryIsWorkFlow, c.AssignedTo AS categoryAssignedTo,
    c.AssignedOn AS categoryAssignedOn, c.CreatedOn AS categoryCreatedOn, c.ModifiedOn AS categoryModifiedOn
  FROM core.categoryrelation r JOIN core.category c ON c.ID = r.CategoryID AND c.IsDeleted = 0
  WHERE r.ParentCategoryID = IFNULL(p_ParentCategoryID, 0)
    AND (IFNULL(p_HierarchyId, 0) = 0 OR r.HierarchyID = p_HierarchyId)
    AND r.ID = (SELECT MIN(x.ID) FROM core.categoryrelation x WHERE x.CategoryID = r.CategoryID AND x.ParentCategoryID = r.ParentCategoryID
                AND (IFNULL(p_HierarchyId, 0) = 0 OR x.HierarchyID = p_HierarchyId))
    AND core.fn_GridActive(p_Filter, c.IsActive) AND core.fn_GridFilter(p_Filter, 'categoryName', c.Name)
    AND core.fn_GridCanView(p_Filter, c.CreatedBy, p_UserId)
  ORDER BY r.SortOrder, c.SortOrder, c.Name;
END //

-- Children of a parent and their children.
CREATE OR REPLACE PROCEDURE core.GetCategoryAndSubCategoryByParentId(p_ParentCategoryID INT, p_HierarchyID INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  WITH RECURSIVE t (RelationID, CategoryID, Depth) AS (
    SELECT r.ID, r.CategoryID, 1 FROM core.categoryrelation r
    WHERE r.ParentCategoryID = IFNULL(p_ParentCategoryID, 0) AND (IFNULL(p_HierarchyID, 0) = 0 OR r.HierarchyID = p_HierarchyID)
    UNION ALL
    SELECT r.ID, r.CategoryID, t.Depth + 1 FROM t JOIN core.categoryrelation r ON r.ParentCategoryID = t.CategoryID
    WHERE t.Depth < 2 AND (IFNULL(p_HierarchyID, 0) = 0 OR r.HierarchyID = p_HierarchyID))
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, r.Level AS categoryLevel, r.ParentCategoryID
    AS parentCategoryId, c.RootCategory AS rootCategory, c.ImagePath AS categoryImagePath, c.PageTitle AS pageTitle,
    c.MetaName AS metaName, c.MetaKeywords AS metaKeywords, c.MetaDescription AS metaDescription, c.IsActive AS
    categoryIsActive, c.IsRelated AS isRelated, c.IsWorkFlow AS categoryIsWorkFlow, c.AssignedTo AS categoryAssignedTo,
    c.AssignedOn AS categoryAssignedOn, c.CreatedOn AS categoryCreatedOn, c.ModifiedOn AS categoryModifiedOn
  FROM t JOIN core.categoryrelation r ON r.ID = t.RelationID JOIN core.category c ON c.ID = r.CategoryID AND c.IsDeleted = 0
  WHERE core.fn_GridActive(p_Filter, c.IsActive) AND core.fn_GridFilter(p_Filter, 'categoryName', c.Name)
    AND core.fn_GridCanView(p_Filter, c.CreatedBy, p_UserId)
  ORDER BY t.Depth, r.SortOrder, c.SortOrder, c.Name;
END //

-- Every category below the categories listed (<Categories><Category><ID/></Category>...</Categories>), at any level.
CREATE OR REPLACE PROCEDURE core.GetAllChildCategriesFromAllLevel(p_cat LONGTEXT, p_hid INT, p_UserId INT, p_filter LONGTEXT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_cat, ''), 'count(/Categories/Category)'), 0);
  DECLARE v_ids TEXT DEFAULT '';
  WHILE i <= n DO
    SET v_ids = CONCAT(v_ids, ',', IFNULL(CAST(NULLIF(ExtractValue(p_cat, CONCAT('/Categories/Category[', i, ']/ID')), '') AS INT), 0));
    SET i = i + 1;
  END WHILE;
  WITH RECURSIVE t (RelationID, CategoryID, Depth) AS (
    SELECT r.ID, r.CategoryID, 1 FROM core.categoryrelation r
    WHERE FIND_IN_SET(r.ParentCategoryID, v_ids) > 0 AND r.ParentCategoryID > 0 AND (IFNULL(p_hid, 0) = 0 OR r.HierarchyID = p_hid)
    UNION ALL
    SELECT r.ID, r.CategoryID, t.Depth + 1 FROM t JOIN core.categoryrelation r ON r.ParentCategoryID = t.CategoryID
    WHERE t.Depth < 50 AND (IFNULL(p_hid, 0) = 0 OR r.HierarchyID = p_hid))
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, r.Level AS categoryLevel, r.ParentCategoryID
    AS parentCategoryId, c.RootCategory AS rootCategory, c.ImagePath AS categoryImagePath, c.PageTitle AS pageTitle,
    c.MetaName AS metaName, c.MetaKeywords AS metaKeywords, c.MetaDescription AS metaDescription, c.IsActive AS
    categoryIsActive, c.IsRelated AS isRelated, c.IsWorkFlow AS categoryIsWorkFlow, c.AssignedTo AS categoryAssignedTo,
    c.AssignedOn AS categoryAssignedOn, c.CreatedOn AS categoryCreatedOn, c.ModifiedOn AS categoryModifiedOn
  FROM (SELECT MIN(t.RelationID) AS RelationID FROM t GROUP BY t.CategoryID) f
  JOIN core.categoryrelation r ON r.ID = f.RelationID JOIN core.category c ON c.ID = r.CategoryID AND c.IsDeleted = 0
  WHERE core.fn_GridActive(p_filter, c.IsActive) AND core.fn_GridFilter(p_filter, 'categoryName', c.Name)
  ORDER BY r.Level, c.SortOrder, c.Name;
END //

-- Children of a parent, leaving out the selected category and everything below it.
CREATE OR REPLACE PROCEDURE core.NotAssociatedCategorybySelectedId(p_ParentCategoryID INT, p_UserId INT, p_Filter LONGTEXT, p_HierarchyId INT,
                                                                   p_SelectedCatId INT)
BEGIN
  WITH RECURSIVE d (CategoryID, Depth) AS (
    SELECT IFNULL(p_SelectedCatId, 0), 0
    UNION ALL
    SELECT r.CategoryID, d.Depth + 1 FROM d JOIN core.categoryrelation r ON r.ParentCategoryID = d.CategoryID
    WHERE d.CategoryID > 0 AND d.Depth < 50)
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, r.Level AS categoryLevel, r.ParentCategoryID
    AS parentCategoryId, c.RootCategory AS rootCategory, c.ImagePath AS categoryImagePath, c.PageTitle AS pageTitle,
    c.MetaName AS metaName, c.MetaKeywords AS metaKeywords, c.MetaDescription AS metaDescription, c.IsActive AS
    categoryIsActive, c.IsRelated AS isRelated, c.IsWorkFlow AS categoryIsWorkFlow, c.AssignedTo AS categoryAssignedTo,
    c.AssignedOn AS categoryAssignedOn, c.CreatedOn AS categoryCreatedOn, c.ModifiedOn AS categoryModifiedOn
  FROM core.categoryrelation r JOIN core.category c ON c.ID = r.CategoryID AND c.IsDeleted = 0
  WHERE r.ParentCategoryID = IFNULL(p_ParentCategoryID, 0) AND (IFNULL(p_HierarchyId, 0) = 0 OR r.HierarchyID = p_HierarchyId)
    AND r.CategoryID NOT IN (SELECT d.CategoryID FROM d)
    AND r.ID = (SELECT MIN(x.ID) FROM core.categoryrelation x WHERE x.CategoryID = r.CategoryID AND x.ParentCategoryID = r.ParentCategoryID
                AND (IFNULL(p_HierarchyId, 0) = 0 OR x.HierarchyID = p_HierarchyId))
    AND core.fn_GridActive(p_Filter, c.IsActive) AND core.fn_GridFilter(p_Filter, 'categoryName', c.Name)
    AND core.fn_GridCanView(p_Filter, c.CreatedBy, p_UserId)
  ORDER BY r.SortOrder, c.SortOrder, c.Name;
END //

-- Every placement in a hierarchy.
CREATE OR REPLACE PROCEDURE core.GetCategoryByHierarchyID(p_HierarchyId INT, p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, r.Level AS categoryLevel, r.ParentCategoryID
    AS parentCategoryId, c.RootCategory AS rootCategory, c.ImagePath AS categoryImagePath, c.PageTitle AS pageTitle,
    c.MetaName AS metaName, c.MetaKeywords AS metaKeywords, c.MetaDescription AS metaDescription, c.IsActive AS
    categoryIsActive, c.IsRelated AS isRelated, c.IsWorkFlow AS categoryIsWorkFlow, c.AssignedTo AS categoryAssignedTo,
    c.AssignedOn AS categoryAssignedOn, c.CreatedOn AS categoryCreatedOn, c.ModifiedOn AS categoryModifiedOn
  FROM core.categoryrelation r JOIN core.category c ON c.ID = r.CategoryID AND c.IsDeleted = 0
  WHERE r.HierarchyID = IFNULL(p_HierarchyId, 0)
    AND core.fn_GridActive(p_Filter, c.IsActive) AND core.fn_GridFilter(p_Filter, 'categoryName', c.Name)
    AND core.fn_GridCanView(p_Filter, c.CreatedBy, p_UserID)
  ORDER BY r.Level, r.SortOrder, c.SortOrder, c.Name;
END //

-- The path from the top of the hierarchy down to the selected category (placed under the given parent).
CREATE OR REPLACE PROCEDURE core.GetCategoryHierarchybyHierarchyID(p_HierarchyId INT, p_ParentCategoryId INT, p_SelectedCategoryId INT)
BEGIN
  WITH RECURSIVE a (RelationID, ParentCategoryID, Depth) AS (
    SELECT r.ID, r.ParentCategoryID, 0 FROM core.categoryrelation r
    WHERE r.CategoryID = p_SelectedCategoryId AND (IFNULL(p_HierarchyId, 0) = 0 OR r.HierarchyID = p_HierarchyId)
      AND (IFNULL(p_ParentCategoryId, 0) = 0 OR r.ParentCategoryID = p_ParentCategoryId)
      AND r.ID = (SELECT MIN(x.ID) FROM core.categoryrelation x WHERE x.CategoryID = p_SelectedCategoryId
                  AND (IFNULL(p_HierarchyId, 0) = 0 OR x.HierarchyID = p_HierarchyId)
                  AND (IFNULL(p_ParentCategoryId, 0) = 0 OR x.ParentCategoryID = p_ParentCategoryId))
    UNION ALL
    SELECT r.ID, r.ParentCategoryID, a.Depth + 1 FROM a JOIN core.categoryrelation r ON r.CategoryID = a.ParentCategoryID
    WHERE a.ParentCategoryID > 0 AND a.Depth < 50 AND (IFNULL(p_HierarchyId, 0) = 0 OR r.HierarchyID = p_HierarchyId)
      AND r.ID = (SELECT MIN(x.ID) FROM core.categoryrelation x WHERE x.CategoryID = a.ParentCategoryID
                  AND (IFNULL(p_HierarchyId, 0) = 0 OR x.HierarchyID = p_HierarchyId)))
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, r.Level AS categoryLevel, r.ParentCategoryID
    AS parentCategoryId, c.RootCategory AS rootCategory, c.ImagePath AS categoryImagePath, c.PageTitle AS pageTitle,
    c.MetaName AS metaName, c.MetaKeywords AS metaKeywords, c.MetaDescription AS metaDescription, c.IsActive AS
    categoryIsActive, c.IsRelated AS isRelated, c.IsWorkFlow AS categoryIsWorkFlow, c.AssignedTo AS categoryAssignedTo,
    c.AssignedOn AS categoryAssignedOn, c.CreatedOn AS categoryCreatedOn, c.ModifiedOn AS categoryModifiedOn
  FROM a JOIN core.categoryrelation r ON r.ID = a.RelationID JOIN core.category c ON c.ID = r.CategoryID
  ORDER BY a.Depth DESC;
END //

-- The parent categories a category sits under (the top: none).
CREATE OR REPLACE PROCEDURE core.CategoryParents(p_CategoryID INT, p_HierarchyID INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, r.Level AS categoryLevel, r.ParentCategoryID
    AS parentCategoryId, c.RootCategory AS rootCategory, c.ImagePath AS categoryImagePath, c.PageTitle AS pageTitle,
    c.MetaName AS metaName, c.MetaKeywords AS metaKeywords, c.MetaDescription AS metaDescription, c.IsActive AS
    categoryIsActive, c.IsRelated AS isRelated, c.IsWorkFlow AS categoryIsWorkFlow, c.AssignedTo AS categoryAssignedTo,
    c.AssignedOn AS categoryAssignedOn, c.CreatedOn AS categoryCreatedOn, c.ModifiedOn AS categoryModifiedOn
  FROM (SELECT DISTINCT x.ParentCategoryID FROM core.categoryrelation x
        WHERE x.CategoryID = p_CategoryID AND x.ParentCategoryID > 0 AND (IFNULL(p_HierarchyID, 0) = 0 OR x.HierarchyID = p_HierarchyID)) f
  JOIN core.category c ON c.ID = f.ParentCategoryID AND c.IsDeleted = 0
  JOIN core.categoryrelation r ON r.ID = (SELECT MIN(y.ID) FROM core.categoryrelation y WHERE y.CategoryID = c.ID
                                          AND (IFNULL(p_HierarchyID, 0) = 0 OR y.HierarchyID = p_HierarchyID OR y.HierarchyID = 0))
  WHERE core.fn_GridCanView(p_Filter, c.CreatedBy, p_UserId)
  ORDER BY c.Name;
END //
CREATE OR REPLACE PROCEDURE core.GetRelationShipByCategoryID(p_CategoryID INT, p_HierarchyID INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  CALL core.CategoryParents(p_CategoryID, p_HierarchyID, p_UserId, p_Filter);
END //

-- One category: the category, its parents, its hierarchies, its scope modules.
CREATE OR REPLACE PROCEDURE core.CategoryInformation(p_CategoryId INT, p_UserId INT, p_Filter LONGTEXT, p_Scope TINYINT(1))
BEGIN
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, c.CategoryLevel AS categoryLevel,
    c.ParentCategoryID AS parentCategoryId, c.RootCategory AS rootCategory, c.ImagePath AS categoryImagePath, c.PageTitle AS
    pageTitle, c.MetaName AS metaName, c.MetaKeywords AS metaKeywords, c.MetaDescription AS metaDescription, c.IsActive AS
    categoryIsActive, c.IsRelated AS isRelated, c.IsWorkFlow AS categoryIsWorkFlow, c.AssignedTo AS categoryAssignedTo,
    c.AssignedOn AS categoryAssignedOn, c.CreatedOn AS categoryCreatedOn, c.ModifiedOn AS categoryModifiedOn, c.StatusID AS StatusID,
         core.fn_ModifiedUserGroup(IFNULL(c.ModifiedBy, c.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM core.category c WHERE c.ID = p_CategoryId AND c.IsDeleted = 0;
  CALL core.CategoryParents(p_CategoryId, 0, p_UserId, NULL);
  SELECT DISTINCT r.HierarchyID AS HierarchyId FROM core.categoryrelation r
  WHERE r.CategoryID = p_CategoryId AND r.HierarchyID > 0 ORDER BY r.HierarchyID;
  IF p_Scope = 1 THEN
    SELECT m.ID AS moduleId, m.Name AS modulename FROM core.categoryscope s JOIN core.modules m ON m.ID = s.ModuleID
    WHERE s.CategoryID = p_CategoryId ORDER BY m.ID;
  END IF;
END //
CREATE OR REPLACE PROCEDURE core.GetCategoryInformationbyId(p_CategoryId INT, p_UserId INT)
BEGIN
  CALL core.CategoryInformation(p_CategoryId, p_UserId, NULL, 1);
END //
CREATE OR REPLACE PROCEDURE core.GetCategoryInformationbyCategoryId(p_CategoryId INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  CALL core.CategoryInformation(p_CategoryId, p_UserId, p_Filter, 0);
END //

-- Every category.
CREATE OR REPLACE PROCEDURE core.GetAllCategory()
BEGIN
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, c.CategoryLevel AS categoryLevel,
    c.ParentCategoryID AS parentCategoryId, c.RootCategory AS rootCategory, c.ImagePath AS categoryImagePath, c.PageTitle AS
    pageTitle, c.MetaName AS metaName, c.MetaKeywords AS metaKeywords, c.MetaDescription AS metaDescription, c.IsActive AS
    categoryIsActive, c.IsRelated AS isRelated, c.IsWorkFlow AS categoryIsWorkFlow, c.AssignedTo AS categoryAssignedTo,
    c.AssignedOn AS categoryAssignedOn, c.CreatedOn AS categoryCreatedOn, c.ModifiedOn AS categoryModifiedOn FROM core.category c WHERE c.IsDeleted = 0 ORDER BY c.SortOrder, c.Name;
END //

-- All categories, one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetAllCategorybyPaging(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                        p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId;
  CALL core.GridPage(
    'SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, c.CategoryLevel AS categoryLevel,
      c.ParentCategoryID AS parentCategoryId, c.RootCategory AS rootCategory, c.ImagePath AS categoryImagePath, c.PageTitle AS
      pageTitle, c.MetaName AS metaName, c.MetaKeywords AS metaKeywords, c.MetaDescription AS metaDescription, c.IsActive AS
      categoryIsActive, c.IsRelated AS isRelated, c.IsWorkFlow AS categoryIsWorkFlow, c.AssignedTo AS categoryAssignedTo,
      c.AssignedOn AS categoryAssignedOn, c.CreatedOn AS categoryCreatedOn, c.ModifiedOn AS categoryModifiedOn, c.SortOrder AS categorySortOrder,
            core.fn_ModifiedUserGroup(IFNULL(c.ModifiedBy, c.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.category c
     WHERE c.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, c.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''categoryName'', c.Name) AND core.fn_GridFilter(@g_Filter, ''categoryCode'', c.CategoryCode)
       AND core.fn_GridFilter(@g_Filter, ''categoryId'', c.ID) AND core.fn_GridCanView(@g_Filter, c.CreatedBy, @g_UserId)',
    'categorySortOrder,categoryId,categoryName,categoryCode,categoryLevel,parentCategoryId,categoryIsActive,categoryCreatedOn,categoryModifiedOn',
    p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //

-- Active status of a category.
CREATE OR REPLACE PROCEDURE core.UpdateCategoryActiveStatusbyID(p_CategoryId INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE core.category c SET c.IsActive = IFNULL(p_IsActive, 0), c.ModifiedBy = p_UserId, c.ModifiedOn = NOW()
  WHERE c.ID = p_CategoryId AND c.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_CategoryId, 0) AS categoryId;
END //

-- Sort order from <CatSortOrder><Category><ID/></Category>...</CatSortOrder>; returns the first id.
CREATE OR REPLACE PROCEDURE core.CategorySortOrder(p_CatIds LONGTEXT, p_userID INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_CatIds, ''), 'count(/CatSortOrder/Category)'), 0);
  DECLARE v_id INT;
  WHILE i <= n DO
    SET v_id = CAST(NULLIF(ExtractValue(p_CatIds, CONCAT('/CatSortOrder/Category[', i, ']/ID')), '') AS INT);
    UPDATE core.category c SET c.SortOrder = i, c.ModifiedBy = p_userID, c.ModifiedOn = NOW() WHERE c.ID = v_id;
    UPDATE core.categoryrelation r SET r.SortOrder = i WHERE r.CategoryID = v_id;
    SET i = i + 1;
  END WHILE;
  SELECT IFNULL(CAST(NULLIF(ExtractValue(IFNULL(p_CatIds, ''), '/CatSortOrder/Category[1]/ID'), '') AS INT), 0) AS categoryId;
END //

-- Adds a category under a parent (in each hierarchy the parent sits in); -1 for an empty name
-- or a name a sibling already has.
CREATE OR REPLACE PROCEDURE core.AddNewCategory(p_CategoryName VARCHAR(200), p_IsActive TINYINT(1), p_ParentCatId INT, p_UserId INT)
BEGIN
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(IFNULL(p_CategoryName, ''));
  DECLARE v_id INT;
  IF IFNULL(v_name, '') = '' OR EXISTS (SELECT 1 FROM core.categoryrelation r JOIN core.category c ON c.ID = r.CategoryID AND c.IsDeleted = 0
                            WHERE r.ParentCategoryID = IFNULL(p_ParentCatId, 0) AND c.Name = v_name) THEN
    SET v_id = -1;
  ELSE
    INSERT INTO core.category (Name, IsActive, SortOrder, CreatedBy, CreatedOn)
    SELECT v_name, IFNULL(p_IsActive, 1), IFNULL(MAX(x.SortOrder), 0) + 1, p_UserId, NOW() FROM core.category x;
    SET v_id = LAST_INSERT_ID();
    INSERT IGNORE INTO core.categoryrelation (HierarchyID, CategoryID, ParentCategoryID, CreatedBy, CreatedOn)
    SELECT DISTINCT r.HierarchyID, v_id, p_ParentCatId, p_UserId, NOW() FROM core.categoryrelation r
    WHERE r.CategoryID = p_ParentCatId AND p_ParentCatId > 0;
    IF ROW_COUNT() <= 0 THEN
      INSERT INTO core.categoryrelation (HierarchyID, CategoryID, ParentCategoryID, CreatedBy, CreatedOn)
      VALUES (0, v_id, IFNULL(p_ParentCatId, 0), p_UserId, NOW());
    END IF;
    CALL core.CategoryFixLevels();
  END IF;
  SELECT v_id AS categoryId;
END //

-- Copies (CopyCutId 1: adds a place) or cuts (2: moves) a category under another one in the
-- selected hierarchy; 0 when the destination is the category itself or below it.
CREATE OR REPLACE PROCEDURE core.CopyCategorytoACategory(p_SourceParentCategoryID INT, p_DestinationParentCategoryID INT, p_UserId INT,
                                                         p_CopyCutId INT, p_SelectedHierachyId INT)
BEGIN
  DECLARE v_h INT DEFAULT IFNULL(p_SelectedHierachyId, 0);
  DECLARE v_dest INT DEFAULT IFNULL(p_DestinationParentCategoryID, 0);
  IF NOT EXISTS (SELECT 1 FROM core.category c WHERE c.ID = p_SourceParentCategoryID AND c.IsDeleted = 0)
     OR v_dest IN (WITH RECURSIVE d (CategoryID, Depth) AS (
                     SELECT p_SourceParentCategoryID, 0
                     UNION ALL
                     SELECT r.CategoryID, d.Depth + 1 FROM d JOIN core.categoryrelation r ON r.ParentCategoryID = d.CategoryID WHERE d.Depth < 50)
                   SELECT d.CategoryID FROM d) THEN
    SELECT 0 AS categoryId;
  ELSE
    IF p_CopyCutId = 2 THEN
      DELETE r FROM core.categoryrelation r WHERE r.CategoryID = p_SourceParentCategoryID AND (v_h = 0 OR r.HierarchyID = v_h);
    END IF;
    INSERT IGNORE INTO core.categoryrelation (HierarchyID, CategoryID, ParentCategoryID, CreatedBy, CreatedOn)
    VALUES (v_h, p_SourceParentCategoryID, v_dest, p_UserId, NOW());
    CALL core.CategoryFixLevels();
    SELECT p_SourceParentCategoryID AS categoryId;
  END IF;
END //

-- Takes a category from under a parent; when that was its last place it is deleted. Refused (-1)
-- when that would leave categories below it without a place.
CREATE OR REPLACE PROCEDURE core.DeleteCategory(p_CategoryId INT, p_UserId INT, p_ParentCatId INT)
BEGIN
  IF NOT EXISTS (SELECT 1 FROM core.categoryrelation r WHERE r.CategoryID = p_CategoryId AND r.ParentCategoryID <> IFNULL(p_ParentCatId, 0))
     AND EXISTS (SELECT 1 FROM core.categoryrelation r JOIN core.category c ON c.ID = r.CategoryID AND c.IsDeleted = 0
                 WHERE r.ParentCategoryID = p_CategoryId) THEN
    SELECT -1 AS categoryId;
  ELSE
    DELETE r FROM core.categoryrelation r WHERE r.CategoryID = p_CategoryId AND r.ParentCategoryID = IFNULL(p_ParentCatId, 0);
    IF NOT EXISTS (SELECT 1 FROM core.categoryrelation r WHERE r.CategoryID = p_CategoryId) THEN
      UPDATE core.category c SET c.IsDeleted = 1, c.ModifiedBy = p_UserId, c.ModifiedOn = NOW() WHERE c.ID = p_CategoryId;
      DELETE pc FROM core.productcategory pc WHERE pc.CategoryID = p_CategoryId;
    END IF;
    CALL core.CategoryFixLevels();
    SELECT IF(EXISTS (SELECT 1 FROM core.category c WHERE c.ID = p_CategoryId), p_CategoryId, 0) AS categoryId;
  END IF;
END //

-- Saves a category from <Category><ID/><Name/><IsActive/><Image/><MetaName/><Metakeywords/><MetaDesc/><Pagetitle/></Category>
-- placed by <Categories>...</Categories>; returns the category (categoryResultID 1 added, 2 updated,
-- -1 refused: empty name).
CREATE OR REPLACE PROCEDURE core.SaveCategory(p_category LONGTEXT, p_parentcategory LONGTEXT, p_UserID INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_category, '/Category/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_category, '/Category/Name')));
  DECLARE v_result INT DEFAULT 2;
  IF IFNULL(v_name, '') = '' OR (v_id > 0 AND NOT EXISTS (SELECT 1 FROM core.category c WHERE c.ID = v_id AND c.IsDeleted = 0)) THEN
    SELECT -1 AS categoryId, -1 AS categoryResultID;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO core.category (Name, SortOrder, CreatedBy, CreatedOn) SELECT v_name, IFNULL(MAX(x.SortOrder), 0) + 1, p_UserID, NOW() FROM core.category x;
      SET v_id = LAST_INSERT_ID(), v_result = 1;
    END IF;
    UPDATE core.category c SET c.Name = v_name,
           c.IsActive = core.fn_XmlBool(ExtractValue(p_category, '/Category/IsActive')),
           c.ImagePath = core.fn_XmlText(ExtractValue(p_category, '/Category/Image')),
           c.MetaName = core.fn_XmlText(ExtractValue(p_category, '/Category/MetaName')),
           c.MetaKeywords = core.fn_XmlText(ExtractValue(p_category, '/Category/Metakeywords')),
           c.MetaDescription = core.fn_XmlText(ExtractValue(p_category, '/Category/MetaDesc')),
           c.PageTitle = core.fn_XmlText(ExtractValue(p_category, '/Category/Pagetitle')),
           c.ModifiedBy = IF(v_result = 2, p_UserID, c.ModifiedBy), c.ModifiedOn = IF(v_result = 2, NOW(), c.ModifiedOn)
    WHERE c.ID = v_id;
    CALL core.CategoryPlace(v_id, p_parentcategory, 0, p_UserID);
    SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, c.CategoryLevel AS categoryLevel,
      c.ParentCategoryID AS parentCategoryId, c.RootCategory AS rootCategory, c.ImagePath AS categoryImagePath, c.PageTitle AS
      pageTitle, c.MetaName AS metaName, c.MetaKeywords AS metaKeywords, c.MetaDescription AS metaDescription, c.IsActive AS
      categoryIsActive, c.IsRelated AS isRelated, c.IsWorkFlow AS categoryIsWorkFlow, c.AssignedTo AS categoryAssignedTo,
      c.AssignedOn AS categoryAssignedOn, c.CreatedOn AS categoryCreatedOn, c.ModifiedOn AS categoryModifiedOn, v_result AS categoryResultID
    FROM core.category c WHERE c.ID = v_id;
  END IF;
END //

-- Saves a category from <Category><ID/><Name/><Image/><MetaName/><MetaKeywords/><MetaDescription/><PageTitle/>
-- <IsActive/><RootCategory/><Scope><ID/></Scope>...<IsWorkFlow/>[<AssignedOn/><AssignedTo/><Status/>]<IsRelated/></Category>,
-- placed by <Categories>...</Categories> (in the selected hierarchy when none is listed), with
-- its metadata <MetaData><ID/><Name/><Value/></MetaData>...; returns (id, result: 1 added,
-- 2 updated; -1, -1 refused: empty name).
CREATE OR REPLACE PROCEDURE core.SaveCategoryInfoDetails(p_CategoryInfo LONGTEXT, p_Categoriesinfo LONGTEXT, p_MetaData LONGTEXT, p_userId INT,
                                                         p_SelectedHierarchyID INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_CategoryInfo, '/Category/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_CategoryInfo, '/Category/Name')));
  DECLARE v_result INT DEFAULT 2;
  DECLARE v_workflow INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_CategoryInfo, '/Category/IsWorkFlow'), '') AS INT), 0);
  DECLARE v_assignedon DATETIME;
  DECLARE v_text VARCHAR(100) DEFAULT ExtractValue(p_CategoryInfo, '/Category/AssignedOn');
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_CategoryInfo, 'count(/Category/Scope)'), 0);
  IF IFNULL(v_name, '') = '' OR (v_id > 0 AND NOT EXISTS (SELECT 1 FROM core.category c WHERE c.ID = v_id AND c.IsDeleted = 0)) THEN
    SELECT -1 AS categoryId, -1 AS categoryResultID;
  ELSE
    SET v_assignedon = COALESCE(STR_TO_DATE(v_text, '%m/%d/%Y %h:%i:%s %p'), STR_TO_DATE(v_text, '%Y-%m-%dT%H:%i:%s'),
                                STR_TO_DATE(v_text, '%Y-%m-%d %H:%i:%s'));
    IF v_id = 0 THEN
      INSERT INTO core.category (Name, SortOrder, CreatedBy, CreatedOn) SELECT v_name, IFNULL(MAX(x.SortOrder), 0) + 1, p_userId, NOW() FROM core.category x;
      SET v_id = LAST_INSERT_ID(), v_result = 1;
    END IF;
    UPDATE core.category c SET c.Name = v_name,
           c.ImagePath = core.fn_XmlText(ExtractValue(p_CategoryInfo, '/Category/Image')),
           c.MetaName = core.fn_XmlText(ExtractValue(p_CategoryInfo, '/Category/MetaName')),
           c.MetaKeywords = core.fn_XmlText(ExtractValue(p_CategoryInfo, '/Category/MetaKeywords')),
           c.MetaDescription = core.fn_XmlText(ExtractValue(p_CategoryInfo, '/Category/MetaDescription')),
           c.PageTitle = core.fn_XmlText(ExtractValue(p_CategoryInfo, '/Category/PageTitle')),
           c.IsActive = core.fn_XmlBool(ExtractValue(p_CategoryInfo, '/Category/IsActive')),
           c.RootCategory = core.fn_XmlBool(ExtractValue(p_CategoryInfo, '/Category/RootCategory')),
           c.IsRelated = core.fn_XmlBool(ExtractValue(p_CategoryInfo, '/Category/IsRelated')),
           c.IsWorkFlow = v_workflow,
           c.AssignedTo = IF(v_workflow = 1, CAST(NULLIF(ExtractValue(p_CategoryInfo, '/Category/AssignedTo'), '') AS INT), NULL),
           c.AssignedOn = IF(v_workflow = 1, IFNULL(v_assignedon, NOW()), NULL),
           c.StatusID = IF(v_workflow = 1, CAST(NULLIF(ExtractValue(p_CategoryInfo, '/Category/Status'), '') AS INT), NULL),
           c.ModifiedBy = IF(v_result = 2, p_userId, c.ModifiedBy), c.ModifiedOn = IF(v_result = 2, NOW(), c.ModifiedOn)
    WHERE c.ID = v_id;
    DELETE s FROM core.categoryscope s WHERE s.CategoryID = v_id;
    WHILE i <= n DO
      INSERT IGNORE INTO core.categoryscope (CategoryID, ModuleID)
      SELECT v_id, m.ID FROM core.modules m
      WHERE m.ID = CAST(NULLIF(ExtractValue(p_CategoryInfo, CONCAT('/Category/Scope[', i, ']/ID')), '') AS INT);
      SET i = i + 1;
    END WHILE;
    CALL core.CategoryPlace(v_id, p_Categoriesinfo, p_SelectedHierarchyID, p_userId);
    SET n = IFNULL(ExtractValue(IFNULL(p_MetaData, ''), 'count(/MetaData)'), 0), i = 1;
    IF n > 0 THEN
      DELETE md FROM core.categorymetadata md WHERE md.CategoryID = v_id;
    END IF;
    WHILE i <= n DO
      INSERT INTO core.categorymetadata (CategoryID, Name, Value)
      VALUES (v_id, core.fn_XmlText(ExtractValue(p_MetaData, CONCAT('/MetaData[', i, ']/Name'))),
              core.fn_XmlText(ExtractValue(p_MetaData, CONCAT('/MetaData[', i, ']/Value'))));
      SET i = i + 1;
    END WHILE;
    SELECT v_id AS categoryId, v_result AS categoryResultID;
  END IF;
END //

-- Category attribute values from <CategoryAttribute><AttributeId/><Value/><IsmultiLine/></CategoryAttribute>...
-- (a Text attribute keeps the value as text, others as a number); returns the category id.
CREATE OR REPLACE PROCEDURE core.SaveUpdateCategoryAttribute(p_CategoryAttributes LONGTEXT, p_CategoryId INT, p_UserId INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_CategoryAttributes, ''), 'count(/CategoryAttribute)'), 0);
  WHILE i <= n DO
    CALL core.SaveCategoryValue(p_CategoryId,
           CAST(NULLIF(ExtractValue(p_CategoryAttributes, CONCAT('/CategoryAttribute[', i, ']/AttributeId')), '') AS INT),
           core.fn_XmlText(ExtractValue(p_CategoryAttributes, CONCAT('/CategoryAttribute[', i, ']/Value'))),
           core.fn_XmlBool(ExtractValue(p_CategoryAttributes, CONCAT('/CategoryAttribute[', i, ']/IsmultiLine'))), p_UserId);
    SET i = i + 1;
  END WHILE;
  SELECT p_CategoryId AS categoryId;
END //
CREATE OR REPLACE PROCEDURE core.SaveCategoryValue(p_CategoryId INT, p_AttributeId INT, p_Value LONGTEXT, p_IsMultiLine TINYINT(1), p_UserId INT)
BEGIN
  DECLARE v_text TINYINT(1) DEFAULT (SELECT LOWER(a.DataType) NOT IN ('numeric', 'decimal', 'int') FROM core.attribute a WHERE a.ID = p_AttributeId);
  IF v_text IS NOT NULL AND EXISTS (SELECT 1 FROM core.category c WHERE c.ID = p_CategoryId) THEN
    INSERT INTO core.categoryattributevalues (CategoryID, AttributeID, String_Value, Numeric_Value, IsMultiLine, CreatedBy, CreatedOn)
    VALUES (p_CategoryId, p_AttributeId, IF(v_text, p_Value, NULL), IF(v_text, NULL, p_Value), IFNULL(p_IsMultiLine, 0), p_UserId, NOW())
    ON DUPLICATE KEY UPDATE String_Value = VALUES(String_Value), Numeric_Value = VALUES(Numeric_Value),
                            IsMultiLine = VALUES(IsMultiLine), ModifiedBy = p_UserId, ModifiedOn = NOW();
  END IF;
END //

-- One value from <CategoryAttr><AttrName>attribute id</AttrName><ID>category id</ID><value/><IsMultiline/></CategoryAttr>;
-- returns the category.
CREATE OR REPLACE PROCEDURE core.SaveCategoryAttributeValues(p_Categoryvalue LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_Categoryvalue, '/CategoryAttr/ID'), '') AS INT), 0);
  CALL core.SaveCategoryValue(v_id, CAST(NULLIF(ExtractValue(p_Categoryvalue, '/CategoryAttr/AttrName'), '') AS INT),
                              core.fn_XmlText(ExtractValue(p_Categoryvalue, '/CategoryAttr/value')),
                              core.fn_XmlBool(ExtractValue(p_Categoryvalue, '/CategoryAttr/IsMultiline')), p_UserId);
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, c.CategoryLevel AS categoryLevel,
    c.ParentCategoryID AS parentCategoryId, c.RootCategory AS rootCategory, c.ImagePath AS categoryImagePath, c.PageTitle AS
    pageTitle, c.MetaName AS metaName, c.MetaKeywords AS metaKeywords, c.MetaDescription AS metaDescription, c.IsActive AS
    categoryIsActive, c.IsRelated AS isRelated, c.IsWorkFlow AS categoryIsWorkFlow, c.AssignedTo AS categoryAssignedTo,
    c.AssignedOn AS categoryAssignedOn, c.CreatedOn AS categoryCreatedOn, c.ModifiedOn AS categoryModifiedOn FROM core.category c WHERE c.ID = v_id;
END //

-- Adds attributes to a category from <CategoryAttr><AttributeID/></CategoryAttr>...; returns the category.
CREATE OR REPLACE PROCEDURE core.SaveSearchAttrToCategoryAttribute(p_CategoryAttr LONGTEXT, p_CategoryId INT, p_UserId INT, p_GroupTypeId INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_CategoryAttr, ''), 'count(/CategoryAttr)'), 0);
  WHILE i <= n DO
    INSERT IGNORE INTO core.categoryattributevalues (CategoryID, AttributeID, CreatedBy, CreatedOn)
    SELECT c.ID, a.ID, p_UserId, NOW() FROM core.category c JOIN core.attribute a
      ON a.ID = CAST(NULLIF(ExtractValue(p_CategoryAttr, CONCAT('/CategoryAttr[', i, ']/AttributeID')), '') AS INT) AND a.IsDelete = 0
    WHERE c.ID = p_CategoryId AND c.IsDeleted = 0;
    SET i = i + 1;
  END WHILE;
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, c.CategoryLevel AS categoryLevel,
    c.ParentCategoryID AS parentCategoryId, c.RootCategory AS rootCategory, c.ImagePath AS categoryImagePath, c.PageTitle AS
    pageTitle, c.MetaName AS metaName, c.MetaKeywords AS metaKeywords, c.MetaDescription AS metaDescription, c.IsActive AS
    categoryIsActive, c.IsRelated AS isRelated, c.IsWorkFlow AS categoryIsWorkFlow, c.AssignedTo AS categoryAssignedTo,
    c.AssignedOn AS categoryAssignedOn, c.CreatedOn AS categoryCreatedOn, c.ModifiedOn AS categoryModifiedOn FROM core.category c WHERE c.ID = p_CategoryId;
END //

-- Takes an attribute from a category; returns the image path it held (empty for other attributes).
CREATE OR REPLACE PROCEDURE core.DeleteCategoryAttributebyID(p_CategoryId INT, p_AttributeId INT, p_UserId INT)
BEGIN
  DECLARE v_path TEXT DEFAULT (SELECT IF(LOWER(a.DataType) = 'image', cav.String_Value, '') FROM core.categoryattributevalues cav
                               JOIN core.attribute a ON a.ID = cav.AttributeID WHERE cav.CategoryID = p_CategoryId AND cav.AttributeID = p_AttributeId);
  DELETE cav FROM core.categoryattributevalues cav WHERE cav.CategoryID = p_CategoryId AND cav.AttributeID = p_AttributeId;
  SELECT IFNULL(v_path, '') AS cimage;
END //

-- Active status of an attribute in a category.
CREATE OR REPLACE PROCEDURE core.UpdateCategoryAttrActiveStatusbyID(p_CategoryId INT, p_Attributeid INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE core.categoryattributevalues cav SET cav.IsActive = IFNULL(p_IsActive, 0), cav.ModifiedBy = p_UserId, cav.ModifiedOn = NOW()
  WHERE cav.CategoryID = p_CategoryId AND cav.AttributeID = p_Attributeid;
  SELECT IF(ROW_COUNT() > 0, p_CategoryId, 0) AS categoryId;
END //

-- The attributes of a category with their values, one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetCategoryAttributeValuesId(p_CategoryId INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                              p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_CategoryId;
  CALL core.GridPage(
    'SELECT a.ID AS cattributeId, a.Name AS cattributeName, a.DisplayName AS cDisplayName, cav.String_Value AS cstringValue,
      cav.Numeric_Value AS cnumericValue, a.DataType AS cdataType, cav.IsMultiLine AS cismultiline, IF(LOWER(a.DataType) =
      ''image'', cav.String_Value, NULL) AS cimage, cav.IsActive AS cisActive
     FROM core.categoryattributevalues cav JOIN core.attribute a ON a.ID = cav.AttributeID AND a.IsDelete = 0
     WHERE cav.CategoryID = @g_Key AND core.fn_GridActive(@g_Filter, cav.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''cattributeName'', a.Name) AND core.fn_GridFilter(@g_Filter, ''cstringValue'', cav.String_Value)
       AND core.fn_GridFilter(@g_Filter, ''cdataType'', a.DataType)',
    'cattributeName,cattributeId,cstringValue,cnumericValue,cdataType,cisActive',
    p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //

-- Attributes of a type (category attributes) not in the category (and in the group type when
-- one is given), one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetAttributesNotAssociatedToCategory(p_CategoryId INT, p_typeID INT, p_CategoryAttrGroup INT, p_UserId INT,
                                                                      p_Filter LONGTEXT, p_PageIndex INT, p_RecordPerPage INT,
                                                                      p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1))
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId, @g_Key = p_CategoryId, @g_Type = IFNULL(NULLIF(p_typeID, 0), 2),
      @g_Group = IFNULL(p_CategoryAttrGroup, 0);
  CALL core.GridPage(
    'SELECT a.ID AS cattributeId, a.Name AS cattributeName, a.DisplayName AS cDisplayName, a.DataType AS cdataType,
            a.IsMultiLineChecked AS cismultiline, a.DefaultValue AS cstringValue, CAST(NULL AS CHAR) AS cnumericValue,
            CAST(NULL AS CHAR) AS cimage, a.IsActive AS cisActive
     FROM core.attribute a
     WHERE a.IsDelete = 0 AND a.AttributeTypeID = @g_Type
       AND NOT EXISTS (SELECT 1 FROM core.categoryattributevalues cav WHERE cav.CategoryID = @g_Key AND cav.AttributeID = a.ID)
       AND (@g_Group = 0 OR EXISTS (SELECT 1 FROM core.attributegroup ag WHERE ag.GroupTypeID = @g_Group AND ag.AttributeID = a.ID))
       AND core.fn_GridActive(@g_Filter, a.IsActive) AND core.fn_GridFilter(@g_Filter, ''cattributeName'', a.Name)
       AND core.fn_GridCanView(@g_Filter, a.CreateBy, @g_UserId)',
    'cattributeName,cattributeId,cDisplayName,cdataType,cisActive',
    p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //

-- Category attribute group types, then the attributes of the one asked for (the first when 0)
-- with the category's values.
CREATE OR REPLACE PROCEDURE core.GetCategoryAttributeGroupTypeAndGroups(p_GroupTypeID INT, p_CategoryID INT)
BEGIN
  DECLARE v_type INT DEFAULT IFNULL(NULLIF(p_GroupTypeID, 0),
    (SELECT gt.ID FROM core.attributegrouptype gt WHERE gt.AttributeTypeID = 2 AND gt.IsDeleted = 0 AND gt.IsActive = 1 ORDER BY gt.SortOrder, gt.ID LIMIT 1));
  SELECT gt.ID AS catgtid, gt.Name AS gtname, gt.Description AS gtdescription, gt.IsActive AS gtisactive, gt.SortOrder AS gtsortorder
  FROM core.attributegrouptype gt WHERE gt.AttributeTypeID = 2 AND gt.IsDeleted = 0 AND gt.IsActive = 1
  ORDER BY gt.SortOrder, gt.ID;
  SELECT a.ID AS cattributeId, a.Name AS cattributeName, a.DisplayName AS cDisplayName, cav.String_Value AS cstringValue,
         cav.Numeric_Value AS cnumericValue, a.DataType AS cdataType, IFNULL(cav.IsMultiLine, a.IsMultiLineChecked) AS cismultiline,
         IF(LOWER(a.DataType) = 'image', cav.String_Value, NULL) AS cimage
  FROM core.attributegroup ag JOIN core.attribute a ON a.ID = ag.AttributeID AND a.IsDelete = 0
  LEFT JOIN core.categoryattributevalues cav ON cav.CategoryID = p_CategoryID AND cav.AttributeID = a.ID
  WHERE ag.GroupTypeID = v_type
  ORDER BY ag.SortOrder, a.Name;
END //

-- Category attribute group types.
CREATE OR REPLACE PROCEDURE core.GetAllAdminCategoryAttributeGroupType(p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SELECT gt.ID AS gtid, gt.Name AS gtname, gt.Description AS gtdescription, gt.IsActive AS gtisactive, gt.SortOrder AS gtsortorder,
         gt.CreatedBy AS gtcreatedby, gt.CreatedOn AS gtcreatedon, gt.ModifiedBy AS gtmodifiedby, gt.ModifiedOn AS gtmodifiedon,
         core.fn_ModifiedUserGroup(IFNULL(gt.ModifiedBy, gt.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM core.attributegrouptype gt
  WHERE gt.AttributeTypeID = 2 AND gt.IsDeleted = 0 AND core.fn_GridActive(p_Filter, gt.IsActive)
    AND core.fn_GridFilter(p_Filter, 'gtname', gt.Name) AND core.fn_GridCanView(p_Filter, gt.CreatedBy, p_UserId)
  ORDER BY gt.SortOrder, gt.ID;
END //

-- The data types an attribute can have.
CREATE OR REPLACE PROCEDURE core.GetCategoryDataType()
BEGIN
  SELECT dt.ID AS attriId, dt.Name AS attriName, dt.Name AS attrDataType FROM core.attributedatatype dt ORDER BY dt.ID;
END //

-- The attributes of a category.
CREATE OR REPLACE PROCEDURE core.GetCatAttributesValuesbySelectedCategory(p_CategoryId INT)
BEGIN
  SELECT a.ID AS attriId, a.Name AS attriName, a.AttributeTypeID AS attiTypeId, t.Code AS attriTypeCode, a.DataType AS attrDataType
  FROM core.categoryattributevalues cav JOIN core.attribute a ON a.ID = cav.AttributeID AND a.IsDelete = 0
  LEFT JOIN core.attributetype t ON t.ID = a.AttributeTypeID
  WHERE cav.CategoryID = p_CategoryId
  ORDER BY a.Name;
END //

-- Active attributes of an attribute type.
CREATE OR REPLACE PROCEDURE core.SelectAttributebyAttributeTypeID(p_typeid INT)
BEGIN
  SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, a.AttributeTypeID AS pattributeTypeId,
         t.Code AS pattributeTypeCode, a.DataType AS pdataType, a.IsActive AS pisActive, a.IsDefault AS pisDefault,
         a.IsMandatory AS pisMandatory, a.IsSearch AS pisSearchable, a.IsMultiLineChecked AS pattributeismultiline,
         a.SortOrder AS psortOrder, a.DefaultValue AS pDefaultValue, a.Unit AS pUnit
  FROM core.attribute a LEFT JOIN core.attributetype t ON t.ID = a.AttributeTypeID
  WHERE a.AttributeTypeID = p_typeid AND a.IsDelete = 0 AND a.IsActive = 1
  ORDER BY a.SortOrder, a.Name;
END //

-- Products of a category, one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetCategoryProductsbyId(p_CategoryId INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                         p_IsAsc TINYINT(1), p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId, @g_Key = p_CategoryId;
  CALL core.GridPage(
    'SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, p.ShortDescription AS
      ShortDescription, p.DefaultPrice AS DefaultPrice, p.ERPReferenceId AS ERPReferenceId, p.IsActive AS IsActive,
      pc.SortOrder AS SortOrder, p.CreatedBy AS CreatedByID, p.CreatedOn AS CreatedOn, p.ModifiedBy AS ModifiedByID,
      p.ModifiedOn AS ModifiedOn, core.fn_ModifiedUserGroup(IFNULL(p.ModifiedBy, p.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.productcategory pc JOIN core.product p ON p.ID = pc.ProductID AND p.IsDeleted = 0
     WHERE pc.CategoryID = @g_Key AND core.fn_GridActive(@g_Filter, p.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''CatalogItemNo'', p.CatalogItemNo) AND core.fn_GridFilter(@g_Filter, ''Description'', p.Description)
       AND core.fn_GridCanView(@g_Filter, p.CreatedBy, @g_UserId)',
    'SortOrder,productID,CatalogItemNo,Description,ShortDescription,DefaultPrice,IsActive,CreatedOn,ModifiedOn',
    p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //

-- Products of the selected category that the source category does not hold, one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetCategoryProductsbySelectedCatIds(p_SourceCategoryId INT, p_SelectedId INT, p_PageIndex INT, p_RecordPerPage INT,
                                                                     p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1), p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId, @g_Key = p_SelectedId, @g_Source = p_SourceCategoryId;
  CALL core.GridPage(
    'SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, p.ShortDescription AS
      ShortDescription, p.DefaultPrice AS DefaultPrice, p.ERPReferenceId AS ERPReferenceId, p.IsActive AS IsActive,
      pc.SortOrder AS SortOrder, p.CreatedBy AS CreatedByID, p.CreatedOn AS CreatedOn, p.ModifiedBy AS ModifiedByID,
      p.ModifiedOn AS ModifiedOn, core.fn_ModifiedUserGroup(IFNULL(p.ModifiedBy, p.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.productcategory pc JOIN core.product p ON p.ID = pc.ProductID AND p.IsDeleted = 0
     WHERE pc.CategoryID = @g_Key
       AND NOT EXISTS (SELECT 1 FROM core.productcategory s WHERE s.CategoryID = @g_Source AND s.ProductID = p.ID)
       AND core.fn_GridActive(@g_Filter, p.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''CatalogItemNo'', p.CatalogItemNo) AND core.fn_GridFilter(@g_Filter, ''Description'', p.Description)
       AND core.fn_GridCanView(@g_Filter, p.CreatedBy, @g_UserId)',
    'SortOrder,productID,CatalogItemNo,Description,ShortDescription,DefaultPrice,IsActive,CreatedOn,ModifiedOn',
    p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //

-- Adds products to categories from <CategoryProducts><ProductIds/><ID/></CategoryProducts>...;
-- returns how many were added.
CREATE OR REPLACE PROCEDURE core.SaveCategoryProductsbyId(p_SelectedCategoryproducts LONGTEXT, p_UserId INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE v_added INT DEFAULT 0;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_SelectedCategoryproducts, ''), 'count(/CategoryProducts)'), 0);
  WHILE i <= n DO
    INSERT IGNORE INTO core.productcategory (ProductID, CategoryID, SortOrder)
    SELECT p.ID, c.ID, (SELECT IFNULL(MAX(x.SortOrder), 0) + 1 FROM core.productcategory x WHERE x.CategoryID = c.ID)
    FROM core.product p JOIN core.category c
      ON c.ID = CAST(NULLIF(ExtractValue(p_SelectedCategoryproducts, CONCAT('/CategoryProducts[', i, ']/ID')), '') AS INT) AND c.IsDeleted = 0
    WHERE p.ID = CAST(NULLIF(ExtractValue(p_SelectedCategoryproducts, CONCAT('/CategoryProducts[', i, ']/ProductIds')), '') AS INT)
      AND p.IsDeleted = 0;
    SET v_added = v_added + GREATEST(ROW_COUNT(), 0), i = i + 1;
  END WHILE;
  SELECT v_added AS Result;
END //

-- Takes a product from a category; returns 1 when it was there, else 0.
CREATE OR REPLACE PROCEDURE core.DeleteCategoryProductbyID(p_Productid INT, p_Categoryid INT, p_UserId INT)
BEGIN
  DELETE pc FROM core.productcategory pc WHERE pc.ProductID = p_Productid AND pc.CategoryID = p_Categoryid;
  SELECT IF(ROW_COUNT() > 0, 1, 0) AS Result;
END //

-- Attribute values for products from <ProductAttr><ProductID/><AttributeID/><AttributeValue/><IsMultiLine/></ProductAttr>...:
-- IsOverWrite 1 replaces a value, 0 appends to it; IsTypeOp 1 also adds the attribute to
-- products that lack it, 0 only changes values products have. Returns how many changed.
CREATE OR REPLACE PROCEDURE core.SaveAttributestoCategoryProducts(p_CategoryAttrProducts LONGTEXT, p_IsOverWrite TINYINT(1), p_IsTypeOp TINYINT(1),
                                                                  p_UserId INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE v_done INT DEFAULT 0;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_CategoryAttrProducts, ''), 'count(/ProductAttr)'), 0);
  DECLARE v_product INT;
  DECLARE v_attr INT;
  DECLARE v_value LONGTEXT;
  DECLARE v_multi TINYINT(1);
  DECLARE v_numeric TINYINT(1);
  WHILE i <= n DO
    SET v_product = CAST(NULLIF(ExtractValue(p_CategoryAttrProducts, CONCAT('/ProductAttr[', i, ']/ProductID')), '') AS INT),
        v_attr = CAST(NULLIF(ExtractValue(p_CategoryAttrProducts, CONCAT('/ProductAttr[', i, ']/AttributeID')), '') AS INT),
        v_value = core.fn_XmlText(ExtractValue(p_CategoryAttrProducts, CONCAT('/ProductAttr[', i, ']/AttributeValue'))),
        v_multi = core.fn_XmlBool(ExtractValue(p_CategoryAttrProducts, CONCAT('/ProductAttr[', i, ']/IsMultiLine')));
    SET v_numeric = (SELECT LOWER(a.DataType) IN ('numeric', 'decimal', 'int') FROM core.attribute a WHERE a.ID = v_attr AND a.IsDelete = 0);
    IF v_numeric IS NOT NULL AND EXISTS (SELECT 1 FROM core.product p WHERE p.ID = v_product AND p.IsDeleted = 0) THEN
      IF EXISTS (SELECT 1 FROM core.productattributesvalues pav WHERE pav.ProductID = v_product AND pav.AttributeID = v_attr) THEN
        IF v_numeric = 1 THEN
          UPDATE core.productattributesvalues pav
          SET pav.Numeric_Value = IF(IFNULL(p_IsOverWrite, 0) = 1, CAST(NULLIF(v_value, '') AS DECIMAL(18,4)),
                                     IFNULL(pav.Numeric_Value, 0) + IFNULL(CAST(NULLIF(v_value, '') AS DECIMAL(18,4)), 0))
          WHERE pav.ProductID = v_product AND pav.AttributeID = v_attr;
        ELSE
          UPDATE core.productattributesvalues pav
          SET pav.String_Value = IF(IFNULL(p_IsOverWrite, 0) = 1, v_value, CONCAT(IFNULL(pav.String_Value, ''), v_value)), pav.IsMultiLine = v_multi
          WHERE pav.ProductID = v_product AND pav.AttributeID = v_attr;
        END IF;
        SET v_done = v_done + 1;
      ELSEIF IFNULL(p_IsTypeOp, 0) = 1 THEN
        INSERT INTO core.productattributesvalues (ProductID, AttributeID, String_Value, Numeric_Value, IsMultiLine)
        VALUES (v_product, v_attr, IF(v_numeric = 1, NULL, v_value), IF(v_numeric = 1, CAST(NULLIF(v_value, '') AS DECIMAL(18,4)), NULL), v_multi);
        SET v_done = v_done + 1;
      END IF;
    END IF;
    SET i = i + 1;
  END WHILE;
  SELECT v_done AS Result;
END //

-- Finds (and with IsReplace replaces) a text in one attribute's values of the products listed
-- (comma separated ids); SearchWholeWord and SearchMatchCase are true/false. Returns how many
-- occurrences were found.
CREATE OR REPLACE PROCEDURE core.GetFindReplaceProductAttributeValuesEx(p_ProductIds LONGTEXT, p_AttributeID VARCHAR(20), p_FindText LONGTEXT,
                                                                        p_ReplaceText LONGTEXT, p_SearchWholeWord VARCHAR(10),
                                                                        p_SearchMatchCase VARCHAR(10), p_IsFind INT, p_IsReplace INT, p_UserId INT)
BEGIN
  DECLARE v_pattern LONGTEXT;
  DECLARE v_count INT DEFAULT 0;
  IF IFNULL(p_FindText, '') <> '' THEN
    SET v_pattern = CONCAT(IF(core.fn_XmlBool(p_SearchMatchCase), '(?-i)', '(?i)'),
                           IF(core.fn_XmlBool(p_SearchWholeWord), '\\b', ''),
                           REGEXP_REPLACE(p_FindText, '([\\\\.^$|()\\[\\]{}*+?])', '\\\\\\1'),
                           IF(core.fn_XmlBool(p_SearchWholeWord), '\\b', ''));
    SELECT IFNULL(SUM((LENGTH(pav.String_Value) - LENGTH(REGEXP_REPLACE(pav.String_Value, v_pattern, ''))) / LENGTH(p_FindText)), 0) INTO v_count
    FROM core.productattributesvalues pav
    WHERE pav.AttributeID = CAST(p_AttributeID AS INT) AND FIND_IN_SET(pav.ProductID, REPLACE(IFNULL(p_ProductIds, ''), ' ', '')) > 0
      AND pav.String_Value REGEXP v_pattern;
    IF IFNULL(p_IsReplace, 0) = 1 THEN
      UPDATE core.productattributesvalues pav SET pav.String_Value = REGEXP_REPLACE(pav.String_Value, v_pattern, IFNULL(p_ReplaceText, ''))
      WHERE pav.AttributeID = CAST(p_AttributeID AS INT) AND FIND_IN_SET(pav.ProductID, REPLACE(IFNULL(p_ProductIds, ''), ' ', '')) > 0
        AND pav.String_Value REGEXP v_pattern;
    END IF;
  END IF;
  SELECT v_count AS TotalFindStringCount;
END //
DELIMITER ;
