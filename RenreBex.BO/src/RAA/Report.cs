/*
 * Serializable record of a generated report: long ID and RunID values, the Excel and PDF outputs
 * as strings, an integer Status, CreatedBy and a non-nullable CreatedOn, plus IsEdit and IsDelete
 * flags.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO.RAA
{
    [DataContract]
    public class Report
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public long RunID { get; set; }

        [DataMember]
        public string Excel { get; set; }

        [DataMember]
        public string PDF { get; set; }

        [DataMember]
        public int Status { get; set; }

        [DataMember]
        public string CreatedBy { get; set; }

        [DataMember]
        public DateTime CreatedOn { get; set; }

        [DataMember]
        public bool IsEdit { get; set; }

        [DataMember]
        public bool IsDelete { get; set; }
    }
}
