// Stands in for Microsoft.Office.Interop.Excel, the Office primary interop assembly that drives Excel through COM
// (it needs Windows and an installed Excel). It has only the members that 006_WebiDEAL's ClsDataSetToExcel calls,
// under the same names, and does their work on the .xlsx file with the EPPlus package: open a workbook, read and
// write cells, save it under another name, close it. There is no Excel process and no window (Hwnd is 0).
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using OfficeOpenXml;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }

    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }

    /// <summary>The Excel application: here only the holder of the open workbooks.</summary>
    public class ApplicationClass
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks { get { return workbooks; } }

        public ApplicationClass Application { get { return this; } }

        /// <summary>No main window exists.</summary>
        public int Hwnd { get { return 0; } }
    }

    public class Workbooks
    {
        /// <summary>Opens an .xlsx file; the other arguments of Excel's Open do not apply to a file read.</summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null,
            object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            FileInfo file = new FileInfo(Workbook.LocalPath(Filename));
            if (!file.Exists)
                throw new COMException("'" + Filename + "' could not be found.");
            return new Workbook(new ExcelPackage(file), file.FullName);
        }
    }

    public class Workbook
    {
        private readonly ExcelPackage package;
        private string fullName;

        internal Workbook(ExcelPackage package, string fullName)
        {
            this.package = package;
            this.fullName = fullName;
            Sheets = new Sheets(package.Workbook);
        }

        /// <summary>Paths in the calling code are written with '\'.</summary>
        internal static string LocalPath(string path)
        {
            return path.Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }

        /// <summary>The folder of the workbook's file.</summary>
        public string Path { get { return System.IO.Path.GetDirectoryName(fullName); } }

        public Sheets Sheets { get; private set; }

        /// <summary>Writes the workbook to Filename, which becomes its file, as Excel's SaveAs does.</summary>
        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange,
            object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            FileInfo file = new FileInfo(LocalPath(Convert.ToString(Filename)));
            package.SaveAs(file);
            fullName = file.FullName;
        }

        /// <summary>Closes the workbook, saving it first when SaveChanges is true.</summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
                package.Save();
            package.Dispose();
        }
    }

    public class Sheets
    {
        private readonly ExcelWorkbook workbook;

        internal Sheets(ExcelWorkbook workbook) { this.workbook = workbook; }

        /// <summary>A sheet by its name or by its 1-based position.</summary>
        public object this[object Index]
        {
            get
            {
                ExcelWorksheet ws = Index is string ? workbook.Worksheets[(string)Index] : workbook.Worksheets[Convert.ToInt32(Index)];
                if (ws == null)
                    throw new COMException("Invalid index.");
                return new Worksheet(ws);
            }
        }
    }

    public class Worksheet
    {
        private readonly ExcelWorksheet ws;

        internal Worksheet(ExcelWorksheet ws) { this.ws = ws; }

        /// <summary>The range at an address such as "A2", or the block between two addresses.</summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            string address = Convert.ToString(Cell1);
            if (Cell2 != null && Cell2 != Type.Missing)
                address += ":" + Convert.ToString(Cell2);
            return new Range(ws.Cells[address]);
        }

        /// <summary>All cells of the sheet, from A1.</summary>
        public Range Cells { get { return new Range(ws.Cells[1, 1, ExcelPackage.MaxRows, ExcelPackage.MaxColumns]); } }

        /// <summary>Makes this the workbook's active sheet.</summary>
        public void Activate()
        {
            ws.Workbook.View.ActiveTab = ws.Index - 1;
        }
    }

    public class Range
    {
        private readonly ExcelRange cells;

        internal Range(ExcelRange cells) { this.cells = cells; }

        /// <summary>The cell at a row and a column (number or letters), counted from the range's top left cell.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int column = ColumnIndex is string ? new ExcelAddress((string)ColumnIndex + "1").Start.Column : Convert.ToInt32(ColumnIndex);
                int row = cells.Start.Row + Convert.ToInt32(RowIndex) - 1;
                column = cells.Start.Column + column - 1;
                return new Range(cells.Worksheet.Cells[row, column]);
            }
        }

        /// <summary>
        /// A single cell's value, or a 1-based [row, column] array for a block. Setting a one-dimensional array fills the
        /// first row from the left; a two-dimensional one fills the block; a single value fills every cell. As when typed
        /// into Excel, text that reads as a number is stored as a number, and DBNull as an empty cell.
        /// </summary>
        public object Value2
        {
            get
            {
                int rows = cells.End.Row - cells.Start.Row + 1, columns = cells.End.Column - cells.Start.Column + 1;
                if (rows == 1 && columns == 1)
                    return cells.Worksheet.Cells[cells.Start.Row, cells.Start.Column].Value;
                object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { rows, columns }, new[] { 1, 1 });
                for (int r = 1; r <= rows; r++)
                    for (int c = 1; c <= columns; c++)
                        values[r, c] = cells.Worksheet.Cells[cells.Start.Row + r - 1, cells.Start.Column + c - 1].Value;
                return values;
            }
            set
            {
                Array array = value as Array;
                for (int r = cells.Start.Row; r <= cells.End.Row; r++)
                    for (int c = cells.Start.Column; c <= cells.End.Column; c++)
                    {
                        object v = value;
                        if (array != null && array.Rank == 1)
                        {
                            if (r > cells.Start.Row || c - cells.Start.Column >= array.Length) continue;
                            v = array.GetValue(array.GetLowerBound(0) + c - cells.Start.Column);
                        }
                        else if (array != null)
                            v = array.GetValue(array.GetLowerBound(0) + r - cells.Start.Row, array.GetLowerBound(1) + c - cells.Start.Column);
                        cells.Worksheet.Cells[r, c].Value = CellValue(v);
                    }
            }
        }

        private static object CellValue(object v)
        {
            double number;
            if (v is DBNull)
                return null;
            if (v is string && double.TryParse((string)v, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
                return number;
            return v;
        }
    }
}
