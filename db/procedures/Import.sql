-- Procedures of DAL Import (the Import and export job). An import row goes to core.FinalImport as
-- XML: the categories of the row (top first) are found by id, or by name under the one before in
-- the hierarchy, or made there; the product by id or item number, or made; then its attribute
-- values, the leaf category's attribute values and its supplier. Each change comes back as one log
-- row (lgitemid, lgattributeid, lgattribytetype: 1 product, 2 category, 3 supplier link;
-- lgactiontype BO.ActionType: 1 ADD, 4 UPDATE; lgoldvalue, lgnewvalue, lgmessage; lgstatus 1 done,
-- 0 refused), which the business layer keeps in DynamoDB and Solr; logs.RestoreImportLog puts
-- back the old values of such rows. logs.importlog keeps one row per import process. Exports read
-- the selected categories (<Category><ID/></Category>..., NULL: all) with the categories below
-- them, and the selected attributes (<Attribute><ID/></Attribute>..., NULL: all product attributes).
-- XML text goes through db12's core.fn_XmlText and fn_XmlBool; grids use db10's helpers.
DELIMITER //
-- Every active attribute with its type, for mapping a sheet's columns.
CREATE OR REPLACE PROCEDURE core.GetAllAttributesForIMPORT()
BEGIN
  SELECT a.ID AS attriId, a.Name AS attriName, a.AttributeTypeID AS attiTypeId, t.Code AS attriTypeCode, a.DataType AS attrDataType
  FROM core.attribute a LEFT JOIN core.attributetype t ON t.ID = a.AttributeTypeID
  WHERE a.IsDelete = 0 AND a.IsActive = 1
  ORDER BY a.AttributeTypeID, a.SortOrder, a.Name;
END //

-- Collects one log row of the import in core.tmp_importlog.
CREATE OR REPLACE PROCEDURE core.ImportLogRow(p_ItemID INT, p_AttributeID INT, p_TypeID INT, p_Action INT, p_Old TEXT, p_New TEXT,
                                              p_Message VARCHAR(500), p_Status INT)
BEGIN
  INSERT INTO core.tmp_importlog (ItemID, AttributeID, TypeID, ActionID, OldValue, NewValue, Message, Status)
  VALUES (p_ItemID, p_AttributeID, p_TypeID, p_Action, p_Old, p_New, p_Message, p_Status);
END //

