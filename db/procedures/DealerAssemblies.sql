-- Procedures of DAL DealerPortal.Assemblies: the assemblies grid of a website (rows carry the
-- website and the assembly: websiteID, AssemblyId, AssemblyName...), save, details (assembly,
-- categories, items), delete, and the product searches that fill an assembly (one row per
-- product, attribute value and supplier; IsShowProductPrice is the website's setting of that name,
-- on when the website has none). The grid answers the page, then the total count (core.GridPage
-- of db10's CommonClass.sql).
DELIMITER //
CREATE OR REPLACE PROCEDURE dealer.GetDealerManageAssemblies(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                             p_AssemblyCatId INT, p_UserId INT, p_Filter LONGTEXT, p_WebsiteId INT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId, @g_Key = p_WebsiteId, @g_Type = IFNULL(p_AssemblyCatId, 0);
  CALL core.GridPage(
    'SELECT a.WebsiteID AS websiteID, a.ID AS AssemblyId, a.Name AS AssemblyName, a.ItemNo AS ItemNo, a.Description AS Description,
            a.LongDescription AS LongDescription, a.Image1 AS image1, a.Image2 AS image2, a.Price AS Price, a.IsOverWritePrice AS IsOverWritePrice,
            a.Url AS Url, a.IsActive AS IsActive, a.IsDeleted AS IsDelete, a.CreatedBy AS Createdby, a.CreatedOn AS CreatedOn,
            a.ModifiedBy AS modifiedby, a.ModifiedOn AS ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(a.ModifiedBy, a.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM dealer.assemblies a
     WHERE a.WebsiteID = @g_Key AND a.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, a.IsActive)
       AND (@g_Type = 0 OR EXISTS (SELECT 1 FROM dealer.assemblycategories ac WHERE ac.AssemblyID = a.ID AND ac.CategoryID = @g_Type))
       AND core.fn_GridFilter(@g_Filter, ''AssemblyName'', a.Name) AND core.fn_GridFilter(@g_Filter, ''ItemNo'', a.ItemNo)
       AND core.fn_GridFilter(@g_Filter, ''Price'', a.Price) AND core.fn_GridCanView(@g_Filter, a.CreatedBy, @g_UserId)',
    'AssemblyName,AssemblyId,ItemNo,Price,IsActive,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
-- Assemblies: <Assemblies><ID/><Name/><ItemNo/><Image1/><Image2/><Description/><LongDescription/><Price/><OverWritePrice/><Url/><IsActive/></Assemblies>;
-- Category: <Category><ID/></Category>...; AssemblyItems: <AssemblyItems><ProductId/><Quantity/></AssemblyItems>... (no root).
CREATE OR REPLACE PROCEDURE dealer.SaveDealerAssembliesandItems(p_Assemblies LONGTEXT, p_Category LONGTEXT, p_AssemblyItems LONGTEXT, p_WebsiteId INT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_Assemblies, '/Assemblies/ID'), '') AS INT), 0);
  DECLARE v_price DECIMAL(18,4) DEFAULT IFNULL(CAST(NULLIF(REPLACE(ExtractValue(p_Assemblies, '/Assemblies/Price'), ',', '.'), '') AS DECIMAL(18,4)), 0);
  DECLARE v_over TINYINT(1) DEFAULT ExtractValue(p_Assemblies, '/Assemblies/OverWritePrice') IN ('1', 'True');
  DECLARE v_active TINYINT(1) DEFAULT ExtractValue(p_Assemblies, '/Assemblies/IsActive') IN ('1', 'True');
  DECLARE v_count INT;
  DECLARE i INT DEFAULT 1;
  IF v_id = 0 THEN
    INSERT INTO dealer.assemblies (WebsiteID, Name, ItemNo, Description, LongDescription, Image1, Image2, Price, IsOverWritePrice, Url, IsActive, CreatedBy, CreatedOn)
    VALUES (p_WebsiteId, eseller.fn_CmsXmlText(p_Assemblies, '/Assemblies/Name'), eseller.fn_CmsXmlText(p_Assemblies, '/Assemblies/ItemNo'),
            eseller.fn_CmsXmlText(p_Assemblies, '/Assemblies/Description'), eseller.fn_CmsXmlText(p_Assemblies, '/Assemblies/LongDescription'),
            eseller.fn_CmsXmlText(p_Assemblies, '/Assemblies/Image1'), eseller.fn_CmsXmlText(p_Assemblies, '/Assemblies/Image2'), v_price, v_over,
            eseller.fn_CmsXmlText(p_Assemblies, '/Assemblies/Url'), v_active, p_UserId, NOW());
    SET v_id = LAST_INSERT_ID();
  ELSE
    UPDATE dealer.assemblies a
    SET a.Name = eseller.fn_CmsXmlText(p_Assemblies, '/Assemblies/Name'), a.ItemNo = eseller.fn_CmsXmlText(p_Assemblies, '/Assemblies/ItemNo'),
        a.Description = eseller.fn_CmsXmlText(p_Assemblies, '/Assemblies/Description'), a.LongDescription = eseller.fn_CmsXmlText(p_Assemblies, '/Assemblies/LongDescription'),
        a.Image1 = eseller.fn_CmsXmlText(p_Assemblies, '/Assemblies/Image1'), a.Image2 = eseller.fn_CmsXmlText(p_Assemblies, '/Assemblies/Image2'),
        a.Price = v_price, a.IsOverWritePrice = v_over, a.Url = eseller.fn_CmsXmlText(p_Assemblies, '/Assemblies/Url'), a.IsActive = v_active,
        a.ModifiedBy = p_UserId, a.ModifiedOn = NOW()
    WHERE a.ID = v_id AND a.WebsiteID = p_WebsiteId;
  END IF;
  DELETE ac FROM dealer.assemblycategories ac WHERE ac.AssemblyID = v_id;
  SET v_count = ExtractValue(p_Category, 'count(/Category)');
  WHILE i <= v_count DO
    INSERT IGNORE INTO dealer.assemblycategories (AssemblyID, CategoryID)
    VALUES (v_id, CAST(ExtractValue(p_Category, CONCAT('/Category[', i, ']/ID')) AS INT));
    SET i = i + 1;
  END WHILE;
  DELETE ai FROM dealer.assemblyitems ai WHERE ai.AssemblyID = v_id;
  SET v_count = ExtractValue(p_AssemblyItems, 'count(/AssemblyItems)'), i = 1;
  WHILE i <= v_count DO
    INSERT INTO dealer.assemblyitems (AssemblyID, ProductID, Quantity)
    VALUES (v_id, CAST(ExtractValue(p_AssemblyItems, CONCAT('/AssemblyItems[', i, ']/ProductId')) AS INT),
            IFNULL(CAST(NULLIF(ExtractValue(p_AssemblyItems, CONCAT('/AssemblyItems[', i, ']/Quantity')), '') AS INT), 1))
    ON DUPLICATE KEY UPDATE Quantity = VALUES(Quantity);
    SET i = i + 1;
  END WHILE;
  SELECT a.ID AS AssemblyId, a.Name AS AssemblyName, a.ItemNo AS ItemNo, a.Description AS Description, a.LongDescription AS LongDescription,
         a.Image1 AS image1, a.Image2 AS image2, a.Price AS Price, a.IsOverWritePrice AS IsOverWritePrice, a.Url AS Url, a.IsActive AS IsActive,
         a.IsDeleted AS IsDelete, a.CreatedBy AS Createdby, a.CreatedOn AS CreatedOn, a.ModifiedBy AS modifiedby, a.ModifiedOn AS ModifiedOn,
         2 AS modifiedUserGroup
  FROM dealer.assemblies a WHERE a.ID = v_id;
