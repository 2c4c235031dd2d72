/*
 * Contract for one customer review as displayed, keyed by ReviewId and ProductId.
 */
namespace DealerPortal.Model.Contracts.Customer
{
    public  interface ICustomerReviewModel
    {
        int ReviewId { get; set; }

        int ProductId { get; set; }

        string ReviewerName { get; set; }

        int ProductRateValue { get; set; }
  
        string ReviewTitle { get; set; }

        string Reviews { get; set; }

        string Location { get; set; }

        /// <summary>
        /// Age is a string, not a number.
        /// </summary>
        string Age { get; set; }

        string Gender { get; set; }

        /// <summary>
        /// The review time is held as a string, not a DateTime.
        /// </summary>
        string ReviewDateTime  { get; set; }


        /// <summary>
        /// IsHelpfull and IsNotHelpfull are integers, not bools.
        /// </summary>
        int IsHelpfull { get; set; }

        int IsNotHelpfull { get; set; }

        bool IsActive { get; set; }

    }
}
