/*
 * Represents a module read from a database row, optionally with its Role built from the same row,
 * and serializes both as a data contract.
 */
#region Using Directives

using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.ServiceModel;

#endregion

namespace RenreBex.BO
{
    [DataContract()]
    public class Module
    {
        #region Constructors

        public Module()
        { }

        public Module(CDataRow cDataRow)
        {
            ID = cDataRow.IntValue(MODULEID);
            Name = cDataRow.StringValue(MODULENAME);

            // Role is built only when the row has a RoleId column. Modules read from a query
            // without role columns keep a null Role, so callers must check it before use.
            if (cDataRow.Contains("RoleId"))
            {
                Role = new Role(cDataRow);
            }

        }

        #endregion Constructors

        #region Private

        public const string MODULEID = "moduleId";
        public const string MODULENAME = "modulename";

        #endregion Private

        #region Public Properties

        [DataMember]
        public int ID
        {
            get;
            set;
        }

        [DataMember]
        public string Name
        {
            get;
            set;
        }

        [DataMember]
        public Role Role
        {
            get;
            set;
        }

        #endregion Public Properties
    }
}
