-- Procedures of DAL Solr: the data the search index (BLL SolrService) is fed with. A product's
-- document (BO.Solr.SolrData's columns) carries its item number, descriptions, price, first
-- category with the path to it (CatID_n/CatName_n from the top), every category name ('_'
-- joined), its primary supplier, and one column per product attribute named after the attribute
-- (spaces as '_'), holding its value. Inactive or deleted products are the ones to take out.
DELIMITER //
-- Products to take out of the index.
CREATE OR REPLACE PROCEDURE eseller.GetInactiveProductIds()
BEGIN
  SELECT p.ID AS Id FROM core.product p WHERE p.IsActive = 0 OR p.IsDeleted = 1 ORDER BY p.ID;
END //

-- Notes that a product is being (re)indexed.
CREATE OR REPLACE PROCEDURE eseller.SolrIndexProductupdater(p_ProductId INT)
BEGIN
  INSERT INTO eseller.solrindex (ProductID, IsNew, IndexedOn) SELECT p.ID, 0, NOW() FROM core.product p WHERE p.ID = p_ProductId
  ON DUPLICATE KEY UPDATE IsNew = 0, IndexedOn = NOW();
  SELECT s.ProductID AS ProductId, s.IsNew, s.IndexedOn FROM eseller.solrindex s WHERE s.ProductID = p_ProductId;
END //

-- Notes that a new product is being indexed.
CREATE OR REPLACE PROCEDURE eseller.SolrIndexProductCreate(p_ProductId INT)
BEGIN
  INSERT INTO eseller.solrindex (ProductID, IsNew, IndexedOn) SELECT p.ID, 1, NOW() FROM core.product p WHERE p.ID = p_ProductId
  ON DUPLICATE KEY UPDATE IsNew = 1, IndexedOn = NOW();
  SELECT s.ProductID AS ProductId, s.IsNew, s.IndexedOn FROM eseller.solrindex s WHERE s.ProductID = p_ProductId;
END //

-- The search document of a product.
CREATE OR REPLACE PROCEDURE eseller.GetSolrProductData(p_ProductId INT)
BEGIN
  DECLARE v_cat INT;
  DECLARE v_path TEXT;
  DECLARE v_ids TEXT;
  DECLARE v_columns LONGTEXT;
  SET SESSION group_concat_max_len = 16777216;
  SELECT MIN(pc.CategoryID) INTO v_cat FROM core.productcategory pc JOIN core.category c ON c.ID = pc.CategoryID AND c.IsDeleted = 0
  WHERE pc.ProductID = p_ProductId;
  -- The path from the top down to the product's first category: ids and names, '|' separated.
  WITH RECURSIVE up (CategoryID, ParentID, Depth) AS (
    SELECT c.ID, c.ParentCategoryID, 1 FROM core.category c WHERE c.ID = v_cat
    UNION ALL
    SELECT c.ID, c.ParentCategoryID, up.Depth + 1 FROM up JOIN core.category c ON c.ID = up.ParentID WHERE up.ParentID > 0 AND up.Depth < 20)
  SELECT GROUP_CONCAT(up.CategoryID ORDER BY up.Depth DESC SEPARATOR '|'), GROUP_CONCAT(c.Name ORDER BY up.Depth DESC SEPARATOR '|')
    INTO v_ids, v_path
  FROM up JOIN core.category c ON c.ID = up.CategoryID;
  SELECT GROUP_CONCAT(CONCAT(', MAX(CASE WHEN pav.AttributeID = ', a.ID,
                             ' THEN COALESCE(pav.String_Value, CAST(pav.Numeric_Value + 0 AS CHAR)) END) AS `',
                             REPLACE(REPLACE(TRIM(a.Name), ' ', '_'), '`', '``'), '`') ORDER BY a.ID SEPARATOR '')
    INTO v_columns
  FROM core.attribute a
  WHERE a.AttributeTypeID = 1 AND a.IsDelete = 0
    AND EXISTS (SELECT 1 FROM core.productattributesvalues x WHERE x.ProductID = p_ProductId AND x.AttributeID = a.ID)
    AND REPLACE(TRIM(a.Name), ' ', '_') NOT IN ('Id', 'ProductId', 'CategoryId', 'CatalogItemNo', 'CategoryName', 'Description',
      'Long_description', 'Price', 'Suppliername', 'Supplier_part_no', 'upc_code', 'CatID_1', 'CatID_2', 'CatID_3', 'CatID_4',
      'CatID_5', 'CatID_6', 'CatName_1', 'CatName_2', 'CatName_3', 'CatName_4', 'CatName_5', 'CatName_6', 'Url', 'CategoryData',
      'RootCategory', 'ProductWeight', 'Isassembly');
  SET @g_Key = p_ProductId, @g_Cat = v_cat, @g_Ids = IFNULL(v_ids, ''), @g_Path = IFNULL(v_path, '');
  SET @g_sql = CONCAT(
    'SELECT p.ID AS Id, p.ID AS ProductId, @g_Cat AS CategoryId, p.CatalogItemNo AS CatalogItemNo,
       (SELECT GROUP_CONCAT(c.Name ORDER BY c.Name SEPARATOR ''_'') FROM core.productcategory pc
        JOIN core.category c ON c.ID = pc.CategoryID AND c.IsDeleted = 0 WHERE pc.ProductID = p.ID) AS CategoryName,
       p.ShortDescription AS Description, p.Description AS Long_description, p.DefaultPrice AS Price,
       (SELECT s.Name FROM core.productsupplierlocation psl JOIN core.supplier s ON s.ID = psl.SupplierID AND s.IsDeleted = 0
        WHERE psl.ProductID = p.ID ORDER BY psl.IsPrimary DESC, psl.ID LIMIT 1) AS Suppliername,
       (SELECT psl.PartNo FROM core.productsupplierlocation psl WHERE psl.ProductID = p.ID ORDER BY psl.IsPrimary DESC, psl.ID LIMIT 1) AS Supplier_part_no,
       (SELECT psl.UpcCode FROM core.productsupplierlocation psl WHERE psl.ProductID = p.ID ORDER BY psl.IsPrimary DESC, psl.ID LIMIT 1) AS upc_code,
       NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(CONCAT(@g_Ids, ''||||||''), ''|'', 1), ''|'', -1), '''') AS CatID_1,
       NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(CONCAT(@g_Ids, ''||||||''), ''|'', 2), ''|'', -1), '''') AS CatID_2,
       NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(CONCAT(@g_Ids, ''||||||''), ''|'', 3), ''|'', -1), '''') AS CatID_3,
       NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(CONCAT(@g_Ids, ''||||||''), ''|'', 4), ''|'', -1), '''') AS CatID_4,
       NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(CONCAT(@g_Ids, ''||||||''), ''|'', 5), ''|'', -1), '''') AS CatID_5,
       NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(CONCAT(@g_Ids, ''||||||''), ''|'', 6), ''|'', -1), '''') AS CatID_6,
       SUBSTRING_INDEX(SUBSTRING_INDEX(CONCAT(@g_Path, ''||||||''), ''|'', 1), ''|'', -1) AS CatName_1,
       SUBSTRING_INDEX(SUBSTRING_INDEX(CONCAT(@g_Path, ''||||||''), ''|'', 2), ''|'', -1) AS CatName_2,
       SUBSTRING_INDEX(SUBSTRING_INDEX(CONCAT(@g_Path, ''||||||''), ''|'', 3), ''|'', -1) AS CatName_3,
       SUBSTRING_INDEX(SUBSTRING_INDEX(CONCAT(@g_Path, ''||||||''), ''|'', 4), ''|'', -1) AS CatName_4,
       SUBSTRING_INDEX(SUBSTRING_INDEX(CONCAT(@g_Path, ''||||||''), ''|'', 5), ''|'', -1) AS CatName_5,
       SUBSTRING_INDEX(SUBSTRING_INDEX(CONCAT(@g_Path, ''||||||''), ''|'', 6), ''|'', -1) AS CatName_6,
       REPLACE(@g_Path, ''|'', ''_next_'') AS CategoryData,
       SUBSTRING_INDEX(@g_Path, ''|'', 1) AS RootCategory, 0 AS Isassembly',
    IFNULL(v_columns, ''),
    ' FROM core.product p LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
      WHERE p.ID = @g_Key AND p.IsDeleted = 0 GROUP BY p.ID, p.CatalogItemNo, p.ShortDescription, p.Description, p.DefaultPrice');
  PREPARE g_stmt FROM @g_sql;
  EXECUTE g_stmt;
  DEALLOCATE PREPARE g_stmt;
