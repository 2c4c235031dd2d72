/*
 * Loads saved report definitions and the lookup data that a report editor needs, using the shared
 * `_entities` data context throughout. The three list loaders and the edit-rights check first
 * resolve the caller's visible user IDs and group from the user ID and access filter. `LoadReport`
 * combines four pieces into one `ReportTuple`: the stored settings from `GetReport`, a category
 * tree with the saved categories marked from `GetActiveCategoryTree`, a combined attribute list
 * from `GetAvailableAttributes`, and all templates. The category tree is built recursively, one
 * query per category level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreBex.BO.Output;
using RenreBex.Common;
using System.Data;



namespace RenreBex.BLL.Output
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Resolves the caller's scope before listing: the user IDs they may see, from
        /// `GetUserPermission` with the access filter, and their own group ID. Both are handed with
        /// the filter to `GetAllReports`, which produces the list.
        /// </summary>
        public List<RenreBex.BO.Output.AllReports> LoadAllReports(int ReportType, int type, int UserID, string Filter)
        {
            List<int> lstUsers = GetUserPermission(UserID, Filter);
            int GroupId = GetUserGroup(UserID);

            return GetAllReports(ReportType, type, lstUsers, GroupId, Filter);
        }

        /// <summary>
        /// Same permission and group resolution as `LoadAllReports`, delegated to
        /// `GetScheduledReports`.
        /// </summary>
        public List<RenreBex.BO.Output.ScheduledReports> LoadScheduledReports(int ReportType, int type, int UserID, string Filter)
        {
            List<int> lstUsers = GetUserPermission(UserID, Filter);
            int GroupId = GetUserGroup(UserID);

            return GetScheduledReports(ReportType, type, lstUsers, GroupId, Filter);
        }

        /// <summary>
        /// Same permission and group resolution, delegated to `GetReportsForDashboard` without a
        /// report type.
        /// </summary>
        public List<RenreBex.BO.Output.AllReports> LoadReportsForDashboard(int type, int UserID, string Filter)
        {
            List<int> lstUsers = GetUserPermission(UserID, Filter);
            int GroupId = GetUserGroup(UserID);

            return GetReportsForDashboard(type, lstUsers, GroupId, Filter);
        }

        public bool HasRightstoEditReport(long reportId, int UserID, string Filter)
        {
            // Stays 0 when the filter has fewer than three characters. Zero matches none of the
            // branches below, so the method then returns false.
            int iEdit = 0;
            char[] cFilter = Filter.ToCharArray();
            if (Utility.IsNotNullObject(cFilter) && cFilter.Length > 2)
            {
                // The second character of the filter is read as a digit. For example, filter "153"
                // gives iEdit 5.
                iEdit = Utility.ToInt(Utility.ToString(cFilter[1]));
            }
            int GroupId = GetUserGroup(UserID);
            List<int> lstUsers = GetUserPermission(UserID, Filter);


            // `AsEnumerable` makes the join and the filtering run in memory over the report
            // settings. The result is a bool chosen by the creator's group, and the group 1 or 2
            // test is checked first, even for callers in that same group. For digits 0–7 the
            // branches act as bit flags. Value 2 allows reports by group 1 or 2 creators, value 1
            // allows reports by same-group creators, and value 4 allows all others. For example,
            // iEdit 5 allows a same-group report but not one created in group 1.
            var data = (from report in _entities.ReportSettings.AsEnumerable()
                        join user in _entities.Users
                        on report.CreatedBy equals user.ID
                        select new { report, user }).Where(a => a.report.ID == reportId && a.report.IsActive == true && lstUsers.Contains(a.report.CreatedBy)).Select(a => a.user.GroupID == 1 || a.user.GroupID == 2 ? (iEdit == 2 || iEdit == 3 || iEdit == 6 || iEdit == 7) : a.user.GroupID == GroupId ? (iEdit == 1 || iEdit == 3 || iEdit == 5 || iEdit == 7) : iEdit >= 4).FirstOrDefault();

            // `FirstOrDefault` on a bool sequence yields false when no row matches. That happens
            // when the report is missing or inactive, or its creator is not in lstUsers, so false
            // is returned then.
            if (Utility.IsNotNullObject(data))
            {
                return data;
            }
            return false;
        }

        public ReportTuple LoadReport(long ReportID, int userID, string filter)
        {
            ReportSetting objReport = GetReport(ReportID);
            ReportTuple tReport = new ReportTuple();

            tReport.ReportSetting = objReport;
            // A tree is built only for a found report with a positive ID, otherwise it is null.
            // Categories holds a comma-separated list of selected IDs: "4,9" marks categories 4
            // and 9, and an empty value marks none. The tree starts from category 0 and loads
            // every level.
            tReport.ListCategoryTree = objReport != null && objReport.ID > 0 ? GetActiveCategoryTree((int)Enums.Mode.Product, objReport.HierarchyId, 0, userID, filter, Utility.IsNotNullString(objReport.Categories) ? objReport.Categories.Split(',') : new string[0], true).ToList() : null;
            // For a missing or unsaved report, isLoad is false and catalog 0 is used. A saved
            // report passes its own CatalogId.
            tReport.ListAttributeDetails = GetAvailableAttributes(userID, filter, objReport == null || objReport.ID <= 0 ? false : true, objReport != null && objReport.ID > 0 ? Utility.ToInt(objReport.CatalogId) : 0);
            tReport.ListTemplateSetting = GetAllTemplates();

            return tReport;
        }

        public ReportSetting GetReport(long ReportID)
        {
            // Stays null when the ID fails the number check or no active row has that ID.
            ReportSetting objReport = null;
            if (Utility.IsNotNullNumber(ReportID))
            {
                var data = _entities.ReportSettings.Where(rs => rs.ID == ReportID && rs.IsActive == true).FirstOrDefault();
                // The scalar columns below are copied one by one, so a new column must be added
                // here to reach callers. Of the child records, only the first active scheduler and
                // the first active email setting are kept. Every active filter, custom attribute
                // and sorting is kept as a list.
                if (Utility.IsNotNullObject(data))
                {
                    objReport = new RenreBex.BO.Output.ReportSetting();
                    objReport.ID = data.ID;
                    objReport.ReportType = data.ReportType;
                    objReport.TypeId = data.TypeId;
                    objReport.CustomerId = data.CustomerId;
                    objReport.CustomerName = data.CustomerName;
                    objReport.CompanyId = data.CompanyId;
                    objReport.CompanyName = data.CompanyName;
                    objReport.LocationId = data.LocationId;
                    objReport.LocationName = data.LocationName;
                    objReport.ShippAddr1 = data.ShippAddr1;
                    objReport.ShippAddr2 = data.ShippAddr2;
                    objReport.ItemRangeFrom = data.ItemRangeFrom;
                    objReport.ItemRangeTo = data.ItemRangeTo;
                    objReport.ProductGrpId = data.ProductGrpId;
                    objReport.ProductGrpName = data.ProductGrpName;
                    objReport.DiscountGrpId = data.DiscountGrpId;
                    objReport.DiscountGrpName = data.DiscountGrpName;
                    objReport.SupplierId = data.SupplierId;
                    objReport.SupplierName = data.SupplierName;
                    objReport.PurchaseDiscountGrp = data.PurchaseDiscountGrp;
                    objReport.IsShowInstock = data.IsShowInstock;
                    objReport.CatalogId = data.CatalogId;
                    objReport.HierarchyId = data.HierarchyId;
                    objReport.Categories = data.Categories;
                    objReport.IsUseProductLayoutSetup = data.IsUseProductLayoutSetup;
                    objReport.Attributes = data.Attributes;
                    objReport.HasCoverPage = data.HasCoverPage;
                    objReport.HasTOC = data.HasTOC;
                    objReport.HasIndex = data.HasIndex;
                    objReport.FlowType = data.FlowType;
                    objReport.Template = data.Template;
                    objReport.GenerateOption = data.GenerateOption;
                    objReport.OutputFileName = data.OutputFileName;
                    objReport.ReportName = data.ReportName;
                    objReport.HeaderLeft = data.HeaderLeft;
                    objReport.HeaderRight = data.HeaderRight;
                    objReport.AttributeOrder = data.AttributeOrder;
                    objReport.ImagePath = data.ImagePath;
                    objReport.CPHeaderText = data.CPHeaderText;
                    objReport.CPHeaderImage = data.CPHeaderImage;
                    objReport.CPFooterImage = data.CPFooterImage;
                    objReport.ProductLayout = data.ProductLayout;
                    objReport.IsShowCustomer = data.IsShowCustomer;
                    objReport.WithoutCatalogItemNo = data.WithoutCatalogItemNo;
                    objReport.ProdImagePath = data.ProdImagePath;
                    objReport.AttributesMerge = data.AttributesMerge;
                    objReport.ProductGrouping = data.ProductGrouping;
                    objReport.OutputType = data.OutputType;
                    objReport.ProductClass = data.ProductClass;
                    objReport.IsShowStockable = data.IsShowStockable;
                    objReport.IsEnableCartLink = data.IsEnableCartLink;
                    objReport.CartLink = data.CartLink;
                    objReport.IsExcludeDuplicate = data.IsExcludeDuplicate;

                    //SCHEDULER
                    objReport.Scheduler = data.ScheduledReports.Where(sr => sr.IsActive == true).Select(sr => new RenreBex.BO.Output.ScheduledReport() { ID = sr.ID, ReportId = sr.ReportId, Phase = sr.Phase, Date = sr.Date.ToString(), Time = sr.Time.ToString(), Day = sr.Day, Month = sr.Month }).FirstOrDefault();

                    //EMAIL
                    objReport.EmailSetting = data.EmailSettings.Where(es => es.IsActive == true).Select(es => new RenreBex.BO.Output.EmailSetting() { ID = es.ID, ReportId = es.ReportId, From = es.From, To = es.To, CC = es.CC, BCC = es.BCC, Subject = es.Subject, Body = es.Body }).FirstOrDefault();

                    //FILTER
                    objReport.AdvanceFilter = data.AdvanceFilters.Where(af => af.IsActive == true).Select(af => new RenreBex.BO.Output.AdvanceFilter() { ID = af.ID, ReportId = af.ReportId, Left = af.Left, Operator = af.Operator, Right = af.Right, IsRightCustom = af.IsRightCustom }).ToList();

                    //CUSTOM ATTRUSES
                    objReport.CustomAttribute = data.CustomAttributes.Where(ca => ca.IsActive == true).Select(ca => new RenreBex.BO.Output.CustomAttribute() { ID = ca.ID, ReportId = ca.ReportId, Name = ca.Name, Left = ca.Left, Operator = ca.Operator, Right = ca.Right, IsLeftCustom = ca.IsLeftCustom, IsRightCustom = ca.IsRightCustom, Prefix = ca.Prefix, Suffix = ca.Suffix }).ToList();

                    //SORTING
                    objReport.AdvanceSorting = data.AdvanceSortings.Where(asort => asort.IsActive == true).Select(asort => new RenreBex.BO.Output.AdvanceSorting() { ID = asort.ID, ReportId = asort.ReportId, Column = asort.Column, Direction = asort.Direction }).ToList();
                }
            }
            // Null means no active report was found.
            return objReport;
        }

        /// <summary>
        /// GET ACTIVE CATEGORY TREE DETAILS 
        /// </summary>
        /// <param name="ModuleID">MODULE ID(Product=2)</param>
        /// <param name="CategoryId">CategoryId is nullable if null it will return parent category details, else return child category details</param>
        /// <param name="userId">Current LoggedIn UserID</param>
        /// <param name="filter">ACCESS FILTER ID OF CURRENT USER</param>
        /// <param name="isLoadAll">LOAD SUB CATEGORIES RECURSIVELY</param>
        /// <returns>LIST OF ACTIVE CATEGORIES</returns>
        public IEnumerable<CategoryTree> GetActiveCategoryTree(int ModuleID, int? hierarchyId, int? CategoryId, int userId, string filter, string[] SelectedCategoryIds, bool isLoadAll)
        {
            // `ToList` runs the category query once for this level, but the `Select` stays
            // deferred. Each enumeration of result therefore builds new `CategoryTree` objects and
            // makes new recursive calls. With isLoadAll, every SubCategoryTree is itself a
            // deferred sequence that queries that category's children, and it ends at categories
            // with no rows. Selection compares the ID as text, so "12" matches ID 12 but " 12"
            // does not.
            var result = _entities.GetActiveCategoryByParentId(ModuleID, hierarchyId, CategoryId, userId, filter).ToList()
                        .Select(c => new CategoryTree
                        {
                            CategoryId = c.ID,
                            CategoryName = c.Name,
                            ParentCategoryId = c.ParentCategoryID,
                            IsSelected = SelectedCategoryIds.Contains(c.ID.ToString()),
                            SubCategoryTree = isLoadAll ? GetActiveCategoryTree(ModuleID, hierarchyId, c.ID, userId, filter, SelectedCategoryIds, isLoadAll) : null,
                            SubCatCount = c.SubCategoryCount
                        });

            // Only the top level is materialised by callers that call `ToList`. Sub-levels query
            // the database when they are enumerated.
            return result;
        }

        /// <summary>
        /// FETCH AVAILABLE ATTRIBUTES, PRODUCT CLASSES, CATALOGS AND HIERARCHIES
        /// </summary>
        /// <param name="catalogId">SELECTED CATALOG ID </param>
        /// <returns>LIST OF AVAILABLE ATTRIBUTES</returns>
        public List<AttributeDetails> GetAvailableAttributes(int userID, string filter, bool isLoad, int catalogId)
        {
            // The base attribute set, taken from the scope query.
            List<AttributeDetails> availableAttributes = _entities.GetAttributeByScopeModuleId(2)
                                                           .Select(c => new AttributeDetails
                                                           {
                                                               AttributeID = c.AttributeID,
                                                               AttributeName = c.AttributeName,
                                                               AttributeType = c.AttributeType

                                                           }).ToList();

            // Active report-level attributes are identified by code rather than by ID.
            List<AttributeDetails> reSelectedAttributes = _entities.ReportAttributes
                                                          .Where(ra => ra.IsActive == true)
                                                          .Select(ra => new AttributeDetails { AttributeCode = ra.Code, AttributeName = ra.Name, AttributeType = ra.Type }).ToList();

            // Product classes are mixed into the same list and told apart by the "*$PC$*" type
            // marker.
            List<AttributeDetails> productClass = _entities.GetActiveProductClass()
                                                        .Select(c => new AttributeDetails
                                                        {
                                                            AttributeID = c.ID,
                                                            AttributeName = c.Name,
                                                            AttributeType = "*$PC$*"

                                                        }).ToList();


            // Catalog entries come pre-shaped from `GetAllCatalog` for the same user and filter.
            List<AttributeDetails> allCatalog = GetAllCatalog(userID, filter);

            // Sources are appended in a fixed order: scoped attributes, report attributes, product
            // classes, catalogs, hierarchies.
            IEnumerable<AttributeDetails> allAttributes = availableAttributes;
            // Stays null when no hierarchy DataSet or table comes back, and is then skipped below.
            List<AttributeDetails> hierarchyList = null;

            // Only the first table is read. Its "hierarchyID" and "hierarchyname" columns become
            // entries marked "*$HIERARCHY$*".
            DataSet dsHierarchy = new RenreBex.DAL.Catalog().GetHierarchybyCatalogID(catalogId, filter, userID);
            if (Utility.IsNotNullObject(dsHierarchy) && dsHierarchy.Tables.Count > 0)
            {
                hierarchyList = dsHierarchy.Tables[0].Rows
                                                     .Cast<DataRow>()
                                                     .Select(cRow => new AttributeDetails
                                                     {
                                                         AttributeID = cRow.Field<int>("hierarchyID"),
                                                         AttributeName = cRow.Field<string>("hierarchyname"),
                                                         AttributeType = "*$HIERARCHY$*"

                                                     }).ToList();
            }

            if (Utility.IsNotNullObject(reSelectedAttributes))
            {
                allAttributes = allAttributes.Concat(reSelectedAttributes);
            }

            if (Utility.IsNotNullObject(productClass))
            {
                allAttributes = allAttributes.Concat(productClass);
            }

            if (Utility.IsNotNullObject(allCatalog))
            {
                allAttributes = allAttributes.Concat(allCatalog);
            }

            if (Utility.IsNotNullObject(hierarchyList))
            {
                allAttributes = allAttributes.Concat(hierarchyList);
            }

            // The `Concat` chain is lazy, and `ToList` materialises it once in the source order
            // above.
            return allAttributes.ToList();
        }

    }
}
