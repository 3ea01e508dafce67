/*
 * Reads and updates the dimension and domain entries stored in a return's PreLnkBases.xml. The
 * lookup first finds the return's record in Returns.xml. It reads PreLnkBases.xml only when that
 * record has a non-empty XSDPath, then collects the DimDom elements under the PreLnkBase with the
 * given role URI and groups them by their Dim attribute into ClsDimDoms objects, each holding its
 * ClsDoms list. The save path picks a PreLnkBase by Id instead, copies alternative texts onto the
 * matching DimDom elements and writes the file back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Configuration;

namespace WebiDEAL.Models
{
    public class ClsDimDoms
    {
        /// <summary>
        /// Root folder of the XML data store; each return keeps its files in a subfolder named
        /// after its numeric id.
        /// </summary>
        private readonly string PriConstStrDataRepoPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"];
        /// <summary>
        /// Catalog of returns, consulted before any per-return file is read.
        /// </summary>
        private readonly string PriConstStrReturnPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml";

        private Decimal _PropPubDecDimOrder;
        private String _PropPubStrDim;
        private String _PropPubStrDimText;
        private Boolean _PropPubBoolIsTypeDim;
        private IEnumerable<ClsDoms> _PropPubLstDoms;
        public Decimal PropPubDecDimOrder
        {
            get { return _PropPubDecDimOrder; }
            set { _PropPubDecDimOrder = value; }
        }
        public String PropPubStrDim
        {
            get { return _PropPubStrDim; }
            set { _PropPubStrDim = value; }
        }
        public String PropPubStrDimText
        {
            get { return _PropPubStrDimText; }
            set { _PropPubStrDimText = value; }
        }
        public Boolean PropPubBoolIsTypeDim
        {
            get { return _PropPubBoolIsTypeDim; }
            set { _PropPubBoolIsTypeDim = value; }
        }
        public IEnumerable<ClsDoms> PropPubLstDoms
        {
            get { return _PropPubLstDoms; }
            set { _PropPubLstDoms = value; }
        }
        /// <summary>
        /// Throws if Returns.xml has no Return with this Id, or if the Id, Name or XSDPath
        /// attribute is missing. Returns null when XSDPath is empty, and an empty sequence when no
        /// PreLnkBase has the role URI.
        /// </summary>
        public IEnumerable<ClsDimDoms> FunPubSelectByPreLnkBaseRoleURI(int ParamIntReturnId, String ParamStrRoleURI)
        {
            XDocument XDoc = XDocument.Load(PriConstStrReturnPath);

            ClsReturn objReturn = (from xele in XDoc.Descendants("Return")
                                   where int.Parse(xele.Attribute("Id").Value) == ParamIntReturnId
                                   select new ClsReturn
                                   {
                                       PropPubIntId = ParamIntReturnId,
                                       PropPubStrName = xele.Attribute("Name").Value,
                                       PropPubStrXSDPath = xele.Attribute("XSDPath").Value
                                   }).First();

            if (objReturn.PropPubStrXSDPath != null && objReturn.PropPubStrXSDPath != string.Empty)
            {
                XDocument XDoc1 = XDocument.Load(PriConstStrDataRepoPath + "/" + ParamIntReturnId + "/PreLnkBases.xml");

                // This query is deferred, so it is rerun over the loaded document each time it is
                // enumerated: in the Distinct below, and in every per-dimension filter and First
                // call in the loop.
                var XEles = from a in (from PreLnkBase in XDoc1.Descendants("PreLnkBase")
                                       where PreLnkBase.Attribute("RoleURI").Value == ParamStrRoleURI
                                       select PreLnkBase).Descendants("DimDom")
                            select a;

                var LstDims = XEles.Select(a => a.Attribute("Dim").Value).Distinct();

                List<ClsDimDoms> LstDimDoms = new List<ClsDimDoms>();

                foreach (String Dim in LstDims)
                {
                    // Example: DimDom entries with Dim values A, B, A give two results, A holding
                    // the domains of its two entries and B holding one.
                    var XEle = from a in XEles
                               where a.Attribute("Dim").Value == Dim
                               select a;

                    List<ClsDoms> LstDoms = new List<ClsDoms>();

                    foreach (var xele in XEle)
                    {
                        // Id, Dom and DomText are required on every DimDom; a missing AltTxt
                        // becomes an empty string.
                        LstDoms.Add(new ClsDoms
                        {
                            PropPubIntId = int.Parse(xele.Attribute("Id").Value),
                            PropPubStrDom = xele.Attribute("Dom").Value,
                            PropPubStrDomText = xele.Attribute("DomText").Value,
                            PropPubStrAltTxt = xele.Attribute("AltTxt") != null ? xele.Attribute("AltTxt").Value : string.Empty
                        });
                    }

                    // Dimension-level values come only from the group's first DimDom; differing
                    // DimOrder, DimText or TypeDim values on later entries are ignored.
                    LstDimDoms.Add(new ClsDimDoms
                    {
                        PropPubDecDimOrder = decimal.Parse(XEle.First().Attribute("DimOrder").Value),
                        PropPubStrDim = XEle.First().Attribute("Dim").Value,
                        PropPubStrDimText = XEle.First().Attribute("DimText").Value,
                        PropPubLstDoms = LstDoms.AsEnumerable(),
                        PropPubBoolIsTypeDim = bool.Parse(XEle.First().Attribute("TypeDim").Value)
                    });
                }

                return LstDimDoms.AsEnumerable();
            }
            else
                return null;
        }

        /// <summary>
        /// Picks the PreLnkBase by its Id attribute rather than by role URI, and touches only
        /// DimDom elements whose Dim equals StrDimension.
        /// </summary>
        public void FunPubSave(int IntReturnId, int IntPreLnkBaseId, string StrDimension, IEnumerable<ClsDoms> LstDoms)
        {
            XDocument XDoc1 = XDocument.Load(PriConstStrDataRepoPath + "/" + IntReturnId + "/PreLnkBases.xml");
            var XEles = from xele in (from PreLnkBase in XDoc1.Descendants("PreLnkBase")
                                      where PreLnkBase.Attribute("Id").Value == IntPreLnkBaseId.ToString()
                                      select PreLnkBase).Descendants("DimDom")
                        where xele.Attribute("Dim").Value == StrDimension
                        select xele;

            foreach (XElement XEle in XEles)
            {
                // Each element must have a ClsDoms with the same Dom, or First throws and the file
                // is left unsaved; a null alternative text removes the AltTxt attribute.
                XEle.SetAttributeValue("AltTxt", LstDoms.First(a => a.PropPubStrDom == XEle.Attribute("Dom").Value).PropPubStrAltTxt);
            }
            // Overwrites the whole file with the modified document.
            XDoc1.Save(PriConstStrDataRepoPath + "/" + IntReturnId + "/PreLnkBases.xml");
        }
    }
}
