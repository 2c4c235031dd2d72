/*
 * Holds named parameter values for an API call, keyed by name.
 */
using System.Collections.Generic;

namespace RenreBex.BO
{
    public class ApiDetail
    {
        public IDictionary<string, object> Parameters { get; set; }
    }
}
