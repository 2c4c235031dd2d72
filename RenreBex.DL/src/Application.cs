namespace RenreBex.DL
{
    /// <summary>
    /// The databases a DAL class names. Each value picks the connection string of its own name
    /// from the config, or the one named Default when there is none.
    /// </summary>
    public enum Application
    {
        RenreBex,
        Core,
        DAL,
        Eseller,
        eSeller,
        DataBaseManagerCMS,
        DealerPortal,
        SCM,
        COMPANYPLATFORM,
        ADMIN,
        eWeb,
        Global,
        Web,
        Table,
        eShop,
        SolrView
    }

    /// <summary>Declared as a field by some DAL classes; it holds nothing.</summary>
    public class DapperManager
    {
    }
}
