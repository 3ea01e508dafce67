/*
 * Reads provider rows from an XML file and returns them as a list of ClsDBProvider objects, each
 * holding an integer id and a name. The class is both the record and its loader, so a caller
 * creates an instance and calls FunPubCDPSelect to get a fresh list.
 */
#region Directives
using CommonClass;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Xml.Linq;
#endregion
namespace WebiDEAL.Models
{
    public class ClsDBProvider
    {
        int IntProviderId;
        public int PropPubIntProviderId
        {
            get { return IntProviderId; }
            set { IntProviderId = value; }
        }
        string StrProviderName;
        public string PropPubStrProviderName
        {
            get { return StrProviderName; }
            set { StrProviderName = value; }
        }
        public IEnumerable<ClsDBProvider> FunPubCDPSelect()   // select data from Xml
        {     
            // The path is plain string concatenation with no separator added, so the settings must
            // end with one; the file is read again on every call.
            XDocument xdoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_DB_Providers.xml");
            // Only direct Row children of the root Document element are read, in file order.
            IEnumerable<XElement> all = from xel in xdoc.Element("Document").Elements("Row")
                                        select xel;
            List<ClsDBProvider> Obj_listDBProvider = new List<ClsDBProvider>();
            foreach (XElement xel in all)
            {
                ClsDBProvider Obj_DBProvider = new ClsDBProvider();
                // A missing Provider_Id attribute throws NullReferenceException, and a non-numeric
                // value throws FormatException, so one bad row fails the whole load.
                Obj_DBProvider.PropPubIntProviderId = Convert.ToInt32(xel.Attribute("Provider_Id").Value);
                Obj_DBProvider.PropPubStrProviderName = xel.Attribute("ProviderName").Value;
                Obj_listDBProvider.Add(Obj_DBProvider);
            }
            return Obj_listDBProvider;
        }
    }
}
