/*
 * Static helpers for building output: a lazily loaded report configuration, rounding and
 * two-decimal formatting of numbers, removing or escaping markup, building index tags, mapping
 * group codes to labels, and spotting image file names by extension. The methods do not call one
 * another and can be used in any order. The only shared state is the cached configuration, which
 * every caller in the process sees.
 */
using System;
using System.Linq;
using RenreBex.BO.CMS;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using RenreBex.Common;
using RenreBex.BO.Output;
using RenreBex.DAL.Output;

namespace RenreBex.BLL.Output
{
    public static class Helper
    {
        /// <summary>
        /// Cache behind OutputConfig; null means not loaded yet.
        /// </summary>
        private static RenreBex.BO.RAA.ReportConfig _OutputConfig = null;
        public static RenreBex.BO.RAA.ReportConfig OutputConfig
        {
            // The first read goes to the database through GenerateReport, and later reads return
            // the cached object. Assigning null through the setter makes the next read load it
            // again.
            get
            {
                if (_OutputConfig == null)
                {
                    GenerateReport _BLLOutput = new GenerateReport();
                    _OutputConfig = _BLLOutput.LoadOutputConfigFromDB();
                }
                return _OutputConfig;
            }
            set { _OutputConfig = value; }
        }

        /// <summary>
        /// The value is turned into a string and parsed; if parsing fails, TryParse leaves 0.
        /// Math.Round here rounds midpoints to the even digit.
        /// </summary>
        public static double RoundTo2Decimal(object value)
        {
            if (Utility.IsNotNullObject(value))
            {
                double doubletoconvert = 0;
                Double.TryParse(Utility.ToString(value), out doubletoconvert);               
                if (Utility.IsNotNullObject(doubletoconvert))
                {
                    return Math.Round(doubletoconvert, 2);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Formats with the pattern "0.00", so "3.456" gives "3.46" and "7" gives "7.00"; an
        /// unparsable value stays at 0 after TryParse.
        /// </summary>
        public static string RoundTo2DecimalString(object value)
        {
            if (Utility.IsNotNullObject(value))
            {
                double doubletoconvert = 0;
                Double.TryParse(Utility.ToString(value), out doubletoconvert);
                if (Utility.IsNotNullObject(doubletoconvert))
                {
                    return doubletoconvert.ToString("0.00");
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        public static string ValidateMultilineText(string value)
        {
            if (Utility.IsNotNullString(value))
            {
                // The lazy pattern removes each span from "<" to the nearest ">", so "a<b>c</b>"
                // becomes "ac". Because "." does not match a newline, a tag split across lines is
                // left in place.
                return Regex.Replace(value, @"<.*?>", string.Empty);
            }
            else
            {
                return "";
            }
        }

        public static string ReplaceSpecialCharacters(string value)
        {
            if (Utility.IsNotNullString(value))
            {
               // "&" must be replaced first; otherwise the "&" inside the entities added later
               // would be escaped again, turning "&lt;" into "&#38;lt;".
               return value.Replace("&", "&#38;")
                             .Replace("<", "&lt;")
                                 .Replace(">", "&gt;")
                                     .Replace("\"", "&quot;")
                                         .Replace("Ω", " &#x2126; ")
                                             .Replace("™", "&#x2122;");
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Codes other than the four listed, null included, map to "Category".
        /// </summary>
        public static string GetProductGroupType(string key)
        {
            switch (key)
            {
                case "SUP":
                    return "Supplier";
                case "PRG":
                    return "Product Group";
                case "SDG":
                    return "Sales Discount Group";
                case "PDG":
                    return "Purchase Discount Group";
                default:
                    return "Category";
            }
        }

        /// <summary>
        /// The comma list in "not" sets how many index tags are made, one per entry, all sharing
        /// one GUID from this call. With not "1,3", iref "x" and GUID G, the result is a tag with
        /// name "x" and refid "i_G", then one with name "x_3" and refid "i_G_3". Entries of 1 or
        /// less get no suffix, and empty entries are dropped by the split.
        /// </summary>
        public static string BuildIndex(string text, string not, string iref)
        {
            if (Utility.IsNotNullString(text))
            {
                string strIndex = "";
                string uniqueIndex = Utility.ToString(Guid.NewGuid());
                if (Utility.IsNotNullString(not))
                {
                    string[] arrNot = not.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (Utility.IsNotNullObject(arrNot) && arrNot.Length > 0)
                    {
                        int intIndex = 0;
                        foreach (string item in arrNot)
                        {
                            intIndex = Utility.ToInt(item);
                            if (intIndex > 1)
                            {
                                strIndex += "<i name=\"" + iref + "_" + intIndex + "\" refid=\"i_" + uniqueIndex + "_" + intIndex + "\">" + text + "</i>";
                            }
                            else
                            {
                                strIndex += "<i name=\"" + iref + "\" refid=\"i_" + uniqueIndex + "\">" + text + "</i>";
                            }
                        }
                    }
                }
                else
                {
                    // With no list, exactly one unsuffixed tag is made.
                    strIndex += "<i name=\"" + iref + "\" refid=\"i_" + uniqueIndex + "\">" + text + "</i>";
                }
                return strIndex;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Each character in this string is removed by RemoveSpecialCharacters.
        /// </summary>
        static string strCharToRemove = "~`!@#$%^&*()_-+={[]};:'<>,.?/\"|";
        /// <summary>
        /// text must not be null, because the first Replace call would throw. Each listed character
        /// is removed everywhere it appears, so "a-b.c" becomes "abc".
        /// </summary>
        public static string RemoveSpecialCharacters(string text)
        {
            char[] removeChar = strCharToRemove.ToCharArray();
            if (Utility.IsNotNullObject(removeChar) && removeChar.Length > 0)
            {
                for (int i = 0; i < removeChar.Length; i++)
                {
                    text = text.Replace(Utility.ToString(removeChar[i]), "");
                }
            }
            return text;
        }

        public static bool IsImage(string text)
        {
            if (Utility.IsNotNullString(text))
            {
                // Only the lowercased last seven characters at most are checked, so an extension
                // must fall near the end. "photo.JPEG" is cut to "to.jpeg", which matches ".jpeg",
                // while "x.png.txt" is cut to "png.txt" and does not match.
                if (text.Length > 6)
                {
                    text = text.ToLower().Substring(text.Length - 7, 7);
                }
                else if (text.Length > 5)
                {
                    text = text.ToLower().Substring(text.Length - 6, 6);
                }
                else if (text.Length > 4)
                {
                    text = text.ToLower().Substring(text.Length - 5, 5);
                }
                else
                {
                    text = text.ToLower();
                }

                return (text.Contains(".jpg") || text.Contains(".jpeg") || text.Contains(".png") || text.Contains(".gif") || text.Contains(".bmp") || text.Contains(".tiff") ||
                        text.Contains(".ani") || text.Contains(".cal") || text.Contains(".fax") || text.Contains(".img") || text.Contains(".jbg") || text.Contains(".jbe") ||
                        text.Contains(".mac") || text.Contains(".pbm") || text.Contains(".pcd") || text.Contains(".pcx") || text.Contains(".pct") || text.Contains(".pgm") ||
                        text.Contains(".ppm") || text.Contains(".psd") || text.Contains(".ras") || text.Contains(".tga") || text.Contains(".wmf"));
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Both arguments are ignored, so the result is "$" for every user.
        /// </summary>
        public static string GetCurrencySymbol(int UserID,OutputEntity _entities)
        {
            return "$"; 
        }
    }
}
