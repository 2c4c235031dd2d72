-- Procedures of DAL DealerPortal.CMS, per website: pages (rows carry websiteID and the page as
-- PageID, Title...), blocks (the content items of a page: conID, conTitle...), menus (ID, Title,
-- URL, MenuType...), forms (PageID and FormCMSID) and e-mail templates (PageID, Name...). Grids
-- answer the page, then the total count (core.GridPage of db10's CommonClass.sql). Deletes answer
-- resultId 1 (0 when nothing was deleted). A page save answers the page id in table 0 and the page
-- in table 1; a page save with an empty or taken title, a menu save with an empty title and a
-- template save with an empty or taken name answer resultId -1. An element the caller leaves out
-- of a save keeps the stored value.
DELIMITER //
CREATE OR REPLACE PROCEDURE dealer.GetAllDealerPageByTypeID(p_typeID INT, p_WebsiteId INT, p_PageIndex INT, p_RecordPerPage INT,
                                                            p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_WebsiteId, @g_Type = p_typeID;
  CALL core.GridPage(
    'SELECT c.WebsiteID AS websiteID, c.ID AS PageID, c.Name AS Name, c.ContentTypeID AS ContentTypeID, c.DataTypeID AS DataTypeID,
            c.Title AS Title, c.Url AS Url, c.Value AS Value, c.SortOrder AS SortOrder, c.IsActive AS IsActive, c.IsDeleted AS IsDeleted,
            c.CreatedBy AS CreatedBy, c.CreatedOn AS CreatedOn, c.ModifiedBy AS ModifiedBy, c.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(c.ModifiedBy, c.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM dealer.cms c
     WHERE c.WebsiteID = @g_Key AND c.TypeID = @g_Type AND c.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, c.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''Title'', c.Title) AND core.fn_GridFilter(@g_Filter, ''Url'', c.Url)
       AND core.fn_GridCanView(@g_Filter, c.CreatedBy, @g_UserId)',
    'SortOrder,PageID,Title,Url,IsActive,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
-- CmsInfo: <CMSInfo><PageID/><ContentTypeID/>[<Title/>][<Url/>]<IsActive/><Value/>[<ContentID/><ProductID/><CategoryID/>
-- [<Images/>]<Description/>][<MenuID/><ParentID/><MenuType/>](<Slider><SliderID/></Slider>)*(<Post><PostID/></Post>)*<WebSiteID/></CMSInfo>
CREATE OR REPLACE PROCEDURE dealer.SaveAndUpdateDealerPageandBlock(p_CmsInfo LONGTEXT, p_TypeId INT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/PageID'), '') AS INT), 0);
  DECLARE v_website INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/WebSiteID'), '') AS INT), 0);
  DECLARE v_hastitle INT DEFAULT ExtractValue(p_CmsInfo, 'count(/CMSInfo/Title)');
  DECLARE v_title VARCHAR(500) DEFAULT TRIM(eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Title'));
  DECLARE v_active TINYINT(1) DEFAULT ExtractValue(p_CmsInfo, '/CMSInfo/IsActive') IN ('1', 'True');
  DECLARE v_content INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/ContentID'), '') AS INT), 0);
  DECLARE v_menu INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/MenuID'), '') AS INT), 0);
  DECLARE v_count INT;
  DECLARE v_sort INT;
  DECLARE i INT DEFAULT 1;
  IF (v_id = 0 AND (v_hastitle = 0 OR v_title = '')) OR (v_hastitle > 0 AND v_title = '')
     OR (v_hastitle > 0 AND EXISTS (SELECT 1 FROM dealer.cms c WHERE c.WebsiteID = v_website AND c.TypeID = p_TypeId
                                    AND c.Title = v_title AND c.IsDeleted = 0 AND c.ID <> v_id)) THEN
    SELECT -1 AS resultId;
    SELECT v_website AS websiteID, v_id AS PageID, v_title AS Title, -1 AS resultId;
  ELSE
    IF v_id = 0 THEN
      SET v_sort = (SELECT IFNULL(MAX(c.SortOrder), 0) + 1 FROM dealer.cms c WHERE c.WebsiteID = v_website AND c.TypeID = p_TypeId);
      INSERT INTO dealer.cms (WebsiteID, TypeID, Name, ContentTypeID, Title, Url, Value, SortOrder, IsActive, CreatedBy, CreatedOn)
      VALUES (v_website, p_TypeId, v_title, IFNULL(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/ContentTypeID'), '') AS INT), 0), v_title,
              eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Url'), eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Value'), v_sort, v_active, p_UserId, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE dealer.cms c
      SET c.Title = IF(v_hastitle > 0, v_title, c.Title), c.Name = IF(v_hastitle > 0, v_title, c.Name),
          c.Url = IF(ExtractValue(p_CmsInfo, 'count(/CMSInfo/Url)') > 0, eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Url'), c.Url),
          c.ContentTypeID = IFNULL(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/ContentTypeID'), '') AS INT), c.ContentTypeID),
          c.Value = IF(eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Value') <> '', eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Value'), c.Value),
          c.IsActive = v_active, c.ModifiedBy = p_UserId, c.ModifiedOn = NOW()
      WHERE c.ID = v_id AND c.WebsiteID = v_website;
    END IF;
    -- The block (content item) the page carries.
    IF ExtractValue(p_CmsInfo, 'count(/CMSInfo/ContentID)') > 0 THEN
      IF v_content = 0 THEN
        SET v_sort = (SELECT IFNULL(MAX(cc.SortOrder), 0) + 1 FROM dealer.cmscontent cc WHERE cc.CMSID = v_id);
        INSERT INTO dealer.cmscontent (CMSID, WebsiteID, Title, Description, Images, ProductID, CategoryID, SortOrder, CreatedBy, CreatedOn)
        VALUES (v_id, v_website, IF(v_hastitle > 0, v_title, NULL), eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Description'), eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Images'),
                NULLIF(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/ProductID'), '') AS INT), 0),
                NULLIF(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/CategoryID'), '') AS INT), 0), v_sort, p_UserId, NOW());
      ELSE
        UPDATE dealer.cmscontent cc
        SET cc.Description = eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Description'),
            cc.Images = IF(ExtractValue(p_CmsInfo, 'count(/CMSInfo/Images)') > 0, eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Images'), cc.Images),
            cc.ProductID = NULLIF(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/ProductID'), '') AS INT), 0),
            cc.CategoryID = NULLIF(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/CategoryID'), '') AS INT), 0),
            cc.ModifiedBy = p_UserId, cc.ModifiedOn = NOW()
        WHERE cc.ID = v_content AND cc.CMSID = v_id;
      END IF;
    END IF;
    -- A menu entry that opens the page: the given menu is pointed at it, or a new one is made.
    IF ExtractValue(p_CmsInfo, 'count(/CMSInfo/MenuID)') > 0 THEN
      IF v_menu > 0 THEN
        UPDATE dealer.menus m SET m.CMSID = v_id, m.ModifiedBy = p_UserId, m.ModifiedOn = NOW() WHERE m.ID = v_menu AND m.WebsiteID = v_website;
      ELSE
        INSERT INTO dealer.menus (WebsiteID, Title, CMSID, ParentID, Level, Type, CreatedBy, CreatedOn)
        VALUES (v_website, (SELECT c.Title FROM dealer.cms c WHERE c.ID = v_id), v_id, IFNULL(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/ParentID'), '') AS INT), 0),
                IFNULL((SELECT pm.Level + 1 FROM dealer.menus pm WHERE pm.ID = CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/ParentID'), '') AS INT)), 0),
                IFNULL(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/MenuType'), '') AS INT), 0), p_UserId, NOW());
      END IF;
    END IF;
    -- The sliders and posts the page shows, when the caller sends them.
    SET v_count = ExtractValue(p_CmsInfo, 'count(/CMSInfo/Slider)');
    IF v_count > 0 THEN
      DELETE cs FROM dealer.cmssliders cs WHERE cs.CMSID = v_id;
      WHILE i <= v_count DO
        INSERT IGNORE INTO dealer.cmssliders (CMSID, SliderID)
        VALUES (v_id, CAST(ExtractValue(p_CmsInfo, CONCAT('/CMSInfo/Slider[', i, ']/SliderID')) AS INT));
        SET i = i + 1;
      END WHILE;
    END IF;
    SET v_count = ExtractValue(p_CmsInfo, 'count(/CMSInfo/Post)'), i = 1;
    IF v_count > 0 THEN
      DELETE cp FROM dealer.cmsposts cp WHERE cp.CMSID = v_id;
      WHILE i <= v_count DO
        INSERT IGNORE INTO dealer.cmsposts (CMSID, PostID)
        VALUES (v_id, CAST(ExtractValue(p_CmsInfo, CONCAT('/CMSInfo/Post[', i, ']/PostID')) AS INT));
        SET i = i + 1;
      END WHILE;
    END IF;
    SELECT v_id AS resultId;
    SELECT c.WebsiteID AS websiteID, c.ID AS PageID, c.Name AS Name, c.ContentTypeID AS ContentTypeID, c.DataTypeID AS DataTypeID,
           c.Title AS Title, c.Url AS Url, c.Value AS Value, c.SortOrder AS SortOrder, c.IsActive AS IsActive, c.IsDeleted AS IsDeleted,
           c.CreatedBy AS CreatedBy, c.CreatedOn AS CreatedOn, c.ModifiedBy AS ModifiedBy, c.ModifiedOn AS ModifiedOn,
           2 AS modifiedUserGroup, 1 AS resultId
    FROM dealer.cms c WHERE c.ID = v_id;
  END IF;
END //
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerPage(p_PageID INT, p_WebsiteId INT, p_UserId INT)
BEGIN
  DECLARE v_done INT;
  UPDATE dealer.cms c SET c.IsDeleted = 1, c.ModifiedBy = p_UserId, c.ModifiedOn = NOW()
  WHERE c.ID = p_PageID AND c.WebsiteID = p_WebsiteId AND c.IsDeleted = 0;
  SET v_done = ROW_COUNT();
  UPDATE dealer.cmscontent cc SET cc.IsDeleted = 1 WHERE cc.CMSID = p_PageID AND v_done > 0;
  SELECT IF(v_done > 0, 1, 0) AS resultId;
END //
-- The page, with its first block (conID...) when it has one.
CREATE OR REPLACE PROCEDURE dealer.GetDealerPageById(p_PageID INT, p_UserId INT, p_WebsiteID INT, p_Filter LONGTEXT)
BEGIN
  SELECT c.WebsiteID AS websiteID, c.ID AS PageID, c.Name AS Name, c.ContentTypeID AS ContentTypeID, c.DataTypeID AS DataTypeID,
         c.Title AS Title, c.Url AS Url, c.Value AS Value, c.SortOrder AS SortOrder, c.IsActive AS IsActive, c.IsDeleted AS IsDeleted,
         c.CreatedBy AS CreatedBy, c.CreatedOn AS CreatedOn, c.ModifiedBy AS ModifiedBy, c.ModifiedOn AS ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(c.ModifiedBy, c.CreatedBy), p_UserId) AS modifiedUserGroup,
         cc.ID AS conID, cc.Title AS conTitle, cc.Description AS conDescription, cc.Url AS conUrl, cc.Images AS conImages,
         cc.IsActive AS conIsActive, cc.ProductID AS conProductID, cc.CategoryID AS conCategoryID
  FROM dealer.cms c
  LEFT JOIN dealer.cmscontent cc ON cc.ID = (SELECT MIN(x.ID) FROM dealer.cmscontent x WHERE x.CMSID = c.ID AND x.IsDeleted = 0)
  WHERE c.ID = p_PageID AND c.WebsiteID = p_WebsiteID AND c.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerBlocksByPageID(p_PageID INT, p_WebsiteId INT, p_PageIndex INT, p_RecordPerPage INT,
                                                           p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_WebsiteId, @g_Type = p_PageID;
  CALL core.GridPage(
    'SELECT cc.WebsiteID AS websiteID, cc.ID AS conID, cc.Title AS conTitle, cc.Description AS conDescription, cc.Url AS conUrl,
            cc.Images AS conImages, cc.IsActive AS conIsActive, cc.IsActive AS isactive, cc.ProductID AS conProductID,
            cc.CategoryID AS conCategoryID, cc.SortOrder AS SortOrder, cc.CreatedBy AS CreatedBy, cc.CreatedOn AS CreatedOn,
            core.fn_ModifiedUserGroup(IFNULL(cc.ModifiedBy, cc.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM dealer.cmscontent cc
     WHERE cc.CMSID = @g_Type AND cc.WebsiteID = @g_Key AND cc.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, cc.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''conTitle'', cc.Title) AND core.fn_GridFilter(@g_Filter, ''conDescription'', cc.Description)
       AND core.fn_GridCanView(@g_Filter, cc.CreatedBy, @g_UserId)',
    'SortOrder,conID,conTitle,conDescription,conIsActive,CreatedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE dealer.UpdateDealerPageIsActiveStatusbyID(p_PageID INT, p_WebsiteId INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE dealer.cms c SET c.IsActive = p_IsActive, c.ModifiedBy = p_UserId, c.ModifiedOn = NOW()
  WHERE c.ID = p_PageID AND c.WebsiteID = p_WebsiteId AND c.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_PageID, 0) AS resultId;
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerBlockByID(p_WebsiteId INT, p_BlockID INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SELECT cc.WebsiteID AS websiteID, cc.ID AS conID, cc.Title AS conTitle, cc.Description AS conDescription, cc.Url AS conUrl,
         cc.Images AS conImages, cc.IsActive AS conIsActive, cc.IsActive AS isactive, cc.ProductID AS conProductID,
         cc.CategoryID AS conCategoryID, cc.SortOrder AS SortOrder,
         core.fn_ModifiedUserGroup(IFNULL(cc.ModifiedBy, cc.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM dealer.cmscontent cc WHERE cc.ID = p_BlockID AND cc.WebsiteID = p_WebsiteId AND cc.IsDeleted = 0;
END //
-- ProductDetails: <Product><ID/><WebsiteId/></Product>..., no root; each product becomes a block
-- of the page ContentID with the given title. Answers ContentID.
CREATE OR REPLACE PROCEDURE dealer.AddDealerProductsToCMS(p_ProductDetails LONGTEXT, p_ContentID INT, p_Title VARCHAR(500), p_userId INT)
BEGIN
  DECLARE v_count INT DEFAULT ExtractValue(p_ProductDetails, 'count(/Product)');
  DECLARE v_product INT;
  DECLARE i INT DEFAULT 1;
  WHILE i <= v_count DO
    SET v_product = CAST(ExtractValue(p_ProductDetails, CONCAT('/Product[', i, ']/ID')) AS INT);
    IF NOT EXISTS (SELECT 1 FROM dealer.cmscontent cc WHERE cc.CMSID = p_ContentID AND cc.ProductID = v_product AND cc.IsDeleted = 0) THEN
      INSERT INTO dealer.cmscontent (CMSID, WebsiteID, Title, ProductID, SortOrder, CreatedBy, CreatedOn)
      VALUES (p_ContentID, CAST(ExtractValue(p_ProductDetails, CONCAT('/Product[', i, ']/WebsiteId')) AS INT), p_Title, v_product,
              (SELECT IFNULL(MAX(cc.SortOrder), 0) + 1 FROM dealer.cmscontent cc WHERE cc.CMSID = p_ContentID), p_userId, NOW());
    END IF;
    SET i = i + 1;
  END WHILE;
  SELECT p_ContentID AS conID;
END //
-- One row per product, attribute value and supplier. typename 'Catalog ItemNo' searches the item
-- number, 'Supplier PartNo' the supplier part numbers, any other the value of attribute typeValue.
-- Products already on the page blockId are left out.
CREATE OR REPLACE PROCEDURE dealer.GetDealerProductSearchForCMS(p_WebsiteId INT, p_typename VARCHAR(200), p_typeValue VARCHAR(200),
                                                                p_productsearchvalue VARCHAR(500), p_userId INT, p_blockId INT, p_filter LONGTEXT)
BEGIN
  DECLARE v_like VARCHAR(510) DEFAULT CONCAT('%', IFNULL(p_productsearchvalue, ''), '%');
  SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, p.ERPReferenceId AS ERPReferenceId,
         a.ID AS pattributeId, a.Name AS pattributeName, pav.String_Value AS pstringValue, pav.Numeric_Value AS pnumericValue,
         a.AttributeTypeID AS pattributeTypeId, a.DataType AS pdataType,
         s.ID AS supplierid, s.Name AS suppliername, psl.PartNo AS PartNo
  FROM core.product p
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
  LEFT JOIN core.attribute a ON a.ID = pav.AttributeID
  LEFT JOIN core.productsupplierlocation psl ON psl.ProductID = p.ID
  LEFT JOIN core.supplier s ON s.ID = psl.SupplierID
  WHERE p.IsDeleted = 0 AND p.IsActive = 1
    AND CASE WHEN p_typename = 'Catalog ItemNo' THEN p.CatalogItemNo LIKE v_like
             WHEN p_typename = 'Supplier PartNo' THEN EXISTS (SELECT 1 FROM core.productsupplierlocation x WHERE x.ProductID = p.ID AND x.PartNo LIKE v_like)
             ELSE EXISTS (SELECT 1 FROM core.productattributesvalues x WHERE x.ProductID = p.ID AND x.AttributeID = CAST(NULLIF(p_typeValue, '') AS INT)
                          AND IFNULL(x.String_Value, CAST(x.Numeric_Value AS CHAR)) LIKE v_like) END
    AND NOT EXISTS (SELECT 1 FROM dealer.cmscontent cc WHERE cc.CMSID = p_blockId AND cc.ProductID = p.ID AND cc.IsDeleted = 0)
  ORDER BY p.CatalogItemNo, p.ID, a.ID;
END //
CREATE OR REPLACE PROCEDURE dealer.UpdateDealerBlockIsActiveStatusbyID(p_WebsiteId INT, p_BlockID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE dealer.cmscontent cc SET cc.IsActive = p_IsActive, cc.ModifiedBy = p_UserId, cc.ModifiedOn = NOW()
  WHERE cc.ID = p_BlockID AND cc.WebsiteID = p_WebsiteId AND cc.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_BlockID, 0) AS resultId;
END //
-- SortID: <CMSSortOrder><CMSID/></CMSSortOrder>..., no root; the position is the new order.
CREATE OR REPLACE PROCEDURE dealer.PageAndBlockDealerSortOrder(p_SortID LONGTEXT, p_typeID INT, p_WebsiteId INT)
BEGIN
  DECLARE v_count INT DEFAULT ExtractValue(p_SortID, 'count(/CMSSortOrder)');
  DECLARE i INT DEFAULT 1;
  WHILE i <= v_count DO
    UPDATE dealer.cms c SET c.SortOrder = i
    WHERE c.ID = CAST(ExtractValue(p_SortID, CONCAT('/CMSSortOrder[', i, ']/CMSID')) AS INT) AND c.WebsiteID = p_WebsiteId;
    SET i = i + 1;
  END WHILE;
  SELECT v_count AS PageID;
END //
-- categoryId: <Category><ID/></Category>..., no root. The products of those categories, one row
-- per product, attribute value and supplier; productID is left out.
CREATE OR REPLACE PROCEDURE dealer.GetDealerProductsforAdvancedSearchByCategoryId(p_categoryId LONGTEXT, p_WebsiteId INT, p_selectionID INT, p_productID INT)
BEGIN
  DECLARE v_count INT DEFAULT ExtractValue(p_categoryId, 'count(/Category)');
  DECLARE i INT DEFAULT 1;
  CREATE TEMPORARY TABLE IF NOT EXISTS dealer.tmp_searchcategories (CategoryID INT PRIMARY KEY);
  TRUNCATE TABLE dealer.tmp_searchcategories;
  WHILE i <= v_count DO
    INSERT IGNORE INTO dealer.tmp_searchcategories (CategoryID) VALUES (CAST(ExtractValue(p_categoryId, CONCAT('/Category[', i, ']/ID')) AS INT));
    SET i = i + 1;
  END WHILE;
  SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, p.ERPReferenceId AS ERPReferenceId,
         a.ID AS pattributeId, a.Name AS pattributeName, pav.String_Value AS pstringValue, pav.Numeric_Value AS pnumericValue,
         s.ID AS supplierid, s.Name AS suppliername, psl.PartNo AS PartNo
  FROM core.product p
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
  LEFT JOIN core.attribute a ON a.ID = pav.AttributeID
  LEFT JOIN core.productsupplierlocation psl ON psl.ProductID = p.ID
  LEFT JOIN core.supplier s ON s.ID = psl.SupplierID
  WHERE p.IsDeleted = 0 AND p.IsActive = 1 AND p.ID <> IFNULL(p_productID, 0)
    AND EXISTS (SELECT 1 FROM core.productcategory pc JOIN dealer.tmp_searchcategories t ON t.CategoryID = pc.CategoryID WHERE pc.ProductID = p.ID)
  ORDER BY p.CatalogItemNo, p.ID, a.ID;
  DROP TEMPORARY TABLE dealer.tmp_searchcategories;
END //
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerBlock(p_BlockID INT, p_WebsiteId INT, p_UserId INT)
BEGIN
  UPDATE dealer.cmscontent cc SET cc.IsDeleted = 1, cc.ModifiedBy = p_UserId, cc.ModifiedOn = NOW()
  WHERE cc.ID = p_BlockID AND cc.WebsiteID = p_WebsiteId AND cc.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, 1, 0) AS resultId;
END //
-- Menus of a type under ParentMenuID (0: the top level).
CREATE OR REPLACE PROCEDURE dealer.GetDealerMenuByTypeID(p_TypeID INT, p_ParentMenuID INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                         p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT, p_WebsiteID INT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_WebsiteID, @g_Type = p_TypeID, @g_Parent = IFNULL(p_ParentMenuID, 0);
  CALL core.GridPage(
    'SELECT m.WebsiteID AS websiteID, m.ID AS ID, m.Title AS Title, m.Url AS URL, m.CMSID AS CMSID, m.ParentID AS ParentID, m.Level AS Level,
            m.Type AS MenuType, m.SortOrder AS SortOrder, m.IsActive AS IsActive, m.IsDeleted AS IsDeleted, m.CreatedBy AS CreatedBy,
            m.CreatedOn AS CreatedOn, m.ModifiedBy AS ModifiedBy, m.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(m.ModifiedBy, m.CreatedBy), @g_UserId) AS modifiedUserGroup,
            (SELECT COUNT(*) FROM dealer.menus ch WHERE ch.ParentID = m.ID AND ch.IsDeleted = 0) AS MenuCount
     FROM dealer.menus m
     WHERE m.WebsiteID = @g_Key AND (IFNULL(@g_Type, 0) = 0 OR m.Type = @g_Type) AND m.ParentID = @g_Parent AND m.IsDeleted = 0
       AND core.fn_GridActive(@g_Filter, m.IsActive) AND core.fn_GridFilter(@g_Filter, ''Title'', m.Title)
       AND core.fn_GridFilter(@g_Filter, ''URL'', m.Url) AND core.fn_GridCanView(@g_Filter, m.CreatedBy, @g_UserId)',
    'SortOrder,ID,Title,URL,IsActive,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerMenuByID(p_MenuID INT, p_UserId INT, p_WebsiteID INT, p_Filter LONGTEXT)
BEGIN
  SELECT m.WebsiteID AS websiteID, m.ID AS ID, m.Title AS Title, m.Url AS URL, m.CMSID AS CMSID, m.ParentID AS ParentID, m.Level AS Level,
         m.Type AS MenuType, m.SortOrder AS SortOrder, m.IsActive AS IsActive, m.IsDeleted AS IsDeleted, m.CreatedBy AS CreatedBy,
         m.CreatedOn AS CreatedOn, m.ModifiedBy AS ModifiedBy, m.ModifiedOn AS ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(m.ModifiedBy, m.CreatedBy), p_UserId) AS modifiedUserGroup,
         (SELECT COUNT(*) FROM dealer.menus ch WHERE ch.ParentID = m.ID AND ch.IsDeleted = 0) AS MenuCount
  FROM dealer.menus m WHERE m.ID = p_MenuID AND m.WebsiteID = p_WebsiteID AND m.IsDeleted = 0;
END //
-- Every menu of the website, for the choice of a parent.
CREATE OR REPLACE PROCEDURE dealer.GetAlldealerParentMenus(p_websiteID INT)
BEGIN
  SELECT m.ID AS ID, m.Title AS Title, m.Url AS URL, m.CMSID AS CMSID, m.ParentID AS ParentID, m.Level AS Level, m.Type AS MenuType,
         m.IsActive AS IsActive, m.IsDeleted AS IsDeleted
  FROM dealer.menus m WHERE m.WebsiteID = p_websiteID AND m.IsDeleted = 0
  ORDER BY m.Type, m.Level, m.SortOrder, m.Title;
END //
-- MenuInfo: <WebSite><ID/><Menu><ID/><TypeID/><PageID/><Title/>[<Url/>]<IsActive/><ParentMenuID/></Menu></WebSite>
CREATE OR REPLACE PROCEDURE dealer.SaveAndUpdateDealerMenuItems(p_MenuInfo LONGTEXT, p_userId INT)
BEGIN
  DECLARE v_website INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_MenuInfo, '/WebSite/ID'), '') AS INT), 0);
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_MenuInfo, '/WebSite/Menu/ID'), '') AS INT), 0);
  DECLARE v_title VARCHAR(500) DEFAULT TRIM(eseller.fn_CmsXmlText(p_MenuInfo, '/WebSite/Menu/Title'));
  DECLARE v_parent INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_MenuInfo, '/WebSite/Menu/ParentMenuID'), '') AS INT), 0);
  DECLARE v_page INT DEFAULT NULLIF(CAST(NULLIF(ExtractValue(p_MenuInfo, '/WebSite/Menu/PageID'), '') AS INT), 0);
  DECLARE v_active TINYINT(1) DEFAULT ExtractValue(p_MenuInfo, '/WebSite/Menu/IsActive') IN ('1', 'True');
  DECLARE v_level INT DEFAULT IFNULL((SELECT pm.Level + 1 FROM dealer.menus pm WHERE pm.ID = v_parent), 0);
  IF v_title = '' THEN
    SELECT v_website AS websiteID, v_id AS ID, v_title AS Title, -1 AS resultId;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO dealer.menus (WebsiteID, Title, Url, CMSID, ParentID, Level, Type, SortOrder, IsActive, CreatedBy, CreatedOn)
      VALUES (v_website, v_title, eseller.fn_CmsXmlText(p_MenuInfo, '/WebSite/Menu/Url'), v_page, v_parent, v_level,
              IFNULL(CAST(NULLIF(ExtractValue(p_MenuInfo, '/WebSite/Menu/TypeID'), '') AS INT), 0),
              (SELECT IFNULL(MAX(m.SortOrder), 0) + 1 FROM dealer.menus m WHERE m.WebsiteID = v_website AND m.ParentID = v_parent), v_active, p_userId, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE dealer.menus m
      SET m.Title = v_title, m.Url = IF(ExtractValue(p_MenuInfo, 'count(/WebSite/Menu/Url)') > 0, eseller.fn_CmsXmlText(p_MenuInfo, '/WebSite/Menu/Url'), m.Url),
          m.CMSID = v_page, m.ParentID = v_parent, m.Level = v_level,
          m.Type = IFNULL(CAST(NULLIF(ExtractValue(p_MenuInfo, '/WebSite/Menu/TypeID'), '') AS INT), m.Type),
          m.IsActive = v_active, m.ModifiedBy = p_userId, m.ModifiedOn = NOW()
      WHERE m.ID = v_id AND m.WebsiteID = v_website;
    END IF;
    SELECT m.WebsiteID AS websiteID, m.ID AS ID, m.Title AS Title, m.Url AS URL, m.CMSID AS CMSID, m.ParentID AS ParentID, m.Level AS Level,
           m.Type AS MenuType, m.SortOrder AS SortOrder, m.IsActive AS IsActive, m.CreatedBy AS CreatedBy, m.CreatedOn AS CreatedOn,
           m.ModifiedBy AS ModifiedBy, m.ModifiedOn AS ModifiedOn, 2 AS modifiedUserGroup, 1 AS resultId
    FROM dealer.menus m WHERE m.ID = v_id;
  END IF;
END //
CREATE OR REPLACE PROCEDURE dealer.UpdateDealerMenuIsActiveStatusbyID(p_MenuID INT, p_IsActive TINYINT(1), p_userId INT, p_WebsiteId INT)
BEGIN
  UPDATE dealer.menus m SET m.IsActive = p_IsActive, m.ModifiedBy = p_userId, m.ModifiedOn = NOW()
  WHERE m.ID = p_MenuID AND m.WebsiteID = p_WebsiteId AND m.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_MenuID, 0) AS resultId;
END //
-- The menu goes with the menus under it.
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerMenu(p_MenuID INT, p_userId INT, p_WebsiteId INT)
BEGIN
  UPDATE dealer.menus m SET m.IsDeleted = 1, m.ModifiedBy = p_userId, m.ModifiedOn = NOW()
  WHERE (m.ID = p_MenuID OR m.ParentID = p_MenuID) AND m.WebsiteID = p_WebsiteId AND m.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, 1, 0) AS resultId;
END //
-- WebsiteDetails: <Website><ID/><CMSinformation><FormID/><Title/><Description/><SendMail/><Message/><HTML/><IsActive/><TemplateID/></CMSinformation></Website>
CREATE OR REPLACE PROCEDURE dealer.SaveAndUpdateDealerForm(p_WebsiteDetails LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_website INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_WebsiteDetails, '/Website/ID'), '') AS INT), 0);
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_WebsiteDetails, '/Website/CMSinformation/FormID'), '') AS INT), 0);
  DECLARE v_active TINYINT(1) DEFAULT ExtractValue(p_WebsiteDetails, '/Website/CMSinformation/IsActive') IN ('1', 'True');
  DECLARE v_template INT DEFAULT NULLIF(CAST(NULLIF(ExtractValue(p_WebsiteDetails, '/Website/CMSinformation/TemplateID'), '') AS INT), 0);
  IF v_id = 0 THEN
    INSERT INTO dealer.cmsforms (WebsiteID, Title, Description, SendMail, Message, HTML, TemplateID, IsActive, CreatedBy, CreatedOn)
    VALUES (v_website, eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSinformation/Title'), eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSinformation/Description'),
            ExtractValue(p_WebsiteDetails, '/Website/CMSinformation/SendMail'), eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSinformation/Message'),
            eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSinformation/HTML'), v_template, v_active, p_UserId, NOW());
    SET v_id = LAST_INSERT_ID();
  ELSE
    UPDATE dealer.cmsforms f
    SET f.Title = eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSinformation/Title'), f.Description = eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSinformation/Description'),
        f.SendMail = ExtractValue(p_WebsiteDetails, '/Website/CMSinformation/SendMail'), f.Message = eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSinformation/Message'),
        f.HTML = eseller.fn_CmsXmlText(p_WebsiteDetails, '/Website/CMSinformation/HTML'), f.TemplateID = v_template, f.IsActive = v_active,
        f.ModifiedBy = p_UserId, f.ModifiedOn = NOW()
    WHERE f.ID = v_id AND f.WebsiteID = v_website;
  END IF;
  SELECT f.WebsiteID AS websiteID, f.ID AS PageID, f.ID AS FormCMSID, f.Title AS Title, f.Description AS Description, f.SendMail AS SendMail,
         f.Message AS Message, f.HTML AS HTML, f.TemplateID AS Template, f.IsActive AS IsActive, f.IsDeleted AS IsDeleted,
         f.CreatedBy AS CreatedBy, f.CreatedOn AS CreatedOn, f.ModifiedBy AS ModifiedBy, f.ModifiedOn AS ModifiedOn, 2 AS modifiedUserGroup, 1 AS resultId
  FROM dealer.cmsforms f WHERE f.ID = v_id AND f.WebsiteID = v_website;
