-- Procedures of DAL CMS: pages and blocks (eseller.cms; the caller's typeID tells them apart), the
-- content items of a page or block ("blocks" in the DAL's names: eseller.cmscontent), menus, forms,
-- CMS email templates and sliders; and core.GetEmailTemplatesIsActive (the mail templates a form
-- can send, core.emailtemplates).
-- Grids answer the page, then the total count, through db10's core.GridPage (with its filter
-- helpers core.fn_GridFilter, fn_GridActive, fn_GridCanView and core.fn_ModifiedUserGroup).
-- XML values are read with eseller.fn_CmsXmlText, which undoes the escaping the BLL applies
-- (SecurityElement.Escape, HtmlEncoderReplace, WebHtmlEncode), as SQL Server's XML reader did.
-- Saves answer resultId 1 (added), 2 (updated) or -1 (refused: an email template with an empty
-- or taken name); deletes answer resultId 1 (deleted) or 0 (no such row); status changes and
-- sort orders answer the id, or the number of rows put in order.
DELIMITER //
CREATE OR REPLACE FUNCTION eseller.fn_CmsXmlText(p_Xml LONGTEXT, p_Path VARCHAR(300)) RETURNS LONGTEXT
DETERMINISTIC
BEGIN
  -- The text at p_Path with XML and numeric character references decoded.
  DECLARE v_text LONGTEXT DEFAULT ExtractValue(p_Xml, p_Path);
  DECLARE v_pos INT DEFAULT 1;
  DECLARE v_end INT;
  DECLARE v_code VARCHAR(20);
  IF v_text IS NULL THEN RETURN NULL; END IF;
  SET v_pos = LOCATE('&#', v_text, v_pos);
  WHILE v_pos > 0 DO
    SET v_end = LOCATE(';', v_text, v_pos);
    SET v_code = IF(v_end > v_pos AND v_end - v_pos < 12, SUBSTRING(v_text, v_pos + 2, v_end - v_pos - 2), '');
    IF v_code REGEXP '^[0-9]+$' THEN
      SET v_text = CONCAT(LEFT(v_text, v_pos - 1), CONVERT(CHAR(CAST(v_code AS UNSIGNED) USING utf32) USING utf8mb4), SUBSTRING(v_text, v_end + 1));
    ELSEIF v_code REGEXP '^[xX][0-9a-fA-F]+$' THEN
      SET v_text = CONCAT(LEFT(v_text, v_pos - 1), CONVERT(CHAR(CONV(SUBSTRING(v_code, 2), 16, 10) USING utf32) USING utf8mb4), SUBSTRING(v_text, v_end + 1));
    END IF;
    SET v_pos = LOCATE('&#', v_text, v_pos + 1);
  END WHILE;
  RETURN REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(v_text, '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&amp;', '&');
END //
CREATE OR REPLACE FUNCTION eseller.fn_CmsXmlInt(p_Xml LONGTEXT, p_Path VARCHAR(300)) RETURNS INT
DETERMINISTIC
BEGIN
  DECLARE v_text VARCHAR(50) DEFAULT TRIM(ExtractValue(p_Xml, p_Path));
  RETURN IF(v_text REGEXP '^-?[0-9]+$', CAST(v_text AS INT), 0);
END //
CREATE OR REPLACE FUNCTION eseller.fn_CmsXmlBool(p_Xml LONGTEXT, p_Path VARCHAR(300)) RETURNS TINYINT(1)
DETERMINISTIC
BEGIN
  RETURN LOWER(TRIM(IFNULL(ExtractValue(p_Xml, p_Path), ''))) IN ('1', 'true');
END //

-- ---------------------------------------------------------------- pages and blocks
CREATE OR REPLACE PROCEDURE eseller.CmsPageRow(p_ID INT, p_UserId INT, p_ResultId INT)
BEGIN
  -- One page or block as BO.CMS.Information reads it.
  SELECT c.ID AS PageID, c.Name AS Name, c.ContentTypeID AS ContentTypeID, c.DataTypeID AS DataTypeID, c.Title AS Title,
         c.Url AS Url, c.Value AS Value, c.SortOrder AS SortOrder, c.IsActive AS IsActive, c.IsDeleted AS IsDeleted,
         c.CreatedBy AS CreatedBy, c.CreatedOn AS CreatedOn, c.ModifiedBy AS ModifiedBy, c.ModifiedOn AS ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(c.ModifiedBy, c.CreatedBy), p_UserId) AS modifiedUserGroup, p_ResultId AS resultId
  FROM eseller.cms c WHERE c.ID = p_ID AND c.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllPageByTypeID(p_typeID INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                       p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_typeID;
  CALL core.GridPage(
    'SELECT c.ID AS PageID, c.Name AS Name, c.ContentTypeID AS ContentTypeID, c.DataTypeID AS DataTypeID, c.Title AS Title,
            c.Url AS Url, c.Value AS Value, c.SortOrder AS SortOrder, c.IsActive AS IsActive, c.IsDeleted AS IsDeleted,
            c.CreatedBy AS CreatedBy, c.CreatedOn AS CreatedOn, c.ModifiedBy AS ModifiedBy, c.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(c.ModifiedBy, c.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM eseller.cms c
     WHERE c.IsDeleted = 0 AND c.TypeID = @g_Key AND core.fn_GridActive(@g_Filter, c.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''Title'', c.Title) AND core.fn_GridFilter(@g_Filter, ''Url'', c.Url)
       AND core.fn_GridFilter(@g_Filter, ''PageID'', c.ID) AND core.fn_GridCanView(@g_Filter, c.CreatedBy, @g_UserId)',
    'SortOrder,PageID,Title,Url,Name,ContentTypeID,IsActive,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.SaveAndUpdatePageandBlock(p_CmsInfo LONGTEXT, p_TypeId INT, p_UserId INT)
BEGIN
  -- <CMSInfo><PageID/><ContentTypeID/><Title/>[<Url/>]<IsActive/><Value/>[<ContentID/><ProductID/>
  -- <CategoryID/>[<Images/>]<Description/>][<MenuID/><ParentID/><MenuType/>]<Slider><SliderID/></Slider>*
  -- <Post><PostID/></Post>*</CMSInfo>. Saves the page or block, its content item when one is sent,
  -- its menu entry when a menu is sent, and the sliders and posts it shows when any are sent.
  -- Answers (PageID, resultId), then the saved row.
  DECLARE v_id INT DEFAULT eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/PageID');
  DECLARE v_title VARCHAR(500) DEFAULT IFNULL(eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Title'), '');
  DECLARE v_url VARCHAR(1000) DEFAULT IF(ExtractValue(p_CmsInfo, 'count(/CMSInfo/Url)') > 0, eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Url'), NULL);
  DECLARE v_result INT DEFAULT 2;
  DECLARE v_content INT;
  DECLARE v_images TEXT;
  DECLARE v_menu INT;
  DECLARE v_parent INT;
  DECLARE v_i INT DEFAULT 1;
  DECLARE v_n INT;
  IF v_id = 0 OR NOT EXISTS (SELECT 1 FROM eseller.cms c WHERE c.ID = v_id AND c.IsDeleted = 0) THEN
    INSERT INTO eseller.cms (TypeID, ContentTypeID, Title, Url, Value, SortOrder, IsActive, CreatedBy, CreatedOn)
    SELECT p_TypeId, eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/ContentTypeID'), v_title, v_url,
           eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Value'), IFNULL(MAX(c.SortOrder), 0) + 1,
           eseller.fn_CmsXmlBool(p_CmsInfo, '/CMSInfo/IsActive'), p_UserId, NOW()
    FROM eseller.cms c WHERE c.TypeID = p_TypeId AND c.IsDeleted = 0;
    SET v_id = LAST_INSERT_ID(), v_result = 1;
  ELSE
    UPDATE eseller.cms c
    SET c.ContentTypeID = eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/ContentTypeID'), c.Title = v_title, c.Url = v_url,
        c.Value = eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Value'), c.IsActive = eseller.fn_CmsXmlBool(p_CmsInfo, '/CMSInfo/IsActive'),
        c.ModifiedBy = p_UserId, c.ModifiedOn = NOW()
    WHERE c.ID = v_id;
  END IF;
  IF ExtractValue(p_CmsInfo, 'count(/CMSInfo/ContentID)') > 0 THEN
    SET v_content = eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/ContentID');
    IF ExtractValue(p_CmsInfo, 'count(/CMSInfo/Images)') > 0 THEN
      SET v_images = eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Images');
    END IF;
    IF v_content > 0 AND EXISTS (SELECT 1 FROM eseller.cmscontent cc WHERE cc.ID = v_content AND cc.CMSID = v_id AND cc.IsDeleted = 0) THEN
      UPDATE eseller.cmscontent cc
      SET cc.Title = v_title, cc.Url = v_url, cc.Description = eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Description'),
          cc.Images = IFNULL(v_images, cc.Images),
          cc.ProductID = NULLIF(eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/ProductID'), 0),
          cc.CategoryID = NULLIF(eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/CategoryID'), 0),
          cc.ModifiedBy = p_UserId, cc.ModifiedOn = NOW()
      WHERE cc.ID = v_content;
    ELSE
      INSERT INTO eseller.cmscontent (CMSID, Title, Url, Description, Images, ProductID, CategoryID, SortOrder, CreatedBy, CreatedOn)
      SELECT v_id, v_title, v_url, eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Description'),
             v_images,
             NULLIF(eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/ProductID'), 0), NULLIF(eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/CategoryID'), 0),
             IFNULL(MAX(cc.SortOrder), 0) + 1, p_UserId, NOW()
      FROM eseller.cmscontent cc WHERE cc.CMSID = v_id AND cc.IsDeleted = 0;
    END IF;
  END IF;
  IF ExtractValue(p_CmsInfo, 'count(/CMSInfo/MenuID)') > 0 THEN
    SET v_menu = eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/MenuID');
    SET v_parent = NULLIF(eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/ParentID'), 0);
    IF v_menu > 0 AND EXISTS (SELECT 1 FROM eseller.menus m WHERE m.ID = v_menu AND m.IsDeleted = 0) THEN
      UPDATE eseller.menus m
      SET m.Title = v_title, m.Url = v_url, m.CMSID = v_id, m.ParentID = v_parent, m.Type = eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/MenuType'),
          m.Level = IFNULL((SELECT pm.Level + 1 FROM eseller.menus pm WHERE pm.ID = v_parent), 0), m.ModifiedBy = p_UserId, m.ModifiedOn = NOW()
      WHERE m.ID = v_menu;
    ELSE
      INSERT INTO eseller.menus (Title, Url, CMSID, ParentID, Level, Type, SortOrder, IsActive, CreatedBy, CreatedOn)
      VALUES (v_title, v_url, v_id, v_parent, IFNULL((SELECT pm.Level + 1 FROM eseller.menus pm WHERE pm.ID = v_parent), 0),
              eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/MenuType'),
              (SELECT IFNULL(MAX(om.SortOrder), 0) + 1 FROM eseller.menus om WHERE om.IsDeleted = 0), 1, p_UserId, NOW());
    END IF;
  END IF;
  SET v_n = ExtractValue(p_CmsInfo, 'count(/CMSInfo/Slider)');
  IF v_n > 0 THEN
    DELETE FROM eseller.cmssliders WHERE CMSID = v_id;
    WHILE v_i <= v_n DO
      INSERT IGNORE INTO eseller.cmssliders (CMSID, SliderID)
      SELECT v_id, s.ID FROM eseller.sliders s WHERE s.ID = eseller.fn_CmsXmlInt(p_CmsInfo, CONCAT('/CMSInfo/Slider[', v_i, ']/SliderID'));
      SET v_i = v_i + 1;
    END WHILE;
  END IF;
  SET v_n = ExtractValue(p_CmsInfo, 'count(/CMSInfo/Post)'), v_i = 1;
  IF v_n > 0 THEN
    DELETE FROM eseller.cmsposts WHERE CMSID = v_id;
    WHILE v_i <= v_n DO
      INSERT IGNORE INTO eseller.cmsposts (CMSID, PostID)
      SELECT v_id, p.ID FROM eseller.posts p WHERE p.ID = eseller.fn_CmsXmlInt(p_CmsInfo, CONCAT('/CMSInfo/Post[', v_i, ']/PostID'));
      SET v_i = v_i + 1;
    END WHILE;
  END IF;
  SELECT v_id AS PageID, v_result AS resultId;
  CALL eseller.CmsPageRow(v_id, p_UserId, v_result);
END //
CREATE OR REPLACE PROCEDURE eseller.GetPageByID(p_PageID INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.CmsPageRow(p_PageID, p_UserId, 0);
END //
CREATE OR REPLACE PROCEDURE eseller.DeletePage(p_PageID INT, p_UserId INT)
BEGIN
  -- The page or block goes with its content items, its slider and post links; menus that opened
  -- it no longer point at a page.
  DECLARE v_found INT DEFAULT EXISTS (SELECT 1 FROM eseller.cms c WHERE c.ID = p_PageID AND c.IsDeleted = 0);
  IF v_found THEN
    UPDATE eseller.cms c SET c.IsDeleted = 1, c.ModifiedBy = p_UserId, c.ModifiedOn = NOW() WHERE c.ID = p_PageID;
    UPDATE eseller.cmscontent cc SET cc.IsDeleted = 1, cc.ModifiedBy = p_UserId, cc.ModifiedOn = NOW() WHERE cc.CMSID = p_PageID AND cc.IsDeleted = 0;
    UPDATE eseller.menus m SET m.CMSID = NULL WHERE m.CMSID = p_PageID;
    DELETE FROM eseller.cmssliders WHERE CMSID = p_PageID;
    DELETE FROM eseller.cmsposts WHERE CMSID = p_PageID;
  END IF;
  SELECT v_found AS resultId;
END //
CREATE OR REPLACE PROCEDURE eseller.UpdatePageIsActiveStatusbyID(p_PageID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE eseller.cms c SET c.IsActive = p_IsActive, c.ModifiedBy = p_UserId, c.ModifiedOn = NOW() WHERE c.ID = p_PageID AND c.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM eseller.cms t WHERE t.ID = p_PageID AND t.IsDeleted = 0), p_PageID, 0) AS PageID;
END //
CREATE OR REPLACE PROCEDURE eseller.PageAndBlockSortOrder(p_SortID LONGTEXT, p_typeID INT)
BEGIN
  -- <CMSSortOrder><CMSID/></CMSSortOrder>* in the new order: SortOrder becomes the position.
  DECLARE v_n INT DEFAULT IFNULL(ExtractValue(p_SortID, 'count(/CMSSortOrder)'), 0);
  DECLARE v_i INT DEFAULT 1;
  DECLARE v_done INT DEFAULT 0;
  DECLARE v_id INT;
  WHILE v_i <= v_n DO
    SET v_id = eseller.fn_CmsXmlInt(p_SortID, CONCAT('/CMSSortOrder[', v_i, ']/CMSID'));
    UPDATE eseller.cms c SET c.SortOrder = v_i WHERE c.ID = v_id AND c.TypeID = p_typeID AND c.IsDeleted = 0;
    SET v_done = v_done + EXISTS (SELECT 1 FROM eseller.cms t WHERE t.ID = v_id AND t.TypeID = p_typeID AND t.IsDeleted = 0), v_i = v_i + 1;
  END WHILE;
  SELECT v_done AS SortedCount;
END //

-- ---------------------------------------------------------------- content items ("blocks")
CREATE OR REPLACE PROCEDURE eseller.GetBlocksByPageID(p_PageID INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                      p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_PageID;
  CALL core.GridPage(
    'SELECT cc.ID AS conID, cc.Title AS conTitle, cc.Description AS conDescription, cc.Url AS conUrl, cc.Images AS conImages,
            cc.IsActive AS conIsActive, cc.ProductID AS conProductID, cc.CategoryID AS conCategoryID, cc.SortOrder AS SortOrder,
            core.fn_ModifiedUserGroup(IFNULL(cc.ModifiedBy, cc.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM eseller.cmscontent cc
     WHERE cc.IsDeleted = 0 AND cc.CMSID = @g_Key AND core.fn_GridActive(@g_Filter, cc.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''conTitle'', cc.Title) AND core.fn_GridFilter(@g_Filter, ''conDescription'', cc.Description)
       AND core.fn_GridCanView(@g_Filter, cc.CreatedBy, @g_UserId)',
    'SortOrder,conID,conTitle,conDescription,conUrl,conIsActive,conProductID,conCategoryID', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.GetBlockByID(p_BlockID INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SELECT cc.ID AS conID, cc.Title AS conTitle, cc.Description AS conDescription, cc.Url AS conUrl, cc.Images AS conImages,
         cc.IsActive AS conIsActive, cc.ProductID AS conProductID, cc.CategoryID AS conCategoryID, cc.SortOrder AS SortOrder,
         cc.CMSID AS PageID, core.fn_ModifiedUserGroup(IFNULL(cc.ModifiedBy, cc.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM eseller.cmscontent cc WHERE cc.ID = p_BlockID AND cc.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE eseller.DeleteBlock(p_BlockID INT, p_UserId INT)
BEGIN
  UPDATE eseller.cmscontent cc SET cc.IsDeleted = 1, cc.ModifiedBy = p_UserId, cc.ModifiedOn = NOW() WHERE cc.ID = p_BlockID AND cc.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, 1, 0) AS resultId;
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateBlockIsActiveStatusbyID(p_BlockID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE eseller.cmscontent cc SET cc.IsActive = p_IsActive, cc.ModifiedBy = p_UserId, cc.ModifiedOn = NOW() WHERE cc.ID = p_BlockID AND cc.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM eseller.cmscontent t WHERE t.ID = p_BlockID AND t.IsDeleted = 0), p_BlockID, 0) AS conID;
END //
CREATE OR REPLACE PROCEDURE eseller.GetProductSearchForCMS(p_typename VARCHAR(100), p_typeValue VARCHAR(100), p_productsearchvalue VARCHAR(500),
                                                           p_userId INT, p_blockId INT, p_filter LONGTEXT)
BEGIN
  -- Products not yet in the block whose catalog item number (typename 'Catalog ItemNo') or whose
  -- value of attribute p_typeValue (any other typename) holds the search text; one row per product
  -- and attribute value, which the BLL groups. 'Supplier PartNo' finds products by their supplier
  -- part number (core.productsupplierlocation) and its rows carry the matching supplier.
  DECLARE v_text VARCHAR(502) DEFAULT CONCAT('%', IFNULL(TRIM(p_productsearchvalue), ''), '%');
  DECLARE v_attr INT DEFAULT IF(TRIM(IFNULL(p_typeValue, '')) REGEXP '^[0-9]+$', CAST(TRIM(p_typeValue) AS INT), 0);
  CREATE TEMPORARY TABLE IF NOT EXISTS eseller.tmp_cmsproducts (ID INT PRIMARY KEY);
  TRUNCATE TABLE eseller.tmp_cmsproducts;
  IF p_typename = 'Catalog ItemNo' THEN
    INSERT IGNORE INTO eseller.tmp_cmsproducts SELECT p.ID FROM core.product p WHERE p.IsDeleted = 0 AND p.CatalogItemNo LIKE v_text;
  ELSEIF p_typename = 'Supplier PartNo' THEN
    INSERT IGNORE INTO eseller.tmp_cmsproducts
    SELECT p.ID FROM core.product p JOIN core.productsupplierlocation psl ON psl.ProductID = p.ID WHERE p.IsDeleted = 0 AND psl.PartNo LIKE v_text;
  ELSE
    INSERT IGNORE INTO eseller.tmp_cmsproducts
    SELECT p.ID FROM core.product p JOIN core.productattributesvalues pav ON pav.ProductID = p.ID AND pav.AttributeID = v_attr
    WHERE p.IsDeleted = 0 AND (pav.String_Value LIKE v_text OR CAST(pav.Numeric_Value AS CHAR) LIKE v_text);
  END IF;
  DELETE t FROM eseller.tmp_cmsproducts t
  WHERE EXISTS (SELECT 1 FROM eseller.cmscontent cc WHERE cc.CMSID = p_blockId AND cc.ProductID = t.ID AND cc.IsDeleted = 0);
  SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, p.ERPReferenceId AS ERPReferenceId,
         p.DefaultPrice AS DefaultPrice, p.IsActive AS IsActive,
         a.ID AS pattributeId, a.Name AS pattributeName, pav.String_Value AS pstringValue, pav.Numeric_Value AS pnumericValue,
         s.ID AS supplierid, s.Name AS suppliername, s.DisplayName AS displayname, psl.PartNo AS PartNo, psl.UpcCode AS UpcCode
  FROM eseller.tmp_cmsproducts t
  JOIN core.product p ON p.ID = t.ID
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
  LEFT JOIN core.attribute a ON a.ID = pav.AttributeID
  LEFT JOIN core.productsupplierlocation psl ON p_typename = 'Supplier PartNo' AND psl.ProductID = p.ID AND psl.PartNo LIKE v_text
  LEFT JOIN core.supplier s ON s.ID = psl.SupplierID
  ORDER BY p.CatalogItemNo, p.ID, a.SortOrder, a.ID;
  TRUNCATE TABLE eseller.tmp_cmsproducts;
END //
CREATE OR REPLACE PROCEDURE eseller.AddProductsToCMS(p_ProductDetails LONGTEXT, p_ContentID INT, p_Title VARCHAR(500), p_userId INT)
BEGIN
  -- <Product><ID/></Product>*: each product not yet in the page or block p_ContentID becomes one of
  -- its content items, titled p_Title. Answers the page or block id (0 when there is none).
  DECLARE v_n INT DEFAULT IFNULL(ExtractValue(p_ProductDetails, 'count(/Product)'), 0);
  DECLARE v_i INT DEFAULT 1;
  DECLARE v_pid INT;
  DECLARE v_found INT DEFAULT EXISTS (SELECT 1 FROM eseller.cms c WHERE c.ID = p_ContentID AND c.IsDeleted = 0);
  WHILE v_found AND v_i <= v_n DO
    SET v_pid = eseller.fn_CmsXmlInt(p_ProductDetails, CONCAT('/Product[', v_i, ']/ID'));
    IF NOT EXISTS (SELECT 1 FROM eseller.cmscontent cc WHERE cc.CMSID = p_ContentID AND cc.ProductID = v_pid AND cc.IsDeleted = 0) THEN
      INSERT INTO eseller.cmscontent (CMSID, Title, ProductID, SortOrder, CreatedBy, CreatedOn)
      SELECT p_ContentID, p_Title, p.ID,
             (SELECT IFNULL(MAX(cc.SortOrder), 0) + 1 FROM eseller.cmscontent cc WHERE cc.CMSID = p_ContentID AND cc.IsDeleted = 0), p_userId, NOW()
      FROM core.product p WHERE p.ID = v_pid AND p.IsDeleted = 0;
    END IF;
    SET v_i = v_i + 1;
  END WHILE;
  SELECT IF(v_found, p_ContentID, 0) AS conID;
END //

-- ---------------------------------------------------------------- menus
CREATE OR REPLACE PROCEDURE eseller.CmsMenuRow(p_MenuID INT, p_UserId INT, p_ResultId INT)
BEGIN
  SELECT m.ID AS ID, m.Title AS Title, m.Url AS URL, m.CMSID AS CMSID, m.ParentID AS ParentID, m.Level AS Level, m.Type AS MenuType,
         m.SortOrder AS SortOrder, m.IsActive AS IsActive, m.IsDeleted AS IsDeleted, m.CreatedBy AS CreatedBy, m.CreatedOn AS CreatedOn,
         m.ModifiedBy AS ModifiedBy, m.ModifiedOn AS ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(m.ModifiedBy, m.CreatedBy), p_UserId) AS modifiedUserGroup, p_ResultId AS resultId,
         (SELECT COUNT(*) FROM eseller.menus ch WHERE ch.ParentID = m.ID AND ch.IsDeleted = 0) AS MenuCount
  FROM eseller.menus m WHERE m.ID = p_MenuID AND m.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE eseller.GetMenuByTypeID(p_TypeID INT, p_ParentMenuID INT, p_PageIndex INT, p_RecordPerPage INT,
                                                    p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  -- The menus of a type under p_ParentMenuID (0: the top level).
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_TypeID, @g_Parent = IFNULL(p_ParentMenuID, 0);
  CALL core.GridPage(
    'SELECT m.ID AS ID, m.Title AS Title, m.Url AS URL, m.CMSID AS CMSID, m.ParentID AS ParentID, m.Level AS Level, m.Type AS MenuType,
            m.SortOrder AS SortOrder, m.IsActive AS IsActive, m.IsDeleted AS IsDeleted, m.CreatedBy AS CreatedBy, m.CreatedOn AS CreatedOn,
            m.ModifiedBy AS ModifiedBy, m.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(m.ModifiedBy, m.CreatedBy), @g_UserId) AS modifiedUserGroup,
            (SELECT COUNT(*) FROM eseller.menus ch WHERE ch.ParentID = m.ID AND ch.IsDeleted = 0) AS MenuCount
     FROM eseller.menus m
     WHERE m.IsDeleted = 0 AND m.Type = @g_Key AND IFNULL(m.ParentID, 0) = @g_Parent AND core.fn_GridActive(@g_Filter, m.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''Title'', m.Title) AND core.fn_GridFilter(@g_Filter, ''URL'', m.Url)
       AND core.fn_GridCanView(@g_Filter, m.CreatedBy, @g_UserId)',
    'SortOrder,ID,Title,URL,IsActive,MenuCount,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllParentMenus()
BEGIN
  -- The top-level menus, which new menu items can hang under.
  SELECT m.ID AS ID, m.Title AS Title, m.Url AS URL, m.CMSID AS CMSID, m.ParentID AS ParentID, m.Level AS Level, m.Type AS MenuType,
         m.SortOrder AS SortOrder, m.IsActive AS IsActive, m.IsDeleted AS IsDeleted,
         (SELECT COUNT(*) FROM eseller.menus ch WHERE ch.ParentID = m.ID AND ch.IsDeleted = 0) AS MenuCount
  FROM eseller.menus m WHERE m.IsDeleted = 0 AND IFNULL(m.ParentID, 0) = 0
  ORDER BY m.Type, m.SortOrder, m.Title;
END //
CREATE OR REPLACE PROCEDURE eseller.GetMenuByID(p_MenuID INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.CmsMenuRow(p_MenuID, p_UserId, 0);
END //
CREATE OR REPLACE PROCEDURE eseller.DeleteMenu(p_MenuID INT, p_UserId INT)
BEGIN
  -- The menu goes with the items under it.
  DECLARE v_found INT DEFAULT EXISTS (SELECT 1 FROM eseller.menus m WHERE m.ID = p_MenuID AND m.IsDeleted = 0);
  IF v_found THEN
    UPDATE eseller.menus m SET m.IsDeleted = 1, m.ModifiedBy = p_UserId, m.ModifiedOn = NOW()
    WHERE m.ID IN (WITH RECURSIVE tree AS (SELECT t.ID FROM eseller.menus t WHERE t.ID = p_MenuID
                                           UNION SELECT ch.ID FROM eseller.menus ch JOIN tree ON ch.ParentID = tree.ID)
                   SELECT tree.ID FROM tree);
  END IF;
  SELECT v_found AS resultId;
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateMenuIsActiveStatusbyID(p_MenuID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE eseller.menus m SET m.IsActive = p_IsActive, m.ModifiedBy = p_UserId, m.ModifiedOn = NOW() WHERE m.ID = p_MenuID AND m.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM eseller.menus t WHERE t.ID = p_MenuID AND t.IsDeleted = 0), p_MenuID, 0) AS ID;
END //
CREATE OR REPLACE PROCEDURE eseller.SaveAndUpdateMenuItems(p_MenuInfo LONGTEXT, p_userId INT)
BEGIN
  -- <Menu><ID/><TypeID/><PageID/><Title/>[<Url/>]<IsActive/><ParentMenuID/></Menu>. Answers (ID, resultId).
  DECLARE v_id INT DEFAULT eseller.fn_CmsXmlInt(p_MenuInfo, '/Menu/ID');
  DECLARE v_parent INT DEFAULT NULLIF(eseller.fn_CmsXmlInt(p_MenuInfo, '/Menu/ParentMenuID'), 0);
  DECLARE v_page INT DEFAULT NULLIF(eseller.fn_CmsXmlInt(p_MenuInfo, '/Menu/PageID'), 0);
  DECLARE v_url VARCHAR(1000) DEFAULT IF(ExtractValue(p_MenuInfo, 'count(/Menu/Url)') > 0, eseller.fn_CmsXmlText(p_MenuInfo, '/Menu/Url'), NULL);
  DECLARE v_result INT DEFAULT 2;
  IF v_id = 0 OR NOT EXISTS (SELECT 1 FROM eseller.menus m WHERE m.ID = v_id AND m.IsDeleted = 0) THEN
    INSERT INTO eseller.menus (Title, Url, CMSID, ParentID, Level, Type, SortOrder, IsActive, CreatedBy, CreatedOn)
    SELECT IFNULL(eseller.fn_CmsXmlText(p_MenuInfo, '/Menu/Title'), ''), v_url, v_page, v_parent,
           IFNULL((SELECT pm.Level + 1 FROM eseller.menus pm WHERE pm.ID = v_parent), 0), eseller.fn_CmsXmlInt(p_MenuInfo, '/Menu/TypeID'),
           IFNULL(MAX(om.SortOrder), 0) + 1, eseller.fn_CmsXmlBool(p_MenuInfo, '/Menu/IsActive'), p_userId, NOW()
    FROM eseller.menus om WHERE om.IsDeleted = 0 AND IFNULL(om.ParentID, 0) = IFNULL(v_parent, 0);
    SET v_id = LAST_INSERT_ID(), v_result = 1;
  ELSE
    UPDATE eseller.menus m
    SET m.Title = IFNULL(eseller.fn_CmsXmlText(p_MenuInfo, '/Menu/Title'), ''), m.Url = v_url, m.CMSID = v_page, m.ParentID = v_parent,
        m.Level = IFNULL((SELECT pm.Level + 1 FROM eseller.menus pm WHERE pm.ID = v_parent), 0), m.Type = eseller.fn_CmsXmlInt(p_MenuInfo, '/Menu/TypeID'),
        m.IsActive = eseller.fn_CmsXmlBool(p_MenuInfo, '/Menu/IsActive'), m.ModifiedBy = p_userId, m.ModifiedOn = NOW()
    WHERE m.ID = v_id;
  END IF;
  SELECT v_id AS ID, v_result AS resultId;
END //
CREATE OR REPLACE PROCEDURE eseller.MenuSortorder(p_MenuID LONGTEXT)
BEGIN
  -- <MenuSortOrder><MenuID/></MenuSortOrder>* in the new order.
  DECLARE v_n INT DEFAULT IFNULL(ExtractValue(p_MenuID, 'count(/MenuSortOrder)'), 0);
  DECLARE v_i INT DEFAULT 1;
  DECLARE v_done INT DEFAULT 0;
  DECLARE v_id INT;
  WHILE v_i <= v_n DO
    SET v_id = eseller.fn_CmsXmlInt(p_MenuID, CONCAT('/MenuSortOrder[', v_i, ']/MenuID'));
    UPDATE eseller.menus m SET m.SortOrder = v_i WHERE m.ID = v_id AND m.IsDeleted = 0;
    SET v_done = v_done + EXISTS (SELECT 1 FROM eseller.menus t WHERE t.ID = v_id AND t.IsDeleted = 0), v_i = v_i + 1;
  END WHILE;
  SELECT v_done AS SortedCount;
END //

-- ---------------------------------------------------------------- forms
CREATE OR REPLACE PROCEDURE eseller.CmsFormRow(p_FormID INT, p_UserId INT, p_ResultId INT)
BEGIN
  -- A form as BO.CMS.Information reads it, with its Form part (FormCMSID...) and its mail template
  -- (templateid...).
  SELECT f.ID AS PageID, f.Title AS Title, f.Description AS Description, f.IsActive AS IsActive, f.IsDeleted AS IsDeleted,
         f.CreatedBy AS CreatedBy, f.CreatedOn AS CreatedOn, f.ModifiedBy AS ModifiedBy, f.ModifiedOn AS ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(f.ModifiedBy, f.CreatedBy), p_UserId) AS modifiedUserGroup, p_ResultId AS resultId,
         f.ID AS FormCMSID, f.SendMail AS SendMail, f.Message AS Message, f.HTML AS HTML,
         et.ID AS templateid, et.Name AS templatename, et.Type AS templatetype, et.Subject AS templatesubject,
         et.Content AS templatecontent, et.IsActive AS tempalteisactive
  FROM eseller.cmsforms f LEFT JOIN core.emailtemplates et ON et.ID = f.TemplateID
  WHERE f.ID = p_FormID AND f.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE eseller.SaveAndUpdateForm(p_CmsInfo LONGTEXT, p_UserId INT)
BEGIN
  -- <CMSInfo><FormID/><Title/><Description/><SendMail/><Message/><HTML/><IsActive/><TemplateID/></CMSInfo>.
  DECLARE v_id INT DEFAULT eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/FormID');
  DECLARE v_result INT DEFAULT 2;
  IF v_id = 0 OR NOT EXISTS (SELECT 1 FROM eseller.cmsforms f WHERE f.ID = v_id AND f.IsDeleted = 0) THEN
    INSERT INTO eseller.cmsforms (Title, Description, SendMail, Message, HTML, TemplateID, IsActive, CreatedBy, CreatedOn)
    VALUES (IFNULL(eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Title'), ''), eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Description'),
            eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/SendMail'), eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Message'),
            eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/HTML'), NULLIF(eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/TemplateID'), 0),
            eseller.fn_CmsXmlBool(p_CmsInfo, '/CMSInfo/IsActive'), p_UserId, NOW());
    SET v_id = LAST_INSERT_ID(), v_result = 1;
  ELSE
    UPDATE eseller.cmsforms f
    SET f.Title = IFNULL(eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Title'), ''), f.Description = eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Description'),
        f.SendMail = eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/SendMail'), f.Message = eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Message'),
        f.HTML = eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/HTML'), f.TemplateID = NULLIF(eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/TemplateID'), 0),
        f.IsActive = eseller.fn_CmsXmlBool(p_CmsInfo, '/CMSInfo/IsActive'), f.ModifiedBy = p_UserId, f.ModifiedOn = NOW()
    WHERE f.ID = v_id;
  END IF;
  CALL eseller.CmsFormRow(v_id, p_UserId, v_result);
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllForm(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                               p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT f.ID AS PageID, f.Title AS Title, f.Description AS Description, f.IsActive AS IsActive, f.IsDeleted AS IsDeleted,
            f.CreatedBy AS CreatedBy, f.CreatedOn AS CreatedOn, f.ModifiedBy AS ModifiedBy, f.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(f.ModifiedBy, f.CreatedBy), @g_UserId) AS modifiedUserGroup,
            f.ID AS FormCMSID, f.SendMail AS SendMail, f.Message AS Message, f.HTML AS HTML
     FROM eseller.cmsforms f
     WHERE f.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, f.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''Title'', f.Title) AND core.fn_GridFilter(@g_Filter, ''Description'', f.Description)
       AND core.fn_GridFilter(@g_Filter, ''SendMail'', f.SendMail) AND core.fn_GridCanView(@g_Filter, f.CreatedBy, @g_UserId)',
    'Title,PageID,Description,SendMail,IsActive,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateFormIsActiveStatusbyID(p_FormID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE eseller.cmsforms f SET f.IsActive = p_IsActive, f.ModifiedBy = p_UserId, f.ModifiedOn = NOW() WHERE f.ID = p_FormID AND f.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM eseller.cmsforms t WHERE t.ID = p_FormID AND t.IsDeleted = 0), p_FormID, 0) AS PageID;
END //
CREATE OR REPLACE PROCEDURE eseller.DeleteForm(p_FormID INT, p_UserId INT)
BEGIN
  UPDATE eseller.cmsforms f SET f.IsDeleted = 1, f.ModifiedBy = p_UserId, f.ModifiedOn = NOW() WHERE f.ID = p_FormID AND f.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, 1, 0) AS resultId;
END //
CREATE OR REPLACE PROCEDURE eseller.GetFormByID(p_FormID INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.CmsFormRow(p_FormID, p_UserId, 0);
END //

-- ---------------------------------------------------------------- CMS email templates
CREATE OR REPLACE PROCEDURE eseller.CmsEmailTemplateRow(p_TemplateID INT, p_UserId INT, p_ResultId INT)
BEGIN
  SELECT t.ID AS PageID, t.Name AS Name, t.Title AS Title, t.Value AS Value, t.Template AS Template, t.TemplateTypeID AS TemplateTypeID,
         t.IsActive AS IsActive, t.IsDeleted AS IsDeleted, t.CreatedBy AS CreatedBy, t.CreatedOn AS CreatedOn,
         t.ModifiedBy AS ModifiedBy, t.ModifiedOn AS ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(t.ModifiedBy, t.CreatedBy), p_UserId) AS modifiedUserGroup, p_ResultId AS resultId
  FROM eseller.cmsemailtemplates t WHERE t.ID = p_TemplateID AND t.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllEmailTemplate(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                        p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT t.ID AS PageID, t.Name AS Name, t.Title AS Title, t.Value AS Value, t.Template AS Template, t.TemplateTypeID AS TemplateTypeID,
            t.IsActive AS IsActive, t.IsDeleted AS IsDeleted, t.CreatedBy AS CreatedBy, t.CreatedOn AS CreatedOn,
            t.ModifiedBy AS ModifiedBy, t.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(t.ModifiedBy, t.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM eseller.cmsemailtemplates t
     WHERE t.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, t.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''Name'', t.Name) AND core.fn_GridFilter(@g_Filter, ''Title'', t.Title)
       AND core.fn_GridCanView(@g_Filter, t.CreatedBy, @g_UserId)',
    'Name,PageID,Title,TemplateTypeID,IsActive,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.SaveAndUpdateEmailTemplate(p_CmsInfo LONGTEXT, p_UserId INT)
BEGIN
  -- <CMSInfo><TemplateID/><Name/><Title/><Value/><Template/><TemplateTypeID/><IsActive/></CMSInfo>.
  -- An empty name or one another template has is refused: PageID 0, resultId -1.
  DECLARE v_id INT DEFAULT eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/TemplateID');
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(IFNULL(eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Name'), ''));
  DECLARE v_result INT DEFAULT 2;
  IF v_name = '' OR EXISTS (SELECT 1 FROM eseller.cmsemailtemplates t WHERE t.Name = v_name AND t.IsDeleted = 0 AND t.ID <> v_id) THEN
    SELECT 0 AS PageID, v_name AS Name, -1 AS resultId;
  ELSE
    IF v_id = 0 OR NOT EXISTS (SELECT 1 FROM eseller.cmsemailtemplates t WHERE t.ID = v_id AND t.IsDeleted = 0) THEN
      INSERT INTO eseller.cmsemailtemplates (Name, Title, Value, Template, TemplateTypeID, IsActive, CreatedBy, CreatedOn)
      VALUES (v_name, eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Title'), eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Value'),
              eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/Template'), eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/TemplateTypeID'),
              eseller.fn_CmsXmlBool(p_CmsInfo, '/CMSInfo/IsActive'), p_UserId, NOW());
      SET v_id = LAST_INSERT_ID(), v_result = 1;
    ELSE
      UPDATE eseller.cmsemailtemplates t
      SET t.Name = v_name, t.Title = eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Title'), t.Value = eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Value'),
          t.Template = eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/Template'), t.TemplateTypeID = eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/TemplateTypeID'),
          t.IsActive = eseller.fn_CmsXmlBool(p_CmsInfo, '/CMSInfo/IsActive'), t.ModifiedBy = p_UserId, t.ModifiedOn = NOW()
      WHERE t.ID = v_id;
    END IF;
    CALL eseller.CmsEmailTemplateRow(v_id, p_UserId, v_result);
  END IF;
END //
CREATE OR REPLACE PROCEDURE eseller.GetEmailTemplateByID(p_TemplateID INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.CmsEmailTemplateRow(p_TemplateID, p_UserId, 0);
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateEmailTemplateIsActiveStatusbyID(p_TemplateID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE eseller.cmsemailtemplates t SET t.IsActive = p_IsActive, t.ModifiedBy = p_UserId, t.ModifiedOn = NOW()
  WHERE t.ID = p_TemplateID AND t.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM eseller.cmsemailtemplates x WHERE x.ID = p_TemplateID AND x.IsDeleted = 0), p_TemplateID, 0) AS PageID;
END //
CREATE OR REPLACE PROCEDURE eseller.DeleteEmailTemplate(p_TemplateID INT, p_UserId INT)
BEGIN
  UPDATE eseller.cmsemailtemplates t SET t.IsDeleted = 1, t.ModifiedBy = p_UserId, t.ModifiedOn = NOW() WHERE t.ID = p_TemplateID AND t.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, 1, 0) AS resultId;
END //
CREATE OR REPLACE PROCEDURE core.GetEmailTemplatesIsActive()
BEGIN
  -- The active mail templates (a form's template is one of them).
  SELECT et.ID AS templateid, et.Content AS templatecontent, et.Type AS templatetype, et.Subject AS templatesubject,
         et.Name AS templatename, et.IsActive AS tempalteisactive
  FROM core.emailtemplates et WHERE et.IsActive = 1 ORDER BY et.Name;
END //

-- ---------------------------------------------------------------- sliders
CREATE OR REPLACE PROCEDURE eseller.CmsSliderRow(p_SliderID INT, p_UserId INT, p_ResultId INT)
BEGIN
  SELECT s.ID AS conID, s.ID AS SliderID, s.Title AS conTitle, s.Description AS conDescription, s.Url AS conUrl, s.Images AS conImages,
         s.IsActive AS conIsActive, s.SortOrder AS SortOrder, p_ResultId AS resultId,
         core.fn_ModifiedUserGroup(IFNULL(s.ModifiedBy, s.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM eseller.sliders s WHERE s.ID = p_SliderID AND s.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllSlider(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                 p_UserID INT, p_Filter LONGTEXT, p_typeId INT)
BEGIN
  -- p_typeId is taken as the DAL sends it; sliders carry no type, so every slider is listed.
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT s.ID AS conID, s.ID AS SliderID, s.Title AS conTitle, s.Description AS conDescription, s.Url AS conUrl, s.Images AS conImages,
            s.IsActive AS conIsActive, s.SortOrder AS SortOrder,
            core.fn_ModifiedUserGroup(IFNULL(s.ModifiedBy, s.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM eseller.sliders s
     WHERE s.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, s.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''conTitle'', s.Title) AND core.fn_GridFilter(@g_Filter, ''conDescription'', s.Description)
       AND core.fn_GridCanView(@g_Filter, s.CreatedBy, @g_UserId)',
    'SortOrder,conID,conTitle,conDescription,conUrl,conIsActive', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.SaveAndUpdateSlider(p_CmsInfo LONGTEXT, p_UserId INT)
BEGIN
  -- <CMSInfo><ContentID/><Images/><Title/>[<Url/>]<Description/><IsActive/></CMSInfo>.
  DECLARE v_id INT DEFAULT eseller.fn_CmsXmlInt(p_CmsInfo, '/CMSInfo/ContentID');
  DECLARE v_url VARCHAR(1000) DEFAULT IF(ExtractValue(p_CmsInfo, 'count(/CMSInfo/Url)') > 0, eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Url'), NULL);
  DECLARE v_result INT DEFAULT 2;
  IF v_id = 0 OR NOT EXISTS (SELECT 1 FROM eseller.sliders s WHERE s.ID = v_id AND s.IsDeleted = 0) THEN
    INSERT INTO eseller.sliders (Title, Description, Url, Images, SortOrder, IsActive, CreatedBy, CreatedOn)
    SELECT eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Title'), eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Description'), v_url,
           eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Images'), IFNULL(MAX(s.SortOrder), 0) + 1,
           eseller.fn_CmsXmlBool(p_CmsInfo, '/CMSInfo/IsActive'), p_UserId, NOW()
    FROM eseller.sliders s WHERE s.IsDeleted = 0;
    SET v_id = LAST_INSERT_ID(), v_result = 1;
  ELSE
    UPDATE eseller.sliders s
    SET s.Title = eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Title'), s.Description = eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Description'),
        s.Url = v_url, s.Images = eseller.fn_CmsXmlText(p_CmsInfo, '/CMSInfo/Images'),
        s.IsActive = eseller.fn_CmsXmlBool(p_CmsInfo, '/CMSInfo/IsActive'), s.ModifiedBy = p_UserId, s.ModifiedOn = NOW()
    WHERE s.ID = v_id;
  END IF;
  CALL eseller.CmsSliderRow(v_id, p_UserId, v_result);
END //
CREATE OR REPLACE PROCEDURE eseller.GetSliderByID(p_SliderID INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.CmsSliderRow(p_SliderID, p_UserId, 0);
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateSliderIsActiveStatusbyID(p_SliderID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE eseller.sliders s SET s.IsActive = p_IsActive, s.ModifiedBy = p_UserId, s.ModifiedOn = NOW() WHERE s.ID = p_SliderID AND s.IsDeleted = 0;
  SELECT IF(EXISTS (SELECT 1 FROM eseller.sliders t WHERE t.ID = p_SliderID AND t.IsDeleted = 0), p_SliderID, 0) AS conID;
END //
CREATE OR REPLACE PROCEDURE eseller.DeleteSlider(p_SliderID INT, p_UserId INT)
BEGIN
  -- The slider also leaves the pages that showed it.
  UPDATE eseller.sliders s SET s.IsDeleted = 1, s.ModifiedBy = p_UserId, s.ModifiedOn = NOW() WHERE s.ID = p_SliderID AND s.IsDeleted = 0;
  SET @c_deleted = ROW_COUNT();
  DELETE FROM eseller.cmssliders WHERE SliderID = p_SliderID;
  SELECT IF(@c_deleted > 0, 1, 0) AS resultId;
END //
CREATE OR REPLACE PROCEDURE eseller.SliderSortorder(p_SortID LONGTEXT)
BEGIN
  -- <SliderSortOrder><SliderID/></SliderSortOrder>* in the new order.
  DECLARE v_n INT DEFAULT IFNULL(ExtractValue(p_SortID, 'count(/SliderSortOrder)'), 0);
  DECLARE v_i INT DEFAULT 1;
  DECLARE v_done INT DEFAULT 0;
  DECLARE v_id INT;
  WHILE v_i <= v_n DO
    SET v_id = eseller.fn_CmsXmlInt(p_SortID, CONCAT('/SliderSortOrder[', v_i, ']/SliderID'));
    UPDATE eseller.sliders s SET s.SortOrder = v_i WHERE s.ID = v_id AND s.IsDeleted = 0;
    SET v_done = v_done + EXISTS (SELECT 1 FROM eseller.sliders t WHERE t.ID = v_id AND t.IsDeleted = 0), v_i = v_i + 1;
  END WHILE;
  SELECT v_done AS SortedCount;
END //
DELIMITER ;
