/*
 * Evaluates catalog price rules against one cart product and works out the discount a matched rule
 * grants. CheckCatalogRuleCondition dispatches on a condition's Name to an attribute, category or
 * item-number check, each driven by the condition's comparison code and its Values text.
 * ApplyCatalogRuleAction finds the rule's action among the order's discounts and turns it into an
 * amount, paired with the rule's stop-processing flag. Both read the order's Products and
 * Discounts lists without changing them.
 */
using RenreBex.BO;
using Promotion = RenreBex.BO.Promotion;
using RenreBex.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using RenreBex.Promotions;
using System.Data;
using RenreBex.Common;
using SolrNet;
using RazorEngine;
using RazorEngine.Templating;

namespace RenreBex.BLL
{
    public partial class Orders
    {

        /// <summary>
        /// Returns (stop further rules, discount) for one product. Action type 1 is a percentage of
        /// SubTotal, e.g. SubTotal 80 with DiscountAmount 15 gives 80*15/100 = 12; type 2 is a
        /// fixed amount per unit, e.g. 2.50 with Quantity 4 gives 10. Any other type, or a null
        /// action, yields (false, 0).
        /// </summary>
        private Tuple<bool, decimal> ApplyCatalogRuleAction(BO.Product CartItem, int RuleID, Order objOrder)
        {
            // The action comes from the first discount in the order whose ID equals RuleID.
            Promotion.Action actions = objOrder.Discounts.Where(x => x.ID == RuleID).FirstOrDefault().Action;
            if (actions != null)
            {
                if (actions.ActionType.ID == 1)
                {
                    decimal discountPercentage = actions.DiscountAmount;
                    bool isStopRuleprocessing = actions.StopRulesProcessing;
                    // Unlike type 2, the percentage is applied to SubTotal and is not multiplied
                    // by Quantity here.
                    return new Tuple<bool, decimal>(isStopRuleprocessing, ((CartItem.SubTotal * discountPercentage) / 100));
                }
                if (actions.ActionType.ID == 2)
                {
                    decimal discountAmount = (actions.DiscountAmount * CartItem.Quantity);
                    return new Tuple<bool, decimal>(actions.StopRulesProcessing, discountAmount);
                }
            }
            return new Tuple<bool, decimal>(false, 0);
        }

        /// <summary>
        /// Returns true only when the named condition holds for the cart item; unknown names, and a
        /// product without the targeted attribute, leave the result false. Attributes and
        /// categories are read from the order's product entry with the same ID as CartItem, while
        /// Item No compares CartItem.ID directly.
        /// </summary>
        private bool CheckCatalogRuleCondition(Promotion.Condition RuleConditionsItem, BO.Product CartItem, Order ObjOrder)
        {
            var isConditionApplies = false;
            switch (RuleConditionsItem.Name)
            {
                case "Attributes":
                    IEnumerable<BO.Product> val = ObjOrder.Products.Where(x => x.ID == CartItem.ID);
                    List<ProductAttribute> productAttribute = val.FirstOrDefault().ProductAttributes;
                    // The condition targets a single attribute by AttributeID; if the product
                    // lacks it, the check is skipped and the condition is not met.
                    ProductAttribute attributeValues = productAttribute.Where(x => x.Id == RuleConditionsItem.AttributeID).FirstOrDefault();
                    var isCompareOperator = RuleConditionsItem.ConditionType.Code;
                    if (attributeValues != null)
                    {
                        isConditionApplies = CheckAttributeConditon(isCompareOperator, attributeValues, RuleConditionsItem.Values);
                    }
                    break;
                case "Category":
                    IEnumerable<BO.Product> catVal = ObjOrder.Products.Where(x => x.ID == CartItem.ID);
                    List<BO.Category> productCategoryids = new List<BO.Category>();
                    List<BO.Category> productCategories = catVal.FirstOrDefault().lstCategory;
                    if (productCategories != null)
                    {
                        productCategoryids.AddRange(productCategories.ToList());
                        // Values is a comma-separated list of category IDs, e.g. "4,9".
                        var isCategoryValues = RuleConditionsItem.Values.Split(',');
                        if (isCategoryValues != null)
                        {
                            // Each pass makes the same call with the full category list, so the
                            // result equals one call; an empty category list skips the loop and
                            // leaves false even for "!{}".
                            foreach (var item in productCategories)
                            {
                                isConditionApplies = CheckCategoryCondion(RuleConditionsItem.ConditionType.Code, productCategoryids.ToList(), isCategoryValues);
                            }
                        }
                    }
                    break;
                case "Item No":
                    var isItemNoValues = RuleConditionsItem.Values.Split(',');
                    // Split always returns at least one element, so this check always passes. Empty
                    // entries are dropped in CheckItemNoConditon.
                    if (isItemNoValues != null && isItemNoValues.Count() > 0)
                    {
                        isConditionApplies = CheckItemNoConditon(RuleConditionsItem.ConditionType.Code, isItemNoValues, CartItem.ID);
                    }
                    break;
            }
            return isConditionApplies;
        }