-- Imports one sheet row; returns its log rows.
CREATE OR REPLACE PROCEDURE core.FinalImport(p_CategoryXml LONGTEXT, p_ProductXml LONGTEXT, p_ProductAttrValues LONGTEXT, p_SupplierXml LONGTEXT,
                                             p_CategoryAttrValues LONGTEXT, p_Scopemodule LONGTEXT, p_UserId INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT;
  DECLARE v_cat INT DEFAULT 0;
  DECLARE v_parent INT DEFAULT 0;
  DECLARE v_level INT DEFAULT 0;
  DECLARE v_hier INT;
  DECLARE v_id INT;
  DECLARE v_name VARCHAR(200);
  DECLARE v_code VARCHAR(50);
  DECLARE v_product INT DEFAULT 0;
  DECLARE v_itemno VARCHAR(100);
  DECLARE v_attr INT;
  DECLARE v_multi TINYINT(1);
  DECLARE v_string TEXT;
  DECLARE v_numeric VARCHAR(100);
  DECLARE v_new TEXT;
  DECLARE v_old TEXT;
  DECLARE v_had INT;
  DECLARE v_supplier INT;
  DECLARE v_partno VARCHAR(100);
  DECLARE v_upc VARCHAR(100);
  DECLARE v_m INT;
  DECLARE v_modules INT DEFAULT IFNULL(ExtractValue(IFNULL(p_Scopemodule, ''), 'count(/Module)'), 0);
  CREATE TEMPORARY TABLE IF NOT EXISTS core.tmp_importlog (
    Seq INT AUTO_INCREMENT PRIMARY KEY, ItemID INT, AttributeID INT, TypeID INT, ActionID INT, OldValue TEXT, NewValue TEXT,
    Message VARCHAR(500), Status INT);
  TRUNCATE TABLE core.tmp_importlog;

  -- Categories, top first: each under the one before (the first under its ParentCategoryID).
  SET n = IFNULL(ExtractValue(IFNULL(p_CategoryXml, ''), 'count(/Category)'), 0);
  WHILE i <= n DO
    SET v_id = IFNULL(CAST(NULLIF(ExtractValue(p_CategoryXml, CONCAT('/Category[', i, ']/ID')), '') AS INT), 0);
    SET v_name = TRIM(core.fn_XmlText(ExtractValue(p_CategoryXml, CONCAT('/Category[', i, ']/Name'))));
    SET v_code = NULLIF(core.fn_XmlText(ExtractValue(p_CategoryXml, CONCAT('/Category[', i, ']/CategoryCode'))), '');
    SET v_hier = IFNULL(CAST(NULLIF(ExtractValue(p_CategoryXml, CONCAT('/Category[', i, ']/HierarchyID')), '') AS INT), 0);
    IF i = 1 THEN
      SET v_parent = IFNULL(CAST(NULLIF(ExtractValue(p_CategoryXml, '/Category[1]/ParentCategoryID'), '') AS INT), 0);
    ELSE
      SET v_parent = v_cat;
    END IF;
    SET v_level = IFNULL((SELECT MIN(r.Level) FROM core.categoryrelation r WHERE r.CategoryID = v_parent), 0) + 1;
    SET v_cat = 0;
    IF v_id > 0 AND EXISTS (SELECT 1 FROM core.category c WHERE c.ID = v_id AND c.IsDeleted = 0) THEN
      SET v_cat = v_id;
    ELSEIF IFNULL(v_name, '') <> '' THEN
      SELECT MIN(c.ID) INTO v_cat FROM core.categoryrelation r JOIN core.category c ON c.ID = r.CategoryID AND c.IsDeleted = 0
      WHERE r.HierarchyID = v_hier AND r.ParentCategoryID = v_parent AND c.Name = v_name;
      SET v_cat = IFNULL(v_cat, 0);
      IF v_cat = 0 THEN
        INSERT INTO core.category (Name, CategoryCode, ParentCategoryID, CategoryLevel, CreatedBy, CreatedOn)
        VALUES (v_name, v_code, v_parent, v_level, p_UserId, NOW());
        SET v_cat = LAST_INSERT_ID();
        CALL core.ImportLogRow(v_cat, 0, 2, 1, NULL, v_name, 'Category added', 1);
      END IF;
    END IF;
    IF v_cat = 0 THEN
      CALL core.ImportLogRow(0, 0, 2, 0, NULL, v_name, 'Category has no name', 0);
      SET i = n + 1;
    ELSE
      INSERT IGNORE INTO core.categoryrelation (HierarchyID, CategoryID, ParentCategoryID, Level, CreatedBy, CreatedOn)
      SELECT v_hier, v_cat, v_parent, v_level, p_UserId, NOW() FROM DUAL
      WHERE NOT EXISTS (SELECT 1 FROM core.categoryrelation r WHERE r.HierarchyID = v_hier AND r.CategoryID = v_cat);
      SET v_m = 1;
      WHILE v_m <= v_modules DO
        INSERT IGNORE INTO core.categoryscope (CategoryID, ModuleID)
        VALUES (v_cat, IFNULL(CAST(NULLIF(ExtractValue(p_Scopemodule, CONCAT('/Module[', v_m, ']/ID')), '') AS INT), 0));
        SET v_m = v_m + 1;
      END WHILE;
    END IF;
    SET i = i + 1;
  END WHILE;
  IF n > 0 AND NOT EXISTS (SELECT 1 FROM core.tmp_importlog t WHERE t.Status = 0) THEN
    -- Category attribute values go to the last category of the row.
    SET i = 1, n = IFNULL(ExtractValue(IFNULL(p_CategoryAttrValues, ''), 'count(/CategoryAttribute)'), 0);
    WHILE i <= n AND v_cat > 0 DO
      SET v_attr = IFNULL(CAST(NULLIF(ExtractValue(p_CategoryAttrValues, CONCAT('/CategoryAttribute[', i, ']/AttributeID')), '') AS INT), 0);
      SET v_multi = core.fn_XmlBool(ExtractValue(p_CategoryAttrValues, CONCAT('/CategoryAttribute[', i, ']/IsMultiLine')));
      SET v_string = NULLIF(core.fn_XmlText(ExtractValue(p_CategoryAttrValues, CONCAT('/CategoryAttribute[', i, ']/StringValue'))), '');
      SET v_numeric = NULLIF(core.fn_XmlText(ExtractValue(p_CategoryAttrValues, CONCAT('/CategoryAttribute[', i, ']/NumericValue'))), '');
      SET v_new = COALESCE(v_string, v_numeric);
      SELECT COUNT(*), MAX(COALESCE(cav.String_Value, cav.Numeric_Value)) INTO v_had, v_old
      FROM core.categoryattributevalues cav WHERE cav.CategoryID = v_cat AND cav.AttributeID = v_attr;
      IF NOT EXISTS (SELECT 1 FROM core.attribute a WHERE a.ID = v_attr AND a.IsDelete = 0) THEN
        CALL core.ImportLogRow(v_cat, v_attr, 2, 0, NULL, v_new, 'No such attribute', 0);
      ELSEIF NOT (v_old <=> v_new) OR v_had = 0 THEN
        INSERT INTO core.categoryattributevalues (CategoryID, AttributeID, String_Value, Numeric_Value, IsMultiLine, CreatedBy, CreatedOn)
        VALUES (v_cat, v_attr, v_string, v_numeric, v_multi, p_UserId, NOW())
        ON DUPLICATE KEY UPDATE String_Value = v_string, Numeric_Value = v_numeric, IsMultiLine = v_multi, ModifiedBy = p_UserId, ModifiedOn = NOW();
        CALL core.ImportLogRow(v_cat, v_attr, 2, IF(v_had = 0, 1, 4), v_old, v_new, IF(v_had = 0, 'Category attribute value added', 'Category attribute value updated'), 1);
      END IF;
      SET i = i + 1;
    END WHILE;
  END IF;

  -- The product, in the last category of the row.
  IF IFNULL(p_ProductXml, '') <> '' AND NOT EXISTS (SELECT 1 FROM core.tmp_importlog t WHERE t.Status = 0) THEN
    SET v_id = IFNULL(CAST(NULLIF(ExtractValue(p_ProductXml, '/Product/ID'), '') AS INT), 0);
    SET v_itemno = TRIM(core.fn_XmlText(ExtractValue(p_ProductXml, '/Product/ItemNo')));
    IF v_id > 0 AND EXISTS (SELECT 1 FROM core.product p WHERE p.ID = v_id AND p.IsDeleted = 0) THEN
      SET v_product = v_id;
    ELSEIF IFNULL(v_itemno, '') <> '' THEN
      SELECT MIN(p.ID) INTO v_product FROM core.product p WHERE p.CatalogItemNo = v_itemno AND p.IsDeleted = 0;
      SET v_product = IFNULL(v_product, 0);
      IF v_product = 0 THEN
        INSERT INTO core.product (CatalogItemNo, CreatedBy, CreatedOn) VALUES (v_itemno, p_UserId, NOW());
        SET v_product = LAST_INSERT_ID();
        CALL core.ImportLogRow(v_product, 0, 1, 1, NULL, v_itemno, 'Product added', 1);
      END IF;
    END IF;
    IF v_product = 0 THEN
      CALL core.ImportLogRow(0, 0, 1, 0, NULL, v_itemno, 'Product has no item number', 0);
    ELSE
      IF v_cat > 0 AND NOT EXISTS (SELECT 1 FROM core.productcategory pc WHERE pc.ProductID = v_product AND pc.CategoryID = v_cat) THEN
        INSERT INTO core.productcategory (ProductID, CategoryID) VALUES (v_product, v_cat);
      END IF;
      SET i = 1, n = IFNULL(ExtractValue(IFNULL(p_ProductAttrValues, ''), 'count(/ProductAttribute)'), 0);
      WHILE i <= n DO
        SET v_attr = IFNULL(CAST(NULLIF(ExtractValue(p_ProductAttrValues, CONCAT('/ProductAttribute[', i, ']/AttributeID')), '') AS INT), 0);
        SET v_multi = core.fn_XmlBool(ExtractValue(p_ProductAttrValues, CONCAT('/ProductAttribute[', i, ']/IsMultiLine')));
        SET v_string = NULLIF(core.fn_XmlText(ExtractValue(p_ProductAttrValues, CONCAT('/ProductAttribute[', i, ']/StringValue'))), '');
        SET v_numeric = NULLIF(core.fn_XmlText(ExtractValue(p_ProductAttrValues, CONCAT('/ProductAttribute[', i, ']/NumericValue'))), '');
        IF v_numeric IS NOT NULL AND v_numeric NOT REGEXP '^-?[0-9]+(\\.[0-9]+)?$' THEN
          SET v_string = IFNULL(v_string, v_numeric), v_numeric = NULL;
        END IF;
        SET v_new = COALESCE(v_string, v_numeric);
        SELECT COUNT(*), MAX(COALESCE(pav.String_Value, CAST(pav.Numeric_Value + 0 AS CHAR))) INTO v_had, v_old
        FROM core.productattributesvalues pav WHERE pav.ProductID = v_product AND pav.AttributeID = v_attr;
        IF NOT EXISTS (SELECT 1 FROM core.attribute a WHERE a.ID = v_attr AND a.IsDelete = 0) THEN
          CALL core.ImportLogRow(v_product, v_attr, 1, 0, NULL, v_new, 'No such attribute', 0);
        ELSEIF NOT (v_old <=> CAST(v_new AS CHAR)) OR v_had = 0 THEN
          IF v_numeric IS NOT NULL THEN SET v_new = CAST(CAST(v_numeric AS DECIMAL(18,4)) + 0 AS CHAR); END IF;
          INSERT INTO core.productattributesvalues (ProductID, AttributeID, String_Value, Numeric_Value, IsMultiLine)
          VALUES (v_product, v_attr, v_string, CAST(v_numeric AS DECIMAL(18,4)), v_multi)
          ON DUPLICATE KEY UPDATE String_Value = v_string, Numeric_Value = CAST(v_numeric AS DECIMAL(18,4)), IsMultiLine = v_multi;
          IF NOT (v_old <=> v_new) OR v_had = 0 THEN
            CALL core.ImportLogRow(v_product, v_attr, 1, IF(v_had = 0, 1, 4), v_old, v_new, IF(v_had = 0, 'Attribute value added', 'Attribute value updated'), 1);
          END IF;
        END IF;
        SET i = i + 1;
      END WHILE;
      -- The supplier, by id or name (made when missing), with the product's part number and UPC.
      IF IFNULL(p_SupplierXml, '') <> '' THEN
        SET v_supplier = IFNULL(CAST(NULLIF(ExtractValue(p_SupplierXml, '/Supplier/ID'), '') AS INT), 0);
        SET v_name = TRIM(core.fn_XmlText(ExtractValue(p_SupplierXml, '/Supplier/Name')));
        SET v_partno = NULLIF(core.fn_XmlText(ExtractValue(p_SupplierXml, '/Supplier/PartNo')), '');
        SET v_upc = NULLIF(core.fn_XmlText(ExtractValue(p_SupplierXml, '/Supplier/UpcCode')), '');
        IF NOT EXISTS (SELECT 1 FROM core.supplier s WHERE s.ID = v_supplier AND s.IsDeleted = 0) THEN
          SELECT IFNULL(MIN(s.ID), 0) INTO v_supplier FROM core.supplier s WHERE s.Name = v_name AND s.IsDeleted = 0;
          IF v_supplier = 0 AND IFNULL(v_name, '') <> '' THEN
            INSERT INTO core.supplier (Name, CreatedBy, CreatedOn) VALUES (v_name, p_UserId, NOW());
            SET v_supplier = LAST_INSERT_ID();
          END IF;
        END IF;
        IF v_supplier > 0 THEN
          SELECT COUNT(*), MAX(psl.PartNo) INTO v_had, v_old FROM core.productsupplierlocation psl
          WHERE psl.ProductID = v_product AND psl.SupplierID = v_supplier AND psl.LocationID = 0;
          INSERT INTO core.productsupplierlocation (ProductID, SupplierID, LocationID, PartNo, UpcCode, CreatedBy, CreatedOn)
          VALUES (v_product, v_supplier, 0, v_partno, v_upc, p_UserId, NOW())
          ON DUPLICATE KEY UPDATE PartNo = IFNULL(v_partno, PartNo), UpcCode = IFNULL(v_upc, UpcCode), ModifiedBy = p_UserId, ModifiedOn = NOW();
          IF v_had = 0 OR NOT (v_old <=> IFNULL(v_partno, v_old)) THEN
            CALL core.ImportLogRow(v_product, v_supplier, 3, IF(v_had = 0, 1, 4), v_old, v_partno, IF(v_had = 0, 'Supplier added', 'Supplier part number updated'), 1);
          END IF;
        END IF;
      END IF;
      UPDATE core.product p SET p.ModifiedBy = p_UserId, p.ModifiedOn = NOW()
      WHERE p.ID = v_product AND EXISTS (SELECT 1 FROM core.tmp_importlog t WHERE t.ItemID = v_product AND t.TypeID = 1 AND t.ActionID = 4);
    END IF;
  END IF;
  SELECT t.ItemID AS lgitemid, t.AttributeID AS lgattributeid, t.TypeID AS lgattribytetype, t.ActionID AS lgactiontype,
         t.OldValue AS lgoldvalue, t.NewValue AS lgnewvalue, t.Message AS lgmessage, t.Status AS lgstatus, p_UserId AS lgcreatedby,
         NOW() AS lgcreatedon
  FROM core.tmp_importlog t ORDER BY t.Seq;
  DROP TEMPORARY TABLE IF EXISTS core.tmp_importlog;
END //

-- Saves the summary of an import process from <ImportLog><ProcessID/><ClientName/><File/><Sheet/><Settings/>
-- <RowCount/><InsertedRows/><FailedRows/><CreatedBy/></ImportLog> (again for the same process: updated); the scalar is its id.
CREATE OR REPLACE PROCEDURE logs.SaveImportLogDetails(p_ImportDetails LONGTEXT)
BEGIN
  DECLARE v_process VARCHAR(64) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_ImportDetails, '/ImportLog/ProcessID')));
  IF IFNULL(v_process, '') = '' THEN
    SET v_process = UUID();
  END IF;
  INSERT INTO logs.importlog (ProcessID, ClientName, File, Sheet, Settings, `RowCount`, InsertedRows, FailedRows, CreatedBy, CreatedOn)
  VALUES (v_process, core.fn_XmlText(ExtractValue(p_ImportDetails, '/ImportLog/ClientName')),
          core.fn_XmlText(ExtractValue(p_ImportDetails, '/ImportLog/File')), core.fn_XmlText(ExtractValue(p_ImportDetails, '/ImportLog/Sheet')),
          core.fn_XmlText(ExtractValue(p_ImportDetails, '/ImportLog/Settings')),
          IFNULL(CAST(NULLIF(ExtractValue(p_ImportDetails, '/ImportLog/RowCount'), '') AS INT), 0),
          IFNULL(CAST(NULLIF(ExtractValue(p_ImportDetails, '/ImportLog/InsertedRows'), '') AS INT), 0),
          IFNULL(CAST(NULLIF(ExtractValue(p_ImportDetails, '/ImportLog/FailedRows'), '') AS INT), 0),
          CAST(NULLIF(ExtractValue(p_ImportDetails, '/ImportLog/CreatedBy'), '') AS INT), NOW())
  ON DUPLICATE KEY UPDATE ClientName = VALUES(ClientName), File = VALUES(File), Sheet = VALUES(Sheet), Settings = VALUES(Settings),
    `RowCount` = VALUES(`RowCount`), InsertedRows = VALUES(InsertedRows), FailedRows = VALUES(FailedRows), ModifiedOn = NOW();
  SELECT l.ID FROM logs.importlog l WHERE l.ProcessID = v_process;