END //
-- The assembly, its categories, then its items (one row per item and attribute value).
CREATE OR REPLACE PROCEDURE dealer.UpdateAssembliesandItemsDetailsById(p_Id INT, p_WebsiteId INT, p_UserId INT)
BEGIN
  SELECT a.ID AS AssemblyId, a.Name AS AssemblyName, a.ItemNo AS ItemNo, a.Description AS Description, a.LongDescription AS LongDescription,
         a.Image1 AS image1, a.Image2 AS image2, a.Price AS Price, a.IsOverWritePrice AS IsOverWritePrice, a.Url AS Url, a.IsActive AS IsActive,
         a.IsDeleted AS IsDelete, a.CreatedBy AS Createdby, a.CreatedOn AS CreatedOn, a.ModifiedBy AS modifiedby, a.ModifiedOn AS ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(a.ModifiedBy, a.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM dealer.assemblies a WHERE a.ID = p_Id AND a.WebsiteID = p_WebsiteId AND a.IsDeleted = 0;
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, c.CategoryLevel AS categoryLevel,
         c.ParentCategoryID AS parentCategoryId, c.IsActive AS categoryIsActive
  FROM dealer.assemblycategories ac JOIN core.category c ON c.ID = ac.CategoryID
  JOIN dealer.assemblies a ON a.ID = ac.AssemblyID AND a.WebsiteID = p_WebsiteId
  WHERE ac.AssemblyID = p_Id ORDER BY c.Name;
  SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, ai.Quantity AS Quantity,
         at.ID AS pattributeId, at.Name AS pattributeName, pav.String_Value AS pstringValue, pav.Numeric_Value AS pnumericValue
  FROM dealer.assemblyitems ai JOIN core.product p ON p.ID = ai.ProductID
  JOIN dealer.assemblies a ON a.ID = ai.AssemblyID AND a.WebsiteID = p_WebsiteId
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
  LEFT JOIN core.attribute at ON at.ID = pav.AttributeID
  WHERE ai.AssemblyID = p_Id ORDER BY p.CatalogItemNo, p.ID, at.ID;
END //
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerAssemblies(p_AssemblyId INT, p_WebsiteId INT, p_UserId INT)
BEGIN
  UPDATE dealer.assemblies a SET a.IsDeleted = 1, a.ModifiedBy = p_UserId, a.ModifiedOn = NOW()
  WHERE a.ID = p_AssemblyId AND a.WebsiteID = p_WebsiteId AND a.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, 'Assembly deleted', 'Assembly not found') AS Message;
