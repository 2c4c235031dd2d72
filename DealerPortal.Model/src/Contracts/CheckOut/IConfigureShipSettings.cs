/*
 * Declares one shipping rule for a method: it targets categories or products by id lists, a
 * country, states and zip, and a weight band, with a charge that is flat or a percentage, a
 * minimum amount, a handling charge and a priority.
 */
using System;
using System.Collections.Generic;


namespace DealerPortal.Model.Contracts.CheckOut
{
    public interface IConfigureShipSettings
    {

        int Id { get; set; }

        int ShipMethodId { get; set; }

        bool IsCategory { get; set; }

        List<int> CategoryIds { get; set; }

        List<int> ProductIds { get; set; }

        String Country { get; set; }

        List<string> State { get; set; }

        String Zip { get; set; }

        bool IsAllowShipForZip { get; set; }

        decimal WeightFrom { get; set; }

        decimal WeightTo { get; set; }

        bool IsPercentage { get; set; }

        decimal ShipAmount { get; set; }

        decimal MinShipAmount { get; set; }

        decimal HandlingCharge { get; set; }

        int Priority { get; set; }

        bool IsAllowShipMyInventory { get; set; }

      
    }
}
