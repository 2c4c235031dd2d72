/*
 * Contract for display message texts and a MaxQuantity limit. It is declared partial, so more
 * members may sit in other declarations of it.
 */
namespace DealerPortal.Model.Contracts.Common
{
    public partial interface IInventoryMessages
    {
       string NPMessage { get; set; }
       string CPMessage { get; set; }
       string OutOfStockMessage { get; set; }
       string InStockMessage { get; set; }
       string HazMatAndPuOnlyMessage { get; set; }
       int MaxQuantity { get; set; }
    }
}
