/*
 * Internal contract for a unit of measure with its quantity and unit price.
 */
namespace DealerPortal.Model.Contracts.Product
{
    interface IProductUoms
    {
        string UOM { get; set; }

        int Qty { get; set; }

        decimal UnitPrice { get; set; }
    }
}
