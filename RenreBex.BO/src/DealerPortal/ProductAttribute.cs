/*
 * Describes one dealer-portal product attribute definition: its name, type, data type, values,
 * validation text, display flags and column layout settings. The row constructor copies about
 * thirty columns named by the constants. It also builds a nested Module and AttributeSettings from
 * the same row when their key columns are present. Collection and lookup members such as
 * AttributeTypes, ScopeModules and AttributeGroupTypes are not read from the row and are left for
 * callers to fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace RenreBex.BO.DealerPortal
{
    [DataContract]
    public class ProductAttribute
    {
        #region Constructor

        public ProductAttribute()
        {
        }

        /// <summary>
        /// Reads only scalar columns and two optional nested objects. It does not check the
        /// Required attributes, so a row with an empty name or data type still produces an object.
        /// </summary>
        public ProductAttribute(CDataRow cdrow)
        {
            Id = cdrow.IntValue(PATTRID);
            Name = cdrow.StringValue(PATTRNAME);
            // The StringValue property is filled by the row helper of the same name. NumericValues
            // also comes through the string helper, so the numeric value is kept as text rather
            // than parsed.
            StringValue = cdrow.StringValue(PSTRINGVALUE);
            NumericValues = cdrow.StringValue(PNUMERICVALUE);            
            AttributeTypeID = cdrow.IntValue(PATTRIBUTETYPEID);
            // IsMultiLine reads the pattributeismultiline column named by PATTRIBUTEISMULTILINE,
            // not the pismultiline name held in ISMULTILINE.
            IsMultiLine = cdrow.BoolValue(PATTRIBUTEISMULTILINE);
            DataType = cdrow.StringValue(PDATATYPE);
            IsActive = cdrow.BoolValue(PISACTIVE);
            IsDefault = cdrow.BoolValue(PISDEFAULT);
            IsMandatory = cdrow.BoolValue(PISMANDATORY);
            SortOrder = cdrow.IntValue(PSORTORDER);
            AttributeTypeCode = cdrow.StringValue(PATTRIBUTETYPECODE);
            DisplayName = cdrow.StringValue(DISPLAYNAME);
            DefaultValue = cdrow.StringValue(DEFAULTVALUE);
            RegEx = cdrow.StringValue(REGEX);
            Unit = cdrow.StringValue(UNIT);
            MetaData = cdrow.StringValue(METADATA);
            Resultid = cdrow.IntValue(RESULTID);
            CreatedByID = cdrow.IntValue(CREATEDBYID);
            CreatedOn = cdrow.DateTimeValue(CREATEDON);
            ModifiedByID = cdrow.IntValue(MODIFIEDBYID);
            ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            MetaData = cdrow.StringValue(METADATA);
            // A Module is built from this same row only when a moduleId column is present.
            // Otherwise Scope stays null, so code reading Scope must allow for null.
            if (cdrow.Contains("moduleId"))
                Scope = new Module(cdrow);
            // AttributeSettings follows the same pattern, keyed on a SettingId column; without
            // that column, AttributeSetting stays null.
            if (cdrow.Contains("SettingId"))
                AttributeSetting = new AttributeSettings(cdrow);
            ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            IsSearchable = cdrow.BoolValue(PISSEARCHABLE);
            CustomeizedText = cdrow.StringValue(CUSTOMEIZEDTEXT);
            HeaderTurnOnOff = cdrow.BoolValue(HEADERTURNONOFF);
            TurnOnOffValues = cdrow.BoolValue(TURNONOFFVALUES);
            SuperColumns = cdrow.StringValue(SUPERCOLUMNS);
            SuperColumnId =           cdrow.IntValue(SUPERCOLUMNID);
            MergeColumnId = cdrow.IntValue(MERGECOLUMNID);
            MergeColumns = cdrow.StringValue(MERGECOLUMNS);
        }

        #endregion

        #region Data Column
        public const string PATTRID = "pattributeId";
        public const string PATTRNAME = "pattributeName";
        public const string PSTRINGVALUE = "pstringValue";
        public const string PNUMERICVALUE = "pnumericValue";
        public const string PATTRIBUTETYPEID = "pattributeTypeId";
        public const string PATTRIBUTETYPECODE = "pattributeTypeCode";
        public const string PATTRIBUTEISMULTILINE = "pattributeismultiline";
        public const string PDATATYPE = "pdataType";
        public const string PISACTIVE = "pisActive";
        public const string PISDEFAULT = "pisDefault";
        public const string PISMANDATORY = "pisMandatory";
        public const string PSORTORDER = "psortOrder";
        public const string ISMULTILINE = "pismultiline";
        public const string DISPLAYNAME = "pDisplayName";
        public const string DEFAULTVALUE = "pDefaultValue";
        public const string REGEX = "pRegEx";
        public const string UNIT = "pUnit";
        public const string CREATEDBYID = "CreatedByID";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDBYID = "ModifiedByID";
        public const string MODIFIEDON = "ModifiedOn";
        public const string MODIFIEDUSERGROUP = "ModifiedUserGroup";
        public const string METADATA = "MetaData";
        public const string RESULTID = "Resultid";
        public const string PISSEARCHABLE = "pisSearchable";
        public const string CUSTOMEIZEDTEXT = "CustomeizedText";
        public const string HEADERTURNONOFF = "HeaderTurnOnOff";
        public const string TURNONOFFVALUES = "TurnOnOffValues";
        public const string SUPERCOLUMNS = "SuperColumns";
        public const string SUPERCOLUMNID = "SuperColumnId";
        public const string MERGECOLUMNS = "MergeColumns";
        public const string MERGECOLUMNID = "MergeColumnId";
        #endregion

        #region Service Data

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int Resultid { get; set; }

        /// <summary>
        /// Required here and on DataType, DisplayName, DefaultValue, RegEx, Unit and
        /// CustomeizedText makes DataAnnotations validation reject null, empty or whitespace-only
        /// strings. Any caller that validates must supply all of them, including DefaultValue and
        /// RegEx.
        /// </summary>
        [Required]
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int AttributeTypeID { get; set; }
        
        [Required]
        [DataMember]
        public string DataType { get; set; }

        [DataMember]
        public string StringValue { get; set; }

        [DataMember]
        public string NumericValues { get; set; }     

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }

        [DataMember]
        public bool IsMandatory { get; set; }

        /// <summary>
        /// Not filled by the row constructor.
        /// </summary>
        [DataMember]
        public string AttributeIdList { get; set; }

        [DataMember]
        public int SortOrder { get; set; }

        [DataMember]
        public string AttributeTypeCode { get; set; }

        [DataMember]
        public bool IsMultiLine { get; set; }

       
        [Required]
        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        [Required]
        public string DefaultValue { get; set; }
       
        [Required]
        [DataMember]
        public string RegEx { get; set; }
        
        [Required]
        [DataMember]
        public string  Unit { get; set; }

        [DataMember]
        public int CreatedByID { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public int ModifiedByID { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public AttributeType[] AttributeTypes { get; set; }

        [DataMember]
        public AttributeType AttributeType { get; set; }

        /// <summary>
        /// Scope holds the single module built from the row. ScopeModule, ScopeArrayName and
        /// ScopeModules are separate members that the row constructor does not fill.
        /// </summary>
        [DataMember]
        public Module Scope { get; set; }

        [DataMember]
        public Module[] ScopeModule { get; set; }

        [DataMember]
        public string ScopeArrayName { get; set; }

        [DataMember]
        public List<Module> ScopeModules { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }

        [DataMember]
        public string MetaData { get; set; }

        /// <summary>
        /// ImportLog and ExportExcelColumn have no DataMember, so data contract serialization skips
        /// them; they exist only on the in-memory object.
        /// </summary>
        public ImportLog ImportLog { get; set; }

        public string ExportExcelColumn { get; set; }

        [DataMember]
        public bool IsSearchable { get; set; }

        [DataMember]
        public AttributeGroupType[] AttributeGroupTypes { get; set; }

        [DataMember]
        public AttributeSettings  AttributeSetting { get; set; }

        [DataMember]
        [Required]
        public string CustomeizedText { get; set; }

        /// <summary>
        /// On a non-nullable bool, Required is always met because the value can never be null, so
        /// it adds no check here.
        /// </summary>
        [DataMember]
        [Required]
        public bool HeaderTurnOnOff { get; set; }

        [DataMember]
        public  bool TurnOnOffValues { get; set; }

        /// <summary>
        /// SuperColumns and MergeColumns are kept as raw strings next to SuperColumnId and
        /// MergeColumnId. This class neither parses them nor relates them to the ids.
        /// </summary>
        [DataMember]
        public string SuperColumns { get; set; }

        [DataMember]
        public int SuperColumnId { get; set; }

        [DataMember]
        public int MergeColumnId { get; set; }

        [DataMember]
        public string MergeColumns { get; set; }

       
        #endregion
    }

}
