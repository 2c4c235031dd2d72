/*
 * Pairs an integer Code with its TicTitle string.
 */
using DealerPortal.Model.Contracts.Common;

namespace DealerPortal.Model.Datastructure.Common
{
    public class TicCode : ITicCode
    {        
        public int Code { get; set; }
        public string TicTitle { get; set; }
    }
}
