/*
 * Declares a shipping method with a long id and name, its configuration entries and the shipping
 * amounts it offers.
 */
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface IShippingMethod
    {
        long Id { get; set; }

        string Name { get; set; }

        List<Datastructure.CheckOutV2.ShippingMethodConfiguration> Configuraiton { get; set; }

        List<Datastructure.CheckOutV2.ShippingAmounts> ShippingAmounts { get; set; }
    }
}
