using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;

namespace RenreBex.Service.Admin
{
    /// <summary>
    /// This entity contains all Product related service operations
    /// </summary>
        
    [ServiceContract]

    interface IProduct
    {
        /// <summary>
        /// Get all attribute group
        /// </summary>
        /// <returns>
        /// Attribute Group
        /// </returns>
        /// <remarks>
        /// This method provides list of product attributes with the particular attribute type id,
        /// is that attribute is filterable or not and active or not
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetAttributeGroup", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        ProductAttribute[] GetAttributeGroup();
               

        /// <summary>
        /// Get Selected Attributes of a group
        /// </summary>
        /// <param name="id"></param>
        /// <returns>
        /// Attribute List
        /// </returns>
        /// <remarks>
        /// This method fetches the list of product attributes of a given attribute type id,
        /// based on the isfilterable option
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetSelectedGroupAttributes", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        ProductAttribute[] GetSelectedGroupAttributes(int id);

        /// <summary>
        /// This method is used to Save the Updated product attribute
        /// </summary>
        /// <param name="objattr">The selected atribute are passed</param>
        /// <param name="userId">The logged in user identity</param>
        /// <returns>
        /// Status
        /// </returns>
        [WebInvoke(UriTemplate = "/SaveSelectedAttributes", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]
        ProductAttribute SaveSelectedAttributes(ProductAttribute objattr, int userId);

        /// <summary>
        /// This method is used to get attribute association based on selected attribute type id
        /// </summary>
        /// <param name="typeId">The attribute type id</param>
        /// <returns></returns>
        [WebInvoke(UriTemplate = "/SelectAttributebyAttributeTypeID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]
        ProductAttribute[] SelectAttributebyAttributeTypeID(int typeId);

        /// <summary>
        /// This method is used to Get Dynamic Product Grid
        /// </summary>
        /// <param name="searchKeyword">The search keyword</param>
        /// <param name="attributeTypeId">The attribute type id</param>
        /// <param name="applyPresetAttributeId">The preset attributes which need to apply</param>
        /// <param name="applySearchAttributeId">The search attributes which need to apply</param>
        /// <param name="objpage">Paging and sorting object</param>
        /// <param name="userId">The logged in user identity</param>
        /// <returns>
        /// Custom Grid
        /// </returns>
        /// <remarks>
        /// This method fetches complete product details with the attributes
        /// based on attribute type and other conditions like presets attributes,search attributes.
        /// The results can be sorted and made paging
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetDynamicProductGrid", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        CustomGrid GetDynamicProductGrid(string searchKeyword, int attributeTypeId, string applyPresetAttributeId, string applySearchAttributeId, PageingSorting objpage, int userId,string filter);

        /// <summary>
        /// Paged product grid scoped by a category id. Unlike GetDynamicProductGrid, it takes no
        /// search keyword, attribute type id or search attribute ids. With a wrapped request style,
        /// the JSON body must be an object whose member names match these parameter names:
        /// applyPresetAttributeId, categoryID, objpage, userId and filter. Renaming a parameter
        /// changes the expected JSON name and breaks existing callers even if the C# still
        /// compiles. The response is wrapped too, so the grid comes back under a
        /// GetDynamicProductGridV2Result member rather than as the bare object. The order of the
        /// OperationContract and WebInvoke attributes does not affect the contract.
        /// </summary>
        [OperationContract][WebInvoke(UriTemplate = "/GetDynamicProductGridV2", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetDynamicProductGridV2(string applyPresetAttributeId,int categoryID, PageingSorting objpage, int userId, string filter);

        /// <summary>
        /// This method is used to find text and replace with new value based on multiple paramenters
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="attributeid"></param>
        /// <param name="findText"></param>
        /// <param name="replaceText"></param>
        /// <param name="selectedoptions"></param>
        /// <param name="selectmatchcase"></param>
        /// <param name="isFind"></param>
        /// <param name="isReplace"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract][WebInvoke(UriTemplate = "/GetFindReplaceProductAttributeValues", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetFindReplaceProductAttributeValues(string productId, string attributeid, string findText, string replaceText, string selectedoptions, string selectmatchcase, int isFind, int isReplace, int userId);

        /// <summary>
        /// This method is used to update inventory
        /// </summary>
        /// <param name="objproduct">The product object is passed</param>
        /// <param name="userId">The logged in user identity</param>
        /// <returns></returns>
        [OperationContract][WebInvoke(UriTemplate = "/Saveinventory", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        Product Saveinventory(Product objproduct, int userId);

        /// <summary>
        /// This method is used to Get Product Inventory by Id
        /// </summary>
        /// <param name="ProductID"></param>
        /// <returns>
        /// product array
        /// </returns>
        /// <remarks>
        /// This method fetches list of available products based on the suggestion entered by the user
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductInventorybyId", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        Product GetProductInventorybyId(int ProductID);

        /// <summary>
        /// This method is used to save related products
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="relatedproductId"></param>
        /// <param name="sortOrder"></param>
        /// <param name="isActive"></param>
        /// <param name="createdby"></param>
        /// <param name="userId"></param>
        /// <returns>
        /// Status
        /// </returns>
        [WebInvoke(UriTemplate = "/SaveRelatedProducts", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        string SaveRelatedProducts(int productId, int relatedproductId, int sortOrder, bool isActive, int createdby, int userId);

        /// <summary>
        /// This method is used to Get Product by category id
        /// </summary>
        /// <param name="CategoryId"></param>
        /// <returns>
        /// product
        /// </returns>
        /// <remarks>
        /// This method fetches list of available products based on category id selected by the user
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductsbyCategoryId", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        Product[] GetProductsbyCategoryId(int CategoryId);

        /// <summary>
        /// This method is used to get Related Products by product id
        /// </summary>
        /// <param name="ProductId"></param>
        /// <returns>
        /// Product
        /// </returns>
        /// <remarks>
        /// This method fetches list of related produts based on the product id entered by the user
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetRelatedProductsbyProductId", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        Product[] GetRelatedProductsbyProductId(int ProductId);

        /// <summary>
        /// This method is used to delete related products
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="relatedproductId"></param>
        /// <returns>
        /// Status
        /// </returns>
        [WebInvoke(UriTemplate = "/DeleteRelatedProductsByproductid", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        string DeleteRelatedProductsByproductid(int productId, int relatedproductId);

        /// <summary>
        /// This method is used to Get Reviews by product id
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="recordPerPage"></param>
        /// <param name="orderBy"></param>
        /// <param name="isAsc"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns>
        /// custom grid
        /// </returns>
        /// <remarks>
        /// This method fetches list of product reviews added for a product,
        /// appropriate fliters and conditions are applied 
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetReviewsbyProductID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        CustomGrid GetReviewsbyProductID(int productId, int pageIndex, int recordPerPage, string orderBy, bool isAsc,int userId,string filter);

        /// <summary>
        /// This method is used to save product reviews
        /// </summary>
        /// <param name="objReviews"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [WebInvoke(UriTemplate = "/SaveProductReviews", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        string SaveProductReviews(Product objReviews, int userId);

        /// <summary>
        /// Saves a whole product object and returns a Product. Unlike most save operations in this
        /// contract, it takes no user id, so nothing in this signature identifies the caller.
        /// Because the body style is wrapped, the request must send the product under an objProduct
        /// member. The reply arrives under a SaveProductResult member, so clients unwrap it before
        /// reading product fields.
        /// </summary>
        [WebInvoke(UriTemplate = "/SaveProduct", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        Product SaveProduct(Product objProduct);

        /// <summary>
        /// This method is used to Get Product by product id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="userId"></param>
        /// <returns>
        /// product
        /// </returns>
        /// <remarks>
        /// This method fetches product details based on the product id entered by the user
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductByID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]
        Product GetProductByID(int id, int userId);

        /// <summary>
        /// This method is used to get restricted categories and products
        /// </summary>
        /// <param name="groupID"></param>
        /// <param name="companyID"></param>
        /// <returns></returns>
        [WebInvoke(UriTemplate = "/GetRestrictedCategoriesAndProducts", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        RestrictedCategoriesAndProducts GetRestrictedCategoriesAndProducts(int groupID, int companyID);

        /// <summary>
        /// this method is used to provide suggestion based product list and their details
        /// </summary>
        /// <param name="product"></param>
        /// <param name="groupID"></param>
        /// <param name="companyID"></param>
        /// <returns>Status</returns>
        [WebInvoke(UriTemplate = "/GetProductForAutoComplete", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        Product[] GetProductForAutoComplete(string product, int groupID, int companyID);

        /// <summary>
        /// this method is used to get all product
        /// </summary>
        /// <returns>Product</returns>
        [WebInvoke(UriTemplate = "/GetAllProduct", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]
        Product[] GetAllProduct();

        /// <summary>
        /// This method is used to get product shipping rate by product id
        /// </summary>
        /// <param name="productID"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <param name="objPageSort"></param>
        /// <returns>Status</returns>
        [WebInvoke(UriTemplate = "/GetProductShippingRateByProductID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]
        CustomGrid GetProductShippingRateByProductID(int productID, int userId, string filter, PageingSorting objPageSort);


        /// <summary>
        /// this method is used to get states by product id and country id
        /// </summary>
        /// <param name="productID"></param>
        /// <param name="countryID"></param>
        /// <returns>Status</returns>
        [WebInvoke(UriTemplate = "/GetStatesByProductIDAndCountryID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]
        State[] GetStatesByProductIDAndCountryID(int productID, int countryID);

        /// <summary>
        /// this method is used to save product shipping rate based on various parameters
        /// </summary>
        /// <param name="objProduct"></param>
        /// <returns>Status</returns>
        [WebInvoke(UriTemplate = "/SaveProductShippingRate", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]
        Product SaveProductShippingRate(Product objProduct);

        /// <summary>
        /// this method is used to set product review status based on various parameters
        /// </summary>
        /// <param name="reviewID"></param>
        /// <param name="value"></param>
        /// <returns>Status</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SetProductReviewStatus", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        Product SetProductReviewStatus(int reviewID, bool value);

        #region Product Class
        /// <summary>
        /// this method is used to get Prdocut class
        /// </summary>
        /// <returns>Product Class</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetProductClass", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        ProductClass[] GetProductClass(int UserId,string filter);
   
        /// <summary>
        /// this method is used to get all product class
        /// </summary>
        /// <returns>Custom Grid</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllProductClass", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetAllProductClass(PageingSorting objPageSort, int userId,string filter);

        /// <summary>
        /// this method is used to get product class by id
        /// </summary>
        /// <returns>Product Class</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetProductClassByID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        ProductClass GetProductClassByID(int productclassid,int userId);

        /// <summary>
        /// This method is used to Update ProductClass Is Active Status By ID
        /// </summary>
        /// <param name="productclassid"></param>
        /// <param name="IsActive"></param>
        /// <returns>
        /// status
        /// </returns>
        [WebInvoke(UriTemplate = "/UpdateProductClassIsActiveStatusByID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        string UpdateProductClassIsActiveStatusByID(int productclassid, bool IsActive,int userid);

        /// <summary>
        /// this method is used to save and update the Prdocut class
        /// </summary>
        /// <returns>Product Class</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateProductClass", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json )]
        ProductClass SaveAndUpdateProductClass(ProductClass objproclass, int userId);

        /// <summary>
        /// this method is used to Delete Prdocut class
        /// </summary>
        /// <returns>Product Class</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteProductClass", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        ProductClass DeleteProductClass(int productClassID, int userId);

        /// <summary>
        /// this method is used to GetAll Associated Product Class And Product
        /// </summary>
        /// <returns>Product Class</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllAssociatedProductClassAndProduct", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAllAssociatedProductClassAndProduct(int productClassID,PageingSorting objPageSort, int userId,string filter);

        /// <summary>
        /// this method is used to Delete Associated Product Class And Product
        /// </summary>
        /// <returns>Product Class</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteAssociatedProductClassAndProduct", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        ProductClass DeleteAssociatedProductClassAndProduct(int ProductClassID,int ProductID);

        /// <summary>
        /// this method is used to GetProductSearch By Settingsfor Class
        /// </summary>
        /// <returns>Product Class</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetProductSearchBySettingsforClass", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        Product[] GetProductSearchBySettingsforClass(string typename,string typeValue, string searchText, int productClassID, int _userId, string filter);

        /// <summary>
        /// this method is used to AddProducts To ProductClass
        /// </summary>
        /// <returns>Product Class</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/AddProductsToProductClass", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        ProductClass AddProductsToProductClass(ProductClass objpro, int ProductClassID, int userId);
        #endregion Product Class

        #region Product Dis Count Group
        /// <summary>
        /// this method is used to get all product discount groups
        /// </summary>
        /// <returns>Product Discount Group</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllProductDiscountGroup", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetAllProductDiscountGroup(PageingSorting objPageSort, int userId,string filter);


        /// <summary>
        /// this method is used to GetProductDiscountGroupByID
        /// </summary>
        /// <returns>DiscountGroup</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetProductDiscountGroupByID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        DiscountGroup GetProductDiscountGroupByID(int discountgroupid,int userId);

        /// <summary>
        /// This method is used to Update Product Discount Group Is Active Status By ID
        /// </summary>
        /// <param name="discountgroupid"></param>
        /// <param name="IsActive"></param>
        /// <returns>
        /// status
        /// </returns>
        [WebInvoke(UriTemplate = "/UpdateProductDiscountGroupIsActiveStatusByID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]
        string UpdateProductDiscountGroupIsActiveStatusByID(int discountgroupid, bool IsActive, int userid);

        /// <summary>
        /// this method is used to save and update the product discount group
        /// </summary>
        /// <returns>Discount Group</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateProductDiscountGroup", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json )]
        DiscountGroup SaveAndUpdateProductDiscountGroup(DiscountGroup objDisGroup, int userId);

        /// <summary>
        /// this method is used to Delete product discount group
        /// </summary>
        /// <returns>Discount Group</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteProductDiscountGorup", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        DiscountGroup DeleteProductDiscountGorup(int discountgroupid, int userId);

        /// <summary>
        /// this method is used to GetAll Associated Discount Group And Product
        /// </summary>
        /// <returns>Custom Grid</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllAssociatedDiscountGroupAndProduct", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAllAssociatedDiscountGroupAndProduct(int discountgroupid, PageingSorting objPageSort, int userId,string filter);

        /// <summary>
        /// this method is used to Delete Associated Discount Group And Product
        /// </summary>
        /// <returns>Discount Group</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteAssociatedDiscountGroupAndProduct", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        DiscountGroup DeleteAssociatedDiscountGroupAndProduct(int discountgroupid, int ProductID);

        /// <summary>
        /// this method is used to GetProductSearch By Settingsfor Discount Group
        /// </summary>
        /// <returns>Product</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetProductSearchBySettingsforDiscountGroup", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        Product[] GetProductSearchBySettingsforDiscountGroup(string typename, string typeValue, string searchText, int discountgroupid, int _userId, string filter);

        /// <summary>
        /// this method is used to AddProducts To Discount Group
        /// </summary>
        /// <returns>Discount Group</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/AddProductsToDiscountGroup", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        DiscountGroup AddProductsToDiscountGroup(DiscountGroup objpro, int DiscountGroupID, int userId);
        #endregion

        #region Related Product
        /// <summary>
        /// this method is used to Get All Related Product Types
        /// </summary>
        /// <returns>ProductType</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllRelatedProductType", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        ProductType[] GetAllRelatedProductType();
        
        /// <summary>
        /// this method is used to SaveAndUpdate RelatedProductType
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateRelatedProductType", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        ProductType SaveAndUpdateRelatedProductType(int id, string name, int userid);
        
        /// <summary>
        /// this method is used to Get Related Product By RelatedProductTypeID
        /// </summary>
        /// <param name="relatedProductTypeID"></param>
        /// <param name="productID"></param>
        /// <param name="objPageSort"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetRelatedProductByRelatedProductTypeID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]

        CustomGrid GetRelatedProductByRelatedProductTypeID(int relatedProductTypeID,int productID, PageingSorting objPageSort, int userId, string filter);

        /// <summary>
        /// this method is used to Save And Update RelatedProduct
        /// </summary>
        /// <param name="relatedProductTypeID"></param>
        /// <param name="productID"></param>
        /// <param name="objPro"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateRelatedProduct", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]

        Product SaveAndUpdateRelatedProduct(int relatedProductTypeID, int productID,Product[] objPro, int userId);

        /// <summary>
        /// This method is used to Update Related Product Is Active Status By ID
        /// </summary>
        /// <param name="relatedProductID"></param>
        /// <param name="IsActive"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        [WebInvoke(UriTemplate = "/UpdateRelatedProductIsActiveStatusByID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        string UpdateRelatedProductIsActiveStatusByID(int relatedProductID, bool IsActive, int userid);

        /// <summary>
        /// this method is used to Delete RelatedProduct
        /// </summary>
        /// <param name="productID"></param>
        /// <param name="relatedProductID"></param>
        /// <param name="relatedProductTypeID"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteRelatedProduct", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]

        Product DeleteRelatedProduct(int productID, int relatedProductID, int relatedProductTypeID, int userId);

        /// <summary>
        /// this method is used to GetProductSearch By Settingsfor RelatedProduct
        /// </summary>
        /// <param name="typename"></param>
        /// <param name="typeValue"></param>
        /// <param name="searchText"></param>
        /// <param name="productTypeid"></param>
        /// <param name="productID"></param>
        /// <param name="_userId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetProductSearchBySettingsforRelatedProduct", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        Product[] GetProductSearchBySettingsforRelatedProduct(string typename, string typeValue, string searchText, int productTypeid, int productID, int _userId, string filter);
#endregion

        #region Product Advanced Search

        /// <summary>
        /// this method is used to GetProducts for Advanced Search By CategoryId
        /// </summary>
        /// <param name="CategoryId"></param>
        /// <param name="selectionID"></param>
        /// <param name="ProductID"></param>
        /// <returns>
        /// Product
        /// </returns>
        /// <remarks>
        /// This method fetches advanced list of product based on the category id entered by the user
        /// </remarks>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetProductsforAdvancedSearchByCategoryId", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        Product[] GetProductsforAdvancedSearchByCategoryId(Product CategoryId, int selectionID,int ProductID);

        #endregion Prduct Advanced Search

        #region Delete Product Shipping Rate

        /// <summary>
        /// this method is used to delete product shipping rate
        /// </summary>
        /// <param name="productID"></param>
        /// <param name="rateID"></param>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteProductShippingRate", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        Product DeleteProductShippingRate(int productID, int rateID);
        #endregion Delete Product Shipping Rate

        #region Product UOM

        /// <summary>
        /// this method is used to Get the Product UOM based on productid
        /// </summary>
        /// <param name="ProductId"></param>
        /// <param name="objPageSort"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns>
        /// Custom Grid
        /// </returns>
        /// <remarks>
        /// This method fetches list of product uom based on the product entered by the user and paging can also be done
        /// and the results are ordered and sorted
        /// </remarks>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetProductUOM", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetProductUOM(int ProductId, PageingSorting objPageSort, int userId, string filter);
        #endregion Product UOM

        #region Manage Attributes

        /// <summary>
        /// This method is used to Get Product Attributes By Product Id
        /// </summary>
        /// <param name="productId">The Selected Product id s passed</param>
        /// <returns>
        /// Custom Grid
        /// </returns>
        /// <remarks>
        /// This method Gets Product Attributes By Product ID
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductAttributesByProductId", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]
        CustomGrid GetProductAttributesByProductId(int productId, PageingSorting objPageSort, int shopperId, string filter);

        /// <summary>
        /// this method is used to Get Dis Associate Attributes By ProductId
        /// </summary>
        /// <param name="productId"></param>
        /// <returns>
        /// product attribute
        /// </returns>
        /// <remarks>
        /// This method fetches attribute list based on the product entered by the user
        /// which are not associated
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetDisAssociateAttributesByProductId", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        ProductAttribute[] GetDisAssociateAttributesByProductId(int productId);

        /// <summary>
        /// This method is used to Save Product Attribute
        /// </summary>
        /// <param name="ProductId">The ProductId</param>
        /// <param name="Type">The attribute type</param>
        /// <param name="IsMultiLine">Whether the value is multi line</param>
        /// <param name="AttributeId">The selected Attribute</param>
        /// <param name="AttributeValue">The assigned Attribute value</param>
        /// <param name="userID">The user id</param>
        /// <returns>
        /// string
        /// </returns>
        /// <remarks>
        /// This method Saves Product Attribute based on the mapping done with attribute type
        /// </remarks>
        [WebInvoke(UriTemplate = "/SaveProductAttribute", Method = "POST",
           BodyStyle = WebMessageBodyStyle.Wrapped,
           ResponseFormat = WebMessageFormat.Json,
           RequestFormat = WebMessageFormat.Json)]
           [OperationContract]
        string SaveProductAttribute(int ProductId, string Type, bool IsMultiLine, int AttributeId, string AttributeValue, int userID);

        /// <summary>
        /// this method is used to Get All Price Attribute
        /// </summary>
        /// <returns>
        /// product attribute
        /// </returns>
        /// <remarks>
        /// This method fetches list of product attributes with the attribute type set to lista and
        /// whose data type has been set to usd
        /// </remarks>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllPriceAttribute", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        ProductAttribute[] GetAllPriceAttribute();

        /// <summary>
        /// this method is used to Get Remaining UOM 
        /// </summary>
        /// <param name="id"></param>
        /// <returns>
        /// UOM
        /// </returns>
        /// <remarks>
        /// This method updates the product uom by fetching list of available uom's,
        /// if no uom's are found then custom uom is saved
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetRemainingUOM", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]
        UOM[] GetRemainingUOM(int id);

        /// <summary>
        /// this method is used to Insert and Update product UOM
        /// </summary>
        /// <param name="objUom"></param>
        /// <param name="userId"></param>
        /// <returns>
        /// UOM
        /// </returns>
        /// <remarks>
        /// This method Get the data and stores the pod uom to the database
        /// </remarks>
        [WebInvoke(UriTemplate = "/InsertAndUpdateProductUOM", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        UOM InsertAndUpdateProductUOM(UOM objUom, int userId);
        #endregion

        #region Product Restriction Rules
        /// <summary>
        /// This method is used to Save and Update Restricted Products and Categories
        /// </summary>
        /// <param name="companyID">The company id which need to restricted</param>
        /// <param name="groupID">The group id which need to restricted</param>
        /// <param name="productID">The product id which need to restricted</param>
        /// <param name="categoryID">The category id which need to restricted</param>
        /// <returns>
        /// status
        /// </returns>
        /// <remarks>
        /// This method used to save the company id,group id,product id, category id in order to restrict the product and stores the same in
        /// database
        /// </remarks>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveRestrictedProductsAndCategories", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        Product SaveRestrictedProductsAndCategories(int companyID, int groupID, int productID, int categoryID);

        /// <summary>
        /// This method is used to Delete Restricted Products And Categories
        /// </summary>
        /// <param name="companyID">The company id which need to restricted</param>
        /// <param name="groupID">The group id which need to restricted</param>
        /// <param name="productID">The product id which need to restricted</param>
        /// <param name="categoryID">The category id which need to restricted</param>
        /// <returns>
        /// product
        /// </returns>
        /// <remarks>
        /// This method provides the product object as result
        /// </remarks>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteRestrictedProductsAndCategories", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        Product DeleteRestrictedProductsAndCategories(int companyID, int groupID, int productID, int categoryID);
        #endregion Product Restriction Rules

        /// <summary>
        /// this method is used to Get all Product Groups
        /// </summary>
        /// <returns>Product Groups</returns>
        /// <remarks>
        /// This method provides list of available product groups
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetAllGroups", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]
        Groups[] GetAllGroups();

        /// <summary>
        /// this method is used to Get Product Attribute value by product and attribute id
        /// </summary>
        /// <param name="productid">The product identity</param>
        /// <param name="attributeid">The attribute identity</param>
        /// <returns>
        /// product
        /// </returns>
        [WebInvoke(UriTemplate = "/GetProdAttributeByProdAndAttrID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Product GetProdAttributeByProdAndAttrID(int productid, int attributeid);

        /// <summary>
        /// this method is used to Get UOM Product By Product And UOMID
        /// </summary>
        /// <param name="productid">The product identity</param>
        /// <param name="UOMid">The uom identity</param>
        /// <returns></returns>
        [WebInvoke(UriTemplate = "/GetUOMProductByProdAndUOMID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        UOM GetUOMProductByProdAndUOMID(int productid, int UOMid);

        /// <summary>
        /// this method is used to Update Product's Price Setup
        /// </summary>
        /// <param name="_productBO">The product business object</param>
        /// <returns>
        /// status
        /// </returns>
        /// <remarks>
        /// This method Update the Product Inventroy Information
        /// </remarks>
        [WebInvoke(UriTemplate = "/UpdateProductPriceSetup", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        string UpdateProductPriceSetup(Product _productBO);

        /// <summary>
        /// this method is used to Update the product details
        /// </summary>
        /// <param name="objProduct"></param>
        /// <returns>
        /// int
        /// </returns>
        /// <remarks>
        /// This method used to update the product depending upon the product details provided
        /// </remarks>
        [WebInvoke(UriTemplate = "/UpdateProduct", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        int UpdateProduct(Product objProduct);

        /// <summary>
        /// this method is used to Get Product Group Details by ID
        /// </summary>
        /// <param name="_groupId">The product group identity</param>
        /// <returns>
        /// product array
        /// </returns>
        /// <remarks>
        /// This method Get the ProductGroup details of the specific PRoductGroupID
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductGroupDetailsbyID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Product[] GetProductGroupDetailsbyID(int _groupId);

        /// <summary>
        /// this method is used to save Product Group and ID
        /// </summary>
        /// <param name="objGroup"></param>
        /// <param name="_productId"></param>
        /// <param name="userId"></param>
        /// <returns>
        /// Product Group
        /// </returns>
        /// <remarks>
        /// This method is used to save the product group with the respective product id
        /// </remarks>
        [WebInvoke(UriTemplate = "/SaveProductGroupandID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Groups SaveProductGroupandID(Groups objGroup, string _productId, int userId);

        /// <summary>
        /// this method is used to Add Products To Product Group
        /// </summary>
        /// <param name="objpro"></param>
        /// <param name="ProductGroupID"></param>
        /// <param name="userId"></param>
        /// <returns>Product Group</returns>
        /// <remarks>this method is used to add product to product group</remarks>
        [OperationContract]
        [WebInvoke(UriTemplate = "/AddProductsToProductGroup", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        Groups AddProductsToProductGroup(Groups objpro, int ProductGroupID, int userId);

        /// <summary>
        /// this method is used to Get Product Discount Group
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="filter"></param>
        /// <returns>
        /// Product Discount Group
        /// </returns>
        /// <remarks>
        /// This method Get the ProductDiscount Group Information
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductDisCountGroup", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        DiscountGroup[] GetProductDisCountGroup(int UserId, string filter);
        #region Product Group

        /// <summary>
        /// this method is used to Get all modules
        /// </summary>
        /// <returns>Modules</returns>
        /// <remarks>
        /// This method fetches all modules present in the database
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetAllModules", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Module[] GetAllModules();

        /// <summary>
        /// this method is used to Get Product Attribute Group Type And Groups
        /// </summary>
        /// <param name="groupTypeID"></param>
        /// <param name="productID"></param>
        /// <returns>
        /// product attribute group type
        /// </returns>
        /// <remarks>
        /// This method fetches groups list of available produts based on the group type id entered by the user
        /// and product id
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductAttributeGroupTypeAndGroups", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        ProductAttributeGroupType[] GetProductAttributeGroupTypeAndGroups(int groupTypeID, int productID);

        /// <summary>
        /// this method is used to Save Product Details
        /// </summary>
        /// <param name="_productInfo"></param>
        /// <param name="_classification"></param>
        /// <param name="objPAttr"></param>
        /// <param name="objmeta"></param>
        /// <param name="userId"></param>
        /// <returns>Product</returns>
        /// <remarks>
        /// This method provides list of products response
        /// </remarks>
        [WebInvoke(UriTemplate = "/SaveProductDetails", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Product SaveProductDetails(Product _productInfo, Product _classification, ProductAttribute[] objPAttr, BO.SiteSettings.SiteSetting[] objmeta, int userId);

        /// <summary>
        /// Obsolete
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [WebInvoke(UriTemplate = "/ProductClassifications", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        Product ProductClassifications(int productId, int userId);
        #endregion Product Group


        /// <summary>
        /// this method is used to Get All Data Type
        /// </summary>
        /// <returns>
        /// Attribute Type
        /// </returns>
        /// <remarks>
        /// This method fetches list of available attribute types
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetAllDataType", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        AttributeType[] GetAllDataType();

        #region Manage ProductGroup

        /// <summary>
        /// This method is used to Get all Group Type
        /// </summary>
        /// <returns>
        /// Attribute GroupType
        /// </returns>
        /// <remarks>
        /// This method provides list of available product group types
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetAllAdminGroupType", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        AttributeGroupType[] GetAllAdminGroupType(int UserId, string filter);

        /// <summary>
        /// This method is used to Get Attributes Not Associate To Product
        /// </summary>
        /// <param name="_familyId"></param>
        /// <param name="typeId"></param>
        /// <param name="_productId"></param>
        /// <param name="_productAttrId"></param>
        /// <param name="objPageSort"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns>
        /// Custom Grid
        /// </returns>
        /// <remarks>
        /// This method fetches list of available produts which are not associated with the various
        /// group types based on the filters given
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetAttributesNotAssociatedToProduct", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        CustomGrid GetAttributesNotAssociatedToProduct(int _familyId, int typeId, int _productId, int _productAttrId, PageingSorting objPageSort, int userId, string filter);

        /// <summary>
        /// this method is used to Save Search Attribute To Product Attribute
        /// </summary>
        /// <param name="_attrbuteIds"></param>
        /// <param name="_productId"></param>
        /// <param name="_userId"></param>
        /// <param name="_groupTypeId"></param>
        /// <returns>
        /// Product
        /// </returns>
        /// <remarks>
        /// This method, Save the product attributes respective to the attribute type given
        /// </remarks>
        [WebInvoke(UriTemplate = "/SaveSearchAttrToProductAttribute", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Product SaveSearchAttrToProductAttribute(string _attrbuteIds, int _productId, int _userId, int _groupTypeId);

        /// <summary>
        /// This method is used to Delete Product Attribute by ID
        /// </summary>
        /// <param name="_productId"></param>
        /// <param name="_attributeId"></param>
        /// <param name="_userId"></param>
        /// <returns>
        /// string
        /// </returns>
        /// <remarks>
        /// this method is used to delete the product attribute based on the product and the attribute
        /// identity given 
        /// </remarks>
        [WebInvoke(UriTemplate = "/DeleteProductAttributebyID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        string DeleteProductAttributebyID(int _productId, int _attributeId, int _userId);

        /// <summary>
        /// this method is used to Get Product Group Information by Id
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="userId"></param>
        /// <returns>
        /// product group
        /// </returns>
        /// <remarks>
        /// this method Fetches the product information based on the product group identity and user
        /// identity
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductGroupInformationbyId", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Groups GetProductGroupInformationbyId(int Id, int userId);

        /// <summary>
        /// This method is used to Save and Update ProductGroup
        /// </summary>
        /// <param name="objGroup">The group business object</param>
        /// <param name="ProductIds">The product id</param>
        /// <param name="Id">The group id</param> 
        /// <returns>
        /// product group
        /// </returns>
        /// <remarks>
        /// this method used to logs the save and update operation of the product group
        /// </remarks>
        [WebInvoke(UriTemplate = "/SaveAndUpdateProductGroup", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        Groups SaveAndUpdateProductGroup(Groups objGroup, Product[] ProductIds, int Id);

        /// <summary>
        /// This method is used to Get Products Not Associate Group
        /// </summary>
        /// <param name="productGroupid"></param>
        /// <returns>
        /// Product
        /// </returns>
        /// <remarks>
        /// this method fetches all the products which are not associated with the product group based on 
        /// the group identity given
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductsNotAssociateGroup", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        Product[] GetProductsNotAssociateGroup(int productGroupid);

        /// <summary>
        /// This method is used to Get Products Associate Group
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="objpage"></param>
        /// <param name="userId"></param>
        /// <param name="fliter"></param>
        /// <returns>
        /// Custom Grid
        /// </returns>
        /// <remarks>
        /// this method is used to fetches the products which are associated with the product group based on 
        /// the group identity and also logged in user identity
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductsAssociateGroup", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        CustomGrid GetProductsAssociateGroup(int groupId, PageingSorting objpage, int userId, string fliter);

        /// <summary>
        /// This method is used to Delete Product Group
        /// </summary>
        /// <param name="_productId"></param>
        /// <param name="_groupId"></param>
        /// <returns>
        /// product group
        /// </returns>
        [WebInvoke(UriTemplate = "/DeleteProductGroupandId", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        Groups DeleteProductGroupandId(int _productId, int _groupId);

        /// <summary>
        /// This method is used to Update Product Group Is Active Status By ID
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="IsActive"></param>
        /// <returns>
        /// status
        /// </returns>
        [WebInvoke(UriTemplate = "/UpdateProductGroupIsActiveStatusByID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)][OperationContract]

        string UpdateProductGroupIsActiveStatusByID(int groupId, bool IsActive, int UserID);

        /// <summary>
        /// this method is used to Delete Product Group
        /// </summary>
        /// <param name="pgroupId"></param>
        /// <param name="userId"></param>
        /// <returns>
        /// product group
        /// </returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteProductGroup", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        Groups DeleteProductGroup(int pgroupId, int userId);

        /// <summary>
        /// this method is used to Get All Active Product Group
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns>
        /// product group
        /// </returns>
        /// <remarks>
        /// this method is used fetches the product groups that are active in the database
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetAllActiveProductGroup", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        Groups[] GetAllActiveProductGroup(int userId, string filter);

        /// <summary>
        /// this method is used to Get Product Group
        /// </summary>
        /// <param name="objpage"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns>
        /// Custom Grid
        /// </returns>
        /// <remarks>
        /// this method is used fetches the product groups as a list both active and inactive product
        /// group from database
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductGroup", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        CustomGrid GetProductGroup(PageingSorting objpage, int userId, string filter);
        #endregion

        //advance search

        /// <summary>
        /// this method is used to Get Product Search Settings
        /// </summary>
        /// <param name="settingType"></param>
        /// <returns>
        /// search settings
        /// </returns>
        /// <remarks>
        /// This method Get the ProductSearch base on the settings given and display as search setting
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductSearchSettings", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]
        SearchSettings[] GetProductSearchSettings(string settingType);

        /// <summary>
        /// this method is used to Get Product Search By Settings
        /// </summary>
        /// <param name="settingName"></param>
        /// <param name="settingValue"></param>
        /// <param name="productSearchvalues"></param>
        /// <param name="productGroupId"></param>
        /// <param name="_userId"></param>
        /// <param name="filter"></param>
        /// <returns>
        /// product
        /// </returns>
        /// <remarks>
        /// This method fetches the product list based on the search settings given as input
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductSearchBySettings", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        Product[] GetProductSearchBySettings(string settingName, string settingValue, string productSearchvalues, int productGroupId, int _userId, string filter);

        
        #region Manage Product Type

        /// <summary>
        /// this method is used to Get All Product Type
        /// </summary>
        /// <param name="objpage"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllProductType", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAllProductType(PageingSorting objpage, int userId, string filter);

        /// <summary>
        /// this method is used to Get All Product Type By ID
        /// </summary>
        /// <param name="productTypeID"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllProductTypebyID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        ProductType GetAllProductTypebyId(int productTypeID, int userId);

        /// <summary>
        /// this method is used to Save Product Type Infomation
        /// </summary>
        /// <param name="objPtype"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        /// <remarks>
        /// This method Save the Product Type Information
        /// </remarks>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveProductTypeInfomation", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        ProductType SaveProductTypeInfomation(ProductType objPtype, int userId);

        /// <summary>
        /// this method is used to Delete Product Type
        /// </summary>
        /// <param name="productTypeID"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [WebInvoke(UriTemplate = "/DeleteProductType", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        ProductType DeleteProductType(int productTypeID, int userId);

        /// <summary>
        /// this method is used to Update Product Type Is Active Status
        /// </summary>
        /// <param name="productTypeID"></param>
        /// <param name="userId"></param>
        /// <param name="isActive"></param>
        /// <returns></returns>
        /// <remarks>
        /// This method Get the Product Type Based on the given id and set the product type Active Status
        /// </remarks>
        [WebInvoke(UriTemplate = "/IsActiveStatusProductType", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        ProductType IsActiveStatusProductType(int productTypeID, int userId, bool isActive);

        #endregion Manage Product Type

        /// <summary>
        /// this method is used to Remove UOM from Product
        /// </summary>
        /// <param name="productID"></param>
        /// <param name="uomId"></param>
        /// <param name="userid"></param>
        /// <returns>
        /// UOM
        /// </returns>
        /// <remarks>
        /// This method removes the UOM from the product and save the same to the database
        /// </remarks>
        [WebInvoke(UriTemplate = "/RemoveUOMfromProduct", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        UOM RemoveUOMfromProduct(int productID, int uomId, int userid);

        /// <summary>
        /// this method is used to Delete Product
        /// </summary>
        /// <param name="productID">The product identity</param>
        /// <param name="userId">The user identity</param>
        /// <returns>
        /// product
        /// </returns>
        /// <remarks>
        /// This method Delete the product based on the product id entered
        /// </remarks>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteProduct", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        Product DeleteProduct(int productID, int userId);

        /// <summary>
        /// this method is used to Get Allowed And Restricted Items
        /// </summary>
        /// <param name="typeID"></param>
        /// <param name="objpage"></param>
        /// <param name="userId"></param>
        /// <param name="customerid"></param>
        /// <param name="custGrpId"></param>
        /// <param name="companyId"></param>
        /// <param name="fliter"></param>
        /// <returns>
        /// Custom Grid
        /// </returns>
        /// <remarks>
        /// This method fetches list of available Restricted products
        /// based on the various filters given
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetAllowedAndRestrictedItems", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        CustomGrid GetAllowedAndRestrictedItems(int typeID, PageingSorting objpage, int userId, int customerid, int custGrpId, int companyId, string fliter);

        /// <summary>
        /// this method is used to Add Allowed And Restricted Rules
        /// </summary>
        /// <param name="objProductRules"></param>
        /// <param name="objCategoryRules"></param>
        /// <param name="objSupplierRules"></param>
        /// <param name="objLocationRules"></param>
        /// <param name="objAssemblyRules"></param>
        /// <param name="userId"></param>
        /// <returns>int</returns>
        /// <remarks>
        /// This method fetches list of available Restricted products and modifies the same
        /// </remarks>
        [OperationContract]
        [WebInvoke(UriTemplate = "/AddAllowedAndRestrictedRules", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        int AddAllowedAndRestrictedRules(AllowedAndRestrictedRules.ProductRules objProductRules, AllowedAndRestrictedRules.CategoryRules objCategoryRules, AllowedAndRestrictedRules.SupplierRules objSupplierRules, AllowedAndRestrictedRules.LocationRules objLocationRules, AllowedAndRestrictedRules.AssembliesRules objAssemblyRules, int userId);
        
        
        /// <summary>
        /// this method is used to Allowed And Restricted btmCheck
        /// </summary>
        /// <param name="typeId"></param>
        /// <param name="IsAllowed"></param>
        /// <param name="IsRestricted"></param>
        /// <param name="userId"></param>
        /// <param name="customerid"></param>
        /// <param name="custGrpId"></param>
        /// <param name="companyId"></param>
        /// <remarks>
        /// This method checks if the allowed and restricted check box is checked
        /// and updates the fact accordingly
        /// </remarks>
        [WebInvoke(UriTemplate = "/AllowedRestrictedbtmCheck", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        string AllowedRestrictedbtmCheck(int typeId, int IsAllowed, int IsRestricted, int userId, int customerid, int custGrpId, int companyId);


        /// <summary>
        /// this method is used to GetProductSearch ForRestricted
        /// </summary>
        /// <param name="typename"></param>
        /// <param name="typeValue"></param>
        /// <param name="searchText"></param>
        /// <param name="_userId"></param>
        /// <param name="customerid"></param>
        /// <param name="custGrpId"></param>
        /// <param name="companyId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetProductSearchForRestricted", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        Product[] GetProductSearchForRestricted(string typename, string typeValue, string searchText, int _userId, int customerid, int custGrpId, int companyId, string filter);

        /// <summary>
        /// this method is used to Get SuplierLocation SearchForRestricted
        /// </summary>
        /// <param name="settingName"></param>
        /// <param name="typeid"></param>
        /// <param name="_userId"></param>
        /// <param name="customerid"></param>
        /// <param name="custGrpId"></param>
        /// <param name="companyId"></param>
        /// <param name="filter"></param>
        /// <returns>
        /// Custom grid
        /// </returns>
        /// <remarks>
        /// this method fetches the supplier and location details
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetSuplierLocationSearchForRestricted", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        CustomGrid GetSuplierLocationSearchForRestricted(string settingName, int typeid, int _userId, int customerid, int custGrpId, int companyId, string filter);

        /// <summary>
        /// this method is used to Delete All Restricted Items
        /// </summary>
        /// <param name="typeId"></param>
        /// <param name="Resid"></param>
        /// <param name="customerid"></param>
        /// <param name="custGrpId"></param>
        /// <param name="companyId"></param>
        /// <returns>
        /// Custom Grid
        /// </returns>
        /// <remarks>This method is used to delete all restricted item bases on various parameters</remarks>
        [WebInvoke(UriTemplate = "/DeleteAllRestrictedItems", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        CustomGrid DeleteAllRestrictedItems(int typeId, int Resid, int customerid, int custGrpId, int companyId);

        /// <summary>
        /// this method is used to Search Restricted and Allowd Customer and Company
        /// </summary>
        /// <param name="searchName"></param>
        /// <param name="typeid"></param>
        /// <param name="_userId"></param>
        /// <param name="filter"></param>
        /// <returns>
        /// Custom Grid
        /// </returns>
        /// <remarks>
        /// This method searches for the restricted and allowed customer and company
        /// </remarks>
        [WebInvoke(UriTemplate = "/SearchRestrictedandAllowdCustomerandCompany", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]
        CustomGrid SearchRestrictedandAllowdCustomerandCompany(string searchName, int typeid, int _userId,string filter);

        #region Manage Assemblies

        /// <summary>
        /// Get Manage Assemblies
        /// </summary>
        ///<param name="objpage">Paging and sorting criteria</param>
        /// <param name="userId">The logged in user identity</param>
        /// <returns> Custom grid</returns>
        [WebInvoke(UriTemplate = "/GetManageAssemblies", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        CustomGrid GetManageAssemblies(PageingSorting objpage, int userId,int AssemblyCatId,string filter);

        /// <summary>
        /// this method is used to Delete Assemblies
        /// </summary>
        /// <param name="assemblyId"></param>
        /// <param name="userid"></param>
        /// <returns>
        /// status
        /// </returns>
        /// <remarks>
        /// this is used to Delete the assembly based on the assemblyid
        /// </remarks>
        [WebInvoke(UriTemplate = "/DeleteAssemblies", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]

        string DeleteAssemblies(int assemblyId,int userid);

        /// <summary>
        /// this method is used to Save Assemblies andd Items
        /// </summary>
        /// <remarks>
        /// this method is used to save teh assmeplies and items
        /// </remarks>
        [WebInvoke(UriTemplate = "/SaveAssembliesandItems", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Assemblies SaveAssembliesandItems(Assemblies objAssemblies,int userID);

        /// <summary>
        /// this method is used to Assemblies and Items Detils By Id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="userId"></param>
        /// <returns>
        /// Assemblies
        /// </returns>
        [WebInvoke(UriTemplate = "/AssembliesandItemsDetilsById", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        Assemblies AssembliesandItemsDetilsById(int id,int userId);

        /// <summary>
        /// this method is used to GetProductSearchForAssembly
        /// </summary>
        /// <param name="typename"></param>
        /// <param name="typeValue"></param>
        /// <param name="searchText"></param>
        /// <param name="_userId"></param>
        /// <param name="AssemblyId"></param>
        /// <param name="filter"></param>
        /// <returns>
        /// product array
        /// </returns>
        /// <remarks>
        /// this method fetches the product based on the product assembly
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductSearchForAssembly", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        Product[] GetProductSearchForAssembly(string typename,string typeValue, string searchText, int _userId,int AssemblyId,string filter);

        /// <summary>
        /// this method is used to Delete Assembly Product
        /// </summary>
        /// <param name="AssemblyId"></param>
        /// <param name="ProductId"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        /// <remarks>
        /// this method is used to delete the product item from the assembly
        /// </remarks>
        [WebInvoke(UriTemplate = "/DeleteAssemblyProduct", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]
        string DeleteAssemblyProduct(int AssemblyId, int ProductId, int userid);

        /// <summary>
        /// this method is used to Delete Category Assembly ID
        /// </summary>
        /// <param name="AssemblyiD"></param>
        /// <param name="Categoryid"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        /// <remarks>
        /// this method is used to delete the Category assembly based on the assembly id given
        /// </remarks>
        [WebInvoke(UriTemplate = "/DeleteCategoryAssemblyID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]
        string DeleteCategoryAssemblyID(int AssemblyiD, int Categoryid, int UserId);

        /// <summary>
        /// this method is used to Get Products for Advanced Search For Assembly
        /// </summary>
        /// <param name="CategoryId"></param>
        /// <param name="AssembId"></param>
        /// <returns>
        /// Product
        /// </returns>
        /// <remarks>
        /// this method fetches the product list based on the assembly
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductsAdvancedSearchForAssembly", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)][OperationContract]

        Product[] GetProductsAdvancedSearchForAssembly(Product CategoryId, int AssembId);

        #endregion
        #region Store Front

        /// <summary>
        /// this method is used to Get StoreFront Product By ID
        /// </summary>
        /// <param name="objpage"></param>
        /// <param name="userId"></param>
        /// <param name="ProductId"></param>
        /// <param name="filter"></param>
        /// <returns>
        /// Custom Grid
        /// </returns>
        /// <remarks>
        /// this method fetches the store product based on the product identity given and conditions applied
        /// </remarks>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetStoreFrontByProID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetStoreFrontByProID(PageingSorting objpage, int userId, int ProductId, string filter);


        /// <summary>
        /// this method is used to Get All StoreFronts
        /// </summary>
        /// <returns>
        /// StoreFront
        /// </returns>
        /// <remarks>
        /// this method is used to fetches all the store front available
        /// </remarks>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllStoreFronts", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        StoreFront[] GetAllStoreFronts();

        /// <summary>
        /// this method is used to Get ProductStore FrontDetails By Id
        /// </summary>
        /// <param name="StoreId"></param>
        /// <param name="ProductId"></param>
        /// <param name="UserId"></param>
        /// <param name="filter"></param>
        /// <returns>
        /// StoreFront
        /// </returns>
        /// <remarks>
        /// this method fetches the list of store fronts based on the filters and conditions given
        /// </remarks>
        [WebInvoke(UriTemplate = "/GetProductStoreFrontDetailsById", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        StoreFront GetProductStoreFrontDetailsById(int StoreId, int ProductId, int UserId, string filter);

        /// <summary>
        /// this method is used to Save and Update StoreandProductInventory
        /// </summary>
        /// <param name="StoreInventory"></param>
        /// <param name="UserId"></param>
        /// <returns>
        /// StoreFront
        /// </returns>
        /// <remarks>
        /// this method is used to save and update the store and inventory product
        /// </remarks>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveandUpdateStoreandProductInventory", Method = "POST",
        BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json,
        RequestFormat = WebMessageFormat.Json)]
        StoreFront SaveandUpdateStoreandProductInventory(StoreFront StoreInventory, int UserId);

        /// <summary>
        /// this method is used to Delete ProductStoreFront by ProId
        /// </summary>
        /// <param name="Storeid"></param>
        /// <param name="productID"></param>
        /// <param name="userId"></param>
        /// <returns>
        /// StoreFront
        /// </returns>
        /// <remarks>
        /// this method is used to delete the products associated with store front
        /// </remarks>
        [WebInvoke(UriTemplate = "/DeleteProductStoreFrontbyProID", Method = "POST",
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        StoreFront DeleteProductStoreFrontbyProID(int Storeid, int productID, int userId);
        #endregion

    }

}
