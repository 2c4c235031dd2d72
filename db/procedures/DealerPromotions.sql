-- Procedures of DAL DealerPortal.Promotions: the catalog and shopping-cart price rules of a dealer
-- website (grids, details with their customer groups, save, status, delete), their conditions and
-- the product search of the condition screen. The dealer portal keeps its rules in the store's
-- tables (DAL Promotions, Promotions.sql) and reads the same columns, so each procedure answers
-- what its store twin answers.
DELIMITER //
CREATE OR REPLACE PROCEDURE dealer.GetManageDealerCatalogPriceRules(p_WebsiteId INT, p_RuleTypeID INT, p_PageIndex INT, p_RecordPerPage INT,
                                                                  p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.GetManageCatalogPriceRules(p_RuleTypeID, p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_UserID, p_Filter);
END //
CREATE OR REPLACE PROCEDURE dealer.GetManageDealerShoppingPriceRules(p_WebsiteId INT, p_RuleTypeID INT, p_PageIndex INT, p_RecordPerPage INT,
                                                                   p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.GetManageShoppingPriceRules(p_RuleTypeID, p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_UserID, p_Filter);
END //
-- Answers the rule ID (the first cell), its status and resultId 0 when the rule does not exist.
CREATE OR REPLACE PROCEDURE dealer.UpdateIsactiveStatusByDealerRuleIDandTypeID(p_websiteId INT, p_RuleId INT, p_RuleTypeId INT, p_IsActive TINYINT(1),
                                                                              p_UserId INT)
BEGIN
  CALL eseller.UpdateIsactiveStatusByRuleIDandTypeID(p_RuleId, p_RuleTypeId, p_IsActive, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerRuleByIDandTypeID(p_websiteId INT, p_RuleId INT, p_RuleTypeId INT, p_UserId INT)
BEGIN
  CALL eseller.DeleteRuleByIDandTypeID(p_RuleId, p_RuleTypeId, p_UserId);
END //
-- One row per customer group of the rule, each carrying the rule and its action.
CREATE OR REPLACE PROCEDURE dealer.GetDealerSalesRulesDetailsbyIDandRuleTypeId(p_websiteId INT, p_RuleId INT, p_RuleTypeId INT, p_filter LONGTEXT,
                                                                             p_UserId INT)
BEGIN
  CALL eseller.GetSalesRulesDetailsbyIDandRuleTypeId(p_RuleId, p_RuleTypeId, p_filter, p_UserId);
END //
-- The dealer business layer wraps the rule in <Website><ID/><SalesRules>...</SalesRules></Website>;
-- the rule part is saved as the store saves it (resultId -1 when the name is empty or taken).
CREATE OR REPLACE PROCEDURE dealer.SaveAndUpdatedealerSalesRulePromotions(p_RuleTypeId INT, p_SalesRule LONGTEXT, p_CustomerGroups LONGTEXT,
                                                                        p_RuleActions LONGTEXT, p_UserId INT)
BEGIN
  CALL eseller.SaveAndUpdateSalesRulePromotions(p_RuleTypeId, CONCAT('<SalesRules>', IFNULL(core.fn_XmlInner(p_SalesRule, 'SalesRules'), ''), '</SalesRules>'),
                                                p_CustomerGroups, p_RuleActions, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetConditionByDealerPromotionCondition(p_PromotionId INT, p_RuleTypeID INT)
BEGIN
  CALL eseller.GetConditionByPromotionCondition(p_PromotionId, p_RuleTypeID);
END //
CREATE OR REPLACE PROCEDURE dealer.GetEditConditionByDealerPromotionCondition(p_websiteId INT, p_RuleID INT, p_RuleTypeID INT, p_ConditionId INT,
                                                                            p_UserId INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.GetEditConditionByPromotionCondition(p_RuleID, p_RuleTypeID, p_ConditionId, p_UserId, p_Filter);
END //
CREATE OR REPLACE PROCEDURE dealer.SaveandupdateDealerPromotionConditionbyID(p_websiteId INT, p_RuleId INT, p_PromotionCondition LONGTEXT, p_UserId INT)
BEGIN
  CALL eseller.SaveandupdatePromotionConditionbyID(p_RuleId, p_PromotionCondition, p_UserId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerCustomerGroupDetails(p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.GetCustomerGroupDetails(p_UserID, p_Filter);
END //
CREATE OR REPLACE PROCEDURE dealer.GetDealerPromotionConditionByRuleIDandTypeID(p_websiteid INT, p_RuleId INT, p_RuleTypeID INT, p_PageIndex INT,
                                                                              p_RecordPerPage INT, p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1),
                                                                              p_UserId INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.GetPromotionConditionByRuleIDandTypeID(p_RuleId, p_RuleTypeID, p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_UserId, p_Filter);
END //
CREATE OR REPLACE PROCEDURE dealer.GetAllDealerPromotionConditionField(p_RuleTypeId INT)
BEGIN
  CALL eseller.GetAllPromotionConditionField(p_RuleTypeId);
END //
CREATE OR REPLACE PROCEDURE dealer.GetProductSearchForPromotions(p_typename VARCHAR(100), p_typeValue VARCHAR(100), p_productsearchvalue VARCHAR(500),
                                                               p_userId INT, p_filter LONGTEXT)
BEGIN
  CALL eseller.GetProductSearchForPromotions(p_typename, p_typeValue, p_productsearchvalue, p_userId, p_filter);
END //
CREATE OR REPLACE PROCEDURE dealer.DeleteDealerPromotionConditonByRuleID(p_WebsiteId INT, p_PromotionConditionId INT, p_RuleId INT, p_RuleTypeId INT,
                                                                       p_UserId INT)
BEGIN
  CALL eseller.DeletePromotionConditonByRuleID(p_PromotionConditionId, p_RuleId, p_RuleTypeId, p_UserId);
END //
DELIMITER ;
