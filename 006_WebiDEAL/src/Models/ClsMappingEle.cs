/*
 * Reads the stored mapping for one cell, or for every cell, of a return's presentation role from
 * XML files under a configured repository folder. Both lookups first find the PreLnkBase element
 * whose RoleURI matches the requested role in that return's PreLnkBases.xml, then open the
 * Mapping_{Id}.xml file named after that element's Id. Each Row element of that file becomes the
 * field values of a ClsMappingEle. FunPubSelectByCell fills the instance it is called on, while
 * FunPubSelectByPreLnkId builds a new instance per row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;
using System.Xml.Linq;
using System.Configuration;
using System.Data;
using System.IO;

namespace WebiDEAL.Models
{
    public class ClsMappingEle
    {
        /// <summary>
        /// Base folder built from two app settings; each return's files live in a subfolder named
        /// by its return id, e.g. id 12 gives this path + "12//PreLnkBases.xml".
        /// </summary>
        private readonly string PriConstStrDataRepoPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"];
        private readonly string PriConstStrReturnPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml";
        public int PropPubIntReturnId { get; set; }
        public string PropPubStrRoleURI { get; set; }
        public string PropPubStrCell { get; set; }
        public string PropPubStrCode { get; set; }
        public string PropPubStrFNCode { get; set; }
        public string PropPubPriEle { get; set; }
        public IEnumerable<string> PropPubLstDimDoms { get; set; }
        public string PropPubStrDimDoms { get; set; }
        public string PropPubStrDim { get; set; }
        public string PropPubStrUnitId { get; set; }
        public string PropPubStrClmnUnitId { get; set; }
        public string PropPubStrFormula { get; set; }
        /// <summary>
        /// Held as text rather than a number, defaulting to "0" until a mapping row supplies its
        /// Multiplier attribute.
        /// </summary>
        string _Multiplier = "0";
        public string PropPubIntMultiplier
        {
            get
            {
                return _Multiplier;
            }
            set
            {
                _Multiplier = value;
            }
        }
        /// <summary>
        /// Defaults to 'p' when no row has been loaded; a loaded row replaces it through
        /// char.Parse.
        /// </summary>
        char _FS = 'p';
        public char PropPubChrFS
        {
            get
            {
                return _FS;
            }
            set
            {
                _FS = value;
            }
        }
        public int PropPubIntFY { get; set; }
        public int PropPubIntFM { get; set; }
        public int PropPubIntFD { get; set; }
        public int PropPubIntFT { get; set; }
        /// <summary>
        /// Same 'p' default as the from-side character field.
        /// </summary>
        char _TS = 'p';
        public char PropPubChrTS
        {
            get
            {
                return _TS;
            }
            set
            {
                _TS = value;
            }
        }
        public int PropPubIntTY { get; set; }
        public int PropPubIntTM { get; set; }
        public int PropPubIntTD { get; set; }
        public int PropPubIntTT { get; set; }
        public bool PropPubIsByDefaultProp { get; set; }
        public string PropPubStrPeriodType { get; set; }
        public string PropPubStrDataType { get; set; }
        public bool PropPubIsCustom { get; set; }

        /// <summary>
        /// Select mapping element by cell
        /// </summary>
        /// <param name="objMappingEle">It indicate return, role and cell to look up</param>
        public void FunPubSelectByCell(ClsMappingEle objMappingEle)
        {
            // The lookup keys (return id, role, cell) come from the argument, but the values found
            // are written to the instance this method runs on.
            XDocument xdoc = XDocument.Load(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//" + "PreLnkBases.xml");

            // First throws InvalidOperationException when no PreLnkBase has the requested RoleURI,
            // so an unknown role fails here rather than returning nothing.
            var PreLnkBase = xdoc.Root.Descendants("PreLnkBase")
                                      .First(a => a.Attribute("RoleURI").Value == objMappingEle.PropPubStrRoleURI);

            // When the mapping file is absent, the method returns without touching any property.
            if (File.Exists(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//" + "Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml"))
            {
                XDocument xdocMapping = XDocument.Load(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//" + "Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
                // Matches rows by exact, case-sensitive comparison of the Cell attribute; a row
                // without a Cell attribute throws NullReferenceException during this filter.
                var qryRows = xdocMapping.Root.Elements("Row")
                                   .Where(b => b.Attribute("Cell").Value == objMappingEle.PropPubStrCell);

                //Reset old properties
                if (qryRows.Count() > 0)
                {
                    // Only the first matching row is used if a cell appears more than once.
                    // Attributes read directly with .Value are required, and a missing one throws
                    // NullReferenceException.
                    PropPubStrCell = qryRows.First().Attribute("Cell").Value;
                    PropPubStrCode = qryRows.First().Attribute("Code").Value;
                    // FNCode, Dim and ClmnUnitId are optional and fall back to an empty string.
                    PropPubStrFNCode = qryRows.First().Attribute("FNCode") != null ? qryRows.First().Attribute("FNCode").Value : string.Empty;
                    PropPubPriEle = qryRows.First().Attribute("PriEle").Value;
                    // Splits on "|" and drops empty parts, so "A||B|" gives ["A","B"] and an empty
                    // attribute gives an empty sequence.
                    PropPubLstDimDoms = qryRows.First().Attribute("DimDom").Value.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    PropPubStrDim = qryRows.First().Attribute("Dim") != null ? qryRows.First().Attribute("Dim").Value : string.Empty;
                    PropPubStrUnitId = qryRows.First().Attribute("UnitId").Value;
                    PropPubStrClmnUnitId = qryRows.First().Attribute("ClmnUnitId") != null ? qryRows.First().Attribute("ClmnUnitId").Value : string.Empty;
                    PropPubIntMultiplier = qryRows.First().Attribute("Multiplier").Value;
                    // char.Parse accepts exactly one character, so an empty or multi-character FS
                    // value throws FormatException.
                    PropPubChrFS = char.Parse(qryRows.First().Attribute("FS").Value);
                    PropPubIntFY = int.Parse(qryRows.First().Attribute("FY").Value);
                    PropPubIntFM = int.Parse(qryRows.First().Attribute("FM").Value);
                    PropPubIntFD = int.Parse(qryRows.First().Attribute("FD").Value);
                    // FT and TT are optional and default to 0. The other period numbers must be
                    // present and parse as integers.
                    PropPubIntFT = int.Parse(qryRows.First().Attribute("FT") != null ? qryRows.First().Attribute("FT").Value : "0");
                    PropPubChrTS = char.Parse(qryRows.First().Attribute("TS").Value);
                    PropPubIntTY = int.Parse(qryRows.First().Attribute("TY").Value);
                    PropPubIntTM = int.Parse(qryRows.First().Attribute("TM").Value);
                    PropPubIntTD = int.Parse(qryRows.First().Attribute("TD").Value);
                    PropPubIntTT = int.Parse(qryRows.First().Attribute("TT") != null ? qryRows.First().Attribute("TT").Value : "0");
                    PropPubStrPeriodType = qryRows.First().Attribute("PeriodType").Value;
                    PropPubStrDataType = qryRows.First().Attribute("DataType").Value;
                    PropPubStrFormula = qryRows.First().Attribute("Formula").Value;
                    // An element cannot repeat an attribute name, so this count is 0 or 1; a
                    // missing IsCust means false, and a present one must be "true" or "false" in
                    // any case.
                    PropPubIsCustom = qryRows.First().Attributes().Count(a => (a.Name == "IsCust")) == 1 ? bool.Parse(qryRows.First().Attribute("IsCust").Value) : false;
                    PropPubIsByDefaultProp = qryRows.First().Attributes().Count(a => (a.Name == "IsDefaultProp")) == 1 ? bool.Parse(qryRows.First().Attribute("IsDefaultProp").Value) : false;
                }
                //Fetch default properties from pre link base for cells that are not mapped
                else
                {
                    // Marks the instance as using default properties before handing the same
                    // argument to ClsMapping for cells with no mapping row.
                    PropPubIsByDefaultProp = true;
                    ClsMapping objMapping = new ClsMapping();
                    objMapping.FunPubFetchPreLinkBasePropeties(objMappingEle);
                }
            }
        }

        /// <summary>
        /// Select mapping element by prelink id
        /// </summary>
        public IEnumerable<ClsMappingEle> FunPubSelectByPreLnkId(int ParamIntReturnId, string ParamStrRoleURI)
        {
            // Resolves the role's PreLnkBase the same way as the single-cell lookup, including the
            // exception when the role is unknown.
            XDocument xdoc = XDocument.Load(PriConstStrDataRepoPath + ParamIntReturnId.ToString() + "//" + "PreLnkBases.xml");
            var PreLnkBase = xdoc.Root.Descendants("PreLnkBase").First(a => a.Attribute("RoleURI").Value == ParamStrRoleURI);

            if (File.Exists(PriConstStrDataRepoPath + ParamIntReturnId.ToString() + "//" + "Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml"))
            {
                // The whole mapping file is loaded here, but the rows below are projected lazily.
                XDocument xdocMapping = XDocument.Load(PriConstStrDataRepoPath + ParamIntReturnId.ToString() + "//" + "Mapping_" + PreLnkBase.Attribute("Id").Value + ".xml");
                // Select is deferred, so a missing required attribute or an unparsable value
                // surfaces only when the caller enumerates the result. Each enumeration creates
                // fresh objects again.
                return xdocMapping.Root.Elements("Row").Select(a => new ClsMappingEle
                {
                    PropPubStrCell = a.Attribute("Cell").Value,
                    PropPubStrCode = a.Attribute("Code").Value,
                    PropPubStrFNCode = a.Attribute("FNCode") != null ? a.Attribute("FNCode").Value : string.Empty,
                    PropPubPriEle = a.Attribute("PriEle").Value,
                    PropPubLstDimDoms = a.Attribute("DimDom").Value.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries),
                    PropPubStrDim = a.Attribute("Dim") != null ? a.Attribute("Dim").Value : string.Empty,
                    PropPubStrUnitId = a.Attribute("UnitId").Value,
                    PropPubStrClmnUnitId = a.Attribute("ClmnUnitId") != null ? a.Attribute("ClmnUnitId").Value : string.Empty,
                    PropPubIntMultiplier = a.Attribute("Multiplier").Value,
                    PropPubChrFS = char.Parse(a.Attribute("FS").Value),
                    PropPubIntFY = int.Parse(a.Attribute("FY").Value),
                    PropPubIntFM = int.Parse(a.Attribute("FM").Value),
                    PropPubIntFD = int.Parse(a.Attribute("FD").Value),
                    PropPubIntFT = int.Parse(a.Attribute("FT") != null ? a.Attribute("FT").Value : "0"),
                    PropPubChrTS = char.Parse(a.Attribute("TS").Value),
                    PropPubIntTY = int.Parse(a.Attribute("TY").Value),
                    PropPubIntTM = int.Parse(a.Attribute("TM").Value),
                    PropPubIntTD = int.Parse(a.Attribute("TD").Value),
                    PropPubIntTT = int.Parse(a.Attribute("TT") != null ? a.Attribute("TT").Value : "0"),
                    PropPubStrPeriodType = a.Attribute("PeriodType").Value,
                    PropPubStrDataType = a.Attribute("DataType").Value,
                    PropPubStrFormula = a.Attribute("Formula").Value,
                    PropPubIsCustom = (a.Attributes().Count(b => (b.Name == "IsCust")) == 1 ? bool.Parse(a.Attribute("IsCust").Value) : false),
                    PropPubIsByDefaultProp = a.Attributes().Count(b => (b.Name == "IsDefaultProp")) == 1 ? bool.Parse(a.Attribute("IsDefaultProp").Value) : false
                });
            }
            // Callers must check for null, which means the mapping file does not exist; an
            // existing file with no rows yields an empty sequence instead.
            return null;
        }
    }
}
