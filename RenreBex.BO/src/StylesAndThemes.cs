/*
 * Holds a style or theme entry (name, type, URL, active and selected flags, portal id and audit
 * fields) for data-contract serialization. It is read from a CDataRow whose columns all carry an
 * st prefix except result.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;


namespace RenreBex.BO
{
    [DataContract]
    public class StylesAndThemes
    {
        #region Constructors
        public StylesAndThemes() { }

        /// <summary>
        /// Assignments follow the constant list one to one: twelve columns for twelve properties.
        /// </summary>
        public StylesAndThemes(CDataRow cdRow)
        {
            ID = cdRow.IntValue(STID);
            Name = cdRow.StringValue(STNAME);
            Type = cdRow.IntValue(STTYPE);
            URL = cdRow.StringValue(STURL);
            IsActive = cdRow.BoolValue(ISACTIVE);
            CreatedByID = cdRow.IntValue(CREATEDBYID);
            CreatedOn = cdRow.DateTimeValue(CREATEDON);
            ModifiedByID = cdRow.IntValue(MODIFIEDBYID);
            ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            IsSelected = cdRow.BoolValue(ISSELECTED);
            PortalID = cdRow.IntValue(PORTALID);
            Result =cdRow.IntValue(RESULT);
        }
        #endregion Constructors

        #region Fields
        /// <summary>
        /// Column names are lower case with an st prefix; ISACTIVE maps to stisactive, not to
        /// isactive as in Supplier and User.
        /// </summary>
        public const string STID = "stid";
        public const string STNAME = "stname";
        public const string STTYPE = "sttype";
        public const string STURL = "sturl";
        public const string ISACTIVE = "stisactive";
        public const string CREATEDBYID = "stcreatedby";
        public const string CREATEDON = "stcreatedon";
        public const string MODIFIEDBYID = "stmodifiedby";
        public const string MODIFIEDON = "stmodifiedon";
        public const string ISSELECTED = "stisselected";
        public const string PORTALID = "stportalid";
        public const string RESULT = "result";
        #endregion Fields

        #region Properties
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Required is checked by data-annotation validation, which reports this message; the row
        /// constructor does not run it.
        /// </summary>
        [Required(ErrorMessage = "Type is Required")]
        [DataMember]
        public int Type { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public string URL { get; set; }

        [DataMember]
        public int CreatedByID { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public int ModifiedByID { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public bool IsSelected { get; set; }

        [DataMember]
        public int PortalID { get; set; }

        /// <summary>
        /// Set from the result column; no other member of this class depends on it.
        /// </summary>
        [DataMember]
        public int Result { get; set; } 

        #endregion Poperties
    }
}
