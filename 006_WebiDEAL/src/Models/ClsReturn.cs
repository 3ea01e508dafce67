/*
 * Stores returns as XML files. A Returns.xml catalogue holds one Return element per return, keyed
 * by its integer Id. A return may also own a folder named by that Id, which holds PreLnkBases.xml.
 * The class is both the bound data object and its data access: its methods take their input from
 * the instance's own properties, and the select methods build new ClsReturn objects from
 * attributes. Each method loads the file it needs from disk and, when writing, saves the whole
 * document back, so only the files carry state between calls. FunPubSave assigns the Id that later
 * calls use, and FunPubSelect reads prelink bases only once XSDPath is non-empty.
 */
#region "References"

using System;
using System.Web.Mvc;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

using TblLinkBase;

#endregion

namespace WebiDEAL.Models
{
    /// <summary>
    /// One return; callers set properties such as PropPubIntId and then call a Fun method, which
    /// reads those values as its input.
    /// </summary>
    public class ClsReturn: ClsMasterModel
    {
        #region "Constants"

        /// <summary>
        /// Private String For Storing XML Main Return Path(Read Only).
        /// </summary>
        readonly string PriConstStrDataRepoPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"];

        /// <summary>
        /// Built from the same two settings as the repository root with the file name appended
        /// directly, so the resulting path lies inside that folder only when XmlDataBasePath ends
        /// in a separator.
        /// </summary>
        readonly string PriConstStrReturnPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml";
        #endregion

        #region "Public Properties"

        /// <summary>
        /// Key of the Return element and name of the return's folder; FunPubSave sets it, and the
        /// update and prelink methods use it to find the element and the file.
        /// </summary>
        public int PropPubIntId { get; set; }
        public string PropPubStrName { get; set; }
        /// <summary>
        /// Persisted as the Status attribute; the active-form queries keep only returns whose
        /// Status parses to true.
        /// </summary>
        public bool PropPubBoolIsActive { get; set; }
        public bool PropPubBoolIsValidated { get; set; }
        public bool PropPubBoolIsEncryptionReq { get; set; }
        public string PropPubStrInstanceNameSpace { get; set; }
        public string PropPubStrTaxonomyNameSpace { get; set; }
        public string PropPubStrXSDPath { get; set; }
        public string PropPubStrTLBPath { get; set; }
        public string PropPubStrTLBGLPath { get; set; }
        /// <summary>
        /// FunPubSavePreLnkBases writes the whole list to PreLnkBases.xml, FunPubUpdatePreLnkBases
        /// copies just two flags from it, and FunPubSelect fills it lazily from that file.
        /// </summary>
        public IEnumerable<ClsPreLnkBase> PropPubLstPreLnkBase { get; set; }
        public string PropPubStrPostBackMode { get; set; }
        public IEnumerable<SelectListItem> PropPubXsdFiles { get; set; }
        /// <summary>
        /// Persisted as the PeriodId attribute; FunPubStrSelectByReturnId hands it back as text.
        /// </summary>
        public int PropPubIntPeriodId { get; set; }
        public IEnumerable<SelectListItem> PropPubLstPeriod { get; set; }
        public string PropPubStrVersion { get; set; }
        public string PropPubStrHref { get; set; }
        public string PropPubStrPriDimDomLoadCriteria { get; set; }

        #endregion

        #region "Public Methods"

        #region "Updating PrebaseBase List Checked Status"

