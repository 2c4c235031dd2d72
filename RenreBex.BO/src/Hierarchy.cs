/*
 * Maps one database row into a Hierarchy through the column-name constants and carries the fields
 * as serializable members. The row constructor reads each column by its constant name. When the
 * row has a StatusID column, it also builds the nested Status from the same row, so one joined
 * query can fill both objects at once.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace RenreBex.BO
{

    public class Hierarchy
    {
        #region Constructors

        public Hierarchy() { }

        public Hierarchy(CDataRow cdrow)
        {
            // Values come through CDataRow's typed accessors, so each constant must match the
            // column name that the query returns.
            this.ID = cdrow.IntValue(HIERARCHYID);
            this.Name = cdrow.StringValue(HIERARCHYNAME);
            this.Description = cdrow.StringValue(DESCRIPTION);
            this.CreatedBy = cdrow.IntValue(CREATEDBY);
            this.IsActive = cdrow.BoolValue(ISACTIVE);
            this.AssignedTo = cdrow.IntValue(ASSIGNEDTO);
            this.AssignedToName = cdrow.StringValue(ASSIGNEDTONAME);
            this.AssignedOn = cdrow.DateTimeValue(ASSIGNEDON);
            this.CatalogID = cdrow.IntValue(CATALOGID);
            this.ResultID = cdrow.IntValue(RESULTID);
            // Status is created only when the row holds StatusID; otherwise it stays null, so
            // callers must check it before use.
            if (cdrow.Contains("StatusID")) { this.Status = new Status(cdrow); }
            this.ModifiedBy = cdrow.IntValue(MODIFIEDBY);                                                               
            this.ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);            
        }

        #endregion Constructors

        #region Private

        public const string HIERARCHYID = "HierarchyId";
        public const string HIERARCHYNAME = "HierarchyName";
        public const string DESCRIPTION = "Description";
        public const string CREATEDBY = "CreatedBy";
        public const string ISACTIVE = "isactive";
        public const string ASSIGNEDTO = "assignedTo";
        public const string ASSIGNEDTONAME = "assignedToName";
        public const string STATUS = "status";
        public const string STATUSNAME = "statusName";
        public const string ASSIGNEDON = "assignedOn";
        public const string CATALOGID = "CatalogID";
        public const string RESULTID = "resultID";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string HIERARCHYCREATEDNAME = "HierarchyCreatedbyName";       
        public const string HIERARCHYCREATEDON = "HierarchyCreatedOn";
             
        #endregion Private


        [DataMember]
        public Int32 ID { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public Int32 CreatedBy { get; set; }

        [DataMember]
        public Boolean IsActive { get; set; }

        [DataMember]
        public Int32 AssignedTo { get; set; }

        [DataMember]
        public String AssignedToName { get; set; }

        /// <summary>
        /// AssignedOn is nullable, so a hierarchy with no assignment date needs no placeholder
        /// date.
        /// </summary>
        [DataMember]
        public DateTime? AssignedOn { get; set; }

        [DataMember]
        public Int32 CatalogID { get; set; }

        [DataMember]
        public Int32 ResultID { get; set; }

        /// <summary>
        /// The row constructor does not read CatalogNameList, CatalogIDList, Catalogs, IsWrokFlow,
        /// CreatedOn or ModifiedOn, so they keep their defaults until other code sets them.
        /// </summary>
        [DataMember]
        public String CatalogNameList { get; set; }

        [DataMember]
        public String CatalogIDList { get; set; }

        [DataMember]
        public Catalog[] Catalogs { get; set; }

        /// <summary>
        /// Status is a nested object rather than an ID, and it is built from the status columns of
        /// the same row.
        /// </summary>
        [DataMember]
        public Status Status { get; set; }

        [DataMember]
        public int IsWrokFlow { get; set; }
   
        [DataMember]
        public Int32 ModifiedBy { get; set; }

        [DataMember]
        public Int32 ModifiedUserGroup { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

    }
}
