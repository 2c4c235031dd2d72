/*
 * Composes an address from city, state and country interfaces. IState and ICountry both declare ID
 * and Name, so code holding an IAddress must cast to one of them to reach those members.
 */
namespace RenreBex.BO.Interface
{
    interface IAddress : ICity, IState, ICountry
    {
        string Address { get; set; }
    }

    interface ICity
    {
        int CityID { get; set; }
        string CityName { get; set; }
    }

    interface IState
    {
        int ID { get; set; }
        string Name { get; set; }
    }

    interface ICountry
    {
        int ID { get; set; }
        string Name { get; set; }
    }


}
