/*
 * Maps a tour row's id, name and URL into a serializable object. TourContents is not read from the
 * row and stays null until a caller sets the array.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.Tour
{
   [DataContract]
    public class Tour
    {
        public const string TOURID = "tourId";
        public const string TOURNAME = "tourName";
        public const string URL = "toururl";
      
        public Tour() { }
        public Tour(CDataRow cdrow)
        {
            this.ID = cdrow.IntValue(TOURID);
            this.Name = cdrow.StringValue(TOURNAME);          
            this.Url = cdrow.StringValue(URL);

        }
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Name { get; set; }        
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public TourContent[] TourContents { get; set; }
    }
}
