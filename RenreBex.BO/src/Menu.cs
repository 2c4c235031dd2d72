/*
 * Represents one menu entry read from a database row, including its parent's ID so that entries
 * can point to a parent entry. It is serialized as a data contract.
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
    public class Menu
    {

        #region Constructors

        public Menu()
        {
        }

        public Menu(CDataRow cDataRow)
        {
            // The constant names differ from the column names they hold: for example, MenuID holds
            // usermenuId and MDISPLYNAME holds displayName. Match constants by value when adding
            // columns.
            ID = cDataRow.IntValue(MenuID);
            Name = cDataRow.StringValue(MenuNAME);
            DisplayName = cDataRow.StringValue(MDISPLYNAME);
            // ParentMenuId links to another entry's ID and is read from the parentId column.
            ParentMenuId = cDataRow.IntValue(MPARENTID);
            Type = cDataRow.StringValue(MTYPE);
        }

        #endregion Constructors

        #region Private

        public const string MenuID = "usermenuId";
        public const string MenuNAME = "usermenuname";
        public const string MPARENTID = "parentId";
        public const string MTYPE = "menutype";
        public const string MDISPLYNAME = "displayName";

        #endregion Private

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
        public string DisplayName
        {
            get;
            set;
        }

        [DataMember]
        public int ParentMenuId
        {
            get;
            set;
        }

        [DataMember]
        public string Type
        {
            get;
            set;
        }
    }
}
