/*
 * Groups a product array and a category array into one data contract; nothing here fills or checks
 * them.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class RestrictedCategoriesAndProducts
    {
        [DataMember]
        public Product[] Products { get; set; }
        [DataMember]
        public Category[] Categories { get; set; }
    }
}
