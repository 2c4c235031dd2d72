/*
 * Maps rows of a tabular result, read through CDataRow by column name, into serializable
 * layout-designer objects: LayoutSetting, its TableStyleSettings, and MergeColumnSettings and
 * SuperColumnSettings, which each wrap a layout. Each row constructor reads its own columns and
 * builds a nested object from the same row when a marker column is present. One joined row can
 * therefore fill a chain such as super column, then layout, then table style. The parameterless
 * constructors leave every member at its default. Only the [DataMember] properties are serialized;
 * the name constants are not.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Linq;

namespace RenreBex.BO.LayoutDesigner
{
    #region [RequestSettings]
    [DataContract]
    public class LayoutSetting
    {
        #region Store Procedure Parameters Strings

        /// <summary>
        /// The row constructor reads columns by these exact strings, so renaming a result column
        /// means changing the matching constant here.
        /// </summary>
        public const string LAYOUTID = "ID";
        public const string NAME = "Name";
        public const string LAYOUT = "Layout";
        public const string ISCATEGORY = "IsCategory";
        /// <summary>
        /// CreatedBy, CreatedOn, modifiedby, ModifiedOn, isactive and resultID are the same strings
        /// TableStyleSettings uses. When one row fills both objects, both receive identical audit
        /// and status values.
        /// </summary>
        public const string CREATEDBY = "CreatedBy";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDON = "ModifiedOn";
        public const string ISACTIVE = "isactive";
        public const string RESULTID = "resultID";
        public const string ISSUBCATEGORY = "IsSubCategory";
        public const string ORIENTATION = "Orientation";
        public const string ISGROUPABLE = "isgroupable";
        public const string CATEGORYID = "categoryid";
        /// <summary>
        /// Private, unlike its neighbours, so only this class's constructor uses it, to read the
        /// print layout id.
        /// </summary>
        private const string PRINTLAYOUTID = "printlayoutid";

        #endregion

        #region Constructor
        public LayoutSetting()
        {

        }

        /// <summary>
        /// Fills the layout from one row. Categories, Hierarchies and SuperColumns are not read
        /// here and stay null unless assigned after construction.
        /// </summary>
        public LayoutSetting(CDataRow cdrow)
        {
            ID = cdrow.IntValue(LAYOUTID);
            Name = cdrow.StringValue(NAME);
            Layout = cdrow.StringValue(LAYOUT);
            IsCategory = cdrow.BoolValue(ISCATEGORY);
            Createdby = cdrow.IntValue(CREATEDBY);
            CreatedOn = cdrow.DateTimeValue(CREATEDON);
            ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            IsActive = cdrow.BoolValue(ISACTIVE);

            // TableId is the same string as TableStyleSettings.TABLEID. A nested style is built
            // from this same row only when that column is present; otherwise TableStyle stays
            // null.
            if (cdrow.Contains("TableId"))
            {
                TableStyle = new TableStyleSettings(cdrow);
            }

            ResultID = cdrow.IntValue(RESULTID);
            IsSubCategory = cdrow.BoolValue(ISSUBCATEGORY);
            Orientation = cdrow.StringValue(ORIENTATION);
            IsGroupable = cdrow.BoolValue(ISGROUPABLE);
            CategoryId = cdrow.IntValue(CATEGORYID);
            PrintLayoutId = cdrow.IntValue(PRINTLAYOUTID);
        }
        #endregion


        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Layout { get; set; }

        [DataMember]
        public bool IsCategory { get; set; }

        [DataMember]
        public int Createdby { get; set; }

        [DataMember]
        public Nullable<DateTime> CreatedOn { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public Nullable<DateTime> ModifiedOn { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        /// <summary>
        /// Null when the object was built from a row without a TableId column.
        /// </summary>
        [DataMember]
        public TableStyleSettings TableStyle { get; set; }

        [DataMember]
        public int ResultID { get; set; }

        [DataMember]
        public Category[] Categories { get; set; }

        [DataMember]
        public Hierarchy[] Hierarchies { get; set; }

        [DataMember]
        public bool IsSubCategory { get; set; }

        [DataMember]
        public string Orientation { get; set; }

        [DataMember]
        public SuperColumnSettings[] SuperColumns { get; set; }

        [DataMember]
        public bool IsGroupable { get; set; }

        [DataMember]
        public int CategoryId { get; set; }

        [DataMember]
        public int PrintLayoutId { get; set; }
    }

    #endregion

    /// <summary>
    /// Pairs a merge column's id and name with the LayoutSetting built from the same row, if that
    /// row carries layout columns.
    /// </summary>
    [DataContract]
    public class MergeColumnSettings
    {
        #region Store Procedure Parameters String

        public const string MERGECOLUMNID = "MergeColumnId";
        public const string MERGECOLUMNNAME = "MergeColumnName";

        #endregion Stored Procedure Parameters String

        #region Constructor
        public MergeColumnSettings()
        {

        }

        /// <summary>
        /// ID comes from MergeColumnId, not from ID. The bare ID column is LayoutSetting.LAYOUTID
        /// and only signals that TableLayout can be built; that layout may in turn build a
        /// TableStyle if TableId is also present.
        /// </summary>
        public MergeColumnSettings(CDataRow cdrow)
        {
            ID = cdrow.IntValue(MERGECOLUMNID);
            Name = cdrow.StringValue(MERGECOLUMNNAME);

            if (cdrow.Contains("ID"))
            {
                TableLayout = new LayoutSetting(cdrow);
            }
        }
        #endregion

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public LayoutSetting TableLayout { get; set; }
    }

    /// <summary>
    /// Same shape as MergeColumnSettings, but it reads ColumnId and ColumnName.
    /// LayoutSetting.SuperColumns holds an array of these.
    /// </summary>
    [DataContract]
    public class SuperColumnSettings
    {
        #region Store Procedure Parameters String

        public const string COLUMNID = "ColumnId";
        public const string COLUMNNAME = "ColumnName";

        #endregion Stored Procedure Parameters String

        #region Constructor
        public SuperColumnSettings()
        {

        }

        public SuperColumnSettings(CDataRow cdrow)
        {
            ID = cdrow.IntValue(COLUMNID);
            Name = cdrow.StringValue(COLUMNNAME);

            // As in MergeColumnSettings, the ID column shows that the row also carries layout
            // columns; without it TableLayout stays null.
            if (cdrow.Contains("ID"))
            {
                TableLayout = new LayoutSetting(cdrow);
            }
        }
        #endregion

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public LayoutSetting TableLayout { get; set; }
    }

    #region [RequestTableStyleSettings]
    /// <summary>
    /// Style settings for a table, filled directly or as LayoutSetting.TableStyle from a row that
    /// carries TableId.
    /// </summary>
    [DataContract]
    public class TableStyleSettings
    {
        #region Store Procedure Parameters Strings

        public const string TABLEID = "TableId";
        public const string NAME = "TableName";
        public const string STYLE = "Style";
        public const string CREATEDBY = "CreatedBy";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDON = "ModifiedOn";
        public const string ISACTIVE = "isactive";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string RESULTID = "resultID";
        public const string ISDEFAULT = "isdefault";

        #endregion

        #region Constructor
        public TableStyleSettings()
        {

        }

        /// <summary>
        /// Reads each listed column. Unlike the layout constructor, it builds no nested objects.
        /// </summary>
        public TableStyleSettings(CDataRow cdrow)
        {
            ID = cdrow.IntValue(TABLEID);
            Name = cdrow.StringValue(NAME);
            Style = cdrow.StringValue(STYLE);
            Createdby = cdrow.IntValue(CREATEDBY);
            CreatedOn = cdrow.DateTimeValue(CREATEDON);
            ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            IsActive = cdrow.BoolValue(ISACTIVE);
            ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            ResultID = cdrow.IntValue(RESULTID);
            IsDefault = cdrow.BoolValue(ISDEFAULT);
        }
        #endregion

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Style { get; set; }

        [DataMember]
        public int Createdby { get; set; }

        [DataMember]
        public Nullable<DateTime> CreatedOn { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public Nullable<DateTime> ModifiedOn { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }

        [DataMember]
        public int ResultID { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }
    }



    #endregion
}
