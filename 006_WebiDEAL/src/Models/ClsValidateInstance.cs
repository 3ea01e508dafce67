/*
 * Runs an external XBRL validator on an instance document and turns the error files found under
 * the form's instance folder into an HTML report. FunPubValidateInstance deletes the old Error.xml
 * and FormulaError.xml, starts the validator, waits up to a timeout and then hands both paths to
 * FunPubErrorToHTML. That method reads the schema/calculation/dimension/VELDALIX file and the
 * formula file, appends one table per error kind to a shared StringBuilder and tracks a single
 * hasError flag across all of them. Only when the flag is set is the HTML written next to the
 * instance; ClsValidationReturnStatus carries the flag and the report's file name back.
 */
using System;
using System.Linq;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Xml.Linq;
using System.Xml;
using System.Configuration;
using System.IO;
using System.Web.Mvc;
using System.Diagnostics;
using CommonClass;
using System.Text;

namespace WebiDEAL.Models
{
    public class ClsValidateInstance
    {
        /// <summary>
        /// Function to validate Instance with error details in LogFile.txt
        /// </summary>
        /// <param name="instancePath">with formid directory location</param>
        /// <param name="FormId">formid</param>
        public ClsValidationReturnStatus FunPubValidateInstance(string instancePath, string FormId)
        {
            try
            {
                // Mono reads '\' in the arguments as an escape and File.Exists does not map it: the paths use the platform separator
                instancePath = instancePath.Replace('\\', Path.DirectorySeparatorChar);
                // The Replace applies to the "\\Error.xml" literal alone, before concatenation, so
                // RepositoryPath and InstancePath must already end with a separator. For example,
                // FormId "12" gives RepositoryPath + InstancePath + "12/Error.xml" on a platform
                // using '/'.
                string resultPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["InstancePath"] + FormId + "\\Error.xml".Replace('\\', Path.DirectorySeparatorChar);
                // Delete File First if alread exist to avoid any issue
                if (System.IO.File.Exists(resultPath)) System.IO.File.Delete(resultPath);
                string resultFormulaPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["InstancePath"] + FormId + "\\FormulaError.xml".Replace('\\', Path.DirectorySeparatorChar);
                // Both result files are removed up front because FunPubErrorToHTML skips missing
                // files. A run that produces no file is then read as having no errors of that
                // kind, rather than showing an earlier run's results.
                if (System.IO.File.Exists(resultFormulaPath)) System.IO.File.Delete(resultFormulaPath);

                string strXbrlValidatorExePath = ConfigurationSettings.AppSettings["XbrlValidatorExePath"];
                // The conf folder under the repository, with a trailing separator, becomes the
                // validator's third argument.
                string strXbrlValidatorConfpath = ConfigurationSettings.AppSettings["RepositoryPath"] + "conf\\".Replace('\\', Path.DirectorySeparatorChar);
                string strXbrlValidatorFlag = ConfigurationSettings.AppSettings["XbrlValidatorFlag"];

                // Validate Instance From Validator
                Process xbrlValidator = new Process();

                // The arguments are the instance path, the flag setting and the conf folder,
                // joined with single spaces; the error file paths are not among them.
                xbrlValidator.StartInfo = new ProcessStartInfo(strXbrlValidatorExePath, instancePath + " " + strXbrlValidatorFlag + " " + strXbrlValidatorConfpath);
                // UseShellExecute must be false for RedirectStandardOutput to be allowed; the
                // hidden style and CreateNoWindow keep a console window from opening.
                xbrlValidator.StartInfo.UseShellExecute = false;
                xbrlValidator.StartInfo.RedirectStandardOutput = true;
                xbrlValidator.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                xbrlValidator.StartInfo.CreateNoWindow = true;
                // Start throws if the executable cannot be launched, and that exception reaches
                // the caller.
                xbrlValidator.Start();
                // Drain standard output so the validator cannot block on a full pipe.
                xbrlValidator.BeginOutputReadLine();

                //Setup TimeOut for Xbrl Validator
                int xValidatorTimeOutMinutes = 10;
                //Set Default Timeout Value
                try
                {
                    //Try to parse value from appsettings.config
                    xValidatorTimeOutMinutes = int.Parse(ConfigurationSettings.AppSettings["XValidatorTimeOutMinutes"]);
                }
                catch
                { }
                // A missing or non-numeric XValidatorTimeOutMinutes leaves the 10-minute default,
                // so this waits at most 10 × 60 × 1000 = 600000 ms. WaitForExit returns false
                // instead of throwing when the time runs out.
                xbrlValidator.WaitForExit(xValidatorTimeOutMinutes * 60 * 1000);
                // Kill can throw if the process exits between the HasExited check and the call, so
                // failures are ignored and the error files are read either way.
                try
                {
                    //Kill Process if need to
                    if (!xbrlValidator.HasExited) xbrlValidator.Kill();
                }
                catch
                {
                }


                // Both flags are passed as true, so the formula file is always considered on this
                // path.
                return FunPubErrorToHTML(instancePath, resultPath, resultFormulaPath, FormId, true, true);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Function To Convert XBRL, XSD and Link Base Xml error to HTML
        /// </summary>
        /// <param name="instancePath">instance file path with name Example=>d:\\instance.xml </param>
        /// <param name="SchemaErrorFile">validator error file(Schema,calculation,Veldalix rule) path Example=>d:\\instance.xml</param>
        /// <param name="FormulaErrorFile">formula error file path d:\\formulaerror.xml</param>
        /// <param name="FormId">instanceid</param>
        /// <param name="isSchemaEnabled">is xbrl instance schema validation active</param>
        /// <param name="IsFormulaEnabled">is formula linkbase valdation active</param>
        public ClsValidationReturnStatus FunPubErrorToHTML(string instancePath, string SchemaErrorFile, string FormulaErrorFile, string FormId, bool isSchemaEnabled, bool IsFormulaEnabled)
        {
            var resultTextBuilder = new StringBuilder();
            // The CSS block always goes first; if no section sets hasError, the whole builder is
            // discarded and no file is written.
            resultTextBuilder.Append(@"<style type='text/css'>
                        table 
                        {
                          border: solid 2px #e8eef4;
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
                          background-color: rgb(203, 221, 243) ; 
                          border: solid 1px #e8eef4; 
                          color: rgb(4, 64, 140);
                        }
                     </style>");
            // A single flag serves every section, and it alone decides whether the report file is
            // written and IsHasError is true.
            bool hasError = false;
            //Check If Schema Validation Errors File exist or not
            if (System.IO.File.Exists(SchemaErrorFile))
            {

                // A zero-length file is skipped, because XDocument.Load cannot parse an empty
                // document.
                if (new FileInfo(SchemaErrorFile).Length != 0)
                {
                    var ErrorXml = XDocument.Load(SchemaErrorFile);

                    // A non-zero ErrorCount or WarningCount alone marks the run as failed. Both
                    // elements must exist under the root and hold integers, or int.Parse throws.
                    if (int.Parse(ErrorXml.Root.Element("ErrorCount").Value) != 0 || int.Parse(ErrorXml.Root.Element("WarningCount").Value) != 0)
                        hasError = true;

                    // Formula evaluation results in this file are not reported as errors
                    var xBRLBFormula = ErrorXml.Descendants("FORMULA");
                    if (xBRLBFormula.Count() > 0)
                    {
                        // This undoes only the count check above; any Schema, XBRL, Dimension or
                        // VELDALIX element found below sets hasError again.
                        hasError = false;
                    }

                    // Display XSD Schema error
                    var xBRLBSchema = ErrorXml.Descendants("Schema");
                    int schemaCount = 0;
                    // Each section reads only the first matching element, so a second Schema
                    // element in the file is not listed.
                    if (xBRLBSchema.Count() > 0)
                    {
                        hasError = true;
                        resultTextBuilder.Append("<table class='table table-bordered tabled-hover' cellspacing='0' id='tblData'><thead><tr>");
                        // The two heading rows are written with the first ElementName only, so a
                        // Schema element with no ElementName still opens a table but adds no rows
                        // to it.
                        foreach (var erorrElement in xBRLBSchema.First().Descendants("ElementName"))
                        {

                            var errortype = erorrElement;
                            if (schemaCount == 0)
                            {
                                resultTextBuilder.Append("<th colspan='2'>Schema Error(s)</th></tr>");
                                resultTextBuilder.Append("<tr><th>Line Number</th><th>Description</th></tr>");
                            }
                            // Each ElementName must carry a linenumber attribute. Its text is
                            // HTML-encoded so that markup characters in validator messages show as
                            // text.
                            resultTextBuilder.AppendFormat("<tr><td>{0}</td><td>{1}</td></tr>", HttpUtility.HtmlEncode(errortype.Attribute("linenumber").Value), HttpUtility.HtmlEncode(errortype.Value));
                            schemaCount++;
                        }
                        resultTextBuilder.AppendLine("</tbody></table><br/><br/><br/>");
                    }

                    //xBRLB Calculation errors
                    var xBRLBCalculation = ErrorXml.Descendants("XBRL");
                    int calcCount = 0;
                    string descCal = "";
                    if (xBRLBCalculation.Count() > 0)
                    {
                        hasError = true;
                        descCal = "";
                        resultTextBuilder.Append("<table class='table table-bordered tabled-hover' cellspacing='0' id='tblData'><thead><tr>");
                        // The section title is written once, before any Error element is
                        // processed.
                        resultTextBuilder.Append("<th colspan='2'>Calculation  Error(s)</th></tr>");
                        foreach (var erorrElement in xBRLBCalculation.First().Descendants("Error"))
                        {

                            // Resetting here gives each Error its own heading. Within one Error,
                            // the heading repeats for each ErrorDescription until one of them has
                            // written an ElementName row. For example, descriptions A (no names),
                            // B (two names) and C give headings before A and B and none before C.
                            calcCount = 0;

                            foreach (var errortype in erorrElement.Descendants("ErrorDescription"))
                            {

                                if (calcCount == 0)
                                {
                                    // The last Description under this ErrorDescription wins. When
                                    // there is none, descCal keeps the text from the previous
                                    // Error, since it is cleared only once per section.
                                    bool isAvail = errortype.Descendants("Description").Any();
                                    if (isAvail)
                                    {
                                        foreach (var desc in errortype.Descendants("Description"))
                                        {
                                            descCal = desc.Value;
                                        }
                                    }
                                    resultTextBuilder.Append("<th>Error</th><td>" + HttpUtility.HtmlEncode(descCal) + "</td></tr>");
                                    resultTextBuilder.Append("<tr><th>Line Number</th><th>Description</th></tr>");
                                }
                                foreach (var errordesc in errortype.Descendants("ElementName"))
                                {
                                    resultTextBuilder.AppendFormat("<tr><td>{0}</td><td>{1}</td></tr>", HttpUtility.HtmlEncode(errordesc.Attribute("linenumber").Value), HttpUtility.HtmlEncode(errordesc.Value));
                                    calcCount++;

                                }
                            }

                        }
                        resultTextBuilder.AppendLine("</tbody></table><br/><br/><br/>");
                    }


                    //xBRLE Dimension errors
                    var xBRLEDimension = ErrorXml.Descendants("Dimension");
                    int dimCount = 0;
                    string descDim = "";
                    if (xBRLEDimension.Count() > 0)
                    {
                        hasError = true;
                        descDim = "";
                        resultTextBuilder.Append("<table class='table table-bordered tabled-hover' cellspacing='0' id='tblData'><thead><tr>");

                        // dimCount is never reset, so unlike calculation errors, the heading and
                        // description come only from ErrorDescriptions before the first
                        // ElementName row. Names from later descriptions are listed under that
                        // heading.
                        foreach (var erorrElement in xBRLEDimension.First().Descendants("ErrorDescription"))
                        {

                            var errortype = erorrElement;
                            if (dimCount == 0)
                            {
                                bool isAvail = errortype.Descendants("Description").Any();
                                if (isAvail)
                                {
                                    foreach (var desc in errortype.Descendants("Description"))
                                    {
                                        // As in the calculation section, the last Description
                                        // found is the one shown.
                                        descDim = desc.Value;
                                    }
                                }
                                resultTextBuilder.Append("<th colspan='2'>Dimension Error(s)</th></tr>");
                                resultTextBuilder.Append("<th colspan='2'>" + HttpUtility.HtmlEncode(descDim) + "</th></tr>");
                                resultTextBuilder.Append("<tr><th>Line Number</th><th>Description</th></tr>");
                            }
                            foreach (var errordesc in errortype.Descendants("ElementName"))
                            {
                                resultTextBuilder.AppendFormat("<tr><td>{0}</td><td>{1}</td></tr>", HttpUtility.HtmlEncode(errordesc.Attribute("linenumber").Value), HttpUtility.HtmlEncode(errordesc.Value));
                                dimCount++;
                            }

                        }
                        resultTextBuilder.AppendLine("</tbody></table><br/><br/><br/>");
                    }

                    //xBRLD VELDALIX errors
                    var xBRLERBI = ErrorXml.Descendants("VELDALIX");
                    int VELDALIXCount = 0;
                    string descVELDALIX = "";
                    if (xBRLERBI.Count() > 0)
                    {
                        hasError = true;
                        descVELDALIX = "";
                        resultTextBuilder.Append("<table class='table table-bordered tabled-hover' cellspacing='0' id='tblData'><thead><tr>");


                        // As with dimensions, only the first ErrorDescription supplies the
                        // heading, because VELDALIXCount is never reset.
                        foreach (var erorrElement in xBRLERBI.First().Descendants("ErrorDescription"))
                        {

                            var errortype = erorrElement;
                            if (VELDALIXCount == 0)
                            {
                                bool isAvail = errortype.Descendants("Description").Any();
                                if (isAvail)
                                {
                                    foreach (var desCS in errortype.Descendants("Description"))
                                    {
                                        descVELDALIX = desCS.Value;
                                    }
                                }

                                resultTextBuilder.Append("<th colspan='2'>VELDALIX Error(s)</th></tr>");
                                resultTextBuilder.Append("<th colspan='2'>" + HttpUtility.HtmlEncode(descVELDALIX) + "</th></tr>");
                                resultTextBuilder.Append("<tr><th>Line Number</th><th>Description</th></tr>");
                            }
                            foreach (var errordesc in errortype.Descendants("ElementName"))
                            {
                                // Rows from every ErrorDescription land in the one VELDALIX table
                                // under the single heading.
                                resultTextBuilder.AppendFormat("<tr><td>{0}</td><td>{1}</td></tr>", HttpUtility.HtmlEncode(errordesc.Attribute("linenumber").Value), HttpUtility.HtmlEncode(errordesc.Value));
                                VELDALIXCount++;
                            }

                        }
                        resultTextBuilder.AppendLine("</tbody></table><br/><br/><br/>");
                    }
                }
            }

            //Check If Formula Validation Errors File exist or not
            if (IsFormulaEnabled)
            {
                // The formula file is read independently, so its results show even when the schema
                // error file was missing or empty.
                if (System.IO.File.Exists(FormulaErrorFile))
                {
                    if (new FileInfo(FormulaErrorFile).Length != 0)
                    {

                        var ErrorXml = XDocument.Load(FormulaErrorFile);
                        var xBRLBFormula = ErrorXml.Descendants("assertion");
                        // isFirst makes the Formula table and its title open once, at the first
                        // failing assertion, and it decides after the loop whether the table is
                        // closed.
                        bool isFirst = true;
                        //Loop to get all failed assertions
                        foreach (var err in xBRLBFormula)
                        {
                            // Only assertions whose summary falsecount is above zero get rows; a
                            // missing summary element or falsecount attribute throws.
                            if (Convert.ToInt32(err.Element("summary").Attribute("falsecount").Value) > 0)
                            {
                                if (isFirst)
                                {
                                    resultTextBuilder.Append("<table class='table table-bordered tabled-hover' cellspacing='0' id='tblData'><thead><tr>");
                                    resultTextBuilder.Append("<th colspan='8'>Formula Error(s)</th></tr>");
                                    isFirst = false;
                                }

                                // The expression and precondition attributes are both required,
                                // and each value spans three of the eight columns.
                                resultTextBuilder.AppendFormat("<th>Expression</th><td colspan='3'>{0}</td>", HttpUtility.HtmlEncode(err.Attribute("expression").Value));
                                resultTextBuilder.AppendFormat("<th>Precondition</th><td colspan='3'>{0}</td></tr>", HttpUtility.HtmlEncode(err.Attribute("precondition").Value));
                                //Loop through single assertion result
                                int cntRow = 1;
                                string headerRow = "<tr><th>Sr No</th><th>Name</th><th>Fact Name</th><th>Context Ref</th><th>Report Value</th><th>Line number</th><th>Unit</th><th>Decimal</th></tr>";
                                bool isFirstHeader = true;
                                // cntRow counts every result, true or false, that reaches the end
                                // of the loop, so Sr No is the result's position: for results
                                // false, true, false the rows are numbered 1 and 3. A false result
                                // with no var skips the increment through continue, so the next
                                // result reuses its number.
                                foreach (var result in err.Descendants("result"))
                                {
                                    if (result.Attribute("value").Value == "false")
                                    {
                                        int cntVar = 0;
                                        // hasError is set by false results, not by falsecount. An
                                        // assertion with a positive falsecount whose results are
                                        // all "true" still adds its rows, but it does not by
                                        // itself cause the report to be written.
                                        hasError = true;
                                        // The message row and the column headings appear once per
                                        // assertion, before its first false result.
                                        if (isFirstHeader)
                                        {
                                            if (result.Element("message") != null)
                                            {
                                                resultTextBuilder.AppendFormat("<tr><th>Message</th><td colspan='7'>{0}</td></tr>", HttpUtility.HtmlEncode(result.Element("message").Value));
                                            }
                                            resultTextBuilder.Append(headerRow);
                                            isFirstHeader = false;
                                        }
                                        if (result.Descendants("var").Count() < 1)
                                            continue;

                                        foreach (var variable in result.Descendants("var"))
                                        {
                                            foreach (var varVlue in variable.Descendants("value"))
                                            {
                                                // cntVar counts variables, not values. Every value
                                                // row of the first variable shows the number, and
                                                // rows of later variables show a blank cell: for var
                                                // a with two values and var b with one, the rows
                                                // read n, n, blank.
                                                if (cntVar == 0)
                                                { resultTextBuilder.AppendFormat("<tr><td>{0}</td>", cntRow); }
                                                else
                                                { resultTextBuilder.AppendFormat("<tr><td>{0}</td>", ""); }

                                                resultTextBuilder.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(variable.Attribute("name").Value));
                                                // All three branches append the same kind of cell,
                                                // so the cells follow the attribute order in the
                                                // XML. The header's Fact Name through Decimal
                                                // columns line up only when the attributes appear in
                                                // that order.
                                                foreach (var VarVlueAtt in varVlue.Attributes())
                                                {
                                                    if (VarVlueAtt.Name == "factname")
                                                        resultTextBuilder.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(VarVlueAtt.Value));
                                                    if (VarVlueAtt.Name == "contextref")
                                                    { resultTextBuilder.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(VarVlueAtt.Value)); }
                                                    if (!(VarVlueAtt.Name == "contextref" || VarVlueAtt.Name == "factname"))
                                                        resultTextBuilder.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(VarVlueAtt.Value));
                                                }
                                                resultTextBuilder.Append("</tr>");
                                            }


                                            cntVar++;
                                        }

                                    }
                                    cntRow++;
                                }

                                // An empty full-width row separates one assertion from the next.
                                resultTextBuilder.Append("<tr><td colspan='8'></td></tr>");

                            }
                        }


                        // The table is closed only if a failing assertion opened it.
                        if (!isFirst)
                            resultTextBuilder.AppendLine("</tbody></table><br/><br/><br/>");

                    }

                }
            }


