/*
 * Keeps extract query definitions in one XML file per return id, where each query is a Row element
 * whose attributes hold the settings and whose SelectQuery child holds the query text, and reads
 * and writes that file with LINQ to XML. The file path is built the same way everywhere: the
 * RepositoryPath setting, then the XmlDataBasePath setting, then the return id, then
 * XML_Query.xml. The class is both the carrier of one definition and its data access: the read
 * methods project each Row into a new instance, while insert, update and status changes load the
 * whole file, edit it in memory and save it back. Insert assigns the next QueryId through maxId,
 * and update and status changes find their row by QueryId. Running a stored query is passed on to
 * ClsSqlQuerys.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;

using System.Xml.Linq;
using System.ComponentModel;
using System.Web.Mvc;

using CommonClass;


namespace WebiDEAL.Models
{
    /// <summary>
    /// Instance properties mirror one Row; the select-list and mapping collections are never filled
    /// by the methods here, so rows read from the file leave them null.
    /// </summary>
    public class ClsExtractModel : ClsMasterModel
    {
        private int intQueryId;
        [DisplayName("Query Id")]
        public int PropPubIntQueryId
        {
            get { return intQueryId; }
            set { intQueryId = value; }
        }

        private string strQueryName;
        [DisplayName("Query Name")]
        public string PropPubStrQueryName
        {
            get { return strQueryName; }
            set { strQueryName = value; }
        }

        private string strQuery;
        [DisplayName("Query")]
        public string PropPubStrQuery
        {
            get { return strQuery; }
            set { strQuery = value; }
        }


        /// <summary>
        /// Return choices for a drop-down; the chosen value is meant to end up in
        /// PropPubIntReturnId.
        /// </summary>
        private IEnumerable<SelectListItem> enSelLstItmForms;
        [DisplayName("VELDALIX Return")]
        public IEnumerable<SelectListItem> PropPubEnSelLstItmForms
        {
            get { return enSelLstItmForms; }
            set { enSelLstItmForms = value; }
        }

        /// <summary>
        /// Used both as the folder name in the XML path and as the row's FormId attribute.
        /// </summary>
        private int intReturnId;
        public int PropPubIntReturnId
        {
            get { return intReturnId; }
            set { intReturnId = value; }
        }

        private IEnumerable<SelectListItem> enSelLstItmSourceProvider;
        [DisplayName("Source Provider Name")]
        public IEnumerable<SelectListItem> PropPubEnSeleLstItmSourceProvider
        {
            get { return enSelLstItmSourceProvider; }
            set { enSelLstItmSourceProvider = value; }
        }

        /// <summary>
        /// Kept as a string because it is written straight into the ProviderId attribute and
        /// compared as text when the provider name is looked up.
        /// </summary>
        private string strSourceProviderId;
        public string PropPubStrSourceProviderId
        {
            get { return strSourceProviderId; }
            set { strSourceProviderId = value; }
        }

        private string strSourceProviderName;
        public string PropPubStrSourceProviderName
        {
            get { return strSourceProviderName; }
            set { strSourceProviderName = value; }
        }


        private IEnumerable<SelectListItem> enSelLstItmTemplates;
        [DisplayName("ReturnTemplate")]
        public IEnumerable<SelectListItem> PropPubEnSelLstItmTemplates
        {
            get { return enSelLstItmTemplates; }
            set { enSelLstItmTemplates = value; }
        }

        private int intTemplateId;
        public int PropPubIntTemplateId
        {
            get { return intTemplateId; }
            set { intTemplateId = value; }
        }

        private string strRptDtClmnName;
        [DisplayName("Reporting Date Column")]
        public string PropPubStrRptDtClmnName
        {
            get { return strRptDtClmnName; }
            set { strRptDtClmnName = value; }
        }

        private bool boolIsActive;
        [DisplayName("Is Active")]
        public bool PropPubBoolIsActive
        {
            get { return boolIsActive; }
            set { boolIsActive = value; }
        }

        /// <summary>
        /// Not touched by any method here; whatever sets it lives outside this class.
        /// </summary>
        private IEnumerable<ClsCollapsibleList> enColLstTblClmn;
        public IEnumerable<ClsCollapsibleList> PropPubEnColLstTblClmn
        {
            get { return enColLstTblClmn; }
            set { enColLstTblClmn = value; }
        }

        private IEnumerable<SelectListItem> enSelLstItmDestTbls;
        [DisplayName("Destination Table")]
        public IEnumerable<SelectListItem> PropPubEnSelLstItmDestTbls
        {
            get { return enSelLstItmDestTbls; }
            set { enSelLstItmDestTbls = value; }
        }

        private IEnumerable<MapTable> enMTDestColmns;
        [DisplayName("Destination Columns")]
        public IEnumerable<MapTable> PropPubEnMTDestColmns
        {
            get { return enMTDestColmns; }
            set { enMTDestColmns = value; }
        }

        private IEnumerable<MapTablesIsGroup> enMapGroups;
        public IEnumerable<MapTablesIsGroup> PropPubMapGroups
        {
            get { return enMapGroups; }
            set { enMapGroups = value; }
        }

        private DateTime dtDTM;
        public DateTime PropPubDTDTM
        {
            get { return dtDTM; }
            set { dtDTM = value; }
        }

        /// <summary>
        /// Stored verbatim in the MappedFields attribute; its inner format is not parsed here.
        /// </summary>
        private string strMappedFields;
        public string PropPubStrMappedFields
        {
            get { return strMappedFields; }
            set { strMappedFields = value; }
        }

        /// <summary>
        /// Optional in the file: readers turn a missing MappedGroups attribute into an empty
        /// string, and insert leaves it out when this is null.
        /// </summary>
        private string strMappedGroups;
        public string PropPubStrMappedGroups
        {
            get { return strMappedGroups; }
            set { strMappedGroups = value; }
        }

        /// <summary>
        /// Returns the first Row whose QueryId text equals ParamStrQueryId, or null when the file
        /// is missing or no row matches.
        /// </summary>
        public ClsExtractModel FunPubSelectQuery(int ParamIntReturnId, string ParamStrQueryId)
        {
            // Without this check XDocument.Load would throw for a return id that has no file yet.
            if (File.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamIntReturnId + @"\XML_Query.xml") == false)
            {
                return null;
            }
            else
            {

                // The match compares strings, so "1000" matches but " 1000" or "01000" does not.
                IEnumerable<ClsExtractModel> qryXDocSelect = from XDoc
                                                             in XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamIntReturnId + @"\XML_Query.xml").Descendants("Row")
                                                             where XDoc.Attribute("QueryId").Value == ParamStrQueryId
                                                             select new ClsExtractModel
                                                             {
                                                                 // Every attribute read here apart from MappedGroups
                                                                 // goes through .Value, so a Row lacking any of them
                                                                 // throws a NullReferenceException, and badly formed
                                                                 // numbers, dates or booleans throw from the parse
                                                                 // calls.
                                                                 PropPubIntQueryId = Convert.ToInt32(XDoc.Attribute("QueryId").Value),
                                                                 PropPubStrQueryName = XDoc.Attribute("QueryName").Value,
                                                                 PropPubIntReturnId = int.Parse(XDoc.Attribute("FormId").Value),
                                                                 PropPubIntTemplateId = int.Parse(XDoc.Attribute("TemplateId").Value),
                                                                 PropPubDTDTM = DateTime.Parse(XDoc.Attribute("DTM").Value),
                                                                 PropPubBoolIsActive = bool.Parse(XDoc.Attribute("IsActive").Value),
                                                                 PropPubStrMappedFields = XDoc.Attribute("MappedFields").Value,
                                                                 PropPubStrMappedGroups = (XDoc.Attribute("MappedGroups") != null ? XDoc.Attribute("MappedGroups").Value : string.Empty),
                                                                 PropPubStrQuery = XDoc.Element("SelectQuery").Value,
                                                                 PropPubStrSourceProviderId = XDoc.Attribute("ProviderId").Value,
                                                                 PropPubStrRptDtClmnName = XDoc.Attribute("RptDtClmnName").Value
                                                             };
                // Count enumerates the filtered projection; First then takes the earliest match in
                // document order.
                if (qryXDocSelect.Count() > 0)
                {
                    return qryXDocSelect.First();
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns every Row of the return's file as a model, or null when the file does not exist,
        /// so callers must check for null before enumerating.
        /// </summary>
        public IEnumerable<ClsExtractModel> FunPubSelectQueryByReturnId(int ParamIntReturnId)
        {


            if (File.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamIntReturnId + @"\XML_Query.xml") == false)
            {
                return null;
            }
            else
            {
                // The document is loaded now, but the per-row parsing only runs when the caller
                // enumerates, so parse errors appear at that point.
                return from XDoc
                    in XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamIntReturnId + @"\XML_Query.xml").Descendants("Row")
                       select new ClsExtractModel
                       {
                           PropPubIntQueryId = Convert.ToInt32(XDoc.Attribute("QueryId").Value),
                           PropPubStrQueryName = XDoc.Attribute("QueryName").Value,
                           PropPubIntReturnId = int.Parse(XDoc.Attribute("FormId").Value),
                           PropPubIntTemplateId = int.Parse(XDoc.Attribute("TemplateId").Value),
                           PropPubDTDTM = DateTime.Parse(XDoc.Attribute("DTM").Value),
                           PropPubBoolIsActive = bool.Parse(XDoc.Attribute("IsActive").Value),
                           PropPubStrMappedFields = XDoc.Attribute("MappedFields").Value,
                           PropPubStrMappedGroups = (XDoc.Attribute("MappedGroups") != null ? XDoc.Attribute("MappedGroups").Value : string.Empty),
                           PropPubStrQuery = XDoc.Element("SelectQuery").Value,
                           PropPubStrSourceProviderId = XDoc.Attribute("ProviderId").Value,
                           PropPubStrRptDtClmnName = XDoc.Attribute("RptDtClmnName").Value
                       };
            }
        }

        /// <summary>
        /// Same as the by-return read, but it keeps only rows whose TemplateId equals
        /// ParamIntPreLnkBaseId and also fills in the provider name.
        /// </summary>
        public IEnumerable<ClsExtractModel> FunPubSelectQueryByPreLnkBaseId(int ParamIntReturnId, int ParamIntPreLnkBaseId)
        {


            if (File.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamIntReturnId + @"\XML_Query.xml") == false)
            {
                return null;
            }
            else
            {
                // The TemplateId comparison is textual: ParamIntPreLnkBaseId 12 matches only the
                // attribute text "12".
                return from XDoc
                     in XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamIntReturnId + @"\XML_Query.xml").Descendants("Row")
                       where XDoc.Attribute("TemplateId").Value == ParamIntPreLnkBaseId.ToString()
                       select new ClsExtractModel
                       {
                           // For each row a new ClsProviderModel loads the active providers; if
                           // none has a matching id, FirstOrDefault leaves the provider name null.
                           PropPubIntQueryId = Convert.ToInt32(XDoc.Attribute("QueryId").Value),
                           PropPubStrQueryName = XDoc.Attribute("QueryName").Value,
                           PropPubIntReturnId = int.Parse(XDoc.Attribute("FormId").Value),
                           PropPubIntTemplateId = int.Parse(XDoc.Attribute("TemplateId").Value),
                           PropPubDTDTM = DateTime.Parse(XDoc.Attribute("DTM").Value),
                           PropPubBoolIsActive = bool.Parse(XDoc.Attribute("IsActive").Value),
                           PropPubStrMappedFields = XDoc.Attribute("MappedFields").Value,
                           PropPubStrMappedGroups = (XDoc.Attribute("MappedGroups") != null ? XDoc.Attribute("MappedGroups").Value : string.Empty),
                           PropPubStrQuery = XDoc.Element("SelectQuery").Value,
                           PropPubStrSourceProviderId = XDoc.Attribute("ProviderId").Value,
                           PropPubStrSourceProviderName = new ClsProviderModel().FunPubSelectAllActiveProviders().Where(a => a.PropPubIntProviderId.ToString() == XDoc.Attribute("ProviderId").Value).Select(a => a.PropPubStrProviderName).FirstOrDefault(),
                           PropPubStrRptDtClmnName = XDoc.Attribute("RptDtClmnName").Value
                       };
            }
        }

        /// <summary>
        /// Overwrites the row whose QueryId equals ParamStrQueryId with ParamExtrMod's values and
        /// saves the file; the file is picked by ParamExtrMod.PropPubIntReturnId, not by any id
        /// stored in the row.
        /// </summary>
        public void FunPubUpdateQuery(int ParamStrQueryId, ClsExtractModel ParamExtrMod)
        {
            // There is no existence check here, so a missing file makes Load throw.
            XDocument dsUnitXDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamExtrMod.PropPubIntReturnId + @"\XML_Query.xml");
            // Single throws when no row, or more than one row, has this QueryId, so ids must stay
            // unique within a file.
            XElement ele = dsUnitXDoc.Descendants("Row").Single(a => a.Attribute("QueryId").Value == ParamStrQueryId.ToString());
            ele.Attribute("QueryName").Value = ParamExtrMod.PropPubStrQueryName;
            ele.Attribute("FormId").Value = ParamExtrMod.PropPubIntReturnId.ToString();
            ele.Attribute("TemplateId").Value = ParamExtrMod.PropPubIntTemplateId.ToString();
            ele.Attribute("ProviderId").Value = ParamExtrMod.PropPubStrSourceProviderId;
            ele.Element("SelectQuery").Value = ParamExtrMod.PropPubStrQuery;
            // Assigning null to XAttribute.Value throws, so a null reporting date column is stored
            // as an empty string; QueryName, ProviderId and MappedFields get no such guard and
            // must be non-null.
            ele.Attribute("RptDtClmnName").Value = (ParamExtrMod.PropPubStrRptDtClmnName != null ? ParamExtrMod.PropPubStrRptDtClmnName : string.Empty);
            ele.Attribute("MappedFields").Value = ParamExtrMod.PropPubStrMappedFields;
            // SetAttributeValue adds MappedGroups if the row lacks it and removes it when the
            // value is null, which readers then see as an empty string.
            ele.SetAttributeValue("MappedGroups", ParamExtrMod.PropPubStrMappedGroups);
            // The timestamp is written in this fixed format and read back later with
            // DateTime.Parse.
            ele.Attribute("DTM").Value = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss");
            // bool.ToString gives "True"/"False"; bool.Parse on read accepts any casing.
            ele.Attribute("IsActive").Value = ParamExtrMod.PropPubBoolIsActive.ToString();
            // Saving rewrites the whole file with the edited document.
            dsUnitXDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamExtrMod.PropPubIntReturnId + @"\XML_Query.xml");
        }

        /// <summary>
        /// Works out the next QueryId for a return: 1000 when its file does not exist, otherwise
        /// the largest existing QueryId plus one, or 1 when the file has no rows.
        /// </summary>
        public int maxId(int ParamIntReturnId)
        {
            if (File.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamIntReturnId + @"\XML_Query.xml") == false)
            {
                // Because insert calls this before it has saved a new file, the first query of a
                // new return gets id 1000.
                return 1000;
            }
            else
            {
                XDocument dsUnitXDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamIntReturnId + @"\XML_Query.xml");
                XElement XDocNews = new XElement("Document");
                int IntMaxId = 0;
                // Max on an empty sequence of ints throws, so the count check keeps IntMaxId at 0
                // for an empty file, which gives 1.
                if (dsUnitXDoc.Descendants("Row").Count() > 0)
                {
                    // Example: rows with QueryId 1000 and 1003 give a max of 1003, so 1004 is
                    // returned; a non-numeric QueryId makes int.Parse throw.
                    IntMaxId = (from emp in dsUnitXDoc.Descendants("Row") select int.Parse(emp.Attribute("QueryId").Value)).Max();
                }
                return IntMaxId = IntMaxId + 1;
            }
        }

        /// <summary>
        /// Writes only this instance's IsActive into the row matching its own PropPubIntQueryId, in
        /// the file of its own PropPubIntReturnId, so all three must be set before the call.
        /// </summary>
        public void FunPubUpdateStatus()
        {
            XDocument dsUnitXDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + this.PropPubIntReturnId + @"\XML_Query.xml");
            // The comparison converts the attribute to int, so "01000" would match id 1000 here,
            // unlike the string comparisons used by the readers.
            XElement ele = dsUnitXDoc.Descendants("Row").Single(XDoc => Convert.ToInt32(XDoc.Attribute("QueryId").Value) == this.PropPubIntQueryId);
            // The bool is converted by LINQ to XML, which writes lowercase "true"/"false" rather
            // than the "True"/"False" the other writers produce; bool.Parse reads both.
            ele.SetAttributeValue("IsActive", this.PropPubBoolIsActive);
            dsUnitXDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + this.PropPubIntReturnId + @"\XML_Query.xml");
        }

        /// <summary>
        /// Appends a new Row for ParamExtrMod under its return id, creating the document in memory
        /// when the file is missing, and saves it.
        /// </summary>
        public void FunPubInsertQuery(ClsExtractModel ParamExtrMod)
        {
            XDocument dsUnitXDoc;
            // A new return gets a fresh document with an XML declaration, a comment and an empty
            // Document root, so the Element lookup below finds a root either way.
            if (File.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamExtrMod.PropPubIntReturnId + @"\XML_Query.xml") == false)
            {
                dsUnitXDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), new XComment("Document..."), new XElement("Document"));
            }
            else
            {
                dsUnitXDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamExtrMod.PropPubIntReturnId + @"\XML_Query.xml");
            }

            // The row is added under the root Document element; a loaded file with a different
            // root would give null here and fail on Add.
            XElement XDocNews = dsUnitXDoc.Element("Document");

            // The QueryId comes from maxId, which reads the saved file again rather than this
            // in-memory document, so two inserts that run at once for the same return can get the
            // same id.
            XDocNews.Add(new XElement("Row",
                new XAttribute("QueryId", maxId(ParamExtrMod.PropPubIntReturnId)),
                new XAttribute("QueryName", ParamExtrMod.PropPubStrQueryName),
                new XAttribute("FormId", ParamExtrMod.PropPubIntReturnId),
                new XAttribute("TemplateId", ParamExtrMod.PropPubIntTemplateId),
                new XAttribute("ProviderId", ParamExtrMod.PropPubStrSourceProviderId),
                new XAttribute("RptDtClmnName", (ParamExtrMod.PropPubStrRptDtClmnName != null ? ParamExtrMod.PropPubStrRptDtClmnName : string.Empty)),
                new XElement("SelectQuery", ParamExtrMod.PropPubStrQuery),
                new XAttribute("MappedFields", ParamExtrMod.PropPubStrMappedFields),
                (ParamExtrMod.PropPubStrMappedGroups != null ? new XAttribute("MappedGroups", ParamExtrMod.PropPubStrMappedGroups) : null),
                new XAttribute("DTM", DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")),
                new XAttribute("IsActive", ParamExtrMod.PropPubBoolIsActive.ToString()))
            );
            // Save writes to the return's folder path; creating that folder is not done here.
            dsUnitXDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamExtrMod.PropPubIntReturnId + @"\XML_Query.xml");
        }

        /// <summary>
        /// Runs ParamStrQuery against the given provider and returns only the first table of the
        /// resulting DataSet.
        /// </summary>
        internal DataTable FunPubExecuteQuery(string ParamStrQuery, int ParamProviderId)
        {
            ClsSqlQuerys sql = new ClsSqlQuerys();
            // Tables[0] assumes the query produced at least one result table.
            return sql.FunPubStaReturnDataSet(ParamProviderId, ParamStrQuery).Tables[0];
        }

        /// <summary>
        /// Reports whether another row of this instance's return already uses StrLocQueryName;
        /// PropPubIntReturnId must be set first, because it picks the file.
        /// </summary>
        public bool FunPubIsQueryNameAlreadyExists(string StrLocQueryName, int IntLocQueryId)
        {
            // A return with no file has no queries, so no name can clash.
            if (File.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + this.PropPubIntReturnId + @"\XML_Query.xml") == false)
            {
                return false;
            }
            else
            {
                XDocument xdocQueries = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + this.PropPubIntReturnId + @"\XML_Query.xml");
                // Rows with the caller's own QueryId are skipped so that editing a query can keep
                // its name; for a row 1000 "Sales", ("Sales", 1000) gives false and ("Sales", 0)
                // gives true, and the name comparison is case-sensitive.
                int IntQueryCount = xdocQueries.Descendants("Row").Where(xdocQuery => xdocQuery.Attribute("QueryId").Value != IntLocQueryId.ToString() && xdocQuery.Attribute("QueryName").Value == StrLocQueryName).Count();
                if (IntQueryCount > 0) return true;
                else return false;
            }
        }


    }
}
