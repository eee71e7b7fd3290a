// Stand-in for Microsoft.Office.Interop.Excel, which needs Excel itself: the members that
// ExportBridgeData.cs calls, working on real .xlsx files through ClosedXML. As in Excel, text put
// into a cell that reads as a number, a date or TRUE/FALSE is stored typed, and Value2 gives back
// a double, a date serial, a bool, a string or null.
using System;
using System.Collections.Generic;
using System.Globalization;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
        xlShared = 2,
        xlExclusive = 3
    }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>
        /// Closes every open workbook without saving, whereas Excel asks about unsaved changes
        /// unless alerts are off.
        /// </summary>
        public void Quit()
        {
            Workbooks.CloseAll();
        }
    }

    public class Workbooks
    {
        private readonly List<Workbook> open = new List<Workbook>();

        /// <summary>
        /// IgnoreReadOnlyRecommended and Editable are ignored here, while Excel applies them when
        /// opening.
        /// </summary>
        public Workbook Open(string Filename, bool IgnoreReadOnlyRecommended = false, bool Editable = false)
        {
            return Track(new Workbook(new XLWorkbook(Filename), Filename));
        }

        /// <summary>
        /// Template is ignored here, while Excel builds the new workbook from it when one is given.
        /// </summary>
        public Workbook Add(object Template = null)
        {
            var book = new XLWorkbook();
            book.AddWorksheet("Sheet1");
            return Track(new Workbook(book, null));
        }

        internal void CloseAll()
        {
            foreach (var workbook in open.ToArray())
                workbook.Close(false);
        }

        private Workbook Track(Workbook workbook)
        {
            open.Add(workbook);
            workbook.Closed += () => open.Remove(workbook);
            return workbook;
        }
    }

    public class Workbook
    {
        private readonly XLWorkbook book;
        private string path;
        internal event Action Closed;

        internal Workbook(XLWorkbook book, string path)
        {
            this.book = book;
            this.path = path;
            Worksheets = new Sheets(book);
        }

        public Sheets Worksheets { get; }

        public Sheets Sheets => Worksheets;

        /// <summary>
        /// Only Filename is used; FileFormat, Password, AccessMode and the rest are ignored, unlike
        /// Excel, which applies them.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local)
        {
            path = Convert.ToString(Filename);
            book.SaveAs(path);
        }

        /// <summary>
        /// The stub saves only when SaveChanges is true and the book has a path, and ignores
        /// Filename. Excel asks the user when SaveChanges is omitted, whereas here an omitted value
        /// discards changes.
        /// </summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (SaveChanges is bool save && save && path != null)
                book.Save();
            book.Dispose();
            Closed?.Invoke();
        }
    }

    public class Sheets
    {
        private readonly XLWorkbook book;

        internal Sheets(XLWorkbook book)
        {
            this.book = book;
        }

        [System.Runtime.CompilerServices.IndexerName("Sheet")]
        public Worksheet this[int index] => get_Item(index);

        public Worksheet get_Item(int index)
        {
            return new Worksheet(book.Worksheet(index));
        }

        /// <summary>Excel puts a new sheet before the active one, the first sheet of a new workbook.</summary>
        public Worksheet Add()
        {
            int number = book.Worksheets.Count + 1;
            while (book.Worksheets.Contains("Sheet" + number))
                number++;
            // The new sheet always goes to position 1, whatever sheet is active.
            return new Worksheet(book.Worksheets.Add("Sheet" + number, 1));
        }
    }

    public class Worksheet
    {
        private readonly IXLWorksheet sheet;

        internal Worksheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public string Name
        {
            get { return sheet.Name; }
            set { sheet.Name = value; }
        }

        public Range Cells => new Range(sheet, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber);

        public Range Columns => Cells.Columns;

        public Range UsedRange
        {
            get
            {
                var used = sheet.RangeUsed();
                if (used == null)
                    return new Range(sheet, 1, 1, 1, 1);
                return new Range(sheet, used.FirstRow().RowNumber(), used.FirstColumn().ColumnNumber(),
                    used.LastRow().RowNumber(), used.LastColumn().ColumnNumber());
            }
        }
    }

    public class Range
    {
        private enum CountOf { Cells, Rows, Columns }

        private readonly IXLWorksheet sheet;
        private readonly int firstRow, firstColumn, lastRow, lastColumn;
        private readonly CountOf countOf;

        internal Range(IXLWorksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
            : this(sheet, firstRow, firstColumn, lastRow, lastColumn, CountOf.Cells)
        {
        }

        private Range(IXLWorksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn, CountOf countOf)
        {
            this.sheet = sheet;
            this.firstRow = firstRow;
            this.firstColumn = firstColumn;
            this.lastRow = lastRow;
            this.lastColumn = lastColumn;
            this.countOf = countOf;
        }

        /// <summary>The cell at a 1-based row and column of this range; setting it sets that cell's value.</summary>
        public object this[int row, int column]
        {
            get { return Cell(row, column); }
            set { Cell(row, column).Value2 = value; }
        }

        public Range Rows => new Range(sheet, firstRow, firstColumn, lastRow, lastColumn, CountOf.Rows);

        public Range Columns => new Range(sheet, firstRow, firstColumn, lastRow, lastColumn, CountOf.Columns);

        public int Count
        {
            get
            {
                int rows = lastRow - firstRow + 1, columns = lastColumn - firstColumn + 1;
                return countOf == CountOf.Rows ? rows : countOf == CountOf.Columns ? columns : rows * columns;
            }
        }

        public dynamic Value2
        {
            get
            {
                XLCellValue value = sheet.Cell(firstRow, firstColumn).Value;
                if (value.IsBlank)
                    return null;
                if (value.IsBoolean)
                    return value.GetBoolean();
                if (value.IsText)
                    return value.GetText();
                // Error cells come back as text here, whereas Excel's Value2 gives an integer
                // error code.
                if (value.IsError)
                    return value.ToString();
                return value.GetUnifiedNumber();
            }
            set
            {
                var cell = sheet.Cell(firstRow, firstColumn);
                if (value is string text)
                    SetText(cell, text);
                else
                    cell.Value = XLCellValue.FromObject(value, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>Fits the width of this range's columns to the cells in use.</summary>
        public void AutoFit()
        {
            var used = sheet.RangeUsed();
            if (used == null)
                return;
            int toRow = Math.Min(lastRow, used.LastRow().RowNumber()), toColumn = Math.Min(lastColumn, used.LastColumn().ColumnNumber());
            if (toRow >= firstRow && toColumn >= firstColumn)
                sheet.Columns(firstColumn, toColumn).AdjustToContents(firstRow, toRow);
        }

        private Range Cell(int row, int column)
        {
            int r = firstRow + row - 1, c = firstColumn + column - 1;
            return new Range(sheet, r, c, r, c);
        }

        private static void SetText(IXLCell cell, string text)
        {
            var culture = CultureInfo.CurrentCulture;
            if (double.TryParse(text, NumberStyles.Float, culture, out double number))
                cell.Value = number;
            else if (bool.TryParse(text, out bool flag))
                cell.Value = flag;
            else if (DateTime.TryParse(text, culture, DateTimeStyles.None, out DateTime date))
                cell.Value = date;
            else
                cell.Value = text;
        }
    }
}
