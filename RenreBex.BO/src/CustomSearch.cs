/*
 * Has the same four string data members as CustomImport, and nothing in this class fills or checks
 * them.
 */
#region Using Directives

using System.Runtime.Serialization;

#endregion

namespace RenreBex.BO
{
    [DataContract]
    public class CustomSearch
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