END //

-- Marks an import process as rolled back.
CREATE OR REPLACE PROCEDURE logs.SaveImportLogDetailsRollBack(p_processID VARCHAR(64))
BEGIN
  UPDATE logs.importlog l SET l.IsRollBack = 1, l.ModifiedOn = NOW() WHERE l.ProcessID = p_processID;
END //

-- Import processes, one page, then the total count.
CREATE OR REPLACE PROCEDURE logs.GetImportLogDetails(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                     p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID;
  CALL core.GridPage(
    'SELECT l.ID AS lgid, l.ProcessID AS lgprocessid, l.ClientName AS lgclientname, l.File AS lgfile, l.Sheet AS lgsheet,
      l.Settings AS lgsettings, l.`RowCount` AS lgrowcount, l.InsertedRows AS lginsertedrows, l.FailedRows AS lgfailedrows,
      l.IsRollBack AS lgisrollback, l.CreatedBy AS lgcreatedby, u.Name AS lgcreatedname, l.CreatedOn AS lgcreatedon,
      core.fn_ModifiedUserGroup(l.CreatedBy, @g_UserId) AS lgmodifiedUserGroup
     FROM logs.importlog l LEFT JOIN core.users u ON u.ID = l.CreatedBy
     WHERE core.fn_GridFilter(@g_Filter, ''lgfile'', l.File) AND core.fn_GridFilter(@g_Filter, ''lgsheet'', l.Sheet)
       AND core.fn_GridFilter(@g_Filter, ''lgclientname'', l.ClientName) AND core.fn_GridFilter(@g_Filter, ''lgcreatedname'', u.Name)
       AND core.fn_GridCanView(@g_Filter, l.CreatedBy, @g_UserId)',
    'lgcreatedon,lgid,lgprocessid,lgclientname,lgfile,lgsheet,lgrowcount,lginsertedrows,lgfailedrows,lgisrollback,lgcreatedname',
    p_OrderByCol, IFNULL(p_IsAsc, 0), p_PageIndex, p_RecordPerPage);
END //

-- Puts back the old values of import log rows <Item><ItemID/><AttributeID/><AttributeTypeID/><ActionID/><OldValue/></Item>...
-- (of products in p_pro, of categories in p_cat; the type tells which): an added value, product,
-- category or supplier link goes, an updated value gets its old value back.
CREATE OR REPLACE PROCEDURE logs.RestoreImportLog(p_pro LONGTEXT, p_cat LONGTEXT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT;
  DECLARE v_xml LONGTEXT DEFAULT CONCAT(IFNULL(p_pro, ''), IFNULL(p_cat, ''));
  DECLARE v_item INT;
  DECLARE v_attr INT;
  DECLARE v_type INT;
  DECLARE v_action INT;
  DECLARE v_old TEXT;
  DECLARE v_numeric TINYINT(1);
  SET n = IFNULL(ExtractValue(v_xml, 'count(/Item)'), 0);
  -- Newest first, so a value changed twice ends at its first value.
  SET i = n;
  WHILE i >= 1 DO
    SET v_item = IFNULL(CAST(NULLIF(ExtractValue(v_xml, CONCAT('/Item[', i, ']/ItemID')), '') AS INT), 0);
    SET v_attr = IFNULL(CAST(NULLIF(ExtractValue(v_xml, CONCAT('/Item[', i, ']/AttributeID')), '') AS INT), 0);
    SET v_type = IFNULL(CAST(NULLIF(ExtractValue(v_xml, CONCAT('/Item[', i, ']/AttributeTypeID')), '') AS INT), 0);
    SET v_action = IFNULL(CAST(NULLIF(ExtractValue(v_xml, CONCAT('/Item[', i, ']/ActionID')), '') AS INT), 0);
    SET v_old = NULLIF(core.fn_XmlText(ExtractValue(v_xml, CONCAT('/Item[', i, ']/OldValue'))), '');
    SET v_numeric = IFNULL(v_old REGEXP '^-?[0-9]+(\\.[0-9]+)?$', 0);
    IF v_type = 1 AND v_attr = 0 AND v_action = 1 THEN
      UPDATE core.product p SET p.IsDeleted = 1, p.ModifiedOn = NOW() WHERE p.ID = v_item;
    ELSEIF v_type = 1 AND v_action = 1 THEN
      DELETE pav FROM core.productattributesvalues pav WHERE pav.ProductID = v_item AND pav.AttributeID = v_attr;
    ELSEIF v_type = 1 AND v_action = 4 THEN
      UPDATE core.productattributesvalues pav
      SET pav.String_Value = IF(pav.Numeric_Value IS NOT NULL AND v_numeric = 1, NULL, v_old),
          pav.Numeric_Value = IF(pav.Numeric_Value IS NOT NULL AND v_numeric = 1, CAST(v_old AS DECIMAL(18,4)), NULL)
      WHERE pav.ProductID = v_item AND pav.AttributeID = v_attr;
    ELSEIF v_type = 2 AND v_attr = 0 AND v_action = 1 THEN
      UPDATE core.category c SET c.IsDeleted = 1, c.ModifiedOn = NOW() WHERE c.ID = v_item;
    ELSEIF v_type = 2 AND v_action = 1 THEN
      DELETE cav FROM core.categoryattributevalues cav WHERE cav.CategoryID = v_item AND cav.AttributeID = v_attr;
    ELSEIF v_type = 2 AND v_action = 4 THEN
      UPDATE core.categoryattributevalues cav
      SET cav.String_Value = IF(cav.Numeric_Value IS NOT NULL AND v_numeric = 1, NULL, v_old),
          cav.Numeric_Value = IF(cav.Numeric_Value IS NOT NULL AND v_numeric = 1, v_old, NULL), cav.ModifiedOn = NOW()
      WHERE cav.CategoryID = v_item AND cav.AttributeID = v_attr;
    ELSEIF v_type = 3 AND v_action = 1 THEN
      DELETE psl FROM core.productsupplierlocation psl WHERE psl.ProductID = v_item AND psl.SupplierID = v_attr AND psl.LocationID = 0;
    ELSEIF v_type = 3 AND v_action = 4 THEN
      UPDATE core.productsupplierlocation psl SET psl.PartNo = v_old, psl.ModifiedOn = NOW()
      WHERE psl.ProductID = v_item AND psl.SupplierID = v_attr AND psl.LocationID = 0;
    END IF;
    SET i = i - 1;
  END WHILE;
END //

-- Fills core.tmp_exportcat with the selected categories and those below them, and
-- core.tmp_exportatt with the selected attributes.
CREATE OR REPLACE PROCEDURE logs.ExportSelection(p_cat LONGTEXT, p_att LONGTEXT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_cat, ''), 'count(/Category)'), 0);
  CREATE TEMPORARY TABLE IF NOT EXISTS core.tmp_exportcat (CategoryID INT PRIMARY KEY);
  CREATE TEMPORARY TABLE IF NOT EXISTS core.tmp_exportpick (CategoryID INT PRIMARY KEY);
  CREATE TEMPORARY TABLE IF NOT EXISTS core.tmp_exportatt (AttributeID INT PRIMARY KEY);
  TRUNCATE TABLE core.tmp_exportcat;
  TRUNCATE TABLE core.tmp_exportpick;
  TRUNCATE TABLE core.tmp_exportatt;
  IF p_cat IS NULL THEN
    INSERT INTO core.tmp_exportcat (CategoryID) SELECT c.ID FROM core.category c WHERE c.IsDeleted = 0;
  ELSE
    WHILE i <= n DO
      INSERT IGNORE INTO core.tmp_exportpick (CategoryID)
      VALUES (IFNULL(CAST(NULLIF(ExtractValue(p_cat, CONCAT('/Category[', i, ']/ID')), '') AS INT), 0));
      SET i = i + 1;
    END WHILE;
    INSERT IGNORE INTO core.tmp_exportcat (CategoryID)
    WITH RECURSIVE t (CategoryID, Depth) AS (
      SELECT p.CategoryID, 1 FROM core.tmp_exportpick p
      UNION
      SELECT r.CategoryID, t.Depth + 1 FROM t JOIN core.categoryrelation r ON r.ParentCategoryID = t.CategoryID WHERE t.Depth < 50)
    SELECT t.CategoryID FROM t JOIN core.category c ON c.ID = t.CategoryID AND c.IsDeleted = 0;
  END IF;
  IF p_att IS NULL THEN
    INSERT INTO core.tmp_exportatt (AttributeID) SELECT a.ID FROM core.attribute a WHERE a.IsDelete = 0;
  ELSE
    SET i = 1, n = IFNULL(ExtractValue(p_att, 'count(/Attribute)'), 0);
    WHILE i <= n DO
      INSERT IGNORE INTO core.tmp_exportatt (AttributeID)
      VALUES (IFNULL(CAST(NULLIF(ExtractValue(p_att, CONCAT('/Attribute[', i, ']/ID')), '') AS INT), 0));
      SET i = i + 1;
    END WHILE;
  END IF;
