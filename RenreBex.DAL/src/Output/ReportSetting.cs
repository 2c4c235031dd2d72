/*
 * Holds the choices behind one report. These cover which customer, company, location, supplier,
 * items, categories and attributes it includes, how the output is laid out (cover page, contents,
 * index, headers, images, template), how it is named, grouped and filtered, and how often it runs.
 * The constructor gives each of its seven child collections an empty HashSet, so filters,
 * sortings, custom attributes, email settings, reports, runs and schedules can be added to a new
 * instance at once without null checks. Many settings are nullable, so an unset choice stays
 * distinct from false or zero.
 */
namespace RenreBex.DAL.Output
{
    using System;
    using System.Collections.Generic;
    
    public class ReportSetting
    {
        public ReportSetting()
        {
            // A HashSet ignores a second Add of the same instance, so a child added twice is kept
            // once.
            this.AdvanceFilters = new HashSet<AdvanceFilter>();
            this.AdvanceSortings = new HashSet<AdvanceSorting>();
            this.CustomAttributes = new HashSet<CustomAttribute>();
            this.EmailSettings = new HashSet<EmailSetting>();
            this.Reports = new HashSet<Report>();
            this.ReportsToRuns = new HashSet<ReportsToRun>();
            this.ScheduledReports = new HashSet<ScheduledReport>();
        }
    
        /// <summary>
        /// A long, as are the ReportId fields of Report, ReportsToRun and ScheduledReport.
        /// </summary>
        public long ID { get; set; }
        public string ReportType { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string LocationId { get; set; }
        public string LocationName { get; set; }
        public string ShippAddr1 { get; set; }
        public string ShippAddr2 { get; set; }
        /// <summary>
        /// Both range bounds are kept as strings, not numbers.
        /// </summary>
        public string ItemRangeFrom { get; set; }
        public string ItemRangeTo { get; set; }
        public string PurchaseDiscountGrp { get; set; }
        public Nullable<bool> IsShowInstock { get; set; }
        /// <summary>
        /// Categories, Attributes, AttributeOrder and AttributesMerge each hold their whole value
        /// as one string; this class imposes no format on it.
        /// </summary>
        public string Categories { get; set; }
        public Nullable<bool> IsUseProductLayoutSetup { get; set; }
        public string Attributes { get; set; }
        public Nullable<bool> HasCoverPage { get; set; }
        public Nullable<bool> HasTOC { get; set; }
        public Nullable<bool> HasIndex { get; set; }
        public string Template { get; set; }
        /// <summary>
        /// A plain int, so it reads 0 when never set, whereas OutputType and ProductLayout can be
        /// null.
        /// </summary>
        public int GenerateOption { get; set; }
        public string OutputFileName { get; set; }
        public string ReportName { get; set; }
        public string HeaderLeft { get; set; }
        public string HeaderRight { get; set; }
        public string AttributeOrder { get; set; }
        public string ImagePath { get; set; }
        public string CPHeaderText { get; set; }
        public string CPHeaderImage { get; set; }
        public string CPFooterImage { get; set; }
        public Nullable<int> ProductLayout { get; set; }
        public Nullable<bool> IsShowCustomer { get; set; }
        public Nullable<bool> WithoutCatalogItemNo { get; set; }
        public string ProdImagePath { get; set; }
        public string AttributesMerge { get; set; }
        public string ProductGrouping { get; set; }
        public Nullable<int> OutputType { get; set; }
        public Nullable<int> ProductClass { get; set; }
        public Nullable<bool> IsShowStockable { get; set; }
        /// <summary>
        /// A plain bool, so a new instance starts as false until a caller sets it.
        /// </summary>
        public bool IsActive { get; set; }
        public int CreatedBy { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public Nullable<int> CatalogId { get; set; }
        public Nullable<int> HierarchyId { get; set; }
        public Nullable<int> SupplierId { get; set; }
        public string SupplierName { get; set; }
        public Nullable<int> ProductGrpId { get; set; }
        public string ProductGrpName { get; set; }
        public string DiscountGrpName { get; set; }
        public Nullable<int> DiscountGrpId { get; set; }
        public string GroupBy { get; set; }
        public Nullable<bool> IsEnableCartLink { get; set; }
        public string CartLink { get; set; }
        public Nullable<bool> IsExcludeDuplicate { get; set; }
        public Nullable<int> FlowType { get; set; }
        public Nullable<int> TypeId { get; set; }
        /// <summary>
        /// How often the report runs (DAILY, WEEKLY, MONTHLY, QUERTERLY) and where its run stands
        /// (FULLFILLED and EXPIRED end it).
        /// </summary>
        public string Frequency { get; set; }
        public string Directive { get; set; }
    
        /// <summary>
        /// Two User references; the class does not link either one to CreatedBy or ModifiedBy.
        /// </summary>
        public virtual User User { get; set; }
        public virtual User User1 { get; set; }
        public virtual ICollection<AdvanceFilter> AdvanceFilters { get; set; }
        public virtual ICollection<AdvanceSorting> AdvanceSortings { get; set; }
        public virtual ICollection<CustomAttribute> CustomAttributes { get; set; }
        public virtual ICollection<EmailSetting> EmailSettings { get; set; }
        /// <summary>
        /// Report, ReportsToRun and ScheduledReport each carry a ReportSetting reference back to
        /// the owner of these collections.
        /// </summary>
        public virtual ICollection<Report> Reports { get; set; }
        public virtual ICollection<ReportsToRun> ReportsToRuns { get; set; }
        public virtual ICollection<ScheduledReport> ScheduledReports { get; set; }
    }
}
