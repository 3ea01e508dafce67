/*
 * Lists the PriEle entries that a return's PreLnkBases.xml places under the PreLnkBase with a
 * given role URI. As in ClsDimDoms, it first finds the return in Returns.xml and reads the
 * per-return file only when that return has a non-empty XSDPath. Each PriEle element's attributes
 * become one ClsPriEles object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Configuration;

namespace WebiDEAL.Models
{
    public class ClsPriEles
    {
        /// <summary>
        /// Per-return files live under RepositoryPath plus XmlDataBasePath, in a folder named by
        /// return id.
        /// </summary>
        private readonly string PriConstStrDataRepoPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"];
        private readonly string PriConstStrReturnPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml";

        private int _PropPubIntId;
        private String _PropPubStrPri;
        private String _PropPubStrPriText;
        private String _PropPubStrPerType;
        private String _PropPubStrDataType;
        private Boolean _PropPubBoolIsAbstract;
        private Boolean _PropPubBoolIsSelected;
        public int PropPubIntId
        {
            get { return _PropPubIntId; }
            set { _PropPubIntId = value; }
        }
        public String PropPubStrPri
        {
            get { return _PropPubStrPri; }
            set { _PropPubStrPri = value; }
        }
        public String PropPubStrPriText
        {
            get { return _PropPubStrPriText; }
            set { _PropPubStrPriText = value; }
        }
        public String PropPubStrPerType
        {
            get { return _PropPubStrPerType; }
            set { _PropPubStrPerType = value; }
        }
        public String PropPubStrDataType
        {
            get { return _PropPubStrDataType; }
            set { _PropPubStrDataType = value; }
        }
        public Boolean PropPubBoolIsAbstract
        {
            get { return _PropPubBoolIsAbstract; }
            set { _PropPubBoolIsAbstract = value; }
        }
        public Boolean PropPubBoolIsSelected
        {
            get { return _PropPubBoolIsSelected; }
            set { _PropPubBoolIsSelected = value; }
        }
        /// <summary>
        /// Throws if the return id is not in Returns.xml; returns null when its XSDPath is empty.
        /// </summary>
        public IEnumerable<ClsPriEles> FunPubSelectByPreLnkBaseRoleURI(int ParamIntReturnId, String ParamStrRoleURI)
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
                // The result is a deferred query over the already loaded document. int.Parse and
                // bool.Parse errors surface only when the caller enumerates it, and each
                // enumeration builds new ClsPriEles objects, so changes such as setting
                // PropPubBoolIsSelected do not carry over to a later enumeration.
                return (from b in (from a in XDoc1.Descendants("PreLnkBase")
                                   where a.Attribute("RoleURI").Value == ParamStrRoleURI
                                   select a).Descendants("PriEle")
                        select new ClsPriEles
                        {
                            // Every listed attribute is required, and IsAbstr and Selected must
                            // parse as true or false in any letter case; when no PreLnkBase
                            // matches the role URI, the sequence is empty.
                            PropPubStrPerType = b.Attribute("PerType").Value,
                            PropPubStrDataType = b.Attribute("DataType").Value,
                            PropPubBoolIsAbstract = bool.Parse(b.Attribute("IsAbstr").Value),
                            PropPubStrPri = b.Attribute("Pri").Value,
                            PropPubIntId = int.Parse(b.Attribute("Id").Value),
                            PropPubStrPriText = b.Attribute("PriText").Value,
                            PropPubBoolIsSelected = bool.Parse(b.Attribute("Selected").Value)
                        });
            }
            else return null;
        }
    }
}
