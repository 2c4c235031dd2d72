/*
 * A plain ICustomerReviewModel implementation for one review, keyed by ReviewId and linked to its
 * product by ProductId.
 */
namespace DealerPortal.Model.Datastructure.Customer
{
    using DealerPortal.Model.Contracts.Customer;

    /// <summary>
    /// A customer review as shown on a product page.
    /// </summary>
    public class CustomerReviewModel : ICustomerReviewModel
    {
        public int ReviewId { get; set; }

        public int ProductId { get; set; }

        public string ReviewerName { get; set; }

        /// <summary>
        /// The rating is an int with no range check here.
        /// </summary>
        public int ProductRateValue { get; set; }

        public string ReviewTitle { get; set; }

        public string Reviews { get; set; }

        public string Location { get; set; }

        public string Age { get; set; }

        public string Gender { get; set; }

        /// <summary>
        /// The review's date and time are held as a string, so no parsing or format check happens
        /// here.
        /// </summary>
        public string ReviewDateTime { get; set; }

        public int IsHelpfull { get; set; }

        public int IsNotHelpfull { get; set; }

        public bool IsActive { get; set; }
    }
}
