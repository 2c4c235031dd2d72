/*
 * Holds a status record for data-contract serialization, filled from one CDataRow through the
 * column-name constants, with audit fields for who created and modified it and when.
 */
using System;
using System.Runtime.Serialization;
namespace RenreBex.BO
{
    [DataContract]
   public  class Status
    {
        #region constructors

        public Status() { }
        /// <summary>
        /// Each property comes from the column named by its constant below, so renaming a constant
        /// changes which column is read.
        /// </summary>
        public Status(CDataRow cdrow)
        {
            this.ID = cdrow.IntValue(STATUSID);
            this.Name = cdrow.StringValue(STATUSNAME);
            this.IsDefault = cdrow.BoolValue(STATUSISDEFAULT);
            this.Comments = cdrow.StringValue(STATUSCOMMENTS);
            // IsOption is read with IntValue into an int, whereas IsDefault is read with BoolValue
            // into a bool.
            this.IsOption = cdrow.IntValue(STATUSISOPTIONS);
            this.CreatedBy = cdrow.IntValue(CREATEDBY);
            this.CreatedOn = cdrow.DateTimeValue(CREATEDON);
            this.ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            this.ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            
        }
        #endregion
        #region Fields

        /// <summary>
        /// These strings must match the column names in the row given to the constructor.
        /// </summary>
        public const string STATUSID = "StatusID";
        public const string STATUSNAME = "StatusName";
        public const string STATUSISDEFAULT = "IsDefault";
        public const string STATUSCOMMENTS = "Comments";
        public const string STATUSISOPTIONS = "IsOption";
        public const string CREATEDBY = "CreatedBy";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDBY = "ModifiedBy";
        public const string MODIFIEDON = "ModifiedOn";
        
        #endregion
        #region Properties

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public int IsOption { get; set; }

        [DataMember]
        public int CreatedBy { get; set; }

        /// <summary>
        /// Nullable, so a status can carry no creation or modification time.
        /// </summary>
        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }
        
       
        #endregion
    }
}
