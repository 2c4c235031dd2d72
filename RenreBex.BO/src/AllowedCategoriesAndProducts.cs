/*
 * Data contract pairing arrays of products and categories; both stay null until set.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class AllowedCategoriesAndProducts
    {
        [DataMember]
        public Product[] Products { get; set; }

        [DataMember]
        public Category[] Categories { get; set; }
    }
}