END //
CREATE OR REPLACE PROCEDURE dealer.GetAllDealerForm(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                    p_UserID INT, p_WebsiteID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_WebsiteID;
  CALL core.GridPage(
    'SELECT f.WebsiteID AS websiteID, f.ID AS PageID, f.ID AS FormCMSID, f.Title AS Title, f.Description AS Description, f.SendMail AS SendMail,
            f.Message AS Message, f.HTML AS HTML, f.TemplateID AS Template, f.IsActive AS IsActive, f.IsDeleted AS IsDeleted,
            f.CreatedBy AS CreatedBy, f.CreatedOn AS CreatedOn, f.ModifiedBy AS ModifiedBy, f.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(f.ModifiedBy, f.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM dealer.cmsforms f
     WHERE f.WebsiteID = @g_Key AND f.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, f.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''Title'', f.Title) AND core.fn_GridFilter(@g_Filter, ''Description'', f.Description)
       AND core.fn_GridFilter(@g_Filter, ''SendMail'', f.SendMail) AND core.fn_GridCanView(@g_Filter, f.CreatedBy, @g_UserId)',
    'Title,PageID,Description,SendMail,IsActive,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE dealer.UpdateDealerFormIsActiveStatusByID(p_WebsiteID INT, p_FormID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE dealer.cmsforms f SET f.IsActive = p_IsActive, f.ModifiedBy = p_UserId, f.ModifiedOn = NOW()
  WHERE f.ID = p_FormID AND f.WebsiteID = p_WebsiteID AND f.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_FormID, 0) AS resultId;
END //
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerForm(p_WebsiteID INT, p_FormID INT, p_UserId INT)
BEGIN
  UPDATE dealer.cmsforms f SET f.IsDeleted = 1, f.ModifiedBy = p_UserId, f.ModifiedOn = NOW()
  WHERE f.ID = p_FormID AND f.WebsiteID = p_WebsiteID AND f.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, 1, 0) AS resultId;
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerFormByID(p_WebsiteID INT, p_FormID INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SELECT f.WebsiteID AS websiteID, f.ID AS PageID, f.ID AS FormCMSID, f.Title AS Title, f.Description AS Description, f.SendMail AS SendMail,
         f.Message AS Message, f.HTML AS HTML, f.TemplateID AS Template, f.IsActive AS IsActive, f.IsDeleted AS IsDeleted,
         f.CreatedBy AS CreatedBy, f.CreatedOn AS CreatedOn, f.ModifiedBy AS ModifiedBy, f.ModifiedOn AS ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(f.ModifiedBy, f.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM dealer.cmsforms f WHERE f.ID = p_FormID AND f.WebsiteID = p_WebsiteID AND f.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE dealer.GetAllDealerEmailTemplate(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                             p_UserID INT, p_Filter LONGTEXT, p_WebsiteId INT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_WebsiteId;
  CALL core.GridPage(
    'SELECT t.WebsiteID AS websiteID, t.ID AS PageID, t.Name AS Name, t.Title AS Title, t.Value AS Value, t.Template AS Template,
            t.TemplateTypeID AS TemplateTypeID, t.IsActive AS IsActive, t.IsDeleted AS IsDeleted, t.CreatedBy AS CreatedBy,
            t.CreatedOn AS CreatedOn, t.ModifiedBy AS ModifiedBy, t.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(t.ModifiedBy, t.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM dealer.cmsemailtemplates t
     WHERE t.WebsiteID = @g_Key AND t.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, t.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''Name'', t.Name) AND core.fn_GridFilter(@g_Filter, ''Title'', t.Title)
       AND core.fn_GridCanView(@g_Filter, t.CreatedBy, @g_UserId)',
    'Name,PageID,Title,TemplateTypeID,IsActive,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
-- CmsInfo: <CMSInfo><TemplateID/><Name/><Title/><Value/><Template/><TemplateTypeID/><WebsiteId/><IsActive/></CMSInfo>
CREATE OR REPLACE PROCEDURE dealer.SaveAndUpdateDealerEmailTemplate(p_CmsInfo LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_website INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/WebsiteId'), '') AS INT), 0);
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/TemplateID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Name'));
  DECLARE v_active TINYINT(1) DEFAULT ExtractValue(p_CmsInfo, '/CMSInfo/IsActive') IN ('1', 'True');
  IF v_name = '' OR EXISTS (SELECT 1 FROM dealer.cmsemailtemplates t WHERE t.WebsiteID = v_website AND t.Name = v_name AND t.IsDeleted = 0 AND t.ID <> v_id) THEN
    SELECT v_website AS websiteID, v_id AS PageID, v_name AS Name, -1 AS resultId;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO dealer.cmsemailtemplates (WebsiteID, Name, Title, Value, Template, TemplateTypeID, IsActive, CreatedBy, CreatedOn)
      VALUES (v_website, v_name, eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Title'), eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Value'),
              IFNULL(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/Template'), '') AS INT), 0),
              IFNULL(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/TemplateTypeID'), '') AS INT), 0), v_active, p_UserId, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE dealer.cmsemailtemplates t
      SET t.Name = v_name, t.Title = eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Title'), t.Value = eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Value'),
          t.Template = IFNULL(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/Template'), '') AS INT), 0),
          t.TemplateTypeID = IFNULL(CAST(NULLIF(ExtractValue(p_CmsInfo, '/CMSInfo/TemplateTypeID'), '') AS INT), 0),
          t.IsActive = v_active, t.ModifiedBy = p_UserId, t.ModifiedOn = NOW()
      WHERE t.ID = v_id AND t.WebsiteID = v_website;
    END IF;
    SELECT t.WebsiteID AS websiteID, t.ID AS PageID, t.Name AS Name, t.Title AS Title, t.Value AS Value, t.Template AS Template,
           t.TemplateTypeID AS TemplateTypeID, t.IsActive AS IsActive, t.CreatedBy AS CreatedBy, t.CreatedOn AS CreatedOn,
           t.ModifiedBy AS ModifiedBy, t.ModifiedOn AS ModifiedOn, 2 AS modifiedUserGroup, 1 AS resultId
    FROM dealer.cmsemailtemplates t WHERE t.ID = v_id;
  END IF;
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerEmailTemplateByID(p_TemplateID INT, p_WebsiteId INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SELECT t.WebsiteID AS websiteID, t.ID AS PageID, t.Name AS Name, t.Title AS Title, t.Value AS Value, t.Template AS Template,
         t.TemplateTypeID AS TemplateTypeID, t.IsActive AS IsActive, t.IsDeleted AS IsDeleted, t.CreatedBy AS CreatedBy,
         t.CreatedOn AS CreatedOn, t.ModifiedBy AS ModifiedBy, t.ModifiedOn AS ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(t.ModifiedBy, t.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM dealer.cmsemailtemplates t WHERE t.ID = p_TemplateID AND t.WebsiteID = p_WebsiteId AND t.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE dealer.UpdateDealerEmailTemplateIsActiveStatusbyID(p_TemplateID INT, p_WebsiteId INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE dealer.cmsemailtemplates t SET t.IsActive = p_IsActive, t.ModifiedBy = p_UserId, t.ModifiedOn = NOW()
  WHERE t.ID = p_TemplateID AND t.WebsiteID = p_WebsiteId AND t.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_TemplateID, 0) AS resultId;
END //
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerEmailTemplate(p_TemplateID INT, p_WebsiteId INT, p_UserId INT)
BEGIN
  UPDATE dealer.cmsemailtemplates t SET t.IsDeleted = 1, t.ModifiedBy = p_UserId, t.ModifiedOn = NOW()
  WHERE t.ID = p_TemplateID AND t.WebsiteID = p_WebsiteId AND t.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, 1, 0) AS resultId;
END //
DELIMITER ;
