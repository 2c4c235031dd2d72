using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    /// <summary>
    /// One node of the product grouping tree of a report (supplier, product group, discount group
    /// or category), with the groups of the next level below it.
    /// </summary>
    [DataContract]
    public class ProductGrouping
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public int Level { get; set; }

        /// <summary>
        /// The 1-based position of the group among its siblings.
        /// </summary>
        [DataMember]
        public int Count { get; set; }

        [DataMember]
        public bool HasChild { get; set; }

        /// <summary>
        /// 1 shows the group.
        /// </summary>
        [DataMember]
        public int IsShow { get; set; }

        [DataMember]
        public List<ProductGrouping> Child { get; set; }
    }
}
