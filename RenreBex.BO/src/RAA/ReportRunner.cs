/*
 * Pairs a ReportSetting with its RunReportSetting and a template list in one serializable object;
 * the list starts null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RenreBex.BO.RAA
{
    [DataContract]
    public class ReportRunner
    {
        [DataMember]
        public ReportSetting Report { get; set; }

        [DataMember]
        public RunReportSetting RunReport { get; set; }

        [DataMember]
        public List<TemplateSetting> Templates { get; set; }
    }
}
