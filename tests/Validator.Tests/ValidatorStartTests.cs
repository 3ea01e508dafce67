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

        static int Run(string workDir, string arguments, out string output)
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

        static string NewDirectory()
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
    }
}
