-- Procedures of DAL Product. Grids answer the page, then the total count (core.GridPage, or a
-- page of product ids in core.tmp_prodlist for the grids of products with their attribute values);
-- saves, deletes and status changes answer the row's ID in the first cell, a save -1 when the
-- name (item number) is empty or already taken, a delete 0 when there was nothing to delete.
-- XML parameters are read with ExtractValue by the element names the BLL writes.
-- core.SelectAttributebyAttributeTypeID and core.GetFindReplaceProductAttributeValuesEx are
-- shared with DAL Category and stand in Category.sql.
DELIMITER //
-- Adds the products of an XML list (Product/ID; IDs 0 and unknown products are skipped) to a
-- product mapping table (core.<p_Table>, key column p_Column = p_ID). Used by the saves below.
CREATE OR REPLACE PROCEDURE core.AddProductsXml(p_Xml LONGTEXT, p_Table VARCHAR(64), p_Column VARCHAR(64), p_ID INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_Xml, 'count(/Product)'), 0);
  SET @ap_sql = CONCAT('INSERT IGNORE INTO core.', p_Table, ' (', p_Column, ', ProductID) VALUES (?, ?)');
  PREPARE ap_stmt FROM @ap_sql;
  SET @ap_key = p_ID;
  WHILE i <= n DO
    SET @ap_pid = CAST(NULLIF(ExtractValue(p_Xml, CONCAT('/Product[', i, ']/ID')), '') AS INT);
    IF @ap_pid IN (SELECT p.ID FROM core.product p WHERE p.IsDeleted = 0) THEN
      EXECUTE ap_stmt USING @ap_key, @ap_pid;
    END IF;
    SET i = i + 1;
  END WHILE;
  DEALLOCATE PREPARE ap_stmt;
END //
-- Fills core.tmp_prodlist with the products a keypad search finds: the field is the one the button
-- named p_typename (or with that SearchBy) searches, else p_typename itself when it names a
-- field, else the item number; it must start with p_typeValue and contain p_text (empty: any).
-- Fields: CatalogItemNo, Description, PartNo, Supplier; for Attribute, any attribute value.
CREATE OR REPLACE PROCEDURE core.ProductSearchList(p_typename VARCHAR(100), p_typeValue VARCHAR(200), p_text VARCHAR(500))
BEGIN
  DECLARE v_by VARCHAR(100);
  DECLARE v_start VARCHAR(201) DEFAULT CONCAT(IFNULL(TRIM(p_typeValue), ''), '%');
  DECLARE v_like VARCHAR(502) DEFAULT CONCAT('%', IFNULL(TRIM(p_text), ''), '%');
  SELECT s.SearchBy INTO v_by FROM core.productsearchsettings s
  WHERE s.Name = p_typename OR s.SearchBy = p_typename ORDER BY s.SortOrder, s.ID LIMIT 1;
  SET v_by = LOWER(IFNULL(v_by, IFNULL(p_typename, '')));
  DROP TEMPORARY TABLE IF EXISTS core.tmp_prodlist;
  CREATE TEMPORARY TABLE core.tmp_prodlist (RowNo INT AUTO_INCREMENT PRIMARY KEY, ProductID INT NOT NULL UNIQUE);
  INSERT INTO core.tmp_prodlist (ProductID)
  SELECT p.ID FROM core.product p
  WHERE p.IsDeleted = 0 AND CASE v_by
    WHEN 'description' THEN IFNULL(p.Description, '') LIKE v_start AND IFNULL(p.Description, '') LIKE v_like
    WHEN 'partno' THEN EXISTS (SELECT 1 FROM core.productsupplierlocation psl WHERE psl.ProductID = p.ID
                               AND IFNULL(psl.PartNo, '') LIKE v_start AND IFNULL(psl.PartNo, '') LIKE v_like)
    WHEN 'supplier' THEN EXISTS (SELECT 1 FROM core.productsupplierlocation psl JOIN core.supplier s ON s.ID = psl.SupplierID
                                 WHERE psl.ProductID = p.ID AND s.Name LIKE v_start AND s.Name LIKE v_like)
    WHEN 'attribute' THEN EXISTS (SELECT 1 FROM core.productattributesvalues pav WHERE pav.ProductID = p.ID
                                  AND IFNULL(pav.String_Value, '') LIKE v_start AND IFNULL(pav.String_Value, '') LIKE v_like)
    ELSE p.CatalogItemNo LIKE v_start AND p.CatalogItemNo LIKE v_like END
  ORDER BY p.CatalogItemNo, p.ID;
END //
-- The products of core.tmp_prodlist in its order: one row per attribute value (only the attributes of
-- the comma-separated p_Attrs when given), then one per supplier of the product; rows of a
-- product with neither carry only the product.
CREATE OR REPLACE PROCEDURE core.ProductSearchRows(p_Attrs TEXT)
BEGIN
  SELECT x.* FROM (
    SELECT t.RowNo AS RowNo, p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.ProductTypeID AS ProductTypeID,
           p.ERPReferenceId AS ERPReferenceId, p.Description AS Description, p.ShortDescription AS ShortDescription,
           p.IsActive AS IsActive, p.DefaultPrice AS Price, p.CreatedBy AS CreatedByID, p.CreatedOn AS CreatedOn,
           p.ModifiedBy AS ModifiedByID, p.ModifiedOn AS ModifiedOn,
           a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, pav.String_Value AS pstringValue,
           pav.Numeric_Value AS pnumericValue, a.DataType AS pdataType, a.AttributeTypeID AS pattributeTypeId,
           pav.IsMultiLine AS pattributeismultiline, a.SortOrder AS psortOrder,
           NULL AS supplierid, NULL AS suppliername, NULL AS PartNo, NULL AS UpcCode, 0 AS RowKind
    FROM core.tmp_prodlist t
    JOIN core.product p ON p.ID = t.ProductID
    LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
      AND (p_Attrs IS NULL OR FIND_IN_SET(pav.AttributeID, p_Attrs) > 0)
    LEFT JOIN core.attribute a ON a.ID = pav.AttributeID
    UNION ALL
    SELECT t.RowNo, p.ID, p.CatalogItemNo, p.ProductTypeID, p.ERPReferenceId, p.Description, p.ShortDescription,
           p.IsActive, p.DefaultPrice, p.CreatedBy, p.CreatedOn, p.ModifiedBy, p.ModifiedOn,
           NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL,
           s.ID, s.Name, psl.PartNo, psl.UpcCode, 1
    FROM core.tmp_prodlist t
    JOIN core.product p ON p.ID = t.ProductID
    JOIN core.productsupplierlocation psl ON psl.ProductID = p.ID
    JOIN core.supplier s ON s.ID = psl.SupplierID) x
  ORDER BY x.RowNo, x.RowKind, x.psortOrder, x.pattributeId, x.supplierid;
END //

