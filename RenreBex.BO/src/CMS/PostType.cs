/*
 * Represents a CMS post type as a data contract, built from a CDataRow through its column-name
 * constants or set property by property. Post's row constructor creates one from the post's own
 * row, and the two classes share most column names. The row constructor fills scalars only: Date
 * and the PostControlType, Template and PostTypeCategories arrays keep their null defaults until a
 * caller sets them.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO.CMS
{
    [DataContract]
    public class PostType
    {
        public PostType()
        {
        }

        /// <summary>
        /// Reads fourteen columns. Only posttypeid, posttypename, resultID and categoryid differ
        /// from Post's column names. Shared names such as isactive and statusid take whatever value
        /// the row holds, which in a joined post row is the post's value.
        /// </summary>
        public PostType(CDataRow cdRow)
        {

            this.ID = cdRow.IntValue(POSTTYPEID);
            this.Name = cdRow.StringValue(POSTTYPENAME);
            this.IsActive = cdRow.BoolValue(ISACTIVE);
            this.IsDelete = cdRow.BoolValue(ISDELETE);
            this.CreatedBy = cdRow.IntValue(CREATEDBY);
            this.CreatedOn = cdRow.DateTimeValue(CREATEDON);
            this.ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            this.ModifiedBy = cdRow.IntValue(MODIFIEDBY);
            this.SortOrder = cdRow.IntValue(SORTORDER);
            this.Html = cdRow.StringValue(HTML);
            this.ResultID = cdRow.IntValue(RESULTID);
            this.WebsiteId = cdRow.IntValue(WEBSITEID);
            this.CategoryId = cdRow.IntValue(CATEGORYID);
            this.StatusID = cdRow.IntValue(STATUSID);
        }

        public const string POSTTYPEID = "posttypeid";
        public const string POSTTYPENAME = "posttypename";
        public const string ISACTIVE = "isactive";
        public const string ISDELETE = "isdelete";
        public const string CREATEDBY = "createdby";
        public const string CREATEDON = "createdon";
        public const string MODIFIEDON = "modifiedon";
        public const string MODIFIEDBY = "modifiedby";
        public const string SORTORDER = "SortOrder";
        public const string HTML = "HTML";
        public const string RESULTID = "resultID";
        public const string WEBSITEID = "websiteid";
        public const string CATEGORYID = "categoryid";
        public const string STATUSID = "statusid";

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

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
        public int ResultID { get; set; }

        [DataMember]
        public PostControlType[] PostControlType { get; set; }

        /// <summary>
        /// Holds Page objects under the name Template. A DataMember without a Name is serialized
        /// under the property name, so this member appears as Template on the wire.
        /// </summary>
        [DataMember]
        public Page[] Template { get; set; }

        [DataMember]
        public int WebsiteId { get; set; }

        [DataMember]
        public int CategoryId { get; set; }

        [DataMember]
        public int StatusID { get; set; }

        [DataMember]
        public PostTypeCategories[] PostTypeCategories { get; set; }
    }

}
