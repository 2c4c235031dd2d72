/*
 * Groups the NP, CP, out-of-stock, in-stock and HazMatAndPuOnly message strings with an integer
 * MaxQuantity. Nothing here picks which message applies.
 */
using DealerPortal.Model.Contracts.Common;

namespace DealerPortal.Model.Datastructure.Common
{
    public class InventoryMessages : IInventoryMessages
    {        
        public string NPMessage { get; set; }
        public string CPMessage { get; set; }
        public string OutOfStockMessage { get; set; }
        public string InStockMessage { get; set; }
        public string HazMatAndPuOnlyMessage { get; set; }
        public int MaxQuantity { get; set; }
    }
}
