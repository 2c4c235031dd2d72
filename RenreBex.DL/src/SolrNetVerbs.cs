/*
 * Names of HTTP methods, and PostSolrConnection uses POST's name as its request method.
 */
namespace RenreBex.DL
{
    #region Namespace


    #endregion

    enum SolrNetVerbs
    {
        GET, POST
    }
}
