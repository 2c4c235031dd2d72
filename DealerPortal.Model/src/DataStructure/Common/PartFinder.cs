/*
 * Holds one drop-down name and its value as a plain pair of strings.
 */
using DealerPortal.Model.Contracts.Common;

namespace DealerPortal.Model.Datastructure.Common
{    
    public class PartFinder : IPartFinder
    {        
        public string DropDownName { get; set; }
        public string Value { get; set; }
    }
}
