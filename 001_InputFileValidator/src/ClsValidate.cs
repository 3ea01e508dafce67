/*
 * Validates an XML input file for return 1007 against code lists read from a master XML file and
 * writes any errors found to a timestamped XML report. Validate is the only public entry point: it
 * sends the return id to the matching rule method, collects ClsErrorDes records, and serializes
 * them only when at least one exists. The rule method loads the master file first, then makes
 * three passes over the same set of selected rows. The first pass checks each attribute, the
 * second flags fully identical rows, and the third requires OB and CB record types in every group
 * of rows that share six key attributes.
 */
using System;
using System.IO;
using System.Configuration;
using System.Collections.Generic;
namespace InputFileValidator
{
    using System.Xml.Linq;
    using System.Linq;
    using System.Data;

    public class ClsValidate
    {
        /// <summary>
        /// Returns only the file name of the error report, not its full path. It returns null when
        /// no errors are found, and also for any return id other than 1007, because the list then
        /// stays empty.
        /// </summary>
        public static string Validate(int IntReturnId, string StrInputPath)
        {
            List<ClsErrorDes> lstErrors = new List<ClsErrorDes>();
            switch (IntReturnId)
            {
                case 1007:
                    lstErrors = FunPriValidate1007(IntReturnId, StrInputPath);
                    break;
            }
            // Each error becomes one Row element carrying RowNo, ErrorColumn, ErrorValue and
            // ErrorDesc. ErrorType is not written.
            if (lstErrors.Count > 0)
            {
                XDocument xdocError = new XDocument(new XDeclaration("1.0", "UTF-8", "Standalone"));
                xdocError.Add(new XElement("Error"));
                foreach (ClsErrorDes error in lstErrors)
                {
                    xdocError.Root.Add(new XElement("Row", new XAttribute("RowNo", error.RowNo),
                        new XAttribute("ErrorColumn", error.ErrorColumn), new XAttribute("ErrorValue", error.ErrorValue),
                        new XAttribute("ErrorDesc", error.ErrorDesc)));
                }
                string Filename = string.Empty;
                // The name has one-second resolution. If a report with the same name already
                // exists, the loop repeats until the clock reaches a second that gives an unused
                // name. The folder is created inside the loop so that it exists before the
                // existence check runs.
                do
                {
                    // RepositoryPath, InstancePath and the return id are joined with no separator,
                    // so the settings must supply their own trailing separators. For example,
                    // "C:\Repo\" plus "Inst\" plus 1007 gives "C:\Repo\Inst\1007".
                    if (!(Directory.Exists((ConfigurationSettings.AppSettings["RepositoryPath"]) + (ConfigurationSettings.AppSettings["InstancePath"]) + IntReturnId.ToString())))
                    {
                        Directory.CreateDirectory((ConfigurationSettings.AppSettings["RepositoryPath"]) + (ConfigurationSettings.AppSettings["InstancePath"] + IntReturnId.ToString()));
                    }
                    Filename = ("XBRLError_") + (DateTime.Now.ToString("dd-MMM-yyyy_HH_mm_ss") + ".xml");
                } while (File.Exists((ConfigurationSettings.AppSettings["RepositoryPath"]) + (ConfigurationSettings.AppSettings["InstancePath"] + IntReturnId.ToString()) + ("\\") + Filename));
                xdocError.Save((ConfigurationSettings.AppSettings["RepositoryPath"]) + (ConfigurationSettings.AppSettings["InstancePath"]) + (IntReturnId.ToString()) + ("\\") + Filename);
                // Only the bare file name goes back to the caller, who must rebuild the folder
                // path from the same settings to open the report.
                return Filename;
            }
            return null;
        }

