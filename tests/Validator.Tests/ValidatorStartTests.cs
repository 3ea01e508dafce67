using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

// Mono 6.8 can crash the test host when two tests start the validator at the same moment, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Validator.Tests
{
    /// <summary>
    /// Starts synobex.xbrl.validator.exe the way 006 does (a separate process, arguments on the
    /// command line) and reads what it prints.
    /// </summary>
    public class ValidatorStartTests
    {
        static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "synobex.xbrl.validator.exe");

        internal static int Run(string workDir, string arguments, out string output)
        {
            bool mono = Type.GetType("Mono.Runtime") != null;
            ProcessStartInfo start = new ProcessStartInfo(mono ? "mono" : Exe, (mono ? "\"" + Exe + "\" " : "") + arguments)
            {
                WorkingDirectory = workDir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                output = process.StandardOutput.ReadToEnd() + error.Result;
                Assert.True(process.WaitForExit(120000), "validator did not finish");
                return process.ExitCode;
            }
        }

        internal static string NewDirectory()
        {
            string dir = Path.Combine(Path.GetTempPath(), "validator-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void NoArgumentsPrintsUsageAndExitsWithZero()
        {
            string output;
            int code = Run(NewDirectory(), "", out output);
            Assert.Equal(0, code);
            Assert.Contains("Invalid Parameters", output);
            Assert.Contains("<fileName> : Absolute path of the XBRL document to be validated", output);
            Assert.Contains("-xbrl", output);
        }

        [Fact]
        public void MissingFileIsReportedInErrorXml()
        {
            string dir = NewDirectory();
            string output;
            int code = Run(dir, "\"" + Path.Combine(dir, "missing.xml") + "\" -xbrl", out output);
            Assert.Equal(0, code);
            // The file cannot be read, so it is neither an instance nor a schema.
            Assert.Contains("Please input either instance/schema file.", output);
            // The report is written beside the input: the file is listed under FRIS as invalid_file.
            XDocument report = XDocument.Load(Path.Combine(dir, "Error.xml"));
            XElement file = report.Root.Element("FRIS").Elements("filename").Single(f => (string)f.Attribute("name") == "missing.xml");
            Assert.Contains(file.Elements("Error"), e => (string)e.Attribute("code") == "invalid_file" && (string)e.Attribute("Type") == "Error");
            Assert.NotEqual("0", report.Root.Element("ErrorCount").Value);
        }

        [Fact]
        public void RelativePathAsksForAnAbsolutePath()
        {
            string output;
            int code = Run(NewDirectory(), "missing.xml", out output);
            Assert.Equal(0, code);
            Assert.Contains("Please specify absolute path of XBRL document.", output);
        }

        internal static readonly string TaxPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "taxpath");

        // Copies the named files (all when none are named) of Data/<folder> into dir, replacing files already there:
        // the validator writes Error.xml beside its input.
        internal static string CopyData(string dir, string folder, params string[] names)
        {
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", folder);
            foreach (string name in names.Length == 0 ? Directory.GetFiles(source).Select(Path.GetFileName).ToArray() : names)
            {
                File.Copy(Path.Combine(source, name), Path.Combine(dir, name), true);
            }
            return dir;
        }

        // Copies the folders of Data/<data> (all of it when none are named; later folders replace files of earlier ones) into
        // a fresh directory, applies the change to the named file, runs the validator on the file with the options and the
        // shared data of the -taxpath folder, and reads the report.
        internal static XDocument Validate(string data, string file, string options, out string output, out string dir,
            string[] folders = null, string changed = null, Func<string, string> change = null)
        {
            dir = NewDirectory();
            foreach (string folder in folders ?? new[] { "" })
            {
                CopyData(dir, Path.Combine(data, folder));
            }
            if (changed != null)
            {
                string path = Path.Combine(dir, changed);
                File.WriteAllText(path, change(File.Exists(path) ? File.ReadAllText(path) : null));
            }
            Run(dir, "\"" + Path.Combine(dir, file) + "\" " + options + " -taxpath \"" + TaxPath + "\"", out output);
            return XDocument.Load(Path.Combine(dir, "Error.xml"));
        }

        internal static XElement ErrorsOf(XDocument report, string type, string file)
        {
            return report.Root.Element(type).Elements("filename").Single(f => (string)f.Attribute("name") == file);
        }

        // The errors of one report section as "file code line,line" ("file code" without lines), in report order.
        internal static string[] Errors(XDocument report, string type, bool lines = true)
        {
            XElement section = report.Root.Element(type);
            if (section == null)
            {
                return new string[0];
            }
            return section.Elements("filename").SelectMany(f => f.Elements("Error").Select(e => (string)f.Attribute("name") + " " + (string)e.Attribute("code")
                + (lines ? " " + string.Join(",", e.Descendants("ElementName").Select(n => (string)n.Attribute("linenumber"))) : ""))).ToArray();
        }

        // The findings of one report section as "file code type detail@line", in report order.
        internal static string[] Findings(XDocument report, string type)
        {
            XElement section = report.Root.Element(type);
            if (section == null)
            {
                return new string[0];
            }
            return section.Elements("filename").SelectMany(f => f.Elements("Error").SelectMany(e => e.Descendants("ElementName").Select(n =>
                (string)f.Attribute("name") + " " + (string)e.Attribute("code") + " " + (string)e.Attribute("Type") + " " + n.Value + "@" + (string)n.Attribute("linenumber")))).ToArray();
        }

        // The details of the one error of the code in a report section as "detail@line".
        internal static string[] Details(XDocument report, string type, string code)
        {
            return report.Root.Element(type).Descendants("Error").Single(e => (string)e.Attribute("code") == code)
                .Descendants("ElementName").Select(n => n.Value + "@" + (string)n.Attribute("linenumber")).ToArray();
        }

        internal static void AssertCounts(XDocument report, int errors, int warnings)
        {
            Assert.Equal(errors.ToString(), report.Root.Element("ErrorCount").Value);
            Assert.Equal(warnings.ToString(), report.Root.Element("WarningCount").Value);
        }

        [Fact]
        public void XbrlJobReportsAContextIdThatIsNoNCName()
        {
            string dir = CopyData(NewDirectory(), "xbrl", "instance.xml", "test.xsd", "xbrl-instance-2003-12-31.xsd");
            string output;
            Run(dir, "\"" + Path.Combine(dir, "instance.xml") + "\" -xbrl -schemaDisable", out output);
            Assert.Contains("XBRL Validation end", output);
            XDocument report = XDocument.Load(Path.Combine(dir, "Error.xml"));
            XElement error = ErrorsOf(report, "XBRL", "instance.xml").Elements("Error").Single(e => (string)e.Attribute("code") == "xbrl_2.1_4.7.1");
            XElement detail = error.Element("ErrorDescription").Element("ElementName");
            Assert.Equal("1c", detail.Value);
            Assert.Equal("6", (string)detail.Attribute("linenumber"));
        }

        [Fact]
        public void UnresolvedImportStopsTheRunWithFileNotFound()
        {
            // test.xsd imports xbrl-instance-2003-12-31.xsd, which is not there.
            string dir = CopyData(NewDirectory(), "xbrl", "instance.xml", "test.xsd");
            string output;
            Run(dir, "\"" + Path.Combine(dir, "instance.xml") + "\" -xbrl", out output);
            Assert.DoesNotContain("XBRL Validation start", output);
            XDocument report = XDocument.Load(Path.Combine(dir, "Error.xml"));
            XElement error = ErrorsOf(report, "XBRL", "instance.xml").Elements("Error").Single();
            Assert.Equal("fileNotFound", (string)error.Attribute("code"));
            Assert.Contains("xbrl-instance-2003-12-31.xsd", error.Value);
            Assert.Equal("1", report.Root.Element("ErrorCount").Value);
        }
    }
}
