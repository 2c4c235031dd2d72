/*
 * Decides whether a coupon applies to an order and works out per-product catalog discounts.
 * CheckAndAddCoupon reads the coupon held in ApplyCoupon and rejects it if it is a duplicate or
 * over its usage limits. It then evaluates each condition through CheckSaleRuleCondition and the
 * comparison helpers and combines the results by the All/Any setting. For buy-X-get-Y actions it
 * also checks cart quantities before recording the coupon in AppliedCoupons.
 * ApplyDiscountForProducts saves a guest customer when needed and reloads product details; when
 * AppliedCoupons is present, it clears earlier discounts and runs CalculateCatalogDiscount, which
 * applies catalog rules in priority order to each non-bundle product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using RenreBex.BO; using RenreBex.Common;
using RenreBex.DAL; using RenreBex.Promotions;
using System.Data;


namespace RenreBex.BLL
{
    public partial class Orders
    {
        #region Comman Functions 

        /// <summary>
        /// Validates _objOrder.ApplyCoupon against the order and returns a message together with
        /// the same order instance. The message is "Coupon Applied" only when the code is new to
        /// the order, under its usage limits, its conditions pass and the buy-X-get-Y quantity
        /// check passes; only then are its ID and code added to AppliedCoupons. Every other path
        /// returns "Coupon already applied" or "Invalid Coupon Code" and leaves AppliedCoupons
        /// unchanged.
        /// </summary>
        public System.Tuple<string, RenreBex.BO.Order> CheckAndAddCoupon(Order _objOrder, int customerId,int userId)
        {
            // Shipping fields default to empty strings, so the postcode, state and country checks
            // get non-null text even when the order has no shipping address.
            string State = string.Empty; string City = string.Empty;
            string Country = string.Empty; string Zipcode = string.Empty;

            if (_objOrder.ShippingAddress != null)
            {
                State = _objOrder.ShippingAddress.State != null && _objOrder.ShippingAddress.State.Name != null ? _objOrder.ShippingAddress.State.Name : string.Empty;
                City = _objOrder.ShippingAddress.CityName == null ? string.Empty : _objOrder.ShippingAddress.CityName;
                Country = _objOrder.ShippingAddress.Country != null && _objOrder.ShippingAddress.Country.Name != null ? _objOrder.ShippingAddress.Country.Name : string.Empty;
                Zipcode = _objOrder.ShippingAddress.ZipCode != null ? _objOrder.ShippingAddress.ZipCode : string.Empty;
            }
            string ShippingMethodname = string.Empty, shippingMethodFieldKey = string.Empty;
            string errmsg = null;
            bool isShippingCoupon = false;
            int custGroupID = _objOrder.Customer.Groups.ID;
            // AppliedCoupons maps coupon ID to code. When nothing matches, FirstOrDefault returns
            // a default KeyValuePair whose Value is null, so a non-null Value means this code is
            // already on the order. Codes are compared ignoring case.
            var existingCoupon = _objOrder.AppliedCoupons.Where(x => string.Equals(x.Value, _objOrder.ApplyCoupon.CouponCode, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (existingCoupon.Value != null)
            {
                errmsg = "Coupon already applied";
                return new System.Tuple<string, Order>(errmsg, _objOrder);
            }
            Boolean stopRulesProcessing = false;
            // A missing ApplyCoupon is replaced by an empty Information before its Action is read.
            if (_objOrder.ApplyCoupon == null) { _objOrder.ApplyCoupon = new RenreBex.BO.Promotion.Information(); }
            // A coupon whose action already has StopRulesProcessing set is rejected outright as
            // invalid.
            if ((_objOrder.ApplyCoupon != null) && (_objOrder.ApplyCoupon.Action.StopRulesProcessing))
            {
                stopRulesProcessing = _objOrder.ApplyCoupon.Action.StopRulesProcessing;
            }
            if (stopRulesProcessing)
            {
                errmsg = "Invalid Coupon Code";
                return new System.Tuple<string, Order>(errmsg, _objOrder);
            }

            if (_objOrder.ApplyCoupon == null)
            {
                errmsg = "Invalid Coupon Code";
                return new System.Tuple<string, Order>(errmsg, _objOrder);
            }

            RenreBex.BO.Order objBOOrder = new RenreBex.BO.Order();
            objBOOrder.ID = 100;
            RenreBex.BO.Order changedBOOrder = new RenreBex.BO.Order();
            changedBOOrder.ID = 200;

            RenreBex.BO.Promotion.Information objTempPromotionInformation;
            objTempPromotionInformation = _objOrder.ApplyCoupon;

            int RuleUsesperCoupon = Convert.ToInt32(objTempPromotionInformation.UsesPerCoupon);
            int RuleUsesperCustomer = Convert.ToInt32(objTempPromotionInformation.UsesPerCustomer);


            // A limit of 0 means unlimited. Otherwise the coupon is refused once the recorded use
            // count reaches the limit: with UsesPerCustomer 3 and ActualUsePerCustomer 3, 3 <= 3
            // rejects it, while 2 recorded uses would pass.
            if (RuleUsesperCustomer != 0 && RuleUsesperCustomer <= _objOrder.ActualCount.ActualUsePerCustomer)
            {
                errmsg = "Invalid Coupon Code";
                return new System.Tuple<string, Order>(errmsg, _objOrder);
            }

            // The same rule applies to the total recorded uses of the coupon, taken from
            // ActualUsePerCoupon.
            if (RuleUsesperCoupon != 0 && RuleUsesperCoupon <= _objOrder.ActualCount.ActualUsePerCoupon)
            {
                errmsg = "Invalid Coupon Code";
                return new System.Tuple<string, Order>(errmsg, _objOrder);
            }
            string strOtherCondition = objTempPromotionInformation.OtherCondition;
            Boolean ifOtherCondition = objTempPromotionInformation.OtherConditionValue;
            List<RenreBex.BO.Promotion.Condition> conditionFinalCheckReturn = objTempPromotionInformation.lstConditions;
            var listBool = new List<bool>();

            var ruleApplied = false;
            // Each condition is evaluated against the whole order; with no conditions listBool
            // stays empty.
            if (conditionFinalCheckReturn != null && conditionFinalCheckReturn.Count() > 0)
            {
                foreach (RenreBex.BO.Promotion.Condition RulConItem in conditionFinalCheckReturn)
                {
                    listBool.Add(CheckSaleRuleCondition(RulConItem, _objOrder, Zipcode, State, Country, customerId,userId));
                }
            }
            // The All/Any text and the true/false flag combine the results: All+true needs every
            // condition true, All+false needs every one false, Any+true needs at least one true,
            // Any+false needs at least one false. With no conditions the All variants pass and the
            // Any variants fail, and any other OtherCondition text leaves ruleApplied false.
            // Example: results [true, false] pass only Any+true and Any+false.
            if (strOtherCondition == "All")
            {
                if (ifOtherCondition)
                {
                    if (listBool.Where(x => x == false).Count() > 0)
                    {
                        ruleApplied = false;
                    }
                    else
                    {
                        ruleApplied = true;
                    }
                }
                else
                {
                    if (listBool.Where(x => x == true).Count() > 0)
                    {
                        ruleApplied = false;
                    }
                    else
                    {
                        ruleApplied = true;
                    }
                }
            }

            if (strOtherCondition == "Any")
            {
                if (ifOtherCondition)
                {
                    if (listBool.Where(x => x == true).Count() > 0)
                    {
                        ruleApplied = true;
                    }
                    else
                    {
                        ruleApplied = false;
                    }
                }
                else
                {
                    if (listBool.Where(x => x == false).Count() > 0)
                    {
                        ruleApplied = true;
                    }
                    else
                    {
                        ruleApplied = false;
                    }
                }
            }

            // The quantity check runs even when the conditions failed; for action types other than
            // 8 it returns true, so only the condition result decides.
            isShippingCoupon = CheckBuyXGetYCondition(_objOrder, objTempPromotionInformation.ID);
            if (!ruleApplied)
            {
                errmsg = "Invalid Coupon Code";
            }
            else if (ruleApplied && isShippingCoupon != false)
            {
                // Dictionary.Add keys by coupon ID, so a different code whose ID is already
                // present would throw ArgumentException.
                _objOrder.AppliedCoupons.Add(_objOrder.ApplyCoupon.ID, _objOrder.ApplyCoupon.CouponCode);
                errmsg = "Coupon Applied";
            }
            else
            {
                errmsg = "Invalid Coupon Code";
            }

            return new System.Tuple<string, Order>(errmsg, _objOrder);
        }


        /// <summary>
        /// Lists IDs of order products matched by the coupon's Category, Item No and Attributes
        /// conditions, in condition order; other condition names add nothing. A product matched by
        /// two conditions appears twice. The conditions come from _objOrder.ApplyCoupon, and RuleId
        /// is not consulted.
        /// </summary>
        private List<int> GetSaleRuleConditionProductIds(int RuleId, Order _objOrder)
        {
            RenreBex.BO.Promotion.Information objTempPromotionInformation;
            objTempPromotionInformation = _objOrder.ApplyCoupon;

            List<RenreBex.BO.Promotion.Condition> objRuleConditions = objTempPromotionInformation.lstConditions ?? new List<RenreBex.BO.Promotion.Condition>();
            List<int> returnIds = new List<int>();

            foreach (RenreBex.BO.Promotion.Condition RuleConditionsItem in objRuleConditions)
            {
                if (RuleConditionsItem.Name == "Category")
                {
                    foreach (BO.Product cartItem in _objOrder.Products)
                    {
                        if (CheckItemCatagoryConditionValid(RuleConditionsItem, cartItem))
                        {
                            returnIds.Add(cartItem.ID);
                        }
                    }
                }
                if (RuleConditionsItem.Name == "Item No")
                {
                    foreach (BO.Product cartItem in _objOrder.Products)
                    {
                        if (CheckItemNoConditionValid(RuleConditionsItem, cartItem))
                        {
                            returnIds.Add(cartItem.ID);
                        }
                    }
                }
                if (RuleConditionsItem.Name == "Attributes")
                {
                    foreach (BO.Product cartItem in _objOrder.Products)
                    {
                        if (CheckAttributesConditionValid(RuleConditionsItem, cartItem))
                        {
                            returnIds.Add(cartItem.ID);
                        }
                    }
                }
            }
            return returnIds;
        }

        /// <summary>
        /// Finds this item's attribute whose Id equals the condition's AttributeID, which is null
        /// when the item lacks it, and passes it with the raw Values text to CheckAttributeConditon
        /// for the comparison named by the condition type code.
        /// </summary>
        private bool CheckAttributesConditionValid(RenreBex.BO.Promotion.Condition RuleConditionsItem, BO.Product cartitem)
        {
            string[] productIds = RuleConditionsItem.Values.Split(',');
            var attribute = cartitem.ProductAttributes.Where(x => x.Id == RuleConditionsItem.AttributeID).FirstOrDefault();
            return CheckAttributeConditon(RuleConditionsItem.ConditionType.Code, attribute, RuleConditionsItem.Values);
        }

        /// <summary>
        /// Checks one item's ID against the comma-separated Values through the CheckItemNoConditon
        /// overload that takes a single ID.
        /// </summary>
        private bool CheckItemNoConditionValid(RenreBex.BO.Promotion.Condition RuleConditionsItem, BO.Product cartitem)
        {
            string[] productIds = RuleConditionsItem.Values.Split(',');
            return CheckItemNoConditon(RuleConditionsItem.ConditionType.Code, productIds, cartitem.ID);
        }

        /// <summary>
        /// Only this product's own categories are compared with the comma-separated Values, unlike
        /// the Category case in CheckSaleRuleCondition, which pools categories from the whole cart.
        /// </summary>
        private bool CheckItemCatagoryConditionValid(RenreBex.BO.Promotion.Condition RuleConditionsItem, BO.Product cartitem)
        {
            List<RenreBex.BO.Category> categoryIds = cartitem.lstCategory;
            string[] ConditionCategory = RuleConditionsItem.Values.Split(',');

            return CheckCategoryCondion(RuleConditionsItem.ConditionType.Code, categoryIds, ConditionCategory);
        }

        /// <summary>
        /// Returns true for every action type except 8. For type 8 it looks for one product whose
        /// quantity fits DiscountQty and DiscountAmount: if they are equal, quantity must be at
        /// least that value; if DiscountQty is smaller, quantity must equal DiscountAmount exactly;
        /// otherwise quantity must equal DiscountQty. Example: 2 and 3 need a line with quantity
        /// exactly 3, while 2 and 2 accept quantity 2 or more.
        /// </summary>
        private bool CheckBuyXGetYCondition(Order _objOrder, int RuleId)
        {
            RenreBex.BO.Promotion.Information objTempPromotionInformation;
            objTempPromotionInformation = _objOrder.ApplyCoupon;

            if (objTempPromotionInformation.Action.ActionType.ID == 8)
            {
                List<int> productIds = GetSaleRuleConditionProductIds(RuleId, _objOrder);
                int DiscountQty = Convert.ToInt32(objTempPromotionInformation.Action.DiscountQty);
                int DiscountAmt = Convert.ToInt32(objTempPromotionInformation.Action.DiscountAmount);

                // With no condition-matched products every order product is tried; otherwise only
                // the matched IDs, looked up again in Products, are tried. The first qualifying
                // product returns true, and none qualifying returns false.
                if (productIds.Count() == 0)
                {
                    foreach (BO.Product item in _objOrder.Products)
                    {
                        if (DiscountQty == DiscountAmt)
                        {
                            if (DiscountQty > item.Quantity)
                            {
                                continue;
                            }
                            return true;
                        }

                        if (DiscountQty < DiscountAmt)
                        {
                            if (DiscountAmt != item.Quantity)
                            {
                                continue;
                            }
                            return true;
                        }
                        if (DiscountQty == item.Quantity)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                else
                {
                    foreach (int productid in productIds)
                    {
                        BO.Product item = _objOrder.Products.Where(x => x.ID == productid).FirstOrDefault();
                        if (DiscountQty == DiscountAmt)
                        {
                            if (DiscountQty > item.Quantity)
                            {
                                continue;
                            }
                            return true;
                        }

                        if (DiscountQty < DiscountAmt)
                        {
                            if (DiscountAmt != item.Quantity)
                            {
                                continue;
                            }
                            return true;
                        }
                        if (DiscountQty == item.Quantity)
                        {
                            return true;
                        }
                    }
                    return false;
                }

            }
            else { return true; }
        }

        /// <summary>
        /// Evaluates one coupon condition against the whole order and returns false for condition
        /// names it does not know. Values is read by name: a comma list for categories, item
        /// numbers, states and countries, one number for price and quantity, and raw text for
        /// postcode and attributes.
        /// </summary>
        private bool CheckSaleRuleCondition(RenreBex.BO.Promotion.Condition RuleConditionsItem, Order _objOrder, string shipZip, string shipState, string shipCountry, int customerId,int userId)
        {
            bool ConditionStatus = false;

            switch (RuleConditionsItem.Name)
            {
                case "Category":
                    // Categories from all products are pooled, so the check sees the cart's
                    // combined set of categories.
                    List<RenreBex.BO.Category> lstCategory = new List<RenreBex.BO.Category>();
                    foreach (BO.Product cartItem in _objOrder.Products)
                        lstCategory.AddRange(cartItem.lstCategory.ToList());

                    string[] ConditionCategory = RuleConditionsItem.Values.Split(',');
                    if (lstCategory != null && ConditionCategory != null)
                    {
                        ConditionStatus = CheckCategoryCondion(RuleConditionsItem.ConditionType.Code, lstCategory, ConditionCategory);
                    }
                    break;

                case "Item No":
                    string[] ConditionProductIds = RuleConditionsItem.Values.Split(',');
                    List<BO.Product> lstCartItemIds = new List<BO.Product>();
                    lstCartItemIds = _objOrder.Products.ToList();
                    if (ConditionProductIds != null && ConditionProductIds.Count() > 0)
                    {
                        ConditionStatus = CheckItemNoConditon(RuleConditionsItem.ConditionType.Code, ConditionProductIds, lstCartItemIds);
                    }
                    break;

                case "Customer First Order":
                    ConditionStatus = CheckCustomerOrderStatus(customerId, _objOrder);
                    break;

                case "Price in Cart":
                    // Values must be a decimal literal; Convert.ToDecimal parses by the current
                    // culture and throws on other text. The cart total sums CustomPrice times
                    // Quantity: lines of 10.00 x 2 and 5.00 x 1 give 25.00, which passes ">="
                    // against 20.
                    decimal CustomPrice = Convert.ToDecimal(RuleConditionsItem.Values);
                    ConditionStatus = CheckPriceInCartCondition(RuleConditionsItem.ConditionType.Code, CustomPrice, _objOrder.Products.Sum(x => x.CustomPrice * x.Quantity));
                    break;

                case "Quantity in Cart":
                    // Compares total units across all lines, not the number of lines: quantities 2
                    // and 3 give 5.
                    int ItemQuantity = Convert.ToInt32(RuleConditionsItem.Values);
                    ConditionStatus = CheckQuantityInCartCondition(RuleConditionsItem.ConditionType.Code, ItemQuantity, _objOrder.Products.Sum(x => x.Quantity));
                    break;

                case "Shipping Postcode":
                    string ConditionPostCode = RuleConditionsItem.Values;
                    ConditionStatus = CheckConditionPostCode(RuleConditionsItem.ConditionType.Code, ConditionPostCode, shipZip);
                    break;

                case "Shipping State":
                    string[] ConditionState = RuleConditionsItem.Values.Split(',');
                    _objOrder.lstState.ToArray();
                    // shipState is matched against a Name in lstState exactly; no match gives
                    // ID 0. The condition then compares state IDs, not names.
                    int stateId = _objOrder.lstState.Where(x => x.Name == shipState).Select(x => x.ID).FirstOrDefault();
                    ConditionStatus = CheckConditionStateAndCountry(RuleConditionsItem.ConditionType.Code, ConditionState, stateId);
                    break;

                case "Shipping Country":
                    string[] ConditionCountry = RuleConditionsItem.Values.Split(',');
                    _objOrder.lstCountry.ToArray();
                    // Same lookup as for the state: shipCountry is matched against a Name in
                    // lstCountry exactly.
                    int countryId = _objOrder.lstCountry.Where(a => a.Name == shipCountry).Select(a => a.ID).FirstOrDefault();
                    ConditionStatus = CheckConditionStateAndCountry(RuleConditionsItem.ConditionType.Code, ConditionCountry, countryId);
                    break;

                case "Attributes":
                    // Products lacking the attribute are skipped. The condition passes when at
                    // least one product's attribute satisfies the comparison, so an order where no
                    // product has the attribute fails.
                    List<bool> attributelist = new List<bool>();
                    foreach (BO.Product cartItem in _objOrder.Products)
                    {
                        var attribute = cartItem.ProductAttributes.Where(a => a.Id == RuleConditionsItem.AttributeID).FirstOrDefault();
                        string compareCondition = RuleConditionsItem.ConditionType.Code;
                        if (attribute != null)
                        {
                            attributelist.Add(CheckAttributeConditon(compareCondition, attribute, RuleConditionsItem.Values));
                        }
                    }
                    if (attributelist.Where(x => x == true).Count() > 0)
                    {
                        ConditionStatus = true;
                    }
                    else { ConditionStatus = false; }
                    break;

                default:
                    ConditionStatus = false;
                    break;
            }
            return ConditionStatus;
        }

        /// <summary>
        /// Treats the order as a first order when OrderedCustomerCount is zero or less; customerId
        /// is not consulted.
        /// </summary>
        private bool CheckCustomerOrderStatus(int customerId, Order objOrder)
        {
            if (objOrder.OrderedCustomerCount > 0)
                return false;
            return true;
        }
        /// <summary>
        /// The cart total is always on the left, so "&gt;" means the cart exceeds the configured
        /// amount: with PriceAmount 50, a cart of 60 passes "&gt;" and "&gt;=" but fails "&lt;".
        /// Unknown codes and failed comparisons return false.
        /// </summary>
        private bool CheckPriceInCartCondition(string ConditionCode, decimal PriceAmount, decimal PriceInCart)
        {
            switch (ConditionCode)
            {
                case "==":
                    if (PriceAmount == PriceInCart) { return true; }
                    break;
                case "!=":
                    if (PriceAmount != PriceInCart) { return true; }
                    break;
                case ">":
                    if (PriceInCart > PriceAmount) { return true; }
                    break;
                case ">=":
                    if (PriceInCart >= PriceAmount) { return true; }
                    break;
                case "<":
                    if (PriceInCart < PriceAmount) { return true; }
                    break;
                case "<=":
                    if (PriceInCart <= PriceAmount) { return true; }
                    break;
                default: return false;
            }
            return false;
        }

        /// <summary>
        /// Same operator table as the price check, with the cart quantity on the left:
        /// ConditionQuantity 3 against QuantityInCart 3 passes "==", "&gt;=" and "&lt;=" only.
        /// </summary>
        private bool CheckQuantityInCartCondition(string ConditionCode, int ConditionQuantity, int QuantityInCart)
        {
            switch (ConditionCode)
            {
                case "==":
                    if (ConditionQuantity == QuantityInCart) { return true; }
                    break;
                case "!=":
                    if (ConditionQuantity != QuantityInCart) { return true; }
                    break;
                case ">":
                    if (QuantityInCart > ConditionQuantity) { return true; }
                    break;
                case ">=":
                    if (QuantityInCart >= ConditionQuantity) { return true; }
                    break;
                case "<":
                    if (QuantityInCart < ConditionQuantity) { return true; }
                    break;
                case "<=":
                    if (QuantityInCart <= ConditionQuantity) { return true; }
                    break;
                default: return false;
            }
            return false;
        }

        /// <summary>
        /// Postcodes compare without regard to case through ToLower. "==" and "!=" compare whole
        /// strings, "{}" and "!{}" test containment, and any other code returns false.
        /// </summary>
        private bool CheckConditionPostCode(string ConditionCode, string ConditionPostCode, string shipZip)
        {
            switch (ConditionCode)
            {
                case "==":
                    if (ConditionPostCode.ToLower() == shipZip.ToLower()) { return true; }
                    break;
                case "!=":
                    if (ConditionPostCode.ToLower() != shipZip.ToLower()) { return true; }
                    break;
                case "{}":
                    // "{}" checks whether the configured text contains the shipping zip, ignoring
                    // case. A list such as "10001,10002" therefore matches "10001", and so does a
                    // fragment like "100". An empty zip, as on an order without a shipping
                    // address, matches nothing.
                    if (shipZip != "" && ConditionPostCode.ToLower().Contains(shipZip.ToLower())) { return true; }
                    break;
                // "!{}" is the exact negation of "{}", so an empty zip always passes it.
                case "!{}":
                    if (shipZip != "" && ConditionPostCode.ToLower().Contains(shipZip.ToLower())) { return false; }
                    else return true;
                default: return false;
            }
            return false;
        }
        /// <summary>
        /// Listed values are compared as strings with the decimal text of the resolved ID, so
        /// entries must be plain digits: "5, 7" splits into "5" and " 7", and ID 7 then does not
        /// match. An unresolved name gives ID 0, which fails "{}" unless "0" is listed and passes
        /// "!{}". Only "{}" and "!{}" are supported.
        /// </summary>
        private bool CheckConditionStateAndCountry(string compareCondition, string[] ConditionState, int stateId)
        {
            switch (compareCondition)
            {
                case "{}":
                    if (ConditionState.Contains(Convert.ToString(stateId)))
                    {
                        return true;
                    }
                    break;
                case "!{}":
                    if (!ConditionState.Contains(Convert.ToString(stateId)))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                default:
                    return false;
            }
            return false;
        }
        /// <summary>
        /// Example: Values "12,34," yields IDs 12 and 34; cart products 34 and 56 join on 34, so
        /// "{}" returns true and "!{}" false. Codes other than these two return false.
        /// </summary>
        private bool CheckItemNoConditon(string compareCondition, string[] ConditionProductIds, List<BO.Product> ProductIds)
        {
            // Empty entries, as from a trailing comma, are dropped; any other item number must
            // parse as an int, or int.Parse throws FormatException.
            List<int> ConditionIds = Array.ConvertAll(ConditionProductIds.Where(x => x != "").ToArray(), s => int.Parse(s)).ToList();
            var result = ProductIds.Join(ConditionIds, CP => CP.ID, CID => CID, (CP, CID) => CP);
            if (compareCondition == "{}")
            {
                if (result != null && result.Count() > 0) { return true; }
                else { return false; }
            }
            else if (compareCondition == "!{}")
            {
                if (result != null && result.Count() > 0) { return false; }
                else { return true; }
            }
            return false;
        }

        /// <summary>
        /// Prepares an order for pricing and always returns "Discounts Applied" with the order
        /// built by GetAddOrderProductDetailsByID, not the instance passed in.
        /// </summary>
        public Tuple<string, Order> ApplyDiscountForProducts(Order _objOrder, int userID)
        {
            Order order = new Order();

            SiteSetting[] objConfig = objCustomerBLL.ConfigurationGetSiteSettings();
            bool isLandavexActive = false;
            // A customer ID of 0 marks a guest. Their ID and escaped email are saved as XML, and
            // the ID from the first cell of the returned data replaces 0 on the incoming order
            // before its product details are loaded.
            if (_objOrder.Customer.ID == 0)
            {
                RenreBex.BO.Customer.Detail objGuestCustomerID = null;
                string _objcust = SerializeGuestCustomerInfotoXMLObject(_objOrder);
                DataSet ds = objManager.SaveGuestCustomerDetails(_objcust, userID);
                if (Utility.ValidateDataSet(ds))
                {
                    objGuestCustomerID = new RenreBex.BO.Customer.Detail { ID = Utility.ToInt(ds.Tables[0].Rows[0][0]) };
                } // Save Guest Customer Information
                _objOrder.Customer.ID = objGuestCustomerID.ID;
            }
            // The site settings must contain "IsEnableLandavexFunctinality".
            // FirstOrDefault().Value is read without a null check.
            isLandavexActive = Utility.ToBool(objConfig.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);
            order = GetAddOrderProductDetailsByID(_objOrder, userID);
            order.IsNabcofunctinality = isLandavexActive;

            // Discounts are reset and recalculated only when AppliedCoupons is present; otherwise
            // the order just gets an empty dictionary and keeps the discounts it was loaded with.
            if (order.AppliedCoupons != null)
            {
                // Resetting first matters because CalculateCatalogDiscount adds onto
                // product.Discount, so repeated calls would otherwise accumulate.
                order.Discount = 0.00M;
                foreach (BO.Product product in order.Products)
                {
                    product.Discount = 0.00M;
                    product.IsFreeShip = false;
                }

                // When the Landavex setting is on, catalog discounts are skipped, and products
                // keep the zeroed discounts set above.
                if (!Utility.ToBool(isLandavexActive))
                {
                    CalculateCatalogDiscount(order, userID);

                }
            }
            else
            {
                order.AppliedCoupons = new Dictionary<int, string>();
            }

            return new System.Tuple<string, Order>("Discounts Applied", order);
        }

        /// <summary>
        /// Reads three result sets, each from the first cell of its first row: this customer's uses
        /// of the code, total uses of the code, and the customer's order count. An empty table
        /// leaves the matching value at its default, and the data set must hold three tables. The
        /// returned Order is new and carries only ActualCount and OrderedCustomerCount, the values
        /// the usage limits and first-order condition read.
        /// </summary>
        public Order GetOrderedCouponByCustomer(int customerID, string couponcode, int orderId, int userID)
        {
            Order _objOrder = new Order();
            RenreBex.BO.Promotion.Information info = new RenreBex.BO.Promotion.Information();
            DataSet ds = objManager.GetOrderedCouponByCustomer(customerID, couponcode, orderId, userID);
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                info.ActualUsePerCustomer = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            if (Utility.ValidateDataTable(ds.Tables[1]))
            {
                info.ActualUsePerCoupon = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            if (Utility.ValidateDataTable(ds.Tables[2]))
            {
                _objOrder.OrderedCustomerCount = Utility.ToInt(ds.Tables[2].Rows[0][0]);
            }
            _objOrder.ActualCount = info;
            return _objOrder;
        }
        #endregion

        #region Catalog Discount   
        /// <summary>
        /// Applies the order's catalog rules to each product not flagged IsBundleDiscount and
        /// returns the same, modified order. Each rule's conditions are evaluated against one
        /// product at a time and combined by the same All/Any table used for coupons.
        /// </summary>
        public Order CalculateCatalogDiscount(Order order, int userId)
        {
            int CustGroupID = order.Customer.Groups.ID;
            if (order.Discounts != null && order.Discounts.Count() > 0)
            {
                List<RenreBex.BO.Promotion.Information> discounts = order.Discounts.ToList();
                // OrderBy sorts ascending and is stable, so rules of equal Priority keep their
                // list order.
                foreach (RenreBex.BO.Promotion.Information info in discounts.OrderBy(x => x.Priority))
                {
                    string strOtherCondition = info.OtherCondition;
                    Boolean ifOtherCondition = info.OtherConditionValue;
                    List<RenreBex.BO.Promotion.Condition> conditionFinalCheckReturn = info.lstConditions;
                    foreach (BO.Product cartProduct in order.Products.Where(x => x.IsBundleDiscount != true))
                    {
                        var listBool = new List<bool>();
                        var ruleApplied = false;
                        if (conditionFinalCheckReturn != null && conditionFinalCheckReturn.Count() > 0)
                        {
                            foreach (RenreBex.BO.Promotion.Condition RulConItem in conditionFinalCheckReturn)
                            {
                                listBool.Add(CheckCatalogRuleCondition(RulConItem, cartProduct, order));
                            }
                        }

                        if (strOtherCondition == "All")
                        {
                            if (ifOtherCondition)
                            {
                                if (listBool.Where(x => x == false).Count() > 0)
                                {
                                    ruleApplied = false;
                                }
                                else
                                {
                                    ruleApplied = true;
                                }
                            }
                            else
                            {
                                if (listBool.Where(x => x == true).Count() > 0)
                                {
                                    ruleApplied = false;
                                }
                                else
                                {
                                    ruleApplied = true;
                                }
                            }
                        }

                        if (strOtherCondition == "Any")
                        {
                            if (ifOtherCondition)
                            {
                                if (listBool.Where(x => x == true).Count() > 0)
                                {
                                    ruleApplied = true;
                                }
                                else
                                {
                                    ruleApplied = false;
                                }
                            }
                            else
                            {
                                if (listBool.Where(x => x == false).Count() > 0)
                                {
                                    ruleApplied = true;
                                }
                                else
                                {
                                    ruleApplied = false;
                                }
                            }
                        }

                        if (ruleApplied)
                        {
                            // ApplyCatalogRuleAction returns a stop flag and an amount. The amount
                            // is added only when it does not exceed the product's SubTotal and the
                            // rule has not stopped; each amount is compared alone, not with the
                            // Discount already added. Example: amounts 5 and then 3 from two rules
                            // on a SubTotal of 20 leave Discount at 8.
                            var discountamtrow = ApplyCatalogRuleAction(cartProduct, info.ID, order);
                            if (discountamtrow.Item2 <= cartProduct.SubTotal && !info.Action.StopRulesProcessing)
                            {
                                cartProduct.Discount = cartProduct.Discount + discountamtrow.Item2;
                                // The stop flag is written onto this rule's action, so once it is
                                // true this rule adds nothing to later products in the loop; other
                                // rules check their own flag.
                                info.Action.StopRulesProcessing = discountamtrow.Item1;
                            }
                        }
                    }
                }
            }
            return order;
        }
        #endregion

        //================XML SERIALIZE OBJ===GUEST CUSTOMER SAVE

        private string SerializeGuestCustomerInfotoXMLObject(Order objOrder)
        {
            // Builds the guest record as a Customer element holding ID and EmailID.
            // SecurityElement.Escape replaces XML special characters in the email, for example &
            // becomes &amp;, so the text stays well-formed.
            System.Text.StringBuilder objsb = new System.Text.StringBuilder();
            objsb.AppendFormat("<Customer>");
            objsb.AppendFormat("<ID>{0}</ID>", objOrder.Customer.ID);
            objsb.AppendFormat("<EmailID>{0}</EmailID>", System.Security.SecurityElement.Escape(objOrder.Customer.EmailID));            
            objsb.AppendFormat("</Customer>");
            return objsb.ToString();
        }
    }
}
