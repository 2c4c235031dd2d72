-- Procedures of DAL Supplier (the Suppliers job): suppliers with their contact address, the
-- stock locations, and the suppliers of a product at a location (core.productsupplierlocation,
-- with part number, UPC and the product's primary supplier). Grids use db10's helpers; XML text
-- goes through db12's core.fn_XmlText and fn_XmlBool. A refused save (empty name, or a name
-- another supplier has) returns -1 as its result id; deletes and status changes return the id,
-- or 0 when there is no such row.
DELIMITER //
-- Suppliers, one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetAllSuppliers(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                 p_Filter LONGTEXT, p_UserId INT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId;
  CALL core.GridPage(
    'SELECT s.ID AS supplierid, s.Name AS suppliername, s.DisplayName AS displayname, s.Comment AS comment, s.IsActive AS isactive,
      s.AddressInfo AS addressinfo, s.City AS cityName, s.ZipCode AS ZipCode, s.CountryID AS ContryID, co.Name AS ContryName,
      s.StateID AS StateID, st.Name AS StateName, s.CreatedBy AS createdbyid, s.CreatedOn AS createdon,
      s.ModifiedBy AS ModifiedByID, s.ModifiedOn AS ModifiedOn,
      core.fn_ModifiedUserGroup(IFNULL(s.ModifiedBy, s.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.supplier s LEFT JOIN masters.country co ON co.ID = s.CountryID LEFT JOIN masters.state st ON st.ID = s.StateID
     WHERE s.IsDeleted = 0 AND core.fn_GridActive(@g_Filter, s.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''suppliername'', s.Name) AND core.fn_GridFilter(@g_Filter, ''displayname'', s.DisplayName)
       AND core.fn_GridFilter(@g_Filter, ''cityName'', s.City) AND core.fn_GridCanView(@g_Filter, s.CreatedBy, @g_UserId)',
    'supplierid,suppliername,displayname,comment,isactive,cityName,ContryName,StateName,createdon,ModifiedOn',
    p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //

-- One supplier with its address.
CREATE OR REPLACE PROCEDURE core.GetSupplierInformationbyId(p_SupplierID INT, p_UserId INT)
BEGIN
  SELECT s.ID AS supplierid, s.Name AS suppliername, s.DisplayName AS displayname, s.Comment AS comment, s.IsActive AS isactive,
         s.AddressInfo AS addressinfo, s.ID AS addressid, s.City AS cityName, 0 AS cityId, s.ZipCode AS ZipCode,
         s.CountryID AS ContryID, co.Name AS ContryName, s.StateID AS StateID, st.Name AS StateName,
         s.CreatedBy AS createdbyid, s.CreatedOn AS createdon, s.ModifiedBy AS ModifiedByID, s.ModifiedOn AS ModifiedOn,
         core.fn_ModifiedUserGroup(IFNULL(s.ModifiedBy, s.CreatedBy), p_UserId) AS modifiedUserGroup
  FROM core.supplier s LEFT JOIN masters.country co ON co.ID = s.CountryID LEFT JOIN masters.state st ON st.ID = s.StateID
  WHERE s.ID = p_SupplierID AND s.IsDeleted = 0;
END //

-- Saves a supplier from <Supplier><ID/><Name/><DisplayName/><IsActive/><Comment/><Contact><SupplierName/>
-- <Address/>[<Country/>[<State/>]]<City/><ZipCode/></Contact></Supplier> (ID 0: a new one); returns
-- the result id (the supplier's id, -1 refused) and the supplier's id.
CREATE OR REPLACE PROCEDURE core.SaveSupplierDetails(p_SupplierDetails LONGTEXT, p_ID INT, p_UserID INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(NULLIF(p_ID, 0), IFNULL(CAST(NULLIF(ExtractValue(p_SupplierDetails, '/Supplier/ID'), '') AS INT), 0));
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_SupplierDetails, '/Supplier/Name')));
  DECLARE v_display VARCHAR(200) DEFAULT core.fn_XmlText(ExtractValue(p_SupplierDetails, '/Supplier/DisplayName'));
  DECLARE v_active TINYINT(1) DEFAULT core.fn_XmlBool(ExtractValue(p_SupplierDetails, '/Supplier/IsActive'));
  DECLARE v_comment TEXT DEFAULT core.fn_XmlText(ExtractValue(p_SupplierDetails, '/Supplier/Comment'));
  DECLARE v_address VARCHAR(500) DEFAULT core.fn_XmlText(ExtractValue(p_SupplierDetails, '/Supplier/Contact/Address'));
  DECLARE v_country INT DEFAULT CAST(NULLIF(ExtractValue(p_SupplierDetails, '/Supplier/Contact/Country'), '') AS INT);
  DECLARE v_state INT DEFAULT CAST(NULLIF(ExtractValue(p_SupplierDetails, '/Supplier/Contact/State'), '') AS INT);
  DECLARE v_city VARCHAR(100) DEFAULT core.fn_XmlText(ExtractValue(p_SupplierDetails, '/Supplier/Contact/City'));
  DECLARE v_zip VARCHAR(20) DEFAULT core.fn_XmlText(ExtractValue(p_SupplierDetails, '/Supplier/Contact/ZipCode'));
  IF IFNULL(v_name, '') = '' OR EXISTS (SELECT 1 FROM core.supplier s WHERE s.Name = v_name AND s.IsDeleted = 0 AND s.ID <> v_id)
     OR (v_id > 0 AND NOT EXISTS (SELECT 1 FROM core.supplier s WHERE s.ID = v_id AND s.IsDeleted = 0)) THEN
    SELECT -1 AS resultid, v_id AS supplierid;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO core.supplier (Name, DisplayName, Comment, AddressInfo, CountryID, StateID, City, ZipCode, IsActive, CreatedBy, CreatedOn)
      VALUES (v_name, v_display, v_comment, v_address, v_country, v_state, v_city, v_zip, v_active, p_UserID, NOW());
      SET v_id = LAST_INSERT_ID();
    ELSE
      UPDATE core.supplier s
      SET s.Name = v_name, s.DisplayName = v_display, s.Comment = v_comment, s.AddressInfo = v_address, s.CountryID = v_country,
          s.StateID = v_state, s.City = v_city, s.ZipCode = v_zip, s.IsActive = v_active, s.ModifiedBy = p_UserID, s.ModifiedOn = NOW()
      WHERE s.ID = v_id;
    END IF;
    SELECT v_id AS resultid, v_id AS supplierid;
  END IF;
END //

-- The stock locations.
CREATE OR REPLACE PROCEDURE core.GetAllLocation()
BEGIN
  SELECT l.ID AS LocationID, l.Name AS LocationName, l.IsRestricted AS IsRestricted, l.City AS city, l.State AS state
  FROM core.location l WHERE l.IsActive = 1 ORDER BY l.Name;
END //

-- Active suppliers whose name holds the text typed.
CREATE OR REPLACE PROCEDURE core.GetSupplierForAutoComplete(p_SupplierName VARCHAR(200))
BEGIN
  SELECT s.ID AS supplierid, s.Name AS suppliername, s.DisplayName AS displayname, s.IsActive AS isactive
  FROM core.supplier s
  WHERE s.IsDeleted = 0 AND s.IsActive = 1 AND s.Name LIKE CONCAT('%', IFNULL(p_SupplierName, ''), '%')
  ORDER BY s.Name LIMIT 50;
END //

-- Takes a supplier off a product at a location; the scalar is the supplier's id, 0 when the product had no such supplier there.
CREATE OR REPLACE PROCEDURE core.DeleteSupplierProductbyId(p_productId INT, p_userId INT, p_LocationId INT, p_supplierId INT)
BEGIN
  DELETE psl FROM core.productsupplierlocation psl
  WHERE psl.ProductID = p_productId AND psl.SupplierID = p_supplierId AND psl.LocationID = IFNULL(p_LocationId, 0);
  SELECT IF(ROW_COUNT() > 0, p_supplierId, 0) AS supplierid;
END //

-- Saves a supplier of a product from <Supplier><ID/><NAME/><LocationId/><PartNo/><UpcCode/><IsPrimary/></Supplier>
-- (a supplier of that name when ID is 0, made when there is none); returns the link, resultid -1
-- when the supplier can't be found or named.
CREATE OR REPLACE PROCEDURE core.SaveSupplierInfomation(p_SupplierDetail LONGTEXT, p_productId INT, p_userId INT)
BEGIN
  DECLARE v_id INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_SupplierDetail, '/Supplier/ID'), '') AS INT), 0);
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(core.fn_XmlText(ExtractValue(p_SupplierDetail, '/Supplier/NAME')));
  DECLARE v_location INT DEFAULT IFNULL(CAST(NULLIF(ExtractValue(p_SupplierDetail, '/Supplier/LocationId'), '') AS INT), 0);
  DECLARE v_partno VARCHAR(100) DEFAULT core.fn_XmlText(ExtractValue(p_SupplierDetail, '/Supplier/PartNo'));
  DECLARE v_upc VARCHAR(100) DEFAULT core.fn_XmlText(ExtractValue(p_SupplierDetail, '/Supplier/UpcCode'));
  DECLARE v_primary TINYINT(1) DEFAULT core.fn_XmlBool(ExtractValue(p_SupplierDetail, '/Supplier/IsPrimary'));
  IF v_id = 0 AND IFNULL(v_name, '') <> '' THEN
    SELECT s.ID INTO v_id FROM core.supplier s WHERE s.Name = v_name AND s.IsDeleted = 0 ORDER BY s.ID LIMIT 1;
    IF IFNULL(v_id, 0) = 0 THEN
      INSERT INTO core.supplier (Name, CreatedBy, CreatedOn) VALUES (v_name, p_userId, NOW());
      SET v_id = LAST_INSERT_ID();
    END IF;
  END IF;
  IF IFNULL(v_id, 0) = 0 OR NOT EXISTS (SELECT 1 FROM core.supplier s WHERE s.ID = v_id AND s.IsDeleted = 0) THEN
    SELECT -1 AS resultid, 0 AS supplierid, v_name AS suppliername;
  ELSE
    IF v_primary = 1 THEN
      UPDATE core.productsupplierlocation psl SET psl.IsPrimary = 0 WHERE psl.ProductID = p_productId AND psl.SupplierID <> v_id;
    END IF;
    INSERT INTO core.productsupplierlocation (ProductID, SupplierID, LocationID, PartNo, UpcCode, IsPrimary, CreatedBy, CreatedOn)
    VALUES (p_productId, v_id, v_location, v_partno, v_upc, v_primary, p_userId, NOW())
    ON DUPLICATE KEY UPDATE PartNo = v_partno, UpcCode = v_upc, IsPrimary = v_primary, ModifiedBy = p_userId, ModifiedOn = NOW();
    SELECT s.ID AS supplierid, s.Name AS suppliername, s.DisplayName AS displayname, s.IsActive AS isactive, psl.PartNo AS PartNo,
           psl.UpcCode AS UpcCode, psl.IsPrimary AS `primary`, psl.LocationID AS LocationID, l.Name AS LocationName,
           l.IsRestricted AS IsRestricted, s.ID AS resultid
    FROM core.productsupplierlocation psl JOIN core.supplier s ON s.ID = psl.SupplierID LEFT JOIN core.location l ON l.ID = psl.LocationID
    WHERE psl.ProductID = p_productId AND psl.SupplierID = v_id AND psl.LocationID = v_location;
  END IF;
