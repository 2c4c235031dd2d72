/*
 * Maps one import column, identified by Index and ColumName, to an attribute with its type, list
 * and scope settings. The object is built either empty or from a database row through the
 * column-name constants, and it is serialized as a data contract. The row constructor fills every
 * property, reading Selected and IsMultiLine as Booleans and ListId and ScopeModuleIDs as strings.
 */
#region Using Directives

using System;

using System.Runtime.Serialization;

#endregion

namespace RenreBex.BO
{
    [DataContract]
    public class ImportWizard
    {
        #region Constructors

        public ImportWizard() { }

        public ImportWizard(CDataRow cdrow)
        {
            // Every property is read here, so adding a property means adding both a constant and a
            // line here to load it from the row.
            Index = cdrow.IntValue(ImportWizard.INDEX);
            ColumName = cdrow.StringValue(ImportWizard.COLUMNAME);
            Selected = cdrow.BoolValue(ImportWizard.SELECTED);
            AttributeId = cdrow.IntValue(ImportWizard.ATTRIBUTEID);
            AttributeTypeId = cdrow.IntValue(ImportWizard.ATTRIBUTETYPEID);
            AttributeName = cdrow.StringValue(ImportWizard.ATTRIBUTENAME);
            ListId = cdrow.StringValue(ImportWizard.LISTID);
            ImpID = cdrow.IntValue(ImportWizard.IMPID);
            IsMultiLine = cdrow.BoolValue(ImportWizard.ISMULTILINE);
            ScopeModuleIDs = cdrow.StringValue(ImportWizard.SCOPEMODULEIDS);
        }

        #endregion Constructors

        #region Private

        public const string INDEX = "Index";
        public const string COLUMNAME = "ColumName";
        public const string SELECTED = "Selected";
        public const string ATTRIBUTEID = "AttributeId";
        public const string STOCKID = "StockId";
        public const string ATTRIBUTETYPEID = "AttributeTypeId";
        public const string ATTRIBUTENAME = "AttributeName";
        public const string LISTID = "ListId";
        public const string IMPID = "ImpID";
        public const string ISMULTILINE = "IsMultiLine";
        public const string SCOPEMODULEIDS = "ScopeModuleIDs";
        #endregion Private

        [DataMember]
        public Int32 Index { get; set; }

        [DataMember]
        public String ColumName { get; set; }

        [DataMember]
        public Boolean Selected { get; set; }

        [DataMember]
        public Int32 AttributeId { get; set; }

        [DataMember]
        public Int32 AttributeTypeId { get; set; }

        [DataMember]
        public String AttributeName { get; set; }

        /// <summary>
        /// ListId and ScopeModuleIDs are strings rather than numbers, so they are kept as text and
        /// any parsing is left to the caller.
        /// </summary>
        [DataMember]
        public String ListId { get; set; }

        [DataMember]
        public Int32 ImpID { get; set; }

        [DataMember]
        public Boolean IsMultiLine { get; set; }

        [DataMember]
        public String ScopeModuleIDs { get; set; }
    }
}
