/*
 * Contract for a state record with an integer Id, a Name and a Code.
 */
namespace DealerPortal.Model.Contracts.Common
{
    public interface IState
    {

        int Id { get; set; }

        string Name { get; set; }

        string Code { get; set; }

    }
}
