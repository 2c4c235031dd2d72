-- Procedures of DAL Orders: quotes (grid, save, details, status, conversion to orders), orders
-- (grid, save, the fourteen result sets of an order's details, status and its history, tracking
-- numbers), the product searches and price lookups of the quote and order screens, coupons,
-- payment types, store locations and state/country lookups by name. Grids answer the page, then
-- the total count (core.GridPage and the core.fn_Grid* helpers of DAL CommonClass);
-- eseller.fn_Xml* are in Promotions.sql.
DELIMITER //
-- Product rows (BO Product with its ProductAttribute), one per attribute value, of the products
-- in the temporary table tmp_products (ProductID).
CREATE OR REPLACE PROCEDURE eseller.OrderProductRows()
BEGIN
  SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.ERPReferenceId AS ERPReferenceId, p.Description AS Description,
         p.ShortDescription AS ShortDescription, p.DefaultPrice AS Price, p.DefaultPrice AS DefaultPrice, p.IsActive AS IsActive,
         1 AS IsShowProductPrice,
         pav.AttributeID AS pattributeId, at.Name AS pattributeName, pav.String_Value AS pstringValue, pav.Numeric_Value AS pnumericValue,
         at.AttributeTypeID AS pattributeTypeId, at.DataType AS pdataType, pav.IsMultiLine AS pattributeismultiline
  FROM tmp_products t
  JOIN core.product p ON p.ID = t.ProductID
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
  LEFT JOIN core.attribute at ON at.ID = pav.AttributeID
  ORDER BY p.ID, at.SortOrder, at.ID;
END //
-- Product and category rows (BO Product with its Category) of the products in tmp_products.
CREATE OR REPLACE PROCEDURE eseller.OrderProductCategoryRows()
BEGIN
  SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode,
         c.CategoryLevel AS categoryLevel, c.ParentCategoryID AS parentCategoryId, c.IsActive AS categoryIsActive
  FROM tmp_products t
  JOIN core.product p ON p.ID = t.ProductID
  JOIN core.productcategory pc ON pc.ProductID = p.ID
  JOIN core.category c ON c.ID = pc.CategoryID
  ORDER BY p.ID, c.ID;
END //
-- The customer row the quote and order screens read (account, locations, group).
CREATE OR REPLACE PROCEDURE eseller.OrderCustomerRow(p_CustomerID INT)
BEGIN
  SELECT c.ID AS customerid, c.EmailID AS customeremailid, c.IsActive AS customerisactive, c.IsGuest AS isguest,
         IF(c.CustomerAccountNo REGEXP '^[0-9]+$', CAST(c.CustomerAccountNo AS INT), 0) AS accountno, c.CustomerAccountNo AS customeraccNo,
         c.DefaultLocation AS defaultLocation, c.NDTransferLocation AS ndTransferLocation, c.BackUpLocation AS backupLocation,
         IFNULL(gr.CustomerGroupID, 0) AS groupID, cg.Name AS groupName,
         (SELECT ev.Value FROM eseller.customerentityvalues ev WHERE ev.CustomerID = c.ID AND ev.EntityTypeID = 3) AS FirstName,
         (SELECT ev.Value FROM eseller.customerentityvalues ev WHERE ev.CustomerID = c.ID AND ev.EntityTypeID = 4) AS LastName
  FROM eseller.customers c
  LEFT JOIN eseller.customergroupreference gr ON gr.CustomerID = c.ID
  LEFT JOIN eseller.customergroups cg ON cg.ID = gr.CustomerGroupID
  WHERE c.ID = p_CustomerID;
END //
-- The active rules of a type for a customer's group, one row per group (Information, Groups,
-- Action), then their conditions (Information and Condition); p_Coupon 1 only rules with a coupon
-- code, 0 only rules without one, NULL both.
CREATE OR REPLACE PROCEDURE eseller.OrderRuleRows(p_RuleTypeID INT, p_CustomerID INT, p_Coupon TINYINT(1), p_Conditions TINYINT(1))
BEGIN
  IF p_Conditions = 0 THEN
    SELECT sr.ID AS ruleID, sr.Name AS ruleName, sr.Description AS description, sr.IsActive AS isactive,
           (IFNULL(sr.CouponCode, '') <> '') AS iscouponcodeavailable, sr.CouponCode AS couponcode,
           sr.UsesPerCoupon AS userpercoupon, sr.UsesPerCustomer AS userpercustomer, sr.FromDate AS fromdate, sr.ToDate AS todate,
           sr.OtherCondition AS othercondition, sr.OtherConditionValue AS otherconditionvalue, sr.Priority AS priority,
           sa.RuleID AS ActionID, sa.DiscountAmount AS DiscountAmount, sa.MaximumQty AS MaximumQty, sa.DiscountQty AS DiscountQty,
           sa.ApplytoShipping AS ApplytoShipping, sa.FreeShip AS FreeShip, sa.StopRulesProcessing AS StopRulesProcessing,
           sa.ActionTypeID AS ActionTypeID, at.Name AS ActionTypeName,
           cg.ID AS groupID, cg.Name AS groupName, cg.IsActive AS groupIsActive
    FROM eseller.salesrules sr
    JOIN eseller.salesrulecustomergroups scg ON scg.RuleID = sr.ID
    JOIN eseller.customergroups cg ON cg.ID = scg.CustomerGroupID
    LEFT JOIN eseller.salesruleactions sa ON sa.RuleID = sr.ID
    LEFT JOIN eseller.actiontypes at ON at.ID = sa.ActionTypeID
    WHERE sr.RuleTypeID = p_RuleTypeID AND sr.IsActive = 1 AND sr.IsDelete = 0
      AND (sr.FromDate IS NULL OR sr.FromDate <= NOW()) AND (sr.ToDate IS NULL OR sr.ToDate >= CURDATE())
      AND (p_Coupon IS NULL OR p_Coupon = (IFNULL(sr.CouponCode, '') <> ''))
      AND scg.CustomerGroupID = (SELECT gr.CustomerGroupID FROM eseller.customergroupreference gr WHERE gr.CustomerID = p_CustomerID)
    ORDER BY sr.Priority, sr.ID;
  ELSE
    SELECT sr.ID AS ruleID, sr.Name AS ruleName, sr.CouponCode AS couponcode,
           sc.ID AS conditionID, sc.FieldID AS promotionID, pf.Name AS Name, sc.AttributeID AS promotionAttributeID, sc.Value AS promotionValues,
           sc.Priority AS Priority, ct.ID AS ConditionTypeID, ct.Name AS ConditionName, ct.Code AS ConditionCode,
           pf.Code AS code, pf.IsDecimal AS isdecimal, pf.DataType AS datatype
    FROM eseller.salesrules sr
    JOIN eseller.salesruleconditions sc ON sc.RuleID = sr.ID
    JOIN eseller.promotionconditionfields pf ON pf.ID = sc.FieldID
    JOIN eseller.conditiontypes ct ON ct.ID = sc.ConditionTypeID
    WHERE sr.RuleTypeID = p_RuleTypeID AND sr.IsActive = 1 AND sr.IsDelete = 0
      AND (sr.FromDate IS NULL OR sr.FromDate <= NOW()) AND (sr.ToDate IS NULL OR sr.ToDate >= CURDATE())
      AND (p_Coupon IS NULL OR p_Coupon = (IFNULL(sr.CouponCode, '') <> ''))
      AND EXISTS (SELECT 1 FROM eseller.salesrulecustomergroups scg JOIN eseller.customergroupreference gr ON gr.CustomerGroupID = scg.CustomerGroupID
                  WHERE scg.RuleID = sr.ID AND gr.CustomerID = p_CustomerID)
    ORDER BY sr.Priority, sr.ID, sc.ID;
  END IF;
END //
-- The quote row (BO Quote with its Status and user).
CREATE OR REPLACE PROCEDURE eseller.QuoteRow(p_QuoteID INT, p_UserId INT, p_ResultID INT)
BEGIN
  SELECT p_QuoteID AS QuoteId, q.Name AS QuoteName, q.Total AS Total, q.IsGuest AS IsGuest, q.Comments AS Comments, q.IsActive AS IsActive,
         q.IsDelete AS IsDelete, q.CreatedOn AS CreateOn, IFNULL(q.ModifiedBy, q.CreatedBy) AS modifiedby,
         core.fn_ModifiedUserGroup(IFNULL(q.ModifiedBy, q.CreatedBy), p_UserId) AS modifiedUserGroup,
         q.StatusID AS StatusID, s.Name AS StatusName, q.IsLandavex AS LandavexFunctinality, p_ResultID AS ResultID
  FROM (SELECT 1) d LEFT JOIN eseller.quotes q ON q.ID = p_QuoteID LEFT JOIN eseller.orderstatus s ON s.ID = q.StatusID;
