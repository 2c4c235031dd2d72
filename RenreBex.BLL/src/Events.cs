/*
 * Business-layer wrapper around DAL.Events. Each public method calls one data-access method,
 * checks the returned DataSet with Utility.ValidateDataSet and maps the first table into BO
 * objects, returning null when the check fails. Saves and updates first turn a BO.Events into an
 * <Events> XML string through SerializableEventsToXMl, then pass that string with the user ID to
 * the data layer.
 */
using System.Data;
using System.Linq;
using System.Security;
using System.Text;
using RenreBex.BO;
using RenreBex.Common;

namespace RenreBex.BLL
{
    public class Events
    {
        private DAL.Events objManager = new DAL.Events();
        /// <summary>
        /// Builds one BO.Events per row of the first table and attaches them all to a new BO.User.
        /// A failed check returns null, not a user with no events.
        /// </summary>
        public BO.User GetAllEventsbyUserId(int userId)
        {
            BO.User objUser = null;
            DataSet ds = objManager.GetAllEventsbyUserId(userId);

            if (Utility.ValidateDataSet(ds))
            {
                objUser = new BO.User();
                DataTable dt = ds.Tables[0];
                int dataCount = dt.Rows.Count;
                BO.Events[] TourEvent = new BO.Events[dataCount];
                CDataRow dr = null;
                for (int i = 0; i < dataCount; i++)
                {
                    dr = new CDataRow(dt.Rows[i]);
                    TourEvent[i] = new BO.Events(dr);
                }

                objUser.Events = TourEvent.ToArray();
            }
            return objUser;
        }

        public RenreBex.BO.User GetEventsbyUserIdandEventId(int eventid, int userId)
        {
            BO.User objUser = null;
            DataSet ds = objManager.GetEventsbyUserIdandEventId(eventid, userId);

            if (Utility.ValidateDataSet(ds))
            {
                // Only the first row is read, and it is mapped into a BO.User rather than a
                // BO.Events.
                objUser = new BO.User(new CDataRow(ds.Tables[0].Rows[0]));
            }
            return objUser;

        }

        public RenreBex.BO.Events SaveAndUpdateEvents(BO.Events objEvents, int userid)
        {
            BO.Events objEvent = null;
            string xml = SerializableEventsToXMl(objEvents);
            DataSet ds = objManager.SaveAndUpdateEvents(xml, userid);
            if (Utility.ValidateDataSet(ds))
            {
                CDataRow dr = new CDataRow(ds.Tables[0].Rows[0]);
                // The result row is read by position: column 0 becomes Id and column 1 becomes
                // resultId, so the data layer's column order must stay fixed.
                objEvent = new BO.Events() 
                {
                Id = Utility.ToInt(ds.Tables[0].Rows[0][0]),
                resultId = Utility.ToInt(ds.Tables[0].Rows[0][1])
                
                };
                
            }
            return objEvent;
        }
        private string SerializableEventsToXMl(BO.Events objEvents)
        {
            StringBuilder xml = new StringBuilder();

            xml.AppendFormat("<Events>");
            // A null event still produces the empty wrapper <Events></Events>.
            if (objEvents != null)
            {
                xml.AppendFormat("<ID>{0}</ID>", objEvents.Id);
                xml.AppendFormat("<Title>{0}</Title>", SecurityElement.Escape(objEvents.Title));
                xml.AppendFormat("<Place>{0}</Place>", SecurityElement.Escape(objEvents.Place));
                xml.AppendFormat("<Description>{0}</Description>", SecurityElement.Escape(objEvents.Description));
                // The dates are written with AppendFormat's default formatting, which follows the
                // current culture.
                xml.AppendFormat("<StartDateTime>{0}</StartDateTime>", objEvents.StartDateTime);
                xml.AppendFormat("<EndDateTime>{0}</EndDateTime>", objEvents.EndDateTime);
            }
            xml.AppendFormat("</Events>");
            return xml.ToString();
        }
        public RenreBex.BO.Events DeleteEvents(int eventid, int userid)
        {
            BO.Events objEvent = null;

            DataSet ds = objManager.DeleteEvents(eventid, userid);
            if (Utility.ValidateDataSet(ds))
            {
                // Mapped from the first row of the delete result; the method returns null when the
                // check fails.
                objEvent = new BO.Events(new CDataRow(ds.Tables[0].Rows[0]));
            }
            return objEvent;
        }
        public RenreBex.BO.Events UpdateEvents(RenreBex.BO.Events objEvent, int userid)
        {
            string xml = SerializableEventsToXMl(objEvent);
            DataSet ds = objManager.UpdateEvents(xml, userid);
            if (Utility.ValidateDataSet(ds))
            {
                objEvent = new BO.Events(new CDataRow(ds.Tables[0].Rows[0]));
            }
            return null;
        }
    }
}
