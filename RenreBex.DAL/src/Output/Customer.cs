/*
 * Holds a customer account: login email, password and reset value, role, active and guest flags,
 * account number, default and backup locations, salesman name, branch, ERP reference and company.
 * The constructor starts the ReportsToRuns collection empty.
 */
using System;
using System.Collections.Generic;

namespace RenreBex.DAL.Output
{
    public class Customer
    {
        public Customer()
        {
            this.ReportsToRuns = new HashSet<ReportsToRun>();
        }

        public int ID { get; set; }
        public string EmailID { get; set; }
        public string Password { get; set; }
        public string PasswordResetParam { get; set; }
        public Nullable<int> RoleID { get; set; }
        /// <summary>
        /// IsActive is a plain bool, unlike IsDeleted and IsGuest, so it always has a value and
        /// defaults to false.
        /// </summary>
        public bool IsActive { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public Nullable<bool> IsGuest { get; set; }
        public string CustomerAccountNo { get; set; }
        public Nullable<int> DefaultLocation { get; set; }
        public Nullable<int> BackUpLocation { get; set; }
        public string SalesmanFirstName { get; set; }
        public string SalesmanLastName { get; set; }
        public string BranchLocation { get; set; }
        public Nullable<int> ERPReferenceSystemID { get; set; }
        public string ERPReferenceID { get; set; }
        public Nullable<int> CompanyID { get; set; }
    
        public virtual ICollection<ReportsToRun> ReportsToRuns { get; set; }
    }
}
