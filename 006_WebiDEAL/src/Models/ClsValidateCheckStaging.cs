/*
 * Checks how many digits follow the decimal point in staged table cells and records every cell
 * that exceeds its allowed count, and separately looks up one reporting value from two XML files.
 * FunPubValidateStagingDoc first calls writeToXDoc. That method collects the distinct PreLnkBaseId
 * attributes from the input, fetches each id's table through ClsStaging to learn its column names,
 * and saves a Document/Return/PreLnkBase summary. The validator then walks that summary, fetches
 * each table again and applies per-returnId limits to each numeric cell. Both methods write into
 * one folder derived from configuration and the returnId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.IO;
using System.Xml.Linq;
using System.Xml;
using System.Data.OleDb;
using System.Data;
using System.Configuration;
using System.Web.Configuration;
namespace WebiDEAL.Models
{
    /// <summary>
    /// Has no fields. Each method works only on its arguments, the two folder settings and freshly
    /// fetched tables, so calls share nothing in memory; they share only the files they write.
    /// </summary>
    public class ClsValidateCheckStaging
    {
        /// <summary>
        /// Returns the Value attribute of the staging row that the validation file maps to
        /// ReturnId. Both searches use First, so a missing match throws InvalidOperationException.
        /// A Row lacking an attribute the predicate reads throws NullReferenceException when
        /// reached, because Attribute returns null for absent attributes.
        /// </summary>
        public string FunPubGetReportingDate(string stagingFilePath, string strValRDPath, string ReturnId)
        {
            // Both files are loaded in full on every call, and nothing is cached between calls.
            XDocument stagingXDoc = XDocument.Load(stagingFilePath);
            XDocument validationRDXDoc = XDocument.Load(strValRDPath);
            // ReturnId is compared as exact text, so "7" and "07" do not match, and only the first
            // matching Row is used.
            var XEleValRD = validationRDXDoc.Root.Descendants("Row").Where(d => d.Attribute("ReturnId").Value == ReturnId).First();
            // The staging row must match on two keys taken from the validation row. For example, a
            // validation row with PreLnkBaseId=12 and RDElementCode=RD1 selects the first staging
            // Row with PreLnkBaseId=12 and Code=RD1.
            var XEleStage = stagingXDoc.Root.Descendants("Row").Where(d => d.Attribute("PreLnkBaseId").Value == XEleValRD.Attribute("PreLnkBaseId").Value && d.Attribute("Code").Value == XEleValRD.Attribute("RDElementCode").Value).First();
            // The value comes back as raw attribute text, with no parsing or date conversion.
            return XEleStage.Attribute("Value").Value;
        }

        /// <summary>
        /// Takes input XML whose root children carry PreLnkBaseId attributes, the return id that
        /// selects the rule set in the switch below, and a timestamp used in the error file name.
        /// Returns the error file name when at least one precision error was found, otherwise null.
        /// The file is written in both cases, so a null result still leaves an error file on disk.
        /// </summary>
        public string FunPubValidateStagingDoc(XDocument XDocInputXml, int returnId, DateTime dtc)
        {
            // Counts the Error elements added; only this count, not the XML content, decides the
            // return value.
            int intErrorCount = 0;
            // Must run before the loops, because it supplies the per-PreLnkBase column lists that
            // name the cells checked below. It also saves StagingValidation.xml as a side effect.
            var XDOcInpXml = writeToXDoc(XDocInputXml, returnId, dtc);
            // The format gives day, abbreviated month name, four-digit year, 12-hour time and the
            // AM/PM designator. Month name and designator follow the current culture, and two
            // calls with the same dtc to the second produce the same name.
            string strFileName = "DecimalValidationError_" + dtc.ToString("dd-MMM-yyyy_hh-mm-ss_tt") + ".xml";
            // The two settings and the returnId are joined with no separator added, so any path
            // separator must already be part of the settings. writeToXDoc builds the same folder
            // with the same expression.
            string strFilePath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["InstancePath"] + returnId;
            string strErrorFilePath = strFilePath + "\\" + strFileName;
            // The folder is created first because XDocument.Save does not create missing
            // directories and would throw.
            if (!Directory.Exists(strFilePath))
            {
                Directory.CreateDirectory(strFilePath);
            }
            // errorXDoc receives the collected XmlErrorFile only after every PreLnkBase has been
            // processed.
            XDocument errorXDoc = new XDocument();
            // All errors from all PreLnkBase blocks accumulate under this single Document element,
            // in visiting order.
            XElement XmlErrorFile = new XElement("Document");
            // XDocument.Elements yields only the root, so these three loops walk root, then
            // Return, then PreLnkBase, exactly as writeToXDoc laid them out.
            foreach (var xmlEleDoc in XDOcInpXml.Elements())
            {
                foreach (var xmlElePreLV in xmlEleDoc.Elements())
                {
                    foreach (var xmlElePreLBase in xmlElePreLV.Elements())
                    {
                        // id and Columns are always written by writeToXDoc, so these reads find
                        // both attributes even though they sit outside the try.
                        int PreLnkBaseId = Convert.ToInt32(xmlElePreLBase.Attribute("id").Value);
                        string ColumnNames = xmlElePreLBase.Attribute("Columns").Value;
                        // For example, Columns "A|B|CODE|TYPE" splits into four names. An empty
                        // Columns string, written when the table had no rows, yields one empty
                        // name.
                        string[] ArrColumnNames = ColumnNames.Split(new string[] { "|" }, StringSplitOptions.None);
                        // An exception anywhere in one block, such as a missing column or a
                        // non-numeric code, is caught below and ends only that PreLnkBase. Error
                        // elements already added for it stay, and the loop moves on to the next
                        // id.
                        try
                        {
                            ClsStaging objStaging = new ClsStaging();
                            DataTable dtStagNew = null;
                            // The table is fetched a second time here. dr[i] is read by position
                            // while ArrColumnNames[i] comes from the earlier fetch, so names and
                            // cells stay paired only while the query returns its columns in the
                            // same order.
                            dtStagNew = objStaging.FunPubSelectStagClmnByPreLnkBaseId(returnId, PreLnkBaseId);
                            // A null or empty table adds nothing and counts no errors.
                            if (dtStagNew != null && dtStagNew.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dtStagNew.Rows)
                                {
                                    // Every column is visited, including the two trailing code
                                    // columns, but whole-number cells never reach the rules
                                    // because they contain no decimal point.
                                    for (int i = 0; i < ArrColumnNames.Count(); i++)
                                    {
                                        decimal decOut;
                                        // TryParse filters out text cells and DBNull cells, whose
                                        // string form is empty, so only numeric cells are
                                        // measured.
                                        bool result = decimal.TryParse(dr[i].ToString(), out decOut);
                                        if (result)
                                        {
                                            // Places are counted on the cell's own text, not on
                                            // decOut, so trailing zeros in the text count: "1.50"
                                            // gives two places.
                                            string[] decArr = Convert.ToString(dr[i]).Split('.');
                                            // A value with no decimal point has zero places and
                                            // skips every rule. This is also how integers pass the
                                            // whole-number rule further down.
                                            if (decArr.Length > 1)
                                            {
                                                // decArr[1] is the text after the first point. For
                                                // "12.34567" this is "34567", so decCount is 5.
                                                int decCount = decArr[1].Length;
                                                // The second-to-last column is read as the row code
                                                // and the last as the return type id; these drive
                                                // the range checks for returns 1002, 1003 and 1004.
                                                // They are read only for cells with a fractional
                                                // part, and a non-integer or DBNull code throws and
                                                // ends the block through the catch.
                                                int intRowCode = Convert.ToInt32(dr[ArrColumnNames[ArrColumnNames.Count() - 2]]), intReturnTypeID = Convert.ToInt32(dr[ArrColumnNames[ArrColumnNames.Count() - 1]]);
                                                // Each case sets the largest allowed number of
                                                // decimal places for the cell. A value is an error
                                                // when decCount exceeds that limit, so a limit of 4
                                                // accepts 0.1234 and rejects 0.12345.
                                                switch (returnId)
                                                {
                                                    // For returnId 1001, VAR_FOR_THE_DAY columns and the
                                                    // named board-approved row allow 4 places, and every
                                                    // other numeric cell allows 2.
                                                    case 1001:
                                                        // Contains matches the text anywhere in the column
                                                        // name, so any name that includes VAR_FOR_THE_DAY
                                                        // gets the 4-place limit.
                                                        if (ArrColumnNames[i].Contains("VAR_FOR_THE_DAY"))
                                                        {
                                                            if (decCount > 4)
                                                            {
                                                                // When the table has a CodeDescription column, the
                                                                // error is labelled with that row's description.
                                                                // Otherwise it is labelled with the column name plus
                                                                // the row's DAY1 value, which the table must then
                                                                // contain or the read throws.
                                                                if (ArrColumnNames.Contains("CodeDescription"))
                                                                {
                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 4 decimal places")));
                                                                }
                                                                else
                                                                {

                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("DAY1", dr["DAY1"])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 4 decimal places")));
                                                                }
                                                                // Each Error element added raises the count by
                                                                // exactly one, whichever label it carries.
                                                                intErrorCount = intErrorCount + 1;
                                                            }
                                                        }
                                                        else if (dr["CodeDescription"].ToString().Trim() == "Board approved value at risk for day as percentage of portfolio (%)")
                                                        {
                                                            // Reaching this test reads dr["CodeDescription"]
                                                            // directly, so for a table without that column the
                                                            // lookup throws and the catch ends the block.
                                                            if (decCount > 4)
                                                            {
                                                                if (ArrColumnNames.Contains("CodeDescription"))
                                                                {
                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 4 decimal places")));
                                                                }
                                                                else
                                                                {

                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("DAY1", dr["DAY1"])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 4 decimal places")));
                                                                }
                                                                intErrorCount = intErrorCount + 1;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Neither special case matched, so at most 2 places
                                                            // apply: 3.14 passes and 3.141 fails.
                                                            if (decCount > 2)
                                                            {
                                                                if (ArrColumnNames.Contains("CodeDescription"))
                                                                {
                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 2 decimal places")));
                                                                }
                                                                else
                                                                {

                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("DAY1", dr["DAY1"])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 2 decimal places")));
                                                                }
                                                                intErrorCount = intErrorCount + 1;
                                                            }
                                                        }
                                                        break;
                                                    // For returnId 1002 the two named rows allow 5 and 3
                                                    // places. Other cells follow the type-8 whole-number
                                                    // rule or the 2-place default.
                                                    case 1002:
                                                        // Descriptions are trimmed before an exact,
                                                        // case-sensitive comparison, so surrounding spaces
                                                        // are ignored but any other difference misses the
                                                        // rule.
                                                        if (dr["CodeDescription"].ToString().Trim() == "Success Ratio")
                                                        {
                                                            if (decCount > 5)
                                                            {
                                                                if (ArrColumnNames.Contains("CodeDescription"))
                                                                {
                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 5 decimal places")));
                                                                }
                                                                else
                                                                {

                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("DAY1", dr["DAY1"])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 5 decimal places")));
                                                                }
                                                                intErrorCount = intErrorCount + 1;
                                                            }
                                                        }
                                                        else if (dr["CodeDescription"].ToString().Trim() == "Underwriting fees received (in Crores)")
                                                        {
                                                            if (decCount > 3)
                                                            {
                                                                // This branch always labels the error with the row
                                                                // description and adds no DAY1, whatever columns the
                                                                // table has.
                                                                XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 3 decimal places")));
                                                                intErrorCount = intErrorCount + 1;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Only the second column (index 1) of return type 8
                                                            // rows takes this branch. When that row code lies
                                                            // outside 1000..1006 the cell gets no limit at all,
                                                            // because the 2-place check is the else of this
                                                            // outer test.
                                                            if (intReturnTypeID == 8 && i == 1)
                                                            {
                                                                if (intRowCode >= 1000 && intRowCode <= 1006)
                                                                {
                                                                    // Any digit after the point is an error here, so
                                                                    // text such as 7.0 is flagged as not whole.
                                                                    if (decCount > 0)
                                                                    {
                                                                        if (ArrColumnNames.Contains("CodeDescription"))
                                                                        {
                                                                            XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                              , new XAttribute("Value", dr[i])
                                                                               , new XAttribute("Description", @"Values should be in whole no")));
                                                                        }
                                                                        else
                                                                        {

                                                                            // Unlike the 1001 rules, this label carries no DAY1
                                                                            // value, so tables without that column are handled
                                                                            // here.
                                                                            XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                              , new XAttribute("Value", dr[i])
                                                                               , new XAttribute("Description", @"Values should be in whole no")));
                                                                        }
                                                                        intErrorCount = intErrorCount + 1;
                                                                    }
                                                                }
                                                            }
                                                            else if (decCount > 2)
                                                            {
                                                                if (ArrColumnNames.Contains("CodeDescription"))
                                                                {
                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 2 decimal places")));
                                                                }
                                                                else
                                                                {

                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 2 decimal places")));
                                                                }
                                                                intErrorCount = intErrorCount + 1;
                                                            }
                                                        }
                                                        break;
                                                    // For returnId 1003 only return type 2 is checked.
                                                    // Row codes 1000..1015 allow 3 places and 1016..1033
                                                    // allow 7; other types and codes have no limit.
                                                    case 1003:
                                                        if (intReturnTypeID == 2)
                                                        {
                                                            if (intRowCode >= 1000 && intRowCode <= 1015)
                                                            {
                                                                if (decCount > 3)
                                                                {
                                                                    if (ArrColumnNames.Contains("CodeDescription"))
                                                                    {
                                                                        XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                          , new XAttribute("Value", dr[i])
                                                                           , new XAttribute("Description", @"Cannot exceed more than 3 decimal places")));
                                                                    }
                                                                    else
                                                                    {

                                                                        XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                          , new XAttribute("Value", dr[i])
                                                                           , new XAttribute("Description", @"Cannot exceed more than 3 decimal places")));
                                                                    }
                                                                    intErrorCount = intErrorCount + 1;
                                                                }
                                                            }
                                                            // The two ranges do not overlap, so at most one of
                                                            // these tests fires per cell. For example, code 1016
                                                            // with 0.12345678 has 8 places and is reported
                                                            // against the 7-place limit.
                                                            if (intRowCode >= 1016 && intRowCode <= 1033)
                                                            {
                                                                if (decCount > 7)
                                                                {
                                                                    if (ArrColumnNames.Contains("CodeDescription"))
                                                                    {
                                                                        XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                          , new XAttribute("Value", dr[i])
                                                                           , new XAttribute("Description", @"Cannot exceed more than 7 decimal places")));
                                                                    }
                                                                    else
                                                                    {

                                                                        XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                          , new XAttribute("Value", dr[i])
                                                                           , new XAttribute("Description", @"Cannot exceed more than 7 decimal places")));
                                                                    }
                                                                    intErrorCount = intErrorCount + 1;
                                                                }
                                                            }
                                                        }
                                                        break;
                                                    // For returnId 1004 the two named rows allow 4
                                                    // places. Otherwise type 2 rows allow 2 places for
                                                    // codes 1000..1016 and 8 for 1017..1057, types 3, 5
                                                    // and 6 allow 2 places, and any other type has no
                                                    // limit.
                                                    case 1004:
                                                        if (dr["CodeDescription"].ToString().Trim() == "Percentage change in NOF = (-) Dn*Change in interest rates (1%)" || dr["CodeDescription"].ToString().Trim() == "xiiii. Capital adequacy ratio as on the date of stress test (ix/xii)*100")
                                                        {
                                                            if (decCount > 4)
                                                            {
                                                                if (ArrColumnNames.Contains("CodeDescription"))
                                                                {
                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 4 decimal places")));
                                                                }
                                                                else
                                                                {

                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 4 decimal places")));
                                                                }
                                                                intErrorCount = intErrorCount + 1;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // The named-row test above takes priority, so a
                                                            // listed description gets 4 places even on a type 2
                                                            // row.
                                                            if (intReturnTypeID == 2)
                                                            {
                                                                if (intRowCode >= 1000 && intRowCode <= 1016)
                                                                {
                                                                    if (decCount > 2)
                                                                    {
                                                                        if (ArrColumnNames.Contains("CodeDescription"))
                                                                        {
                                                                            XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                              , new XAttribute("Value", dr[i])
                                                                               , new XAttribute("Description", @"Cannot exceed more than 2 decimal places")));
                                                                        }
                                                                        else
                                                                        {

                                                                            XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                              , new XAttribute("Value", dr[i])
                                                                               , new XAttribute("Description", @"Cannot exceed more than 2 decimal places")));
                                                                        }
                                                                        intErrorCount = intErrorCount + 1;
                                                                    }
                                                                }
                                                                // For example, row code 1020 with 0.123456789 has 9
                                                                // places and fails the 8-place limit, while code
                                                                // 1016 with 1.234 fails the 2-place limit.
                                                                if (intRowCode >= 1017 && intRowCode <= 1057)
                                                                {
                                                                    if (decCount > 8)
                                                                    {
                                                                        if (ArrColumnNames.Contains("CodeDescription"))
                                                                        {
                                                                            XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                              , new XAttribute("Value", dr[i])
                                                                               , new XAttribute("Description", @"Cannot exceed more than 8 decimal places")));
                                                                        }
                                                                        else
                                                                        {

                                                                            XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                              , new XAttribute("Value", dr[i])
                                                                               , new XAttribute("Description", @"Cannot exceed more than 8 decimal places")));
                                                                        }
                                                                        intErrorCount = intErrorCount + 1;
                                                                    }
                                                                }
                                                            }
                                                            else if (intReturnTypeID == 5 || intReturnTypeID == 6 || intReturnTypeID == 3)
                                                            {
                                                                // Types 3, 5 and 6 ignore the row code and apply 2
                                                                // places to every numeric cell.
                                                                if (decCount > 2)
                                                                {
                                                                    if (ArrColumnNames.Contains("CodeDescription"))
                                                                    {
                                                                        XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                          , new XAttribute("Value", dr[i])
                                                                           , new XAttribute("Description", @"Cannot exceed more than 2 decimal places")));
                                                                    }
                                                                    else
                                                                    {

                                                                        XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                          , new XAttribute("Value", dr[i])
                                                                           , new XAttribute("Description", @"Cannot exceed more than 2 decimal places")));
                                                                    }
                                                                    intErrorCount = intErrorCount + 1;
                                                                }
                                                            }
                                                        }
                                                        break;
                                                    // For returnId 1005 only rows whose trimmed
                                                    // description is in this list are checked, at 4
                                                    // places; all other cells pass whatever their
                                                    // precision.
                                                    case 1005:
                                                        if (dr["CodeDescription"].ToString().Trim() == "Average yield on assets" || dr["CodeDescription"].ToString().Trim() == "Average cost of funds" ||
                                                            dr["CodeDescription"].ToString().Trim() == "Before tax (PBT/Ave.Total Assets)" || dr["CodeDescription"].ToString().Trim() == "After tax (PAT/Ave.Total Assets)" ||
                                                            dr["CodeDescription"].ToString().Trim() == "Before tax (PBT/Ave.Equity)" || dr["CodeDescription"].ToString().Trim() == "After tax (PAT/Ave.Equity)" ||
                                                            dr["CodeDescription"].ToString().Trim() == "Before tax (PBT/(Owners' Equity+Total&#xA;Debt))" || dr["CodeDescription"].ToString().Trim() == "After Tax (PAT/(Owners' Equity+Total&#xA;Debt))" ||
                                                            dr["CodeDescription"].ToString().Trim() == "Net Margin (PAT/Total Income)" || dr["CodeDescription"].ToString().Trim() == "Interest expenses/Total income" || dr["CodeDescription"].ToString().Trim() == "CRAR (as %)")
                                                        {
                                                            if (decCount > 4)
                                                            {
                                                                if (ArrColumnNames.Contains("CodeDescription"))
                                                                {
                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 4 decimal places")));
                                                                }
                                                                else
                                                                {

                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 4 decimal places")));
                                                                }
                                                                intErrorCount = intErrorCount + 1;
                                                            }
                                                        }
                                                        break;
                                                    // For returnId 1006 the named CRAR row and the six
                                                    // listed columns allow 4 places, and every other
                                                    // numeric cell allows 2. The outer test decides
                                                    // whether the row description may be consulted at
                                                    // all; tables without CodeDescription are matched by
                                                    // column name only.
                                                    case 1006:
                                                        if (ArrColumnNames.Contains("CodeDescription"))
                                                        {
                                                            // The description test and the column-name tests are
                                                            // joined by or, so a listed column gets 4 places on
                                                            // any row, and the CRAR row gets 4 places in every
                                                            // numeric column.
                                                            if (dr["CodeDescription"].ToString().Trim() == "Capital to Risk-Weighted Assets Ratio (CRAR) % [ (i/e)x100 ]" || ArrColumnNames[i] == "RISKWEIGHTPERCENTAGE"
                                                               || ArrColumnNames[i] == "CCF" || ArrColumnNames[i] == "YIELD" || ArrColumnNames[i] == "ASSUMEDCHANGEINYIELD" || ArrColumnNames[i] == "CHANGEDYIELD" || ArrColumnNames[i] == "VARHOLDINGPERCENTAGE")
                                                            {
                                                                if (decCount > 4)
                                                                {
                                                                    if (ArrColumnNames.Contains("CodeDescription"))
                                                                    {
                                                                        XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                          , new XAttribute("Value", dr[i])
                                                                           , new XAttribute("Description", @"Cannot exceed more than 4 decimal places")));
                                                                    }
                                                                    else
                                                                    {

                                                                        XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                          , new XAttribute("Value", dr[i])
                                                                           , new XAttribute("Description", @"Cannot exceed more than 4 decimal places")));
                                                                    }
                                                                    intErrorCount = intErrorCount + 1;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Cells matching neither the CRAR row nor a listed
                                                                // column fall to 2 places, e.g. 45.678 is reported.
                                                                if (decCount > 2)
                                                                {
                                                                    if (ArrColumnNames.Contains("CodeDescription"))
                                                                    {
                                                                        XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                          , new XAttribute("Value", dr[i])
                                                                           , new XAttribute("Description", @"Cannot exceed more than 2 decimal places")));
                                                                    }
                                                                    else
                                                                    {

                                                                        XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                          , new XAttribute("Value", dr[i])
                                                                           , new XAttribute("Description", @"Cannot exceed more than 2 decimal places")));
                                                                    }
                                                                    intErrorCount = intErrorCount + 1;
                                                                }
                                                            }
                                                        }
                                                        else if (ArrColumnNames[i] == "RISKWEIGHTPERCENTAGE"
                                                              || ArrColumnNames[i] == "CCF" || ArrColumnNames[i] == "YIELD" || ArrColumnNames[i] == "ASSUMEDCHANGEINYIELD" || ArrColumnNames[i] == "CHANGEDYIELD" || ArrColumnNames[i] == "VARHOLDINGPERCENTAGE")
                                                        {
                                                            // The same six column names as above, checked by
                                                            // exact, case-sensitive equality rather than
                                                            // substring.
                                                            if (decCount > 4)
                                                            {
                                                                if (ArrColumnNames.Contains("CodeDescription"))
                                                                {
                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 4 decimal places")));
                                                                }
                                                                else
                                                                {

                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 4 decimal places")));
                                                                }
                                                                intErrorCount = intErrorCount + 1;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (decCount > 2)
                                                            {
                                                                if (ArrColumnNames.Contains("CodeDescription"))
                                                                {
                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 2 decimal places")));
                                                                }
                                                                else
                                                                {

                                                                    XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                      , new XAttribute("Value", dr[i])
                                                                       , new XAttribute("Description", @"Cannot exceed more than 2 decimal places")));
                                                                }
                                                                intErrorCount = intErrorCount + 1;
                                                            }
                                                        }
                                                        break;
                                                    // Any returnId without its own case limits every
                                                    // numeric cell to 2 places.
                                                    default:
                                                        if (decCount > 2)
                                                        {
                                                            if (ArrColumnNames.Contains("CodeDescription"))
                                                            {
                                                                XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", dr["CodeDescription"])
                                                                  , new XAttribute("Value", dr[i])
                                                                   , new XAttribute("Description", @"Cannot exceed more than 2 decimal places")));
                                                            }
                                                            else
                                                            {

                                                                XmlErrorFile.Add(new XElement(@"Error", new XAttribute("ColumnName", ArrColumnNames[i])
                                                                  , new XAttribute("Value", dr[i])
                                                                   , new XAttribute("Description", @"Cannot exceed more than 2 decimal places")));
                                                            }
                                                            intErrorCount = intErrorCount + 1;
                                                        }
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }

                }
            }
            // The error document is saved even when no Error was added, leaving a Document element
            // with no children.
            errorXDoc.Add(XmlErrorFile);
            // Save replaces any existing file of the same name in the folder.
            errorXDoc.Save(strErrorFilePath);

            // The caller learns of errors only through a non-null name; the error count itself is
            // not returned.
            if (intErrorCount > 0)
                return strFileName;
            else
                return null;
        }

        /// <summary>
        /// Builds and saves the column map that the validator walks: one Return element for
        /// returnId, holding a PreLnkBase per distinct link-base id, each with its table's column
        /// names joined by "|". Every root child of the input must carry a numeric PreLnkBaseId
        /// attribute, or the read or Convert.ToInt32 throws, and nothing here catches it.
        /// </summary>
        private XDocument writeToXDoc(XDocument XDocInputXml, int returnId, DateTime dtc)
        {
            XDocument DecvalidationXDoc = new XDocument();
            XElement DecXEleDoc = new XElement("Document");
            XElement XEleReturn = new XElement("Return", new XAttribute("id", returnId));
            // Keeps ids in first-seen order and drops repeats, so input ids 5, 3, 5 produce
            // PreLnkBase elements for 5 and then 3.
            List<Int32> PreLnkBaseId = new List<Int32>();
            int PreLnkId;
            //Creating Xml
            #region
            foreach (var xmlEleDoc in XDocInputXml.Elements())
            {
                // Only direct children of the root are read; deeper elements are ignored.
                foreach (var xmlElePreLBase in xmlEleDoc.Elements())
                {
                    PreLnkId = Convert.ToInt32(xmlElePreLBase.Attribute("PreLnkBaseId").Value);
                    if (!PreLnkBaseId.Contains(PreLnkId))
                    {
                        PreLnkBaseId.Add(PreLnkId);
                    }
                }
            }
            DataTable dtStagNew = null;
            string strColumns = string.Empty;
            int j;
            // Each id here triggers one database fetch, and the validator fetches the same table
            // again.
            foreach (int i in PreLnkBaseId)
            {
                ClsStaging objStaging = new ClsStaging();
                dtStagNew = objStaging.FunPubSelectStagClmnByPreLnkBaseId(returnId, i);
                // A null or empty table leaves strColumns empty, so its PreLnkBase is still
                // written, but with Columns="".
                if (dtStagNew != null && dtStagNew.Rows.Count > 0)
                {
                    j = 0;
                    // j counts the columns written so far, so the bar is added only between names.
                    foreach (DataColumn dc in dtStagNew.Columns)
                    {
                        strColumns = strColumns + dc.ColumnName;
                        j = j + 1;
                        // Three columns A, B and C give "A|B|C", with no trailing bar that would
                        // add an empty last name when split.
                        if (j < dtStagNew.Columns.Count)
                        {
                            strColumns = strColumns + "|";
                        }

                    }
                }
                // The outer XElement constructor copies the inner element, so the Return element
                // holds that copy.
                XEleReturn.Add(new XElement(
                    new XElement("PreLnkBase", new XAttribute("id", i), new XAttribute("Columns", strColumns))
                ));
                // Resetting here keeps each PreLnkBase's list from carrying over the previous
                // table's names.
                strColumns = string.Empty;
            }
            DecXEleDoc.Add(XEleReturn);
            DecvalidationXDoc.Add(DecXEleDoc);
            // This is the same folder expression the validator uses, so the summary and the error
            // files sit together.
            string strFilePath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["InstancePath"] + returnId;
            if (!Directory.Exists(strFilePath))
            {
                Directory.CreateDirectory(strFilePath);
            }
            string strErrorFilePath = strFilePath + "\\" + "StagingValidation.xml";
            // StagingValidation.xml has a fixed name, so each run for a returnId replaces the
            // previous summary.
            DecvalidationXDoc.Save(strErrorFilePath);
            #endregion
            // The returned document is the one just saved, so the validator reads exactly what is
            // on disk.
            return DecvalidationXDoc;
        }
    }
}
