#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

#endregion

namespace RenreBex.BO
{
    /// <summary>
    /// A catalog loaded from a data row. Hierarchies, HierarchyName and Status are filled by the
    /// business layer from the other result tables.
    /// </summary>
    [DataContract]
    public class Catalog
    {
        #region Constructors

        public Catalog() { }

        /// <summary>
        /// Column names are the constants below. A column the row lacks reads as its empty value.
        /// </summary>
        public Catalog(CDataRow cdrow)
        {
            this.ID = cdrow.IntValue(CATALOGID);
            this.Name = cdrow.StringValue(CATALOGNAME);
            this.Description = cdrow.StringValue(DESCRIPTION);
            this.Version = cdrow.StringValue(VERSION);
            this.Notes = cdrow.StringValue(NOTES);
            this.IsActive = cdrow.BoolValue(ISACTIVE);
            this.IsWorkFlow = cdrow.IntValue(ISWORKFLOW);
            this.CreatedBy = cdrow.IntValue(CREATEDBY);
            this.AssignedTo = cdrow.IntValue(ASSIGNEDTO);
            // A catalog row read with its hierarchy link carries the hierarchy's id.
            this.HierarchyID = cdrow.StringValue(HIERARCHYID);
            this.CreatedOn = cdrow.DateTimeValue(CREATEDON);
            this.ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
        }

        #endregion Constructors

        #region Private

        public const string CATALOGID = "CatalogID";
        public const string CATALOGNAME = "CatalogName";
        public const string DESCRIPTION = "Description";
        public const string VERSION = "Version";
        public const string NOTES = "Notes";
        public const string ISACTIVE = "isactive";
        public const string ISWORKFLOW = "isWorkFlow";
        public const string CREATEDBY = "CreatedBy";
        public const string ASSIGNEDTO = "assignedTo";
        public const string HIERARCHYID = "HierarchyId";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDON = "ModifiedOn";

        #endregion Private

        [DataMember]
        public Int32 ID { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public String Version { get; set; }

        [DataMember]
        public String Notes { get; set; }

        [DataMember]
        public Status Status { get; set; }

        [DataMember]
        public Boolean IsActive { get; set; }

        /// <summary>
        /// 1 when the catalog goes through the workflow; only then are AssignedTo and Status saved.
        /// </summary>
        [DataMember]
        public Int32 IsWorkFlow { get; set; }

        [DataMember]
        public Int32 CreatedBy { get; set; }

        [DataMember]
        public Int32 AssignedTo { get; set; }

        /// <summary>
        /// The id of the linked hierarchy, or the comma-joined ids of Hierarchies for display.
        /// </summary>
        [DataMember]
        public String HierarchyID { get; set; }

        [DataMember]
        public String HierarchyName { get; set; }

        [DataMember]
        public List<Hierarchy> Hierarchies { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }
    }
}
