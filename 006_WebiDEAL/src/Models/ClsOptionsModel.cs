/*
 * Reads menu options from an XML file and builds the menu for a user. Each query method loads
 * XML_Option.xml again from the folder named by the RepositoryPath and XmlDataBasePath app
 * settings. It then maps the attributes of every Row element onto a ClsOptionsModel.
 * FunPubGetMenus joins all options with the access records for the user's role to produce the menu
 * entries that the controllers attach to their view models.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    public class ClsOptionsModel
    {
        /// <summary>
        /// Each property is filled from the Row attribute of the same name. Rank and the flags go
        /// through int.Parse and bool.Parse, which throw on text that is not a valid integer or
        /// true/false.
        /// </summary>
        public string OptionId { get; set; }
        public string OptionName { get; set; }
        public string ParentOptionId { get; set; }
        public int Rank { get; set; }
        public bool CanNew { get; set; }
        public bool CanEdit { get; set; }
        public bool CanView { get; set; }
        public bool CanApprove { get; set; }
        public bool IsMenu { get; set; }

        public ClsOptionsModel FunPubSelectOption(string ParamStrOptionId)
        {
            // Returns the first Row whose OptionId matches; First throws when none does. A Row
            // missing any mapped attribute fails with a NullReferenceException, because Attribute
            // returns null.
            return XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] +
                                               ConfigurationSettings.AppSettings["XmlDataBasePath"] +
                                               "XML_Option.xml")
                          .Descendants("Row")
                          .Where(Opt => Opt.Attribute("OptionId").Value == ParamStrOptionId)
                          .Select(XDoc => new ClsOptionsModel { OptionId = XDoc.Attribute("OptionId").Value, OptionName = XDoc.Attribute("OptionName").Value, ParentOptionId = XDoc.Attribute("ParentOptionId").Value, Rank = int.Parse(XDoc.Attribute("Rank").Value), CanNew = bool.Parse(XDoc.Attribute("CanNew").Value), CanEdit = bool.Parse(XDoc.Attribute("CanEdit").Value), IsMenu = bool.Parse(XDoc.Attribute("IsMenu").Value), CanView = bool.Parse(XDoc.Attribute("CanView").Value), CanApprove = bool.Parse(XDoc.Attribute("CanApprove").Value) }).First();
        }

        public IEnumerable<ClsOptionsModel> FunPubSelectAllOptions()
        {
            // The file is read when this method is called, but the mapping is lazy: attributes are
            // parsed, and parse errors thrown, only when the caller enumerates the result.
            return XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] +
                                                       ConfigurationSettings.AppSettings["XmlDataBasePath"] +
                                                       "XML_Option.xml")
                                  .Descendants("Row")                                 
                                  .Select(XDoc => new ClsOptionsModel { OptionId = XDoc.Attribute("OptionId").Value, OptionName = XDoc.Attribute("OptionName").Value, ParentOptionId = XDoc.Attribute("ParentOptionId").Value, Rank = int.Parse(XDoc.Attribute("Rank").Value), CanNew = bool.Parse(XDoc.Attribute("CanNew").Value), CanEdit = bool.Parse(XDoc.Attribute("CanEdit").Value), IsMenu = bool.Parse(XDoc.Attribute("IsMenu").Value), CanView = bool.Parse(XDoc.Attribute("CanView").Value), CanApprove = bool.Parse(XDoc.Attribute("CanApprove").Value) });                               
        }

        public IEnumerable<ClsOptionsModel> FunPubSelectAllChildOptions()
        {
            return XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] +
                                                       ConfigurationSettings.AppSettings["XmlDataBasePath"] +
                                                       "XML_Option.xml")
                                  .Descendants("Row")
                                  .Where(Opt => Opt.Attribute("ParentOptionId").Value != "")
                                  .Select(XDoc => new ClsOptionsModel { OptionId = XDoc.Attribute("OptionId").Value, OptionName = XDoc.Attribute("OptionName").Value, ParentOptionId = XDoc.Attribute("ParentOptionId").Value, Rank = int.Parse(XDoc.Attribute("Rank").Value), CanNew = bool.Parse(XDoc.Attribute("CanNew").Value), CanEdit = bool.Parse(XDoc.Attribute("CanEdit").Value), IsMenu = bool.Parse(XDoc.Attribute("IsMenu").Value), CanView = bool.Parse(XDoc.Attribute("CanView").Value), CanApprove = bool.Parse(XDoc.Attribute("CanApprove").Value) });
        }

        public IEnumerable<ClsOptionsModel> FunPubGetMenus(string ParamLoginId)
        {
            // The user's role id decides which access records take part in the join below; if the
            // user lookup returns null, reading its role id throws.
            int XIntRollId = new ClsUserModel().FunPubSelectUserByLoginId(ParamLoginId).PropPubIntRoleId;

            return new ClsOptionsModel().FunPubSelectAllOptions()
                                            .GroupJoin(new ClsRoleAccess().FunPubSelectRoleAccess(XIntRollId),
                                                        xOption => xOption.OptionId,
                                                        xRoleAccess => xRoleAccess.PropPubStrOptionId,
                                                        (xOption, t1_j) => new { xOption = xOption, t1_j = t1_j })
                                            .SelectMany(a => a.t1_j.DefaultIfEmpty(new ClsRoleAccess { PropPubIntRoleId = 0, PropPubStrOptionId = a.xOption.OptionId, PropPubIntHasEdit = false, PropPubIntHasNew = false, PropPubIntHasView = false }),
                                                        (a, xRoleAccess) => new { a = a, xRoleAccess = xRoleAccess })
                                            .Where(a => (a.a.xOption.CanNew || a.a.xOption.CanEdit || a.a.xOption.CanView || a.a.xOption.CanApprove) && a.a.xOption.IsMenu)
                                            .Select(a => new ClsOptionsModel
                                            {
                                                OptionId = a.xRoleAccess.PropPubStrOptionId,
                                                OptionName = a.a.xOption.OptionName,
                                                ParentOptionId = a.a.xOption.ParentOptionId,
                                                CanNew = a.a.xOption.CanNew,
                                                CanEdit = a.a.xOption.CanEdit,  
                                                CanView = a.a.xOption.CanView,
                                                CanApprove = a.a.xOption.CanApprove,
                                                IsMenu = a.a.xOption.IsMenu,
                                                Rank = a.a.xOption.Rank
                                            });
        }
    }
}
