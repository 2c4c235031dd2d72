/*
 * Holds a city's id and name as a WCF data contract, filled from the lowercase cityId and cityName
 * columns of a CDataRow.
 */
using System.Runtime.Serialization;


namespace RenreBex.BO
{
    [DataContract]
    public class City
    {
        public const string CITYID = "cityId";
        public const string CITYNAME = "cityName";


        public City()
        {
        }

        public City(CDataRow cDataRow)
        {
            this.Name = cDataRow.StringValue(CITYNAME);
            // Id is read as a string, not an int, so it keeps whatever text the column holds.
            this.Id = cDataRow.StringValue(CITYID);
        }


        [DataMember]
        public string Id
        {
            get;
            set;
        }

        [DataMember]
        public string Name
        {
            get;
            set;
        }
    }
}
