/*
 * Declares the account number, licence key and two service urls for a tax service.
 */
namespace DealerPortal.Model.Contracts.CheckOutV2
{
    interface IAvalaraTaxConfiguration
    {
        string AvalaraAccountNo { get; set; }

        string AvalaraLicencecekey { get; set; }

        string AvalaraWebUrl { get; set; }

        string AvalaraSVCUrl { get; set; }
    }
}
