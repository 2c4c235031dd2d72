namespace RenreBex.BO
{
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// class for pages
    /// Purpose - This class describes all Pages fields.
    /// </summary>
    [DataContract]
    public class Page
    {
        /// <summary>
        /// Column names expected in the page result set; the row constructor reads all seven.
        /// </summary>
        public const string PAGEID = "PageID";
        public const string PAGENAME = "PageName";
        public const string MODIFIEDBYID = "PageModifiedByID";
        public const string CREATEDBYID = "PageCreatedByID";
        public const string ISACTIVE = "PageIsActive";
        public const string CREATEDON = "PageCreatedOn";
        public const string MODIFIEDON = "PageModifiedOn";

        #region "Constructor"

        public Page()
        {
        }

        /// <summary>
        /// Every column here is read with no Contains check, unlike Permission, so the row is
        /// expected to carry all of them.
        /// </summary>
        public Page(CDataRow cdRow)
        {
            ID = cdRow.IntValue(PAGEID);
            Name = cdRow.StringValue(PAGENAME);
            ModifiedByID = cdRow.IntValue(MODIFIEDBYID);
            CreatedByID = cdRow.IntValue(CREATEDBYID);
            // Active state travels as an int, not a bool, and is copied as stored; callers compare
            // it with numbers.
            IsActive = cdRow.IntValue(ISACTIVE);
            // Nullable dates, so a missing or null date can stay null instead of defaulting.
            CreatedOn = cdRow.DateTimeValue(CREATEDON);
            ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
        }

        #endregion

        /// <summary>
        /// ID Property
        /// </summary>
        [DataMember]
        public int ID  { get; set; }                    

        /// <summary>
        /// Name Property
        /// </summary>
        [DisplayName("Page Name")]
        [DataMember]
        [Required(ErrorMessage = "Page Name")]
        public string Name { get; set; }         

        /// <summary>
        /// int property of ModifiedByID.
        /// </summary>
        [DataMember]
        public int ModifiedByID { get; set; }

        /// <summary>
        /// DateTime ModifiedOn property
        /// </summary>
        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        /// <summary>
        /// int property of CreatedByID
        /// </summary>
        [DataMember]
        public int CreatedByID { get; set; }

        /// <summary>
        /// DateTime property of CreatedOn
        /// </summary>
        [DataMember]
        public DateTime? CreatedOn { get; set; }

        /// <summary>
        /// int property of IsActive
        /// </summary>
        [DataMember]
        public int IsActive { get; set; }

    }
}
