-- Procedures of RalviVia DAL Product: a product's related products and its detail page, the
-- shopper's cart and wish list (shopper = core.users id).
DELIMITER //
-- The active related products of a product (Tables[0]): one row per related product and
-- attribute value; productID and relatedProductId are the related product's id.
CREATE OR REPLACE PROCEDURE eseller.Getrelatedproductbyproductid(p_Productid INT)
BEGIN
  SELECT r.ID AS productID, r.ID AS relatedProductId, r.CatalogItemNo, r.Description, r.ShortDescription,
         r.ERPReferenceId, r.DefaultPrice AS Price, r.IsActive,
         c.ID AS categoryId, c.Name AS CategoryName, c.CategoryCode,
         a.ID AS pattributeId, a.Name AS pattributeName, pav.String_Value AS pstringValue,
         pav.Numeric_Value AS pnumericValue, a.DataType AS pdataType, a.AttributeTypeID AS pattributeTypeId,
         pav.IsMultiLine AS pattributeismultiline, a.SortOrder AS psortOrder
  FROM core.relatedproducts rp
  JOIN core.product r ON r.ID = rp.RelatedProductID AND r.IsActive = 1 AND r.IsDeleted = 0
  LEFT JOIN core.category c ON c.ID = (SELECT MIN(pc.CategoryID) FROM core.productcategory pc WHERE pc.ProductID = r.ID)
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = r.ID
  LEFT JOIN core.attribute a ON a.ID = pav.AttributeID AND a.IsActive = 1
  WHERE rp.ProductID = p_Productid AND rp.IsActive = 1
  ORDER BY rp.SortOrder, r.ID, a.SortOrder, a.ID;
END //
-- Adds a product to the shopper's cart (the same product and unit again adds to its quantity,
-- at the new price); an item moved from the wish list leaves the shopper's wish lists. Answers
-- the cart (Tables[0], one BO.Order row per line: orderid the line, ProID/ProItemNo the
-- product, total the line, SubTotal the cart). The order's Status list is not a parameter.
CREATE OR REPLACE PROCEDURE eseller.SaveAddProducttoCartbyShopperId(p_ShopperId INT, p_ProductId VARCHAR(50),
  p_P21ReferenceProductId VARCHAR(50), p_Price DECIMAL(18,4), p_UOM INT, p_Qty INT, p_FromWishList TINYINT(1))
BEGIN
  DECLARE v_product INT DEFAULT IF(TRIM(p_ProductId) REGEXP '^[0-9]+$', CAST(TRIM(p_ProductId) AS INT), NULL);
  DECLARE v_line INT;
  IF v_product IS NOT NULL THEN
    SELECT MIN(sc.ID) INTO v_line FROM eseller.shoppercart sc
    WHERE sc.ShopperID = p_ShopperId AND sc.ProductID = v_product AND sc.UomID = IFNULL(p_UOM, 0);
    IF v_line IS NULL THEN
      INSERT INTO eseller.shoppercart (ShopperID, ProductID, P21ReferenceProductID, Price, UomID, Qty, CreatedOn)
      VALUES (p_ShopperId, v_product, p_P21ReferenceProductId, IFNULL(p_Price, 0), IFNULL(p_UOM, 0), IFNULL(p_Qty, 1), NOW());
    ELSE
      UPDATE eseller.shoppercart sc SET sc.Qty = sc.Qty + IFNULL(p_Qty, 1), sc.Price = IFNULL(p_Price, sc.Price),
             sc.P21ReferenceProductID = IFNULL(p_P21ReferenceProductId, sc.P21ReferenceProductID), sc.ModifiedOn = NOW()
      WHERE sc.ID = v_line;
    END IF;
    IF p_FromWishList = 1 THEN
      DELETE wp FROM eseller.wishlistproducts wp JOIN eseller.wishlists w ON w.ID = wp.WishListID
      WHERE w.ShopperID = p_ShopperId AND wp.ProductID = v_product;
    END IF;
  END IF;
  SELECT sc.ID AS orderid, sc.ProductID AS ProID, p.CatalogItemNo AS ProItemNo, sc.P21ReferenceProductID,
         sc.Price, sc.Qty AS Quantity, sc.UomID, sc.Price * sc.Qty AS total,
         (SELECT SUM(x.Price * x.Qty) FROM eseller.shoppercart x WHERE x.ShopperID = p_ShopperId) AS SubTotal,
         sc.CreatedOn AS ordercreatedon, sc.ModifiedOn AS ordermodifiedon
  FROM eseller.shoppercart sc
  JOIN core.product p ON p.ID = sc.ProductID
  WHERE sc.ShopperID = p_ShopperId
  ORDER BY sc.ID;
