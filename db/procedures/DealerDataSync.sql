-- Procedures of DAL DealerPortal.DataSync, one step of the ERP-to-catalog sync each; each answers
-- the number of rows it changed (Result) and records its step in core.p21_sync_status (Sync_Id 1).
-- The DAL's two text commands run as given: GetSolrXMlData's fixed query on core.users runs on
-- MariaDB; InsertSolrXMlToCoreData runs whatever text its caller passes (it has none).
DELIMITER //
CREATE OR REPLACE PROCEDURE core.P21SyncStatus(p_Status INT, p_Message VARCHAR(500))
BEGIN
  INSERT INTO core.p21_sync_status (Sync_Id, sync_status, sync_message, startdate, EndDate) VALUES (1, p_Status, p_Message, NOW(), NOW())
  ON DUPLICATE KEY UPDATE sync_status = p_Status, sync_message = p_Message, EndDate = NOW();
END //
-- Empties the staged Solr documents before a new run.
CREATE OR REPLACE PROCEDURE core.SolrTemporaryTableDeleted(p_UserId INT, p_Filter LONGTEXT)
BEGIN
  DECLARE v_rows INT;
  DELETE st FROM core.solrtemporary st;
  SET v_rows = ROW_COUNT();
  CALL core.P21SyncStatus(0, 'Solr temporary table deleted');
  SELECT v_rows AS Result;
END //
-- ERP items into core.product (matched on ERPReferenceId = inv_mast_uid): the item number and
-- description of known items are brought up to date, new items are added.
CREATE OR REPLACE PROCEDURE core.P21ToSyncCoreTable(p_UserId INT, p_Filter LONGTEXT)
BEGIN
  DECLARE v_rows INT;
  UPDATE core.product p JOIN core.item_test i ON p.ERPReferenceId = CAST(i.inv_mast_uid AS CHAR)
  SET p.CatalogItemNo = i.item_id, p.Description = i.item_desc, p.ModifiedBy = p_UserId, p.ModifiedOn = NOW()
  WHERE NOT (p.CatalogItemNo <=> i.item_id) OR NOT (p.Description <=> i.item_desc);
  SET v_rows = ROW_COUNT();
  INSERT INTO core.product (CatalogItemNo, Description, ERPReferenceId, IsActive, CreatedBy, CreatedOn)
  SELECT i.item_id, i.item_desc, CAST(i.inv_mast_uid AS CHAR), i.delete_flag <> 'Y' AND i.inactive <> 'Y', p_UserId, NOW()
  FROM core.item_test i
  WHERE NOT EXISTS (SELECT 1 FROM core.product p WHERE p.ERPReferenceId = CAST(i.inv_mast_uid AS CHAR));
  SET v_rows = v_rows + ROW_COUNT();
  CALL core.P21SyncStatus(1, 'Data Received from ERP');
  SELECT v_rows AS Result;
END //
-- The ERP's delete and inactive flags decide whether the core item is active.
CREATE OR REPLACE PROCEDURE core.P21ToCoreActiveInactiveItems(p_UserId INT, p_Filter LONGTEXT)
BEGIN
  DECLARE v_rows INT;
  UPDATE core.product p JOIN core.item_test i ON p.ERPReferenceId = CAST(i.inv_mast_uid AS CHAR)
  SET p.IsActive = (i.delete_flag <> 'Y' AND i.inactive <> 'Y'), p.ModifiedBy = p_UserId, p.ModifiedOn = NOW()
  WHERE p.IsActive <> (i.delete_flag <> 'Y' AND i.inactive <> 'Y');
  SET v_rows = ROW_COUNT();
  CALL core.P21SyncStatus(1, 'P21 To Core Table Active and Inactive Items');
  SELECT v_rows AS Result;
END //
-- Every active website offers every active, categorized core product.
CREATE OR REPLACE PROCEDURE core.P21ToDealerWebsitesCategoryItems(p_UserId INT, p_Filter LONGTEXT)
BEGIN
  DECLARE v_rows INT;
  DELETE wci FROM dealer.websitecategoryitems wci
  WHERE NOT EXISTS (SELECT 1 FROM core.product p JOIN core.productcategory pc ON pc.ProductID = p.ID
                    WHERE p.ID = wci.ProductID AND pc.CategoryID = wci.CategoryID AND p.IsActive = 1 AND p.IsDeleted = 0);
  INSERT IGNORE INTO dealer.websitecategoryitems (WebsiteID, CategoryID, ProductID)
  SELECT w.ID, pc.CategoryID, p.ID
  FROM dealer.websites w JOIN core.product p ON p.IsActive = 1 AND p.IsDeleted = 0 JOIN core.productcategory pc ON pc.ProductID = p.ID
  WHERE w.IsActive = 1 AND w.IsDeleted = 0;
  SET v_rows = ROW_COUNT();
  CALL core.P21SyncStatus(1, 'Core Category,Product Data Inserted To All Websites- Web');
  SELECT v_rows AS Result;
END //
-- The ERP texts into the attribute values the storefront reads: item_desc as Short_Description,
-- extended_desc as Description (where those attributes exist).
CREATE OR REPLACE PROCEDURE core.P21CoretoCoreProductAttrValues(p_UserId INT, p_Filter LONGTEXT)
BEGIN
  DECLARE v_rows INT;
  INSERT INTO core.productattributesvalues (ProductID, AttributeID, String_Value)
  SELECT p.ID, a.ID, IF(a.Name = 'Short_Description', i.item_desc, i.extended_desc)
  FROM core.item_test i JOIN core.product p ON p.ERPReferenceId = CAST(i.inv_mast_uid AS CHAR)
  JOIN core.attribute a ON a.Name IN ('Short_Description', 'Description')
  ON DUPLICATE KEY UPDATE String_Value = VALUES(String_Value);
  SET v_rows = ROW_COUNT();
  CALL core.P21SyncStatus(1, 'P21 Core Table To Core Product Attributes Values Data Sync');
  SELECT v_rows AS Result;
END //
DELIMITER ;
