using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    /// <summary>
    /// Class for Custom filter data contract
    /// </summary>
    [DataContract]
    public class CustomProductFilter
    {
        /// <summary>
        /// ID
        /// </summary>
        [DataMember]
        public long ID { get; set; }

        /// <summary>
        /// ReportID
        /// </summary>
        [DataMember]
        public long? ReportId { get; set; }

        /// <summary>
        /// Left Column
        /// </summary>
        [DataMember]
        public string CALeft { get; set; }

        /// <summary>
        /// FilterValues
        /// </summary>
        [DataMember]
        public string FilterValues { get; set; }

        /// <summary>
        /// Filter RowType
        /// </summary>
        [DataMember]
        public string RowType { get; set; }

        /// <summary>
        /// Operator
        /// </summary>
        [DataMember]
        public string Operator { get; set; }

        /// <summary>
        /// Right Column
        /// </summary>
        [DataMember]
        public string CARight { get; set; }

        /// <summary>
        /// Left Custom Filter
        /// </summary>
        [DataMember]
        public bool? IsLeftCustom { get; set; }

        /// <summary>
        /// Right Custom Filter
        /// </summary>
        [DataMember]
        public bool? IsRightCustom { get; set; }

        /// <summary>
        /// Prefix
        /// </summary>
        [DataMember]
        public string Prefix { get; set; }

        /// <summary>
        /// Suffix
        /// </summary>
        [DataMember]
        public string Suffix { get; set; }

        /// <summary>
        /// Categories
        /// </summary>
        [DataMember]
        public string Categories { get; set; }

        /// <summary>
        /// Itemno
        /// </summary>
        [DataMember]
        public string Itemno { get; set; }

        /// <summary>
        /// CategoryIDs
        /// </summary>
        [DataMember]
        public string CategoryIDs { get; set; }

        /// <summary>
        /// Named custom filters attached to this product filter; the list is null unless a caller
        /// fills it.
        /// </summary>
        [DataMember]
        public List<CustomFilter> ListCustomFilter { get; set; }
        [DataMember]
        public string CustomFilterName { get; set; }
        /// <summary>
        /// Nullable so a row with no custom filter chosen carries no ID rather than 0.
        /// </summary>
        [DataMember]
        public int? CustomFilterID { get; set; }
        /// <summary>
        /// These lower-case names are the serialized member names, so renaming them changes the
        /// contract clients see.
        /// </summary>
        [DataMember]
        public string leftAttrName { get; set; }
        [DataMember]
        public string rightAttrName { get; set; }

        /// <summary>
        /// Attribute IDs and types are strings, not numbers, so no range check applies here.
        /// </summary>
        [DataMember]
        public string leftAttrId { get; set; }
        [DataMember]
        public string rightAttrId { get; set; }
        [DataMember]
        public string leftAtype { get; set; }
        [DataMember]
        public string rightAtype { get; set; }
    }
}
