/*
 * Pairs a layout with one of its views, carrying the view id, layout id and name, a sub-category
 * flag and HTML. It can be filled from one data row or by hand.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class LayoutView
    {
        public const string LAYOUTID = "LayoutId";
        public const string LAYOUTNAME = "LayoutName";
        public const string VIEWID = "ViewId";
        public const string ISSUBCATEGORY = "IsSubCategory";
        public const string HTML = "Html";
        
        public LayoutView()
        {
        }

        public LayoutView(CDataRow cdrow)
        {
            // ID is the view id, read from ViewId, while LayoutId holds the layout's own id. Two
            // rows for one layout therefore share LayoutId but differ in ID.
            ID = cdrow.IntValue(VIEWID);
            Name = cdrow.StringValue(LAYOUTNAME);
            IsSubCategory = cdrow.BoolValue(ISSUBCATEGORY);
            LayoutId = cdrow.IntValue(LAYOUTID);
            Html = cdrow.StringValue(HTML);
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsSubCategory { get; set; }

        [DataMember]
        public string Html { get; set; }
        [DataMember]
        public int LayoutId { get; set; }

        /// <summary>
        /// City and State are not read by the row constructor and stay null on objects built from a
        /// row.
        /// </summary>
        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string State { get; set; }
    }
}