        /// <summary>
        /// Changes only the IsSelected and IsClmnMap flags of prelink bases already in the return's
        /// PreLnkBases.xml, leaving names, dimensions and primary elements untouched. The file must
        /// already exist because it is loaded first; a null list rewrites it unchanged.
        /// </summary>
        public void FunPubUpdatePreLnkBases()
        {
            XDocument xdocPreLnkBases;

            // For Id 1001 this is root + "//1001//PreLnkBases.xml".
            String PreLnkBaseFileName = PriConstStrDataRepoPath
                                        + @"//"
                                        + PropPubIntId
                                        + @"//PreLnkBases.xml";
            xdocPreLnkBases = XDocument.Load(PreLnkBaseFileName);

            XElement xeleB, xeleMain;
            xeleMain = xdocPreLnkBases.Element("PreLnkBases");

            if (PropPubLstPreLnkBase != null)
            {
                foreach (ClsPreLnkBase preLnkBase in PropPubLstPreLnkBase)
                {
                    // First throws InvalidOperationException when a listed Id has no PreLnkBase
                    // element, and int.Parse throws on a non-numeric Id attribute, so one bad
                    // entry aborts the call before anything is saved.
                    xeleB = xeleMain.Elements("PreLnkBase").First(xele => int.Parse(xele.Attribute("Id").Value) == preLnkBase.PropPubIntId);
                    // SetAttributeValue adds the attribute when it is missing and writes a bool as
                    // lowercase true or false, which bool.Parse in FunPubSelect reads back.
                    xeleB.SetAttributeValue("IsSelected", preLnkBase.PropPubBoolIsSelected);
                    xeleB.SetAttributeValue("IsClmnMap", preLnkBase.PropPubBoolIsClmnMap);
                }
            }


            //Creating Repository directory for a new Return
            if (!Directory.Exists(PriConstStrDataRepoPath + @"//" + PropPubIntId))
            {
                Directory.CreateDirectory(PriConstStrDataRepoPath + @"//" + PropPubIntId);
            }

            // overwrite a file named PreLnkBases.xml
            String PreLnkBaseFile = PriConstStrDataRepoPath
                                        + @"//"
                                        + PropPubIntId
                                        + @"//PreLnkBases.xml";
            // The edited document is already fully in memory, so deleting the file before Save
            // does not lose the data being written.
            if (File.Exists(PreLnkBaseFile))
            {
                File.Delete(PriConstStrDataRepoPath
                                        + @"//"
                                        + PropPubIntId
                                        + @"//PreLnkBases.xml");
            }

            xdocPreLnkBases.Save(PriConstStrDataRepoPath
                                        + @"//"
                                        + PropPubIntId
                                        + @"//PreLnkBases.xml");
        }
        #endregion

