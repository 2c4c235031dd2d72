/*
 * Defines the data contracts for a grid filter request. GridFilters wraps one Filter, which
 * carries a list of Row conditions and a list of Column conditions, plus a permission string, a
 * module ID and an inactive-record setting. Row and Column have the same members: each pairs an
 * ID, a data type, a formula and values with a separate condition for string, numeric, Boolean and
 * date data, along with a LogicalConjection value.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

#endregion

namespace RenreBex.BO
{
    [DataContract]
    public class Column
    {

        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public DataType DataType { get; set; }

        [DataMember]
        public string Formula { get; set; }

        [DataMember]
        public IList<String> Value { get; set; }

        /// <summary>
        /// Range has no DataMember attribute, so DataContractSerializer leaves it out. It is null
        /// on the receiving side unless code there sets it.
        /// </summary>
        public double[] Range { get; set; }

        [DataMember]
        public StringCondition StringCondition { get; set; }

        [DataMember]
        public NumericCondition NumericCondition { get; set; }

        [DataMember]
        public BooleanCondition BooleanCondition { get; set; }

        [DataMember]
        public LogicalConjection LogicalConjection { get; set; }

        [DataMember]
        public DateCondition DateCondition { get; set; }
    }

    [DataContract]
    public class Filter
    {
        [DataMember]
        public IList<Row> Rows { get; set; }

        [DataMember]
        public IList<Column> Columns { get; set; }

        [DataMember]
        public string PermissionCHMOD { get; set; }

        [DataMember]
        public int ModuleID { get; set; }

        /// <summary>
        /// IncludeInActive is an int rather than a Boolean, so callers pass a numeric flag.
        /// </summary>
        [DataMember]
        public int IncludeInActive { get; set; }
    }

    [DataContract]
    public class GridFilters
    {
        [DataMember]
        public Filter Filter { get; set; }
    }

    [DataContract]
    public class Row
    {

        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public DataType DataType { get; set; }

        [DataMember]
        public string Formula { get; set; }

        [DataMember]
        public IList<String> Value { get; set; }

        /// <summary>
        /// As in Column, Range carries no DataMember and is not serialized.
        /// </summary>
        public double[] Range { get; set; }

        [DataMember]
        public StringCondition StringCondition { get; set; }

        [DataMember]
        public NumericCondition NumericCondition { get; set; }

        [DataMember]
        public BooleanCondition BooleanCondition { get; set; }

        [DataMember]
        public LogicalConjection LogicalConjection { get; set; }

        [DataMember]
        public DateCondition DateCondition { get; set; }
    }
}
