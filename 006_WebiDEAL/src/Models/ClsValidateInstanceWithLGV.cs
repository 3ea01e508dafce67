/*
 * Runs an external XBRL validator on an instance file, then an external converter over the CSV
 * error output, and packages any reported errors into a zip. FunPubValidateInstance clears stale
 * CSVs in a per-id output folder and locates the taxonomy folder with FunPubFilePath. It then
 * starts three processes in sequence, each bounded by a configured timeout. FunPubErrorToHTML
 * reads the CSVs from that same folder and decides whether to build an error zip. The id from
 * ObjReturn.PropPubIntId ties both methods to one folder.
 */
using Elnenix.HUB.CommonClass;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Configuration;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace WebiDEAL.Models
{
    public class ClsValidateInstanceWithLGV
    {
        /// <summary>
        /// For Instance file validation
        /// </summary>
        /// <param name="instancePath"></param>
        /// <param name="ObjReturn"></param>
        /// <returns></returns>
        public ClsValidationReturnStatus FunPubValidateInstance(string instancePath, ClsReturn ObjReturn)
        {
            try
            {
                // No separator is added between RepositoryPath, InstancePath and the id, so the
                // InstancePath setting needs a trailing backslash for the id to become a
                // subfolder. For example, 'C:\Repo\' + 'Instances\' + 42 gives
                // C:\Repo\Instances\42.
                string instanceOutputFolde = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["InstancePath"] + ObjReturn.PropPubIntId;
                string schemaErrorCSV = instanceOutputFolde + "\\schema.csv";

                // Old CSVs are deleted before the run. FunPubErrorToHTML treats any line in these
                // files as an error, so a file left from an earlier validation would be read as
                // this run's result.
                if (File.Exists(schemaErrorCSV))
                {
                    File.Delete(schemaErrorCSV);
                }

                string XRBLErrorCSV = instanceOutputFolde + "\\XBRL.csv";

                if (File.Exists(XRBLErrorCSV))
                {
                    File.Delete(XRBLErrorCSV);
                }

                string FormulaErrorCSV = instanceOutputFolde + "\\FORMULA.csv";
                if (File.Exists(FormulaErrorCSV))
                {
                    File.Delete(FormulaErrorCSV);
                }

                string FormulaOutErrorCSV = instanceOutputFolde + "\\FORMULAout.csv";
                if (File.Exists(FormulaOutErrorCSV))
                {
                    File.Delete(FormulaOutErrorCSV);
                }

                string TaxonomyPath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + @System.Configuration.ConfigurationSettings.AppSettings["XBRLValidatorConf"];

                string path = string.Empty;
                // Backslashes are used so the href matches the Windows file paths being searched.
                // The path stays empty if no file under the taxonomy tree ends with the href, and
                // the validator then gets an empty -u value.
                FunPubFilePath(TaxonomyPath, ref path, ObjReturn.PropPubStrHref.Replace(@"/", @"\"));



                string OutputFolder = instanceOutputFolde;
                string XBRLValidatorExePath = string.Empty;
                string ErrorToHTMLPath = string.Empty;



                XBRLValidatorExePath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XbrlValidatorExePathCSV"];
                ErrorToHTMLPath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XbrlValidatorExePathHTML"];

                string validationTypes = "XBRL,DIMENSION";


                // The validation set passed with -sp ends up as 'XBRL,DIMENSION,formula'.
                validationTypes += "" + ",formula";


                Process process = new Process();
                process.StartInfo.FileName = XBRLValidatorExePath;
                // The -u value has its backslashes turned back into forward slashes. The validator
                // writes its CSVs into the -o folder, which is where the code below reads them.
                process.StartInfo.Arguments = "\"" + instancePath + "" + "\" -sp " + validationTypes + " -u \"" + path.Replace(@"\", @"/") + "\"" + " -o \"" + OutputFolder + "\" -x";
                // UseShellExecute must be false for CreateNoWindow to take effect.
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = false;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.StartInfo.CreateNoWindow = true;
                process.Start();
                // The timeout defaults to 10 minutes. A missing or non-numeric
                // XValidatorTimeOutMinutes leaves that default, because the parse exception is
                // swallowed. A setting of 3 gives WaitForExit(180000).
                int mins = 10;
                try
                {
                    mins = int.Parse(System.Configuration.ConfigurationSettings.AppSettings["XValidatorTimeOutMinutes"]);
                }
                catch
                { }
                process.WaitForExit(mins * 60 * 1000);

                try
                {
                    // WaitForExit returns when the timeout ends even if the process is still
                    // running, so an overrunning process is killed here. Errors from Kill, such as
                    // the process exiting in between, are ignored.
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                }
                catch
                { }

                string schemaErrorCSV2 = instanceOutputFolde + "\\schema.csv";

                string XRBLErrorCSV2 = instanceOutputFolde + "\\XBRL.csv";


                string FormulaErrorCSV2 = instanceOutputFolde + "\\FORMULA.csv";


                string FormulaOutErrorCSV2 = instanceOutputFolde + "\\FORMULAout.csv";



                // These three paths form one comma-separated argument. FORMULAout.csv is left out
                // here and handled by the separate 'fr' call below.
                string ErrorCSVs = XRBLErrorCSV2 + "," + schemaErrorCSV2 + "," + FormulaErrorCSV2;

                // call converter tool
                process.StartInfo.FileName = ErrorToHTMLPath;
                // The same Process object is reused with new StartInfo, so Start launches a new
                // converter process. It runs in 'sp' mode with the three CSV paths and the labels
                // XBRL, schema and Formula, in matching order.
                process.StartInfo.Arguments = " sp " + "\"" + ErrorCSVs + "\" " + "\"" + "XBRL,schema,Formula" + "\"" + " ##";
                process.Start();

                try
                {
                    mins = int.Parse(System.Configuration.ConfigurationSettings.AppSettings["XValidatorTimeOutMinutes"]);
                }
                catch
                { }
                process.WaitForExit(mins * 60 * 1000);

                try
                {
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                }
                catch
                { }

                process.StartInfo.FileName = ErrorToHTMLPath;
                // The converter runs in 'fr' mode on FORMULAout.csv alone, with the same timeout
                // and kill handling as the other runs.
                process.StartInfo.Arguments = " fr " + "\"" + FormulaOutErrorCSV2 + "\" " + " ## FALSE";
                process.Start();

                try
                {
                    mins = int.Parse(System.Configuration.ConfigurationSettings.AppSettings["XValidatorTimeOutMinutes"]);
                }
                catch
                { }
                process.WaitForExit(mins * 60 * 1000);

                try
                {
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                }
                catch
                { }

                // The flags from ObjReturn only set the starting state. FunPubErrorToHTML switches
                // them on by itself when the matching CSVs contain lines.
                ClsValidationReturnStatus isValidateInstanceFile = FunPubErrorToHTML(instancePath, XRBLErrorCSV2, schemaErrorCSV2, FormulaErrorCSV2, FormulaOutErrorCSV2, ObjReturn.PropPubIntId.ToString(), ObjReturn.PropPubBoolIsSchCalcValidation, ObjReturn.PropPubBoolIsFormulaValidation);


                return isValidateInstanceFile;

            }
            catch (Exception exc)
            {
                throw exc;
            }


        }
        /// <summary>
        /// Error file name convert in to HTML 
        /// </summary>
        /// <param name="XRBLErrorCSV"></param>
        /// <param name="SchemaErrorCSV"></param>
        /// <param name="FormulaErrorCSV"></param>
        /// <param name="FormulaOutErrorCSV"></param>
        /// <param name="FormId"></param>
        /// <returns></returns>
        public ClsValidationReturnStatus FunPubErrorToHTML(string instancePath, string XRBLErrorCSV, string SchemaErrorCSV, string FormulaErrorCSV, string FormulaOutErrorCSV, string FormId, bool isSchemaEnabled, bool IsFormulaEnabled)
        {
            ClsValidationReturnStatus objResult = new ClsValidationReturnStatus();
            List<string> lstschemaErr = new List<string>();
            List<string> lstXRBLErr = new List<string>();
            List<string> lstFormulaErr = new List<string>();
            bool lblFormulaResult = false;
            string zipFileName = string.Empty;
            // Each line of schema.csv or XBRL.csv is collected and switches isSchemaEnabled on, so
            // a non-empty file counts even when the caller passed false. An empty file adds
            // nothing and leaves the flag unchanged.
            if (File.Exists(SchemaErrorCSV))
            {
                using (StreamReader sr = new StreamReader(File.OpenRead(SchemaErrorCSV)))
                {
                    string str = string.Empty;
                    while (!sr.EndOfStream)
                    {
                        str = sr.ReadLine();
                        lstschemaErr.Add(str);
                        isSchemaEnabled = true;
                    }

                }
            }

            if (File.Exists(XRBLErrorCSV))
            {
                using (StreamReader sr = new StreamReader(File.OpenRead(XRBLErrorCSV)))
                {
                    string str = string.Empty;
                    while (!sr.EndOfStream)
                    {
                        str = sr.ReadLine();
                        lstXRBLErr.Add(str);
                        isSchemaEnabled = true;
                    }

                }
            }

            // Lines in FORMULA.csv switch IsFormulaEnabled on in the same way.
            if (File.Exists(FormulaErrorCSV))
            {
                using (StreamReader sr = new StreamReader(File.OpenRead(FormulaErrorCSV)))
                {
                    string str = string.Empty;
                    while (!sr.EndOfStream)
                    {
                        str = sr.ReadLine();
                        lstFormulaErr.Add(str);
                        IsFormulaEnabled = true;
                    }

                }
            }

            if (File.Exists(FormulaOutErrorCSV))
            {
                using (StreamReader sr = new StreamReader(File.OpenRead(FormulaOutErrorCSV)))
                {
                    string str = string.Empty;
                    while (!sr.EndOfStream)
                    {
                        str = sr.ReadLine();
                        {
                            // Only lines containing 'Footer##' are examined. Each is split on '##'
                            // and its third field is read as a count; any value above 0 marks the
                            // formula run as failed and ends the scan. For example,
                            // 'Footer##Total##2' gives s[2] = "2", which counts as failing. A
                            // non-integer third field makes Convert.ToInt32 throw, and that
                            // exception leaves the method.
                            if (str.Contains("Footer##"))
                            {
                                string[] s = str.Split(new string[] { "##" }, StringSplitOptions.None);
                                if (s.Length >= 3)
                                {
                                    if (Convert.ToInt32(s[2]) > 0)
                                    {
                                        lblFormulaResult = true;
                                        break;
                                    }
                                }
                            }
                        }

                    }

                }
            }
            {
                string FormPath = "";

                FormPath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["InstancePath"] + FormId;
                string intanceName = System.IO.Path.GetFileNameWithoutExtension(instancePath);
                // The schema branch is checked first and returns early, so its zip replaces any
                // formula result. Schema or XBRL lines always reach it, because they set the flag
                // above. Formula lines alone reach it only if the caller passed isSchemaEnabled as
                // true.
                if (isSchemaEnabled)
                {

                    if (lstschemaErr.Count > 0 || lstXRBLErr.Count > 0 || lstFormulaErr.Count > 0)
                    {
                        string sourceDirectory = FormPath + @"\SPECIFICATION ";
                        string zipFilePath = FormPath + @"\" + intanceName + ".zip";
                        zipFileName = intanceName + ".zip";
                        // GetDirectoryName of the zip path is FormPath itself. File.Delete does
                        // not fail on an absent file, and this step clears an earlier zip, because
                        // CreateFromDirectory throws if the target file already exists.
                        if (Directory.Exists(Path.GetDirectoryName(zipFilePath)))
                        {
                            System.IO.File.Delete(zipFilePath);
                        }
                        System.IO.Compression.ZipFile.CreateFromDirectory(sourceDirectory, zipFilePath);

                        // Only the bare zip name is returned, not the full path, so the caller
                        // must resolve it against the same per-id folder.
                        objResult.IsHasError = true;
                        objResult.StrErrorFileName = zipFileName;
                        return objResult;



                    }



                }
                if (IsFormulaEnabled)
                {

                    // This point is reached only when the schema branch did not return. A positive
                    // footer count zips the FORMULA subfolder under the same zip name.
                    if (lblFormulaResult)
                    {
                        string sourceDirectory = FormPath + @"\FORMULA";
                        string zipFilePath = FormPath + @"\" + intanceName + ".zip";
                        zipFileName = intanceName + ".zip";
                        if (Directory.Exists(Path.GetDirectoryName(zipFilePath)))
                        {
                            System.IO.File.Delete(zipFilePath);
                        }
                        System.IO.Compression.ZipFile.CreateFromDirectory(sourceDirectory, zipFilePath);
                        objResult.IsHasError = true;
                        objResult.StrErrorFileName = zipFileName;
                        return objResult;
                    }


                }

                // This is reached when neither branch found errors or the relevant flags were off.
                objResult.IsHasError = false;
                objResult.StrErrorFileName = "";
                return objResult;
            }
        }
        /// <summary>
        /// Searches sDir and all its subfolders, depth first, for a file whose full path ends with
        /// StrFileName; StrPath becomes that path with StrFileName removed. The break only leaves
        /// the current folder's file loop, so subfolders are still searched and a later match
        /// overwrites StrPath, meaning the last match in traversal order wins. Replace removes
        /// every occurrence of StrFileName, not only the suffix. A missing sDir makes
        /// Directory.GetFiles throw DirectoryNotFoundException.
        /// </summary>
        public void FunPubFilePath(string sDir, ref string StrPath, string StrFileName)
        {
            foreach (string ObjFile in Directory.GetFiles(sDir))
            {
                if (ObjFile.EndsWith(StrFileName))
                {
                    StrPath = ObjFile.Replace(StrFileName, "");
                    break;
                }
            }

            foreach (string ObjDirectory in Directory.GetDirectories(sDir))
            {
                FunPubFilePath(ObjDirectory, ref StrPath, StrFileName);
            }
        }
    }
}
