/*
 * Contract wrapping a single integer Id for a customer order.
 */
namespace DealerPortal.Model.Contracts.Order
{
    public  interface ICustomerOrderId
    {

        int Id { get; set; }

    }
}
