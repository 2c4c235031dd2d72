using System.Collections.Generic;
using DealerPortal.Model.Datastructure.ShoppingCart;

namespace DealerPortal.Model.Contracts.Account
{
    /// <summary>
    /// Sign-in contract; the cart carries guest items.
    /// </summary>
    public interface ISignIn
    {
        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        string Email { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        string Password { get; set; }

        /// <summary>
        /// Gets or sets the remember me.
        /// </summary>
        bool RememberMe { get; set; }

        /// <summary>
        /// Gets or sets the shopping cart.
        /// </summary>
        List<Datastructure.ShoppingCart.ShoppingCart> ShoppingCart { get; set; }
    }
}