        /// <summary>
        /// Rows are numbered from 1 in document order, counting only the elements kept by the
        /// PreLnkBaseId filter, so a row number is not the element's position in the file. All
        /// checks append to one shared list. Row-level errors come first, then duplicate errors,
        /// then the group-level OB/CB errors, which use RowNo 0.
        /// </summary>
        private static List<ClsErrorDes> FunPriValidate1007(int IntReturnId, string StrInputPath)
        {
            DataSet ds = new DataSet();
            // Each master code list below is a lazy query over this loaded document. The
            // Where/Count lookups compare values exactly and are case-sensitive, scanning the
            // whole list for every attribute checked.
            XDocument xdocMaster = XDocument.Load((ConfigurationSettings.AppSettings["RepositoryPath"]) + (ConfigurationSettings.AppSettings["XmlDataBasePath"]) + ("Masters.xml"));

            var CountryCode = xdocMaster.Descendants("Country").Attributes("CountryCode");
            var CurrencyCode = xdocMaster.Descendants("Currency").Attributes("CurrencyCode");
            var SchemeCode = xdocMaster.Descendants("Scheme").Attributes("SchemeCode");
            var RecordCode = xdocMaster.Descendants("Record").Attributes("RecordCode");
            var AccountCode = xdocMaster.Descendants("Account").Attributes("AccountCode");
            var MaturityCode = xdocMaster.Descendants("Maturity").Attributes("MaturityCode");


            // Every root child must carry a PreLnkBaseId attribute. Attribute returns null for a
            // missing one, so reading .Value throws. The filter is lazy and runs again in each of
            // the three passes below.
            var TableMain = XDocument.Load(StrInputPath).Root.Elements().Where(a => a.Attribute("PreLnkBaseId").Value == ("3"));
            // The allowed record types for each scheme. FCNR lacks LW and LI, NRER lacks LI, and
            // NROR allows all fifteen. The error texts below repeat these lists by hand.
            List<string> FCNR = new List<string>() { "FI", "IR", "PR", "PA", "IA", "PL", "IL", "TR", "OB", "CB", "UC", "AI", "SB" };
            List<string> NRER = new List<string>() { "FI", "IR", "PR", "PA", "IA", "PL", "IL", "LW", "TR", "OB", "CB", "UC", "AI", "SB" };
            List<string> NROR = new List<string>() { "FI", "IR", "PR", "LI", "PA", "IA", "PL", "IL", "LW", "TR", "OB", "CB", "UC", "AI", "SB" };

            List<ClsErrorDes> lstErrorsMain = new List<ClsErrorDes>();
            int intRowNo = 1;
            foreach (var element in TableMain)
            {

                // Attributes are handled one at a time by name, and any name not listed is
                // ignored. One row can therefore produce several errors, one for each failing
                // attribute.
                foreach (var attr in element.Attributes())
                {
                    switch (attr.Name.ToString())
                    {
                        case "SCHEME":
                            // The scheme-specific rules run only when the scheme is found in the
                            // master. A scheme found in the master other than NROR, NRER or FCNR
                            // gets no further checks.
                            if (SchemeCode.Where(d => d.Value.Equals(attr.Value)).Count() < 1)
                            {
                                lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = ("SCHEME"), ErrorValue = attr.Value, RowNo = intRowNo, ErrorDesc = "Code doesn't match with Master" });
                            }
                            else
                            {
                                switch(attr.Value)
                                {
                                    case "NROR":
                                        // The scheme rules read RECORDTYPECODE, ACCCURRENCY and
                                        // ORIGINALMATURITY directly from the row, so those
                                        // attributes must exist whenever SCHEME is present.
                                        if(!NROR.Contains(element.Attribute("RECORDTYPECODE").Value))
                                        {
                                            lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = ("RecordTypeCode"), ErrorValue = element.Attribute("RECORDTYPECODE").Value, RowNo = intRowNo, ErrorDesc = "For NROR scheme "+element.Attribute("RECORDTYPECODE").Value+" is invalid Record type, the valid Record types are FI,IR,PR,LI,PA,IA,PL,IL,LW,TR,OB,CB,UC,AI,SB." });
                                        }
                                        // NROR and NRER accounts must use INR, while FCNR, below,
                                        // must not.
                                        if(element.Attribute("ACCCURRENCY").Value!="INR")
                                        {
                                            lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = ("AccCurrency"), ErrorValue = element.Attribute("ACCCURRENCY").Value, RowNo = intRowNo, ErrorDesc = "For NROR scheme only INR can be selected." });
                                        }
                                        break;