        /// <summary>
        /// "{}" means the item ID is in the list, and "!{}" means it is not. Empty entries are
        /// dropped; every other entry must parse as an int, so spaced-out entries throw.
        /// </summary>
        private bool CheckItemNoConditon(string compareCondition, string[] ConditionProductIds, int CartProductId)
        {
            // Empty entries are dropped before parsing, e.g. "12,,30" becomes [12, 30]; then the
            // entries equal to the cart ID are collected.
            List<int> itemNoValues = Array.ConvertAll(ConditionProductIds.Where(x => x != "").ToArray(), s => int.Parse(s)).ToList();
            List<int> value = itemNoValues.Where(x => x == CartProductId).ToList();
            if (compareCondition == "{}")
            {
                if (value != null && value.Count > 0)
                { return true; }
                return false;
            }
            if (compareCondition == "!{}")
            {
                if (value != null && value.Count > 0)
                { return false; }
                return true;
            }
            // Any other comparison code fails the condition.
            return false;
        }

        /// <summary>
        /// Matches when any product category ID appears in the condition list, e.g. categories {3,
        /// 7} against "7,12" share 7, so "{}" is true and "!{}" false. With no categories the join
        /// is empty, so "{}" is false and "!{}" true. Non-empty entries that are not ints make
        /// int.Parse throw.
        /// </summary>
        private bool CheckCategoryCondion(string compareCondition, List<BO.Category> productCategoryids, string[] conditionCatagoryIds)
        {

            List<BO.Category> productCategories = productCategoryids.ToList();
            var catagoryValues = Array.ConvertAll(conditionCatagoryIds.Where(x => x != "").ToArray(), s => int.Parse(s)).ToList();

            if (compareCondition == "{}")
            {
                // Joins Category.ID to the parsed IDs; only whether any pair exists matters.
                var val = productCategories.Join(catagoryValues, n => n.ID, p => p, (n, p) => n);
                if (val != null && val.Count() > 0) { return true; }
                return false;
            }
            if (compareCondition == "!{}")
            {
                var val = productCategories.Join(catagoryValues, n => n.ID, p => p, (n, p) => n);
                if (val != null && val.Count() > 0) { return false; }
                return true;
            }

            // Unrecognised comparison codes return false.
            return false;
        }

        /// <summary>
        /// Compares one product attribute with the condition text according to AttributeTypeID:
        /// type 5 compares as decimals, type 3 compares strings case-insensitively.
        /// </summary>
        private bool CheckAttributeConditon(string compareCondition, ProductAttribute attributeValue, string ConditionValues)
        {
            var attributeType = attributeValue.AttributeTypeID;
            if (attributeType == 5) //Numeric
            {
                // Both sides go through Utility.ToDecimal on each comparison; e.g. NumericValues
                // "10" with ">=" and ConditionValues "8.5" gives true.
                switch (compareCondition)
                {
                    case "==":
                        if (Utility.ToDecimal(attributeValue.NumericValues) == Utility.ToDecimal(ConditionValues))
                        { return true; }
                        return false;
                    case "!=":
                        if (Utility.ToDecimal(attributeValue.NumericValues) != Utility.ToDecimal(ConditionValues))
                        { return true; }
                        return false;
                    case ">":
                        if (Utility.ToDecimal(attributeValue.NumericValues) > Utility.ToDecimal(ConditionValues))
                        { return true; }
                        return false;
                    case ">=":
                        if (Utility.ToDecimal(attributeValue.NumericValues) >= Utility.ToDecimal(ConditionValues))
                        { return true; }
                        return false;
                    case "<":
                        if (Utility.ToDecimal(attributeValue.NumericValues) < Utility.ToDecimal(ConditionValues))
                        { return true; }
                        return false;
                    case "<=":
                        if (Utility.ToDecimal(attributeValue.NumericValues) <= Utility.ToDecimal(ConditionValues))
                        { return true; }
                        return false;
                    default:
                        return false;
                }
            }
            else if (attributeType == 3) //String
            {

                // Lower-casing both sides makes every string comparison case-insensitive; "{}" and
                // "!{}" test substring containment, e.g. "Blue Steel" contains "steel", so "{}" is
                // true.
                switch (compareCondition)
                {
                    case "==":
                        if (attributeValue.StringValue.ToLower() == ConditionValues.ToLower())
                        { return true; }
                        return false;
                    case "!=":
                        if (attributeValue.StringValue.ToLower() != ConditionValues.ToLower())
                        { return true; }
                        return false;
                    case "{}":
                        if (attributeValue.StringValue.ToLower().Contains(ConditionValues.ToLower()))
                        { return true; }
                        return false;
                    case "!{}":
                        if (attributeValue.StringValue.ToLower().Contains(ConditionValues.ToLower()))
                        { return false; }
                        return true;
                    default:
                        return false;
                }
            }
            // Attribute types other than 5 and 3 never satisfy a condition.
            return false;
        }

    }
}
