using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    public class ClsBankTypeModel
    {
        /// <summary>
        /// This variable used for PropPubIntBankTypeId 
        /// </summary>
        private string intPubBankTypeId;

        /// <summary>
        /// This variable used for PropPubIntBankTypeName
        /// </summary>
        private string stPubBankTypeName;

        /// <summary>
        /// Method used for get or set PropPubIntBankTypeId param
        /// </summary>
        public string PropPubIntBankTypeId
        {
            get { return intPubBankTypeId; }
            set { intPubBankTypeId = value; }
        }

        /// <summary>
        /// Method used for get or set PropPubIntBankTypeName param
        /// </summary>
        public string PropPubIntBankTypeName
        {
            get { return stPubBankTypeName; }
            set { stPubBankTypeName = value; }
        }

        /// <summary>
        /// This method is used for select the bank types 
        /// </summary>
        /// <returns>bankTypelist</returns>
        public IEnumerable<ClsBankTypeModel> FunPubCBTMSelect()
        {

            // The path is plain string concatenation of RepositoryPath, XmlDataBasePath and the
            // file name, so XmlDataBasePath must end with a separator. A missing file or malformed
            // XML throws here.
            XDocument doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_BankType.xml");

            // Only direct Row children of the root Document element are read. A root with another
            // name makes Element return null and this throws.
            IEnumerable<XElement> xmlBank =
            from XmlPeriod in doc.Element("Document").Elements("Row")
            select XmlPeriod;

            // The list keeps file order and does not remove duplicate Ids. A file with no Row
            // elements yields an empty list, not null.
            List<ClsBankTypeModel> bankTypelist = new List<ClsBankTypeModel>();
            ClsBankTypeModel bTM;

            foreach (XElement LPeriod in xmlBank)
            {
                bTM = new ClsBankTypeModel();
                // Each Row must carry both Id and Name attributes; a missing one throws a
                // NullReferenceException instead of skipping the row.
                bTM.intPubBankTypeId = LPeriod.Attribute("Id").Value;
                bTM.stPubBankTypeName = LPeriod.Attribute("Name").Value;
                bankTypelist.Add(bTM);
            }

            return bankTypelist.AsEnumerable();

        }

    }
}
