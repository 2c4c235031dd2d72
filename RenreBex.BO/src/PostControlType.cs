using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// One control of a post type (or its value on a post), with the template it renders with.
    /// </summary>
    [DataContract]
    public class PostControlType
    {
        public const string TYPEID = "controltypeid";
        public const string VALUE = "controlvalue";
        public const string TEMPLATEID = "templateid";
        public const string TEMPLATE = "template";

        public PostControlType()
        {
        }

        public PostControlType(CDataRow cdRow)
        {
            TypeId = cdRow.IntValue(TYPEID);
            Value = cdRow.StringValue(VALUE);
            TemplateId = cdRow.IntValue(TEMPLATEID);
            Template = cdRow.StringValue(TEMPLATE);
        }

        [DataMember]
        public int TypeId { get; set; }

        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// 0 when the control has no template.
        /// </summary>
        [DataMember]
        public int TemplateId { get; set; }

        [DataMember]
        public string Template { get; set; }
    }
}
