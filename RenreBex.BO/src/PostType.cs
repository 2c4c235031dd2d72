/*
 * Holds one post type as a data contract. The row constructor copies each column named by the
 * constants into its matching property, and every DataMember property goes out when the object is
 * serialized. The control-type and template arrays are not read from the row, so they stay null
 * after that constructor unless something assigns them.
 */
using System;
using System.Runtime.Serialization;
using RenreBex.Common;

namespace RenreBex.BO
{
    /// <summary>
    /// Page Description: Post type declaration with all the properties
    /// </summary>
    [DataContract]
    public class PostType 
    {

        #region Constants
        /// <summary>
        /// Column names that the row constructor looks up in the CDataRow. Changing a string here
        /// changes which column feeds the property, so each string must match the column name
        /// exactly.
        /// </summary>
        public const string POSTTYPEID = "posttypeid";
        public const string POSTTYPENAME = "posttypename";
        public const string ISACTIVE = "isactive";
        public const string ISDELETE = "isdelete";
        public const string CREATEDBY = "createdby";
        public const string CREATEDON = "createdon";
        public const string MODIFIEDON = "modifiedon";
        public const string MODIFIEDBY = "modifiedby";
        /// <summary>
        /// Unlike the lower-case names above, these three use mixed case. Keep them exactly as
        /// written when editing.
        /// </summary>
        public const string SORTORDER = "SortOrder";
        public const string HTML = "HTML";
        public const string RESULTID = "resultID";
        #endregion
        
        #region Constructors
        /// <summary>
        /// Builds an empty instance for code that sets the properties itself.
        /// </summary>
        public PostType()
        { 
        }
        
        /// <summary>
        /// Reads every scalar column through the typed CDataRow accessors. The array properties are
        /// left untouched, so mapping a new column means adding both a constant and a line here.
        /// </summary>
        public PostType(CDataRow cdRow) //Set the values from the cdrow to the respective properties
        {
            ID = cdRow.IntValue(POSTTYPEID);
            Name = cdRow.StringValue(POSTTYPENAME);
            IsActive = cdRow.BoolValue(ISACTIVE);
            IsDelete = cdRow.BoolValue(ISDELETE);
            CreatedBy = cdRow.IntValue(CREATEDBY);
            CreatedOn = cdRow.DateTimeValue(CREATEDON);
            ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            ModifiedBy = cdRow.IntValue(MODIFIEDBY);
            SortOrder = cdRow.IntValue(SORTORDER);
            Html =  cdRow.StringValue(HTML);
            ResultID = cdRow.IntValue(RESULTID);
        }

        #endregion

        #region Properties

        [DataMember]
        public int ID { get; set; }
       
        [DataMember]
        public string Name { get; set; }
       
        [DataMember]
        public DateTime? Date { get; set; }
              
        [DataMember]
        public bool IsActive { get; set; }
        
        [DataMember]
        public int ModifiedBy { get; set; }
        
        [DataMember]
        public int CreatedBy { get; set; }
        
        [DataMember]
        public DateTime? CreatedOn { get; set; }
        
        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public bool IsDelete { get; set; }

        [DataMember]
        public int SortOrder { get; set; }

        [DataMember]
        public string Html { get; set; }

        [DataMember]
        public int ResultID { get; set; }

        /// <summary>
        /// Holds related control types. No column feeds this array, so it is null after the row
        /// constructor until something assigns it.
        /// </summary>
        [DataMember]
        public PostControlType[] PostControlType { get; set; }

        [DataMember]
        public Page[] Template { get; set; }
        #endregion
    }
}
