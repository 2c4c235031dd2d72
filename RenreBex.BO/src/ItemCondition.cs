using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// How one item of a bulk search facet is matched. Only one of the three conditions is set;
    /// the others stay NONE, so the set one decides whether the item is compared as text, number
    /// or date.
    /// </summary>
    [DataContract]
    public class ItemCondition
    {
        [DataMember]
        public FacetStringCondition StringCondition { get; set; }

        [DataMember]
        public FacetNumericCondition NumericCondition { get; set; }

        [DataMember]
        public FacetDateCondition DateCondition { get; set; }
    }
}
