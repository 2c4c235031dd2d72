/*
 * Describes one product attribute definition along with its value for a product, built by hand or
 * from a CDataRow. Most of its column names carry a p prefix, which keeps them apart from
 * Product's columns when both sit in one joined row. The row constructor copies each scalar by the
 * constant keys and builds a Module for Scope only when the row has moduleId. Attribute type
 * lists, scope arrays and import/export fields are set by callers. Required marks Name, DataType,
 * DisplayName, DefaultValue, RegEx and Unit for validation, which the constructor itself does not
 * enforce.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using RenreBex.Common;

namespace RenreBex.BO
{
    [DataContract]
    public class ProductAttribute
    {
        public ProductAttribute() { }

        #region Do not modifier Attribute Names As they are used in Stored procedures also...
        /// <summary>
        /// This is the same key Product checks before building a ProductAttribute, so through
        /// Product this constructor only runs on rows that have pattributeId.
        /// </summary>
        public const string PATTRID = "pattributeId";
        public const string PATTRNAME = "pattributeName";
        public const string PSTRINGVALUE = "pstringValue";
        public const string PNUMERICVALUE = "pnumericValue";
        public const string PATTRIBUTETYPEID = "pattributeTypeId";
        public const string PATTRIBUTETYPECODE = "pattributeTypeCode";
        /// <summary>
        /// PATTRIBUTEISMULTILINE is the key that fills IsMultiLine; ISMULTILINE with pismultiline
        /// is not read by the row constructor.
        /// </summary>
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
        /// <summary>
        /// These audit keys lack the p prefix and equal Product's keys, so in a joined row they
        /// return the product's audit values.
        /// </summary>
        public const string CREATEDBYID = "CreatedByID";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDBYID = "ModifiedByID";
        public const string MODIFIEDON = "ModifiedOn";
        public const string MODIFIEDUSERGROUP = "ModifiedUserGroup";
        public const string METADATA = "MetaData";
        public const string RESULTID = "Resultid";
        public const string PISSEARCHABLE = "pisSearchable";
        #endregion

        public ProductAttribute(CDataRow cdrow)
        {
            this.Id = cdrow.IntValue(PATTRID);
            this.Name = cdrow.StringValue(PATTRNAME);
            this.StringValue = cdrow.StringValue(PSTRINGVALUE);
            // NumericValues is read with StringValue, so numeric values arrive as text and callers
            // must parse them.
            this.NumericValues = cdrow.StringValue(PNUMERICVALUE);
            this.AttributeTypeID = cdrow.IntValue(PATTRIBUTETYPEID);
            this.IsMultiLine = cdrow.BoolValue(PATTRIBUTEISMULTILINE);
            this.DataType = cdrow.StringValue(PDATATYPE);
            this.IsActive = cdrow.BoolValue(PISACTIVE);
            this.IsDefault = cdrow.BoolValue(PISDEFAULT);
            this.IsMandatory = cdrow.BoolValue(PISMANDATORY);
            this.SortOrder = cdrow.IntValue(PSORTORDER);
            this.AttributeTypeCode = cdrow.StringValue(PATTRIBUTETYPECODE);
            this.DisplayName = cdrow.StringValue(DISPLAYNAME);
            this.DefaultValue = cdrow.StringValue(DEFAULTVALUE);
            this.RegEx = cdrow.StringValue(REGEX);
            this.Unit = cdrow.StringValue(UNIT);
            this.MetaData = cdrow.StringValue(METADATA);
            this.Resultid = cdrow.IntValue(RESULTID);
            this.CreatedByID = cdrow.IntValue(CREATEDBYID);
            this.CreatedOn = cdrow.DateTimeValue(CREATEDON);
            this.ModifiedByID = cdrow.IntValue(MODIFIEDBYID);
            this.ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            this.MetaData = cdrow.StringValue(METADATA);
            // Scope is set only when a moduleId column is present; otherwise it stays null.
            // ScopeModule and ScopeModules are never filled here.
            if (cdrow.Contains("moduleId"))
                this.Scope = new Module(cdrow);
            this.ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            this.IsSearchable = cdrow.BoolValue(PISSEARCHABLE);
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int Resultid { get; set; }

        [DataMember]
        [Required]
        public string Name { get; set; }

        [DataMember]
        public int AttributeTypeID { get; set; }

        [DataMember]
        [Required]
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
        /// AttributeIdList is not read from the row; callers fill it.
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

        [Required]
        [DataMember]
        public string DefaultValue { get; set; }

        [DataMember]
        [Required]
        public string RegEx { get; set; }

        [DataMember]
        [Required]
        public string Unit { get; set; }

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

        //Import Export Properties
        public ImportLog ImportLog { get; set; }

        public string ExportExcelColumn { get; set; }

        [DataMember]
        public bool IsSearchable { get; set; }
    }
}
