namespace DealerPortal.Model.Contracts.Account
{
    /// <summary>
    /// Reset form; matching the two passwords is not done here.
    /// </summary>
    public interface IPasswordReset
    {
        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        string Email { get; set; }

        /// <summary>
        /// Gets or sets the new password.
        /// </summary>
        string NewPassword { get; set; }

        /// <summary>
        /// Gets or sets the confirm password.
        /// </summary>
        string ConfirmPassword { get; set; }
    }
}
