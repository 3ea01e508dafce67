using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Configuration;
using System.Linq;
using System.Web.Mvc;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Model of User/ChangePassword (old password, new password, security question) and of
    /// User/UpdatePassword (new password after a forgotten one).
    /// </summary>
    public class ClsChangePasswordModel : ClsMasterModel
    {
        [DisplayName("Login Id")]
        public string loginId { get; set; }

        /// <summary>
        /// The current password, checked before a change
        /// </summary>
        [DataType(DataType.Password)]
        [DisplayName("Old Password")]
        public string Password { get; set; }

        [Required(ErrorMessage = "* Required")]
        [DataType(DataType.Password)]
        [DisplayName("New Password")]
        public string NewPassword { get; set; }

        [Required(ErrorMessage = "* Required")]
        [DataType(DataType.Password)]
        [DisplayName("Confirm Password")]
        public string ConfirmPassword { get; set; }

        /// <summary>
        /// Property to get or set the Question Id
        /// </summary>
        public int PropPubIntQuestionId { get; set; }

        /// <summary>
        /// Property to get or set the Question
        /// </summary>
        [DisplayName("Question")]
        public IEnumerable<SelectListItem> PropPubEnClsQuestionModel { get; set; }

        /// <summary>
        /// Property to get or set the answer for security question
        /// </summary>
        [DisplayName("Answer")]
        public string PropPubStrAnswer { get; set; }

        /// <summary>
        /// Checks the old password as the login does, then saves the new password and the chosen
        /// security question and answer. False when the old password is wrong or nothing was saved.
        /// </summary>
        public bool FunPubBoolChangePassword()
        {
            ClsLoginModel ObjLocLogin = new ClsLoginModel { LoginId = loginId, Password = Password ?? string.Empty };
            if (!ObjLocLogin.FunPubBoolUserAuthentication())
                return false;
            if (!FunPubBoolUpdatePassword())
                return false;

            string StrLocPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml";
            XDocument doc = XDocument.Load(StrLocPath);
            XElement xEle = doc.Element("Document").Elements("Row").First(xUser => xUser.Attribute("LoginId").Value == loginId);
            xEle.SetAttributeValue("QuestionId", PropPubIntQuestionId);
            xEle.SetAttributeValue("Answer", PropPubStrAnswer == null ? "" : PropPubStrAnswer);
            doc.Save(StrLocPath);
            return true;
        }

        /// <summary>
        /// Saves NewPassword as the password of loginId.
        /// </summary>
        public bool FunPubBoolUpdatePassword()
        {
            return NewPassword != null && new ClsUserModel().FunPubBoolUpdatePassword(NewPassword, loginId);
        }
    }
}
