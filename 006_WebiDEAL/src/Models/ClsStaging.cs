/*
 * Reads staging XML files of Row elements into ClsStaging objects or DataTables; each Row carries
 * a code, a description, a reporting date, a value and a PreLnkBaseId as attributes. Files under a
 * return's repository folder first pass through FunPubReGenerateStagingXmlWithoutGroups, which
 * lifts Row elements out of nested Group elements into a flat list under the Document root and
 * stamps each row with its groups' first attributes. The select methods then filter those rows by
 * PreLnkBaseId and, in one overload, by reporting date. Every IEnumerable result is a deferred
 * LINQ query over an in-memory XDocument, so it runs again each time it is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Xml.Linq;
using System.IO;
using System.Data;

namespace WebiDEAL.Models
{
    public class ClsStaging
    {
        /// <summary>
        /// Base folder for per-return staging files, joined from two app settings; a missing key
        /// reads as null and concatenates as an empty string, so the path itself is never null.
        /// </summary>
        private readonly String PriConstStrDataRepoPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"];
        private readonly string PriConstStrReturnPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml";

        String PriStrCode;
        String PriStrCodeDescription;
        String PriStrRptDate;
        String PriStrPreLnkBaseId;
        String PriStrValue;

        public String PropPubStrCode
        {
            get { return PriStrCode; }
            set { PriStrCode = value; }
        }
        public String PropPubStrCodeDescription
        {
            get { return PriStrCodeDescription; }
            set { PriStrCodeDescription = value; }
        }
        public String PropPubStrRptDate
        {
            get { return PriStrRptDate; }
            set { PriStrRptDate = value; }
        }
        public String PropPubStrPreLnkBaseId
        {
            get { return PriStrPreLnkBaseId; }
            set { PriStrPreLnkBaseId = value; }
        }
        public String PropPubStrValue
        {
            get { return PriStrValue; }
            set { PriStrValue = value; }
        }
        public IEnumerable<ClsStaging> FunPubSelectAllByStagingXMLPath(string ParamStrStagingPath)
        {
            // A missing file throws here rather than returning null, unlike the methods that load
            // Staging.xml through FunPubReGenerateStagingXmlWithoutGroups.
            if (File.Exists(ParamStrStagingPath))
            {
                ///Validate the Input
                FileInfo fileInfo = new FileInfo(ParamStrStagingPath);
                // The extension is compared upper-cased, so .xml, .Xml and .XML all pass; any
                // other extension throws before the file is loaded.
                if (fileInfo.Extension.ToUpper() != ".XML")
                {
                    throw new Exception("Inproper Input File Format. Only xml File Format Allowed!");
                }
                XDocument XDocPreLnkBases = XDocument.Load(ParamStrStagingPath);
                // Only direct children of the root named Row are checked, and at least one must
                // exist.
                IEnumerable<XElement> XDocBaseElements = XDocPreLnkBases.Root.Elements("Row");
                if (XDocBaseElements.Count() == 0)
                {
                    throw new Exception("Invalid Input XML Format. Row Elements not present in Input XML!");
                }
                // Every direct Row must carry all five attributes; the first one missing, in the
                // order checked below, decides which message is thrown.
                foreach (XElement XeleBase in XDocBaseElements)
                {
                    if (XeleBase.Attributes().Count(a => a.Name == "Code") == 0)
                    {
                        throw new Exception("Invalid Input XML Format. 'Code' Attribute Not present!");
                    }
                    if (XeleBase.Attributes().Count(a => a.Name == "CodeDescription") == 0)
                    {
                        throw new Exception("Invalid Input XML Format. 'CodeDescription' Attribute Not present!");
                    }
                    if (XeleBase.Attributes().Count(a => a.Name == "ReportingDate") == 0)
                    {
                        throw new Exception("Invalid Input XML Format. 'ReportingDate' Attribute Not present!");
                    }
                    if (XeleBase.Attributes().Count(a => a.Name == "Value") == 0)
                    {
                        throw new Exception("Invalid Input XML Format. 'Value' Attribute Not present!");
                    }
                    if (XeleBase.Attributes().Count(a => a.Name == "PreLnkBaseId") == 0)
                    {
                        throw new Exception("Invalid Input XML Format. 'PreLnkBaseId' Attribute Not present!");
                    }
                }
                ///Read from Input File
                IEnumerable<ClsStaging> classStaging = from a in XDocPreLnkBases.Descendants("Row")
                                                       select new ClsStaging()
                                                       {
                                                           // Four attributes fall back to an empty string when
                                                           // absent, but PreLnkBaseId is read directly, so a
                                                           // Row lacking it throws NullReferenceException when
                                                           // the result is enumerated.
                                                           PropPubStrCode = a.Attribute("Code") != null ? a.Attribute("Code").Value : string.Empty,
                                                           PropPubStrCodeDescription = a.Attribute("CodeDescription") != null ? a.Attribute("CodeDescription").Value : string.Empty,
                                                           PropPubStrRptDate = a.Attribute("ReportingDate") != null ? a.Attribute("ReportingDate").Value : string.Empty,
                                                           PropPubStrValue = a.Attribute("Value") != null ? a.Attribute("Value").Value : string.Empty,
                                                           PropPubStrPreLnkBaseId = a.Attribute("PreLnkBaseId").Value,
                                                       };

                // The query reads Row elements at any depth via Descendants, and builds new
                // ClsStaging objects from the loaded document on each enumeration.
                return classStaging;
            }
            else
            {
                throw new Exception("Input File Path does not exist!");
            }
        }
        public IEnumerable<ClsStaging> FunPubSelectByPreLnkBaseId(int ParamIntReturnId, int ParamStrPreLnkBaseId)
        {
            // For return 12 this loads the base folder plus /12/Staging.xml, flattened of groups;
            // a missing file yields null instead of an exception.
            XDocument XDocPreLnkBases = FunPubReGenerateStagingXmlWithoutGroups(PriConstStrDataRepoPath + "/" + ParamIntReturnId + "/" + "Staging.xml");
            if (XDocPreLnkBases != null)
            {
                // Matching is by string against the id's decimal text, so id 7 matches "7" but not
                // "07"; PreLnkBaseId is not copied into the results, and a Row without it throws
                // NullReferenceException during enumeration.
                IEnumerable<ClsStaging> classStaging = from a in XDocPreLnkBases.Descendants("Row")
                                                       where a.Attribute("PreLnkBaseId").Value == ParamStrPreLnkBaseId.ToString()
                                                       select new ClsStaging()
                                                       {
                                                           PropPubStrCode = a.Attribute("Code") != null ? a.Attribute("Code").Value : string.Empty,
                                                           PropPubStrCodeDescription = a.Attribute("CodeDescription") != null ? a.Attribute("CodeDescription").Value : string.Empty,
                                                           PropPubStrRptDate = a.Attribute("ReportingDate") != null ? a.Attribute("ReportingDate").Value : string.Empty,
                                                           PropPubStrValue = a.Attribute("Value") != null ? a.Attribute("Value").Value : string.Empty,
                                                       };

                return classStaging;
            }
            else
                return null;
        }
        /// <summary>
        /// Builds a table whose columns come from all matching rows' attributes. It returns
        /// an empty table with no columns when the file or the matching rows are absent.
        /// </summary>
        public DataTable FunPubSelectStagClmnByPreLnkBaseId(int ParamIntReturnId, int ParamStrPreLnkBaseId)
        {
            DataTable dtStagCol = new DataTable();
            XDocument XDocPreLnkBases = FunPubReGenerateStagingXmlWithoutGroups(PriConstStrDataRepoPath + "/" + ParamIntReturnId + "/" + "Staging.xml");
            if (XDocPreLnkBases != null)
            {
                // The filter is deferred, so Count() and both loops below each re-run it over the
                // document.
                IEnumerable<XElement> StagRowList = XDocPreLnkBases.Descendants("Row").Where(b => b.Attribute("PreLnkBaseId").Value == ParamStrPreLnkBaseId.ToString());

                if (StagRowList.Count() > 0)
                {
                    // Columns are the attribute names of all matching rows, in order of first
                    // appearance.
                    foreach (var attribute in StagRowList.SelectMany(r => r.Attributes()))
                    {
                        // Columns added by name alone take the default string type, so every cell
                        // holds the attribute's text.
                        if (!dtStagCol.Columns.Contains(attribute.Name.LocalName))
                            dtStagCol.Columns.Add(attribute.Name.LocalName);
                    }
                    foreach (var staginRow in StagRowList)
                    {
                        // A row fills only the columns of its own attributes and the others stay
                        // DBNull: rows {Code, Value} and {Code, Extra} give columns Code, Value,
                        // Extra, with Extra empty in the first row.
                        DataRow dr = dtStagCol.NewRow();
                        foreach (var attribs in staginRow.Attributes())
                        {
                            dr[attribs.Name.LocalName] = staginRow.Attribute(attribs.Name.LocalName).Value;
                        }
                        dtStagCol.Rows.Add(dr);
                    }
                }
            }
            return dtStagCol;
        }
        /// <summary>
        /// Builds the same table shape as the overload above, but over a document the caller
        /// already loaded and narrowed by reporting date; a null document throws, so a result of
        /// FunPubReGenerateStagingXmlWithoutGroups must be checked first.
        /// </summary>
        public DataTable FunPubSelectStagClmnByPreLnkBaseId(XDocument XDocPreLnkBases, int ParamStrPreLnkBaseId, DateTime ParamRptDate)
        {
            DataTable dtStagCol = new DataTable();

            // A row matches when its PreLnkBaseId equals the id and its ReportingDate is absent,
            // empty, or equal ignoring case to the date formatted dd-MMM-yyyy, that is a two-digit
            // day, the month abbreviation of the current culture and a four-digit year; dates
            // written in any other layout never match.
            IEnumerable<XElement> StagRowList = XDocPreLnkBases.Descendants("Row").Where(b => b.Attribute("PreLnkBaseId").Value == ParamStrPreLnkBaseId.ToString() && (b.Attribute("ReportingDate") == null || (b.Attribute("ReportingDate").Value == string.Empty || b.Attribute("ReportingDate").Value.ToUpper() == ParamRptDate.ToString("dd-MMM-yyyy").ToUpper())));

            if (StagRowList != null && StagRowList.Count() > 0)
            {
                foreach (var attribute in StagRowList.SelectMany(r => r.Attributes()))
                {
                    if (!dtStagCol.Columns.Contains(attribute.Name.LocalName))
                        dtStagCol.Columns.Add(attribute.Name.LocalName);
                }
                // As above, cells for attributes a row lacks stay DBNull.
                foreach (var staginRow in StagRowList)
                {
                    DataRow dr = dtStagCol.NewRow();
                    foreach (var attribs in staginRow.Attributes())
                    {
                        dr[attribs.Name.LocalName] = staginRow.Attribute(attribs.Name.LocalName).Value;
                    }
                    dtStagCol.Rows.Add(dr);
                }
            }
            return dtStagCol;
        }
        public IEnumerable<ClsStaging> FunPubSelectAllMetadata(XDocument XDocPreLnkBases)
        {
            IEnumerable<XElement> XDocBaseElements = XDocPreLnkBases.Root.Elements("Row");

            // Projects every Row at any depth with no filter or validation; enumeration throws
            // NullReferenceException if a Row lacks PreLnkBaseId.
            return from a in XDocPreLnkBases.Descendants("Row")
                   select new ClsStaging()
                   {
                       PropPubStrCode = a.Attribute("Code") != null ? a.Attribute("Code").Value : string.Empty,
                       PropPubStrCodeDescription = a.Attribute("CodeDescription") != null ? a.Attribute("CodeDescription").Value : string.Empty,
                       PropPubStrRptDate = a.Attribute("ReportingDate") != null ? a.Attribute("ReportingDate").Value : string.Empty,
                       PropPubStrValue = a.Attribute("Value") != null ? a.Attribute("Value").Value : string.Empty,
                       PropPubStrPreLnkBaseId = a.Attribute("PreLnkBaseId").Value
                   };
        }
        public XDocument FunPubReGenerateStagingXmlWithoutGroups(string stagingXMLWithGroupsFilePath)
        {
            if (File.Exists(stagingXMLWithGroupsFilePath))
            {
                ///Read from staging file
                XDocument XDocPreLnkBases = XDocument.Load(stagingXMLWithGroupsFilePath);
                // Requires a root named Document; any other root makes Element("Document") null
                // and throws NullReferenceException.
                List<XElement> LstRows = (from a in (XDocPreLnkBases.Element("Document").Elements("Row"))
                                          select a).ToList();
                // Only Row and Group elements directly under Document are collected; other
                // children are not kept when the document is rebuilt below.
                List<XElement> LstGroups = (from a in (XDocPreLnkBases.Element("Document").Elements("Group"))
                                            select a).ToList();

                #region FunRemoveGroupsRecursively
                // Flattening appends every grouped row to LstRows and empties LstGroups in place.
                if (LstGroups.Count > 0)
                    FunRemoveGroupsRecursively(ref LstGroups, ref LstRows);

                // With no rows anywhere, the document is returned unchanged, groups included.
                if (LstGroups.Count == 0 && LstRows.Count > 0)
                {
                    // RemoveAll also drops Document's own attributes and every non-Row child. Rows
                    // still attached to removed Group elements are added as copies, since LINQ to
                    // XML clones content that already has a parent. The result lists direct rows
                    // first, then each group's rows in document order.
                    XDocPreLnkBases.Element("Document").RemoveAll();
                    foreach (var item in LstRows)
                    {
                        XDocPreLnkBases.Element("Document").Add(item);
                    }
                }
                #endregion
                return XDocPreLnkBases;
            }
            else
                return null;
        }
        /// <summary>
        /// Flattens groups depth first, so that every row in a group gets a copy of that group's
        /// first attribute. Example: Group A="1" holding Row r1 and Group B="2" holding Row r2
        /// leaves r1 with A="1" and r2 with B="2" then A="1".
        /// </summary>
        private void FunRemoveGroupsRecursively(ref List<XElement> LstGroups, ref List<XElement> LstRows)
        {
            // i++ and i-- cancel, so i stays 0: each pass handles LstGroups[0] and then removes
            // it, ending when the list is empty.
            for (int i = 0; i < LstGroups.Count; i++, i--)
            {
                List<XElement> lstinterGroup = (from a in (LstGroups[i].Elements("Group")) select a).ToList();
                List<XElement> lstinterRow = (from a in (LstGroups[i].Elements("Row")) select a).ToList();
                if (lstinterGroup.Count > 0)
                {
                    FunRemoveGroupsRecursively(ref lstinterGroup, ref lstinterRow);
                }
                // First() throws InvalidOperationException for a group without attributes. Adding
                // an attribute the group already owns attaches a copy, and Add throws if the row
                // already has an attribute of that name.
                XAttribute tmpAttrb = LstGroups[i].Attributes().First();
                foreach (var row in lstinterRow)
                {
                    row.Add(tmpAttrb);
                }

                // The recursive call has already appended nested rows to lstinterRow, so they also
                // get this group's attribute and move up with the direct rows.
                LstRows.AddRange(lstinterRow);
                LstGroups.RemoveAt(i);
            }
        }

    }
}
