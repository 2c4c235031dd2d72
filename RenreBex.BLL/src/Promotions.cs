/*
 * Business layer for promotion rules. Each public method calls one method of the DAL.Promotions
 * instance in objManager, checks the returned DataSet with Utility.ValidateDataSet, and maps rows
 * of its first table into BO objects through CDataRow. When the check fails, the method returns
 * null. Paged grid methods also read a total count from the first cell of a second table. Save
 * methods go the other way: they turn rule, group, action and condition objects into XML fragments
 * by string building and pass those strings to the DAL. Two list methods merge rows that share an
 * ID into one object holding child lists.
 */
#region Using
using System;
using System.Data;
using System.Linq;
using System.Security;
using System.Text;
using System.Collections.Generic;

using RenreBex.DAL;
using RenreBex.BO;
using RenreBex.Common;
using Promotion = RenreBex.BO.Promotion;

#endregion

namespace RenreBex.BLL
{
    public class Promotions
    {
        /// <summary>
        /// One DAL.Promotions per instance, created with the object and shared by every method;
        /// this class never disposes it.
        /// </summary>
        private DAL.Promotions objManager = new DAL.Promotions();

        /// <summary>
        /// Fills one CustomGrid page of catalog price rules. It creates one Promotion.Information
        /// per row of the first table and takes TotalRecordCount from the first cell of the second
        /// table, so the result set must carry both tables.
        /// </summary>
        public CustomGrid GetManageCatalogPriceRules(int ruleTypeID, PageingSorting objPage, int userId, string filter)
        {
            CustomGrid objModel = null;
            DataSet objDataSet = objManager.GetManageCatalogPriceRules(ruleTypeID, objPage, userId, filter);

            // A failed check returns null rather than an empty grid, so callers must test for
            // null.
            if (Utility.ValidateDataSet(objDataSet))
            {
                objModel = new CustomGrid();

                DataTable objTable = objDataSet.Tables[0];

                int recordCount = objTable.Rows.Count;
                Promotion.Information[] arrInfo = new Promotion.Information[recordCount];
                CDataRow objDataRow = null;

                for (int i = 0; i < recordCount; i++)
                {
                    objDataRow = new CDataRow(objTable.Rows[i]);
                    arrInfo[i] = new Promotion.Information(objDataRow);
                }

                objModel.Promotions = arrInfo;
                // Row 0 of the second table holds the total count for paging, independent of how
                // many rows this page returned.
                objModel.TotalRecordCount = Utility.ToInt(objDataSet.Tables[1].Rows[0][0]);
            }

            return objModel;
        }
        /// <summary>
        /// Same mapping as GetManageCatalogPriceRules, fed by the shopping-rule DAL call instead.
        /// </summary>
        public CustomGrid GetManageShoppingPriceRules(int ruleTypeID, PageingSorting objPage, int userId, string filter)
        {
            CustomGrid objModel = null;
            DataSet objDataSet = objManager.GetManageShoppingPriceRules(ruleTypeID, objPage, userId, filter);

            if (Utility.ValidateDataSet(objDataSet))
            {
                objModel = new CustomGrid();

                DataTable objTable = objDataSet.Tables[0];

                int recordCount = objTable.Rows.Count;
                Promotion.Information[] arrInfo = new Promotion.Information[recordCount];
                CDataRow objDataRow = null;

                for (int i = 0; i < recordCount; i++)
                {
                    objDataRow = new CDataRow(objTable.Rows[i]);
                    arrInfo[i] = new Promotion.Information(objDataRow);
                }

                objModel.Promotions = arrInfo;
                objModel.TotalRecordCount = Utility.ToInt(objDataSet.Tables[1].Rows[0][0]);
            }
            return objModel;
        }

