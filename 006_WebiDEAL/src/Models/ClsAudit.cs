/*
 * Keeps an audit trail of record inserts and updates in one XML file, and reads it back as lists
 * of audit entries for display. Constructing an instance with the six-argument constructor and
 * then calling FunPubInsertAudit appends one Row, carrying option, time, type, user, remark and
 * column name/value pairs, to the file. The file is created on first write. The three
 * FunPubSelectAuditDetails overloads load the same file, order rows newest first, and optionally
 * filter them. They attach each row's option name from the options list. The path is always built
 * from the RepositoryPath and XmlDataBasePath app settings plus "XML_Audit.xml".
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using WebiDEAL.Controllers;
using System.IO;
using System.Configuration;
using System.Web.Mvc;

#endregion

namespace WebiDEAL.Models
{
    #region AuditClass

    /// <summary>
    /// Serves both as one audit entry to be written and as a view model carrying search filters and
    /// dropdown lists for the audit screen.
    /// </summary>
    public class ClsAudit : ClsMasterModel
    {
        //GeneratedDateTime
        public DateTime PropPubDTC { get; set; }

        //Remark Value
        public string PropPubStrRemark { get; set; }

        //Array of ColumnNames
        public string[] PropPubArrStrColumnNames { get; set; }

        //Array Of ColumnValues
        public string[] PropPubArrStrColumnValues { get; set; }

        //Collection of Options
        public IEnumerable<SelectListItem> PropPubEnSelItmOptions { get; set; }

        //Property for OptionId
        public string PropPubStrOptionId { get; set; }

        //Collection of Forms
        public IEnumerable<SelectListItem> PropPubEnSelItmForms { get; set; }

        //Property for FormId
        public string PropPubIntId { get; set; }

        //Collection of Users
        public IEnumerable<SelectListItem> PropPubEnSelItmUsers { get; set; }

        //Property for Users
        public string PropPubIntUserId { get; set; }

        //Collection of AuditTypes
        public IEnumerable<SelectListItem> PropPubEnSelItmAuditTypes { get; set; }

        //Property For AuditTypes
        public string PropPubStrAuditType { get; set; }

        //Start of Search Range
        public DateTime ProPubDTFromDate { get; set; }

        //End Of Search Range
        public DateTime ProPubDTToDate { get; set; }

        //Option Name
        public string PropPubOptionName { get; set; }

        //Insert Or Update
        public string PropPubAuditMode { get; set; }

        //AuditType Enum

        public enum auditType
        {
            /// <summary>
            /// The enum name is written into the file through ToString(), so renaming a member
            /// changes the AuditType text stored in new rows and matched by the filtered search.
            /// </summary>
            Insert,
            Update
        };

        //Is Approval
        public bool IsApproval { get; set; }

        //Property For Selected Tab
        public int PropPubIntSelectedTab { get; set; }

        //Property For Id
        public int PropPubIntLinkId { get; set; }

        //Serialises the load, append and save of the audit file
        private static readonly object ObjPriAuditLock = new object();

        //Default Constructor
        public ClsAudit()
        {
        }

        //Overloaded Constructor
        public ClsAudit(string OptionId, auditType AuditType, string UserId, string Remark, string[] ColumnName, string[] ColumnValue)
        {
            // Assigning respective values
            PropPubStrOptionId = OptionId;
            // The timestamp is taken at construction, not at write time, so a delayed
            // FunPubInsertAudit call still records when the entry was built.
            PropPubDTC = DateTime.Now;
            PropPubStrAuditType = AuditType.ToString();
            PropPubIntUserId = UserId;
            PropPubStrRemark = Remark;
            // The two arrays are paired by index: name i goes with value i, so the values array
            // must have at least as many entries as the names array.
            PropPubArrStrColumnNames = ColumnName;
            PropPubArrStrColumnValues = ColumnValue;
        }

        //To Create New Audit Xml File
        private void FunPriCreateAudit()
        {
            // building new audit xml
            var xml = new XDeclaration("1.0", "utf-8", "yes");
            // Builds a fresh document whose root "Document" holds just this instance's Row. The
            // time is written as "dd-MMM-yyyy hh:mm:ss tt", a 12-hour clock with AM/PM, so 14:05
            // becomes "02:05:00 PM". The readers parse it back with DateTime.Parse.
            var xDoc = new XDocument(xml, new XComment("Audit Doc..."),

                //Root Element Document
                     new XElement("Document",
                     new XElement("Row",
                     new XAttribute("OptionId", PropPubStrOptionId),
                     new XAttribute("AuditDateTime", PropPubDTC.ToString("dd-MMM-yyyy hh:mm:ss tt")),
                     new XAttribute("AuditType", PropPubStrAuditType),
                     new XAttribute("UserId", PropPubIntUserId),
                     new XAttribute("Remark", PropPubStrRemark))));

            // With null column names the Row is written without any Element children; values are
            // not checked for null separately.
            if (PropPubArrStrColumnNames != null)
            {
                for (int i = 0; i < PropPubArrStrColumnNames.Count(); i++)
                {
                    // Each pair becomes a child Element of the single Row just created, so the
                    // first entry's column data sits in the same shape as rows appended later.
                    xDoc.Root.Element("Row").Add(new XElement("Element", new XAttribute("ColumnName", PropPubArrStrColumnNames[i]), new XAttribute("ColumnValue", PropPubArrStrColumnValues[i])));
                }
            }
            // The two settings are concatenated with no separator added, so XmlDataBasePath must
            // end with a path separator, or RepositoryPath must end with one when XmlDataBasePath
            // is empty.
            xDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Audit.xml");
        }

        //To Insert Audits
        public void FunPubInsertAudit()
        {
            // Any failure while creating, loading or saving, including a malformed file or
            // mismatched arrays, is caught below, so the caller is not told when an entry was not
            // written.
            try
            {
                // The static lock makes the existence check, load, append and save one step per
                // process. Without it, two requests could load the same file and the later save
                // would drop the other's row.
                lock (ObjPriAuditLock)
                {
                // The file is created with the first row on first use; later calls load, append
                // and rewrite the whole file, one insert at a time within this process.
                if (!File.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Audit.xml"))
                {
                    // On first use the whole file is written with this entry as its only Row.
                    FunPriCreateAudit();
                }
                else
                {
                    // The whole file is loaded and rewritten for every insert, so write cost grows
                    // with the number of stored rows.
                    XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Audit.xml");


                    // Creating a new Xelement

                    var element = new XElement("Row",
                                new XAttribute("OptionId", PropPubStrOptionId),
                                new XAttribute("AuditDateTime", PropPubDTC.ToString("dd-MMM-yyyy hh:mm:ss tt")),
                                new XAttribute("AuditType", PropPubStrAuditType),
                                new XAttribute("UserId", PropPubIntUserId),
                                new XAttribute("Remark", PropPubStrRemark));

                    // Same pairing as in FunPriCreateAudit: values are read at the index of each
                    // name.
                    if (PropPubArrStrColumnNames != null)
                    {
                        // Count() on an array walks through LINQ but yields the array length.
                        for (int i = 0; i < PropPubArrStrColumnNames.Count(); i++)
                        {
                            //Adding new value stored in variables to those elements
                            element.Add(new XElement("Element", new XAttribute("ColumnName", PropPubArrStrColumnNames[i]), new XAttribute("ColumnValue", PropPubArrStrColumnValues[i])));
                        }
                    }

                    //Adding element to Root Element Document
                    xDoc.Element("Document").Add(element);

                    //Saving document
                    xDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Audit.xml");
                }

                }
            }
            catch (Exception ex)
            {
                // The exception is discarded; nothing is logged or rethrown.
                ex = null;
            }
        }

        //Select Audit Details
        public IEnumerable<ClsAudit> FunPubSelectAuditDetails(string OptionId, string UserId, string AuditType, DateTime FromDate, DateTime Todate)
        {
            #region LinqQuerying

            // Unlike the insert path, the reads take no lock and are not wrapped in try, so a
            // missing or unreadable file throws to the caller.
            var xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Audit.xml");

            // The option list is fetched once per call and searched for each row to turn OptionId
            // into OptionName.
            IEnumerable<ClsOptionsModel> ObjOptions = new ClsOptionsModel().FunPubSelectAllOptions();

            // Getting All Rows
            var xElement = xDoc.Descendants("Row").OrderByDescending(xml2 => Convert.ToDateTime(xml2.Attribute("AuditDateTime").Value)).Where(
                         xml2 =>
                         DateTime.Parse(xml2.Attribute("AuditDateTime").Value) >= FromDate &&
                         DateTime.Parse(xml2.Attribute("AuditDateTime").Value) <= Todate.AddDays(1)
                 );

            //Filtering with optionId
            if (!string.IsNullOrEmpty(OptionId)) xElement = xElement.Where(xml2 => xml2.Attribute("OptionId").Value == OptionId);

            //Filtering With UserId
            if (!string.IsNullOrEmpty(UserId)) xElement = xElement.Where(xml2 => xml2.Attribute("UserId").Value == UserId);

            //Filtering With AuditType
            if (!string.IsNullOrEmpty(AuditType)) xElement = xElement.Where(xml2 => xml2.Attribute("AuditType").Value == AuditType);

            // Selecting ClsAudit

            IEnumerable<ClsAudit> ObjEnAud = (from Aud in xElement
                                              select new ClsAudit
                                              {
                                                  // The query is deferred: rows are sorted, filtered
                                                  // and converted only when the result is enumerated.
                                                  // The date range keeps rows from FromDate up to
                                                  // midnight after Todate, so Todate's whole day is
                                                  // included. With Todate at 00:00 of a day, the bound
                                                  // is 00:00 of the next day, inclusive. An empty or
                                                  // null OptionId, UserId or AuditType skips that
                                                  // filter.
                                                  PropPubStrOptionId = Aud.Attribute("OptionId").Value,
                                                  PropPubOptionName = ObjOptions.Where(Opt => Opt.OptionId == Aud.Attribute("OptionId").Value).First().OptionName,
                                                  PropPubDTC = DateTime.Parse(Aud.Attribute("AuditDateTime").Value),
                                                  PropPubStrAuditType = Aud.Attribute("AuditType").Value,
                                                  PropPubIntUserId = Aud.Attribute("UserId").Value,
                                                  PropPubStrRemark = Aud.Attribute("Remark").Value

                                              });
            #endregion
            // First() throws during enumeration if any returned row has an OptionId not present in
            // the options list.
            return ObjEnAud;
        }
        
        //Select Audit Details
        public IEnumerable<ClsAudit> FunPubSelectAuditDetails(string LoginId)
        {
            #region LinqQuerying

            // Loads the same file as the other overloads; only rows whose UserId equals LoginId
            // exactly, case included, are kept.
            var xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Audit.xml");

            // Looked up once and reused for every row's option name.
            IEnumerable<ClsOptionsModel> ObjOptions = new ClsOptionsModel().FunPubSelectAllOptions();

            //Filtering With UserId
            var xElement = xDoc.Descendants("Row").OrderByDescending(xml2 => Convert.ToDateTime(xml2.Attribute("AuditDateTime").Value)).Where(xml2 => xml2.Attribute("UserId").Value == LoginId);

            // Selecting ClsAudit

            IEnumerable<ClsAudit> ObjEnAud = (from Aud in xElement
                                              select new ClsAudit
                                              {
                                                  // PropPubStrOptionId is not filled in this overload,
                                                  // only the option name.
                                                  PropPubOptionName = ObjOptions.Where(Opt => Opt.OptionId == Aud.Attribute("OptionId").Value).First().OptionName,
                                                  PropPubDTC = DateTime.Parse(Aud.Attribute("AuditDateTime").Value),
                                                  PropPubStrAuditType = Aud.Attribute("AuditType").Value,
                                                  PropPubIntUserId = Aud.Attribute("UserId").Value,
                                                  PropPubStrRemark = Aud.Attribute("Remark").Value

                                              });
            #endregion
            // Returned unevaluated, so parsing and option lookups happen when the caller
            // enumerates.
            return ObjEnAud;
        }

        //Select Audit Details
        public IEnumerable<ClsAudit> FunPubSelectAuditDetails()
        {
            #region LinqQuerying

            // Returns every row in the file, with no filtering.
            var xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Audit.xml");

            // Fetched once for all rows.
            IEnumerable<ClsOptionsModel> ObjOptions = new ClsOptionsModel().FunPubSelectAllOptions();

            // Getting All Rows
            var xElement = xDoc.Descendants("Row").OrderByDescending(xml2 => Convert.ToDateTime(xml2.Attribute("AuditDateTime").Value)).Select(
                         xml2 => xml2);

            // Selecting ClsAudit

            IEnumerable<ClsAudit> ObjEnAud = (from Aud in xElement
                                              select new ClsAudit
                                              {
                                                  // The Select above is an identity projection, so
                                                  // every Row is converted. PropPubStrOptionId is left
                                                  // unset here as well.
                                                  PropPubOptionName = ObjOptions.Where(Opt => Opt.OptionId == Aud.Attribute("OptionId").Value).First().OptionName,
                                                  PropPubDTC = DateTime.Parse(Aud.Attribute("AuditDateTime").Value),
                                                  PropPubStrAuditType = Aud.Attribute("AuditType").Value,
                                                  PropPubIntUserId = Aud.Attribute("UserId").Value,
                                                  PropPubStrRemark = Aud.Attribute("Remark").Value

                                              });
            #endregion
            // A row with an unparsable AuditDateTime throws during enumeration, since ordering
            // parses every row's time.
            return ObjEnAud;
        }
    }

    #endregion
}
