//------------------------------------------------------------------------------
// The report module's EF6 model context, written as the EF6 database-first generator writes it
// (OutputEntity.Context.cs): the entity sets and the function imports the report module uses.
// The entities are the DAL.Output classes and those in OutputEntity.Types.cs. The connection
// string is the one named OutputEntity in the config.
//------------------------------------------------------------------------------

namespace RenreBex.BLL.Output
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;
    using RenreBex.DAL.Output;
    
    public partial class OutputEntity : DbContext
    {
        /// <summary>
        /// The base string with the "name=" prefix makes EF6 read the connection string named
        /// OutputEntity from the application config. If no entry by that name exists, construction
        /// fails instead of falling back to a database of that name. The model metadata comes from
        /// that connection string, not from the classes.
        /// </summary>
        public OutputEntity()
            : base("name=OutputEntity")
        {
        }
    
        /// <summary>
        /// Entity Framework calls this only when it tries to build the model from the classes (Code
        /// First). That happens when the connection string is a plain ADO.NET one without EDMX
        /// metadata.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here turns a wrong or plain connection string into an immediate error
            // rather than a silently guessed model. To change a table or column, update the
            // database-first model, not this method.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// The type is qualified because `using System;` is in scope, so a bare `Attribute` would
        /// be ambiguous with System.Attribute. The other entity names resolve without
        /// qualification, either to DAL.Output or to this namespace.
        /// </summary>
        public virtual DbSet<DAL.Output.Attribute> Attributes { get; set; }
        public virtual DbSet<AttributeType> AttributeTypes { get; set; }
        public virtual DbSet<CategoryAttributeValue> CategoryAttributeValues { get; set; }
        /// <summary>
        /// CategoryHierarchy and Configuration on the next line are the classes declared in this
        /// namespace beside the context; the other sets use DAL.Output entities. Each set property
        /// is virtual so a test double can override it.
        /// </summary>
        public virtual DbSet<CategoryHierarchy> CategoryHierarchies { get; set; }
        public virtual DbSet<Configuration> Configurations { get; set; }
        public virtual DbSet<ProductCategory> ProductCategories { get; set; }
        public virtual DbSet<ReportAttribute> ReportAttributes { get; set; }
        public virtual DbSet<Report> Reports { get; set; }
        public virtual DbSet<ReportSetting> ReportSettings { get; set; }
        public virtual DbSet<ScheduledReport> ScheduledReports { get; set; }
        public virtual DbSet<TemplateSetting> TemplateSettings { get; set; }
        public virtual DbSet<User> Users { get; set; }
    
        /// <summary>
        /// Every function import below follows one pattern: each argument becomes a named
        /// ObjectParameter, then ExecuteFunction runs the stored procedure mapped under the given
        /// import name. The rows come back as unmapped result objects. The ObjectResult can be
        /// enumerated only once, so callers that need the rows twice must copy them, for example
        /// with ToList.
        /// </summary>
        public virtual ObjectResult<GetActiveCategoryByParentId_Result> GetActiveCategoryByParentId(Nullable<int> moduleID, Nullable<int> hierarchyId, Nullable<int> categoryId, Nullable<int> userId, string filter)
        {
            // A null argument still needs a parameter of the right type. The constructor taking
            // typeof(int) creates one with no value, so the procedure receives SQL NULL for
            // ModuleID. With moduleID = 5 the first branch sends 5.
            var moduleIDParameter = moduleID.HasValue ?
                new ObjectParameter("ModuleID", moduleID) :
                new ObjectParameter("ModuleID", typeof(int));
    
            var hierarchyIdParameter = hierarchyId.HasValue ?
                new ObjectParameter("HierarchyId", hierarchyId) :
                new ObjectParameter("HierarchyId", typeof(int));
    
            var categoryIdParameter = categoryId.HasValue ?
                new ObjectParameter("CategoryId", categoryId) :
                new ObjectParameter("CategoryId", typeof(int));
    
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(int));
    
            // Strings follow the same rule with typeof(string). An empty string is not null, so it
            // is sent as an empty value rather than NULL.
            var filterParameter = filter != null ?
                new ObjectParameter("Filter", filter) :
                new ObjectParameter("Filter", typeof(string));
    
            // The parameter names above must match the function import's parameter names in the
            // model, and the import name must match exactly. A renamed parameter fails at run
            // time, not at compile time.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetActiveCategoryByParentId_Result>("GetActiveCategoryByParentId", moduleIDParameter, hierarchyIdParameter, categoryIdParameter, userIdParameter, filterParameter);
        }
    
        /// <summary>
        /// This import takes no parameters, so it passes only the import name.
        /// </summary>
        public virtual ObjectResult<GetActiveProductClass_Result> GetActiveProductClass()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetActiveProductClass_Result>("GetActiveProductClass");
        }
    
        /// <summary>
        /// A null name is passed on as NULL. Any filtering by name happens inside the stored
        /// procedure.
        /// </summary>
        public virtual ObjectResult<GetAllProductGroup_Result> GetAllProductGroup(string name)
        {
            var nameParameter = name != null ?
                new ObjectParameter("Name", name) :
                new ObjectParameter("Name", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetAllProductGroup_Result>("GetAllProductGroup", nameParameter);
        }
    
        public virtual ObjectResult<GetAllProductDiscountGroup_Result> GetAllProductDiscountGroup(string name)
        {
            var nameParameter = name != null ?
                new ObjectParameter("Name", name) :
                new ObjectParameter("Name", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetAllProductDiscountGroup_Result>("GetAllProductDiscountGroup", nameParameter);
        }
    
        public virtual ObjectResult<GetAllSupplier_Result> GetAllSupplier(string name)
        {
            var nameParameter = name != null ?
                new ObjectParameter("Name", name) :
                new ObjectParameter("Name", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetAllSupplier_Result>("GetAllSupplier", nameParameter);
        }
    
        /// <summary>
        /// The scope module id is the only argument. Null goes to the procedure as an int-typed
        /// NULL.
        /// </summary>
        public virtual ObjectResult<GetAttributeByScopeModuleId_Result> GetAttributeByScopeModuleId(Nullable<int> scopeModuleId)
        {
            var scopeModuleIdParameter = scopeModuleId.HasValue ?
                new ObjectParameter("ScopeModuleId", scopeModuleId) :
                new ObjectParameter("ScopeModuleId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetAttributeByScopeModuleId_Result>("GetAttributeByScopeModuleId", scopeModuleIdParameter);
        }
    
        /// <summary>
        /// This method takes the same five arguments as GetActiveCategoryByParentId but in a
        /// different order, with hierarchyId first and moduleId third. Because the first four are
        /// all int?, swapping positional arguments between the two calls still compiles. Named
        /// arguments avoid that.
        /// </summary>
        public virtual ObjectResult<GetCategoryHierarchyLevels_Result> GetCategoryHierarchyLevels(Nullable<int> hierarchyId, Nullable<int> categoryId, Nullable<int> moduleId, Nullable<int> userId, string filter)
        {
            var hierarchyIdParameter = hierarchyId.HasValue ?
                new ObjectParameter("HierarchyId", hierarchyId) :
                new ObjectParameter("HierarchyId", typeof(int));
    
            var categoryIdParameter = categoryId.HasValue ?
                new ObjectParameter("CategoryId", categoryId) :
                new ObjectParameter("CategoryId", typeof(int));
    
            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(int));
    
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(int));
    
            var filterParameter = filter != null ?
                new ObjectParameter("Filter", filter) :
                new ObjectParameter("Filter", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetCategoryHierarchyLevels_Result>("GetCategoryHierarchyLevels", hierarchyIdParameter, categoryIdParameter, moduleIdParameter, userIdParameter, filterParameter);
        }
    
        /// <summary>
        /// Ten arguments map one-to-one onto the procedure's parameters. iRFrom, iRTo and
        /// categories are passed as strings unchanged, and any parsing of them happens in the
        /// database. Each null int? or string becomes a typed NULL as above.
        /// </summary>
        public virtual ObjectResult<GetProductDetails_Result> GetProductDetails(string iRFrom, string iRTo, Nullable<int> productGrpId, Nullable<int> discountGrpId, Nullable<int> supplierId, Nullable<int> productClass, string categories, Nullable<int> moduleId, Nullable<int> userId, string filter)
        {
            var iRFromParameter = iRFrom != null ?
                new ObjectParameter("IRFrom", iRFrom) :
                new ObjectParameter("IRFrom", typeof(string));
    
            var iRToParameter = iRTo != null ?
                new ObjectParameter("IRTo", iRTo) :
                new ObjectParameter("IRTo", typeof(string));
    
            var productGrpIdParameter = productGrpId.HasValue ?
                new ObjectParameter("ProductGrpId", productGrpId) :
                new ObjectParameter("ProductGrpId", typeof(int));
    
            var discountGrpIdParameter = discountGrpId.HasValue ?
                new ObjectParameter("DiscountGrpId", discountGrpId) :
                new ObjectParameter("DiscountGrpId", typeof(int));
    
            var supplierIdParameter = supplierId.HasValue ?
                new ObjectParameter("SupplierId", supplierId) :
                new ObjectParameter("SupplierId", typeof(int));
    
            var productClassParameter = productClass.HasValue ?
                new ObjectParameter("ProductClass", productClass) :
                new ObjectParameter("ProductClass", typeof(int));
    
            var categoriesParameter = categories != null ?
                new ObjectParameter("Categories", categories) :
                new ObjectParameter("Categories", typeof(string));
    
            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(int));
    
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(int));
    
            var filterParameter = filter != null ?
                new ObjectParameter("Filter", filter) :
                new ObjectParameter("Filter", typeof(string));
    
            // Each returned row fills a GetProductDetails_Result by column name. The ID columns
            // are non-nullable int, so a NULL in any of them makes materialization fail while
            // enumerating.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetProductDetails_Result>("GetProductDetails", iRFromParameter, iRToParameter, productGrpIdParameter, discountGrpIdParameter, supplierIdParameter, productClassParameter, categoriesParameter, moduleIdParameter, userIdParameter, filterParameter);
        }
    
        /// <summary>
        /// The result is ObjectResult&lt;string&gt;: the procedure's single returned column is read
        /// as one string per row. After groupBy, the remaining ten arguments share the names and
        /// order of GetProductDetails, so a caller can pass the same filter values to both.
        /// </summary>
        public virtual ObjectResult<string> GetProductGroupingValues(string groupBy, string iRFrom, string iRTo, Nullable<int> productGrpId, Nullable<int> discountGrpId, Nullable<int> supplierId, Nullable<int> productClass, string categories, Nullable<int> moduleId, Nullable<int> userId, string filter)
        {
            var groupByParameter = groupBy != null ?
                new ObjectParameter("GroupBy", groupBy) :
                new ObjectParameter("GroupBy", typeof(string));
    
            var iRFromParameter = iRFrom != null ?
                new ObjectParameter("IRFrom", iRFrom) :
                new ObjectParameter("IRFrom", typeof(string));
    
            var iRToParameter = iRTo != null ?
                new ObjectParameter("IRTo", iRTo) :
                new ObjectParameter("IRTo", typeof(string));
    
            var productGrpIdParameter = productGrpId.HasValue ?
                new ObjectParameter("ProductGrpId", productGrpId) :
                new ObjectParameter("ProductGrpId", typeof(int));
    
            var discountGrpIdParameter = discountGrpId.HasValue ?
                new ObjectParameter("DiscountGrpId", discountGrpId) :
                new ObjectParameter("DiscountGrpId", typeof(int));
    
            var supplierIdParameter = supplierId.HasValue ?
                new ObjectParameter("SupplierId", supplierId) :
                new ObjectParameter("SupplierId", typeof(int));
    
            var productClassParameter = productClass.HasValue ?
                new ObjectParameter("ProductClass", productClass) :
                new ObjectParameter("ProductClass", typeof(int));
    
            var categoriesParameter = categories != null ?
                new ObjectParameter("Categories", categories) :
                new ObjectParameter("Categories", typeof(string));
    
            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(int));
    
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(int));
    
            var filterParameter = filter != null ?
                new ObjectParameter("Filter", filter) :
                new ObjectParameter("Filter", typeof(string));
    
            // groupByParameter is listed first here, but EF matches each ObjectParameter to the
            // function import by name, not by its position in this list.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<string>("GetProductGroupingValues", groupByParameter, iRFromParameter, iRToParameter, productGrpIdParameter, discountGrpIdParameter, supplierIdParameter, productClassParameter, categoriesParameter, moduleIdParameter, userIdParameter, filterParameter);
        }
    }
}
