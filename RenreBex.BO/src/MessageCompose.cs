/*
 * Holds a composed message with its images, caption and creation time, and the communications
 * linked to it. The row constructor fills only the scalar fields from one data row.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class MessageCompose
    {

        public const string MSGID = "id";
        public const string MESSAGE = "message";
        public const string IMAGES = "images";
        public const string IMGCAPTION = "imagecaption";
        public const string CREATEDON = "createdon";
        
        public MessageCompose()
        {
        }

        public MessageCompose(CDataRow cDataRow)
        {
            Message = cDataRow.StringValue(MESSAGE);
            // Id is read as a string from the id column, whereas Communication reads the same
            // column name as an int.
            Id = cDataRow.StringValue(MSGID);
            Images = cDataRow.StringValue(IMAGES);
            ImageCaption = cDataRow.StringValue(IMGCAPTION);
            createdon = cDataRow.DateTimeValue(CREATEDON);
        }

        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string Images { get; set; }

        [DataMember]
        public string ImageCaption { get; set; }

        [DataMember]
        public Communication[] lstCommunications { get; set; }

        /// <summary>
        /// The row supplies images as one string in Images. This list and lstCommunications are not
        /// set by the row constructor and stay null until assigned.
        /// </summary>
        [DataMember]
        public List<string> lstImages { get; set; }

        [DataMember]
        public DateTime? createdon { get; set; }
    }
}
