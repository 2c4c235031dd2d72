/*
 * Declares two HTTP POST endpoints with JSON replies. One lists every StylesAndThemes record, and
 * the other saves by type1, type2 and portalid and returns the resulting array.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex;
using RenreBex.BO;



namespace RenreBex.Service.Admin
{
    [ServiceContract]
    interface IStylesAndThemes
    {
        #region "Site Settings Contract"
        [WebInvoke(UriTemplate = "/GetAllStylesAndThemes", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        StylesAndThemes[] GetAllStylesAndThemes();


        /// <summary>
        /// The body keys are "type1", "type2" and "portalid", all ints. The reply is the full
        /// StylesAndThemes array rather than a single record.
        /// </summary>
        [WebInvoke(UriTemplate = "/SaveStylesAndThemes", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
      
        StylesAndThemes[] SaveStylesAndThemes(int type1, int type2, int portalid);


        #endregion

    }
}
