/*
 * Pairs an attribute group id with its name.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    public partial class GetWebAttributeGroupTypes_Result
    {
        public int groupId { get; set; }
        public string groupName { get; set; }
    }
}
