/*
 * Keeps per-return presentation-linkbase records in an XML file, PreLnkBases.xml, under a
 * repository folder named by the return id; Returns.xml is read only when listing a return's
 * linkbases. Each public method loads the file fresh, finds one PreLnkBase element by its RoleURI
 * (or by Id), reads or changes it, and saves the whole document, so no XML state carries over
 * between calls. For splitting and updating, the instance's own properties (RoleURI,
 * dimension-domain list, split name, vertical flag) supply the input, so callers must set them
 * first. Lookups use First(), so an unknown RoleURI or Id throws InvalidOperationException rather
 * than returning null.
 */
using System;
using System.Data;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Configuration;
using System.ComponentModel;
namespace WebiDEAL.Models
{
    /// <summary>
    /// One presentation linkbase: the select methods fill these properties from XML, and
    /// FunPubSplit and FunPubUpdate read them back as input.
    /// </summary>
    public class ClsPreLnkBase:ClsMasterModel
    {
        /// <summary>
        /// Base folder made by joining the RepositoryPath and XmlDataBasePath app settings; each
        /// call appends the return id and the file name to it.
        /// </summary>
        private readonly string PriConstStrDataRepoPath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"];
        /// <summary>
        /// Lists the returns; only FunPubSelectByReturnId reads it, to look up a return's XSDPath
        /// before listing its linkbases.
        /// </summary>
        private readonly string PriConstStrReturnPath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"Returns.xml";
        public int PropPubIntId { get; set; }
        public string PropPubStrRoleURI { get; set; }
        [DisplayName("New Presentantion Linkbase Name:")]
        public string PropPubStrName { get; set; }
        public bool PropPubBoolIsSelected { get; set; }
        public bool PropPubBoolIsPriEleVert { get; set; }
        /// <summary>
        /// Dimensions with their domains; the Selected flags on the domains decide what FunPubSplit
        /// moves into the new linkbase.
        /// </summary>
        public IEnumerable<ClsPriEles> PropPubLstPriEles { get; set; }
        public IEnumerable<ClsDimDoms> PropPubLstDimDoms { get; set; }
        /// <summary>
        /// Text attributes of the CustEles/Element children, as returned by FunPubSelect.
        /// </summary>
        public IEnumerable<string> PropPubCustEles { get; set; }
        public bool PropPubBoolIsScenario { get; set; }
        public bool PropPubBoolIsClmnMap { get; set; }

        /// <summary>
        /// Name given to the new linkbase that FunPubSplit creates.
        /// </summary>
        public string PropPubStrSplitName { get; set; }

