using System.ServiceModel;

namespace RenreBex.BLL
{
    internal static class ServiceClientExtensions
    {
        /// <summary>
        /// Closes a WCF client at the end of its call; a faulted client can't close and is aborted.
        /// </summary>
        internal static void CloseOrAbort(this ICommunicationObject client)
        {
            if (client.State == CommunicationState.Faulted)
                client.Abort();
            else
                client.Close();
        }
    }
}
