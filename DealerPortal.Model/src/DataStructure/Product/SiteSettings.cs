/*
 * Holds one setting as a Name and string Value plus an integer DataTypeId. The value is not
 * converted here.
 */
using DealerPortal.Model.Contracts.Product;

namespace DealerPortal.Model.Datastructure.Product
{    
    public class SiteSettings : ISiteSettings
    {
        public int DataTypeId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
