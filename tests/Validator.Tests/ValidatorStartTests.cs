using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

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

        // Copies the given files of Data/xbrl into a fresh directory: the validator writes Error.xml beside its input.
        static string CopyData(params string[] names)
        {
            string dir = NewDirectory();
            foreach (string name in names)
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "xbrl", name), Path.Combine(dir, name));
            }
            return dir;
        }

        static XElement ErrorsOf(XDocument report, string type, string file)
        {
            return report.Root.Element(type).Elements("filename").Single(f => (string)f.Attribute("name") == file);
        }

        [Fact]
        public void XbrlJobReportsAContextIdThatIsNoNCName()
        {
            string dir = CopyData("instance.xml", "test.xsd", "xbrl-instance-2003-12-31.xsd");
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
            string dir = CopyData("instance.xml", "test.xsd");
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
