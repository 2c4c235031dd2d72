/*
 * Pairs an email string with an integer website id. No validation is done.
 */
using DealerPortal.Model.Contracts.Common;

namespace DealerPortal.Model.Datastructure.Common
{    
    public class Email : IEmail
    {        
        public int websiteId { get; set; }
        public string email { get; set; }
    }
}
