/*
 * Reads and overwrites one bank code and name pair kept as attributes of the first Row element in
 * XML_BankDetail.xml. The file path joins the RepositoryPath and XmlDataBasePath app settings with
 * the file name by plain concatenation, so the second setting needs its trailing separator. The
 * controller also sets edit and view flags and menus on this model, which come from
 * ClsMasterModel.
 */
using System;
using System.Web;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace WebiDEAL.Models
{
    public class ClsBankDetailModel : ClsMasterModel
    {

        private string _strBankCode;
        private string _strBankName;
        string _PropPubStatusMessage;


        /// <summary>
        /// The regex accepts digits only, so "0123" passes and "12a" fails; because * also matches
        /// zero digits, an empty value is rejected only by Required.
        /// </summary>
        [DisplayName("Primary Dealer Code")]
        [Required(ErrorMessage = "* Required")]
        [RegularExpression("^([0-9]*)$", ErrorMessage = "Bank Code should be numeric")]
        public string PropPubStrBankCode
        {
            get { return _strBankCode; }
            set { _strBankCode = value; }
        }

        [DisplayName("Primary Dealer Name")]
        public string PropPubStrBankName
        {
            get { return _strBankName; }
            set { _strBankName = value; }
        }

        public string PropPubStatusMessage
        {
            get { return _PropPubStatusMessage; }
            set { _PropPubStatusMessage = value; }
        }

        /// <summary>
        /// Builds and returns a new instance rather than filling this one, so callers must use the
        /// returned object. First throws InvalidOperationException if the file has no Row, and a
        /// missing attribute makes .Value throw NullReferenceException.
        /// </summary>
        public ClsBankDetailModel FunPubSelectBankDetail()
        {
            XDocument xdoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"].ToString() + @"XML_BankDetail.xml");
            IEnumerable<ClsBankDetailModel> BankDetailList = from Usr in xdoc.Descendants("Row")
                                                          select new ClsBankDetailModel()
                                                          {
                                                              PropPubStrBankCode = Usr.Attribute("BankCode").Value,
                                                              PropPubStrBankName = Usr.Attribute("BankName").Value,
                                                          };

            return BankDetailList.First();



        }

        /// <summary>
        /// Loads the file, changes the first Row's attributes in place and saves the whole document
        /// back to the same path, leaving any other rows as they were.
        /// </summary>
        public void FunPubUpdate()
        {
            XDocument xdoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"].ToString() + @"XML_BankDetail.xml");
            XElement BankDetailList = xdoc.Descendants("Row").First();

            // The code must be non-null here; on the controller's POST path, Required ensures this
            // before the method is called.
            BankDetailList.Attribute("BankCode").Value = PropPubStrBankCode.ToString();
            // A null name is written as an empty attribute rather than removing the attribute.
            BankDetailList.Attribute("BankName").Value = PropPubStrBankName ?? string.Empty;
            xdoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"].ToString() + @"XML_BankDetail.xml");
        }
    }

}
