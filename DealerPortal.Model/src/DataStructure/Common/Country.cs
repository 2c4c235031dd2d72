/*
 * Names one country by integer Id and Name.
 */
using DealerPortal.Model.Contracts.Common;

namespace DealerPortal.Model.Datastructure.Common
{
    public class Country : ICountry
    {        
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
