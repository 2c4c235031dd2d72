/*
 * Holds one site setting as a name and value pair of strings.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    public partial class GetSiteSettingEntity_Result
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
