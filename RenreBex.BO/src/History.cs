/*
 * Holds the four audit fields as a WCF data contract; unlike the CMS classes it has no row
 * constructor, so callers must set each property.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class History
    {
        [DataMember]
        public int CreatedBy { get; set; }

        [DataMember]
        public Nullable<DateTime> CreatedOn { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public Nullable<DateTime> ModifiedOn { get; set; }
    }
}
