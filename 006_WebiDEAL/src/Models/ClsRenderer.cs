/*
 * Turns an XBRL instance file into a filled Excel workbook, guided by a per-return template
 * DataSet whose MainSheet table holds one mapping rule per row. FunPriGetRender loads that
 * template and reads the instance twice: FunPubGetSegment collects the contexts with their segment
 * dimensions, and FunPubXBRLRendererProcessar collects the facts with their contextRef, unit and
 * value. It then hands both lists to FunPubExcelOutput, which writes fact values straight into the
 * cells of the matching sheet tables. Cell texts are parsed into dimension/domain pairs by
 * FunPubGetDimDom, single facts are found by FunPubFindValue, and cells starting with fn are
 * evaluated as date or number formulas by CalFormula. The DataSet is the shared state: every step
 * changes its tables in place, so the order load, fill, reshape, export matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Data;
using System.Xml;
using System.IO;

using System.Xml.Linq;
using System.Text.RegularExpressions;
using System.Text;
using System.Xml.XPath;
using System.Globalization;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Has no fields, so each method depends only on its arguments, the appSettings paths and the
    /// files those paths point to.
    /// </summary>
    public class ClsRenderer
    {

        /// <summary>
        /// Renders one instance file for a return id and returns only the output file name. First
        /// it reads the return's template DataSet with its schema and collects contexts and facts
        /// from the instance. Next it fills the sheet tables through FunPubExcelOutput and reshapes
        /// some sheets when the id is 1001. Last it writes the DataSet into a copy of the return's
        /// InputRender.xlsx in the render folder. reportingDate is passed through to the fill step,
        /// where it seeds the formula cells.
        /// </summary>
        public string FunPriGetRender(int IntReturnId, string StrInstancePath, DateTime reportingDate)
        {
            var ds = new DataSet();
            // ReadSchema applies the schema stored in the XML, so the tables, column names and
            // column order that the rules address by index come back as saved. The path pieces are
            // joined with no separator added, so any separator has to be part of the setting
            // values.
            ds.ReadXml(ConfigurationManager.AppSettings["RepositoryPath"] + ConfigurationManager.AppSettings["BaseRenderer"] + IntReturnId + "\\XML_Dataset.xml", XmlReadMode.ReadSchema);
            // A second instance is used for the calls below; since the class has no fields this
            // behaves the same as calling them on this instance.
            ClsRenderer objClsRenderer = new ClsRenderer();
            // The contexts of the instance, each with explicit and typed segment pairs;
            // FunPubExcelOutput matches cell dimensions against these lists.
            List<ClsContext> lstClsContext = objClsRenderer.FunPubGetSegment(StrInstancePath);
            // The facts of the instance. GetISDateDomain picks how contextRef texts are split:
            // when any rule asks for conditional date labels, every piece after the prefix becomes
            // a domain and no period dates are kept.
            List<ClsContextRef> LstContextRef = objClsRenderer.FunPubXBRLRendererProcessar(StrInstancePath, objClsRenderer.GetISDateDomain(ds.Tables["MainSheet"]));

             // Fills the sheet tables of ds in place. The 1001 reshaping below works on the filled
             // values, so it has to run after this call.
             objClsRenderer.FunPubExcelOutput(lstClsContext, LstContextRef, ds, reportingDate);

            string string_html = "";
            // Return 1001 gets extra layout work: Part A and Part B turn stacked groups of rows
            // into side-by-side columns, and the three 'Other ...' sheets are pivoted into new
            // tables.
            if (IntReturnId == 1001)
            {
                // Each pivot target starts with no columns. The matching branch below defines
                // them, and if the source sheet is absent the empty table is still added.
                DataTable PartA_ohters = new DataTable("Other Application of Funds");
                DataTable PartB_ohters = new DataTable("Other Source of Funds");
                DataTable PartC_ohters = new DataTable("Other Financial Assets");
                // Sheet names are compared exactly, including the leading apostrophe they carry in
                // this DataSet; MainSheet is passed over.
                foreach (DataTable dtsheets in ds.Tables)
                {
                    if (dtsheets.TableName != "MainSheet")
                    {
                        if (dtsheets.TableName == "'Part A")
                        {

                            var view = new DataView(dtsheets);
                            // The distinct values of column F3 name the groups of rows stacked in
                            // this sheet. Both loops below walk this same table, so the column a
                            // group moves to and its header text stay in step.
                            DataTable distinctValues = view.ToTable(true, "F3");
                            int j = 0;
                            foreach (DataRow row in distinctValues.Rows)
                            {
                                // Empty F3 values are not a group and do not advance j, so j
                                // counts only real groups.
                                if (row.ItemArray[0].ToString() != "")
                                {
                                    // The first group (j = 0) stays in place and keeps its values
                                    // in column 3. Every later group j is copied into column j +
                                    // 3, starting at row 1, and its own rows are then deleted.
                                    if (j > 0)
                                    {
                                        // Builds a DataTable filter expression. Single quotes
                                        // inside the value are doubled, so a value a'b is written
                                        // as 'a''b' and stays one string literal.
                                        DataRow[] _dr = dtsheets.Select("F3='" + row.ItemArray[0].ToString().Replace("'", "''") + "'");
                                        int i = 0;
                                        foreach (DataRow dr in _dr)
                                        {
                                            // The n-th row of group j lands in row n, counting
                                            // from 1. For example the third value of the second
                                            // group (j = 1) goes to row 3, column 4, beside the
                                            // third row of the first group.
                                            dtsheets.Rows[i + 1][j + 3] = dr.ItemArray[3].ToString();
                                            i = i + 1;
                                        }
                                        // The matched rows are deleted only after the copy loop
                                        // has read all of them.
                                        for (int k = 0; k < _dr.Length; k++) _dr[k].Delete();
                                    }
                                    j = j + 1;
                                }
                            }
                            // Row 0 is the header row: columns 3, 4, … receive the group names in
                            // the same order in which the groups were given columns above.
                            int l = 3;
                            foreach (DataRow row in distinctValues.Rows)
                            {
                                if (row.ItemArray[0].ToString() != "")
                                {
                                    dtsheets.Rows[0][l] = row.ItemArray[0].ToString();
                                    l++;
                                }
                            }
                            for (int n = 0; n < dtsheets.Rows.Count; n++)
                            {
                                // Rows deleted above stay in the collection in the Deleted state,
                                // and writing to them throws, so they are skipped; every other
                                // row, row 0 included, gets column 0 blanked.
                                if (dtsheets.Rows[n].RowState != DataRowState.Deleted)

                                    dtsheets.Rows[n][0] = "";
                            }
                        }
                        else if (dtsheets.TableName == "'Other application funds")
                        {
                            // Pivots a long list into a grid held in the new table. In the source,
                            // column 0 holds the column key, column 1 the row label and column 2
                            // the value. GetColumnData returns the non-empty F3 cells read before
                            // its blank-cell limit, and each distinct one becomes a data column.
                            List<string> F3UniqueList1 = GetColumnData(dtsheets, "F3");
                            // Column 0 of the target is named after the sheet without its
                            // apostrophe and holds the row labels.
                            PartA_ohters.Columns.Add(dtsheets.TableName.Replace("'", ""));
                            int s1 = 1;
                            foreach (string str in F3UniqueList1.Distinct())
                            {
                                // Data columns get the placeholder names F1, F2, …; their real
                                // captions are written into row 0.
                                PartA_ohters.Columns.Add("F" + s1++);
                            }
                            // Row 0 is created first, so the labels start at index 1, and the fill
                            // loop starts x at 1 to match.
                            PartA_ohters.Rows.Add();
                            int t = 0;
                            foreach (string str in F3UniqueList1.Distinct())
                            {
                                PartA_ohters.Rows[0][t + 1] = str;
                                t++;
                            }

                            // Row labels come from the column named 'Other application of funds'
                            // and are cut off by the same blank-cell limit.
                            List<string> F10UniqueList = GetColumnData(dtsheets, "Other application of funds");

                            // A Total row is appended whenever any label exists; its cells fill
                            // only if the source has rows labelled Total. Distinct below keeps a
                            // single Total if the source already had one.
                            if (F10UniqueList.Count > 0)
                                F10UniqueList.Add("Total");
                            int y3 = 1;
                            foreach (string str in F10UniqueList.Distinct())
                            {
                                PartA_ohters.Rows.Add();
                                PartA_ohters.Rows[y3][0] = str;
                                y3++;
                            }
                            // For every grid cell the source is scanned for the first row whose
                            // column 1 equals the row label and whose column 0 equals the column
                            // header, and that row's column 2 is copied. For example, a source row
                            // (K2, Cash, 10) fills the Cash row under header K2. Cells with no
                            // match stay DBNull.
                            for (int x = 1; x < PartA_ohters.Rows.Count; x++)
                            {
                                for (int x1 = 1; x1 < PartA_ohters.Columns.Count; x1++)
                                {
                                    for (int y1 = 0; dtsheets.Rows.Count > y1; y1++)
                                    {
                                        if (PartA_ohters.Rows[x][0].ToString() == dtsheets.Rows[y1].ItemArray[1].ToString() && PartA_ohters.Rows[0][x1].ToString() == dtsheets.Rows[y1].ItemArray[0].ToString())
                                        {
                                            PartA_ohters.Rows[x][x1] = dtsheets.Rows[y1].ItemArray[2].ToString();
                                            // Only the first matching source row counts; later
                                            // rows with the same label and key are ignored.
                                            break;
                                        }

                                    }
                                }
                            }
                            int q = 0;
                            foreach (string str in F3UniqueList1.Distinct())
                            {
                                PartA_ohters.Rows[0][q + 1] = str;
                                q++;
                            }
                        }
                        else if (dtsheets.TableName == "'Other sources of funds")
                        {
                            // Same pivot as the 'Other application funds' branch, written into
                            // PartB_ohters, with row labels from the 'Other source of funds'
                            // column.
                            List<string> F3UniqueList1 = GetColumnData(dtsheets, "F3");
                            PartB_ohters.Columns.Add(dtsheets.TableName.Replace("'", ""));
                            int s1 = 1;
                            foreach (string str in F3UniqueList1.Distinct())
                            {
                                PartB_ohters.Columns.Add("F" + s1++);
                            }
                            PartB_ohters.Rows.Add();
                            int t = 0;
                            foreach (string str in F3UniqueList1.Distinct())
                            {
                                PartB_ohters.Rows[0][t + 1] = str;
                                t++;
                            }
                            List<string> F10UniqueList = GetColumnData(dtsheets, "Other source of funds");
                            if (F10UniqueList.Count > 0)
                                F10UniqueList.Add("Total");
                            int y3 = 1;
                            foreach (string str in F10UniqueList.Distinct())
                            {
                                PartB_ohters.Rows.Add();
                                PartB_ohters.Rows[y3][0] = str;
                                y3++;
                            }
                            for (int x = 1; x < PartB_ohters.Rows.Count; x++)
                            {
                                for (int x1 = 1; x1 < PartB_ohters.Columns.Count; x1++)
                                {
                                    for (int y1 = 0; dtsheets.Rows.Count > y1; y1++)
                                    {
                                        if (PartB_ohters.Rows[x][0].ToString() == dtsheets.Rows[y1].ItemArray[1].ToString() && PartB_ohters.Rows[0][x1].ToString() == dtsheets.Rows[y1].ItemArray[0].ToString())
                                        {
                                            PartB_ohters.Rows[x][x1] = dtsheets.Rows[y1].ItemArray[2].ToString();
                                            break;
                                        }

                                    }
                                }
                            }
                            int q = 0;
                            foreach (string str in F3UniqueList1.Distinct())
                            {
                                PartB_ohters.Rows[0][q + 1] = str;
                                q++;
                            }
                        }
                        else if (dtsheets.TableName == "'Other financial assets")
                        {
                            // Same pivot again, into PartC_ohters, with row labels from the 'Other
                            // financial assets' column.
                            List<string> F3UniqueList1 = GetColumnData(dtsheets, "F3");
                            PartC_ohters.Columns.Add(dtsheets.TableName.Replace("'", ""));
                            int s1 = 1;
                            foreach (string str in F3UniqueList1.Distinct())
                            {
                                PartC_ohters.Columns.Add("F" + s1++);
                            }
                            PartC_ohters.Rows.Add();
                            int t = 0;
                            foreach (string str in F3UniqueList1.Distinct())
                            {
                                PartC_ohters.Rows[0][t + 1] = str;
                                t++;
                            }
                            List<string> F10UniqueList = GetColumnData(dtsheets, "Other financial assets");
                            if (F10UniqueList.Count > 0)
                                F10UniqueList.Add("Total");
                            int y3 = 1;
                            foreach (string str in F10UniqueList.Distinct())
                            {
                                PartC_ohters.Rows.Add();
                                PartC_ohters.Rows[y3][0] = str;
                                y3++;
                            }
                            for (int x = 1; x < PartC_ohters.Rows.Count; x++)
                            {
                                for (int x1 = 1; x1 < PartC_ohters.Columns.Count; x1++)
                                {
                                    for (int y1 = 0; dtsheets.Rows.Count > y1; y1++)
                                    {
                                        if (PartC_ohters.Rows[x][0].ToString() == dtsheets.Rows[y1].ItemArray[1].ToString() && PartC_ohters.Rows[0][x1].ToString() == dtsheets.Rows[y1].ItemArray[0].ToString())
                                        {
                                            PartC_ohters.Rows[x][x1] = dtsheets.Rows[y1].ItemArray[2].ToString();
                                            break;
                                        }

                                    }
                                }
                            }
                            int q = 0;
                            foreach (string str in F3UniqueList1.Distinct())
                            {
                                PartC_ohters.Rows[0][q + 1] = str;
                                q++;
                            }
                        }
                        else if (dtsheets.TableName == "'Part B")
                        {
                            // Same stacked-to-columns move as Part A, with two differences: the
                            // target rows step over fixed indexes, and rows from index 68 on are
                            // removed afterwards.
                            var view = new DataView(dtsheets);
                            DataTable distinctValues = view.ToTable(true, "F3");
                            int j = 0;
                            foreach (DataRow row in distinctValues.Rows)
                            {
                                if (row.ItemArray[0].ToString() != "")
                                {
                                    if (j > 0)
                                    {
                                        DataRow[] _dr = dtsheets.Select("F3='" + row.ItemArray[0].ToString().Replace("'", "''") + "'");
                                        // i starts at 1 here, while Part A writes to i + 1 from 0,
                                        // so the first target row is the same.
                                        int i = 1;
                                        foreach (DataRow dr in _dr)
                                        {
                                            // Target row indexes 20 and 51 are stepped over, so
                                            // those rows keep their cells and the next value goes
                                            // one row lower. For example the 19th value lands in
                                            // row 19 and the 20th in row 21.
                                            if (i == 20 || i == 51)
                                            {
                                                i = i + 1;
                                            }
                                            dtsheets.Rows[i][j + 3] = dr.ItemArray[3].ToString();
                                            i = i + 1;
                                        }
                                        for (int k = 0; k < _dr.Length; k++) _dr[k].Delete();
                                    }
                                    j = j + 1;
                                }
                            }
                            int l = 3;
                            foreach (DataRow row in distinctValues.Rows)
                            {
                                if (row.ItemArray[0].ToString() != "")
                                {
                                    dtsheets.Rows[0][l] = row.ItemArray[0].ToString();
                                    l++;
                                }
                            }
                            for (int n = 0; n < dtsheets.Rows.Count; n++)
                            {
                                if (dtsheets.Rows[n].RowState != DataRowState.Deleted)
                                    dtsheets.Rows[n][0] = "";
                            }
                            // Every row from index 68 to the end is deleted, trimming the sheet to
                            // its first 68 rows.
                            for (int w = 68; w < dtsheets.Rows.Count; w++)
                            {
                                dtsheets.Rows[w].Delete();
                            }
                        }
                    }
                }
                // The pivot tables are added only after the loop over ds.Tables has ended; adding
                // them during the foreach would change the collection being enumerated and throw.
                ds.Tables.Add(PartA_ohters);
                ds.Tables.Add(PartB_ohters);
                ds.Tables.Add(PartC_ohters);
            }
            // The output name comes from the instance file name: the extension is removed,
            // '_Instance' becomes '_Render' and '.xlsx' is appended, so 'R1_Instance.xml' becomes
            // 'R1_Render.xlsx'.
            string fileName = new FileInfo(StrInstancePath).Name.Replace(new FileInfo(StrInstancePath).Extension, "").Replace("_Instance", "_Render") + ".xlsx";
            // The render folder for the return id is created the first time it is needed.
            if (!Directory.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["RenderPath"] + IntReturnId))
            {
                Directory.CreateDirectory(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["RenderPath"] + IntReturnId);
            }
            ClsDataSetToExcel objClsDatasetToExcel = new ClsDataSetToExcel();
            // ClsDataSetToExcel receives the filled DataSet, the template InputRender.xlsx from
            // the base renderer folder and the target path in the render folder.
            // ConfigurationSettings.AppSettings reads the same appSettings section as
            // ConfigurationManager above.
            objClsDatasetToExcel.PubVoidGetExcel(ds, ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["BaseRenderer"] + IntReturnId + "\\InputRender.xlsx", ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["RenderPath"] + IntReturnId + "\\" + fileName, IntReturnId);
            // Only the file name is returned; its folder is RepositoryPath + RenderPath + return
            // id, as built above.
            return fileName;



        }

        /// <summary>
        /// Returns the non-empty values of one column in row order, duplicates included, and stops
        /// once three empty cells have been passed. Example: A, empty, B, empty, empty, C, D gives
        /// A, B, C, because after the third empty cell the counter is 3, C is still added, and the
        /// loop then stops before D. A column with no values gives an empty list.
        /// </summary>
        private static List<string> GetColumnData(DataTable dtObj, string columnName)
        {
            var view = new DataView(dtObj);
            // ToTable(false, …) keeps every row, so order and duplicates survive and the callers
            // apply Distinct; an unknown column name makes ToTable throw.
            DataTable distinctValues = view.ToTable(false, columnName);
            var list = new List<string>();

            // dataCnt counts the empty cells seen so far, whether or not they are next to each
            // other. Once it is above 2, the next row of either kind ends the scan.
            int dataCnt = 0;
            foreach (DataRow row in distinctValues.Rows)
            {
                if (row.ItemArray[0].ToString() != "")
                {
                    list.Add(row.ItemArray[0].ToString());
                    if (dataCnt > 2)
                    {
                        break;
                    }
                }
                else
                {
                    if (dataCnt > 2)
                    {
                        break;
                    }
                    dataCnt++;
                }
            }
            return list;
        }

        /// <summary>
        /// Finds the format entry for one sheet: the first Row element in the return's
        /// XML_Format.xml whose SheetName attribute equals the table name. The file is loaded again
        /// on every call, and First throws when no entry matches.
        /// </summary>
        private XElement HeaderText(int IntReturnId, string tableName)
        {
            return XDocument.Load(ConfigurationManager.AppSettings["RepositoryPath"] + ConfigurationManager.AppSettings["BaseRenderer"] + IntReturnId + "\\XML_Format.xml").Descendants("Row").Where(dr => dr.Attribute("SheetName").Value == tableName).First();
        }

        /// <summary>
        /// Builds an HTML fragment for the named tables only, in the order of TblName; a name that
        /// matches no table adds nothing. The layout rules are the same as in
        /// ConvertDataTable2HTMLString.
        /// </summary>
        private string ConvertDataTable2HTMLStringPDR1(int IntReturnId, DataSet dsData, List<string> TblName)
        {
            StringBuilder strHTMLBuilder = new StringBuilder();
            strHTMLBuilder.Append(@"<style type='text/css'>

                table 
                {
                  border: solid 1px #e8eef4;
                  border-collapse: collapse;
                }

                table td 
                {
                text-align: left;
                  padding: 5px;   
                  border: solid 1px #e8eef4;
                }

                table th
                {
                  padding: 6px 5px;
                  text-align: left;
                  background-color: #e8eef4; 
                  border: solid 1px #e8eef4;   
                }

                     </style>");

            foreach (string s1 in TblName)
            {
                foreach (DataTable dtData in dsData.Tables)
                {
                    if (s1 != dtData.TableName)
                        continue;
                    strHTMLBuilder.Append("<table class='table table-bordered tabled-hover' cellspacing='0' id='tblData'><thead><tr>");
                    foreach (DataColumn myColumn in dtData.Columns)
                    {
                        // Column names of four characters or fewer, such as placeholders F1 to
                        // F999, get an empty header cell; longer names are shown as captions.
                        if (myColumn.ColumnName.Length > 4)
                            strHTMLBuilder.AppendFormat("<th>{0}</th>", myColumn.ColumnName);
                        else
                            strHTMLBuilder.AppendFormat("<th>{0}</th>", "");
                    }
                    strHTMLBuilder.AppendLine("</tr></thead><tbody>");
                    // CurrentRow counts every row, deleted ones included, so the numbers stay
                    // aligned with the HeaderRows indexes in the format file.
                    int CurrentRow = 0;
                    var HeaderElement = HeaderText(IntReturnId, dtData.TableName);
                    foreach (DataRow myRow in dtData.Rows)
                    {
                        // HeaderRows and HeaderColumns hold zero-based indexes separated by
                        // commas. The pieces are compared as text, so they must be written without
                        // spaces to match.
                        if (HeaderElement.Attribute("HeaderRows").Value.Split(',').Contains(CurrentRow.ToString()))
                        {
                            strHTMLBuilder.Append("<tr class='HeaderCell'>");
                        }
                        else
                        {
                            strHTMLBuilder.Append("<tr>");
                        }

                        int CurrentCol = 0;
                        // A deleted row still adds an empty <tr></tr> pair, because reading the
                        // ItemArray of a deleted row would throw.
                        if (myRow.RowState != DataRowState.Deleted)
                        {

                            foreach (object myObject in myRow.ItemArray)
                            {
                                if (HeaderElement.Attribute("HeaderColumns").Value.Split(',').Contains(CurrentCol.ToString()))
                                {
                                    strHTMLBuilder.AppendFormat("<td  class='HeaderCell' >{0}</td>", myObject.ToString());
                                }
                                else
                                {
                                    strHTMLBuilder.AppendFormat("<td>{0}</td>", myObject.ToString());
                                }
                                CurrentCol = CurrentCol + 1;
                            }
                        }
                        CurrentRow = CurrentRow + 1;
                        strHTMLBuilder.AppendLine("</tr>");

                    }
                    strHTMLBuilder.AppendLine("</tbody></table><br/>");
                }
            }
            return strHTMLBuilder.ToString();
        }
        /// <summary>
        /// Builds one HTML table per DataSet table except MainSheet (with or without the
        /// apostrophe), after a shared style block. Header rows and cells come from each sheet's
        /// entry in XML_Format.xml, so a sheet with no entry makes HeaderText throw.
        /// </summary>
        private string ConvertDataTable2HTMLString(int IntReturnId, DataSet dsData)
        {
            StringBuilder strHTMLBuilder = new StringBuilder();
            strHTMLBuilder.Append(@"<style type='text/css'>

table 
{
  border: solid 1px #e8eef4;
  border-collapse: collapse;
}

table td 
{
text-align: left;
  padding: 5px;   
  border: solid 1px #e8eef4;
}

table th
{
  padding: 6px 5px;
  text-align: left;
  background-color: #e8eef4; 
  border: solid 1px #e8eef4;   
}

                     </style>");
            foreach (DataTable dtData in dsData.Tables)
            {
                if (dtData.TableName == "MainSheet" || dtData.TableName == "'MainSheet")
                    continue;
                strHTMLBuilder.Append("<table class='table table-bordered tabled-hover' cellspacing='0' id='tblData'><thead><tr>");
                foreach (DataColumn myColumn in dtData.Columns)
                {
                    if (myColumn.ColumnName.Length > 4)
                        strHTMLBuilder.AppendFormat("<th>{0}</th>", myColumn.ColumnName);
                    else
                        strHTMLBuilder.AppendFormat("<th>{0}</th>", "");
                }
                strHTMLBuilder.AppendLine("</tr></thead><tbody>");
                int CurrentRow = 0;
                // The format entry is looked up once per table, and each lookup reloads the format
                // file.
                var HeaderElement = HeaderText(IntReturnId, dtData.TableName);
                foreach (DataRow myRow in dtData.Rows)
                {
                    if (HeaderElement.Attribute("HeaderRows").Value.Split(',').Contains(CurrentRow.ToString()))
                    {
                        strHTMLBuilder.Append("<tr class='HeaderCell'>");
                    }
                    else
                    {
                        strHTMLBuilder.Append("<tr>");
                    }

                    int CurrentCol = 0;
                    if (myRow.RowState != DataRowState.Deleted)
                    {

                        foreach (object myObject in myRow.ItemArray)
                        {
                            if (HeaderElement.Attribute("HeaderColumns").Value.Split(',').Contains(CurrentCol.ToString()))
                            {
                                strHTMLBuilder.AppendFormat("<td  class='HeaderCell' >{0}</td>", myObject.ToString());
                            }
                            else
                            {
                                strHTMLBuilder.AppendFormat("<td>{0}</td>", myObject.ToString());
                            }
                            CurrentCol = CurrentCol + 1;
                        }
                    }
                    CurrentRow = CurrentRow + 1;
                    strHTMLBuilder.AppendLine("</tr>");

                }
                strHTMLBuilder.AppendLine("</tbody></table><br/>");
            }
            return strHTMLBuilder.ToString();
        }
        /// <summary>
        /// Parses the text of a dimension cell into dimension/domain pairs; null or empty text
        /// gives an empty list. Marker notation puts '(dimSeg)', '(dimseg)' or '(dimSce)' after the
        /// dimension name and '(dom)' after the domain, joins them with '~' and separates pairs
        /// with '|'. Prefixed notation uses '#' and '_' prefixes, '::' between dimension and domain
        /// and ':::' between pairs. Text with neither is read as bare domain names. Text that lacks
        /// an expected piece throws IndexOutOfRangeException.
        /// </summary>
        private List<ClsDimDom> FunPubGetDimDom(string Dimension1)
        {
            List<ClsDimDom> lstDimDom = new List<ClsDimDom>();
            if (Dimension1 != "" && Dimension1 != null)
            {
                if (Dimension1.Contains("(dimSeg)") || Dimension1.Contains("(dimseg)") || Dimension1.Contains("(dimSce)"))
                {
                    string StrSeg = "";
                    // Only one marker is removed per cell, picked in the order dimSeg, dimSce,
                    // dimseg, so a cell that mixes markers keeps the others inside its dimension
                    // names.
                    if (Dimension1.Contains("(dimSeg)"))
                        StrSeg = "(dimSeg)";
                    else if (Dimension1.Contains("(dimSce)"))
                        StrSeg = "(dimSce)";
                    else if (Dimension1.Contains("(dimseg)"))
                        StrSeg = "(dimseg)";
                    if (Dimension1.Contains('|'))
                    {
                        // Example: 'D1(dimSeg)~M1(dom)|D2(dimSeg)~M2(dom)' gives (D1, M1) and (D2,
                        // M2), since the markers are replaced by spaces and trimmed away. A piece
                        // without '~' gets a null domain.
                        string[] arrDimDom = Dimension1.Split(Convert.ToChar("|"));
                        for (int j = 0; j < arrDimDom.Length; j++)
                        {

                            lstDimDom.Add(new ClsDimDom()
                            {
                                PropPubStrDimension = arrDimDom[j].Split(Convert.ToChar("~"))[0].Replace(StrSeg, " ").Trim(),
                                PropPubStrDomain = arrDimDom[j].Split(Convert.ToChar("~")).Count() > 1 ? arrDimDom[j].Split(Convert.ToChar("~"))[1].Replace("(dom)", " ").Trim() : null,
                                PropPubStrDomainMember = null,
                            });
                        }

                    }
                    else if (Dimension1.Contains('~'))
                    {
                        lstDimDom.Add(new ClsDimDom()
                        {
                            PropPubStrDimension = Dimension1.Split(Convert.ToChar("~"))[0].Replace(StrSeg, " ").Trim(),
                            PropPubStrDomain = Dimension1.Split(Convert.ToChar("~"))[1].Replace("(dom)", " ").Trim(),
                            PropPubStrDomainMember = null,
                        });
                    }
                    else
                    {
                        // No '~' at all: the whole text, minus the marker, is the dimension and
                        // the domain stays null.
                        lstDimDom.Add(new ClsDimDom()
                        {
                            PropPubStrDimension = Dimension1.Split(Convert.ToChar("~"))[0].Replace(StrSeg, " ").Trim(),
                            PropPubStrDomain = null,
                            PropPubStrDomainMember = null,
                        });
                    }

                }
                else
                {

                    if (Dimension1.Contains(":::"))
                    {
                        // ':::' is tested before '::' because every ':::' also contains '::'.
                        string[] abd1 = Dimension1.Split(new[] { ":::" }, StringSplitOptions.None);
                        for (int i = 0; i < abd1.Length; i++)
                        {
                            // Each side is cut after the first '#' and then only the second '_'
                            // piece is kept. For example 'p#x_D1::p#x_M1' gives (D1, M1), and
                            // anything after a further '_' is dropped.
                            lstDimDom.Add(new ClsDimDom()
                            {
                                PropPubStrDimension = abd1[i].Split(new[] { "::" }, StringSplitOptions.None)[0].Split(Convert.ToChar("#"))[1].Split(Convert.ToChar("_"))[1],
                                PropPubStrDomain = abd1[i].Split(new[] { "::" }, StringSplitOptions.None)[1].Split(Convert.ToChar("#"))[1].Split(Convert.ToChar("_"))[1],
                                PropPubStrDomainMember = null
                            });
                        }
                    }
                    else if (Dimension1.Contains("::"))
                    {
                        lstDimDom.Add(new ClsDimDom()
                        {
                            PropPubStrDimension = Dimension1.Split(new[] { "::" }, StringSplitOptions.None)[0].Split(Convert.ToChar("#"))[1].Split(Convert.ToChar("_"))[1],
                            PropPubStrDomain = Dimension1.Split(new[] { "::" }, StringSplitOptions.None)[1].Split(Convert.ToChar("#"))[1].Split(Convert.ToChar("_"))[1],
                            PropPubStrDomainMember = null
                        });

                    }
                    else if (Dimension1.Contains('#'))
                    {
                        // Only a '#' prefix: the result has a dimension and no domain.
                        lstDimDom.Add(new ClsDimDom()
                        {
                            PropPubStrDimension = Dimension1.Split(Convert.ToChar("#"))[1].Split(Convert.ToChar("_"))[1],
                            PropPubStrDomain = null,
                            PropPubStrDomainMember = null
                        });
                    }
                    else
                    {
                        // Bare domain names, one per '|' piece, with a null dimension.
                        // FunPubFindValue compares domains only, so these still match facts whose
                        // contextRef lists the same domains.
                        if (Dimension1.Contains("|"))
                        {
                            string[] arrDimDom1 = Dimension1.Split(Convert.ToChar("|"));
                            foreach (string s in arrDimDom1)
                                lstDimDom.Add(new ClsDimDom()
                                {
                                    PropPubStrDimension = null,
                                    PropPubStrDomain = s,
                                    PropPubStrDomainMember = null
                                });
                        }
                        else
                        {
                            lstDimDom.Add(new ClsDimDom()
                            {
                                PropPubStrDimension = null,
                                PropPubStrDomain = Dimension1,
                                PropPubStrDomainMember = null
                            });
                        }
                    }
                }
            }
            return lstDimDom;
        }
        /// <summary>
        /// Reads every fact into a ClsContextRef, where a fact is a direct child of the root
        /// element that carries a contextRef attribute. Period dates and domains come from the '_'
        /// pieces of the contextRef text itself, not from the context element it names. Any
        /// exception, including one caused by a missing file, ends in a null result.
        /// </summary>
        public List<ClsContextRef> FunPubXBRLRendererProcessar(string StrInstancePath, bool IsDateDomain)
        {
            try
            {
                XDocument objXmlDoc = null;
                try
                {
                    // DtdProcessing.Ignore skips a DOCTYPE in the instance instead of failing the
                    // read.
                    using (XmlReader objReader = XmlReader.Create(StrInstancePath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                        objXmlDoc = XDocument.Load(objReader);
                }
                catch (FileNotFoundException ex)
                {

                }
                // objXmlDoc.Elements() is the root, so this selects only the root's direct
                // children; nested elements with a contextRef are not read.
                var lstContext = from p in objXmlDoc.Elements().Elements()
                                 where p.Attribute("contextRef") != null
                                 select p;
                List<ClsContextRef> LstClsContextRef = new List<ClsContextRef>();
                var lstFootnote = from p in objXmlDoc.Elements().Elements().Elements()
                                  where p.Name.LocalName == "footnote"
                                  select p;
                foreach (XElement el in lstContext)
                {
                    List<ClsDimDom> lstDimdom = new List<ClsDimDom>();
                    ClsContextRef clscontextref = new ClsContextRef();
                    // Date-domain mode: every piece after the first, dates included, becomes a
                    // domain-only pair with empty dimension and member, and no ToDate or FromDate
                    // is set.
                    if (IsDateDomain)
                    {
                        for (int k = 1; k < el.Attribute("contextRef").Value.Split(Convert.ToChar("_")).Length; k++)
                        {
                            // Pieces containing the literal 'OOOOOOOO' are skipped in all three
                            // modes.
                            if (!el.Attribute("contextRef").Value.Split(Convert.ToChar("_"))[k].Contains("OOOOOOOO"))
                            {
                                lstDimdom.Add(new ClsDimDom()
                                {
                                    PropPubStrDimension = "",
                                    PropPubStrDomain = el.Attribute("contextRef").Value.Split(Convert.ToChar("_"))[k],
                                    PropPubStrDomainMember = ""
                                });
                            }
                        }
                    }
                    else
                    {
                        // 'asof' refs: piece 1 is the ToDate and pieces from 2 on are domains.
                        if (el.Attribute("contextRef").Value.Split(Convert.ToChar("_"))[0] == "asof")
                        {
                            clscontextref.PropPubStrToDate = el.Attribute("contextRef").Value.Split(Convert.ToChar("_"))[1];
                            for (int k = 2; k < el.Attribute("contextRef").Value.Split(Convert.ToChar("_")).Length; k++)
                            {
                                if (!el.Attribute("contextRef").Value.Split(Convert.ToChar("_"))[k].Contains("OOOOOOOO"))
                                {
                                    lstDimdom.Add(new ClsDimDom()
                                    {
                                        PropPubStrDimension = "",
                                        PropPubStrDomain = el.Attribute("contextRef").Value.Split(Convert.ToChar("_"))[k],
                                        PropPubStrDomainMember = ""
                                    });
                                }
                            }
                        }
                        else if (el.Attribute("contextRef").Value.Split(Convert.ToChar("_"))[0] == "fromto")
                        {
                            // 'fromto' refs: piece 1 is the ToDate, piece 2 the FromDate, and
                            // pieces from 3 on are domains, so 'fromto_D1_D2_X_Y' gives ToDate D1,
                            // FromDate D2 and domains X and Y. Refs with any other prefix keep no
                            // dates and no domains.
                            clscontextref.PropPubStrToDate = el.Attribute("contextRef").Value.Split(Convert.ToChar("_"))[1];
                            clscontextref.PropPubStrFromDate = el.Attribute("contextRef").Value.Split(Convert.ToChar("_"))[2];
                            for (int k = 3; k < el.Attribute("contextRef").Value.Split(Convert.ToChar("_")).Length; k++)
                            {
                                if (!el.Attribute("contextRef").Value.Split(Convert.ToChar("_"))[k].Contains("OOOOOOOO"))
                                {
                                    lstDimdom.Add(new ClsDimDom()
                                    {
                                        PropPubStrDimension = "",
                                        PropPubStrDomain = el.Attribute("contextRef").Value.Split(Convert.ToChar("_"))[k],
                                        PropPubStrDomainMember = ""
                                    });
                                }
                            }
                        }
                    }
                    // A missing unitRef or decimals attribute becomes an empty string; the fill
                    // pass compares unit names from the sheet against PropPubUnit.
                    clscontextref.PropPubUnit = el.Attribute("unitRef") != null ? el.Attribute("unitRef").Value : "";
                    clscontextref.PropPubDecimals = el.Attribute("decimals") != null ? el.Attribute("decimals").Value : "";
                    clscontextref.PropPubStrPrimaryElement = el.Name.LocalName;
                    clscontextref.PropPubStrContextRef = el.Attribute("contextRef").Value;
                    // XElement.Value joins all descendant text, so a fact that has child markup
                    // yields its plain text.
                    clscontextref.PropPubStrValue = el.Value;
                    clscontextref.PropPubLstDimDom = lstDimdom;
                    LstClsContextRef.Add(clscontextref);
                }
                return LstClsContextRef;

            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// Accepts optional surrounding whitespace, an optional leading minus, digits and an
        /// optional fraction. '-3.25' passes, while '+3', '.5', '1,000' and '1e3' do not and are
        /// returned unformatted by GetvalueWithDecimal.
        /// </summary>
        static bool IsNumeric(string text)
        {
            return !String.IsNullOrEmpty(text) && Regex.IsMatch(text, "^\\s*\\-?\\d+(\\.\\d+)?\\s*$");
        }
        /// <summary>
        /// Fills the sheet tables of dsExcel in place from the instance. Each MainSheet row with a
        /// value in column 9 is one rule: it names a sheet, a cell range (columns 9 and 10), and
        /// the cells that hold concept names, dimensions and periods, plus several flags. A first
        /// pass over the range, run only when key columns or the company-name flag are set, matches
        /// typed contexts, inserts rows and writes key values. A second pass writes a fact value
        /// into each cell whose concept, dimensions and period match, and the rule's deletions run
        /// last.
        /// </summary>
        public void FunPubExcelOutput(List<ClsContext> LstClsContext, List<ClsContextRef> LstContextRef, DataSet dsExcel, DateTime reportingDate)
        {
            int Count = 2;
            string previousTableName = "";
            // isFirst and isRowAdded live across rules. isRowAdded stops the key-row blocks from
            // being inserted again while rules in a row target the same sheet, and isFirst lets
            // the first typed match merge its keys.
            bool isFirst = false;
            bool isRowAdded = false;
            foreach (DataTable dtExcel in dsExcel.Tables)
            {
                // IsContextExists limits the setting of isFirst to the first typed-context match
                // found while this MainSheet table is processed.
                bool IsContextExists = false;
                // Only the MainSheet table holds rules; sheet tables are reached through each
                // rule's table name.
                if (dtExcel.TableName != "MainSheet")
                    continue;
                foreach (DataRow row in dtExcel.Rows)
                {
                    // Rows with an empty column 9, the range start, are not rules and are skipped.
                    if (row[9].ToString() != "")
                    {
                        string StrTableName = row[0].ToString();
                        string StrRowKeys = row[1].ToString();
                        string StrColKeys = row[2].ToString();
                        string StrFind = row[3].ToString();
                        string StrExclude = row[4].ToString();
                        string StrBlankDim = row[5].ToString();
                        string StrSegDim = row[6].ToString();
                        string StrConLabel = row[7].ToString();
                        string StrStTo = row[8].ToString();
                        string StrStFrom = row[9].ToString();
                        // Cell references are 'row-column' texts. The row number minus 2 gives the
                        // DataTable row index, so '5-C' points at row index 3, and the column part
                        // goes through EXTENSION.Asc with 1 subtracted. A malformed reference
                        // throws here and stops the whole fill.
                        int StrRowStFrom = int.Parse(StrStFrom.Split(Convert.ToChar("-"))[0]) - 2;
                        int StrColStFrom = EXTENSION.Asc(StrStFrom.Split(Convert.ToChar("-"))[1]) - 1;
                        string StrStToXml = row[10].ToString();
                        int StrRowStToXml = int.Parse(StrStToXml.Split(Convert.ToChar("-"))[0]) - 2;
                        int StrColStToXml = EXTENSION.Asc(StrStToXml.Split(Convert.ToChar("-"))[1]) - 1;
                        string StrXMLDim = row[11].ToString();
                        string StrFormula = row[12].ToString();
                        // The divider must parse as a number, so a blank cell throws
                        // FormatException. Every numeric fact written by this rule is divided by
                        // it unless its row or column is exempted.
                        double intDivider = double.Parse(row[13].ToString());
                        string StrMemberForExcludeCol = row[14].ToString();
                        string StrMemberForKeyCol = row[15].ToString();
                        string StrFootNote = row[16].ToString();
                        string StrFormulaColumns = row[17].ToString();
                        int strRowshiftCnt = int.Parse(row[18].ToString());
                        string strConditionalLabelDate = row[19].ToString();
                        string strConditionalLabelSequence = row[20].ToString();
                        string strDeleteNA = row[21].ToString();
                        string strDeleteRows = row[22].ToString();
                        string strUnitCol = "";
                        // Columns 23 to 25 are read only when present, so templates with fewer
                        // columns are accepted; absent values stay empty and leave their features
                        // off.
                        if (row.ItemArray.Count() > 23)
                            strUnitCol = row[23].ToString();
                        string strUnitTitleBox = "";
                        if (row.ItemArray.Count() > 24)
                            strUnitTitleBox = row[24].ToString();
                        string strGetCompanyName = "";
                        if (row.ItemArray.Count() > 25)
                            strGetCompanyName = row[25].ToString();
                        List<string> lstKeyCols = new List<string>();
                        // Column 16 lists sheet row numbers separated by '|', for example '12|15';
                        // values in those rows are written without the divider.
                        if (StrFootNote != "" && StrFootNote != null)
                        {
                            foreach (string sr in StrFootNote.Split(Convert.ToChar("|")))
                            {
                                string strshifting;
                                strshifting = sr;
                                lstKeyCols.Add(strshifting);
                            }
                        }
                        List<string> lstExcludeCols = new List<string>();
                        // Column 14 lists columns separated by '|'; values in those columns are
                        // also written without the divider.
                        if (StrMemberForExcludeCol != "" && StrMemberForExcludeCol != null)
                        {
                            foreach (string sr in StrMemberForExcludeCol.Split(Convert.ToChar("|")))
                            {
                                string strshifting;
                                strshifting = sr;
                                lstExcludeCols.Add(strshifting);
                            }
                        }

                        Count++;


                        // lstStrDimDom collects the typed-dimension keys of this rule in
                        // first-seen order, and it decides how many row blocks exist and which key
                        // goes into each. StrRestDimCols will hold the key columns listed in
                        // column 11.
                        List<string> lstStrDimDom = new List<string>();
                        List<string> StrRestDimCols = new List<string>();
                        foreach (DataTable dttemp in dsExcel.Tables)
                        {
                            // The sheet table is found by name ignoring case, with or without the
                            // leading apostrophe.
                            if (dttemp.TableName.ToUpper() != ("'" + StrTableName.ToUpper()) && dttemp.TableName.ToUpper() != (StrTableName.ToUpper()))
                                continue;

                            string StrUnit = "";
                            // isRowAdded is reset only when the rule moves to another sheet, so
                            // rules that follow each other on one sheet share it.
                            if (previousTableName != StrTableName)
                            {
                                previousTableName = StrTableName;
                                isRowAdded = false;
                            }

                            # region Strat And End Of Date

                            // Period cells: column 23 holds one reference, or two joined by '|'.
                            // Their 'fn' formula texts are replaced by computed dates before the
                            // passes below read them.
                            if (strUnitCol != "")
                            {
                                // The reporting date goes into row 1, column 1 as yyyyMMdd. The
                                // 'y' and 'm' forms in CalFormula take their base date from
                                // exactly this cell, so this write has to come before any
                                // CalFormula call on the sheet.
                                dttemp.Rows[1][1] = reportingDate.ToString("yyyyMMdd");
                                if (strUnitCol.Split(Convert.ToChar("|")).Count() == 1)
                                {
                                    // Single reference: only that cell is evaluated, and a text
                                    // starting with 'fn' is replaced by its result.
                                    string strFunResult = dttemp.Rows[Convert.ToInt32(strUnitCol.Split(Convert.ToChar("-"))[0]) - 2][EXTENSION.Asc(strUnitCol.Split(Convert.ToChar("-"))[1]) - 1].ToString();
                                    if (strFunResult != "")
                                    {
                                        if (strFunResult.Substring(0, 2) == "fn")
                                        {
                                            strFunResult = CalFormula(dttemp, strFunResult);
                                            dttemp.Rows[Convert.ToInt32(strUnitCol.Split(Convert.ToChar("-"))[0]) - 2][EXTENSION.Asc(strUnitCol.Split(Convert.ToChar("-"))[1]) - 1] = strFunResult;

                                        }
                                    }
                                }
                                else if (strUnitCol.Split(Convert.ToChar("|")).Count() == 2)
                                {
                                    string[] ArrString = strUnitCol.Split(Convert.ToChar("|"));
                                    // Range form 'r-C1|r-C2': temp1 is the column distance, so
                                    // with i running from 0 to temp1 inclusive both end cells are
                                    // evaluated. Only the row of the first reference is used.
                                    int temp1 = EXTENSION.Asc(ArrString[1].Split(Convert.ToChar("-"))[1]) - EXTENSION.Asc(ArrString[0].Split(Convert.ToChar("-"))[1]);
                                    for (int i = 0; i <= temp1; i++)
                                    {
                                        string strFunResult = dttemp.Rows[Convert.ToInt32(ArrString[0].Split(Convert.ToChar("-"))[0]) - 2][EXTENSION.Asc(ArrString[0].Split(Convert.ToChar("-"))[1]) - 1 + i].ToString();

                                        if (strFunResult != "")
                                        {
                                            if (strFunResult.Substring(0, 2) == "fn")
                                            {
                                                strFunResult = CalFormula(dttemp, strFunResult);
                                                dttemp.Rows[Convert.ToInt32(ArrString[0].Split(Convert.ToChar("-"))[0]) - 2][EXTENSION.Asc(ArrString[0].Split(Convert.ToChar("-"))[1]) - 1 + i] = strFunResult;
                                            }
                                        }

                                    }
                                }
                            }

                            #endregion


                            // Conditional date labels: nine period dates derived from the latest
                            // point-in-time context are written into consecutive cells of one row.
                            if (strConditionalLabelDate == "Yes")
                            {
                                // Only context ids with 'asof' and exactly two '_' pieces are
                                // used, such as 'asof_D'; their second piece is the date.
                                List<string> StrQueOfContext = LstClsContext.Where(a => a.PropPubStrContextID.Contains("asof") && a.PropPubStrContextID.Split(Convert.ToChar("_")).Count() == 2).Select(a => a.PropPubStrContextID.Split(Convert.ToChar("_"))[1]).Distinct().ToList();
                                // The latest date wins. With no such context it stays
                                // DateTime.MinValue, and subtracting days from it below throws
                                // ArgumentOutOfRangeException.
                                DateTime StrLastDateOfContext = DateTime.MinValue;
                                foreach (string str in StrQueOfContext)
                                {
                                    DateTime dt2 = DateTime.ParseExact(str, "yyyyMMdd", CultureInfo.InvariantCulture);
                                    if (dt2 > StrLastDateOfContext) StrLastDateOfContext = dt2;
                                }
                                List<DateTime> Data_Time = new List<DateTime>();
                                Data_Time.Add(StrLastDateOfContext);
                                Data_Time.Add(StrLastDateOfContext.AddDays(-14));
                                Data_Time.Add(StrLastDateOfContext.AddDays(-28));
                                List<string> tem = new List<string>();
                                // The three anchors are the latest date L, L−14 and L−28 days, and
                                // each adds itself, itself −28 and itself −13 days. So the row
                                // reads L, L−28, L−13, L−14, L−42, L−27, L−28, L−56, L−41, all as
                                // yyyyMMdd.
                                for (int i = 0; i < Data_Time.Count; i++)
                                {
                                    tem.Add(Data_Time[i].ToString("yyyy-MM-dd").Replace("-", string.Empty));
                                    tem.Add(Data_Time[i].AddDays(-28).ToString("yyyyMMdd"));
                                    tem.Add(Data_Time[i].AddDays(-13).ToString("yyyyMMdd"));
                                }
                                if (tem.Count > 0)
                                {
                                    // The start cell comes from column 20; the nine dates fill it
                                    // and the eight cells to its right, overwriting their text.
                                    int intRowDate = Convert.ToInt32(strConditionalLabelSequence.Split(Convert.ToChar("-"))[0]) - 2;
                                    int intColDate = EXTENSION.Asc(strConditionalLabelSequence.Split(Convert.ToChar("-"))[1]) - 1;
                                    for (int i = 0; i < tem.Count; i++)
                                    {
                                        dttemp.Rows[intRowDate][intColDate + i] = tem[i].ToString();
                                    }

                                }
                            }


                            // First pass, run when column 11 lists key columns or the company-name
                            // flag is Yes. It walks the range cell by cell and works out concept
                            // and dimensions as the second pass does. From the matching contexts
                            // it decides which typed keys exist and whether rows must be inserted,
                            // and it writes no fact values.
                            if ((StrXMLDim != "" && StrXMLDim != null) || strGetCompanyName == "Yes")
                            {
                                // StrRestDimCols receives the key-column references, one per '|'
                                // piece of column 11.
                                foreach (string sr in StrXMLDim.Split(Convert.ToChar("|")))
                                {
                                    string strshifting;
                                    strshifting = sr;
                                    StrRestDimCols.Add(strshifting);
                                }
                                for (int col = StrColStFrom; col <= StrColStToXml; col++)
                                {
                                    List<ClsContext> lstDimDomBlank = new List<ClsContext>();
                                    List<ClsContext> lstContext = new List<ClsContext>();

                                    for (int row1 = StrRowStFrom; row1 <= StrRowStToXml; row1++)
                                    {
                                        List<ClsContext> lstDynContext = new List<ClsContext>();
                                        ClsContextRef ObjClsContextRef = new ClsContextRef();
                                        // Concept for the cell: if the row-keys reference points
                                        // at the range's first row, concepts sit in a column and
                                        // are read from the current row. Otherwise they sit in a
                                        // row and are read from that row at the current column.
                                        if (StrRowKeys != "" && StrRowKeys != null)
                                        {
                                            if (StrRowStFrom + 2 == int.Parse(StrRowKeys.Split(Convert.ToChar("-"))[0]))
                                            {
                                                ObjClsContextRef.PropPubStrPrimaryElement = dttemp.Rows[row1][EXTENSION.Asc(StrRowKeys.Split(Convert.ToChar("-"))[1]) - 1].ToString();
                                            }
                                            else
                                            {
                                                ObjClsContextRef.PropPubStrPrimaryElement = dttemp.Rows[int.Parse(StrRowKeys.Split(Convert.ToChar("-"))[0]) - 2][col].ToString();
                                            }
                                        }
                                        else if (StrFind != "" && StrFind != null)
                                        {
                                            if (StrRowStFrom == int.Parse(StrFind.Split(Convert.ToChar("-"))[0]))
                                            {
                                                ObjClsContextRef.PropPubStrPrimaryElement = dttemp.Rows[row1][EXTENSION.Asc(StrFind.Split(Convert.ToChar("-"))[1]) - 2].ToString();
                                            }
                                            else
                                            {
                                                ObjClsContextRef.PropPubStrPrimaryElement = dttemp.Rows[int.Parse(StrFind.Split(Convert.ToChar("-"))[0]) - 2][col].ToString();
                                            }
                                        }
                                        // With the formula flag, a cell that got no concept uses
                                        // its own text; with the formula-columns flag every cell
                                        // does, whatever the keys gave.
                                        if (((ObjClsContextRef.PropPubStrPrimaryElement == null || ObjClsContextRef.PropPubStrPrimaryElement == "")
                                            && StrFormula == "Yes") || StrFormulaColumns == "Yes")
                                        {
                                            ObjClsContextRef.PropPubStrPrimaryElement = dttemp.Rows[row1][col].ToString();

                                        }
                                        // Cells left without a concept are skipped entirely.
                                        if (ObjClsContextRef.PropPubStrPrimaryElement == null || ObjClsContextRef.PropPubStrPrimaryElement == "")
                                        {

                                        }
                                        else
                                        {

                                            // Prefixed concept names are cut down to the text
                                            // after '#', then the second '_' piece, then the part
                                            // before '@'; 'p#x_Cash@1' gives 'Cash'.
                                            if (ObjClsContextRef.PropPubStrPrimaryElement.Contains(Convert.ToChar("#")))
                                            {
                                                ObjClsContextRef.PropPubStrPrimaryElement =
                                                ObjClsContextRef.PropPubStrPrimaryElement.Split(Convert.ToChar("#"))[1].Split(Convert.ToChar("_"))[1].Split(Convert.ToChar("@"))[0];
                                            }
                                            List<ClsDimDom> lstDefCol = new List<ClsDimDom>();
                                            // Explicit dimensions of the cell come from columns 5
                                            // and 6. If both name the same column, that one cell
                                            // of the current row is parsed; otherwise every column
                                            // from the blank-dim column through the seg-dim column
                                            // is parsed and the pairs are joined. Only the column
                                            // parts of these references are used.
                                            if (StrBlankDim != "" && StrBlankDim != null)
                                            {
                                                if (StrSegDim.Split(Convert.ToChar("-"))[1] == StrBlankDim.Split(Convert.ToChar("-"))[1])
                                                {
                                                    string strDimDom = dttemp.Rows[row1][EXTENSION.Asc(StrBlankDim.Split(Convert.ToChar("-"))[1]) - 1].ToString();
                                                    foreach (ClsDimDom csd in FunPubGetDimDom(strDimDom))
                                                    {
                                                        lstDefCol.Add(csd);
                                                    }
                                                }
                                                else
                                                {
                                                    for (int i = EXTENSION.Asc(StrBlankDim.Split(Convert.ToChar("-"))[1]) - 1; i <= EXTENSION.Asc(StrSegDim.Split(Convert.ToChar("-"))[1]) - 1; i++)
                                                    {
                                                        string strDimDom = dttemp.Rows[row1][i].ToString();
                                                        foreach (ClsDimDom csd in FunPubGetDimDom(strDimDom))
                                                        {
                                                            lstDefCol.Add(csd);
                                                        }
                                                    }
                                                }
                                            }

                                            // The label row, given by column 7, adds the pairs in
                                            // the current column's header cell. When key columns
                                            // are set, the label row's cells in those columns give
                                            // the cell's typed dimensions.
                                            if (StrConLabel != "" && StrConLabel != null)
                                            {
                                                string strSubString = dttemp.Rows[int.Parse(StrConLabel.Split(Convert.ToChar("-"))[0]) - 2][col].ToString();
                                                foreach (ClsDimDom csd in FunPubGetDimDom(strSubString))
                                                {
                                                    lstDefCol.Add(csd);
                                                }

                                                if (StrXMLDim != "" && StrXMLDim != null)
                                                {
                                                    List<ClsDimDom> lstDefRow = new List<ClsDimDom>();
                                                    foreach (string str in StrRestDimCols)
                                                    {
                                                        string strSubString1 = dttemp.Rows[int.Parse(StrConLabel.Split(Convert.ToChar("-"))[0]) - 2][EXTENSION.Asc(str) - 1].ToString();
                                                        foreach (ClsDimDom csd in FunPubGetDimDom(strSubString1))
                                                        {
                                                            lstDefRow.Add(csd);
                                                        }
                                                    }
                                                    ObjClsContextRef.PropPubLstTypedDimDom = lstDefRow;
                                                }
                                            }
                                            ObjClsContextRef.PropPubLstDimDom = lstDefCol;

                                            // Each context with a segment is tested against the
                                            // cell; contexts whose lists were never set, because
                                            // they had no segment, are skipped.
                                            foreach (ClsContext str in LstClsContext)
                                            {
                                                if (str.PropPubLstDimDom == null)
                                                    continue;
                                                List<ClsDimDom> lstDyanRestIntVal = new List<ClsDimDom>();
                                                // Company-name mode handles list dimensions written
                                                // as '(lst)' plus a target column and a list name
                                                // separated by ':'. A context matches when it has as
                                                // many explicit pairs as the cell and each plain
                                                // cell pair finds an equal context pair. The number
                                                // of context pairs found in the named lists must
                                                // also equal the number of '(lst)' dimensions.
                                                if (strGetCompanyName == "Yes")
                                                {
                                                    if (str.PropPubLstDimDom.Count > 0)
                                                    {

                                                        // When the cell has any '(lst)' dimension the inner
                                                        // test is true for every context pair, so this count
                                                        // is simply the number of context pairs.
                                                        int intLstDimDomCnt = str.PropPubLstDimDom.Count(q => ObjClsContextRef.PropPubLstDimDom.Count(w => w.PropPubStrDimension == q.PropPubStrDimension || (w.PropPubStrDimension != null && w.PropPubStrDimension.Contains("(lst)"))) > 0);
                                                        int cntDimension = 0;
                                                        int cntDynDimCnt = 0;
                                                        // Different pair counts skip the counting and leave
                                                        // cntDynDimCnt at 0, which rejects the context.
                                                        if (str.PropPubLstDimDom.Count == ObjClsContextRef.PropPubLstDimDom.Count)
                                                        {
                                                            cntDynDimCnt = 0;
                                                            foreach (ClsDimDom startArr in ObjClsContextRef.PropPubLstDimDom)
                                                            {

                                                                if (startArr.PropPubStrDimension != null && startArr.PropPubStrDimension.Contains("(lst)"))
                                                                {

                                                                    cntDynDimCnt = cntDynDimCnt + 1;
                                                                    // The part after ':' names the list. Each list Row
                                                                    // carries a DimDom text in the form
                                                                    // 'dimension(dimSeg)~domain(dom)' and an AltTxt
                                                                    // caption.
                                                                    IEnumerable<XElement> lstDimDomRows = getDimDomLst(startArr.PropPubStrDimension.Replace("(lst)", "").Split(Convert.ToChar(":"))[1]);

                                                                    foreach (ClsDimDom strExcludeDom in str.PropPubLstDimDom)
                                                                    {
                                                                        foreach (XElement elmt in lstDimDomRows)
                                                                        {
                                                                            string sr1 = elmt.Attribute("DimDom").Value.Split(Convert.ToChar("~"))[0].Replace("(dimSeg)", "");
                                                                            string sr2 = elmt.Attribute("DimDom").Value.Split(Convert.ToChar("~"))[1].Replace("(dom)", "");
                                                                            if (sr1 == strExcludeDom.PropPubStrDimension && sr2 == strExcludeDom.PropPubStrDomain)
                                                                            {
                                                                                cntDimension = cntDimension + 1;
                                                                                lstDyanRestIntVal.Add(new ClsDimDom()
                                                                                {

                                                                                    PropPubStrDimension = sr1,
                                                                                    PropPubStrDomain = sr2,
                                                                                    PropPubStrDomainMember = null,
                                                                                });

                                                                            }
                                                                        }

                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    foreach (ClsDimDom strExcludeDom in str.PropPubLstDimDom)
                                                                    {
                                                                        if (startArr.PropPubStrDimension == strExcludeDom.PropPubStrDimension && startArr.PropPubStrDomain == strExcludeDom.PropPubStrDomain)
                                                                        {
                                                                            cntDimension = cntDimension + 1;
                                                                        }
                                                                    }
                                                                }

                                                            }
                                                        }
                                                        // Worked case: the cell has (A, m1) and one '(lst)'
                                                        // dimension, and the context has (A, m1) and (B,
                                                        // m2), with B~m2 in the list. intLstDimDomCnt is 2,
                                                        // cntDimension is 1 + 1 = 2, cntDynDimCnt is 1 and
                                                        // one list pair was found, so the context is
                                                        // accepted. Its matched list pair is stored on the
                                                        // shared context object, replacing what an earlier
                                                        // cell stored.
                                                        if (cntDimension == intLstDimDomCnt && cntDynDimCnt == lstDyanRestIntVal.Count && cntDynDimCnt > 0)
                                                        {
                                                            str.PropPubLstDynDimDom = lstDyanRestIntVal;
                                                            lstDynContext.Add(str);
                                                        }
                                                    }
                                                }
                                                // Contexts with both typed and explicit pairs match
                                                // when the typed dimension names and the explicit
                                                // domains form the same sets as the cell's, judged
                                                // by equal counts plus every context entry being
                                                // found in the cell's list.
                                                if (str.PropPubLstTypedDimDom.Count > 0 && str.PropPubLstDimDom.Count > 0)
                                                {
                                                    if (ObjClsContextRef.PropPubLstTypedDimDom != null)
                                                    {
                                                        int intLstTypeDimDomCnt = str.PropPubLstTypedDimDom.Count(q => ObjClsContextRef.PropPubLstTypedDimDom.Count(w => w.PropPubStrDimension == q.PropPubStrDimension) > 0);
                                                        // Explicit pairs are compared by domain only, typed
                                                        // pairs by dimension name only.
                                                        int intLstDimDomCnt = str.PropPubLstDimDom.Count(q => ObjClsContextRef.PropPubLstDimDom.Count(w => w.PropPubStrDomain == q.PropPubStrDomain) > 0);

                                                        if ((str.PropPubLstTypedDimDom.Count == intLstTypeDimDomCnt) && (str.PropPubLstDimDom.Count == intLstDimDomCnt) &&
                                                            (str.PropPubLstTypedDimDom.Count ==
                                                            ObjClsContextRef.PropPubLstTypedDimDom.Count) && (str.PropPubLstDimDom.Count == ObjClsContextRef.PropPubLstDimDom.Count))
                                                        {
                                                            lstContext.Add(str);
                                                            if (!IsContextExists)
                                                            {
                                                                isFirst = true;
                                                                IsContextExists = true;
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (str.PropPubLstTypedDimDom.Count > 0 && str.PropPubLstDimDom.Count < 1)
                                                {
                                                    // Contexts with typed pairs only: with period cells
                                                    // configured, the typed names alone decide.
                                                    // Otherwise the cell must carry no explicit pairs
                                                    // either, since its count is compared with the
                                                    // context's empty list.
                                                    if (ObjClsContextRef.PropPubLstTypedDimDom != null)
                                                    {
                                                        int intLstTypeDimDomCnt = str.PropPubLstTypedDimDom.Count(q => ObjClsContextRef.PropPubLstTypedDimDom.Count(w => w.PropPubStrDimension == q.PropPubStrDimension) > 0);
                                                        int intLstDimDomCnt = str.PropPubLstDimDom.Count(q => ObjClsContextRef.PropPubLstDimDom.Count(w => w.PropPubStrDomain == q.PropPubStrDomain) > 0);

                                                        if ((str.PropPubLstTypedDimDom.Count() == intLstTypeDimDomCnt) && (str.PropPubLstTypedDimDom.Count ==
                                                            ObjClsContextRef.PropPubLstTypedDimDom.Count) && strUnitCol != "")
                                                        {
                                                            lstDimDomBlank.Add(str);
                                                            if (!IsContextExists)
                                                            {
                                                                isFirst = true;
                                                                IsContextExists = true;
                                                            }
                                                        }
                                                        else if ((str.PropPubLstTypedDimDom.Count() == intLstTypeDimDomCnt) && (str.PropPubLstDimDom.Count == intLstDimDomCnt) &&
                                                            (str.PropPubLstTypedDimDom.Count == ObjClsContextRef.PropPubLstTypedDimDom.Count) && (str.PropPubLstDimDom.Count == ObjClsContextRef.PropPubLstDimDom.Count))
                                                        {
                                                            lstDimDomBlank.Add(str);
                                                            if (!IsContextExists)
                                                            {
                                                                isFirst = true;
                                                                IsContextExists = true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // When more than one dynamic context matched, the
                                            // current row is copied once per extra context. With
                                            // strRowshiftCnt 1 and three contexts, a copy of row r
                                            // goes to r + 1, then a copy of that copy to r + 2, so
                                            // rows r to r + 2 are identical.
                                            if (lstDynContext.Count > 1)
                                            {
                                                int shift = 0;
                                                for (int newRow = row1; newRow < row1 + lstDynContext.Count - 1; newRow++)
                                                {
                                                    DataRow drNew = dttemp.NewRow();
                                                    drNew.ItemArray = dttemp.Rows[row1 + shift].ItemArray;
                                                    dttemp.Rows.InsertAt(drNew, newRow + strRowshiftCnt);
                                                    isRowAdded = true;
                                                    shift++;
                                                }
                                            }

                                            // Each dynamic context then labels its own row, row1 +
                                            // dynRow, using the list pairs it stored during
                                            // matching.
                                            int dynRow = 0;
                                            foreach (ClsContext dynContext in lstDynContext)
                                            {
                                                foreach (ClsDimDom dimDom in ObjClsContextRef.PropPubLstDimDom)
                                                {
                                                    if (dimDom.PropPubStrDimension != null && dimDom.PropPubStrDimension.Contains("(lst)"))
                                                    {
                                                        foreach (ClsDimDom dynDimDom in dynContext.PropPubLstDynDimDom)
                                                        {
                                                            foreach (XElement elmt in getDimDomLst(dimDom.PropPubStrDimension.Replace("(lst)", "").Split(Convert.ToChar(":"))[1]))
                                                            {
                                                                string sr1 = elmt.Attribute("DimDom").Value.Split(Convert.ToChar("~"))[0].Replace("(dimSeg)", "");
                                                                string sr2 = elmt.Attribute("DimDom").Value.Split(Convert.ToChar("~"))[1].Replace("(dom)", "");
                                                                if (sr1 == dynDimDom.PropPubStrDimension && sr2 == dynDimDom.PropPubStrDomain)
                                                                {
                                                                    // The list entry's AltTxt goes into the column named
                                                                    // before ':' in the '(lst)' text.
                                                                    dttemp.Rows[row1 + dynRow][EXTENSION.Asc(dimDom.PropPubStrDimension.Replace("(lst)", "").Split(Convert.ToChar(":"))[0]) - 1] = elmt.Attribute("AltTxt").Value;
                                                                    if (StrBlankDim != "" && StrBlankDim != null)
                                                                    {
                                                                        // When the dimension cell is a single column, the
                                                                        // '(lst)' token inside it is replaced by the list
                                                                        // entry's DimDom text, so the second pass parses a
                                                                        // concrete pair there.
                                                                        if (StrSegDim.Split(Convert.ToChar("-"))[1] == StrBlankDim.Split(Convert.ToChar("-"))[1])
                                                                        {
                                                                            string strDimDom = dttemp.Rows[row1 + dynRow][EXTENSION.Asc(StrBlankDim.Split(Convert.ToChar("-"))[1]) - 1].ToString();
                                                                            dttemp.Rows[row1 + dynRow][EXTENSION.Asc(StrBlankDim.Split(Convert.ToChar("-"))[1]) - 1] = strDimDom.Replace(dimDom.PropPubStrDimension, elmt.Attribute("DimDom").Value);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                dynRow++;
                                                // The range end grows by one per dynamic context, so
                                                // the later row loops reach the inserted rows.
                                                StrRowStToXml++;
                                            }

                                            // Typed keys: each matched context gives a key made of
                                            // its typed domain values joined by '_', in the order
                                            // of the key columns. Each key column is tied to a
                                            // dimension through its label-row header. Key columns
                                            // whose headers resolve to D1 and D2, with a context
                                            // D1 = a, D2 = b, give 'a_b'.
                                            List<string> lstNewDimDom = new List<string>();
                                            List<string> lstBlankKeys = new List<string>();
                                            List<string> lstContextKeys = new List<string>();
                                            foreach (ClsContext objClscontext in lstDimDomBlank)
                                            {
                                                string strKey = "";
                                                foreach (string strCol in StrRestDimCols)
                                                {
                                                    foreach (ClsDimDom typedDimDom in objClscontext.PropPubLstTypedDimDom)
                                                    {
                                                        string strHeader = dttemp.Rows[int.Parse(StrConLabel.Split(Convert.ToChar("-"))[0]) - 2][EXTENSION.Asc(strCol) - 1].ToString();
                                                        if (strHeader != "" && strHeader != null)
                                                        {
                                                            // The header text is cut like a concept: after '#',
                                                            // then the second '_' piece. A non-empty header
                                                            // without '#' throws here.
                                                            if (strHeader.Split(Convert.ToChar("#"))[1].Split(Convert.ToChar("_"))[1] == typedDimDom.PropPubStrDimension)
                                                            {
                                                                strKey = strKey + typedDimDom.PropPubStrDomain + "_";
                                                            }
                                                        }
                                                    }
                                                }
                                                // Drops the trailing '_'.
                                                lstBlankKeys.Add(strKey.Substring(0, strKey.LastIndexOf('_')));
                                            }
                                            foreach (ClsContext objClscontext in lstContext)
                                            {
                                                string strKey = "";
                                                foreach (string strCol in StrRestDimCols)
                                                {
                                                    foreach (ClsDimDom typedDimDom in objClscontext.PropPubLstTypedDimDom)
                                                    {
                                                        string strHeader = dttemp.Rows[int.Parse(StrConLabel.Split(Convert.ToChar("-"))[0]) - 2][EXTENSION.Asc(strCol) - 1].ToString();
                                                        if (strHeader != "" && strHeader != null)
                                                        {
                                                            if (strHeader.Split(Convert.ToChar("#"))[1].Split(Convert.ToChar("_"))[1] == typedDimDom.PropPubStrDimension)
                                                            {
                                                                strKey = strKey + typedDimDom.PropPubStrDomain + "_";
                                                            }
                                                        }
                                                    }
                                                }
                                                lstContextKeys.Add(strKey.Substring(0, strKey.LastIndexOf('_')));
                                            }
                                            // Union drops duplicate keys and keeps first-seen
                                            // order; only keys not yet in lstStrDimDom count as
                                            // new.
                                            IEnumerable<string> lstAllKeys = lstBlankKeys.Union(lstContextKeys);
                                            IEnumerable<string> lstNewKeys = lstAllKeys.Where(x => !lstStrDimDom.Contains(x));
                                            if (lstNewKeys.Count() > 0)
                                            {
                                                lstNewDimDom = lstNewKeys.ToList();
                                            }
                                            // Keys are merged whenever new ones appear, so
                                            // lstStrDimDom ends up holding every distinct key seen
                                            // in the range, in order of discovery.
                                            if (isFirst || lstNewDimDom.Count() > 0)
                                            {
                                                lstStrDimDom = lstStrDimDom.Union(lstAllKeys).ToList();
                                                isFirst = false;
                                            }
                                        }
                                    }
                                }
                                // When column 15 is 'No' and the row-shift count is positive, the
                                // block of strRowshiftCnt rows at the range start is copied once
                                // per key after the first. This happens only if this sheet had no
                                // rows inserted yet.
                                if (StrMemberForKeyCol == "No")
                                {
                                    if (strRowshiftCnt > 0)
                                    {
                                        if (!isRowAdded)
                                        {
                                            // Example with shift 2 and three keys: each round
                                            // copies rows s and s + 1 to s + 2 and s + 3, pushing
                                            // earlier copies down, so three identical two-row
                                            // blocks follow one another from row s.
                                            for (int k = 1; k < lstStrDimDom.Count(); k++)
                                            {
                                                int shift = 0;
                                                for (int newRow = StrRowStFrom; newRow < StrRowStFrom + strRowshiftCnt; newRow++)
                                                {
                                                    DataRow drNew = dttemp.NewRow();
                                                    drNew.ItemArray = dttemp.Rows[StrRowStFrom + shift].ItemArray;
                                                    dttemp.Rows.InsertAt(drNew, newRow + strRowshiftCnt);
                                                    isRowAdded = true;
                                                    shift++;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Key values go into the key columns: key k goes to row s + k ×
                                // strRowshiftCnt, with one '_' piece per key column in order. With
                                // shift 2, keys 'a_b' and 'c_d' put a and b in row s and c and d
                                // in row s + 2.
                                int keyRow = 0;
                                for (int k = 0; k < lstStrDimDom.Count(); k++)
                                {
                                    int keyIndex = 0;
                                    string strKey = lstStrDimDom.ToList()[k];
                                    foreach (string strCol in StrRestDimCols)
                                    {
                                        if (k == 0)
                                        {
                                            keyRow = StrRowStFrom;
                                            dttemp.Rows[StrRowStFrom][EXTENSION.Asc(strCol) - 1] = strKey.Split(Convert.ToChar("_"))[keyIndex];
                                            keyIndex++;
                                        }
                                        else
                                        {
                                            dttemp.Rows[keyRow][EXTENSION.Asc(strCol) - 1] = strKey.Split(Convert.ToChar("_"))[keyIndex];
                                            keyIndex++;
                                        }
                                    }
                                    // Copied blocks carry the first block's texts. With a formula
                                    // flag, the key row of every later key is cleared from the
                                    // start column up to, but not including, the end column.
                                    if (StrFormula == "Yes" || StrFormulaColumns == "Yes")
                                    {
                                        if (k != 0)
                                        {
                                            for (int clearCol = StrColStFrom; clearCol < StrColStToXml; clearCol++)
                                            {
                                                dttemp.Rows[keyRow][clearCol] = "";
                                            }
                                        }
                                    }
                                    keyRow += strRowshiftCnt;
                                }
                            }

                            // Second pass: for every cell of the range, concept, dimensions and
                            // period are worked out again and a fact value is written into the
                            // cell.
                            for (int col = StrColStFrom; col <= StrColStToXml; col++)
                            {
                                List<ClsContext> lstDimDomBlank = new List<ClsContext>();
                                List<ClsContext> lstContext = new List<ClsContext>();

                                for (int row1 = StrRowStFrom; row1 <= StrRowStToXml; row1++)
                                {
                                    // Divider for this cell: the rule's divider, or 1 when the
                                    // column is listed in column 14 or the sheet row number (index
                                    // + 2) is listed in column 16.
                                    double curDecimal = intDivider;
                                    // The column index plus one goes through EXTENSION.Chr and is
                                    // looked up in the column 14 list.
                                    bool IsMemberKey = lstExcludeCols.Contains(EXTENSION.Chr(col + 1));
                                    if (IsMemberKey)
                                    {
                                        curDecimal = 1;
                                    }

                                    bool StrNoKey = lstKeyCols.Contains((row1 + 2).ToString());
                                    if (StrNoKey)
                                    {
                                        curDecimal = 1;
                                    }

                                    ClsContextRef ObjClsContextRef = new ClsContextRef();
                                    if (StrRowKeys != "" && StrRowKeys != null)
                                    {
                                        if (StrRowStFrom + 2 == int.Parse(StrRowKeys.Split(Convert.ToChar("-"))[0]))
                                        {
                                            ObjClsContextRef.PropPubStrPrimaryElement = dttemp.Rows[row1][EXTENSION.Asc(StrRowKeys.Split(Convert.ToChar("-"))[1]) - 1].ToString();
                                        }
                                        else
                                        {
                                            ObjClsContextRef.PropPubStrPrimaryElement = dttemp.Rows[int.Parse(StrRowKeys.Split(Convert.ToChar("-"))[0]) - 2][col].ToString();
                                        }
                                    }
                                    else if (StrFind != "" && StrFind != null)
                                    {
                                        if (StrRowStFrom + 2 == int.Parse(StrFind.Split(Convert.ToChar("-"))[0]))
                                        {
                                            ObjClsContextRef.PropPubStrPrimaryElement = dttemp.Rows[row1][EXTENSION.Asc(StrFind.Split(Convert.ToChar("-"))[1]) - 1].ToString();
                                        }
                                        else
                                        {
                                            ObjClsContextRef.PropPubStrPrimaryElement = dttemp.Rows[int.Parse(StrFind.Split(Convert.ToChar("-"))[0]) - 2][col].ToString();
                                        }
                                    }
                                    if (((ObjClsContextRef.PropPubStrPrimaryElement == null || ObjClsContextRef.PropPubStrPrimaryElement == "")
                                        && StrFormula == "Yes") || StrFormulaColumns == "Yes")
                                    {
                                        ObjClsContextRef.PropPubStrPrimaryElement = dttemp.Rows[row1][col].ToString();

                                    }
                                    if (ObjClsContextRef.PropPubStrPrimaryElement == null || ObjClsContextRef.PropPubStrPrimaryElement == "")
                                    {

                                    }
                                    else
                                    {

                                        if (ObjClsContextRef.PropPubStrPrimaryElement.Contains(Convert.ToChar("#")))
                                        {
                                            ObjClsContextRef.PropPubStrPrimaryElement =
                                            ObjClsContextRef.PropPubStrPrimaryElement.Split(Convert.ToChar("#"))[1].Split(Convert.ToChar("_"))[1].Split(Convert.ToChar("@"))[0];
                                        }
                                        // Unit title box (column 24): a single cell or a
                                        // 'start|end' rectangle holding unit names. Inside it,
                                        // StrUnit takes the current column's value, and for a
                                        // rectangle that is the last row's value. StrUnit lives
                                        // for the whole sheet, so a column outside the box keeps
                                        // the last unit found.
                                        if (strUnitTitleBox != "" && strUnitTitleBox != null)
                                        {
                                            if (strUnitTitleBox.Split(Convert.ToChar("|")).Count() == 1)
                                            {
                                                int runrow = Convert.ToInt32(strUnitTitleBox.Split(Convert.ToChar("-"))[0]) - 2;
                                                int runcol = EXTENSION.Asc(strUnitTitleBox.Split(Convert.ToChar("-"))[1]) - 1;
                                                if (col == runcol)
                                                {
                                                    StrUnit = dttemp.Rows[runrow][col].ToString();
                                                }
                                            }
                                            else if (strUnitTitleBox.Split(Convert.ToChar("|")).Count() == 2)
                                            {
                                                string[] ArrString1 = strUnitTitleBox.Split(Convert.ToChar("|"));
                                                int startrow = Convert.ToInt32(ArrString1[0].Split(Convert.ToChar("-"))[0]) - 2;
                                                int startcol = EXTENSION.Asc(ArrString1[0].Split(Convert.ToChar("-"))[1]) - 1;
                                                int endrow = Convert.ToInt32(ArrString1[1].Split(Convert.ToChar("-"))[0]) - 2;
                                                int endcol = EXTENSION.Asc(ArrString1[1].Split(Convert.ToChar("-"))[1]) - 1;
                                                for (int w = startcol; w <= endcol; w++)
                                                {
                                                    for (int e = startrow; e <= endrow; e++)
                                                    {
                                                        if (w == col)
                                                        {
                                                            StrUnit = dttemp.Rows[e][col].ToString();
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                        List<ClsDimDom> lstDefCol = new List<ClsDimDom>();
                                        if (StrBlankDim != "" && StrBlankDim != null)
                                        {
                                            if (StrSegDim.Split(Convert.ToChar("-"))[1] == StrBlankDim.Split(Convert.ToChar("-"))[1])
                                            {
                                                // In conditional-date mode, 'fn' formulas in the
                                                // dimension cells are evaluated and written back
                                                // first, so the parse below reads their result.
                                                if (strConditionalLabelDate == "Yes")
                                                {
                                                    string StrSubString = dttemp.Rows[row1][EXTENSION.Asc(StrBlankDim.Split(Convert.ToChar("-"))[1]) - 1].ToString();
                                                    if (StrSubString != "")
                                                    {
                                                        if (StrSubString.Substring(0, 2) == "fn")
                                                        {
                                                            dttemp.Rows[row1][EXTENSION.Asc(StrBlankDim.Split(Convert.ToChar("-"))[1]) - 1] = CalFormula(dttemp, StrSubString);
                                                        }
                                                    }
                                                }

                                                string strDimDom = dttemp.Rows[row1][EXTENSION.Asc(StrBlankDim.Split(Convert.ToChar("-"))[1]) - 1].ToString();
                                                foreach (ClsDimDom csd in FunPubGetDimDom(strDimDom))
                                                {
                                                    lstDefCol.Add(csd);
                                                }

                                            }
                                            else
                                            {
                                                for (int i = EXTENSION.Asc(StrBlankDim.Split(Convert.ToChar("-"))[1]) - 1; i <= EXTENSION.Asc(StrSegDim.Split(Convert.ToChar("-"))[1]) - 1; i++)
                                                {
                                                    if (strConditionalLabelDate == "Yes")
                                                    {
                                                        string StrSubString = dttemp.Rows[row1][i].ToString();
                                                        if (StrSubString != "")
                                                        {
                                                            if (StrSubString.Substring(0, 2) == "fn")
                                                            {
                                                                dttemp.Rows[row1][i] = CalFormula(dttemp, StrSubString);
                                                            }
                                                        }
                                                    }
                                                    string strDimDom = dttemp.Rows[row1][i].ToString();
                                                    foreach (ClsDimDom csd in FunPubGetDimDom(strDimDom))
                                                    {
                                                        lstDefCol.Add(csd);
                                                    }
                                                }
                                            }
                                        }

                                        if (StrConLabel != "" && StrConLabel != null)
                                        {
                                            string strSubString = dttemp.Rows[int.Parse(StrConLabel.Split(Convert.ToChar("-"))[0]) - 2][col].ToString();
                                            // The label cell of this column is evaluated if it
                                            // holds a formula in conditional-date mode, and then
                                            // read again, so the pairs come from the result.
                                            if (strConditionalLabelDate == "Yes")
                                            {
                                                if (strSubString != "")
                                                {
                                                    if (strSubString.Substring(0, 2) == "fn")
                                                    {
                                                        dttemp.Rows[int.Parse(StrConLabel.Split(Convert.ToChar("-"))[0]) - 2][col] = CalFormula(dttemp, strSubString);
                                                    }
                                                }
                                            }

                                            strSubString = dttemp.Rows[int.Parse(StrConLabel.Split(Convert.ToChar("-"))[0]) - 2][col].ToString();
                                            foreach (ClsDimDom csd in FunPubGetDimDom(strSubString))
                                            {
                                                lstDefCol.Add(csd);
                                            }

                                            if (StrXMLDim != "" && StrXMLDim != null)
                                            {
                                                List<ClsDimDom> lstDefRow = new List<ClsDimDom>();
                                                foreach (string str in StrRestDimCols)
                                                {
                                                    string strSubString1 = dttemp.Rows[int.Parse(StrConLabel.Split(Convert.ToChar("-"))[0]) - 2][EXTENSION.Asc(str) - 1].ToString();
                                                    foreach (ClsDimDom csd in FunPubGetDimDom(strSubString1))
                                                    {
                                                        lstDefRow.Add(csd);
                                                    }
                                                }
                                                ObjClsContextRef.PropPubLstTypedDimDom = lstDefRow;
                                            }
                                        }
                                        // Period of the cell from column 23. A single reference
                                        // gives the ToDate from the current row at that column.
                                        // For a range, only when the current column lies inside
                                        // it, the range row's cell is split at '|' into ToDate and
                                        // an optional FromDate, the form CalFormula returns for
                                        // multi-part formulas.
                                        if (strUnitCol != "")
                                        {
                                            string strCount = strUnitCol;

                                            if (strCount.Split(Convert.ToChar("|")).Count() == 1)
                                            {
                                                ObjClsContextRef.PropPubStrToDate = dttemp.Rows[row1][EXTENSION.Asc(strCount.Split(Convert.ToChar("-"))[1]) - 1].ToString();
                                            }
                                            else if (strUnitCol.Split(Convert.ToChar("|")).Count() == 2)
                                            {
                                                string[] ArrString = strUnitCol.Split(Convert.ToChar("|"));
                                                int temp1 = EXTENSION.Asc(ArrString[1].Split(Convert.ToChar("-"))[1]) - EXTENSION.Asc(ArrString[0].Split(Convert.ToChar("-"))[1]);
                                                for (int i = 0; i <= temp1; i++)
                                                {
                                                    if (col == EXTENSION.Asc(ArrString[0].Split(Convert.ToChar("-"))[1]) - 1 + i)
                                                    {
                                                        string tt = dttemp.Rows[Convert.ToInt32(ArrString[0].Split(Convert.ToChar("-"))[0]) - 2][col].ToString();
                                                        string[] temparray = tt.Split(Convert.ToChar("|"));
                                                        ObjClsContextRef.PropPubStrToDate = temparray[0];
                                                        if (temparray.Count() == 2)
                                                            ObjClsContextRef.PropPubStrFromDate = temparray[1];
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        ObjClsContextRef.PropPubLstDimDom = lstDefCol;

                                        // No typed dimensions and a period set: only facts with
                                        // the same ToDate and FromDate are searched. The result is
                                        // written even when empty, which blanks the cell. A null
                                        // FromDate matches only facts without one.
                                        if (ObjClsContextRef.PropPubLstTypedDimDom == null && strUnitCol != "")
                                        {
                                            IEnumerable<ClsContextRef> StrContextRefs = LstContextRef.Where
                                            (dr => dr.PropPubStrToDate == ObjClsContextRef.PropPubStrToDate && dr.PropPubStrFromDate == ObjClsContextRef.PropPubStrFromDate);

                                            dttemp.Rows[row1][col] = FunPubFindValue(StrContextRefs.ToList(), ObjClsContextRef, curDecimal);
                                        }
                                        else if (ObjClsContextRef.PropPubLstTypedDimDom == null)
                                        {
                                            // Otherwise a unit name from the title box restricts
                                            // the search to facts with that unitRef, and other
                                            // cells search all facts; in both cases an empty
                                            // result leaves the template text in place.
                                            if (strUnitTitleBox != "" && StrUnit != "")
                                            {
                                                IEnumerable<ClsContextRef> StrContextRefs = LstContextRef.Where(dr => dr.PropPubUnit == StrUnit);
                                                if (StrContextRefs.Count() > 0)
                                                {
                                                    string strFind1 = FunPubFindValue(StrContextRefs.ToList(), ObjClsContextRef, curDecimal);
                                                    if (strFind1 != "")
                                                        dttemp.Rows[row1][col] = strFind1;
                                                }
                                            }
                                            else
                                            {
                                                string strFind1 = FunPubFindValue(LstContextRef, ObjClsContextRef, curDecimal);
                                                if (strFind1 != "")
                                                    dttemp.Rows[row1][col] = strFind1;
                                            }
                                        }
                                        else
                                        {

                                            // With typed dimensions present, contexts are matched
                                            // again. Without period cells the rules are those of
                                            // the first pass. With them, contexts must be 'fromto'
                                            // contexts whose id dates equal the cell's ToDate and
                                            // FromDate, except typed-only contexts when the cell
                                            // has no explicit pairs.
                                            foreach (ClsContext str in LstClsContext)
                                            {
                                                if (str.PropPubLstDimDom == null)
                                                    continue;
                                                if (str.PropPubLstTypedDimDom.Count > 0 && str.PropPubLstDimDom.Count > 0)
                                                {
                                                    if (ObjClsContextRef.PropPubLstTypedDimDom != null)
                                                    {
                                                        int intLstTypeDimDomCnt = str.PropPubLstTypedDimDom.Count(q => ObjClsContextRef.PropPubLstTypedDimDom.Count(w => w.PropPubStrDimension == q.PropPubStrDimension) > 0);
                                                        int intLstDimDomCnt = str.PropPubLstDimDom.Count(q => ObjClsContextRef.PropPubLstDimDom.Count(w => w.PropPubStrDomain == q.PropPubStrDomain) > 0);

                                                        if ((str.PropPubLstTypedDimDom.Count == intLstTypeDimDomCnt) && (str.PropPubLstDimDom.Count == intLstDimDomCnt) &&
                                                            (str.PropPubLstTypedDimDom.Count ==
                                                            ObjClsContextRef.PropPubLstTypedDimDom.Count) && (str.PropPubLstDimDom.Count == ObjClsContextRef.PropPubLstDimDom.Count) && strUnitCol == "")
                                                        {
                                                            lstContext.Add(str);
                                                            if (!IsContextExists)
                                                            {
                                                                isFirst = true;
                                                                IsContextExists = true;
                                                            }
                                                        }
                                                        else if ((str.PropPubLstTypedDimDom.Count == intLstTypeDimDomCnt) && (str.PropPubLstDimDom.Count == intLstDimDomCnt) &&
                                                            (str.PropPubLstTypedDimDom.Count ==
                                                            ObjClsContextRef.PropPubLstTypedDimDom.Count) && (str.PropPubLstDimDom.Count == ObjClsContextRef.PropPubLstDimDom.Count) && strUnitCol != "")
                                                        {
                                                            if (str.PropPubStrContextID.Split(Convert.ToChar("_"))[0] == "fromto")
                                                            {
                                                                if (ObjClsContextRef.PropPubStrToDate == str.PropPubStrContextID.Split(Convert.ToChar("_"))[1] && ObjClsContextRef.PropPubStrFromDate == str.PropPubStrContextID.Split(Convert.ToChar("_"))[2])
                                                                {
                                                                    lstContext.Add(str);
                                                                    if (!IsContextExists)
                                                                    {
                                                                        isFirst = true;
                                                                        IsContextExists = true;
                                                                    }
                                                                }
                                                            }
                                                        }

                                                    }
                                                }
                                                else if (str.PropPubLstTypedDimDom.Count > 0 && str.PropPubLstDimDom.Count < 1)
                                                {
                                                    if (ObjClsContextRef.PropPubLstTypedDimDom != null)
                                                    {
                                                        int intLstTypeDimDomCnt = str.PropPubLstTypedDimDom.Count(q => ObjClsContextRef.PropPubLstTypedDimDom.Count(w => w.PropPubStrDimension == q.PropPubStrDimension) > 0);

                                                        if ((str.PropPubLstTypedDimDom.Count() == intLstTypeDimDomCnt) && (str.PropPubLstTypedDimDom.Count ==
                                                            ObjClsContextRef.PropPubLstTypedDimDom.Count) && (ObjClsContextRef.PropPubLstDimDom.Count < 1))
                                                        {
                                                            lstDimDomBlank.Add(str);
                                                            if (!IsContextExists)
                                                            {
                                                                isFirst = true;
                                                                IsContextExists = true;
                                                            }
                                                        }
                                                        else if ((str.PropPubLstTypedDimDom.Count() == intLstTypeDimDomCnt) && (str.PropPubLstTypedDimDom.Count ==
                                                            ObjClsContextRef.PropPubLstTypedDimDom.Count) && strUnitCol != "")
                                                        {
                                                            if (str.PropPubStrContextID.Split(Convert.ToChar("_"))[0] == "fromto")
                                                            {

                                                                if (ObjClsContextRef.PropPubStrToDate == str.PropPubStrContextID.Split(Convert.ToChar("_"))[1] && ObjClsContextRef.PropPubStrFromDate == str.PropPubStrContextID.Split(Convert.ToChar("_"))[2])
                                                                {
                                                                    lstDimDomBlank.Add(str);
                                                                    if (!IsContextExists)
                                                                    {
                                                                        isFirst = true;
                                                                        IsContextExists = true;
                                                                    }
                                                                }
                                                            }
                                                        }

                                                    }
                                                }
                                            }
                                            // The facts are narrowed to the cell's concept once,
                                            // then for each matched context to those citing its
                                            // id; the first of these supplies the value.
                                            int strCount1 = 0;
                                            IEnumerable<ClsContextRef> StrContextRefs = LstContextRef.Where
                                               (dr => dr.PropPubStrPrimaryElement == ObjClsContextRef.PropPubStrPrimaryElement);
                                            List<ClsContextRef> lstContextRef = StrContextRefs.ToList();
                                            foreach (ClsContext objClscontext in lstContext)
                                            {

                                                List<ClsContextRef> lstClscontextRef = lstContextRef.Where(dr => dr.PropPubStrContextRef == objClscontext.PropPubStrContextID).ToList<ClsContextRef>();
                                                if (lstClscontextRef.Count < 1)
                                                    continue;

                                                ClsContextRef firstClsContent = lstClscontextRef.First();



                                                // Key columns are never overwritten with fact
                                                // values.
                                                if (!StrRestDimCols.Contains(EXTENSION.Chr(col + 1)))
                                                {
                                                    // The value goes to the row whose key cells hold
                                                    // every typed domain of the context, searching at
                                                    // most lstStrDimDom.Count rows down from the current
                                                    // row. These key cells are the ones written in the
                                                    // key step. strCount1 grows by strRowshiftCnt after
                                                    // each placed value, so the next context is compared
                                                    // further down, following the block layout.
                                                    for (int rowRef = row1; rowRef < row1 + (lstStrDimDom.Count); rowRef++)
                                                    {
                                                        int p = 0;
                                                        foreach (string str5 in StrRestDimCols)
                                                        {

                                                            foreach (ClsDimDom str3 in objClscontext.PropPubLstTypedDimDom)
                                                            {

                                                                if (strCount1 == 0)
                                                                {

                                                                    if (str3.PropPubStrDomain == dttemp.Rows[rowRef][EXTENSION.Asc(StrRestDimCols[p]) - 1].ToString())
                                                                    {

                                                                        p++;
                                                                        break;
                                                                    }
                                                                }
                                                                else
                                                                {

                                                                    if (str3.PropPubStrDomain == dttemp.Rows[rowRef + strCount1][EXTENSION.Asc(StrRestDimCols[p]) - 1].ToString())
                                                                    {


                                                                        p++;
                                                                        break;
                                                                    }
                                                                }

                                                            }
                                                        }

                                                        // All typed domains were found in the key cells: the
                                                        // divided value is written and the search for this
                                                        // context ends.
                                                        if (p == objClscontext.PropPubLstTypedDimDom.Count)
                                                        {
                                                            dttemp.Rows[rowRef + strCount1][col] = GetvalueWithDecimal(firstClsContent, curDecimal);
                                                            strCount1 = strCount1 + strRowshiftCnt;
                                                            break;
                                                        }
                                                    }
                                                }

                                            }

                                            // Same placement for the typed-only contexts, with its
                                            // own offset strCount2.
                                            int strCount2 = 0;
                                            StrContextRefs = LstContextRef.Where
                                                  (dr => dr.PropPubStrPrimaryElement == ObjClsContextRef.PropPubStrPrimaryElement);
                                            lstContextRef = StrContextRefs.ToList();
                                            foreach (ClsContext objClscontext in lstDimDomBlank)
                                            {
                                                List<ClsContextRef> lstClscontextRef = lstContextRef.Where(dr => dr.PropPubStrContextRef == objClscontext.PropPubStrContextID).ToList<ClsContextRef>();
                                                if (lstClscontextRef.Count < 1)
                                                    continue;

                                                ClsContextRef firstClsContent = lstClscontextRef.First();



                                                if (!StrRestDimCols.Contains(EXTENSION.Chr(col + 1)))
                                                {
                                                    for (int rowRef = row1; rowRef < row1 + (lstStrDimDom.Count); rowRef++)
                                                    {
                                                        int p = 0;
                                                        foreach (string str5 in StrRestDimCols)
                                                        {

                                                            foreach (ClsDimDom str3 in objClscontext.PropPubLstTypedDimDom)
                                                            {
                                                                if (strCount2 == 0)
                                                                {

                                                                    if (str3.PropPubStrDomain == dttemp.Rows[rowRef][EXTENSION.Asc(StrRestDimCols[p]) - 1].ToString())
                                                                    {

                                                                        p++;
                                                                        break;
                                                                    }
                                                                }
                                                                else
                                                                {

                                                                    if (str3.PropPubStrDomain == dttemp.Rows[rowRef + strCount2][EXTENSION.Asc(StrRestDimCols[p]) - 1].ToString())
                                                                    {


                                                                        p++;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        if (p == objClscontext.PropPubLstTypedDimDom.Count)
                                                        {
                                                            dttemp.Rows[rowRef + strCount2][col] = GetvalueWithDecimal(firstClsContent, curDecimal);
                                                            strCount2 = strCount2 + strRowshiftCnt;
                                                            break;
                                                        }
                                                    }
                                                }

                                            }

                                        }
                                        // A cell whose text still contains the literal
                                        // 'in-veldalix-rep' after filling is cleared.
                                        if (dttemp.Rows[row1][col].ToString().Contains("in-veldalix-rep"))
                                        {
                                            dttemp.Rows[row1][col] = "";
                                        }
                                    }
                                }
                            }
                            // Deletions run after both passes on this sheet, because the passes
                            // address cells by their original row and column positions.
                            if (strDeleteNA != "") RemoveColumnFromDataTable(dttemp, strDeleteNA);
                            if (strDeleteRows != "") RemoveRowFromDataTable(dttemp, strDeleteRows);
                        }

                    }
                }

            }
        }
        /// <summary>
        /// Walks the same MainSheet rules and builds an HTML table for each rule's range on its
        /// sheet, with every cell in the HeaderCell class. For each column not listed in column 11
        /// it adds a BackGreen cell showing that row's value in the first key column. The markup is
        /// kept in a local StringBuilder and the data is not changed. Rule columns are parsed as in
        /// FunPubExcelOutput, so a malformed rule throws here too.
        /// </summary>
        public void getStyle(DataSet dsExcel)
        {
            int Count = 2;
            foreach (DataTable dtExcel in dsExcel.Tables)
            {
                Count = 0;
                bool IsContextExists = false;
                if (dtExcel.TableName != "MainSheet")
                    continue;
                foreach (DataRow row in dtExcel.Rows)
                {
                    if (row[9].ToString() != "")
                    {

                        string StrTableName = row[0].ToString();
                        string StrRowKeys = row[1].ToString();
                        string StrColKeys = row[2].ToString();
                        string StrFind = row[3].ToString();
                        string StrExclude = row[4].ToString();
                        string StrBlankDim = row[5].ToString();
                        string StrSegDim = row[6].ToString();
                        string StrConLabel = row[7].ToString();
                        string StrStTo = row[8].ToString();
                        string StrStFrom = row[9].ToString();
                        int StrRowStFrom = int.Parse(StrStFrom.Split(Convert.ToChar("-"))[0]) - 2;
                        int StrColStFrom = EXTENSION.Asc(StrStFrom.Split(Convert.ToChar("-"))[1]) - 1;
                        string StrStToXml = row[10].ToString();
                        int StrRowStToXml = int.Parse(StrStToXml.Split(Convert.ToChar("-"))[0]) - 2;
                        int StrColStToXml = EXTENSION.Asc(StrStToXml.Split(Convert.ToChar("-"))[1]) - 1;
                        string StrXMLDim = row[11].ToString();
                        string StrFormula = row[12].ToString();
                        double intDivider = double.Parse(row[13].ToString());
                        string StrMemberForExcludeCol = row[14].ToString();
                        string StrMemberForKeyCol = row[15].ToString();
                        string StrFootNote = row[16].ToString();
                        string StrFormulaColumns = row[17].ToString();
                        int strRowshiftCnt = int.Parse(row[18].ToString());
                        string strConditionalLabelDate = row[19].ToString();
                        string strConditionalLabelSequence = row[20].ToString();
                        string strDeleteNA = row[21].ToString();
                        string strDeleteRows = row[22].ToString();
                        string strUnitCol = "";
                        if (row.ItemArray.Count() > 23)
                            strUnitCol = row[23].ToString();

                        List<string> lstKeyCols = new List<string>();
                        if (StrFootNote != "" && StrFootNote != null)
                        {
                            foreach (string sr in StrFootNote.Split(Convert.ToChar("|")))
                            {
                                string strshifting;
                                strshifting = sr;
                                lstKeyCols.Add(strshifting);
                            }
                        }

                        List<string> lstExcludeCols = new List<string>();
                        if (StrMemberForExcludeCol != "" && StrMemberForExcludeCol != null)
                        {
                            foreach (string sr in StrMemberForExcludeCol.Split(Convert.ToChar("|")))
                            {
                                string strshifting;
                                strshifting = sr;
                                lstExcludeCols.Add(strshifting);
                            }
                        }

                        Count++;
                        List<string> lstDimDom = new List<string>();
                        List<string> lstDimDom1 = new List<string>();
                        foreach (DataTable dttemp in dsExcel.Tables)
                        {

                            if (dttemp.TableName.ToUpper() != ("'" + StrTableName.ToUpper()) && dttemp.TableName.ToUpper() != (StrTableName.ToUpper()))
                                continue;

                            StringBuilder td = new StringBuilder();
                            td.Append(@"<table id='tblData'><thead><tr>");
                            foreach (DataColumn myColumn in dttemp.Columns)
                            {
                                if (myColumn.ColumnName.Length > 4)
                                    td.AppendFormat("<th >{0}</th>", myColumn.ColumnName);
                                else
                                    td.AppendFormat("<th>{0}</th>", "");

                            }
                            td.AppendLine("</tr></thead><tbody>");

                            for (int row1 = StrRowStFrom; row1 <= StrRowStToXml; row1++)
                            {
                                td.Append("<tr  class='HeaderCell'>");
                                for (int col = StrColStFrom; col <= StrColStToXml; col++)
                                {
                                    td.AppendFormat("<td class='HeaderCell' >{0}</td>", dttemp.Rows[row1][col].ToString());

                                    int ii = 0;
                                    if (StrXMLDim != "")
                                    {
                                        if (!StrXMLDim.Split(Convert.ToChar("|")).Contains(EXTENSION.Chr(col + 1)))
                                        {
                                            td.AppendFormat("<td class='BackGreen' >{0}</td>", dttemp.Rows[row1][EXTENSION.Asc(StrXMLDim.Split(Convert.ToChar("|"))[0]) - 1].ToString());
                                        }
                                    }

                                }
                                td.AppendLine("</tr>");
                            }
                            td.AppendLine("</tbody></table>");

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns an absolute path that does not yet exist. A relative path is resolved against
        /// the current directory, and an existing file gets ' (n)' before its extension, with n
        /// counting up from 1. If 'r.xlsx' and 'r (1).xlsx' exist, 'r (2).xlsx' is returned.
        /// </summary>
        private static string GetUniqueFilename(string fullPath)
        {
            if (!Path.IsPathRooted(fullPath))
                fullPath = Path.GetFullPath(fullPath);

            if (File.Exists(fullPath))
            {
                String filename = Path.GetFileName(fullPath);
                String path = fullPath.Substring(0, fullPath.Length - filename.Length);
                String filenameWithoutExtension = Path.GetFileNameWithoutExtension(fullPath);
                String extension = Path.GetExtension(fullPath);

                int n = 1;

                do
                {
                    fullPath = Path.Combine(path, String.Format("{0} ({1}){2}", filenameWithoutExtension, n++, extension));
                }
                while (File.Exists(fullPath));
            }
            return fullPath;
        }
        /// <summary>
        /// Returns the Row elements of the named list in XML_DimDomList.xml, the root child whose
        /// Name attribute equals lstName; every root child needs that attribute or reading it
        /// throws. The file is read on each call, and an unknown name gives an empty sequence. The
        /// result is lazy and reruns the query over the loaded document each time it is enumerated.
        /// </summary>
        private IEnumerable<XElement> getDimDomLst(string lstName)
        {
            XDocument objXmlDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_DimDomList.xml");
            var getDimDomList = from d in objXmlDoc.Root.Elements()
                                where d.Attribute("Name").Value == lstName
                                select d;
            return getDimDomList.Descendants("Row");
        }
        /// <summary>
        /// Formats a fact value for a cell. Numeric text is divided by Divider and shown with group
        /// separators and up to ten decimals in the current culture, so '2500000' with divider 1000
        /// gives '2,500'. Non-numeric text is returned unchanged. A divider of 0 makes the double
        /// result infinite, and Convert.ToDecimal then throws OverflowException.
        /// </summary>
        private string GetvalueWithDecimal(ClsContextRef crrObj,double Divider)
        {
            string strValue = "";
            if (IsNumeric(crrObj.PropPubStrValue))
            {
                
                // Zero is written as '0' explicitly because the '#,#' pattern renders zero as an
                // empty string.
                if (Convert.ToDecimal(crrObj.PropPubStrValue) == 0)
                {
                    strValue = "0";
                }
                else
                {
                    strValue = Convert.ToDecimal(Convert.ToDouble(crrObj.PropPubStrValue) / Divider).ToString("#,#.##########");
                }
            }
            else
            {
                strValue = crrObj.PropPubStrValue;
            }
            return strValue;
        }
        /// <summary>
        /// Reads every context under the root and returns one ClsContext per context id. Only
        /// segment elements one level below the context's children are read. typedMember children
        /// give typed pairs with their text as domain, and every other child gives an explicit pair
        /// with the text after ':' as domain. A context without a segment keeps null lists, which
        /// the matching code skips.
        /// </summary>
        public List<ClsContext> FunPubGetSegment(string StrInstancePath)
        {
            XDocument objXmlDoc = null;
            try
            {
                // A missing file is caught here but leaves the document null, so the query below
                // then throws.
                using (XmlReader objReader = XmlReader.Create(StrInstancePath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                    objXmlDoc = XDocument.Load(objReader);
            }
            catch (FileNotFoundException ex)
            {

            }
            // The root's direct children are searched, so only contexts placed directly under the
            // root are found.
            var lstContext = from p in objXmlDoc.Elements().Elements()
                             where p.Attribute("id") != null && p.Name.LocalName == "context"
                             select p;
            List<ClsContext> LstClsContextRef = new List<ClsContext>();
            foreach (XElement xElement in lstContext)
            {
                ClsContext clscontextref = new ClsContext();
                // The id is what facts cite in contextRef and what the fill pass compares with
                // PropPubStrContextRef.
                clscontextref.PropPubStrContextID = xElement.Attribute("id").Value;
                List<ClsDimDom> Lstdimensions = new List<ClsDimDom>();
                List<ClsDimDom> LstTypedDimDom = new List<ClsDimDom>();
                foreach (XElement xEle1 in xElement.Elements().Elements())
                {
                    ClsDimDom objClsDimDom = new ClsDimDom();
                    if (xEle1.Name.LocalName == "segment")
                    {
                        foreach (XElement xEle in xEle1.Elements())
                        {
                            // Dimension names lose their namespace prefix by taking the text after
                            // ':'; a name without ':' throws.
                            if (xEle.Name.LocalName == "typedMember")
                            {
                                LstTypedDimDom.Add(new ClsDimDom()
                                {
                                    PropPubStrDimension = xEle.Attribute("dimension").Value.Split(Convert.ToChar(":"))[1],
                                    PropPubStrDomain = xEle.Value,
                                    PropPubStrDomainMember = xEle.HasElements == true ? xEle.Elements().First().Name.LocalName : null
                                });
                            }
                            else
                            {
                                // Explicit member text such as 'pfx:Member' keeps only 'Member',
                                // which is the domain the matching code compares.
                                Lstdimensions.Add(new ClsDimDom()
                                {
                                    PropPubStrDimension = xEle.Attribute("dimension").Value.Split(Convert.ToChar(":"))[1],
                                    PropPubStrDomain = xEle.Value.Split(Convert.ToChar(":"))[1],
                                    PropPubStrDomainMember = xEle.HasElements == true ? xEle.Elements().First().Name.LocalName : null
                                });
                            }
                        }
                        // The lists are created once per context, so pairs from more than one
                        // segment under the same context accumulate in them.
                        clscontextref.PropPubLstTypedDimDom = LstTypedDimDom;
                        clscontextref.PropPubLstDimDom = Lstdimensions;
                    }
                }
                LstClsContextRef.Add(clscontextref);
            }
            return LstClsContextRef;
        }
        /// <summary>
        /// Returns the first context with as many explicit pairs as LstDimDom whose dimension names
        /// give that many matches against LstDimDom, or null when none does. Domains are not
        /// compared.
        /// </summary>
        private ClsContext GetContext(ref List<ClsContext> LstClsContext, List<ClsDimDom> LstDimDom)
        {
            foreach (ClsContext str in LstClsContext)
            {
                if (str.PropPubLstDimDom != null)
                {
                    if ((str.PropPubLstDimDom.Count) == (LstDimDom.Count))
                    {
                        int count = 0;
                        foreach (ClsDimDom str1 in str.PropPubLstDimDom)
                        {
                            foreach (ClsDimDom str2 in LstDimDom)
                            {
                                if (str1.PropPubStrDimension == str2.PropPubStrDimension)
                                {
                                    count++;
                                    if (count == LstDimDom.Count)
                                    {
                                        return str;
                                    }

                                }
                            }
                        }
                    }
                }

            }
            return null;
        }
        /// <summary>
        /// Looks up a value for a cell that has no typed dimensions, comparing the cell's concept
        /// cut at '@' with the fact concept. Without cell pairs, the first fact with that concept
        /// and no pairs is used. With pairs, the first fact with that concept, the same pair count
        /// and every cell domain among its domains is used. Only domains are compared, so
        /// domain-only pairs taken from contextRef pieces still match. No match, or any exception,
        /// gives ''.
        /// </summary>
        private string FunPubFindValue(List<ClsContextRef> lstClsContextRef, ClsContextRef ContextRefObj, double Divider)
        {
            try
            {
                if (ContextRefObj.PropPubLstDimDom.Count == 0)
                {
                    try
                    {

                        // Find returns null when nothing matches; reading its value then throws,
                        // and the catch below turns that into ''.
                        var result = lstClsContextRef.Find(p => p.PropPubStrPrimaryElement == ContextRefObj.PropPubStrPrimaryElement.Split(Convert.ToChar("@"))[0] && p.PropPubLstDimDom.Count == 0);
                        // A found fact with text returns the formatted value, and one with empty
                        // text returns ''.
                        if (result.PropPubStrValue != null && result.PropPubStrValue != "")
                        {
                            return GetvalueWithDecimal(result, Divider);
                        }
                        else if (result.PropPubStrValue == null)
                        {
                            return result.PropPubStrValue;
                        }
                        else
                        {
                            return "";
                        }


                    }
                    catch
                    {
                        return "";
                    }
                }
                else
                {
                    if (lstClsContextRef != null)
                    {
                        for (int i = 0; i < lstClsContextRef.Count(); i++)
                        {

                            if (ContextRefObj.PropPubStrPrimaryElement.Split(Convert.ToChar("@"))[0] == lstClsContextRef[i].PropPubStrPrimaryElement)
                            {
                                if (ContextRefObj.PropPubLstDimDom.Count == lstClsContextRef[i].PropPubLstDimDom.Count)
                                {
                                    int countRef = 0;
                                    for (int j = 0; j < lstClsContextRef[i].PropPubLstDimDom.Count; j++)
                                    {
                                        for (int k = 0; k < ContextRefObj.PropPubLstDimDom.Count; k++)
                                        {
                                            // countRef counts domain matches over all pairs; the
                                            // fact is returned as soon as the count reaches the
                                            // cell's pair count.
                                            if (lstClsContextRef[i].PropPubLstDimDom[j].PropPubStrDomain == ContextRefObj.PropPubLstDimDom[k].PropPubStrDomain)
                                            {
                                                countRef = countRef + 1;
                                                if (countRef == ContextRefObj.PropPubLstDimDom.Count)
                                                {
                                                    return GetvalueWithDecimal(lstClsContextRef[i], Divider);

                                                }
                                            }

                                        }
                                    }
                                }


                            }
                        }
                    }
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Removes column ranges written as 'a-b' pieces joined by '|', where a lone 'a' removes
        /// one column. Each range removes the column at index a (b − a + 1) times, since the next
        /// column slides into that index, so '3-5' removes the columns first at 3, 4 and 5. Later
        /// pieces use the indexes left after earlier removals. The numbers are zero-based DataTable
        /// positions, not sheet references.
        /// </summary>
        private void RemoveColumnFromDataTable(DataTable dt, string lstCols)
        {
            foreach (string str in lstCols.Split(Convert.ToChar("|")))
            {
                int start = Convert.ToInt32(str.Split(Convert.ToChar("-")).First());
                while (start <= Convert.ToInt32(str.Split(Convert.ToChar("-")).Last()))
                {
                    dt.Columns.RemoveAt(Convert.ToInt32(str.Split(Convert.ToChar("-")).First()));
                    start = start + 1;
                }
            }
            // AcceptChanges also commits pending row edits and deletions across the whole table.
            dt.AcceptChanges();
        }
        /// <summary>
        /// Same as the column version, for rows: '10-12' removes the rows first at indexes 10, 11
        /// and 12.
        /// </summary>
        private void RemoveRowFromDataTable(DataTable dt, string lstRows)
        {
            foreach (string str in lstRows.Split(Convert.ToChar("|")))
            {
                int start = Convert.ToInt32(str.Split(Convert.ToChar("-")).First());
                while (start <= Convert.ToInt32(str.Split(Convert.ToChar("-")).Last()))
                {
                    dt.Rows.RemoveAt(Convert.ToInt32(str.Split(Convert.ToChar("-")).First()));
                    start = start + 1;
                }
            }
            dt.AcceptChanges();
        }
        /// <summary>
        /// Evaluates an 'fn' cell formula against the sheet table and returns text, usually a
        /// yyyyMMdd date or several joined by '|'. Each part drops its first three characters, then
        /// gives '(row,col)' as a zero-based cell of dt, then an operator character and its
        /// argument. The branch depends on which characters the whole formula contains, tested in a
        /// fixed order: fd/ld/fx, y, month list, day list, +, /, -, plain. Text without '=' and
        /// without fd/ld/fx gives ''.
        /// </summary>
        private string CalFormula(DataTable dt, string formula)
        {
            string t_res = "";
            // Month formulas: '|' separates the parts, each resolves to one date, and the results
            // are joined with '|' again, for example into a 'ToDate|FromDate' pair.
            if (formula.Contains("fd") || formula.Contains("ld") || formula.Contains("fx"))
            {
                foreach (string temp in formula.Split(Convert.ToChar("|")))
                {
                    string strbinding = "";
                    string s1 = temp.Remove(0, 3);
                    string[] ArrString = s1.Split(Convert.ToChar(","));
                    // The cited cell must hold a yyyyMMdd date for the date steps below.
                    strbinding = dt.Rows[Convert.ToInt32(ArrString[0].Split(Convert.ToChar("("))[1])][Convert.ToInt32(ArrString[1].Split(Convert.ToChar(")"))[0])].ToString();
                    int iSubMonth = 0;
                    string period = "";
                    // The character right after ')' is skipped, so the sign comes from the tag
                    // instead: 'fm' makes the month count positive, and any other part containing
                    // 'm' makes it negative.
                    if (s1.Contains("fm"))
                    {
                        string strhaslf = ArrString[1].Split(Convert.ToChar(")"))[1].Remove(0, 1).Replace("m", "");
                        iSubMonth = Convert.ToInt32(strhaslf.Split(Convert.ToChar(":"))[0]);
                    }
                    else if (s1.Contains("m"))
                    {
                        string strhaslf = ArrString[1].Split(Convert.ToChar(")"))[1].Remove(0, 1).Replace("m", "");
                        iSubMonth = -Convert.ToInt32(strhaslf.Split(Convert.ToChar(":"))[0]);
                    }
                    // The tag after ':' picks the result: 'fx' gives the first day of month n,
                    // 'fm' the first of April, 'fd' the first and 'ld' the last day of the shifted
                    // month. Parts without ':' return the cited cell's text.
                    if (s1.Contains(":"))
                    {
                        if (s1.Contains("fx"))
                        {
                            string strhaslf = ArrString[1].Split(Convert.ToChar(")"))[1].Remove(0, 1).Replace("m", "");
                            iSubMonth = Convert.ToInt32(strhaslf.Split(Convert.ToChar(":"))[0]);
                            DateTime date1_start = DateTime.ParseExact(strbinding, "yyyyMMdd", CultureInfo.InvariantCulture);
                            // 'fx': months January to March count toward the previous year. With n
                            // = 4, a base date in February of year Y gives the first of April of Y
                            // − 1, and one in May of Y gives the first of April of Y.
                            if (date1_start.Month < 4)
                            {
                                DateTime date1_end = new DateTime(date1_start.Year - 1, iSubMonth, 1);
                                strbinding = date1_end.ToString("yyyyMMdd");
                            }
                            else
                            {
                                DateTime date1_end = new DateTime(date1_start.Year, iSubMonth, 1);
                                strbinding = date1_end.ToString("yyyyMMdd");
                            }
                        }
                        else if (s1.Contains("fm"))
                        {
                            // 'fm': the first of April on or before the base date, in Y for April
                            // to December and in Y − 1 for January to March.
                            DateTime date1_end = DateTime.ParseExact(strbinding, "yyyyMMdd", CultureInfo.InvariantCulture);
                            if (date1_end.Month > 3)
                            {
                                DateTime date1_start = DateTime.ParseExact(strbinding, "yyyyMMdd", CultureInfo.InvariantCulture);
                                date1_end = new DateTime(date1_start.Year, 4, 1);
                                strbinding = date1_end.ToString("yyyyMMdd");
                            }
                            else
                            {
                                DateTime date1_start = DateTime.ParseExact(strbinding, "yyyyMMdd", CultureInfo.InvariantCulture);
                                date1_end = new DateTime(date1_start.Year - 1, 4, 1);
                                strbinding = date1_end.ToString("yyyyMMdd");
                            }

                        }

                        else if (ArrString[1].Split(Convert.ToChar(")"))[1].Remove(0, 1).Replace("m", "").Split(Convert.ToChar(":"))[1] == "fd")
                        {
                            // 'fd': the base date is moved by the signed month count and set to
                            // day 1, so '(r,c)-1m:fd' on a date in mid-March gives the first of
                            // February.
                            DateTime date1_end = DateTime.ParseExact(strbinding, "yyyyMMdd", CultureInfo.InvariantCulture);
                            DateTime date1_start = date1_end.AddMonths(iSubMonth);
                            date1_end = new DateTime(date1_start.Year, date1_start.Month, 1);
                            strbinding = date1_end.ToString("yyyyMMdd");
                        }
                        else if (ArrString[1].Split(Convert.ToChar(")"))[1].Remove(0, 1).Replace("m", "").Split(Convert.ToChar(":"))[1] == "ld")
                        {
                            // 'ld': same shift, then the last day of that month, so '-1m:ld' on a
                            // March date gives the last day of February, 28 or 29 by year.
                            DateTime date1_end = DateTime.ParseExact(strbinding, "yyyyMMdd", CultureInfo.InvariantCulture);
                            DateTime date1_start = date1_end.AddMonths(iSubMonth);
                            date1_end = new DateTime(date1_start.Year, date1_start.Month, DateTime.DaysInMonth(date1_start.Year, date1_start.Month));
                            strbinding = date1_end.ToString("yyyyMMdd");
                        }
                    }
                    if (temp != "")
                    {
                        t_res = t_res + strbinding + "|";
                    }
                }
                // Drops the trailing '|' added after the last part.
                t_res = t_res.Remove(t_res.Length - 1);
                return t_res;
            }
            else if (formula.Contains("=") && formula.Contains("-") && formula.Contains("y"))
            {
                // Year form: the base is the reporting date in row 1, column 1, and the number
                // after ')' and the sign is subtracted in years, so '…)-1y' gives the reporting
                // date one year back; the cited cell is not read.
                string strsubs = formula.Remove(0, 3);
                string[] ArrVal = strsubs.Split(Convert.ToChar(","));
                // dt.Rows[1][1] holds the reporting date only when FunPubExcelOutput wrote it
                // there for a rule with period cells.
                DateTime excelDate = DateTime.ParseExact(dt.Rows[1][1].ToString(), "yyyyMMdd", CultureInfo.InvariantCulture);
                int Year = -Convert.ToInt32(ArrVal[1].Split(Convert.ToChar(")"))[1].Remove(0, 1).Replace("y", ""));
                DateTime dt1 = excelDate.AddYears(Year);
                t_res = dt1.ToString("yyyyMMdd");
            }
            else if (formula.Contains("=") && formula.Contains("m") && formula.Contains("|"))
            {
                // Month list form: parts containing 'm' give the first day of a month relative to
                // the reporting date, and other parts copy the cited cell. A '-' in the part means
                // months back.
                string strFind1 = "";
                foreach (string str1 in formula.Split(Convert.ToChar("|")))
                {
                    if (str1.Contains("m"))
                    {
                        string s = str1.Remove(0, 3);
                        string[] ArrVal = s.Split(Convert.ToChar(","));
                        DateTime excelDate = DateTime.ParseExact(dt.Rows[1][1].ToString(), "yyyyMMdd", CultureInfo.InvariantCulture);
                        int Year = 0;
                        if (s.Contains("-"))
                        {
                            Year = -Convert.ToInt32(ArrVal[1].Split(Convert.ToChar(")"))[1].Remove(0, 1).Replace("m", ""));
                        }
                        else
                        {
                            Year = Convert.ToInt32(ArrVal[1].Split(Convert.ToChar(")"))[1].Remove(0, 1).Replace("m", ""));
                            // For a forward count, a March reporting date is first moved back one
                            // year, and the result keeps that base year. For March of Y with '+1m'
                            // the base becomes March of Y − 1, plus one month is April, giving the
                            // first of April of Y − 1.
                            if (excelDate.Month == 3)
                            {
                                excelDate = excelDate.AddYears(-1);
                            }
                        }
                        int tem = excelDate.Year;
                        DateTime dt1 = excelDate.AddMonths(Year);
                        dt1 = new DateTime(tem, dt1.Month, 1);
                        strFind1 = dt1.ToString("yyyyMMdd");
                    }
                    else
                    {
                        // Parts without 'm' keep their prefix, and the '(' split still finds the
                        // row, so the cited cell is copied unchanged.
                        string[] ArrVal = str1.Split(Convert.ToChar(","));
                        strFind1 = dt.Rows[Convert.ToInt32(ArrVal[0].Split(Convert.ToChar("("))[1])][Convert.ToInt32(ArrVal[1].Split(Convert.ToChar(")"))[0])].ToString();
                    }
                    t_res = t_res + strFind1 + "|";
                }
                t_res = t_res.Remove(t_res.Length - 1);
            }
            else if (formula.Contains("=") && formula.Contains("-") && formula.Contains("|"))
            {
                // Day list form: each part takes a dated cell, minus n days when the part has '-';
                // parts whose cell is empty are left out of the joined result.
                foreach (string s1 in formula.Split(Convert.ToChar("|")))
                {
                    string FindStr = "";
                    string strsubs = s1.Remove(0, 3);
                    string[] ArrVal = strsubs.Split(Convert.ToChar(","));
                    FindStr = dt.Rows[Convert.ToInt32(ArrVal[0].Split(Convert.ToChar("("))[1])][Convert.ToInt32(ArrVal[1].Split(Convert.ToChar(")"))[0])].ToString();
                    int Day = 0;
                    if (s1.Contains("-"))
                    {
                        Day = -Convert.ToInt32(ArrVal[1].Split(Convert.ToChar(")"))[1].Remove(0, 1));
                    }
                    if (FindStr != "")
                    {
                        DateTime dt1 = DateTime.ParseExact(FindStr, "yyyyMMdd", CultureInfo.InvariantCulture);
                        dt1 = dt1.AddDays(Day);
                        FindStr = dt1.ToString("yyyyMMdd");
                        t_res = t_res + FindStr + "|";
                    }
                }
                if (t_res != "")
                    t_res = t_res.Substring(0, t_res.Length - 1);
            }
            else if (formula.Contains("=") && formula.Contains("+"))
            {
                // Adds n days to the cited date, so '…,c)+7' gives the date one week later.
                string strsubs = formula.Remove(0, 3);
                string[] ArrVal = strsubs.Split(Convert.ToChar(","));
                t_res = dt.Rows[Convert.ToInt32(ArrVal[0].Split(Convert.ToChar("("))[1])][Convert.ToInt32(ArrVal[1].Split(Convert.ToChar(")"))[0])].ToString();
                DateTime dt1 = DateTime.ParseExact(t_res, "yyyyMMdd", CultureInfo.InvariantCulture);
                dt1 = dt1.AddDays(Convert.ToInt32(ArrVal[1].Split(Convert.ToChar(")"))[1].Remove(0, 1)));
                t_res = dt1.ToString("yyyyMMdd");
            }
            else if (formula.Contains("=") && formula.Contains("/"))
            {
                // Divides the cited cell's number by n; an empty cell stays empty, and
                // EXTENSION.ToNullString gives the text stored back.
                string strsubs = formula.Remove(0, 3);
                string[] ArrVal = strsubs.Split(Convert.ToChar(","));
                t_res = dt.Rows[Convert.ToInt32(ArrVal[0].Split(Convert.ToChar("("))[1])][Convert.ToInt32(ArrVal[1].Split(Convert.ToChar(")"))[0])].ToString();
                if (t_res != "")
                {
                    decimal t_d = Convert.ToDecimal(t_res);
                    t_res = EXTENSION.ToNullString(t_d / Convert.ToDecimal(ArrVal[1].Split(Convert.ToChar(")"))[1].Remove(0, 1)));
                }
            }
            else if (formula.Contains("=") && formula.Contains("-"))
            {
                // Subtracts n days from the cited date; an empty cell stays empty.
                string strsubs = formula.Remove(0, 3);
                string[] ArrVal = strsubs.Split(Convert.ToChar(","));
                t_res = dt.Rows[Convert.ToInt32(ArrVal[0].Split(Convert.ToChar("("))[1])][Convert.ToInt32(ArrVal[1].Split(Convert.ToChar(")"))[0])].ToString();
                int day = -Convert.ToInt32(ArrVal[1].Split(Convert.ToChar(")"))[1].Remove(0, 1));
                if (t_res != "")
                {
                    DateTime dt1 = DateTime.ParseExact(t_res, "yyyyMMdd", CultureInfo.InvariantCulture);
                    dt1 = dt1.AddDays(day);
                    t_res = dt1.ToString("yyyyMMdd");
                }
            }
            else if (formula.Contains("="))
            {
                // Plain reference: the cited cell's text is returned as is.
                string strsubs = formula.Remove(0, 3);
                string[] ArrVal = strsubs.Split(Convert.ToChar(","));
                t_res = dt.Rows[Convert.ToInt32(ArrVal[0].Split(Convert.ToChar("("))[1])][Convert.ToInt32(ArrVal[1].Split(Convert.ToChar(")"))[0])].ToString();
            }
            return t_res;
        }


        /// <summary>
        /// Returns true at the first MainSheet row that passes the column 9 check and whose column
        /// 19, the conditional-date flag, reads 'Yes'. It returns false for any other table or when
        /// no row does. The result switches FunPubXBRLRendererProcessar into date-domain mode.
        /// </summary>
        public bool GetISDateDomain(DataTable dt)
        {
            if (dt.TableName == "MainSheet")
            {
                foreach (DataRow r in dt.Rows)
                {
                    if (r[9] != "")
                    {
                        string b = r[19].ToString();
                        if (b == "Yes")
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

    }
}