        #region "Saving PreLnkBases"
        /// <summary>
        /// Rebuilds PreLnkBases.xml from scratch from PropPubLstPreLnkBase, discarding whatever the
        /// file held; CustEles is always written empty.
        /// </summary>
        public void FunPubSavePreLnkBases()
        {
            XDocument xdocReturns = XDocument.Load(PriConstStrReturnPath);

            // First throws InvalidOperationException when PropPubIntId is not in Returns.xml, so
            // the prelink file is only written for a catalogued return.
            XElement xeleReturn = xdocReturns.Descendants("Return")
                                    .First(xele => int.Parse(xele.Attribute("Id").Value)== PropPubIntId);
            // With a null list this stays empty, and the saved file holds only an empty
            // PreLnkBases element.
            XElement xelePreLnkBases = new XElement("PreLnkBases");
            if (PropPubLstPreLnkBase != null)
            {
                foreach (ClsPreLnkBase preLnkBase in PropPubLstPreLnkBase)
                {
                    // Dimension and domain pairs are flattened: each domain of each dimension
                    // becomes one DimDom that repeats its dimension's order, name, text and type
                    // flag. Two dimensions with three and two domains give five DimDom elements,
                    // and a dimension with no domains gives none.
                    XElement xeleDimDoms = new XElement("DimDoms");

                    if (preLnkBase.PropPubLstDimDoms != null)
                    {
                        foreach (ClsDimDoms dimDom in preLnkBase.PropPubLstDimDoms)
                        {
                            foreach (ClsDoms dom in dimDom.PropPubLstDoms)
                            {
                                // The XAttribute constructor throws ArgumentNullException for a
                                // null value, which is why Dom and DomText fall back to empty
                                // strings; Dim and DimText must be non-null.
                                xeleDimDoms.Add(
                                    new XElement("DimDom", new XAttribute("Id", dom.PropPubIntId),
                                        new XAttribute("DimOrder", dimDom.PropPubDecDimOrder),
                                        new XAttribute("Dim", dimDom.PropPubStrDim),
                                        new XAttribute("DimText", dimDom.PropPubStrDimText),
                                        new XAttribute("Dom", dom.PropPubStrDom == null? string.Empty : dom.PropPubStrDom),
                                        new XAttribute("DomText", dom.PropPubStrDomText == null ? string.Empty : dom.PropPubStrDomText),
                                        new XAttribute("Selected", dom.PropPubBoolIsSelected),
                                        new XAttribute("TypeDim", dimDom.PropPubBoolIsTypeDim)
                                        ));
                            }

                        }
                    }


                    XElement xelePriEles = new XElement("PriEles");

                    if (preLnkBase.PropPubLstPriEles != null)
                    {
                        foreach (ClsPriEles priEle in preLnkBase.PropPubLstPriEles)
                        {
                            // One PriEle per primary element; as with DimDom, a null Pri, PriText,
                            // PerType or DataType makes the XAttribute constructor throw.
                            xelePriEles.Add(new XElement("PriEle", new XAttribute("Id", priEle.PropPubIntId), new XAttribute("Pri", priEle.PropPubStrPri),
                                new XAttribute("PriText", priEle.PropPubStrPriText), new XAttribute("IsAbstr", priEle.PropPubBoolIsAbstract),
                                new XAttribute("PerType", priEle.PropPubStrPerType), new XAttribute("DataType", priEle.PropPubStrDataType),
                                new XAttribute("Selected", priEle.PropPubBoolIsSelected)));
                        }
                    }

                    // Children of each PreLnkBase appear in the order DimDoms, an empty CustEles,
                    // then PriEles.
                    xelePreLnkBases.Add(new XElement("PreLnkBase", new XAttribute("Id", preLnkBase.PropPubIntId), new XAttribute("Name", preLnkBase.PropPubStrName),
                        new XAttribute("RoleURI", preLnkBase.PropPubStrRoleURI), new XAttribute("IsSelected", preLnkBase.PropPubBoolIsSelected),
                        new XAttribute("IsPriEleVert", preLnkBase.PropPubBoolIsPriEleVert), new XAttribute("IsScenario", preLnkBase.PropPubBoolIsScenario),
                        new XAttribute("IsClmnMap", preLnkBase.PropPubBoolIsClmnMap),
                        xeleDimDoms, new XElement("CustEles"), xelePriEles));

                }
            }

            XDocument xdocPreLnkBase = new XDocument();

            //Creating Repository directory for a new Return
            if (!Directory.Exists(PriConstStrDataRepoPath + @"//" + PropPubIntId))
            {
                // A return's folder is created here the first time its prelink bases are saved.
                Directory.CreateDirectory(PriConstStrDataRepoPath + @"//" + PropPubIntId);
            }

            xdocPreLnkBase.Add(xelePreLnkBases);

            // overwrite a file named PreLnkBases.xml
            String PreLnkBaseFile = PriConstStrDataRepoPath
                                        + @"//"
                                        + PropPubIntId
                                        + @"//PreLnkBases.xml";
            if (File.Exists(PreLnkBaseFile))
            {
                File.Delete(PriConstStrDataRepoPath
                                        + @"//"
                                        + PropPubIntId
                                        + @"//PreLnkBases.xml");
            }

            // The file written here is the one FunPubSelect and FunPubUpdatePreLnkBases later load
            // for this Id.
            xdocPreLnkBase.Save(PriConstStrDataRepoPath
                                        + @"//"
                                        + PropPubIntId
                                        + @"//PreLnkBases.xml");
            
        }

        #endregion

        #region "Save a new Return"

