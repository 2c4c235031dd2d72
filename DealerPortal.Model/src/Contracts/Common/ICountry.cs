/*
 * Contract for a country record: a numeric Id paired with a display Name.
 */
namespace DealerPortal.Model.Contracts.Common
{
    public interface ICountry
    {

        int Id { get; set; }

        string Name { get; set; }



    }
}