            var ret = new ClsValidationReturnStatus();
            if (hasError)
            {
                ret.IsHasError = true;
                // "Instance.xml" in the path is replaced. Otherwise the report is named after the instance file.
                string strNewErrorFilePath = instancePath.Replace("Instance.xml", "FLXBRLError.html");
                // string.Replace is case-sensitive, so a name such as "instance.xml", or any other
                // file name, leaves the path unchanged. The report is then named after the file
                // without its extension: for example, "d/Form1.xml" becomes
                // "d/Form1FLXBRLError.html".
                if (string.Equals(strNewErrorFilePath, instancePath, StringComparison.OrdinalIgnoreCase))
                    strNewErrorFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(instancePath), System.IO.Path.GetFileNameWithoutExtension(instancePath) + "FLXBRLError.html");
                // Only the file name is returned, not its directory.
                ret.StrErrorFileName = System.IO.Path.GetFileName(strNewErrorFilePath);
                // File.Create overwrites any earlier report at that path, and disposing the writer
                // flushes the text before the file closes.
                using (var newfile = System.IO.File.Create(strNewErrorFilePath))
                {
                    using (var sw = new StreamWriter(newfile))
                        sw.Write(resultTextBuilder);
                }
            }
            else
            {
                ret.IsHasError = false;
                // Without errors the name is an empty string, not null, and no file is written.
                ret.StrErrorFileName = "";
            }

            return ret;
        }
    }

    /// <summary>
    /// Result of FunPubErrorToHTML. IsHasError true means an HTML report was written beside the
    /// instance and StrErrorFileName holds its file name; otherwise the name is empty.
    /// </summary>
    public class ClsValidationReturnStatus
    {
        private bool _IsHasError;

        public bool IsHasError
        {
            get { return _IsHasError; }
            set { _IsHasError = value; }
        }
        private string _StrErrorFileName;

        public string StrErrorFileName
        {
            get { return _StrErrorFileName; }
            set { _StrErrorFileName = value; }
        }
    }
}
