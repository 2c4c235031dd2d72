/*
 * Bundles into one serializable object a ReportSetting; lists of ReportType, TemplateSetting and
 * default DSConnector entries; and API, site and API user DTOs. None of the lists is created here.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RenreBex.BO.RAA
{
    [DataContract]
    public class ReportLoader
    {
        [DataMember]
        public ReportSetting Report { get; set; }

        [DataMember]
        public List<ReportType> ReportTypes { get; set; }

        [DataMember]
        public List<TemplateSetting> Templates { get; set; }

        [DataMember]
        public List<DSConnector> DefaultConnections { get; set; }

        [DataMember]
        public APIDto API { get; set; }
        [DataMember]
        public SiteDto Site { get; set; }
        [DataMember]
        public List<UserDto> APIUsers { get; set; }
    }
}