        /// <summary>
        /// Returns the Id attribute of each Cell under DesabledCells, as a lazy query over the
        /// loaded document; it returns null, not an empty sequence, when DesabledCells is absent or
        /// has no children, so callers must check for null.
        /// </summary>
        public IEnumerable<string> FunPubSelectDesabledCells(int ParamIntReturnId, string ParamPreLinkBase)
        {
            XDocument XDoc = XDocument.Load(PriConstStrDataRepoPath + ParamIntReturnId.ToString() + "//PreLnkBases.xml");
            XElement PreLnkBase = (from p in XDoc.Root.Descendants("PreLnkBase")
                                   where p.Attribute("RoleURI").Value == ParamPreLinkBase
                                   select p).First();
            if (PreLnkBase.Element("DesabledCells")!=null && PreLnkBase.Element("DesabledCells").HasElements)
            {
                return from res in PreLnkBase.Element("DesabledCells").Elements("Cell")
                       select res.Attribute("Id").Value;
            }
            else return null;
        }
        /// <summary>
        /// Toggles one cell: if its id is already under DesabledCells it is removed, otherwise it
        /// is appended, so two calls with the same cell leave the file as it was.
        /// </summary>
        public void FunPubDesOrEnableCell(ClsMappingEle objMappingEle)
        {
            XDocument XDoc = XDocument.Load(PriConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//PreLnkBases.xml");
            XElement PreLnkBase = (from p in XDoc.Root.Descendants("PreLnkBase")
                                   where p.Attribute("RoleURI").Value == objMappingEle.PropPubStrRoleURI
                                   select p).First();
            // The container is created on first use, so the lookups below never see a missing
            // DesabledCells.
            if (PreLnkBase.Element("DesabledCells") == null)
            {
                PreLnkBase.Add(new XElement("DesabledCells"));
            }
            if ((PreLnkBase.Element("DesabledCells").Elements("Cell").Where(a => a.Attribute("Id").Value == objMappingEle.PropPubStrCell)).Count() > 0)
            {
                // Only the first matching Cell is removed; because each add happens only when no
                // match exists, this method never writes duplicates.
                PreLnkBase.Element("DesabledCells").Elements("Cell").Where(a => a.Attribute("Id").Value == objMappingEle.PropPubStrCell).First().Remove();
            }
            else
            {
                PreLnkBase.Element("DesabledCells").
               Add(new XElement("Cell",new XAttribute("Id",objMappingEle.PropPubStrCell)));
            }
            XDoc.Save(PriConstStrDataRepoPath + "//" + objMappingEle.PropPubIntReturnId.ToString() + "//PreLnkBases.xml");
        }

        /// <summary>
        /// Clones the linkbase named by PropPubStrRoleURI into a new sibling and divides its
        /// domains. For each dimension with selected domains, those domains go to the new linkbase
        /// and are removed from the original; a dimension with nothing selected is copied whole and
        /// also stays in the original. The new linkbase starts with no custom elements.
        /// </summary>
        public void FunPubSplit(int ParamIntReturnId)
        {
            XDocument XDoc = XDocument.Load(PriConstStrDataRepoPath + ParamIntReturnId.ToString() + "//PreLnkBases.xml");
            XElement PreLnkBase = (from p in XDoc.Root.Descendants("PreLnkBase")
                                   where p.Attribute("RoleURI").Value == PropPubStrRoleURI
                                   select p).First();
            // An element that already has a parent is cloned when it is added to another, so the
            // original's children and attributes stay in place and the new element gets copies.
            XElement NewPreLnkBase = new XElement("PreLnkBase", PreLnkBase.Elements());
            foreach (var PreLnkBaseAttrs in PreLnkBase.Attributes())
            {
                NewPreLnkBase.Add(PreLnkBaseAttrs);
            }
            // Added to the root before the count below, so the count includes the new linkbase.
            XDoc.Root.Add(NewPreLnkBase);

            // The copied DimDoms is replaced, not merged; this throws if the source had no DimDoms
            // child.
            NewPreLnkBase.Element("DimDoms").Remove();
            XElement objNewDimDoms = new XElement("DimDoms");
            ClsDoms objDoms;
            foreach (ClsDimDoms objDimDoms in PropPubLstDimDoms)
            {
                // No domain selected in this dimension: every domain is copied, keeping its own
                // Selected flag (all false here).
                if (objDimDoms.PropPubLstDoms.Count((a) => a.PropPubBoolIsSelected == true) == 0)
                {
                    foreach (ClsDoms objTmpDoms in objDimDoms.PropPubLstDoms)
                    {
                        objDoms = objTmpDoms;
                        // Null Dom and DomText become empty strings because the XAttribute
                        // constructor rejects a null value; the removal step below applies the
                        // same mapping so the two sides compare alike.
                        objNewDimDoms.Add(new XElement("DimDom", new XAttribute("Id", objDoms.PropPubIntId)
                            , new XAttribute("DimOrder", objDimDoms.PropPubDecDimOrder)
                            , new XAttribute("Dim", objDimDoms.PropPubStrDim)
                            , new XAttribute("DimText", objDimDoms.PropPubStrDimText)
                            , new XAttribute("Dom", (objDoms.PropPubStrDom == null ? string.Empty : objDoms.PropPubStrDom))
                            , new XAttribute("DomText", (objDoms.PropPubStrDomText == null ? string.Empty : objDoms.PropPubStrDomText))
                            , new XAttribute("Selected", objDoms.PropPubBoolIsSelected)
                            , new XAttribute("TypeDim", objDimDoms.PropPubBoolIsTypeDim)));
                    }
                }
                else
                {
                    // At least one domain selected: only the selected domains go into the new
                    // linkbase.
                    foreach (ClsDoms objTmpDoms in (from a in objDimDoms.PropPubLstDoms where (a.PropPubBoolIsSelected == true) select a))
                    {
                        objDoms = objTmpDoms;
                        objNewDimDoms.Add(new XElement("DimDom", new XAttribute("Id", objDoms.PropPubIntId)
                            , new XAttribute("DimOrder", objDimDoms.PropPubDecDimOrder)
                            , new XAttribute("Dim", objDimDoms.PropPubStrDim)
                            , new XAttribute("DimText", objDimDoms.PropPubStrDimText)
                            , new XAttribute("Dom", (objDoms.PropPubStrDom == null ? string.Empty : objDoms.PropPubStrDom))
                            , new XAttribute("DomText", (objDoms.PropPubStrDomText == null ? string.Empty : objDoms.PropPubStrDomText))
                            , new XAttribute("Selected", objDoms.PropPubBoolIsSelected)
                            , new XAttribute("TypeDim", objDimDoms.PropPubBoolIsTypeDim)));
                    }
                }
            }
            NewPreLnkBase.Add(objNewDimDoms);
            // Remove() on an empty sequence does nothing, so this works whether or not the source
            // had CustEles; the new linkbase always gets an empty container.
            NewPreLnkBase.Elements("CustEles").Remove();
            NewPreLnkBase.Add(new XElement("CustEles"));
            // Both values are the number of root children after the add. Example: three linkbases
            // before the split gives four, so the copy gets Id 4 and RoleURI "original~4".
            string strLastRoleCnt = (from l in XDoc.Root.Elements() select l).Count().ToString();
            NewPreLnkBase.SetAttributeValue("Id", (from l in XDoc.Root.Elements() select l).Count());
            NewPreLnkBase.SetAttributeValue("Name", PropPubStrSplitName);
            NewPreLnkBase.SetAttributeValue("RoleURI", PreLnkBase.Attribute("RoleURI").Value + "~" + strLastRoleCnt);
            // Strips each selected Dim/Dom pair from the original's DimDoms so those domains end
            // up only in the new linkbase; every element with a matching pair is removed, not just
            // the first.
            foreach (ClsDimDoms objDimDoms in PropPubLstDimDoms)
            {
                foreach (ClsDoms objTmpDoms in (from L in objDimDoms.PropPubLstDoms where (L.PropPubBoolIsSelected == true) select L))
                {
                    PreLnkBase.Element("DimDoms").Elements("DimDom").Where(a=>a.Attribute("Dim").Value==(objDimDoms.PropPubStrDim==null?string.Empty:objDimDoms.PropPubStrDim) && a.Attribute("Dom").Value==(objTmpDoms.PropPubStrDom==null?string.Empty:objTmpDoms.PropPubStrDom)).Remove();
                }
            }
            XDoc.Save(PriConstStrDataRepoPath + "//" + ParamIntReturnId.ToString() + "//PreLnkBases.xml");
        }
        /// <summary>
        /// Duplicates a linkbase with all its children (dimension-domains, custom elements,
        /// disabled cells) and attributes unchanged except Id, Name and RoleURI, which follow the
        /// same counting rule as FunPubSplit.
        /// </summary>
        public void FunPubCopy(int ParamIntReturnId, string ParamPreLinkBase, string NewPreLnkName)
        {
            XDocument XDoc = XDocument.Load(PriConstStrDataRepoPath + ParamIntReturnId.ToString() + "//PreLnkBases.xml");
            XElement PreLnkBase = (from p in XDoc.Root.Descendants("PreLnkBase")
                                   where p.Attribute("RoleURI").Value == ParamPreLinkBase
                                   select p).First();
            XElement NewPreLnkBase = new XElement("PreLnkBase", PreLnkBase.Elements());
            foreach (var PreLnkBaseAttrs in PreLnkBase.Attributes())
            {
                NewPreLnkBase.Add(PreLnkBaseAttrs);
            }
            XDoc.Root.Add(NewPreLnkBase);

            string strLastRoleCnt = (from l in XDoc.Root.Elements() select l).Count().ToString();
            NewPreLnkBase.SetAttributeValue("Id", (from l in XDoc.Root.Elements() select l).Count());
            NewPreLnkBase.SetAttributeValue("Name", NewPreLnkName);
            NewPreLnkBase.SetAttributeValue("RoleURI", PreLnkBase.Attribute("RoleURI").Value + "~" + strLastRoleCnt);


            XDoc.Save(PriConstStrDataRepoPath + "//" + ParamIntReturnId.ToString() + "//PreLnkBases.xml");
        }
        /// <summary>
        /// Sets only the Name attribute and does not check whether another linkbase already uses
        /// that name.
        /// </summary>
        public void FunPubRename(int ParamIntReturnId, string ParamPreLinkBase, string NewPreLnkName)
        {
            XDocument XDoc = XDocument.Load(PriConstStrDataRepoPath + ParamIntReturnId.ToString() + "//PreLnkBases.xml");
            XElement PreLnkBase = (from p in XDoc.Root.Descendants("PreLnkBase")
                                   where p.Attribute("RoleURI").Value == ParamPreLinkBase
                                   select p).First();
            PreLnkBase.SetAttributeValue("Name", NewPreLnkName);
            XDoc.Save(PriConstStrDataRepoPath + "//" + ParamIntReturnId.ToString() + "//PreLnkBases.xml");
        }
        /// <summary>
        /// Rebuilds DimDoms entirely from PropPubLstDimDoms, writing every domain with its Selected
        /// flag in list order, then stores PropPubBoolIsPriEleVert. Domains missing from the list
        /// are dropped from the file.
        /// </summary>
        public void FunPubUpdate(int ParamIntReturnId)
        {
            XDocument XDoc = XDocument.Load(PriConstStrDataRepoPath + ParamIntReturnId.ToString() + "//PreLnkBases.xml");
            XElement PreLnkBase = (from p in XDoc.Root.Descendants("PreLnkBase")
                                   where p.Attribute("RoleURI").Value == PropPubStrRoleURI
                                   select p).First();
            // Throws if the linkbase has no DimDoms child; the rebuilt container is added after
            // any remaining children.
            PreLnkBase.Element("DimDoms").Remove();
            XElement NewDimDoms = new XElement("DimDoms");
            foreach (ClsDimDoms objDimDoms in PropPubLstDimDoms)
            {
                foreach (ClsDoms objDoms in objDimDoms.PropPubLstDoms)
                {
                    NewDimDoms.Add(new XElement("DimDom", new XAttribute("Id", objDoms.PropPubIntId)
                        , new XAttribute("DimOrder", objDimDoms.PropPubDecDimOrder)
                        , new XAttribute("Dim", objDimDoms.PropPubStrDim)
                        , new XAttribute("DimText", objDimDoms.PropPubStrDimText)
                        , new XAttribute("Dom", (objDoms.PropPubStrDom == null ? string.Empty : objDoms.PropPubStrDom))
                        , new XAttribute("DomText", (objDoms.PropPubStrDomText == null ? string.Empty : objDoms.PropPubStrDomText))
                        , new XAttribute("Selected", objDoms.PropPubBoolIsSelected)
                        , new XAttribute("TypeDim", objDimDoms.PropPubBoolIsTypeDim)));
                }
            }
            PreLnkBase.Add(NewDimDoms);
            PreLnkBase.SetAttributeValue("IsPriEleVert", PropPubBoolIsPriEleVert);

            XDoc.Save(PriConstStrDataRepoPath + "//" + ParamIntReturnId.ToString() + "//PreLnkBases.xml");
        }
        /// <summary>
        /// Changes only the IsPriEleVert attribute of the matching linkbase and leaves everything
        /// else as it was.
        /// </summary>
        public void FunPubUpdatePriEleDir(int ParamIntReturnId, string ParamStrRoleURI, bool IsPriEleVert)
        {
            XDocument XDoc = XDocument.Load(PriConstStrDataRepoPath + "/" + ParamIntReturnId + "/PreLnkBases.xml");
            XElement Ele = (from b in XDoc.Descendants("PreLnkBase")
                            where b.Attribute("RoleURI").Value == ParamStrRoleURI
                            select b).First();
            Ele.SetAttributeValue("IsPriEleVert", IsPriEleVert);
            XDoc.Save(PriConstStrDataRepoPath + "/" + ParamIntReturnId + "/PreLnkBases.xml");
        }
        /// <summary>
        /// Builds one object from the linkbase whose RoleURI matches. Dimension-domains come from a
        /// separate read by ClsDimDoms. The Id, Name, IsPriEleVert, IsScenario and IsClmnMap
        /// attributes and the CustEles element must exist, or a NullReferenceException is thrown;
        /// the custom-element list is a lazy query over this document.
        /// </summary>
        public ClsPreLnkBase FunPubSelect(int ParamIntReturnId, string ParamStrRoleURI)
        {
            XDocument XDoc = XDocument.Load(PriConstStrDataRepoPath + "/" + ParamIntReturnId + "/PreLnkBases.xml");
            return (from d in
                        (from b in (from b in XDoc.Descendants("PreLnkBase")
                                    where b.Attribute("RoleURI").Value == ParamStrRoleURI
                                    select b)
                         select new ClsPreLnkBase
                         {
                             PropPubIntId = int.Parse(b.Attribute("Id").Value),
                             PropPubStrName = b.Attribute("Name").Value,
                             PropPubStrRoleURI = b.Attribute("RoleURI").Value,
                             PropPubLstDimDoms = new ClsDimDoms().FunPubSelectByPreLnkBaseRoleURI(ParamIntReturnId, ParamStrRoleURI),
                             PropPubCustEles = (from aa in b.Element("CustEles").Elements("Element") select aa.Attribute("text").Value),
                             PropPubBoolIsPriEleVert = bool.Parse(b.Attribute("IsPriEleVert").Value),
                             PropPubBoolIsScenario = bool.Parse(b.Attribute("IsScenario").Value),
                             PropPubBoolIsClmnMap = bool.Parse(b.Attribute("IsClmnMap").Value)
                         })
                    select d).First();
        }
        /// <summary>
        /// Same result as the RoleURI overload but matched by Id. The filter parses every
        /// linkbase's Id, so one missing or non-numeric Id throws even if it is not the one sought;
        /// the RoleURI passed to ClsDimDoms is read from the matched element.
        /// </summary>
        public ClsPreLnkBase FunPubSelect(int ParamIntReturnId, int ParamIntPreLnkBaseId)
        {
            XDocument XDoc = XDocument.Load(PriConstStrDataRepoPath + "/" + ParamIntReturnId + "/PreLnkBases.xml");
            return (from d in
                        (from b in (from b in XDoc.Descendants("PreLnkBase")
                                    where int.Parse(b.Attribute("Id").Value) == ParamIntPreLnkBaseId
                                    select b)
                         select new ClsPreLnkBase
                         {
                             PropPubIntId = int.Parse(b.Attribute("Id").Value),
                             PropPubStrName = b.Attribute("Name").Value,
                             PropPubStrRoleURI = b.Attribute("RoleURI").Value,
                             PropPubLstDimDoms = new ClsDimDoms().FunPubSelectByPreLnkBaseRoleURI(ParamIntReturnId, b.Attribute("RoleURI").Value),
                             PropPubCustEles = (from aa in b.Element("CustEles").Elements("Element") select aa.Attribute("text").Value),
                             PropPubBoolIsPriEleVert = bool.Parse(b.Attribute("IsPriEleVert").Value),
                             PropPubBoolIsScenario = bool.Parse(b.Attribute("IsScenario").Value),
                             PropPubBoolIsClmnMap = bool.Parse(b.Attribute("IsClmnMap").Value)
                         })
                    select d).First();
        }
        /// <summary>
        /// Finds the return in Returns.xml by Id (First() throws if absent) and, only when its
        /// XSDPath is non-empty, lists the linkbases whose IsSelected attribute parses to true;
        /// otherwise it returns null.
        /// </summary>
        public IEnumerable<ClsPreLnkBase> FunPubSelectByReturnId(int ParamReturnId)
        {
            XDocument XDoc = XDocument.Load(PriConstStrReturnPath);
            ClsReturn objRet = (from b in (from xele in XDoc.Descendants("Return")
                                           where (int.Parse(xele.Attribute("Id").Value) == ParamReturnId)
                                           select xele)
                                select new ClsReturn
                                {
                                    PropPubIntId = ParamReturnId,
                                    PropPubStrName = b.Attribute("Name").Value,
                                    PropPubStrXSDPath = b.Attribute("XSDPath").Value
                                }).First();
            if (objRet.PropPubStrXSDPath != null && objRet.PropPubStrXSDPath != string.Empty)
            {
                XDocument objPreLnkBases = XDocument.Load(PriConstStrDataRepoPath + "/" + ParamReturnId + "/PreLnkBases.xml");
                // The result is a deferred query: elements are filtered and objects built each
                // time it is enumerated. DimDoms and custom elements are left unset here.
                return (from a in
                            (from b in (from b in objPreLnkBases.Descendants("PreLnkBase")
                                        where bool.Parse(b.Attribute("IsSelected").Value) == true
                                        select b)
                             select new ClsPreLnkBase
                             {
                                 PropPubIntId = int.Parse(b.Attribute("Id").Value),
                                 PropPubStrName = b.Attribute("Name").Value,
                                 PropPubStrRoleURI = b.Attribute("RoleURI").Value,
                                 PropPubBoolIsPriEleVert = bool.Parse(b.Attribute("IsPriEleVert").Value),
                                 PropPubBoolIsScenario = bool.Parse(b.Attribute("IsScenario").Value),
                                 PropPubBoolIsClmnMap = bool.Parse(b.Attribute("IsClmnMap").Value)
                             })
                        select a);
            }
            else return null;
        }
        
        /// <summary>
        /// Returns true when the name is free, i.e. no other linkbase has this Name. Excluding the
        /// caller's own RoleURI lets a linkbase keep its current name. The compare is exact and
        /// case-sensitive, and only direct children of the PreLnkBases root are searched.
        /// </summary>
        public bool FunPubBoolIsExist(string ParamReturnName, int ParamIntReturnId, string PreLnkBaseId)
        {
            XDocument xDoc = XDocument.Load(PriConstStrDataRepoPath + "/" + ParamIntReturnId + "/PreLnkBases.xml");
            int XFormCnt = (from xForm in xDoc.Element("PreLnkBases").Elements("PreLnkBase")
                            where xForm.Attribute("Name").Value == ParamReturnName
                             && xForm.Attribute("RoleURI").Value != PreLnkBaseId
                            select xForm).Count();
            if (XFormCnt > 0) return false; else return true;
        }
        /// <summary>
        /// Returns 2 without saving when an Element with this exact text already exists, otherwise
        /// appends it, saves and returns 1. Throws if the linkbase has no CustEles child.
        /// </summary>
        public int FunPubInsertCustEle(int ReturnId, string PreLinkBase, string CustEleName)
        {
            XDocument XDoc = XDocument.Load(PriConstStrDataRepoPath + ReturnId.ToString() + "//PreLnkBases.xml");
            XElement PreLnkBase = (from p in XDoc.Root.Descendants("PreLnkBase")
                                   where p.Attribute("RoleURI").Value == PreLinkBase
                                   select p).First();
            if ((PreLnkBase.Element("CustEles").Elements("Element").Where(a => a.Attribute("text").Value == CustEleName)).Count() > 0)
            {
                return 2;
            }
            else
            {
                PreLnkBase.Element("CustEles").
                Add(new XElement("Element", new XAttribute("text", CustEleName)));
                XDoc.Save(PriConstStrDataRepoPath + "//" + ReturnId.ToString() + "//PreLnkBases.xml");
                return 1;
            }
        }
        /// <summary>
        /// Removes the first custom element with this text (throws if none exists), then deletes
        /// the mapping for StrCellId through ClsMapping before this file is saved. If that deletion
        /// throws, the removal is never written, so the file on disk is left unchanged.
        /// </summary>
        public void FunPubDeleteCustEle(int ReturnId, string PreLinkBase, string CustEleName,string StrCellId)
        {
            XDocument XDoc = XDocument.Load(PriConstStrDataRepoPath + ReturnId.ToString() + "//PreLnkBases.xml");
            XElement PreLnkBase = (from p in XDoc.Root.Descendants("PreLnkBase")
                                   where p.Attribute("RoleURI").Value == PreLinkBase
                                   select p).First();
                PreLnkBase.Element("CustEles").
                Elements("Element").Where(a=>a.Attribute("text").Value==CustEleName).First().Remove();
            ClsMapping objMapping=new ClsMapping();
            objMapping.FunPubDeleteMapping(new ClsMappingEle{PropPubIntReturnId = ReturnId, PropPubStrRoleURI=PreLinkBase, PropPubStrCell = StrCellId});
                XDoc.Save(PriConstStrDataRepoPath + "//" + ReturnId.ToString() + "//PreLnkBases.xml");
         }
        /// <summary>
        /// Returns 2 when the new name is already in use and saves nothing. Renaming "A" to "A"
        /// also returns 2, because the old name counts as taken. Otherwise it renames the first
        /// element with the old text (throws if none), saves and returns 1.
        /// </summary>
        public int FunPubRenameCustEle(int ReturnId, string PreLinkBase, string CustEleName,string CustEleNewName)
        {
            XDocument XDoc = XDocument.Load(PriConstStrDataRepoPath + ReturnId.ToString() + "//PreLnkBases.xml");
            XElement PreLnkBase = (from p in XDoc.Root.Descendants("PreLnkBase")
                                   where p.Attribute("RoleURI").Value == PreLinkBase
                                   select p).First();
            if ((PreLnkBase.Element("CustEles").Elements("Element").
               Where(a => a.Attribute("text").Value == CustEleNewName)).Count() > 0)
            {
                return 2;
            }
            else
            {
                PreLnkBase.Element("CustEles").Elements("Element")
                .Where(a => a.Attribute("text").Value == CustEleName).First()
                .SetAttributeValue("text", CustEleNewName);
                XDoc.Save(PriConstStrDataRepoPath + "//" + ReturnId.ToString() + "//PreLnkBases.xml");
                return 1;
            }
        }
    }
}
