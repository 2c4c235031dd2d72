-- Procedures of RalviVia DAL Category.
DELIMITER //
-- The active categories, parents before children (Tables[0], read as BO.Category).
CREATE OR REPLACE PROCEDURE core.GetCategoryHierarchy(p_shopperId INT)
BEGIN
  SELECT c.ID AS categoryId, c.Name AS CategoryName, c.CategoryCode, c.CategoryLevel,
         c.ParentCategoryID AS ParentCategoryId, c.ParentCategoryID = 0 AS rootCategory,
         c.ImagePath AS categoryImagePath, c.IsActive AS categoryIsActive
  FROM core.category c
  WHERE c.IsActive = 1 AND c.IsDeleted = 0
  ORDER BY c.CategoryLevel, c.ParentCategoryID, c.SortOrder, c.Name;
END //
-- One page of a category's products: Tables[0] one row per product and attribute value (product,
-- category and attribute columns, with the product's price rule), Tables[1] the count of the
-- category's products, Tables[2] the category. PageIndex is 0-based; OrderByCol is one of
-- CatalogItemNo, Description, Price (else the category's sort order).
CREATE OR REPLACE PROCEDURE eseller.GetProductsbyCategoryId(p_categoryId INT, p_shopperId INT, p_PageIndex INT,
  p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT)
BEGIN
  DECLARE v_col VARCHAR(64);
  SET v_col = CASE LOWER(TRIM(IFNULL(p_OrderByCol, '')))
    WHEN 'catalogitemno' THEN 'p.CatalogItemNo' WHEN 'description' THEN 'p.Description'
    WHEN 'price' THEN 'p.DefaultPrice' ELSE 'pc.SortOrder' END;
  DROP TEMPORARY TABLE IF EXISTS tmp_categorypage;
  CREATE TEMPORARY TABLE tmp_categorypage (RowNo INT AUTO_INCREMENT PRIMARY KEY, ProductID INT NOT NULL);
  SET @rv_sql = CONCAT('INSERT INTO tmp_categorypage (ProductID) SELECT p.ID FROM core.product p ',
    'JOIN core.productcategory pc ON pc.ProductID = p.ID WHERE pc.CategoryID = ? AND p.IsActive = 1 AND p.IsDeleted = 0 ',
    'ORDER BY ', v_col, IF(IFNULL(p_IsAsc, 1) = 0, ' DESC', ' ASC'), ', p.ID LIMIT ?, ?');
  SET @rv_category = p_categoryId;
  SET @rv_size = IF(IFNULL(p_RecordPerPage, 0) > 0, p_RecordPerPage, 10);
  SET @rv_offset = GREATEST(IFNULL(p_PageIndex, 0), 0) * @rv_size;
  PREPARE rv_stmt FROM @rv_sql;
  EXECUTE rv_stmt USING @rv_category, @rv_offset, @rv_size;
  DEALLOCATE PREPARE rv_stmt;

  SELECT p.ID AS productID, p.CatalogItemNo, p.Description, p.ShortDescription, p.ERPReferenceId,
         p.DefaultPrice AS Price, p.IsActive,
         IFNULL(ps.ID, 0) AS PriceAttributeId, IFNULL(ps.IsPercentage, 0) AS IsPercentage,
         IFNULL(ps.IsMarkedDown, 0) AS IsMarkDown, IFNULL(ps.Value, 0) AS RateValue,
         c.ID AS categoryId, c.Name AS CategoryName, c.CategoryCode,
         a.ID AS pattributeId, a.Name AS pattributeName, pav.String_Value AS pstringValue,
         pav.Numeric_Value AS pnumericValue, a.DataType AS pdataType, a.AttributeTypeID AS pattributeTypeId,
         pav.IsMultiLine AS pattributeismultiline, a.SortOrder AS psortOrder
  FROM tmp_categorypage t
  JOIN core.product p ON p.ID = t.ProductID
  JOIN core.category c ON c.ID = p_categoryId
  LEFT JOIN core.pricesettingproduct psp ON psp.ProductID = p.ID
  LEFT JOIN core.pricesetting ps ON ps.ID = psp.PriceSettingID AND ps.IsActive = 1
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
  LEFT JOIN core.attribute a ON a.ID = pav.AttributeID AND a.IsActive = 1
  ORDER BY t.RowNo, a.SortOrder, a.ID;

  SELECT COUNT(*) AS TotalCount
  FROM core.productcategory pc JOIN core.product p ON p.ID = pc.ProductID
  WHERE pc.CategoryID = p_categoryId AND p.IsActive = 1 AND p.IsDeleted = 0;

  SELECT c.ID AS categoryId, c.Name AS CategoryName, c.CategoryCode, c.CategoryLevel,
         c.ParentCategoryID AS ParentCategoryId, c.ParentCategoryID = 0 AS rootCategory,
         c.ImagePath AS categoryImagePath, c.IsActive AS categoryIsActive
  FROM core.category c WHERE c.ID = p_categoryId;

  DROP TEMPORARY TABLE tmp_categorypage;
END //
-- The active subcategories of a category (Tables[0], read as BO.Category).
CREATE OR REPLACE PROCEDURE eseller.GetCategoryByParentId(p_ParentCategoryID INT)
BEGIN
  SELECT c.ID AS categoryId, c.Name AS CategoryName, c.CategoryCode, c.CategoryLevel,
         c.ParentCategoryID AS ParentCategoryId, c.ParentCategoryID = 0 AS rootCategory,
         c.ImagePath AS categoryImagePath, c.IsActive AS categoryIsActive
  FROM core.category c
  WHERE c.ParentCategoryID = p_ParentCategoryID AND c.IsActive = 1 AND c.IsDeleted = 0
  ORDER BY c.SortOrder, c.Name;
END //
-- The category page's list (Tables[0]): ListId 2 gives the category's active products, one row
-- per product and attribute value (product, price rule, category and attribute columns, as
-- GetProductsbyCategoryId); any other ListId gives the category's active subcategories.
CREATE OR REPLACE PROCEDURE eseller.GetCategoryListAndProductListbyId(p_CategoryId INT, p_ListId INT)
BEGIN
  IF p_ListId = 2 THEN
    SELECT p.ID AS productID, p.CatalogItemNo, p.Description, p.ShortDescription, p.ERPReferenceId,
           p.DefaultPrice AS Price, p.IsActive,
           IFNULL(ps.ID, 0) AS PriceAttributeId, IFNULL(ps.IsPercentage, 0) AS IsPercentage,
           IFNULL(ps.IsMarkedDown, 0) AS IsMarkDown, IFNULL(ps.Value, 0) AS RateValue,
           c.ID AS categoryId, c.Name AS CategoryName, c.CategoryCode,
           a.ID AS pattributeId, a.Name AS pattributeName, pav.String_Value AS pstringValue,
           pav.Numeric_Value AS pnumericValue, a.DataType AS pdataType, a.AttributeTypeID AS pattributeTypeId,
           pav.IsMultiLine AS pattributeismultiline, a.SortOrder AS psortOrder
    FROM core.productcategory pc
    JOIN core.product p ON p.ID = pc.ProductID AND p.IsActive = 1 AND p.IsDeleted = 0
    JOIN core.category c ON c.ID = pc.CategoryID
    LEFT JOIN core.pricesettingproduct psp ON psp.ProductID = p.ID
    LEFT JOIN core.pricesetting ps ON ps.ID = psp.PriceSettingID AND ps.IsActive = 1
    LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
    LEFT JOIN core.attribute a ON a.ID = pav.AttributeID AND a.IsActive = 1
    WHERE pc.CategoryID = p_CategoryId
    ORDER BY pc.SortOrder, p.ID, a.SortOrder, a.ID;
  ELSE
    CALL eseller.GetCategoryByParentId(p_CategoryId);
  END IF;
END //
-- The B2B shopper's hierarchy (Tables[0], read as BO.Category): the active categories, less
-- those restricted for the shopper's company or user group and the categories below them.
CREATE OR REPLACE PROCEDURE eseller.`B2B.GetCategoryHierarchy`(p_shopperId INT)
BEGIN
  WITH RECURSIVE blocked (ID) AS (
    SELECT r.CategoryID FROM core.restrictedproductsandcategories r
    JOIN core.users u ON u.ID = p_shopperId
    WHERE r.CategoryID <> 0 AND ((r.CompanyID <> 0 AND r.CompanyID = u.CompanyID) OR (r.GroupID <> 0 AND r.GroupID = u.GroupID))
    UNION
    SELECT ch.ID FROM core.category ch JOIN blocked b ON ch.ParentCategoryID = b.ID)
  SELECT c.ID AS categoryId, c.Name AS CategoryName, c.CategoryCode, c.CategoryLevel,
         c.ParentCategoryID AS ParentCategoryId, c.ParentCategoryID = 0 AS rootCategory,
         c.ImagePath AS categoryImagePath, c.IsActive AS categoryIsActive
  FROM core.category c
  WHERE c.IsActive = 1 AND c.IsDeleted = 0 AND c.ID NOT IN (SELECT b.ID FROM blocked b)
  ORDER BY c.CategoryLevel, c.ParentCategoryID, c.SortOrder, c.Name;
END //
DELIMITER ;
