/*
 * Internal contract, visible only in this assembly, for a quantity at one location, with the
 * location's name, city, state and sort order.
 */
using System.ComponentModel.DataAnnotations;

namespace DealerPortal.Model.Contracts.Product
{
    interface ILocationQuantity 
    {
        int LocationId { get; set; }
        int AvailableQty { get; set; }
        /// <summary>
        /// Quantity carries data annotations marking it as text data and required, with the error
        /// message shown.
        /// </summary>
        [DataType(DataType.Text)]
        [Required(ErrorMessage = "Quantity should not be empty")]
        int Quantity { get; set; }
        string Name { get; set; }
        string City { get; set; }
        string State { get; set; }
        int SortOrder { get; set; }
    }
}
