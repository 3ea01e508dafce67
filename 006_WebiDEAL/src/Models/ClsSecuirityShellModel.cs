/*
 * Stores roles and their per-option access rights in two XML files, XML_Role.xml and
 * XML_RoleAccess.xml, whose paths are built by joining the RepositoryPath and XmlDataBasePath app
 * settings with the file name. Each method loads the file it needs from disk, reads or edits its
 * Row elements with LINQ to XML, and saves it back; nothing is cached between calls. Role rows and
 * access rows are linked only by the RoleId attribute, so insert and update write the role row
 * first and then the access rows under the same id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Configuration;
using System.Web.Mvc;
namespace WebiDEAL.Models
{
    /// <summary>
    /// One type serves as the form model for a single role and as the object whose methods read and
    /// write the role files; the list methods return fresh instances of this same type.
    /// </summary>
    public class ClsSecuirityShellModel : ClsMasterModel
    {
        #region Properties
        public int PropPubIntRoleId { get; set; }
        [DisplayName("Role Description")]
        public string PropPubStrRoleStrName { get; set; }
        [DisplayName("Is Active")]
        public bool PropPubBoolIsActive { get; set; }
        /// <summary>
        /// Access rows for this role. Insert and non-admin update enumerate it, so it must be
        /// non-null there, and each item becomes one Row in XML_RoleAccess.xml.
        /// </summary>
        public IEnumerable<ClsRoleAccess> PropPubEnRoleAccess { get; set; }
        public IEnumerable<ClsOptionsModel> PropPubEnAllOptions { get; set; }
        #endregion

        #region constructor
         public ClsSecuirityShellModel()
        {
            // Every instance loads the full option list here, including each one created inside
            // the query projections further down.
            PropPubEnAllOptions = new ClsOptionsModel().FunPubSelectAllOptions(); 
        }
        #endregion constructor

         #region FunPubUpdateSecShell
         /// <summary>
         /// Writes the current Name, Status and access rows back for the existing role
         /// PropPubIntRoleId.
         /// </summary>
         public void FunPubUpdateSecShell()
         {

             XDocument XDocRole = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
             // First throws InvalidOperationException when no Row has this RoleId, and int.Parse
             // throws on a row before the match whose RoleId is missing or not numeric.
             XElement XRow = XDocRole.Descendants("Row").First(Rol => int.Parse(Rol.Attribute("RoleId").Value) == PropPubIntRoleId); ;
             // For the role whose id equals the AdminRoleId setting, only the name is changed; its
             // Status and its access rows in XML_RoleAccess.xml are left as they are.
             if (PropPubIntRoleId == int.Parse(ConfigurationSettings.AppSettings["AdminRoleId"]))
             {
                 XRow.SetAttributeValue("Name", PropPubStrRoleStrName);
                 XDocRole.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
             }
             else
             {
                 XRow.SetAttributeValue("Name", PropPubStrRoleStrName);
                 // XAttribute writes a bool as lowercase "true" or "false", which is the exact
                 // text FunPubSelectAllActiveRoles filters on.
                 XRow.SetAttributeValue("Status", PropPubBoolIsActive);
                 XDocRole.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");

                 XDocument XDocAccess = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_RoleAccess.xml");
                 // All existing access rows for the role are removed before the new set is added,
                 // so the result is a full replacement. For example, if role 3 had rows for
                 // options A and B and PropPubEnRoleAccess holds A and C, the file ends with only
                 // A and C for role 3.
                 XDocAccess.Descendants("Row").Where(XRolAcc => int.Parse(XRolAcc.Attribute("RoleId").Value) == PropPubIntRoleId).Remove();

                 foreach (var RowAccess in PropPubEnRoleAccess)
                 {
                     // New rows are appended under the root Document element, so the file must
                     // have that root or Element returns null.
                     XDocAccess.Element("Document").Add
                                           ( new XElement("Row",
                                           new XAttribute("OptionId", RowAccess.PropPubStrOptionId),
                                           new XAttribute("RoleId", PropPubIntRoleId),
                                           new XAttribute("HasNew", RowAccess.PropPubIntHasNew),
                                           new XAttribute("HasEdit", RowAccess.PropPubIntHasEdit),
                                           new XAttribute("HasView", RowAccess.PropPubIntHasView),
                                           new XAttribute("HasApprove", RowAccess.PropPubIntHasApprove)
                                         ));
                 }
                 XDocAccess.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_RoleAccess.xml");
             }
         }
        #endregion FunPubUpdateSecShell

        #region FunPubInsertSecShell
         /// <summary>
         /// Adds a new role with the next free id and gives it one access row per item in
         /// PropPubEnRoleAccess; PropPubIntRoleId is not used or updated here.
         /// </summary>
         public void FunPubInsertSecShell()
         {
             // The id comes from a separate read of the role file before it is loaded again below,
             // e.g. existing ids 1, 2 and 5 give 6.
             int IntmaxId = FunPubIntmaxId();
             XDocument XDocRole = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
             XDocRole.Element("Document")
                          .Add(new XElement("Row",
                                                  new XAttribute("RoleId", IntmaxId),
                                                  new XAttribute("Name", PropPubStrRoleStrName),
                                                  new XAttribute("Status", PropPubBoolIsActive)
                                                  ));
              XDocRole.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");

             
             XDocument XDocAccess = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_RoleAccess.xml");
             foreach (var RowAccess in PropPubEnRoleAccess)
             {
                  XDocAccess.Element("Document")
                                          .Add(new XElement("Row",
                                                    new XAttribute("OptionId", RowAccess.PropPubStrOptionId),
                                                    new XAttribute("RoleId", IntmaxId),
                                                    new XAttribute("HasNew", RowAccess.PropPubIntHasNew),
                                                    new XAttribute("HasEdit", RowAccess.PropPubIntHasEdit),
                                                    new XAttribute("HasView", RowAccess.PropPubIntHasView),
                                                    new XAttribute("HasApprove", RowAccess.PropPubIntHasApprove)
                                                    ));
                  
             }
             XDocAccess.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_RoleAccess.xml");
         }
        #endregion FunPubInsertSecShell

        #region FunPubSelectSecShell
         /// <summary>
         /// Builds one fully populated model for ParamIntRoleId: name and status from the role
         /// file, plus its access rows and the full option list.
         /// </summary>
         public ClsSecuirityShellModel FunPubSelectSecShell(int ParamIntRoleId)
         {
             XDocument XDocRole = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
             // First throws InvalidOperationException when the id is not in the file; bool.Parse
             // accepts "true" or "false" in any letter case.
             ClsSecuirityShellModel ObjReturnRole = XDocRole.Descendants("Row").Where(Role => int.Parse(Role.Attribute("RoleId").Value) == ParamIntRoleId)
                                                                                  .Select(Role => new ClsSecuirityShellModel
                                                                                      {
                                                                                          PropPubIntRoleId = ParamIntRoleId,
                                                                                          PropPubStrRoleStrName = Role.Attribute("Name").Value,
                                                                                          PropPubBoolIsActive = bool.Parse(Role.Attribute("Status").Value)
                                                                                      }).First();
             // Loads the role's access rows through ClsRoleAccess using the same id.
             ObjReturnRole.PropPubEnRoleAccess = new ClsRoleAccess().FunPubSelectRoleAccess(ParamIntRoleId);
             ObjReturnRole.PropPubEnAllOptions = new ClsOptionsModel().FunPubSelectAllOptions();
             return ObjReturnRole;
         }

        #endregion FunPubSelectSecShell

         #region FunPubIntmaxId
         /// <summary>
         /// Returns one more than the largest RoleId in the file, e.g. ids 1, 4 and 2 give 5. On a
         /// file with no Row elements Max throws InvalidOperationException.
         /// </summary>
         public int FunPubIntmaxId()
         {
             XDocument XDocRol = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml");
             XElement XRows = new XElement("Document");
             int IntMaxId = XDocRol.Descendants("Row").Select(Role => int.Parse(Role.Attribute("RoleId").Value)).Max();
             return IntMaxId+=1;

         }
         #endregion FunPubIntmaxId

         #region FunPubEnSelectRole
         /// <summary>
         /// The file is loaded now, but the Select is lazy, so the attributes are parsed and the
         /// models built only when the caller enumerates the result.
         /// </summary>
         public IEnumerable<ClsSecuirityShellModel> FunPubEnSelectRole()
         {
             string RepositoryPath = ConfigurationSettings.AppSettings["RepositoryPath"] +
                                 ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml";
             XDocument XDOC_Role = XDocument.Load(RepositoryPath);
             return XDOC_Role.Descendants("Row").Select(Role => new ClsSecuirityShellModel()
             {
                    PropPubIntRoleId = int.Parse(Role.Attribute("RoleId").Value),
                    PropPubStrRoleStrName = Role.Attribute("Name").Value,
                    PropPubBoolIsActive = bool.Parse(Role.Attribute("Status").Value)

                 }
                 );
         }

         #endregion FunPubEnSelectRole

         #region FunPubBoolGetRoleExist
         /// <summary>
         /// True when another role already uses this exact, case-sensitive name. The row with this
         /// instance's own id is excluded, so an update may keep its name; e.g. for id 3 named
         /// "Sales", a row with id 3 and name "Sales" does not count, but a row with id 7 and the
         /// same name does.
         /// </summary>
         public bool FunPubBoolGetRoleExist()
         {
             string RepositoryPath = ConfigurationSettings.AppSettings["RepositoryPath"] +
                                 ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml";
             XDocument XDOC_Role = XDocument.Load(RepositoryPath);
             int i= XDOC_Role.Descendants("Row").Where(xRole => xRole.Attribute("Name").Value.ToString() == this.PropPubStrRoleStrName && !(int.Parse(xRole.Attribute("RoleId").Value) == PropPubIntRoleId)).Count();
             return i > 0;
         }
         #endregion FunPubBoolGetRoleExist

         #region FunPubStrGetRoleName
         /// <summary>
         /// Returns the Name of the role with this id; First throws InvalidOperationException when
         /// there is none.
         /// </summary>
         public string FunPubStrGetRoleName(int RoleId)
         {
             string RepositoryPath = ConfigurationSettings.AppSettings["RepositoryPath"] +
                                 ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml";
             XDocument XDOC_Role = XDocument.Load(RepositoryPath);
             string r = XDOC_Role.Descendants("Row").Where(xRole => int.Parse(xRole.Attribute("RoleId").Value) == RoleId).Select(xRole => xRole.Attribute("Name").Value).First();
             return r;
         }
         #endregion FunPubStrGetRoleName

         #region FunPubSelectAllActiveRoles
         public IEnumerable<ClsSecuirityShellModel> FunPubSelectAllActiveRoles()
         {
             string RepositoryPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Role.xml";
             XDocument XDOC_Role = XDocument.Load(RepositoryPath);
             // Only rows whose Status text is exactly lowercase "true" pass the filter. The
             // returned models carry only id and name, so PropPubBoolIsActive stays false on each
             // of them.
             return XDOC_Role.Descendants("Row").Where(xRole => xRole.Attribute("Status").Value.ToString() == "true").Select(Rol => new ClsSecuirityShellModel()
             {
                 PropPubIntRoleId = int.Parse(Rol.Attribute("RoleId").Value),
                 PropPubStrRoleStrName = Rol.Attribute("Name").Value
             });

         }
         #endregion
    }
}
