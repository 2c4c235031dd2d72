/*
 * Holds a primary module's ID and name taken from a data row. It also builds a Role from that same
 * row, but only when the row includes role data.
 */
using System.Runtime.Serialization;
using RenreBex.Common;
using System;

namespace RenreBex.BO
{
    /// <summary>
    /// Page Description: Primary module declaration with all the properties
    /// </summary>
    [DataContract]
    public class PrimaryModule
    {
        #region Constants
        public const string PRIMARYMODULEID = "primarymoduleId";
        public const string PRIMARYMODULENAME = "primarymodulename";
        #endregion

        #region Constructor
        public PrimaryModule()
        {
        }

        public PrimaryModule(CDataRow cDataRow) //Set the values from the cdrow to the respective properties
        {
            ID = cDataRow.IntValue(PRIMARYMODULEID);
            Name = cDataRow.StringValue(PRIMARYMODULENAME);

            // A Role is built only when the row has a RoleId column, so a row without role data
            // leaves Role null. The Role constructor reads its own columns from this same row, so
            // the row must carry the joined role fields.
            if (cDataRow.Contains("RoleId"))
            { 
            this.Role =new Role (cDataRow);
            }

        }

        #endregion

        #region Properties
       
        [DataMember]
        public int ID { get; set; }
       
        [DataMember]
        public string Name { get; set; }
       
        [DataMember]
        public Role Role { get; set; }
        #endregion
    }
}
