/*
 * Contract for a stored product review. It ties a reviewer to a website, customer and product, and
 * holds the rating, title, text, helpful counts, active flag and creation details.
 */
using System;

namespace DealerPortal.Model.Contracts.Product
{
    public interface IReview
    {
        int Id { get; set; }

        string ReviewerName { get; set; }

        int WebsiteId { get; set; }

        int CustomerId { get; set; }

        int ProductId { get; set; }

        /// <summary>
        /// Nullable decimal, so a review may carry no rating at all.
        /// </summary>
        decimal? Rating { get; set; }

        string Title { get; set; }

        string Reviews { get; set; }

        /// <summary>
        /// IsHelpFull and IsNotHelpfull are ints, not bools.
        /// </summary>
        int IsHelpFull { get; set; }

        int IsNotHelpfull { get; set; }

        bool IsActive { get; set; }

        DateTime CreatedOn { get; set; }

        int CreatedBy { get; set; }

        /// <summary>
        /// catalogItemNo is lower-camel-cased, unlike the other members.
        /// </summary>
        string catalogItemNo { get; set; }
    }
}
