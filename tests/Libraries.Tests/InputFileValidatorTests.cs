/*
 * Tests ClsValidate.Validate on the XML files of Data/001. For return 1007 with faulty rows, it
 * writes an XBRLError_ file into that return's folder and returns the file's name. For a clean
 * file or another return number, it returns null.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using InputFileValidator;
using Xunit;

namespace Libraries.Tests
{
    // 001: RepositoryPath, XmlDataBasePath and InstancePath come from App.config (Data/001/).
    public class InputFileValidatorTests
    {
        static InputFileValidatorTests()
        {
            // Relative paths, both those in the tests and those read from App.config, resolve
            // against the current directory, so it is set to the output folder before any test
            // runs.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        [Fact]
        public void Validate1007WritesErrorFileInsideReturnFolder()
        {
            string name = ClsValidate.Validate(1007, "Data/001/Errors.xml");

            Assert.Matches(@"^XBRLError_.*\.xml$", name);
            string path = Path.Combine("Data", "001", "inst", "1007", name);
            Assert.True(File.Exists(path), "error file not inside Data/001/inst/1007/");
            var rows = XDocument.Load(path).Root.Elements("Row").ToList();
            // Row 3 has PreLnkBaseId 1 and is not checked.
            Assert.Equal(4, rows.Count);
            // Row 1 is reported on the AccCurrency column, and row 2 on RecordTypeCode with the
            // value LI.
            Assert.Contains(rows, r => (string)r.Attribute("RowNo") == "1" && (string)r.Attribute("ErrorColumn") == "AccCurrency");
            Assert.Contains(rows, r => (string)r.Attribute("RowNo") == "2" && (string)r.Attribute("ErrorColumn") == "RecordTypeCode" && (string)r.Attribute("ErrorValue") == "LI");
            Assert.Contains(rows, r => (string)r.Attribute("RowNo") == "0" && ((string)r.Attribute("ErrorDesc")).Contains("'CB' should be reported"));
        }

        [Fact]
        public void ValidateReturnsNullForCleanFileAndOtherReturns()
        {
            Assert.Null(ClsValidate.Validate(1007, "Data/001/Valid.xml"));
            // Even the file with errors yields null for return 1008, so which checks run depends
            // on the return number.
            Assert.Null(ClsValidate.Validate(1008, "Data/001/Errors.xml"));
        }
    }
}