END //

-- The path of each exported category from the top of its hierarchy ("A > B > C"), one a line, as one text.
CREATE OR REPLACE PROCEDURE logs.GetExportCategoryHierarchy(p_cat LONGTEXT, p_att LONGTEXT)
BEGIN
  CALL logs.ExportSelection(p_cat, p_att);
  SET SESSION group_concat_max_len = 16777216;
  WITH RECURSIVE t (CategoryID, Path, Depth) AS (
    SELECT c.ID, CAST(c.Name AS CHAR(4000)), 1 FROM core.categoryrelation r JOIN core.category c ON c.ID = r.CategoryID AND c.IsDeleted = 0
    WHERE r.ParentCategoryID = 0
    UNION
    SELECT c.ID, CONCAT(t.Path, ' > ', c.Name), t.Depth + 1 FROM t JOIN core.categoryrelation r ON r.ParentCategoryID = t.CategoryID
    JOIN core.category c ON c.ID = r.CategoryID AND c.IsDeleted = 0 WHERE t.Depth < 50)
  SELECT IFNULL(GROUP_CONCAT(DISTINCT t.Path ORDER BY t.Path SEPARATOR '\n'), '') AS CategoryHierarchy
  FROM t JOIN core.tmp_exportcat e ON e.CategoryID = t.CategoryID;
