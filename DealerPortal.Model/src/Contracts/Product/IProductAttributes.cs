/*
 * Contract for one attribute value of a product, with text and numeric forms, unit size, default
 * flag, maker and UPC codes, brand, unit, metadata and a Value.
 */
namespace DealerPortal.Model.Contracts.Product
{
    public interface IProductAttributes
    {
        int ProductId { get; set; }

        int AttributeId { get; set; }

        string AttributeName { get; set; }

        /// <summary>
        /// string_value and numeric_value both exist, so an attribute can carry either form of its
        /// value, or both.
        /// </summary>
        string string_value { get; set; }

        decimal numeric_value { get; set; }

        decimal UnitSize { get; set; }

        bool IsDefault { get; set; }

        string Mfg_no { get; set; }

        string UPC_code { get; set; }

        string Brand { get; set; }

        string Unit { get; set; }

        string MetaData { get; set; }

        string Value { get; set; }
    }
}