END //
-- typename 'Catalog ItemNo' searches the item number, 'Supplier PartNo' the supplier part numbers,
-- any other the value of attribute typeValue. Products already in the assembly are left out.
CREATE OR REPLACE PROCEDURE dealer.GetDealerProductSearchForAssembly(p_typename VARCHAR(200), p_typeValue VARCHAR(200), p_productsearchvalue VARCHAR(500),
                                                                     p_userId INT, p_AssemblyId INT, p_WebsiteId INT, p_filter LONGTEXT)
BEGIN
  DECLARE v_like VARCHAR(510) DEFAULT CONCAT('%', IFNULL(p_productsearchvalue, ''), '%');
  DECLARE v_show TINYINT(1) DEFAULT IFNULL((SELECT ws.Value IN ('1', 'True', 'true') FROM dealer.websitesitesettings ws
                                            JOIN eseller.sitesettingentity e ON e.ID = ws.ConfigID AND e.Name = 'IsShowProductPrice'
                                            WHERE ws.WebsiteID = p_WebsiteId), 1);
  SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, v_show AS IsShowProductPrice,
         at.ID AS pattributeId, at.Name AS pattributeName, pav.String_Value AS pstringValue, CAST(pav.Numeric_Value AS CHAR) AS pnumericValue,
         s.ID AS supplierid, s.Name AS suppliername, psl.PartNo AS PartNo
  FROM core.product p
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
  LEFT JOIN core.attribute at ON at.ID = pav.AttributeID
  LEFT JOIN core.productsupplierlocation psl ON psl.ProductID = p.ID
  LEFT JOIN core.supplier s ON s.ID = psl.SupplierID
  WHERE p.IsDeleted = 0 AND p.IsActive = 1
    AND CASE WHEN p_typename = 'Catalog ItemNo' THEN p.CatalogItemNo LIKE v_like
             WHEN p_typename = 'Supplier PartNo' THEN EXISTS (SELECT 1 FROM core.productsupplierlocation x WHERE x.ProductID = p.ID AND x.PartNo LIKE v_like)
             ELSE EXISTS (SELECT 1 FROM core.productattributesvalues x WHERE x.ProductID = p.ID AND x.AttributeID = CAST(NULLIF(p_typeValue, '') AS INT)
                          AND IFNULL(x.String_Value, CAST(x.Numeric_Value AS CHAR)) LIKE v_like) END
    AND NOT EXISTS (SELECT 1 FROM dealer.assemblyitems ai WHERE ai.AssemblyID = p_AssemblyId AND ai.ProductID = p.ID)
  ORDER BY p.CatalogItemNo, p.ID, at.ID;
