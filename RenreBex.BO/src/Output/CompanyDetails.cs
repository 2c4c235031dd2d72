using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    /// <summary>
    /// A plain id/name/value entry for the layout designer's lists.
    /// </summary>
    [DataContract]
    public class CompanyDetails
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// The entry's code.
        /// </summary>
        [DataMember]
        public string Value1 { get; set; }
    }
}
