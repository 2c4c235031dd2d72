/*
 * Declares a shipping quote with id and name, shipping and handling amounts, and service type and
 * name.
 */
using System;

namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface IShippingAmounts
    {
        int Id { get; set; }

        String Name { get; set; }

        decimal ShippingAmount { get; set; }

        decimal HandlingAmount { get; set; }

        String ShipServiceType { get; set; }

        String ShipServiceName { get; set; }
    }
}
