namespace DealerPortal.Model.Contracts.Account
{
    /// <summary>
    /// Customer group and name for the home page.
    /// </summary>
    public interface IHome
    {
        /// <summary>
        /// Gets or sets the group id.
        /// </summary>
        int GroupId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        string Name { get; set; }
    }
}
