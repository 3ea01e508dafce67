/*
 * Reads an Excel workbook through OLE DB. One method lists the workbook's tables from its schema,
 * and the other loads the named tables into a DataSet, so the names from the first can be passed
 * to the second. Both choose the Jet provider for .xls files and the ACE provider for any other
 * extension.
 */
using System;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data;
using System.IO;
using System.Data.OleDb;

namespace WebiDEAL
{
    public class ClsExcel
    {
        /// <summary>
        /// Returns the schema's TABLE_NAME values, such as "Sheet1$". It returns null when the
        /// schema table is null or when opening or reading fails, because exceptions are swallowed
        /// here rather than thrown.
        /// </summary>
        public string[] GetExcelSheetNames(string excelFile)
        {
            OleDbConnection objConn = null;
            DataTable dt = null;
            try
            {
                string conn = "";
                // The extension is upper-cased before comparing, so ".xls" and ".XLS" both select
                // Jet.
                if (System.IO.Path.GetExtension(excelFile).ToUpper() == ".XLS")
                {
                    conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + excelFile + ";Extended Properties=Excel 8.0;";
                }
                else
                {
                    conn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + excelFile + ";Extended Properties=Excel 12.0;";
                }
                objConn = new OleDbConnection(conn);
                objConn.Open();

                // Get the data table containg the schema
                dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                if (dt == null)
                {
                    return null;
                }

                String[] excelSheets = new String[dt.Rows.Count];
                int i = 0;

                // Add the sheet name to the string array.
                foreach (DataRow row in dt.Rows)
                {
                    excelSheets[i] = row["TABLE_NAME"].ToString();
                    i++;
                }

                return excelSheets;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // Clean up.
                if (objConn != null)
                {
                    objConn.Close();
                    objConn.Dispose();
                }
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        /// <summary>
        /// Fills one DataTable per given name. Unlike GetExcelSheetNames, failures propagate to the
        /// caller. Fill opens and closes the connection itself.
        /// </summary>
        public DataSet FunPubStaReturnDataSet(string excelFile, string[] sheetName)
        {
            DataSet dsTemp = new DataSet();

            string conn = "";
            if (System.IO.Path.GetExtension(excelFile).ToUpper() == ".XLS")
            {
                // IMEX=1 asks the driver to read columns of mixed type as text.
                conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + excelFile + ";" + "Extended Properties='Excel 8.0;IMEX=1'";
            }
            else
            {
                conn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + excelFile + ";" + "Extended Properties='Excel 12.0;IMEX=1'";
            }
            OleDbConnection objConn = new OleDbConnection(conn);
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = objConn;
            for (int i = 0; i < sheetName.Count(); i++)
            {
                // Doubling ']' keeps a name that contains it inside the bracketed identifier.
                string qry = @"Select * From  [" + sheetName[i].Replace("]", "]]") + "]";

                OleDbDataAdapter da = new OleDbDataAdapter(qry, objConn);
                // The table is named by the text before the first '$', so "Sheet1$" becomes
                // "Sheet1". Two names with the same prefix fill the same table.
                da.Fill(dsTemp, sheetName[i].Split('$')[0]);
            }
            return dsTemp;
        }

    }
}
