/*
 * Stores error entries as Row elements in one XML file, whose path joins the RepositoryPath and
 * XmlDataBasePath app settings with XML_ErrorLog.xml, and reads them back newest first. The
 * overloaded constructor fills an entry and stamps it with the current local time. Insert then
 * either writes a fresh file holding only that row through Create, or loads the existing file,
 * appends a row under Document and saves the whole document. Select loads the file, sorts the rows
 * by AuditDateTime and looks up each row's option name through ClsOptionsModel.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    public class ClsErrorLog
    {
        string optionId;
        string optionElementId;
        DateTime auditDateTime;
        string userid;
        string remark;
        string Errormegg;
        string SystemerrorMegg;
        string StackTracee;
        /// <summary>
        /// Filled only by Select from the option list; Create and Insert never write it to the XML.
        /// </summary>
        string OptionName;



        #region Public Variable Decelaration
        public string OptionId
        {
            get { return optionId; }
            set { optionId = value; }
        }

        public string OptionElementId
        {
            get { return optionElementId; }
            set { optionElementId = value; }
        }
       
        public DateTime AuditDateTime
        {
            get { return auditDateTime; }
            set { auditDateTime = value; }
        }
        public string UserId
        {
            get { return userid; }
            set { userid = value; }
        }
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
        public string ErrorMassege
        {
            get { return Errormegg; }
            set { Errormegg = value; }
        }
        public string SystemErrorMassege
        {
            get { return SystemerrorMegg; }
            set { SystemerrorMegg = value; }
        }
        public string StackTrace
        {
            get { return StackTracee; }
            set { StackTracee = value; }
        }
        public string PropPubOptionName
        {
            get { return OptionName; }
            set { OptionName = value; }
        }
        #endregion 

        #region  Public Constructor Deceleration
        /// <summary>
        /// Default Constructor ClsErrorLog
        /// </summary>
        public ClsErrorLog()
        {

        }

        /// <summary>
        /// Overloaded Constructor ClsErrorLog
        /// </summary>
        /// <param name="OptionId"></param>
        /// <param name="OptionElementId"></param>
        /// <param name="UserId"></param>
        /// <param name="Remark"></param>
        public ClsErrorLog(string OptionId, string OptionElementId,string UserId, string Remark,
                            string ErrorMassege, string SystemErrorMassege, string StackTrace)
        {
            this.OptionId = OptionId;
            this.OptionElementId = OptionElementId;
            // The time is taken here rather than when the row is written, so it marks when the
            // entry was built. XAttribute writes this DateTime in XML round-trip form, which
            // DateTime.Parse in Select reads back.
            this.AuditDateTime = DateTime.Now;
            this.UserId = UserId;
            this.Remark = Remark;
            this.ErrorMassege = ErrorMassege;
            this.SystemErrorMassege = SystemErrorMassege;
            this.StackTrace = StackTrace;
        }

        #endregion

        #region Public Methodes

        /// <summary>
        /// Called only from Insert when the file is missing. Save overwrites any file at the path
        /// with a document holding just this one row. Only OptionElementId has a null fallback to
        /// an empty string.
        /// </summary>
        private void Create()
        {
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                                           new XComment("Error Doc..."),
                                           new XElement("Document",
                                                        new XElement("Row",
                                                                        new XAttribute("OptionId", OptionId),
                                                                        new XAttribute("OptionElementId", OptionElementId ?? ""),
                                                                        new XAttribute("AuditDateTime", AuditDateTime),
                                                                        new XAttribute("UserId", UserId),
                                                                        new XAttribute("Remark", Remark),
                                                                        new XElement("ErrorMassege", ErrorMassege),
                                                                        new XElement("SystemErrorMassege",SystemErrorMassege),
                                                                        new XElement("StackTrace", StackTrace))
                                                    ));
            xdoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ErrorLog.xml");
        }

        /// <summary>
        /// Appends this entry to the log, creating the file on first use. Every exception is caught
        /// and dropped, so Insert never throws to its caller.
        /// </summary>
        public void Insert()
        {
            try
            {
                if (System.IO.File.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ErrorLog.xml") == false)
                {
                    Create();
                }
                else
                {
                    XDocument xdoc1 = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ErrorLog.xml");
                    // Expects the root element to be named Document. The new row goes after the
                    // existing ones, so the file keeps insertion order and Select does its own
                    // sorting.
                    xdoc1.Element("Document").Add(
                    new XElement("Row",
                                        new XAttribute("OptionId", OptionId),
                                        new XAttribute("OptionElementId", OptionElementId ?? ""),
                                        new XAttribute("AuditDateTime", AuditDateTime),
                                                                        new XAttribute("UserId", UserId),
                                                                        new XAttribute("Remark", Remark),
                                                                        new XElement("ErrorMassege", ErrorMassege),
                                                                        new XElement("SystemErrorMassege", SystemErrorMassege),
                                                                        new XElement("StackTrace", StackTrace)));
                    // The whole document is rewritten on each insert, not just the new row.
                    xdoc1.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ErrorLog.xml");
                }
            }
            catch (Exception e)
            {
                // Clearing the local only drops the reference; nothing is logged or rethrown.
                e = null;
            }
        }

        /// <summary>
        /// There is no try block here, so a missing file or a malformed row makes the call throw
        /// instead of returning a partial list.
        /// </summary>
        public List<ClsErrorLog> Select()
        {
            XDocument doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ErrorLog.xml");
            List<ClsErrorLog> lst = new List<ClsErrorLog>();
            // The option list is fetched once, before the loop, and reused to look up every row.
            IEnumerable<ClsOptionsModel> OptionList = new ClsOptionsModel().FunPubSelectAllOptions();
            // Descendants matches Row elements at any depth. Rows are ordered by their parsed
            // time, newest first: rows stamped 10:00 and 11:30 come out as 11:30, then 10:00.
            foreach (var item in doc.Descendants("Row").OrderByDescending(xml2 => DateTime.Parse(xml2.Attribute("AuditDateTime").Value)))
            {
                ClsErrorLog sobj = new ClsErrorLog();
                sobj.OptionId = item.Attribute("OptionId").Value;
                // Holds an empty string when the entry was saved with a null OptionElementId.
                sobj.OptionElementId = item.Attribute("OptionElementId").Value;
                // First throws when no option has this row's OptionId, so a single unmatched row
                // makes the whole Select fail.
                sobj.PropPubOptionName = OptionList.Where(Opt => Opt.OptionId == item.Attribute("OptionId").Value).First().OptionName;
                sobj.AuditDateTime = DateTime.Parse(item.Attribute("AuditDateTime").Value);
                sobj.UserId = item.Attribute("UserId").Value;
                sobj.Remark = item.Attribute("Remark").Value;
                sobj.ErrorMassege = item.Element("ErrorMassege").Value;
                sobj.SystemErrorMassege = item.Element("SystemErrorMassege").Value;
                sobj.StackTrace = item.Element("StackTrace").Value;
                lst.Add(sobj);
            }
            // Each entry in the list is a new object, with its own AuditDateTime taken from the
            // file.
            return lst;
        }

        #endregion

    }
}
