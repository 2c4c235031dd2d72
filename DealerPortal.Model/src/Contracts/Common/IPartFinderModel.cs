/*
 * Contract naming the ExpectedDropdown and holding the PartFinder entries already selected, as a
 * list.
 */
using System.Collections.Generic;
namespace DealerPortal.Model.Contracts.Common
{
    public interface IPartFinderModel
    {
        string ExpectedDropdown { get; set; }
        List<Datastructure.Common.PartFinder> SelectedResults { get; set; }
    }
}
