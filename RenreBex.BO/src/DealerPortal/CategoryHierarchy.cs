/*
 * Flattens a category path of up to seven levels into seven id and name pairs, read from the
 * CatID_n and CatName_n columns of one CDataRow or set directly. The levels are separate
 * properties rather than a list, so code that walks the path must read each pair by name and
 * decide for itself where the path ends.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.DealerPortal
{
    [DataContract]
    public class CategoryHierarchy
    {

        #region Constructor

        public CategoryHierarchy()
        {
        }

        /// <summary>
        /// Reads all fourteen columns unconditionally, whatever the real depth. What an unused
        /// level holds depends on what the row helpers return for those columns.
        /// </summary>
        public CategoryHierarchy(CDataRow cdrow)
        {
            CatID_1 = cdrow.IntValue(CATID_1);
            CatName_1 = cdrow.StringValue(CATNAME_1);
            CatID_2 = cdrow.IntValue(CATID_2);
            CatName_2 = cdrow.StringValue(CATNAME_2);
            CatID_3 = cdrow.IntValue(CATID_3);
            CatName_3 = cdrow.StringValue(CATNAME_3);
            CatID_4 = cdrow.IntValue(CATID_4);
            CatName_4 = cdrow.StringValue(CATNAME_4);
            CatID_5 = cdrow.IntValue(CATID_5);
            CatName_5 = cdrow.StringValue(CATNAME_5);
            CatID_6 = cdrow.IntValue(CATID_6);
            CatName_6 = cdrow.StringValue(CATNAME_6);
            CatID_7 = cdrow.IntValue(CATID_7);
            CatName_7 = cdrow.StringValue(CATNAME_7);
        }


        #endregion

        #region Data Column
        /// <summary>
        /// Each constant equals its property name, so the column name, constant and serialized
        /// member name all match. Adding an eighth level needs a new constant pair, a new property
        /// pair and two new constructor lines.
        /// </summary>
        public const string CATID_1 = "CatID_1";
        public const string CATNAME_1 = "CatName_1";
        public const string CATID_2 = "CatID_2";
        public const string CATNAME_2 = "CatName_2";
        public const string CATID_3 = "CatID_3";
        public const string CATNAME_3 = "CatName_3";
        public const string CATID_4 = "CatID_4";
        public const string CATNAME_4 = "CatName_4";
        public const string CATID_5 = "CatID_5";
        public const string CATNAME_5 = "CatName_5";
        public const string CATID_6 = "CatID_6";
        public const string CATNAME_6 = "CatName_6";
        public const string CATID_7 = "CatID_7";
        public const string CATNAME_7 = "CatName_7";
        #endregion

        #region Service Data
        /// <summary>
        /// A pair such as CatID_3 and CatName_3 belongs together: both come from the same row and
        /// describe one level of the path.
        /// </summary>
        [DataMember]
        public int CatID_1 { get; set; }
        [DataMember]
        public string CatName_1 { get; set; }
        [DataMember]
        public int CatID_2 { get; set; }
        [DataMember]
        public string CatName_2 { get; set; }
        [DataMember]
        public int CatID_3 { get; set; }
        [DataMember]
        public string CatName_3 { get; set; }
        [DataMember]
        public int CatID_4 { get; set; }
        [DataMember]
        public string CatName_4 { get; set; }
        [DataMember]
        public int CatID_5 { get; set; }
        [DataMember]
        public string CatName_5 { get; set; }
        [DataMember]
        public int CatID_6 { get; set; }
        [DataMember]
        public string CatName_6 { get; set; }
        [DataMember]
        public int CatID_7 { get; set; }
        [DataMember]
        public string CatName_7 { get; set; }
        #endregion
    }
}
