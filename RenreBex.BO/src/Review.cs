/*
 * Carries one product review as a serializable object, built empty or from a row. The row
 * constructor copies Rating and ModifiedUserGroup as ints, Subject and Comments as strings, and
 * the IsHelpfull and IsActive flags as bools. Each value comes from the column named by the
 * matching constant.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
   [DataContract]
   public class Review
    {
        /// <summary>
        /// Keys spelled like IsHelpfull are column names and must stay exactly as written to match
        /// the row.
        /// </summary>
        public const string RATING = "Rating";
        public const string SUBJECT = "Subject";
        public const string COMMENTS = "Comments";
        public const string ISHELPFULL = "IsHelpfull";
        public const string ISNOTHELPFULL = "IsNotHelpfull";
        public const string ISACTIVE = "IsActive";
        public const string MODIFIEDUSERGROUP = "ModifiedUserGroup";

        public Review() { }
        public Review(CDataRow cDataRow)
        {
            this.Rating = cDataRow.IntValue(RATING);
            this.Subject = cDataRow.StringValue(SUBJECT);
            this.Comments = cDataRow.StringValue(COMMENTS);
            this.IsHelpfull = cDataRow.BoolValue(ISHELPFULL);
            this.IsActive = cDataRow.BoolValue(ISACTIVE);
            this.ModifiedUserGroup = cDataRow.IntValue(MODIFIEDUSERGROUP);
        }

        [DataMember]
        public int Rating { get; set; }
        [DataMember]
        public string Subject { get; set; }
        [DataMember]
        public string Comments { get; set; }
        [DataMember]
        public bool IsHelpfull { get; set; }
        [DataMember]
        public bool IsNotHelpfull { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public int ModifiedUserGroup { get; set; }
    }
}
