/*
 * Wraps five database calls for event records, each returning a DataSet. Every method follows the
 * same pattern: it opens a DBManager for Application.Core in a using block, fills a new Hashtable
 * that maps parameter names to argument values, and passes that table with one of the command-name
 * constants to ExecuteQuery. The only state kept between calls is the objManager field, which each
 * call overwrites with its own manager, so the methods can be called in any order.
 */
using RenreBex.DL;
using System.Collections;
using System.Data;

namespace RenreBex.DAL
{
    public class Events
    {
        private DBManager objManager;
        private Hashtable objTable;

        /// <summary>
        /// Command names handed to ExecuteQuery; each method uses exactly one of them.
        /// </summary>
        private const string GETALLEVENTSBYUSERID = "eseller.GetAllEventsbyUserId";
        private const string GETEVENTSBYUSERIDANDEVENTID = "eseller.GetEventsbyUserIdandEventId";
        private const string SAVEANDUPDATEEVENTS = "eseller.SaveAndUpdateEvents";
        private const string DELETEEVENTS = "eseller.DeleteEvents";
        private const string UPDATEEVENTS = "eseller.UpdateEvents";


        public DataSet GetAllEventsbyUserId(int userId)
        {
            // The using block disposes the manager on exit, including when ExecuteQuery throws.
            // The DataSet is obtained before disposal, so the caller still gets it back after the
            // manager is released.
            using (objManager = new DBManager(Application.Core))
            {
                Hashtable objHashTable = new Hashtable();
                objHashTable.Add("@UserID", userId);
                return objManager.ExecuteQuery(GETALLEVENTSBYUSERID, objHashTable);
            }
        }

        public DataSet GetEventsbyUserIdandEventId(int eventid, int userId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                Hashtable objHashTable = new Hashtable();
                objHashTable.Add("@EventId", eventid);
                objHashTable.Add("@UserID", userId);
                return objManager.ExecuteQuery(GETEVENTSBYUSERIDANDEVENTID, objHashTable);
            }
        }
        public DataSet DeleteEvents(int eventid,int userid)
        {
            using (objManager = new DBManager(Application.Core))
            {
                Hashtable objHashTable = new Hashtable();
                objHashTable.Add("@eventId", eventid);
                objHashTable.Add("@userId", userid);
                return objManager.ExecuteQuery(DELETEEVENTS, objHashTable);
            }
        }

        public DataSet SaveAndUpdateEvents(string events,int userid)
        {
            using (objManager = new DBManager(Application.Core))
            {
                Hashtable objHashTable = new Hashtable();
                objHashTable.Add("@events", events);
                objHashTable.Add("@userId", userid);
                return objManager.ExecuteQuery(SAVEANDUPDATEEVENTS, objHashTable);
            }
        }

        public DataSet UpdateEvents(string objxml, int userid)
        {
            using (objManager = new DBManager(Application.Core))
            {
                Hashtable objHashTable = new Hashtable();
                objHashTable.Add("@events", objxml);
                objHashTable.Add("@userId", userid);
                return objManager.ExecuteQuery(UPDATEEVENTS, objHashTable);
            }
        }



    }
}
