using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace RenreBex.BO.Promotion
{
    /// <summary>
    /// This describes the promotion condition.
    /// </summary>
    [DataContract]
    public class Condition
    {
        /// <summary>
        /// Column names for a promotion condition row; the constructor reads every one of these, so
        /// each must be present in the query that feeds it.
        /// </summary>
        public const string CONDITIONID = "conditionID";
        public const string PROMOTIONID = "promotionID";
        public const string NAME = "Name";
        public const string ATTRIBUTEID = "promotionAttributeID";
        public const string VALUES = "promotionValues";
        public const string PRIORITY = "Priority";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string CODE = "code";
        public const string ISDECIMAL = "isdecimal";
        public const string DATATYPE = "datatype";
        public const string RESULTID = "resultId";

        /// <summary>
        /// Initializes a new instance of the <see cref="Condition"/> class.
        /// </summary>
        public Condition()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Condition"/> class.
        /// </summary>
        /// <param name="cdrow">The data row.</param>
        public Condition(CDataRow cdrow)
        {
            // Ids, name, values and priority come straight from the row, and Values stays a single
            // string as stored.
            this.ID = cdrow.IntValue(CONDITIONID);
            this.PromotionID = cdrow.IntValue(PROMOTIONID);
            this.AttributeID = cdrow.IntValue(ATTRIBUTEID);
            this.Name = cdrow.StringValue(NAME);
            this.Values = cdrow.StringValue(VALUES);
            this.Priority = cdrow.IntValue(PRIORITY);
            this.ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            this.ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            // The condition type is built only when the row carries its id column; otherwise
            // ConditionType stays null. This literal must match ConditionType.CONDITIONTYPEID.
            if (cdrow.Contains("ConditionTypeID"))
            {
                this.ConditionType = new ConditionType(cdrow);
            }
            // These fields are read after the type check, so they are filled whether or not a
            // condition type is present.
            this.Code = cdrow.StringValue(CODE);
            this.IsDecimal = cdrow.BoolValue(ISDECIMAL);
            this.DataTypeID = cdrow.IntValue(DATATYPE);
            // The result id is read like any other column and is passed along with the condition.
            this.resultId = cdrow.IntValue(RESULTID);
        }

        /// <summary>
        /// Promotion Condition Identifier
        /// </summary>
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// Promotion Identifier
        /// </summary>
        [DataMember]
        public int PromotionID { get; set; }

        /// <summary>
        /// Specifies the type of the condition
        /// </summary>
        [DataMember]
        public ConditionType ConditionType { get; set; }

        /// <summary>
        /// Specifies the attribute identifier of the condition
        /// </summary>
        [DataMember]
        public int AttributeID { get; set; }

        /// <summary>
        /// Specifies the Name of the field
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Specifies the value of the Field
        /// </summary>
        [DataMember]
        public string Values { get; set; }

        /// <summary>
        /// Specifies the priority of the Field
        /// </summary>
        [DataMember]
        public int Priority { get; set; }

        /// <summary>
        /// ModifiedBy
        /// </summary>
        [DataMember]
        public int ModifiedBy { get; set; }

        /// <summary>
        /// ModifiedUserGroup
        /// </summary>
        [DataMember]
        public int ModifiedUserGroup { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Filled from the "isdecimal" column.
        /// </summary>
        [DataMember]
        public bool IsDecimal { get; set; }

        /// <summary>
        /// Filled from the "datatype" column; the property name differs from the column name.
        /// </summary>
        [DataMember]
        public int DataTypeID { get; set; }

        /// <summary>
        /// Filled from the "resultId" column.
        /// </summary>
        [DataMember]
        public int resultId { get; set; }
    }
}
