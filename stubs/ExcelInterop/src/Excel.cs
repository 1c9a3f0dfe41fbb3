// Stand-in for the Excel automation assembly (Excel is a host program that this machine lacks).
// It keeps the cells that the code writes and saves each workbook to its file as plain text: every
// sheet as a line "[name]" followed by its rows, cells separated by tabs (a cell holding a tab, a
// line break or a quote is quoted). Workbooks.Open reads such a file back; a text file without the
// "[name]" line opens as one sheet named after the file, as Excel does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform { xlWindows = 2 }

    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public interface _Workbook
    {
        Sheets Sheets { get; }
        void Save();
        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local);
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public interface Workbook : _Workbook { }

    public interface _Worksheet
    {
        string Name { get; set; }
        Range Cells { get; }
        Range UsedRange { get; }
        Range get_Range(object Cell1, object Cell2);
    }

    public class Application
    {
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>
        /// Always the first sheet of the last added or opened workbook, while in Excel it is the
        /// selected sheet.
        /// </summary>
        public object ActiveSheet
        {
            get { return Workbooks.Active == null ? null : Workbooks.Active.Sheets[1]; }
        }

        /// <summary>
        /// Only drops the active workbook, without closing or saving anything, while Excel ends its
        /// own process.
        /// </summary>
        public void Quit()
        {
            Workbooks.Active = null;
        }
    }

    public class Workbooks
    {
        internal WorkbookClass Active;

        /// <summary>
        /// Template is ignored and the workbook always holds the single sheet Sheet1, while Excel
        /// follows the template or its set number of sheets for a new workbook.
        /// </summary>
        public Workbook Add(object Template)
        {
            Active = new WorkbookClass(null);
            Active.Sheets.Add("Sheet1");
            return Active;
        }

        /// <summary>
        /// Only Filename is used, whatever the file's format; Excel honours ReadOnly, Password,
        /// Delimiter and the other arguments.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            WorkbookClass book = new WorkbookClass(Path.GetFullPath(Filename));
            Worksheet sheet = null;
            int row = 0;
            foreach (List<string> cells in ReadRows(File.ReadAllText(Filename)))
            {
                if (cells.Count == 1 && cells[0].StartsWith("[") && cells[0].EndsWith("]"))
                {
                    sheet = book.Sheets.Add(cells[0].Substring(1, cells[0].Length - 2));
                    row = 0;
                    continue;
                }
                if (sheet == null)
                    sheet = book.Sheets.Add(Path.GetFileNameWithoutExtension(Filename));
                row++;
                for (int col = 0; col < cells.Count; col++)
                    sheet.Set(row, col + 1, cells[col]);
            }
            if (sheet == null)
                book.Sheets.Add(Path.GetFileNameWithoutExtension(Filename));
            return Active = book;
        }

        // Rows of tab-separated cells; a cell starting with a quote runs to its closing quote.
        private static IEnumerable<List<string>> ReadRows(string text)
        {
            List<string> row = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"')
                        cell.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                        cell.Append(text[++i]);
                    else
                        quoted = false;
                }
                else if (c == '"' && cell.Length == 0)
                    quoted = true;
                else if (c == '\t' || c == '\n')
                {
                    row.Add(cell.ToString());
                    cell.Clear();
                    if (c == '\n')
                    {
                        yield return row;
                        row = new List<string>();
                    }
                }
                else if (c != '\r')
                    cell.Append(c);
            }
            if (cell.Length > 0 || row.Count > 0)
            {
                row.Add(cell.ToString());
                yield return row;
            }
        }
    }

    public class WorkbookClass : Workbook
    {
        private string path;

        internal WorkbookClass(string path)
        {
            this.path = path;
        }

        public Sheets Sheets { get; } = new Sheets();

        public void Save()
        {
            if (path == null)
                throw new COMException("The workbook has no file yet: use SaveAs.");
            using (StreamWriter writer = new StreamWriter(path, false))
            {
                foreach (Worksheet sheet in Sheets)
                {
                    writer.WriteLine("[" + sheet.Name + "]");
                    sheet.Write(writer);
                }
            }
        }

        /// <summary>
        /// Every argument but Filename is ignored, while Excel writes the FileFormat asked for and
        /// sets any passwords.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local)
        {
            path = Path.GetFullPath((string)Filename);
            Save();
        }

        /// <summary>
        /// The workbook stays active and usable after Close, while Excel removes a closed workbook
        /// from Workbooks.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                if (Filename is string)
                    path = Path.GetFullPath((string)Filename);
                Save();
            }
        }
    }

    public class Sheets : IEnumerable<Worksheet>
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        // A sheet by its name or by its position counted from 1.
        public object this[object Index]
        {
            get
            {
                Worksheet sheet = Index is int
                    ? sheets.ElementAtOrDefault((int)Index - 1)
                    : sheets.FirstOrDefault(s => string.Equals(s.Name, Index as string, StringComparison.OrdinalIgnoreCase));
                if (sheet == null)
                    throw new COMException("Invalid index.", unchecked((int)0x8002000B));
                return sheet;
            }
        }

        internal Worksheet Add(string name)
        {
            Worksheet sheet = new Worksheet(name);
            sheets.Add(sheet);
            return sheet;
        }

        public IEnumerator<Worksheet> GetEnumerator()
        {
            return sheets.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Worksheet : _Worksheet
    {
        private readonly SortedDictionary<int, SortedDictionary<int, object>> rows = new SortedDictionary<int, SortedDictionary<int, object>>();

        internal Worksheet(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Any name is taken, even a duplicate, one with brackets or one over 31 characters, all of
        /// which Excel rejects.
        /// </summary>
        public string Name { get; set; }

        public Range Cells
        {
            get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); }
        }

        // From the first to the last row and column holding a value; cell A1 on an empty sheet.
        public Range UsedRange
        {
            get
            {
                if (rows.Count == 0)
                    return new Range(this, 1, 1, 1, 1);
                int firstCol = rows.Values.Min(r => r.Keys.First()), lastCol = rows.Values.Max(r => r.Keys.Last());
                return new Range(this, rows.Keys.First(), firstCol, rows.Keys.Last() - rows.Keys.First() + 1, lastCol - firstCol + 1);
            }
        }

        // Two cell names such as "A1" and "H1" give the rectangle between them.
        public Range get_Range(object Cell1, object Cell2)
        {
            int r1, c1, r2, c2;
            // Cell1 must be a single cell name: an address such as "A1:H1" throws here, while
            // Excel accepts it.
            ParseCell((string)Cell1, out r1, out c1);
            ParseCell(Cell2 is string ? (string)Cell2 : (string)Cell1, out r2, out c2);
            return new Range(this, Math.Min(r1, r2), Math.Min(c1, c2), Math.Abs(r2 - r1) + 1, Math.Abs(c2 - c1) + 1);
        }

        private static void ParseCell(string name, out int row, out int col)
        {
            int i = 0;
            col = 0;
            for (; i < name.Length && char.IsLetter(name[i]); i++)
                col = col * 26 + char.ToUpperInvariant(name[i]) - 'A' + 1;
            row = int.Parse(name.Substring(i));
        }

        internal object Get(int row, int col)
        {
            SortedDictionary<int, object> cells;
            object value;
            return rows.TryGetValue(row, out cells) && cells.TryGetValue(col, out value) ? value : null;
        }

        internal void Set(int row, int col, object value)
        {
            SortedDictionary<int, object> cells;
            if (!rows.TryGetValue(row, out cells))
                rows[row] = cells = new SortedDictionary<int, object>();
            if (value is Range)
                value = ((Range)value).Value;
            if (value == null || value as string == "")
                cells.Remove(col);
            else
                cells[col] = value;
            if (cells.Count == 0)
                rows.Remove(row);
        }

        // Rows from 1 to the last used one, each up to its last used cell.
        internal void Write(TextWriter writer)
        {
            for (int row = 1; rows.Count > 0 && row <= rows.Keys.Last(); row++)
            {
                SortedDictionary<int, object> cells;
                int last = rows.TryGetValue(row, out cells) && cells.Count > 0 ? cells.Keys.Last() : 0;
                writer.WriteLine(string.Join("\t", Enumerable.Range(1, last).Select(col => Quote(Get(row, col)))));
            }
        }

        private static string Quote(object value)
        {
            string text = value == null ? "" : value.ToString();
            return text.IndexOfAny(new[] { '\t', '\n', '\r', '"' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
        }
    }

    public class Range
    {
        private enum Unit { Cells, Rows, Columns }

        private readonly Worksheet sheet;
        private readonly int row, col, rowCount, colCount;
        private readonly Unit unit;

        internal Range(Worksheet sheet, int row, int col, int rowCount, int colCount)
            : this(sheet, row, col, rowCount, colCount, Unit.Cells)
        {
        }

        private Range(Worksheet sheet, int row, int col, int rowCount, int colCount, Unit unit)
        {
            this.sheet = sheet;
            this.row = row;
            this.col = col;
            this.rowCount = rowCount;
            this.colCount = colCount;
            this.unit = unit;
        }

        // The cell at a position counted from 1 inside this range; setting it sets the cell's value.
        public object this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(sheet, row + Convert.ToInt32(RowIndex) - 1, col + Convert.ToInt32(ColumnIndex) - 1, 1, 1); }
            set { sheet.Set(row + Convert.ToInt32(RowIndex) - 1, col + Convert.ToInt32(ColumnIndex) - 1, value); }
        }

        /// <summary>
        /// Each Range object has its own Font, so Bold never reaches the sheet or the file, while
        /// Excel formats the cells.
        /// </summary>
        public Font Font { get; } = new Font();

        public Range Rows
        {
            get { return new Range(sheet, row, col, rowCount, colCount, Unit.Rows); }
        }

        public Range Columns
        {
            get { return new Range(sheet, row, col, rowCount, colCount, Unit.Columns); }
        }

        public int Count
        {
            get { return unit == Unit.Rows ? rowCount : unit == Unit.Columns ? colCount : rowCount * colCount; }
        }

        // The value of the first cell.
        internal object Value
        {
            get { return sheet.Get(row, col); }
        }

        // Plain text has no column widths or row heights to fit.
        public object AutoFit()
        {
            return true;
        }

        // An array fills the cells of the range row by row; any other value goes into every cell.
        public void set_Value(object RangeValueDataType, object value)
        {
            // A one-dimensional array runs on row after row, and cells past its end are cleared;
            // Excel repeats such an array in each row and shows #N/A past its end. A
            // two-dimensional array throws here at GetValue.
            Array values = value as Array;
            for (int r = 0; r < rowCount; r++)
                for (int c = 0; c < colCount; c++)
                {
                    int i = r * colCount + c;
                    sheet.Set(row + r, col + c, values == null ? value : i < values.Length ? values.GetValue(i) : null);
                }
        }

        public override string ToString()
        {
            object value = Value;
            return value == null ? "" : value.ToString();
        }
    }

    public class Font
    {
        public object Bold { get; set; }
    }
}
