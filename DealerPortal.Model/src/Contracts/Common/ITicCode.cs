/*
 * Contract pairing an integer Code with its TicTitle text.
 */
namespace DealerPortal.Model.Contracts.Common
{
    public interface ITicCode
    {
        int Code { get; set; }

        string TicTitle { get; set; }
    }
}
