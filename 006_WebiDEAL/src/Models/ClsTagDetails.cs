/*
 * Holds the details of one tagged value in a return (its value, unit, data type, period, primary
 * and dimension tags, context and dates) and reads per-return metadata settings. ClsTagDetails
 * only carries data; ClsMetadataWS loads each Return entry of a repository XML file into an object
 * with the return id and its metadata and mandatory field strings. The file location comes from
 * application settings and is read once per instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Xml.Serialization;
using TaxonomyLoader;
using TblLinkBase;
using CommonClass;
using System.Configuration;

namespace WebiDEAL.Models
{
    public class ClsTagDetails
    {
        private string PriPubStrValue;
        public string PropPubStrValue
        {
            get { return PriPubStrValue; }
            set { PriPubStrValue = value; }
        }
        private string PriPubStrUnitref;
        public string PropPubStrUnitref
        {
            get { return PriPubStrUnitref; }
            set { PriPubStrUnitref = value; }
        }
        private string PriPubStrDataType;
        public string PropPubStrDataType
        {
            get { return PriPubStrDataType; }
            set { PriPubStrDataType = value; }
        }
        private string PriPubStrPeriodType;
        public string PropPubStrPeriodType
        {
            get { return PriPubStrPeriodType; }
            set { PriPubStrPeriodType = value; }
        }
        private string PriPubLstXmlNodeTagPrimary;
        public string PropPubLstXmlNodeTagPrimary
        {
            get { return PriPubLstXmlNodeTagPrimary; }
            set { PriPubLstXmlNodeTagPrimary = value; }
        }

        /// <summary>
        /// Dimension tags are kept as a sequence, so one value can carry several, while the primary
        /// tag is a single string.
        /// </summary>
        private IEnumerable<string> PriPubLstXmlNodeTagDimension;
        public IEnumerable<string> PropPubLstXmlNodeTagDimension
        {
            get { return PriPubLstXmlNodeTagDimension; }
            set { PriPubLstXmlNodeTagDimension = value; }
        }
        /// <summary>
        /// Typed as object, so any context reference value can be stored here; callers have to cast
        /// it back to the type they put in.
        /// </summary>
        private object PriPubObjContextRef;
        public object PropPubObjContextRef
        {
            get { return PriPubObjContextRef; }
            set { PriPubObjContextRef = value; }
        }
        private string PriPubObjFNIdRef;
        public string PropPubObjFNIdRef
        {
            get { return PriPubObjFNIdRef; }
            set { PriPubObjFNIdRef = value; }
        }

        /// <summary>
        /// The multiplier and both dates are kept as text; nothing here parses or checks them.
        /// </summary>
        private string PriPubIntMultiplier;
        public string PropPubIntMultiplier
        {
            get { return PriPubIntMultiplier; }
            set { PriPubIntMultiplier = value; }
        }

        private string PriPubDTDateFrom;
        public string PropPubDTDateFrom
        {
            get { return PriPubDTDateFrom; }
            set { PriPubDTDateFrom = value; }
        }

        private string PriPubDTDateTo;
        public string PropPubDTDateTo
        {
            get { return PriPubDTDateTo; }
            set { PriPubDTDateTo = value; }
        }

        private bool PriPubBoolIsScenario;
        public bool PropPubBoolIsScenario
        {
            get { return PriPubBoolIsScenario; }
            set { PriPubBoolIsScenario = value; }
        }
    }

    public class ClsMetadataWS
    {
        /// <summary>
        /// The two settings and the file name are joined as they stand, with no separator added, so
        /// each setting has to supply its own trailing separator. The path is fixed when the
        /// instance is created.
        /// </summary>
        private readonly string PriConstStrDataRepoPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "ReturnsMetadataWS.xml";

        private int PriPubIntReturnId;
        public int PropPubIntReturnId
        {
            get { return PriPubIntReturnId; }
            set { PriPubIntReturnId = value; }
        }

        private string PriPubStrMetadataFields;
        public string PropPubStrMetadataFields
        {
            get { return PriPubStrMetadataFields; }
            set { PriPubStrMetadataFields = value; }
        }

        private string PriPubStrMandatoryFields;
        public string PropPubStrMandatoryFields
        {
            get { return PriPubStrMandatoryFields; }
            set { PriPubStrMandatoryFields = value; }
        }

        /// <summary>
        /// Returns null, not an empty sequence, when the file is missing, so callers have to check
        /// for null before enumerating.
        /// </summary>
        public IEnumerable<ClsMetadataWS> FunPubSelectAll()
        {
            if (File.Exists(PriConstStrDataRepoPath))
            {
                XDocument XDocXml = XDocument.Load(PriConstStrDataRepoPath);
                // The file is loaded at once, but the projection runs lazily. A Return lacking an
                // Id, MetadataFields or MandatoryFields attribute throws a NullReferenceException,
                // and a non-numeric Id throws a FormatException, only when the result is
                // enumerated. Descendants finds Return elements at any depth; for example, <Return
                // Id="3" .../> yields PropPubIntReturnId 3.
                return (from a in XDocXml.Descendants("Return")
                        select new ClsMetadataWS
                        {
                            PropPubIntReturnId = int.Parse(a.Attribute("Id").Value),
                            PropPubStrMetadataFields = a.Attribute("MetadataFields").Value,
                            PropPubStrMandatoryFields = a.Attribute("MandatoryFields").Value
                        }).AsEnumerable();
            }
            else
                return null;
        }
    }
}
