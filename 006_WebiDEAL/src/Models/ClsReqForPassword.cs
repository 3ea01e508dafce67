/*
 * Keeps password reset requests in XML_ResetPassReq.xml as Row elements with LoginId and IsReq
 * attributes. SetRequest raises the flag for a login and adds a row the first time that login
 * asks. SelectForReq tells whether any flag is raised, and SelectAllReq lists every row with its
 * user name. SelectForRequpdated clears the flag for the login held in PropPubStrLoginId. Every
 * method reloads the file, and the two writers save it straight back, so the file on disk is the
 * only shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Configuration;
using WebiDEAL.Models;

namespace WebiDEAL.Models
{
    public class ClsReqForPassword : ClsMasterModel
    {
        public string PropPubStrLoginId { get; set; }
        public bool PropPubBoolIsReq { get; set; }
        public string PropPubStrUserName { get; set; }

        public bool SetRequest(string LoginId)
        {
            try
            {
                XDocument xdocReq = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"]+ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ResetPassReq.xml");
                IEnumerable<XElement> xdocUser = from xReq in xdocReq.Descendants("Row")
                                                 where xReq.Attribute("LoginId").Value == LoginId
                                                 select xReq;

                // An existing row for the login is reused, so repeated requests add no duplicates;
                // otherwise a new row is appended under Document.
                if (xdocUser.Count() > 0)
                {
                    var RowToUpdate = xdocUser.First();
                    RowToUpdate.SetAttributeValue("IsReq", true);
                }
                else
                {                     
                    xdocReq.Element("Document").Add(new XElement("Row", new XAttribute("LoginId", LoginId), new XAttribute("IsReq", true)));
                }
                xdocReq.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ResetPassReq.xml");
                return true;
            }
            catch
            {
                // Any failure, such as a missing file or a missing Document element, is reported
                // only as false.
                return false;
            }
        }

        public bool SelectForReq()
        {
            XDocument xdocReq = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ResetPassReq.xml");
            // Rows are matched at any depth, and the method answers true as soon as at least one
            // row has IsReq set to true.
            IEnumerable<XElement> xdocUser = from xUser in xdocReq.Descendants("Row") where Convert.ToBoolean(xUser.Attribute("IsReq").Value) == true select xUser;
            if (xdocUser.Count() > 0)
                return true;
            else
                return false;
        }

        public IEnumerable<ClsReqForPassword> SelectAllReq()
        {
            XDocument xdocReq = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ResetPassReq.xml");
            // The query is deferred: the file is read now, but rows are projected, and each user
            // name is looked up through ClsUserModel, only when the result is enumerated, once per
            // enumeration.
            return from Usr in xdocReq.Descendants("Row") select new ClsReqForPassword { PropPubStrLoginId = Usr.Attribute("LoginId").Value, PropPubBoolIsReq = Convert.ToBoolean(Usr.Attribute("IsReq").Value), PropPubStrUserName = new ClsUserModel().FunPubSelectUserNameByLoginId(Usr.Attribute("LoginId").Value) };
        }

        /// <summary>
        /// PropPubStrLoginId must be set before calling; if no row has that login, First throws and
        /// the method returns false.
        /// </summary>
        public bool SelectForRequpdated()
        {
            try
            {
                XDocument xdocReq = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ResetPassReq.xml");
                var xReq = (from xUser in xdocReq.Element("Document").Elements("Row") where xUser.Attribute("LoginId").Value == this.PropPubStrLoginId select xUser).First();
                xReq.SetAttributeValue("IsReq", false);
                xdocReq.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ResetPassReq.xml");
                return true;
            }
            catch
            {
                return false;
            }

        }
    }
}