END //
CREATE OR REPLACE PROCEDURE eseller.GetManageQuotes(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                    p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT q.ID AS QuoteId, q.Name AS QuoteName, q.Total AS Total, q.IsGuest AS IsGuest, q.Comments AS Comments, q.IsActive AS IsActive,
            q.IsDelete AS IsDelete, q.CreatedOn AS CreateOn, IFNULL(q.ModifiedBy, q.CreatedBy) AS modifiedby,
            core.fn_ModifiedUserGroup(IFNULL(q.ModifiedBy, q.CreatedBy), @g_UserId) AS modifiedUserGroup,
            q.StatusID AS StatusID, s.Name AS StatusName, q.IsLandavex AS LandavexFunctinality,
            (SELECT GROUP_CONCAT(c.EmailID SEPARATOR '', '') FROM eseller.quotecustomers qc JOIN eseller.customers c ON c.ID = qc.CustomerID
             WHERE qc.QuoteID = q.ID) AS customeremails
     FROM eseller.quotes q LEFT JOIN eseller.orderstatus s ON s.ID = q.StatusID
     WHERE q.IsDelete = 0 AND core.fn_GridActive(@g_Filter, q.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''QuoteId'', q.ID) AND core.fn_GridFilter(@g_Filter, ''StatusName'', s.Name)
       AND core.fn_GridFilter(@g_Filter, ''Total'', q.Total) AND core.fn_GridCanView(@g_Filter, q.CreatedBy, @g_UserId)',
    'QuoteId,CreateOn,Total,StatusName,IsActive,customeremails', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.GetManageCustomers(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                       p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL core.GetCustomerList(p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_UserID, p_Filter);
END //
-- Saves a quote with its products, customers and comment; answers the quote row (ResultID 1), or
-- ResultID -1 when it has no product or no customer.
CREATE OR REPLACE PROCEDURE eseller.SaveAndUpdateQuotes(p_Quote LONGTEXT, p_SelectedCustomers LONGTEXT, p_QuoteRefernceProducts LONGTEXT,
                                                        p_QuoteComments LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT eseller.fn_XmlInt(p_Quote, '/Quote/ID');
  DECLARE v_status INT DEFAULT NULLIF(eseller.fn_XmlInt(p_Quote, '/Quote/StatusId'), 0);
  DECLARE np INT DEFAULT IFNULL(ExtractValue(IFNULL(p_QuoteRefernceProducts, ''), 'count(/QuoteReferenceProducts/Products)'), 0);
  DECLARE nc INT DEFAULT IFNULL(ExtractValue(IFNULL(p_SelectedCustomers, ''), 'count(/SelectedCustomers/Customer)'), 0);
  DECLARE i INT DEFAULT 1;
  DECLARE j INT;
  DECLARE v_path VARCHAR(200);
  IF np = 0 OR nc = 0 THEN
    CALL eseller.QuoteRow(v_id, p_UserId, -1);
  ELSE
    IF v_id = 0 OR NOT EXISTS (SELECT 1 FROM eseller.quotes q WHERE q.ID = v_id AND q.IsDelete = 0) THEN
      INSERT INTO eseller.quotes (StatusID, CreatedBy, CreatedOn)
      VALUES (IFNULL(v_status, (SELECT s.ID FROM eseller.orderstatus s WHERE s.IsDefault = 1 LIMIT 1)), p_UserId, NOW());
      SET v_id = LAST_INSERT_ID();
      INSERT INTO eseller.orderstatushistory (RefID, IsOrder, StatusID, CreatedBy) SELECT v_id, 0, q.StatusID, p_UserId FROM eseller.quotes q WHERE q.ID = v_id;
    END IF;
    UPDATE eseller.quotes q
    SET q.Name = CONCAT('Quote ', v_id), q.Total = eseller.fn_XmlDecimal(p_Quote, '/Quote/Total'), q.StatusID = IFNULL(v_status, q.StatusID),
        q.IsLandavex = eseller.fn_XmlBool(p_Quote, '/Quote/LandavexEnable'),
        q.Comments = NULLIF(eseller.fn_XmlValue(p_QuoteComments, '/QuoteComments/comments'), ''), q.ModifiedBy = p_UserId, q.ModifiedOn = NOW()
    WHERE q.ID = v_id;
    DELETE FROM eseller.quotereferenceproducts WHERE QuoteID = v_id;
    DELETE FROM eseller.orderlocationquantities WHERE OrderID = v_id AND IsQuote = 1;
    WHILE i <= np DO
      SET v_path = CONCAT('/QuoteReferenceProducts/Products[', i, ']');
      INSERT INTO eseller.quotereferenceproducts (QuoteID, ProductID, OriginalPrice, CustomPrice, Qty, UomID, SubTotal, GrandTotal, SpecialNotes)
      SELECT v_id, p.ID, eseller.fn_XmlDecimal(p_QuoteRefernceProducts, CONCAT(v_path, '/OriginalPrice')),
             eseller.fn_XmlDecimal(p_QuoteRefernceProducts, CONCAT(v_path, '/CustomPrice')), eseller.fn_XmlInt(p_QuoteRefernceProducts, CONCAT(v_path, '/Qty')),
             NULLIF(eseller.fn_XmlInt(p_QuoteRefernceProducts, CONCAT(v_path, '/UomId')), 0),
             eseller.fn_XmlDecimal(p_QuoteRefernceProducts, CONCAT(v_path, '/Subtotal')), eseller.fn_XmlDecimal(p_QuoteRefernceProducts, CONCAT(v_path, '/GrandTotal')),
             NULLIF(eseller.fn_XmlValue(p_QuoteRefernceProducts, CONCAT(v_path, '/SpecialNotes')), '')
      FROM core.product p WHERE p.ID = eseller.fn_XmlInt(p_QuoteRefernceProducts, CONCAT(v_path, '/ID'));
      SET j = 1;
      WHILE j <= ExtractValue(p_QuoteRefernceProducts, CONCAT('count(', v_path, '/LocationQuantities)')) DO
        REPLACE INTO eseller.orderlocationquantities (OrderID, ProductID, LocationID, Quantity, IsQuote)
        VALUES (v_id, eseller.fn_XmlInt(p_QuoteRefernceProducts, CONCAT(v_path, '/LocationQuantities[', j, ']/ProductID')),
                eseller.fn_XmlInt(p_QuoteRefernceProducts, CONCAT(v_path, '/LocationQuantities[', j, ']/LocationId')),
                eseller.fn_XmlInt(p_QuoteRefernceProducts, CONCAT(v_path, '/LocationQuantities[', j, ']/Quantity')), 1);
        SET j = j + 1;
      END WHILE;
      SET i = i + 1;
    END WHILE;
    DELETE FROM eseller.quotecustomers WHERE QuoteID = v_id AND IsOrderCreated = 0;
    SET i = 1;
    WHILE i <= nc DO
      INSERT IGNORE INTO eseller.quotecustomers (QuoteID, CustomerID, IsGuest, EmailID)
      SELECT v_id, c.ID, c.IsGuest, c.EmailID FROM eseller.customers c
      WHERE c.ID = eseller.fn_XmlInt(p_SelectedCustomers, CONCAT('/SelectedCustomers/Customer[', i, ']/Id')) AND c.IsDeleted = 0;
      SET i = i + 1;
    END WHILE;
    UPDATE eseller.quotes q SET q.IsGuest = EXISTS (SELECT 1 FROM eseller.quotecustomers qc WHERE qc.QuoteID = v_id AND qc.IsGuest = 1) WHERE q.ID = v_id;
    CALL eseller.QuoteRow(v_id, p_UserId, 1);
  END IF;
END //
-- Answers '1' when the quote was deleted, '0' when there was none to delete.
CREATE OR REPLACE PROCEDURE eseller.DeleteQuote(p_QuoteId INT, p_UserId INT)
BEGIN
  UPDATE eseller.quotes q SET q.IsDelete = 1, q.ModifiedBy = p_UserId, q.ModifiedOn = NOW() WHERE q.ID = p_QuoteId AND q.IsDelete = 0;
  SELECT CAST(IF(ROW_COUNT() > 0, 1, 0) AS CHAR) AS result;
END //
-- Table 0 the quote with its products (one row per product attribute), table 1 the first
-- customer of the quote, table 2 the products' location quantities.
CREATE OR REPLACE PROCEDURE eseller.GetQuoteDetailsbyID(p_QuoteId INT, p_filter LONGTEXT, p_UserId INT)
BEGIN
  SELECT q.ID AS QuoteId, q.Name AS QuoteName, q.Total AS Total, q.IsGuest AS IsGuest, q.Comments AS Comments, q.IsActive AS IsActive,
         q.IsDelete AS IsDelete, q.CreatedOn AS CreateOn, IFNULL(q.ModifiedBy, q.CreatedBy) AS modifiedby,
         core.fn_ModifiedUserGroup(IFNULL(q.ModifiedBy, q.CreatedBy), p_UserId) AS modifiedUserGroup,
         q.StatusID AS StatusID, s.Name AS StatusName, q.IsLandavex AS LandavexFunctinality,
         p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, qp.OriginalPrice AS Price, qp.CustomPrice AS CustomPrice,
         qp.Qty AS Quantity, qp.SubTotal AS SubTotal, qp.GrandTotal AS GrandTotal, qp.SpecialNotes AS SpecialNotes, qp.UomID AS UOMId,
         (SELECT MAX(qc.IsOrderCreated) FROM eseller.quotecustomers qc WHERE qc.QuoteID = q.ID) AS isOrderCreated,
         pav.AttributeID AS pattributeId, at.Name AS pattributeName, pav.String_Value AS pstringValue, pav.Numeric_Value AS pnumericValue,
         at.AttributeTypeID AS pattributeTypeId, at.DataType AS pdataType
  FROM eseller.quotes q
  LEFT JOIN eseller.orderstatus s ON s.ID = q.StatusID
  LEFT JOIN eseller.quotereferenceproducts qp ON qp.QuoteID = q.ID
  LEFT JOIN core.product p ON p.ID = qp.ProductID
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
  LEFT JOIN core.attribute at ON at.ID = pav.AttributeID
  WHERE q.ID = p_QuoteId AND q.IsDelete = 0
  ORDER BY qp.ID, at.SortOrder, at.ID;
  CALL eseller.OrderCustomerRow((SELECT MIN(qc.CustomerID) FROM eseller.quotecustomers qc JOIN eseller.quotes q ON q.ID = qc.QuoteID
                                 WHERE qc.QuoteID = p_QuoteId AND q.IsDelete = 0));
  SELECT lq.ProductID AS productID, p.CatalogItemNo AS CatalogItemNo, lq.LocationID AS LocationID, l.Name AS LocationName,
         lq.Quantity AS quantity, l.City AS city, l.State AS state, l.IsRestricted AS IsRestricted
  FROM eseller.orderlocationquantities lq
  JOIN core.product p ON p.ID = lq.ProductID
  LEFT JOIN core.location l ON l.ID = lq.LocationID
  WHERE lq.OrderID = p_QuoteId AND lq.IsQuote = 1
  ORDER BY lq.ProductID, lq.LocationID;
END //
-- Fills tmp_products with the active products a quote or order search finds: p_typename
-- 'Category' keeps the products of category p_typeValue; the search text matches the item number
-- or any attribute value; products already on the quote or order are left out.
CREATE OR REPLACE PROCEDURE eseller.OrderProductSearch(p_typename VARCHAR(100), p_typeValue VARCHAR(100), p_search VARCHAR(500),
                                                       p_QuoteID INT, p_OrderID INT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tmp_products;
  CREATE TEMPORARY TABLE tmp_products (ProductID INT PRIMARY KEY);
  INSERT INTO tmp_products (ProductID)
  SELECT p.ID FROM core.product p
  WHERE p.IsDeleted = 0 AND p.IsActive = 1
    AND (IFNULL(p_typename, '') <> 'Category' OR IFNULL(p_typeValue, '') = ''
         OR EXISTS (SELECT 1 FROM core.productcategory pc WHERE pc.ProductID = p.ID AND pc.CategoryID = p_typeValue))
    AND (IFNULL(TRIM(p_search), '') = '' OR p.CatalogItemNo LIKE CONCAT('%', TRIM(p_search), '%')
         OR EXISTS (SELECT 1 FROM core.productattributesvalues pv WHERE pv.ProductID = p.ID AND pv.String_Value LIKE CONCAT('%', TRIM(p_search), '%')))
    AND NOT EXISTS (SELECT 1 FROM eseller.quotereferenceproducts qp WHERE qp.QuoteID = p_QuoteID AND qp.ProductID = p.ID)
    AND NOT EXISTS (SELECT 1 FROM eseller.orderreferenceproducts op WHERE op.OrderID = p_OrderID AND op.ProductID = p.ID);
END //
CREATE OR REPLACE PROCEDURE eseller.GetProductSearchForQuotes(p_typename VARCHAR(100), p_typeValue VARCHAR(100), p_productsearchvalue VARCHAR(500),
                                                              p_quoteId INT, p_userId INT, p_filter LONGTEXT, p_customerID INT)
BEGIN
  CALL eseller.OrderProductSearch(p_typename, p_typeValue, p_productsearchvalue, p_quoteId, 0);
  CALL eseller.OrderProductRows();
  CALL eseller.OrderCustomerRow(p_customerID);
  DROP TEMPORARY TABLE IF EXISTS tmp_products;
END //
-- Fills tmp_products with the active products of the categories in the category XML
-- (<Category><ID>n</ID></Category>..., with or without a root).
CREATE OR REPLACE PROCEDURE eseller.OrderCategoryProducts(p_categoryId LONGTEXT, p_QuoteID INT, p_OrderID INT)
BEGIN
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_categoryId, ''), 'count(//Category)'), 0);
  DECLARE i INT DEFAULT 1;
  DROP TEMPORARY TABLE IF EXISTS tmp_categories;
  CREATE TEMPORARY TABLE tmp_categories (CategoryID INT PRIMARY KEY);
  WHILE i <= n DO
    INSERT IGNORE INTO tmp_categories VALUES (eseller.fn_XmlInt(p_categoryId, CONCAT('//Category[', i, ']/ID')));
    SET i = i + 1;
  END WHILE;
  IF n = 0 AND p_categoryId REGEXP '^[0-9]+$' THEN
    INSERT IGNORE INTO tmp_categories VALUES (CAST(p_categoryId AS INT));
  END IF;
  DROP TEMPORARY TABLE IF EXISTS tmp_products;
  CREATE TEMPORARY TABLE tmp_products (ProductID INT PRIMARY KEY);
  INSERT IGNORE INTO tmp_products (ProductID)
  SELECT p.ID FROM core.product p JOIN core.productcategory pc ON pc.ProductID = p.ID JOIN tmp_categories tc ON tc.CategoryID = pc.CategoryID
  WHERE p.IsDeleted = 0 AND p.IsActive = 1
    AND NOT EXISTS (SELECT 1 FROM eseller.quotereferenceproducts qp WHERE qp.QuoteID = p_QuoteID AND qp.ProductID = p.ID)
    AND NOT EXISTS (SELECT 1 FROM eseller.orderreferenceproducts op WHERE op.OrderID = p_OrderID AND op.ProductID = p.ID);
END //
-- Table 0 the products, table 1 the categories searched (categoryId...), table 2 the customer.
CREATE OR REPLACE PROCEDURE eseller.GetProductsAdvancedSearchForQuote(p_categoryId LONGTEXT, p_QuoteId INT, p_customerID INT)
BEGIN
  CALL eseller.OrderCategoryProducts(p_categoryId, p_QuoteId, 0);
  CALL eseller.OrderProductRows();
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, c.CategoryLevel AS categoryLevel,
         c.ParentCategoryID AS parentCategoryId, c.IsActive AS categoryIsActive
  FROM (SELECT 1) d LEFT JOIN tmp_categories tc ON 1 = 1 LEFT JOIN core.category c ON c.ID = tc.CategoryID ORDER BY c.ID;
  CALL eseller.OrderCustomerRow(p_customerID);
  DROP TEMPORARY TABLE IF EXISTS tmp_products;
  DROP TEMPORARY TABLE IF EXISTS tmp_categories;
END //
CREATE OR REPLACE PROCEDURE eseller.GetProductsAdvancedSearchForOrder(p_categoryId LONGTEXT, p_orderId INT, p_customerID INT)
BEGIN
  CALL eseller.OrderCategoryProducts(p_categoryId, 0, p_orderId);
  CALL eseller.OrderProductRows();
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, c.CategoryLevel AS categoryLevel,
         c.ParentCategoryID AS parentCategoryId, c.IsActive AS categoryIsActive
  FROM (SELECT 1) d LEFT JOIN tmp_categories tc ON 1 = 1 LEFT JOIN core.category c ON c.ID = tc.CategoryID ORDER BY c.ID;
  CALL eseller.OrderCustomerRow(p_customerID);
  DROP TEMPORARY TABLE IF EXISTS tmp_products;
  DROP TEMPORARY TABLE IF EXISTS tmp_categories;
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateIsactiveStatusByQuoteId(p_QuoteId INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE eseller.quotes q SET q.IsActive = p_IsActive, q.ModifiedBy = p_UserId, q.ModifiedOn = NOW() WHERE q.ID = p_QuoteId AND q.IsDelete = 0;
  CALL eseller.QuoteRow(p_QuoteId, p_UserId, IF(EXISTS (SELECT 1 FROM eseller.quotes t WHERE t.ID = p_QuoteId AND t.IsDelete = 0), 1, 0));
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateQuoteStatusByID(p_QuoteId INT, p_StatusId INT, p_UserId INT)
BEGIN
  UPDATE eseller.quotes q SET q.StatusID = p_StatusId, q.ModifiedBy = p_UserId, q.ModifiedOn = NOW()
  WHERE q.ID = p_QuoteId AND q.IsDelete = 0 AND IFNULL(q.StatusID, 0) <> p_StatusId
    AND EXISTS (SELECT 1 FROM eseller.orderstatus s WHERE s.ID = p_StatusId);
  IF ROW_COUNT() > 0 THEN
    INSERT INTO eseller.orderstatushistory (RefID, IsOrder, StatusID, CreatedBy) VALUES (p_QuoteId, 0, p_StatusId, p_UserId);
  END IF;
  CALL eseller.QuoteRow(p_QuoteId, p_UserId,
       IF(EXISTS (SELECT 1 FROM eseller.quotes t WHERE t.ID = p_QuoteId AND t.IsDelete = 0 AND t.StatusID = p_StatusId), 1, 0));
END //
-- Turns the quote's products (those listed in p_QuoteProducts, all when none is listed) into a
-- new order of the customer; answers the quote row with ResultID the new order's ID, or -1 when
-- the quote or customer does not exist.
CREATE OR REPLACE PROCEDURE eseller.SaveQuotetoOrderConversion(p_CustomerID INT, p_QuoteID INT, p_QuoteProducts LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_order INT;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_QuoteProducts, ''), 'count(/QuoteOrderProducts/Products)'), 0);
  DECLARE i INT DEFAULT 1;
  IF NOT EXISTS (SELECT 1 FROM eseller.quotes q WHERE q.ID = p_QuoteID AND q.IsDelete = 0)
     OR NOT EXISTS (SELECT 1 FROM eseller.customers c WHERE c.ID = p_CustomerID AND c.IsDeleted = 0) THEN
    CALL eseller.QuoteRow(p_QuoteID, p_UserId, -1);
  ELSE
    DROP TEMPORARY TABLE IF EXISTS tmp_products;
    CREATE TEMPORARY TABLE tmp_products (ProductID INT PRIMARY KEY);
    WHILE i <= n DO
      INSERT IGNORE INTO tmp_products VALUES (eseller.fn_XmlInt(p_QuoteProducts, CONCAT('/QuoteOrderProducts/Products[', i, ']/ID')));
      SET i = i + 1;
    END WHILE;
    IF n = 0 THEN
      INSERT IGNORE INTO tmp_products SELECT qp.ProductID FROM eseller.quotereferenceproducts qp WHERE qp.QuoteID = p_QuoteID;
    END IF;
    INSERT INTO eseller.orders (CustomerID, QuoteID, StatusID, IsGuest, IsLandavex, CreatedBy, CreatedOn)
    SELECT c.ID, p_QuoteID, (SELECT s.ID FROM eseller.orderstatus s WHERE s.IsDefault = 1 LIMIT 1), c.IsGuest, q.IsLandavex, p_UserId, NOW()
    FROM eseller.customers c JOIN eseller.quotes q ON q.ID = p_QuoteID WHERE c.ID = p_CustomerID;
    SET v_order = LAST_INSERT_ID();
    INSERT INTO eseller.orderreferenceproducts (OrderID, ProductID, OriginalPrice, CustomPrice, Qty, SubTotal, GrandTotal, SpecialNotes)
    SELECT v_order, qp.ProductID, qp.OriginalPrice, qp.CustomPrice, qp.Qty, qp.SubTotal, qp.GrandTotal, qp.SpecialNotes
    FROM eseller.quotereferenceproducts qp JOIN tmp_products t ON t.ProductID = qp.ProductID WHERE qp.QuoteID = p_QuoteID;
    INSERT INTO eseller.orderlocationquantities (OrderID, ProductID, LocationID, Quantity, IsQuote)
    SELECT v_order, lq.ProductID, lq.LocationID, lq.Quantity, 0
    FROM eseller.orderlocationquantities lq JOIN tmp_products t ON t.ProductID = lq.ProductID WHERE lq.OrderID = p_QuoteID AND lq.IsQuote = 1;
    UPDATE eseller.orders o
    SET o.SubTotal = (SELECT IFNULL(SUM(op.SubTotal), 0) FROM eseller.orderreferenceproducts op WHERE op.OrderID = v_order),
        o.Total = (SELECT IFNULL(SUM(op.GrandTotal), 0) FROM eseller.orderreferenceproducts op WHERE op.OrderID = v_order),
        o.BillingAddressID = (SELECT a.ID FROM eseller.customeraddresses a WHERE a.CustomerID = p_CustomerID AND a.IsDeleted = 0
                              ORDER BY a.IsBilling DESC, a.IsDefault DESC, a.ID LIMIT 1),
        o.ShippingAddressID = (SELECT a.ID FROM eseller.customeraddresses a WHERE a.CustomerID = p_CustomerID AND a.IsDeleted = 0
                               ORDER BY a.IsShipping DESC, a.IsDefault DESC, a.ID LIMIT 1)
    WHERE o.ID = v_order;
    UPDATE eseller.orders o SET o.IsBillOrShip = (o.BillingAddressID = o.ShippingAddressID) WHERE o.ID = v_order;
    INSERT INTO eseller.orderstatushistory (RefID, IsOrder, StatusID, CreatedBy) SELECT v_order, 1, o.StatusID, p_UserId FROM eseller.orders o WHERE o.ID = v_order;
    UPDATE eseller.quotecustomers qc SET qc.IsOrderCreated = 1 WHERE qc.QuoteID = p_QuoteID AND qc.CustomerID = p_CustomerID;
    DROP TEMPORARY TABLE IF EXISTS tmp_products;
    CALL eseller.QuoteRow(p_QuoteID, p_UserId, v_order);
  END IF;