        /// <summary>
        /// Appends a new Return element with the next Id and returns this same instance, now
        /// carrying that Id. Name is not coalesced, so a null name makes XAttribute throw before
        /// anything is saved. XSDPath starts empty, so FunPubSelect attaches no prelink bases until
        /// FunPubUpdate stores a path.
        /// </summary>
        public ClsReturn FunPubSave()
        {
            XDocument xdocReturns = XDocument.Load(PriConstStrReturnPath);
            // MaxReturnId loads the file again and yields 1000 when there are no returns, so the
            // first return gets 1001; with Ids 1001 and 1005 present, the new one gets 1006.
            PropPubIntId = MaxReturnId() + 1;

            xdocReturns.Element("Returns")
                .Add(
                new XElement("Return",
                        new XAttribute("Id", PropPubIntId),
                        new XAttribute("Name", PropPubStrName),
                        new XAttribute("InstanceNameSpace", PropPubStrInstanceNameSpace ?? string.Empty),
                        new XAttribute("TaxonomyNameSpace", PropPubStrTaxonomyNameSpace ?? string.Empty),
                        new XAttribute("PeriodId", PropPubIntPeriodId),
                        new XAttribute("Status", PropPubBoolIsActive),
                        new XAttribute("IsValidated", PropPubBoolIsValidated),
                        new XAttribute("IsEncryptionReq", PropPubBoolIsEncryptionReq),
                        new XAttribute("Version", PropPubStrVersion ?? string.Empty),
                        new XAttribute("Href", PropPubStrHref ?? string.Empty),
                        new XAttribute("XSDPath", "")
                        )
                        );

            // Writes the full catalogue, including every existing Return, back to the same path.
            xdocReturns.Save(PriConstStrReturnPath);
            return this;
        }

        #endregion

        #region "Updaing Return"

        /// <summary>
        /// Rewrites the attributes of the Return whose Id equals PropPubIntId; First throws
        /// InvalidOperationException when there is none.
        /// </summary>
        public void FunPubUpdate()
        {

            // The Returns.xml path and its root element must exist, as in every method of this
            // class.
            XDocument xdocReturns = XDocument.Load(PriConstStrReturnPath);

            XElement xeleReturn = xdocReturns.Descendants("Return")
                                    .First(xele => int.Parse(xele.Attribute("Id").Value)== PropPubIntId);

            // SetAttributeValue removes an attribute when given null, so each string falls back to
            // empty and keeps the attribute that the select methods read through .Value.
            xeleReturn.SetAttributeValue("Name", PropPubStrName ?? string.Empty);
            xeleReturn.SetAttributeValue("InstanceNameSpace", PropPubStrInstanceNameSpace ?? string.Empty);
            xeleReturn.SetAttributeValue("TaxonomyNameSpace", PropPubStrTaxonomyNameSpace ?? string.Empty);
            xeleReturn.SetAttributeValue("PeriodId", PropPubIntPeriodId.ToString());
            xeleReturn.SetAttributeValue("XSDPath", PropPubStrXSDPath ?? string.Empty);
            xeleReturn.SetAttributeValue("Version", PropPubStrVersion ?? string.Empty);
            xeleReturn.SetAttributeValue("Href", PropPubStrHref ?? string.Empty);
            xeleReturn.SetAttributeValue("Status", PropPubBoolIsActive);

            // Both branches leave the attribute present with the current flag. Entries created
            // without IsValidated or IsEncryptionReq gain them here, after which FunPubSelect's
            // defaults no longer apply.
            if (xeleReturn.Attribute("IsValidated") == null)
            {
                xeleReturn.Add(new XAttribute("IsValidated", PropPubBoolIsValidated));
            }
            else
            {
                xeleReturn.SetAttributeValue("IsValidated", PropPubBoolIsValidated);
            }
            if (xeleReturn.Attribute("IsEncryptionReq") == null)
            {
                xeleReturn.Add(new XAttribute("IsEncryptionReq", PropPubBoolIsEncryptionReq));
            }
            else
            {
                xeleReturn.SetAttributeValue("IsEncryptionReq", PropPubBoolIsEncryptionReq);
            }

            // Only the matched element was changed; Save writes the whole document back to
            // Returns.xml.
            xdocReturns.Save(PriConstStrReturnPath);
        }

