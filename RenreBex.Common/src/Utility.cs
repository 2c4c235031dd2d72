using System;
using System.Collections.Generic;
using System.Data;
using System.Net;

namespace RenreBex.Common
{
    /// <summary>
    /// Conversions and checks that every layer uses on DataSets, cells and strings. The To*
    /// conversions give the type's empty value for null, DBNull or text that does not parse.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// The attribute type ids that the layout designer treats apart (core.attributetype).
        /// </summary>
        public enum LayoutTypeId
        {
            Boolean = 4,
            Image = 5
        }

        public static bool ValidateDataSet(DataSet ds)
        {
            return ValidateDataSet(ds, 0);
        }

        /// <summary>True when the DataSet holds table <paramref name="table"/> with at least one row.</summary>
        public static bool ValidateDataSet(DataSet ds, int table)
        {
            return ds != null && ds.Tables.Count > table && ValidateDataTable(ds.Tables[table]);
        }

        public static bool ValidateDataTable(DataTable dt)
        {
            return dt != null && dt.Rows.Count > 0;
        }

        public static bool IsNotNullObject(object value)
        {
            return value != null && value != DBNull.Value;
        }

        public static bool IsNotNullString(string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        public static bool IsNotNullNumber(long value)
        {
            return value > 0;
        }

        public static int ToInt(object value)
        {
            if (!IsNotNullObject(value)) return 0;
            if (value is bool) return (bool)value ? 1 : 0;
            int result;
            if (int.TryParse(Convert.ToString(value).Trim(), out result)) return result;
            decimal dec;
            return decimal.TryParse(Convert.ToString(value).Trim(), out dec) && dec >= int.MinValue && dec <= int.MaxValue ? (int)dec : 0;
        }

        /// <summary>
        /// The text of a value; for a DataSet (a status toggle's answer) the text of its first cell.
        /// </summary>
        public static string ToString(object value)
        {
            DataSet ds = value as DataSet;
            if (ds != null)
                return ValidateDataSet(ds) ? ToString(ds.Tables[0].Rows[0][0]) : string.Empty;
            return IsNotNullObject(value) ? Convert.ToString(value) : string.Empty;
        }

        public static bool ToBool(object value)
        {
            if (!IsNotNullObject(value)) return false;
            if (value is bool) return (bool)value;
            string text = Convert.ToString(value).Trim();
            bool result;
            if (bool.TryParse(text, out result)) return result;
            return ToInt(text) != 0;
        }

        public static decimal ToDecimal(object value)
        {
            if (!IsNotNullObject(value)) return 0;
            decimal result;
            return decimal.TryParse(Convert.ToString(value).Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public static string WebHtmlEncode(string value)
        {
            return WebUtility.HtmlEncode(value);
        }

        public static string WebHtmlDecode(string value)
        {
            return WebUtility.HtmlDecode(value);
        }

        /// <summary>Escapes the five XML characters so a value can go inside an XML element.</summary>
        public static string HtmlEncoderReplace(string value)
        {
            if (value == null) return string.Empty;
            return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }

        /// <summary>A one-column table (ID) of the values <paramref name="selector"/> picks from the items.</summary>
        public static DataTable GenerateSingleColumnDataTable<T>(IEnumerable<T> items, Func<T, int> selector)
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            if (items != null)
                foreach (T item in items) table.Rows.Add(selector(item));
            return table;
        }
    }
}
