using System;
using RenreBex.BO;
using RenreBex.Common;
using RenreBex.Service.User;

namespace RenreBex.Service
{
    /// <summary>
    /// Implements the shopper-facing category, settings, search and product contracts. Each method
    /// builds a fresh business-layer object per call, so no state is shared between requests.
    /// </summary>
    public class UserService : IUserCategory, IUserSettings, IUserSolr, IUserProduct
    {
        /// <summary>
        /// Gets the hierarchy of categories from shopper.
        /// </summary>
        /// <param name="shopperId">The shopper id.</param>
        /// <returns></returns>
        public Category[] GetCategoryHierarchy(int shopperId)
        {
            // Any failure in the business layer is logged here before it reaches the caller.
            try
            {
                RalviVia.BLL.Category objCategory = new RalviVia.BLL.Category();
                return objCategory.GetCategoryHierarchy(shopperId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                // Rethrows after logging so the service call still fails rather than returning a
                // null hierarchy.
                throw ex;
            }
        }

        /// <summary>
        /// Gets the sub category products.
        /// </summary>
        /// <param name="categoryId">The category id.</param>
        /// <param name="shopperId">The shopper id.</param>
        /// <returns></returns>
        public CategoriesAndProducts GetSubCategoryProducts(int categoryId, int shopperId)
        {
            try
            {
                // A new Category object per call; nothing is cached across shoppers.
                RalviVia.BLL.Category objCategory = new RalviVia.BLL.Category();
                return objCategory.GetSubCategoryProducts(categoryId, shopperId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                // Rethrown after logging so the caller sees the failure instead of an empty
                // result.
                throw ex;
            }
        }

        /// <summary>
        /// Get Category Products       
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="objSort">objSort</param>
        /// <returns>Object of CategoriesAndProducts</returns>
        public CategoriesAndProducts GetCategoryProducts(int categoryId, int shopperId, PageingSorting objSort)
        {
            try
            {
                RalviVia.BLL.Category objCategory = new RalviVia.BLL.Category();
                // Paging and sorting are passed through untouched; this layer adds no default when
                // objSort is null.
                return objCategory.GetCategoryProducts(categoryId, shopperId, objSort);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gets the attributesby product id.
        /// </summary>
        /// <param name="productId">The product id.</param>
        /// <param name="shopperId">The shopper id.</param>
        /// <returns></returns>
        public Product GetAttributesbyProductId(int productId, int shopperId)
        {
            try
            {
                RalviVia.BLL.Product objProduct = new RalviVia.BLL.Product();
                // The shopper id is forwarded with the product id, so the same product can come
                // back with different attributes for different shoppers.
                return objProduct.GetAttributesbyProductId(productId,shopperId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gets the related productsby product id.
        /// </summary>
        /// <param name="productId">The product id.</param>
        /// <returns></returns>
        public Product[] GetRelatedProductsbyProductId(int productId)
        {
            try
            {
                RalviVia.BLL.Product objProduct = new RalviVia.BLL.Product();
                // Unlike the attribute lookup, related products take no shopper id, so the result
                // is the same for every shopper.
                return objProduct.GetRelatedProductsbyProductId(productId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Get Category list and product list by Category ID 
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="listid"></param>
        /// <returns></returns>
        public CategoriesAndProducts GetCategoryListAndProductListbyId(int categoryId, int listid)
        {
            try
            {
                RalviVia.BLL.Category objCategory = new RalviVia.BLL.Category();
                // Both ids are passed as given; this layer does not check that listid belongs to
                // the category.
                return objCategory.GetCategoryListAndProductListbyId(categoryId, listid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Save Users product list and Add the product the cart.       
        /// </summary>
        /// <param name="objOrder">objOrder</param>        
        /// <returns>Object of Order </returns>
        public Order[] SaveAddProducttoCartbyShopperId(Order objOrder)
        {
            try
            {
                RalviVia.BLL.Product objBoProduct = new RalviVia.BLL.Product();
                // Saving the list and adding to the cart happen in one business-layer call, and
                // the whole resulting order set comes back, not just the order that was passed in.
                return objBoProduct.SaveAddProducttoCartbyShopperId(objOrder);                
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                // Logged and rethrown so a failed cart save is never reported to the client as
                // success.
                throw ex;
            }
        }

        /// <summary>
        /// Gets the hierarchy of B2B categories from shopper.
        /// </summary>
        /// <param name="shopperId">The shopper id.</param>
        /// <returns></returns>
        public Category[] B2BGetCategoryHierarchy(int shopperId)
        {
            try
            {
                RalviVia.BLL.Category objCategory = new RalviVia.BLL.Category();
                // B2B hierarchy call, kept apart from GetCategoryHierarchy; both take only the
                // shopper id.
                return objCategory.B2BGetCategoryHierarchy(shopperId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Get Shopper Details
        /// </summary>
        /// <param name="ShopperId"></param>
        /// <returns></returns>
        public CustomGrid GetShopperAndCompanyDetails(int shopperid, int userId, string filter, PageingSorting objPageSort)
        {
            try
            {
                RalviVia.BLL.UserSettings objUserSettings = new RalviVia.BLL.UserSettings();
                // The filter string and paging object are forwarded as received; any parsing
                // happens in the business layer.
                return objUserSettings.GetShopperAndCompanyDetails(shopperid, userId,filter,objPageSort);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                // The bare throw rethrows the caught exception after it has been logged.
                throw;
            }
        }
        /// <summary>
        /// Save the Shopper details
        /// </summary>
        /// <param name="objShopper"></param>
        /// <returns></returns>
        public Shopper SaveShopperDetails(Shopper objShopper)
        {
            try
            {
                RalviVia.BLL.UserSettings objUserSettings = new RalviVia.BLL.UserSettings();
                // Returns the Shopper object from the business layer, so the caller should use the
                // returned instance rather than the one it sent.
                return objUserSettings.SaveShopperDetails(objShopper);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Update the Shopper Details
        /// </summary>
        /// <param name="objShopper"></param>
        /// <returns></returns>
        public Shopper UpdateShopperDetails(Shopper objShopper)
        {
            try
            {
                RalviVia.BLL.UserSettings objUserSettings = new RalviVia.BLL.UserSettings();
                // Update goes through a separate call from save; choosing between them is up to
                // the caller.
                return objUserSettings.UpdateShopperDetails(objShopper);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the shopper with the wish list filled in, not a bare list of products.
        /// </summary>
        public Shopper GetWishListByShopperID(int shopperID)
        {
            try
            {
                RalviVia.BLL.UserSettings objUserSettings = new RalviVia.BLL.UserSettings();
                return objUserSettings.GetWishListByShopperID(shopperID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the updated shopper after removal, so the client can refresh its wish list from
        /// the response.
        /// </summary>
        public Shopper RemoveFromWishList(int shopperID, int productID)
        {
            try
            {
                RalviVia.BLL.UserSettings objUserSettings = new RalviVia.BLL.UserSettings();
                // Both ids are passed unchecked; what happens when the product is not in the list
                // is decided by the business layer.
                return objUserSettings.RemoveFromWishList(shopperID, productID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// To Add the Products to the WishList by selected ShopperID       
        /// </summary>
        /// <param name="objWishList"></param>
        /// <returns></returns>
        public WishList AddToShopperWishList(WishList objWishList)
        {
            try
            {
                RalviVia.BLL.Product objBoProduct = new RalviVia.BLL.Product();
                // Wish-list adds go through the Product business object, but removals and reads go
                // through UserSettings.
                return objBoProduct.AddToShopperWishList(objWishList);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// To get the Sub Categories based on the giving Parent Id
        /// </summary>
        /// <param name="ParentId"></param>
        /// <returns></returns>
        public Category[] GetCategoryByParentId(int ParentId)
        {
            // There is no try block here, so an exception reaches the caller without being logged
            // by this class.
            RalviVia.BLL.Category objCat = new RalviVia.BLL.Category();
            return objCat.GetCategoryByParentId(ParentId);           
        }

        /// <summary>
        /// search the product - solr
        /// </summary>
        /// <returns></returns>
        public CategoriesAndProducts SearchSolrProductAttributeValues(string productName, int ShopperId, bool IsPaging, PageingSorting objPageSort)
        {
            RalviVia.BLL.Search objSearch = new RalviVia.BLL.Search();
            // IsPaging decides whether objPageSort is applied. Search exceptions are not logged
            // here.
            return objSearch.SearchSolrProductAttributeValues(productName, ShopperId, IsPaging, objPageSort);
        }

        /// <summary>
        /// Autocomplete for Search the product in B2B Solr
        /// </summary>
        /// <param name="productName"></param>
        /// <returns></returns>
        public Product[] AutoCompleteSolrProductAttributeValues(string productName)
        {
            RalviVia.BLL.Search objSearch = new RalviVia.BLL.Search();
            // Autocomplete takes only the typed text and no shopper id, so suggestions are the
            // same for every shopper.
            return objSearch.AutoCompleteSolrProductAttributeValues(productName);
        }

        /// <summary>
        /// Get the Product URL
        /// </summary>
        /// <param name="productId">Product Id</param>
        /// <returns>URL </returns>
        public string GetURL(int productId)
        {
            RalviVia.BLL.Search objSearch = new RalviVia.BLL.Search();
            // Returns the URL as a plain string; an id with no product gives whatever the business
            // layer returns.
            return objSearch.GetURL(productId);
        }

        /// <summary>
        /// To get B2B all categories
        /// </summary>
        /// <returns></returns>
        public Category[] B2BGetAllCategory()
        {
            RalviVia.BLL.Category objCat = new RalviVia.BLL.Category();
            // No shopper id is taken, so this lists every B2B category regardless of who asks.
            return objCat.B2BGetAllCategory();
        }

        /// <summary>
        /// To Get the list of Product
        /// </summary>
        /// <returns></returns>
        #region Implementation of IBrand
        public CategoriesAndProducts BrandFilters(string productName, int ShopperId, PageingSorting objPageSort, string brandList)
        {
            RalviVia.BLL.Search objSearch = new RalviVia.BLL.Search();
            // brandList is passed as a single string; its format is set by the business layer's
            // Search.BrandFilters.
            return objSearch.BrandFilters(productName, ShopperId, objPageSort, brandList);
        }
        #endregion
    }
}
