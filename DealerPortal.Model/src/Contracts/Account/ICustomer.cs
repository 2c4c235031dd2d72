/*
 * Declares a registration contract that carries the customer's input (names, email, passwords),
 * the outcome (Message, Succeeded) and the customer's shopping carts on one mutable object.
 */
using System.Collections.Generic;
using DealerPortal.Model.Contracts.ShoppingCart;

namespace DealerPortal.Model.Contracts.Account
{
    /// <summary>
    /// Registration contract; the group id is reached only through GetGroupID and SetGroupID.
    /// </summary>
    public interface ICustomer
    {
        int CustomerId { get; set; }

        int GetGroupID();

        void SetGroupID(int value);

        string Prefix { get; set; }

        int WebsiteId { get; set; }

        string Name { get; set; }

        string FirstName { get; set; }

        string LastName { get; set; }

        string MiddleName { get; set; }

        string Suffix { get; set; }

        string Password { get; set; }

        string ConfirmPassword { get; set; }

        string Email { get; set; }

        string Message { get; set; }

        bool Succeeded { get; set; }

        List<IShoppingCart> ShoppingCart { get; set; }

        /// <summary>
        /// Id is declared separately from CustomerId, and the contract does not say how the two
        /// relate.
        /// </summary>
        int Id { get; set; }
    }
}
