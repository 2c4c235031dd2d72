using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DealerPortal.Model.Contracts;
using DealerPortal.Model.Contracts.Account;
using DealerPortal.Model.Datastructure.ShoppingCart;
using DealerPortal.Model.DataStructure;

namespace DealerPortal.Model.Datastructure.Account
{
    /// <summary>
    /// Sign-in form. Email must be present and in address form, and Password must be present; no
    /// format rule applies to the password here. The cart list lets a guest cart travel with the
    /// sign-in.
    /// </summary>
    public class SignIn : BaseEntity, ISignIn
    {
        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        [Display(Name = "User_Email")]
        [Required(ErrorMessage = "The email address is required")]
        [EmailAddress]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        [DataType(DataType.Password)]
        [Required(ErrorMessage = "Please enter your password.")]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the remember me.
        /// </summary>
        [Display(Name = "User RememberMe")]
        public bool RememberMe { get; set; }

        /// <summary>
        /// Gets or sets the shopping cart.
        /// </summary>
        public List<Datastructure.ShoppingCart.ShoppingCart> ShoppingCart { get; set; }
    }
}
