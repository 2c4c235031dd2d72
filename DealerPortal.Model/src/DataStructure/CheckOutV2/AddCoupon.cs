namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;
    using DealerPortal.Model.Datastructure.ShoppingCart;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Web.Mvc;

    /// <summary>
    /// The request to apply a coupon. It carries the ship location and cart so that totals can be
    /// re-rated.
    /// </summary>
    public class AddCoupon:IAddCoupon 
    {

        /// <summary>
        /// This attribute sits above the doc comment, so the summary below is not attached to
        /// ShipCountry.
        /// </summary>
        [Required]
        /// <summary>
        /// Gets or sets the ship country.
        /// </summary>
        public string ShipCountry
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ship state.
        /// </summary>
        [Required]
        public string ShipState
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ship city.
        /// </summary>
        [Required]
        public string ShipCity
        {
            get;
            set;
        }

        ///<summary>
        ///Gets or Sets the ship Zip
        ///</summary>
        [Required]
        public string ShipZip
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the payment type id.
        /// </summary>

        [Required]
        public string PaymentTypeId
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the ship type id.
        /// </summary>
        [Required]
        public string ShipTypeId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ship address id.
        /// </summary>
        [Required]
        public int ShipAddressId
        {
            // Required has no effect on a non-nullable int, because the default 0 passes
            // validation.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the coupon code.
        /// </summary>
        [Required]
        public string CouponCode
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the customer id.
        /// </summary>

        public int CustomerId
        {
            get;
            set;
        }

        ///<summary>
        ///Gets or Sets the WebsiteId
        ///</summary>
        public int WebsiteId
        {
            get;
            set;
        }       

     /// <summary>
        /// Gets or sets the cart.
        /// </summary>
        /// <value>
        /// The cart.
        /// </value>

        public List<ShoppingCart> Cart
        {
            get;
            set;
        }
    }
}