                                    case "NRER":
                                        if (!NRER.Contains(element.Attribute("RECORDTYPECODE").Value))
                                        {
                                            lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = ("RecordTypeCode"), ErrorValue = element.Attribute("RECORDTYPECODE").Value, RowNo = intRowNo, ErrorDesc = "For NRER scheme " + element.Attribute("RECORDTYPECODE").Value + " is invalid Record type, the valid Record types are FI,IR,PR,PA,IA,PL,IL,LW,TR,OB,CB,UC,AI,SB." });
                                        }
                                        if (element.Attribute("ACCCURRENCY").Value != "INR")
                                        {
                                            lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = ("AccCurrency"), ErrorValue = element.Attribute("ACCCURRENCY").Value, RowNo = intRowNo, ErrorDesc = "For NRER scheme only INR can be selected." });
                                        }
                                        break;

                                    case "FCNR":
                                        if (!FCNR.Contains(element.Attribute("RECORDTYPECODE").Value))
                                        {
                                            lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = ("RecordTypeCode"), ErrorValue = element.Attribute("RECORDTYPECODE").Value, RowNo = intRowNo, ErrorDesc = "For FCNR scheme " + element.Attribute("RECORDTYPECODE").Value + " is invalid Record type, the valid Record types are FI,IR,PR,PA,IA,PL,IL,TR,OB,CB,UC,AI,SB." });
                                        }
                                        if (element.Attribute("ACCCURRENCY").Value == "INR")
                                        {
                                            lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = ("AccCurrency"), ErrorValue = element.Attribute("ACCCURRENCY").Value, RowNo = intRowNo, ErrorDesc = "For FCNR scheme INR can't be selected." });
                                        }
                                        // An empty original maturity skips this rule. Any other
                                        // value must convert to an integer or Convert.ToInt32
                                        // throws, and "1" or "01" both convert to 1 and are
                                        // rejected.
                                        if (element.Attribute("ORIGINALMATURITY").Value != "")
                                        {
                                            if (Convert.ToInt32(element.Attribute("ORIGINALMATURITY").Value) == 1)
                                            {
                                                lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = ("ORIGINALMATURITY"), ErrorValue = element.Attribute("ORIGINALMATURITY").Value, RowNo = intRowNo, ErrorDesc = "For FCNR Original Maturity can't have value 1." });
                                            }
                                        }
                                        break;

                                }
                            }
                            break;

                        case "COUNTRY":
                            if (CountryCode.Where(d => d.Value.Equals(attr.Value)).Count() < 1)
                            {
                                lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = ("COUNTRY"), ErrorValue = attr.Value, RowNo = intRowNo, ErrorDesc = "Code doesn't match with Master" });
                            }
                            break;

                        case "ACCOUNTTYPE":
                            if (AccountCode.Where(d => d.Value.Equals(attr.Value)).Count() < 1)
                            {
                                lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = ("ACCOUNTTYPE"), ErrorValue = attr.Value, RowNo = intRowNo, ErrorDesc = "Code doesn't match with Master" });
                            }
                            break;

                        case "ACCCURRENCY":
                            if (CurrencyCode.Where(d => d.Value.Equals(attr.Value)).Count() < 1)
                            {
                                lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = ("ACCCURRENCY"), ErrorValue = attr.Value, RowNo = intRowNo, ErrorDesc = "Code doesn't match with Master" });
                            }
                            break;

                        case "RECORDTYPECODE":
                            if (RecordCode.Where(d => d.Value.Equals(attr.Value)).Count() < 1)
                            {
                                lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = ("RECORDTYPECODE"), ErrorValue = attr.Value, RowNo = intRowNo, ErrorDesc = "Code doesn't match with Master" });
                            }
                            break;

                        // The numeric comparison runs only after the value is found among the
                        // maturity codes, so the maturity master codes must be integers for
                        // int.Parse to succeed. For example, original "3" with remaining "5" gives
                        // 3 < 5 and is reported, while an empty remaining value skips the
                        // comparison.
                        case "ORIGINALMATURITY":
                            if (MaturityCode.Where(d => d.Value.Equals(attr.Value)).Count() < 1)
                            {
                                lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = ("ORIGINALMATURITY"), ErrorValue = attr.Value, RowNo = intRowNo, ErrorDesc = "Code doesn't match with Master" });
                            }
                            else
                            {
                                if(element.Attribute("REMAININGMATURITY").Value!="")
                                {
                                    if (int.Parse(attr.Value) < int.Parse(element.Attribute("REMAININGMATURITY").Value))
                                    {
                                        lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = ("ORIGINALMATURITY"), ErrorValue = attr.Value, RowNo = intRowNo, ErrorDesc = "Original Maturity (" + attr.Value + ") can’t be less than Residual Maturity("+ element.Attribute("REMAININGMATURITY").Value + ") " });
                                    }
                                }
                                
                            }
                            break;

                        case "REMAININGMATURITY":
                            // Remaining maturity is checked against the same maturity code list as
                            // original maturity.
                            if (MaturityCode.Where(d => d.Value.Equals(attr.Value)).Count() < 1)
                            {
                                lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = ("REMAININGMATURITY"), ErrorValue = attr.Value, RowNo = intRowNo, ErrorDesc = "Code doesn't match with Master" });
                            }
                            break;
                    }
                }

                // The counter advances once per row after all of its attributes, keeping it
                // aligned with the rowNo that the duplicate query below assigns in the same order.
                intRowNo++;
            }

            // The numbering comes from a counter captured by the Select, so it follows enumeration
            // order. It matches intRowNo only because the grouped query is enumerated once, by the
            // foreach below.
            int rowNo = 1;
            // Rows count as duplicates only when all seven attribute strings are exactly equal,
            // with no trimming. Every row in the query must carry all seven attributes.
            var duplicates = TableMain.Select(a => new
            {
                SCHEME = a.Attribute("SCHEME").Value,
                ACCOUNTTYPE = a.Attribute("ACCOUNTTYPE").Value,
                ORIGINALMATURITY = a.Attribute("ORIGINALMATURITY").Value,
                REMAININGMATURITY = a.Attribute("REMAININGMATURITY").Value,
                COUNTRY = a.Attribute("COUNTRY").Value,
                ACCCURRENCY = a.Attribute("ACCCURRENCY").Value,
                RECORDTYPECODE = a.Attribute("RECORDTYPECODE").Value,           
                rowNo = rowNo++
            })
            .GroupBy(a => new
            {
                a.SCHEME,
                a.ACCOUNTTYPE,
                a.ORIGINALMATURITY,
                a.REMAININGMATURITY,
                a.COUNTRY,
                a.ACCCURRENCY,
                a.RECORDTYPECODE
            })
            .Where(a => a.Count() > 1);

            foreach(var dup in duplicates)
            {
                // Each row in a duplicate group gets its own error, and every one lists the whole
                // group. For example, identical rows 2 and 5 give two errors, at RowNo 2 and RowNo
                // 5, each reading "2, 5 has duplicate value".
                string rows = string.Join(", ", dup.Select(x => x.rowNo.ToString()).ToArray());
                foreach (var item in dup)
                {
                    lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = "", ErrorValue = "", RowNo = item.rowNo, ErrorDesc = (rows) + " has duplicate value" });
                }
            }

            // Record type is left out of this grouping key, so each group holds all record types
            // reported for one combination of scheme, account type, maturities, country and
            // currency.
            var groups = TableMain.Select(a => new
            {
                SCHEME = a.Attribute("SCHEME").Value,
                ACCOUNTTYPE = a.Attribute("ACCOUNTTYPE").Value,
                ORIGINALMATURITY = a.Attribute("ORIGINALMATURITY").Value,
                REMAININGMATURITY = a.Attribute("REMAININGMATURITY").Value,
                COUNTRY = a.Attribute("COUNTRY").Value,
                ACCCURRENCY = a.Attribute("ACCCURRENCY").Value,
                RECORDTYPECODE = a.Attribute("RECORDTYPECODE").Value
            })
            .GroupBy(a => new
            {
                a.SCHEME,
                a.ACCOUNTTYPE,
                a.ORIGINALMATURITY,
                a.REMAININGMATURITY,
                a.COUNTRY,
                a.ACCCURRENCY
            });

            foreach (var group in groups)
            {
                // Record types are trimmed here, unlike in the master and duplicate checks, so "
                // OB" still counts as an opening entry.
                int OBcount = group.Where(z => z.RECORDTYPECODE.Trim() == "OB").Count();
                int CBcount = group.Where(z => z.RECORDTYPECODE.Trim() == "CB").Count();
                // A group missing OB, CB or both gets one error for each missing type, with RowNo
                // 0 and the group key joined by "|" in the description, because no single row is
                // at fault.
                if (OBcount<1)
                {
                    lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = "", ErrorValue = "", RowNo = 0, ErrorDesc = "For the group [" + group.First().SCHEME + "|" + group.First().ACCOUNTTYPE + "|" + group.First().ORIGINALMATURITY + "|" + group.First().REMAININGMATURITY + "|" + group.First().COUNTRY + "|" + group.First().ACCCURRENCY + "] 'OB' should be reported. " });
                }
                if (CBcount < 1)
                {
                    lstErrorsMain.Add(new ClsErrorDes() { ErrorColumn = "", ErrorValue = "", RowNo = 0, ErrorDesc = "For the group [" + group.First().SCHEME + "|" + group.First().ACCOUNTTYPE + "|" + group.First().ORIGINALMATURITY + "|" + group.First().REMAININGMATURITY + "|" + group.First().COUNTRY + "|" + group.First().ACCCURRENCY + "] 'CB' should be reported. " });
                }
                
            }

            return lstErrorsMain;
        }
    }
}
