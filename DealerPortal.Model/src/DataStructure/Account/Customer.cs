using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DealerPortal.Model.Contracts.Account;
using DealerPortal.Model.Contracts.ShoppingCart;

namespace DealerPortal.Model.Datastructure.Account
{
    /// <summary>
    /// Registration model. The group id is kept in a private field reached only through GetGroupID
    /// and SetGroupID, so it is not a property and model binding or serialization that reads
    /// properties will skip it.
    /// </summary>
    public class Customer : ICustomer
    {
        /// <summary>
        /// Gets or sets customer ID.
        /// </summary>
        public int CustomerId { get; set; }

        /// <summary>
        /// Gets GroupId.
        /// </summary>
        private int groupID;

        /// <summary>
        /// Function to get GroupId.
        /// </summary>
        public int GetGroupID()
        {
            // Returns zero until SetGroupID is called.
            return groupID;
        }

        /// <summary>
        /// Function to set GroupId.
        /// </summary>
        public void SetGroupID(int value)
        {
            groupID = value;
        }

        /// <summary>
        /// Gets or sets the prefix.
        /// </summary>
        public string Prefix { get;set; }

        /// <summary>
        /// Gets or sets the website id.
        /// </summary>
        public int WebsiteId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        [Display(Name = "User_First_Name")]
        [Required(ErrorMessage = "Please enter your first name.")]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        [Display(Name = "User_Last_Name")]
        [Required(ErrorMessage = "Please enter your last name.")]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the middle name.
        /// </summary>
        public string MiddleName { get; set; }

        /// <summary>
        /// Gets or sets the suffix.
        /// </summary>
        public string Suffix { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        [DataType(DataType.Password)]
        [Display(Name = "User_Password")]
        [Required(ErrorMessage = "Please enter your password.")]
        [RegularExpression("^.*(?=.{6,})(?=.*\\d)(?=.*[a-z]).*$", ErrorMessage = "Please check the password rule below.")]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the confirm password.
        /// </summary>
        [DataType(DataType.Password)]
        [Display(Name = "User_ConfirmPassword")]
        [Required(ErrorMessage = "Please enter your confirm password.")]
        [RegularExpression("^.*(?=.{6,})(?=.*\\d)(?=.*[a-z]).*$", ErrorMessage = "Please check the password rule below.")]
        [Compare("Password", ErrorMessage = "Passwords must match; please re-enter.")]
        public string ConfirmPassword { get; set; }

        /// <summary>
        /// Gets or sets the email id.
        /// </summary>
        [Display(Name = "User_Email")]
        [Required(ErrorMessage = "The email address is required")]
        [EmailAddress]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the successfully yes or no.
        /// </summary>
        public bool Succeeded { get; set; }

        /// <summary>
        /// Gets or sets the shopping cart.
        /// </summary>
        public List<IShoppingCart> ShoppingCart { get; set; }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        public int Id { get; set; }
    }
}
