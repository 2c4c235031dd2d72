-- Procedures of DAL DealerPortal.Customers: the customers, their addresses (contacts), customer
-- groups and companies managed from a dealer website. The dealer portal keeps its customers in the
-- same tables as the store (DAL Customer, Customer.sql), so each procedure answers what its
-- store twin answers, with the columns the dealer business layer reads (BO DealerPortal.Website
-- builds the customer, group and company from the same row).
DELIMITER //
CREATE OR REPLACE PROCEDURE dealer.GetDealerCustomerByID(p_WebsiteID INT, p_CustomerID INT, p_UserID INT, p_AddresstypeID INT)
BEGIN
  CALL core.GetCustomerByID(p_CustomerID, p_UserID, p_AddresstypeID);
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerAddressByCustomerID(p_WebsiteID INT, p_CustomerID INT, p_PageIndex INT, p_RecordPerPage INT,
                                                              p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL core.GetAddressByCustomerID(p_CustomerID, p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_UserID, p_Filter);
END //
-- Answers ID and resultid: 1 account created, 2 updated, -1 e-mail empty or taken.
CREATE OR REPLACE PROCEDURE dealer.SaveDealerCustomerDetails(p_customerXml LONGTEXT, p_CustomerID INT, p_WebsiteID INT, p_UserID INT)
BEGIN
  CALL core.SaveCustomerDetails(p_customerXml, p_CustomerID, p_UserID);
END //
-- Answers the address ID, or -1 when the customer or the address is not found.
CREATE OR REPLACE PROCEDURE dealer.SaveAndUpdateDealerCustomerContact(p_customercontactxml LONGTEXT, p_WebsiteID INT, p_userid INT, p_AddressId INT)
BEGIN
  CALL eseller.SaveAndUpdateCustomerContact(p_customercontactxml, p_userid, p_AddressId);
END //
-- Answers the customer ID and resultid 1 when the address was deleted, 0 when there was none.
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerCustomerContactDetails(p_WebsiteID INT, p_CustomerID INT, p_userid INT, p_AddressId INT)
BEGIN
  CALL eseller.DeleteCustomerContactDetails(p_CustomerID, p_AddressId, p_userid);
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerCustomerContactByID(p_WebsiteID INT, p_CustomerID INT, p_UserID INT, p_AddresstypeID INT)
BEGIN
  CALL core.GetCustomerContactByID(p_CustomerID, p_UserID, p_AddresstypeID);
END //
-- Answers the group ID, or -1 when the name is empty or taken.
CREATE OR REPLACE PROCEDURE dealer.SaveandUpdateDealerCustomerGroupDetails(p_WebsiteID INT, p_CustomerGroupDetails LONGTEXT, p_UserID INT)
BEGIN
  CALL eseller.SaveandUpdateCustomerGroupDetails(p_CustomerGroupDetails, p_UserID);
END //
CREATE OR REPLACE PROCEDURE dealer.GetAllDealerCustomerGroups(p_filter LONGTEXT, p_UserId INT, p_WebsiteID INT)
BEGIN
  CALL eseller.GetAllCustomerGroups(p_filter, p_UserId);
END //
-- Answers the customer ID and resultid 1 when the customer was deleted, 0 when there was none.
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerCustomer(p_WebsiteID INT, p_CustomerID INT, p_UserID INT)
BEGIN
  CALL core.DeleteCustomer(p_CustomerID, p_UserID);
END //
-- Answers the group ID, or 0 when nothing was deleted.
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerCustomerGroup(p_WebsiteID INT, p_CustomerGroupID INT, p_UserId INT)
BEGIN
  CALL eseller.DeleteCustomerGroup(p_CustomerGroupID, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetAllDealerCustomerGroupListForGrid(p_WebsiteId INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                                      p_IsAsc TINYINT(1), p_Filter LONGTEXT, p_UserId INT)
BEGIN
  CALL eseller.GetAllCustomerGroupList(p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_Filter, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerCustomerGroupDetailsByID(p_WebsiteID INT, p_CustomerGroupID INT, p_UserId INT)
BEGIN
  CALL eseller.GetCustomerGroupDetailsByID(p_CustomerGroupID, p_UserId);
END //
-- Answers the group ID as text, or 0 when the group does not exist.
CREATE OR REPLACE PROCEDURE dealer.UpdateDealerCustomerGroupIsActiveStatus(p_WebsiteID INT, p_CustomerGroupID INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  CALL eseller.UpdateCustomerGroupIsActiveStatus(p_CustomerGroupID, p_IsActive, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerCustomerListByUserGroupID(p_WebsiteID INT, p_CustomerGroupID INT, p_PageIndex INT, p_RecordPerPage INT,
                                                                    p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1), p_Filter LONGTEXT, p_UserId INT,
                                                                    p_serchnmae VARCHAR(200), p_searhtype INT, p_serchNameType INT)
BEGIN
  CALL eseller.GetCustomerListByUserGroupID(p_CustomerGroupID, p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_Filter, p_UserId,
                                            p_serchnmae, p_searhtype, p_serchNameType);
END //
CREATE OR REPLACE PROCEDURE dealer.GetAllDealerCustomerCompanyList(p_WebsiteId INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                                 p_IsAsc TINYINT(1), p_Filter LONGTEXT, p_UserId INT)
BEGIN
  CALL eseller.GetAllCustomerCompanyList(p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_Filter, p_UserId);
END //
-- Answers the company ID, or 0 when nothing was deleted.
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerCompany(p_id INT, p_WebsiteId INT, p_UserId INT)
BEGIN
  CALL eseller.DeleteCompany(p_id, p_UserId);
END //
-- One row per address of the company (as eseller.GetCompanyDetailsbyId), the business layer
-- reading the website ID from the 21st column.
CREATE OR REPLACE PROCEDURE dealer.GetDealerCompanyDetailsbyId(p_CompanyID INT, p_WebsiteId INT, p_UserId INT)
BEGIN
  SELECT co.ID AS companyID, co.Name AS companyName, co.Website AS companyWebsite, co.IsApproved AS companyisapproved,
         co.IsActive AS companyisactive, co.Code AS companyCode, co.CreatedBy AS companycreatedby, co.CreatedOn AS companycreatedon,
         IFNULL(co.ModifiedBy, co.CreatedBy) AS modifiedby, core.fn_ModifiedUserGroup(IFNULL(co.ModifiedBy, co.CreatedBy), p_UserId) AS modifiedUserGroup,
         a.ID AS addressid, a.Address AS addressinfo, a.CountryID AS ContryID, ct.Name AS ContryName, a.StateID AS StateID, st.Name AS StateName,
         0 AS cityId, a.City AS cityName, a.PhoneNumber AS PhoneNumber, a.Fax AS Fax, p_WebsiteId AS websiteID, a.ZipCode AS ZipCode,
         a.IsBilling AS IsBilling, a.IsShipping AS IsShipping, a.IsDefault AS IsDefaultAddress, a.IsActive AS addressisactive
  FROM core.companies co
  JOIN eseller.customeraddresses a ON a.CompanyID = co.ID AND a.CustomerID IS NULL AND a.IsDeleted = 0
  LEFT JOIN masters.country ct ON ct.ID = a.CountryID
  LEFT JOIN masters.state st ON st.ID = a.StateID
  WHERE co.ID = p_CompanyID AND co.IsDeleted = 0
  ORDER BY a.IsDefault DESC, a.ID;
END //
-- Answers the company ID, or 0 when the company does not exist.
CREATE OR REPLACE PROCEDURE dealer.UpdateDealerIsactiveByCompanyId(p_WebsiteId INT, p_CompanyId INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  CALL eseller.UpdateIsactiveByCompanyId(p_CompanyId, p_IsActive, p_UserId);
END //
-- Answers ID and resultId: 1 saved, -1 name empty or taken.
CREATE OR REPLACE PROCEDURE dealer.RegisterDealerCompanyInformations(p_CompanyDetail LONGTEXT, p_UserId INT)
BEGIN
  CALL eseller.RegisterCompanyInformations(p_CompanyDetail, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetAllDealerCompanys()
BEGIN
  CALL eseller.GetAllCompany();
END //
DELIMITER ;
