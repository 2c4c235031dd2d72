using System;
using System.Runtime.Serialization;

namespace RenreBex.BO.Promotion
{
    /// <summary>
    /// This describes the Action Type object properties.
    /// </summary>
    [DataContract]
    public class ActionType
    {
        /// <summary>
        /// Column names read by the row constructor; the id column name is also the one Action
        /// checks for before building this object.
        /// </summary>
        public const string ACTIONTYPEID = "ActionTypeID";
        public const string NAME = "ActionTypeName";

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionType"/> class.
        /// </summary>
        public ActionType()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionType"/> class.
        /// </summary>
        /// <param name="cdrow">The cdrow.</param>
        public ActionType(CDataRow cdrow)
        {
            // Filled from the same row as the action, so the type columns sit next to the action
            // columns in that query.
            this.ID = cdrow.IntValue(ACTIONTYPEID);
            this.Name = cdrow.StringValue(NAME);
        }

        /// <summary>
        /// Specifies the ID of the action type
        /// </summary>
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// Specifies the name of the action type
        /// </summary>
        [DataMember]
        public string Name { get; set; }
    }
}
