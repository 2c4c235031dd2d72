using DealerPortal.Model.Contracts.Account;

namespace DealerPortal.Model.Datastructure.Account
{
    /// <summary>
    /// Name and group id of the customer shown on the home page.
    /// </summary>
    public class Home : IHome
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the group Id.
        /// </summary>
        public int GroupId { get; set; }
    }
}
