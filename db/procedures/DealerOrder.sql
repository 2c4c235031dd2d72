-- Procedures of DAL DealerPortal.Order: the orders and quotes a dealer website manages (grids,
-- the fourteen result sets of an order's details and the ten of its products' pricing, save,
-- status and its history, tracking numbers, coupons, product searches, quote to order). The
-- dealer portal keeps its orders, quotes and customers in the store's tables (DAL Orders,
-- Orders.sql), and its business layer reads the same columns and result sets in the same order,
-- so each procedure answers what its store twin answers; the website ID the caller passes picks
-- nothing more.
DELIMITER //
CREATE OR REPLACE PROCEDURE dealer.GetManageDealerOrder(p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                      p_UserID INT, p_Filter LONGTEXT, p_WebsiteId INT)
BEGIN
  CALL eseller.GetManageOrder(p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_UserID, p_Filter, NULL, NULL, NULL);
END //
CREATE OR REPLACE PROCEDURE dealer.GetProductSearchForDealerOrders(p_typename VARCHAR(100), p_typeValue VARCHAR(100), p_productsearchvalue VARCHAR(500),
                                                                 p_userId INT, p_orderid INT, p_customerID INT, p_websiteID INT, p_filter LONGTEXT)
BEGIN
  CALL eseller.GetProductSearchForOrders(p_typename, p_typeValue, p_productsearchvalue, p_orderid, p_userId, p_filter, p_customerID);
END //
CREATE OR REPLACE PROCEDURE dealer.GetProductsAdvancedSearchForDealerOrder(p_categoryId LONGTEXT, p_OrderId INT, p_websiteid INT, p_customerID INT,
                                                                         p_selectionID INT)
BEGIN
  CALL eseller.GetProductsAdvancedSearchForOrder(p_categoryId, p_OrderId, p_customerID);
