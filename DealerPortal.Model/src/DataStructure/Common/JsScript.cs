/*
 * Wraps one string Value. The class neither parses nor escapes it.
 */
using DealerPortal.Model.Contracts.Common;

namespace DealerPortal.Model.Datastructure.Common
{
    public class JsScript : IJsScript
    {        
        public string Value { get; set; }
    }
}
