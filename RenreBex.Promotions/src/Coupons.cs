/*
 * Validates a coupon code against an order, then recalculates the order's discounts from every
 * coupon the order has accepted. ApplyCoupon sends the code through CheckAndAddCoupon, which
 * checks in turn for a duplicate, the date window, the customer group, the stop flag, the usage
 * limits, the rule conditions and the buy-X-get-Y quantities, and on success records the coupon in
 * AppliedCoupons. CalculateDiscount then walks AppliedCoupons and dispatches each coupon's action
 * type to one of the Apply methods. Those methods change the products and the order in place,
 * adding to Discount or setting IsFreeShip, and return the same order. Product-level rules share
 * GetSaleRuleConditionProductIds, where an empty result stands for the whole cart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreBex.BO;
using Promotion = RenreBex.BO.Promotion;

namespace RenreBex.Promotions
{
    /// <summary>
    /// Holds no fields; every method reads and changes only the Order passed in, so results depend
    /// entirely on that order's Coupon list, AppliedCoupons, products and usage counters.
    /// </summary>
    public class Coupons
    {
        /// <summary>
        /// Checks the code, then recomputes discounts. The message in the result comes from the
        /// check, for example "Coupon already applied", "Invalid Coupon Code" or "Coupon Applied".
        /// The order in the tuple is the same instance that was passed in, with discounts added.
        /// </summary>
        public Tuple<string, Order> ApplyCoupon(Order _objOrder, string objcouponCode, int userId)
        {
            string couponCode = objcouponCode;
            // Customer must be set on the order; its ID is handed to the condition checks along
            // with userId.
            int customerId = _objOrder.Customer.ID;
            Tuple<string, Order> tupleSale = CheckAndAddCoupon(_objOrder, couponCode, customerId, userId);
            // CalculateDiscount runs whatever message the check returned, and it covers every
            // entry in AppliedCoupons, not just the code checked here, so coupons accepted earlier
            // have their actions run again on this call.
            Order discountedOrder = CalculateDiscount(tupleSale.Item2, userId);
            return new Tuple<string, Order>(tupleSale.Item1, discountedOrder);
        }
        /// <summary>
        /// Applies the coupons already recorded in AppliedCoupons, for callers that checked the
        /// coupon themselves. The message part is empty.
        /// </summary>
        public Tuple<string, Order> ApplyCoupon(Order _objOrder, int userId)
        {
            return new Tuple<string, Order>(string.Empty, CalculateDiscount(_objOrder, userId));
        }
        /// <summary>
        /// Runs the action of each accepted coupon in turn on the same order. Actions add to the
        /// existing Discount values on products and on the order rather than resetting them, so the
        /// totals reflect every pass made over the order.
        /// </summary>
        public Order CalculateDiscount(Order _objOrder, int userId)
        {
            Dictionary<int, string> iteamlist = _objOrder.AppliedCoupons;

            // The dictionary key is the coupon's ID and the value is its code; the action lookup
            // uses the code, not the ID.
            foreach (KeyValuePair<int, string> item in iteamlist)
            {
                _objOrder = ApplyShopingCartRuleAction(item, _objOrder);
            }

            return _objOrder;
        }
        #region ApplyShopingCartRuleAction
        /// <summary>
        /// Finds the coupon by its code and dispatches on the action type ID. Every branch returns
        /// the same order after changing it in place.
        /// </summary>
        private Order ApplyShopingCartRuleAction(KeyValuePair<int, string> item, Order _objOrder)
        {

            // Both codes are lowercased, so "SAVE10" and "save10" pick the same coupon, and the
            // first match wins. The code must exist in Coupon; otherwise objRule is null and
            // reading its ID throws a NullReferenceException.
            Promotion.Information objRule = _objOrder.Coupon.Where(x => x.CouponCode.ToLower() == item.Value.ToLower()).FirstOrDefault();
            int RuleId = objRule.ID;
            Promotion.Action objSaleRuleAction = objRule.Action;
            // A coupon without an action leaves the order untouched.
            if (objSaleRuleAction != null)
            {
                // Type IDs not listed here, such as 12, fall through, and the order comes back
                // unchanged.
                switch (objSaleRuleAction.ActionType.ID)
                {
                    case 5: // Percent of product price Whole Cart
                        _objOrder = ApplyPercentWholeCartDiscount(objSaleRuleAction, _objOrder);
                        break;
                    case 6://FixedDiscount
                        _objOrder = ApplyFixedAmountDiscount(objSaleRuleAction, _objOrder, RuleId);
                        break;
                    case 7://Fixed Amount Whole Cart
                        _objOrder = ApplyFixedAmountDiscountWholeCart(objSaleRuleAction, _objOrder);
                        break;
                    case 8://Buy X get Y free
                        _objOrder = AppyBuyXGetYFree(objSaleRuleAction, _objOrder, RuleId);
                        break;
                    case 9://Percentage Highest priced item
                        _objOrder = ApplyPercentageHighestPricedItem(objSaleRuleAction, _objOrder);
                        break;
                    case 10:// Free shipping for whole cart 
                        _objOrder = ApplyFreeshipforwholecart(objSaleRuleAction, _objOrder);
                        break;
                    case 11:// Free shipping only on selected products 
                        _objOrder = ApplyFreeshipforParticularItem(objSaleRuleAction, _objOrder, RuleId);
                        break;
                    // Type 13 takes a percentage off the line total of each selected product.
                    case 13:
                        _objOrder = ApplyPercentageSelecteditems(objSaleRuleAction, _objOrder, RuleId);
                        break;
                }

            }
            return _objOrder;
        }
        /// <summary>
        /// Adds DiscountAmount percent of CustomPrice times Quantity to Discount on each product
        /// picked by the rule's product conditions, or on every product when none is picked.
        /// </summary>
        private Order ApplyPercentageSelecteditems(Promotion.Action _RuleAction, Order _objOrder, int _RuleId)
        {
            //apply rule on which product
            List<int> lstProductIds = GetSaleRuleConditionProductIds(_RuleId, _objOrder);
            // A product that matches several conditions appears several times in the list;
            // Distinct keeps it from being discounted more than once.
            List<int> lstUniqueProductIds = lstProductIds.Distinct().ToList();
            if (lstUniqueProductIds.Count == 0)
            {
                foreach (RenreBex.BO.Product Item in _objOrder.Products)
                {
                    // For CustomPrice 20, Quantity 3 and DiscountAmount 10, the line total is 60,
                    // and 6 is added to the product's Discount.
                    decimal priceAmount = Item.CustomPrice * Item.Quantity;
                    decimal Discount = priceAmount * _RuleAction.DiscountAmount / 100;
                    Item.Discount += Discount;
                }
            }
            else
            {
                foreach (int itemno in lstUniqueProductIds)
                {
                    // Every ID was taken from this order's Products, so the lookup finds a
                    // product.
                    Product item = _objOrder.Products.Where(x => x.ID == itemno).FirstOrDefault();
                    decimal priceAmount = item.CustomPrice * item.Quantity;
                    decimal Discount = priceAmount * _RuleAction.DiscountAmount / 100;
                    item.Discount += Discount;
                }
            }
            return _objOrder;
        }
        /// <summary>
        /// Sets IsFreeShip on the products picked by the rule's conditions. When no product is
        /// picked, it flags the whole cart, the same as type 10.
        /// </summary>
        private Order ApplyFreeshipforParticularItem(Promotion.Action _RuleAction, Order _objOrder, int _RuleId)
        {
            //apply rule on which product
            List<int> lstProductIds = GetSaleRuleConditionProductIds(_RuleId, _objOrder);
            List<int> lstUniqueProductIds = lstProductIds.Distinct().ToList();
            if (lstUniqueProductIds.Count != 0)
            {
                foreach (int itemno in lstUniqueProductIds)
                {
                    Product item = _objOrder.Products.Where(x => x.ID == itemno).FirstOrDefault();
                    item.IsFreeShip = true;
                }
            }
            else
            {
                foreach (Product item in _objOrder.Products)
                {
                    item.IsFreeShip = true;
                }
            }

            return _objOrder;
        }
        /// <summary>
        /// Flags every product; the rule action is not read.
        /// </summary>
        private Order ApplyFreeshipforwholecart(Promotion.Action _RuleAction, Order _objOrder)
        {
            foreach (Product item in _objOrder.Products)
            {
                item.IsFreeShip = true;
            }
            return _objOrder;
        }
        /// <summary>
        /// Takes DiscountAmount percent of the line total of the product with the highest unit
        /// price and adds it to the order's Discount, not to the product's.
        /// </summary>
        private Order ApplyPercentageHighestPricedItem(Promotion.Action _RuleAction, Order _objOrder)
        {
            decimal priceAmount;
            decimal Discount;

            // Ordering is by unit CustomPrice, not by line total, so a product at 50 with Quantity
            // 1 is chosen over one at 30 with Quantity 5. On a tie OrderByDescending keeps list
            // order, so the earlier product is chosen.
            var highestitem = _objOrder.Products.OrderByDescending(i => i.CustomPrice).FirstOrDefault();
            // For unit price 50, Quantity 2 and DiscountAmount 10, the line total is 100, and 10
            // is added.
            priceAmount = highestitem.CustomPrice * highestitem.Quantity;
            Discount = priceAmount * _RuleAction.DiscountAmount / 100;
            _objOrder.Discount += Discount;
            return _objOrder;
        }
        /// <summary>
        /// Grants free units for buy-X-get-Y rules by adding CustomPrice times the free count to
        /// each eligible product's Discount. Eligible means the distinct products picked by the
        /// rule's conditions, or every product when none is picked. Both halves use the same three
        /// cases.
        /// </summary>
        private Order AppyBuyXGetYFree(Promotion.Action _RuleAction, Order _objOrder, int _RuleId)
        {

            List<int> lstProductIds = GetSaleRuleConditionProductIds(_RuleId, _objOrder);
            // DiscountQty holds the buy count and DiscountAmount holds the get count, both
            // converted to whole numbers. MaximumQty caps the free count in the branches below,
            // and 0 means no cap.
            int BuyQty = Convert.ToInt32(_RuleAction.DiscountQty);
            int GetQty = Convert.ToInt32(_RuleAction.DiscountAmount);
            int MaximumGetQty = Convert.ToInt32(_RuleAction.MaximumQty);
            if (lstProductIds.Count() == 0)
            {

                foreach (RenreBex.BO.Product Item in _objOrder.Products)
                {
                    // When buy is less than get, only the difference per set of GetQty is free. For
                    // example, buy 1 and get 3 with Quantity 4 gives 4/3 = 1 set times 2, so 2 units
                    // are discounted at CustomPrice.
                    if (BuyQty < GetQty)
                    {
                        int RemainingFree = GetQty - BuyQty;
                        // Once Quantity reaches a non-zero MaximumQty, the free count comes from
                        // MaximumQty instead of Quantity. For buy 1 and get 3 with a maximum of 6
                        // and Quantity 8, 6/3 gives 2 sets, and 2 times 2 makes 4 units free.
                        if (Item.Quantity >= MaximumGetQty && MaximumGetQty != 0)
                        {
                            int MaxSet = MaximumGetQty / GetQty;
                            int free = RemainingFree * MaxSet;
                            decimal FreeDiscount = Item.CustomPrice * free;
                            Item.Discount += FreeDiscount;

                        }

                        else
                        {
                            int freeItem = Item.Quantity / GetQty;
                            int freeProduct = RemainingFree * freeItem;
                            decimal FreeDiscount = Item.CustomPrice * freeProduct;
                            Item.Discount += FreeDiscount;

                        }
                    }

                    // When buy equals get, each full set of BuyQty plus GetQty units makes GetQty
                    // of them free. For example, buy 2 and get 2 with Quantity 5 gives 5/4 = 1
                    // set, so 2 units are free.
                    if (BuyQty == GetQty)
                    {
                        int FreeItems = GetQty;
                        // With the cap, sets are counted within MaximumQty. For buy 2 and get 2
                        // with a maximum of 8 and Quantity 10, 8/4 gives 2 sets, so 4 units are
                        // free.
                        if (Item.Quantity >= MaximumGetQty && MaximumGetQty != 0)
                        {
                            int MaxSet = MaximumGetQty / (BuyQty + GetQty);
                            int free = FreeItems * MaxSet;
                            decimal FreeDiscount = Item.CustomPrice * free;
                            Item.Discount += FreeDiscount;

                        }


                        else
                        {
                            int freeItem = Item.Quantity / (BuyQty + GetQty);
                            int freeProduct = FreeItems * freeItem;
                            decimal FreeDiscount = Item.CustomPrice * freeProduct;
                            Item.Discount += FreeDiscount;

                        }

                    }
                    // When buy is greater than get, each full set of BuyQty makes GetQty units
                    // free. For example, buy 3 and get 1 with Quantity 7 gives 2 sets and 2 free
                    // units. The three ifs are mutually exclusive, so exactly one runs for each item.
                    if (BuyQty > GetQty)
                    {
                        int FreeItems = GetQty;
                        // With the cap, the maximum is divided by the get count, not by the buy
                        // count. For buy 3 and get 1 with a maximum of 4 and Quantity 10, 4/1
                        // gives 4 sets, so 4 units are free.
                        if (Item.Quantity >= MaximumGetQty && MaximumGetQty != 0)
                        {
                            int MaxSet = MaximumGetQty / GetQty;
                            int free = FreeItems * MaxSet;
                            decimal FreeDiscount = Item.CustomPrice * free;
                            Item.Discount += FreeDiscount;

                        }


                        else
                        {
                            int freeItem = Item.Quantity / BuyQty;
                            int freeProduct = FreeItems * freeItem;
                            decimal FreeDiscount = Item.CustomPrice * freeProduct;
                            Item.Discount += FreeDiscount;

                        }

                    }
                }

            }
            else
            {
                // Runs the same three cases as above, but only on the distinct products the
                // conditions picked.
                List<int> lstUniqueProductIds = lstProductIds.Distinct().ToList();
                foreach (int ProductId in lstUniqueProductIds)
                {
                    // The ID was taken from this order's Products, so a product is found.
                    Product Item = _objOrder.Products.Where(x => x.ID == ProductId).FirstOrDefault();
                    if (BuyQty < GetQty)
                    {
                        int RemainingFree = GetQty - BuyQty;
                        if (Item.Quantity >= MaximumGetQty && MaximumGetQty != 0)
                        {
                            int MaxSet = MaximumGetQty / GetQty;
                            int free = RemainingFree * MaxSet;
                            decimal FreeDiscount = Item.CustomPrice * free;
                            Item.Discount += FreeDiscount;

                        }

                        else
                        {
                            int freeItem = Item.Quantity / GetQty;
                            int freeProduct = RemainingFree * freeItem;
                            decimal FreeDiscount = Item.CustomPrice * freeProduct;
                            Item.Discount += FreeDiscount;
                        }
                    }

                    if (BuyQty == GetQty)
                    {
                        int FreeItems = GetQty;
                        if (Item.Quantity >= MaximumGetQty && MaximumGetQty != 0)
                        {
                            int MaxSet = MaximumGetQty / (BuyQty + GetQty);
                            int free = FreeItems * MaxSet;
                            decimal FreeDiscount = Item.CustomPrice * free;
                            Item.Discount += FreeDiscount;

                        }


                        else
                        {
                            int freeItem = Item.Quantity / (BuyQty + GetQty);
                            int freeProduct = FreeItems * freeItem;
                            decimal FreeDiscount = Item.CustomPrice * freeProduct;
                            Item.Discount += FreeDiscount;

                        }
                    }
                    if (BuyQty > GetQty)
                    {
                        int FreeItems = GetQty;
                        if (Item.Quantity >= MaximumGetQty && MaximumGetQty != 0)
                        {
                            int MaxSet = MaximumGetQty / GetQty;
                            int free = FreeItems * MaxSet;
                            decimal FreeDiscount = Item.CustomPrice * free;
                            Item.Discount += FreeDiscount;
                        }


                        else
                        {
                            int freeItem = Item.Quantity / BuyQty;
                            int freeProduct = FreeItems * freeItem;
                            decimal FreeDiscount = Item.CustomPrice * freeProduct;
                            Item.Discount += FreeDiscount;
                        }
                    }

                }
            }
            return _objOrder;
        }
        /// <summary>
        /// Adds DiscountAmount once to the order's Discount, whatever the number of products or
        /// their quantities.
        /// </summary>
        private Order ApplyFixedAmountDiscountWholeCart(Promotion.Action _RuleAction, Order _objOrder)
        {
            decimal sum = _RuleAction.DiscountAmount;
            _objOrder.Discount += sum;
            return _objOrder;
        }
        /// <summary>
        /// Adds DiscountAmount to each eligible product's Discount once per product line, not once
        /// per unit. For 5 off across three lines with no picked products, 15 is added in all.
        /// </summary>
        private Order ApplyFixedAmountDiscount(Promotion.Action _RuleAction, Order _objOrder, int _RuleId)
        {
            decimal sum = _RuleAction.DiscountAmount;

            //apply rule on which product
            List<int> lstProductIds = GetSaleRuleConditionProductIds(_RuleId, _objOrder);
            if (lstProductIds.Count() == 0)
            {
                foreach (RenreBex.BO.Product Item in _objOrder.Products)
                {
                    Item.Discount += sum;
                }

            }
            else
            {
                // Distinct keeps a product that matches several conditions from receiving the
                // amount twice.
                List<int> lstUniqueProductIds = lstProductIds.Distinct().ToList();
                foreach (int itemno in lstUniqueProductIds)
                {
                    Product item = _objOrder.Products.Where(x => x.ID == itemno).FirstOrDefault();

                    item.Discount += sum;
                }

            }
            return _objOrder;
        }
        /// <summary>
        /// Adds DiscountAmount percent of SubTotal to the order's Discount. For a SubTotal of 200
        /// and 15, 30 is added. SubTotal is read as stored on the order and is not recomputed here.
        /// </summary>
        private Order ApplyPercentWholeCartDiscount(Promotion.Action _RuleAction, Order _objOrder)
        {
            decimal priceAmount = _objOrder.SubTotal;
            decimal sum = priceAmount * _RuleAction.DiscountAmount / 100;
            _objOrder.Discount += sum;
            return _objOrder;
        }
        #endregion


        #region  CheckAndAddCoupon
        /// <summary>
        /// Validates couponCode for this order and adds it to AppliedCoupons only when every check
        /// passes. The checks run in this order: already applied, lookup and date window, customer
        /// group, stop flag, uses per customer, uses per coupon, rule conditions, then buy-X-get-Y
        /// quantities. The early checks return at once; the last two only decide the final message.
        /// </summary>
        private Tuple<string, Order> CheckAndAddCoupon(Order _objOrder, string couponCode, int customerId, int userId)
        {
            string shippingCity = string.Empty;
            string shippingZip = string.Empty;
            string shippingState = string.Empty;
            string shippingCountry = string.Empty;
            // Missing address parts become empty strings, so the postcode, state and country
            // checks compare strings without nulls. With no shipping address, all four stay empty.
            if (_objOrder.ShippingAddress != null)
            {
                shippingState = _objOrder.ShippingAddress.State != null && _objOrder.ShippingAddress.State.Name != null ? _objOrder.ShippingAddress.State.Name : string.Empty;
                shippingCity = _objOrder.ShippingAddress.CityName == null ? string.Empty : _objOrder.ShippingAddress.CityName;
                shippingCountry = _objOrder.ShippingAddress.Country != null && _objOrder.ShippingAddress.Country.Name != null ? _objOrder.ShippingAddress.Country.Name : string.Empty;
                shippingZip = _objOrder.ShippingAddress.ZipCode != null ? _objOrder.ShippingAddress.ZipCode : string.Empty;
            }
            string shipAddress2 = string.Empty;
            string shipCity = null;
            // Customer.Groups must be set; its ID is matched against the coupon's groups below.
            int CustomerGroupId = _objOrder.Customer.Groups.ID;
            // When no entry matches, FirstOrDefault returns a default KeyValuePair whose Value is
            // null; this is how the next check tells "not found" from "found". The match ignores
            // case.
            KeyValuePair<int, string> items = _objOrder.AppliedCoupons.Where(x => x.Value.ToLower() == couponCode.ToLower()).FirstOrDefault();
            if (items.Value != null)
            {
                // This message returns before ApplyCoupon is set, and the caller still
                // recalculates discounts afterwards.
                shipCity = "Coupon already applied";
                return new Tuple<string, Order>(shipCity, _objOrder);
            }

            bool inActive = false;
            List<Promotion.Information> lstrule = null;
            if (_objOrder.Coupon.Where(x => x.CouponCode.ToLower() == couponCode.ToLower()) != null)
            {

                // ApplyCoupon becomes the first coupon whose code matches ignoring case, or null
                // when none does. In the null case lstrule stays null, and the code is reported as
                // invalid.
                _objOrder.ApplyCoupon = _objOrder.Coupon.Where(x => x.CouponCode.ToLower() == couponCode.ToLower()).FirstOrDefault();
            }
            else
            {
                _objOrder.ApplyCoupon = new Promotion.Information() { };
            }
            if (_objOrder.Coupon != null && _objOrder.ApplyCoupon != null)
            {

                // Both bounds are inclusive and are compared with today's local date at midnight;
                // a missing bound leaves that side open. A coupon outside the window leaves
                // lstrule null.
                if ((_objOrder.ApplyCoupon.From <= DateTime.Now.Date || _objOrder.ApplyCoupon.From == null)
                       && (_objOrder.ApplyCoupon.To >= DateTime.Now.Date || _objOrder.ApplyCoupon.To == null))
                {
                    // The coupon is added once for each lstGroup entry equal to the customer's
                    // group ID. Only the first element is used below, so the list in effect
                    // records whether the group is allowed.
                    for (int i = 0, iCount = _objOrder.ApplyCoupon.lstGroup.Count; i < iCount; i++)
                    {
                        if (_objOrder.ApplyCoupon.lstGroup[i].ID == CustomerGroupId)
                        {
                            if (lstrule == null)
                            {
                                lstrule = new List<Promotion.Information>();
                            }
                            lstrule.Add(_objOrder.ApplyCoupon);
                        }
                    }
                }
            }


            if (_objOrder.ApplyCoupon != null)
            {
                // A coupon whose action has StopRulesProcessing set is always reported as invalid
                // here. Action must be non-null for this read.
                if (_objOrder.ApplyCoupon.Action.StopRulesProcessing)
                {
                    inActive = _objOrder.ApplyCoupon.Action.StopRulesProcessing;
                }
            }

            if (inActive)
            {
                shipAddress2 = "Invalid Coupon Code";
                return new Tuple<string, Order>(shipAddress2, _objOrder);
            }
            if (lstrule == null || lstrule.Count() == 0)
            {
                shipAddress2 = "Invalid Coupon Code";
                return new Tuple<string, Order>(shipAddress2, _objOrder);
            }

            Order customerOrder = new Order() { ID = 100 };
            Order globalOrder = new Order() { ID = 200 };
            // lstrule holds only ApplyCoupon, so objrule is the coupon being checked.
            Promotion.Information objrule = lstrule.FirstOrDefault();
            int uesPerCoupon = Convert.ToInt32(objrule.UsesPerCoupon);
            int uesPerCustomer = Convert.ToInt32(objrule.UsesPerCustomer);

            // With UsesPerCustomer 2 and ActualUsePerCustomer 2, 2 <= 2 rejects the code; a limit
            // of 0 disables the check.
            if (uesPerCustomer != 0 && uesPerCustomer <= _objOrder.ActualCount.ActualUsePerCustomer)
            {
                shipAddress2 = "Invalid Coupon Code";
                return new Tuple<string, Order>(shipAddress2, _objOrder);
            }
            // Zero again means unlimited. The count compared here is the coupon's use by all
            // customers.
            if (uesPerCoupon != 0 && uesPerCoupon <= _objOrder.ActualCount.ActualUsePerCoupon)
            {
                shipAddress2 = "Invalid Coupon Code";
                return new Tuple<string, Order>(shipAddress2, _objOrder);
            }
            // OtherCondition chooses "All" or "Any", and OtherConditionValue chooses whether the
            // conditions must hold (true) or fail (false). Any other OtherCondition leaves isValid
            // false, so the code is rejected.
            string OtherCondition = objrule.OtherCondition;
            bool OtherConditionValue = objrule.OtherConditionValue;
            List<Promotion.Condition> RuleConditions = objrule.lstConditions;
            List<bool> ConditionIsValid = new List<bool>();
            bool isValid = false;

            // One result is recorded per condition, in the order of lstConditions; a null or empty
            // list leaves ConditionIsValid empty.
            if (RuleConditions != null)
            {
                if (RuleConditions.Count() > 0)
                {
                    foreach (Promotion.Condition RuleConditionsItem in RuleConditions)
                    {
                        ConditionIsValid.Add(CheckSaleRuleCondition(RuleConditionsItem, _objOrder,
                        shippingZip, shippingState, shippingCountry, customerId, userId));
                    }

                }
            }
            if (OtherCondition == "All")
            {
                if (OtherConditionValue)
                {

                    // "All" with true: valid when no condition failed, so an empty list counts as
                    // valid.
                    if (ConditionIsValid.Where(x => x == false).Count() > 0)
                    {
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }

                }
                else
                {
                    // "All" with false: valid when no condition held, which again is true for an
                    // empty list.
                    if (ConditionIsValid.Where(x => x == true).Count() > 0)
                    {
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }
                }

            }
            if (OtherCondition == "Any")
            {
                if (OtherConditionValue)
                {
                    // "Any" with true: valid when at least one condition held, so an empty list
                    // counts as invalid.
                    if (ConditionIsValid.Where(x => x == true).Count() > 0)
                    {
                        isValid = true;
                    }
                    else
                    {
                        isValid = false;
                    }
                }
                else
                {

                    // "Any" with false: valid when at least one condition failed; an empty list
                    // counts as invalid.
                    if (ConditionIsValid.Where(x => x == false).Count() > 0)
                    {
                        isValid = true;
                    }
                    else
                    {
                        isValid = false;
                    }

                }
            }

            // Computed whatever isValid is; for action types other than 8 it is always true.
            bool IsValidBuyXGetY = CheckBuyXGetYCondition(_objOrder, objrule.ID);
            if (!isValid)
            {
                shipAddress2 = "Invalid Coupon Code";
            }
            else if (isValid && IsValidBuyXGetY != false)
            {
                // The key is the coupon ID, and Dictionary.Add throws an ArgumentException if that
                // ID is already present. ApplyCoupon is the coupon held in lstrule, so the ID and
                // code stored are the ones just validated.
                _objOrder.AppliedCoupons.Add(_objOrder.ApplyCoupon.ID, _objOrder.ApplyCoupon.CouponCode);
                shipAddress2 = "Coupon Applied";
            }
            else
            {
                shipAddress2 = "Invalid Coupon Code";
            }
            return new Tuple<string, Order>(shipAddress2, _objOrder);
        }
        /// <summary>
        /// Returns true for rules other than type 8. For type 8 it needs at least one eligible
        /// product whose quantity qualifies. With buy equal to get, Quantity must be at least
        /// BuyQty. With buy below get, Quantity must be exactly GetQty. With buy above get,
        /// Quantity must be exactly BuyQty.
        /// </summary>
        private bool CheckBuyXGetYCondition(Order _objOrder, int RuleId)
        {
            // The rule must be in Coupon; the caller passes the ID of the coupon it is validating.
            Promotion.Information objSaleRule = _objOrder.Coupon.Where(x => x.ID == RuleId).FirstOrDefault();
            if (objSaleRule.Action.ActionType.ID == 8)
            {
                List<int> lstProductIds = GetSaleRuleConditionProductIds(RuleId, _objOrder);
                int BuyQty = Convert.ToInt32(objSaleRule.Action.DiscountQty);
                int GetQty = Convert.ToInt32(objSaleRule.Action.DiscountAmount);
                if (lstProductIds.Count() == 0)
                {
                    foreach (RenreBex.BO.Product Item in _objOrder.Products)
                    {
                        // For buy 2 and get 2, a product with Quantity 3 passes. For buy 1 and get
                        // 3, Quantity 4 does not pass, because only exactly 3 does.
                        if (BuyQty == GetQty)
                        {
                            if (BuyQty > Item.Quantity)
                            {
                                continue;
                            }

                            else
                                return true;
                        }
                        else if (BuyQty < GetQty)
                        {
                            if (GetQty != Item.Quantity)
                            {
                                continue;
                            }
                            else
                                return true;
                        }
                        else if (BuyQty == Item.Quantity)
                        {
                            return true;
                        }

                    }
                    // When no product qualifies, including an empty cart, the coupon is rejected.
                    return false;
                }
                else
                {
                    // Applies the same tests, but only to the distinct products the conditions
                    // picked.
                    List<int> lstUniqueProductIds = lstProductIds.Distinct().ToList();
                    foreach (int ProductId in lstUniqueProductIds)
                    {
                        RenreBex.BO.Product Item = _objOrder.Products.Where(x => x.ID == ProductId).FirstOrDefault();
                        if (BuyQty == GetQty)
                        {
                            if (BuyQty > Item.Quantity)
                            {
                                continue;
                            }

                            else
                                return true;
                        }
                        else if (BuyQty < GetQty)
                        {
                            if (GetQty != Item.Quantity)
                            {
                                continue;
                            }
                            else
                                return true;
                        }
                        else if (BuyQty == Item.Quantity)
                        {
                            return true;
                        }


                    }
                }
                return false;

            }
            else
            {
                return true;
            }

        }
        /// <summary>
        /// Collects the IDs of cart products that satisfy the rule's Category, Item No and
        /// Attributes conditions, one entry per product per matching condition, so an ID can
        /// repeat. Other condition names add nothing. Callers read an empty list as every product,
        /// whether the rule has no product conditions or none of them matched.
        /// </summary>
        private List<int> GetSaleRuleConditionProductIds(int RuleId, Order _objOrder)
        {
            List<int> ProductIds = new List<int>();
            Promotion.Information objSaleRule = _objOrder.Coupon.Where(x => x.ID == RuleId).FirstOrDefault();
            // A rule without conditions yields an empty list.
            List<Promotion.Condition> RuleConditions = objSaleRule.lstConditions ?? new List<Promotion.Condition>();

            foreach (Promotion.Condition RuleConditionsItem in RuleConditions)
            {
                // Condition names are compared exactly, including case.
                if (RuleConditionsItem.Name == "Category")
                {
                    foreach (RenreBex.BO.Product CartItem in _objOrder.Products)
                    {
                        if (CheckItemCatagoryConditionValid(RuleConditionsItem, CartItem))
                        {
                            ProductIds.Add(CartItem.ID);
                        }
                    }
                }

                if (RuleConditionsItem.Name == "Item No")
                {
                    foreach (RenreBex.BO.Product CartItem in _objOrder.Products)
                    {
                        if (CheckItemNoConditionValid(RuleConditionsItem, CartItem))
                        {
                            ProductIds.Add(CartItem.ID);
                        }
                    }
                }

                if (RuleConditionsItem.Name == "Attributes")
                {
                    foreach (RenreBex.BO.Product CartItem in _objOrder.Products)
                    {
                        if (CheckAttributesConditionValid(RuleConditionsItem, CartItem))
                        {
                            ProductIds.Add(CartItem.ID);
                        }
                    }
                }
            }
            return ProductIds;
        }
        /// <summary>
        /// Looks up the product's attribute whose Id equals the condition's AttributeID and
        /// compares it with the whole Values string. A product without that attribute fails the
        /// condition.
        /// </summary>
        private bool CheckAttributesConditionValid(Promotion.Condition RuleConditionsItem, Product cartitem)
        {
            string[] _ConditionValues = RuleConditionsItem.Values.Split(',');
            RenreBex.BO.ProductAttribute attributepm = cartitem.ProductAttributes.Where(x => x.Id == RuleConditionsItem.AttributeID).FirstOrDefault();
            if (attributepm == null)
            {
                return false;
            }
            bool valid = CheckAttributeConditon(RuleConditionsItem.ConditionType.Code,
            attributepm, RuleConditionsItem.Values);

            return valid;
        }
        /// <summary>
        /// Compares one attribute with the condition value using the condition code. Type 5
        /// attributes are compared as decimals with ==, !=, &gt;, &gt;=, &lt; and &lt;=. Type 3
        /// attributes are compared as lowercased strings with ==, !=, {} and !{}. Any other type or
        /// code returns false.
        /// </summary>
        private bool CheckAttributeConditon(string compareCondition, ProductAttribute attributeValue, string ConditionValues)
        {
            int attributetype = attributeValue.AttributeTypeID;
            if (attributetype == 5)
            {
                switch (compareCondition)
                {
                    case "==":
                        // Both sides go through Convert.ToDecimal with the current culture, so the
                        // condition value must be one number written in that culture's format.
                        if (Convert.ToDecimal(attributeValue.NumericValues) == Convert.ToDecimal(ConditionValues))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    case "!=":
                        if (Convert.ToDecimal(attributeValue.NumericValues) != Convert.ToDecimal(ConditionValues))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    case ">":
                        if (Convert.ToDecimal(attributeValue.NumericValues) > Convert.ToDecimal(ConditionValues))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    case ">=":
                        if (Convert.ToDecimal(attributeValue.NumericValues) >= Convert.ToDecimal(ConditionValues))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    case "<":
                        if (Convert.ToDecimal(attributeValue.NumericValues) < Convert.ToDecimal(ConditionValues))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    case "<=":
                        if (Convert.ToDecimal(attributeValue.NumericValues) <= Convert.ToDecimal(ConditionValues))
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
            }
            else if (attributetype == 3)
            {
                switch (compareCondition)
                {
                    case "==":
                        if (attributeValue.StringValue.ToLower() == ConditionValues.ToLower())
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    case "!=":
                        if (attributeValue.StringValue.ToLower() != ConditionValues.ToLower())
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    // {} holds when the attribute's text contains the condition value, so "Dark
                    // Blue" matches "blue".
                    case "{}":
                        if (attributeValue.StringValue.ToLower().Contains(ConditionValues.ToLower()))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    case "!{}":
                        if (!attributeValue.StringValue.ToLower().Contains(ConditionValues.ToLower()))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                }

            }
            return false;
        }
        /// <summary>
        /// Splits the condition's comma list and checks this cart product's ID against it.
        /// </summary>
        private bool CheckItemNoConditionValid(Promotion.Condition RuleConditionsItem, Product cartitem)
        {
            string[] _ConditionproductIds = RuleConditionsItem.Values.Split(',');

            return CheckItemNoConditon(RuleConditionsItem.ConditionType.Code, _ConditionproductIds, cartitem.ID);
        }
        /// <summary>
        /// Checks this product's categories against the condition's comma list of category IDs.
        /// </summary>
        private bool CheckItemCatagoryConditionValid(Promotion.Condition RuleConditionsItem, Product cartitem)
        {

            List<Category> _productcatagoryIds = cartitem.lstCategory;
            string[] _ConditionCatagoryIds = RuleConditionsItem.Values.Split(',');
            return CheckCategoryCondion(RuleConditionsItem.ConditionType.Code, _productcatagoryIds, _ConditionCatagoryIds);
        }
        private bool CheckItemNoConditon(string compareCondition, string[] ConditionProductIds, int CartProductId)
        {
            // Empty entries, as from a trailing comma, are dropped before parsing, as in the
            // category version at 915. Any other text that is not a number throws.
            List<int> _ConditionProductIds = Array.ConvertAll(ConditionProductIds.Where(x => x != "").ToArray(), s => int.Parse(s)).ToList();
            List<int> PID = _ConditionProductIds.Where(x => x == CartProductId).ToList();
            // {} holds when the cart product's ID is in the list, and !{} when it is not; any
            // other code returns false. For Values "4,9" and product 9, {} holds.
            if (compareCondition == "{}")
            {
                if (PID != null && PID.Count() > 0)
                {
                    return true;
                }
                return false;

            }
            else if (compareCondition == "!{}")
            {
                if (PID != null && PID.Count() > 0)
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Evaluates one rule condition against the order as a whole, unlike the per-product checks
        /// used when picking products. Unknown condition names count as failed.
        /// </summary>
        private bool CheckSaleRuleCondition(
        Promotion.Condition RuleConditionsItem,
        Order _objOrder, string shipZip,
        string shipState, string shipCountry, int customerId, int userId)
        {
            bool valid = false;
            switch (RuleConditionsItem.Name)
            {
                case "Category":
                    List<Category> productCategoryids = new List<Category>();
                    foreach (Product CartItem in _objOrder.Products)
                    {
                        // Categories of all products are pooled, so {} holds when any product has
                        // any listed category, and !{} holds only when no product has one.
                        productCategoryids.AddRange(CartItem.lstCategory.ToList());
                    }
                    string[] _ConditionCatagoryIds = RuleConditionsItem.Values.Split(',');
                    if (productCategoryids != null && _ConditionCatagoryIds != null)
                    {
                        valid = CheckCategoryCondion(RuleConditionsItem.ConditionType.Code, productCategoryids, _ConditionCatagoryIds);
                    }
                    break;
                // Also cart-wide: {} holds when any cart product is listed, and !{} holds only
                // when none is.
                case "Item No":
                    string[] _ConditionproductIds = RuleConditionsItem.Values.Split(',');
                    List<Product> Productids = new List<Product>();
                    Productids = _objOrder.Products.ToList();
                    if (_ConditionproductIds != null)
                    {
                        if (_ConditionproductIds.Count() > 0)
                        {
                            valid = CheckItemNoConditon(RuleConditionsItem.ConditionType.Code, _ConditionproductIds, Productids);
                        }
                    }
                    break;

                // Holds only when the order's OrderedCustomerCount is zero or less.
                case "Customer First Order":
                    valid = CheckCustomerOrderStatus(customerId, _objOrder);
                    break;
                // Compared with the sum of CustomPrice times Quantity over all products, before
                // any coupon discount. Values must be a single decimal.
                case "Price in Cart":
                    decimal _ConditionPrice = Convert.ToDecimal(RuleConditionsItem.Values);
                    valid = CheckPriceInCartCondition(RuleConditionsItem.ConditionType.Code, _ConditionPrice,
                    _objOrder.Products.Sum(x => x.CustomPrice * x.Quantity));
                    break;
                // Compared with the total units in the cart, so two lines of 3 and 2 give 5.
                case "Quantity in Cart":
                    int _Quantity = Convert.ToInt32(RuleConditionsItem.Values);
                    valid = CheckQuantityInCartCondition(RuleConditionsItem.ConditionType.Code, _Quantity,
                    _objOrder.Products.Sum(x => x.Quantity));
                    break;
                case "Shipping Postcode":

                    string _ConditionPost = RuleConditionsItem.Values;
                    valid = CheckConditionPostCode(RuleConditionsItem.ConditionType.Code, _ConditionPost, shipZip);
                    break;
                // Values is a comma list of state IDs; the shipping state name is turned into an
                // ID before comparing.
                case "Shipping State":
                    string[] _ConditionState = RuleConditionsItem.Values.Split(',');

                    _objOrder.lstState.ToArray();
                    // The state name is matched against lstState ignoring case. If no entry
                    // matches, stateId is 0.
                    var shipStateItem = _objOrder.lstState.Where(x => string.Equals(x.Name, shipState, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                    int stateId = shipStateItem != null ? shipStateItem.ID : 0;
                    valid = CheckConditionStateAndCountry(RuleConditionsItem.ConditionType.Code, _ConditionState, stateId);
                    break;
                case "Shipping Country":

                    string[] _ConditionCountries = RuleConditionsItem.Values.Split(',');
                    _objOrder.lstCountry.ToArray();
                    // Matched like the state: ignoring case, and 0 when no entry matches.
                    int CountryId = _objOrder.lstCountry.Where(a => string.Equals(a.Name, shipCountry, StringComparison.OrdinalIgnoreCase)).Select(a => a.ID).FirstOrDefault();
                    valid = CheckConditionStateAndCountry(RuleConditionsItem.ConditionType.Code, _ConditionCountries, CountryId);
                    break;
                // Products without the attribute are skipped. The condition holds when at least
                // one product that has the attribute passes, and fails when no product has it.
                case "Attributes":
                    List<bool> valid1 = new List<bool>();
                    foreach (Product CartItem in _objOrder.Products)
                    {
                        ProductAttribute attributepm = CartItem.ProductAttributes.Where(a => a.Id == RuleConditionsItem.AttributeID).FirstOrDefault();
                        string _ConditionValues = RuleConditionsItem.ConditionType.Code;
                        if (attributepm != null)
                            valid1.Add(CheckAttributeConditon(_ConditionValues, attributepm, RuleConditionsItem.Values));
                    }
                    if (valid1.Where(x => x == true).Count() > 0)
                    {
                        valid = true;
                    }
                    else
                    {
                        valid = false;
                    }
                    break;
                default:
                    valid = false;
                    break;
            }
            return valid;
        }
        /// <summary>
        /// Returns true when OrderedCustomerCount is zero or negative, which the Customer First
        /// Order condition reads as a first order.
        /// </summary>
        private bool CheckCustomerOrderStatus(int customerId, Order objOrder)
        {

            if (objOrder.OrderedCustomerCount > 0)
            {
                return false;
            }
            else
                return true;

        }
        /// <summary>
        /// Joins the product categories on ID with the parsed condition IDs; {} is true on any
        /// overlap, and !{} is true on none. Empty entries are dropped before int.Parse, so "3,,5,"
        /// is read as 3 and 5.
        /// </summary>
        private bool CheckCategoryCondion(string compareCondition, List<Category> productCategoryids, string[] conditionCatagoryIds)
        {
            List<Category> catagorys = productCategoryids.ToList();
            List<int> _ConditionproductcategoryIds = Array.ConvertAll(conditionCatagoryIds.Where(x => x != "").ToArray(), s => int.Parse(s)).ToList();
            if (compareCondition == "{}")
            {
                var conditionCategory = catagorys.Join(_ConditionproductcategoryIds,
                n => n.ID, p => p,
                (n, p) => n);

                if (conditionCategory != null && conditionCategory.Count() > 0)
                {
                    return true;
                }
                return false;
            }
            else if (compareCondition == "!{}")
            {
                var conditionCategory = catagorys.Join(_ConditionproductcategoryIds,
                n => n.ID, p => p,
                (n, p) => n);
                if (conditionCategory != null && conditionCategory.Count() > 0)
                {
                    return false;
                }
                return true;

            }
            return false;

        }
        /// <summary>
        /// List form used for cart-wide checks: {} holds when any product's ID appears in the list,
        /// and !{} when none does.
        /// </summary>
        private bool CheckItemNoConditon(string compareCondition, string[] ConditionProductIds, List<Product> ProductIds)
        {
            List<int> _ConditionProductIds = Array.ConvertAll(ConditionProductIds.Where(x => x != "").ToArray(), s => int.Parse(s)).ToList();
            var PID = ProductIds.Join(_ConditionProductIds,
            CP => CP.ID,
            CID => CID,
            (CP, CID) => CP);
            if (compareCondition == "{}")
            {
                if (PID != null && PID.Count() > 0)
                {
                    return true;
                }
                return false;

            }
            else if (compareCondition == "!{}")
            {
                if (PID != null && PID.Count() > 0)
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Operand order matters: for "&gt;" the cart total must exceed the condition amount. With
        /// a condition of 100 and a cart of 120, "&gt;" and "&gt;=" hold, and "&lt;" fails.
        /// </summary>
        private bool CheckPriceInCartCondition(string ConditionCode, decimal PriceAmount, decimal PriceInCart)
        {
            switch (ConditionCode)
            {
                case "==":
                    if (PriceAmount == PriceInCart)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case "!=":
                    if (PriceAmount != PriceInCart)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case ">":
                    if (PriceInCart > PriceAmount)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case ">=":
                    if (PriceInCart >= PriceAmount)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case "<":
                    if (PriceInCart < PriceAmount)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case "<=":
                    if (PriceInCart <= PriceAmount)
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
        }
        /// <summary>
        /// Uses the same operand order as the price check, so "&gt;=" with a condition of 5 holds
        /// for a cart of 5 or more units.
        /// </summary>
        private bool CheckQuantityInCartCondition(string ConditionCode, int ConditionQuantity, int QuantityInCart)
        {
            switch (ConditionCode)
            {
                case "==":
                    if (ConditionQuantity == QuantityInCart)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case "!=":
                    if (ConditionQuantity != QuantityInCart)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case ">":
                    if (QuantityInCart > ConditionQuantity)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case ">=":
                    if (QuantityInCart >= ConditionQuantity)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case "<":
                    if (QuantityInCart < ConditionQuantity)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case "<=":
                    if (QuantityInCart <= ConditionQuantity)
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
        }
        /// <summary>
        /// == and != compare whole postcodes ignoring case. {} means the condition text contains
        /// the shipping postcode, not the other way round. Condition "10001,10002" with postcode
        /// "10002" holds, and so does postcode "1000", because matching is by substring.
        /// </summary>
        private bool CheckConditionPostCode(string ConditionCode, string ConditionPostCode, string shipZip)
        {
            switch (ConditionCode)
            {
                case "==":
                    if (ConditionPostCode.ToLower() == shipZip.ToLower())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case "!=":
                    if (ConditionPostCode.ToLower() != shipZip.ToLower())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case "{}":
                    // An empty shipping postcode never satisfies {} and always satisfies !{}.
                    if (shipZip != "" && ConditionPostCode.ToLower().Contains(shipZip.ToLower()))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case "!{}":
                    if (!(shipZip != "" && ConditionPostCode.ToLower().Contains(shipZip.ToLower())))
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


        }
        /// <summary>
        /// Looks for stateId as text among the condition entries. Entries are not trimmed, so
        /// Values "3, 7" yields " 7", and ID 7 does not match it. An unknown state or country gives
        /// 0, which matches only an entry of "0". Codes other than {} and !{} return false.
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
                    break;
            }
            return false;

        }
        #endregion
    }
}
