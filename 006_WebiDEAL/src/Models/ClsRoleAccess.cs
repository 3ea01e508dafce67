/*
 * Stores permission flags (new, edit, view, approve) for each role and option as Row elements in
 * an XML file, and reads them back. The file's path joins the RepositoryPath and XmlDataBasePath
 * app settings with XML_RoleAccess.xml. The insert and update methods write the current object's
 * properties to that file, while the select and access-check methods build new instances from it.
 * The access checks first map a login to a role through XML_User.xml, and a role equal to the
 * AdminRoleId setting gets every flag without reading stored values. Each call reloads the whole
 * file, and each write saves all of it, so no state is kept between calls apart from the file
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Configuration;
using System.IO;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Each instance stands for one Row: OptionId and RoleId identify it, and the four booleans are
    /// its flags.
    /// </summary>
    public class ClsRoleAccess
    {
        public string PropPubStrOptionId { get; set; }
        public int PropPubIntRoleId { get; set; }
        /// <summary>
        /// Despite the prefix, the four flags are bools; XAttribute writes them as "true" or
        /// "false", which bool.Parse reads back.
        /// </summary>
        public bool PropPubIntHasNew { get; set; }
        public bool PropPubIntHasEdit { get; set; }
        public bool PropPubIntHasView { get; set; }
        public bool PropPubIntHasApprove { get; set; }

        /// <summary>
        /// Writes a fresh file that holds only this instance's row and replaces whatever was at
        /// that path; the insert method calls it only when the file is absent.
        /// </summary>
        private void FunPubVoidCreateRoleAccess()
        {
            // Creating XDocument
            XDocument Xdoc = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                                new XComment("***** RoleAccess Details ******"),
                new XElement("Document",
                    new XElement("Row",
                        new XAttribute("OptionId", PropPubStrOptionId),
                        new XAttribute("RoleId", PropPubIntRoleId),
                        new XAttribute("HasNew", PropPubIntHasNew),
                        new XAttribute("HasEdit", PropPubIntHasEdit),
                        new XAttribute("HasView", PropPubIntHasView),
                        new XAttribute("HasApprove", PropPubIntHasApprove)
                    )
                )
            );

            // The path is plain concatenation, so the settings must supply their own trailing
            // separators.
            Xdoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml");
        }

        /// <summary>
        /// Appends this instance as a new Row without checking for an existing row with the same
        /// OptionId and RoleId, so lookups that take the first match would ignore the added
        /// duplicate.
        /// </summary>
        public void FunPubVoidInsertRoleAccess()
        {
            // A missing file is created with this row as its first entry instead of being loaded.
            if (!(File.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml")))
                FunPubVoidCreateRoleAccess();
            else
            {
                // Loading from a file  
                XDocument Xdoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml");
                // If the root element is not named Document, Element returns null and this line
                // throws before anything is saved.
                Xdoc.Element("Document").Add(
                    new XElement("Row",
                    new XAttribute("OptionId", PropPubStrOptionId),
                    new XAttribute("RoleId", PropPubIntRoleId),
                    new XAttribute("HasNew", PropPubIntHasNew),
                    new XAttribute("HasEdit", PropPubIntHasEdit),
                    new XAttribute("HasView", PropPubIntHasView),
                    new XAttribute("HasApprove", PropPubIntHasApprove)
                    )
                );
                Xdoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml");
            }
        }

        /// <summary>
        /// Overwrites the four flags of the first row that matches this instance's RoleId and
        /// OptionId; the file and a matching row must exist, otherwise Load or First throws and
        /// nothing is saved.
        /// </summary>
        public void FunPubVoidUpdateRoleAccess()
        {
            // Loading from a file  
            XDocument Xdoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml");

            // Matching compares strings, so RoleId 5 matches a stored "5" but not "05", and
            // OptionId is compared case-sensitively.
            XElement row = Xdoc.Descendants("Row").Where(
                XRoleDoc => XRoleDoc.Attribute("RoleId").Value.ToString() == PropPubIntRoleId.ToString() &&
                XRoleDoc.Attribute("OptionId").Value.ToString() == PropPubStrOptionId.ToString()
                ).First();

            row.SetAttributeValue("HasNew", PropPubIntHasNew);
            row.SetAttributeValue("HasEdit", PropPubIntHasEdit);
            row.SetAttributeValue("HasView", PropPubIntHasView);
            row.SetAttributeValue("HasApprove", PropPubIntHasApprove);

            Xdoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml"); ;
        }

        /// <summary>
        /// Returns every row stored for the role. The file is read when this method runs, but the
        /// filtering and parsing run only when the result is enumerated, so a bad RoleId or flag
        /// value throws during enumeration, not here.
        /// </summary>
        public IEnumerable<ClsRoleAccess> FunPubSelectRoleAccess(int ParamIntRoleId)
        {
            // The AdminRoleId setting must parse as an integer, or this throws before the file is
            // read.
            if (ParamIntRoleId == int.Parse(ConfigurationSettings.AppSettings["AdminRoleId"]))
            {
                // Admin rows keep their stored OptionId but report every flag as true; an admin
                // role with no stored rows yields an empty sequence.
                return from XDoc in XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml").Descendants("Row").Where(RA => int.Parse(RA.Attribute("RoleId").Value) == ParamIntRoleId)
                       select new ClsRoleAccess
                       {
                           PropPubStrOptionId = XDoc.Attribute("OptionId").Value,
                           PropPubIntRoleId = int.Parse(XDoc.Attribute("RoleId").Value),
                           PropPubIntHasNew = true,
                           PropPubIntHasEdit = true,
                           PropPubIntHasView = true,
                           PropPubIntHasApprove = true
                       };
            }
            else
                return from XDoc in XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml").Descendants("Row").Where(RA => int.Parse(RA.Attribute("RoleId").Value) == ParamIntRoleId)
                       select new ClsRoleAccess
                       {
                           PropPubStrOptionId = XDoc.Attribute("OptionId").Value,
                           PropPubIntRoleId = int.Parse(XDoc.Attribute("RoleId").Value),
                           PropPubIntHasNew = bool.Parse(XDoc.Attribute("HasNew").Value),
                           PropPubIntHasEdit = bool.Parse(XDoc.Attribute("HasEdit").Value),
                           PropPubIntHasView = bool.Parse(XDoc.Attribute("HasView").Value),
                           PropPubIntHasApprove = bool.Parse(XDoc.Attribute("HasApprove").Value)
                       };
        }

        /// <summary>
        /// Answers one permission for a login: ParamAction is appended to "Has", so "Edit" reads
        /// HasEdit, and it must name one of the four flag attributes.
        /// </summary>
        public bool FunPubIsAccessible(string ParamLoginId, string ParamAction, string ParamOptionId)
        {
            // Loading from a file  
            XDocument XLogin = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
            // The login must exist in XML_User.xml, otherwise First throws; only the first
            // matching user row is used.
            int RopeId = int.Parse(XLogin.Descendants("Row").Where(
               xml2 => xml2.Attribute("LoginId").Value == ParamLoginId).First().Attribute("RoleId").Value);

            // The admin check returns before the role access file is loaded, so an admin is
            // allowed any action on any option, including options that have no row.
            if (RopeId == int.Parse(ConfigurationSettings.AppSettings["AdminRoleId"]))
                return true;
            else
            {
                // Loading from a file  
                XDocument XRoleAccess = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml");

                var IsAccessible = XRoleAccess.Descendants("Row").Where(
                    xRoleAccess => xRoleAccess.Attribute("OptionId").Value.ToString() == ParamOptionId && int.Parse(xRoleAccess.Attribute("RoleId").Value.ToString()) == RopeId
                    ).Select(xRoleAccess => xRoleAccess.Attribute("Has" + ParamAction).Value).FirstOrDefault();

                // No row for this option and role means no access.
                if (IsAccessible == null)
                    return false;

                return bool.Parse(IsAccessible.ToString());
            }
        }

        /// <summary>
        /// Returns all four flags at once for a login and option, using the same user lookup and
        /// admin rule as the overload above.
        /// </summary>
        public ClsRoleAccess FunPubIsAccessible(string ParamLoginId, string ParamOptionId)
        {
            // Loading from a file  
            XDocument XLogin = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
            int RopeId = int.Parse(XLogin.Descendants("Row").Where(
               xml2 => xml2.Attribute("LoginId").Value == ParamLoginId).First().Attribute("RoleId").Value);

            if (RopeId == int.Parse(ConfigurationSettings.AppSettings["AdminRoleId"]))
            {
                // The admin result is built from the arguments, not from the file, so an option
                // without a row still gets full access.
                return new ClsRoleAccess { PropPubStrOptionId = ParamOptionId, PropPubIntRoleId = RopeId, PropPubIntHasNew = true, PropPubIntHasEdit = true, PropPubIntHasView = true, PropPubIntHasApprove = true };
            }
            else
            {
                // Loading from a file  
                XDocument XRoleAccess = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_RoleAccess.xml");

                var IsAccessible = XRoleAccess.Descendants("Row").Where(
                    XDoc => XDoc.Attribute("OptionId").Value == ParamOptionId && int.Parse(XDoc.Attribute("RoleId").Value) == RopeId
                    );

                // As in the overload that takes an action, a missing row here is not an error:
                // the caller gets an all-false object for that option and role.
                if (IsAccessible.Count() > 0)
                {
                    // When duplicate rows exist, only the first is used; Count has already
                    // enumerated the filter once, and this enumerates it again.
                    return (from XDoc in IsAccessible
                            select new ClsRoleAccess
                            {
                                PropPubStrOptionId = XDoc.Attribute("OptionId").Value,
                                PropPubIntRoleId = int.Parse(XDoc.Attribute("RoleId").Value),
                                PropPubIntHasNew = bool.Parse(XDoc.Attribute("HasNew").Value),
                                PropPubIntHasEdit = bool.Parse(XDoc.Attribute("HasEdit").Value),
                                PropPubIntHasView = bool.Parse(XDoc.Attribute("HasView").Value),
                                PropPubIntHasApprove = bool.Parse(XDoc.Attribute("HasApprove").Value)
                            }).First();
                }
                else
                {
                    // Keeps the requested OptionId and the resolved RoleId, so the caller can tell
                    // which option and role were denied.
                    return new ClsRoleAccess { PropPubStrOptionId = ParamOptionId, PropPubIntRoleId = RopeId, PropPubIntHasNew = false, PropPubIntHasEdit = false, PropPubIntHasView = false, PropPubIntHasApprove = false };
                }
            }
        }
    }
}
