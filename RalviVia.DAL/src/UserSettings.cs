namespace RalviVia.DAL
{
    #region NameSpaces

    using System;
    using System.Linq;
    using RenreBex.BO;
    using RenreBex.DL;
    using System.Data;
    using System.Collections;

    #endregion

    /// <summary>
    /// To Manage UserSettings
    /// </summary>
    public class UserSettings
    {
        #region Constants

        /// <summary>
        /// Constant variable stores stored procedure name to get contact details of Shopper
        /// </summary>
        private const string GETSHOPPERANDCOMPANYDETAILS = "eseller.GetShopperAndCompanyDetails";

        /// <summary>
        /// Constant variable stores stored procedure name to save shopper conatct details
        /// </summary>
        private const string SAVESHOPPERCONTACT = "eseller.SaveShopperContact";
        /// <summary>
        /// Constant variable stores stored procedure name to update shopper details
        /// </summary>
        private const string UPDATESHOPPERDETAILS = "eseller.UpdateShopperDetails";
        /// <summary>
        /// Constant variable stores stored procedure name to get wishlist by shopperid
        /// </summary>
        private const string GETWISHLISTBYSHOPPERID = "eseller.GetWishListByShopperID";

        /// <summary>
        /// Constant variable stores stored procedure name to move product from wishlist to cart
        /// </summary>
        private const string REMOVEFROMWISHLIST = "eseller.RemoveFromWishList";
        #endregion
        #region  Variables

        DBManager objManager;
        DapperManager objDapManager;
        Hashtable objTable;
        #endregion

        #region Method to get contact details of shopper

        /// <summary>
        /// Method to Get shopper and Company Detail
        /// </summary>
        /// <param name="shopperid">Get shopper Id</param>
        /// <returns>Returns data set containing contact details of shopper</returns>
        public DataSet GetShopperAndCompanyDetails(int shopperid,int userId,string filter,PageingSorting objPageSort)
        {
            // objPageSort is read directly, so a null value throws NullReferenceException.
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The shopper id, the user id and the filter are all sent together, so the
                // procedure sees both identities at once when it decides which rows to return.
                objTable.Add("@shopperID", shopperid);
                objTable.Add("@PageIndex",objPageSort.Index);
                objTable.Add("@RecordPerPage",objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@UserID",userId);
                // The filter string is passed without any change, and a null value is allowed into
                // the table.
                objTable.Add("@Filter",filter);
                DataSet dsShoppingCompanyDetails = objManager.ExecuteQuery(GETSHOPPERANDCOMPANYDETAILS, objTable);
                
                return dsShoppingCompanyDetails;
            }
        }
        #endregion
        #region Method to save shopper
        /// <summary>
        /// Method to Save shopper detail
        /// </summary>
        /// <param name="objxml">To get shopper details as xml</param>
        /// <returns>Returns dataset containing shopper data</returns>
        public DataSet SaveShopperDetails(string objxml)
        {
            // All the shopper details arrive as one XML string under a single key, so the shape of
            // that XML has to match what the procedure reads.
            using(objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@ShopperDetail", objxml);
                DataSet dsSaveShopper = objManager.ExecuteQuery(SAVESHOPPERCONTACT, objTable);
                return dsSaveShopper;
            }
        }
        
        #endregion

        #region Method to update shopper details
        /// <summary>
        /// Method to Update shopper detail
        /// </summary>
        /// <param name="objShopper">Get shopper Business Object</param>
        /// <returns>Returns dataset containing Updated shopper data</returns>
        public DataSet UpdateShopperDetails(Shopper objShopper)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // Every field is read from objShopper, so a null value throws
                // NullReferenceException before the query runs.
                objTable.Add("@shopperID", objShopper.ID);
                objTable.Add("@name", objShopper.UserName);
                objTable.Add("@emailID", objShopper.EmailID);
                // The old password comes from Password and the new one from ComparePassword, so
                // the caller has to fill both properties for the procedure to get both values.
                objTable.Add("@passwordold", objShopper.Password);
                objTable.Add("@passwordnew", objShopper.ComparePassword);
                // ModifiedBy is sent so the procedure can record who made the change.
                objTable.Add("@modifiedby", objShopper.ModifiedBy);
                DataSet dsSaveShopper = objManager.ExecuteQuery(UPDATESHOPPERDETAILS, objTable);
                return dsSaveShopper;
            }
        }
        #endregion
        #region Method to Get wishlist by shopperid

        /// <summary>
        /// Method to get wishlist by shopperid
        /// </summary>
        /// <param name="shopperID">To get shoper id</param>
        /// <returns>Returns data set containing wishlist details</returns>
        public DataSet GetWishListByShopperID(int shopperID)
        {
            using(objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@shopperID", shopperID);
                DataSet dsWishList = objManager.ExecuteQuery(GETWISHLISTBYSHOPPERID, objTable);
                return dsWishList;
            }
        }
        #endregion
        #region Method to remove product from wishlist and move to cart
        /// <summary>
        /// Method to Remove product from wishlist and move to cart
        /// </summary>
        /// <param name="shopperID">Gets shopperID</param>
        /// <param name="productID">Gets productid</param>
        /// <returns>Returns dataset containing wishlist data after removing</returns>
        public DataSet RemoveFromWishList(int shopperID,int productID)
        {
            // Both ids are needed to pick out one wishlist entry, and the DataSet that comes back
            // is what the procedure returns after the removal.
            using(objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@shopperID", shopperID);
                objTable.Add("@productID", productID);
                DataSet dsWishList = objManager.ExecuteQuery(REMOVEFROMWISHLIST, objTable);
                return dsWishList;
            }
        }
        #endregion
    }
}
