namespace DealerPortal.Model.Contracts.Account
{
    /// <summary>
    /// Password set via a one-time value Otl, with new and confirm fields.
    /// </summary>
    public interface IPassword
    {
        /// <summary>
        /// Gets or sets the OTL.
        /// </summary>
        string Otl { get; set; }

        /// <summary>
        /// Gets or sets the website id.
        /// </summary>
        int WebsiteId { get; set; }

        /// <summary>
        /// Gets or sets the new password.
        /// </summary>
        string NewPassword { get; set; }

        /// <summary>
        /// Gets or sets the confirm password.
        /// </summary>
        string ConfirmPassword { get; set; }

        /// <summary>
        /// Gets or sets the email id.
        /// </summary>
        string EmailId { get; set; }
    }
}
