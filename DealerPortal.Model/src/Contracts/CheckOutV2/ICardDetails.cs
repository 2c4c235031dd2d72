/*
 * Declares card data: the number and CVV as text, and the expiry month and year as ints.
 */
namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface ICardDetails
    {
        string Number { get; set; }

        string CVV { get; set; }

        int ExpMonth { get; set; }

        int ExpYear { get; set; }
    }
}
