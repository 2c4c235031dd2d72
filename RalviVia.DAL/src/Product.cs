namespace RalviVia.DAL
{
    #region Namespaces

    using RenreBex.BO;
    using RenreBex.DL;
    using System.Data;
    using System.Collections;

    #endregion

    /// <summary>
    /// To Manage Product
    /// </summary>
    public class Product
    {
        #region Constants

        /// <summary>
        /// Constant variable stores stored procedure name to get RelatedProductsbyProductId
        /// </summary>
        private const string GETRELATEDPRODUCTSBYPRODUCTID = "[eseller].[Getrelatedproductbyproductid]";

        /// <summary>
        /// Constant variable stores stored procedure name to save product to cart by shopper ID
        /// </summary>
        private const string SAVEADDPRODUCTTOCARTBYSHOPPERID = "[eseller].[SaveAddProducttoCartbyShopperId]";
        /// <summary>
        /// Constant variable stores stored procedure name to get attribute by productid
        /// </summary>
        private const string GETATTRIBUTESBYPRODUCTID = "eseller.GetAttributesbyProductId";

        /// <summary>
        /// Constant variable stores stored procedure name to add to shopper wishlist
        /// </summary>
        private const string ADDTOSHOPPERWISHLIST = "eseller.AddToShopperWishList";
        
        #endregion
        #region  Variables

        DBManager objManager;
        DapperManager objDapManager;
        Hashtable objTable;
        
        #endregion

        /// <summary>
        /// Method to get related products by productid
        /// </summary>
        /// <param name="productId">Get product id</param>
        /// <returns>Returns data set containing related product data</returns>
        public DataSet GetRelatedProductsbyProductId(int productId)
        {
            // The key is spelled "@Productid" in that case, unlike the "@ProductId" used elsewhere
            // in this class. Keep the spelling the procedure declares.
            using(objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@Productid", productId);
                DataSet rProducts = objManager.ExecuteQuery(GETRELATEDPRODUCTSBYPRODUCTID, objTable);
                return rProducts;
            }
        }

        #region Method to save shopper all products
        /// <summary>
        /// Method to save shopper all products.
        /// </summary>
        /// <param name="objOrder">To get order details of product added/to be added to cart</param>
        /// <returns>Returns data set containing data</returns>
        public DataSet SaveAddProducttoCartbyShopperId(Order objOrder)
        {
            // objOrder is read directly, so a null value throws NullReferenceException before the
            // connection is used.
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // Each property of the order becomes one parameter, so a value left unset on the
                // Order goes to the procedure as that property's default.
                objTable.Add("@ShopperId", objOrder.ShopperID);
                objTable.Add("@ProductId", objOrder.ProductID);
                // Both the product id and a separate reference product id are sent for the same
                // line item.
                objTable.Add("@P21ReferenceProductId", objOrder.P21ReferenceProductID);
                objTable.Add("@Price", objOrder.Price);
                // The unit of measure travels under the key "@UOM" and takes its value from UomID.
                objTable.Add("@UOM", objOrder.UomID);
                objTable.Add("@Qty", objOrder.Quantity);
                objTable.Add("@Status", objOrder.Status);
                // FromWishList is passed so the procedure can treat an item coming from a wishlist
                // differently from a direct add to the cart.
                objTable.Add("@FromWishList", objOrder.FromWishList);
                DataSet ShopperProducts = objManager.ExecuteQuery(SAVEADDPRODUCTTOCARTBYSHOPPERID, objTable);
                return ShopperProducts;
            }
        }
        #endregion
        #region Method to get attributs of product
        /// <summary>
        /// Method to get attributs of product
        /// </summary>
        /// <param name="productId">To get productId of product</param>
        /// <returns>Returns data set containing attribute details of product</returns>
        public DataSet GetAttributesbyProductId(int productId, int shopperId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@ProductId", productId);
                // The shopper id is sent along with the product id, so the attributes returned can
                // depend on the shopper.
                objTable.Add("@shopperid", shopperId);
                DataSet productAttribute = objManager.ExecuteQuery(GETATTRIBUTESBYPRODUCTID, objTable);
                return productAttribute;
            }
        }
        #endregion

        #region Method to add to shopper wishlist

        /// <summary>
        /// Method to add to shopper wishlist
        /// </summary>
        /// <param name="objWishList">Gets whishlist objects</param>
        /// <returns>Returns dataset containing wishlist details</returns>
        public DataSet AddToShopperWishList(WishList objWishList)
        {
            // objWishList is read directly, so a null value throws NullReferenceException.
            using(objManager = new DBManager())
            {
                objTable = new Hashtable();
                // Name is a string and may be null, since Hashtable accepts null values. What
                // happens to a null then depends on the procedure.
                objTable.Add("@Name", objWishList.Name);
                objTable.Add("@ProductID", objWishList.ProductID);
                objTable.Add("@ShopperID", objWishList.ShopperID);
                objTable.Add("@Price", objWishList.Price);
                objTable.Add("@Qty", objWishList.Qty);
                objTable.Add("@UomID", objWishList.UomID);
                DataSet ProductwishList = objManager.ExecuteQuery(ADDTOSHOPPERWISHLIST, objTable);
                return ProductwishList;
            }
        }
        #endregion

    }
}
