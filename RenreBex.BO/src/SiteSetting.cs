using System.Web;
using RenreBex.Common;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// Flat setting record of id, name and value. A separate class with the same name lives in
    /// RenreBex.BO.SiteSettings.
    /// </summary>
    public class SiteSetting
    {
        public const string SETTINGID = "settingId";
        public const string SETTINGNAME = "settingName";
        public const string SETTINGVALUE = "settingValue";

        public SiteSetting()
        {
        }

        /// <summary>
        /// Reads all three columns unconditionally.
        /// </summary>
        public SiteSetting(CDataRow cdrow)
        {
            ID = cdrow.IntValue(SETTINGID);
            Name = cdrow.StringValue(SETTINGNAME);
            Value = cdrow.StringValue(SETTINGVALUE);
        }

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
        public string Value
        {
            get;
            set;
        }
    }
}
