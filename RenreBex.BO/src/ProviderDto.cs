/*
 * Describes a provider with its site and version, plus the total record count it inherits.
 */
namespace RenreBex.BO
{
    public class ProviderDto : CommonDto
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public int SiteID { get; set; }

        public string Version { get; set; }
    }
}
