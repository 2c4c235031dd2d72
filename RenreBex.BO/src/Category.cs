/*
 * Category turns one data row into a serializable category contract. The row constructor copies
 * each column named by the constants below into its matching property, then builds a Status from
 * the same row only when that row has a StatusID column. The parameterless constructor sets
 * nothing, so a caller or the serializer fills every member itself.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace RenreBex.BO
{
    /// <summary>
    /// A product category loaded from a data row. Its parent categories, hierarchies, scope
    /// modules and attribute are not read by the row constructor; the business layer fills them
    /// from the other result tables.
    /// </summary>
    [DataContract]
    public class Category
    {
        #region Constructors

        /// <summary>
        /// Leaves every member at its default: ID, CategoryLevel and the other ints are 0, the
        /// booleans false, and the strings, arrays and Status null.
        /// </summary>
        public Category() { }

        /// <summary>
        /// Column names are the constants below. A column the row lacks reads as its empty value.
        /// </summary>
        public Category(CDataRow cdrow)
        {
            // Each property reads the column named by its constant, not by its own name. For
            // example, ID reads "categoryId" and ImagePath reads "categoryImagePath", so a row
            // must use these exact names.
            this.ID = cdrow.IntValue(CATEGORYID);
            this.Name = cdrow.StringValue(CATEGORYNAME);
            this.CategoryCode = cdrow.StringValue(CATEGORYCODE);
            this.CategoryLevel = cdrow.IntValue(CATEGORYLEVEL);
            // ParentCategoryId holds one parent id, while the categories array holds the parent
            // categories filled in later. The constructor never checks that the two agree.
            this.ParentCategoryId = cdrow.IntValue(PARENTCATEGORYID);
            this.RootCategory = cdrow.BoolValue(ROOTCATEGORY);
            this.ImagePath = cdrow.StringValue(IMAGEPATH);
            this.PageTitle = cdrow.StringValue(PAGETITLE);
            this.MetaName = cdrow.StringValue(METANAME);
            this.MetaKeywords = cdrow.StringValue(METAKEYWORDS);
            this.MetaDescription = cdrow.StringValue(METADESCRIPTION);
            this.IsActive = cdrow.BoolValue(ISACTIVE);
            this.IsRelated = cdrow.BoolValue(ISRELATED);
            // IsWorkFlow stays an int, as in Catalog, so code testing it compares against 1 rather
            // than true.
            this.IsWorkFlow = cdrow.IntValue(ISWORKFLOW);
            this.AssignedTo = cdrow.IntValue(ASSIGNEDTO);
            this.AssignedOn = cdrow.DateTimeValue(ASSIGNEDON);
            this.ResultID = cdrow.IntValue(RESULTID);
            this.CreatedOn = cdrow.DateTimeValue(CREATEDON);
            this.ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            // Status is read only when the row carries "StatusID", as for Hierarchy.
            if (cdrow.Contains("StatusID")) { this.Status = new Status(cdrow); }
        }

        #endregion Constructors

        #region Private

        /// <summary>
        /// These constants are public, so other code can read or write the same columns by these
        /// names. Renaming a value changes which column every row constructor call reads.
        /// </summary>
        public const string CATEGORYID = "categoryId";
        public const string CATEGORYNAME = "categoryName";
        public const string CATEGORYCODE = "categoryCode";
        public const string CATEGORYLEVEL = "categoryLevel";
        public const string PARENTCATEGORYID = "parentCategoryId";
        public const string ROOTCATEGORY = "rootCategory";
        public const string IMAGEPATH = "categoryImagePath";
        public const string PAGETITLE = "pageTitle";
        public const string METANAME = "metaName";
        public const string METAKEYWORDS = "metaKeywords";
        public const string METADESCRIPTION = "metaDescription";
        /// <summary>
        /// These names carry a "category" prefix, unlike Catalog's "isactive", "isWorkFlow" and
        /// "assignedTo". A joined row holding both a catalog and a category therefore keeps their
        /// flags in separate columns.
        /// </summary>
        public const string ISACTIVE = "categoryIsActive";
        public const string ISRELATED = "isRelated";
        public const string ISWORKFLOW = "categoryIsWorkFlow";
        public const string ASSIGNEDTO = "categoryAssignedTo";
        public const string ASSIGNEDON = "categoryAssignedOn";
        public const string RESULTID = "categoryResultID";
        public const string CREATEDON = "categoryCreatedOn";
        public const string MODIFIEDON = "categoryModifiedOn";

        #endregion Private

        [DataMember]
        public Int32 ID { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String CategoryCode { get; set; }

        [DataMember]
        public Int32 CategoryLevel { get; set; }

        [DataMember]
        public Int32 ParentCategoryId { get; set; }

        [DataMember]
        public Boolean RootCategory { get; set; }

        [DataMember]
        public String ImagePath { get; set; }

        [DataMember]
        public String PageTitle { get; set; }

        [DataMember]
        public String MetaName { get; set; }

        [DataMember]
        public String MetaKeywords { get; set; }

        [DataMember]
        public String MetaDescription { get; set; }

        [DataMember]
        public Boolean IsActive { get; set; }

        [DataMember]
        public Boolean IsRelated { get; set; }

        /// <summary>
        /// 1 when the category goes through the workflow; only then are AssignedTo, AssignedOn
        /// and Status saved.
        /// </summary>
        [DataMember]
        public Int32 IsWorkFlow { get; set; }

        /// <summary>
        /// Status is null whenever the row had no StatusID column, so code that reads Status must
        /// handle null.
        /// </summary>
        [DataMember]
        public Status Status { get; set; }

        [DataMember]
        public Int32 AssignedTo { get; set; }

        /// <summary>
        /// AssignedOn, CreatedOn and ModifiedOn are nullable, so a missing date stays distinct from
        /// any real date.
        /// </summary>
        [DataMember]
        public DateTime? AssignedOn { get; set; }

        [DataMember]
        public Module[] ScopeModule { get; set; }

        [DataMember]
        public CategoryAttributes CategoryAttribute { get; set; }

        /// <summary>
        /// The parent categories the category is placed under.
        /// </summary>
        [DataMember]
        public Category[] categories { get; set; }

        [DataMember]
        public Hierarchy[] hierarchies { get; set; }

        [DataMember]
        public Int32 ResultID { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }
    }
}
