-- Procedures of the report module's EF6 model (005 BLL Output, OutputEntity's function imports),
-- over the core tables the other jobs write. EF passes the parameters in the order declared here
-- (the SSDL's); the columns are named and typed as the *_Result classes read them (INT where the
-- class has int, so counts go through a table of INT columns).
-- Views over the core tables: output.categoryhierarchy is where each category sits (core.categoryrelation)
-- with its category's flags, output.users each user with its group (0 for none).
CREATE OR REPLACE VIEW output.categoryhierarchy AS
  SELECT r.ID, r.CategoryID, r.Level AS CategoryLevel, c.IsActive, c.IsDeleted
  FROM core.categoryrelation r JOIN core.category c ON c.ID = r.CategoryID;
CREATE OR REPLACE VIEW output.users AS
  SELECT u.ID, u.Name, IFNULL(u.GroupID, 0) AS GroupID FROM core.users u;
DELIMITER //
-- Active categories placed under a parent (0 or NULL: at the top) in a hierarchy (0 or NULL: any),
-- each once, with how many active categories are placed under it.
CREATE OR REPLACE PROCEDURE output.GetActiveCategoryByParentId(p_ModuleID INT, p_HierarchyId INT, p_CategoryId INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS output.tmp_categorytree;
  CREATE TEMPORARY TABLE output.tmp_categorytree (ID INT NOT NULL, Name VARCHAR(200), ParentCategoryID INT, SubCategoryCount INT,
    SortOrder INT, RowID INT);
  INSERT INTO output.tmp_categorytree
  SELECT c.ID, c.Name, r.ParentCategoryID,
    (SELECT COUNT(DISTINCT s.CategoryID) FROM core.categoryrelation s JOIN core.category sc ON sc.ID = s.CategoryID
     WHERE s.ParentCategoryID = c.ID AND sc.IsActive = 1 AND sc.IsDeleted = 0
       AND (IFNULL(p_HierarchyId, 0) = 0 OR s.HierarchyID = p_HierarchyId)), r.SortOrder, r.ID
  FROM core.categoryrelation r JOIN core.category c ON c.ID = r.CategoryID
  WHERE r.ParentCategoryID = IFNULL(p_CategoryId, 0) AND c.IsActive = 1 AND c.IsDeleted = 0
    AND (IFNULL(p_HierarchyId, 0) = 0 OR r.HierarchyID = p_HierarchyId)
    AND r.ID = (SELECT MIN(x.ID) FROM core.categoryrelation x WHERE x.CategoryID = r.CategoryID AND x.ParentCategoryID = r.ParentCategoryID
                AND (IFNULL(p_HierarchyId, 0) = 0 OR x.HierarchyID = p_HierarchyId));
  SELECT t.ID, t.Name, t.ParentCategoryID, t.SubCategoryCount FROM output.tmp_categorytree t ORDER BY t.SortOrder, t.Name, t.RowID;
  DROP TEMPORARY TABLE output.tmp_categorytree;
END //

CREATE OR REPLACE PROCEDURE output.GetActiveProductClass()
BEGIN
  SELECT pc.ID, pc.Name FROM core.productclass pc WHERE pc.IsActive = 1 AND pc.IsDeleted = 0 ORDER BY pc.Name;
END //

-- The active product groups, discount groups and suppliers whose name holds p_Name (all for NULL).
CREATE OR REPLACE PROCEDURE output.GetAllProductGroup(p_Name VARCHAR(200))
BEGIN
  SELECT pg.ID, pg.Name FROM core.productgroup pg
  WHERE pg.IsActive = 1 AND pg.IsDeleted = 0 AND pg.Name LIKE CONCAT('%', IFNULL(p_Name, ''), '%') ORDER BY pg.Name;
END //

CREATE OR REPLACE PROCEDURE output.GetAllProductDiscountGroup(p_Name VARCHAR(200))
BEGIN
  SELECT dg.ID, dg.Name FROM core.productdiscountgroup dg
  WHERE dg.IsActive = 1 AND dg.IsDeleted = 0 AND dg.Name LIKE CONCAT('%', IFNULL(p_Name, ''), '%') ORDER BY dg.Name;
END //

CREATE OR REPLACE PROCEDURE output.GetAllSupplier(p_Name VARCHAR(200))
BEGIN
  SELECT s.ID, s.Name FROM core.supplier s
  WHERE s.IsActive = 1 AND s.IsDeleted = 0 AND s.Name LIKE CONCAT('%', IFNULL(p_Name, ''), '%') ORDER BY s.Name;
END //

-- The active attributes scoped to a module, with their type's name.
CREATE OR REPLACE PROCEDURE output.GetAttributeByScopeModuleId(p_ScopeModuleId INT)
BEGIN
  SELECT a.ID AS AttributeID, a.Name AS AttributeName, t.Name AS AttributeType
  FROM core.attribute a JOIN core.attributescope s ON s.AttributeID = a.ID AND s.ModuleID = p_ScopeModuleId
  LEFT JOIN core.attributetype t ON t.ID = a.AttributeTypeID
  WHERE a.IsActive = 1 AND a.IsDelete = 0 ORDER BY a.Name;
END //

-- The categories of a hierarchy (0 or NULL: any) under a category (0 or NULL: from the top),
-- numbered in tree order (each after its parent, siblings by sort order).
CREATE OR REPLACE PROCEDURE output.GetCategoryHierarchyLevels(p_HierarchyId INT, p_CategoryId INT, p_ModuleId INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  WITH RECURSIVE t (CategoryID, Path, Depth) AS (
    SELECT r.CategoryID, CAST(CONCAT(LPAD(r.SortOrder, 10, '0'), LPAD(r.CategoryID, 10, '0')) AS VARCHAR(2000)), 1
    FROM core.categoryrelation r
    WHERE r.ParentCategoryID = IFNULL(p_CategoryId, 0) AND (IFNULL(p_HierarchyId, 0) = 0 OR r.HierarchyID = p_HierarchyId)
    UNION ALL
    SELECT r.CategoryID, CONCAT(t.Path, LPAD(r.SortOrder, 10, '0'), LPAD(r.CategoryID, 10, '0')), t.Depth + 1
    FROM t JOIN core.categoryrelation r ON r.ParentCategoryID = t.CategoryID
    WHERE t.Depth < 50 AND (IFNULL(p_HierarchyId, 0) = 0 OR r.HierarchyID = p_HierarchyId))
  SELECT t.CategoryID, ROW_NUMBER() OVER (ORDER BY t.Path) AS RowNum FROM t;
END //

-- The active products of the listed categories (comma separated ids) that pass the report's
-- filters (catalog item number range, product group, discount group, supplier, product class;
-- NULL or 0 leaves a filter out), one row per product and category, with the product's first
-- product group, discount group and supplier (0 and NULL when it has none), into
-- output.tmp_reportproducts.
CREATE OR REPLACE PROCEDURE output.ReportProducts(p_IRFrom VARCHAR(100), p_IRTo VARCHAR(100), p_ProductGrpId INT, p_DiscountGrpId INT,
  p_SupplierId INT, p_ProductClass INT, p_Categories LONGTEXT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS output.tmp_reportproducts;
  CREATE TEMPORARY TABLE output.tmp_reportproducts (ProductID INT NOT NULL, CategoryID INT NOT NULL, CategoryName VARCHAR(200),
    ProductGroupID INT NOT NULL, ProductGroupName VARCHAR(200), SDGroupID INT NOT NULL, SDGroupName VARCHAR(200),
    SupplierID INT NOT NULL, SupplierName VARCHAR(200), CatalogItemNo VARCHAR(100));
  INSERT INTO output.tmp_reportproducts
  SELECT p.ID, c.ID, c.Name,
    IFNULL((SELECT MIN(x.ProductGroupID) FROM core.productgroupproduct x WHERE x.ProductID = p.ID), 0), NULL,
    IFNULL((SELECT MIN(x.DiscountGroupID) FROM core.productdiscountgroupproduct x WHERE x.ProductID = p.ID), 0), NULL,
    IFNULL((SELECT MIN(x.SupplierID) FROM core.productsupplierlocation x WHERE x.ProductID = p.ID), 0), NULL, p.CatalogItemNo
  FROM core.productcategory pc JOIN core.product p ON p.ID = pc.ProductID JOIN core.category c ON c.ID = pc.CategoryID
  WHERE pc.IsActive = 1 AND p.IsActive = 1 AND p.IsDeleted = 0
    AND FIND_IN_SET(pc.CategoryID, REPLACE(IFNULL(p_Categories, ''), ' ', '')) > 0
    AND (IFNULL(p_IRFrom, '') = '' OR p.CatalogItemNo >= p_IRFrom) AND (IFNULL(p_IRTo, '') = '' OR p.CatalogItemNo <= p_IRTo)
    AND (IFNULL(p_ProductGrpId, 0) = 0 OR EXISTS (SELECT 1 FROM core.productgroupproduct x WHERE x.ProductID = p.ID AND x.ProductGroupID = p_ProductGrpId))
    AND (IFNULL(p_DiscountGrpId, 0) = 0 OR EXISTS (SELECT 1 FROM core.productdiscountgroupproduct x WHERE x.ProductID = p.ID AND x.DiscountGroupID = p_DiscountGrpId))
    AND (IFNULL(p_SupplierId, 0) = 0 OR EXISTS (SELECT 1 FROM core.productsupplierlocation x WHERE x.ProductID = p.ID AND x.SupplierID = p_SupplierId))
    AND (IFNULL(p_ProductClass, 0) = 0 OR EXISTS (SELECT 1 FROM core.productclassproduct x WHERE x.ProductID = p.ID AND x.ProductClassID = p_ProductClass));
  UPDATE output.tmp_reportproducts t LEFT JOIN core.productgroup pg ON pg.ID = t.ProductGroupID
    LEFT JOIN core.productdiscountgroup dg ON dg.ID = t.SDGroupID LEFT JOIN core.supplier s ON s.ID = t.SupplierID
  SET t.ProductGroupName = pg.Name, t.SDGroupName = dg.Name, t.SupplierName = s.Name;
END //

CREATE OR REPLACE PROCEDURE output.GetProductDetails(p_IRFrom VARCHAR(100), p_IRTo VARCHAR(100), p_ProductGrpId INT, p_DiscountGrpId INT,
  p_SupplierId INT, p_ProductClass INT, p_Categories LONGTEXT, p_ModuleId INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  CALL output.ReportProducts(p_IRFrom, p_IRTo, p_ProductGrpId, p_DiscountGrpId, p_SupplierId, p_ProductClass, p_Categories);
  SELECT t.ProductID, t.CategoryID, t.CategoryName, t.ProductGroupID, t.ProductGroupName, t.SDGroupID, t.SDGroupName, t.SupplierID,
    t.SupplierName
  FROM output.tmp_reportproducts t ORDER BY t.CategoryName, t.CatalogItemNo;
  DROP TEMPORARY TABLE output.tmp_reportproducts;
END //

-- The distinct names the report's products take for one grouping: SUP supplier, PRG product
-- group, SDG discount group, else category.
CREATE OR REPLACE PROCEDURE output.GetProductGroupingValues(p_GroupBy VARCHAR(20), p_IRFrom VARCHAR(100), p_IRTo VARCHAR(100),
  p_ProductGrpId INT, p_DiscountGrpId INT, p_SupplierId INT, p_ProductClass INT, p_Categories LONGTEXT, p_ModuleId INT, p_UserId INT,
  p_Filter LONGTEXT)
BEGIN
  CALL output.ReportProducts(p_IRFrom, p_IRTo, p_ProductGrpId, p_DiscountGrpId, p_SupplierId, p_ProductClass, p_Categories);
  SELECT DISTINCT CASE p_GroupBy WHEN 'SUP' THEN t.SupplierName WHEN 'PRG' THEN t.ProductGroupName WHEN 'SDG' THEN t.SDGroupName
    ELSE t.CategoryName END AS Name
  FROM output.tmp_reportproducts t ORDER BY Name;
  DROP TEMPORARY TABLE output.tmp_reportproducts;
END //
DELIMITER ;
