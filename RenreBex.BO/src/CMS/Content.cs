using System.Runtime.Serialization;

namespace RenreBex.BO.CMS
{
    /// <summary>
    /// Data contract for a content block or slider of a CMS page. Products is never set by the row
    /// constructor and must be filled by the caller.
    /// </summary>
    [DataContract]
    public class Content
    {
        /// <summary>
        /// CONTENTID is "conID", the column that marks a joined content row.
        /// </summary>
        public const string CONTENTID = "conID";
        public const string TITLE = "conTitle";
        public const string DESCRIPTION = "conDescription";
        public const string CONTENTURL = "conUrl";
        public const string IMAGES = "conImages";
        public const string ISACTIVE = "conIsActive";
        public const string PRODUCTID = "conProductID";
        public const string CATEGORYID = "conCategoryID";
        public const string SLIDERID = "SliderID";
        public const string RESULTID = "resultId";

        public Content()
        {

        }

        public Content(CDataRow cdRow)
        {
            ID = cdRow.IntValue(CONTENTID);
            Title = cdRow.StringValue(TITLE);
            Description = cdRow.StringValue(DESCRIPTION);
            URL = cdRow.StringValue(CONTENTURL);
            Images = cdRow.StringValue(IMAGES);
            IsActive = cdRow.BoolValue(ISACTIVE);
            ProductID = cdRow.IntValue(PRODUCTID);
            CategoryID = cdRow.IntValue(CATEGORYID);
            SliderId = cdRow.IntValue(SLIDERID);
            resultId = cdRow.IntValue(RESULTID);
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string URL { get; set; }

        [DataMember]
        public string Images { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public int ProductID { get; set; }

        [DataMember]
        public int CategoryID { get; set; }

        [DataMember]
        public Product[] Products { get; set; }

        [DataMember]
        public int SliderId { get; set; }

        [DataMember]
        public int resultId { get; set; }
    }
}
