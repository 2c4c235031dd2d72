/*
 * Maps a product group option row into a serializable object. The row constructor reads each named
 * column through the CDataRow typed getters. When the same row also holds an optionId column, it
 * builds a nested Options from that same row, so one joined group-and-option row fills both
 * objects in one pass. Without that column, Option is left null.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class ProductGroupOption
    {
        /// <summary>
        /// Column keys used by the row constructor; their mixed casing is kept as written, so
        /// change a key only together with whatever names that column in the row.
        /// </summary>
        public const string PRODUCTGROUPOPTIONID = "groupoptionId";
        public const string PRODUCTGROUPOPTIONNAME = "groupoptionname";
        public const string ISACTIVE = "IsActive";
        public const string ISDELETE = "IsDelete";
        public const string CREATEDBY = "Createdby";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDON = "ModifiedOn";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string RESULTID = "resultID";
        public const string IMAGE = "groupoptionimage";
        public const string DESCRIPTION = "groupoptiondescription";
        public const string NOTES = "groupoptionnotes";
        public ProductGroupOption() { }
        public ProductGroupOption(CDataRow cdrow)
        {
            ID = cdrow.IntValue(PRODUCTGROUPOPTIONID);
            Name = cdrow.StringValue(PRODUCTGROUPOPTIONNAME);
            IsActive = cdrow.BoolValue(ISACTIVE);
            IsDelete = cdrow.BoolValue(ISDELETE);
            Createdby = cdrow.IntValue(CREATEDBY);
            CreatedOn = cdrow.DateTimeValue(CREATEDON);
            ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            // Testing for the option key first keeps Options from being built out of a row that
            // carries only group columns; the literal optionId is not one of the constants above.
            if (cdrow.Contains("optionId"))
            {
                Option = new Options(cdrow);
            }
            ResultID = cdrow.IntValue(RESULTID);
            GroupOptionImage = cdrow.StringValue(IMAGE);
            GroupOptionDescription = cdrow.StringValue(DESCRIPTION);
            GroupOptionNotes = cdrow.StringValue(NOTES);
            
        }

        [DataMember]
        public int ID { get; set;}
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public bool IsDelete { get; set; }
        [DataMember]
        public int Createdby { get; set; }
        /// <summary>
        /// CreatedOn and ModifiedOn are nullable, so a serialized instance can carry no date.
        /// </summary>
        [DataMember]
        public DateTime? CreatedOn { get; set; }
        [DataMember]
        public int ModifiedBy { get; set; }
        [DataMember]
        public DateTime? ModifiedOn { get; set; }
        [DataMember]
        public int ModifiedUserGroup { get; set; }
        [DataMember]
        public Options Option { get; set; }
        [DataMember]
        public int ResultID { get; set; }
        [DataMember]
        public string GroupOptionImage { get; set; }
        [DataMember]
        public string GroupOptionDescription { get; set; }
        [DataMember]
        public string GroupOptionNotes { get; set; }
    }
}
