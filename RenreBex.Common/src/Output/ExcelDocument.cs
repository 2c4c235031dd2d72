/*
 * Builds a single-sheet .xlsx through EPPlus. ExcelDocument owns the package and its one
 * worksheet, Cell hands out an ExcelCell wrapper over one range, and each wrapper writes value,
 * number format, font, colors and alignment straight into that range. Nothing reaches a stream
 * until Save writes the whole package.
 */
using System;
using System.Drawing;
using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace RenreBex.Common.Output
{
    /// <summary>
    /// One worksheet written as an .xlsx file through EPPlus. Cells are addressed from 0, row
    /// then column.
    /// </summary>
    public class ExcelDocument
    {
        private readonly ExcelPackage package = new ExcelPackage();
        private readonly ExcelWorksheet sheet;

        public ExcelDocument()
        {
            // The sheet is added once, when the document is built, and every Cell call addresses
            // this same sheet.
            sheet = package.Workbook.Worksheets.Add("Sheet1");
        }

        /// <summary>Kept for callers that set it; an .xlsx file is always Unicode.</summary>
        public int CodePage { get; set; }

        public ExcelCell Cell(int row, int column)
        {
            // EPPlus counts rows and columns from 1, so 0-based (0, 0) becomes A1 and (2, 3)
            // becomes D3.
            return new ExcelCell(sheet.Cells[row + 1, column + 1]);
        }

        public void Save(Stream stream)
        {
            package.SaveAs(stream);
        }
    }

    public class ExcelCell
    {
        private readonly ExcelRange range;

        internal ExcelCell(ExcelRange range)
        {
            this.range = range;
        }

        /// <summary>
        /// Reads and writes the range's value directly, with no conversion, so the cell keeps
        /// whatever object type is stored.
        /// </summary>
        public object Value
        {
            get { return range.Value; }
            set { range.Value = value; }
        }

        public string Format
        {
            get { return range.Style.Numberformat.Format; }
            set { range.Style.Numberformat.Format = value; }
        }

        public Font Font
        {
            set
            {
                range.Style.Font.SetFromFont(value);
            }
        }

        public ExcelColor ForeColor
        {
            set { range.Style.Font.Color.SetColor(value.Color); }
        }

        public ExcelColor BackColor
        {
            set
            {
                // The background color belongs to the fill pattern, so the pattern is set to Solid
                // before the color is applied.
                range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                range.Style.Fill.BackgroundColor.SetColor(value.Color);
            }
        }

        /// <summary>A horizontal alignment enum numbered General, Left, Centered, Right, Filled.</summary>
        public Enum Alignment
        {
            set
            {
                ExcelHorizontalAlignment[] map = { ExcelHorizontalAlignment.General, ExcelHorizontalAlignment.Left, ExcelHorizontalAlignment.Center, ExcelHorizontalAlignment.Right, ExcelHorizontalAlignment.Fill };
                // The enum's numeric value indexes the table: 2 (Centered) gives Center, and a
                // value outside 0 to 4 throws IndexOutOfRangeException.
                range.Style.HorizontalAlignment = map[Convert.ToInt32(value)];
            }
        }
    }

    public sealed class ExcelColor
    {
        /// <summary>
        /// Only these two colors exist, because the constructor is private.
        /// </summary>
        public static readonly ExcelColor White = new ExcelColor(System.Drawing.Color.White);
        public static readonly ExcelColor Gray = new ExcelColor(System.Drawing.Color.Gray);

        private ExcelColor(Color color)
        {
            Color = color;
        }

        public Color Color { get; private set; }
    }
}