END //

-- How many categories, products and attribute values the export holds.
CREATE OR REPLACE PROCEDURE logs.GetExportDetailsCounts(p_cat LONGTEXT, p_att LONGTEXT)
BEGIN
  CALL logs.ExportSelection(p_cat, p_att);
  SELECT (SELECT COUNT(*) FROM core.tmp_exportcat) AS CategoryCount,
         (SELECT COUNT(DISTINCT pc.ProductID) FROM core.productcategory pc JOIN core.tmp_exportcat e ON e.CategoryID = pc.CategoryID
          JOIN core.product p ON p.ID = pc.ProductID AND p.IsDeleted = 0) AS ProductCount,
         (SELECT COUNT(*) FROM core.categoryattributevalues cav JOIN core.tmp_exportcat e ON e.CategoryID = cav.CategoryID
          JOIN core.tmp_exportatt a ON a.AttributeID = cav.AttributeID) AS CategoryAttributeValueCount,
         (SELECT COUNT(*) FROM core.productattributesvalues pav JOIN core.tmp_exportatt a ON a.AttributeID = pav.AttributeID
          WHERE pav.ProductID IN (SELECT pc.ProductID FROM core.productcategory pc JOIN core.tmp_exportcat e ON e.CategoryID = pc.CategoryID
                                  JOIN core.product p ON p.ID = pc.ProductID AND p.IsDeleted = 0)) AS ProductAttributeValueCount;
