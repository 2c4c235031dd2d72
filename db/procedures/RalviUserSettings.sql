-- Procedures of RalviVia DAL UserSettings: the shopper's settings page (the shoppers of the
-- shopper's company and their contacts), contact and account upkeep, and the wish list
-- (shopper = core.users id, contacts = core.contacts). eseller.GetWishListByShopperID, which this
-- DAL calls too, is defined in Customer.sql.
DELIMITER //
-- Tables[0] one page of the shoppers of the shopper's company (only the shopper when it has
-- none), Tables[1] the contacts of the shopper and the company, Tables[2] the shoppers' count.
-- Filter (BO.GridFilters JSON) on shoppername, shopperfirstname, shopperlastname,
-- shopperemailid, companyName; inactive shoppers only with IncludeInActive. OrderByCol is one
-- of those columns or shopperid (the default).
CREATE OR REPLACE PROCEDURE eseller.GetShopperAndCompanyDetails(p_shopperID INT, p_PageIndex INT, p_RecordPerPage INT,
  p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  DECLARE v_company INT DEFAULT (SELECT u.CompanyID FROM core.users u WHERE u.ID = p_shopperID);
  DECLARE v_cols TEXT DEFAULT 'shopperid,shoppername,shopperfirstname,shopperlastname,shopperemailid,companyName';
  DECLARE v_col VARCHAR(100) DEFAULT 'shopperid';
  IF p_OrderByCol IS NOT NULL AND FIND_IN_SET(LOWER(TRIM(p_OrderByCol)), LOWER(v_cols)) > 0 THEN
    SET v_col = LOWER(TRIM(p_OrderByCol));
  END IF;
  DROP TEMPORARY TABLE IF EXISTS tmp_shoppergrid;
  CREATE TEMPORARY TABLE tmp_shoppergrid AS
  SELECT u.ID AS shopperid, u.Name AS shoppername, u.FirstName AS shopperfirstname, u.LastName AS shopperlastname,
         u.EmailID AS shopperemailid, u.IsActive AS shopperisactive, u.IsApproved AS shopperisapproved,
         u.DefaultURL AS shopperdefaulturl, u.IsAllowOrderCancel AS shopperisallowordercancel,
         u.IsAllowOrderEdit AS shopperisalloworderedit, u.Type AS shoppertype, u.Persistent AS shopperpersistent,
         u.WebsiteID AS shopperwebsiteid, u.CreatedBy AS shoppercreatedby, u.CreatedOn AS shoppercreatedon,
         u.ModifiedBy AS shoppermodifiedby, u.ModifiedOn AS shoppermodifiedon,
         IFNULL(co.ID, 0) AS companyID, co.Name AS companyName
  FROM core.users u
  LEFT JOIN core.companies co ON co.ID = u.CompanyID
  WHERE u.IsDeleted = 0 AND (u.ID = p_shopperID OR (v_company IS NOT NULL AND u.CompanyID = v_company))
    AND core.fn_GridActive(p_Filter, u.IsActive) AND core.fn_GridCanView(p_Filter, IFNULL(u.ModifiedBy, u.CreatedBy), p_UserID)
    AND core.fn_GridFilter(p_Filter, 'shoppername', u.Name) AND core.fn_GridFilter(p_Filter, 'shopperfirstname', u.FirstName)
    AND core.fn_GridFilter(p_Filter, 'shopperlastname', u.LastName) AND core.fn_GridFilter(p_Filter, 'shopperemailid', u.EmailID)
    AND core.fn_GridFilter(p_Filter, 'companyName', co.Name);
  SET @rs_size = IFNULL(NULLIF(p_RecordPerPage, 0), 2147483647);
  SET @rs_offset = GREATEST(IFNULL(p_PageIndex, 0), 0) * @rs_size;
  SET @rs_sql = CONCAT('SELECT t.* FROM tmp_shoppergrid t ORDER BY t.`', v_col, '` ', IF(IFNULL(p_IsAsc, 1) = 0, 'DESC', 'ASC'),
                       ', t.shopperid LIMIT ?, ?');
  PREPARE rs_stmt FROM @rs_sql;
  EXECUTE rs_stmt USING @rs_offset, @rs_size;
  DEALLOCATE PREPARE rs_stmt;

  SELECT ct.ID AS contactid, ct.ShopperID AS shopperid, ct.Name AS name, IFNULL(ct.CompanyName, co.Name) AS companyname,
         ct.Address AS address, ct.Address2 AS address2, ct.IsBilling AS isbilling, ct.IsShipping AS isshipping,
         ct.IsDefault AS isdefault, ct.IsActive AS isactive, ct.CreatedBy AS createby, ct.CreatedOn AS createon,
         ct.ModifiedBy AS modifiedby, ct.ModifiedOn AS modifiedon, IFNULL(ct.CompanyID, 0) AS companyid,
         ct.PhoneNumber AS phonenumber, ct.Fax AS fax, ct.ZipCode AS zipcode, ct.CompanyWebsite AS companywebsite,
         0 AS cityId, ct.City AS cityName, ct.StateID AS StateID, st.Name AS StateName,
         ct.CountryID AS ContryID, cn.Name AS ContryName
  FROM core.contacts ct
  LEFT JOIN core.companies co ON co.ID = ct.CompanyID
  LEFT JOIN masters.state st ON st.ID = ct.StateID
  LEFT JOIN masters.country cn ON cn.ID = ct.CountryID
  WHERE ct.IsActive = 1 AND (ct.ShopperID = p_shopperID OR (v_company IS NOT NULL AND ct.CompanyID = v_company))
  ORDER BY ct.IsDefault DESC, ct.ID;

  SELECT COUNT(*) AS TotalRecordCount FROM tmp_shoppergrid t;
  DROP TEMPORARY TABLE tmp_shoppergrid;
END //
-- Adds a contact of the shopper from the <Shopper> XML of the contact form (text decoded);
-- answers its id (Rows[0]["contactid"]).
CREATE OR REPLACE PROCEDURE eseller.SaveShopperContact(p_ShopperDetail LONGTEXT)
BEGIN
  DECLARE v_shopper INT DEFAULT eseller.fn_CmsXmlInt(p_ShopperDetail, '/Shopper/ShopperID');
  INSERT INTO core.contacts (CompanyID, ShopperID, Name, CompanyName, Address, Address2, City, StateID, CountryID,
                             PhoneNumber, Fax, ZipCode, IsBilling, IsShipping, IsDefault, IsActive, CreatedBy, CreatedOn)
  VALUES (NULLIF(eseller.fn_CmsXmlInt(p_ShopperDetail, '/Shopper/CompanyID'), 0), v_shopper,
          eseller.fn_CmsXmlText(p_ShopperDetail, '/Shopper/Name'), NULLIF(eseller.fn_CmsXmlText(p_ShopperDetail, '/Shopper/CompanyName'), ''),
          eseller.fn_CmsXmlText(p_ShopperDetail, '/Shopper/Address'), NULLIF(eseller.fn_CmsXmlText(p_ShopperDetail, '/Shopper/Address2'), ''),
          eseller.fn_CmsXmlText(p_ShopperDetail, '/Shopper/CityName'),
          NULLIF(eseller.fn_CmsXmlInt(p_ShopperDetail, '/Shopper/StateID'), 0), NULLIF(eseller.fn_CmsXmlInt(p_ShopperDetail, '/Shopper/CountryID'), 0),
          eseller.fn_CmsXmlText(p_ShopperDetail, '/Shopper/PhoneNumber'), eseller.fn_CmsXmlText(p_ShopperDetail, '/Shopper/Fax'),
          eseller.fn_CmsXmlText(p_ShopperDetail, '/Shopper/ZipCode'),
          eseller.fn_CmsXmlBool(p_ShopperDetail, '/Shopper/IsBilling'), eseller.fn_CmsXmlBool(p_ShopperDetail, '/Shopper/IsShipping'),
          NOT EXISTS (SELECT 1 FROM core.contacts x WHERE x.ShopperID = v_shopper AND x.IsDefault = 1), 1,
          eseller.fn_CmsXmlInt(p_ShopperDetail, '/Shopper/CreateBy'), NOW());
  SELECT LAST_INSERT_ID() AS contactid;
END //
-- Changes the shopper's name, email and password (both passwords arrive encrypted). Answers
-- the shopper's id, 0 when the old password is not the shopper's, -1 when the email is empty or
-- another user's.
CREATE OR REPLACE PROCEDURE eseller.UpdateShopperDetails(p_shopperID INT, p_name VARCHAR(200), p_emailID VARCHAR(200),
  p_passwordold VARCHAR(500), p_passwordnew VARCHAR(500), p_modifiedby INT)
BEGIN
  DECLARE v_id INT DEFAULT 0;
  DECLARE v_email VARCHAR(200) DEFAULT TRIM(IFNULL(p_emailID, ''));
  IF v_email = '' OR EXISTS (SELECT 1 FROM core.users u WHERE u.EmailID = v_email AND u.IsDeleted = 0 AND u.ID <> p_shopperID) THEN
    SET v_id = -1;
  ELSEIF EXISTS (SELECT 1 FROM core.users u WHERE u.ID = p_shopperID AND u.IsDeleted = 0 AND u.Password <=> p_passwordold) THEN
    UPDATE core.users u SET u.Name = p_name, u.EmailID = v_email, u.Password = IFNULL(NULLIF(p_passwordnew, ''), u.Password),
           u.ModifiedBy = p_modifiedby, u.ModifiedOn = NOW()
    WHERE u.ID = p_shopperID;
    SET v_id = p_shopperID;
  END IF;
  SELECT v_id AS shopperid;
END //
-- Takes a product off the shopper's wish lists; answers the shopper (Tables[0], BO.Shopper).
CREATE OR REPLACE PROCEDURE eseller.RemoveFromWishList(p_shopperID INT, p_productID INT)
BEGIN
  DELETE wp FROM eseller.wishlistproducts wp JOIN eseller.wishlists w ON w.ID = wp.WishListID
  WHERE w.ShopperID = p_shopperID AND wp.ProductID = p_productID;
  SELECT u.ID AS shopperid, u.Name AS shoppername, u.FirstName AS shopperfirstname, u.LastName AS shopperlastname,
         u.EmailID AS shopperemailid, u.IsActive AS shopperisactive, u.IsApproved AS shopperisapproved, u.Type AS shoppertype
  FROM core.users u WHERE u.ID = p_shopperID AND u.IsDeleted = 0;
END //
DELIMITER ;
