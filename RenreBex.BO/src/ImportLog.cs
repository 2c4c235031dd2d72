/*
 * Holds one entry of an import log and supports three mappings. A row constructor reads
 * lg-prefixed database columns, DataContract members serve service calls, and DynamoDB and Solr
 * attributes store the same object in the Import_log table and in a search index. Properties
 * marked DynamoDBIgnore are kept out of the table, and of these only AttributeTypeID has a Solr
 * field. In DynamoDB an entry is keyed by ProcessID plus UniqueID, so entries of one import share
 * a hash key and are told apart by UniqueID.
 */
#region Using Directives

using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.IO;
using SolrNet.Attributes;
using Amazon.DynamoDBv2.DataModel;


#endregion

namespace RenreBex.BO
{
    [DynamoDBTable("Import_log")]
    [DataContract()]
    public class ImportLog
    {
        #region Constructors

        public ImportLog() { }

        /// <summary>
        /// The row constructor never sets UniqueID. An entry loaded this way has a null range key
        /// and a null Solr unique key until the caller assigns one.
        /// </summary>
        public ImportLog(CDataRow cdrow)
        {
            ID = cdrow.IntValue(ImportLog.LOGID);
            ProcessID = cdrow.StringValue(ImportLog.PROCESSID);
            ClientName = cdrow.StringValue(ImportLog.CLIENTNAME);
            File = cdrow.StringValue(ImportLog.FILE);
            Sheet = cdrow.StringValue(ImportLog.SHEET);
            Settings = cdrow.StringValue(ImportLog.SETTINGS);
            IsRollBack = cdrow.BoolValue(ImportLog.ISROLLBOCK);
            RowIndex = cdrow.IntValue(ImportLog.ROWINDEX);
            RowCount = cdrow.IntValue(ImportLog.ROWCOUNT);
            InsertedRows = cdrow.IntValue(ImportLog.INSERTEDROWS);
            FailedRows = cdrow.IntValue(ImportLog.FAILEDROWS);
            ItemID = cdrow.IntValue(ImportLog.ITEMID);
            AttributeID = cdrow.IntValue(ImportLog.ATTRIBUTEID);
            AttributeTypeID = cdrow.IntValue(ImportLog.ATTRIBUTETYPEID);
            ActionType = cdrow.IntValue(ImportLog.ACTIONTYPE);
            OldValue = cdrow.StringValue(ImportLog.OLDVALUE);
            NewValue = cdrow.StringValue(ImportLog.NEWVALUE);
            Message = cdrow.StringValue(ImportLog.MESSAGE);
            Status = cdrow.IntValue(ImportLog.STATUS);
            ModifiedUserGroup = cdrow.IntValue(ImportLog.MODIFIEDUSERGROUP);
            CreatedBy = cdrow.IntValue(ImportLog.CREATEDBY);
            CreatedName = cdrow.StringValue(ImportLog.CREATEDNAME); 
            CreatedOn = cdrow.DateTimeValue(ImportLog.CREATEDON);
        }

        #endregion Constructors

        #region Private

        public const string LOGID = "lgid";
        public const string PROCESSID = "lgprocessid";
        public const string CLIENTNAME = "lgclientname";
        public const string FILE = "lgfile";
        public const string SHEET = "lgsheet";        
        public const string SETTINGS = "lgsettings";        
        public const string ROWINDEX = "lgrowindex";
        public const string ROWCOUNT = "lgrowcount";
        public const string INSERTEDROWS = "lginsertedrows";
        public const string FAILEDROWS = "lgfailedrows";
        public const string ITEMID = "lgitemid";
        public const string ATTRIBUTEID = "lgattributeid";
        public const string ATTRIBUTETYPEID = "lgattribytetype";
        public const string ACTIONTYPE = "lgactiontype";
        public const string OLDVALUE = "lgoldvalue";
        public const string NEWVALUE = "lgnewvalue";
        public const string MESSAGE = "lgmessage";        
        public const string STATUS= "lgstatus";
        public const string MODIFIEDUSERGROUP = "lgmodifiedUserGroup";
        public const string CREATEDBY = "lgcreatedby";
        public const string CREATEDNAME = "lgcreatedname";
        public const string CREATEDON = "lgcreatedon";
        public const string ISROLLBOCK = "lgisrollback";
        #endregion Private

