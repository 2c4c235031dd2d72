/*
 * Describes one filter row that relates a left attribute and a right attribute through an Operator
 * string, along with Prefix and Suffix strings. The row can optionally be tied to a report setting
 * and to a custom attribute reference.
 */
using System;

namespace RenreBex.DAL.Output
{
    public class CustomProductAttributeFilter
    {
        public Nullable<long> ReportId { get; set; }
        public string ItemNo { get; set; }
        public string Prefix { get; set; }
        /// <summary>
        /// Each side has its own name, id and type string, plus an Is…Custom flag. The attribute id
        /// fields are strings, not ints.
        /// </summary>
        public string LeftAttribute { get; set; }
        public Nullable<bool> IsLeftCustom { get; set; }
        public string Operator { get; set; }
        public string RightAttribute { get; set; }
        public Nullable<bool> IsRightCustom { get; set; }
        public string Suffix { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public int ID { get; set; }
        public string RowType { get; set; }
        /// <summary>
        /// CategoryId is a string here, unlike the integer ids elsewhere in the class.
        /// </summary>
        public string Categories { get; set; }
        public string CategoryId { get; set; }
        public Nullable<int> CustomReferenceId { get; set; }
        public string CustomReferenceName { get; set; }
        public string RightAttrName { get; set; }
        public string LeftAttrName { get; set; }
        public string RightAttrId { get; set; }
        public string LeftAttrId { get; set; }
        public string LeftAType { get; set; }
        public string RightAType { get; set; }
    
        public virtual User User { get; set; }
        public virtual User User1 { get; set; }
        public virtual CustomAttributeReference CustomAttributeReference { get; set; }
        public virtual ReportSetting ReportSetting { get; set; }
    }
}
