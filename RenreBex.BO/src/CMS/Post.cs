/*
 * Represents a CMS post as a data contract. The row constructor copies the scalar columns named by
 * the constants. When the row also has a posttypeid column, it builds a nested PostType from the
 * same row, so one joined row fills both objects. Date and PostTypeCategories are not touched by
 * that constructor.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace RenreBex.BO.CMS
{
    [DataContract]
    public class Post
    {
        public Post()
        {
        }

        /// <summary>
        /// Reads thirteen post columns by the constants, plus an optional nested PostType; the only
        /// column it checks for before reading is posttypeid.
        /// </summary>
        public Post(CDataRow cdRow)
        {

            this.ID = cdRow.IntValue(POSTID);
            this.Name = cdRow.StringValue(POSTNAME);
            this.IsActive = cdRow.BoolValue(ISACTIVE);
            this.IsDelete = cdRow.BoolValue(ISDELETE);
            this.CreatedBy = cdRow.IntValue(CREATEDBY);
            this.CreatedOn = cdRow.DateTimeValue(CREATEDON);
            this.ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            this.ModifiedBy = cdRow.IntValue(MODIFIEDBY);
            this.SortOrder = cdRow.IntValue(SORTORDER);
            this.Html =cdRow.StringValue(HTML);
            // PostType reads this same row, and several of its column names (isactive, isdelete,
            // createdby, createdon, modifiedon, modifiedby, SortOrder, HTML, websiteid, statusid)
            // match the post's own. The nested type therefore gets the same values as the post for
            // those fields. Without a posttypeid column, PostType stays null.
            if (cdRow.Contains("posttypeid")) PostType = new PostType(cdRow);
            this.ModifiedUserGroup = cdRow.IntValue(MODIFIEDUSERGROUP);
            this.WebsiteId = cdRow.IntValue(WEBSITEID);
            this.StatusID = cdRow.IntValue(STATUSID);
        }

        public const string POSTID = "postid";
        public const string POSTNAME = "postname";
        public const string ISACTIVE = "isactive";
        public const string ISDELETE = "isdelete";
        public const string CREATEDBY = "createdby";
        public const string CREATEDON = "createdon";
        public const string MODIFIEDON = "modifiedon";
        public const string MODIFIEDBY = "modifiedby";
        public const string SORTORDER = "SortOrder";
        public const string HTML = "HTML";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string WEBSITEID = "websiteid";
        public const string STATUSID = "statusid";

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Not read by the row constructor, so it keeps its default of null unless a caller or
        /// deserialization sets it.
        /// </summary>
        [DataMember]
        public DateTime? Date { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public int CreatedBy { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public bool IsDelete { get; set; }

        [DataMember]
        public int SortOrder { get; set; }

        [DataMember]
        public string Html { get; set; }

        [DataMember]
        public PostType PostType { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }

        [DataMember]
        public int WebsiteId { get; set; }

        [DataMember]
        public int StatusID { get; set; }

        /// <summary>
        /// Left null by the row constructor and filled only through the setter or deserialization.
        /// </summary>
        [DataMember]
        public PostTypeCategories[] PostTypeCategories { get; set; }
    }

}
