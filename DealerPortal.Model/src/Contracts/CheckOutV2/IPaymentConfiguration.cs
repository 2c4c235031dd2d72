/*
 * Declares one payment setting as an id with a name and value pair.
 */
namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface IPaymentConfiguration
    {
        int Id { get; set; }

        string Name { get; set; }

        string Value { get; set; }
    }
}
