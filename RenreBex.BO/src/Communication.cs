/*
 * Pairs a message text with a contact's name, email and mobile number, a result id and an optional
 * family group. The row constructor fills it from one data row, and every property is marked
 * DataMember so it travels with the contract.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class Communication
    {

        public const string ID = "id";
        public const string FIRSTNAME = "firstname";
        public const string LASTNAME = "lastname";
        public const string EMAILID = "emailid";
        public const string MOBILENO = "mobileno";
        public const string CREATEDBY = "createdby";
        public const string RESULTID = "resultid";
        public const string MESSAGE = "message";
        public const string DATETIME = "createdon";

        public Communication()
        {
        }

        /// <summary>
        /// Reads the scalar columns through the constants above. CreatedBy, Groups and GroupsList
        /// are not read here, so they keep their defaults of 0 and null.
        /// </summary>
        public Communication(CDataRow cdrow)
        {
            Id = cdrow.IntValue(ID);
            FirstName = cdrow.StringValue(FIRSTNAME);
            LastName = cdrow.StringValue(LASTNAME);
            EmailId = cdrow.StringValue(EMAILID);
            MobileNo = cdrow.StringValue(MOBILENO);
            ResultId = cdrow.IntValue(RESULTID);
            Message = cdrow.StringValue(MESSAGE);
            // Group is built from the same row only when that row has a familyID column. Rows
            // without family data leave Group null.
            if (cdrow.Contains("familyID"))
                Group = new Family(cdrow);
            createdon = cdrow.DateTimeValue(DATETIME);
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string EmailId { get; set; }

        [DataMember]
        public string MobileNo { get; set; }

        [DataMember]
        public int CreatedBy { get; set; }

        [DataMember]
        public int ResultId { get; set; }

        [DataMember]
        public Groups Groups { get; set; }

        [DataMember]
        public Groups[] GroupsList { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public Family Group { get; set; }

        [DataMember]
        public DateTime? createdon { get; set; }

    }
}
