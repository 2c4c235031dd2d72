/*
 * Carries one attribute row of a product: id and catalog item number, the attribute's id, names,
 * type id, string or numeric value, data type, unit and metadata, plus UPCCode, MFGNO and Brands.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetProductDetailByName1_Result
    {
        public int ID { get; set; }
        public string CatalogItemNo { get; set; }
        public int AttributeID { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public Nullable<int> AttributeTypeID { get; set; }
        public string String_Value { get; set; }
        public Nullable<decimal> Numeric_Value { get; set; }
        public string DataType { get; set; }
        public string Unit { get; set; }
        public string MetaData { get; set; }
        public string UPCCode { get; set; }
        public string MFGNO { get; set; }
        public string Brands { get; set; }
    }
}
