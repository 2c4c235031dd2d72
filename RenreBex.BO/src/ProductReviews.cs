/*
 * Holds one customer review of a product: its rating, title, text and active and anonymous flags,
 * read from a CDataRow. The reviewing Shopper is built from the same row when a shopperid column
 * is present and is left null otherwise.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    public class ProductReviews
    {
        public ProductReviews()
        { }

        #region Do not modifier Attribute Names As they are used in Stored procedures also...
        public const string REVIEWID = "reviewId";
        public const string PRODUCTRATE = "productRate";
        public const string TITLE = "title";
        public const string REVIEWS = "reviews";
        public const string ISACTIVE = "isActive";
        public const string ISANONYMOUS = "isAnonymous";
        #endregion

        public ProductReviews(CDataRow cdrow)
        {
            this.ID = cdrow.IntValue(REVIEWID);
            // ProductRate is copied as an int with no range check here.
            this.ProductRate = cdrow.IntValue(PRODUCTRATE);
            this.Title = cdrow.StringValue(TITLE);
            this.Reviews = cdrow.StringValue(REVIEWS);
            this.IsActive = cdrow.BoolValue(ISACTIVE);
            this.IsAnonymous = cdrow.BoolValue(ISANONYMOUS);
            // Product checks the same shopperid key, so both objects read identical Shopper
            // columns from a shared row.
            if (cdrow.Contains("shopperid"))
                this.Shopper = new Shopper(cdrow);
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int ProductRate { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Reviews { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool IsAnonymous { get; set; }

        [DataMember]
        public Shopper Shopper { get; set; }
    }
}
