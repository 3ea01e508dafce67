/*
 * Keeps per-return XML files that map cells to codes and hold unit, multiplier and from/to period
 * settings for each PreLnkBase group. Every file-touching method first loads PreLnkBases.xml from
 * the return's folder and picks the first PreLnkBase whose RoleURI matches. That element's Id
 * names the Mapping_{Id}.xml file, whose Document root holds Row elements keyed by their Cell
 * attribute. Group-level settings live in a Properties child of the PreLnkBase, and saving them
 * copies the values into rows of Mapping_ and ClmnMapping_ files. Each call loads its files and
 * saves them back before returning, so no XML document is held between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Xml.Linq;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web.Mvc;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Carries list and paging data for views alongside the file operations; the operations use
    /// only the two path fields and their arguments, never the view properties.
    /// </summary>
    public class ClsMapping : ClsMasterModel
    {

        /// <summary>
        /// Folder that holds one subfolder per return; the return id is appended directly, so the
        /// combined setting must end with a separator, and a missing app setting concatenates as an
        /// empty string.
        /// </summary>
        private readonly string PriConstStrDataRepoPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"];

        /// <summary>
        /// Points at a single Returns.xml directly in the XML database folder rather than inside a
        /// per-return subfolder.
        /// </summary>
        private readonly string PriConstStrReturnPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"Returns.xml";

        #region Public Properties

        /// <summary>
        /// Property for Pagination Start
        /// </summary>
        private int _start = 0;

        /// <summary>
        /// Property to set Start
        /// </summary>
        public int Start
        {
            // Plain backing-field accessor with no validation; the field initializer gives 0 when
            // Start is never set.
            get
            {
                return _start;
            }
            set
            {
                _start = value;
            }
        }

        /// <summary>
        /// Property for Pagination End
        /// </summary>
        private int _end = 1000;
        /// <summary>
        /// Property to set end
        /// </summary>
        public int End
        {
            // No check against Start; the field initializer gives 1000 when End is never set.
            get
            {
                return _end;
            }
            set
            {
                _end = value;
            }
        }

        /// <summary>
        /// Property to set Return Identifier
        /// </summary>
        public int PropPubIntReturnId { get; set; }

        /// <summary>
        /// Property to set Returns List
        /// </summary>
        public IEnumerable<ClsReturn> PropPubLstReturns { get; set; }

        /// <summary>
        /// Property to set record set count
        /// </summary>
        public int Total { get; set; }

        /// <summary>
        /// Proeprty to set role URI
        /// </summary>
        public string PropPubStrPreLnkBaseRoleURI { get; set; }

        /// <summary>
        /// Property to set PreLnkBases List
        /// </summary>
        public IEnumerable<ClsPreLnkBase> PropPubLstPreLnkBases { get; set; }

        /// <summary>
        /// Property to bind elements staing list
        /// </summary>
        public IEnumerable<ClsStaging> PropPubLstStaging { get; set; }

        /// <summary>
        /// Property to get columns from Staging Table
        /// </summary>
        public DataTable PropPubDtClmnStag { get; set; }

        /// <summary>
        /// Property to get Content of DTS file
        /// </summary>
        public string PropPubStrContent { get; set; }

        /// <summary>
        /// Property to get view Content
        /// </summary>
        public Tbl PropPubTblContView { get; set; }

        /// <summary>
        /// Property to set Tags
        /// </summary>
        public IEnumerable<string> PropPubCustEles { get; set; }

        /// <summary>
        /// Property to Ele Count in PreLnkBase
        /// </summary>
        public int PropPubPriEleCnt { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Deletes the whole Mapping_ file for the group, dropping codes and row properties alike;
        /// a ClmnMapping_ file for the same Id is left alone, and a missing mapping file makes the
        /// call a no-op.
        /// </summary>
        public void FunPubRemoveAllMappingByPreLnkBaseId(int ParamIntReturnId, string ParamStrRoleURI)
        {

            XDocument xmlMapping = XDocument.Load(PriConstStrDataRepoPath + ParamIntReturnId + @"//PreLnkBases.xml");
            // Descendants searches at any depth and First throws InvalidOperationException when no
            // PreLnkBase has this RoleURI; every PreLnkBase checked before the match needs a
            // RoleURI attribute, because its Value is read directly.
            XElement PreLnkBase = xmlMapping.Root.Descendants("PreLnkBase").First(a => a.Attribute("RoleURI").Value == ParamStrRoleURI);
            ClsPreLnkBase objPreLnkBase = new ClsPreLnkBase().FunPubSelect(ParamIntReturnId, ParamStrRoleURI);

            // The guard keeps a group with no mapping yet from reaching File.Delete.
            if (File.Exists(PriConstStrDataRepoPath + ParamIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml"))
            {
                File.Delete(PriConstStrDataRepoPath + ParamIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
            }

        }

        /// <summary>
        /// Unlike the delete-all method, this keeps every Row and its unit and period attributes
        /// and only blanks the assigned codes.
        /// </summary>
        public void FunPubRemoveMappingByPreLnkBaseId(int ParamIntReturnId, string ParamStrRoleURI)
        {

            XDocument xmlMapping = XDocument.Load(PriConstStrDataRepoPath + ParamIntReturnId + @"//PreLnkBases.xml");
            XElement PreLnkBase = xmlMapping.Root.Descendants("PreLnkBase").First(a => a.Attribute("RoleURI").Value == ParamStrRoleURI);
            ClsPreLnkBase objPreLnkBase = new ClsPreLnkBase().FunPubSelect(ParamIntReturnId, ParamStrRoleURI);

            XDocument xmlMappingDet = null;

            if (File.Exists(PriConstStrDataRepoPath + ParamIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml"))
            {
                xmlMappingDet = XDocument.Load(PriConstStrDataRepoPath + ParamIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
            }

            // With no mapping file there is nothing to blank, so the method returns without
            // creating one.
            if (xmlMappingDet == null)
            {
                return;
            }

            foreach (XElement Row in xmlMappingDet.Root.Elements("Row"))
            {
                // Code is blanked on every row; FNCode is blanked only where it already exists, so
                // rows that never had one do not gain it.
                Row.SetAttributeValue("Code", string.Empty);
                if (Row.Attribute("FNCode") != null)
                {
                    Row.SetAttributeValue("FNCode", string.Empty);
                }
            }
            // Writes back to the same Mapping_ path it was loaded from.
            xmlMappingDet.Save(PriConstStrDataRepoPath + ParamIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
        }

        /// <summary>
        /// Sets the FNCode of an existing row for the given cell; it never creates a row, so a cell
        /// must first be added by FunPubSaveMapping or FunPubSaveProperties.
        /// </summary>
        public void FunPubSaveFNMapping(ClsMappingEle objMappingEle)
        {

            XDocument xmlMapping = XDocument.Load(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + @"//PreLnkBases.xml");
            XElement PreLnkBase = xmlMapping.Root.Descendants("PreLnkBase").First(a => a.Attribute("RoleURI").Value == objMappingEle.PropPubStrRoleURI);

            XDocument xmlMappingDet;

            if (File.Exists(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml"))
            {
                xmlMappingDet = XDocument.Load(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
            }
            else
            {
                // A fresh document with an empty Document root stands in for a group that has no
                // mapping file yet.
                xmlMappingDet = new XDocument();
                xmlMappingDet.Add(new XElement("Document"));
            }

            // Cell comparison is an exact, case-sensitive string match; the query is lazy, so
            // Count and each First re-scan the rows.
            var mapping = xmlMappingDet.Root.Elements("Row").Where(a => a.Attribute("Cell").Value == objMappingEle.PropPubStrCell);

            // When no row matches, nothing changes, yet the save below still runs; for a group
            // with no file this writes a new file holding only an empty Document root.
            if (mapping.Count() > 0)
            {
                // Both branches end with FNCode holding the new value, since SetAttributeValue
                // also adds a missing attribute.
                if (mapping.First().Attribute("FNCode") != null)
                {
                    mapping.First().SetAttributeValue("FNCode", objMappingEle.PropPubStrFNCode);
                }
                else
                {
                    mapping.First().Add(new XAttribute("FNCode", objMappingEle.PropPubStrFNCode));
                }
            }

            xmlMappingDet.Save(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
        }

        /// <summary>
        /// Assigns a code to a cell, creating the row with default properties when the cell has
        /// none yet.
        /// </summary>
        public void FunPubSaveMapping(ClsMappingEle objMappingEle)
        {
            #region Load Files

            XDocument xmlMapping = XDocument.Load(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + @"//PreLnkBases.xml");
            XElement PreLnkBase = xmlMapping.Root.Descendants("PreLnkBase").First(a => a.Attribute("RoleURI").Value == objMappingEle.PropPubStrRoleURI);

            XDocument xmlMappingDet;

            if (File.Exists(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml"))
            {
                xmlMappingDet = XDocument.Load(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
            }
            else
            {
                xmlMappingDet = new XDocument();
                xmlMappingDet.Add(new XElement("Document"));
            }

            var mapping = xmlMappingDet.Root.Elements("Row").Where(a => a.Attribute("Cell").Value == objMappingEle.PropPubStrCell);

            #endregion

            #region Mapping Properties Insertion

            // For an existing row only Code changes, so properties set earlier through
            // FunPubSaveProperties or propagated from the group survive.
            if (mapping.Count() > 0)
            {
                mapping.First().SetAttributeValue("Code", objMappingEle.PropPubStrCode);
            }
            else
            {
                // New rows get FS and TS fixed to "p" and empty FNCode and Formula; null strings
                // become empty because XAttribute rejects null, while ints and bools are written
                // through XmlConvert, so a bool becomes "true" or "false".
                XElement elemMapping = new XElement("Row",
                                                    new XAttribute("Cell", objMappingEle.PropPubStrCell),
                                                    new XAttribute("Code", objMappingEle.PropPubStrCode),
                                                    new XAttribute("FNCode", string.Empty),
                                                    new XAttribute("PriEle", objMappingEle.PropPubPriEle != null ? objMappingEle.PropPubPriEle : string.Empty),
                                                    new XAttribute("DimDom", objMappingEle.PropPubStrDimDoms != null ? objMappingEle.PropPubStrDimDoms : string.Empty),
                                                    new XAttribute("Dim", objMappingEle.PropPubStrDim != null ? objMappingEle.PropPubStrDim : string.Empty),
                                                    new XAttribute("UnitId", objMappingEle.PropPubStrUnitId != null ? objMappingEle.PropPubStrUnitId : string.Empty),
                                                    new XAttribute("Multiplier", objMappingEle.PropPubIntMultiplier),
                                                    new XAttribute("FS", "p"),
                                                    new XAttribute("FY", objMappingEle.PropPubIntFY),
                                                    new XAttribute("FM", objMappingEle.PropPubIntFM),
                                                    new XAttribute("FD", objMappingEle.PropPubIntFD),
                                                    new XAttribute("FT", objMappingEle.PropPubIntFT),
                                                    new XAttribute("TS", "p"),
                                                    new XAttribute("TY", objMappingEle.PropPubIntTY),
                                                    new XAttribute("TM", objMappingEle.PropPubIntTM),
                                                    new XAttribute("TD", objMappingEle.PropPubIntTD),
                                                    new XAttribute("TT", objMappingEle.PropPubIntTT),
                                                    new XAttribute("IsDefaultProp", objMappingEle.PropPubIsByDefaultProp),
                                                    new XAttribute("PeriodType", objMappingEle.PropPubStrPeriodType != null ? objMappingEle.PropPubStrPeriodType : string.Empty),
                                                    new XAttribute("DataType", objMappingEle.PropPubStrDataType != null ? objMappingEle.PropPubStrDataType : string.Empty),
                                                    new XAttribute("Formula", string.Empty),
                                                    new XAttribute("IsCust", objMappingEle.PropPubIsCustom)
                                                    );
                // Appended as the last child, so rows stay in the order cells were first mapped.
                xmlMappingDet.Root.Add(elemMapping);
            }

            #endregion

            xmlMappingDet.Save(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
        }

        /// <summary>
        /// Saves per-cell unit, multiplier, period and formula settings, creating a row with empty
        /// codes if the cell is not mapped yet.
        /// </summary>
        public void FunPubSaveProperties(ClsMappingEle objMappingEle)
        {
            XDocument xmlMapping = XDocument.Load(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + @"//PreLnkBases.xml");
            XElement PreLnkBase = xmlMapping.Root.Descendants("PreLnkBase").First(a => a.Attribute("RoleURI").Value == objMappingEle.PropPubStrRoleURI);

            XDocument xmlMappingDet;

            if (File.Exists(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml"))
            {
                xmlMappingDet = XDocument.Load(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
            }
            else
            {
                xmlMappingDet = new XDocument();
                xmlMappingDet.Add(new XElement("Document"));
            }

            var mapping = xmlMappingDet.Root.Elements("Row").Where(a => a.Attribute("Cell").Value == objMappingEle.PropPubStrCell);

            #region Mapping Properties Insertion

            if (mapping.Count() > 0)
            {
                // Only unit, multiplier, period, IsDefaultProp and formula values are replaced;
                // Code, FNCode, PriEle, DimDom, Dim, PeriodType, DataType and IsCust keep their
                // stored values, and ClmnUnitId is added if the row lacks it.
                mapping.First().SetAttributeValue("UnitId", objMappingEle.PropPubStrUnitId != null ? objMappingEle.PropPubStrUnitId : string.Empty);
                mapping.First().SetAttributeValue("ClmnUnitId", objMappingEle.PropPubStrClmnUnitId != null ? objMappingEle.PropPubStrClmnUnitId : string.Empty);
                mapping.First().SetAttributeValue("Multiplier", objMappingEle.PropPubIntMultiplier);
                // FS and TS come from the input here, whereas FunPubSaveMapping always writes "p"
                // for new rows.
                mapping.First().SetAttributeValue("FS", objMappingEle.PropPubChrFS);
                mapping.First().SetAttributeValue("FY", objMappingEle.PropPubIntFY);
                mapping.First().SetAttributeValue("FM", objMappingEle.PropPubIntFM);
                mapping.First().SetAttributeValue("FD", objMappingEle.PropPubIntFD);
                mapping.First().SetAttributeValue("FT", objMappingEle.PropPubIntFT);
                mapping.First().SetAttributeValue("TS", objMappingEle.PropPubChrTS);
                mapping.First().SetAttributeValue("TY", objMappingEle.PropPubIntTY);
                mapping.First().SetAttributeValue("TM", objMappingEle.PropPubIntTM);
                mapping.First().SetAttributeValue("TD", objMappingEle.PropPubIntTD);
                mapping.First().SetAttributeValue("TT", objMappingEle.PropPubIntTT);
                // This flag decides whether later group-level saves overwrite the row:
                // updateMappingFiles touches rows holding "true" even when the group save itself
                // is not a default save.
                mapping.First().SetAttributeValue("IsDefaultProp", objMappingEle.PropPubIsByDefaultProp);
                mapping.First().SetAttributeValue("Formula", objMappingEle.PropPubStrFormula != null ? objMappingEle.PropPubStrFormula : string.Empty);
            }
            else
            {
                // PriEle, PeriodType and DataType are used without a null fallback, so they must
                // be set whenever the cell has no row yet, or XAttribute throws
                // ArgumentNullException.
                XElement elemMapping = new XElement("Row",
                                                    new XAttribute("Cell", objMappingEle.PropPubStrCell),
                                                    new XAttribute("Code", ""),
                                                    new XAttribute("FNCode", ""),
                                                    new XAttribute("PriEle", objMappingEle.PropPubPriEle),
                                                    new XAttribute("DimDom", objMappingEle.PropPubStrDimDoms != null ? objMappingEle.PropPubStrDimDoms : string.Empty),
                                                    new XAttribute("Dim", objMappingEle.PropPubStrDim != null ? objMappingEle.PropPubStrDim : string.Empty),
                                                    new XAttribute("UnitId", objMappingEle.PropPubStrUnitId != null ? objMappingEle.PropPubStrUnitId : string.Empty),
                                                    new XAttribute("ClmnUnitId", objMappingEle.PropPubStrClmnUnitId != null ? objMappingEle.PropPubStrClmnUnitId : string.Empty),
                                                    new XAttribute("Multiplier", objMappingEle.PropPubIntMultiplier),
                                                    new XAttribute("FS", objMappingEle.PropPubChrFS),
                                                    new XAttribute("FY", objMappingEle.PropPubIntFY),
                                                    new XAttribute("FM", objMappingEle.PropPubIntFM),
                                                    new XAttribute("FD", objMappingEle.PropPubIntFD),
                                                    new XAttribute("FT", objMappingEle.PropPubIntFT),
                                                    new XAttribute("TS", objMappingEle.PropPubChrTS),
                                                    new XAttribute("TY", objMappingEle.PropPubIntTY),
                                                    new XAttribute("TM", objMappingEle.PropPubIntTM),
                                                    new XAttribute("TD", objMappingEle.PropPubIntTD),
                                                    new XAttribute("TT", objMappingEle.PropPubIntTT),
                                                    new XAttribute("IsDefaultProp", objMappingEle.PropPubIsByDefaultProp),
                                                    new XAttribute("PeriodType", objMappingEle.PropPubStrPeriodType),
                                                    new XAttribute("DataType", objMappingEle.PropPubStrDataType),
                                                    new XAttribute("Formula", objMappingEle.PropPubStrFormula != null ? objMappingEle.PropPubStrFormula : string.Empty),
                                                    new XAttribute("IsCust", objMappingEle.PropPubIsCustom)
                                                    );
                xmlMappingDet.Root.Add(elemMapping);
            }

            #endregion

            // The file is written even when only an existing row changed, so the row edits above
            // persist.
            xmlMappingDet.Save(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
        }

        /// <summary>
        /// Clears the code assignment of one cell but keeps its row and properties; a missing
        /// mapping file makes the call a no-op.
        /// </summary>
        public void FunPubDeleteMapping(ClsMappingEle objMappingEle)
        {
            #region Load Files

            XDocument xmlMapping = XDocument.Load(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + @"//PreLnkBases.xml");
            XElement PreLnkBase = xmlMapping.Root.Descendants("PreLnkBase").First(a => a.Attribute("RoleURI").Value == objMappingEle.PropPubStrRoleURI);

            #endregion

            if (File.Exists(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml"))
            {
                XDocument xmlMappingDet = XDocument.Load(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
                // First throws InvalidOperationException when the file exists but has no row for
                // the cell.
                xmlMappingDet.Root.Elements("Row").First(a => a.Attribute("Cell").Value == objMappingEle.PropPubStrCell).SetAttributeValue("Code", string.Empty);
                // Each First re-scans for the same row; FNCode is blanked only if present,
                // mirroring FunPubRemoveMappingByPreLnkBaseId.
                if (xmlMappingDet.Root.Elements("Row").First(a => a.Attribute("Cell").Value == objMappingEle.PropPubStrCell).Attribute("FNCode") != null)
                {
                    xmlMappingDet.Root.Elements("Row").First(a => a.Attribute("Cell").Value == objMappingEle.PropPubStrCell).SetAttributeValue("FNCode", string.Empty);
                }
                xmlMappingDet.Save(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
            }

        }

        /// <summary>
        /// Clears only the FNCode of one cell, leaving Code and all properties in place.
        /// </summary>
        public void FunPubDeleteFNMapping(ClsMappingEle objMappingEle)
        {
            #region Load Files

            XDocument xmlMapping = XDocument.Load(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + @"//PreLnkBases.xml");
            XElement PreLnkBase = xmlMapping.Root.Descendants("PreLnkBase").First(a => a.Attribute("RoleURI").Value == objMappingEle.PropPubStrRoleURI);

            #endregion

            if (File.Exists(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml"))
            {
                XDocument xmlMappingDet = XDocument.Load(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
                // SetAttributeValue with an empty string adds FNCode when the row lacked it, so
                // afterwards the row always carries an empty FNCode.
                xmlMappingDet.Root.Elements("Row").First(a => a.Attribute("Cell").Value == objMappingEle.PropPubStrCell).SetAttributeValue("FNCode", string.Empty);
                xmlMappingDet.Save(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
            }

        }

        /// <summary>
        /// Removes the cell's row outright, so a later FunPubSaveMapping rebuilds it with default
        /// properties rather than restoring the old ones.
        /// </summary>
        public void FunPubClearMapping(ClsMappingEle objMappingEle)
        {

            #region Load Files

            XDocument xmlMapping = XDocument.Load(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + @"//PreLnkBases.xml");
            XElement PreLnkBase = xmlMapping.Root.Descendants("PreLnkBase").First(a => a.Attribute("RoleURI").Value == objMappingEle.PropPubStrRoleURI);

            #endregion

            if (File.Exists(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml"))
            {
                XDocument xmlMappingDet = XDocument.Load(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
                // Throws InvalidOperationException when no row has this cell; the file is then not
                // saved.
                xmlMappingDet.Root.Elements("Row").First(a => a.Attribute("Cell").Value == objMappingEle.PropPubStrCell).Remove();
                xmlMappingDet.Save(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
            }
        }

        /// <summary>
        /// Copies the group's stored Properties into the passed object so a view can show them; FS,
        /// TS and IsDefaultProp are not read here.
        /// </summary>
        public void FunPubFetchPreLinkBasePropeties(ClsMappingEle objProperties)
        {
            // Builds the path with single slashes between parts, unlike the other methods, and
            // still looks up the group by RoleURI with First.
            XDocument xmlPreLinkBases = XDocument.Load(PriConstStrDataRepoPath + "/" + objProperties.PropPubIntReturnId + "/PreLnkBases.xml");
            XElement PreLnkBase = (xmlPreLinkBases.Descendants("PreLnkBase").Where(b => b.Attribute("RoleURI").Value == objProperties.PropPubStrRoleURI).Select(a => a)).First();
            XElement Properties = PreLnkBase.Element("Properties");

            // A group without Properties leaves every field of the passed object as the caller set
            // it.
            if (Properties != null)
            {
                objProperties.PropPubStrUnitId = Properties.Attribute("UnitId").Value;
                // Multiplier is copied as its raw attribute text, with no parsing.
                objProperties.PropPubIntMultiplier = Properties.Attribute("Multiplier").Value;
                // int.Parse throws FormatException on non-numeric text, and a missing attribute
                // throws before parsing because Value is read on null.
                objProperties.PropPubIntFY = int.Parse(Properties.Attribute("FY").Value);
                objProperties.PropPubIntFM = int.Parse(Properties.Attribute("FM").Value);
                objProperties.PropPubIntFD = int.Parse(Properties.Attribute("FD").Value);
                objProperties.PropPubIntFT = int.Parse(Properties.Attribute("FT").Value);
                objProperties.PropPubIntTY = int.Parse(Properties.Attribute("TY").Value);
                objProperties.PropPubIntTM = int.Parse(Properties.Attribute("TM").Value);
                objProperties.PropPubIntTD = int.Parse(Properties.Attribute("TD").Value);
                objProperties.PropPubIntTT = int.Parse(Properties.Attribute("TT").Value);
            }
        }

        /// <summary>
        /// Stores group-level properties on the PreLnkBase, then pushes them into the group's
        /// Mapping_ and ClmnMapping_ files.
        /// </summary>
        public void FunPubSavePreLinkBasePropeties(ClsMappingEle objSaveProperties)
        {
            XDocument xmlPreLinkBases = XDocument.Load(PriConstStrDataRepoPath + objSaveProperties.PropPubIntReturnId + @"//PreLnkBases.xml");
            XElement PreLnkBase = (xmlPreLinkBases.Descendants("PreLnkBase").Where(a => a.Attribute("RoleURI").Value == objSaveProperties.PropPubStrRoleURI).Select(b => b)).First();

            XElement Properties = PreLnkBase.Element("Properties");

            // Existing Properties are updated in place; otherwise a new element with the same ten
            // attributes is built.
            if (Properties != null)
            {
                Properties.SetAttributeValue("UnitId", objSaveProperties.PropPubStrUnitId != null ? objSaveProperties.PropPubStrUnitId : string.Empty);
                Properties.SetAttributeValue("Multiplier", objSaveProperties.PropPubIntMultiplier);
                Properties.SetAttributeValue("FY", objSaveProperties.PropPubIntFY);
                Properties.SetAttributeValue("FM", objSaveProperties.PropPubIntFM);
                Properties.SetAttributeValue("FD", objSaveProperties.PropPubIntFD);
                Properties.SetAttributeValue("FT", objSaveProperties.PropPubIntFT);
                Properties.SetAttributeValue("TY", objSaveProperties.PropPubIntTY);
                Properties.SetAttributeValue("TM", objSaveProperties.PropPubIntTM);
                Properties.SetAttributeValue("TD", objSaveProperties.PropPubIntTD);
                Properties.SetAttributeValue("TT", objSaveProperties.PropPubIntTT);
            }
            else
            {
                Properties = new XElement("Properties",
                                                    new XAttribute("UnitId", objSaveProperties.PropPubStrUnitId != null ? objSaveProperties.PropPubStrUnitId : string.Empty),
                                                    new XAttribute("Multiplier", objSaveProperties.PropPubIntMultiplier),
                                                    new XAttribute("FY", objSaveProperties.PropPubIntFY),
                                                    new XAttribute("FM", objSaveProperties.PropPubIntFM),
                                                    new XAttribute("FD", objSaveProperties.PropPubIntFD),
                                                    new XAttribute("FT", objSaveProperties.PropPubIntFT),
                                                    new XAttribute("TY", objSaveProperties.PropPubIntTY),
                                                    new XAttribute("TM", objSaveProperties.PropPubIntTM),
                                                    new XAttribute("TD", objSaveProperties.PropPubIntTD),
                                                    new XAttribute("TT", objSaveProperties.PropPubIntTT)
                                                    );
                // Added as the last child of the matched PreLnkBase element.
                PreLnkBase.Add(Properties);
            }

            // PreLnkBases.xml is saved before any mapping file, so if a mapping update throws, the
            // group properties are already stored.
            xmlPreLinkBases.Save(PriConstStrDataRepoPath + objSaveProperties.PropPubIntReturnId + "//PreLnkBases.xml");
            // The group's Id, read after the save, names the row file to update.
            string filePath = PriConstStrDataRepoPath + objSaveProperties.PropPubIntReturnId + "//Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml";

            //UpdateMappingFiles
            if (System.IO.File.Exists(filePath))
            {
                // Each mapping file is updated only when it exists; neither file is created here.
                updateMappingFiles(filePath, objSaveProperties);
            }

            // ClmnMapping_ files share the Row layout, so the same update routine serves them.
            filePath = PriConstStrDataRepoPath + objSaveProperties.PropPubIntReturnId + "//ClmnMapping_" + PreLnkBase.Attribute("Id").Value + ".xml";

            //UpdateMappingFiles

            if (System.IO.File.Exists(filePath))
            {
                updateMappingFiles(filePath, objSaveProperties);
            }
        }

        /// <summary>
        /// Copies the group properties into selected rows of one mapping file and marks those rows
        /// as following the defaults.
        /// </summary>
        private void updateMappingFiles(string mappingFilePath, ClsMappingEle objSaveProperties)
        {
            XDocument xmlMappingDet = XDocument.Load(mappingFilePath);
            List<XElement> xElements = new List<XElement>();
            // Example: rows A (IsDefaultProp="true"), B ("false") and C (no attribute); when the
            // flag is false only A is updated, when true all three are updated and B and C are set
            // to "true".
            if (!objSaveProperties.PropPubIsByDefaultProp)
                xElements = xmlMappingDet.Root.Elements("Row").Where(a => a.Attribute("IsDefaultProp") != null && a.Attribute("IsDefaultProp").Value.ToString().Equals("true")).Select(b => b).ToList();
            else
                xElements = xmlMappingDet.Root.Elements("Row").Select(a => a).ToList();

            foreach (XElement Row in xElements)
            {
                // A null unit id is stored as an empty string, matching the Properties element.
                Row.SetAttributeValue("UnitId", objSaveProperties.PropPubStrUnitId != null ? objSaveProperties.PropPubStrUnitId : string.Empty);
                Row.SetAttributeValue("Multiplier", objSaveProperties.PropPubIntMultiplier);
                Row.SetAttributeValue("FY", objSaveProperties.PropPubIntFY);
                Row.SetAttributeValue("FM", objSaveProperties.PropPubIntFM);
                Row.SetAttributeValue("FD", objSaveProperties.PropPubIntFD);
                Row.SetAttributeValue("FT", objSaveProperties.PropPubIntFT);
                Row.SetAttributeValue("TY", objSaveProperties.PropPubIntTY);
                Row.SetAttributeValue("TM", objSaveProperties.PropPubIntTM);
                Row.SetAttributeValue("TD", objSaveProperties.PropPubIntTD);
                Row.SetAttributeValue("TT", objSaveProperties.PropPubIntTT);
                // A bool true is written as "true" through XmlConvert, the exact text the filter
                // above compares against, so these rows are picked up by later non-default saves
                // too.
                Row.SetAttributeValue("IsDefaultProp", true);
            }
            // Saves back to the path it was loaded from, overwriting the previous file contents.
            xmlMappingDet.Save(mappingFilePath);
        }

        #endregion

    }
}