END //
-- Table 0 the order, 1 its customer, 2 countries, 3 states, 4 the order's addresses, 5 products
-- (one row per attribute), 6-9 discounts, their conditions, coupons, their conditions, 10 product
-- categories, 11 applied coupons, 12 all the customer's addresses, 13 location quantities.
CREATE OR REPLACE PROCEDURE dealer.GetDealerOrderDetailsByID(p_websiteid INT, p_xmlorder LONGTEXT, p_UserId INT)
BEGIN
  CALL eseller.GetOrderDetailsByID(p_xmlorder, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerCustomerListForOrder(p_WebsiteID INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                               p_IsAsc TINYINT(1), p_Filter LONGTEXT, p_UserId INT)
BEGIN
  CALL eseller.GetManageCustomers(p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_UserId, p_Filter);
END //
-- Table 0 the customer's addresses (each with the customer columns), table 1 the customer.
CREATE OR REPLACE PROCEDURE dealer.GetOrderAddressbyDealerCustomerId(p_customerId INT, p_websiteid INT)
BEGIN
  CALL eseller.GETORDERADDRESSBYCUSTOMERID(p_customerId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetOrderStatusHistoryForDealer(p_id INT, p_WebsiteId INT, p_isorder INT, p_PageIndex INT, p_RecordPerPage INT,
                                                                p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.GetOrderStatusHistory(p_id, p_isorder, p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_UserID, p_Filter);
END //
-- Answers '1' when the order was deleted, '0' when there was none to delete.
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerOrder(p_OrderId INT, p_WebsiteId INT, p_UserId INT)
BEGIN
  CALL eseller.DeleteOrder(p_OrderId, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.SaveDealerGuestCustomerDetails(p_customerXml LONGTEXT, p_UserID INT)
BEGIN
  CALL eseller.SaveGuestCustomerDetails(p_customerXml, p_UserID);
END //
-- Table 0 the products (one row per attribute), 1 their categories, 2 states, 3 countries, 4-7
-- discounts, their conditions, coupons, their conditions, 8 the customer, 9 the categories again.
CREATE OR REPLACE PROCEDURE dealer.GetAddOrderDealerProductDetailsByID(p_ProductXml LONGTEXT, p_UserId INT)
BEGIN
  CALL eseller.GetAddOrderProductDetailsByID(p_ProductXml, p_UserId);
END //
-- One row per saved address (addressid, IsBilling, IsShipping) with the order; resultId -1 when
-- the order has no product or no customer.
CREATE OR REPLACE PROCEDURE dealer.SaveandUpdatedealerOrder(p_WebsiteXml LONGTEXT, p_OrderXml LONGTEXT, p_OrderProductXml LONGTEXT,
                                                          p_OrderAddressXml LONGTEXT, p_ordercouponxml LONGTEXT, p_customerxml LONGTEXT,
                                                          p_paymentxml LONGTEXT, p_UserId INT)
BEGIN
  CALL eseller.SaveandUpdateOrder(p_OrderXml, p_OrderProductXml, p_OrderAddressXml, p_ordercouponxml, p_customerxml, p_paymentxml, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.UpdateDealerShippingandTrackingNo(p_WebsiteId INT, p_OrderId INT, p_ProductShipping LONGTEXT, p_UserId INT)
BEGIN
  CALL eseller.UpdateShippingandTrackingNo(p_OrderId, p_ProductShipping, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetAllDealerTrackingByOrderId(p_websiteid INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                               p_IsAsc TINYINT(1), p_orderid INT, p_userId INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.GetAllTrackingByOrderId(p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_orderid, p_userId, p_Filter);
END //
CREATE OR REPLACE PROCEDURE dealer.UpdateStatusByDealerOrderId(p_WebsiteId INT, p_OrderId INT, p_StatusId INT, p_UserId INT)
BEGIN
  CALL eseller.UpdateStatusByOrderId(p_OrderId, p_StatusId, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerOrderDetailsByQuoteID(p_QuoteID INT, p_websiteis INT, p_PageIndex INT, p_RecordPerPage INT,
                                                                p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.GetOrderDetailsByQuoteID(p_QuoteID, p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_UserID, p_Filter);
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerPriceforProducts(p_ProductXml LONGTEXT, p_UserId INT)
BEGIN
  CALL eseller.GetPriceforProducts(p_ProductXml, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetManageQuotes(p_websiteid INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                 p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.GetManageQuotes(p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_UserID, p_Filter);
END //
-- Answers '1' when the quote was deleted, '0' when there was none to delete.
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerQuote(p_websiteid INT, p_QuoteId INT, p_UserId INT)
BEGIN
  CALL eseller.DeleteQuote(p_QuoteId, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.UpdateIsactiveStatusByDealerQuoteId(p_WebsiteId INT, p_QuoteId INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  CALL eseller.UpdateIsactiveStatusByQuoteId(p_QuoteId, p_IsActive, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerQuoteDetailsbyID(p_websiteid INT, p_QuoteId INT, p_filter LONGTEXT, p_UserId INT)
BEGIN
  CALL eseller.GetQuoteDetailsbyID(p_QuoteId, p_filter, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerProductSearchForQuotes(p_websiteid INT, p_typename VARCHAR(100), p_typeValue VARCHAR(100),
                                                                 p_productsearchvalue VARCHAR(500), p_quoteId INT, p_userId INT, p_filter LONGTEXT,
                                                                 p_customerID INT)
BEGIN
  CALL eseller.GetProductSearchForQuotes(p_typename, p_typeValue, p_productsearchvalue, p_quoteId, p_userId, p_filter, p_customerID);
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerProductsAdvancedSearchForQuote(p_websiteid INT, p_categoryId LONGTEXT, p_QuoteId INT, p_customerID INT)
BEGIN
  CALL eseller.GetProductsAdvancedSearchForQuote(p_categoryId, p_QuoteId, p_customerID);
END //
CREATE OR REPLACE PROCEDURE dealer.UpdateDealerQuoteStatusByID(p_websiteid INT, p_QuoteId INT, p_StatusId INT, p_UserId INT)
BEGIN
  CALL eseller.UpdateQuoteStatusByID(p_QuoteId, p_StatusId, p_UserId);
END //
-- The quote row with ResultID 1, or -1 when it has no product or no customer. The dealer business
-- layer wraps the quote in <Website><ID/><Quote>...</Quote></Website>; the quote part is saved as the store saves it.
CREATE OR REPLACE PROCEDURE dealer.SaveAndUpdateDealerQuotes(p_Quote LONGTEXT, p_SelectedCustomers LONGTEXT, p_QuoteRefernceProducts LONGTEXT,
                                                           p_QuoteComments LONGTEXT, p_UserId INT)
BEGIN
  CALL eseller.SaveAndUpdateQuotes(CONCAT('<Quote>', IFNULL(core.fn_XmlInner(p_Quote, 'Quote'), ''), '</Quote>'), p_SelectedCustomers,
                                   p_QuoteRefernceProducts, p_QuoteComments, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.SaveQuotetoOrderConversionForDealer(p_WebsiteId INT, p_CustomerID INT, p_QuoteID INT, p_QuoteProducts LONGTEXT,
                                                                     p_UserId INT)
BEGIN
  CALL eseller.SaveQuotetoOrderConversion(p_CustomerID, p_QuoteID, p_QuoteProducts, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetOrderedCouponByCustomerForDealer(p_websiteId INT, p_customerID INT, p_userId INT, p_CouponCode VARCHAR(100),
                                                                     p_orderId INT)
BEGIN
  CALL eseller.GetOrderedCouponByCustomer(p_customerID, p_userId, p_CouponCode, p_orderId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetCouponDetailsByCouponCodeForDealer(p_CouponCode VARCHAR(100), p_CustomerId INT, p_UserId INT)
BEGIN
  CALL eseller.GetCouponDetailsByCouponCode(p_CouponCode, p_CustomerId, p_UserId);
END //
DELIMITER ;
