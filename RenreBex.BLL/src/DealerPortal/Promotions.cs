/*
 * Connects dealer-portal promotion screens to the data layer through a single
 * DAL.DealerPortal.Promotions instance. Grid methods turn each row of the first returned table
 * into a Website, attach a Promotion or Condition built from that same row, and read the total
 * count from the second table. Save methods first serialize the caller's objects into XML
 * fragments with StringBuilder. They pass those strings to the data layer and rebuild the single
 * returned row into a business object. Most methods return null when Utility.ValidateDataSet
 * rejects the result. GetDealerSalesRulesDetailsbyIDandRuleTypeId instead returns an empty
 * Website.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using RenreBex.DAL;
using RenreBex.BLL;
using RenreBex.BO;
using RenreBex.Common;
using System.Net.Mail;
using System.Security;
using System.Security.Cryptography;

namespace RenreBex.BLL.DealerPortal
{
    public class Promotions
    {
        #region Dealer - Company Sales Rule
        /// <summary>
        /// Each Promotions instance owns its own data-layer object, and every public method here
        /// goes through it, so the business layer holds no other state between calls.
        /// </summary>
        private DAL.DealerPortal.Promotions objManager = new DAL.DealerPortal.Promotions();
        /// <summary>
        /// Get Catalog Price Rules for Dealers
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="ruleTypeId"></param>
        /// <param name="objPage"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>  
        public RenreBex.BO.CustomGrid GetManageDealerCatalogPriceRules(int websiteId, int ruleTypeID, RenreBex.BO.PageingSorting objPage, int userId, string filter)
        {
            // Stays null when the data set fails validation, so callers must handle a null grid as
            // well as a grid with zero rows.
            RenreBex.BO.CustomGrid objCustomGrid = null;
            DataSet ds = objManager.GetManageDealerCatalogPriceRules(websiteId, ruleTypeID, objPage, userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                objCustomGrid = new CustomGrid();
                DataTable dt = ds.Tables[0];
                // The record array has one slot per row of the first table, so a page of 10 rows
                // gives 10 Website objects.
                int Count = dt.Rows.Count;
                BO.DealerPortal.Website[] records = new BO.DealerPortal.Website[Count];
                CDataRow objDataRow = null;
                for (int i = 0; i < Count; i++)
                {
                    objDataRow = new CDataRow(dt.Rows[i]);
                    records[i] = new BO.DealerPortal.Website(objDataRow);
                    // The Website and its Promotion are read from the same row, so the result must
                    // carry both website and promotion columns side by side.
                    records[i].Promotion = new RenreBex.BO.Promotion.Information(objDataRow);
                }

                objCustomGrid.Website = records;

                // The total comes from the first cell of the second table, not from the page rows.
                // For example, a page showing 10 rows can report 57 matching rules for the pager.
                objCustomGrid.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }

            return objCustomGrid;
        }
        /// <summary>
        /// To Get Manage Dealer Shopping Rules
        /// </summary> 
        /// <param name="websiteId"></param>
        /// <param name="ruleTypeId"></param>
        /// <param name="objPage"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RenreBex.BO.CustomGrid GetManageDealerShoppingPriceRules(int websiteId, int ruleTypeID, RenreBex.BO.PageingSorting objPage, int userId, string filter)
        {
            RenreBex.BO.CustomGrid objCustomGrid = null;
            // Follows the same two-table shape as the catalog rule grid: page rows in table 0 and
            // total count in table 1. Only the data-layer call differs.
            DataSet ds = objManager.GetManageDealerShoppingPriceRules(websiteId, ruleTypeID, objPage, userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                objCustomGrid = new CustomGrid();
                DataTable dt = ds.Tables[0];
                int Count = dt.Rows.Count;
                BO.DealerPortal.Website[] records = new BO.DealerPortal.Website[Count];
                CDataRow objDataRow = null;
                for (int i = 0; i < Count; i++)
                {
                    objDataRow = new CDataRow(dt.Rows[i]);
                    records[i] = new BO.DealerPortal.Website(objDataRow);
                    records[i].Promotion = new RenreBex.BO.Promotion.Information(objDataRow);
                }

                objCustomGrid.Website = records;

                objCustomGrid.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }

            return objCustomGrid;
        }
        /// <summary>
        /// To  Update Status given RuleTypeId and RuleID.
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="RuleID"></param>
        /// <param name="RuleTypeId"></param>
        /// <param name="IsActive"></param>
        /// <param name="Userid"></param>
        /// <returns></returns>
        public string UpdateIsactiveStatusByDealerRuleIDandTypeID(int websiteId, int ruleId, int ruleTypeId, bool isActive, int userid)
        {
            // Passes straight through, and the status string is returned exactly as the data layer
            // produces it.
            return objManager.UpdateIsactiveStatusByDealerRuleIDandTypeID(websiteId, ruleId, ruleTypeId, isActive, userid);
        }
        /// <summary>
        /// Delete Rule Detail
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="RuleID"></param>
        /// <param name="RuleTypeId"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public BO.DealerPortal.Website DeleteDealerRuleByIDandTypeID(int websiteId, int ruleId, int ruleTypeId, int userid)
        {
            BO.DealerPortal.Website objWebsite = null;
            // Only the first row of the result is read. Any further rows are ignored, and the
            // method returns null when validation fails.
            DataSet ds = objManager.DeleteDealerRuleByIDandTypeID(websiteId, ruleId, ruleTypeId, userid);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                CDataRow objDataRow = null;
                objDataRow = new CDataRow(dt.Rows[0]);
                objWebsite = new BO.DealerPortal.Website(objDataRow);
                objWebsite.Promotion = new RenreBex.BO.Promotion.Information(objDataRow);
            }
            return objWebsite;

        }
        /// <summary>
        /// Add the Rule Detail
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="RuleID"></param>
        /// <param name="RuleTypeId"></param>
        /// <param name="filter"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public BO.DealerPortal.Website GetDealerSalesRulesDetailsbyIDandRuleTypeId(int websiteId, int ruleId, int ruleTypeId, int userId, string filter)
        {
            // Starts as an empty Website rather than null, so callers get an object even when the
            // data set fails validation. This differs from the other read methods here.
            BO.DealerPortal.Website objWebsite = new BO.DealerPortal.Website();
            DataSet ds = objManager.GetDealerSalesRulesDetailsbyIDandRuleTypeId(websiteId, ruleId, ruleTypeId, userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                CDataRow objDataRow = null;
                objDataRow = new CDataRow(dt.Rows[0]);
                // Website columns are read from row 0 only, while the loop below reads every row,
                // row 0 included, as a customer group.
                objWebsite = new BO.DealerPortal.Website(objDataRow);

                // One group per row: a rule linked to three customer groups comes back as three
                // rows, giving a Website from row 0 and a Groups array of length 3.
                int Count = dt.Rows.Count;
                RenreBex.BO.Groups[] objGroup = new RenreBex.BO.Groups[Count];
                CDataRow objGroupRow = null;
                for (int i = 0; i < Count; i++)
                {
                    objGroupRow = new CDataRow(dt.Rows[i]);
                    objGroup[i] = new RenreBex.BO.Groups(objGroupRow);
                }
                // Relies on the Website constructor having set Promotion. A null Promotion would
                // throw here.
                objWebsite.Promotion.Group = objGroup;
            }

            return objWebsite;

        }
        /// <summary>
        ///Add the Dealer Sales Rule Promotion
        /// </summary>
        /// <param name="ruleTypeId"></param>
        /// <param name="ruleInfo"></param>
        /// <param name="groupInfo"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public BO.DealerPortal.Website SaveAndUpdatedealerSalesRulePromotions(int ruleTypeId, BO.DealerPortal.Website ruleInfo, RenreBex.BO.Groups[] Groups, int userId)
        {
            BO.DealerPortal.Website objWebsite = null;
            // The three XML strings are built before the data call. A null Groups array makes
            // SerializeCustomerGroupToXml throw before anything reaches the database.
            string xmlSalesCatlogdata = SerializeSalesRuleToXml(ruleInfo);
            string xmlCustomerGroup = SerializeCustomerGroupToXml(Groups);
            string xmlSalesRuleActiondata = SerializeSalesRuleActionsToXml(ruleInfo);

            // Rule header, customer groups and action travel together in one data-layer call, so
            // they are saved as one request.
            DataSet ds = objManager.SaveAndUpdatedealerSalesRulePromotions(ruleTypeId, xmlSalesCatlogdata, xmlCustomerGroup, xmlSalesRuleActiondata, userId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                CDataRow objDataRow = null;
                objDataRow = new CDataRow(dt.Rows[0]);
                objWebsite = new BO.DealerPortal.Website(objDataRow);
                // The saved rule is rebuilt from the first returned row, so the caller can read
                // back the identifiers the data layer reports.
                objWebsite.Promotion = new RenreBex.BO.Promotion.Information(objDataRow);
            }
            return objWebsite;
        }
        /// <summary>
        ///To IInsert and  Update 
        /// </summary>
        /// <param name="ruleInfo"></param>
        /// <returns></returns>
        private string SerializeSalesRuleToXml(BO.DealerPortal.Website ruleInfo)
        {
            // Builds a Website element holding one SalesRules element. Text fields go through
            // EscapeXml, while IDs, counts, flags and dates are written with AppendFormat's
            // default formatting and no escaping.
            StringBuilder sbXml = new StringBuilder();
            sbXml.AppendFormat("<Website>");
            sbXml.AppendFormat("<ID>{0}</ID>", ruleInfo.ID);
            sbXml.AppendFormat("<SalesRules>");
            sbXml.AppendFormat("<ID>{0}</ID>", ruleInfo.Promotion.ID);
            // A null name becomes an empty element, because EscapeXml returns null and
            // AppendFormat writes a null argument as an empty string.
            sbXml.AppendFormat("<Name>{0}</Name>", EscapeXml(ruleInfo.Promotion.Name));
            sbXml.AppendFormat("<Description>{0}</Description>", EscapeXml(ruleInfo.Promotion.Description));
            sbXml.AppendFormat("<IsActive>{0}</IsActive>", ruleInfo.Promotion.IsActive);
            sbXml.AppendFormat("<CouponCode>{0}</CouponCode>", EscapeXml(ruleInfo.Promotion.CouponCode));
            sbXml.AppendFormat("<UsesperCoupon>{0}</UsesperCoupon>", ruleInfo.Promotion.UsesPerCoupon);
            sbXml.AppendFormat("<UsesperCustomer>{0}</UsesperCustomer>", ruleInfo.Promotion.UsesPerCustomer);
            // From and To are written in whatever text form AppendFormat produces for them, so the
            // data layer has to parse that form.
            sbXml.AppendFormat("<FromDate>{0}</FromDate>", ruleInfo.Promotion.From);
            sbXml.AppendFormat("<ToDate>{0}</ToDate>", ruleInfo.Promotion.To);
            sbXml.AppendFormat("<OtherCondition>{0}</OtherCondition>", EscapeXml(ruleInfo.Promotion.OtherCondition));
            sbXml.AppendFormat("<OtherConditionValue>{0}</OtherConditionValue>", EscapeXml(ruleInfo.Promotion.OtherConditionValue));
            sbXml.AppendFormat("</SalesRules>");
            sbXml.AppendFormat("</Website>");
            return sbXml.ToString();
        }
        /// <summary>
        /// Escapes a value for use as XML element text.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeXml(object value)
        {
            // Converts the value with Convert.ToString, then lets SecurityElement.Escape replace
            // the characters &, <, >, " and ' with entities. For example, "A&B" becomes "A&amp;B".
            // Null passes through as null.
            return value == null ? null : SecurityElement.Escape(Convert.ToString(value));
        }
        /// <summary>
        /// To Serialize the Selected Customer Groups.
        /// </summary>
        /// <param name="GroupInfo"></param>
        /// <returns></returns>
        private string SerializeCustomerGroupToXml(RenreBex.BO.Groups[] GroupInfo)
        {
            // For groups with IDs 3 and 7 the result is
            // <SelectedGroup><Customer><GroupID>3</GroupID></Customer><Customer><GroupID>7</GroupID></Customer></SelectedGroup>.
            StringBuilder sbXml = new StringBuilder();
            sbXml.AppendFormat("<SelectedGroup>");
            // The array must not be null. An empty array yields only the SelectedGroup wrapper,
            // with no Customer elements.
            for (int i = 0; i < GroupInfo.Length; i++)
            {
                sbXml.AppendFormat("<Customer>");
                sbXml.AppendFormat("<GroupID>{0}</GroupID>", GroupInfo[i].ID);
                sbXml.AppendFormat("</Customer>");
            }
            sbXml.AppendFormat("</SelectedGroup>");
            return sbXml.ToString();
        }
        /// <summary>
        /// To Save the Action Type
        /// </summary>
        /// <param name="actionInfo"></param>
        /// <returns></returns>
        private string SerializeSalesRuleActionsToXml(BO.DealerPortal.Website actionInfo)
        {
            StringBuilder sbXml = new StringBuilder();
            // Returns an empty string when there is no action or no action type. In that case the
            // save call sends "" as the action XML.
            if (actionInfo.Promotion.Action != null && actionInfo.Promotion.Action.ActionType != null)
            {
                sbXml.AppendFormat("<Action>");
                sbXml.AppendFormat("<ID>{0}</ID>", actionInfo.Promotion.Action.ActionType.ID);
                sbXml.AppendFormat("<DiscountValue>{0}</DiscountValue>", actionInfo.Promotion.Action.DiscountAmount);
                // A missing maximum quantity is sent as 0 rather than leaving the element out, so
                // the Action element always has the same children.
                if (actionInfo.Promotion.Action.MaximumQty != null)
                {
                    sbXml.AppendFormat("<MaximumQuantity>{0}</MaximumQuantity>", actionInfo.Promotion.Action.MaximumQty);
                }
                else
                {
                    sbXml.AppendFormat("<MaximumQuantity>{0}</MaximumQuantity>", 0);
                }
                // A missing discount quantity is likewise sent as 0.
                if (actionInfo.Promotion.Action.DiscountQty != null)
                {
                    sbXml.AppendFormat("<DiscountQty>{0}</DiscountQty>", actionInfo.Promotion.Action.DiscountQty);
                }
                else
                {
                    sbXml.AppendFormat("<DiscountQty>{0}</DiscountQty>", 0);
                }
                sbXml.AppendFormat("<StopFurtherRules>{0}</StopFurtherRules>", actionInfo.Promotion.Action.StopRulesProcessing);
                sbXml.AppendFormat("<FreeShip>{0}</FreeShip>", actionInfo.Promotion.Action.FreeShip);
                sbXml.AppendFormat("</Action>");
            }
            return sbXml.ToString();
        }

        #endregion
        #region Dealer  -Company Promotion Condition

        /// <summary>
        /// To Show Dealer Promotion Condition Grid
        /// </summary>
        /// <param name="WebisteId"></param>
        /// <param name="RuleID"></param>
        /// <param name="RuleTypeId"></param>
        /// <param name="objPage"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RenreBex.BO.CustomGrid GetDealerPromotionConditionByRuleIDandTypeID(int WebisteId, int ruleID, int ruleTypeID, RenreBex.BO.PageingSorting objPage, int userId, string filter)
        {
            RenreBex.BO.CustomGrid objCustomGrid = null;
            // Same paging shape as the rule grids, but each row is mapped into a Condition instead
            // of a Promotion.
            DataSet ds = objManager.GetDealerPromotionConditionByRuleIDandTypeID(WebisteId, ruleID, ruleTypeID, objPage, userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                objCustomGrid = new CustomGrid();
                DataTable dt = ds.Tables[0];
                int Count = dt.Rows.Count;
                BO.DealerPortal.Website[] records = new BO.DealerPortal.Website[Count];
                CDataRow objDataRow = null;
                for (int i = 0; i < Count; i++)
                {
                    objDataRow = new CDataRow(dt.Rows[i]);
                    records[i] = new BO.DealerPortal.Website(objDataRow);
                    records[i].Condition = new RenreBex.BO.Promotion.Condition(objDataRow);
                }
                objCustomGrid.Website = records;
                objCustomGrid.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return objCustomGrid;
        }
        /// <summary>
        /// To Get Condition Type By Dealer Promotion ConditionId
        /// </summary>
        /// <param name="promotionId"></param>
        /// <param name="ruleTypeId"></param>
        /// <returns></returns>
        public RenreBex.BO.Promotion.ConditionType[] GetConditionByDealerPromotionCondition(int promotionId, int ruleTypeId)
        {
            // The result is null when validation fails, otherwise an array with one ConditionType
            // per row. Callers can therefore tell "no valid result" apart from an empty array.
            RenreBex.BO.Promotion.ConditionType[] records = null;
            DataSet ds = objManager.GetConditionByDealerPromotionCondition(promotionId, ruleTypeId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int Count = dt.Rows.Count;
                records = new RenreBex.BO.Promotion.ConditionType[Count];
                CDataRow objDataRow = null;
                for (int i = 0; i < Count; i++)
                {
                    objDataRow = new CDataRow(dt.Rows[i]);
                    records[i] = new RenreBex.BO.Promotion.ConditionType(objDataRow);
                }
            }
            return records;

        }
        /// <summary>
        /// To Get Condition Details For Edit
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="ruleId"></param>
        /// <param name="ruleTypeId"></param>
        /// <param name="conditionId"></param>
        /// <param name="userId"></param>
        /// <param name="Filter"></param>
        /// <returns></returns>
        public RenreBex.BO.Promotion.Condition GetEditConditionByDealerPromotionCondition(int websiteId, int ruleId, int ruleTypeId, int conditionId, int userId, string Filter)
        {
            RenreBex.BO.Promotion.Condition objCondition = null;
            // Only the first row is mapped, giving a single Condition for the edit form.
            DataSet ds = objManager.GetEditConditionByDealerPromotionCondition(websiteId, ruleId, ruleTypeId, conditionId, userId, Filter);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                CDataRow objDataRow = null;
                objDataRow = new CDataRow(dt.Rows[0]);
                objCondition = new RenreBex.BO.Promotion.Condition(objDataRow);
            }
            return objCondition;
        }
        /// <summary>
        /// To Add new Dealer Promotion Condition 
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="objCond"></param>
        /// <param name="ruleId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public RenreBex.BO.Promotion.Condition SaveandupdateDealerPromotionConditionbyID(int websiteid, RenreBex.BO.Promotion.Condition objCond, int ruleId, int userId)
        {
            RenreBex.BO.Promotion.Condition objCondition = null;
            // A null condition gives an empty XML string, and that empty string is still passed to
            // the data layer.
            string xml = SerializeSalesConditionToXml(objCond);
            // The saved condition is rebuilt from the first returned row, or the method returns
            // null if validation fails.
            DataSet ds = objManager.SaveandupdateDealerPromotionConditionbyID(websiteid, xml, ruleId, userId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                CDataRow objDataRow = null;
                objDataRow = new CDataRow(dt.Rows[0]);
                objCondition = new RenreBex.BO.Promotion.Condition(objDataRow);
            }

            return objCondition;
        }
        /// <summary>
        /// To Insert and Update Promotions
        /// </summary>
        /// <param name="objCond"></param>
        /// <returns></returns>
        private string SerializeSalesConditionToXml(RenreBex.BO.Promotion.Condition objCond)
        {
            StringBuilder sbXml = new StringBuilder();
            if (objCond != null)
            {
                sbXml.AppendFormat("<PromotionCondition>");
                // IDs are written unescaped, and only the free-text condition value goes through
                // EscapeXml.
                sbXml.AppendFormat("<ID>{0}</ID>", objCond.ID);
                sbXml.AppendFormat("<PromotionID>{0}</PromotionID>", objCond.PromotionID);
                sbXml.AppendFormat("<AttributeID>{0}</AttributeID>", objCond.AttributeID);
                // ConditionType must be set. A null ConditionType throws here, even when the
                // condition itself is not null.
                sbXml.AppendFormat("<ConditionID>{0}</ConditionID>", objCond.ConditionType.ID);
                sbXml.AppendFormat("<ConditionValue>{0}</ConditionValue>", EscapeXml(objCond.Values));
                sbXml.AppendFormat("</PromotionCondition>");
            }
            return sbXml.ToString();
        }
        /// <summary>
        /// To Show Customer Group in Dropdown
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RenreBex.BO.Groups[] GetDealerCustomerGroupDetails(int userId, string filter)
        {
            // Null when validation fails, otherwise one Groups entry per row, for use in the
            // dropdown.
            RenreBex.BO.Groups[] objCustomGroup = null;
            DataSet ds = objManager.GetDealerCustomerGroupDetails(userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt= ds.Tables[0];
                int Count = dt.Rows.Count;
                objCustomGroup = new RenreBex.BO.Groups[Count];
                CDataRow objdatarow = null;
                for (int i = 0; i < Count; i++)
                {
                    objdatarow = new CDataRow(dt.Rows[i]);
                    objCustomGroup[i] = new RenreBex.BO.Groups(objdatarow);

                }
            }
            return objCustomGroup;
        }
        /// <summary>
        /// To Get Condition Field in One Dropdown
        /// </summary>
        /// <param name="ruleTypeID"></param>
        /// <returns></returns>
        public RenreBex.BO.Promotion.Condition[] GetAllDealerPromotionConditionField(int ruleTypeID)
        {
            // Builds one Condition per row to fill the condition-field dropdown for the given rule
            // type.
            RenreBex.BO.Promotion.Condition[] records = null;
            DataSet ds = objManager.GetAllDealerPromotionConditionField(ruleTypeID);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int Count = dt.Rows.Count;
                records = new RenreBex.BO.Promotion.Condition[Count];
                CDataRow objDataRow = null;
                for (int i = 0; i < Count; i++)
                {
                    objDataRow = new CDataRow(dt.Rows[i]);
                    records[i] = new RenreBex.BO.Promotion.Condition(objDataRow);
                }

            }
            return records;
        }
        /// <summary>
        /// To Get Product Search.
        /// </summary>
        /// <param name="typename"></param>
        /// <param name="typeValue"></param>
        /// <param name="searchText"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RenreBex.BO.Product[] GetDealerProductSearchForPromotions(string typename, string typeValue, string searchText, int userId, string filter)
        {
            RenreBex.BO.Product[] prd = null;
            // The query can return several rows for the same product, one per attribute and
            // supplier pairing. The flat array built below is then folded into one Product per ID.
            DataSet ds = objManager.GetDealerProductSearchForPromotions(typename, typeValue, searchText, userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int Count = dt.Rows.Count;               
                CDataRow objdatarow = null;
                prd = new RenreBex.BO.Product[Count];
                for (int i = 0; i < Count; i++)
                {
                    objdatarow = new CDataRow(dt.Rows[i]);
                    prd[i] = new RenreBex.BO.Product(objdatarow);
                    // Each row's attribute and supplier are kept on the flat Product, so the
                    // grouping step can collect them later.
                    prd[i].ProductAttribute = new RenreBex.BO.ProductAttribute(objdatarow);
                    prd[i].Suplier = new RenreBex.BO.Supplier(objdatarow);
                }

                List<RenreBex.BO.Product> records = new List<RenreBex.BO.Product>();
                // Groups the flat rows by product ID. Groups appear in the order each ID is first
                // seen.
                var items = from cat in prd
                            group cat by new { cat.ID } into temp
                            select temp;
                foreach (var item in items)
                {
                    var productGroup = item;
                    // Builds one Product per group, takes ID and ItemNo from the group's first
                    // row, and collects every row's attribute and supplier into lists. For
                    // example, rows with IDs 5, 5 and 9 give two products: product 5 with two
                    // attributes and two suppliers, and product 9 with one of each. Other Product
                    // fields from the rows are not carried over.
                    records.Add((from catgrp in productGroup
                                 select new RenreBex.BO.Product()
                                 {
                                     ID = catgrp.ID,
                                     ItemNo = catgrp.ItemNo,
                                     ProductAttributes = (from obj in productGroup select obj.ProductAttribute).ToList(),
                                     lstSupplier = (from obj in productGroup select obj.Suplier).ToList()
                                 }).FirstOrDefault());
                }

                // Replaces the flat per-row array with the grouped array, so the returned length
                // is the number of distinct product IDs.
                prd = records.ToArray();
            }

            return prd;
        }

        /// <summary>
        /// To Delete Dealer Promotion Condition
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="ruleId"></param>
        /// <param name="ruleTypeId"></param>
        /// <param name="promotionId"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public RenreBex.BO.Promotion.Condition DeleteDealerPromotionConditonByRuleID(int websiteid, int ruleId, int ruleTypeId, int promotionId, int userid)
        {
            RenreBex.BO.Promotion.Condition objCondition = null;
            // Reads the first returned row as the deleted condition, and returns null if
            // validation fails.
            DataSet ds = objManager.DeleteDealerPromotionConditonByRuleID(websiteid, ruleId, ruleTypeId, promotionId, userid);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                CDataRow objDataRow = null;
                objDataRow = new CDataRow(dt.Rows[0]);
                objCondition = new RenreBex.BO.Promotion.Condition(objDataRow);
            }
            return objCondition;
        }
        #endregion
    }
}
