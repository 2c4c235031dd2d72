/*
 * Holds one attribute of a product, with the attribute's id and name plus the product's
 * identifiers and unit data.
 */
using DealerPortal.Model.Contracts.Product;

namespace DealerPortal.Model.Datastructure.Product
{
    public class ProductAttributes : IProductAttributes
    {
        public int ProductId { get; set; }
        public int AttributeId { get; set; }
        public string AttributeName { get; set; }
        /// <summary>
        /// string_value, numeric_value and Value are separate fields. Nothing here says which one
        /// applies.
        /// </summary>
        public string string_value { get; set; }
        public decimal numeric_value { get; set; }
        public decimal UnitSize { get; set; }
        public bool IsDefault { get; set; }
        public string Mfg_no { get; set; }
        public string UPC_code { get; set; }
        public string Brand { get; set; }
        public string Unit { get; set; }
        public string MetaData { get; set; }
        public string Value { get; set; }
    }
}
