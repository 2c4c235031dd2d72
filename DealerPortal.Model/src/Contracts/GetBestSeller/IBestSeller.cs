/*
 * Internal contract, so it is visible only within this assembly, pairing Categoryid with
 * WebsiteId.
 */
namespace DealerPortal.Model.Contracts.GetBestSeller
{
    interface IBestSeller
    {
        int Categoryid { get; set; }

        int WebsiteId { get; set; }
    }
}
