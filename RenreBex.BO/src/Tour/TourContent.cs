/*
 * Holds one step of a tour read from a row: the element id, content, target element, target event
 * and ShopperRandomID, all read as strings. A Tour keeps these in its TourContents array.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.Tour
{
    [DataContract]
    public class TourContent
    {
        /// <summary>
        /// Column keys for the row constructor, which reads every one with StringValue.
        /// </summary>
        public const string ELEMENTID = "tourElementId";
        public const string TOURCONTENT = "tourContent";
        public const string TOURTARGETELEMENT = "tourtargetelement";
        public const string TOURTARGETEVENT = "tourtargetevent";
        public const string SHOPPERRANDOMID = "shopperRandom";

        public TourContent() { }
        public TourContent(CDataRow cdrow)
        {
            // ElementId is read as text even though its name ends in Id, so any numeric use must
            // parse it.
            this.ElementId = cdrow.StringValue(ELEMENTID);
            this.Content = cdrow.StringValue(TOURCONTENT);
            this.TargetElement = cdrow.StringValue(TOURTARGETELEMENT);
            this.TargetEvent = cdrow.StringValue(TOURTARGETEVENT);
            this.ShopperRandomID = cdrow.StringValue(SHOPPERRANDOMID);

        }
        [DataMember]
        public string ElementId { get; set; }
        [DataMember]
        public string Content { get; set; }
        [DataMember]
        public string TargetElement { get; set; }
        [DataMember]
        public string TargetEvent { get; set; }
        [DataMember]
        public string ShopperRandomID { get; set; }



    }
}