END //

-- The exported rows: one per product and category, with a column per selected product attribute
-- (named after the attribute) holding the product's value.
CREATE OR REPLACE PROCEDURE logs.GetExportDetails(p_cat LONGTEXT, p_att LONGTEXT)
BEGIN
  DECLARE v_columns LONGTEXT;
  CALL logs.ExportSelection(p_cat, p_att);
  SET SESSION group_concat_max_len = 16777216;
  SELECT GROUP_CONCAT(CONCAT(', MAX(CASE WHEN pav.AttributeID = ', a.ID,
                             ' THEN COALESCE(pav.String_Value, CAST(pav.Numeric_Value + 0 AS CHAR)) END) AS `',
                             REPLACE(a.Name, '`', '``'), '`') ORDER BY a.SortOrder, a.Name, a.ID SEPARATOR '')
    INTO v_columns
  FROM core.attribute a JOIN core.tmp_exportatt x ON x.AttributeID = a.ID
  WHERE a.AttributeTypeID = 1 AND a.IsDelete = 0;
  SET @g_sql = CONCAT('SELECT p.ID AS ProductID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, c.ID AS CategoryID, ',
                      'c.Name AS CategoryName', IFNULL(v_columns, ''),
                      ' FROM core.productcategory pc JOIN core.tmp_exportcat e ON e.CategoryID = pc.CategoryID',
                      ' JOIN core.product p ON p.ID = pc.ProductID AND p.IsDeleted = 0 JOIN core.category c ON c.ID = pc.CategoryID',
                      ' LEFT JOIN core.productattributesvalues pav ON pav.ProductID = p.ID',
                      ' GROUP BY p.ID, p.CatalogItemNo, p.Description, c.ID, c.Name ORDER BY c.Name, p.CatalogItemNo');
  PREPARE g_stmt FROM @g_sql;
  EXECUTE g_stmt;
  DEALLOCATE PREPARE g_stmt;
