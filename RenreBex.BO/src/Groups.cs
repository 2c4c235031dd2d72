namespace RenreBex.BO
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Class for Group 
    /// Purpose: Used to Group in application
    /// </summary>
    [DataContract]
    public class Groups
    {
        /// <summary>
        /// Column names read from a CDataRow; renaming one breaks row mapping without a compile
        /// error.
        /// </summary>
        public const string GROUPSID = "groupID";
        public const string GROUPSNAME = "groupName";
        public const string GROUPSDESC = "groupDesc";
        public const string GROUPSISACTIVE = "groupIsActive";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        /// <summary>
        /// Created-by and created-on columns are declared but the row constructor never reads them,
        /// so CreatedOn stays null after mapping.
        /// </summary>
        public const string GROUPCREATEDBY = "groupcreatedby";
        public const string GROUPCREATEDON = "groupcreatedon";

        #region "Constructor"

        /// <summary>
        /// Needed by serializers and callers that fill properties by hand.
        /// </summary>
        public Groups()
        { 
        }

        /// <summary>
        /// Maps only scalar columns; Product, Customers, CreatedOn and ModifiedOn are left unset
        /// and must be filled separately.
        /// </summary>
        public Groups(CDataRow cdrow)
        {
            ID = cdrow.IntValue(GROUPSID);
            Name = cdrow.StringValue(GROUPSNAME);
            Description = cdrow.StringValue(GROUPSDESC);
            IsActive = cdrow.BoolValue(GROUPSISACTIVE);
            ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
        }

        #endregion
        /// <summary>
        /// ID Property
        /// </summary>
      [DataMember]
        public  int ID { get; set;}
        /// <summary>
        /// Name Property
        /// </summary>
      [DataMember]
        public string Name { get; set;}
        /// <summary>
        /// Description Property
        /// </summary>
      [DataMember]
        public string Description { get; set;}
        /// <summary>
        /// IsActive Property
        /// </summary>
      [DataMember]
        public  bool IsActive { get; set;}
        /// <summary>
        /// Products associated with a "Group"
        /// </summary>
      [DataMember]
      public  Product[] Product { get; set; }

        /// <summary>
        /// ModifiedBy Property
        /// </summary>
      [DataMember]
      public int ModifiedBy { get; set; }

        /// <summary>
        /// CreatedOn Property
        /// </summary>
      [DataMember]
      public DateTime? CreatedOn { get; set; }

        /// <summary>
        /// ModifiedOn Property
        /// </summary>
      [DataMember]
      public DateTime? ModifiedOn { get; set; }

        /// <summary>
        /// ModifiedUserGroup
        /// </summary>
      [DataMember]
      public int ModifiedUserGroup { get; set; }

        /// <summary>
        /// Associated Customers
        /// </summary>
      [DataMember]
      public RenreBex.BO.Customer.Detail[] Customers { get; set; }
    }
}
