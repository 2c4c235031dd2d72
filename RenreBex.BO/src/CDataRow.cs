/*
 * Wraps one DataRow so that callers can read columns by name. Every typed getter goes through
 * Value, which returns null when the row, the name or the column is missing. The result is then
 * converted by a Utility helper, or parsed for dates and Guids.
 */
using System;
using System.Data;
using RenreBex.Common;

namespace RenreBex.BO
{
    /// <summary>
    /// Typed, case-insensitive reads of one DataRow for the BO constructors. A column that the
    /// row lacks, or a NULL cell, reads as the type's empty value (null for dates).
    /// </summary>
    public class CDataRow
    {
        private readonly DataRow row;

        public CDataRow(DataRow row)
        {
            this.row = row;
        }

        public bool Contains(string column)
        {
            // A null row or null column name gives false here, so Value never indexes a missing
            // column.
            return row != null && column != null && row.Table.Columns.Contains(column);
        }

        private object Value(string column)
        {
            return Contains(column) ? row[column] : null;
        }

        public string StringValue(string column)
        {
            return Utility.ToString(Value(column));
        }

        public int IntValue(string column)
        {
            return Utility.ToInt(Value(column));
        }

        public bool BoolValue(string column)
        {
            return Utility.ToBool(Value(column));
        }

        public decimal DecimalValue(string column)
        {
            return Utility.ToDecimal(Value(column));
        }

        public DateTime? DateTimeValue(string column)
        {
            object value = Value(column);
            // Values that Utility.IsNotNullObject rejects return null before any parsing.
            if (!Utility.IsNotNullObject(value)) return null;
            if (value is DateTime) return (DateTime)value;
            DateTime result;
            // A non-DateTime cell is parsed from its text, and unparsable text gives null instead
            // of throwing.
            return DateTime.TryParse(Convert.ToString(value), out result) ? result : (DateTime?)null;
        }

        public Guid GuIDValue(string column)
        {
            object value = Value(column);
            if (value is Guid) return (Guid)value;
            Guid result;
            // A missing column or unparsable text yields Guid.Empty.
            return Guid.TryParse(Utility.ToString(value), out result) ? result : Guid.Empty;
        }
    }
}
