/*
 * Per-location stock row used for quantity entry. It holds the location id, name, city and state,
 * the available quantity, the requested Quantity and a sort order.
 */
using DealerPortal.Model.Contracts.Product;
using System.ComponentModel.DataAnnotations;

namespace DealerPortal.Model.Datastructure.Product
{
    public class LocationQuantity : ILocationQuantity
    {
        public int LocationId { get; set; }
        public int AvailableQty { get; set; }
        /// <summary>
        /// DataType is a display hint only. A new instance starts with Quantity at 0 because of the
        /// initializer.
        /// </summary>
        [DataType(DataType.Text)]
        [Required(ErrorMessage = "Quantity should not be empty")]
        public int Quantity { get; set; } = 0;
        public string Name { get; set; }

        public string City { get; set; }

        public string State { get; set; }
        public int SortOrder { get; set; }
    }
}
