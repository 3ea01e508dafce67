/*
 * Keeps a log of form runs as Row elements in one XML file under the configured repository and XML
 * database paths, and lets callers add, query and update those rows. A row is addressed by its
 * FormId together with its DTC timestamp, and every lookup compares the timestamp as text in the
 * "dd-MMM-yyyy hh:mm:ss tt" form, so it has a resolution of one second. Writers take a static
 * lock, load the whole file, change one element and save the whole file back. Readers load without
 * the lock and return deferred LINQ queries that build new ClsInstanceLog objects. Insert has to
 * run before any update can find an entry, and the first Insert on a missing file only creates it.
 */
using WebiDEAL.Controllers;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Xml.XPath;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Serves both as one log entry and as the access point to the log file. Insert,
    /// FunPubAddMetadataParams and FunPubUpdateReportingDate find their row through this object's
    /// own FormId and DTC, while the other update methods take the key as arguments.
    /// </summary>
    public class ClsInstanceLog : ClsMasterModel
    {
        private int formId;
        private DateTime dtc;
        private DateTime reportingDate;
        private int status;
        private string userId;
        private string instanceDocPath;
        private string encryptedDocPath;
        private string errorDocPath;
        private string renderedExcelDocPath;
        private string comment;
        private string excelPath;
        private ClsParameters[] macroParams;
        private IEnumerable<SelectListItem> enForms;
        private string optionName;
        private bool isExtract;
        private bool isInstance;
        private string fileUpload;
        private string rejectionComment;
        /// <summary>
        /// Because this lock is static, it is shared by every instance in the same application
        /// domain, so two requests cannot interleave a load and a save. It does not coordinate with
        /// other processes that write the same file.
        /// </summary>
        private static readonly object instanceLogLock = new object();

        public ClsInstanceLog()
        {
        }

        /// <summary>
        /// Comment, RejectionComment, PropPubEnForms, PropPubOptionName and PropPubBoolFileUpload
        /// stay unset. Insert later replaces the DTC passed in here with the current time, but
        /// Create writes it unchanged.
        /// </summary>
        public ClsInstanceLog(int FormId, DateTime DTC, DateTime ReportingDate, int Status, string UserId, string InstanceDocPath, string EncryptedDocPath, string ErrorDocPath, string RenderedExcelDocPath, bool IsExtract, bool IsInstance, ClsParameters[] ObjParams, string sExcelPath)
        {
            this.FormId = FormId;
            this.DTC = DTC;
            this.ReportingDate = ReportingDate;
            this.Status = Status;
            this.UserId = UserId;
            this.InstanceDocPath = InstanceDocPath;
            this.EncryptedDocPath = EncryptedDocPath;
            this.ErrorDocPath = ErrorDocPath;
            PropPubBoolIsExtract = IsExtract;
            PropPubBoolIsInstance = IsInstance;
            PropPubMacroParams = ObjParams;
            this.RenderedExcelDocPath = RenderedExcelDocPath;
            ExcelPath = sExcelPath;
        }

        public int FormId
        {
            get
            {
                return formId;
            }

            set
            {
                formId = value;
            }
        }

        /// <summary>
        /// Together with FormId, this is the key for every update. Only its value formatted to the
        /// whole second is stored and compared, so sub-second parts never take part in a match.
        /// </summary>
        public DateTime DTC
        {
            get
            {
                return dtc;
            }

            set
            {
                dtc = value;
            }
        }

        public DateTime ReportingDate
        {
            get
            {
                return reportingDate;
            }

            set
            {
                reportingDate = value;
            }
        }

        /// <summary>
        /// Stored as an integer attribute. Select(string) and FunPubUpdateRenderedExcel treat
        /// certain values specially.
        /// </summary>
        public int Status
        {
            get
            {
                return status;
            }

            set
            {
                status = value;
            }
        }

        public string UserId
        {
            get
            {
                return userId;
            }

            set
            {
                userId = value;
            }
        }

        public string InstanceDocPath
        {
            get
            {
                return instanceDocPath;
            }

            set
            {
                instanceDocPath = value;
            }
        }

        public string EncryptedDocPath
        {
            get
            {
                return encryptedDocPath;
            }

            set
            {
                encryptedDocPath = value;
            }
        }

        public string ErrorDocPath
        {
            get
            {
                return errorDocPath;
            }

            set
            {
                errorDocPath = value;
            }
        }

        public string RenderedExcelDocPath
        {
            get
            {
                return renderedExcelDocPath;
            }

            set
            {
                renderedExcelDocPath = value;
            }
        }

        public string Comment
        {
            get
            {
                return comment;
            }

            set
            {
                comment = value;
            }
        }

        public string ExcelPath
        {
            get
            {
                return excelPath;
            }

            set
            {
                excelPath = value;
            }
        }

        public ClsParameters[] PropPubMacroParams
        {
            get
            {
                return macroParams;
            }

            set
            {
                macroParams = value;
            }
        }

        public IEnumerable<SelectListItem> PropPubEnForms
        {
            get
            {
                return enForms;
            }

            set
            {
                enForms = value;
            }
        }

        public string PropPubOptionName
        {
            get
            {
                return optionName;
            }

            set
            {
                optionName = value;
            }
        }

        public bool PropPubBoolIsExtract
        {
            get
            {
                return isExtract;
            }

            set
            {
                isExtract = value;
            }
        }

        public bool PropPubBoolIsInstance
        {
            get
            {
                return isInstance;
            }

            set
            {
                isInstance = value;
            }
        }

        /// <summary>
        /// Holds a string, and no method in this class reads or writes it.
        /// </summary>
        public string PropPubBoolFileUpload
        {
            get
            {
                return fileUpload;
            }

            set
            {
                fileUpload = value;
            }
        }

        public string RejectionComment
        {
            get
            {
                return rejectionComment;
            }

            set
            {
                rejectionComment = value;
            }
        }


        /// <summary>
        /// Writes a new log file holding only this entry, replacing any file already at that path.
        /// The row gets no Params element and keeps the DTC already set on the object rather than
        /// the current time. Null path properties are stored as empty strings, as in
        /// Insert.
        /// </summary>
        private void Create()
        {
            XDocument XD = null;
            // UserId must not be null here or in Insert, because XAttribute throws when given a
            // null value. The month abbreviation and the AM/PM marker come from the current thread
            // culture, and the Select methods parse them back under that same culture.
            XD = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), new XComment("Instance Log Doc..."), new XElement("Document", new XElement("Row", new XAttribute("FormId", FormId), new XAttribute("DTC", DTC.ToString("dd-MMM-yyyy hh:mm:ss tt")), new XAttribute("ReportingDate", ReportingDate.ToString("dd-MMM-yyyy")), new XAttribute("Status", Status), new XAttribute("UserId", UserId), new XAttribute("InstanceDocPath", InstanceDocPath ?? string.Empty), new XAttribute("EncryptDocPath", EncryptedDocPath ?? string.Empty), new XAttribute("ErrorDocPath", ErrorDocPath ?? string.Empty), new XAttribute("RenderedExcelDocPath", RenderedExcelDocPath ?? string.Empty), new XAttribute("IsExtract", PropPubBoolIsExtract), new XAttribute("IsInstance", PropPubBoolIsInstance))));
            FunPriSaveInstanceLogXml(XD);
        }

        /// <summary>
        /// Returns false when the log file was missing: Create then writes a new file whose only
        /// row is this entry, with no Params element and with the DTC left as it was. Otherwise it
        /// appends a row stamped with the current time and returns true.
        /// </summary>
        public bool Insert()
        {
            lock (instanceLogLock)
            {
            XDocument XD = null;
            // Repeats while more than one row shares this FormId and the formatted DTC. Each pass
            // reloads the file, which drops the row added in memory on the previous pass, and
            // stamps a fresh DateTime.Now. A second insert for the same form within the same
            // second therefore waits until the clock reaches a new second, which keeps the FormId
            // plus DTC key unique.
            do
            {
                // The path is built by plain concatenation, so the configured RepositoryPath and
                // XmlDataBasePath must supply any separators themselves. The load and save helpers
                // build the same path.
                if (!File.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml"))
                {
                    Create();
                    // Returning here leaves the lock and skips both the loop condition and the
                    // save below, since Create has already written the file.
                    return false;
                }
                XD = FunPriLoadInstanceLogXml();
                // A Params element is always written, even when empty. The Select methods that
                // read parameters turn an empty Params element into a null array by checking
                // HasElements.
                XElement ParameterXMLEle = new XElement("Params");
                if (PropPubMacroParams != null && PropPubMacroParams.Count() > 0)
                {
                    foreach (ClsParameters ParamSingle in PropPubMacroParams)
                    {
                        // Keys and values are trimmed here, but FunPubAddMetadataParams stores
                        // them untrimmed. A null key or value throws on Trim.
                        XElement PrmEle = new XElement("Param", new XAttribute("Key", ParamSingle.PropPubStrKey.Trim()), new XAttribute("Value", ParamSingle.PropPubStrValue.Trim()));
                        ParameterXMLEle.Add(PrmEle);
                    }
                }

                // Overwrites the object's own DTC, so afterwards this object's FormId and DTC
                // address the new row in FunPubAddMetadataParams and FunPubUpdateReportingDate.
                DTC = DateTime.Now;
                XElement xInstance = XD.Element("Document");
                xInstance.Add(new XElement("Row",
                    new XAttribute("FormId", FormId),
                    new XAttribute("DTC", DTC.ToString("dd-MMM-yyyy hh:mm:ss tt")),
                    new XAttribute("ReportingDate", ReportingDate.ToString("dd-MMM-yyyy")),
                    new XAttribute("Status", Status),
                    new XAttribute("UserId", UserId),
                    new XAttribute("InstanceDocPath", ((InstanceDocPath != null) ? InstanceDocPath : string.Empty)),
                    new XAttribute("EncryptDocPath", ((EncryptedDocPath != null) ? EncryptedDocPath : string.Empty)),
                    new XAttribute("ErrorDocPath", ((ErrorDocPath != null) ? ErrorDocPath : string.Empty)),
                    new XAttribute("RenderedExcelDocPath", ((RenderedExcelDocPath != null) ? RenderedExcelDocPath : string.Empty)),
                    new XAttribute("IsExtract", PropPubBoolIsExtract),
                    new XAttribute("IsInstance", PropPubBoolIsInstance),
                    ParameterXMLEle
                ));
            }
            while (XD.Descendants("Row").Count(a => ((int.Parse(a.Attribute("FormId").Value) == FormId) && (a.Attribute("DTC").Value == DTC.ToString("dd-MMM-yyyy hh:mm:ss tt")))) > 1);
            // The file is saved once, after the loop has settled on a unique timestamp.
            FunPriSaveInstanceLogXml(XD);
            return true;
            }
        }

        /// <summary>
        /// A null FormId or UserId switches that filter off. FormId is compared as attribute text,
        /// so "07" does not match a stored "7". The upper bound is Todate plus one day, inclusive:
        /// a Todate at midnight takes in the whole of that day and also a row stamped exactly at
        /// the following midnight. The file is read at call time, but rows are filtered and built
        /// only when the result is enumerated.
        /// </summary>
        public IEnumerable<ClsInstanceLog> Select(string FormId, string UserId, DateTime FromDate, DateTime Todate)
        {
            XDocument XD = FunPriLoadInstanceLogXml();
            return from Inst in XD.Descendants("Row")
                   where
                       ((UserId == null || Inst.Attribute("UserId").Value == UserId)
                       && (FormId == null || Inst.Attribute("FormId").Value == FormId)
                       && (DateTime.Parse(Inst.Attribute("DTC").Value) >= FromDate && DateTime.Parse(Inst.Attribute("DTC").Value) <= Todate.AddDays(1)))
                   select new ClsInstanceLog()
                   {
                       // Every attribute read below must be present on each matching row, or
                       // reading Value throws. PropPubOptionName calls ClsReturn once per row on
                       // each enumeration. Only this overload fills RejectionComment.
                       FormId = int.Parse(Inst.Attribute("FormId").Value),
                       PropPubOptionName = new ClsReturn().FunPubSelect(int.Parse(Inst.Attribute("FormId").Value)).PropPubStrName,
                       DTC = DateTime.Parse(Inst.Attribute("DTC").Value),
                       ReportingDate = DateTime.Parse(Inst.Attribute("ReportingDate").Value),
                       Status = int.Parse(Inst.Attribute("Status").Value),
                       UserId = Inst.Attribute("UserId").Value,
                       InstanceDocPath = Inst.Attribute("InstanceDocPath").Value,
                       EncryptedDocPath = Inst.Attribute("EncryptDocPath").Value,
                       ErrorDocPath = Inst.Attribute("ErrorDocPath").Value,
                       RenderedExcelDocPath = Inst.Attribute("RenderedExcelDocPath").Value,
                       PropPubBoolIsExtract = bool.Parse(Inst.Attribute("IsExtract").Value),
                       PropPubBoolIsInstance = bool.Parse(Inst.Attribute("IsInstance").Value),
                       Comment = ((Inst.Element("Comment") != null) ? Inst.Element("Comment").Value : string.Empty),
                       RejectionComment = ((Inst.Element("RejectComment") != null) ? Inst.Element("RejectComment").Value : string.Empty),
                       PropPubMacroParams = ((Inst.Element("Params") != null && Inst.Element("Params").HasElements) ? FunPubGetParamsFromXEle(Inst.Element("Params")) : null)
                   };
        }

        /// <summary>
        /// Descendants picks up Param elements at any depth, in document order. Each must carry
        /// both Key and Value. If there are none, the result is an empty array.
        /// </summary>
        public ClsParameters[] FunPubGetParamsFromXEle(XElement XEleParams)
        {
            return (from Prm in XEleParams.Descendants("Param")
                    select new ClsParameters
                    {
                        PropPubStrKey = Prm.Attribute("Key").Value,
                        PropPubStrValue = Prm.Attribute("Value").Value
                    }).ToArray();
        }

        /// <summary>
        /// Unlike the bool-returning updates, this method lets exceptions reach the caller. That
        /// includes the exception from First when no row matches, and leaving the lock block
        /// releases the lock. If several rows match, only the first in document order changes.
        /// </summary>
        public void FunPubUpdateStatus(int Status, int StrFormId, DateTime StrDTC, string comment)
        {
            lock (instanceLogLock)
            {
            XDocument XD = null;
            XD = FunPriLoadInstanceLogXml();
            var Insts1 = from xml2 in XD.Descendants("Row")
                         where (int.Parse(xml2.Attribute("FormId").Value) == StrFormId
                                     && xml2.Attribute("DTC").Value == StrDTC.ToString("dd-MMM-yyyy hh:mm:ss tt"))
                         select xml2;

            XElement ele = Insts1.First();
            ele.SetAttributeValue("Status", Status);
            if (comment != null)
            {
                // Each call with a comment appends another Comment element. The Select methods
                // read Element("Comment"), which returns only the first one.
                ele.Add(new XElement("Comment", comment));
            }
            FunPriSaveInstanceLogXml(XD);
            }
        }

        /// <summary>
        /// A FormId of 0 matches nothing. The rows this overload builds leave RenderedExcelDocPath,
        /// PropPubOptionName and PropPubMacroParams unset.
        /// </summary>
        public IEnumerable<ClsInstanceLog> Select(int FormId)
        {
            XDocument XD = FunPriLoadInstanceLogXml();
            return from Inst in XD.Descendants("Row")
                   where (FormId != 0 && int.Parse(Inst.Attribute("FormId").Value) == FormId)
                   select new ClsInstanceLog()
                   {
                       FormId = int.Parse(Inst.Attribute("FormId").Value),
                       DTC = DateTime.Parse(Inst.Attribute("DTC").Value),
                       ReportingDate = DateTime.Parse(Inst.Attribute("ReportingDate").Value),
                       Status = int.Parse(Inst.Attribute("Status").Value),
                       UserId = Inst.Attribute("UserId").Value,
                       InstanceDocPath = Inst.Attribute("InstanceDocPath").Value,
                       EncryptedDocPath = Inst.Attribute("EncryptDocPath").Value,
                       ErrorDocPath = Inst.Attribute("ErrorDocPath").Value,
                       PropPubBoolIsExtract = bool.Parse(Inst.Attribute("IsExtract").Value),
                       PropPubBoolIsInstance = bool.Parse(Inst.Attribute("IsInstance").Value),
                       Comment = ((Inst.Element("Comment") != null) ? Inst.Element("Comment").Value : string.Empty)
                   };
        }

        public IEnumerable<ClsInstanceLog> Select(string loginId)
        {
            XDocument XD = FunPriLoadInstanceLogXml();
            // Status is compared as text against four fixed values, so a stored value with extra
            // characters would not match. UserId must match loginId exactly, including case.
            return from Inst in XD.Descendants("Row")
                   where (loginId == Inst.Attribute("UserId").Value) && (Inst.Attribute("Status").Value == "6" || Inst.Attribute("Status").Value == "7" || Inst.Attribute("Status").Value == "9" || Inst.Attribute("Status").Value == "11")
                   select new ClsInstanceLog()
                   {
                       FormId = int.Parse(Inst.Attribute("FormId").Value),
                       DTC = DateTime.Parse(Inst.Attribute("DTC").Value),
                       ReportingDate = DateTime.Parse(Inst.Attribute("ReportingDate").Value),
                       Status = int.Parse(Inst.Attribute("Status").Value),
                       UserId = Inst.Attribute("UserId").Value,
                       InstanceDocPath = Inst.Attribute("InstanceDocPath").Value,
                       EncryptedDocPath = Inst.Attribute("EncryptDocPath").Value,
                       ErrorDocPath = Inst.Attribute("ErrorDocPath").Value,
                       RenderedExcelDocPath = Inst.Attribute("RenderedExcelDocPath").Value,
                       PropPubBoolIsExtract = bool.Parse(Inst.Attribute("IsExtract").Value),
                       PropPubBoolIsInstance = bool.Parse(Inst.Attribute("IsInstance").Value),
                       Comment = ((Inst.Element("Comment") != null) ? Inst.Element("Comment").Value : string.Empty)
                   };
        }

        /// <summary>
        /// Returns every row, with its parameters and its option name, and looks up ClsReturn for
        /// each row each time the result is enumerated.
        /// </summary>
        public IEnumerable<ClsInstanceLog> Select()
        {
            XDocument xInstanceDoc = FunPriLoadInstanceLogXml();
            return from Inst in xInstanceDoc.Descendants("Row")
                   select new ClsInstanceLog()
                   {
                       FormId = int.Parse(Inst.Attribute("FormId").Value),
                       PropPubOptionName = new ClsReturn().FunPubSelect(int.Parse(Inst.Attribute("FormId").Value)).PropPubStrName,
                       DTC = DateTime.Parse(Inst.Attribute("DTC").Value),
                       ReportingDate = DateTime.Parse(Inst.Attribute("ReportingDate").Value),
                       Status = int.Parse(Inst.Attribute("Status").Value),
                       UserId = Inst.Attribute("UserId").Value,
                       InstanceDocPath = Inst.Attribute("InstanceDocPath").Value,
                       EncryptedDocPath = Inst.Attribute("EncryptDocPath").Value,
                       ErrorDocPath = Inst.Attribute("ErrorDocPath").Value,
                       RenderedExcelDocPath = Inst.Attribute("RenderedExcelDocPath").Value,
                       PropPubBoolIsExtract = bool.Parse(Inst.Attribute("IsExtract").Value),
                       PropPubBoolIsInstance = bool.Parse(Inst.Attribute("IsInstance").Value),
                       Comment = ((Inst.Element("Comment") != null) ? Inst.Element("Comment").Value : string.Empty),
                       PropPubMacroParams = ((Inst.Element("Params") != null && Inst.Element("Params").HasElements) ? FunPubGetParamsFromXEle(Inst.Element("Params")) : null)
                   };
        }

        /// <summary>
        /// Runs at once because of First, which throws when no row matches all three of FormId, the
        /// formatted DTC and UserId. A Date carrying fractions of a second still matches, because
        /// only the formatted text is compared.
        /// </summary>
        public ClsInstanceLog Select(int FormId, DateTime Date, string UserId)
        {
            XDocument XInstLog = FunPriLoadInstanceLogXml();
            return (from Inst in XInstLog.Descendants("Row")
                    where FormId.ToString() == Inst.Attribute("FormId").Value && Inst.Attribute("DTC").Value == Date.ToString("dd-MMM-yyyy hh:mm:ss tt") && Inst.Attribute("UserId").Value == UserId
                    select new ClsInstanceLog()
                    {
                        FormId = int.Parse(Inst.Attribute("FormId").Value),
                        DTC = DateTime.Parse(Inst.Attribute("DTC").Value),
                        ReportingDate = DateTime.Parse(Inst.Attribute("ReportingDate").Value),
                        Status = int.Parse(Inst.Attribute("Status").Value),
                        UserId = Inst.Attribute("UserId").Value,
                        InstanceDocPath = Inst.Attribute("InstanceDocPath").Value,
                        EncryptedDocPath = Inst.Attribute("EncryptDocPath").Value,
                        ErrorDocPath = Inst.Attribute("ErrorDocPath").Value,
                        RenderedExcelDocPath = Inst.Attribute("RenderedExcelDocPath").Value,
                        PropPubBoolIsExtract = bool.Parse(Inst.Attribute("IsExtract").Value),
                        PropPubBoolIsInstance = bool.Parse(Inst.Attribute("IsInstance").Value),
                        Comment = ((Inst.Element("Comment") != null) ? Inst.Element("Comment").Value : string.Empty)
                    }).First();
        }

        /// <summary>
        /// Status 10 stores the path in ErrorDocPath and status 11 stores it in
        /// RenderedExcelDocPath, each time together with that status. Any other status changes
        /// nothing, yet the file is still saved and true is returned. Any exception, including no
        /// matching row, gives false.
        /// </summary>
        public bool FunPubUpdateRenderedExcel(string RenderedExcel, int FormId, DateTime DTC, int status)
        {
            try
            {
                lock (instanceLogLock)
                {
                XDocument XD = null;
                XElement ele = null;
                XD = FunPriLoadInstanceLogXml();
                ele = XD.Descendants("Row").Where(xml2 => int.Parse(xml2.Attribute("FormId").Value) == FormId && xml2.Attribute("DTC").Value == DTC.ToString("dd-MMM-yyyy hh:mm:ss tt")).First();
                if (status == 10)
                {
                    ele.SetAttributeValue("ErrorDocPath", RenderedExcel);
                    ele.SetAttributeValue("Status", status);
                }
                else if (status == 11)
                {
                    ele.SetAttributeValue("RenderedExcelDocPath", RenderedExcel);
                    ele.SetAttributeValue("Status", status);
                }
                FunPriSaveInstanceLogXml(XD);
                }
                return true;
            }

            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites InstanceDocPath and Status on the first matching row. It returns false on any
        /// exception, such as a missing file or no matching row, and in that case nothing is saved.
        /// </summary>
        public bool FunPubUpdateInstanceFile(string InstanceFileName, int FormId, DateTime DTC, int status)
        {
            try
            {
                lock (instanceLogLock)
                {
                XDocument XD = null;
                XD = FunPriLoadInstanceLogXml();
                var xInsts = from xml2 in XD.Descendants("Row")
                             where (int.Parse(xml2.Attribute("FormId").Value) == FormId
                                         && xml2.Attribute("DTC").Value == DTC.ToString("dd-MMM-yyyy hh:mm:ss tt"))
                             select xml2;

                XElement xInst = xInsts.First();
                xInst.SetAttributeValue("InstanceDocPath", InstanceFileName);
                xInst.SetAttributeValue("Status", status);
                FunPriSaveInstanceLogXml(XD);
                }
                return true;
            }

            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same pattern as FunPubUpdateInstanceFile, applied to the EncryptDocPath attribute.
        /// </summary>
        public bool FunPubUpdateEncryptionFile(string EncryptionFileName, int FormId, DateTime DTC, int status)
        {
            try
            {
                lock (instanceLogLock)
                {
                XDocument XD = null;
                XD = FunPriLoadInstanceLogXml();
                var xInsts = from xml2 in XD.Descendants("Row")
                             where (int.Parse(xml2.Attribute("FormId").Value) == FormId
                                         && xml2.Attribute("DTC").Value == DTC.ToString("dd-MMM-yyyy hh:mm:ss tt"))
                             select xml2;

                XElement xInst = xInsts.First();
                xInst.SetAttributeValue("EncryptDocPath", EncryptionFileName);
                xInst.SetAttributeValue("Status", status);
                FunPriSaveInstanceLogXml(XD);
                }
                return true;
            }

            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the row through this object's FormId and DTC, which therefore have to match a
        /// stored row, for example after Insert. The row must already have a Params element: Insert
        /// always writes one, but Create does not, and Add on a missing element throws. With no
        /// parameters, nothing is added but the file is still saved.
        /// </summary>
        public void FunPubAddMetadataParams()
        {
            lock (instanceLogLock)
            {
            XDocument XD = null;
            XD = FunPriLoadInstanceLogXml();

            var Insts = from xml2 in XD.Descendants("Row")
                        where (int.Parse(xml2.Attribute("FormId").Value) == FormId
                                    && xml2.Attribute("DTC").Value == DTC.ToString("dd-MMM-yyyy hh:mm:ss tt"))
                        select xml2;
            XElement ele = Insts.First();
            XElement ParameterXMLEle = ele.Element("Params");

            if (PropPubMacroParams != null && PropPubMacroParams.Count() > 0)
            {
                foreach (ClsParameters ParamSingle in PropPubMacroParams)
                {
                    // Keys and values are stored as given, without the trimming that Insert
                    // applies.
                    XElement PrmEle = new XElement("Param", new XAttribute("Key", ParamSingle.PropPubStrKey), new XAttribute("Value", ParamSingle.PropPubStrValue));
                    ParameterXMLEle.Add(PrmEle);
                }
            }

            FunPriSaveInstanceLogXml(XD);
            }
        }

        /// <summary>
        /// Saves ErrorMsg as a small standalone XML file in a folder named after FormId under
        /// RepositoryPath plus InstancePath. That step runs before the lock is taken. Only
        /// afterwards does it record the file name and status on the log row. If the row lookup
        /// fails, the error file stays on disk and the method returns false.
        /// </summary>
        public bool FunPubUpdateErrorFile(string ErrorFile, string ErrorMsg, int FormId, DateTime DTC, int status)
        {
            try
            {
                XDocument XD = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), new XElement("Error", ErrorMsg));
                // CreateDirectory also creates any missing parent folders. The check and the save
                // use the same concatenated folder path.
                if (!Directory.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["InstancePath"] + FormId))
                    Directory.CreateDirectory(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["InstancePath"] + FormId + "\\");
                XD.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["InstancePath"] + FormId + "\\" + ErrorFile);

                lock (instanceLogLock)
                {
                XDocument XD1 = null;
                XD1 = FunPriLoadInstanceLogXml();
                var Insts1 = from xml2 in XD1.Descendants("Row")
                             where (int.Parse(xml2.Attribute("FormId").Value) == FormId
                                         && xml2.Attribute("DTC").Value == DTC.ToString("dd-MMM-yyyy hh:mm:ss tt"))
                             select xml2;

                XElement ele = Insts1.First();
                ele.SetAttributeValue("ErrorDocPath", ErrorFile);
                ele.SetAttributeValue("Status", status);
                FunPriSaveInstanceLogXml(XD1);
                }
                return true;
            }

            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Updates only the row; it writes no error file. The ErrorFile passed in is stored as
        /// given.
        /// </summary>
        public bool FunPubUpdateErrorFile(string ErrorFile, int FormId, DateTime DTC, int status)
        {
            try
            {
                lock (instanceLogLock)
                {
                XDocument XD = null;
                XD = FunPriLoadInstanceLogXml();
                var Insts = from xml2 in XD.Descendants("Row")
                            where (int.Parse(xml2.Attribute("FormId").Value) == FormId
                                        && xml2.Attribute("DTC").Value == DTC.ToString("dd-MMM-yyyy hh:mm:ss tt"))
                            select xml2;

                XElement ele = Insts.First();
                ele.SetAttributeValue("ErrorDocPath", ErrorFile);
                ele.SetAttributeValue("Status", status);
                FunPriSaveInstanceLogXml(XD);
                }
                return true;
            }

            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Works like FunPubUpdateStatus but appends a RejectComment element, which only
        /// Select(string, string, DateTime, DateTime) reads back. Repeated calls add more elements,
        /// and only the first is returned.
        /// </summary>
        public void FunPubUpdateRejectionComment(int Status, int StrFormId, DateTime StrDTC, string Rcomment)
        {
            lock (instanceLogLock)
            {
            XDocument XD = null;
            XD = FunPriLoadInstanceLogXml();
            var Insts1 = from xml2 in XD.Descendants("Row")
                         where (int.Parse(xml2.Attribute("FormId").Value) == StrFormId
                                     && xml2.Attribute("DTC").Value == StrDTC.ToString("dd-MMM-yyyy hh:mm:ss tt"))
                         select xml2;

            XElement ele = Insts1.First();
            ele.SetAttributeValue("Status", Status);
            if (Rcomment != null)
            {
                ele.Add(new XElement("RejectComment", Rcomment));
            }
            FunPriSaveInstanceLogXml(XD);
            }
        }

        /// <summary>
        /// Finds the row through this object's FormId and DTC. It rewrites ReportingDate in the
        /// date-only format, so any time part of ReportingDate is dropped.
        /// </summary>
        public void FunPubUpdateReportingDate()
        {
            lock (instanceLogLock)
            {
            XDocument XD = null;
            XD = FunPriLoadInstanceLogXml();

            var Insts = from xml2 in XD.Descendants("Row")
                        where (int.Parse(xml2.Attribute("FormId").Value) == FormId
                                    && xml2.Attribute("DTC").Value == DTC.ToString("dd-MMM-yyyy hh:mm:ss tt"))
                        select xml2;

            XElement ele = Insts.First();
            ele.SetAttributeValue("ReportingDate", ReportingDate.ToString("dd-MMM-yyyy"));
            FunPriSaveInstanceLogXml(XD);
            }
        }

        /// <summary>
        /// Always returns true; failures show up as exceptions from Save. The save replaces the
        /// whole file with the document passed in.
        /// </summary>
        private bool FunPriSaveInstanceLogXml(XDocument XDoc)
        {
            XDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
            return true;
        }

        /// <summary>
        /// Reads the whole log on every call. Each public method loads, edits and saves its own
        /// copy, holding a shared lock from load to save so concurrent changes are not lost.
        /// </summary>
        private XDocument FunPriLoadInstanceLogXml()
        {
            XDocument XD = new XDocument();
            XD = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
            return XD;
        }

        /// <summary>
        /// Reads a separate Returns.xml outside the lock, with a backslash inserted before the file
        /// name, unlike the log path. Id is compared as text. It returns null when no Return
        /// element has that Id together with a BaseFileName attribute.
        /// </summary>
        public string FunPubReturnBaseInputFileName(int ParamIntReturnId)
        {
            return (from XDoc in XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "\\Returns.xml").Descendants("Return")
                    where XDoc.Attribute("Id").Value == ParamIntReturnId.ToString() && XDoc.Attribute("BaseFileName") != null
                    select XDoc.Attribute("BaseFileName").Value.ToString()).FirstOrDefault();
        }
    }
}
