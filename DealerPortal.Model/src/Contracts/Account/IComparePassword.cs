namespace DealerPortal.Model.Contracts.Account
{
    /// <summary>
    /// Password change: the old password, the new one and its confirmation.
    /// </summary>
    public interface IComparePassword
    {
        int WebsiteId { get; set; }

        int CustomerId { get; set; }

        string ConfirmPassword { get; set; }

        string NewPassword { get; set; }

        string OldPassword { get; set; }

        bool IsPasswordCorrect { get; set; }

        string UpdateMessage { get; set; }
    }
}
