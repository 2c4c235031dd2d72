/*
 * Holds attribute display settings: a customised text, header and value toggles, and a
 * super-column string. It can be filled by hand or from one data row whose column names are the
 * constants below.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class AttributeSettings
    {
        public AttributeSettings()
        {
        }

        /// <summary>
        /// Reads each property by its matching column-name constant. The ID comes from the
        /// SettingId column, not from a column called ID.
        /// </summary>
        public AttributeSettings(CDataRow cDataRow)
        {
            ID = cDataRow.IntValue(ATTRSETTINGID);
            CustomeizedText = cDataRow.StringValue(CUSTOMEIZEDTEXT);
            HeaderTurnOnOff = cDataRow.BoolValue(HEADERTURNONOFF);
            TurnOnOffValues = cDataRow.BoolValue(TURNONOFFVALUES);
            SuperColumns = cDataRow.StringValue(SUPERCOLUMNS);
        }

        [DataMember]
        public int ID { get; set; }

          [DataMember]
        [Required]
        public string CustomeizedText { get; set; }

          [DataMember]
        [Required]
        public bool HeaderTurnOnOff { get; set; }

          [DataMember]
        public bool TurnOnOffValues { get; set; }

          [DataMember]
        public string SuperColumns { get; set; }

        #region Constants

        /// <summary>
        /// These are the column names the row constructor reads. Each must match a column in the
        /// row passed in, or its property is not filled from it.
        /// </summary>
        public const string ATTRSETTINGID = "SettingId";
        public const string CUSTOMEIZEDTEXT = "CustomeizedText";
        public const string HEADERTURNONOFF = "HeaderTurnOnOff";
        public const string TURNONOFFVALUES = "TurnOnOffValues";
        public const string SUPERCOLUMNS = "SuperColumns";

        #endregion
    }
}
