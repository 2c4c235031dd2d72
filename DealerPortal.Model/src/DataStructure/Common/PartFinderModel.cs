/*
 * Pairs an ExpectedDropdown name with a list of PartFinder name-value pairs in SelectedResults.
 */
using DealerPortal.Model.Contracts.Common;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.Common
{
    public class PartFinderModel : IPartFinderModel
    {
        public string ExpectedDropdown { get; set; }
        public List<PartFinder> SelectedResults { get; set; }
    }
}
