/*
 * Keeps user records as Row elements under a Document root in an XML file whose path joins the
 * RepositoryPath and XmlDataBasePath app settings with "XML_User.xml". Inserting creates the file
 * with one row when it is missing, and otherwise appends a row whose UserId is one above the
 * current maximum. Each update, password change and lookup loads the whole file, finds a row by
 * its UserId or LoginId attribute, and for writes saves the whole document back. Reads copy Row
 * attributes into new ClsUserModel instances, and the same properties supply the values that
 * writes store. A further method reads XML_Form.xml and marks which forms the user's category
 * grants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using System.Xml.Linq;
using System.IO;
using System.Configuration;
using CommonClass;

namespace WebiDEAL.Models
{
    /// <summary>
    ///Class for user.
    /// </summary>
    public class ClsUserModel : ClsMasterModel
    {
        #region Variables
        #region Private Variables
        private int userId;
        private String userName;
        private String email;
        private Boolean isActive;
        /// <summary>
        /// Items for the role drop-down. The chosen role is carried separately in roleId, which is
        /// what gets written to the RoleId attribute.
        /// </summary>
        private IEnumerable<SelectListItem> roles;
        private String roleDescri;
        private int roleId;
        private String loginId;
        /// <summary>
        /// Holds the plain text entered on a form before insert encrypts it. After a read from the
        /// file it holds the stored Password attribute as it is, still encrypted.
        /// </summary>
        private String password;
        private String confirmPassword;
        private String forms;
        private int categoryId;
        /// <summary>
        /// Items for the category drop-down. The chosen category is carried in categoryId and
        /// written as the CategoryId attribute; a CategoryId of 0 means all active forms when forms
        /// are listed.
        /// </summary>
        private IEnumerable<SelectListItem> categoryModel;
        private string categoryName;
        private int questionId;
        private IEnumerable<SelectListItem> questionModel;
        private string answer;
        #endregion
        #endregion
            #region Properties
            #region C# Auto Properties
            /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        public int PropPubStrUserId
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        [DisplayName("User Name")]
        public string PropPubStrName
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// Gets or sets the email id.
        /// </summary>
        [DisplayName("Email Address")]
        public string PropPubStrEmail
        {
            get { return email; }
            set { email = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ClsUserModel"/> is status.
        /// </summary>
        [DisplayName("Is Active")]
        public Boolean PropPubBoolIsActive
        {
            // Written as the Status attribute. LINQ to XML stores a bool as "true" or "false",
            // which Convert.ToBoolean parses back when rows are read.
            get { return isActive; }
            set { isActive = value; }
        }

        /// <summary>
        /// Gets or sets the role.
        /// </summary>
        [DisplayName("Role")]
        public IEnumerable<SelectListItem> PropPubEnSelLstItmRoles
        {
            get { return roles; }
            set { roles = value; }
        }

        /// <summary>
        /// Gets or sets the role descri.
        /// </summary>
        public string PropPubStrRoleDescri
        {
            get { return roleDescri; }
            set { roleDescri = value; }
        }

        /// <summary>
        /// Gets or sets the role id.
        /// </summary>
        public int PropPubIntRoleId
        {
            get { return roleId; }
            set { roleId = value; }
        }

        /// <summary>
        /// Gets or sets the login id.
        /// </summary>
        [DisplayName("Login-Id")]
        public string PropPubStrLoginId
        {
            get { return loginId; }
            set { loginId = value; }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        [DisplayName("Password")]
        [DataType(DataType.Password)]
        public string PropPubStrPassword
        {
            get { return password; }
            // Insert encrypts this value before writing it, and FunPubBoolUpdatePassword(string)
            // trims and encrypts it.
            set { password = value; }
        }

        /// <summary>
        /// Gets or sets the confirm password.
        /// </summary>
        [DisplayName("Confirm Password")]
        [DataType(DataType.Password)]
        public string PropPubStrConfirmPassword
        {
            get { return confirmPassword; }
            set { confirmPassword = value; }
        }

        /// <summary>
        /// Gets or sets the forms.
        /// </summary>
        public string PropPubStrForms
        {
            get { return forms; }
            set { forms = value; }
        }

        /// <summary>
        /// Gets or sets the category id.
        /// </summary>
        public int PropPubIntCategoryId
        {
            get { return categoryId; }
            set { categoryId = value; }
        }

        /// <summary>
        /// Gets or sets the cls category model.
        /// </summary>
        [DisplayName("Category")]
        public IEnumerable<SelectListItem> PropPubEnClsCategoryModel
        {
            get { return categoryModel; }
            set { categoryModel = value; }
        }

        /// <summary>
        /// Gets or sets the name of the category.
        /// </summary>
        public string PropPubStrCategoryName
        {
            get { return categoryName; }
            set { categoryName = value; }
        }

        /// <summary>
        /// Gets or sets the question id.
        /// </summary>
        public int PropPubIntQuestionId
        {
            get { return questionId; }
            set { questionId = value; }
        }

        /// <summary>
        /// Gets or sets the cls question model.
        /// </summary>
        [DisplayName("Question")]
        public IEnumerable<SelectListItem> PropPubEnClsQuestionModel
        {
            get { return questionModel; }
            set { questionModel = value; }
        }

        /// <summary>
        /// Gets or sets the answer.
        /// </summary>
        [DisplayName("Answer")]
        public string PropPubStrAnswer
        {
            get { return answer; }
            set { answer = value; }
        }
        #endregion
        #endregion

            #region Functions
            /// <summary>
        /// Function To Create Xml File For User.
        /// </summary>
        private void FunPubVoidCreateUser()
        {
            // Builds a new document holding a single Row, used only when the file does not yet
            // exist, so the first user always gets UserId 101. Answer is turned from null into an
            // empty string because an XAttribute cannot be built with a null value.
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), new XComment("***** User Details ******"),
                    new XElement("Document", new XElement("Row",
                                new XAttribute("UserId", "101"),
                                new XAttribute("Name", PropPubStrName),
                                new XAttribute("EmailId", PropPubStrEmail),
                                new XAttribute("RoleId", PropPubIntRoleId),
                                new XAttribute("LoginId", PropPubStrLoginId),
                                new XAttribute("Password", EncryptDecrypt.Encrypt(PropPubStrPassword, "<ENCRYPTION_KEY>")),
                                new XAttribute("Status", PropPubBoolIsActive),
                                new XAttribute("QuestionId", PropPubIntQuestionId),
                                new XAttribute("Answer", PropPubStrAnswer == null ? "" : PropPubStrAnswer),
                                new XAttribute("CategoryId", PropPubIntCategoryId))));

            // The three parts are joined with no separator, so XmlDataBasePath must end in a path
            // separator; for example "C:\Repo\" + "Data\" + "XML_User.xml". Saving overwrites any
            // file already at that path.
            doc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
        }

        /// <summary>
        /// Function To Get User Id.
        /// </summary>
        private Int32 maxId()
        {
            // Reads the file from disk again instead of using the caller's document, and takes the
            // largest numeric UserId of all Row elements at any depth. Max throws when there is no
            // Row, and Int32.Parse throws on a non-numeric id.
            XDocument doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
            // If you would need this for the XElement, you could do this:
            XElement root = new XElement("Document");
            // Now you could do this (just select the Id column):
            int maxId = (from emp in doc.Descendants("Row")
                         select Int32.Parse(emp.Attribute("UserId").Value)).Max();
            // Ids 101, 102 and 105 give a maximum of 105, so the next id is 106. Gaps left by
            // removed rows are never filled.
            return maxId = maxId + 1;
        }

        /// <summary>
        /// Function To Insert User Details In Xml File.
        /// </summary>
        public void FunPubVoidInsertUser()
        {
            // Whether the file exists decides between creating it with a fixed first id and
            // appending a row with a computed id.
            if (!File.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml"))
            {
                FunPubVoidCreateUser();
            }
            else
            {
                XDocument doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
                // The root must be named Document, or Element returns null and Add throws. maxId
                // reads the saved file, which is still the same as this in-memory document because
                // only this one row is added.
                doc.Element("Document").Add(new XElement("Row",
                                              new XAttribute("UserId", maxId()),
                                              new XAttribute("Name", PropPubStrName),
                                              new XAttribute("EmailId", PropPubStrEmail),
                                              new XAttribute("RoleId", PropPubIntRoleId),
                                              new XAttribute("LoginId", PropPubStrLoginId),
                                              new XAttribute("Password", EncryptDecrypt.Encrypt(PropPubStrPassword, "<ENCRYPTION_KEY>")),
                                              new XAttribute("Status", PropPubBoolIsActive),
                                              new XAttribute("QuestionId", PropPubIntQuestionId),
                                              new XAttribute("Answer", PropPubStrAnswer == null ? "" : PropPubStrAnswer),
                                              new XAttribute("CategoryId", PropPubIntCategoryId)));
                
                // Writes the whole document back, replacing the file with the loaded rows plus the
                // new one.
                doc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
            }
        }

        /// <summary>
        /// Function To Update the User Details in Xml File.
        /// </summary>
        /// <param name="UserId">The user id.</param>
        public void FunPubVoidUpdateUser(int UserId)
        {
            // Only the profile fields are changed. LoginId, Password, QuestionId and Answer keep
            // their stored values.
            XDocument doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");

            // Update the particular row by using where condition
            XElement xEle = (from xUser in doc.Element("Document").Elements("Row")
                             where xUser.Attribute("UserId").Value == UserId.ToString()
                             select xUser).First();

            // First throws InvalidOperationException when no row matches. The match compares
            // strings, so a stored "0101" is not found for id 101. A null name or email removes
            // that attribute, because SetAttributeValue with null deletes it, and every later
            // select that reads .Value on it would then fail.
            xEle.SetAttributeValue("Name", PropPubStrName);
            xEle.SetAttributeValue("EmailId", PropPubStrEmail);
            xEle.SetAttributeValue("RoleId", PropPubIntRoleId);
            xEle.SetAttributeValue("Status", PropPubBoolIsActive);
            xEle.SetAttributeValue("CategoryId", PropPubIntCategoryId);
            
            doc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
        }

        /// <summary>
        /// Function To Update the User Password.
        /// </summary>
        /// <param name="Password">The password.</param>
        /// <param name="LoginId">The login id.</param>
        public Boolean FunPubBoolUpdatePassword(string Password, string LoginId)
        {
            XDocument doc = null;
            XElement xEle = null;
            try
            {
                // Any failure is caught and reported as false, with nothing saved. This covers a
                // missing file, no row for the LoginId and a null Password, since Trim then
                // throws.
                doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");

                // LoginId is matched by exact, case-sensitive string equality. If duplicates
                // exist, only the first row in file order is changed.
                xEle = (from xUser in doc.Element("Document").Elements("Row")
                        where xUser.Attribute("LoginId").Value == LoginId
                        select xUser).First();

                // The password is trimmed before encryption, so "  abc " is stored as the
                // encryption of "abc".
                xEle.SetAttributeValue("Password", EncryptDecrypt.Encrypt(Password.Trim(), "<ENCRYPTION_KEY>"));
                doc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Function To Select All Users.
        /// </summary>
        public IEnumerable<ClsUserModel> FunPubEnLiSelectUser()
        {
            // The file is loaded here, but the projection is deferred. Each enumeration by the
            // caller rebuilds the models from this in-memory document, and any parse failure
            // appears at that point instead of inside this method.
            XDocument doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");

            IEnumerable<ClsUserModel> IEnumUser = from Usr in doc.Descendants("Row")
                                                  select new ClsUserModel
                                                  {
                                                      // Password is copied as stored, so it holds the
                                                      // encrypted text rather than what the user typed.
                                                      PropPubStrUserId = Convert.ToInt32(Usr.Attribute("UserId").Value),
                                                      PropPubStrName = Usr.Attribute("Name").Value,
                                                      PropPubStrEmail = Usr.Attribute("EmailId").Value,
                                                      PropPubIntRoleId = Int32.Parse(Usr.Attribute("RoleId").Value),
                                                      PropPubStrLoginId = Usr.Attribute("LoginId").Value,
                                                      PropPubStrPassword = Usr.Attribute("Password").Value,
                                                      PropPubIntQuestionId = Int32.Parse(Usr.Attribute("QuestionId").Value),
                                                      PropPubStrAnswer = Usr.Attribute("Answer").Value,
                                                      PropPubBoolIsActive = Convert.ToBoolean(Usr.Attribute("Status").Value),
                                                      PropPubIntCategoryId = Int32.Parse(Usr.Attribute("CategoryId").Value)
                                                  };
            return IEnumUser;
        }

        /// <summary>
        /// Function To Select User Detail By User Id.
        /// </summary>
        /// <param name="Id">The id.</param>
        public ClsUserModel FunPubSelectUserByUserId(String Id)
        {
            // Id is compared as a string with the stored attribute, so it must match that text
            // exactly.
            XDocument doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");

            IEnumerable<ClsUserModel> IEnumUser = from Usr in doc.Descendants("Row")
                                                  where Usr.Attribute("UserId").Value == Id
                                                  select new ClsUserModel
                                                  {
                                                      PropPubStrUserId = Convert.ToInt32(Usr.Attribute("UserId").Value),
                                                      PropPubStrName = Usr.Attribute("Name").Value,
                                                      PropPubStrEmail = Usr.Attribute("EmailId").Value,
                                                      PropPubIntRoleId = Int32.Parse(Usr.Attribute("RoleId").Value),
                                                      PropPubStrLoginId = Usr.Attribute("LoginId").Value,
                                                      PropPubStrPassword = Usr.Attribute("Password").Value,
                                                      PropPubIntQuestionId = Int32.Parse(Usr.Attribute("QuestionId").Value),
                                                      PropPubStrAnswer = Usr.Attribute("Answer").Value,
                                                      PropPubIntCategoryId = Int32.Parse(Usr.Attribute("CategoryId").Value),
                                                      PropPubBoolIsActive = Convert.ToBoolean(Usr.Attribute("Status").Value)
                                                  };

            // First throws InvalidOperationException when no row has this UserId.
            ClsUserModel User = IEnumUser.First();
            return User;
        }

        /// <summary>
        /// Function To Select User By Login Id.
        /// </summary>
        /// <param name="ParamLoginId">The login id.</param>
        public ClsUserModel FunPubSelectUserByLoginId(String ParamLoginId)
        {

            // Only RoleId, CategoryId and QuestionId are filled in. Every other property of the
            // returned model keeps its default: null strings, zero ids and IsActive false.
            XDocument doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");

            IEnumerable<ClsUserModel> IEnumUser = from Usr in doc.Descendants("Row")
                                                  where Usr.Attribute("LoginId").Value == ParamLoginId
                                                  select new ClsUserModel
                                                  {
                                                      PropPubIntRoleId = Int32.Parse(Usr.Attribute("RoleId").Value),
                                                      PropPubIntCategoryId = Int32.Parse(Usr.Attribute("CategoryId").Value),
                                                      PropPubIntQuestionId = Int32.Parse(Usr.Attribute("QuestionId").Value),
                                                  };
            // Throws when the LoginId is not found. A duplicate LoginId returns the first match in
            // file order.
            ClsUserModel User = IEnumUser.First();
            return User;
        }

        /// <summary>
        /// Function To Get the UserName Login In System Only By LoginId.
        /// </summary>
        /// <param name="ParamLoginId">The param login id.</param>
        public String FunPubSelectUserNameByLoginId(String ParamLoginId)
        {
            // A null login returns null without touching the file. A login that is not null but
            // matches no row throws at First.
            if (ParamLoginId != null)
            {
                XDocument doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");

                // Only the name is read, so the rest of each projected model stays at its
                // defaults.
                IEnumerable<ClsUserModel> IEnumUser = from Usr in doc.Descendants("Row")
                                                      where Usr.Attribute("LoginId").Value == ParamLoginId
                                                      select new ClsUserModel { PropPubStrName = Usr.Attribute("Name").Value };
                ClsUserModel User = IEnumUser.First();
                return User.PropPubStrName;
            }
            else return null;
        }

        /// <summary>
        /// Function To Check Weather User Added Or Not.
        /// </summary>
        /// <param name="StrLocLoginId">The STR loc login id.</param>
        /// <param name="IntLocUserId">The INT loc user id.</param>
        public bool FunPubIsUserAlreadyExists(string StrLocLoginId, int IntLocUserId)
        {
            XDocument doc = null;
            int UserCnt = 0;
            doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
            // Counts rows that share the LoginId but belong to a different user. When editing,
            // pass the user's own id so that their row is not counted. Rows with ids "101" and
            // "102" both holding LoginId "ann" make a check of ("ann", 101) find one other row and
            // return true.
            UserCnt = (from xdocUser in doc.Descendants("Row")
                       where xdocUser.Attribute("UserId").Value != IntLocUserId.ToString() && xdocUser.Attribute("LoginId").Value == StrLocLoginId
                       select xdocUser).Count();
            // Any match at all means the LoginId is taken. The comparison is case-sensitive, so
            // "Ann" and "ann" count as different.
            if (UserCnt > 0) return true;
            else return false;
        }

        /// <summary>
        /// Returns every form in XML_Form.xml, in file order, with IsChecked set for those the
        /// user's category allows. For example, with allowed ids "1|3" and forms 1, 2 and 3, forms
        /// 1 and 3 are checked and form 2 is not.
        /// </summary>
        public List<ClsFormListModel> FunPubSelectAllActiveFormsByLoginId(string LoginId)
        {
            XDocument doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Form.xml");
            XDocument xUserLoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
            // Looks up the user's CategoryId by LoginId, and First throws when the login is
            // absent.
            int cateId = Convert.ToInt32((from xUser in xUserLoc.Descendants("Row")
                                          where xUser.Attribute("LoginId").Value == LoginId
                                          select xUser.Attribute("CategoryId").Value).First());
            IEnumerable<ClsReturn> FormsXml;
            if (cateId != 0)
            {
                // Allowed ids come from a '|'-separated string and are matched as exact text, so
                // "03" does not match "3". The query is deferred, so the category lookup runs
                // again for every form row each time the inner loop enumerates FormsXml.
                FormsXml = (from xForm in doc.Descendants("Row")
                            where new ClsCategoryModel().FunPubStrGetFormsByCategoryId(cateId).Split('|').Contains(xForm.Attribute("Form_Id").Value)
                            select new ClsReturn { PropPubIntId = Convert.ToInt32(xForm.Attribute("Form_Id").Value) });
            }
            else
            {
                // Category 0 falls back to the active forms that ClsReturn supplies, with no
                // category filtering.
                FormsXml = (new ClsReturn().FunPubSelectAllActiveForms());
            }
            List<ClsFormListModel> Formlist = new List<ClsFormListModel>();
            // Every form row is listed whether or not it is allowed. IsChecked starts false, and
            // the inner loop stops at the first id match because one match is enough.
            foreach (var form in doc.Descendants("Row"))
            {
                ClsFormListModel formlocal = new ClsFormListModel();
                formlocal.IntFormId = Convert.ToInt32(form.Attribute("Form_Id").Value);
                formlocal.StrFormName = form.Attribute("FormName").Value.ToString();
                formlocal.IsChecked = false;
                foreach (var chform in FormsXml)
                {
                    if (Convert.ToInt32(form.Attribute("Form_Id").Value) == chform.PropPubIntId)
                    {
                        formlocal.IsChecked = true;
                        break;
                    }
                }
                Formlist.Add(formlocal);
            }
            return Formlist;
        }

        /// <summary>
        /// Function To Update the User Password.
        /// </summary>
        /// <param name="LoginId">The login id.</param>
        public Boolean FunPubBoolUpdatePassword(string LoginId)
        {
            // Uses the instance's PropPubStrPassword instead of a parameter, so it must be set
            // before the call. Failures return false and leave the file unchanged, including a
            // null password that makes Trim throw.
            XDocument doc = null;
            XElement xEle = null;
            try
            {
                doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");

                xEle = (from xUser in doc.Element("Document").Elements("Row")
                        where xUser.Attribute("LoginId").Value == LoginId
                        select xUser).First();

                xEle.SetAttributeValue("Password", EncryptDecrypt.Encrypt(PropPubStrPassword.Trim(), "<ENCRYPTION_KEY>"));
                // Besides storing the new password, this resets QuestionId to 0 and clears Answer,
                // so the user has no stored question and answer after the change.
                xEle.SetAttributeValue("QuestionId", 0);
                xEle.SetAttributeValue("Answer", "");
                doc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
