using System;
using System.Runtime.Serialization;

namespace RenreBex.BO.Promotion
{
    /// <summary>
    /// This describes the Rule Type object properties.
    /// </summary>
    [DataContract]
    public class Type
    {
        /// <summary>
        /// Column names read by the row constructor.
        /// </summary>
        public const string TYPEID = "TypeID";
        public const string NAME = "TypeName";

        /// <summary>
        /// Initializes a new instance of the <see cref="Type"/> class.
        /// </summary>
        public Type()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Type"/> class.
        /// </summary>
        /// <param name="cdRow">The data row.</param>
        public Type(CDataRow cdRow)
        {
            // Id and name are the only fields; both are filled from the row.
            this.ID = cdRow.IntValue(TYPEID);
            this.Name = cdRow.StringValue(NAME);
        }

        /// <summary>
        /// Specifies the ID of the Rule Type Object
        /// </summary>
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// Specifies the Name of the Rule Type Object
        /// </summary>
        [DataMember]
        public string Name { get; set; }
    }
}