        #endregion

        #region "Select A Return"

        /// <summary>
        /// Loads one return by Id and, when it has an XSDPath, attaches its prelink bases from the
        /// return's PreLnkBases.xml.
        /// </summary>
        public ClsReturn FunPubSelect(int ParamIntId)
        {
            XDocument xdocReturns = XDocument.Load(PriConstStrReturnPath);

            var xeleReturns = xdocReturns.Descendants("Return").Where(xele => int.Parse(xele.Attribute("Id").Value) == ParamIntId);
            // No match and duplicate Ids both throw; the message lists every catalogued Id, such
            // as "Possible Returns are: 1001,1002".
            if (xeleReturns.Count() != 1)
            {
                throw new Exception("In-valid Return Id! Possible Returns are: " + string.Join(",",
                                                                                               xdocReturns.Descendants("Return")
                                                                                                          .Select(a => a.Attribute("Id").Value).ToArray()));
            }
            // A missing IsValidated reads as true and a missing IsEncryptionReq as false; any
            // other missing attribute makes .Value throw NullReferenceException.
            var ret = xeleReturns.Select(xeleFirstRow => new ClsReturn
                {
                    PropPubIntId = ParamIntId,
                    PropPubStrName = xeleFirstRow.Attribute("Name").Value,
                    PropPubStrInstanceNameSpace = xeleFirstRow.Attribute("InstanceNameSpace").Value,
                    PropPubStrTaxonomyNameSpace = xeleFirstRow.Attribute("TaxonomyNameSpace").Value,
                    PropPubIntPeriodId = int.Parse(xeleFirstRow.Attribute("PeriodId").Value),
                    PropPubStrXSDPath = xeleFirstRow.Attribute("XSDPath").Value,
                    PropPubStrVersion = xeleFirstRow.Attribute("Version").Value,
                    PropPubStrHref = xeleFirstRow.Attribute("Href").Value,
                    PropPubBoolIsActive = Convert.ToBoolean(xeleFirstRow.Attribute("Status").Value),
                    PropPubBoolIsValidated = (xeleFirstRow.Attribute("IsValidated") == null) ? true : Convert.ToBoolean(xeleFirstRow.Attribute("IsValidated").Value),
                    PropPubBoolIsEncryptionReq = (xeleFirstRow.Attribute("IsEncryptionReq") == null) ? false : Convert.ToBoolean(xeleFirstRow.Attribute("IsEncryptionReq").Value)
                }).First();

            // A return saved by FunPubSave has XSDPath empty, so it comes back with
            // PropPubLstPreLnkBase left null.
            if (ret.PropPubStrXSDPath != null && ret.PropPubStrXSDPath != string.Empty)
            {

                // The Id is appended straight after the root, as in root + "1001\PreLnkBases.xml".
                String PreLnkBaseFileName = PriConstStrDataRepoPath
                                            + ParamIntId
                                            + @"\PreLnkBases.xml";
                XDocument xdocPreLnkBases = XDocument.Load(PreLnkBaseFileName);
                // The file is read now, but the Select is deferred: each enumeration of
                // PropPubLstPreLnkBase builds new ClsPreLnkBase objects and calls
                // FunPubSelectByPreLnkBaseRoleURI again for every element. Changes made to objects
                // from one enumeration are therefore not seen in the next.
                ret.PropPubLstPreLnkBase = xdocPreLnkBases.Descendants("PreLnkBase").Select(a => new ClsPreLnkBase
                    {
                        PropPubIntId = int.Parse(a.Attribute("Id").Value),
                        PropPubStrName = a.Attribute("Name").Value,
                        PropPubStrRoleURI = a.Attribute("RoleURI").Value,
                        PropPubBoolIsSelected = bool.Parse(a.Attribute("IsSelected").Value),
                        PropPubBoolIsPriEleVert = bool.Parse(a.Attribute("IsPriEleVert").Value),
                        PropPubLstDimDoms = new ClsDimDoms().FunPubSelectByPreLnkBaseRoleURI(ParamIntId, a.Attribute("RoleURI").Value),
                        PropPubBoolIsScenario = bool.Parse(a.Attribute("IsScenario").Value),
                        PropPubBoolIsClmnMap = bool.Parse(a.Attribute("IsClmnMap").Value)
                    });
            }
            return ret;
        }

