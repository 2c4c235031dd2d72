-- Procedures of DAL SiteSettings: settings by name (BO.SiteSetting: settingId, settingName,
-- settingValue) and by group (BO.SiteSettings.SiteSetting), countries for the store, meta data,
-- and store fronts with their inventory rules and product quantities. (The two T-SQL texts of
-- DAL SiteSettings, the common product search and advanced search, are not procedures.)
DELIMITER //
CREATE OR REPLACE PROCEDURE masters.GetSiteSettings()
BEGIN
  SELECT s.ID AS settingId, s.Name AS settingName, s.Value AS settingValue
  FROM eseller.sitesettingentity s WHERE s.IsDeleted = 0 ORDER BY s.GroupID, s.SortOrder, s.Name;
END //
CREATE OR REPLACE PROCEDURE core.GetConfigurationSiteSettings()
BEGIN
  SELECT s.ID AS settingId, s.Name AS settingName, s.Value AS settingValue
  FROM eseller.sitesettingentity s WHERE s.IsDeleted = 0 AND s.IsActive = 1 ORDER BY s.GroupID, s.SortOrder, s.Name;
END //
CREATE OR REPLACE PROCEDURE masters.SaveSiteSettings(p_siteDetails LONGTEXT)
BEGIN
  -- <SiteSettings><Setting><ID/><Value/><Name/></Setting>...</SiteSettings>: a setting is found by
  -- its ID, else by its name, else added. Answers how many settings were saved.
  DECLARE v_n INT DEFAULT IFNULL(ExtractValue(p_siteDetails, 'count(/SiteSettings/Setting)'), 0);
  DECLARE v_i INT DEFAULT 1;
  DECLARE v_id INT;
  DECLARE v_name VARCHAR(100);
  DECLARE v_value TEXT;
  WHILE v_i <= v_n DO
    SET v_id = IFNULL(CAST(NULLIF(ExtractValue(p_siteDetails, CONCAT('/SiteSettings/Setting[', v_i, ']/ID')), '') AS INT), 0);
    SET v_name = core.fn_XmlText(ExtractValue(p_siteDetails, CONCAT('/SiteSettings/Setting[', v_i, ']/Name')));
    SET v_value = core.fn_XmlText(ExtractValue(p_siteDetails, CONCAT('/SiteSettings/Setting[', v_i, ']/Value')));
    IF v_id <> 0 AND EXISTS (SELECT 1 FROM eseller.sitesettingentity s WHERE s.ID = v_id) THEN
      UPDATE eseller.sitesettingentity s SET s.Value = v_value, s.Name = IFNULL(NULLIF(v_name, ''), s.Name), s.ModifiedOn = NOW() WHERE s.ID = v_id;
    ELSEIF v_name <> '' THEN
      INSERT INTO eseller.sitesettingentity (Name, Value, CreatedOn) VALUES (v_name, v_value, NOW())
      ON DUPLICATE KEY UPDATE Value = v_value, ModifiedOn = NOW(), IsDeleted = 0;
    END IF;
    SET v_i = v_i + 1;
  END WHILE;
  SELECT v_n AS Saved;
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllSiteSettingGroupType(p_UserId INT)
BEGIN
  SELECT g.ID AS sgtid, g.Name AS sgtname, g.Description AS sgtdescription, g.SortOrder AS sgtsortorder,
         g.IsActive AS sgtisactive, g.IsDeleted AS sgtisdeleted, g.CreatedBy AS sgtcreatedby, g.CreatedOn AS sgtcreatedon,
         g.ModifiedBy AS sgtmodifiedby, g.ModifiedOn AS sgtmodifiedon,
         core.fn_ModifiedUserGroup(IFNULL(g.ModifiedBy, g.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM eseller.sitesettinggrouptypes g WHERE g.IsDeleted = 0 AND g.IsActive = 1 ORDER BY g.SortOrder, g.Name;
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllSiteSettingsByGroupID(p_GorupId INT, p_UserId INT)
BEGIN
  SELECT s.ID, s.ID AS ConfigID, s.Name AS ConfigName, s.DataTypeID, s.Name, s.Value, s.SortOrder, s.IsActive, s.IsDeleted,
         s.CreatedBy, s.CreatedOn, s.ModifiedBy, s.ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(s.ModifiedBy, s.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM eseller.sitesettingentity s WHERE s.GroupID = p_GorupId AND s.IsDeleted = 0 ORDER BY s.SortOrder, s.Name;
END //
CREATE OR REPLACE PROCEDURE eseller.SaveAndUpdateSiteSetting(p_SiteInfo LONGTEXT, p_UserId INT)
BEGIN
  -- Rootless <SiteInfo><ID/><ConfigID/><DataTypeID/><Value/></SiteInfo>...: each setting's value.
  -- Answers the first setting with resultId (the number of settings saved).
  DECLARE v_n INT DEFAULT IFNULL(ExtractValue(p_SiteInfo, 'count(/SiteInfo)'), 0);
  DECLARE v_i INT DEFAULT 1;
  DECLARE v_saved INT DEFAULT 0;
  DECLARE v_first INT DEFAULT NULL;
  DECLARE v_id INT;
  WHILE v_i <= v_n DO
    SET v_id = IFNULL(NULLIF(CAST(NULLIF(ExtractValue(p_SiteInfo, CONCAT('/SiteInfo[', v_i, ']/ID')), '') AS INT), 0),
                      CAST(NULLIF(ExtractValue(p_SiteInfo, CONCAT('/SiteInfo[', v_i, ']/ConfigID')), '') AS INT));
    UPDATE eseller.sitesettingentity s SET s.Value = core.fn_XmlText(ExtractValue(p_SiteInfo, CONCAT('/SiteInfo[', v_i, ']/Value'))),
           s.ModifiedBy = p_UserId, s.ModifiedOn = NOW()
    WHERE s.ID = v_id AND s.IsDeleted = 0;
    IF EXISTS (SELECT 1 FROM eseller.sitesettingentity s WHERE s.ID = v_id AND s.IsDeleted = 0) THEN
      SET v_saved = v_saved + 1, v_first = IFNULL(v_first, v_id);
    END IF;
    SET v_i = v_i + 1;
  END WHILE;
  SELECT IFNULL(s.ID, 0) AS ID, s.ID AS ConfigID, s.Name AS ConfigName, s.DataTypeID, s.Name, s.Value, s.SortOrder, s.IsActive,
         s.ModifiedBy, s.ModifiedOn, v_saved AS resultId
  FROM (SELECT 1) one LEFT JOIN eseller.sitesettingentity s ON s.ID = v_first;
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllCountryforSiteSettings(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                                p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT c.ID AS ContryID, c.Name AS ContryName, c.Alias AS Alais, c.IsActive, c.IsDeleted, c.IsDefault, c.CreatedBy, c.CreatedOn,
            c.ModifiedBy, c.ModifiedOn, core.fn_ModifiedUserGroup(IFNULL(c.ModifiedBy, c.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM masters.country c
     WHERE c.IsDeleted = 0 AND core.fn_GridFilter(@g_Filter, ''ContryName'', c.Name) AND core.fn_GridFilter(@g_Filter, ''Alais'', c.Alias)',
    'ContryName,ContryID,Alais,IsActive,IsDefault,CreatedOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateCountryIsActiveStatusbyID(p_CountryID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  -- The default country stays active.
  UPDATE masters.country c SET c.IsActive = p_IsActive, c.ModifiedBy = p_UserId, c.ModifiedOn = NOW()
  WHERE c.ID = p_CountryID AND c.IsDeleted = 0 AND (p_IsActive = 1 OR c.IsDefault = 0);
  SELECT IF(EXISTS (SELECT 1 FROM masters.country c WHERE c.ID = p_CountryID AND c.IsActive = p_IsActive), p_CountryID, 0) AS ContryID;
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateCountryIsDefaultStatusbyID(p_CountryID INT, p_IsDefault TINYINT(1), p_UserId INT)
BEGIN
  -- One default country: making one default clears the others; the default is made active.
  IF p_IsDefault = 1 AND EXISTS (SELECT 1 FROM masters.country c WHERE c.ID = p_CountryID AND c.IsDeleted = 0) THEN
    UPDATE masters.country c SET c.IsDefault = (c.ID = p_CountryID), c.IsActive = IF(c.ID = p_CountryID, 1, c.IsActive),
           c.ModifiedBy = p_UserId, c.ModifiedOn = NOW()
    WHERE c.IsDefault = 1 OR c.ID = p_CountryID;
  ELSEIF p_IsDefault = 0 THEN
    UPDATE masters.country c SET c.IsDefault = 0, c.ModifiedBy = p_UserId, c.ModifiedOn = NOW() WHERE c.ID = p_CountryID;
  END IF;
  SELECT IF(EXISTS (SELECT 1 FROM masters.country c WHERE c.ID = p_CountryID AND c.IsDefault = p_IsDefault), p_CountryID, 0) AS ContryID;
END //
CREATE OR REPLACE PROCEDURE eseller.GetAutoCompleteforMetaData(p_SearchName VARCHAR(200))
BEGIN
  -- Attribute names for meta data templates (table core.attribute of the Attributes job).
  SELECT a.ID AS attriId, a.Name AS attriName, a.AttributeTypeID AS attiTypeId, a.DataType AS attrDataType
  FROM core.attribute a
  WHERE a.IsActive = 1 AND a.Name LIKE CONCAT('%', IFNULL(p_SearchName, ''), '%')
  ORDER BY a.Name LIMIT 50;
END //
CREATE OR REPLACE PROCEDURE eseller.SaveMetaDataGlobalSetting(p_xmlMetaData LONGTEXT, p_userId INT)
BEGIN
  -- Rootless <MetaData><ID/><Name/><Value/></MetaData>...: the global meta data (MetaType 0). The
  -- business layer HTML-encodes Value (&#39; and the like): eseller.fn_CmsXmlText decodes that too.
  -- Answers the first one with resultId (the number saved).
  DECLARE v_n INT DEFAULT IFNULL(ExtractValue(p_xmlMetaData, 'count(/MetaData)'), 0);
  DECLARE v_i INT DEFAULT 1;
  DECLARE v_id INT;
  DECLARE v_first INT DEFAULT NULL;
  DECLARE v_name VARCHAR(200);
  WHILE v_i <= v_n DO
    SET v_id = IFNULL(CAST(NULLIF(ExtractValue(p_xmlMetaData, CONCAT('/MetaData[', v_i, ']/ID')), '') AS INT), 0);
    SET v_name = TRIM(core.fn_XmlText(ExtractValue(p_xmlMetaData, CONCAT('/MetaData[', v_i, ']/Name'))));
    IF v_id <> 0 AND EXISTS (SELECT 1 FROM eseller.metadatasettings m WHERE m.ID = v_id AND m.MetaType = 0) THEN
      UPDATE eseller.metadatasettings m SET m.Name = IF(v_name = '', m.Name, v_name),
             m.Value = eseller.fn_CmsXmlText(p_xmlMetaData, CONCAT('/MetaData[', v_i, ']/Value')), m.ModifiedBy = p_userId, m.ModifiedOn = NOW()
      WHERE m.ID = v_id;
    ELSEIF v_name <> '' THEN
      INSERT INTO eseller.metadatasettings (MetaType, MetaID, Name, Value, CreatedBy, CreatedOn)
      VALUES (0, 0, v_name, eseller.fn_CmsXmlText(p_xmlMetaData, CONCAT('/MetaData[', v_i, ']/Value')), p_userId, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      SET v_id = NULL;
    END IF;
    SET v_first = IFNULL(v_first, v_id), v_i = v_i + 1;
  END WHILE;
  SELECT IFNULL(m.ID, 0) AS ID, m.Name, m.Value, m.SortOrder, m.IsActive, m.ModifiedBy, m.ModifiedOn,
         (SELECT COUNT(*) FROM eseller.metadatasettings x WHERE x.MetaType = 0) AS resultId
  FROM (SELECT 1) one LEFT JOIN eseller.metadatasettings m ON m.ID = v_first;
END //
CREATE OR REPLACE PROCEDURE eseller.GetProductAndCategoryMetaDataSettingByID(p_metaID INT, p_metatype INT, p_filter LONGTEXT, p_userId INT)
BEGIN
  -- The meta data of one product or category (its own values over the global ones, by name).
  SELECT IFNULL(own.ID, g.ID) AS ID, g.ID AS ConfigID, g.Name AS ConfigName, g.Name, IFNULL(own.Value, g.Value) AS Value,
         g.SortOrder, g.IsActive, IFNULL(own.ModifiedBy, g.ModifiedBy) AS ModifiedBy, IFNULL(own.ModifiedOn, g.ModifiedOn) AS ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(own.ModifiedBy, g.CreatedBy), p_userId) AS modifiedUserGroup
  FROM eseller.metadatasettings g
  LEFT JOIN eseller.metadatasettings own ON own.Name = g.Name AND own.MetaType = p_metatype AND own.MetaID = p_metaID
  WHERE g.MetaType = 0 AND g.IsActive = 1
  UNION ALL
  SELECT m.ID, m.ID, m.Name, m.Name, m.Value, m.SortOrder, m.IsActive, m.ModifiedBy, m.ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(m.ModifiedBy, m.CreatedBy), p_userId)
  FROM eseller.metadatasettings m
  WHERE m.MetaType = p_metatype AND m.MetaID = p_metaID AND p_metatype <> 0
    AND NOT EXISTS (SELECT 1 FROM eseller.metadatasettings g WHERE g.MetaType = 0 AND g.Name = m.Name);
END //
CREATE OR REPLACE PROCEDURE eseller.StoreFrontRow(p_StoreId INT, p_UserId INT)
BEGIN
  -- One store front with its inventory rules (BO.StoreFront and BO.StoreProductInventory).
  SELECT sf.ID AS Storeid, sf.Name AS StoreName, sf.ContactName, sf.Email AS StoreEmail, sf.Website, sf.ErpReferenceSystemId, sf.ErpRefID,
         sf.CountryID AS ContryID, co.Name AS ContryName, sf.StateID, st.Name AS StateName, sf.IsActive, sf.IsDeleted AS IsDelete,
         sf.CreatedOn AS CreateOn, sf.ModifiedBy AS modifiedby, sf.ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(sf.ModifiedBy, sf.CreatedBy), p_UserId) AS modifiedUserGroup,
         sf.Address, sf.City, sf.Phone, sf.ZipCode AS Zipcode, sf.Fax AS FaxNo,
         inv.ID AS storefrontinventoryID, inv.IsManageStock AS isManageStock, inv.IsBackOrder AS isBackOrder, inv.IsSellable,
         inv.IsStockable, inv.IsCP, inv.CpMessage, inv.IsNP, inv.NpMessage, inv.IsPickUp, inv.IsDiscontinued, inv.IsHazmat,
         inv.OutofStockMessage, inv.IsDisplayOutofStock AS DisplayOutofStock, inv.MaxQtyInCart AS maxQtyCart,
         inv.MinQtyInCart AS minQtyCart, inv.ItemQtyOutofStock AS itemQtyOutofStock
  FROM eseller.storefronts sf
  LEFT JOIN eseller.storefrontinventory inv ON inv.StoreFrontID = sf.ID
  LEFT JOIN masters.country co ON co.ID = sf.CountryID
  LEFT JOIN masters.state st ON st.ID = sf.StateID
  WHERE sf.ID = p_StoreId AND sf.IsDeleted = 0;
END //
CREATE OR REPLACE PROCEDURE eseller.GetManageStoreFronts(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                         p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT sf.ID AS Storeid, sf.Name AS StoreName, sf.ContactName, sf.Email AS StoreEmail, sf.Website, sf.ErpReferenceSystemId, sf.ErpRefID,
            sf.CountryID AS ContryID, co.Name AS ContryName, sf.StateID, st.Name AS StateName, sf.IsActive, sf.IsDeleted AS IsDelete,
            sf.CreatedOn AS CreateOn, sf.ModifiedBy AS modifiedby, sf.ModifiedOn,
            core.fn_ModifiedUserGroup(IFNULL(sf.ModifiedBy, sf.CreatedBy), @g_UserId) AS modifiedUserGroup,
            sf.Address, sf.City, sf.Phone, sf.ZipCode AS Zipcode, sf.Fax AS FaxNo
     FROM eseller.storefronts sf
     LEFT JOIN masters.country co ON co.ID = sf.CountryID
     LEFT JOIN masters.state st ON st.ID = sf.StateID
     WHERE sf.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, sf.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''StoreName'', sf.Name) AND core.fn_GridFilter(@g_Filter, ''City'', sf.City)
       AND core.fn_GridCanView(@g_Filter, sf.CreatedBy, @g_UserId)',
    'StoreName,Storeid,ContactName,StoreEmail,City,ContryName,StateName,IsActive,CreateOn,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.DeleteStoreFront(p_StoreId INT, p_UserId INT)
BEGIN
  UPDATE eseller.storefronts sf SET sf.IsDeleted = 1, sf.ModifiedBy = p_UserId, sf.ModifiedOn = NOW() WHERE sf.ID = p_StoreId AND sf.IsDeleted = 0;
  SELECT IF(ROW_COUNT() > 0, p_StoreId, 0) AS Storeid;
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateStoreIsActiveStatus(p_StoreId INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE eseller.storefronts sf SET sf.IsActive = p_IsActive, sf.ModifiedBy = p_UserId, sf.ModifiedOn = NOW() WHERE sf.ID = p_StoreId AND sf.IsDeleted = 0;
  CALL eseller.StoreFrontRow(p_StoreId, p_UserId);
END //
CREATE OR REPLACE PROCEDURE eseller.SaveStoreProductQuantities(p_Productquantity LONGTEXT, p_StoreId INT, p_UserId INT)
BEGIN
  -- Rootless <ProductInventory><ID/><Quantity/></ProductInventory>...: the store's quantity of each product.
  DECLARE v_n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_Productquantity, ''), 'count(/ProductInventory)'), 0);
  DECLARE v_i INT DEFAULT 1;
  DECLARE v_product INT;
  WHILE v_i <= v_n DO
    SET v_product = CAST(NULLIF(ExtractValue(p_Productquantity, CONCAT('/ProductInventory[', v_i, ']/ID')), '') AS INT);
    IF IFNULL(v_product, 0) <> 0 THEN
      INSERT INTO eseller.storeproductinventory (StoreFrontID, ProductID, Quantity, ModifiedBy, ModifiedOn)
      VALUES (p_StoreId, v_product, IFNULL(CAST(NULLIF(ExtractValue(p_Productquantity, CONCAT('/ProductInventory[', v_i, ']/Quantity')), '') AS INT), 0), p_UserId, NOW())
      ON DUPLICATE KEY UPDATE Quantity = VALUES(Quantity), ModifiedBy = p_UserId, ModifiedOn = NOW();
    END IF;
    SET v_i = v_i + 1;
  END WHILE;
END //
CREATE OR REPLACE PROCEDURE eseller.SaveStoreFrontDetails(p_Productquantity LONGTEXT, p_StoreFrontDetail LONGTEXT, p_StoreInventory LONGTEXT, p_UserId INT)
BEGIN
  -- Adds (ID 0) or updates a store front, its inventory rules and product quantities; answers the
  -- store front, or Storeid -1 when the name is empty or another store front has it.
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_StoreFrontDetail, '/StoreFront/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(IFNULL(p_StoreFrontDetail, ''), '/StoreFront/Name')));
  IF v_name = '' OR EXISTS (SELECT 1 FROM eseller.storefronts sf WHERE sf.Name = v_name AND sf.IsDeleted = 0 AND sf.ID <> v_id) THEN
    SELECT -1 AS Storeid;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO eseller.storefronts (Name, CreatedBy, CreatedOn) VALUES (v_name, p_UserId, NOW());
      SET v_id = LAST_INSERT_ID();
    END IF;
    UPDATE eseller.storefronts sf SET sf.Name = v_name,
           sf.ContactName = core.fn_XmlText(ExtractValue(p_StoreFrontDetail, '/StoreFront/ContactName')),
           sf.Email = core.fn_XmlText(ExtractValue(p_StoreFrontDetail, '/StoreFront/Email')),
           sf.Website = core.fn_XmlText(ExtractValue(p_StoreFrontDetail, '/StoreFront/Website')),
           sf.Address = core.fn_XmlText(ExtractValue(p_StoreFrontDetail, '/StoreFront/Address')),
           sf.City = core.fn_XmlText(ExtractValue(p_StoreFrontDetail, '/StoreFront/City')),
           sf.StateID = NULLIF(CAST(NULLIF(ExtractValue(p_StoreFrontDetail, '/StoreFront/State'), '') AS INT), 0),
           sf.CountryID = NULLIF(CAST(NULLIF(ExtractValue(p_StoreFrontDetail, '/StoreFront/Country'), '') AS INT), 0),
           sf.ZipCode = core.fn_XmlText(ExtractValue(p_StoreFrontDetail, '/StoreFront/ZipCode')),
           sf.Phone = core.fn_XmlText(ExtractValue(p_StoreFrontDetail, '/StoreFront/Phone')),
           sf.Fax = core.fn_XmlText(ExtractValue(p_StoreFrontDetail, '/StoreFront/Fax')),
           sf.IsActive = ExtractValue(p_StoreFrontDetail, '/StoreFront/IsActive') IN ('True', '1'),
           sf.ModifiedBy = p_UserId, sf.ModifiedOn = NOW()
    WHERE sf.ID = v_id;
    IF ExtractValue(IFNULL(p_StoreInventory, ''), 'count(/StoreInventory)') > 0 THEN
      INSERT INTO eseller.storefrontinventory (StoreFrontID) VALUES (v_id) ON DUPLICATE KEY UPDATE StoreFrontID = v_id;
      UPDATE eseller.storefrontinventory inv SET
        inv.IsManageStock = ExtractValue(p_StoreInventory, '/StoreInventory/IsManageStock') IN ('True', '1'),
        inv.IsBackOrder = ExtractValue(p_StoreInventory, '/StoreInventory/IsBackOrder') IN ('True', '1'),
        inv.IsSellable = ExtractValue(p_StoreInventory, '/StoreInventory/IsSellable') IN ('True', '1'),
        inv.IsStockable = ExtractValue(p_StoreInventory, '/StoreInventory/IsStockable') IN ('True', '1'),
        inv.IsNP = ExtractValue(p_StoreInventory, '/StoreInventory/IsNP') IN ('True', '1'),
        inv.NpMessage = core.fn_XmlText(ExtractValue(p_StoreInventory, '/StoreInventory/NpMessage')),
        inv.IsCP = ExtractValue(p_StoreInventory, '/StoreInventory/IsCP') IN ('True', '1'),
        inv.CpMessage = core.fn_XmlText(ExtractValue(p_StoreInventory, '/StoreInventory/CpMessage')),
        inv.IsPickUp = ExtractValue(p_StoreInventory, '/StoreInventory/IsPickUp') IN ('True', '1'),
        inv.IsDiscontinued = ExtractValue(p_StoreInventory, '/StoreInventory/IsDiscontinued') IN ('True', '1'),
        inv.IsHazmat = ExtractValue(p_StoreInventory, '/StoreInventory/IsHazmat') IN ('True', '1'),
        inv.MinQtyInCart = ExtractValue(p_StoreInventory, '/StoreInventory/MinQtyInCart'),
        inv.MaxQtyInCart = ExtractValue(p_StoreInventory, '/StoreInventory/MaxQtyInCart'),
        inv.ItemQtyOutofStock = ExtractValue(p_StoreInventory, '/StoreInventory/ItemQtyOutofStock'),
        inv.OutofStockMessage = core.fn_XmlText(ExtractValue(p_StoreInventory, '/StoreInventory/OutofStockMessage')),
        inv.IsDisplayOutofStock = ExtractValue(p_StoreInventory, '/StoreInventory/IsDisplayOutofStock') IN ('True', '1')
      WHERE inv.StoreFrontID = v_id;
    END IF;
    CALL eseller.SaveStoreProductQuantities(p_Productquantity, v_id, p_UserId);
    CALL eseller.StoreFrontRow(v_id, p_UserId);
  END IF;
END //
CREATE OR REPLACE PROCEDURE eseller.GetStoreFrontDetailsById(p_StoreId INT, p_filter LONGTEXT, p_UserId INT)
BEGIN
  CALL eseller.StoreFrontRow(p_StoreId, p_UserId);
END //
CREATE OR REPLACE PROCEDURE eseller.SaveAndUpdateProductInventry(p_Productquantity LONGTEXT, p_storefontid INT, p_UserId INT)
BEGIN
  CALL eseller.SaveStoreProductQuantities(p_Productquantity, p_storefontid, p_UserId);
  CALL eseller.StoreFrontRow(p_storefontid, p_UserId);
END //
CREATE OR REPLACE PROCEDURE eseller.GetProductInventoryDetailbyStoreFrontId(p_storefontid INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                                           p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  -- The store's products (core.product of the Products job) with their quantities, a page and the count.
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_storefontid;
  CALL core.GridPage(
    'SELECT sf.ID AS Storeid, sf.Name AS StoreName, spi.ProductID AS productID, p.CatalogItemNo, spi.Quantity,
            spi.ModifiedOn, spi.ModifiedBy AS modifiedby
     FROM eseller.storeproductinventory spi
     JOIN eseller.storefronts sf ON sf.ID = spi.StoreFrontID
     LEFT JOIN core.product p ON p.ID = spi.ProductID
     WHERE spi.StoreFrontID = @g_Key AND core.fn_GridFilter(@g_Filter, ''CatalogItemNo'', p.CatalogItemNo)',
    'CatalogItemNo,productID,Quantity,ModifiedOn', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.ProductInventoryDetilsByStorefrontId(p_StorefrontId INT, p_UserId INT)
BEGIN
  SELECT sf.ID AS Storeid, sf.Name AS StoreName, sf.ContactName, sf.Email AS StoreEmail, sf.Website, sf.IsActive,
         sf.Address, sf.City, sf.Phone, sf.ZipCode AS Zipcode, sf.Fax AS FaxNo,
         spi.ProductID AS productID, p.CatalogItemNo, spi.Quantity
  FROM eseller.storefronts sf
  JOIN eseller.storeproductinventory spi ON spi.StoreFrontID = sf.ID
  LEFT JOIN core.product p ON p.ID = spi.ProductID
  WHERE sf.ID = p_StorefrontId AND sf.IsDeleted = 0
  ORDER BY p.CatalogItemNo;
END //
CREATE OR REPLACE PROCEDURE eseller.GetProductSearchForProductInventory(p_typename VARCHAR(100), p_typeValue VARCHAR(100), p_productsearchvalue VARCHAR(500),
                                                                        p_userId INT, p_storefontid INT, p_filter LONGTEXT)
BEGIN
  -- Products (core.product, core.productattributesvalues, core.attribute of the Products and
  -- Attributes jobs) whose item number or an attribute value holds the search text; typename
  -- 'Attribute' with typeValue an attribute ID searches that attribute only. One row per product
  -- and attribute, with the store's quantity; IsShowProductPrice is the "Show Product Price" setting.
  DECLARE v_show TINYINT(1) DEFAULT IFNULL((SELECT MAX(s.Value IN ('True', '1')) FROM eseller.sitesettingentity s WHERE s.Name = 'Show Product Price'), 1);
  SELECT p.ID AS productID, p.CatalogItemNo, p.Description, p.ERPReferenceId, p.IsActive, v_show AS IsShowProductPrice,
         IFNULL(spi.Quantity, 0) AS Quantity, a.ID AS pattributeId, a.Name AS pattributeName, pav.String_Value AS pstringValue,
         CAST(pav.Numeric_Value AS CHAR) AS pnumericValue, pav.IsMultiLine AS pattributeismultiline, a.DataType AS pdataType
  FROM core.product p
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
  LEFT JOIN core.attribute a ON a.ID = pav.AttributeID
  LEFT JOIN eseller.storeproductinventory spi ON spi.ProductID = p.ID AND spi.StoreFrontID = p_storefontid
  WHERE p.IsDeleted = 0
    AND p.ID IN (SELECT p2.ID FROM core.product p2 LEFT JOIN core.productattributesvalues v ON v.ProductID = p2.ID
                 WHERE IFNULL(p_productsearchvalue, '') = ''
                    OR (IFNULL(p_typename, '') <> 'Attribute' AND p2.CatalogItemNo LIKE CONCAT('%', p_productsearchvalue, '%'))
                    OR ((IFNULL(p_typename, '') <> 'Attribute' OR v.AttributeID = CAST(NULLIF(p_typeValue, '') AS INT))
                        AND (v.String_Value LIKE CONCAT('%', p_productsearchvalue, '%') OR CAST(v.Numeric_Value AS CHAR) = p_productsearchvalue)))
    AND core.fn_GridFilter(p_filter, 'CatalogItemNo', p.CatalogItemNo) AND core.fn_GridCanView(p_filter, p.CreatedBy, p_userId)
  ORDER BY p.CatalogItemNo, a.Name;
END //
CREATE OR REPLACE PROCEDURE eseller.GetProductsAdvancedSearchForProductInventory(p_categoryId LONGTEXT, p_storefontid INT)
BEGIN
  -- Table 0: the products of the categories in the rootless <Category><ID/></Category>... list, one
  -- row per product and attribute; table 1: those categories (core.category of the Categories job).
  DECLARE v_show TINYINT(1) DEFAULT IFNULL((SELECT MAX(s.Value IN ('True', '1')) FROM eseller.sitesettingentity s WHERE s.Name = 'Show Product Price'), 1);
  DECLARE v_n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_categoryId, ''), 'count(/Category)'), 0);
  DECLARE v_i INT DEFAULT 1;
  CREATE TEMPORARY TABLE IF NOT EXISTS eseller.tmp_categories (ID INT PRIMARY KEY);
  TRUNCATE TABLE eseller.tmp_categories;
  WHILE v_i <= v_n DO
    INSERT IGNORE INTO eseller.tmp_categories (ID) VALUES (CAST(NULLIF(ExtractValue(p_categoryId, CONCAT('/Category[', v_i, ']/ID')), '') AS INT));
    SET v_i = v_i + 1;
  END WHILE;
  SELECT p.ID AS productID, p.CatalogItemNo, p.Description, p.ERPReferenceId, p.IsActive, v_show AS IsShowProductPrice,
         a.ID AS pattributeId, a.Name AS pattributeName, pav.String_Value AS pstringValue,
         CAST(pav.Numeric_Value AS CHAR) AS pnumericValue, pav.IsMultiLine AS pattributeismultiline, a.DataType AS pdataType
  FROM core.product p
  LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID
  LEFT JOIN core.attribute a ON a.ID = pav.AttributeID
  WHERE p.IsDeleted = 0 AND p.ID IN (SELECT pc.ProductID FROM core.productcategory pc JOIN eseller.tmp_categories t ON t.ID = pc.CategoryID)
  ORDER BY p.CatalogItemNo, a.Name;
  SELECT c.ID AS categoryId, c.Name AS categoryName, c.CategoryCode AS categoryCode, c.CategoryLevel AS categoryLevel,
         c.ParentCategoryID AS parentCategoryId, c.IsActive AS categoryIsActive
  FROM core.category c JOIN eseller.tmp_categories t ON t.ID = c.ID;
  DROP TEMPORARY TABLE eseller.tmp_categories;
END //
DELIMITER ;
