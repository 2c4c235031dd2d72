/*
 * Describes one InDesign catalog: its name, description, audit fields, XML and InDesign file
 * paths, hierarchy and type ids, category selection, status and update flag, and optionally its
 * type details. The row constructor reads these from one data row, using the constants and string
 * fields below as column names. It builds a nested IndesignCatalogType from the same row when type
 * columns are present.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class IndesignCatalog
    {
        public const string CATALOGID = "CatalogID";
        public const string CATALOGNAME = "CatalogName";
        public const string DESCRIPTION = "Description";
        public const string CREATEDBY = "CreatedBy";
        public const string ISACTIVE = "isactive";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDON = "ModifiedOn";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string XMLFILEPATH = "XmlFilePath";
        public const string INDESIGNFILEPATH = "IndesignFilePath";
        /// <summary>
        /// HieracrhyId is the exact column name the row constructor reads. It must match the result
        /// column letter for letter, or HierachyId is not filled from it.
        /// </summary>
        public const string HIERARCHYID = "HieracrhyId";
        public const string TYPEID = "TypeId";

        /// <summary>
        /// Unlike the constants above, these are instance string fields. Field initialisers run
        /// before the constructor body, so their values are ready when the row constructor reads
        /// them as column names.
        /// </summary>
        public string CATEGORIES = "Categories";
        public string CATEGORYHIERACRHY = "CategoryHierarchy";
        public string STATUS = "Status";
        public string INDESIGNCATALOGID="InDesignCatalogId";
        public string ISUPDATED="IsUpdated"; 
        public IndesignCatalog()
        {
        }

        /// <summary>
        /// CreatedBy, ModifiedBy and TyepId are read as strings. ID, HierachyId, InDesignCatalogId
        /// and ModifiedUserGroup are read as ints.
        /// </summary>
        public IndesignCatalog(CDataRow cdrow)
        {
            ID = cdrow.IntValue(CATALOGID);
            Name = cdrow.StringValue(CATALOGNAME);
            Description = cdrow.StringValue(DESCRIPTION);
            CreatedBy = cdrow.StringValue(CREATEDBY);
            IsActive = cdrow.BoolValue(ISACTIVE);
            CreatedOn = cdrow.DateTimeValue(CREATEDON);
            ModifiedBy = cdrow.StringValue(MODIFIEDBY);
            ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            XmlFilePath = cdrow.StringValue(XMLFILEPATH);
            IndesignFilePath = cdrow.StringValue(INDESIGNFILEPATH);
            HierachyId = cdrow.IntValue(HIERARCHYID);
            TyepId = cdrow.StringValue(TYPEID);
            Categories = cdrow.StringValue(CATEGORIES);
            CategoryHierarchy = cdrow.StringValue(CATEGORYHIERACRHY);
            this.Status = cdrow.StringValue(STATUS);
            InDesignCatalogId = cdrow.IntValue(INDESIGNCATALOGID);
            // The nested type is built only when the row has a TYPEID column. That is the same
            // upper-case name IndesignCatalogType reads its id from, so one joined row serves
            // both; otherwise Data stays null.
            if(cdrow.Contains("TYPEID"))
                Data = new IndesignCatalogType(cdrow);
            IsUpdated = cdrow.BoolValue(ISUPDATED);
            
        }
		
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string CreatedBy { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public string ModifiedBy { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }
        
        [DataMember]
        public string XmlFilePath { get; set; }

        [DataMember]
        public string IndesignFilePath { get; set; }

        [DataMember]
        public int HierachyId { get; set; }

        [DataMember]
        public string TyepId { get; set; }

        [DataMember]
        public string Categories { get; set; }

        [DataMember]
        public string CategoryHierarchy { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public int InDesignCatalogId { get; set; }

        [DataMember]
        public IndesignCatalogType Data { get; set; }

        /// <summary>
        /// Not set by the row constructor, so it stays null on catalogs built from a row.
        /// </summary>
        [DataMember]
        public List<IndesignCatalogType> lstData { get; set; }

        [DataMember]
        public bool IsUpdated { get; set; }
    }
}
