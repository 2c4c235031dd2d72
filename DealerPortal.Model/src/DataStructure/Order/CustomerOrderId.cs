/*
 * Wraps a single integer Id, which is 0 when unset.
 */
using DealerPortal.Model.Contracts.Order;

namespace DealerPortal.Model.Datastructure.Order
{
    public class CustomerOrderId : ICustomerOrderId
    {
        public int Id { get; set; }
    }
}