        #endregion

        #region "Select All Return"

        /// <summary>
        /// Deferred query over a document loaded at call time. Attributes are read only when the
        /// caller enumerates, so a Return missing Name or another required attribute throws then.
        /// IsEncryptionReq is not read and stays false.
        /// </summary>
        public IEnumerable<ClsReturn> FunPubSelectAll()
        {
            XDocument xdocReturns = XDocument.Load(PriConstStrReturnPath);

            return from ele in (xdocReturns.Descendants("Return"))
                   select new ClsReturn
                   {
                       PropPubIntId = int.Parse(ele.Attribute("Id").Value),
                       PropPubStrName = ele.Attribute("Name").Value,
                       PropPubStrInstanceNameSpace = ele.Attribute("InstanceNameSpace").Value,
                       PropPubStrTaxonomyNameSpace = ele.Attribute("TaxonomyNameSpace").Value,
                       PropPubIntPeriodId = int.Parse(ele.Attribute("PeriodId").Value),
                       PropPubStrXSDPath = ele.Attribute("XSDPath").Value,
                       PropPubStrVersion = ele.Attribute("Version").Value,
                       PropPubStrHref = ele.Attribute("Href").Value,
                       PropPubBoolIsActive = Convert.ToBoolean(ele.Attribute("Status").Value),
                       PropPubBoolIsValidated = (ele.Attribute("IsValidated") == null) ? true : Convert.ToBoolean(ele.Attribute("IsValidated").Value)
                   };
        }

        /// <summary>
        /// Returns Max Return ID
        /// Default Returns 1000;
        /// </summary>
        /// <returns></returns>
        public int MaxReturnId()
        {
            XDocument xdocReturns = XDocument.Load(PriConstStrReturnPath);
            var rtnDoc = from rtn in (xdocReturns.Descendants("Return"))
                         select rtn;

            // The empty case returns the 1000 base, so Max is never applied to an empty sequence,
            // which would throw InvalidOperationException.
            if (rtnDoc.Count() == 0)
            {
                return 1000;
            }

            else
            {
                // Every Id is parsed as int, so one non-numeric Id makes the whole call throw
                // FormatException.
                return (from ele in (xdocReturns.Descendants("Return"))
                        select int.Parse(ele.Attribute("Id").Value)).Max();
            }
        }

        #endregion

        #region "select return by Login Id"

        /// <summary>
        /// Admins, whose RoleId equals the AdminRoleId setting, get every active return. Other
        /// users get the active returns whose Id is in their category's form list, with only Id and
        /// Name filled in.
        /// </summary>
        public IEnumerable<ClsReturn> FunPubSelectAllActiveFormsByLoginId(string LoginId)
        {
            ClsUserModel user = new ClsUserModel().FunPubSelectUserByLoginId(LoginId);
            // int.Parse throws when the AdminRoleId setting is missing or not numeric.
            if (int.Parse(ConfigurationSettings.AppSettings["AdminRoleId"]) == user.PropPubIntRoleId)
            {
                return FunPubSelectAllActiveForms();
            }
            XDocument xdocReturns = XDocument.Load(PriConstStrReturnPath);
            // The category's form Ids come as one pipe-joined string, so "1001|1003" splits into
            // "1001" and "1003".
            var formCategorys = new ClsCategoryModel().FunPubStrGetFormsByCategoryId(user.PropPubIntCategoryId).Split('|');
            // The join compares the split strings with Id attributes as exact text, so " 1001" or
            // an empty segment from "1001||1003" matches nothing, and an Id repeated in the list
            // yields that return twice. Status is parsed when the result is enumerated.
            var Allowedforms = formCategorys.Join((xdocReturns.Descendants("Return")), xdocUser => xdocUser,
                            (Frm => Frm.Attribute("Id").Value),
                            ((xdocUser, Frm) => new { xdocUser, Frm })).Where(a => bool.Parse(a.Frm.Attribute("Status").Value)).Select(
                            a => new ClsReturn
                                {
                                    PropPubIntId = Convert.ToInt32(a.Frm.Attribute("Id").Value),
                                    PropPubStrName = a.Frm.Attribute("Name").Value,
                                }
                                );
            return (Allowedforms);
        }