END //

-- The products of the exported categories.
CREATE OR REPLACE PROCEDURE logs.GetExportProductsByCategories(p_cat LONGTEXT, p_att LONGTEXT)
BEGIN
  CALL logs.ExportSelection(p_cat, p_att);
  SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, p.ShortDescription AS ShortDescription,
         p.DefaultPrice AS DefaultPrice, p.IsActive AS IsActive, c.ID AS categoryId, c.Name AS categoryName
  FROM core.productcategory pc JOIN core.tmp_exportcat e ON e.CategoryID = pc.CategoryID
  JOIN core.product p ON p.ID = pc.ProductID AND p.IsDeleted = 0 JOIN core.category c ON c.ID = pc.CategoryID
  ORDER BY c.Name, p.CatalogItemNo;
END //

-- The product attributes that the products of the exported categories have values for.
CREATE OR REPLACE PROCEDURE logs.GetExportAttributeForSelectedCategory(p_cat LONGTEXT)
BEGIN
  CALL logs.ExportSelection(p_cat, NULL);
  SELECT a.ID AS pattributeId, a.Name AS pattributeName, a.DisplayName AS pDisplayName, a.AttributeTypeID AS pattributeTypeId,
         a.DataType AS pdataType, a.IsActive AS pisActive, a.SortOrder AS psortOrder
  FROM core.attribute a
  WHERE a.AttributeTypeID = 1 AND a.IsDelete = 0
    AND EXISTS (SELECT 1 FROM core.productattributesvalues pav JOIN core.productcategory pc ON pc.ProductID = pav.ProductID
                JOIN core.tmp_exportcat e ON e.CategoryID = pc.CategoryID WHERE pav.AttributeID = a.ID)
  ORDER BY a.SortOrder, a.Name;
END //
DELIMITER ;