-- Attribute presets of the product grid (as attributes: the preset's id and name).
CREATE OR REPLACE PROCEDURE core.GetPresetAttributeGroup()
BEGIN
  SELECT pr.ID AS pattributeId, pr.Name AS pattributeName, pr.CreatedBy AS CreatedByID, pr.CreatedOn AS CreatedOn,
         pr.ModifiedBy AS ModifiedByID, pr.ModifiedOn AS ModifiedOn
  FROM core.presetattribute pr ORDER BY pr.Name;
END //
CREATE OR REPLACE PROCEDURE core.GetSelectedGroupAttributes(p_id INT)
BEGIN
  SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, a.AttributeTypeID AS pattributeTypeId,
         a.DataType AS pdataType, a.IsActive AS pisActive, a.IsDefault AS pisDefault, a.IsMandatory AS pisMandatory,
         a.IsSearch AS pisSearchable, a.IsMultiLineChecked AS pattributeismultiline, d.SortOrder AS psortOrder
  FROM core.presetattributedetail d JOIN core.attribute a ON a.ID = d.AttributeID
  WHERE d.PresetID = p_id
  ORDER BY d.SortOrder, a.Name;
END //
-- Saves a preset (Preset: ID, Name) with its attributes (Attribute/ID, in that order).
CREATE OR REPLACE PROCEDURE core.SaveSelectedAttributes(p_PresetDetails LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_PresetDetails, '/Preset/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_PresetDetails, '/Preset/Name')));
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_PresetDetails, 'count(/Attribute)'), 0);
  DECLARE v_aid INT;
  IF v_name = '' OR EXISTS (SELECT 1 FROM core.presetattribute pr WHERE pr.Name = v_name AND pr.ID <> v_id) THEN
    SET v_id = -1;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO core.presetattribute (Name, CreatedBy, CreatedOn) VALUES (v_name, p_UserId, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE core.presetattribute pr SET pr.Name = v_name, pr.ModifiedBy = p_UserId, pr.ModifiedOn = NOW() WHERE pr.ID = v_id;
    END IF;
    DELETE d FROM core.presetattributedetail d WHERE d.PresetID = v_id;
    WHILE i <= n DO
      SET v_aid = CAST(NULLIF(ExtractValue(p_PresetDetails, CONCAT('/Attribute[', i, ']/ID')), '') AS INT);
      IF v_aid IN (SELECT a.ID FROM core.attribute a) THEN
        INSERT IGNORE INTO core.presetattributedetail (PresetID, AttributeID, SortOrder) VALUES (v_id, v_aid, i);
      END IF;
      SET i = i + 1;
    END WHILE;
  END IF;
  SELECT v_id AS Resultid;
END //
-- One page of products (those whose item number, description or an attribute value holds the
-- keyword) with their attribute values: those of the preset ApplyPresetAttributeId, else those of
-- the comma-separated ApplySearchAttributeId, else all; then the total count. OrderByCol is one
-- of CatalogItemNo, Description, productID, IsActive, Price, CreatedOn, ModifiedOn.
CREATE OR REPLACE PROCEDURE core.GetDynamicProductGrid(p_SearchKeyword VARCHAR(500), p_AttributeTypeId INT, p_ApplyPresetAttributeId VARCHAR(50),
                                                       p_ApplySearchAttributeId TEXT, p_PageIndex INT, p_RecordPerPage INT,
                                                       p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  DECLARE v_attrs TEXT;
  DECLARE v_col VARCHAR(40) DEFAULT CASE LOWER(TRIM(IFNULL(p_OrderByCol, '')))
    WHEN 'description' THEN 'p.Description' WHEN 'productid' THEN 'p.ID' WHEN 'isactive' THEN 'p.IsActive'
    WHEN 'price' THEN 'p.DefaultPrice' WHEN 'createdon' THEN 'p.CreatedOn' WHEN 'modifiedon' THEN 'p.ModifiedOn'
    ELSE 'p.CatalogItemNo' END;
  IF CAST(IFNULL(NULLIF(TRIM(p_ApplyPresetAttributeId), ''), '0') AS INT) > 0 THEN
    SELECT IFNULL(GROUP_CONCAT(d.AttributeID), '0') INTO v_attrs FROM core.presetattributedetail d
    WHERE d.PresetID = CAST(p_ApplyPresetAttributeId AS INT);
  ELSEIF TRIM(IFNULL(p_ApplySearchAttributeId, '')) <> '' THEN
    SET v_attrs = REPLACE(p_ApplySearchAttributeId, ' ', '');
  END IF;
  SET @dg_Filter = p_Filter, @dg_like = CONCAT('%', IFNULL(TRIM(p_SearchKeyword), ''), '%');
  SET @dg_Count = IFNULL(NULLIF(p_RecordPerPage, 0), 2147483647);
  SET @dg_Offset = GREATEST(IFNULL(p_PageIndex, 0), 0) * @dg_Count;
  SET @dg_where = ' FROM core.product p WHERE p.IsDeleted = 0 AND core.fn_GridActive(@dg_Filter, p.IsActive)
      AND core.fn_GridFilter(@dg_Filter, ''CatalogItemNo'', p.CatalogItemNo) AND core.fn_GridFilter(@dg_Filter, ''Description'', p.Description)
      AND core.fn_GridFilter(@dg_Filter, ''productID'', p.ID) AND core.fn_GridCanView(@dg_Filter, p.CreatedBy, @dg_UserId)
      AND (p.CatalogItemNo LIKE @dg_like OR IFNULL(p.Description, '''') LIKE @dg_like
           OR EXISTS (SELECT 1 FROM core.productattributesvalues k WHERE k.ProductID = p.ID AND k.String_Value LIKE @dg_like))';
  SET @dg_UserId = p_UserID;
  DROP TEMPORARY TABLE IF EXISTS core.tmp_prodlist;
  CREATE TEMPORARY TABLE core.tmp_prodlist (RowNo INT AUTO_INCREMENT PRIMARY KEY, ProductID INT NOT NULL UNIQUE);
  SET @dg_sql = CONCAT('INSERT INTO core.tmp_prodlist (ProductID) SELECT p.ID', @dg_where, ' ORDER BY ', v_col,
                       IF(IFNULL(p_IsAsc, 1) = 0, ' DESC', ' ASC'), ', p.ID LIMIT ?, ?');
  PREPARE dg_stmt FROM @dg_sql;
  EXECUTE dg_stmt USING @dg_Offset, @dg_Count;
  DEALLOCATE PREPARE dg_stmt;
  CALL core.ProductSearchRows(v_attrs);
  SET @dg_sql = CONCAT('SELECT COUNT(*) AS TotalRecordCount', @dg_where);
  PREPARE dg_stmt FROM @dg_sql;
  EXECUTE dg_stmt;
  DEALLOCATE PREPARE dg_stmt;
END //

-- Saves a product's inventory (Inventory: ProductID, IsManageStock, IsBackOrder, MaxQtyCart,
-- MinQtyCart, ItemQtyOutofStock, Quantity, IsMultiples); answers the product's ID.
CREATE OR REPLACE PROCEDURE core.SaveInventory(p_InventryDetail LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_pid INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_InventryDetail, '/Inventory/ProductID'), '') AS INT), 0);
  IF NOT EXISTS (SELECT 1 FROM core.product p WHERE p.ID = v_pid AND p.IsDeleted = 0) THEN
    SET v_pid = 0;
  ELSE
    INSERT INTO core.productinventory (ProductID, IsManageStock, IsBackOrder, MaxQtyCart, MinQtyCart, ItemQtyOutofStock, Quantity,
                                       IsMultiples, ModifiedBy, ModifiedOn)
    VALUES (v_pid, core.fn_XmlBool(ExtractValue(p_InventryDetail, '/Inventory/IsManageStock')),
            core.fn_XmlBool(ExtractValue(p_InventryDetail, '/Inventory/IsBackOrder')),
            IFNULL(CAST(NULLIF(ExtractValue(p_InventryDetail, '/Inventory/MaxQtyCart'), '') AS INT), 0),
            IFNULL(CAST(NULLIF(ExtractValue(p_InventryDetail, '/Inventory/MinQtyCart'), '') AS INT), 0),
            IFNULL(CAST(NULLIF(ExtractValue(p_InventryDetail, '/Inventory/ItemQtyOutofStock'), '') AS INT), 0),
            IFNULL(CAST(NULLIF(ExtractValue(p_InventryDetail, '/Inventory/Quantity'), '') AS INT), 0),
            core.fn_XmlBool(ExtractValue(p_InventryDetail, '/Inventory/IsMultiples')), p_UserId, NOW())
    ON DUPLICATE KEY UPDATE IsManageStock = VALUES(IsManageStock), IsBackOrder = VALUES(IsBackOrder), MaxQtyCart = VALUES(MaxQtyCart),
      MinQtyCart = VALUES(MinQtyCart), ItemQtyOutofStock = VALUES(ItemQtyOutofStock), Quantity = VALUES(Quantity),
      IsMultiples = VALUES(IsMultiples), ModifiedBy = VALUES(ModifiedBy), ModifiedOn = VALUES(ModifiedOn);
  END IF;
  SELECT v_pid AS resultID;
END //
-- A product's inventory (all zero when none was saved yet).
CREATE OR REPLACE PROCEDURE core.GetProductInventorybyId(p_ProductID INT)
BEGIN
  SELECT IFNULL(pi.ID, 0) AS inventoryID, p.ID AS productID, IFNULL(pi.IsManageStock, 0) AS isManageStock,
         IFNULL(pi.IsBackOrder, 0) AS isBackOrder, IFNULL(pi.MaxQtyCart, 0) AS maxQtyCart, IFNULL(pi.MinQtyCart, 0) AS minQtyCart,
         IFNULL(pi.ItemQtyOutofStock, 0) AS itemQtyOutofStock, IFNULL(pi.Quantity, 0) AS quantity,
         IFNULL(pi.IsMultiples, 0) AS invIsMultiples
  FROM core.product p LEFT JOIN core.productinventory pi ON pi.ProductID = p.ID
  WHERE p.ID = p_ProductID AND p.IsDeleted = 0;
END //
-- Relates two products (no related-product type); answers the relation's ID, -1 when the
-- products are the same or unknown.
CREATE OR REPLACE PROCEDURE core.SaveRelatedProducts(p_ProductId INT, p_RelatedProductId INT, p_IsActive TINYINT(1), p_SortOrder INT,
                                                     p_CreatedBy INT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT -1;
  IF p_ProductId <> p_RelatedProductId
     AND (SELECT COUNT(*) FROM core.product p WHERE p.ID IN (p_ProductId, p_RelatedProductId) AND p.IsDeleted = 0) = 2 THEN
    INSERT INTO core.relatedproducts (ProductID, RelatedProductID, RelatedProductTypeID, SortOrder, IsActive, CreatedBy, CreatedOn)
    VALUES (p_ProductId, p_RelatedProductId, 0, IFNULL(p_SortOrder, 0), IFNULL(p_IsActive, 1), IFNULL(p_CreatedBy, p_UserId), NOW())
    ON DUPLICATE KEY UPDATE SortOrder = VALUES(SortOrder), IsActive = VALUES(IsActive), ModifiedBy = p_UserId, ModifiedOn = NOW();
    SELECT rp.ID INTO v_id FROM core.relatedproducts rp
    WHERE rp.ProductID = p_ProductId AND rp.RelatedProductID = p_RelatedProductId AND rp.RelatedProductTypeID = 0;
  END IF;
  SELECT v_id AS resultID;
END //
CREATE OR REPLACE PROCEDURE core.GetProductsbyCategoryId(p_categoryId INT)
BEGIN
  SELECT p.ID AS productID, p.CatalogItemNo, p.Description AS Description, p.ShortDescription, p.ERPReferenceId, p.ProductTypeID,
         p.IsActive AS IsActive, p.DefaultPrice AS Price, pc.SortOrder AS SortOrder,
         c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode
  FROM core.productcategory pc
  JOIN core.product p ON p.ID = pc.ProductID AND p.IsDeleted = 0
  JOIN core.category c ON c.ID = pc.CategoryID
  WHERE pc.CategoryID = p_categoryId
  ORDER BY pc.SortOrder, p.CatalogItemNo;
END //
-- The products related to a product (relatedProductId is the relation's ID).
CREATE OR REPLACE PROCEDURE core.GetRelatedProductsbyProductid(p_productid INT)
BEGIN
  SELECT p.ID AS productID, p.CatalogItemNo, p.Description AS Description, p.ShortDescription, p.DefaultPrice AS Price,
         rp.ID AS relatedProductId, rp.SortOrder AS SortOrder, rp.IsActive AS IsActive
  FROM core.relatedproducts rp JOIN core.product p ON p.ID = rp.RelatedProductID AND p.IsDeleted = 0
  WHERE rp.ProductID = p_productid
  ORDER BY rp.SortOrder, p.CatalogItemNo;
END //
CREATE OR REPLACE PROCEDURE core.DeleteRelatedProductsByproductid(p_ProductId INT, p_RelatedProductID INT)
BEGIN
  DELETE rp FROM core.relatedproducts rp WHERE rp.ProductID = p_ProductId AND rp.RelatedProductID = p_RelatedProductID;
  SELECT ROW_COUNT() AS resultID;
END //
-- A product's reviews with their shoppers, one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetProductReviewByProductID(p_productid INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                             p_IsAsc TINYINT(1), p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId, @g_Key = p_productid;
  CALL core.GridPage(
    'SELECT r.ID AS reviewId, r.ProductID AS productID, r.ProductRate AS productRate, r.Title AS title, r.Reviews AS reviews,
            r.IsActive AS isActive, r.IsAnonymous AS isAnonymous, r.CreatedOn AS CreatedOn,
            u.ID AS shopperid, u.Name AS shoppername, u.FirstName AS shopperfirstname, u.LastName AS shopperlastname,
            u.EmailID AS shopperemailid
     FROM core.productreviews r LEFT JOIN core.users u ON u.ID = r.ShopperID
     WHERE r.ProductID = @g_Key AND core.fn_GridActive(@g_Filter, r.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''title'', r.Title) AND core.fn_GridFilter(@g_Filter, ''reviews'', r.Reviews)
       AND core.fn_GridFilter(@g_Filter, ''productRate'', r.ProductRate)',
    'CreatedOn,reviewId,title,reviews,productRate,isActive,isAnonymous,shoppername', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
-- Saves a review (ProductReview: ID, ProductID, ProductRate, Title, Reviews, IsActive,
-- IsAnonymous, ShopperID); answers its ID, -1 for an unknown product.
CREATE OR REPLACE PROCEDURE core.SaveProductReviews(p_ProductReviewDetails LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_ProductReviewDetails, '/ProductReview/ID'), '') AS INT), 0);
  DECLARE v_pid INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_ProductReviewDetails, '/ProductReview/ProductID'), '') AS INT), 0);
  DECLARE v_rate INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_ProductReviewDetails, '/ProductReview/ProductRate'), '') AS INT), 0);
  DECLARE v_title VARCHAR(500) DEFAULT core.fn_XmlText(ExtractValue(p_ProductReviewDetails, '/ProductReview/Title'));
  DECLARE v_text TEXT DEFAULT core.fn_XmlText(ExtractValue(p_ProductReviewDetails, '/ProductReview/Reviews'));
  DECLARE v_active TINYINT(1) DEFAULT core.fn_XmlBool(ExtractValue(p_ProductReviewDetails, '/ProductReview/IsActive'));
  DECLARE v_anon TINYINT(1) DEFAULT core.fn_XmlBool(ExtractValue(p_ProductReviewDetails, '/ProductReview/IsAnonymous'));
  DECLARE v_shopper INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_ProductReviewDetails, '/ProductReview/ShopperID'), '') AS INT), 0);
  IF NOT EXISTS (SELECT 1 FROM core.product p WHERE p.ID = v_pid AND p.IsDeleted = 0) THEN
    SET v_id = -1;
  ELSEIF v_id = 0 THEN
    INSERT INTO core.productreviews (ProductID, ShopperID, ProductRate, Title, Reviews, IsActive, IsAnonymous, CreatedBy, CreatedOn)
    VALUES (v_pid, IF(v_shopper = 0, IFNULL(p_UserId, 0), v_shopper), v_rate, v_title, v_text, v_active, v_anon, p_UserId, NOW());
    SET v_id = LAST_INSERT_ID();
  ELSE
    UPDATE core.productreviews r SET r.ProductRate = v_rate, r.Title = v_title, r.Reviews = v_text, r.IsActive = v_active,
           r.IsAnonymous = v_anon, r.ModifiedBy = p_UserId, r.ModifiedOn = NOW()
    WHERE r.ID = v_id AND r.ProductID = v_pid;
  END IF;
  SELECT v_id AS reviewId;
END //
-- Writes the attribute values of a product edited in the grid (Product: ID, then
-- ProductAttribute: AttributeID, StringValue, NumericValue); answers the product's ID, 0 for an
-- unknown product.
CREATE OR REPLACE PROCEDURE core.SaveProductFromGrid(p_xmlProduct LONGTEXT)
BEGIN
  DECLARE v_pid INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_xmlProduct, '/Product/ID'), '') AS INT), 0);
  IF NOT EXISTS (SELECT 1 FROM core.product p WHERE p.ID = v_pid AND p.IsDeleted = 0) THEN
    SET v_pid = 0;
  ELSE
    CALL core.SaveProductAttributesXml(p_xmlProduct, '/Product/ProductAttribute', v_pid, NULL);
  END IF;
  SELECT v_pid AS productID;
END //
-- Upserts the attribute values of a product from the elements at p_Path (AttributeID or ID,
-- StringValue, NumericValue, IsMultiLine when given).
CREATE OR REPLACE PROCEDURE core.SaveProductAttributesXml(p_Xml LONGTEXT, p_Path VARCHAR(200), p_ProductID INT, p_UserId INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_Xml, CONCAT('count(', p_Path, ')')), 0);
  DECLARE v_aid INT;
  DECLARE v_num VARCHAR(100);
  DECLARE v_ml VARCHAR(10);
  WHILE i <= n DO
    SET v_aid = CAST(NULLIF(ExtractValue(p_Xml, CONCAT(p_Path, '[', i, ']/AttributeID')), '') AS INT);
    IF v_aid IS NULL THEN
      SET v_aid = CAST(NULLIF(ExtractValue(p_Xml, CONCAT(p_Path, '[', i, ']/ID')), '') AS INT);
    END IF;
    SET v_num = TRIM(ExtractValue(p_Xml, CONCAT(p_Path, '[', i, ']/NumericValue')));
    SET v_ml = ExtractValue(p_Xml, CONCAT(p_Path, '[', i, ']/IsMultiLine'));
    IF v_aid IN (SELECT a.ID FROM core.attribute a) THEN
      INSERT INTO core.productattributesvalues (ProductID, AttributeID, String_Value, Numeric_Value, IsMultiLine)
      VALUES (p_ProductID, v_aid, core.fn_XmlText(ExtractValue(p_Xml, CONCAT(p_Path, '[', i, ']/StringValue'))),
              IF(v_num REGEXP '^-?[0-9]+(\\.[0-9]+)?$', CAST(v_num AS DECIMAL(18,4)), NULL), core.fn_XmlBool(v_ml))
      ON DUPLICATE KEY UPDATE String_Value = VALUES(String_Value), Numeric_Value = VALUES(Numeric_Value),
        IsMultiLine = IF(v_ml = '', IsMultiLine, VALUES(IsMultiLine));
    END IF;
    SET i = i + 1;
  END WHILE;
  IF n > 0 THEN
    UPDATE core.product p SET p.ModifiedBy = IFNULL(p_UserId, p.ModifiedBy), p.ModifiedOn = NOW() WHERE p.ID = p_ProductID;
  END IF;
END //
-- Saves a product's details: ProductInfo (Product: ID, ItemNo, TypeID, IsActive, then
-- ProductAttribute values), Classification (ProductClassID, DiscountGroupID, FamilyID,
-- ProductTypeID, GroupID; 0 removes it) and MetaData (ID, ConfigID: the global meta setting,
-- Value). Answers the product's ID, -1 when the item number is empty or taken by another product.
CREATE OR REPLACE PROCEDURE core.SaveProductDetails(p_ProductInfo LONGTEXT, p_Classification LONGTEXT, p_MetaData LONGTEXT, p_userId INT)
BEGIN
  DECLARE v_pid INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_ProductInfo, '/Product/ID'), '') AS INT), 0);
  DECLARE v_item VARCHAR(100) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_ProductInfo, '/Product/ItemNo')));
  DECLARE v_type INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_ProductInfo, '/Product/TypeID'), '') AS INT), 0);
  DECLARE v_active VARCHAR(10) DEFAULT ExtractValue(p_ProductInfo, '/Product/IsActive');
  DECLARE v_class INT DEFAULT CAST(NULLIF(ExtractValue(p_Classification, '/Classification/ProductClassID'), '') AS INT);
  DECLARE v_disc INT DEFAULT CAST(NULLIF(ExtractValue(p_Classification, '/Classification/DiscountGroupID'), '') AS INT);
  DECLARE v_family INT DEFAULT CAST(NULLIF(ExtractValue(p_Classification, '/Classification/FamilyID'), '') AS INT);
  DECLARE v_ptype INT DEFAULT CAST(NULLIF(ExtractValue(p_Classification, '/Classification/ProductTypeID'), '') AS INT);
  DECLARE v_group INT DEFAULT CAST(NULLIF(ExtractValue(p_Classification, '/Classification/GroupID'), '') AS INT);
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_MetaData, 'count(/MetaData)'), 0);
  DECLARE v_mid INT;
  DECLARE v_cfg INT;
  IF v_pid <> 0 AND v_item = '' THEN
    SELECT p.CatalogItemNo INTO v_item FROM core.product p WHERE p.ID = v_pid;
  END IF;
  IF IFNULL(v_item, '') = '' OR EXISTS (SELECT 1 FROM core.product p WHERE p.CatalogItemNo = v_item AND p.IsDeleted = 0 AND p.ID <> v_pid)
     OR (v_pid <> 0 AND NOT EXISTS (SELECT 1 FROM core.product p WHERE p.ID = v_pid AND p.IsDeleted = 0)) THEN
    SET v_pid = -1;
  ELSE
    IF v_pid = 0 THEN
      INSERT INTO core.product (CatalogItemNo, ProductTypeID, IsActive, CreatedBy, CreatedOn)
      VALUES (v_item, IFNULL(NULLIF(v_ptype, 0), v_type), IF(v_active = '', 1, core.fn_XmlBool(v_active)), p_userId, NOW());
      SET v_pid = LAST_INSERT_ID();
    ELSE
      UPDATE core.product p SET p.CatalogItemNo = v_item, p.ProductTypeID = IFNULL(NULLIF(v_ptype, 0), IF(v_type = 0, p.ProductTypeID, v_type)),
             p.IsActive = IF(v_active = '', p.IsActive, core.fn_XmlBool(v_active)), p.ModifiedBy = p_userId, p.ModifiedOn = NOW()
      WHERE p.ID = v_pid;
    END IF;
    CALL core.SaveProductAttributesXml(p_ProductInfo, '/ProductAttribute', v_pid, p_userId);
    IF v_class IS NOT NULL THEN
      DELETE x FROM core.productclassproduct x WHERE x.ProductID = v_pid;
      INSERT IGNORE INTO core.productclassproduct (ProductClassID, ProductID) SELECT pc.ID, v_pid FROM core.productclass pc WHERE pc.ID = v_class;
    END IF;
    IF v_disc IS NOT NULL THEN
      DELETE x FROM core.productdiscountgroupproduct x WHERE x.ProductID = v_pid;
      INSERT IGNORE INTO core.productdiscountgroupproduct (DiscountGroupID, ProductID)
      SELECT dg.ID, v_pid FROM core.productdiscountgroup dg WHERE dg.ID = v_disc;
    END IF;
    IF v_family IS NOT NULL THEN
      DELETE x FROM core.productfamily x WHERE x.ProductID = v_pid;
      INSERT IGNORE INTO core.productfamily (ProductID, FamilyID) SELECT v_pid, f.ID FROM core.family f WHERE f.ID = v_family;
    END IF;
    IF v_group IS NOT NULL THEN
      DELETE x FROM core.productgroupproduct x WHERE x.ProductID = v_pid;
      INSERT IGNORE INTO core.productgroupproduct (ProductGroupID, ProductID) SELECT pg.ID, v_pid FROM core.productgroup pg WHERE pg.ID = v_group;
    END IF;
    WHILE i <= n DO
      SET v_mid = IFNULL(CAST(NULLIF(ExtractValue(p_MetaData, CONCAT('/MetaData[', i, ']/ID')), '') AS INT), 0);
      SET v_cfg = IFNULL(CAST(NULLIF(ExtractValue(p_MetaData, CONCAT('/MetaData[', i, ']/ConfigID')), '') AS INT), 0);
      SET @sp_value = core.fn_XmlText(ExtractValue(p_MetaData, CONCAT('/MetaData[', i, ']/Value')));
      IF NOT EXISTS (SELECT 1 FROM eseller.metadatasettings m WHERE m.ID = v_mid AND m.MetaType = 1 AND m.MetaID = v_pid) THEN
        SELECT m.ID INTO v_mid FROM eseller.metadatasettings m
        WHERE m.MetaType = 1 AND m.MetaID = v_pid AND m.Name = (SELECT g.Name FROM eseller.metadatasettings g WHERE g.ID = v_cfg) LIMIT 1;
      END IF;
      IF EXISTS (SELECT 1 FROM eseller.metadatasettings m WHERE m.ID = v_mid AND m.MetaType = 1 AND m.MetaID = v_pid) THEN
        UPDATE eseller.metadatasettings m SET m.Value = @sp_value, m.ModifiedBy = p_userId, m.ModifiedOn = NOW() WHERE m.ID = v_mid;
      ELSE
        INSERT INTO eseller.metadatasettings (MetaType, MetaID, Name, Value, SortOrder, CreatedBy, CreatedOn)
        SELECT 1, v_pid, g.Name, @sp_value, g.SortOrder, p_userId, NOW() FROM eseller.metadatasettings g WHERE g.ID = v_cfg AND g.MetaType = 0;
      END IF;
      SET v_mid = 0;
      SET i = i + 1;
    END WHILE;
  END IF;
  SELECT v_pid AS resultID;
END //
-- A product with its class, discount group, family, type and group (empty where it has none).
CREATE OR REPLACE PROCEDURE core.ProductClassifications(p_ProductId INT, p_UserId INT)
BEGIN
  SELECT p.ID AS productID, p.CatalogItemNo, p.Description AS Description, p.IsActive AS IsActive,
         pc.ID AS classgroupID, pc.Name AS classgroupName, pc.Description AS classDesc, pc.IsActive AS classIsActive,
         dg.ID AS discountgroupID, dg.Name AS discountgroupName, dg.Description AS discountDesc, dg.IsActive AS discountIsActive,
         f.ID AS familyID, f.Name AS familyName, f.Description AS familyDescription, f.IsActive AS familyIsActive,
         p.ProductTypeID AS ProductTypeId, pt.Name AS ProductTypeName,
         pg.ID AS groupID, pg.Name AS groupName, pg.Description AS groupDesc, pg.IsActive AS groupIsActive,
         core.fn_ModifiedUserGroup(IFNULL(p.ModifiedBy, p.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM core.product p
  LEFT JOIN core.productclass pc ON pc.ID = (SELECT MIN(x.ProductClassID) FROM core.productclassproduct x WHERE x.ProductID = p.ID)
  LEFT JOIN core.productdiscountgroup dg ON dg.ID = (SELECT MIN(x.DiscountGroupID) FROM core.productdiscountgroupproduct x WHERE x.ProductID = p.ID)
  LEFT JOIN core.family f ON f.ID = (SELECT MIN(x.FamilyID) FROM core.productfamily x WHERE x.ProductID = p.ID)
  LEFT JOIN core.producttype pt ON pt.ID = p.ProductTypeID
  LEFT JOIN core.productgroup pg ON pg.ID = (SELECT MIN(x.ProductGroupID) FROM core.productgroupproduct x WHERE x.ProductID = p.ID)
  WHERE p.ID = p_ProductId AND p.IsDeleted = 0;
END //
-- The attribute data types.
CREATE OR REPLACE PROCEDURE core.GetAllDataType()
BEGIN
  SELECT dt.ID AS attriId, dt.Name AS attriName, dt.Name AS attrDataType FROM core.attributedatatype dt ORDER BY dt.ID;
END //
-- The attribute group types of product attributes.
CREATE OR REPLACE PROCEDURE core.GetAllAdminGroupType(p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SELECT gt.ID AS gtid, gt.Name AS gtname, gt.Description AS gtdescription, gt.IsActive AS gtisactive, gt.SortOrder AS gtsortorder,
         gt.CreatedBy AS gtcreatedby, gt.CreatedOn AS gtcreatedon, gt.ModifiedBy AS gtmodifiedby, gt.ModifiedOn AS gtmodifiedon,
         core.fn_ModifiedUserGroup(IFNULL(gt.ModifiedBy, gt.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM core.attributegrouptype gt
  WHERE gt.AttributeTypeID = 1 AND gt.IsDeleted = 0 AND core.fn_GridActive(p_Filter, gt.IsActive)
    AND core.fn_GridFilter(p_Filter, 'gtname', gt.Name)
  ORDER BY gt.SortOrder, gt.Name;
END //
-- Product attributes the product does not hold yet (of the family, and of the attribute group
-- type productAttrGroup, when given), one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetAttributesNotAssociatedToProduct(p_productID INT, p_familyID INT, p_typeID INT, p_productAttrGroup INT,
                                                                     p_UserId INT, p_Filter LONGTEXT, p_PageIndex INT, p_RecordPerPage INT,
                                                                     p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1))
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId, @g_Key = p_productID, @g_Family = IFNULL(p_familyID, 0),
      @g_Type = IFNULL(NULLIF(p_typeID, 0), 1), @g_GroupType = IFNULL(p_productAttrGroup, 0);
  CALL core.GridPage(
    'SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, a.AttributeTypeID AS pattributeTypeId,
            a.DataType AS pdataType, a.IsActive AS pisActive, a.IsDefault AS pisDefault, a.IsMandatory AS pisMandatory,
            a.IsSearch AS pisSearchable, a.IsMultiLineChecked AS pattributeismultiline, a.SortOrder AS psortOrder,
            a.DefaultValue AS pDefaultValue, a.Unit AS pUnit
     FROM core.attribute a
     WHERE a.AttributeTypeID = @g_Type AND a.IsDelete = 0 AND a.IsActive = 1
       AND NOT EXISTS (SELECT 1 FROM core.productattributesvalues pav WHERE pav.ProductID = @g_Key AND pav.AttributeID = a.ID)
       AND (@g_Family = 0 OR EXISTS (SELECT 1 FROM core.familyattribute fa WHERE fa.FamilyID = @g_Family AND fa.AttributeID = a.ID))
       AND (@g_GroupType = 0 OR EXISTS (SELECT 1 FROM core.attributegroup ag WHERE ag.GroupTypeID = @g_GroupType AND ag.AttributeID = a.ID))
       AND core.fn_GridFilter(@g_Filter, ''pattributeName'', a.Name) AND core.fn_GridFilter(@g_Filter, ''pDisplayName'', a.DisplayName)',
    'pattributeName,pattributeId,pDisplayName,pdataType,psortOrder', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
-- Gives the product the attributes of the list (ProductAttr/ID) with no value yet; answers the
-- product's ID, 0 for an unknown product.
CREATE OR REPLACE PROCEDURE core.SaveSearchAttrToProductAttribute(p_ProductAttr LONGTEXT, p_ProductId INT, p_UserId INT, p_GroupTypeId INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_ProductAttr, 'count(/ProductAttr)'), 0);
  DECLARE v_aid INT;
  DECLARE v_pid INT DEFAULT 0;
  IF EXISTS (SELECT 1 FROM core.product p WHERE p.ID = p_ProductId AND p.IsDeleted = 0) THEN
    SET v_pid = p_ProductId;
    WHILE i <= n DO
      SET v_aid = CAST(NULLIF(ExtractValue(p_ProductAttr, CONCAT('/ProductAttr[', i, ']/ID')), '') AS INT);
      IF v_aid IN (SELECT a.ID FROM core.attribute a) THEN
        INSERT IGNORE INTO core.productattributesvalues (ProductID, AttributeID, IsMultiLine)
        SELECT v_pid, a.ID, a.IsMultiLineChecked FROM core.attribute a WHERE a.ID = v_aid;
      END IF;
      SET i = i + 1;
    END WHILE;
    UPDATE core.product p SET p.ModifiedBy = p_UserId, p.ModifiedOn = NOW() WHERE p.ID = v_pid;
  END IF;
  SELECT v_pid AS resultID;
END //
-- Writes a product's attribute values (ProductAttribute elements as in SaveProductFromGrid).
CREATE OR REPLACE PROCEDURE core.SaveUpdateProductAttribute(p_ProductAttributes LONGTEXT, p_ProductId INT, p_UserId INT)
BEGIN
  DECLARE v_pid INT DEFAULT 0;
  IF EXISTS (SELECT 1 FROM core.product p WHERE p.ID = p_ProductId AND p.IsDeleted = 0) THEN
    SET v_pid = p_ProductId;
    CALL core.SaveProductAttributesXml(p_ProductAttributes, '//ProductAttribute', v_pid, p_UserId);
  END IF;
  SELECT v_pid AS resultID;
END //
-- Removes an attribute from a product; answers 1 when it was removed, else 0.
CREATE OR REPLACE PROCEDURE core.DeleteProductAttributebyID(p_ProductId INT, p_AttributeId INT, p_UserId INT)
BEGIN
  DELETE pav FROM core.productattributesvalues pav WHERE pav.ProductID = p_ProductId AND pav.AttributeID = p_AttributeId;
  SELECT ROW_COUNT() AS resultID;
END //

-- Allowed and restricted items (type 1 product, 2 category, 3 supplier, 4 location, 5 assembly)
-- of one owner: a customer, else a company, else a customer group (the first id given).
-- Sets whether the owner's items of the type are kept as an allowed or a restricted list, or
-- with both flags 0 reads it; answers 1 allowed, 2 restricted, 0 neither.
CREATE OR REPLACE PROCEDURE core.AloowedRestrictedRadioButtom(p_customerid INT, p_customerGroupID INT, p_customerCompanyID INT, p_typeId INT,
                                                              p_IsAllowed INT, p_IsRestricted INT)
BEGIN
  IF IFNULL(p_IsAllowed, 0) <> 0 OR IFNULL(p_IsRestricted, 0) <> 0 THEN
    INSERT INTO core.allowedrestrictedsetting (TypeID, CustomerID, CustomerGroupID, CompanyID, IsAllowed, IsRestricted)
    VALUES (p_typeId, IFNULL(p_customerid, 0), IFNULL(p_customerGroupID, 0), IFNULL(p_customerCompanyID, 0),
            IFNULL(p_IsAllowed, 0) <> 0, IFNULL(p_IsRestricted, 0) <> 0)
    ON DUPLICATE KEY UPDATE IsAllowed = VALUES(IsAllowed), IsRestricted = VALUES(IsRestricted);
  END IF;
  SELECT IFNULL((SELECT IF(s.IsAllowed = 1, 1, IF(s.IsRestricted = 1, 2, 0)) FROM core.allowedrestrictedsetting s
                 WHERE s.TypeID = p_typeId AND s.CustomerID = IFNULL(p_customerid, 0) AND s.CustomerGroupID = IFNULL(p_customerGroupID, 0)
                   AND s.CompanyID = IFNULL(p_customerCompanyID, 0)), 0) AS result;
END //
-- True when the rule row r belongs to the owner (customer, else company, else group).
CREATE OR REPLACE FUNCTION core.fn_RuleOwner(p_RuleCustomer INT, p_RuleGroup INT, p_RuleCompany INT,
                                             p_Customer INT, p_Group INT, p_Company INT) RETURNS TINYINT(1)
DETERMINISTIC
BEGIN
  IF IFNULL(p_Customer, 0) <> 0 THEN RETURN p_RuleCustomer = p_Customer; END IF;
  IF IFNULL(p_Company, 0) <> 0 THEN RETURN p_RuleCustomer = 0 AND p_RuleCompany = p_Company; END IF;
  IF IFNULL(p_Group, 0) <> 0 THEN RETURN p_RuleCustomer = 0 AND p_RuleCompany = 0 AND p_RuleGroup = p_Group; END IF;
  RETURN p_RuleCustomer = 0 AND p_RuleCompany = 0 AND p_RuleGroup = 0;
END //
-- The items of a type (2 categories, 3 suppliers, 4 locations, 5 assemblies, else products)
-- whose name holds p_name, with whether each is restricted for the owner. Used by the two
-- procedures below.
CREATE OR REPLACE PROCEDURE core.RestrictedItemRows(p_typeid INT, p_name VARCHAR(200), p_OnlyRuled TINYINT(1),
                                                    p_cusid INT, p_cusGrp INT, p_comid INT)
BEGIN
  DECLARE v_like VARCHAR(202) DEFAULT CONCAT('%', IFNULL(TRIM(p_name), ''), '%');
  DROP TEMPORARY TABLE IF EXISTS tmp_rules;
  CREATE TEMPORARY TABLE tmp_rules AS
  SELECT r.ItemID, MAX(r.IsRestricted) AS IsRestricted FROM core.allowedrestricteditems r
  WHERE r.TypeID = p_typeid AND core.fn_RuleOwner(r.CustomerID, r.CustomerGroupID, r.CompanyID, p_cusid, p_cusGrp, p_comid)
  GROUP BY r.ItemID;
  CASE p_typeid
  WHEN 2 THEN
    SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, c.IsActive AS categoryIsActive,
           IFNULL(t.IsRestricted, 0) AS IsRestricted
    FROM core.category c LEFT JOIN tmp_rules t ON t.ItemID = c.ID
    WHERE c.IsDeleted = 0 AND c.Name LIKE v_like AND (p_OnlyRuled = 0 OR t.ItemID IS NOT NULL) ORDER BY c.Name;
  WHEN 3 THEN
    SELECT s.ID AS supplierid, s.Name AS suppliername, s.DisplayName AS displayname, s.IsActive AS isactive,
           IFNULL(t.IsRestricted, 0) AS IsRestricted
    FROM core.supplier s LEFT JOIN tmp_rules t ON t.ItemID = s.ID
    WHERE s.IsDeleted = 0 AND s.Name LIKE v_like AND (p_OnlyRuled = 0 OR t.ItemID IS NOT NULL) ORDER BY s.Name;
  WHEN 4 THEN
    SELECT l.ID AS LocationID, l.Name AS LocationName, l.City AS city, l.State AS state, IFNULL(t.IsRestricted, 0) AS IsRestricted
    FROM core.location l LEFT JOIN tmp_rules t ON t.ItemID = l.ID
    WHERE l.Name LIKE v_like AND (p_OnlyRuled = 0 OR t.ItemID IS NOT NULL) ORDER BY l.Name;
  WHEN 5 THEN
    SELECT asm.ID AS AssemblyId, asm.Name AS AssemblyName, asm.ItemNo, asm.IsActive AS IsActive, IFNULL(t.IsRestricted, 0) AS IsRestricted
    FROM eseller.assembly asm LEFT JOIN tmp_rules t ON t.ItemID = asm.ID
    WHERE asm.IsDeleted = 0 AND asm.Name LIKE v_like AND (p_OnlyRuled = 0 OR t.ItemID IS NOT NULL) ORDER BY asm.Name;
  ELSE
    SELECT p.ID AS productID, p.CatalogItemNo, p.Description AS Description, p.IsActive AS IsActive,
           1 - IFNULL(t.IsRestricted, 1) AS proIsAllowed, IFNULL(t.IsRestricted, 0) AS IsRestricted
    FROM core.product p LEFT JOIN tmp_rules t ON t.ItemID = p.ID
    WHERE p.IsDeleted = 0 AND p.CatalogItemNo LIKE v_like AND (p_OnlyRuled = 0 OR t.ItemID IS NOT NULL) ORDER BY p.CatalogItemNo;
  END CASE;
  DROP TEMPORARY TABLE tmp_rules;
END //
CREATE OR REPLACE PROCEDURE core.SearchSupplierRestricted(p_name VARCHAR(200), p_typeid INT, p_UserId INT, p_cusid INT, p_comid INT,
                                                          p_cusGrp INT, p_Filter LONGTEXT)
BEGIN
  CALL core.RestrictedItemRows(p_typeid, p_name, 0, p_cusid, p_cusGrp, p_comid);
END //
-- Removes the owner's rule for item ResID of the type (every rule of the type when ResID is 0);
-- answers the owner's rules of the type that are left.
CREATE OR REPLACE PROCEDURE core.DeleteAllRestrictedItems(p_typeId INT, p_ResID INT, p_customerid INT, p_customerGroupID INT, p_customerCompanyID INT)
BEGIN
  DELETE r FROM core.allowedrestricteditems r
  WHERE r.TypeID = p_typeId AND (IFNULL(p_ResID, 0) = 0 OR r.ItemID = p_ResID)
    AND core.fn_RuleOwner(r.CustomerID, r.CustomerGroupID, r.CompanyID, p_customerid, p_customerGroupID, p_customerCompanyID);
  CALL core.RestrictedItemRows(p_typeId, NULL, 1, p_customerid, p_customerGroupID, p_customerCompanyID);
END //
-- Customers (type 1, by email or account number) or companies whose name holds p_name.
CREATE OR REPLACE PROCEDURE core.SearchRestrictedandAllowdCustomerandCompany(p_name VARCHAR(200), p_typeid INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  DECLARE v_like VARCHAR(202) DEFAULT CONCAT('%', IFNULL(TRIM(p_name), ''), '%');
  IF p_typeid = 1 THEN
    SELECT cu.ID AS customerid, cu.EmailID AS customeremailid, cu.IsActive AS customerisactive, cu.CreatedOn AS customercreatedon,
           cu.CustomerAccountNo AS customeraccNo, cu.SalesmanFirstName AS SalesmanFirstName, cu.SalesmanLastName AS SalesmanLastName
    FROM eseller.customers cu
    WHERE cu.IsDeleted = 0 AND (cu.EmailID LIKE v_like OR IFNULL(cu.CustomerAccountNo, '') LIKE v_like)
    ORDER BY cu.EmailID;
  ELSE
    SELECT c.ID AS companyID, c.Name AS companyName, c.Code AS companyCode, c.Website AS companyWebsite,
           c.IsApproved AS companyisapproved, c.IsActive AS companyisactive
    FROM core.companies c WHERE c.IsDeleted = 0 AND c.Name LIKE v_like ORDER BY c.Name;
  END IF;
END //
-- One page of the owner's rules of a type (rows as in SearchSupplierRestricted), then the
-- total count.
CREATE OR REPLACE PROCEDURE core.GetAlledAndRestrictedItems(p_customerid INT, p_customerGroupID INT, p_customerCompanyID INT, p_typeID INT,
                                                            p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                            p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_Type = p_typeID,
      @g_Cus = IFNULL(p_customerid, 0), @g_Grp = IFNULL(p_customerGroupID, 0), @g_Com = IFNULL(p_customerCompanyID, 0);
  SET @ar_rules = ' AND r.TypeID = @g_Type AND core.fn_RuleOwner(r.CustomerID, r.CustomerGroupID, r.CompanyID, @g_Cus, @g_Grp, @g_Com)';
  CASE p_typeID
  WHEN 2 THEN
    CALL core.GridPage(CONCAT('SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, r.IsRestricted AS IsRestricted FROM core.allowedrestricteditems r JOIN core.category c ON c.ID = r.ItemID WHERE c.IsDeleted = 0',
      @ar_rules, ' AND core.fn_GridFilter(@g_Filter, ''categoryName'', c.Name)'),
      'categoryName,categoryId,categoryCode,IsRestricted', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
  WHEN 3 THEN
    CALL core.GridPage(CONCAT('SELECT s.ID AS supplierid, s.Name AS suppliername, s.DisplayName AS displayname, r.IsRestricted AS IsRestricted FROM core.allowedrestricteditems r JOIN core.supplier s ON s.ID = r.ItemID WHERE s.IsDeleted = 0',
      @ar_rules, ' AND core.fn_GridFilter(@g_Filter, ''suppliername'', s.Name)'),
      'suppliername,supplierid,displayname,IsRestricted', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
  WHEN 4 THEN
    CALL core.GridPage(CONCAT('SELECT l.ID AS LocationID, l.Name AS LocationName, l.City AS city, l.State AS state, r.IsRestricted AS IsRestricted FROM core.allowedrestricteditems r JOIN core.location l ON l.ID = r.ItemID WHERE 1 = 1',
      @ar_rules, ' AND core.fn_GridFilter(@g_Filter, ''LocationName'', l.Name)'),
      'LocationName,LocationID,city,state,IsRestricted', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
  WHEN 5 THEN
    CALL core.GridPage(CONCAT('SELECT asm.ID AS AssemblyId, asm.Name AS AssemblyName, asm.ItemNo AS ItemNo, r.IsRestricted AS IsRestricted FROM core.allowedrestricteditems r JOIN eseller.assembly asm ON asm.ID = r.ItemID WHERE asm.IsDeleted = 0',
      @ar_rules, ' AND core.fn_GridFilter(@g_Filter, ''AssemblyName'', asm.Name)'),
      'AssemblyName,AssemblyId,ItemNo,IsRestricted', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
  ELSE
    CALL core.GridPage(CONCAT('SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description,
        1 - r.IsRestricted AS proIsAllowed, r.IsRestricted AS IsRestricted FROM core.allowedrestricteditems r JOIN core.product p ON p.ID = r.ItemID WHERE p.IsDeleted = 0',
      @ar_rules, ' AND core.fn_GridFilter(@g_Filter, ''CatalogItemNo'', p.CatalogItemNo) AND core.fn_GridFilter(@g_Filter, ''Description'', p.Description)'),
      'CatalogItemNo,productID,Description,IsRestricted', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
  END CASE;
END //
-- Saves rules: Products, Categorys, Suppliers, Locations and Assemblies elements, each with
-- IsRestricted (the rule's allowed flag as the BLL writes it: True allowed, False or empty
-- restricted), ID and one owner (Customers, Company or Groups). A rule replaces the owner's rule
-- for the same item. Answers the number of rules saved as resCompany.
CREATE OR REPLACE PROCEDURE core.AddAllowedAndRestrictedRules(p_xmlAllowedAndRestricted LONGTEXT, p_UserId INT)
BEGIN
  DECLARE k INT DEFAULT 1;
  DECLARE i INT;
  DECLARE n INT;
  DECLARE v_el VARCHAR(20);
  DECLARE v_path VARCHAR(60);
  DECLARE v_item INT;
  DECLARE v_cus INT;
  DECLARE v_com INT;
  DECLARE v_grp INT;
  DECLARE v_saved INT DEFAULT 0;
  WHILE k <= 5 DO
    SET v_el = ELT(k, 'Products', 'Categorys', 'Suppliers', 'Locations', 'Assemblies');
    SET n = IFNULL(ExtractValue(p_xmlAllowedAndRestricted, CONCAT('count(/', v_el, ')')), 0);
    SET i = 1;
    WHILE i <= n DO
      SET v_path = CONCAT('/', v_el, '[', i, ']/');
      SET v_item = CAST(NULLIF(ExtractValue(p_xmlAllowedAndRestricted, CONCAT(v_path, 'ID')), '') AS INT);
      SET v_cus = IFNULL(CAST(NULLIF(ExtractValue(p_xmlAllowedAndRestricted, CONCAT(v_path, 'Customers')), '') AS INT), 0);
      SET v_com = IFNULL(CAST(NULLIF(ExtractValue(p_xmlAllowedAndRestricted, CONCAT(v_path, 'Company')), '') AS INT), 0);
      SET v_grp = IFNULL(CAST(NULLIF(ExtractValue(p_xmlAllowedAndRestricted, CONCAT(v_path, 'Groups')), '') AS INT), 0);
      IF v_item IS NOT NULL THEN
        DELETE r FROM core.allowedrestricteditems r
        WHERE r.TypeID = k AND r.ItemID = v_item AND r.CustomerID = v_cus AND r.CustomerGroupID = v_grp AND r.CompanyID = v_com;
        INSERT INTO core.allowedrestricteditems (TypeID, ItemID, CustomerID, CustomerGroupID, CompanyID, IsRestricted, CreatedBy, CreatedOn)
        VALUES (k, v_item, v_cus, v_grp, v_com, 1 - core.fn_XmlBool(ExtractValue(p_xmlAllowedAndRestricted, CONCAT(v_path, 'IsRestricted'))),
                p_UserId, NOW());
        SET v_saved = v_saved + 1;
      END IF;
      SET i = i + 1;
    END WHILE;
    SET k = k + 1;
  END WHILE;
  SELECT v_saved AS resCompany;
END //
-- Products not yet ruled for the owner that match the search, one row per attribute value and
-- supplier. The DAL passes the customer group's id as customerCompanyID and the company's id as
-- customerGroupID; they are read in that order.
CREATE OR REPLACE PROCEDURE core.GetProductSearchForRestricted(p_typename VARCHAR(100), p_typeValue VARCHAR(200), p_productsearchvalue VARCHAR(500),
                                                               p_customerid INT, p_customerCompanyID INT, p_customerGroupID INT,
                                                               p_userId INT, p_filter LONGTEXT)
BEGIN
  CALL core.ProductSearchList(p_typename, p_typeValue, p_productsearchvalue);
  DELETE t FROM core.tmp_prodlist t JOIN core.allowedrestricteditems r ON r.ItemID = t.ProductID AND r.TypeID = 1
  WHERE core.fn_RuleOwner(r.CustomerID, r.CustomerGroupID, r.CompanyID, p_customerid, p_customerCompanyID, p_customerGroupID);
  CALL core.ProductSearchRows(NULL);
END //

-- Store fronts that keep inventory rules for the product, with those rules, one page, then the
-- total count.
CREATE OR REPLACE PROCEDURE eseller.GetStoreFrontByProID(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                         p_ProductId INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId, @g_Key = p_ProductId;
  CALL core.GridPage(
    'SELECT sf.ID AS Storeid, sf.Name AS StoreName, sf.ContactName AS ContactName, sf.Email AS StoreEmail, sf.Website AS Website,
            sf.Address AS Address, sf.City AS City, sf.Phone AS Phone, sf.ZipCode AS Zipcode, sf.Fax AS FaxNo, sf.IsActive AS IsActive,
            sf.ID AS storefrontinventoryID, spi.ProductID AS productID, spi.IsManageStock AS isManageStock, spi.IsBackOrder AS isBackOrder,
            spi.IsSellable AS IsSellable, spi.IsStockable AS IsStockable, spi.IsCP AS IsCP, spi.CpMessage AS CpMessage, spi.IsNP AS IsNP,
            spi.NpMessage AS NpMessage, spi.IsPickUp AS IsPickUp, spi.IsDiscontinued AS IsDiscontinued, spi.IsHazmat AS IsHazmat,
            spi.OutofStockMessage AS OutofStockMessage, spi.IsDisplayOutofStock AS DisplayOutofStock, spi.MaxQtyCart AS maxQtyCart,
            spi.MinQtyCart AS minQtyCart, spi.ItemQtyOutofStock AS itemQtyOutofStock, spi.Quantity AS Quantity
     FROM eseller.storefrontproductinventory spi JOIN eseller.storefronts sf ON sf.ID = spi.StoreFrontID AND sf.IsDeleted = 0
     WHERE spi.ProductID = @g_Key AND spi.IsDeleted = 0 AND core.fn_GridFilter(@g_Filter, ''StoreName'', sf.Name)',
    'StoreName,Storeid,ContactName,StoreEmail,City,IsActive,Quantity', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllStoreFronts()
BEGIN
  SELECT sf.ID AS Storeid, sf.Name AS StoreName, sf.ContactName AS ContactName, sf.Email AS StoreEmail, sf.Website AS Website,
         sf.Address AS Address, sf.City AS City, sf.Phone AS Phone, sf.ZipCode AS Zipcode, sf.Fax AS FaxNo, sf.IsActive AS IsActive,
         sf.ErpReferenceSystemId AS ErpReferenceSystemId, sf.ErpRefID AS ErpRefID, sf.CreatedOn AS CreateOn
  FROM eseller.storefronts sf WHERE sf.IsDeleted = 0 AND sf.IsActive = 1 ORDER BY sf.Name;
END //
-- A store front with the product's inventory rules there (the store front's own rules while
-- the product has none).
CREATE OR REPLACE PROCEDURE eseller.GetProductStoreFrontDetailsById(p_StoreId INT, p_productID INT, p_filter LONGTEXT, p_UserId INT)
BEGIN
  SELECT sf.ID AS Storeid, sf.Name AS StoreName, sf.ContactName AS ContactName, sf.Email AS StoreEmail, sf.Website AS Website,
         sf.Address AS Address, sf.City AS City, sf.Phone AS Phone, sf.ZipCode AS Zipcode, sf.Fax AS FaxNo, sf.IsActive AS IsActive,
         sf.ID AS storefrontinventoryID, p_productID AS productID,
         COALESCE(spi.IsManageStock, sfi.IsManageStock, 0) AS isManageStock, COALESCE(spi.IsBackOrder, sfi.IsBackOrder, 0) AS isBackOrder,
         COALESCE(spi.IsSellable, sfi.IsSellable, 1) AS IsSellable, COALESCE(spi.IsStockable, sfi.IsStockable, 1) AS IsStockable,
         COALESCE(spi.IsCP, sfi.IsCP, 0) AS IsCP, COALESCE(spi.CpMessage, sfi.CpMessage) AS CpMessage,
         COALESCE(spi.IsNP, sfi.IsNP, 0) AS IsNP, COALESCE(spi.NpMessage, sfi.NpMessage) AS NpMessage,
         COALESCE(spi.IsPickUp, sfi.IsPickUp, 0) AS IsPickUp, COALESCE(spi.IsDiscontinued, sfi.IsDiscontinued, 0) AS IsDiscontinued,
         COALESCE(spi.IsHazmat, sfi.IsHazmat, 0) AS IsHazmat, COALESCE(spi.OutofStockMessage, sfi.OutofStockMessage) AS OutofStockMessage,
         COALESCE(spi.IsDisplayOutofStock, sfi.IsDisplayOutofStock, 0) AS DisplayOutofStock,
         COALESCE(spi.MaxQtyCart, sfi.MaxQtyInCart) AS maxQtyCart, COALESCE(spi.MinQtyCart, sfi.MinQtyInCart) AS minQtyCart,
         COALESCE(spi.ItemQtyOutofStock, sfi.ItemQtyOutofStock) AS itemQtyOutofStock, IFNULL(spi.Quantity, 0) AS Quantity
  FROM eseller.storefronts sf
  LEFT JOIN eseller.storefrontproductinventory spi ON spi.StoreFrontID = sf.ID AND spi.ProductID = p_productID AND spi.IsDeleted = 0
  LEFT JOIN eseller.storefrontinventory sfi ON sfi.StoreFrontID = sf.ID
  WHERE sf.ID = p_StoreId AND sf.IsDeleted = 0;
END //
-- Saves a product's inventory rules at a store front (StoreInventory: StoreFrontID, ProductID,
-- the flags, messages and quantities); the quantity also goes to eseller.storeproductinventory.
-- Answers the store front's ID, 0 for an unknown store front or product.
CREATE OR REPLACE PROCEDURE eseller.SaveandUpdateStoreandProductInventory(p_StoreInventory LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_sid INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_StoreInventory, '/StoreInventory/StoreFrontID'), '') AS INT), 0);
  DECLARE v_pid INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_StoreInventory, '/StoreInventory/ProductID'), '') AS INT), 0);
  DECLARE v_qty INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_StoreInventory, '/StoreInventory/Quantity'), '') AS INT), 0);
  IF NOT EXISTS (SELECT 1 FROM eseller.storefronts sf WHERE sf.ID = v_sid AND sf.IsDeleted = 0)
     OR NOT EXISTS (SELECT 1 FROM core.product p WHERE p.ID = v_pid AND p.IsDeleted = 0) THEN
    SET v_sid = 0;
  ELSE
    INSERT INTO eseller.storefrontproductinventory (StoreFrontID, ProductID, IsManageStock, IsBackOrder, IsSellable, IsStockable, IsNP, NpMessage,
        IsCP, CpMessage, IsPickUp, IsDiscontinued, IsHazmat, ItemQtyOutofStock, MaxQtyCart, MinQtyCart, OutofStockMessage,
        IsDisplayOutofStock, Quantity, IsMultiples, IsDeleted, ModifiedBy, ModifiedOn)
    VALUES (v_sid, v_pid,
        core.fn_XmlBool(ExtractValue(p_StoreInventory, '/StoreInventory/IsManageStock')),
        core.fn_XmlBool(ExtractValue(p_StoreInventory, '/StoreInventory/IsBackOrder')),
        core.fn_XmlBool(ExtractValue(p_StoreInventory, '/StoreInventory/IsSellable')),
        core.fn_XmlBool(ExtractValue(p_StoreInventory, '/StoreInventory/IsStockable')),
        core.fn_XmlBool(ExtractValue(p_StoreInventory, '/StoreInventory/IsNP')),
        core.fn_XmlText(ExtractValue(p_StoreInventory, '/StoreInventory/NpMessage')),
        core.fn_XmlBool(ExtractValue(p_StoreInventory, '/StoreInventory/IsCP')),
        core.fn_XmlText(ExtractValue(p_StoreInventory, '/StoreInventory/CpMessage')),
        core.fn_XmlBool(ExtractValue(p_StoreInventory, '/StoreInventory/IsPickUp')),
        core.fn_XmlBool(ExtractValue(p_StoreInventory, '/StoreInventory/IsDiscontinued')),
        core.fn_XmlBool(ExtractValue(p_StoreInventory, '/StoreInventory/IsHazmat')),
        core.fn_XmlText(ExtractValue(p_StoreInventory, '/StoreInventory/ItemQtyOutofStock')),
        core.fn_XmlText(ExtractValue(p_StoreInventory, '/StoreInventory/MaxQtyCart')),
        core.fn_XmlText(ExtractValue(p_StoreInventory, '/StoreInventory/MinQtyCart')),
        core.fn_XmlText(ExtractValue(p_StoreInventory, '/StoreInventory/OutOfStockMessage')),
        core.fn_XmlBool(ExtractValue(p_StoreInventory, '/StoreInventory/IsDisplayOutofStock')),
        v_qty, core.fn_XmlBool(ExtractValue(p_StoreInventory, '/StoreInventory/IsMultiples')), 0, p_UserId, NOW())
    ON DUPLICATE KEY UPDATE IsManageStock = VALUES(IsManageStock), IsBackOrder = VALUES(IsBackOrder), IsSellable = VALUES(IsSellable),
        IsStockable = VALUES(IsStockable), IsNP = VALUES(IsNP), NpMessage = VALUES(NpMessage), IsCP = VALUES(IsCP), CpMessage = VALUES(CpMessage),
        IsPickUp = VALUES(IsPickUp), IsDiscontinued = VALUES(IsDiscontinued), IsHazmat = VALUES(IsHazmat),
        ItemQtyOutofStock = VALUES(ItemQtyOutofStock), MaxQtyCart = VALUES(MaxQtyCart), MinQtyCart = VALUES(MinQtyCart),
        OutofStockMessage = VALUES(OutofStockMessage), IsDisplayOutofStock = VALUES(IsDisplayOutofStock), Quantity = VALUES(Quantity),
        IsMultiples = VALUES(IsMultiples), IsDeleted = 0, ModifiedBy = VALUES(ModifiedBy), ModifiedOn = VALUES(ModifiedOn);
    INSERT INTO eseller.storeproductinventory (StoreFrontID, ProductID, Quantity, ModifiedBy, ModifiedOn)
    VALUES (v_sid, v_pid, v_qty, p_UserId, NOW())
    ON DUPLICATE KEY UPDATE Quantity = VALUES(Quantity), ModifiedBy = VALUES(ModifiedBy), ModifiedOn = VALUES(ModifiedOn);
  END IF;
  SELECT v_sid AS Storeid;
END //
CREATE OR REPLACE PROCEDURE eseller.DeleteProductStoreFrontbyProID(p_Storeid INT, p_productID INT, p_UserId INT)
BEGIN
  UPDATE eseller.storefrontproductinventory spi SET spi.IsDeleted = 1, spi.ModifiedBy = p_UserId, spi.ModifiedOn = NOW()
  WHERE spi.StoreFrontID = p_Storeid AND spi.ProductID = p_productID AND spi.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_Storeid, 0) AS Storeid;
END //

-- Creates (productID 0) or updates a product's item number and type and sets its categories
-- (Category/ID; none given keeps them). Answers the saved product, productID -1 when the item
-- number is empty or taken by another product.
CREATE OR REPLACE PROCEDURE core.SaveProduct(p_catalogiemNO VARCHAR(100), p_producttypeID INT, p_createdBy INT, p_productID INT, p_categories LONGTEXT)
BEGIN
  DECLARE v_pid INT DEFAULT IFNULL(p_productID, 0);
  DECLARE v_item VARCHAR(100) DEFAULT TRIM(IFNULL(p_catalogiemNO, ''));
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_categories, 'count(/Category)'), 0);
  IF v_item = '' OR EXISTS (SELECT 1 FROM core.product p WHERE p.CatalogItemNo = v_item AND p.IsDeleted = 0 AND p.ID <> v_pid)
     OR (v_pid <> 0 AND NOT EXISTS (SELECT 1 FROM core.product p WHERE p.ID = v_pid AND p.IsDeleted = 0)) THEN
    SELECT -1 AS productID, v_item AS CatalogItemNo, -1 AS resultID;
  ELSE
    IF v_pid = 0 THEN
      INSERT INTO core.product (CatalogItemNo, ProductTypeID, CreatedBy, CreatedOn) VALUES (v_item, IFNULL(p_producttypeID, 0), p_createdBy, NOW());
      SET v_pid = LAST_INSERT_ID();
    ELSE
      UPDATE core.product p SET p.CatalogItemNo = v_item, p.ProductTypeID = IFNULL(p_producttypeID, p.ProductTypeID),
             p.ModifiedBy = p_createdBy, p.ModifiedOn = NOW()
      WHERE p.ID = v_pid;
    END IF;
    IF n > 0 THEN
      DELETE pc FROM core.productcategory pc WHERE pc.ProductID = v_pid;
      WHILE i <= n DO
        INSERT IGNORE INTO core.productcategory (ProductID, CategoryID, SortOrder)
        SELECT v_pid, c.ID, i FROM core.category c
        WHERE c.ID = CAST(NULLIF(ExtractValue(p_categories, CONCAT('/Category[', i, ']/ID')), '') AS INT);
        SET i = i + 1;
      END WHILE;
    END IF;
    SELECT p.ID AS productID, p.CatalogItemNo, p.ProductTypeID, p.ERPReferenceId, p.Description AS Description,
           p.ShortDescription, p.IsActive AS IsActive, p.DefaultPrice AS Price, p.CreatedBy AS CreatedByID, p.CreatedOn,
           p.ModifiedBy AS ModifiedByID, p.ModifiedOn, p.ID AS resultID
    FROM core.product p WHERE p.ID = v_pid;
  END IF;
END //
-- A product, then its attribute values.
CREATE OR REPLACE PROCEDURE core.GetProductByID(p_id INT, p_UserId INT)
BEGIN
  SELECT p.ID AS productID, p.CatalogItemNo, p.ProductTypeID, p.ERPReferenceId, p.Description AS Description, p.ShortDescription,
         p.IsActive AS IsActive, p.DefaultPrice AS Price, p.CreatedBy AS CreatedByID, p.CreatedOn, p.ModifiedBy AS ModifiedByID,
         p.ModifiedOn, p.ModifiedBy AS modifiedby,
         core.fn_ModifiedUserGroup(IFNULL(p.ModifiedBy, p.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM core.product p WHERE p.ID = p_id AND p.IsDeleted = 0;
  SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, pav.String_Value AS pstringValue,
         pav.Numeric_Value AS pnumericValue, a.DataType AS pdataType, a.AttributeTypeID AS pattributeTypeId,
         pav.IsMultiLine AS pattributeismultiline, a.SortOrder AS psortOrder, a.IsActive AS pisActive, a.IsMandatory AS pisMandatory,
         a.DefaultValue AS pDefaultValue, a.RegEx AS pRegEx, a.Unit AS pUnit
  FROM core.productattributesvalues pav JOIN core.attribute a ON a.ID = pav.AttributeID
  JOIN core.product p ON p.ID = pav.ProductID AND p.IsDeleted = 0
  WHERE pav.ProductID = p_id
  ORDER BY a.SortOrder, a.Name;
END //
-- Restricts a product or a category for a company and group; answers the rule's ID, -1 when the
-- same rule exists.
CREATE OR REPLACE PROCEDURE core.SaveRestrictedProductsAndCategories(p_companyID INT, p_groupID INT, p_productID INT, p_categoryID INT)
BEGIN
  DECLARE v_id INT DEFAULT -1;
  IF NOT EXISTS (SELECT 1 FROM core.restrictedproductsandcategories r WHERE r.CompanyID = IFNULL(p_companyID, 0)
                 AND r.GroupID = IFNULL(p_groupID, 0) AND r.ProductID = IFNULL(p_productID, 0) AND r.CategoryID = IFNULL(p_categoryID, 0))
     AND (IFNULL(p_productID, 0) <> 0 OR IFNULL(p_categoryID, 0) <> 0) THEN
    INSERT INTO core.restrictedproductsandcategories (CompanyID, GroupID, ProductID, CategoryID)
    VALUES (IFNULL(p_companyID, 0), IFNULL(p_groupID, 0), IFNULL(p_productID, 0), IFNULL(p_categoryID, 0));
    SET v_id = LAST_INSERT_ID();
  END IF;
  SELECT v_id AS resultID;
END //
-- Removes the restriction of a product or category for a company and group; answers how many
-- were removed.
CREATE OR REPLACE PROCEDURE core.DeleteRestrictedProductsAndCategories(p_companyID INT, p_groupID INT, p_productID INT, p_categoryID INT)
BEGIN
  DELETE r FROM core.restrictedproductsandcategories r
  WHERE r.CompanyID = IFNULL(p_companyID, 0) AND r.GroupID = IFNULL(p_groupID, 0)
    AND r.ProductID = IFNULL(p_productID, 0) AND r.CategoryID = IFNULL(p_categoryID, 0);
  SELECT ROW_COUNT() AS resultID;
END //
-- The customer groups.
CREATE OR REPLACE PROCEDURE masters.Getallgroups()
BEGIN
  SELECT cg.ID AS groupID, cg.Name AS groupName, cg.Description AS groupDesc, cg.IsActive AS groupIsActive
  FROM eseller.customergroups cg WHERE cg.IsDeleted = 0 AND cg.IsActive = 1 ORDER BY cg.Name;
END //
-- The restricted products, then the restricted categories, of a group and company.
CREATE OR REPLACE PROCEDURE core.Getrestrictedproductsandcategories(p_groupID INT, p_companyID INT)
BEGIN
  SELECT p.ID AS productID, p.CatalogItemNo, p.Description AS Description, p.IsActive AS IsActive
  FROM core.restrictedproductsandcategories r JOIN core.product p ON p.ID = r.ProductID AND p.IsDeleted = 0
  WHERE r.GroupID = IFNULL(p_groupID, 0) AND r.CompanyID = IFNULL(p_companyID, 0)
  ORDER BY p.CatalogItemNo;
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, c.IsActive AS categoryIsActive
  FROM core.restrictedproductsandcategories r JOIN core.category c ON c.ID = r.CategoryID AND c.IsDeleted = 0
  WHERE r.GroupID = IFNULL(p_groupID, 0) AND r.CompanyID = IFNULL(p_companyID, 0)
  ORDER BY c.Name;
END //
-- Products whose item number holds the text and that are not restricted for the group and
-- company (at most 20).
CREATE OR REPLACE PROCEDURE core.GetProductForAutoComplete(p_product VARCHAR(100), p_groupID INT, p_companyID INT)
BEGIN
  SELECT p.ID AS productID, p.CatalogItemNo, p.Description AS Description
  FROM core.product p
  WHERE p.IsDeleted = 0 AND p.IsActive = 1 AND p.CatalogItemNo LIKE CONCAT('%', IFNULL(TRIM(p_product), ''), '%')
    AND NOT EXISTS (SELECT 1 FROM core.restrictedproductsandcategories r WHERE r.ProductID = p.ID
                    AND r.GroupID = IFNULL(p_groupID, 0) AND r.CompanyID = IFNULL(p_companyID, 0))
  ORDER BY p.CatalogItemNo LIMIT 20;
END //
CREATE OR REPLACE PROCEDURE core.GetAllProduct()
BEGIN
  SELECT p.ID AS productID, p.CatalogItemNo, p.Description AS Description, p.ShortDescription, p.ProductTypeID,
         p.IsActive AS IsActive, p.DefaultPrice AS Price
  FROM core.product p WHERE p.IsDeleted = 0 ORDER BY p.CatalogItemNo;
END //
-- A product's shipping rates with their country, one row per state of a rate (ShippingRate reads
-- one State a row), one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetProductShippingRateByProductID(p_productid INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                                   p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_Key = p_productid;
  CALL core.GridPage(
    'SELECT r.ID AS psrID, r.PriceType AS psrPriceType, r.Rate AS psrRate, r.ProductID AS productID,
            r.CountryID AS ContryID, c.Name AS CountryName, c.Name AS ContryName, rs.StateID AS StateID, s.Name AS StateName
     FROM core.productshippingrate r LEFT JOIN masters.country c ON c.ID = r.CountryID
          LEFT JOIN core.productshippingratestate rs ON rs.RateID = r.ID LEFT JOIN masters.state s ON s.ID = rs.StateID
     WHERE r.ProductID = @g_Key AND core.fn_GridFilter(@g_Filter, ''CountryName'', c.Name)',
    'psrID,CountryName,psrPriceType,psrRate', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
-- The states of a country that no shipping rate of the product covers yet.
CREATE OR REPLACE PROCEDURE core.GetStatesByProductIDAndCountryID(p_productid INT, p_countryid INT)
BEGIN
  SELECT s.ID AS StateID, s.Name AS StateName
  FROM masters.state s
  WHERE s.CountryID = p_countryid AND s.IsActive = 1
    AND NOT EXISTS (SELECT 1 FROM core.productshippingrate r JOIN core.productshippingratestate rs ON rs.RateID = r.ID
                    WHERE r.ProductID = p_productid AND rs.StateID = s.ID)
  ORDER BY s.Name;
END //
-- Saves a shipping rate (rateID 0: new) of a product for a country and the states of the XML
-- (State/ID); answers the rate's ID, -1 for an unknown product.
CREATE OR REPLACE PROCEDURE core.SaveProductShippingRate(p_rateID INT, p_productID INT, p_countryID INT, p_stateID LONGTEXT, p_pricetype INT, p_rate DECIMAL(18,4))
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(p_rateID, 0);
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_stateID, 'count(/State)'), 0);
  IF NOT EXISTS (SELECT 1 FROM core.product p WHERE p.ID = p_productID AND p.IsDeleted = 0) THEN
    SET v_id = -1;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO core.productshippingrate (ProductID, CountryID, PriceType, Rate) VALUES (p_productID, IFNULL(p_countryID, 0), IFNULL(p_pricetype, 0), IFNULL(p_rate, 0));
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE core.productshippingrate r SET r.CountryID = IFNULL(p_countryID, 0), r.PriceType = IFNULL(p_pricetype, 0), r.Rate = IFNULL(p_rate, 0)
      WHERE r.ID = v_id AND r.ProductID = p_productID;
      DELETE rs FROM core.productshippingratestate rs WHERE rs.RateID = v_id;
    END IF;
    WHILE i <= n DO
      INSERT IGNORE INTO core.productshippingratestate (RateID, StateID)
      SELECT v_id, s.ID FROM masters.state s WHERE s.ID = CAST(NULLIF(ExtractValue(p_stateID, CONCAT('/State[', i, ']/ID')), '') AS INT);
      SET i = i + 1;
    END WHILE;
  END IF;
  SELECT v_id AS resultID;
END //
CREATE OR REPLACE PROCEDURE core.DeleteProductShippingRate(p_rateID INT, p_productID INT)
BEGIN
  DELETE r FROM core.productshippingrate r WHERE r.ID = p_rateID AND r.ProductID = p_productID;
  SELECT IF(ROW_COUNT() > 0, p_rateID, 0) AS resultID;
  DELETE rs FROM core.productshippingratestate rs WHERE rs.RateID = p_rateID
    AND NOT EXISTS (SELECT 1 FROM core.productshippingrate r WHERE r.ID = p_rateID);
END //
-- Shows (value 1) or hides a review; answers its ID, 0 when there is no such review.
CREATE OR REPLACE PROCEDURE core.SetProductReviewStatus(p_id INT, p_value TINYINT(1))
BEGIN
  UPDATE core.productreviews r SET r.IsActive = IFNULL(p_value, 0), r.ModifiedOn = NOW() WHERE r.ID = p_id;
  SELECT IF(EXISTS (SELECT 1 FROM core.productreviews r WHERE r.ID = p_id), p_id, 0) AS resultID;
END //

-- Product classes: one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetAllProductClass(p_index INT, p_recordperpage INT, p_orderby VARCHAR(100), p_direction TINYINT(1),
                                                   p_userId INT, p_filter LONGTEXT)
BEGIN
  SET @g_Filter = p_filter, @g_UserId = p_userId;
  CALL core.GridPage(
    'SELECT g.ID AS classgroupID, g.Name AS classgroupName, g.Description AS classDesc, g.IsActive AS classIsActive, g.CreatedBy AS classcreatedby,
            g.CreatedOn AS classcreatedon, g.ModifiedBy AS modifiedby, g.ModifiedOn AS ModifiedOn,
            (SELECT COUNT(*) FROM core.productclassproduct x WHERE x.ProductClassID = g.ID) AS ProductCount,
            core.fn_ModifiedUserGroup(IFNULL(g.ModifiedBy, g.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.productclass g
     WHERE g.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, g.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''classgroupName'', g.Name) AND core.fn_GridFilter(@g_Filter, ''classDesc'', g.Description)
       AND core.fn_GridFilter(@g_Filter, ''classgroupID'', g.ID) AND core.fn_GridCanView(@g_Filter, g.CreatedBy, @g_UserId)',
    'classgroupName,classgroupID,classDesc,classIsActive,classcreatedon,ModifiedOn', p_orderby, p_direction, p_index, p_recordperpage);
END //
-- A product class, then its products.
CREATE OR REPLACE PROCEDURE core.GetProductClassByID(p_ProductClassID INT, p_UserId INT)
BEGIN
  SELECT g.ID AS classgroupID, g.Name AS classgroupName, g.Description AS classDesc, g.IsActive AS classIsActive, g.CreatedBy AS classcreatedby,
         g.CreatedOn AS classcreatedon, g.ModifiedBy AS modifiedby,
         core.fn_ModifiedUserGroup(IFNULL(g.ModifiedBy, g.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM core.productclass g WHERE g.ID = p_ProductClassID AND g.IsDeleted = 0;
  SELECT p.ID AS productID, p.CatalogItemNo, p.Description AS Description, p.ShortDescription, p.IsActive AS IsActive
  FROM core.productclassproduct x JOIN core.product p ON p.ID = x.ProductID AND p.IsDeleted = 0
  JOIN core.productclass g ON g.ID = x.ProductClassID AND g.IsDeleted = 0
  WHERE x.ProductClassID = p_ProductClassID
  ORDER BY p.CatalogItemNo;
END //
CREATE OR REPLACE PROCEDURE core.UpdateProductClassIsActiveStatusByID(p_ProductClassID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE core.productclass g SET g.IsActive = IFNULL(p_IsActive, 0), g.ModifiedBy = p_UserId, g.ModifiedOn = NOW()
  WHERE g.ID = p_ProductClassID AND g.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM core.productclass t WHERE t.ID = p_ProductClassID AND t.IsDeleted = 0), p_ProductClassID, 0) AS classgroupID;
END //
-- Saves a product class (ProductClass: ID, Name, Description, IsActive) and adds the products (Product/ID);
-- answers its ID, -1 when the name is empty or already taken.
CREATE OR REPLACE PROCEDURE core.SaveAndUpdateProductClass(p_ProductClassDetails LONGTEXT, p_ProductDetails LONGTEXT, p_userId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_ProductClassDetails, '/ProductClass/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_ProductClassDetails, '/ProductClass/Name')));
  DECLARE v_desc TEXT DEFAULT core.fn_XmlText(ExtractValue(p_ProductClassDetails, '/ProductClass/Description'));
  DECLARE v_active TINYINT(1) DEFAULT core.fn_XmlBool(ExtractValue(p_ProductClassDetails, '/ProductClass/IsActive'));
  IF v_name = '' OR EXISTS (SELECT 1 FROM core.productclass g WHERE g.Name = v_name AND g.IsDeleted = 0 AND g.ID <> v_id)
     OR (v_id <> 0 AND NOT EXISTS (SELECT 1 FROM core.productclass g WHERE g.ID = v_id AND g.IsDeleted = 0)) THEN
    SET v_id = -1;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO core.productclass (Name, Description, IsActive, CreatedBy, CreatedOn) VALUES (v_name, v_desc, v_active, p_userId, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE core.productclass g SET g.Name = v_name, g.Description = v_desc, g.IsActive = v_active, g.ModifiedBy = p_userId, g.ModifiedOn = NOW()
      WHERE g.ID = v_id;
    END IF;
    CALL core.AddProductsXml(p_ProductDetails, 'productclassproduct', 'ProductClassID', v_id);
  END IF;
  SELECT v_id AS classgroupID;
END //
CREATE OR REPLACE PROCEDURE core.DeleteProductClass(p_ProductClassID INT, p_UserId INT)
BEGIN
  UPDATE core.productclass g SET g.IsDeleted = 1, g.ModifiedBy = p_UserId, g.ModifiedOn = NOW() WHERE g.ID = p_ProductClassID AND g.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_ProductClassID, 0) AS classgroupID;
  DELETE x FROM core.productclassproduct x WHERE x.ProductClassID = p_ProductClassID;
END //
-- The products of a product class, one page, then the total count.
CREATE OR REPLACE PROCEDURE core.Getallassociatedproductclassandproduct(p_productClassID INT, p_index INT, p_recordperpage INT, p_orderby VARCHAR(100),
                                                          p_direction TINYINT(1), p_userId INT, p_filter LONGTEXT)
BEGIN
  SET @g_Filter = p_filter, @g_UserId = p_userId, @g_Key = p_productClassID;
  CALL core.GridPage(
    'SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, p.ShortDescription AS ShortDescription,
            p.IsActive AS IsActive, p.DefaultPrice AS Price, p.CreatedOn AS CreatedOn, p.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(p.ModifiedBy, p.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.productclassproduct x JOIN core.product p ON p.ID = x.ProductID AND p.IsDeleted = 0
     WHERE x.ProductClassID = @g_Key AND core.fn_GridActive(@g_Filter, p.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''CatalogItemNo'', p.CatalogItemNo) AND core.fn_GridFilter(@g_Filter, ''Description'', p.Description)',
    'CatalogItemNo,productID,Description,IsActive,Price,CreatedOn,ModifiedOn', p_orderby, p_direction, p_index, p_recordperpage);
END //
CREATE OR REPLACE PROCEDURE core.DeleteAssociatedProductClassAndProduct(p_ProductClassID INT, p_ProductID INT)
BEGIN
  DELETE x FROM core.productclassproduct x WHERE x.ProductClassID = p_ProductClassID AND x.ProductID = p_ProductID;
  SELECT IF(ROW_COUNT() > 0, p_ProductClassID, 0) AS classgroupID;
END //
-- Products not yet in the product class that match the search, one row per attribute value and supplier.
CREATE OR REPLACE PROCEDURE core.GetProductSearchBySettingsforClass(p_typename VARCHAR(100), p_typeValue VARCHAR(200), p_productsearchvalue VARCHAR(500),
                                                                   p_productClassId INT, p_userId INT, p_filter LONGTEXT)
BEGIN
  CALL core.ProductSearchList(p_typename, p_typeValue, p_productsearchvalue);
  DELETE t FROM core.tmp_prodlist t JOIN core.productclassproduct x ON x.ProductID = t.ProductID AND x.ProductClassID = p_productClassId;
  CALL core.ProductSearchRows(NULL);
END //
-- Adds the products (Product/ID) to a product class; answers its ID, 0 when there is no such product class.
CREATE OR REPLACE PROCEDURE core.AddProductsToProductClass(p_ProductDetails LONGTEXT, p_ProductClassID INT, p_userId INT)
BEGIN
  DECLARE v_id INT DEFAULT 0;
  IF EXISTS (SELECT 1 FROM core.productclass g WHERE g.ID = p_ProductClassID AND g.IsDeleted = 0) THEN
    SET v_id = p_ProductClassID;
    CALL core.AddProductsXml(p_ProductDetails, 'productclassproduct', 'ProductClassID', v_id);
  END IF;
  SELECT v_id AS classgroupID;
END //

-- Discount groups: one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetAllProductDiscountGroup(p_index INT, p_recordperpage INT, p_orderby VARCHAR(100), p_direction TINYINT(1),
                                                   p_userId INT, p_filter LONGTEXT)
BEGIN
  SET @g_Filter = p_filter, @g_UserId = p_userId;
  CALL core.GridPage(
    'SELECT g.ID AS discountgroupID, g.Name AS discountgroupName, g.Description AS discountDesc, g.IsActive AS discountIsActive, g.CreatedBy AS discountgroupcreatedby,
            g.CreatedOn AS discountgroupcreatedon, g.ModifiedBy AS modifiedby, g.ModifiedOn AS ModifiedOn,
            (SELECT COUNT(*) FROM core.productdiscountgroupproduct x WHERE x.DiscountGroupID = g.ID) AS ProductCount,
            core.fn_ModifiedUserGroup(IFNULL(g.ModifiedBy, g.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.productdiscountgroup g
     WHERE g.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, g.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''discountgroupName'', g.Name) AND core.fn_GridFilter(@g_Filter, ''discountDesc'', g.Description)
       AND core.fn_GridFilter(@g_Filter, ''discountgroupID'', g.ID) AND core.fn_GridCanView(@g_Filter, g.CreatedBy, @g_UserId)',
    'discountgroupName,discountgroupID,discountDesc,discountIsActive,discountgroupcreatedon,ModifiedOn', p_orderby, p_direction, p_index, p_recordperpage);
END //
-- A discount group, then its products.
CREATE OR REPLACE PROCEDURE core.GetProductDiscountGroupByID(p_DiscountGroupID INT, p_UserId INT)
BEGIN
  SELECT g.ID AS discountgroupID, g.Name AS discountgroupName, g.Description AS discountDesc, g.IsActive AS discountIsActive, g.CreatedBy AS discountgroupcreatedby,
         g.CreatedOn AS discountgroupcreatedon, g.ModifiedBy AS modifiedby,
         core.fn_ModifiedUserGroup(IFNULL(g.ModifiedBy, g.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM core.productdiscountgroup g WHERE g.ID = p_DiscountGroupID AND g.IsDeleted = 0;
  SELECT p.ID AS productID, p.CatalogItemNo, p.Description AS Description, p.ShortDescription, p.IsActive AS IsActive
  FROM core.productdiscountgroupproduct x JOIN core.product p ON p.ID = x.ProductID AND p.IsDeleted = 0
  JOIN core.productdiscountgroup g ON g.ID = x.DiscountGroupID AND g.IsDeleted = 0
  WHERE x.DiscountGroupID = p_DiscountGroupID
  ORDER BY p.CatalogItemNo;
END //
CREATE OR REPLACE PROCEDURE core.UpdateProductDiscountGroupIsActiveStatusByID(p_DiscountGroupID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE core.productdiscountgroup g SET g.IsActive = IFNULL(p_IsActive, 0), g.ModifiedBy = p_UserId, g.ModifiedOn = NOW()
  WHERE g.ID = p_DiscountGroupID AND g.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM core.productdiscountgroup t WHERE t.ID = p_DiscountGroupID AND t.IsDeleted = 0), p_DiscountGroupID, 0) AS discountgroupID;
END //
-- Saves a discount group (DiscountGroup: ID, Name, Description, IsActive) and adds the products (Product/ID);
-- answers its ID, -1 when the name is empty or already taken.
CREATE OR REPLACE PROCEDURE core.SaveAndUpdateProductDiscountGroup(p_DiscountGroupDetails LONGTEXT, p_ProductDetails LONGTEXT, p_userId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_DiscountGroupDetails, '/DiscountGroup/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_DiscountGroupDetails, '/DiscountGroup/Name')));
  DECLARE v_desc TEXT DEFAULT core.fn_XmlText(ExtractValue(p_DiscountGroupDetails, '/DiscountGroup/Description'));
  DECLARE v_active TINYINT(1) DEFAULT core.fn_XmlBool(ExtractValue(p_DiscountGroupDetails, '/DiscountGroup/IsActive'));
  IF v_name = '' OR EXISTS (SELECT 1 FROM core.productdiscountgroup g WHERE g.Name = v_name AND g.IsDeleted = 0 AND g.ID <> v_id)
     OR (v_id <> 0 AND NOT EXISTS (SELECT 1 FROM core.productdiscountgroup g WHERE g.ID = v_id AND g.IsDeleted = 0)) THEN
    SET v_id = -1;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO core.productdiscountgroup (Name, Description, IsActive, CreatedBy, CreatedOn) VALUES (v_name, v_desc, v_active, p_userId, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE core.productdiscountgroup g SET g.Name = v_name, g.Description = v_desc, g.IsActive = v_active, g.ModifiedBy = p_userId, g.ModifiedOn = NOW()
      WHERE g.ID = v_id;
    END IF;
    CALL core.AddProductsXml(p_ProductDetails, 'productdiscountgroupproduct', 'DiscountGroupID', v_id);
  END IF;
  SELECT v_id AS discountgroupID;
END //
CREATE OR REPLACE PROCEDURE core.DeleteProductDiscountGorup(p_DiscountGorupID INT, p_UserId INT)
BEGIN
  UPDATE core.productdiscountgroup g SET g.IsDeleted = 1, g.ModifiedBy = p_UserId, g.ModifiedOn = NOW() WHERE g.ID = p_DiscountGorupID AND g.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_DiscountGorupID, 0) AS discountgroupID;
  DELETE x FROM core.productdiscountgroupproduct x WHERE x.DiscountGroupID = p_DiscountGorupID;
END //
-- The products of a discount group, one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetAllAssociatedDiscountGroupAndProduct(p_discountgroupID INT, p_index INT, p_recordperpage INT, p_orderby VARCHAR(100),
                                                          p_direction TINYINT(1), p_userId INT, p_filter LONGTEXT)
BEGIN
  SET @g_Filter = p_filter, @g_UserId = p_userId, @g_Key = p_discountgroupID;
  CALL core.GridPage(
    'SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, p.ShortDescription AS ShortDescription,
            p.IsActive AS IsActive, p.DefaultPrice AS Price, p.CreatedOn AS CreatedOn, p.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(p.ModifiedBy, p.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.productdiscountgroupproduct x JOIN core.product p ON p.ID = x.ProductID AND p.IsDeleted = 0
     WHERE x.DiscountGroupID = @g_Key AND core.fn_GridActive(@g_Filter, p.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''CatalogItemNo'', p.CatalogItemNo) AND core.fn_GridFilter(@g_Filter, ''Description'', p.Description)',
    'CatalogItemNo,productID,Description,IsActive,Price,CreatedOn,ModifiedOn', p_orderby, p_direction, p_index, p_recordperpage);
END //
CREATE OR REPLACE PROCEDURE core.DeleteAssociatedDiscountGroupAndProduct(p_DiscountGroupID INT, p_ProductID INT)
BEGIN
  DELETE x FROM core.productdiscountgroupproduct x WHERE x.DiscountGroupID = p_DiscountGroupID AND x.ProductID = p_ProductID;
  SELECT IF(ROW_COUNT() > 0, p_DiscountGroupID, 0) AS discountgroupID;
END //
-- Products not yet in the discount group that match the search, one row per attribute value and supplier.
CREATE OR REPLACE PROCEDURE core.GetProductSearchBySettingsforDiscountGroup(p_typename VARCHAR(100), p_typeValue VARCHAR(200), p_productsearchvalue VARCHAR(500),
                                                                   p_discountgroupID INT, p_userId INT, p_filter LONGTEXT)
BEGIN
  CALL core.ProductSearchList(p_typename, p_typeValue, p_productsearchvalue);
  DELETE t FROM core.tmp_prodlist t JOIN core.productdiscountgroupproduct x ON x.ProductID = t.ProductID AND x.DiscountGroupID = p_discountgroupID;
  CALL core.ProductSearchRows(NULL);
END //
-- Adds the products (Product/ID) to a discount group; answers its ID, 0 when there is no such discount group.
CREATE OR REPLACE PROCEDURE core.AddProductsToDiscountGroup(p_ProductDetails LONGTEXT, p_DiscountGroupID INT, p_userId INT)
BEGIN
  DECLARE v_id INT DEFAULT 0;
  IF EXISTS (SELECT 1 FROM core.productdiscountgroup g WHERE g.ID = p_DiscountGroupID AND g.IsDeleted = 0) THEN
    SET v_id = p_DiscountGroupID;
    CALL core.AddProductsXml(p_ProductDetails, 'productdiscountgroupproduct', 'DiscountGroupID', v_id);
  END IF;
  SELECT v_id AS discountgroupID;
END //

-- Related-product types (as product types).
CREATE OR REPLACE PROCEDURE core.GetAllRelatedProductType()
BEGIN
  SELECT t.ID AS ProductTypeId, t.Name AS ProductTypeName, t.IsActive AS isactive, t.CreatedBy AS CreatedBy, t.ModifiedBy AS modifiedby
  FROM core.relatedproducttype t WHERE t.IsActive = 1 ORDER BY t.Name;
END //
-- Saves a related-product type; answers its ID, -1 when the name is empty or already taken.
CREATE OR REPLACE PROCEDURE core.SaveAndUpdateRelatedProductType(p_id INT, p_name VARCHAR(200), p_userId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(p_id, 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(IFNULL(p_name, ''));
  IF v_name = '' OR EXISTS (SELECT 1 FROM core.relatedproducttype t WHERE t.Name = v_name AND t.ID <> v_id)
     OR (v_id <> 0 AND NOT EXISTS (SELECT 1 FROM core.relatedproducttype t WHERE t.ID = v_id)) THEN
    SET v_id = -1;
  ELSEIF v_id = 0 THEN
    INSERT INTO core.relatedproducttype (Name, CreatedBy, CreatedOn) VALUES (v_name, p_userId, NOW());
    SET v_id = LAST_INSERT_ID();
  ELSE
    UPDATE core.relatedproducttype t SET t.Name = v_name, t.ModifiedBy = p_userId, t.ModifiedOn = NOW() WHERE t.ID = v_id;
  END IF;
  SELECT v_id AS ProductTypeId;
END //
-- The products related to a product under a type (relatedProductId is the relation's ID), one
-- page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetRelatedProductByRelatedProductTypeID(p_productID INT, p_typeID INT, p_index INT, p_recordperpage INT,
                                                                         p_orderby VARCHAR(100), p_direction TINYINT(1), p_userId INT, p_filter LONGTEXT)
BEGIN
  SET @g_Filter = p_filter, @g_UserId = p_userId, @g_Key = p_productID, @g_Type = p_typeID;
  CALL core.GridPage(
    'SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, p.ShortDescription AS ShortDescription,
            p.DefaultPrice AS Price, rp.ID AS relatedProductId, rp.SortOrder AS SortOrder, rp.IsActive AS IsActive,
            rp.CreatedOn AS CreatedOn, core.fn_ModifiedUserGroup(IFNULL(rp.ModifiedBy, rp.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.relatedproducts rp JOIN core.product p ON p.ID = rp.RelatedProductID AND p.IsDeleted = 0
     WHERE rp.ProductID = @g_Key AND rp.RelatedProductTypeID = @g_Type AND core.fn_GridActive(@g_Filter, rp.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''CatalogItemNo'', p.CatalogItemNo) AND core.fn_GridFilter(@g_Filter, ''Description'', p.Description)',
    'SortOrder,CatalogItemNo,productID,Description,IsActive,CreatedOn', p_orderby, p_direction, p_index, p_recordperpage);
END //
-- Relates the products of the XML (Product/ID) to a product under a type; answers the product's
-- ID, -1 for an unknown product or type.
CREATE OR REPLACE PROCEDURE core.SaveAndUpdateRelatedProduct(p_RelatedProductTypeID INT, p_ProductID INT, p_ProductDetails LONGTEXT, p_userId INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_ProductDetails, 'count(/Product)'), 0);
  DECLARE v_rid INT;
  DECLARE v_id INT DEFAULT -1;
  IF EXISTS (SELECT 1 FROM core.product p WHERE p.ID = p_ProductID AND p.IsDeleted = 0)
     AND EXISTS (SELECT 1 FROM core.relatedproducttype t WHERE t.ID = p_RelatedProductTypeID) THEN
    SET v_id = p_ProductID;
    WHILE i <= n DO
      SET v_rid = CAST(NULLIF(ExtractValue(p_ProductDetails, CONCAT('/Product[', i, ']/ID')), '') AS INT);
      IF v_rid <> p_ProductID AND v_rid IN (SELECT p.ID FROM core.product p WHERE p.IsDeleted = 0) THEN
        INSERT IGNORE INTO core.relatedproducts (ProductID, RelatedProductID, RelatedProductTypeID, SortOrder, IsActive, CreatedBy, CreatedOn)
        VALUES (p_ProductID, v_rid, p_RelatedProductTypeID,
                (SELECT IFNULL(MAX(x.SortOrder), 0) + 1 FROM core.relatedproducts x WHERE x.ProductID = p_ProductID), 1, p_userId, NOW());
      END IF;
      SET i = i + 1;
    END WHILE;
  END IF;
  SELECT v_id AS resultID;
END //
CREATE OR REPLACE PROCEDURE core.UpdateRelatedProductIsActiveStatusbyId(p_RelatedProductID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE core.relatedproducts rp SET rp.IsActive = IFNULL(p_IsActive, 0), rp.ModifiedBy = p_UserId, rp.ModifiedOn = NOW()
  WHERE rp.ID = p_RelatedProductID;
  SELECT IF(EXISTS (SELECT 1 FROM core.relatedproducts t WHERE t.ID = p_RelatedProductID), p_RelatedProductID, 0) AS relatedProductId;
END //
-- Removes a related product (relatedproductID: the related product, or the relation's ID);
-- answers 1 when one was removed, else 0.
CREATE OR REPLACE PROCEDURE core.DeleteRelatedProduct(p_productID INT, p_relatedproductID INT, p_relatedproducttypeID INT, p_UserId INT)
BEGIN
  DELETE rp FROM core.relatedproducts rp
  WHERE rp.ProductID = p_productID AND rp.RelatedProductTypeID = IFNULL(p_relatedproducttypeID, 0)
    AND (rp.RelatedProductID = p_relatedproductID OR rp.ID = p_relatedproductID);
  SELECT IF(ROW_COUNT() > 0, 1, 0) AS resultID;
END //
-- Products that match the search and are not the product or already related to it under the
-- type, one row per attribute value and supplier.
CREATE OR REPLACE PROCEDURE core.GetProductSearchBySettingsforRelatedProduct(p_typename VARCHAR(100), p_typeValue VARCHAR(200),
                                                                             p_productsearchvalue VARCHAR(500), p_productTypeid INT,
                                                                             p_productID INT, p_userId INT, p_filter LONGTEXT)
BEGIN
  CALL core.ProductSearchList(p_typename, p_typeValue, p_productsearchvalue);
  DELETE t FROM core.tmp_prodlist t WHERE t.ProductID = p_productID
    OR t.ProductID IN (SELECT rp.RelatedProductID FROM core.relatedproducts rp WHERE rp.ProductID = p_productID
                       AND rp.RelatedProductTypeID = IFNULL(p_productTypeid, 0));
  CALL core.ProductSearchRows(NULL);
END //
-- Products of the categories of the XML (Category/ID) that are not the product or already
-- related to it under the type selectionID, one row per attribute value and supplier.
CREATE OR REPLACE PROCEDURE core.GetProductsforAdvancedSearchByCategoryId(p_categoryId LONGTEXT, p_selectionID INT, p_productID INT)
BEGIN
  CALL core.CategoryProductList(p_categoryId);
  DELETE t FROM core.tmp_prodlist t WHERE t.ProductID = p_productID
    OR t.ProductID IN (SELECT rp.RelatedProductID FROM core.relatedproducts rp WHERE rp.ProductID = p_productID
                       AND rp.RelatedProductTypeID = IFNULL(p_selectionID, 0));
  CALL core.ProductSearchRows(NULL);
END //
-- Fills core.tmp_prodlist with the products of the categories of the XML (Category/ID).
CREATE OR REPLACE PROCEDURE core.CategoryProductList(p_Categories LONGTEXT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(p_Categories, 'count(/Category)'), 0);
  DECLARE v_ids TEXT DEFAULT '';
  WHILE i <= n DO
    SET v_ids = CONCAT(v_ids, ',', IFNULL(CAST(NULLIF(ExtractValue(p_Categories, CONCAT('/Category[', i, ']/ID')), '') AS INT), 0));
    SET i = i + 1;
  END WHILE;
  DROP TEMPORARY TABLE IF EXISTS core.tmp_prodlist;
  CREATE TEMPORARY TABLE core.tmp_prodlist (RowNo INT AUTO_INCREMENT PRIMARY KEY, ProductID INT NOT NULL UNIQUE);
  INSERT IGNORE INTO core.tmp_prodlist (ProductID)
  SELECT p.ID FROM core.product p
  WHERE p.IsDeleted = 0 AND EXISTS (SELECT 1 FROM core.productcategory pc WHERE pc.ProductID = p.ID AND FIND_IN_SET(pc.CategoryID, v_ids) > 0)
  ORDER BY p.CatalogItemNo, p.ID;
END //
-- Adds the products (Product/ID) to a product group; answers its ID, 0 when there is no such group.
CREATE OR REPLACE PROCEDURE core.AddProductsToProductGroup(p_ProductDetails LONGTEXT, p_ProductGroupID INT, p_userId INT)
BEGIN
  DECLARE v_id INT DEFAULT 0;
  IF EXISTS (SELECT 1 FROM core.productgroup g WHERE g.ID = p_ProductGroupID AND g.IsDeleted = 0) THEN
    SET v_id = p_ProductGroupID;
    CALL core.AddProductsXml(p_ProductDetails, 'productgroupproduct', 'ProductGroupID', v_id);
  END IF;
  SELECT v_id AS groupID;
END //
-- A product's attribute values, one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetProductAttributesByProductId(p_ProductID INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                                 p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_Key = p_ProductID;
  CALL core.GridPage(
    'SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, pav.String_Value AS pstringValue,
            pav.Numeric_Value AS pnumericValue, a.DataType AS pdataType, a.AttributeTypeID AS pattributeTypeId,
            pav.IsMultiLine AS pattributeismultiline, a.SortOrder AS psortOrder, a.IsActive AS pisActive, a.IsMandatory AS pisMandatory,
            a.DefaultValue AS pDefaultValue, a.RegEx AS pRegEx, a.Unit AS pUnit
     FROM core.productattributesvalues pav JOIN core.attribute a ON a.ID = pav.AttributeID
     WHERE pav.ProductID = @g_Key AND core.fn_GridFilter(@g_Filter, ''pattributeName'', a.Name)
       AND core.fn_GridFilter(@g_Filter, ''pstringValue'', pav.String_Value)',
    'psortOrder,pattributeName,pattributeId,pstringValue,pnumericValue,pdataType', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
-- Active product attributes the product does not hold.
CREATE OR REPLACE PROCEDURE core.GetDisAssociatedAttributesByProductId(p_ProductID INT)
BEGIN
  SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, a.AttributeTypeID AS pattributeTypeId,
         a.DataType AS pdataType, a.IsActive AS pisActive, a.IsMultiLineChecked AS pattributeismultiline, a.SortOrder AS psortOrder,
         a.DefaultValue AS pDefaultValue, a.Unit AS pUnit
  FROM core.attribute a
  WHERE a.AttributeTypeID = 1 AND a.IsDelete = 0 AND a.IsActive = 1
    AND NOT EXISTS (SELECT 1 FROM core.productattributesvalues pav WHERE pav.ProductID = p_ProductID AND pav.AttributeID = a.ID)
  ORDER BY a.SortOrder, a.Name;
END //
-- Sets one attribute value of a product (Type: the data type; a numeric value also goes to
-- Numeric_Value); answers 1 when saved, 0 for an unknown product or attribute.
CREATE OR REPLACE PROCEDURE core.SaveProductAttribute(p_ProductId INT, p_Type VARCHAR(50), p_IsMultiLine TINYINT(1), p_AttributeId INT,
                                                      p_AttributeValue LONGTEXT, p_UserID INT)
BEGIN
  DECLARE v_ok INT DEFAULT 0;
  IF EXISTS (SELECT 1 FROM core.product p WHERE p.ID = p_ProductId AND p.IsDeleted = 0)
     AND EXISTS (SELECT 1 FROM core.attribute a WHERE a.ID = p_AttributeId) THEN
    INSERT INTO core.productattributesvalues (ProductID, AttributeID, String_Value, Numeric_Value, IsMultiLine)
    VALUES (p_ProductId, p_AttributeId, p_AttributeValue,
            IF(TRIM(IFNULL(p_AttributeValue, '')) REGEXP '^-?[0-9]+(\\.[0-9]+)?$', CAST(TRIM(p_AttributeValue) AS DECIMAL(18,4)), NULL),
            IFNULL(p_IsMultiLine, 0))
    ON DUPLICATE KEY UPDATE String_Value = VALUES(String_Value), Numeric_Value = VALUES(Numeric_Value), IsMultiLine = VALUES(IsMultiLine);
    UPDATE core.product p SET p.ModifiedBy = p_UserID, p.ModifiedOn = NOW() WHERE p.ID = p_ProductId;
    SET v_ok = 1;
  END IF;
  SELECT v_ok AS resultID;
END //
-- The price rules a product can take (as attributes: the rule's ID and a caption).
CREATE OR REPLACE PROCEDURE core.GetAllPriceAttribute()
BEGIN
  SELECT ps.ID AS pattributeId,
         CONCAT(IF(ps.IsMarkedDown = 1, 'Mark down ', 'Mark up '), ps.Value, IF(ps.IsPercentage = 1, '%', '')) AS pattributeName,
         ps.Value AS pnumericValue, ps.IsActive AS pisActive
  FROM core.pricesetting ps WHERE ps.IsActive = 1 ORDER BY ps.ID;
END //
-- All attributes with their attribute types.
CREATE OR REPLACE PROCEDURE core.GetAllAttribute()
BEGIN
  SELECT a.ID AS attriId, a.Name AS attriName, a.AttributeTypeID AS attiTypeId, t.Code AS attriTypeCode, a.DataType AS attrDataType
  FROM core.attribute a LEFT JOIN core.attributetype t ON t.ID = a.AttributeTypeID
  WHERE a.IsDelete = 0 ORDER BY a.Name;
END //

-- A product's units of measure, one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetProductUOM(p_id INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                               p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_Key = p_id;
  CALL core.GridPage(
    'SELECT pu.ProductID AS ProductId, u.ID AS UOMId, u.Name AS UOMName, pu.UnitSize AS UOMUnitSize, pu.IsPrimary AS UOMIsPrimary,
            pu.IsDefault AS UOMIsDefault, pu.IsActive AS UOMIsActive, pu.UOMRefNumber AS referencenumber, pu.UOMPrice AS UOMPrice,
            pu.CreatedBy AS CreatedByID, pu.CreatedOn AS CreatedOn, pu.ModifiedBy AS ModifiedByID, pu.ModifiedOn AS ModifiedOn
     FROM core.productuom pu JOIN core.uom u ON u.ID = pu.UOMID
     WHERE pu.ProductID = @g_Key AND pu.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, pu.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''UOMName'', u.Name) AND core.fn_GridFilter(@g_Filter, ''referencenumber'', pu.UOMRefNumber)',
    'UOMName,UOMId,UOMUnitSize,UOMIsPrimary,UOMIsDefault,UOMIsActive,referencenumber', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
-- Active units of measure the product does not have yet.
CREATE OR REPLACE PROCEDURE core.GetRemainingUOM(p_id INT)
BEGIN
  SELECT u.ID AS UOMId, u.Name AS UOMName, u.IsActive AS UOMIsActive
  FROM core.uom u
  WHERE u.IsActive = 1 AND NOT EXISTS (SELECT 1 FROM core.productuom pu WHERE pu.ProductID = p_id AND pu.UOMID = u.ID AND pu.IsDeleted = 0)
  ORDER BY u.Name;
END //
-- Adds or updates a product's unit of measure (ProductUOM: ProductID, UOMID, UnitSize, IsPrimary,
-- IsDefault, IsActive, ReferenceNumber); a primary or default unit takes that mark from the
-- product's other units. Answers the saved unit (nothing for an unknown product or unit).
CREATE OR REPLACE PROCEDURE core.InsertAndUpdateProductUOM(p_ProductUOMDetails LONGTEXT, p_userId INT)
BEGIN
  DECLARE v_pid INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_ProductUOMDetails, '/ProductUOM/ProductID'), '') AS INT), 0);
  DECLARE v_uid INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_ProductUOMDetails, '/ProductUOM/UOMID'), '') AS INT), 0);
  DECLARE v_primary TINYINT(1) DEFAULT core.fn_XmlBool(ExtractValue(p_ProductUOMDetails, '/ProductUOM/IsPrimary'));
  DECLARE v_default TINYINT(1) DEFAULT core.fn_XmlBool(ExtractValue(p_ProductUOMDetails, '/ProductUOM/IsDefault'));
  IF EXISTS (SELECT 1 FROM core.product p WHERE p.ID = v_pid AND p.IsDeleted = 0) AND EXISTS (SELECT 1 FROM core.uom u WHERE u.ID = v_uid) THEN
    IF v_primary = 1 THEN
      UPDATE core.productuom pu SET pu.IsPrimary = 0 WHERE pu.ProductID = v_pid AND pu.UOMID <> v_uid;
    END IF;
    IF v_default = 1 THEN
      UPDATE core.productuom pu SET pu.IsDefault = 0 WHERE pu.ProductID = v_pid AND pu.UOMID <> v_uid;
    END IF;
    INSERT INTO core.productuom (ProductID, UOMID, UnitSize, IsPrimary, IsDefault, IsActive, IsDeleted, UOMRefNumber, CreatedBy, CreatedOn)
    VALUES (v_pid, v_uid, IFNULL(CAST(NULLIF(ExtractValue(p_ProductUOMDetails, '/ProductUOM/UnitSize'), '') AS INT), 1), v_primary, v_default,
            core.fn_XmlBool(ExtractValue(p_ProductUOMDetails, '/ProductUOM/IsActive')), 0,
            core.fn_XmlText(ExtractValue(p_ProductUOMDetails, '/ProductUOM/ReferenceNumber')), p_userId, NOW())
    ON DUPLICATE KEY UPDATE UnitSize = VALUES(UnitSize), IsPrimary = VALUES(IsPrimary), IsDefault = VALUES(IsDefault),
      IsActive = VALUES(IsActive), IsDeleted = 0, UOMRefNumber = VALUES(UOMRefNumber), ModifiedBy = p_userId, ModifiedOn = NOW();
  END IF;
  CALL core.GetUOMProductByProdAndUOMID(v_pid, v_uid);
END //
CREATE OR REPLACE PROCEDURE core.GetUOMProductByProdAndUOMID(p_ProductID INT, p_UOMId INT)
BEGIN
  SELECT pu.ProductID AS ProductId, u.ID AS UOMId, u.Name AS UOMName, pu.UnitSize AS UOMUnitSize, pu.IsPrimary AS UOMIsPrimary,
         pu.IsDefault AS UOMIsDefault, pu.IsActive AS UOMIsActive, pu.UOMRefNumber AS referencenumber,
         pu.CreatedBy AS CreatedByID, pu.CreatedOn AS CreatedOn, pu.ModifiedBy AS ModifiedByID, pu.ModifiedOn AS ModifiedOn
  FROM core.productuom pu JOIN core.uom u ON u.ID = pu.UOMID
  WHERE pu.ProductID = p_ProductID AND pu.UOMID = p_UOMId AND pu.IsDeleted = 0;
END //
-- Takes a unit of measure off a product; answers the removed unit (nothing when it had none).
CREATE OR REPLACE PROCEDURE core.RemoveUOMfromProduct(p_ProductID INT, p_UOMID INT, p_UserID INT)
BEGIN
  DECLARE v_removed INT;
  UPDATE core.productuom pu SET pu.IsDeleted = 1, pu.IsPrimary = 0, pu.IsDefault = 0, pu.ModifiedBy = p_UserID, pu.ModifiedOn = NOW()
  WHERE pu.ProductID = p_ProductID AND pu.UOMID = p_UOMID AND pu.IsDeleted = 0;
  SET v_removed = ROW_COUNT();
  SELECT pu.ProductID AS ProductId, u.ID AS UOMId, u.Name AS UOMName, pu.UnitSize AS UOMUnitSize, pu.IsActive AS UOMIsActive,
         pu.UOMRefNumber AS referencenumber
  FROM core.productuom pu JOIN core.uom u ON u.ID = pu.UOMID
  WHERE pu.ProductID = p_ProductID AND pu.UOMID = p_UOMID AND v_removed > 0;
END //
-- A product with one of its attribute values.
CREATE OR REPLACE PROCEDURE core.GetProdAttributeByProdAndAttrID(p_ProductID INT, p_AttributeID INT)
BEGIN
  SELECT p.ID AS productID, p.CatalogItemNo, p.Description AS Description, p.IsActive AS IsActive,
         a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, pav.String_Value AS pstringValue,
         pav.Numeric_Value AS pnumericValue, a.DataType AS pdataType, a.AttributeTypeID AS pattributeTypeId,
         pav.IsMultiLine AS pattributeismultiline, a.SortOrder AS psortOrder
  FROM core.productattributesvalues pav
  JOIN core.product p ON p.ID = pav.ProductID AND p.IsDeleted = 0
  JOIN core.attribute a ON a.ID = pav.AttributeID
  WHERE pav.ProductID = p_ProductID AND pav.AttributeID = p_AttributeID;
END //
-- Sets a product's price rule (core.pricesetting, as RalviVia prices with it): the rule
-- PriceAttributeId is updated, or a new one made for 0, and given to the product alone among
-- rules. Answers the rule's ID, 0 for an unknown product.
CREATE OR REPLACE PROCEDURE retail.UpdateProductPriceSetup(p_PriceAttributeId INT, p_IsPercentage TINYINT(1), p_IsMarkDown TINYINT(1),
                                                           p_RateValue INT, p_ProductId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(p_PriceAttributeId, 0);
  IF NOT EXISTS (SELECT 1 FROM core.product p WHERE p.ID = p_ProductId AND p.IsDeleted = 0) THEN
    SET v_id = 0;
  ELSE
    IF v_id = 0 OR NOT EXISTS (SELECT 1 FROM core.pricesetting ps WHERE ps.ID = v_id) THEN
      INSERT INTO core.pricesetting (Value, IsPercentage, IsMarkedDown, IsActive)
      VALUES (IFNULL(p_RateValue, 0), IFNULL(p_IsPercentage, 0), IFNULL(p_IsMarkDown, 0), 1);
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE core.pricesetting ps SET ps.Value = IFNULL(p_RateValue, 0), ps.IsPercentage = IFNULL(p_IsPercentage, 0),
             ps.IsMarkedDown = IFNULL(p_IsMarkDown, 0), ps.IsActive = 1
      WHERE ps.ID = v_id;
    END IF;
    DELETE psp FROM core.pricesettingproduct psp WHERE psp.ProductID = p_ProductId;
    INSERT INTO core.pricesettingproduct (PriceSettingID, ProductID) VALUES (v_id, p_ProductId);
  END IF;
  SELECT v_id AS PriceAttributeId;
END //
CREATE OR REPLACE PROCEDURE core.GetAllModules()
BEGIN
  SELECT m.ID AS moduleId, m.Name AS modulename FROM core.modules m WHERE m.IsActive = 1 ORDER BY m.ID;
END //
-- The product attribute group types (the one GroupTypeID, or all when 0) with the product's id,
-- then their attribute groups.
CREATE OR REPLACE PROCEDURE core.GetProductAttributeGroupTypeAndGroups(p_GroupTypeID INT, p_ProductID INT)
BEGIN
  SELECT gt.ID AS prodgtid, gt.Name AS prodgtname, gt.Description AS prodgtdescription, gt.IsActive AS prodgtisactive,
         gt.SortOrder AS prodgtsortorder, gt.CreatedBy AS prodgtcreatedby, gt.CreatedOn AS prodgtcreatedon,
         gt.ModifiedBy AS prodgtmodifiedby, gt.ModifiedOn AS prodgtmodifiedon, p_ProductID AS productid
  FROM core.attributegrouptype gt
  WHERE gt.AttributeTypeID = 1 AND gt.IsDeleted = 0 AND (IFNULL(p_GroupTypeID, 0) = 0 OR gt.ID = p_GroupTypeID)
  ORDER BY gt.SortOrder, gt.Name;
  SELECT ag.ID AS proagid, ag.GroupTypeID AS proagtypeid, ag.IsActive AS proagisactive, ag.SortOrder AS proagsortorder,
         ag.CreatedBy AS proagcreatedby, ag.CreatedOn AS proagcreatedon, ag.ModifiedBy AS proagmodifiedby, ag.ModifiedOn AS proagmodifiedon,
         a.ID AS pattributeId, a.Name AS pattributeName
  FROM core.attributegroup ag
  JOIN core.attributegrouptype gt ON gt.ID = ag.GroupTypeID AND gt.AttributeTypeID = 1 AND gt.IsDeleted = 0
  JOIN core.attribute a ON a.ID = ag.AttributeID
  WHERE IFNULL(p_GroupTypeID, 0) = 0 OR ag.GroupTypeID = p_GroupTypeID
  ORDER BY ag.GroupTypeID, ag.SortOrder, a.Name;
END //
-- Attributes whose name holds the text (at most 20).
CREATE OR REPLACE PROCEDURE core.GetAttributeForAutoComplete(p_AttributeName VARCHAR(200))
BEGIN
  SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, a.DataType AS pdataType,
         a.AttributeTypeID AS pattributeTypeId, a.IsActive AS pisActive
  FROM core.attribute a
  WHERE a.IsDelete = 0 AND a.Name LIKE CONCAT('%', IFNULL(TRIM(p_AttributeName), ''), '%')
  ORDER BY a.Name LIMIT 20;
END //
-- A product group, then its products.
CREATE OR REPLACE PROCEDURE core.GetProductGroupInformationbyId(p_Id INT, p_UserId INT)
BEGIN
  SELECT pg.ID AS groupID, pg.Name AS groupName, pg.Description AS groupDesc, pg.IsActive AS groupIsActive, pg.ModifiedBy AS modifiedby,
         core.fn_ModifiedUserGroup(IFNULL(pg.ModifiedBy, pg.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM core.productgroup pg WHERE pg.ID = p_Id AND pg.IsDeleted = 0;
  SELECT p.ID AS productID, p.CatalogItemNo, p.Description AS Description, p.ShortDescription, p.IsActive AS IsActive
  FROM core.productgroupproduct pgp JOIN core.product p ON p.ID = pgp.ProductID AND p.IsDeleted = 0
  JOIN core.productgroup pg ON pg.ID = pgp.ProductGroupID AND pg.IsDeleted = 0
  WHERE pgp.ProductGroupID = p_Id
  ORDER BY p.CatalogItemNo;
END //
-- Saves a product group (ProductGroup: ID, Name, Description, IsActive); answers its ID, -1
-- when the name is empty or already taken.
CREATE OR REPLACE PROCEDURE core.SaveNewProductGroup(p_ProductGroupDetails LONGTEXT, p_userId INT)
BEGIN
  CALL core.SaveAndUpdateProductGroup(p_ProductGroupDetails, '', p_userId);
END //
-- Deletes a product; answers its ID, 0 when there is no such product.
CREATE OR REPLACE PROCEDURE core.DeleteProduct(p_Productid INT, p_UserId INT)
BEGIN
  UPDATE core.product p SET p.IsDeleted = 1, p.ModifiedBy = p_UserId, p.ModifiedOn = NOW() WHERE p.ID = p_Productid AND p.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_Productid, 0) AS resultID;
END //

-- Assemblies (an item sold as a set of products, shown in categories): one page (of the
-- category AssemblyCatId when given), then the total count.
CREATE OR REPLACE PROCEDURE eseller.GetManageAssemblies(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                        p_AssemblyCatId INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId, @g_Key = IFNULL(p_AssemblyCatId, 0);
  CALL core.GridPage(
    'SELECT asm.ID AS AssemblyId, asm.Name AS AssemblyName, asm.ItemNo AS ItemNo, asm.ShortDescription AS ShortDescription,
            asm.Description AS Description, asm.LongDescription AS LongDescription, asm.IsActive AS IsActive, asm.Image1 AS image1,
            asm.Image2 AS image2, asm.Price AS Price, asm.IsOverWritePrice AS IsOverWritePrice, asm.URL AS Url, asm.Createdby AS Createdby,
            asm.CreatedOn AS CreatedOn, asm.Modifiedby AS modifiedby, asm.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(asm.Modifiedby, asm.Createdby), @g_UserId) AS modifiedUserGroup
     FROM eseller.assembly asm
     WHERE asm.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, asm.IsActive)
       AND (@g_Key = 0 OR EXISTS (SELECT 1 FROM eseller.assemblycategory ac WHERE ac.AssemblyID = asm.ID AND ac.CategoryID = @g_Key))
       AND core.fn_GridFilter(@g_Filter, ''AssemblyName'', asm.Name) AND core.fn_GridFilter(@g_Filter, ''ItemNo'', asm.ItemNo)
       AND core.fn_GridCanView(@g_Filter, asm.Createdby, @g_UserId)',
    'AssemblyName,AssemblyId,ItemNo,Price,IsActive,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.DeleteAssemblies(p_AssemblyId INT, p_UserId INT)
BEGIN
  UPDATE eseller.assembly asm SET asm.IsDeleted = 1, asm.Modifiedby = p_UserId, asm.ModifiedOn = NOW() WHERE asm.ID = p_AssemblyId AND asm.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_AssemblyId, 0) AS AssemblyId;
END //
-- Saves an assembly (Assemblies: ID, Name, ItemNo, Image1, Image2, Description, LongDescription,
-- Price, OverWritePrice, Url, IsActive), its categories (Category/ID) and items (AssemblyItems:
-- ProductId, Quantity), which replace the ones it had. Answers the saved assembly, AssemblyId -1
-- when the name is empty or already taken.
CREATE OR REPLACE PROCEDURE eseller.SaveAssembliesandItems(p_Assemblies LONGTEXT, p_Category LONGTEXT, p_AssemblyItems LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_Assemblies, '/Assemblies/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_Assemblies, '/Assemblies/Name')));
  DECLARE v_price VARCHAR(50) DEFAULT TRIM(ExtractValue(p_Assemblies, '/Assemblies/Price'));
  DECLARE v_active VARCHAR(10) DEFAULT ExtractValue(p_Assemblies, '/Assemblies/IsActive');
  DECLARE i INT DEFAULT 1;
  DECLARE n INT;
  IF v_name = '' OR EXISTS (SELECT 1 FROM eseller.assembly asm WHERE asm.Name = v_name AND asm.IsDeleted = 0 AND asm.ID <> v_id)
     OR (v_id <> 0 AND NOT EXISTS (SELECT 1 FROM eseller.assembly asm WHERE asm.ID = v_id AND asm.IsDeleted = 0)) THEN
    SELECT -1 AS AssemblyId, v_name AS AssemblyName;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO eseller.assembly (Name, Createdby, CreatedOn) VALUES (v_name, p_UserId, NOW());
      SET v_id = LAST_INSERT_ID();
    END IF;
    UPDATE eseller.assembly asm SET asm.Name = v_name,
           asm.ItemNo = core.fn_XmlText(ExtractValue(p_Assemblies, '/Assemblies/ItemNo')),
           asm.Image1 = core.fn_XmlText(ExtractValue(p_Assemblies, '/Assemblies/Image1')),
           asm.Image2 = core.fn_XmlText(ExtractValue(p_Assemblies, '/Assemblies/Image2')),
           asm.Description = core.fn_XmlText(ExtractValue(p_Assemblies, '/Assemblies/Description')),
           asm.LongDescription = core.fn_XmlText(ExtractValue(p_Assemblies, '/Assemblies/LongDescription')),
           asm.URL = core.fn_XmlText(ExtractValue(p_Assemblies, '/Assemblies/Url')),
           asm.Price = IF(v_price REGEXP '^-?[0-9]+(\\.[0-9]+)?$', CAST(v_price AS DECIMAL(18,4)), NULL),
           asm.IsOverWritePrice = core.fn_XmlBool(ExtractValue(p_Assemblies, '/Assemblies/OverWritePrice')),
           asm.IsActive = IF(v_active = '', 1, core.fn_XmlBool(v_active)),
           asm.Modifiedby = p_UserId, asm.ModifiedOn = NOW()
    WHERE asm.ID = v_id;
    DELETE ac FROM eseller.assemblycategory ac WHERE ac.AssemblyID = v_id;
    SET n = IFNULL(ExtractValue(p_Category, 'count(/Category)'), 0);
    WHILE i <= n DO
      INSERT IGNORE INTO eseller.assemblycategory (AssemblyID, CategoryID)
      SELECT v_id, c.ID FROM core.category c WHERE c.ID = CAST(NULLIF(ExtractValue(p_Category, CONCAT('/Category[', i, ']/ID')), '') AS INT);
      SET i = i + 1;
    END WHILE;
    DELETE ai FROM eseller.assemblyitem ai WHERE ai.AssemblyID = v_id;
    SET n = IFNULL(ExtractValue(p_AssemblyItems, 'count(/AssemblyItems)'), 0);
    SET i = 1;
    WHILE i <= n DO
      INSERT IGNORE INTO eseller.assemblyitem (AssemblyID, ProductID, Quantity, Createdby)
      SELECT v_id, p.ID, IFNULL(CAST(NULLIF(ExtractValue(p_AssemblyItems, CONCAT('/AssemblyItems[', i, ']/Quantity')), '') AS INT), 1), p_UserId
      FROM core.product p
      WHERE p.IsDeleted = 0 AND p.ID = CAST(NULLIF(ExtractValue(p_AssemblyItems, CONCAT('/AssemblyItems[', i, ']/ProductId')), '') AS INT);
      SET i = i + 1;
    END WHILE;
    SELECT asm.ID AS AssemblyId, asm.Name AS AssemblyName, asm.ItemNo AS ItemNo, asm.ShortDescription AS ShortDescription,
           asm.Description AS Description, asm.LongDescription AS LongDescription, asm.IsActive AS IsActive, asm.Image1 AS image1,
           asm.Image2 AS image2, asm.Price AS Price, asm.IsOverWritePrice AS IsOverWritePrice, asm.URL AS Url,
           asm.Createdby AS Createdby, asm.CreatedOn AS CreatedOn, asm.Modifiedby AS modifiedby, asm.ModifiedOn AS ModifiedOn
    FROM eseller.assembly asm WHERE asm.ID = v_id;
  END IF;
END //
-- An assembly, then its categories, then its items (one row per item and attribute value).
CREATE OR REPLACE PROCEDURE eseller.AssembliesandItemsDetilsById(p_id INT, p_UserId INT)
BEGIN
  SELECT asm.ID AS AssemblyId, asm.Name AS AssemblyName, asm.ItemNo AS ItemNo, asm.ShortDescription AS ShortDescription,
         asm.Description AS Description, asm.LongDescription AS LongDescription, asm.IsActive AS IsActive, asm.Image1 AS image1,
         asm.Image2 AS image2, asm.Price AS Price, asm.IsOverWritePrice AS IsOverWritePrice, asm.URL AS Url,
         asm.Createdby AS Createdby, asm.CreatedOn AS CreatedOn, asm.Modifiedby AS modifiedby, asm.ModifiedOn AS ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(asm.Modifiedby, asm.Createdby), p_UserId) AS modifiedUserGroup
  FROM eseller.assembly asm WHERE asm.ID = p_id AND asm.IsDeleted = 0;
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode
  FROM eseller.assemblycategory ac JOIN core.category c ON c.ID = ac.CategoryID
  JOIN eseller.assembly asm ON asm.ID = ac.AssemblyID AND asm.IsDeleted = 0
  WHERE ac.AssemblyID = p_id ORDER BY c.Name;
  SELECT p.ID AS productID, p.CatalogItemNo, ai.Quantity AS Quantity,
         a.ID AS pattributeId, a.Name AS pattributeName, pav.String_Value AS pstringValue, pav.Numeric_Value AS pnumericValue,
         a.DataType AS pdataType, a.SortOrder AS psortOrder
  FROM eseller.assemblyitem ai
  JOIN eseller.assembly asm ON asm.ID = ai.AssemblyID AND asm.IsDeleted = 0
  JOIN core.product p ON p.ID = ai.ProductID AND p.IsDeleted = 0
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
  LEFT JOIN core.attribute a ON a.ID = pav.AttributeID
  WHERE ai.AssemblyID = p_id
  ORDER BY p.CatalogItemNo, a.SortOrder, a.ID;
END //
-- Products that match the search and are not items of the assembly, one row per attribute value
-- and supplier.
CREATE OR REPLACE PROCEDURE eseller.GetProductSearchForAssembly(p_typename VARCHAR(100), p_typeValue VARCHAR(200), p_productsearchvalue VARCHAR(500),
                                                                p_userId INT, p_AssemblyId INT, p_filter LONGTEXT)
BEGIN
  CALL core.ProductSearchList(p_typename, p_typeValue, p_productsearchvalue);
  DELETE t FROM core.tmp_prodlist t JOIN eseller.assemblyitem ai ON ai.ProductID = t.ProductID AND ai.AssemblyID = p_AssemblyId;
  CALL core.ProductSearchRows(NULL);
END //
-- Takes a product out of an assembly; answers 1 when it was removed, else 0.
CREATE OR REPLACE PROCEDURE core.DeleteAssemblyProduct(p_AssemblyId INT, p_ProductId INT, p_UserId INT)
BEGIN
  DELETE ai FROM eseller.assemblyitem ai WHERE ai.AssemblyID = p_AssemblyId AND ai.ProductID = p_ProductId;
  SELECT ROW_COUNT() AS resultID;
END //
-- Takes an assembly out of a category; answers 1 when it was removed, else 0.
CREATE OR REPLACE PROCEDURE eseller.DeleteCategoryAssemblyID(p_AssemblyiD INT, p_Categoryid INT, p_UserId INT)
BEGIN
  DELETE ac FROM eseller.assemblycategory ac WHERE ac.AssemblyID = p_AssemblyiD AND ac.CategoryID = p_Categoryid;
  SELECT ROW_COUNT() AS resultID;
END //
-- Products of the categories of the XML (Category/ID) that are not items of the assembly, one
-- row per attribute value and supplier.
CREATE OR REPLACE PROCEDURE eseller.GetProductsAdvancedSearchForAssembly(p_categoryId LONGTEXT, p_AssemblyId INT)
BEGIN
  CALL core.CategoryProductList(p_categoryId);
  DELETE t FROM core.tmp_prodlist t JOIN eseller.assemblyitem ai ON ai.ProductID = t.ProductID AND ai.AssemblyID = p_AssemblyId;
  CALL core.ProductSearchRows(NULL);
END //
-- A dealer website's assembly, its categories, then its items: the rows the dealer portal's own
-- detail procedure (DealerAssemblies.sql) answers.
CREATE OR REPLACE PROCEDURE dealer.AssembliesandItemsDetilsById(p_id INT, p_UserId INT, p_WebsiteId INT)
BEGIN
  CALL dealer.UpdateAssembliesandItemsDetailsById(p_id, p_WebsiteId, p_UserId);
END //
DELIMITER ;
