-- Procedures of DAL Promotions: the catalog (rule type 1) and shopping cart (rule type 2) price
-- rule grids, a rule with its customer groups and action, its conditions and the condition
-- fields and operators of a rule type. Grids answer the page, then the total count
-- (core.GridPage and the core.fn_Grid* helpers of DAL CommonClass). A save answers the rule with
-- resultId 1, or resultId -1 when the name is empty or another rule of the type has it.
-- eseller.fn_XmlValue(xml, path): the text of an XML element with the escaped characters decoded
-- (ExtractValue leaves &amp; and the like as they are); Orders.sql and Customer.sql use it too.
DELIMITER //
CREATE OR REPLACE FUNCTION eseller.fn_XmlValue(p_Xml LONGTEXT, p_Path VARCHAR(500)) RETURNS TEXT
DETERMINISTIC
BEGIN
  RETURN REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(ExtractValue(IFNULL(p_Xml, ''), p_Path),
         '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&amp;', '&');
END //
CREATE OR REPLACE FUNCTION eseller.fn_XmlInt(p_Xml LONGTEXT, p_Path VARCHAR(500)) RETURNS INT
DETERMINISTIC
BEGIN
  DECLARE v TEXT DEFAULT TRIM(ExtractValue(IFNULL(p_Xml, ''), p_Path));
  RETURN IF(v REGEXP '^-?[0-9]+$', CAST(v AS INT), 0);
END //
CREATE OR REPLACE FUNCTION eseller.fn_XmlDecimal(p_Xml LONGTEXT, p_Path VARCHAR(500)) RETURNS DECIMAL(18,4)
DETERMINISTIC
BEGIN
  -- Decimals as .NET writes them (invariant or en-US: 12.50, 1,234.50).
  DECLARE v TEXT DEFAULT REPLACE(TRIM(ExtractValue(IFNULL(p_Xml, ''), p_Path)), ',', '');
  RETURN IF(v REGEXP '^-?[0-9]*\\.?[0-9]+$', CAST(v AS DECIMAL(18,4)), 0);
END //
CREATE OR REPLACE FUNCTION eseller.fn_XmlBool(p_Xml LONGTEXT, p_Path VARCHAR(500)) RETURNS TINYINT(1)
DETERMINISTIC
BEGIN
  RETURN LOWER(TRIM(ExtractValue(IFNULL(p_Xml, ''), p_Path))) IN ('1', 'true');