END //

-- The suppliers of a product (at a location; 0: any), each row with the product's columns, one page, then the total count.
CREATE OR REPLACE PROCEDURE core.GetProductSupplierbyLocation(p_ProductId INT, p_LocationId INT, p_UserId INT, p_Filter LONGTEXT,
                                                              p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1))
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId, @g_Key = p_ProductId, @g_Location = IFNULL(p_LocationId, 0);
  CALL core.GridPage(
    'SELECT p.ID AS productID, p.CatalogItemNo AS CatalogItemNo, p.Description AS Description, s.ID AS supplierid,
      s.Name AS suppliername, s.DisplayName AS displayname, s.IsActive AS isactive, psl.PartNo AS PartNo, psl.UpcCode AS UpcCode,
      psl.IsPrimary AS `primary`, psl.LocationID AS LocationID, l.Name AS LocationName, l.IsRestricted AS IsRestricted,
      psl.CreatedBy AS createdbyid, psl.CreatedOn AS createdon, psl.ModifiedBy AS ModifiedByID, psl.ModifiedOn AS ModifiedOn,
      core.fn_ModifiedUserGroup(IFNULL(psl.ModifiedBy, psl.CreatedBy), @g_UserId) AS modifiedUserGroup
     FROM core.productsupplierlocation psl JOIN core.product p ON p.ID = psl.ProductID
     JOIN core.supplier s ON s.ID = psl.SupplierID AND s.IsDeleted = 0 LEFT JOIN core.location l ON l.ID = psl.LocationID
     WHERE psl.ProductID = @g_Key AND (@g_Location = 0 OR psl.LocationID = @g_Location)
       AND core.fn_GridFilter(@g_Filter, ''suppliername'', s.Name) AND core.fn_GridFilter(@g_Filter, ''PartNo'', psl.PartNo)
       AND core.fn_GridFilter(@g_Filter, ''UpcCode'', psl.UpcCode) AND core.fn_GridFilter(@g_Filter, ''LocationName'', l.Name)
       AND core.fn_GridCanView(@g_Filter, psl.CreatedBy, @g_UserId)',
    'suppliername,supplierid,PartNo,UpcCode,primary,LocationName,createdon,ModifiedOn',
    p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //

-- One supplier of a product at a location.
CREATE OR REPLACE PROCEDURE core.GetSupplierInfobyId(p_SupplierID INT, p_locationId INT, p_productId INT)
BEGIN
  SELECT s.ID AS supplierid, s.Name AS suppliername, s.DisplayName AS displayname, s.IsActive AS isactive, psl.PartNo AS PartNo,
         psl.UpcCode AS UpcCode, psl.IsPrimary AS `primary`, psl.LocationID AS LocationID, l.Name AS LocationName,
         l.IsRestricted AS IsRestricted, psl.CreatedBy AS createdbyid, psl.CreatedOn AS createdon
  FROM core.productsupplierlocation psl JOIN core.supplier s ON s.ID = psl.SupplierID AND s.IsDeleted = 0
  LEFT JOIN core.location l ON l.ID = psl.LocationID
  WHERE psl.SupplierID = p_SupplierID AND psl.LocationID = IFNULL(p_locationId, 0) AND psl.ProductID = p_productId;
END //

-- Deletes a supplier and takes it off its products; returns its id, 0 when there is no such supplier.
CREATE OR REPLACE PROCEDURE core.DeleteSupplier(p_SupplierID INT, p_UserId INT)
BEGIN
  DECLARE v_done INT;
  UPDATE core.supplier s SET s.IsDeleted = 1, s.ModifiedBy = p_UserId, s.ModifiedOn = NOW() WHERE s.ID = p_SupplierID AND s.IsDeleted = 0;
  SET v_done = ROW_COUNT();
  IF v_done > 0 THEN
    DELETE psl FROM core.productsupplierlocation psl WHERE psl.SupplierID = p_SupplierID;
  END IF;
  SELECT IF(v_done > 0, p_SupplierID, 0) AS supplierid;
END //

-- Turns a supplier on or off; returns the supplier (supplierid 0 when there is no such supplier).
CREATE OR REPLACE PROCEDURE core.UpdateSupplierIsActiveStatusbyID(p_SupplierId INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE core.supplier s SET s.IsActive = IFNULL(p_IsActive, 0), s.ModifiedBy = p_UserId, s.ModifiedOn = NOW()
  WHERE s.ID = p_SupplierId AND s.IsDeleted = 0;
  SELECT IFNULL(MAX(s.ID), 0) AS supplierid, MAX(s.Name) AS suppliername, MAX(s.IsActive) AS isactive, IFNULL(MAX(s.ID), 0) AS resultid,
         MAX(s.ModifiedBy) AS ModifiedByID, MAX(s.ModifiedOn) AS ModifiedOn
  FROM core.supplier s WHERE s.ID = p_SupplierId AND s.IsDeleted = 0;
END //

-- Active suppliers for a drop-down list.
CREATE OR REPLACE PROCEDURE core.GetAllSupplierForDDL()
BEGIN
  SELECT s.ID AS supplierid, s.Name AS suppliername, s.DisplayName AS displayname, s.IsActive AS isactive
  FROM core.supplier s WHERE s.IsDeleted = 0 AND s.IsActive = 1 ORDER BY s.Name;
END //
DELIMITER ;
