//------------------------------------------------------------------------------
// The entities and function-import result types of the OutputEntity model that DAL.Output does not
// hold, in the form the EF6 database-first generator writes them, with the columns the report
// module reads.
//------------------------------------------------------------------------------

namespace RenreBex.BLL.Output
{
    using System;
    
    /// <summary>
    /// One output setting (FOP path, AWS keys and folders, PDF sizes), read by name.
    /// </summary>
    public partial class Configuration
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public Nullable<bool> IsActive { get; set; }
    }
    
    /// <summary>
    /// One category's place in a hierarchy; CategoryLevel is its depth.
    /// </summary>
    public partial class CategoryHierarchy
    {
        public int ID { get; set; }
        public int CategoryID { get; set; }
        public Nullable<int> CategoryLevel { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> IsDeleted { get; set; }
    }
    
    public partial class GetActiveCategoryByParentId_Result
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public Nullable<int> ParentCategoryID { get; set; }
        public Nullable<int> SubCategoryCount { get; set; }
    }
    
    public partial class GetActiveProductClass_Result
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
    
    public partial class GetAllProductGroup_Result
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
    
    public partial class GetAllProductDiscountGroup_Result
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
    
    public partial class GetAllSupplier_Result
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
    
    public partial class GetAttributeByScopeModuleId_Result
    {
        public int AttributeID { get; set; }
        public string AttributeName { get; set; }
        public string AttributeType { get; set; }
    }
    
    public partial class GetCategoryHierarchyLevels_Result
    {
        public int CategoryID { get; set; }
        public Nullable<long> RowNum { get; set; }
    }
    
    public partial class GetProductDetails_Result
    {
        public int ProductID { get; set; }
        public int CategoryID { get; set; }
        public string CategoryName { get; set; }
        public int ProductGroupID { get; set; }
        public string ProductGroupName { get; set; }
        public int SDGroupID { get; set; }
        public string SDGroupName { get; set; }
        public int SupplierID { get; set; }
        public string SupplierName { get; set; }
    }
}
