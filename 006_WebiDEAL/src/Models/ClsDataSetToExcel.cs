/*
 * Fills an Excel template through COM interop from a DataSet and saves the result under a new
 * path. Control rows on "MainSheet", from row 2 until column J is empty, give a target sheet name
 * (A), a start "row-column" (J), an end "row-column" (K) and an optional marker (L). For each
 * control row, the DataTable named like the sheet is written into that sheet. Afterwards the
 * workbook is closed unsaved, the Excel process owning the application window is killed, and the
 * COM objects are released.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Web;
using WebiDEAL;

namespace WebiDEAL.Models
{
    public class ClsDataSetToExcel
    {
        /// <summary>
        /// Returns the window's thread id and puts the id of the process that created the window
        /// into lpdwProcessId.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);
        public void PubVoidGetExcel(DataSet ds, string ExcelTempPath, string ExcelOutputPath, int returnId)
        {
            ApplicationClass excelApp = null;
            Workbook xlWorkBook = null;
            try
            {
                excelApp = new ApplicationClass();
                xlWorkBook = excelApp.Workbooks.Open(ExcelTempPath, 0, false, 5, "", "", true, XlPlatform.xlWindows, "\t", false, false, 0, true, null, null);
                string workbookPath = xlWorkBook.Path;
                var ws = xlWorkBook.Sheets["MainSheet"] as Microsoft.Office.Interop.Excel.Worksheet;
                int i = 2;
                // The loop ends at the first control row with an empty column J, so control rows
                // must be contiguous.
                while (ws.get_Range("J" + i).Value2 != null)
                {
                    string sheetName = Convert.ToString(ws.get_Range("A" + i).Value2);
                    string dataRange = Convert.ToString(ws.get_Range("J" + i).Value2);
                    // The text before '-' is parsed as the row number; the text after it is passed
                    // through Asc to get the column number.
                    int startRow = int.Parse(dataRange.Split('-')[0]);
                    int startCell = (dataRange.Split('-')[1]).Asc();
                    string endData = Convert.ToString(ws.get_Range("K" + i).Value2);
                    int endRow = int.Parse(endData.Split('-')[0]);
                    int endCell = (endData.Split('-')[1]).Asc();
                    string sheetnumber = Convert.ToString(ws.get_Range("L" + i).Value2);
                    var ws1 = (Microsoft.Office.Interop.Excel.Worksheet)xlWorkBook.Sheets[sheetName];
                    ws1.Activate();
                    System.Data.DataTable dt = new System.Data.DataTable();
                    foreach (System.Data.DataTable dt1 in ds.Tables)
                    {
                        // A table matches when its name equals the sheet name, or the sheet name
                        // with a leading apostrophe.
                        if (dt1.TableName == sheetName || dt1.TableName == "'" + sheetName)
                        {
                            dt = dt1;
                            // Mode 1001 ignores the J/K ranges and writes whole table rows from
                            // column A, starting at sheet row 2.
                            if (returnId == 1001)
                            {
                                int j = 2;
                                foreach (System.Data.DataRow row in dt1.Rows)
                                {
                                    // Reading ItemArray of a deleted row throws, so such rows are
                                    // skipped without advancing j, which leaves no gaps.
                                    if (row.RowState == System.Data.DataRowState.Deleted) continue;

                                    Microsoft.Office.Interop.Excel.Range aRange1 = ws1.get_Range("A" + j, Convert.ToString(dt1.Columns.Count.Chr()) + j);
                                    aRange1.Value2 = row.ItemArray;
                                    j++;
                                }
                            }
                            else
                            {
                                // When column L has any value, the end row taken from K is
                                // replaced by the sheet row that holds the table's last data row.
                                if (sheetnumber != "" && sheetnumber != null)
                                {
                                    endRow = dt1.Rows.Count + 1;
                                }
                                // k serves as the table's 1-based column number (k - 1) and,
                                // through Chr, as the sheet column; table row j - 2 lands on sheet
                                // row j. Example: startRow 2, a 3-row table and L set give endRow
                                // 4, so table rows 0 to 2 fill sheet rows 2 to 4.
                                for (int k = startCell; k <= endCell; k++)
                                {
                                    for (int j = startRow; j <= endRow; j++)//rows
                                    {
                                        // A cell whose table row or column does not exist is left
                                        // unchanged, and the loop goes on to the next cell.
                                        try
                                        {
                                            Microsoft.Office.Interop.Excel.Range range = (Microsoft.Office.Interop.Excel.Range)ws1.Cells[j, k.Chr()];
                                            range.Value2 = dt.Rows[j - 2][k - 1].ToString();
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }
                    i++;
                }
                // The result goes to ExcelOutputPath; the template is not overwritten because the
                // workbook is later closed with SaveChanges false.
                xlWorkBook.SaveAs(ExcelOutputPath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlExclusive, Type.Missing, false, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (xlWorkBook != null)
                {
                    xlWorkBook.Close(false, Type.Missing, Type.Missing);
                    if (Marshal.IsComObject(xlWorkBook)) Marshal.ReleaseComObject(xlWorkBook);
                    xlWorkBook = null;
                }
                if (excelApp != null && Marshal.IsComObject(excelApp)) // no COM object, no Excel process: nothing to end or release
                {
                    // Must run before ReleaseComObject, because it reads the application's window
                    // handle through the live COM object.
                    ExcelKiller(excelApp);
                }
                if (excelApp != null && Marshal.IsComObject(excelApp))
                {
                    Marshal.ReleaseComObject(excelApp);
                    excelApp = null;
                }
                GC.Collect();
            }
        }

        /// <summary>
        /// Gets the process id that owns Excel's main window and kills only the "Excel" process
        /// with that id, leaving other Excel instances running.
        /// </summary>
        private void ExcelKiller(ApplicationClass eobj)
        {
            uint processId;
            int MainHwnd = eobj.Application.Hwnd;
            GetWindowThreadProcessId((IntPtr)MainHwnd, out processId);
            Process[] ps = Process.GetProcessesByName("Excel");
            foreach (var p in ps) { if (p.Id == processId) p.Kill(); }
        }
    }
}
