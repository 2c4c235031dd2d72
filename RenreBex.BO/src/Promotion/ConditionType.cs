using System;
using System.Runtime.Serialization;

namespace RenreBex.BO.Promotion
{
    /// <summary>
    /// This describes the Condition Attribute object properties.
    /// </summary>
    [DataContract]
    public class ConditionType
    {
        /// <summary>
        /// Column names read by the row constructor; the id name is the one Condition checks for
        /// before creating this object.
        /// </summary>
        public const string CONDITIONTYPEID = "ConditionTypeID";
        public const string NAME = "ConditionName";
        public const string CODE = "ConditionCode";

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionType"/> class.
        /// </summary>
        public ConditionType()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionType"/> class.
        /// </summary>
        /// <param name="cdrow">The cdrow.</param>
        public ConditionType(CDataRow cdrow)
        {
            // AddType is not read here, so it keeps its default of 0 when built from a row.
            this.ID = cdrow.IntValue(CONDITIONTYPEID);
            this.Name = cdrow.StringValue(NAME);
            this.Code = cdrow.StringValue(CODE);
        }

        /// <summary>
        /// Specifies the ID of the condition attribute
        /// </summary>
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// Specifies the Name of the condition attribute
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Specifies the Permissible Value for condition attribute
        /// </summary>
        [DataMember]
        public int AddType { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        public string Code { get; set; }
    }
}
