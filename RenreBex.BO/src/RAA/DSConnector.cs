/*
 * Describes one data source connection for serialization. It holds the provider, copied inline as
 * ID, code and name much like DSProvider, plus the server, port, database and credentials needed
 * to reach the source. It also lists the chosen tables and carries IsEdit and IsDelete flags.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RenreBex.BO.RAA
{
    [DataContract]
    public class DSConnector
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int ProviderID { get; set; }

        [DataMember]
        public string ProviderCode { get; set; }

        [DataMember]
        public string ProviderName { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string PluginName { get; set; }

        [DataMember]
        public string Server { get; set; }

        [DataMember]
        public string Port { get; set; }

        [DataMember]
        public bool IsWindowsAuth { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string Database { get; set; }

        [DataMember]
        public string AccessKey { get; set; }

        [DataMember]
        public string SecurityKey { get; set; }

        /// <summary>
        /// A list of DSTable entries that is not created here, so it is null until assigned.
        /// </summary>
        [DataMember]
        public List<DSTable> Tables { get; set; }

        [DataMember]
        public bool IsEdit { get; set; }

        [DataMember]
        public bool IsDelete { get; set; }
    }
}
