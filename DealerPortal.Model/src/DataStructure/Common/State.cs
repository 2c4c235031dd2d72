/*
 * Names a state by integer Id, display Name and a string Code.
 */
using DealerPortal.Model.Contracts.Common;

namespace DealerPortal.Model.Datastructure.Common
{    
    public class State : IState
    {        
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
    }
}
