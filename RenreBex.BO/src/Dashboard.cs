/*
 * Holds one dashboard record of counts, position, selection and a name as a data contract, copied
 * column by column from a CDataRow.
 */
#region Using Directives
using System.Runtime.Serialization;
#endregion

namespace RenreBex.BO
{
    [DataContract]
    public class Dashboard
    {
        #region Members

        /// <summary>
        /// These keys carry no prefix. In a row holding several objects' columns, a shared "Id" or
        /// "Name" column would be read as the dashboard's.
        /// </summary>
        public const string DASHID = "Id";
        public const string DASHTOTALCOUNT = "TotalCount";
        public const string DASHISACTIVECOUNT = "IsActiveCount";
        public const string DASHLASTUPDATED = "LastUpdated";
        public const string DASHLASTINSERTED = "LastInserted";
        public const string DASHPOSITION = "Position";
        public const string DASHSELECTION = "Selection";
        public const string DASHNAME = "Name";
        

        #endregion

        #region Constructor

        public Dashboard()
        {
        }

        public Dashboard(CDataRow cdrow) 
        {
            ID = cdrow.IntValue(DASHID);
            TotalCount = cdrow.IntValue(DASHTOTALCOUNT);
            IsActiveCount = cdrow.IntValue(DASHISACTIVECOUNT);
            // LastUpdated and LastInserted are read as strings, so they keep whatever text
            // StringValue yields and are not parsed as dates.
            LastUpdated = cdrow.StringValue(DASHLASTUPDATED);
            LastInserted = cdrow.StringValue(DASHLASTINSERTED);
            Position = cdrow.IntValue(DASHPOSITION);
            Selection = cdrow.IntValue(DASHSELECTION);
            Name = cdrow.StringValue(DASHNAME);


        }

        #endregion
        #region Properties
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int TotalCount { get; set; }

        [DataMember]
        public int IsActiveCount { get; set; }

        [DataMember]
        public string LastUpdated { get; set; }
        [DataMember]
        public string LastInserted { get; set; }

        [DataMember]
        public int Position { get; set; }

        [DataMember]
        public int Selection { get; set; }

        [DataMember]
        public string Name { get; set; }
        #endregion
    }
}