        /// <summary>
        /// ID comes from the database row only: DynamoDB ignores it and it has no Solr field.
        /// </summary>
        [DataMember]
        [DynamoDBIgnore]
        public int ID { get; set; }

        /// <summary>
        /// ProcessID is the DynamoDB hash key, so every entry written to the table needs a non-null
        /// value here.
        /// </summary>
        [DataMember]
        [DynamoDBHashKey]
        [DynamoDBProperty("ProcessID")]
        [SolrField("ProcessID")]
        public String ProcessID { get; set; }

        /// <summary>
        /// UniqueID is stored under the attribute name UID and serves as both the DynamoDB range
        /// key and the Solr unique key. It must therefore be distinct within one ProcessID and
        /// across the whole index.
        /// </summary>
        [DataMember]
        [DynamoDBRangeKey]
        [DynamoDBProperty("UID")]
        [SolrUniqueKey(FieldName = "UID")]
        public String UniqueID { get; set; }

        /// <summary>
        /// ClientName, File and Sheet have no DynamoDBProperty, so the DynamoDB context stores them
        /// under their property names. Because they have no SolrField, they stay out of the index.
        /// </summary>
        [DataMember]
        public String ClientName { get; set; }

        [DataMember]
        public String File { get; set; }

        [DataMember]
        public String Sheet { get; set; }

        [DataMember]
        [DynamoDBIgnore]
        public String Settings { get; set; }

        [DataMember]
        [DynamoDBProperty("IsRollBack")]
        [SolrField("IsRollBack")]
        public Boolean IsRollBack { get; set; }

        [DataMember]
        [DynamoDBProperty("RowIndex")]
        [SolrField("RowIndex")]
        public Int32 RowIndex { get; set; }

        [DataMember]
        [DynamoDBProperty("ItemID")]
        [SolrField("ItemID")]
        public Int32 ItemID { get; set; }

        [DataMember]
        [DynamoDBProperty("AttributeID")]
        [SolrField("AttributeID")]
        public Int32 AttributeID { get; set; }

        /// <summary>
        /// AttributeTypeID goes to Solr but DynamoDB ignores it, so the table alone cannot return
        /// it.
        /// </summary>
        [DataMember]
        [DynamoDBIgnore]
        [SolrField("AttributeTypeID")]
        public Int32 AttributeTypeID { get; set; }

        /// <summary>
        /// ActionType is stored and indexed under the name ActionID in both stores, so queries must
        /// use that name.
        /// </summary>
        [DataMember]
        [DynamoDBProperty("ActionID")]
        [SolrField("ActionID")]
        public Int32 ActionType { get; set; }

        [DataMember]
        [DynamoDBProperty("OldValue")]
        [SolrField("OldValue")]
        public String OldValue { get; set; }

        [DataMember]
        [DynamoDBProperty("NewValue")]
        [SolrField("NewValue")]
        public String NewValue { get; set; }

        [DataMember]
        [DynamoDBProperty("Message")]
        [SolrField("Message")]
        public String Message { get; set; }

        [DataMember]
        [DynamoDBProperty("Status")]
        [SolrField("Status")]
        public Int32 Status { get; set; }

        [DataMember]
        [DynamoDBProperty("CreatedBy")]
        [SolrField("CreatedBy")]
        public Int32 CreatedBy { get; set; }

        [DataMember]
        [DynamoDBIgnore]
        public String CreatedName { get; set; }

        /// <summary>
        /// CreatedOn is nullable, so an entry may carry no creation time.
        /// </summary>
        [DataMember]
        [DynamoDBProperty("CreatedOn")]
        [SolrField("CreatedOn")]
        public DateTime? CreatedOn { get; set; }
   
        [DataMember]
        [DynamoDBIgnore]
        public Int32 ModifiedUserGroup { get; set; }

        /// <summary>
        /// RowCount, InsertedRows and FailedRows are read from the row and serialized for service
        /// calls, but neither DynamoDB nor Solr keeps them.
        /// </summary>
        [DataMember]
        [DynamoDBIgnore]
        public Int32 RowCount { get; set; }

        [DataMember]
        [DynamoDBIgnore]
        public Int32 InsertedRows { get; set; }

        [DataMember]
        [DynamoDBIgnore]
        public Int32 FailedRows { get; set; }

       
    }
}
