using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// Customer entity types by their EntityTypeID, as the dealer screens read them (3 first
    /// name, 4 last name).
    /// </summary>
    [DataContract]
    public enum CustomerSettings
    {
        [EnumMember]
        FirstName = 3,

        [EnumMember]
        LastName = 4
    }

    /// <summary>
    /// ResultID of a customer save: AccountCreated as the save procedure returns it for a new
    /// account; BranchError when the ERP does not know the customer's branch.
    /// </summary>
    [DataContract]
    public enum CustomerStatusResult
    {
        [EnumMember]
        AccountCreated = 1,

        [EnumMember]
        BranchError = -2
    }

    /// <summary>
    /// The site-setting names of the sender addresses; the names are used as text.
    /// </summary>
    [DataContract]
    public enum EmailType
    {
        [EnumMember]
        Contact,

        [EnumMember]
        Registration,

        [EnumMember]
        Sales
    }

    /// <summary>
    /// Email template names; the names are used as text.
    /// </summary>
    [DataContract]
    public enum EmailTemplateType
    {
        [EnumMember]
        ContacUs,

        [EnumMember]
        ForgotTemplate,

        [EnumMember]
        NewOrderTemplate,

        [EnumMember]
        WelcomeTemplate
    }
}