END //

-- The products of a category and of the categories below it.
CREATE OR REPLACE PROCEDURE eseller.SolrIndexCategoryProductupdater(p_CategoryID INT)
BEGIN
  WITH RECURSIVE t (CategoryID, Depth) AS (
    SELECT p_CategoryID, 1
    UNION
    SELECT r.CategoryID, t.Depth + 1 FROM t JOIN core.categoryrelation r ON r.ParentCategoryID = t.CategoryID WHERE t.Depth < 50)
  SELECT DISTINCT pc.ProductID AS ProductId FROM t JOIN core.productcategory pc ON pc.CategoryID = t.CategoryID
  JOIN core.product p ON p.ID = pc.ProductID AND p.IsDeleted = 0
  ORDER BY pc.ProductID;
END //

-- The search documents of every active assembly (the assemblies of DAL Product: eseller.assembly,
-- its items eseller.assemblyitem and categories eseller.assemblycategory, as /work/wt/db11 defines
-- them), keyed by the assembly's id.
CREATE OR REPLACE PROCEDURE eseller.SolrAssemblyDataUpdater()
BEGIN
  SELECT a.ID AS Id, (SELECT MIN(ai.ProductID) FROM eseller.assemblyitem ai WHERE ai.AssemblyID = a.ID) AS ProductId,
         (SELECT MIN(ac.CategoryID) FROM eseller.assemblycategory ac WHERE ac.AssemblyID = a.ID) AS CategoryId,
         a.ItemNo AS CatalogItemNo,
         (SELECT GROUP_CONCAT(c.Name ORDER BY c.Name SEPARATOR '_') FROM eseller.assemblycategory ac
          JOIN core.category c ON c.ID = ac.CategoryID AND c.IsDeleted = 0 WHERE ac.AssemblyID = a.ID) AS CategoryName,
         a.ShortDescription AS Description, a.LongDescription AS Long_description, a.Price AS Price, a.URL AS Url,
         a.Image1 AS Product_image, a.Name AS Product_title, 1 AS Isassembly
  FROM eseller.assembly a
  WHERE a.IsDeleted = 0 AND a.IsActive = 1
  ORDER BY a.ID;
END //
DELIMITER ;
