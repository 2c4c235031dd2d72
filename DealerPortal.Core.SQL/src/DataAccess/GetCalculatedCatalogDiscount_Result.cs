/*
 * Carries a catalog discount, held as a string rather than a number.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    public partial class GetCalculatedCatalogDiscount_Result
    {
        public string Discount { get; set; }
    }
}
