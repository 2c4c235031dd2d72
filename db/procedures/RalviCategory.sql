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
DELIMITER ;
