using System;
using System.Runtime.Serialization;


namespace RenreBex.BO
{
    /// <summary>
    /// Class representing submitted export
    /// </summary>
    [DataContract]
    public class Export : ICloneable
    {
        /// <summary>
        /// The type of export that will execute.
        /// </summary>
        [DataMember]
        public ExportAction Action { get; set; }

        /// <summary>
        /// Gets or sets the attributes.
        /// </summary>
        /// <value>The attributes.</value>
        [DataMember]
        public ProductAttribute[] Attributes { get; set; }

        /// <summary>
        /// Gets or sets the categories.
        /// </summary>
        /// <value>The categories.</value>
        [DataMember]
        public Category[] Categories { get; set; }

        /// <summary>
        /// Gets or sets the category attribute value count.
        /// </summary>
        /// <value>The category attribute value count.</value>
        [DataMember]
        public int CategoryAttributeValueCount { get; set; }

        /// <summary>
        /// Gets or sets the category count.
        /// </summary>
        /// <value>The category count.</value>
        [DataMember]
        public int CategoryCount { get; set; }

        /// <summary>
        /// Gets or sets the category hierarchy.
        /// </summary>
        /// <value>The category hierarchy.</value>
        [DataMember]
        public string CategoryHierarchy { get; set; }

        /// <summary>
        /// Gets or sets the current file.
        /// </summary>
        /// <value>The current file.</value>
        [DataMember]
        public int CurrentFile { get; set; }

        /// <summary>
        /// Gets or sets the current row.
        /// </summary>
        /// <value>The current row.</value>
        [DataMember]
        public int CurrentRow { get; set; }

        /// <summary>
        /// Gets or sets the directory path.
        /// </summary>
        /// <value>The directory path.</value>
        [DataMember]
        public string DirectoryPath { get; set; }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        /// <value>The file path.</value>
        [DataMember]
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets the files count.
        /// </summary>
        /// <value>The files count.</value>
        [DataMember]
        public decimal FilesCount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [get count before data].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [get count before data]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool GetCountBeforeData { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [get large data].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [get large data]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool GetLargeData { get; set; }

        /// <summary>
        /// Gets or sets the hierarchy.
        /// </summary>
        /// <value>The hierarchy.</value>
        [DataMember]
        public Hierarchy Hierarchy { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is all attributes.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is all attributes; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IsAllAttributes { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is all categories.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is all categories; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IsAllCategories { get; set; }

        /// <summary>
        /// Gets or sets the maximum category level.
        /// </summary>
        /// <value>The maximum category level.</value>
        [DataMember]
        public int MaximumCategoryLevel { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the type of the output.
        /// </summary>
        /// <value>The type of the output.</value>
        [DataMember]
        public ExportOutputFileType OutputType { get; set; }

        /// <summary>
        /// Gets or sets the process ID.
        /// </summary>
        /// <value>The process ID.</value>
        [DataMember]
        public string ProcessID { get; set; }

        /// <summary>
        /// Gets or sets the name of the process.
        /// </summary>
        /// <value>The name of the process.</value>
        [DataMember]
        public string ProcessName { get; set; }

        /// <summary>
        /// Gets or sets the product attribute value count.
        /// </summary>
        /// <value>The product attribute value count.</value>
        [DataMember]
        public int ProductAttributeValueCount { get; set; }

        /// <summary>
        /// Gets or sets the product count.
        /// </summary>
        /// <value>The product count.</value>
        [DataMember]
        public int ProductCount { get; set; }

        /// <summary>
        /// Gets or sets the products.
        /// </summary>
        /// <value>The products.</value>
        [DataMember]
        public Product[] Products { get; set; }

        /// <summary>
        /// Gets or sets the rows in file.
        /// </summary>
        /// <value>The rows in file.</value>
        [DataMember]
        public int RowsInFile { get; set; }

        /// <summary>
        /// Gets or sets the server directory path.
        /// </summary>
        /// <value>The server directory path.</value>
        [DataMember]
        public string ServerDirectoryPath { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show duplicate item].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [show duplicate item]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool ShowDuplicateItem { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show in active].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [show in active]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool ShowInActive { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        [DataMember]
        public ExportStatus State { get; set; }

        /// <summary>
        /// Creates and returns a new object that
        /// is a copy of the current instance.
        /// 
        /// </summary>
        /// <returns>
        /// A copy of this object.
        /// </returns>
        public Export Clone()
        {
            // MemberwiseClone makes a shallow copy. The Attributes, Categories, Products and
            // Hierarchy references are shared with the original, so changing array contents on the
            // copy also changes the original.
            Export q = (Export)this.MemberwiseClone();

            // These assignments copy the same values and references that MemberwiseClone already
            // set.
            q.Action = this.Action;
            q.Attributes = this.Attributes;
            q.Categories = this.Categories;
            q.CategoryCount = this.CategoryCount;
            q.CurrentFile = this.CurrentFile;
            q.DirectoryPath = this.DirectoryPath;
            q.FilesCount = this.FilesCount;
            q.Hierarchy = this.Hierarchy;
            q.IsAllAttributes = this.IsAllAttributes;
            q.IsAllCategories = this.IsAllCategories;
            q.ProductCount = this.ProductCount;
            q.ShowDuplicateItem = this.ShowDuplicateItem;
            q.ShowInActive = this.ShowInActive;
            q.State = this.State;

            // The copy keeps all other fields of the original too, such as FileName, CurrentRow
            // and ProcessID.
            return q;
        }

        #region ICloneable Members

        /// <summary>
        /// Explicit ICloneable implementation that forwards to the typed Clone, so callers holding
        /// an Export need no cast.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