END //
-- The columns a rule row carries (BO Promotion.Information, its Action and ActionType).
CREATE OR REPLACE PROCEDURE eseller.PromotionRuleGrid(p_RuleTypeID INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                      p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserID, @g_Key = p_RuleTypeID;
  CALL core.GridPage(
    'SELECT sr.ID AS ruleID, sr.Name AS ruleName, sr.Description AS description, sr.IsActive AS isactive,
            (IFNULL(sr.CouponCode, '''') <> '''') AS iscouponcodeavailable, sr.CouponCode AS couponcode,
            sr.UsesPerCoupon AS userpercoupon, sr.UsesPerCustomer AS userpercustomer, sr.FromDate AS fromdate, sr.ToDate AS todate,
            sr.OtherCondition AS othercondition, sr.OtherConditionValue AS otherconditionvalue, sr.Priority AS priority,
            sr.IsDelete AS isdelete, IFNULL(sr.ModifiedBy, sr.CreatedBy) AS modifiedby,
            core.fn_ModifiedUserGroup(IFNULL(sr.ModifiedBy, sr.CreatedBy), @g_UserId) AS modifiedUserGroup,
            sa.RuleID AS ActionID, sa.DiscountAmount AS DiscountAmount, sa.MaximumQty AS MaximumQty, sa.DiscountQty AS DiscountQty,
            sa.ApplytoShipping AS ApplytoShipping, sa.FreeShip AS FreeShip, sa.StopRulesProcessing AS StopRulesProcessing,
            sa.ActionTypeID AS ActionTypeID, at.Name AS ActionTypeName
     FROM eseller.salesrules sr
     LEFT JOIN eseller.salesruleactions sa ON sa.RuleID = sr.ID
     LEFT JOIN eseller.actiontypes at ON at.ID = sa.ActionTypeID
     WHERE sr.IsDelete = 0 AND sr.RuleTypeID = @g_Key AND core.fn_GridActive(@g_Filter, sr.IsActive)
       AND core.fn_GridFilter(@g_Filter, ''ruleName'', sr.Name) AND core.fn_GridFilter(@g_Filter, ''ruleID'', sr.ID)
       AND core.fn_GridFilter(@g_Filter, ''couponcode'', sr.CouponCode) AND core.fn_GridFilter(@g_Filter, ''priority'', sr.Priority)
       AND core.fn_GridCanView(@g_Filter, sr.CreatedBy, @g_UserId)',
    'ruleID,ruleName,description,isactive,couponcode,fromdate,todate,priority', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.GetManageCatalogPriceRules(p_RuleTypeID INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                               p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.PromotionRuleGrid(p_RuleTypeID, p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_UserID, p_Filter);
END //
CREATE OR REPLACE PROCEDURE eseller.GetManageShoppingPriceRules(p_RuleTypeID INT, p_PageIndex INT, p_RecordPerPage INT, p_OrderByCol VARCHAR(100),
                                                                p_IsAsc TINYINT(1), p_UserID INT, p_Filter LONGTEXT)
BEGIN
  CALL eseller.PromotionRuleGrid(p_RuleTypeID, p_PageIndex, p_RecordPerPage, p_OrderByCol, p_IsAsc, p_UserID, p_Filter);
END //
CREATE OR REPLACE PROCEDURE eseller.GetCustomerGroupDetails(p_UserID INT, p_Filter LONGTEXT)
BEGIN
  SELECT cg.ID AS groupID, cg.Name AS groupName, cg.Description AS groupDesc, cg.IsActive AS groupIsActive,
         IFNULL(cg.ModifiedBy, cg.CreatedBy) AS modifiedby, core.fn_ModifiedUserGroup(IFNULL(cg.ModifiedBy, cg.CreatedBy), p_UserID) AS modifiedUserGroup
  FROM eseller.customergroups cg
  WHERE cg.IsDeleted = 0 AND core.fn_GridActive(p_Filter, cg.IsActive) AND core.fn_GridFilter(p_Filter, 'groupName', cg.Name)
  ORDER BY cg.Name;
END //
-- One row per customer group of the rule (or one row without a group), rule and action columns
-- repeated; p_RuleId 0 gives every rule of the type.
CREATE OR REPLACE PROCEDURE eseller.GetSalesRulesDetailsbyIDandRuleTypeId(p_RuleId INT, p_RuleTypeId INT, p_filter LONGTEXT, p_UserId INT)
BEGIN
  SELECT sr.ID AS ruleID, sr.Name AS ruleName, sr.Description AS description, sr.IsActive AS isactive,
         (IFNULL(sr.CouponCode, '') <> '') AS iscouponcodeavailable, sr.CouponCode AS couponcode,
         sr.UsesPerCoupon AS userpercoupon, sr.UsesPerCustomer AS userpercustomer, sr.FromDate AS fromdate, sr.ToDate AS todate,
         sr.OtherCondition AS othercondition, sr.OtherConditionValue AS otherconditionvalue, sr.Priority AS priority,
         sr.IsDelete AS isdelete, IFNULL(sr.ModifiedBy, sr.CreatedBy) AS modifiedby,
         core.fn_ModifiedUserGroup(IFNULL(sr.ModifiedBy, sr.CreatedBy), p_UserId) AS modifiedUserGroup,
         sa.RuleID AS ActionID, sa.DiscountAmount AS DiscountAmount, sa.MaximumQty AS MaximumQty, sa.DiscountQty AS DiscountQty,
         sa.ApplytoShipping AS ApplytoShipping, sa.FreeShip AS FreeShip, sa.StopRulesProcessing AS StopRulesProcessing,
         sa.ActionTypeID AS ActionTypeID, at.Name AS ActionTypeName,
         cg.ID AS groupID, cg.Name AS groupName, cg.Description AS groupDesc, cg.IsActive AS groupIsActive
  FROM eseller.salesrules sr
  LEFT JOIN eseller.salesruleactions sa ON sa.RuleID = sr.ID
  LEFT JOIN eseller.actiontypes at ON at.ID = sa.ActionTypeID
  LEFT JOIN eseller.salesrulecustomergroups scg ON scg.RuleID = sr.ID
  LEFT JOIN eseller.customergroups cg ON cg.ID = scg.CustomerGroupID
  WHERE sr.IsDelete = 0 AND sr.RuleTypeID = p_RuleTypeId AND (IFNULL(p_RuleId, 0) = 0 OR sr.ID = p_RuleId)
  ORDER BY sr.Priority, sr.ID, cg.Name;
END //
CREATE OR REPLACE PROCEDURE eseller.SaveAndUpdateSalesRulePromotions(p_RuleTypeId INT, p_SalesRule LONGTEXT, p_CustomerGroups LONGTEXT,
                                                                     p_RuleActions LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT eseller.fn_XmlInt(p_SalesRule, '/SalesRules/ID');
  DECLARE v_name VARCHAR(200) DEFAULT TRIM(eseller.fn_XmlValue(p_SalesRule, '/SalesRules/Name'));
  DECLARE v_coupon VARCHAR(100) DEFAULT NULLIF(TRIM(eseller.fn_XmlValue(p_SalesRule, '/SalesRules/CouponCode')), '');
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT IFNULL(ExtractValue(IFNULL(p_CustomerGroups, ''), 'count(/SelectedGroup/Customer)'), 0);
  IF v_name = '' OR EXISTS (SELECT 1 FROM eseller.salesrules t WHERE t.Name = v_name AND t.RuleTypeID = p_RuleTypeId AND t.IsDelete = 0 AND t.ID <> v_id) THEN
    SELECT v_id AS ruleID, v_name AS ruleName, -1 AS resultId;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO eseller.salesrules (RuleTypeID, Name, CreatedBy, CreatedOn) VALUES (p_RuleTypeId, v_name, p_UserId, NOW());
      SET v_id = LAST_INSERT_ID();
    END IF;
    UPDATE eseller.salesrules sr
    SET sr.Name = v_name, sr.Description = eseller.fn_XmlValue(p_SalesRule, '/SalesRules/Description'),
        sr.IsActive = eseller.fn_XmlBool(p_SalesRule, '/SalesRules/IsActive'), sr.CouponCode = v_coupon,
        sr.UsesPerCoupon = NULLIF(eseller.fn_XmlValue(p_SalesRule, '/SalesRules/UsesperCoupon'), ''),
        sr.UsesPerCustomer = NULLIF(eseller.fn_XmlValue(p_SalesRule, '/SalesRules/UsesperCustomer'), ''),
        sr.FromDate = core.fn_ParseDate(ExtractValue(p_SalesRule, '/SalesRules/FromDate')),
        sr.ToDate = core.fn_ParseDate(ExtractValue(p_SalesRule, '/SalesRules/ToDate')),
        sr.OtherCondition = eseller.fn_XmlValue(p_SalesRule, '/SalesRules/OtherCondition'),
        sr.OtherConditionValue = eseller.fn_XmlBool(p_SalesRule, '/SalesRules/OtherConditionValue'),
        sr.ModifiedBy = p_UserId, sr.ModifiedOn = NOW()
    WHERE sr.ID = v_id;
    DELETE FROM eseller.salesrulecustomergroups WHERE RuleID = v_id;
    WHILE i <= n DO
      INSERT IGNORE INTO eseller.salesrulecustomergroups (RuleID, CustomerGroupID)
      SELECT v_id, cg.ID FROM eseller.customergroups cg
      WHERE cg.ID = eseller.fn_XmlInt(p_CustomerGroups, CONCAT('/SelectedGroup/Customer[', i, ']/GroupID'));
      SET i = i + 1;
    END WHILE;
    IF IFNULL(p_RuleActions, '') <> '' THEN
      REPLACE INTO eseller.salesruleactions (RuleID, ActionTypeID, DiscountAmount, MaximumQty, DiscountQty, StopRulesProcessing, FreeShip)
      VALUES (v_id, eseller.fn_XmlInt(p_RuleActions, '/Action/ID'), eseller.fn_XmlDecimal(p_RuleActions, '/Action/DiscountValue'),
              NULLIF(eseller.fn_XmlValue(p_RuleActions, '/Action/MaximumQuantity'), ''), NULLIF(eseller.fn_XmlValue(p_RuleActions, '/Action/DiscountQty'), ''),
              eseller.fn_XmlBool(p_RuleActions, '/Action/StopFurtherRules'), eseller.fn_XmlBool(p_RuleActions, '/Action/FreeShip'));
    END IF;
    SELECT sr.ID AS ruleID, sr.Name AS ruleName, sr.Description AS description, sr.IsActive AS isactive,
           (IFNULL(sr.CouponCode, '') <> '') AS iscouponcodeavailable, sr.CouponCode AS couponcode,
           sr.UsesPerCoupon AS userpercoupon, sr.UsesPerCustomer AS userpercustomer, sr.FromDate AS fromdate, sr.ToDate AS todate,
           sr.OtherCondition AS othercondition, sr.OtherConditionValue AS otherconditionvalue, sr.Priority AS priority,
           sr.IsDelete AS isdelete, sr.ModifiedBy AS modifiedby, 1 AS resultId
    FROM eseller.salesrules sr WHERE sr.ID = v_id;
  END IF;
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllActionType(p_RuleTypeId INT)
BEGIN
  SELECT at.ID AS ActionTypeID, at.Name AS ActionTypeName FROM eseller.actiontypes at WHERE at.RuleTypeID = p_RuleTypeId ORDER BY at.ID;
END //
CREATE OR REPLACE PROCEDURE eseller.UpdateIsactiveStatusByRuleIDandTypeID(p_RuleId INT, p_RuleTypeId INT, p_IsActive TINYINT(1), p_UserId INT)
BEGIN
  UPDATE eseller.salesrules sr SET sr.IsActive = p_IsActive, sr.ModifiedBy = p_UserId, sr.ModifiedOn = NOW()
  WHERE sr.ID = p_RuleId AND sr.RuleTypeID = p_RuleTypeId AND sr.IsDelete = 0;
  SELECT p_RuleId AS ruleID, p_IsActive AS isactive,
         IF(EXISTS (SELECT 1 FROM eseller.salesrules t WHERE t.ID = p_RuleId AND t.RuleTypeID = p_RuleTypeId AND t.IsDelete = 0), 1, 0) AS resultId;
END //
CREATE OR REPLACE PROCEDURE eseller.DeleteRuleByIDandTypeID(p_RuleId INT, p_RuleTypeId INT, p_UserId INT)
BEGIN
  UPDATE eseller.salesrules sr SET sr.IsDelete = 1, sr.ModifiedBy = p_UserId, sr.ModifiedOn = NOW()
  WHERE sr.ID = p_RuleId AND sr.RuleTypeID = p_RuleTypeId AND sr.IsDelete = 0;
  SELECT p_RuleId AS ruleID, 1 AS isdelete, IF(ROW_COUNT() > 0, 1, 0) AS resultId;
END //
-- The condition columns (BO Promotion.Condition and its ConditionType); promotionID is the
-- condition field.
CREATE OR REPLACE PROCEDURE eseller.GetPromotionConditionByRuleIDandTypeID(p_RuleId INT, p_RuleTypeID INT, p_PageIndex INT, p_RecordPerPage INT,
                                                                           p_OrderByCol VARCHAR(100), p_IsAsc TINYINT(1), p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SET @g_Filter = p_Filter, @g_UserId = p_UserId, @g_Key = p_RuleId, @g_Type = p_RuleTypeID;
  CALL core.GridPage(
    'SELECT sc.ID AS conditionID, sc.FieldID AS promotionID, pf.Name AS Name, sc.AttributeID AS promotionAttributeID,
            sc.Value AS promotionValues, sc.Priority AS Priority, IFNULL(sc.ModifiedBy, sc.CreatedBy) AS modifiedby,
            core.fn_ModifiedUserGroup(IFNULL(sc.ModifiedBy, sc.CreatedBy), @g_UserId) AS modifiedUserGroup,
            ct.ID AS ConditionTypeID, ct.Name AS ConditionName, ct.Code AS ConditionCode,
            pf.Code AS code, pf.IsDecimal AS isdecimal, pf.DataType AS datatype
     FROM eseller.salesruleconditions sc
     JOIN eseller.salesrules sr ON sr.ID = sc.RuleID
     JOIN eseller.promotionconditionfields pf ON pf.ID = sc.FieldID
     JOIN eseller.conditiontypes ct ON ct.ID = sc.ConditionTypeID
     WHERE sc.RuleID = @g_Key AND sr.RuleTypeID = @g_Type AND sr.IsDelete = 0
       AND core.fn_GridFilter(@g_Filter, ''Name'', pf.Name) AND core.fn_GridFilter(@g_Filter, ''promotionValues'', sc.Value)',
    'conditionID,Name,promotionValues,ConditionName,Priority', p_OrderByCol, p_IsAsc, p_PageIndex, p_RecordPerPage);
END //
CREATE OR REPLACE PROCEDURE eseller.GetAllPromotionConditionField(p_RuleTypeId INT)
BEGIN
  SELECT pf.ID AS promotionID, pf.Name AS Name, pf.Code AS code, pf.IsDecimal AS isdecimal, pf.DataType AS datatype, pf.Priority AS Priority
  FROM eseller.promotionconditionfields pf WHERE pf.RuleTypeID = p_RuleTypeId ORDER BY pf.Priority, pf.ID;
END //
CREATE OR REPLACE PROCEDURE eseller.GetConditionByPromotionCondition(p_PromotionId INT, p_RuleTypeID INT)
BEGIN
  SELECT ct.ID AS ConditionTypeID, ct.Name AS ConditionName, ct.Code AS ConditionCode
  FROM eseller.conditionfieldtypes cft
  JOIN eseller.promotionconditionfields pf ON pf.ID = cft.FieldID
  JOIN eseller.conditiontypes ct ON ct.ID = cft.ConditionTypeID
  WHERE cft.FieldID = p_PromotionId AND pf.RuleTypeID = p_RuleTypeID
  ORDER BY ct.ID;
END //
CREATE OR REPLACE PROCEDURE eseller.DeletePromotionConditonByRuleID(p_PromotionConditionId INT, p_RuleId INT, p_RuleTypeId INT, p_UserId INT)
BEGIN
  DELETE sc FROM eseller.salesruleconditions sc JOIN eseller.salesrules sr ON sr.ID = sc.RuleID
  WHERE sc.ID = p_PromotionConditionId AND sc.RuleID = p_RuleId AND sr.RuleTypeID = p_RuleTypeId;
  SELECT p_PromotionConditionId AS conditionID, IF(ROW_COUNT() > 0, 1, 0) AS resultId;
END //
-- Saves one condition of a rule (ID 0 adds it); resultId -1 when the field or operator is not
-- one the rule's type offers or the rule does not exist.
CREATE OR REPLACE PROCEDURE eseller.SaveandupdatePromotionConditionbyID(p_RuleId INT, p_PromotionCondition LONGTEXT, p_UserId INT)
BEGIN
  DECLARE v_id INT DEFAULT eseller.fn_XmlInt(p_PromotionCondition, '/PromotionCondition/ID');
  DECLARE v_field INT DEFAULT eseller.fn_XmlInt(p_PromotionCondition, '/PromotionCondition/PromotionID');
  DECLARE v_type INT DEFAULT eseller.fn_XmlInt(p_PromotionCondition, '/PromotionCondition/ConditionID');
  IF NOT EXISTS (SELECT 1 FROM eseller.salesrules sr JOIN eseller.promotionconditionfields pf ON pf.RuleTypeID = sr.RuleTypeID
                 JOIN eseller.conditionfieldtypes cft ON cft.FieldID = pf.ID
                 WHERE sr.ID = p_RuleId AND sr.IsDelete = 0 AND pf.ID = v_field AND cft.ConditionTypeID = v_type) THEN
    SELECT v_id AS conditionID, -1 AS resultId;
  ELSE
    IF v_id = 0 THEN
      INSERT INTO eseller.salesruleconditions (RuleID, FieldID, ConditionTypeID, CreatedBy, CreatedOn) VALUES (p_RuleId, v_field, v_type, p_UserId, NOW());
      SET v_id = LAST_INSERT_ID();
    END IF;
    UPDATE eseller.salesruleconditions sc
    SET sc.FieldID = v_field, sc.ConditionTypeID = v_type, sc.AttributeID = eseller.fn_XmlInt(p_PromotionCondition, '/PromotionCondition/AttributeID'),
        sc.Value = eseller.fn_XmlValue(p_PromotionCondition, '/PromotionCondition/ConditionValue'), sc.ModifiedBy = p_UserId, sc.ModifiedOn = NOW()
    WHERE sc.ID = v_id AND sc.RuleID = p_RuleId;
    SELECT sc.ID AS conditionID, sc.FieldID AS promotionID, pf.Name AS Name, sc.AttributeID AS promotionAttributeID, sc.Value AS promotionValues,
           sc.Priority AS Priority, sc.ModifiedBy AS modifiedby, ct.ID AS ConditionTypeID, ct.Name AS ConditionName, ct.Code AS ConditionCode,
           pf.Code AS code, pf.IsDecimal AS isdecimal, pf.DataType AS datatype, 1 AS resultId
    FROM eseller.salesruleconditions sc
    JOIN eseller.promotionconditionfields pf ON pf.ID = sc.FieldID
    JOIN eseller.conditiontypes ct ON ct.ID = sc.ConditionTypeID
    WHERE sc.ID = v_id;
  END IF;
END //
CREATE OR REPLACE PROCEDURE eseller.GetEditConditionByPromotionCondition(p_RuleID INT, p_RuleTypeID INT, p_ConditionId INT, p_UserId INT, p_Filter LONGTEXT)
BEGIN
  SELECT sc.ID AS conditionID, sc.FieldID AS promotionID, pf.Name AS Name, sc.AttributeID AS promotionAttributeID, sc.Value AS promotionValues,
         sc.Priority AS Priority, IFNULL(sc.ModifiedBy, sc.CreatedBy) AS modifiedby,
         core.fn_ModifiedUserGroup(IFNULL(sc.ModifiedBy, sc.CreatedBy), p_UserId) AS modifiedUserGroup,
         ct.ID AS ConditionTypeID, ct.Name AS ConditionName, ct.Code AS ConditionCode,
         pf.Code AS code, pf.IsDecimal AS isdecimal, pf.DataType AS datatype
  FROM eseller.salesruleconditions sc
  JOIN eseller.salesrules sr ON sr.ID = sc.RuleID
  JOIN eseller.promotionconditionfields pf ON pf.ID = sc.FieldID
  JOIN eseller.conditiontypes ct ON ct.ID = sc.ConditionTypeID
  WHERE sc.ID = p_ConditionId AND sc.RuleID = p_RuleID AND sr.RuleTypeID = p_RuleTypeID;
END //
-- The products a condition can name: p_typename 'Category' keeps the products of category
-- p_typeValue, the search text matches the item number or an attribute value (eseller.OrderProductSearch
-- and eseller.OrderProductRows of Orders.sql); one row per product attribute value.
CREATE OR REPLACE PROCEDURE eseller.GetProductSearchForPromotions(p_typename VARCHAR(100), p_typeValue VARCHAR(100), p_productsearchvalue VARCHAR(500),
                                                                  p_userId INT, p_filter LONGTEXT)
BEGIN
  CALL eseller.OrderProductSearch(p_typename, p_typeValue, p_productsearchvalue, 0, 0);
  CALL eseller.OrderProductRows();
  DROP TEMPORARY TABLE IF EXISTS tmp_products;
END //
DELIMITER ;
