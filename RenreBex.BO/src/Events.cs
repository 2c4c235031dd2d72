/*
 * Holds one event with its title, description, place, and start and end times. The row constructor
 * fills the row-backed fields. StartDate and EndDate are string fields it never sets.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class Events
    {
        public const string EVENTID = "eventId";
        public const string EVENTNAME = "eventName";
        public const string EVENTDESCRIPTION = "description";
        public const string STARTDATETIME = "startDateTime";
        public const string ENDDATETIME = "endDateTime";
        public const string PLACE = "place";
        public const string RESULTID = "resultId";


        public Events()
        {
        }

        public Events(CDataRow cDataRow)
        {
            // Title is read from the eventName column.
            Id = cDataRow.IntValue(EVENTID);
            Title = cDataRow.StringValue(EVENTNAME);
            Description = cDataRow.StringValue(EVENTDESCRIPTION);
            // Start and end are nullable DateTime values read independently. No ordering between
            // them is checked here.
            StartDateTime = cDataRow.DateTimeValue(STARTDATETIME);
            EndDateTime = cDataRow.DateTimeValue(ENDDATETIME);
            Place = cDataRow.StringValue(PLACE);
            resultId = cDataRow.IntValue(RESULTID);
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public DateTime? StartDateTime { get; set; }

        [DataMember]
        public DateTime? EndDateTime { get; set; }

        [DataMember]
        public string Place { get; set; }

        /// <summary>
        /// String forms of the dates, kept apart from StartDateTime and EndDateTime and not derived
        /// from them here. An event built from a row leaves both null.
        /// </summary>
        [DataMember]
        public string StartDate { get; set; }

        [DataMember]
        public string EndDate { get; set; }

        [DataMember]
        public int resultId { get; set; }
    }
}