        /// <summary>
        /// Maps every row of the first table to a Groups object. If validation passes with zero
        /// rows the result is an empty array; a failed check gives null.
        /// </summary>
        public Groups[] GetCustomerGroupDetails(int userId, string filter)
        {
            Groups[] objModel = null;
            DataSet objDataSet = objManager.GetCustomerGroupDetails(userId, filter);

            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable objTable = objDataSet.Tables[0];

                int recordCount = objTable.Rows.Count;
                Groups[] objsubModel = new Groups[recordCount];
                CDataRow objDataRow = null;

                for (int i = 0; i < recordCount; i++)
                {
                    objDataRow = new CDataRow(objTable.Rows[i]);
                    objsubModel[i] = new Groups(objDataRow);
                }
                objModel = objsubModel;
            }
            return objModel;
        }
        /// <summary>
        /// Builds three XML fragments (the rule, the selected customer groups and the action) and
        /// sends them to the DAL in one call. The first row of the returned table becomes the
        /// result. ruleInfo and Groups must be non-null because the serializers dereference them.
        /// </summary>
        public Promotion.Information SaveAndUpdateSalesRulePromotions(int ruleTypeId, Promotion.Information ruleInfo, Groups[] Groups, int userId)
        {
            Promotion.Information objModel = null;

            // Holds the <SalesRules> fragment, which is passed to the DAL ahead of the group
            // fragment.
            string groupsInfoInXml = SerializeSalesRuleToXml(ruleInfo);
            string groupInfoInXml = SerializeCustomerGroupToXml(Groups);

            // Empty string when the rule has no Action or no ActionType.
            string actionInfoInXml = SerializeSalesRuleActionsToXml(ruleInfo);

            DataSet objDataSet = objManager.SaveAndUpdateSalesRulePromotions(ruleTypeId, groupsInfoInXml, groupInfoInXml, actionInfoInXml, userId);

            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable objTable = objDataSet.Tables[0];
                CDataRow objDataRow = null;
                objDataRow = new CDataRow(objTable.Rows[0]);
                objModel = new Promotion.Information(objDataRow);
            }
            return objModel;
        }

        /// <summary>
        /// Writes one &lt;Action&gt; element with the action type ID and the discount, quantity,
        /// stop and free-ship values. AppendFormat is called without a format provider, so numbers
        /// follow the current culture. When Action or ActionType is null nothing is written and an
        /// empty string is returned.
        /// </summary>
        private string SerializeSalesRuleActionsToXml(Promotion.Information actionInfo)
        {
            StringBuilder sbUserXml = new StringBuilder();
            if (actionInfo.Action != null && actionInfo.Action.ActionType != null)
            {
                sbUserXml.AppendFormat("<Action>");
                sbUserXml.AppendFormat("<ID>{0}</ID>", actionInfo.Action.ActionType.ID);
                sbUserXml.AppendFormat("<DiscountValue>{0}</DiscountValue>", actionInfo.Action.DiscountAmount);
                sbUserXml.AppendFormat("<MaximumQuantity>{0}</MaximumQuantity>", actionInfo.Action.MaximumQty);
                sbUserXml.AppendFormat("<DiscountQty>{0}</DiscountQty>", actionInfo.Action.DiscountQty);
                sbUserXml.AppendFormat("<StopFurtherRules>{0}</StopFurtherRules>", actionInfo.Action.StopRulesProcessing);
                sbUserXml.AppendFormat("<FreeShip>{0}</FreeShip>", actionInfo.Action.FreeShip);
                sbUserXml.AppendFormat("</Action>");
            }
            return sbUserXml.ToString();
        }
        /// <summary>
        /// Wraps one &lt;Customer&gt;&lt;GroupID&gt; element per group inside
        /// &lt;SelectedGroup&gt;. For example, IDs 3 and 8 give
        /// &lt;SelectedGroup&gt;&lt;Customer&gt;&lt;GroupID&gt;3&lt;/GroupID&gt;&lt;/Customer&gt;&lt;Customer&gt;&lt;GroupID&gt;8&lt;/GroupID&gt;&lt;/Customer&gt;&lt;/SelectedGroup&gt;.
        /// An empty array gives just the outer element, while a null array throws on Length.
        /// </summary>
        private string SerializeCustomerGroupToXml(Groups[] GroupInfo)
        {
            StringBuilder sbUserXml = new StringBuilder();
            sbUserXml.AppendFormat("<SelectedGroup>");
            for (int i = 0; i < GroupInfo.Length; i++)
            {
                sbUserXml.AppendFormat("<Customer>");
                sbUserXml.AppendFormat("<GroupID>{0}</GroupID>", GroupInfo[i].ID);
                sbUserXml.AppendFormat("</Customer>");
            }
            sbUserXml.AppendFormat("</SelectedGroup>");
            return sbUserXml.ToString();
        }
        /// <summary>
        /// Flattens the rule's scalar fields into one &lt;SalesRules&gt; element. Free-text fields
        /// pass through EscapeXml so characters such as &amp; or &lt; cannot break the markup; Name
        /// goes through Utility.HtmlEncoderReplace instead. A null text field becomes an empty
        /// element because AppendFormat writes null arguments as nothing.
        /// </summary>
        private string SerializeSalesRuleToXml(Promotion.Information ruleInfo)
        {
            StringBuilder sbUserXml = new StringBuilder();
            sbUserXml.AppendFormat("<SalesRules>");
            sbUserXml.AppendFormat("<ID>{0}</ID>", ruleInfo.ID);
            sbUserXml.AppendFormat("<Name>{0}</Name>", Utility.HtmlEncoderReplace(ruleInfo.Name));
            sbUserXml.AppendFormat("<Description>{0}</Description>", EscapeXml(ruleInfo.Description));
            sbUserXml.AppendFormat("<IsActive>{0}</IsActive>", ruleInfo.IsActive);
            sbUserXml.AppendFormat("<CouponCode>{0}</CouponCode>", EscapeXml(ruleInfo.CouponCode));
            sbUserXml.AppendFormat("<UsesperCoupon>{0}</UsesperCoupon>", ruleInfo.UsesPerCoupon);
            sbUserXml.AppendFormat("<UsesperCustomer>{0}</UsesperCustomer>", ruleInfo.UsesPerCustomer);
            // From and To are written with their ToString under the current culture, so the text
            // the DAL receives depends on the type and culture.
            sbUserXml.AppendFormat("<FromDate>{0}</FromDate>", ruleInfo.From);
            sbUserXml.AppendFormat("<ToDate>{0}</ToDate>", ruleInfo.To);
            sbUserXml.AppendFormat("<OtherCondition>{0}</OtherCondition>", EscapeXml(ruleInfo.OtherCondition));
            sbUserXml.AppendFormat("<OtherConditionValue>{0}</OtherConditionValue>", EscapeXml(ruleInfo.OtherConditionValue));
            sbUserXml.AppendFormat("</SalesRules>");
            return sbUserXml.ToString();
        }

        /// <summary>
        /// Returns null for null input. Otherwise it calls ToString and replaces &lt;, &gt;, &amp;,
        /// " and ' with XML entities, so "A&amp;B" becomes "A&amp;amp;B".
        /// </summary>
        private static string EscapeXml(object value)
        {
            return value == null ? null : SecurityElement.Escape(value.ToString());
        }

        /// <summary>
        /// Rule fields come from the first row only. Every row, the first included, also becomes
        /// one Groups entry, so three returned rows give a Group array of length three.
        /// </summary>
        public Promotion.Information GetSalesRulesDetailsbyIDandRuleTypeId(int ruleId, int ruleTypeId, int userId, string filter)
        {
            Promotion.Information objModel = null;
            DataSet objDataSet = objManager.GetSalesRulesDetailsbyIDandRuleTypeId(ruleId, ruleTypeId, userId, filter);

            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable objTable = objDataSet.Tables[0];
                CDataRow objDataRow = null;
                objDataRow = new CDataRow(objTable.Rows[0]);
                objModel = new Promotion.Information(objDataRow);

                int recordCount = objTable.Rows.Count;
                Groups[] subModel = new Groups[recordCount];
                CDataRow subObjDataRow = null;
                for (int i = 0; i < recordCount; i++)
                {
                    subObjDataRow = new CDataRow(objTable.Rows[i]);
                    subModel[i] = new Groups(subObjDataRow);
                }
                objModel.Group = subModel;
            }
            return objModel;
        }
        /// <summary>
        /// Uses the same DAL call as GetSalesRulesDetailsbyIDandRuleTypeId, but rows may belong to
        /// several rules. Each row becomes a rule plus its CustomerGroup, and the rows are then
        /// merged by ID.
        /// </summary>
        public Promotion.Information[] GetAllSalesRulesDetailsbyIDandRuleTypeId(int ruleId, int ruleTypeId, int userId, string filter)
        {
            Promotion.Information[] objModel = null;
            DataSet objDataSet = objManager.GetSalesRulesDetailsbyIDandRuleTypeId(ruleId, ruleTypeId, userId, filter);

            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable objTable = objDataSet.Tables[0];
                int recordCount = objTable.Rows.Count;
                objModel = new Promotion.Information[recordCount];
                CDataRow subObjDataRow = null;
                for (int i = 0; i < recordCount; i++)
                {
                    subObjDataRow = new CDataRow(objTable.Rows[i]);
                    objModel[i] = new Promotion.Information(subObjDataRow);
                    // The group read from this row is kept on the row object so the merge below
                    // can gather it.
                    objModel[i].CustomerGroup = new Groups(subObjDataRow);
                }
               
                var joinedList = new List<Promotion.Information>();
                
                // GroupBy keeps the order in which IDs first appear, and the anonymous key
                // compares by value. Example: rows (ID 5, group A), (ID 5, group B), (ID 7, group
                // C) give two results, rule 5 with lstGroup [A, B] and rule 7 with [C]. Scalar
                // fields come from each group's first row through FirstOrDefault. Fields outside
                // the initializer, such as CustomerGroup, Group and Action, are not copied.
                foreach (var subGroup in objModel.GroupBy(x=>new {x.ID}))
                {
                    joinedList.Add(subGroup.Select(x => new Promotion.Information
                    {
                        ID = x.ID,
                        Name = x.Name,
                        Description = x.Description,
                        IsActive = x.IsActive,
                        IsCouponAvailable = x.IsCouponAvailable,
                        UsesPerCoupon = x.UsesPerCoupon,
                        UsesPerCustomer = x.UsesPerCustomer,
                        CouponCode = x.CouponCode,
                        From = x.From,
                        To = x.To,
                        OtherCondition= x.OtherCondition,
                        OtherConditionValue= x.OtherConditionValue,
                        Priority= x.Priority,

                        lstGroup = subGroup.Select(y => y.CustomerGroup).ToList(),
                    }).FirstOrDefault());

                }
                // Replaces the per-row array with one entry per distinct rule ID.
                objModel = joinedList.ToArray();

              
            }
            return objModel;
        }

        /// <summary>
        /// Maps each row of the first table to an ActionType for the given rule type; returns null
        /// on a failed check.
        /// </summary>
        public Promotion.ActionType[] GetAllActionType(int ruleTypeId)
        {
            Promotion.ActionType[] objModel = null;
            DataSet objDataSet = objManager.GetAllActionType(ruleTypeId);

            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable objTable = objDataSet.Tables[0];

                int recordCount = objTable.Rows.Count;
                Promotion.ActionType[] objsubModel = new Promotion.ActionType[recordCount];
                CDataRow objDataRow = null;

                for (int i = 0; i < recordCount; i++)
                {
                    objDataRow = new CDataRow(objTable.Rows[i]);
                    objsubModel[i] = new Promotion.ActionType(objDataRow);
                }
                objModel = objsubModel;
            }
            return objModel;
        }
        /// <summary>
        /// Sends the new active flag to the DAL and builds the result from the first returned row.
        /// </summary>
        public Promotion.Information UpdateIsactiveStatusByIDandTypeID(int ruleId, int ruleTypeId, bool isActive, int userid)
        {
            Promotion.Information objModel = null;
            DataSet objDataSet = objManager.UpdateIsactiveStatusByIDandTypeID(ruleId, ruleTypeId, isActive, userid);
            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable objTable = objDataSet.Tables[0];
                CDataRow objDataRow = null;
                objDataRow = new CDataRow(objTable.Rows[0]);
                objModel = new Promotion.Information(objDataRow);
            }
            return objModel;
        }
        public Promotion.Information DeleteRuleByIDandTypeID(int ruleId, int ruleTypeId, int userid)
        {
            Promotion.Information objModel = null;
            DataSet objDataSet = objManager.GetSalesRulesDetailsbyIDandRuleTypeId(ruleId, ruleTypeId, userid);
            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable objTable = objDataSet.Tables[0];
                CDataRow objDataRow = null;
                objDataRow = new CDataRow(objTable.Rows[0]);
                objModel = new Promotion.Information(objDataRow);
            }
            return objModel;
        }
        /// <summary>
        /// Paged list of the conditions for one rule, built like the price-rule grids. The rows go
        /// into CustomGrid.Condition and the count again comes from the second table.
        /// </summary>
        public CustomGrid GetPromotionConditionByRuleIDandTypeID(int ruleID, int ruleTypeID, PageingSorting objPage, int userId, String filter)
        {
            CustomGrid objModel = null;
            DataSet objDataSet = objManager.GetPromotionConditionByRuleIDandTypeID(ruleID, ruleTypeID, objPage, userId, filter);

            if (Utility.ValidateDataSet(objDataSet))
            {
                objModel = new CustomGrid();
                DataTable objTable = objDataSet.Tables[0];
                int recordCount = objTable.Rows.Count;
                Promotion.Condition[] arrDomain = new Promotion.Condition[recordCount];
                CDataRow objDataRow = null;

                for (int i = 0; i < recordCount; i++)
                {
                    objDataRow = new CDataRow(objTable.Rows[i]);
                    arrDomain[i] = new Promotion.Condition(objDataRow);
                }
                objModel.Condition = arrDomain;
                objModel.TotalRecordCount = Utility.ToInt(objDataSet.Tables[1].Rows[0][0]);
            }
            return objModel;
        }

        /// <summary>
        /// Maps each row to a Condition describing a field available for this rule type.
        /// </summary>
        public Promotion.Condition[] GetAllPromotionConditionField(int ruleTypeID)
        {
            Promotion.Condition[] objModel = null;
            DataSet objDataSet = objManager.GetAllPromotionConditionField(ruleTypeID);

            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable objTable = objDataSet.Tables[0];

                int recordCount = objTable.Rows.Count;
                Promotion.Condition[] objsubModel = new Promotion.Condition[recordCount];
                CDataRow objDataRow = null;

                for (int i = 0; i < recordCount; i++)
                {
                    objDataRow = new CDataRow(objTable.Rows[i]);
                    objsubModel[i] = new Promotion.Condition(objDataRow);
                }
                objModel = objsubModel;
            }
            return objModel;
        }
        /// <summary>
        /// Maps each row to a ConditionType for the given promotion and rule type.
        /// </summary>
        public Promotion.ConditionType[] GetConditionByPromotionCondition(int promotionId, int ruleTypeId)
        {
            Promotion.ConditionType[] objModel = null;
            DataSet objDataSet = objManager.GetConditionByPromotionCondition(promotionId, ruleTypeId);

            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable objTable = objDataSet.Tables[0];

                int recordCount = objTable.Rows.Count;
                Promotion.ConditionType[] objsubModel = new Promotion.ConditionType[recordCount];
                CDataRow objDataRow = null;

                for (int i = 0; i < recordCount; i++)
                {
                    objDataRow = new CDataRow(objTable.Rows[i]);
                    objsubModel[i] = new Promotion.ConditionType(objDataRow);
                }
                objModel = objsubModel;
            }
            return objModel;
        }
        /// <summary>
        /// After the DAL delete, returns the first returned row as a Condition, or null if
        /// validation fails.
        /// </summary>
        public Promotion.Condition DeletePromotionConditonByRuleID(int ruleId, int ruleTypeId, int promotionId, int userid)
        {
            Promotion.Condition objModel = null;
            DataSet objDataSet = objManager.DeletePromotionConditonByRuleID(ruleId, ruleTypeId, promotionId, userid);
            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable objTable = objDataSet.Tables[0];
                CDataRow objDataRow = null;
                objDataRow = new CDataRow(objTable.Rows[0]);
                objModel = new Promotion.Condition(objDataRow);
            }
            return objModel;
        }

        /// <summary>
        /// Serializes the condition, saves it under ruleId through the DAL and returns the first
        /// result row as a Condition. A null objCond sends an empty string.
        /// </summary>
        public Promotion.Condition SaveandupdatePromotionConditionbyID(Promotion.Condition objCond, int ruleId, int userId)
        {
            Promotion.Condition objModel = null;
            string ConditionXML = SerializeSalesConditionToXml(objCond);
            DataSet dataSet = objManager.SaveandupdatePromotionConditionbyID(ConditionXML, ruleId, userId);

            if (Utility.ValidateDataSet(dataSet))
            {
                DataTable objTable = dataSet.Tables[0];
                CDataRow objDataRow = null;
                objDataRow = new CDataRow(objTable.Rows[0]);
                objModel = new Promotion.Condition(objDataRow);
            }
            return objModel;
        }
        /// <summary>
        /// Writes one &lt;PromotionCondition&gt; element holding the IDs and the escaped value.
        /// ConditionType must be set whenever objCond is non-null, because its ID is read without a
        /// check.
        /// </summary>
        private string SerializeSalesConditionToXml(Promotion.Condition objCond)
        {
            StringBuilder sbUserXml = new StringBuilder();
            if (objCond != null)
            {
                sbUserXml.AppendFormat("<PromotionCondition>");
                sbUserXml.AppendFormat("<ID>{0}</ID>", objCond.ID);
                sbUserXml.AppendFormat("<PromotionID>{0}</PromotionID>", objCond.PromotionID);
                sbUserXml.AppendFormat("<AttributeID>{0}</AttributeID>", objCond.AttributeID);
                sbUserXml.AppendFormat("<ConditionID>{0}</ConditionID>", objCond.ConditionType.ID);
                // Values goes through EscapeXml, so a value such as x<y arrives as x&lt;y.
                sbUserXml.AppendFormat("<ConditionValue>{0}</ConditionValue>", EscapeXml(objCond.Values));
                sbUserXml.AppendFormat("</PromotionCondition>");
            }
            return sbUserXml.ToString();
        }

        /// <summary>
        /// Loads one condition for editing from the first row of the first table.
        /// </summary>
        public Promotion.Condition GetEditConditionByPromotionCondition(int ruleId, int ruleTypeId, int conditionId, int userId, string Filter)
        {
            Promotion.Condition objModel = null;
            DataSet objDataSet = objManager.GetEditConditionByPromotionCondition(ruleId, ruleTypeId, conditionId, userId, Filter);

            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable objTable = objDataSet.Tables[0];
                CDataRow objDataRow = null;
                objDataRow = new CDataRow(objTable.Rows[0]);
                objModel = new Promotion.Condition(objDataRow);
            }
            return objModel;
        }

        /// <summary>
        /// Searches products and merges rows by product ID, with each row contributing one
        /// ProductAttribute and one Supplier. Each merged product copies only ID and ItemNo plus
        /// the gathered lists. For example, three rows for product 12 yield one product with three
        /// ProductAttributes and three lstSupplier entries, one per row even if the supplier
        /// repeats.
        /// </summary>
        public BO.Product[] GetProductSearchForPromotions(String typename,String typeValue, String searchText, int userId, String filter)
        {
            BO.Product[] objModel = null;
            DataSet objDataSet = objManager.GetProductSearchForPromotions(typename, typeValue, searchText, userId, filter);
            if (Utility.ValidateDataSet(objDataSet))
            {
                DataTable objTable = objDataSet.Tables[0];
                int recordCount = objTable.Rows.Count;
                CDataRow objDataRow = null;
                objModel = new BO.Product[recordCount];
                for (int i = 0; i < recordCount; i++)
                {
                    objDataRow = new CDataRow(objTable.Rows[i]);
                    objModel[i] = new BO.Product(objDataRow);
                    objModel[i].ProductAttribute = new ProductAttribute(objDataRow);
                    objModel[i].Suplier = new BO.Supplier(objDataRow);
                }
                var joinedList = new List<BO.Product>();
                foreach (var subGroup in objModel.GroupBy(x => new { x.ID}))
                {
                    joinedList.Add(subGroup.Select(x => new BO.Product
                    {
                        ID= x.ID,
                        ItemNo= x.ItemNo,
                        ProductAttributes = subGroup.Select(y => y.ProductAttribute).ToList(),
                        lstSupplier = subGroup.Select(y => y.Suplier).ToList(),

                    }).FirstOrDefault());

                }
                objModel = joinedList.ToArray();
            }
            return objModel;
        }
    }
}