END //
-- categoryId: <Category><ID/></Category>..., no root. The products of those categories (as the
-- search above), then the categories.
CREATE OR REPLACE PROCEDURE dealer.GetDealerProductsAdvancedSearchForAssembly(p_categoryId LONGTEXT, p_AssemblyId INT, p_WebsiteId INT, p_selectionID INT)
BEGIN
  DECLARE v_count INT DEFAULT ExtractValue(p_categoryId, 'count(/Category)');
  DECLARE i INT DEFAULT 1;
  DECLARE v_show TINYINT(1) DEFAULT IFNULL((SELECT ws.Value IN ('1', 'True', 'true') FROM dealer.websitesitesettings ws
                                            JOIN eseller.sitesettingentity e ON e.ID = ws.ConfigID AND e.Name = 'IsShowProductPrice'
                                            WHERE ws.WebsiteID = p_WebsiteId), 1);
  CREATE TEMPORARY TABLE IF NOT EXISTS dealer.tmp_assemblycategories (CategoryID INT PRIMARY KEY);
  TRUNCATE TABLE dealer.tmp_assemblycategories;
  WHILE i <= v_count DO
    INSERT IGNORE INTO dealer.tmp_assemblycategories (CategoryID) VALUES (CAST(ExtractValue(p_categoryId, CONCAT('/Category[', i, ']/ID')) AS INT));
    SET i = i + 1;
  END WHILE;
  SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, p.ERPReferenceId AS ERPReferenceId,
         v_show AS IsShowProductPrice, at.ID AS pattributeId, at.Name AS pattributeName, pav.String_Value AS pstringValue,
         CAST(pav.Numeric_Value AS CHAR) AS pnumericValue, s.ID AS supplierid, s.Name AS suppliername, psl.PartNo AS PartNo
  FROM core.product p
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
  LEFT JOIN core.attribute at ON at.ID = pav.AttributeID
  LEFT JOIN core.productsupplierlocation psl ON psl.ProductID = p.ID
  LEFT JOIN core.supplier s ON s.ID = psl.SupplierID
  WHERE p.IsDeleted = 0 AND p.IsActive = 1
    AND EXISTS (SELECT 1 FROM core.productcategory pc JOIN dealer.tmp_assemblycategories t ON t.CategoryID = pc.CategoryID WHERE pc.ProductID = p.ID)
    AND NOT EXISTS (SELECT 1 FROM dealer.assemblyitems ai WHERE ai.AssemblyID = p_AssemblyId AND ai.ProductID = p.ID)
  ORDER BY p.CatalogItemNo, p.ID, at.ID;
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, c.CategoryLevel AS categoryLevel
  FROM core.category c JOIN dealer.tmp_assemblycategories t ON t.CategoryID = c.ID ORDER BY c.Name;
  DROP TEMPORARY TABLE dealer.tmp_assemblycategories;
END //
DELIMITER ;
