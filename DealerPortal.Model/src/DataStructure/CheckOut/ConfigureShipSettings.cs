namespace DealerPortal.Model.Datastructure.CheckOut
{
    using DealerPortal.Model.Contracts.CheckOut;
    using System.Collections.Generic;

    /// <summary>
    /// One shipping rule, keyed by method, location, weight band, category and product.
    /// </summary>
    public class ConfigureShipSettings : IConfigureShipSettings
    {
        /// <summary>
        /// Gets or sets the category ids.
        /// </summary>
        /// <value>
        /// The category ids.
        /// </value>
        public List<int> CategoryIds { get; set; }

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        /// <value>
        /// The country.
        /// </value>
        public string Country { get; set; }

        /// <summary>
        /// Gets or sets the handling charge.
        /// </summary>
        /// <value>
        /// The handling charge.
        /// </value>
        public decimal HandlingCharge { get; set; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is allow ship for zip.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is allow ship for zip; otherwise, <c>false</c>.
        /// </value>
        public bool IsAllowShipForZip { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is allow ship my inventory.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is allow ship my inventory; otherwise, <c>false</c>.
        /// </value>
        public bool IsAllowShipMyInventory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is category.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is category; otherwise, <c>false</c>.
        /// </value>
        public bool IsCategory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is percentage.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is percentage; otherwise, <c>false</c>.
        /// </value>
        public bool IsPercentage { get; set; }

        /// <summary>
        /// Gets or sets the minimum ship amount.
        /// </summary>
        /// <value>
        /// The minimum ship amount.
        /// </value>
        public decimal MinShipAmount { get; set; }

        /// <summary>
        /// Gets or sets the priority.
        /// </summary>
        /// <value>
        /// The priority.
        /// </value>
        public int Priority { get; set; }

        /// <summary>
        /// Gets or sets the product ids.
        /// </summary>
        /// <value>
        /// The product ids.
        /// </value>
        public List<int> ProductIds { get; set; }

        /// <summary>
        /// Gets or sets the ship amount.
        /// </summary>
        /// <value>
        /// The ship amount.
        /// </value>
        public decimal ShipAmount { get; set; }

        /// <summary>
        /// Gets or sets the ship method identifier.
        /// </summary>
        /// <value>
        /// The ship method identifier.
        /// </value>
        public int ShipMethodId { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        public List<string> State { get; set; }

        /// <summary>
        /// Gets or sets from weight.
        /// </summary>
        /// <value>
        /// From weight.
        /// </value>
        public decimal WeightFrom { get; set; }

        /// <summary>
        /// Gets or sets the to weight.
        /// </summary>
        /// <value>
        /// To weight.
        /// </value>
        public decimal WeightTo { get; set; }

        /// <summary>
        /// Gets or sets the zip.
        /// </summary>
        /// <value>
        /// The zip.
        /// </value>
        public string Zip { get; set; }
    }
}
