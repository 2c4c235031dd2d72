/*
 * Exposes catalog-administration operations by forwarding each call to a business-layer object.
 * The operations cover restricted products and categories, product shipping rates, attribute
 * groups and attributes, catalogs, hierarchies, product classes, discount groups, related
 * products, audit lists, dashboards, site settings, product search, and CMS pages and blocks.
 * Every method creates a new RenreBex.BLL object (Product, AttributeGroup, Catalog, Hierarchy,
 * Category, Audittorial, CommonClass or CMS), passes its arguments in the order received and
 * returns that object's result unchanged. Because of this, no state is shared between calls and no
 * call order is required. All methods but SetProductReviewStatus wrap the work in a try block that
 * writes any exception to Log.Instance and then rethrows it.
 */
using System;
using RenreBex.BO;
using RenreBex.BO.CMS;
using RenreBex.Common;
using System.ServiceModel;
using RenreBex.Service.Admin;
using RenreBex.Service.DealerPortal;

namespace RenreBex.Service
{
    public partial class AdminService : IShopper, IAccount, IRoles, IPermissions, IStylesAndThemes, IProduct, ICategory, IAttribute, ICatalog, IHierarchy, IFamily, ISupplier, IUserGroup, ICustomer, IImportExport, IAudittorial, IOutput, ICommon, IOrder, IPromotion, ICMS, ISiteSettings, IPostType, IBulk, IWebsite, IDealerCMS, IDealerProduct, IDealerCustomer, IDealerOrder
    {
        /// <summary>
        /// Forwards companyID before groupID, the reverse of the groupID, companyID order taken by
        /// GetRestrictedCategoriesAndProducts. Both are plain ints, so a caller that swaps them
        /// still compiles and sends each value to the wrong slot.
        /// </summary>
        public Product DeleteRestrictedProductsAndCategories(int companyID, int groupID, int productID, int categoryID)
        {
            // The try block covers the constructor as well as the call, so a failure while
            // building the business object is logged the same way as a failure inside it.
            try
            {
                // The business object lives only for this call and is then dropped, so nothing it
                // holds carries over to the next request.
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.DeleteRestrictedProductsAndCategories(companyID, groupID, productID, categoryID);
            }
            catch (Exception ex)
            {
                // The exception object is written before it leaves the method, so the log entry
                // exists even when the caller handles the rethrown exception.
                Log.Instance.Write(ex);
                // A bare throw rethrows the same exception with its original stack trace; writing
                // throw ex would restart the trace at this line and hide where the business layer
                // failed.
                throw;
            }
        }
        /// <summary>
        /// Takes no arguments, so the array returned depends only on BLL.Product; an empty array or
        /// null from it reaches the caller as is.
        /// </summary>
        public Groups[] GetAllGroups()
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetAllGroups();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Takes groupID then companyID and forwards them in that order, which is reversed relative
        /// to DeleteRestrictedProductsAndCategories.
        /// </summary>
        public RestrictedCategoriesAndProducts GetRestrictedCategoriesAndProducts(int groupID, int companyID)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetRestrictedCategoriesAndProducts(groupID, companyID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// The product text goes through untouched: no trim, length check or null check happens
        /// here, so an empty or null string reaches BLL.Product exactly as sent.
        /// </summary>
        public Product[] GetProductForAutoComplete(string product, int groupID, int companyID)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetProductForAutoComplete(product, groupID, companyID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// No filter or paging argument is accepted, so nothing in this wrapper limits the size of
        /// the returned array.
        /// </summary>
        public Product[] GetAllProduct()
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetAllProduct();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Forwards productID, userId, filter and the paging object in that order and returns the
        /// grid BLL.Product builds.
        /// </summary>
        public CustomGrid GetProductShippingRateByProductID(int productID, int userId, string filter, PageingSorting objPageSort) // For Product Shipping
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetProductShippingRateByProductID(productID,userId, filter,objPageSort);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// The return type is written as BO.State; productID and countryID are forwarded without
        /// any check for zero or negative values.
        /// </summary>
        public BO.State[] GetStatesByProductIDAndCountryID(int productID, int countryID) // For Product Shipping
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetStatesByProductIDAndCountryID(productID, countryID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// objRate is handed to BLL.Product without a null check, and whatever Product it returns
        /// goes back to the caller.
        /// </summary>
        public Product SaveProductShippingRate(Product objRate) // For Product Shipping
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.SaveProductShippingRate(objRate);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// The rate is identified by productID together with rateID, and both are forwarded in that
        /// order.
        /// </summary>
        public Product DeleteProductShippingRate(int productID, int rateID) // For Product Shipping
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.DeleteProductShippingRate(productID, rateID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

   

        /// <summary>
        /// Unlike every other method here, this one has no try/catch. An exception from
        /// constructing BLL.Product or from the call reaches the caller with no Log.Instance entry.
        /// </summary>
        public Product SetProductReviewStatus(int reviewID, bool value)
        {
            RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
            return _obj.SetProductReviewStatus(reviewID, value);
        }
        /// <summary>
        /// Switches to BLL.AttributeGroup. Here the paging object comes first, ahead of userId and
        /// filter, and callers must match that order.
        /// </summary>
        public CustomGrid GetAttributeGroupType(PageingSorting objPageSort, int userId, string filter)
        {
            try
            {
                RenreBex.BLL.AttributeGroup _obj = new RenreBex.BLL.AttributeGroup();
                return _obj.GetAttributeGroupType(objPageSort, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// grouptypeid is forwarded unchanged, and the ProductAttribute array comes straight from
        /// BLL.AttributeGroup.
        /// </summary>
        public ProductAttribute[] GetDisassociatedAttribute(int grouptypeid)
        {
            try
            {
                RenreBex.BLL.AttributeGroup _obj = new RenreBex.BLL.AttributeGroup();
                return _obj.GetDisassociatedAttribute(grouptypeid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Takes only grouptypeID with no paging object or filter, although it returns the same
        /// CustomGrid type as the paged getters.
        /// </summary>
        public CustomGrid GetAttributeGroups(int grouptypeID)
        {
            try
            {
                RenreBex.BLL.AttributeGroup _obj = new RenreBex.BLL.AttributeGroup();
                return _obj.GetAttributeGroups(grouptypeID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the AttributeGroupType produced by the business layer; this wrapper does not
        /// check whether grouptypeID refers to an existing record.
        /// </summary>
        public AttributeGroupType DeleteAttributeGroupType(int grouptypeID)
        {
            try
            {
                RenreBex.BLL.AttributeGroup _obj = new RenreBex.BLL.AttributeGroup();
                return _obj.DeleteAttributeGroupType(grouptypeID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Deletes by groupid alone. No userId is passed here, unlike DeleteCatalog or
        /// DeleteHierarchy.
        /// </summary>
        public AttributeGroup DeleteAttributeGroup(int groupid)
        {
            try
            {
                RenreBex.BLL.AttributeGroup _obj = new RenreBex.BLL.AttributeGroup();
                return _obj.DeleteAttributeGroup(groupid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// name, Description and groupTypeID are forwarded in that order; any choice between
        /// inserting and updating is left to BLL.AttributeGroup.
        /// </summary>
        public AttributeGroupType SaveAndUpdateAttributeGroupType(string name, string Description, int groupTypeID)
        {
            try
            {
                RenreBex.BLL.AttributeGroup _obj = new RenreBex.BLL.AttributeGroup();
                return _obj.SaveAndUpdateAttributeGroupType(name, Description, groupTypeID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// The whole AttributeGroup object is passed through without inspection, and the
        /// AttributeGroup returned comes from the business layer.
        /// </summary>
        public AttributeGroup SaveAttributeGroup(AttributeGroup objAttri)
        {
            try
            {
                RenreBex.BLL.AttributeGroup _obj = new RenreBex.BLL.AttributeGroup();
                return _obj.SaveAttributeGroup(objAttri);               
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// The new ordering arrives as a CustomGrid, the same type the grid getters return; this
        /// wrapper reads none of its fields before forwarding it.
        /// </summary>
        public AttributeGroupType AttributeGroupTypeSortOrder(CustomGrid objgrouptype)
        {
            try
            {
                RenreBex.BLL.AttributeGroup _obj = new RenreBex.BLL.AttributeGroup();
                return _obj.AttributeGroupTypeSortOrder(objgrouptype);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Mirrors AttributeGroupTypeSortOrder but returns an AttributeGroup; the CustomGrid is
        /// forwarded as received.
        /// </summary>
        public AttributeGroup AttributeGroupSortOrder(CustomGrid objgrouptype)
        {
            try
            {
                RenreBex.BLL.AttributeGroup _obj = new RenreBex.BLL.AttributeGroup();
                return _obj.AttributeGroupSortOrder(objgrouptype);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// TypeId leads the argument list, followed by the paging object, userId and filter, and
        /// all four pass through in that order.
        /// </summary>
        public CustomGrid GetAttributeGridGroupBy(int TypeId, PageingSorting objPageSort, int userId, string filter)
        {
            try
            {
                RenreBex.BLL.AttributeGroup _obj = new RenreBex.BLL.AttributeGroup();
                return _obj.GetAttributeGridGroupBy(TypeId, objPageSort,userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// id and userId are forwarded in that order; a missing attribute produces whatever result
        /// BLL.AttributeGroup returns for it.
        /// </summary>
        public ProductAttribute GetAttributeByID(int id, int userId)
        {
            try
            {
                RenreBex.BLL.AttributeGroup _obj = new RenreBex.BLL.AttributeGroup();
                return _obj.GetAttributeByID(id, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// The attribute object goes to BLL.AttributeGroup as a single argument, with no separate
        /// userId.
        /// </summary>
        public ProductAttribute SaveAndUpdateAttribute(ProductAttribute objpro) //For Attribute
        {
            try
            {
                RenreBex.BLL.AttributeGroup _obj = new RenreBex.BLL.AttributeGroup();
                return _obj.SaveAndUpdateAttribute(objpro);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Five arguments pass through in order: the attribute, the HtmlExpression string, userId,
        /// the IsDefaultChecked flag and the UpdRegExAttrId string. None of the strings is
        /// validated here.
        /// </summary>
        public ProductAttribute UpdateAttributeDetails(ProductAttribute objpro, string HtmlExpression, int userId, bool IsDefaultChecked, string UpdRegExAttrId)
        {
            try
            {
                RenreBex.BLL.AttributeGroup _obj = new RenreBex.BLL.AttributeGroup();
                return _obj.UpdateAttributeDetails(objpro,HtmlExpression,userId,IsDefaultChecked,UpdRegExAttrId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Input and result are both plain strings; AttributeDetails reaches BLL.AttributeGroup
        /// unparsed, so its expected format is set entirely there.
        /// </summary>
        public string UpdateAttributeNumericValues(string AttributeDetails)
        {
            try
            {
                RenreBex.BLL.AttributeGroup _obj = new RenreBex.BLL.AttributeGroup();
                return _obj.UpdateAttributeNumericValues(AttributeDetails);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Switches to BLL.Catalog. catalogid, userId, filter and the fully qualified
        /// RenreBex.BO.PageingSorting are forwarded in that order.
        /// </summary>
        public CustomGrid GetAllCatalogAuditorial(int catalogid, int userId, string filter, RenreBex.BO.PageingSorting objsort)
        {
            try
            {
                RenreBex.BLL.Catalog catalog = new RenreBex.BLL.Catalog();
                return catalog.GetAllCatalogAuditorial(catalogid, userId, filter, objsort);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// The whole Catalog object is handed over, and the Catalog the business layer produces for
        /// the copy is returned.
        /// </summary>
        public Catalog CopyCatalog(Catalog objcat)
        {
            try
            {
                RenreBex.BLL.Catalog catalog = new RenreBex.BLL.Catalog();
                return catalog.CopyCatalog(objcat);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// catalogId and userId are forwarded together, so the business layer receives the acting
        /// user along with the catalog to delete.
        /// </summary>
        public Catalog DeleteCatalog(int catalogId, int userId) // For Catalog
        {
            try
            {
                RenreBex.BLL.Catalog _obj = new RenreBex.BLL.Catalog();
                return _obj.DeleteCatalog(catalogId, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// The IsActive flag, true or false, is forwarded unchanged between CatalogId and UserId;
        /// this wrapper does not compare it with the current state.
        /// </summary>
        public Catalog UpdateCatalogIsActiveStatus(int CatalogId, bool IsActive, int UserId)
        {
            try
            {
                RenreBex.BLL.Catalog _obj = new RenreBex.BLL.Catalog();
                return _obj.UpdateCatalogIsActiveStatus(CatalogId, IsActive,UserId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Switches to BLL.Hierarchy; id and userId are forwarded in that order.
        /// </summary>
        public Hierarchy GetHierarchyInformationbyId(int id, int userId)
        {
            try
            {
                RenreBex.BLL.Hierarchy _obj = new RenreBex.BLL.Hierarchy();
                return _obj.GetHierarchyInformationbyId(id, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Follows the same argument order as GetAllCatalogAuditorial: the ID, userId, filter, then
        /// the fully qualified paging object.
        /// </summary>
        public CustomGrid GetAllHierarchyAuditorial(int hierarchyid, int userId, string filter, RenreBex.BO.PageingSorting objsort)
        {
            try
            {
                RenreBex.BLL.Hierarchy hierarchy = new RenreBex.BLL.Hierarchy();
                return hierarchy.GetAllHierarchyAuditorial(hierarchyid, userId, filter, objsort);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// The Hierarchy object is passed through whole; any decision between adding and updating
        /// is made by BLL.Hierarchy.
        /// </summary>
        public Hierarchy AddUpdatehierarchy(Hierarchy boHierarchy) // For Hierarchy
        {
            try
            {
                RenreBex.BLL.Hierarchy _obj = new RenreBex.BLL.Hierarchy();
                return _obj.AddUpdatehierarchy(boHierarchy);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Takes a Hierarchy and a Catalog array. Both are passed as given, so an empty or null
        /// array reaches BLL.Hierarchy without a check here.
        /// </summary>
        public Hierarchy CopyHierarchy(Hierarchy objhier, Catalog[] objcat)
        {
            try
            {
                RenreBex.BLL.Hierarchy hierarchy = new RenreBex.BLL.Hierarchy();
                return hierarchy.CopyHierarchy(objhier, objcat);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// hierarchyId and userId are forwarded in that order, matching DeleteCatalog.
        /// </summary>
        public Hierarchy DeleteHierarchy(int hierarchyId, int userId)
        {
            try
            {
                RenreBex.BLL.Hierarchy _obj = new RenreBex.BLL.Hierarchy();
                return _obj.DeleteHierarchy(hierarchyId, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Same shape as UpdateCatalogIsActiveStatus: the ID, the flag, then UserId.
        /// </summary>
        public Hierarchy UpdateHierarchyIsActiveStatus(int HierarchyId, bool IsActive, int UserId)
        {
            try
            {
                RenreBex.BLL.Hierarchy _obj = new RenreBex.BLL.Hierarchy();
                return _obj.UpdateHierarchyIsActiveStatus(HierarchyId, IsActive,UserId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Back on BLL.Product for product classes. The paging object leads, followed by userId and
        /// filter, the same order as GetAttributeGroupType.
        /// </summary>
        public CustomGrid GetAllProductClass(PageingSorting objPageSort, int userId, string filter)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetAllProductClass(objPageSort,userId,filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// productclassid and userId are forwarded as received, with no range check on either.
        /// </summary>
        public ProductClass GetProductClassByID(int productclassid, int userId)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetProductClassByID(productclassid, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Returns a string rather than a ProductClass; its content is whatever BLL.Product
        /// produces for the status change.
        /// </summary>
        public string UpdateProductClassIsActiveStatusByID(int productclassid, bool IsActive, int userid)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.UpdateProductClassIsActiveStatusByID(productclassid, IsActive, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// The ProductClass object and userId pass through together, and the returned ProductClass
        /// comes from the business layer.
        /// </summary>
        public ProductClass SaveAndUpdateProductClass(ProductClass objproclass, int userId)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.SaveAndUpdateProductClass(objproclass, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// productClassID and userId are forwarded in that order.
        /// </summary>
        public ProductClass DeleteProductClass(int productClassID, int userId)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.DeleteProductClass(productClassID, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// productClassID comes first, then the paging object, userId and filter, all forwarded in
        /// that order.
        /// </summary>
        public CustomGrid GetAllAssociatedProductClassAndProduct(int productClassID, PageingSorting objPageSort, int userId, string filter)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetAllAssociatedProductClassAndProduct(productClassID, objPageSort,userId,filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Takes ProductClassID and ProductID but no userId, unlike DeleteProductClass.
        /// </summary>
        public ProductClass DeleteAssociatedProductClassAndProduct(int ProductClassID, int ProductID)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.DeleteAssociatedProductClassAndProduct(ProductClassID, ProductID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        
        /// <summary>
        /// Six arguments pass in order: the typename, typeValue and searchText strings,
        /// productClassID, _userId and filter. None of the strings is checked for null or empty
        /// here.
        /// </summary>
        public Product[] GetProductSearchBySettingsforClass(string typename, string typeValue, string searchText, int productClassID, int _userId, string filter) // for Product Search
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetProductSearchBySettingsforClass(typename, typeValue, searchText, productClassID, _userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// objpro, ProductClassID and userId are forwarded in that order, so the target class ID
        /// travels both as an argument and possibly inside objpro, whichever the business layer
        /// reads.
        /// </summary>
        public ProductClass AddProductsToProductClass(ProductClass objpro, int ProductClassID, int userId)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.AddProductsToProductClass(objpro, ProductClassID,userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Discount groups follow the same layout as product classes, starting with this paged
        /// list: the paging object, then userId and filter.
        /// </summary>
        public CustomGrid GetAllProductDiscountGroup(PageingSorting objPageSort, int userId, string filter)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetAllProductDiscountGroup(objPageSort,userId,filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// discountgroupid and userId are forwarded unchanged.
        /// </summary>
        public DiscountGroup GetProductDiscountGroupByID(int discountgroupid, int userId)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetProductDiscountGroupByID(discountgroupid, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Returns a string like UpdateProductClassIsActiveStatusByID; the ID, flag and userid pass
        /// through in order.
        /// </summary>
        public string UpdateProductDiscountGroupIsActiveStatusByID(int discountgroupid, bool IsActive, int userid)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.UpdateProductDiscountGroupIsActiveStatusByID(discountgroupid, IsActive, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// The DiscountGroup object and userId go to BLL.Product together.
        /// </summary>
        public DiscountGroup SaveAndUpdateProductDiscountGroup(DiscountGroup objDisGroup, int userId)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.SaveAndUpdateProductDiscountGroup(objDisGroup, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// The spelling DeleteProductDiscountGorup is the member called on BLL.Product, so the two
        /// names have to match for this call to compile.
        /// </summary>
        public DiscountGroup DeleteProductDiscountGorup(int discountgroupid, int userId)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.DeleteProductDiscountGorup(discountgroupid, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// discountgroupid leads, followed by the paging object, userId and filter.
        /// </summary>
        public CustomGrid GetAllAssociatedDiscountGroupAndProduct(int discountgroupid,PageingSorting objPageSort, int userId, string filter)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetAllAssociatedDiscountGroupAndProduct(discountgroupid, objPageSort,userId,filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Takes discountgroupid and ProductID with no userId, mirroring
        /// DeleteAssociatedProductClassAndProduct.
        /// </summary>
        public DiscountGroup DeleteAssociatedDiscountGroupAndProduct(int discountgroupid, int ProductID)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.DeleteAssociatedDiscountGroupAndProduct(discountgroupid, ProductID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Same six-argument shape as GetProductSearchBySettingsforClass, with discountgroupid in
        /// the fifth-from-last position instead of productClassID.
        /// </summary>
        public Product[] GetProductSearchBySettingsforDiscountGroup(string typename, string typeValue, string searchText, int discountgroupid, int _userId, string filter) // for Product Search
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetProductSearchBySettingsforDiscountGroup(typename, typeValue, searchText, discountgroupid, _userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// objpro, DiscountGroupID and userId are forwarded in that order.
        /// </summary>
        public DiscountGroup AddProductsToDiscountGroup(DiscountGroup objpro, int DiscountGroupID, int userId)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.AddProductsToDiscountGroup(objpro, DiscountGroupID,userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Takes no arguments and returns the ProductType array from BLL.Product unchanged.
        /// </summary>
        public ProductType[] GetAllRelatedProductType()
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetAllRelatedProductType();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// id, name and userid pass through in that order; name is not checked for null or empty
        /// here.
        /// </summary>
        public ProductType SaveAndUpdateRelatedProductType(int id, string name, int userid)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.SaveAndUpdateRelatedProductType(id, name, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Five arguments in order: relatedProductTypeID, productID, the paging object, userId and
        /// filter.
        /// </summary>
        public CustomGrid GetRelatedProductByRelatedProductTypeID(int relatedProductTypeID, int productID, PageingSorting objPageSort, int userId, string filter)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetRelatedProductByRelatedProductTypeID(relatedProductTypeID, productID, objPageSort, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// objPro is an array of Product forwarded with the type ID, the product ID and userId. An
        /// empty array reaches BLL.Product without a check.
        /// </summary>
        public Product SaveAndUpdateRelatedProduct(int relatedProductTypeID, int productID, Product[] objPro, int userId)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.SaveAndUpdateRelatedProduct(relatedProductTypeID,productID, objPro, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Returns a string, as the other IsActive updates for product classes and discount groups
        /// do.
        /// </summary>
        public string UpdateRelatedProductIsActiveStatusByID(int relatedProductID, bool IsActive, int userid)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.UpdateRelatedProductIsActiveStatusByID(relatedProductID, IsActive, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Argument order is prouductID, relatedProductID, relatedProductTypeID, then userId. All
        /// are ints, so a swapped pair still compiles.
        /// </summary>
        public Product DeleteRelatedProduct(int prouductID, int relatedProductID, int relatedProductTypeID, int userId)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.DeleteRelatedProduct(prouductID, relatedProductID, relatedProductTypeID, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Seven arguments in order: three search strings, productTypeid, productID, _userId and
        /// filter.
        /// </summary>
        public Product[] GetProductSearchBySettingsforRelatedProduct(string typename, string typeValue, string searchText, int productTypeid,int productID, int _userId, string filter) // for Product Search
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetProductSearchBySettingsforRelatedProduct(typename, typeValue, searchText, productTypeid, productID, _userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Switches to BLL.Category and takes no arguments.
        /// </summary>
        public Category[] GetAllCategory()
        {
            try
            {
                RenreBex.BLL.Category _obj = new RenreBex.BLL.Category();
                return _obj.GetAllCategory();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// CategoryId is a Product object rather than an int, and it is forwarded with selectionID
        /// and ProductID.
        /// </summary>
        public Product[] GetProductsforAdvancedSearchByCategoryId(Product CategoryId, int selectionID, int ProductID)
        {
            try
            {
                RenreBex.BLL.Product _obj = new RenreBex.BLL.Product();
                return _obj.GetProductsforAdvancedSearchByCategoryId(CategoryId, selectionID,ProductID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Switches to BLL.Audittorial. TypeID, AuditTypeID, the Filter string and the IsAsc flag
        /// are forwarded in that order.
        /// </summary>
        public Auditorial[] GetAuditorialByTypeID(int TypeID, int AuditTypeID, string Filter, bool IsAsc)
        {
            try
            {
                RenreBex.BLL.Audittorial _obj = new RenreBex.BLL.Audittorial();
                return _obj.GetAuditorialByTypeID(TypeID, AuditTypeID, Filter, IsAsc);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Switches to BLL.CommonClass for dashboard data, keyed only by userId.
        /// </summary>
        public Dashboard[] GetDashboardByUserID(int userId)
        {
            try
            {
                RenreBex.BLL.CommonClass _obj = new RenreBex.BLL.CommonClass();
                return _obj.GetDashboardByUserID(userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// userID is the only argument, and the Dashboard array is returned unchanged.
        /// </summary>
        public Dashboard[] GetDisassociatedDashBoardItemsByUserID(int userID)
        {
            try
            {
                RenreBex.BLL.CommonClass _obj = new RenreBex.BLL.CommonClass();
                return _obj.GetDisassociatedDashBoardItemsByUserID(userID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// For example, userID 7, itemID 3 and position 2 reach BLL.CommonClass.SaveDashBoardItems
        /// as (7, 3, 2). This wrapper does not check that position is in range.
        /// </summary>
        public Dashboard SaveDashBoardItems(int userID, int itemID, int position)
        {
            try
            {
                RenreBex.BLL.CommonClass _obj = new RenreBex.BLL.CommonClass();
                return _obj.SaveDashBoardItems(userID, itemID, position);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// id and userID are forwarded in that order.
        /// </summary>
        public Dashboard DeleteDashBoardItems(int id, int userID)
        {
            try
            {
                RenreBex.BLL.CommonClass _obj = new RenreBex.BLL.CommonClass();
                return _obj.DeleteDashBoardItems(id, userID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Takes no arguments and returns the SiteSetting array from BLL.CommonClass unchanged.
        /// </summary>
        public SiteSetting[] ConfigurationGetSiteSettings()
        {
            try
            {
                RenreBex.BLL.CommonClass _obj = new RenreBex.BLL.CommonClass();
                return _obj.ConfigurationGetSiteSettings();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Thirteen arguments pass straight through in the declared order, ending with tabletype
        /// and websiteid. Since most are ints or strings, any reordering by a caller compiles
        /// unnoticed.
        /// </summary>
        public Product[] GetCommonProductSearch(string searchby, string typeattributeId, string searchValue, int userId, string filter, int selectFuncId, int productId, int typeGroupId, int customerID, int customerGroupID, int customerCompanyID, string tabletype, int websiteid)
        {
            try
            {
                RenreBex.BLL.CommonClass oCommonBal = new RenreBex.BLL.CommonClass();
                return oCommonBal.GetCommonProductSearch(searchby, typeattributeId, searchValue, userId, filter, selectFuncId, productId, typeGroupId, customerID, customerGroupID, customerCompanyID, tabletype, websiteid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// As in GetProductsforAdvancedSearchByCategoryId, CategoryId is a Product object; it goes
        /// to BLL.CommonClass with selectFuncId, typeGroupId and customerID.
        /// </summary>
        public Product[] GetCommonProductAdvancedSearch(Product CategoryId, int selectFuncId, int typeGroupId, int customerID)
        {
            try
            {
                RenreBex.BLL.CommonClass oCommonBal = new RenreBex.BLL.CommonClass();
                return oCommonBal.GetCommonProductAdvancedSearch(CategoryId, selectFuncId, typeGroupId, customerID);
            }
            catch (Exception ex)
            {
               Log.Instance.Write(ex);
               throw;
            }
        }

        /// <summary>
        /// Switches to BLL.CMS. typeID, the paging object, userId and filter are forwarded in that
        /// order.
        /// </summary>
        public CustomGrid GetAllPageByTypeID(int typeID, PageingSorting objPage, int userId, string filter)
        {
            try
            {
                RenreBex.BLL.CMS _oCms = new RenreBex.BLL.CMS();
                return _oCms.GetAllPageByTypeID(typeID, objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// The Information object goes in with typeID and userId, and the Information returned by
        /// BLL.CMS is handed back.
        /// </summary>
        public Information SaveAndUpdatePageAndBlock(Information objInfo, int typeID, int userId)
        {
            try
            {
                RenreBex.BLL.CMS _oCms = new RenreBex.BLL.CMS();
                return _oCms.SaveAndUpdatePageAndBlock(objInfo, typeID, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// pageID, userId and filter are forwarded in that order.
        /// </summary>
        public Information GetPageByID(int pageID, int userId, string filter)
        {
            try
            {
                RenreBex.BLL.CMS _oCms = new RenreBex.BLL.CMS();
                return _oCms.GetPageByID(pageID, userId,filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// pageID leads, followed by the paging object, userId and filter, the same order as
        /// GetAllPageByTypeID.
        /// </summary>
        public CustomGrid GetBlocksByPageID(int pageID, PageingSorting objPage, int userId, string filter)
        {
            try
            {
                RenreBex.BLL.CMS _oCms = new RenreBex.BLL.CMS();
                return _oCms.GetBlocksByPageID(pageID, objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// Returns a Content object rather than an Information, and forwards blockID, userId and
        /// filter.
        /// </summary>
        public Content GetBlockByID(int blockID, int userId, string filter)
        {
            try
            {
                RenreBex.BLL.CMS _oCms = new RenreBex.BLL.CMS();
                return _oCms.GetBlockByID(blockID, userId,filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        /// <summary>
        /// pageID and userId are forwarded, and the Information produced by BLL.CMS for the delete
        /// is returned.
        /// </summary>
        public Information DeletePage(int pageID, int userId)
        {
            try
            {
                RenreBex.BLL.CMS _oCms = new RenreBex.BLL.CMS();
                return _oCms.DeletePage(pageID, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
    }
}
