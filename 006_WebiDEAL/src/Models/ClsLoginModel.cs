/*
 * Carries the login form's fields, with MVC validation attributes, and checks the entered
 * credentials against rows of an XML user file whose location comes from two app settings.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using CommonClass;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using System.Configuration;

namespace WebiDEAL.Models
{
    public class ClsLoginModel
    {
        private String _PropPubStrLoginId;
        private String _PropPubStrPassword;
        private String _PropPubStrMessage;
        private bool _rememberMe;

        [DisplayName("Login-Id")]
        [Required(ErrorMessage = "* Required")]
        [StringLength(10, ErrorMessage="must be under 10")]
        public String LoginId
        {
            get { return _PropPubStrLoginId; }
            set { _PropPubStrLoginId = value; }
        }

        [DataType(DataType.Password)]
        [DisplayName("Password")]
        [Required(ErrorMessage = "* Required")]
        public String Password
        {
            get { return _PropPubStrPassword; }
            set { _PropPubStrPassword = value; }
        }

        public String PropPubStrMessage
        {
            get { return _PropPubStrMessage; }
            set { _PropPubStrMessage = value; }
        }

        public bool rememberMe
        {
            get { return _rememberMe; }
            set { _rememberMe = value; }
        }

        /// <summary>
        /// Returns true when any Row has the same LoginId, a Password attribute equal to the
        /// trimmed input after EncryptDecrypt.Encrypt, and a Status parsing as true; stored
        /// passwords must therefore hold that encrypted text.
        /// </summary>
        public Boolean FunPubBoolUserAuthentication()
        {
            // The two settings and the file name are joined with no separator, so the second
            // setting must end with one.
            XDocument ObjXdoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
            // Conditions short-circuit, so only rows matching earlier attributes have later ones
            // read; such a row lacking Password or Status, or whose Status isn't true/false text,
            // throws.
            int Count = ObjXdoc.Descendants("Row").Where(xml2 => xml2.Attribute("LoginId").Value == LoginId
                            && xml2.Attribute("Password").Value == EncryptDecrypt.Encrypt(Password.Trim(), "<ENCRYPTION_KEY>")
                            && Boolean.Parse(xml2.Attribute("Status").Value)).Count();

            if (Count > 0)
                return true;
            else
                return false;
        }
    }
}
