/*
 * One review of a product, with website, customer, product and creator ids, reviewer name, rating,
 * title, text, helpful counts and an active flag.
 */
using DealerPortal.Model.Contracts.Product;
using System;

namespace DealerPortal.Model.DataStructure.Product
{
    public class Review: IReview
    {
        public int Id { get; set; }
        public int WebsiteId { get; set; }
        public int CustomerId { get; set; }
        public int ProductId { get; set; }
        public string catalogItemNo { get; set; }
        public string ReviewerName { get; set; }
        /// <summary>
        /// Nullable, so an unrated review reads null rather than 0.
        /// </summary>
        public decimal? Rating { get; set; }

        public string Title { get; set; }
        public string Reviews { get; set; }
        public int IsHelpFull { get; set; }

        public int IsNotHelpfull { get; set; }

        public bool IsActive { get; set; }
        /// <summary>
        /// An unset CreatedOn holds DateTime.MinValue.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        public int CreatedBy { get; set; }
    }
}
