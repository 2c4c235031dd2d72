/*
 * Describes one table column for serialization: its schema, table, position, data type and
 * nullability. For a keyed column it also holds the constraint type and the referenced schema,
 * table and column. Position is held as text, not a number.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.RAA
{
    [DataContract]
    public class DSColumn
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string TableSchema { get; set; }

        [DataMember]
        public string TableName { get; set; }

        [DataMember]
        public string Position { get; set; }

        [DataMember]
        public bool IsNullable { get; set; }

        [DataMember]
        public string DataType { get; set; }

        [DataMember]
        public string ConstraintType { get; set; }

        [DataMember]
        public string RefrenceSchema { get; set; }

        [DataMember]
        public string RefrenceTable { get; set; }

        [DataMember]
        public string RefrenceColumn { get; set; }


    }
}