        #endregion

        #region "Active And Category Returns"

        /// <summary>
        /// Builds a List inside the call, so parse errors surface here rather than in the caller.
        /// bool.Parse accepts true or false in any casing and throws FormatException for anything
        /// else.
        /// </summary>
        internal IEnumerable<ClsReturn> FunPubSelectAllActiveForms()
        {
            XDocument xdocReturns = XDocument.Load(PriConstStrReturnPath);
            IEnumerable<XElement> returns = xdocReturns.Descendants("Return").Where(xForm =>
                                                                                    bool.Parse(
                                                                                        xForm.Attribute("Status").Value));
            List<ClsReturn> lstReturns = new List<ClsReturn>();
            ClsReturn ret;
            foreach (XElement xForm in returns)
            {
                ret = new ClsReturn();
                ret.PropPubIntId = Convert.ToInt32(xForm.Attribute("Id").Value);
                ret.PropPubStrName = xForm.Attribute("Name").Value;
                ret.PropPubIntPeriodId = Convert.ToInt32(xForm.Attribute("PeriodId").Value);
                ret.PropPubStrTaxonomyNameSpace = xForm.Attribute("TaxonomyNameSpace").Value;
                ret.PropPubStrXSDPath = xForm.Attribute("XSDPath").Value;
                ret.PropPubStrInstanceNameSpace = xForm.Attribute("InstanceNameSpace").Value;
                ret.PropPubBoolIsActive = Convert.ToBoolean(xForm.Attribute("Status").Value);
                ret.PropPubBoolIsValidated = (xForm.Attribute("IsValidated") == null) ? true : Convert.ToBoolean(xForm.Attribute("IsValidated").Value);
                ret.PropPubStrVersion = xForm.Attribute("Version").Value;
                ret.PropPubStrHref = xForm.Attribute("Href").Value;
                lstReturns.Add(ret);
            }
            // Callers receive the List itself typed as IEnumerable.
            IEnumerable<ClsReturn> retReturn = lstReturns;
            return retReturn;
        }

        /// <summary>
        /// Returns only the PeriodId, as text. int.Parse throws FormatException on non-numeric
        /// input, and FunPubSelect throws for an unknown Id.
        /// </summary>
        internal string FunPubStrSelectByReturnId(string Id)
        {
            return FunPubSelect(int.Parse(Id)).PropPubIntPeriodId.ToString();
        }

        /// <summary>
        /// Returns every return, active or not, whose Id is absent from the category's form Id
        /// list. For the same file and list, FunPubSelectAllByCategory returns exactly the
        /// remaining returns.
        /// </summary>
        internal IEnumerable<ClsReturn> FunPubSelectAllByNotInCategory(int Cid)
        {
            List<int> id = new ClsCategoryModel().GetIntAllFormIdByCategoryId(Cid);
            XDocument xdocReturns =
                XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml");
            IEnumerable<XElement> returns =
                xdocReturns.Descendants("Return").Where(xForm => !id.Contains(Convert.ToInt32(xForm.Attribute("Id").Value)));
            List<ClsReturn> lstReturns = new List<ClsReturn>();
            ClsReturn ret;
            foreach (XElement xForm in returns)
            {
                ret = new ClsReturn();
                ret.PropPubIntId = Convert.ToInt32(xForm.Attribute("Id").Value);
                ret.PropPubStrName = xForm.Attribute("Name").Value;
                ret.PropPubIntPeriodId = Convert.ToInt32(xForm.Attribute("PeriodId").Value);
                ret.PropPubStrTaxonomyNameSpace = xForm.Attribute("TaxonomyNameSpace").Value;
                ret.PropPubStrXSDPath = xForm.Attribute("XSDPath").Value;
                ret.PropPubStrInstanceNameSpace = xForm.Attribute("InstanceNameSpace").Value;
                ret.PropPubBoolIsActive = Convert.ToBoolean(xForm.Attribute("Status").Value);
                ret.PropPubBoolIsValidated = (xForm.Attribute("IsValidated") == null) ? true : Convert.ToBoolean(xForm.Attribute("IsValidated").Value);
                ret.PropPubStrVersion = xForm.Attribute("Version").Value;
                ret.PropPubStrHref = xForm.Attribute("Href").Value;
                lstReturns.Add(ret);
            }
            return lstReturns;
        }

