/*
 * Records one audited change as a serializable contract, built either empty or from a CDataRow.
 * The ids place the change within catalog, hierarchy, category, product and attribute. OldValue,
 * NewValue and ColumnName describe what changed. The remaining fields give status, the assigned
 * user, timing, the acting user, a Guid and display names. The row constructor reads every
 * property from the keys declared here. It does no presence checks, so the conversion results from
 * CDataRow decide what a missing column becomes.
 */
using System;
using System.Runtime.Serialization;
using RenreBex.Common;

namespace RenreBex.BO
{
    [DataContract]
    public class Auditorial
    {
        /// <summary>
        /// The keys fall into three families: audi-prefixed ids and values, audit-prefixed details,
        /// and the created fields. Each key must match its row column exactly as written.
        /// </summary>
        public const string AUDITORIALID = "audiId";
        public const string CATALOGID = "audicatalogid";
        public const string HIERARCHYID = "audihierarchyid";
        public const string CATEGORYID = "audicategoryid";
        public const string PRODUCTID = "audiproductid";
        public const string ATTRIBUTEID = "audiattributeid";
        public const string OLDVALUE = "audioldvalue";
        public const string NEWVALUE = "audinewvalue";

        public const string COLUMNNAME = "auditColumnName";
        public const string STATUS = "auditStatus";
        public const string ASSIGNEDUSER = "auditAssignedUser";
        public const string CHANGEDTIME = "auditChangedTime";
        public const string USERNAME = "auditUserName";
        public const string GUID = "auditGuid";

        public const string CREATEDBY = "audicreatedby";
        public const string CREATEDON = "audicreatedon";
        /// <summary>
        /// CREATEDNAME reads the auditName column, not an audi-created one.
        /// </summary>
        public const string CREATEDNAME = "auditName";

        public const string AUDITHIERARCHYNAME = "auditHierarchyName";
        public const string AUDITCATALOGNAME = "auditCatalogName";
        public const string AUDITPRODUCTCLASSID = "auditProductClassID";
        public const string AUDITPRODUCTGROUPID = "auditProductGroupId";
        public const string AUDITUSERID = "auditUserId";

        public Auditorial()
        {
        }

        /// <summary>
        /// Copies each column in turn. The int, string, date and Guid conversions are all done by
        /// CDataRow.
        /// </summary>
        public Auditorial(CDataRow cdrow)
        {
            this.ID = cdrow.IntValue(AUDITORIALID);
            this.CatalogID = cdrow.IntValue(CATALOGID);
            this.HierarchyID = cdrow.IntValue(HIERARCHYID);
            this.CategoryID = cdrow.IntValue(CATEGORYID);
            this.ProductID = cdrow.IntValue(PRODUCTID);
            this.AttributeID = cdrow.IntValue(ATTRIBUTEID);
            // Old and new values are read as strings, whatever the type of the changed attribute.
            this.OldValue = cdrow.StringValue(OLDVALUE);
            this.NewValue = cdrow.StringValue(NEWVALUE);
            this.ColumnName = cdrow.StringValue(COLUMNNAME);
            // The property is named status in lower case, which is the member name the data
            // contract serializes.
            this.status = cdrow.StringValue(STATUS);
            this.AssignedUser = cdrow.StringValue(ASSIGNEDUSER);
            // ChangedTime and CreatedOn are nullable, unlike the int ids, which are plain ints.
            this.ChangedTime = cdrow.DateTimeValue(CHANGEDTIME);
            this.UserName = cdrow.StringValue(USERNAME);
            // GuIDValue converts the auditGuid column into the non-nullable Guid property.
            this.GuID = cdrow.GuIDValue(GUID);

            this.CreatedBy = cdrow.IntValue(CREATEDBY);
            this.CreatedOn = cdrow.DateTimeValue(CREATEDON);

            // CreatedName sits beside CreatedBy, holding the creator as text while CreatedBy holds
            // the creator's id.
            this.CreatedName = cdrow.StringValue(CREATEDNAME);

            // The hierarchy and catalog names are read as text, next to the numeric HierarchyID
            // and CatalogID.
            this.AuditHierarchyName = cdrow.StringValue(AUDITHIERARCHYNAME);
            this.AuditCatalogName = cdrow.StringValue(AUDITCATALOGNAME);

            // AuditProductClassID, AuditProductGroupId and AuditUserId come from their own
            // audit-prefixed columns. They are separate from ProductID and CreatedBy.
            this.AuditProductClassID = cdrow.IntValue(AUDITPRODUCTCLASSID);
            this.AuditProductGroupId = cdrow.IntValue(AUDITPRODUCTGROUPID);
            this.AuditUserId = cdrow.IntValue(AUDITUSERID);
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int CatalogID { get; set; }
        [DataMember]
        public int HierarchyID { get; set; }
        [DataMember]
        public int CategoryID { get; set; }
        [DataMember]
        public int ProductID { get; set; }
        [DataMember]
        public int AttributeID { get; set; }
        [DataMember]
        public string OldValue { get; set; }
        [DataMember]
        public string NewValue { get; set; }

        [DataMember]
        public string ColumnName { get; set; }
        [DataMember]
        public string status { get; set; }
        [DataMember]
        public string AssignedUser { get; set; }

        [DataMember]
        public DateTime? ChangedTime { get; set; }
        [DataMember]
        public string UserName { get; set; }
        /// <summary>
        /// Non-nullable, so an instance from the parameterless constructor holds default(Guid)
        /// until it is set.
        /// </summary>
        [DataMember]
        public Guid GuID { get; set; }

        [DataMember]
        public int CreatedBy { get; set; }
        [DataMember]
        public string CreatedName { get; set; }
        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public string AuditHierarchyName { get; set; }
        [DataMember]
        public string AuditCatalogName { get; set; }

        [DataMember]
        public int AuditProductClassID { get; set; }
        [DataMember]
        public int AuditProductGroupId { get; set; }
        [DataMember]
        public int AuditUserId { get; set; }
    }
}