END //
-- Table 0 the products of the product XML (<QuoteOrderProducts><Products><ID>..) with their
-- default price, table 1 the customer (<Customer><ID>..) when the XML names one.
CREATE OR REPLACE PROCEDURE eseller.GetPriceforProducts(p_ProductXml LONGTEXT, p_UserId INT)
BEGIN
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_ProductXml, ''), 'count(//Products)'), 0);
  DECLARE i INT DEFAULT 1;
  DROP TEMPORARY TABLE IF EXISTS tmp_products;
  CREATE TEMPORARY TABLE tmp_products (ProductID INT PRIMARY KEY);
  WHILE i <= n DO
    INSERT IGNORE INTO tmp_products VALUES (eseller.fn_XmlInt(p_ProductXml, CONCAT('//Products[', i, ']/ID')));
    SET i = i + 1;
  END WHILE;
  CALL eseller.OrderProductRows();
  CALL eseller.OrderCustomerRow(eseller.fn_XmlInt(p_ProductXml, '/Customer/ID'));
  DROP TEMPORARY TABLE IF EXISTS tmp_products;
END //
-- The orders made from a quote: the page (Order rows), the count, then their products.
CREATE OR REPLACE PROCEDURE eseller.GetOrderDetailsByQuoteID(p_QuoteID INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                             p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_QuoteID;
  CALL core.GridPage(
    'SELECT o.ID AS orderid, o.Total AS total, o.SubTotal AS SubTotal, o.Discount AS Discount, o.Tax AS Tax, o.IsActive AS orderisactive,
            o.CreatedOn AS ordercreatedon, o.ModifiedOn AS ordermodifiedon, IFNULL(o.ModifiedBy, o.CreatedBy) AS modifiedby,
            core.fn_ModifiedUserGroup(IFNULL(o.ModifiedBy, o.CreatedBy), @g_UserId) AS modifiedUserGroup, o.IsGuest AS IsGuest,
            o.StatusID AS StatusID, s.Name AS StatusName, c.ID AS customerid, c.EmailID AS customeremailid
     FROM eseller.orders o
     LEFT JOIN eseller.orderstatus s ON s.ID = o.StatusID
     LEFT JOIN eseller.customers c ON c.ID = o.CustomerID
     WHERE o.QuoteID = @g_Key AND o.IsDelete = 0 AND core.fn_GridFilter(@g_Filter, ''orderid'', o.ID)',
    'orderid,ordercreatedon,total,StatusName,customeremailid', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
  SELECT op.OrderID AS OrderId, p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, op.Qty AS Quantity, op.OriginalPrice AS Price,
         op.CustomPrice AS CustomPrice, op.SubTotal AS SubTotal, op.GrandTotal AS GrandTotal
  FROM eseller.orderreferenceproducts op
  JOIN eseller.orders o ON o.ID = op.OrderID AND o.QuoteID = p_QuoteID AND o.IsDelete = 0
  JOIN core.product p ON p.ID = op.ProductID
  ORDER BY op.OrderID, op.ID;
END //
-- The order grid: p_searhtype a status (0 all); p_serchnmae searched in the order number
-- (p_serchNameType 1), the customer's e-mail (2), name (3) or all of them (otherwise).
CREATE OR REPLACE PROCEDURE eseller.GetManageOrder(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                   p_UserID INT, p_Filter LONGTEXT, p_serchnmae VARCHAR(200), p_searhtype INT, p_serchNameType INT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Search = IFNULL(TRIM(p_serchnmae), ''), @g_SearchType = IFNULL(p_searhtype, 0),
      @g_NameType = IFNULL(p_serchNameType, 0);
  CALL core.GridPage(
    'SELECT o.ID AS orderid, o.Total AS total, o.SubTotal AS SubTotal, o.Discount AS Discount, o.Tax AS Tax,
            o.ShippingCharge AS ShippingCharge, o.HandlingCharge AS HandlingCharge, o.IsActive AS orderisactive, o.IsDelete AS IsDelete,
            o.CreatedBy AS ordercreatedby, o.CreatedOn AS ordercreatedon, o.ModifiedOn AS ordermodifiedon, IFNULL(o.ModifiedBy, o.CreatedBy) AS modifiedby,
            core.fn_ModifiedUserGroup(IFNULL(o.ModifiedBy, o.CreatedBy), @g_UserId) AS modifiedUserGroup, o.IsGuest AS IsGuest,
            o.DueDate AS DueDate, o.Comments AS Comments, o.StatusID AS StatusID, s.Name AS StatusName,
            c.ID AS customerid, c.EmailID AS customeremailid, fn.Value AS FirstName, ln.Value AS LastName,
            CONCAT_WS('' '', fn.Value, ln.Value) AS customername, o.IsLandavex AS LandavexFunctinality
     FROM eseller.orders o
     LEFT JOIN eseller.orderstatus s ON s.ID = o.StatusID
     LEFT JOIN eseller.customers c ON c.ID = o.CustomerID
     LEFT JOIN eseller.customerentityvalues fn ON fn.CustomerID = c.ID AND fn.EntityTypeID = 3
     LEFT JOIN eseller.customerentityvalues ln ON ln.CustomerID = c.ID AND ln.EntityTypeID = 4
     WHERE o.IsDelete = 0 AND core.fn_GridActive(@g_Filter, o.IsActive)
       AND (@g_SearchType = 0 OR o.StatusID = @g_SearchType)
       AND (@g_Search = '''' OR (@g_NameType IN (0, 1) AND CAST(o.ID AS CHAR) = @g_Search)
            OR (@g_NameType IN (0, 2) AND c.EmailID LIKE CONCAT(''%'', @g_Search, ''%''))
            OR (@g_NameType IN (0, 3) AND CONCAT_WS('' '', fn.Value, ln.Value) LIKE CONCAT(''%'', @g_Search, ''%'')))
       AND core.fn_GridFilter(@g_Filter, ''orderid'', o.ID) AND core.fn_GridFilter(@g_Filter, ''customeremailid'', c.EmailID)
       AND core.fn_GridFilter(@g_Filter, ''StatusName'', s.Name) AND core.fn_GridFilter(@g_Filter, ''total'', o.Total)
       AND core.fn_GridCanView(@g_Filter, o.CreatedBy, @g_UserId)',
    'orderid,ordercreatedon,total,StatusName,customeremailid,customername,orderisactive,DueDate', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
-- Answers '1' when the order was deleted, '0' when there was none to delete.
CREATE OR REPLACE PROCEDURE eseller.DeleteOrder(p_OrderId INT, p_UserId INT)
BEGIN
  UPDATE eseller.orders o SET o.IsDelete = 1, o.ModifiedBy = p_UserId, o.ModifiedOn = NOW() WHERE o.ID = p_OrderId AND o.IsDelete = 0;
  SELECT CAST(IF(ROW_COUNT() > 0, 1, 0) AS CHAR) AS result;
END //
-- The order row (BO Order with Status and customer).
CREATE OR REPLACE PROCEDURE eseller.OrderRow(p_OrderID INT, p_UserId INT, p_ResultID INT)
BEGIN
  SELECT p_OrderID AS orderid, o.Total AS total, o.SubTotal AS SubTotal, o.Discount AS Discount, o.Tax AS Tax,
         o.ShippingCharge AS ShippingCharge, o.HandlingCharge AS HandlingCharge, o.IsActive AS orderisactive, o.IsDelete AS IsDelete,
         o.CreatedBy AS ordercreatedby, o.CreatedOn AS ordercreatedon, o.ModifiedOn AS ordermodifiedon, IFNULL(o.ModifiedBy, o.CreatedBy) AS modifiedby,
         core.fn_ModifiedUserGroup(IFNULL(o.ModifiedBy, o.CreatedBy), p_UserId) AS modifiedUserGroup, o.IsGuest AS IsGuest,
         o.DueDate AS DueDate, o.Comments AS Comments, o.IsBillOrShip AS IsBillOrShip, o.StatusID AS StatusID, s.Name AS StatusName,
         o.CustomerID AS customerid, c.EmailID AS customeremailid, o.IsLandavex AS LandavexFunctinality, p_ResultID AS resultId
  FROM (SELECT 1) d LEFT JOIN eseller.orders o ON o.ID = p_OrderID
  LEFT JOIN eseller.orderstatus s ON s.ID = o.StatusID
  LEFT JOIN eseller.customers c ON c.ID = o.CustomerID;
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateIsactiveStatusByOrderId(p_OrderId INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE eseller.orders o SET o.IsActive = p_IsActive, o.ModifiedBy = p_UserId, o.ModifiedOn = NOW() WHERE o.ID = p_OrderId AND o.IsDelete = 0;
  CALL eseller.OrderRow(p_OrderId, p_UserId, IF(EXISTS (SELECT 1 FROM eseller.orders t WHERE t.ID = p_OrderId AND t.IsDelete = 0), 1, 0));
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateStatusByOrderId(p_OrderId INT, p_StatusId INT, p_UserId INT)
BEGIN
  UPDATE eseller.orders o SET o.StatusID = p_StatusId, o.ModifiedBy = p_UserId, o.ModifiedOn = NOW()
  WHERE o.ID = p_OrderId AND o.IsDelete = 0 AND IFNULL(o.StatusID, 0) <> p_StatusId
    AND EXISTS (SELECT 1 FROM eseller.orderstatus s WHERE s.ID = p_StatusId);
  IF ROW_COUNT() > 0 THEN
    INSERT INTO eseller.orderstatushistory (RefID, IsOrder, StatusID, CreatedBy) VALUES (p_OrderId, 1, p_StatusId, p_UserId);
  END IF;
  CALL eseller.OrderRow(p_OrderId, p_UserId,
       IF(EXISTS (SELECT 1 FROM eseller.orders t WHERE t.ID = p_OrderId AND t.IsDelete = 0 AND t.StatusID = p_StatusId), 1, 0));
END //
-- Saves one address of an order XML (p_Path /BillingAddress[n] or /ShippingAddress) as an
-- address of the customer; answers its ID in p_ID.
CREATE OR REPLACE PROCEDURE eseller.SaveOrderAddress(p_CustomerID INT, p_Xml LONGTEXT, p_Path VARCHAR(100), p_UserId INT, OUT p_ID INT)
BEGIN
  SET p_ID = eseller.fn_XmlInt(p_Xml, CONCAT(p_Path, '/ID'));
  IF p_ID = 0 OR NOT EXISTS (SELECT 1 FROM eseller.customeraddresses a WHERE a.ID = p_ID AND a.CustomerID = p_CustomerID AND a.IsDeleted = 0) THEN
    INSERT INTO eseller.customeraddresses (CustomerID, CompanyID, CreatedBy, CreatedOn)
    SELECT p_CustomerID, c.CompanyID, p_UserId, NOW() FROM (SELECT 1) d LEFT JOIN eseller.customers c ON c.ID = p_CustomerID;
    SET p_ID = LAST_INSERT_ID();
  END IF;
  UPDATE eseller.customeraddresses a
  SET a.CompanyName = eseller.fn_XmlValue(p_Xml, CONCAT(p_Path, '/CompanyName')), a.FirstName = eseller.fn_XmlValue(p_Xml, CONCAT(p_Path, '/FirstName')),
      a.LastName = eseller.fn_XmlValue(p_Xml, CONCAT(p_Path, '/LastName')), a.Address = eseller.fn_XmlValue(p_Xml, CONCAT(p_Path, '/Address')),
      a.CountryID = NULLIF(eseller.fn_XmlInt(p_Xml, CONCAT(p_Path, '/Country')), 0), a.StateID = NULLIF(eseller.fn_XmlInt(p_Xml, CONCAT(p_Path, '/State')), 0),
      a.City = eseller.fn_XmlValue(p_Xml, CONCAT(p_Path, '/City')), a.ZipCode = eseller.fn_XmlValue(p_Xml, CONCAT(p_Path, '/ZipCode')),
      a.PhoneNumber = eseller.fn_XmlValue(p_Xml, CONCAT(p_Path, '/PhoneNumber')), a.Fax = eseller.fn_XmlValue(p_Xml, CONCAT(p_Path, '/Fax')),
      a.IsBilling = eseller.fn_XmlBool(p_Xml, CONCAT(p_Path, '/IsBill')), a.IsShipping = eseller.fn_XmlBool(p_Xml, CONCAT(p_Path, '/IsShip')),
      a.NotificationMail = eseller.fn_XmlValue(p_Xml, CONCAT(p_Path, '/NotificationMail')), a.ModifiedBy = p_UserId, a.ModifiedOn = NOW()
  WHERE a.ID = p_ID;
END //
-- Saves an order from the business layer's XML pieces: the order, its products (with location
-- quantities), the billing and shipping address (kept as addresses of the customer), the applied
-- coupons, the customer and the payment. Answers one row per address of the order (Order columns
-- with addressid, IsBilling, IsShipping as booleans), resultId 1; or one row with resultId -1
-- (no address flagged) without a customer or a product.
CREATE OR REPLACE PROCEDURE eseller.SaveandUpdateOrder(p_OrderXml LONGTEXT, p_OrderProductXml LONGTEXT, p_OrderAddressXml LONGTEXT,
                                                       p_ordercouponxml LONGTEXT, p_customerxml LONGTEXT, p_paymentxml LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT eseller.fn_XmlInt(p_OrderXml, '/Order/ID');
  DECLARE v_customer INT DEFAULT eseller.fn_XmlInt(p_customerxml, '/Customer/Id');
  DECLARE v_status INT DEFAULT NULLIF(eseller.fn_XmlInt(p_OrderXml, '/Order/StatusID'), 0);
  DECLARE v_old_status INT;
  DECLARE v_bill INT;
  DECLARE v_ship INT;
  DECLARE v_same TINYINT(1) DEFAULT eseller.fn_XmlBool(p_OrderAddressXml, '/OrderAddress/IsBillShip');
  DECLARE np INT DEFAULT IFNULL(ExtractValue(IFNULL(p_OrderProductXml, ''), 'count(/OrderProducts/Product)'), 0);
  DECLARE i INT DEFAULT 1;
  DECLARE j INT;
  DECLARE v_path VARCHAR(200);
  DROP TEMPORARY TABLE IF EXISTS tmp_orderaddress;
  CREATE TEMPORARY TABLE tmp_orderaddress (addressid INT, IsBilling TINYINT(1), IsShipping TINYINT(1));
  IF np = 0 OR NOT EXISTS (SELECT 1 FROM eseller.customers c WHERE c.ID = v_customer AND c.IsDeleted = 0) THEN
    INSERT INTO tmp_orderaddress VALUES (NULL, 0, 0);
    SELECT v_id AS orderid, -1 AS resultId, t.addressid AS addressid, t.IsBilling AS IsBilling, t.IsShipping AS IsShipping FROM tmp_orderaddress t;
  ELSE
    IF v_id = 0 OR NOT EXISTS (SELECT 1 FROM eseller.orders o WHERE o.ID = v_id AND o.IsDelete = 0) THEN
      INSERT INTO eseller.orders (CustomerID, CreatedBy, CreatedOn) VALUES (v_customer, p_UserId, NOW());
      SET v_id = LAST_INSERT_ID();
    END IF;
    SELECT o.StatusID INTO v_old_status FROM eseller.orders o WHERE o.ID = v_id;
    IF ExtractValue(p_OrderAddressXml, 'count(/OrderAddress/BillingAddress)') > 0 THEN
      CALL eseller.SaveOrderAddress(v_customer, p_OrderAddressXml, '/OrderAddress/BillingAddress[1]', p_UserId, v_bill);
    END IF;
    IF v_same = 1 THEN
      SET v_ship = v_bill;
    ELSEIF ExtractValue(p_OrderAddressXml, 'count(/OrderAddress/ShippingAddress)') > 0 THEN
      CALL eseller.SaveOrderAddress(v_customer, p_OrderAddressXml, '/OrderAddress/ShippingAddress', p_UserId, v_ship);
    END IF;
    UPDATE eseller.orders o
    SET o.CustomerID = v_customer, o.QuoteID = NULLIF(eseller.fn_XmlInt(p_OrderXml, '/Order/QuoteID'), 0),
        o.StatusID = IFNULL(v_status, IFNULL(o.StatusID, (SELECT s.ID FROM eseller.orderstatus s WHERE s.IsDefault = 1 LIMIT 1))),
        o.Discount = eseller.fn_XmlDecimal(p_OrderXml, '/Order/Discount'), o.Tax = eseller.fn_XmlDecimal(p_OrderXml, '/Order/Tax'),
        o.SubTotal = eseller.fn_XmlDecimal(p_OrderXml, '/Order/SubTotal'), o.ShippingCharge = eseller.fn_XmlDecimal(p_OrderXml, '/Order/ShippingCharge'),
        o.HandlingCharge = eseller.fn_XmlDecimal(p_OrderXml, '/Order/HandlingCharge'), o.Total = eseller.fn_XmlDecimal(p_OrderXml, '/Order/GrandTotal'),
        o.IsActive = IF(ExtractValue(p_OrderXml, '/Order/IsActive') = '', 1, eseller.fn_XmlBool(p_OrderXml, '/Order/IsActive')),
        o.Comments = NULLIF(eseller.fn_XmlValue(p_OrderXml, '/Order/Comments'), ''),
        o.DueDate = core.fn_ParseDate(ExtractValue(p_OrderXml, '/Order/DueDate')),
        o.ShippingMethodID = NULLIF(eseller.fn_XmlInt(p_OrderXml, '/Order/ShippingMethod'), 0),
        o.ShippingMethodName = NULLIF(eseller.fn_XmlValue(p_OrderXml, '/Order/ShippingMethodName'), ''),
        o.IsLandavex = eseller.fn_XmlBool(p_OrderXml, '/Order/LandavexEnable'),
        o.IsGuest = (SELECT c.IsGuest FROM eseller.customers c WHERE c.ID = v_customer),
        o.BillingAddressID = v_bill, o.ShippingAddressID = v_ship, o.IsBillOrShip = v_same, o.ModifiedBy = p_UserId, o.ModifiedOn = NOW()
    WHERE o.ID = v_id;
    INSERT INTO eseller.orderstatushistory (RefID, IsOrder, StatusID, CreatedBy)
    SELECT v_id, 1, o.StatusID, p_UserId FROM eseller.orders o WHERE o.ID = v_id AND o.StatusID IS NOT NULL AND NOT (o.StatusID <=> v_old_status);
    DELETE FROM eseller.orderreferenceproducts WHERE OrderID = v_id;
    DELETE FROM eseller.orderlocationquantities WHERE OrderID = v_id AND IsQuote = 0;
    WHILE i <= np DO
      SET v_path = CONCAT('/OrderProducts/Product[', i, ']');
      INSERT INTO eseller.orderreferenceproducts (OrderID, ProductID, OriginalPrice, CustomPrice, Qty, Uom, Discount, Tax, SubTotal, GrandTotal, SpecialNotes)
      SELECT v_id, p.ID, eseller.fn_XmlDecimal(p_OrderProductXml, CONCAT(v_path, '/OriginalPrice')),
             eseller.fn_XmlDecimal(p_OrderProductXml, CONCAT(v_path, '/CustomPrice')), eseller.fn_XmlInt(p_OrderProductXml, CONCAT(v_path, '/Qty')),
             NULLIF(eseller.fn_XmlValue(p_OrderProductXml, CONCAT(v_path, '/Uom')), ''), eseller.fn_XmlDecimal(p_OrderProductXml, CONCAT(v_path, '/Discount')),
             eseller.fn_XmlDecimal(p_OrderProductXml, CONCAT(v_path, '/Tax')), eseller.fn_XmlDecimal(p_OrderProductXml, CONCAT(v_path, '/Subtotal')),
             eseller.fn_XmlDecimal(p_OrderProductXml, CONCAT(v_path, '/GrandTotal')), NULLIF(eseller.fn_XmlValue(p_OrderProductXml, CONCAT(v_path, '/SpecialNotes')), '')
      FROM core.product p WHERE p.ID = eseller.fn_XmlInt(p_OrderProductXml, CONCAT(v_path, '/ID'));
      SET j = 1;
      WHILE j <= ExtractValue(p_OrderProductXml, CONCAT('count(', v_path, '/LocationQuantities)')) DO
        REPLACE INTO eseller.orderlocationquantities (OrderID, ProductID, LocationID, Quantity, IsQuote)
        VALUES (v_id, eseller.fn_XmlInt(p_OrderProductXml, CONCAT(v_path, '/LocationQuantities[', j, ']/ProductID')),
                eseller.fn_XmlInt(p_OrderProductXml, CONCAT(v_path, '/LocationQuantities[', j, ']/LocationId')),
                eseller.fn_XmlInt(p_OrderProductXml, CONCAT(v_path, '/LocationQuantities[', j, ']/Quantity')), 0);
        SET j = j + 1;
      END WHILE;
      SET i = i + 1;
    END WHILE;
    DELETE FROM eseller.ordercoupons WHERE OrderID = v_id;
    SET i = 1;
    WHILE i <= IFNULL(ExtractValue(IFNULL(p_ordercouponxml, ''), 'count(/OrderCoupon/coupon)'), 0) DO
      INSERT IGNORE INTO eseller.ordercoupons (OrderID, RuleID, CustomerID)
      SELECT v_id, sr.ID, v_customer FROM eseller.salesrules sr WHERE sr.ID = eseller.fn_XmlInt(p_ordercouponxml, CONCAT('/OrderCoupon/coupon[', i, ']/ID'));
      SET i = i + 1;
    END WHILE;
    IF IFNULL(p_paymentxml, '') <> '' THEN
      DELETE FROM eseller.orderpayments WHERE OrderID = v_id;
      INSERT INTO eseller.orderpayments (OrderID, PONumber, PaymentTypeID)
      VALUES (v_id, NULLIF(eseller.fn_XmlValue(p_paymentxml, '/Payment/PONumber'), ''), NULLIF(eseller.fn_XmlInt(p_paymentxml, '/Payment/PaymentTypeID'), 0));
    END IF;
    INSERT INTO tmp_orderaddress SELECT v_bill, 1, v_same FROM DUAL WHERE v_bill IS NOT NULL;
    INSERT INTO tmp_orderaddress SELECT v_ship, 0, 1 FROM DUAL WHERE v_ship IS NOT NULL AND v_same = 0;
    INSERT INTO tmp_orderaddress SELECT NULL, 0, 0 FROM DUAL WHERE v_bill IS NULL AND v_ship IS NULL;
    SELECT v_id AS orderid, o.Total AS total, o.SubTotal AS SubTotal, o.Discount AS Discount, o.Tax AS Tax, o.StatusID AS StatusID,
           s.Name AS StatusName, o.CreatedOn AS ordercreatedon, o.IsGuest AS IsGuest, o.IsBillOrShip AS IsBillOrShip, 1 AS resultId,
           t.addressid AS addressid, t.IsBilling AS IsBilling, t.IsShipping AS IsShipping
    FROM tmp_orderaddress t JOIN eseller.orders o ON o.ID = v_id LEFT JOIN eseller.orderstatus s ON s.ID = o.StatusID;
  END IF;
  DROP TEMPORARY TABLE IF EXISTS tmp_orderaddress;
END //
-- Table 0 how often the customer used the coupon, table 1 how often it was used at all (other
-- orders than p_orderId), table 2 how many orders the customer has.
CREATE OR REPLACE PROCEDURE eseller.GetOrderedCouponByCustomer(p_customerID INT, p_userId INT, p_CouponCode VARCHAR(100), p_orderId INT)
BEGIN
  SELECT COUNT(*) AS customeruses FROM eseller.ordercoupons oc JOIN eseller.salesrules sr ON sr.ID = oc.RuleID JOIN eseller.orders o ON o.ID = oc.OrderID
  WHERE sr.CouponCode = p_CouponCode AND o.CustomerID = p_customerID AND o.IsDelete = 0 AND oc.OrderID <> IFNULL(p_orderId, 0);
  SELECT COUNT(*) AS couponuses FROM eseller.ordercoupons oc JOIN eseller.salesrules sr ON sr.ID = oc.RuleID JOIN eseller.orders o ON o.ID = oc.OrderID
  WHERE sr.CouponCode = p_CouponCode AND o.IsDelete = 0 AND oc.OrderID <> IFNULL(p_orderId, 0);
  SELECT COUNT(*) AS customerorders FROM eseller.orders o WHERE o.CustomerID = p_customerID AND o.IsDelete = 0 AND o.ID <> IFNULL(p_orderId, 0);
END //
CREATE OR REPLACE PROCEDURE eseller.GetCategoryIdByProductId(p_productId INT, p_userId INT)
BEGIN
  SELECT pc.CategoryID AS categoryId, c.Name AS categoryName FROM core.productcategory pc JOIN core.category c ON c.ID = pc.CategoryID
  WHERE pc.ProductID = p_productId ORDER BY pc.CategoryID;
END //
-- The ten result sets the discount calculation reads, for the products, customer and order of
-- the XML (<Product><ID/></Product>...<Customer><ID/></Customer><Order><ID/></Order>):
-- 0 products, 1 their categories, 2 states, 3 countries, 4 catalog rules of the customer's
-- group, 5 their conditions, 6 shopping cart rules without coupon, 7 their conditions,
-- 8 the customer, 9 the products' categories again.
CREATE OR REPLACE PROCEDURE eseller.GetAddOrderProductDetailsByID(p_ProductXml LONGTEXT, p_UserId INT)
BEGIN
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_ProductXml, ''), 'count(/Product)'), 0);
  DECLARE i INT DEFAULT 1;
  DECLARE v_customer INT DEFAULT eseller.fn_XmlInt(p_ProductXml, '/Customer/ID');
  DROP TEMPORARY TABLE IF EXISTS tmp_products;
  CREATE TEMPORARY TABLE tmp_products (ProductID INT PRIMARY KEY);
  WHILE i <= n DO
    INSERT IGNORE INTO tmp_products VALUES (eseller.fn_XmlInt(p_ProductXml, CONCAT('/Product[', i, ']/ID')));
    SET i = i + 1;
  END WHILE;
  CALL eseller.OrderProductRows();
  CALL eseller.OrderProductCategoryRows();
  SELECT st.ID AS StateID, st.Name AS StateName, st.CountryID AS ContryID FROM masters.state st WHERE st.IsActive = 1 ORDER BY st.Name;
  SELECT ct.ID AS ContryID, ct.Name AS ContryName, ct.Alias AS Alais, ct.IsActive AS IsActive, ct.IsDefault AS IsDefault
  FROM masters.country ct WHERE ct.IsDeleted = 0 AND ct.IsActive = 1 ORDER BY ct.Name;
  CALL eseller.OrderRuleRows(1, v_customer, NULL, 0);
  CALL eseller.OrderRuleRows(1, v_customer, NULL, 1);
  CALL eseller.OrderRuleRows(2, v_customer, 0, 0);
  CALL eseller.OrderRuleRows(2, v_customer, 0, 1);
  CALL eseller.OrderCustomerRow(v_customer);
  CALL eseller.OrderProductCategoryRows();
  DROP TEMPORARY TABLE IF EXISTS tmp_products;
END //
-- Table 0 the customer's addresses (each with the customer columns), table 1 the customer.
CREATE OR REPLACE PROCEDURE eseller.GETORDERADDRESSBYCUSTOMERID(p_customerId INT)
BEGIN
  SELECT c.ID AS customerid, c.EmailID AS customeremailid, a.ID AS addressid, a.Address AS addressinfo, a.CountryID AS ContryID,
         ct.Name AS ContryName, a.StateID AS StateID, st.Name AS StateName, 0 AS cityId, a.City AS cityName,
         a.PhoneNumber AS PhoneNumber, a.Fax AS Fax, a.ZipCode AS ZipCode, a.IsBilling AS IsBilling, a.IsShipping AS IsShipping,
         a.IsDefault AS IsDefaultAddress, a.IsActive AS addressisactive, a.FirstName AS FirstName, a.LastName AS LastName,
         a.NotificationMail AS NotificationMail, a.CompanyName AS companyName
  FROM eseller.customeraddresses a
  JOIN eseller.customers c ON c.ID = a.CustomerID
  LEFT JOIN masters.country ct ON ct.ID = a.CountryID
  LEFT JOIN masters.state st ON st.ID = a.StateID
  WHERE a.CustomerID = p_customerId AND a.IsDeleted = 0 AND a.IsActive = 1
  ORDER BY a.IsDefault DESC, a.ID;
  CALL eseller.OrderCustomerRow(p_customerId);
END //
-- The address rows of an order: the billing address (IsShipping too when it ships there) and the
-- shipping address.
CREATE OR REPLACE PROCEDURE eseller.OrderAddressRows(p_OrderID INT)
BEGIN
  SELECT a.ID AS addressid, a.Address AS addressinfo, a.CountryID AS ContryID, ct.Name AS ContryName, a.StateID AS StateID,
         st.Name AS StateName, 0 AS cityId, a.City AS cityName, a.PhoneNumber AS PhoneNumber, a.Fax AS Fax,
         a.ZipCode AS ZipCode, (a.ID = o.BillingAddressID) AS IsBilling, (a.ID = o.ShippingAddressID) AS IsShipping,
         a.IsDefault AS IsDefaultAddress, a.IsActive AS addressisactive, a.FirstName AS FirstName, a.LastName AS LastName,
         a.NotificationMail AS NotificationMail, a.CompanyName AS companyName
  FROM eseller.orders o
  JOIN eseller.customeraddresses a ON a.ID IN (o.BillingAddressID, o.ShippingAddressID)
  LEFT JOIN masters.country ct ON ct.ID = a.CountryID
  LEFT JOIN masters.state st ON st.ID = a.StateID
  WHERE o.ID = p_OrderID
  ORDER BY (a.ID = o.BillingAddressID) DESC;
END //
-- The fourteen result sets of an order (<Order><ID>n</ID></Order>): 0 the order, 1 its customer,
-- 2 countries, 3 states, 4 the order's billing and shipping address, 5 its products (one row per
-- attribute), 6 catalog rules of the customer's group, 7 their conditions, 8 shopping cart rules
-- with a coupon code, 9 their conditions, 10 the products' categories, 11 the coupons applied to
-- the order, 12 all addresses of the customer, 13 the products' location quantities.
CREATE OR REPLACE PROCEDURE eseller.GetOrderDetailsByID(p_xmlorder LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT eseller.fn_XmlInt(p_xmlorder, '/Order/ID');
  DECLARE v_customer INT;
  SELECT o.CustomerID INTO v_customer FROM eseller.orders o WHERE o.ID = v_id AND o.IsDelete = 0;
  DROP TEMPORARY TABLE IF EXISTS tmp_products;
  CREATE TEMPORARY TABLE tmp_products (ProductID INT PRIMARY KEY);
  INSERT IGNORE INTO tmp_products SELECT op.ProductID FROM eseller.orderreferenceproducts op WHERE op.OrderID = v_id AND v_customer IS NOT NULL;
  SELECT o.ID AS orderid, o.Total AS total, o.SubTotal AS SubTotal, o.Discount AS Discount, o.Tax AS Tax,
         o.ShippingCharge AS ShippingCharge, o.HandlingCharge AS HandlingCharge, o.IsActive AS orderisactive, o.IsDelete AS IsDelete,
         o.CreatedBy AS ordercreatedby, o.CreatedOn AS ordercreatedon, o.ModifiedOn AS ordermodifiedon, IFNULL(o.ModifiedBy, o.CreatedBy) AS modifiedby,
         core.fn_ModifiedUserGroup(IFNULL(o.ModifiedBy, o.CreatedBy), p_UserId) AS modifiedUserGroup, o.IsGuest AS IsGuest,
         o.DueDate AS DueDate, o.Comments AS Comments, o.IsBillOrShip AS IsBillOrShip, o.StatusID AS StatusID, s.Name AS StatusName,
         o.CustomerID AS customerid, c.EmailID AS customeremailid, o.IsLandavex AS LandavexFunctinality,
         pay.ID AS paymentid, pay.PONumber AS ponumber, pay.PaymentTypeID AS paymentTypeID, pm.Name AS paymentTypeName,
         IFNULL(o.ShippingMethodID, 0) AS shippingmethodid, o.ShippingMethodName AS shippingmethodname
  FROM eseller.orders o
  LEFT JOIN eseller.orderstatus s ON s.ID = o.StatusID
  LEFT JOIN eseller.customers c ON c.ID = o.CustomerID
  LEFT JOIN eseller.orderpayments pay ON pay.ID = (SELECT MAX(p2.ID) FROM eseller.orderpayments p2 WHERE p2.OrderID = o.ID)
  LEFT JOIN masters.paymentmethods pm ON pm.ID = pay.PaymentTypeID
  WHERE o.ID = v_id AND o.IsDelete = 0;
  CALL eseller.OrderCustomerRow(v_customer);
  SELECT ct.ID AS ContryID, ct.Name AS ContryName, ct.Alias AS Alais, ct.IsActive AS IsActive, ct.IsDefault AS IsDefault
  FROM masters.country ct WHERE ct.IsDeleted = 0 AND ct.IsActive = 1 ORDER BY ct.Name;
  SELECT st.ID AS StateID, st.Name AS StateName, st.CountryID AS ContryID FROM masters.state st WHERE st.IsActive = 1 ORDER BY st.Name;
  CALL eseller.OrderAddressRows(IF(v_customer IS NULL, 0, v_id));
  SELECT op.OrderID AS OrderId, p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, p.ERPReferenceId AS ERPReferenceId,
         op.OriginalPrice AS Price, op.CustomPrice AS CustomPrice, op.Qty AS Quantity, op.Uom AS uomname, op.Discount AS Discount, op.Tax AS Tax,
         op.SubTotal AS SubTotal, op.GrandTotal AS GrandTotal, op.SpecialNotes AS SpecialNotes,
         EXISTS (SELECT 1 FROM eseller.ordertracking tr WHERE tr.OrderID = op.OrderID AND tr.ProductID = op.ProductID) AS isShipped,
         pav.AttributeID AS pattributeId, at.Name AS pattributeName, pav.String_Value AS pstringValue, pav.Numeric_Value AS pnumericValue,
         at.AttributeTypeID AS pattributeTypeId, at.DataType AS pdataType
  FROM eseller.orderreferenceproducts op
  JOIN tmp_products t ON t.ProductID = op.ProductID
  JOIN core.product p ON p.ID = op.ProductID
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
  LEFT JOIN core.attribute at ON at.ID = pav.AttributeID
  WHERE op.OrderID = v_id
  ORDER BY op.ID, at.SortOrder, at.ID;
  CALL eseller.OrderRuleRows(1, v_customer, NULL, 0);
  CALL eseller.OrderRuleRows(1, v_customer, NULL, 1);
  CALL eseller.OrderRuleRows(2, v_customer, 1, 0);
  CALL eseller.OrderRuleRows(2, v_customer, 1, 1);
  CALL eseller.OrderProductCategoryRows();
  SELECT sr.ID AS ruleID, sr.Name AS ruleName, sr.CouponCode AS couponcode
  FROM eseller.ordercoupons oc JOIN eseller.salesrules sr ON sr.ID = oc.RuleID
  WHERE oc.OrderID = v_id AND v_customer IS NOT NULL ORDER BY sr.ID;
  SELECT a.ID AS addressid, a.Address AS addressinfo, a.CountryID AS ContryID, ct.Name AS ContryName, a.StateID AS StateID,
         st.Name AS StateName, 0 AS cityId, a.City AS cityName, a.PhoneNumber AS PhoneNumber, a.Fax AS Fax,
         a.ZipCode AS ZipCode, a.IsBilling AS IsBilling, a.IsShipping AS IsShipping, a.IsDefault AS IsDefaultAddress,
         a.IsActive AS addressisactive, a.FirstName AS FirstName, a.LastName AS LastName, a.NotificationMail AS NotificationMail,
         a.CompanyName AS companyName
  FROM eseller.customeraddresses a
  LEFT JOIN masters.country ct ON ct.ID = a.CountryID
  LEFT JOIN masters.state st ON st.ID = a.StateID
  WHERE a.CustomerID = v_customer AND a.IsDeleted = 0
  ORDER BY a.ID;
  SELECT lq.ProductID AS productID, p.CatalogItemNo AS CatalogItemNo, lq.LocationID AS LocationID, l.Name AS LocationName,
         lq.Quantity AS quantity, l.City AS city, l.State AS state, l.IsRestricted AS IsRestricted
  FROM eseller.orderlocationquantities lq
  JOIN core.product p ON p.ID = lq.ProductID
  LEFT JOIN core.location l ON l.ID = lq.LocationID
  WHERE lq.OrderID = v_id AND lq.IsQuote = 0 AND v_customer IS NOT NULL
  ORDER BY lq.ProductID, lq.LocationID;
  DROP TEMPORARY TABLE IF EXISTS tmp_products;
END //
CREATE OR REPLACE PROCEDURE eseller.GetProductSearchForOrders(p_typename VARCHAR(100), p_typeValue VARCHAR(100), p_productsearchvalue VARCHAR(500),
                                                              p_orderid INT, p_userId INT, p_filter LONGTEXT, p_customerID INT)
BEGIN
  CALL eseller.OrderProductSearch(p_typename, p_typeValue, p_productsearchvalue, 0, p_orderid);
  CALL eseller.OrderProductRows();
  CALL eseller.OrderCustomerRow(p_customerID);
  DROP TEMPORARY TABLE IF EXISTS tmp_products;
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllPaymentMethods(p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SELECT pm.ID AS paymentTypeID, pm.Name AS paymentTypeName FROM masters.paymentmethods pm
  WHERE core.fn_GridActive(p_Filter, pm.IsActive) ORDER BY pm.ID;
END //
-- Saves a guest customer (<Customer><ID/><EmailID/></Customer>): the guest with that e-mail is
-- reused; answers the customer ID, or -1 without an e-mail.
CREATE OR REPLACE PROCEDURE eseller.SaveGuestCustomerDetails(p_customerXml LONGTEXT, p_UserID INT)
BEGIN
  DECLARE v_email VARCHAR(200) DEFAULT TRIM(eseller.fn_XmlValue(p_customerXml, '/Customer/EmailID'));
  DECLARE v_id INT;
  IF v_email = '' THEN
    SELECT -1 AS customerid;
  ELSE
    SELECT c.ID INTO v_id FROM eseller.customers c WHERE c.EmailID = v_email AND c.IsGuest = 1 AND c.IsDeleted = 0 ORDER BY c.ID LIMIT 1;
    IF v_id IS NULL THEN
      INSERT INTO eseller.customers (EmailID, IsGuest, CreatedBy, CreatedOn) VALUES (v_email, 1, p_UserID, NOW());
      SET v_id = LAST_INSERT_ID();
    END IF;
    SELECT v_id AS customerid;
  END IF;
END //
-- The statuses a quote (p_isorder 0) or order (1) went through, newest first by default.
CREATE OR REPLACE PROCEDURE eseller.GetOrderStatusHistory(p_id INT, p_isorder INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                          p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_id, @g_Type = IF(IFNULL(p_isorder, 1) = 0, 0, 1);
  CALL core.GridPage(
    'SELECT h.ID AS HistoryID, h.StatusID AS StatusID, s.Name AS StatusName, s.IsDefault AS IsDefault, s.IsOption AS IsOption,
            s.Comments AS Comments, h.CreatedBy AS CreatedBy, h.CreatedOn AS CreatedOn, h.CreatedBy AS ModifiedBy, h.CreatedOn AS ModifiedOn
     FROM eseller.orderstatushistory h JOIN eseller.orderstatus s ON s.ID = h.StatusID
     WHERE h.RefID = @g_Key AND h.IsOrder = @g_Type AND core.fn_GridFilter(@g_Filter, ''StatusName'', s.Name)',
    'HistoryID,StatusName,CreatedOn', IFNULL(p_OrderByCol, 'HistoryID'), IFNULL(p_IsAsc, 0), p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.GetCouponDetailsByCouponCode(p_CouponCode VARCHAR(100), p_CustomerId INT, p_UserId INT)
BEGIN
  DECLARE v_rule INT;
  SELECT sr.ID INTO v_rule FROM eseller.salesrules sr
  WHERE sr.CouponCode = TRIM(p_CouponCode) AND sr.RuleTypeID = 2 AND sr.IsActive = 1 AND sr.IsDelete = 0
    AND (sr.FromDate IS NULL OR sr.FromDate <= NOW()) AND (sr.ToDate IS NULL OR sr.ToDate >= CURDATE())
    AND EXISTS (SELECT 1 FROM eseller.salesrulecustomergroups scg JOIN eseller.customergroupreference gr ON gr.CustomerGroupID = scg.CustomerGroupID
                WHERE scg.RuleID = sr.ID AND gr.CustomerID = p_CustomerId)
  ORDER BY sr.Priority, sr.ID LIMIT 1;
  SELECT sr.ID AS ruleID, sr.Name AS ruleName, sr.Description AS description, sr.IsActive AS isactive, 1 AS iscouponcodeavailable,
         sr.CouponCode AS couponcode, sr.UsesPerCoupon AS userpercoupon, sr.UsesPerCustomer AS userpercustomer, sr.FromDate AS fromdate,
         sr.ToDate AS todate, sr.OtherCondition AS othercondition, sr.OtherConditionValue AS otherconditionvalue, sr.Priority AS priority,
         sa.RuleID AS ActionID, sa.DiscountAmount AS DiscountAmount, sa.MaximumQty AS MaximumQty, sa.DiscountQty AS DiscountQty,
         sa.ApplytoShipping AS ApplytoShipping, sa.FreeShip AS FreeShip, sa.StopRulesProcessing AS StopRulesProcessing,
         sa.ActionTypeID AS ActionTypeID, at.Name AS ActionTypeName
  FROM eseller.salesrules sr
  LEFT JOIN eseller.salesruleactions sa ON sa.RuleID = sr.ID
  LEFT JOIN eseller.actiontypes at ON at.ID = sa.ActionTypeID
  WHERE sr.ID = v_rule;
  SELECT sc.ID AS conditionID, sc.FieldID AS promotionID, pf.Name AS Name, sc.AttributeID AS promotionAttributeID, sc.Value AS promotionValues,
         sc.Priority AS Priority, ct.ID AS ConditionTypeID, ct.Name AS ConditionName, ct.Code AS ConditionCode,
         pf.Code AS code, pf.IsDecimal AS isdecimal, pf.DataType AS datatype
  FROM eseller.salesruleconditions sc
  JOIN eseller.promotionconditionfields pf ON pf.ID = sc.FieldID
  JOIN eseller.conditiontypes ct ON ct.ID = sc.ConditionTypeID
  WHERE sc.RuleID = v_rule ORDER BY sc.ID;
END //
-- Stores the tracking numbers of shipped products
-- (<ProductShippingTracking><ProductID/><TrackingNo/><CarrierId/></ProductShippingTracking>...);
-- answers the order row, resultId the number of products stored.
CREATE OR REPLACE PROCEDURE eseller.UpdateShippingandTrackingNo(p_OrderId INT, p_ProductShipping LONGTEXT, p_UserId INT)
BEGIN
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_ProductShipping, ''), 'count(//ProductShippingTracking)'), 0);
  DECLARE i INT DEFAULT 1;
  DECLARE v_done INT DEFAULT 0;
  WHILE i <= n DO
    INSERT INTO eseller.ordertracking (OrderID, ProductID, ShippingMethodID, TrackingNo, CreatedBy)
    SELECT p_OrderId, op.ProductID, NULLIF(eseller.fn_XmlInt(p_ProductShipping, CONCAT('//ProductShippingTracking[', i, ']/CarrierId')), 0),
           eseller.fn_XmlValue(p_ProductShipping, CONCAT('//ProductShippingTracking[', i, ']/TrackingNo')), p_UserId
    FROM eseller.orderreferenceproducts op JOIN eseller.orders o ON o.ID = op.OrderID AND o.IsDelete = 0
    WHERE op.OrderID = p_OrderId AND op.ProductID = eseller.fn_XmlInt(p_ProductShipping, CONCAT('//ProductShippingTracking[', i, ']/ProductID'))
      AND TRIM(eseller.fn_XmlValue(p_ProductShipping, CONCAT('//ProductShippingTracking[', i, ']/TrackingNo'))) <> ''
    LIMIT 1;
    SET v_done = v_done + ROW_COUNT(), i = i + 1;
  END WHILE;
  CALL eseller.OrderRow(p_OrderId, p_UserId, v_done);
END //
CREATE OR REPLACE PROCEDURE eseller.GetStoreLocations()
BEGIN
  SELECT l.ID AS LocationID, l.Name AS LocationName, l.City AS city, l.State AS state, l.IsRestricted AS IsRestricted,
         l.CreatedBy AS locationcreatedby, l.CreatedOn AS locationcreatedon
  FROM core.location l WHERE l.IsActive = 1 ORDER BY l.Name;
END //
CREATE OR REPLACE PROCEDURE masters.GetStatebyCountryByCode(p_code VARCHAR(100))
BEGIN
  SELECT st.ID AS StateID, st.Name AS StateName, st.Name AS StateCode, st.CountryID AS ContryID
  FROM masters.state st WHERE st.Name = TRIM(p_code) AND st.IsActive = 1 ORDER BY st.ID;
END //
CREATE OR REPLACE PROCEDURE masters.GetCountryDetailsByName(p_code VARCHAR(100))
BEGIN
  SELECT ct.ID AS ContryID, ct.Name AS ContryName, ct.Alias AS Alais, ct.IsActive AS IsActive, ct.IsDeleted AS IsDeleted,
         ct.IsDefault AS IsDefault, ct.CreatedBy AS CreatedBy, ct.CreatedOn AS CreatedOn, ct.ModifiedBy AS ModifiedBy, ct.ModifiedOn AS ModifiedOn
  FROM masters.country ct WHERE (ct.Name = TRIM(p_code) OR ct.Alias = TRIM(p_code)) AND ct.IsDeleted = 0 ORDER BY ct.ID;
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllTrackingByOrderId(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                            p_orderid INT, p_userId INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_userId, @g_Key = p_orderid;
  CALL core.GridPage(
    'SELECT tr.ID AS trackingid, p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, tr.OrderID AS OrderId, 1 AS isShipped,
            IFNULL(tr.ShippingMethodID, 0) AS shippingmethodid, sm.Name AS shippingmethodname, sm.Value AS shippingmethodvalue,
            tr.TrackingNo AS TrackingNo, tr.CreatedOn AS CreatedOn
     FROM eseller.ordertracking tr
     JOIN core.product p ON p.ID = tr.ProductID
     LEFT JOIN masters.shippingmethods sm ON sm.ID = tr.ShippingMethodID
     WHERE tr.OrderID = @g_Key AND core.fn_GridFilter(@g_Filter, ''TrackingNo'', tr.TrackingNo)
       AND core.fn_GridFilter(@g_Filter, ''CatalogItemNo'', p.CatalogItemNo)',
    'trackingid,CatalogItemNo,TrackingNo,shippingmethodname,CreatedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.ChangeOrderStatus(p_orderID INT, p_statusID INT, p_userID INT)
BEGIN
  CALL eseller.UpdateStatusByOrderId(p_orderID, p_statusID, p_userID);
END //
DELIMITER ;
