namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;

    /// <summary>
    /// A single name and value setting for a shipping method.
    /// </summary>
    public class ShippingMethodConfiguration : IShippingMethodConfiguration
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }

        public string Enumvalue { get; set; }

        public int ShipTypeId { get; set; }
    }
}
