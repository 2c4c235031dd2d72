/*
 * Holds one saved search, with its id, name, the field searched by and the value searched for. It
 * is filled either by hand through the empty constructor or from a data row whose columns are
 * named by the four constants.
 */
using System.Web;
using RenreBex.Common;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class SearchSettings
    {
        public const string SEARCHID = "searchID";
        public const string SEARCHNAME = "searchName";
        public const string SEARCHBY = "searchBy";
        public const string SEARCHVALUE = "searchValue";

        public SearchSettings()
        {
        }

        /// <summary>
        /// Copies each of the four columns named by the constants into the matching property, with
        /// no Contains check on any of them.
        /// </summary>
        public SearchSettings(CDataRow cdrow)
        {
            ID = cdrow.IntValue(SEARCHID);
            Name = cdrow.StringValue(SEARCHNAME);
            SearchBy = cdrow.StringValue(SEARCHBY);
            SearchValue = cdrow.StringValue(SEARCHVALUE);
        }

        [DataMember]
        public int ID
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

        [DataMember]
        public string SearchBy
        {
            get;
            set;
        }

        [DataMember]
        public string SearchValue
        {
            get;
            set;
        }
    }
}
