/*
 * Stores report template settings and builds a nested product grouping tree for a report's
 * right-hand section. Templates are saved, soft-deleted by clearing IsActive, listed and opened
 * through one OutputEntity context that the constructor creates and every method shares.
 * LoadRightSection fetches product rows and category hierarchy levels through LoadReportData and
 * hands them to BuildRightSection. BuildRightSection takes one grouping spec per level from a
 * comma-separated list and recurses into each group with the remaining specs. Saving a new
 * template needs two SaveChanges calls, because the HTML and XSL file names are built from the ID
 * that the first save produces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using RenreBex.BO;
using RenreBex.Common;
using RenreBex.DAL.Output;
using RenreBex.BO.Output;




namespace RenreBex.BLL.Output
{
    public partial class TemplateDesigner
    {
        /// <summary>
        /// One context serves all calls on this instance, so entities loaded by one method stay
        /// tracked until a later SaveChanges.
        /// </summary>
        private OutputEntity _entities;
        #region METHODS
        public TemplateDesigner()
        {
            _entities = new OutputEntity();

        }

        #region SAVE
        public long SaveTemplate(long TemplateID, string name, string description, string LayoutSelection, string InsertSelection, string IndexAttr, bool IsNew, int userId)
        {
            // A non-positive ID cannot name an existing row, so the call becomes a create even
            // when the caller asked for an update.
            if (TemplateID < 1 && !IsNew)
            {
                IsNew = true;
            }
            DAL.Output.TemplateSetting obj = null;
            if (!IsNew)
            {
                // Only active rows match, so the ID of a soft-deleted template leads to a new row
                // being created rather than the old one being revived.
                obj = _entities.TemplateSettings.Where(t => t.ID == TemplateID && t.IsActive == true).FirstOrDefault();
            }
            // Reached for creates and for updates whose lookup failed; IsNew is forced true so the
            // new object gets added below.
            if (obj == null || obj.ID < 1)
            {
                obj = new DAL.Output.TemplateSetting();
                IsNew = true;
                obj.CreatedOn = DateTime.Now;
                obj.CreatedBy = userId;
            }
            else
            {
                obj.ModifiedOn = DateTime.Now;
                obj.ModifiedBy = userId;
            }
            obj.Name = name;
            obj.Description = description;
            obj.Layouts = LayoutSelection;
            obj.Inserts = InsertSelection;
            obj.IndexeFiels = IndexAttr;
            // File names are cleared here and filled in only after the row has an ID.
            obj.HTMLFile = "";
            obj.XSLFile = "";
            obj.IsActive = true;

            // An existing row is already tracked by the shared context, so only a new object needs
            // Add.
            if (IsNew)
                _entities.TemplateSettings.Add(obj);
            // Returns 0 when the first save writes nothing. For a saved ID of 42 the names become
            // HTML_42.html and XSL_42.xsl. The second SaveChanges result is not checked, and the
            // ID is returned either way.
            if (_entities.SaveChanges() > 0)
            {
                long tid = obj.ID;
                if (tid > 0)
                {
                    obj.HTMLFile = "HTML_" + tid + ".html";
                    obj.XSLFile = "XSL_" + tid + ".xsl";
                    _entities.SaveChanges();
                    return tid;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region DELETE
        /// <summary>
        /// Soft delete that returns false when no active template has this ID, so deleting the same
        /// template twice fails the second time, or when the save writes nothing.
        /// </summary>
        public bool DeleteTemplate(long tID, int userId)
        {
            DAL.Output.TemplateSetting templateInfo = _entities.TemplateSettings.Where(t => t.ID == tID && t.IsActive == true).FirstOrDefault();
            if (Utility.IsNotNullObject(templateInfo) && Utility.IsNotNullNumber(templateInfo.ID))
            {
                templateInfo.IsActive = false;
                templateInfo.ModifiedOn = DateTime.Now;
                templateInfo.ModifiedBy = userId;
                if (_entities.SaveChanges() > 0)
                    return true;
                else
                    return false;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Returns copies of active templates as BO objects sorted by name, not the tracked DAL
        /// entities.
        /// </summary>
        public List<BO.Output.TemplateSetting> GetAllTemplates()
        {
            return _entities.TemplateSettings.Where(td => td.IsActive == true)
                .OrderBy(td => td.Name).Select(
                    td => new BO.Output.TemplateSetting
                    {
                        ID = td.ID,
                        Name = td.Name,
                        Description = td.Description,
                        HTMLFile = td.HTMLFile,
                        XSLFile = td.XSLFile,
                        Layouts = td.Layouts,
                        Inserts = td.Inserts,
                        IndexeFiels = td.IndexeFiels
                    }).ToList();
        }
        /// <summary>
        /// obj stays null when the ID fails IsNotNullNumber or no active row matches, and
        /// ListTemplateSetting is then null rather than empty. The gallery list is loaded in either
        /// case.
        /// </summary>
        public ReportTuple OpenMyTemplate(long TemplateID)
        {
            BO.Output.TemplateSetting obj = null;
            if (Utility.IsNotNullNumber(TemplateID))
            {
                obj = _entities.TemplateSettings.Where(td => td.ID == TemplateID && td.IsActive == true).Select(
                        td => new BO.Output.TemplateSetting
                        {
                            ID = td.ID,
                            Name = td.Name,
                            Description = td.Description,
                            HTMLFile = td.HTMLFile,
                            XSLFile = td.XSLFile,
                            Layouts = td.Layouts,
                            Inserts = td.Inserts,
                            IndexeFiels = td.IndexeFiels
                        }).FirstOrDefault();
            }
            var galleryImages = GetAllCategoryAttributes();
            return new ReportTuple
            {
                ListTemplateSetting = Utility.IsNotNullObject(obj) ? new List<BO.Output.TemplateSetting> { obj } : null,
                ListString = galleryImages
            };
        }
        /// <summary>
        /// The maximum passes through Utility.ToString and TryParse, so text that does not parse as
        /// an int leaves the result at 0.
        /// </summary>
        public int GetMaxCatagoryLevel()
        {
            int iMax = 0;
            int.TryParse(Utility.ToString(_entities.CategoryHierarchies.Where(cl => cl.IsActive == true && cl.IsDeleted != 1).Max(cl => cl.CategoryLevel)), out iMax);
            return iMax;
        }
        /// <summary>
        /// grouping holds one spec per nesting level, each "CODE&amp;SORT&amp;SHOW", for example
        /// "SUP&amp;ASC,CAT". The result is null, not empty, when the product list is null or
        /// grouping is empty.
        /// </summary>
        public List<ProductGrouping> LoadRightSection(string grouping, int hierarchyId, string lstCategories, string IRFrom, string IRTo, int? productGrpId, int? discountGrpId, int? supplierId, int? productClass, int? userId, string filter)
        {
            List<ProductGrouping> productGroupingList = null;
            LoadReportData LoadReportData = new LoadReportData();
            IEnumerable<GetProductDetails_Result> productList = (IEnumerable<GetProductDetails_Result>)LoadReportData.Generator(lstCategories, IRFrom, IRTo, productGrpId, discountGrpId, supplierId, productClass, 2, userId, filter, _entities);
            if (Utility.IsNotNullObject(productList) && Utility.IsNotNullString(grouping))
            {
                // Split always yields at least one element, so the count check passes for any
                // non-empty grouping string.
                List<string> strArrProdGrp = grouping.Split(',').ToList();
                if (Utility.IsNotNullObject(strArrProdGrp) && strArrProdGrp.Count > 0)
                {
                    // Category levels are loaded once and the same sequence is passed down to
                    // every recursion level.
                    IEnumerable<GetCategoryHierarchyLevels_Result> CategoryLevel = (IEnumerable<GetCategoryHierarchyLevels_Result>)LoadReportData.LoadCategoryHierarchyLevels(hierarchyId, 0, 2, userId, filter, _entities);
                    productGroupingList = BuildRightSection(productList, strArrProdGrp, 1, CategoryLevel);
                }
            }
            return productGroupingList;
        }

        #region BUILD RIGHT SECTION

        /// <summary>
        /// Consumes the first spec, groups productList by it and recurses on each group's rows with
        /// the remaining specs. It ends with an empty list when none remain. For "SUP&amp;ASC,CAT",
        /// level 1 holds supplier groups and each has level-2 category children whose own Child
        /// lists are empty.
        /// </summary>
        private List<ProductGrouping> BuildRightSection(IEnumerable<GetProductDetails_Result> productList, List<string> strArrProdGrp, int iLevel, IEnumerable<GetCategoryHierarchyLevels_Result> CategoryLevel)
        {
            List<ProductGrouping> lstProductgroup = new List<ProductGrouping>();

            if (Utility.IsNotNullObject(strArrProdGrp) && strArrProdGrp.Count > 0)
            {

                #region VARIBALE DECLARATION
                string strGrouping = "", strSorting = "", strProductGroupName = "";
                int istrID = 0;
                string strcondition = strArrProdGrp[0];
                // Split always yields at least one element, so the length check below always
                // passes.
                string[] strgrp = strcondition.Split('&');
                #endregion
                if (Utility.IsNotNullObject(strgrp) && strgrp.Length > 0)
                {
                    strGrouping = "";
                    strSorting = "";

                    #region GROUP AND SORTING SETTING
                    strGrouping = strgrp[0];
                    strSorting = strgrp.Length > 1 ? strgrp[1] : "";
                    IEnumerable<IGrouping<int, GetProductDetails_Result>> newGroups = null;
                    #endregion
                    // The inner join drops products whose CategoryID has no entry in
                    // CategoryLevel. Because GroupBy keeps keys in order of first appearance,
                    // groups follow the RowNum order.
                    if (strGrouping == "CAT")
                    {
                        #region SET GROUPING BASED ON ORDER LEVEL
                        newGroups = (from PL in productList
                                     join CL in CategoryLevel on PL.CategoryID equals CL.CategoryID
                                     orderby CL.RowNum
                                     group PL by PL.CategoryID into newgroup
                                     select newgroup);
                        #endregion
                    }
                    else
                    {
                        #region SET NEW ASC, DESC GROUPS
                        // The second sort replaces the first rather than refining it. With ASC,
                        // every descending key is null, and the stable sort keeps the ascending
                        // order. With DESC, every ascending key is null and the rows end up sorted
                        // descending. Any other value leaves the input order. Codes other than
                        // SUP, PRG and SDG, PDG included, sort by category name and group by
                        // CategoryID.
                        newGroups = productList.OrderBy(PL => strSorting == "ASC" ? strGrouping == "SUP" ? PL.SupplierName :
                            strGrouping == "PRG" ? PL.ProductGroupName : strGrouping == "SDG" ? PL.SDGroupName : PL.CategoryName : null).
                            OrderByDescending(PL => strSorting == "DESC" ? strGrouping == "SUP" ? PL.SupplierName :
                            strGrouping == "PRG" ? PL.ProductGroupName : strGrouping == "SDG" ? PL.SDGroupName : PL.CategoryName : null)
                            .GroupBy(PL => strGrouping == "SUP" ? PL.SupplierID : strGrouping == "PRG" ? PL.ProductGroupID : strGrouping == "SDG" ? PL.SDGroupID : PL.CategoryID).Select(newgroup => newgroup);
                        #endregion
                    }

                    if (Utility.IsNotNullObject(newGroups))
                    {
                        #region LOADING PRODUCTSGROUP
                        // Gives the group's 1-based position among its siblings.
                        int intCount = 0;
                        // Copy with the first spec removed, so the caller's list stays intact, and
                        // the same shortened list is passed to every sibling's recursion.
                        List<string> strArrProdGrp1 = strArrProdGrp.ToList();
                        strArrProdGrp1.RemoveAt(0);
                        foreach (var productGourp in newGroups)
                        {

                            #region INITIALIZE PRODUCT GROUP OBJECT

                            ProductGrouping pg = new ProductGrouping();
                            istrID = 0; strProductGroupName = "";
                            intCount++;
                            #endregion
                            switch (strGrouping)
                            {
                                case "SUP":
                                    // Every row in the group shares the key, so this yields the
                                    // first row's supplier name.
                                    istrID = productGourp.Key;
                                    strProductGroupName = productGourp.Where(x => x.SupplierID == istrID
                                        ).Select(y => y.SupplierName).FirstOrDefault();
                                    break;
                                case "PRG":
                                    istrID = productGourp.Key;
                                    strProductGroupName = productGourp.Where(x => x.ProductGroupID == istrID
                                        ).Select(y => y.ProductGroupName).FirstOrDefault();
                                    break;
                                case "SDG":
                                    istrID = productGourp.Key;
                                    strProductGroupName = productGourp.Where(x => x.SDGroupID == istrID
                                        ).Select(y => y.SDGroupName).FirstOrDefault();
                                    break;
                                // PDG groups were formed by CategoryID, yet they keep ID 0 and an
                                // empty name.
                                case "PDG":
                                    break;
                                default:
                                    istrID = productGourp.Key;
                                    strProductGroupName = productGourp.Where(x => x.CategoryID == istrID
                                        ).Select(y => y.CategoryName).FirstOrDefault();
                                    break;
                            }
                            pg.ID = istrID;
                            pg.Name = strProductGroupName;
                            pg.Type = Helper.GetProductGroupType(strGrouping);
                            pg.Level = iLevel;
                            pg.Count = intCount;
                            // The third piece of the spec sets IsShow when present, so
                            // "PRG&DESC&0" gives 0. Otherwise it defaults to 1.
                            pg.IsShow = Utility.IsNotNullObject(strgrp) && strgrp.Length > 2 ? Utility.ToInt(strgrp[2]) : 1;
                            // True whenever deeper specs exist, even if a CAT join at the next
                            // level drops every row and Child comes back empty.
                            pg.HasChild = Utility.IsNotNullObject(strArrProdGrp1) && strArrProdGrp1.Count > 0 ? true : false;
                            pg.Child = BuildRightSection(productGourp.Select(x => x), strArrProdGrp1, iLevel + 1, CategoryLevel);

                            lstProductgroup.Add(pg);
                        }
                        #endregion
                    }

                }
            }
            // Empty when no specs remain, which stops the recursion.
            return lstProductgroup;
        }
        
        #endregion
        #endregion
    }
}
