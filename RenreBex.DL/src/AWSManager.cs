/*
 * Writes items to DynamoDB through one client, built from configuration when the manager is
 * created. The generic BatchWrite goes through the object-persistence context, and the
 * request-list overload sends low-level write requests to the "Import_log" table. That overload
 * resends whatever the service reports as unprocessed until nothing is left. Both overloads log
 * failures and rethrow them. Dispose releases the client and clears the field.
 */
namespace RenreBex.DL
{
    #region Namespace

    using Amazon.DynamoDBv2;
    using Amazon.DynamoDBv2.DataModel;
    using Amazon.DynamoDBv2.Model;
    using RenreBex.Common;
    using System;
    using System.Collections.Generic;
    using System.Configuration;

    #endregion

    public class AWSManager : IDisposable
    {
        #region Private Variable

        /// <summary>
        /// The field initializer runs CreateClient once for each new manager, so each instance owns
        /// its own client.
        /// </summary>
        private AmazonDynamoDBClient client = CreateClient();

        #endregion

        public void BatchWrite<T>(T[] arrItems)
        {
            // A new context is built on each call, but every context wraps the manager's single
            // client.
            DynamoDBContext context = new DynamoDBContext(client);
            BatchWrite<T> batchWrite = context.CreateBatchWrite<T>();
            batchWrite.AddPutItems(arrItems);
            try
            {
                // Failures here are logged and rethrown, so the caller is told if items were not
                // written.
                batchWrite.Execute();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        public void BatchWrite(List<WriteRequest> lstWriteRequest)
        {
            Dictionary<string, List<WriteRequest>> RequestItems = new Dictionary<string, List<WriteRequest>>();
            // Every request goes under the "Import_log" table key, whatever table the caller
            // meant.
            RequestItems["Import_log"] = lstWriteRequest;
            BatchWriteItemRequest batchWriteItemrequest = new BatchWriteItemRequest
            {
                RequestItems = RequestItems
            };

            BatchWriteItemResponse response;
            do
            {
                try
                {
                    response = client.BatchWriteItem(batchWriteItemrequest);
                    // The unprocessed items become the next request, so each pass resends only
                    // those items. The loop stops once the service returns an empty dictionary.
                    batchWriteItemrequest.RequestItems = response.UnprocessedItems;
                }
                catch (Exception ex)
                {
                    // Only the message is logged here, while the generic overload logs the whole
                    // exception.
                    Log.Instance.Write(ex.Message);
                    throw;
                }
            } while (response.UnprocessedItems.Count > 0);
        }

        /// <summary>
        /// The AWSServiceURL setting, when present, points the client at another DynamoDB endpoint
        /// (a local server); otherwise the SDK's default endpoint and credentials apply.
        /// </summary>
        private static AmazonDynamoDBClient CreateClient()
        {
            string serviceUrl = ConfigurationManager.AppSettings["AWSServiceURL"];
            if (string.IsNullOrEmpty(serviceUrl))
                return new AmazonDynamoDBClient();
            return new AmazonDynamoDBClient(new AmazonDynamoDBConfig { ServiceURL = serviceUrl });
        }

        public void Dispose()
        {
            // Because the field is cleared below, a second Dispose call does nothing.
            if (client != null)
            {
                client.Dispose();
                client = null;
            }
        }
    }
}
