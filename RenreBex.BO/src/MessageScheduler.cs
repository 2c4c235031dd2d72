/*
 * A serializable record of one scheduled message send, filled either through its setters or from a
 * CDataRow. The row constructor looks up each column by the key constants below. Compose has no
 * column and is never set from a row, so it stays null there.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContractAttribute]
    public class MessageScheduler
    {

        /// <summary>
        /// Keys the row constructor passes to CDataRow. Changing a value changes which column is
        /// read, but not the serialized member name, which comes from the property.
        /// </summary>
        public const string COMPOSEID = "composeId";
        public const string SCHEDULERID = "schedulerid";
        public const string STATUSMESSAGE = "statusMessage";
        public const string CHANNELID = "channelid";
        public const string CHANNELNAME = "channelname";
        public const string NAME = "composename";
        public const string CREATEDON = "createdon";
        public const string ISSUCCESS = "issuccess";



        public MessageScheduler() { }

        /// <summary>
        /// Copies eight columns into the matching properties through the row's typed accessors. The
        /// order of the reads does not matter because each one is independent.
        /// </summary>
        public MessageScheduler(CDataRow cDataRow)
        {
            Name = cDataRow.StringValue(NAME);
            SchedulerId = cDataRow.IntValue(SCHEDULERID);
            ChannelId = cDataRow.IntValue(CHANNELID);
            ChannelName = cDataRow.StringValue(CHANNELNAME);
            ComposeId = cDataRow.IntValue(COMPOSEID);
            Message = cDataRow.StringValue(STATUSMESSAGE);
            createdon = cDataRow.DateTimeValue(CREATEDON);
            // Read with IntValue, so the flag is an integer here rather than a bool, unlike
            // IsSuccess on OnlineOrderPayment.
            Issuccess = cDataRow.IntValue(ISSUCCESS);
        
        }




        [DataMemberAttribute]
        public int ComposeId { get; set; }



        [DataMemberAttribute]
        public string Name { get; set; }

        [DataMemberAttribute]
        public int SchedulerId { get; set; }

        [DataMemberAttribute]
        public int ChannelId { get; set; }

        [DataMemberAttribute]
        public string ChannelName { get; set; }

        [DataMemberAttribute]
        public string Message { get; set; }

        [DataMemberAttribute]
        public MessageCompose Compose { get; set; }

        /// <summary>
        /// Nullable, so a send record can carry no creation time.
        /// </summary>
        [DataMemberAttribute]
        public DateTime? createdon { get; set; }


        [DataMemberAttribute]
        public int Issuccess { get; set; }

    }
}
