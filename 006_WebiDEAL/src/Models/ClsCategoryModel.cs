/*
 * Reads and writes category records stored as "Row" elements in XML_Category.xml, whose folder
 * comes from the RepositoryPath and XmlDataBasePath app settings joined in that order. Every
 * method loads the file again on each call, so the only state shared between calls is the file
 * itself. Writes load the whole document, change it and save it back. A category's forms are kept
 * in one "Forms" attribute joined with '|' and are split back into RequestedSelected when read.
 * Insert takes the new id from maxId, which rescans the file separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Linq;
using System.Configuration;
using System.Data;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Serves both as the bound model for one category and as the gateway to the XML file; insert
    /// and update write this instance's property values.
    /// </summary>
    public class ClsCategoryModel : ClsMasterModel
    {
        [DisplayName("Category Id")]
        public int PropPubIntId { get; set; }
        [Required(ErrorMessage = "* Required"), DisplayName("Category Name")]
        public string PropPubStrName { get; set; }
        [DisplayName("Forms")]
        public IEnumerable<ClsReturn> PropPubIEForms { get; set; }
        public IEnumerable<ClsReturn> PropPubIESelForms { get; set; }
        public string[] AvailableSelected { get; set; }
        /// <summary>
        /// Holds the pieces of the Forms attribute; insert and update join it with '|', so it must
        /// not be null when they run.
        /// </summary>
        public string[] RequestedSelected { get; set; }
        public bool PropPubBoolIsActive { get; set; }
        public IEnumerable<ClsCategoryModel> GetIECategoryModel()
        {
            var xCategory = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Category.xml");
            var ieCategory = from xForm in xCategory.Descendants("Row") select xForm;

            var lstCategoryModel = new List<ClsCategoryModel>();
            foreach (XElement xElement in ieCategory)
            {
                var objCategoryModel = new ClsCategoryModel();
                objCategoryModel.PropPubIntId = Convert.ToInt32(xElement.Attribute("Id").Value);
                objCategoryModel.PropPubStrName = xElement.Attribute("Name").Value;
                // "3|7" splits to {"3","7"}; an empty Forms attribute gives a one-element array
                // holding "".
                objCategoryModel.RequestedSelected = xElement.Attribute("Forms").Value.Split('|').ToArray();
                objCategoryModel.PropPubBoolIsActive = Convert.ToBoolean(xElement.Attribute("IsActive").Value);
                lstCategoryModel.Add(objCategoryModel);
            }

            var _ieCategoryModel = lstCategoryModel;
            return _ieCategoryModel;
        }
        /// <summary>
        /// Returns true when some other row, one whose Id differs from id, has exactly Name after
        /// trimming; the comparison is case-sensitive and the stored name is not trimmed. With rows
        /// {1,"Tax"},{2,"Audit"}: Name " Tax " with id 1 gives false, and with id 2 gives true.
        /// </summary>
        public Boolean FunPubIsCategoryAlreadyExists(string Name, int id)
        {
            var xCategory = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Category.xml");
            var iCount = (from xdoc in xCategory.Descendants("Row")
                          where xdoc.Attribute("Name").Value == Name.Trim() && !(Convert.ToInt32(xdoc.Attribute("Id").Value) == id)
                          select xdoc).Count();
            if (iCount > 0)
                return true;
            else
                return false;
        }
        public ClsCategoryModel GetCategoryMode(int id)
        {
            var xCategory = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Category.xml");
            var ieCategory = from xForm in xCategory.Descendants("Row")
                             where Convert.ToInt32(xForm.Attribute("Id").Value) == id
                             select new ClsCategoryModel()
                             {
                                 PropPubIntId = Convert.ToInt32(xForm.Attribute("Id").Value),
                                 PropPubStrName = xForm.Attribute("Name").Value,
                                 RequestedSelected = xForm.Attribute("Forms").Value.Split('|').ToArray(),
                                 PropPubBoolIsActive = Convert.ToBoolean(xForm.Attribute("IsActive").Value)
                             };
            // First throws InvalidOperationException when no row has this id.
            return ieCategory.First();
        }
        public List<int> GetIntAllCategoryId()
        {
            var xCategory = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Category.xml");
            var ieCategory = from xForm in xCategory.Descendants("Row")
                             select xForm;
            var lstints = new List<int>();
            foreach (XElement xForm in ieCategory)
            {
                lstints.Add(Convert.ToInt32(xForm.Attribute("Id").Value));
            }
            var ints = lstints;
            return ints;
        }
        public List<int> GetIntAllFormIdByCategoryId(int id)
        {
            var xCategory = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Category.xml");
            var xFormIds = (from xForm in xCategory.Descendants("Row")
                            where Convert.ToInt32(xForm.Attribute("Id").Value) == id
                            select xForm).First();
            var intLst = new List<int>();
            // Skipping an empty Forms value avoids Convert.ToInt32(""), which would throw
            // FormatException; such a category yields an empty list.
            if (xFormIds.Attribute("Forms").Value != "")
            {
                string[] s = xFormIds.Attribute("Forms").Value.Split('|');
                foreach (string i in s)
                {
                    intLst.Add(Convert.ToInt32(i));
                }
            }
            return intLst;
        }
        /// <summary>
        /// Next free id is the largest existing Id plus one; ids 1, 4, 2 give 5. Max throws
        /// InvalidOperationException when the file has no rows.
        /// </summary>
        public int maxId()
        {
            var xCategory = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Category.xml");
            XElement xElement_Category = new XElement("Document");
            int maxId = xCategory.Descendants("Row").Select(emp => int.Parse(emp.Attribute("Id").Value)).Max();
            return maxId = maxId + 1;
        }
        public void FunPubVoidInsertCategory()
        {
            var xCategory = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Category.xml");
            // The root element must be named "Document", or Element returns null and Add fails.
            xCategory.Element("Document").Add(new XElement("Row",
            new XAttribute("Id", maxId()),
            new XAttribute("Name", PropPubStrName),
            new XAttribute("IsActive", PropPubBoolIsActive),
            new XAttribute("Forms", String.Join("|", RequestedSelected))));

            xCategory.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Category.xml");
        }

        /// <summary>
        /// Finds the row by id (First throws when absent) and overwrites Name, Forms and IsActive
        /// from this instance; the Id attribute is kept.
        /// </summary>
        public void FunPubVoidUpdateCategory(int id)
        {
            var xCategory = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Category.xml");
            var xCountry = (from xForm in xCategory.Descendants("Row")
                            where Convert.ToInt32(xForm.Attribute("Id").Value) == id
                            select xForm).First();
            xCountry.SetAttributeValue("Name", PropPubStrName);
            xCountry.SetAttributeValue("Forms", String.Join("|", RequestedSelected));
            xCountry.SetAttributeValue("IsActive", PropPubBoolIsActive);
            xCategory.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Category.xml");
        }

        /// <summary>
        /// Returns the Name of the row with this Id; First throws when none matches.
        /// </summary>
        public string FunPubStrGetCategoryName(int Id)
        {
            var xCategory = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Category.xml");
            var _xCategory = (from xRole in xCategory.Descendants("Row")
                              where int.Parse(xRole.Attribute("Id").Value) == Id
                              select xRole.Attribute("Name").Value).First();
            return _xCategory;
        }
        public string FunPubStrGetFormsByCategoryId(int Id)
        {
            var xCategory = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Category.xml");
            var _xCategory = "";
            // Id 0 means no category, and the result is then the names of all active forms from
            // ClsReturn.FunPubSelectAllActiveForms, joined with '|' in the same format as a stored
            // Forms attribute.
            if (Id != 0)
                _xCategory = (from xRole in xCategory.Descendants("Row")
                              where int.Parse(xRole.Attribute("Id").Value) == Id
                              select xRole.Attribute("Forms").Value).First();
            else
                _xCategory = String.Join("|", new ClsReturn().FunPubSelectAllActiveForms().Select(s => s.PropPubStrName).ToArray());
            return _xCategory;
        }
    }
}
