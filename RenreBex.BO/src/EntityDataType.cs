/*
 * Maps one row into a data type record with an id, a name and an active flag, reading each value
 * through the column named by its constant.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// EntityDataType
    /// </summary>
    [DataContract]
    public class EntityDataType
    {
        #region Member variables
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string DataTypeName { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        #endregion
        #region Columns
        public const string DATATYPEID = "datatypeid";
        public const string DATATYPE = "datatypename";
        /// <summary>
        /// ISACTIVE reads datatypeisactive, not the plain isactive column that Website reads.
        /// </summary>
        public const string ISACTIVE = "datatypeisactive";
        #endregion
        #region Constructor
        public EntityDataType()
        { }
        public EntityDataType(CDataRow cdRow)
        {
            ID = cdRow.IntValue(DATATYPEID);
            DataTypeName = cdRow.StringValue(DATATYPE);
            IsActive = cdRow.BoolValue(ISACTIVE);
        }
        #endregion
    }
}