        /// <summary>
        /// Same mapping as FunPubSelectAllByNotInCategory, keeping only the returns listed in the
        /// category.
        /// </summary>
        internal IEnumerable<ClsReturn> FunPubSelectAllByCategory(int Cid)
        {
            List<int> id = new ClsCategoryModel().GetIntAllFormIdByCategoryId(Cid);
            XDocument xdocReturns =
                XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml");
            IEnumerable<XElement> returns =
                xdocReturns.Descendants("Return").Where(xForm => id.Contains(Convert.ToInt32(xForm.Attribute("Id").Value)));
            List<ClsReturn> lstReturns = new List<ClsReturn>();
            ClsReturn ret;
            foreach (XElement xForm in returns)
            {
                ret = new ClsReturn();
                ret.PropPubIntId = Convert.ToInt32(xForm.Attribute("Id").Value);
                ret.PropPubStrName = xForm.Attribute("Name").Value;
                ret.PropPubIntPeriodId = Convert.ToInt32(xForm.Attribute("PeriodId").Value);
                ret.PropPubStrTaxonomyNameSpace = xForm.Attribute("TaxonomyNameSpace").Value;
                ret.PropPubStrXSDPath = xForm.Attribute("XSDPath").Value;
                ret.PropPubStrInstanceNameSpace = xForm.Attribute("InstanceNameSpace").Value;
                ret.PropPubBoolIsActive = Convert.ToBoolean(xForm.Attribute("Status").Value);
                ret.PropPubBoolIsValidated = (xForm.Attribute("IsValidated") == null) ? true : Convert.ToBoolean(xForm.Attribute("IsValidated").Value);
                ret.PropPubStrVersion = xForm.Attribute("Version").Value;
                ret.PropPubStrHref = xForm.Attribute("Href").Value;
                lstReturns.Add(ret);
            }
            return lstReturns;
        }

        /// <summary>
        /// Returns true when no return has this name, so the name is still free, and false when one
        /// does. The comparison is ordinal and case-sensitive, so "Tax" and "tax" differ. Only
        /// direct Return children of the Returns root are checked.
        /// </summary>
        public bool FunPubBoolIsExist(string ParamReturnName)
        {
            XDocument xdocReturns = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\Returns.xml");
            int cnt =
                xdocReturns.Element("Returns").Elements("Return").Where(
                    xForm => xForm.Attribute("Name").Value == ParamReturnName.ToString()).Count();
            if (cnt > 0) return false; else return true;
        }

        /// <summary>
        /// Rename variant: the return with ReturnId is skipped, so keeping its own name returns
        /// true, while a name used by another return returns false.
        /// </summary>
        public bool FunPubBoolIsExist(string ParamReturnName, int ReturnId)
        {
            XDocument xdocReturns = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\Returns.xml");
            int cnt =
                xdocReturns.Element("Returns").Elements("Return").Where(
                    xForm => xForm.Attribute("Name").Value == ParamReturnName && int.Parse(xForm.Attribute("Id").Value) != ReturnId).Count();
            if (cnt > 0) return false; else return true;
        }


        #endregion

        #endregion
    }
}
