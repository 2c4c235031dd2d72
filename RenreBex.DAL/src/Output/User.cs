/*
 * Models a user account with name, email, password, group, default URL, active and deleted flags,
 * and audit fields. It links the account to the report, template, filter, sorting, attribute,
 * email, schedule and category records. The constructor gives all 21 navigation collections empty
 * HashSets, so callers can add to them straight away. Every record type but Category comes as a
 * pair of collections, one with the plain name and one ending in 1, alongside the User and User1
 * references those records carry. This class does not say which collection pairs with which
 * reference.
 */
namespace RenreBex.DAL.Output
{
    using System;
    using System.Collections.Generic;
    
    public class User
    {
        public User()
        {
            this.Categories = new HashSet<Category>();
            this.AdvanceFilters = new HashSet<AdvanceFilter>();
            this.AdvanceFilters1 = new HashSet<AdvanceFilter>();
            this.AdvanceSortings = new HashSet<AdvanceSorting>();
            this.AdvanceSortings1 = new HashSet<AdvanceSorting>();
            this.CustomAttributes = new HashSet<CustomAttribute>();
            this.CustomAttributes1 = new HashSet<CustomAttribute>();
            this.EmailSettings = new HashSet<EmailSetting>();
            this.EmailSettings1 = new HashSet<EmailSetting>();
            this.Reports = new HashSet<Report>();
            this.Reports1 = new HashSet<Report>();
            this.ReportAttributes = new HashSet<ReportAttribute>();
            this.ReportAttributes1 = new HashSet<ReportAttribute>();
            this.ReportsToRuns = new HashSet<ReportsToRun>();
            this.ReportsToRuns1 = new HashSet<ReportsToRun>();
            this.ScheduledReports = new HashSet<ScheduledReport>();
            this.ScheduledReports1 = new HashSet<ScheduledReport>();
            this.TemplateSettings = new HashSet<TemplateSetting>();
            this.TemplateSettings1 = new HashSet<TemplateSetting>();
            this.ReportSettings = new HashSet<ReportSetting>();
            this.ReportSettings1 = new HashSet<ReportSetting>();
        }
    
        public int ID { get; set; }
        public string Name { get; set; }
        public string EmailID { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// A plain int, so it reads 0 when never set.
        /// </summary>
        public int GroupID { get; set; }
        public string DefaultURL { get; set; }
        /// <summary>
        /// IsActive and IsDeleted are separate nullable flags, so a user can be inactive without
        /// being deleted, and null is a third state for each.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        /// <summary>
        /// Unlike the other entities, CreatedBy and CreatedOn are nullable here.
        /// </summary>
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
    
        /// <summary>
        /// The only collection with no partner ending in 1.
        /// </summary>
        public virtual ICollection<Category> Categories { get; set; }
        /// <summary>
        /// If both user references on a record point to this user, that record can sit in both
        /// collections of a pair, such as AdvanceFilters and AdvanceFilters1.
        /// </summary>
        public virtual ICollection<AdvanceFilter> AdvanceFilters { get; set; }
        public virtual ICollection<AdvanceFilter> AdvanceFilters1 { get; set; }
        public virtual ICollection<AdvanceSorting> AdvanceSortings { get; set; }
        public virtual ICollection<AdvanceSorting> AdvanceSortings1 { get; set; }
        public virtual ICollection<CustomAttribute> CustomAttributes { get; set; }
        public virtual ICollection<CustomAttribute> CustomAttributes1 { get; set; }
        public virtual ICollection<EmailSetting> EmailSettings { get; set; }
        public virtual ICollection<EmailSetting> EmailSettings1 { get; set; }
        public virtual ICollection<Report> Reports { get; set; }
        public virtual ICollection<Report> Reports1 { get; set; }
        public virtual ICollection<ReportAttribute> ReportAttributes { get; set; }
        public virtual ICollection<ReportAttribute> ReportAttributes1 { get; set; }
        public virtual ICollection<ReportsToRun> ReportsToRuns { get; set; }
        public virtual ICollection<ReportsToRun> ReportsToRuns1 { get; set; }
        public virtual ICollection<ScheduledReport> ScheduledReports { get; set; }
        public virtual ICollection<ScheduledReport> ScheduledReports1 { get; set; }
        public virtual ICollection<TemplateSetting> TemplateSettings { get; set; }
        public virtual ICollection<TemplateSetting> TemplateSettings1 { get; set; }
        public virtual ICollection<ReportSetting> ReportSettings { get; set; }
        public virtual ICollection<ReportSetting> ReportSettings1 { get; set; }
    }
}
