/*
 * Pairs a UOM string with a quantity and unit price. No total is computed.
 */
using DealerPortal.Model.Contracts.Product;

namespace DealerPortal.Model.Datastructure.Product
{
    public class ProductUoms : IProductUoms
    {
        public string UOM { get; set; }
        public int Qty { get; set; }
        public decimal UnitPrice { get; set; }
    }
}
