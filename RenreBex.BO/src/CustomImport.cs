/*
 * Carries one imported line as four strings: customer item number, item number, customer name and
 * price.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class CustomImport
    {
        [DataMember]
        public string CustomerItemNo { get; set; }

        [DataMember]
        public string ItemNo { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string Price { get; set; }

    }
}
