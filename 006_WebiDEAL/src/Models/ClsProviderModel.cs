/*
 * Keeps a list of providers as Row elements in one XML file and maps each row to a
 * ClsProviderModel, with its ProviderId, ProviderName, ProviderType and IsActive attributes and a
 * ConnectionString child element. Each method builds the file path from the RepositoryPath and
 * XmlDataBasePath app settings and loads the whole file. Reads pass the stored connection string
 * through EncryptDecrypt.Decrypt. Writes pass it through EncryptDecrypt.Encrypt with the same key
 * and then save the whole file back. Insert and update take their values from this instance's
 * properties, so those properties must be set before the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Configuration;
using System.Web.Mvc;
using CommonClass;

namespace WebiDEAL.Models
{
    public class ClsProviderModel : ClsMasterModel
    {
        public int PropPubIntProviderId
        {
            get;
            set;
        }

        public string PropPubStrProviderName
        {
            get;
            set;
        }

        public string PropPubStrConnectionString
        {
            get;
            set;
        }
        public string PropPubStrProviderType
        {
            get;
            set;
        }

        public IEnumerable<SelectListItem> PropPubEnProviderType
        {
            get;
            set;
        }

        public bool PropPubBoolIsActive
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a lazy query sorted by name, so parsing, decryption and any missing-attribute
        /// error happen only when the caller enumerates it. It reads every child of the root
        /// whatever its name, unlike the other methods, which look only at Row elements.
        /// </summary>
        public IEnumerable<ClsProviderModel> FunPubSelectProviders()
        {

            XElement totaldoc = XElement.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "\\XML_Providers.xml");
            IEnumerable<ClsProviderModel> Xml2 = from dr in totaldoc.Elements().AsEnumerable()
                                                 select new ClsProviderModel()
                                                 {
                                                     PropPubIntProviderId = int.Parse(dr.Attribute("ProviderId").Value),
                                                     PropPubStrProviderName = dr.Attribute("ProviderName").Value,
                                                     PropPubStrConnectionString = EncryptDecrypt.Decrypt(dr.Element("ConnectionString").Value, "YOUR_CONNECTION_STRING_KEY"),
                                                     PropPubStrProviderType = dr.Attribute("ProviderType").Value,
                                                     PropPubBoolIsActive = Convert.ToBoolean(dr.Attribute("IsActive").Value)
                                                 };
            return Xml2.OrderBy(dr => dr.PropPubStrProviderName);

        }
        public ClsProviderModel FunPubSelectProviders(string Id)
        {
            XDocument indexdoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "\\XML_Providers.xml");
            // The ids are compared as exact strings, so "01001" does not match "1001". First
            // throws InvalidOperationException when no row matches.
            XElement XCompany = indexdoc.Descendants("Row").Where(xdoc => xdoc.Attribute("ProviderId").Value == Id).First();
            ClsProviderModel XML2 = new ClsProviderModel()
            {
                PropPubIntProviderId = int.Parse(XCompany.Attribute("ProviderId").Value),
                PropPubStrProviderName = XCompany.Attribute("ProviderName").Value,
                PropPubStrConnectionString = EncryptDecrypt.Decrypt(XCompany.Element("ConnectionString").Value, "YOUR_CONNECTION_STRING_KEY"),
                PropPubStrProviderType = XCompany.Attribute("ProviderType").Value,
                PropPubBoolIsActive = Convert.ToBoolean(XCompany.Attribute("IsActive").Value)
            };
            return XML2;
        }


        /// <summary>
        /// Writes this instance's current properties into the row with the given id. First throws
        /// if that id is absent. SetElementValue creates the ConnectionString element if the row
        /// lacks one, and a null attribute value removes that attribute.
        /// </summary>
        public void FunPubUpdateProvider(int ProviderId)
        {
            XDocument indexdoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "\\XML_Providers.xml");
            IEnumerable<XElement> XCompany = indexdoc.Descendants("Row").Where(xml2 => xml2.Attribute("ProviderId").Value == ProviderId.ToString());
            XElement EleDetails = XCompany.First();
            EleDetails.SetAttributeValue("ProviderName", PropPubStrProviderName);
            EleDetails.SetElementValue("ConnectionString", EncryptDecrypt.Encrypt(PropPubStrConnectionString, "YOUR_CONNECTION_STRING_KEY"));
            EleDetails.SetAttributeValue("ProviderType", PropPubStrProviderType);
            // The bool is written as "true" or "false", which both bool.Parse and
            // Convert.ToBoolean read back.
            EleDetails.SetAttributeValue("IsActive", PropPubBoolIsActive);
            indexdoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "\\XML_Providers.xml");
        }

        public void FunPubInsertProvider()
        {
            XDocument indexdoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "\\XML_Providers.xml");
            // The new id is one more than the largest existing ProviderId, or 1001 when the file
            // has no rows. For example, rows 1001 and 1005 give 1006. Ids freed by deleted rows
            // are not reused unless they were the largest.
            int Id;
            if (indexdoc.Descendants("Row").Count() > 0)
                Id = indexdoc.Descendants("Row").Select(Pro => int.Parse(Pro.Attribute("ProviderId").Value)).Max();
            else
                Id = 1000;

            Id = Id + 1;
            // The root element must be named Document; otherwise Element returns null and Add
            // throws.
            indexdoc.Element("Document").Add(new XElement("Row", new XAttribute("ProviderId", Id), new XAttribute("ProviderName", PropPubStrProviderName), new XElement("ConnectionString", EncryptDecrypt.Encrypt(PropPubStrConnectionString, "YOUR_CONNECTION_STRING_KEY")), new XAttribute("ProviderType", PropPubStrProviderType), new XAttribute("IsActive", PropPubBoolIsActive)));

            indexdoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "\\XML_Providers.xml");
        }

        /// <summary>
        /// The file is loaded as soon as the method is called, but the IsActive filter and the
        /// mapping run only when the result is enumerated. A row whose IsActive is not "true" or
        /// "false" makes bool.Parse throw at that point.
        /// </summary>
        public IEnumerable<ClsProviderModel> FunPubSelectAllActiveProviders()
        {
            XDocument indexdoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "\\XML_Providers.xml");
            IEnumerable<ClsProviderModel> XML2 = from XDoc in indexdoc.Descendants("Row").Where(XDoc => bool.Parse(XDoc.Attribute("IsActive").Value))
                                                 select new ClsProviderModel()
                                                 {
                                                     PropPubIntProviderId = int.Parse(XDoc.Attribute("ProviderId").Value),
                                                     PropPubStrProviderName = XDoc.Attribute("ProviderName").Value,
                                                     PropPubStrConnectionString = EncryptDecrypt.Decrypt(XDoc.Element("ConnectionString").Value, "YOUR_CONNECTION_STRING_KEY"),
                                                     PropPubStrProviderType = XDoc.Attribute("ProviderType").Value,
                                                     PropPubBoolIsActive = bool.Parse(XDoc.Attribute("IsActive").Value)
                                                 };
            return XML2;
        }
    }
}
