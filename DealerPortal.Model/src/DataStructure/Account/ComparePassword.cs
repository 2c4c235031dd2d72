using DealerPortal.Model.Contracts.Account;
using DealerPortal.Model.DataStructure;
using System.ComponentModel.DataAnnotations;

namespace DealerPortal.Model.Datastructure.Account
{
    /// <summary>
    /// Change-password form. All three password fields are required, but nothing here compares
    /// NewPassword with ConfirmPassword or checks a strength rule, so that has to happen elsewhere.
    /// IsPasswordCorrect and UpdateMessage carry the outcome back to the view.
    /// </summary>
    public class ComparePassword : BaseEntity, IComparePassword
    {
        /// <summary>
        /// Gets or sets website Id.
        /// </summary>
        public int WebsiteId { get; set; }
        /// <summary>
        /// Gets or sets customer Id.
        /// </summary>
        public int CustomerId { get; set; }

        /// <summary>
        /// Gets or sets confirm Password.
        /// </summary>
        [DataType(DataType.Password)]
        [Required(ErrorMessage = "Please enter your confirm Password.")]
        public string ConfirmPassword { get; set; }

        /// <summary>
        /// Gets or sets new Password.
        /// </summary>
        [DataType(DataType.Password)]
        [Required(ErrorMessage = "Please enter your new Password.")]
        public string NewPassword { get; set; }

        /// <summary>
        /// Gets or sets old Password.
        /// </summary>
        [DataType(DataType.Password)]
        [Required(ErrorMessage = "Please enter your old Password.")]
        public string OldPassword { get; set; }

        /// <summary>
        /// Gets or sets user password 
        /// </summary>
        public bool IsPasswordCorrect { get; set; }

        /// <summary>
        /// Gets or sets user password update message
        /// </summary>
        public string UpdateMessage { get; set; }
    }
}
