/*
 * Maps a return request row into a serializable object. The row constructor reads the id,
 * DateRequested, DateLine, notes and status id through CDataRow, with both dates held as nullable
 * DateTime. Products is not read from the row, so it stays null until a caller assigns the array.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
   [DataContract]
    public class RMA
    {
        public const string RMAID = "RmaId";
        public const string DATEREQUESTED = "DateRequested";
        public const string DATELINE = "DateLine";
        public const string RMANOTES = "RmaNotes";
        public const string RMASTATUSID = "RMAStatusId";

        public RMA() { }
        public RMA(CDataRow cdRow)
        {
            // RmaId fills ID and RmaNotes fills Notes, so these property names differ from their
            // columns.
            this.ID = cdRow.IntValue(RMAID);
            this.DateRequested = cdRow.DateTimeValue(DATEREQUESTED);
            this.DateLine = cdRow.DateTimeValue(DATELINE);
            this.Notes = cdRow.StringValue(RMANOTES);
            this.RMAStatusId = cdRow.IntValue(RMASTATUSID);
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public DateTime? DateRequested { get; set; }
        [DataMember]
        public DateTime? DateLine { get; set; }
        [DataMember]
        public string Notes { get; set; }
        [DataMember]
        public Product[] Products { get; set; }
        [DataMember]
        public int RMAStatusId { get; set; }
    }
}