END //
-- A product's detail page: Tables[0] the product with its price rule, Tables[1] its attribute
-- values, Tables[2] its inventory, Tables[3] its attribute values placed in attribute group
-- types (one row per group type and attribute, gt* columns).
CREATE OR REPLACE PROCEDURE eseller.GetAttributesbyProductId(p_ProductId INT, p_shopperid INT)
BEGIN
  SELECT p.ID AS productID, p.CatalogItemNo, p.Description, p.ShortDescription, p.ERPReferenceId,
         p.DefaultPrice AS Price, p.IsActive,
         IFNULL(ps.ID, 0) AS PriceAttributeId, IFNULL(ps.IsPercentage, 0) AS IsPercentage,
         IFNULL(ps.IsMarkedDown, 0) AS IsMarkDown, IFNULL(ps.Value, 0) AS RateValue
  FROM core.product p
  LEFT JOIN core.pricesetting ps ON ps.ID = (SELECT MIN(psp.PriceSettingID) FROM core.pricesettingproduct psp
                                             JOIN core.pricesetting s ON s.ID = psp.PriceSettingID AND s.IsActive = 1
                                             WHERE psp.ProductID = p.ID)
  WHERE p.ID = p_ProductId AND p.IsActive = 1 AND p.IsDeleted = 0;

  SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, pav.String_Value AS pstringValue,
         pav.Numeric_Value AS pnumericValue, a.DataType AS pdataType, a.AttributeTypeID AS pattributeTypeId,
         pav.IsMultiLine AS pattributeismultiline, a.SortOrder AS psortOrder, a.Unit AS pUnit
  FROM core.productattributesvalues pav
  JOIN core.attribute a ON a.ID = pav.AttributeID AND a.IsActive = 1
  WHERE pav.ProductID = p_ProductId
  ORDER BY a.SortOrder, a.ID;

  SELECT pi.ID AS inventoryID, pi.ProductID AS productID, pi.IsManageStock AS isManageStock, pi.IsBackOrder AS isBackOrder,
         pi.MaxQtyCart AS maxQtyCart, pi.MinQtyCart AS minQtyCart, pi.ItemQtyOutofStock AS itemQtyOutofStock,
         pi.Quantity AS quantity, pi.IsMultiples AS invIsMultiples
  FROM core.productinventory pi
  WHERE pi.ProductID = p_ProductId;

  SELECT gt.ID AS gtid, gt.Name AS gtname, gt.Description AS gtdescription, gt.IsActive AS gtisactive, gt.SortOrder AS gtsortorder,
         a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, pav.String_Value AS pstringValue,
         pav.Numeric_Value AS pnumericValue, a.DataType AS pdataType, a.AttributeTypeID AS pattributeTypeId,
         pav.IsMultiLine AS pattributeismultiline, ag.SortOrder AS psortOrder
  FROM core.productattributesvalues pav
  JOIN core.attribute a ON a.ID = pav.AttributeID AND a.IsActive = 1
  JOIN core.attributegroup ag ON ag.AttributeID = a.ID AND ag.IsActive = 1
  JOIN core.attributegrouptype gt ON gt.ID = ag.GroupTypeID AND gt.IsActive = 1 AND gt.IsDeleted = 0
  WHERE pav.ProductID = p_ProductId
  ORDER BY gt.SortOrder, gt.ID, ag.SortOrder, a.ID;
END //
-- Puts a product on the shopper's wish list named p_Name (made when the shopper has none of
-- that name; without a name, the shopper's first list, or a new 'Wish List'); a product already
-- on it (same unit) takes the new quantity and price. Answers the list: Rows[0][0] its id.
CREATE OR REPLACE PROCEDURE eseller.AddToShopperWishList(p_Name VARCHAR(200), p_ProductID INT, p_ShopperID INT,
  p_Price DECIMAL(18,4), p_Qty DECIMAL(18,4), p_UomID INT)
BEGIN
  DECLARE v_name VARCHAR(200) DEFAULT NULLIF(TRIM(p_Name), '');
  DECLARE v_list INT;
  DECLARE v_item INT;
  SELECT MIN(w.ID) INTO v_list FROM eseller.wishlists w
  WHERE w.ShopperID = p_ShopperID AND w.IsActive = 1 AND (v_name IS NULL OR w.Name = v_name);
  IF v_list IS NULL THEN
    INSERT INTO eseller.wishlists (Name, ShopperID, IsActive, CreatedBy, CreatedOn)
    VALUES (IFNULL(v_name, 'Wish List'), p_ShopperID, 1, p_ShopperID, NOW());
    SET v_list = LAST_INSERT_ID();
  END IF;
  SELECT MIN(wp.ID) INTO v_item FROM eseller.wishlistproducts wp
  WHERE wp.WishListID = v_list AND wp.ProductID = p_ProductID AND IFNULL(wp.UomID, 0) = IFNULL(p_UomID, 0);
  IF v_item IS NULL THEN
    INSERT INTO eseller.wishlistproducts (WishListID, ProductID, Price, Qty, UomID, CreatedOn)
    VALUES (v_list, p_ProductID, IFNULL(p_Price, 0), IFNULL(p_Qty, 1), p_UomID, NOW());
  ELSE
    UPDATE eseller.wishlistproducts wp SET wp.Price = IFNULL(p_Price, wp.Price), wp.Qty = IFNULL(p_Qty, wp.Qty)
    WHERE wp.ID = v_item;
  END IF;
  UPDATE eseller.wishlists w SET w.ModifiedBy = p_ShopperID, w.ModifiedOn = NOW() WHERE w.ID = v_list;
  SELECT w.ID AS wishlistid, w.Name AS wishlistname, w.ShopperID AS wshopperid, w.IsActive AS wisactive
  FROM eseller.wishlists w WHERE w.ID = v_list;
END //
DELIMITER ;
