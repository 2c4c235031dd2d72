/*
 * Static helpers: a report configuration cached after its first database load, rounding of loosely
 * typed values to two decimals, and string routines. The string routines strip tags, escape markup
 * characters, delete punctuation, test a name's ending for image extensions and guard replacement
 * against an empty search string. Only the cached configuration is shared state; every other
 * method works on its arguments alone.
 */
using RenreBex.Common;
using System;
using System.Text.RegularExpressions;
using RenreBex.BO.RAA;

namespace RenreBex.ReportingAndAnalytics.BLL
{
    public static class Helper
    {
        /// <summary>
        /// Shared by all callers in the process; null means the next read of ReportConfig loads it
        /// from the database.
        /// </summary>
        private static ReportConfig _ReportConfig = null;
        public static ReportConfig ReportConfig
        {
            // Loads through Designer.LoadReportConfigFromDB on first read and returns the same
            // instance afterwards; if that load yields null, each later read tries the database
            // again.
            get
            {
                if (_ReportConfig == null)
                    _ReportConfig = new Designer().LoadReportConfigFromDB();
                return _ReportConfig;
            }
            // Assigning null forces a reload on the next read.
            set
            {
                _ReportConfig = value;
            }
        }

        #region Numeric

        /// <summary>
        /// 3.14159 and "3.14159" both give 3.14; text that fails to parse leaves iValue at 0.
        /// Math.Round without a mode rounds midpoints to the even digit.
        /// </summary>
        public static double RoundTo2Decimal(object value)
        {
            if (Utility.IsNotNullObject(value))
            {
                double iValue = 0;
                double.TryParse(Utility.ToString(value), out iValue);

                if (Utility.IsNotNullObject(iValue))
                    return Math.Round(iValue, 2);
                else
                    return 0;
            }
            else
                return 0;
        }

        /// <summary>
        /// The "0.00" format always shows two decimals, so 5 gives "5.00"; the decimal separator
        /// follows the current culture.
        /// </summary>
        public static string RoundTo2DecimalString(object value)
        {
            if (Utility.IsNotNullObject(value))
            {
                double iValue = 0;
                double.TryParse(Utility.ToString(value), out iValue);

                if (Utility.IsNotNullObject(iValue))
                    return iValue.ToString("0.00");
                else
                    return "";
            }
            else
                return "";
        }

        #endregion

        #region Text

        /// <summary>
        /// Deletes each run from "&lt;" to the nearest following "&gt;", so "a&lt;b&gt;c&lt;/b&gt;"
        /// gives "ac"; because "." does not match a newline, a tag split across lines stays.
        /// </summary>
        public static string ValidateMultilineText(string value)
        {
            if (Utility.IsNotNullString(value))
                return Regex.Replace(value, "<.*?>", string.Empty);
            else
                return "";
        }

        public static string ReplaceSpecialCharacters(string value)
        {
            // "&" is escaped first so the ampersands of the entities inserted after it are not
            // escaped a second time.
            if (Utility.IsNotNullString(value))
                return value.Replace("&", "&#38;")
                              .Replace("<", "&lt;")
                              .Replace(">", "&gt;")
                              .Replace("\"", "&quot;")
                              .Replace("Ω", " &#x2126; ")
                              .Replace("™", "&#x2122;");
            else
                return "";
        }

        private static string strCharToRemove = "~`!@#$%^&*()_-+={[]};:'<>,.?/\"|";
        /// <summary>
        /// text must not be null, since Replace is called on it directly; "a-b.c!" becomes "abc".
        /// </summary>
        public static string RemoveSpecialCharacters(string text)
        {
            char[] listCharToRemove = strCharToRemove.ToCharArray();

            if (Utility.IsNotNullObject(listCharToRemove) && listCharToRemove.Length > 0)
            {
                for (int i = 0; i < listCharToRemove.Length; i++)
                    text = text.Replace(Utility.ToString(listCharToRemove[i]), "");
            }

            return text;
        }

        public static bool IsImage(string text)
        {
            if (Utility.IsNotNullString(text))
            {
                // Only the lowercased last five to seven characters are searched, so "Photo.JPEG"
                // is cut to "to.jpeg" and matches ".jpeg".
                if (text.Length > 6)
                    text = text.ToLower().Substring(text.Length - 7, 7);
                else if (text.Length > 5)
                    text = text.ToLower().Substring(text.Length - 6, 6);
                else if (text.Length > 4)
                    text = text.ToLower().Substring(text.Length - 5, 5);
                else
                    text = text.ToLower();

                return text.Contains(".jpg") || text.Contains(".jpeg") || text.Contains(".png") || text.Contains(".gif") || text.Contains(".bmp") || text.Contains(".tiff") ||
                    text.Contains(".ani") || text.Contains(".cal") || text.Contains(".fax") || text.Contains(".img") || text.Contains(".jbg") || text.Contains(".jbe") ||
                    text.Contains(".mac") || text.Contains(".pbm") || text.Contains(".pcd") || text.Contains(".pcx") || text.Contains(".pct") || text.Contains(".pgm") ||
                    text.Contains(".ppm") || text.Contains(".psd") || text.Contains(".ras") || text.Contains(".tga") || text.Contains(".wmf");
            }
            else
                return false;
        }

        /// <summary>
        /// string.Replace throws on an empty search string, so a null or "" from returns text
        /// unchanged.
        /// </summary>
        public static string ReplaceNonEmpty(string text, string from, string to)
        {
            if (from != null && from.Length > 0)
                return text.Replace(from, to);
            else
                return text;
        }

        #endregion
    }
}
