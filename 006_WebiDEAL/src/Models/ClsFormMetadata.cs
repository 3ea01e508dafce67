/*
 * Looks up one form's metadata in XML_FormMetadata.xml and returns the markup inside its contents
 * element as a single-line string.
 */
using System;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Configuration;

namespace WebiDEAL.Models
{
    public class ClsFormMetadata
    {
        private int _PropPubIntFormId;
        private String _PropPubStrMDContent;
        public int PropPubIntFormId
        {
            get { return _PropPubIntFormId; }
            set { _PropPubIntFormId = value; }
        }
        public String PropPubStrMDContent
        {
            get { return _PropPubStrMDContent; }
            set { _PropPubStrMDContent = value; }
        }
        public ClsFormMetadata FunPubGetFormMetada(int IntFormId)
        {
            var XmlEles = from MD in XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_FormMetadata.xml").Descendants("form")
                          where int.Parse(MD.Attribute("id").Value) == IntFormId
                          select MD;
            // Count() runs the filter once and the projection below runs it again over the same
            // loaded document; a form id that appears more than once yields the first match.
            if (XmlEles.Count() > 0)
            {
                // Drops the first 10 and last 11 characters of the element's serialized XML, then
                // strips carriage returns and line feeds.
                return (from MD in XmlEles
                        select new ClsFormMetadata { PropPubIntFormId = IntFormId, PropPubStrMDContent = MD.Element("contents").ToString().Substring(10, MD.Element("contents").ToString().Length - 21).Replace("\r", "").Replace("\n", "") }).First();
            }
            else
            {
                // When the form is not found, this gives an object with FormId 0 and null content
                // rather than null.
                return new ClsFormMetadata();
            }
            }
    }
}
