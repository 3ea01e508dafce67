/*
 * Manages application users through MVC actions: listing, creating and editing accounts, changing
 * and resetting passwords, and handling password reset requests. Most actions first check
 * Session["LoginId"] and redirect to the Login controller when it is missing. They then ask
 * ClsRoleAccess whether that login may use this controller, either for any of New, Edit or View
 * (the list) or for one named permission (create and edit). View models are filled with dropdown
 * items built from roles, categories or security questions, plus the logged-in user's menu
 * options. Writes are followed by a ClsAudit record, and most failures are written to ClsErrorLog,
 * copied into Session["Error"] and redirected to the Error controller; the forgot-password post
 * stores the matched login in Session["ResetLoginId"], which the UpdatePassword post reads back.
 */
using CommonClass;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    /// <summary>
    /// Every permission check, error log and audit takes the controller name from the route data
    /// instead of a literal, so these records follow the routed name of this controller.
    /// </summary>
    public class UserController : Controller
    {
        // GET: User
        public ActionResult Index()
        {
            // The list model is created before the try block and filled step by step. It is only
            // returned once every lookup below has succeeded.
            ClsUserListModel ObjLocUserList = new ClsUserListModel();
            try
            {
                // Without a login in session nothing else runs, so every later
                // Session["LoginId"].ToString() in this action has a value to read.
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                // This two-argument overload returns an access object carrying the New, Edit and
                // View flags for this login on this controller, instead of a single bool.
                ClsRoleAccess ObjLocAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                // The list opens if any one flag is set. For example New=false, Edit=false,
                // View=true still shows the list, while all three false sends the user to
                // NoAccess.
                if (!ObjLocAccess.PropPubIntHasNew && !ObjLocAccess.PropPubIntHasEdit && !ObjLocAccess.PropPubIntHasView)
                {
                    return RedirectToAction("Index", "NoAccess");
                }

                //Access
                ObjLocUserList.PropPubHasNew = ObjLocAccess.PropPubIntHasNew;
                // The flags are copied onto the list model so the view receives the same rights
                // that let the user in.
                ObjLocUserList.PropPubHasEdit = ObjLocAccess.PropPubIntHasEdit;
                ObjLocUserList.PropPubHasView = ObjLocAccess.PropPubIntHasView;

                // Menu options are loaded for the current login on every page this controller
                // renders, so each view model here carries PropPubEnOptions.
                ObjLocUserList.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                // All users are fetched in one call. Each row is then copied into a fresh model
                // with its role and category resolved to display names.
                IEnumerable<ClsUserModel> ObjLocEnUsr = new ClsUserModel().FunPubEnLiSelectUser();

                List<ClsUserModel> ObjLocLstUser = new List<ClsUserModel>();

                //getting all active return forms
                IEnumerable<ClsReturn> ObjLocLstReturnForms = new ClsReturn().FunPubSelectAllActiveForms();
                // One role-name lookup and, for non-admin users, one category-name lookup run per
                // user. The cost of the list grows with the number of users.
                foreach (ClsUserModel dr in ObjLocEnUsr)
                {
                    // A new model is built instead of reusing the fetched row, so only the fields
                    // copied below reach the view.
                    ClsUserModel ObjLocUserMod = new ClsUserModel();
                    ObjLocUserMod.PropPubStrUserId = dr.PropPubStrUserId;
                    ObjLocUserMod.PropPubStrEmail = dr.PropPubStrEmail;
                    // The role id is turned into a role description here because the fetched row
                    // carries only the numeric id.
                    ObjLocUserMod.PropPubStrRoleDescri = new ClsSecuirityShellModel().FunPubStrGetRoleName(dr.PropPubIntRoleId);
                    ObjLocUserMod.PropPubStrLoginId = dr.PropPubStrLoginId;
                    ObjLocUserMod.PropPubBoolIsActive = dr.PropPubBoolIsActive;
                    ObjLocUserMod.PropPubStrName = dr.PropPubStrName;
                    // AdminRoleId is read from app settings and parsed on every pass. A missing or
                    // non-integer setting makes int.Parse throw, and the catch block sends the
                    // user to the error page. Example: with AdminRoleId "1", a user in role 1
                    // shows "All Returns", while a user in role 3 with category 7 shows category
                    // 7's name.
                    if (dr.PropPubIntRoleId == int.Parse(ConfigurationSettings.AppSettings["AdminRoleId"]))
                    {
                        ObjLocUserMod.PropPubStrCategoryName = "All Returns";
                    }
                    else
                    {
                        // For non-admin users the display text depends on PropPubIntCategoryId,
                        // resolved by name through ClsCategoryModel.
                        ObjLocUserMod.PropPubStrCategoryName = new ClsCategoryModel().FunPubStrGetCategoryName(dr.PropPubIntCategoryId);
                    }
                    ObjLocLstUser.Add(ObjLocUserMod);
                }

                // The filled list is handed to the view as an IEnumerable. Its contents are
                // already complete at this point.
                ObjLocUserList.PropPubEnUserMod = ObjLocLstUser.AsEnumerable();
                return View(ObjLocUserList);
            }
            catch (Exception ex)
            {
                // The login id falls back to an empty string when the session holds none, so
                // building the log entry cannot fail on a missing login.
                ClsErrorLog Obj = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                    null,
                                                    Session["LoginId"] != null ? Session["LoginId"].ToString() : "",
                                                    "Error While Listing",
                                                    ControllerContext.RouteData.Route.ToString(),
                                                    ex.Message,
                                                    ex.StackTrace);
                Obj.Insert();
                // The message and stack trace are stored in session under "Error" before
                // redirecting to the Error controller's Index.
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        /// <summary>
        /// Unlike Index, this action asks for the single "New" permission through the
        /// three-argument overload, which returns a bool.
        /// </summary>
        public ActionResult Create()
        {
            ClsUserModel ObjLocUser;
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                ClsRoleAccess ObjLocAccess = new ClsRoleAccess();
                if (ObjLocAccess.FunPubIsAccessible(Session["LoginId"].ToString(), "New", ControllerContext.RouteData.Values["Controller"].ToString()))
                {
                    ObjLocUser = new ClsUserModel();
                    // The active-roles call runs now, but the Select projection into
                    // SelectListItem is deferred by LINQ until the view enumerates it.
                    ObjLocUser.PropPubEnSelLstItmRoles = new ClsSecuirityShellModel().FunPubSelectAllActiveRoles().AsEnumerable().Select((dr) => new SelectListItem { Value = dr.PropPubIntRoleId.ToString(), Text = dr.PropPubStrRoleStrName });

                    // Category choices are built the same way, with the category id as the value
                    // and the name as the text.
                    ObjLocUser.PropPubEnClsCategoryModel = new ClsCategoryModel().GetIECategoryModel().AsEnumerable().Select((dr) => new SelectListItem { Value = dr.PropPubIntId.ToString(), Text = dr.PropPubStrName });

                    ObjLocUser.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    return View(ObjLocUser);
                }
                else
                {
                    // Without the New permission the user is redirected to NoAccess instead of
                    // seeing an empty form.
                    return RedirectToAction("Index", "NoAccess");
                }

            }
            catch (Exception ex)
            {
                ClsErrorLog Obj = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                    null,
                                                    Session["LoginId"] != null ? Session["LoginId"].ToString() : "",
                                                                                    "Error While allowing create",
                                                    ControllerContext.RouteData.Route.ToString(),
                                                    ex.Message,
                                                    ex.StackTrace);
                Obj.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        // POST: User/Create
        [HttpPost]
        public ActionResult Create(ClsUserModel ObjUsrMod)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                // Permission is checked again on the post, because a form can be posted directly
                // without passing through the GET action.
                if (!new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "New", ControllerContext.RouteData.Values["Controller"].ToString()))
                {
                    return RedirectToAction("Index", "NoAccess");
                }

                // The login id is checked for duplicates before inserting. Create passes -1 as the
                // second argument, where Edit passes the id of the user being edited.
                if (new ClsUserModel().FunPubIsUserAlreadyExists(ObjUsrMod.PropPubStrLoginId, -1))
                {
                    // The posted model carries no dropdown data, so roles and categories are
                    // rebuilt before redisplaying the form. Only the role list is preselected,
                    // using the posted role id.
                    ObjUsrMod.PropPubEnSelLstItmRoles = new ClsSecuirityShellModel().FunPubSelectAllActiveRoles().AsEnumerable().Select((dr) => new SelectListItem { Value = dr.PropPubIntRoleId.ToString(), Text = dr.PropPubStrRoleStrName, Selected = dr.PropPubIntRoleId == ObjUsrMod.PropPubIntRoleId });
                    ObjUsrMod.PropPubEnClsCategoryModel = new ClsCategoryModel().GetIECategoryModel().AsEnumerable().Select((dr) => new SelectListItem { Value = dr.PropPubIntId.ToString(), Text = dr.PropPubStrName });
                    ObjUsrMod.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    // The error is keyed to PropPubStrLoginId so the view can show it beside the
                    // login field.
                    ModelState.AddModelError("PropPubStrLoginId", "Already Exists");
                    return View(ObjUsrMod);
                }

                // The insert runs before the audit. If the insert throws, no audit is written and
                // the catch logs the error.
                ObjUsrMod.FunPubVoidInsertUser();
                //Insert Audit
                string[] oldvalues = null;
                string[] newvalues = null;
                // The audit is typed Insert but its description reads "user updated", and both
                // value arrays are null, so the entry records only who acted and on which
                // controller.
                ClsAudit ObjAudit = new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                 ClsAudit.auditType.Insert,
                                                 Session["LoginId"].ToString(),
                                                 "user updated",
                                                 oldvalues,
                                                 newvalues);
                ObjAudit.FunPubInsertAudit();
                // After saving, the action redirects to the list instead of rendering a view, so a
                // browser refresh does not post the form again.
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                // Here the login id is read without a fallback. Every path into this catch block
                // starts after the session check at the top of the try.
                ClsErrorLog Obj = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                    "",
                                                    Session["LoginId"].ToString(),
                                                    "Error While Creating",
                                                    ControllerContext.RouteData.Route.ToString(),
                                                    ex.Message,
                                                    ex.StackTrace);
                Obj.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        //GET: User/Edit/5
        public ActionResult Edit(int id)
        {
            ClsUserModel ObjUsrMod;
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                ClsRoleAccess ObjLocAccess = new ClsRoleAccess();
                // Edit access is checked with the "Edit" permission name.
                if (ObjLocAccess.FunPubIsAccessible(Session["LoginId"].ToString(), "Edit", ControllerContext.RouteData.Values["Controller"].ToString()))
                {
                    // The user is loaded by the route id, which is converted to a string for
                    // FunPubSelectUserByUserId.
                    ObjUsrMod = new ClsUserModel().FunPubSelectUserByUserId(id.ToString());
                    ObjUsrMod.PropPubEnSelLstItmRoles = new ClsSecuirityShellModel().FunPubSelectAllActiveRoles().AsEnumerable().Select((dr) => new SelectListItem { Value = dr.PropPubIntRoleId.ToString(), Text = dr.PropPubStrRoleStrName });
                    ObjUsrMod.PropPubEnClsCategoryModel = new ClsCategoryModel().GetIECategoryModel().AsEnumerable().Select((dr) => new SelectListItem { Value = dr.PropPubIntId.ToString(), Text = dr.PropPubStrName });
                    ObjUsrMod.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                    return View(ObjUsrMod);
                }
                // Without Edit permission the view is rendered with no model, instead of
                // redirecting to NoAccess as the other actions do.
                return View();

                
            }
            catch (Exception ex)
            {
                ClsErrorLog Obj = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                    "",
                                                    Session["LoginId"].ToString(),
                                                    "Error While allowing edit",
                                                    ControllerContext.RouteData.Route.ToString(),
                                                    ex.Message,
                                                    ex.StackTrace);
                Obj.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        // POST: User/Edit/5
        [HttpPost]
        public ActionResult Edit(int id, ClsUserModel ObjUsrMod)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                if (!new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "Edit", ControllerContext.RouteData.Values["Controller"].ToString()))
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                // The duplicate check passes the edited user's route id, where Create passes -1.
                if (new ClsUserModel().FunPubIsUserAlreadyExists(ObjUsrMod.PropPubStrLoginId, id))
                {
                    ObjUsrMod.PropPubEnSelLstItmRoles = new ClsSecuirityShellModel().FunPubSelectAllActiveRoles().AsEnumerable().Select((dr) => new SelectListItem { Value = dr.PropPubIntRoleId.ToString(), Text = dr.PropPubStrRoleStrName, Selected = dr.PropPubIntRoleId == ObjUsrMod.PropPubIntRoleId });
                    // Unlike in Create, both lists are preselected here from the posted role and
                    // category ids.
                    ObjUsrMod.PropPubEnClsCategoryModel = new ClsCategoryModel().GetIECategoryModel().AsEnumerable().Select((dr) => new SelectListItem { Value = dr.PropPubIntId.ToString(), Text = dr.PropPubStrName, Selected = dr.PropPubIntId == ObjUsrMod.PropPubIntCategoryId });
                    ModelState.AddModelError("PropPubStrLoginId", "Already Exists");
                    return View(ObjUsrMod);
                }
                // The update is keyed by the route id, not by any id field inside the posted
                // model.
                ObjUsrMod.FunPubVoidUpdateUser(id);
                //Insert Audit
                string[] oldvalues = null;
                string[] newvalues = null;
                ClsAudit ObjAudit = new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                 ClsAudit.auditType.Update,
                                                 Session["LoginId"].ToString(),
                                                 "user updated",
                                                 oldvalues,
                                                 newvalues);
                // An audit of type Update with null old and new values is written only after a
                // successful update.
                ObjAudit.FunPubInsertAudit();
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                ClsErrorLog Obj = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                    "",
                                                    Session["LoginId"].ToString(),
                                                    "Error While Editing",
                                                    ControllerContext.RouteData.Route.ToString(),
                                                    ex.Message,
                                                    ex.StackTrace);
                Obj.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }


        /// <summary>
        /// The change-password form needs the security-question list and the menus, and both are
        /// loaded only for a logged-in user.
        /// </summary>
        public ActionResult ChangePassword()
        {
            ClsChangePasswordModel objLocChangePassword;
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                objLocChangePassword = new ClsChangePasswordModel();
                // Question ids become the option values and the question text becomes the label.
                objLocChangePassword.PropPubEnClsQuestionModel = new ClsQuestionModel().GetQuesttion().Select((dr) => new SelectListItem { Value = dr.PropPubIntQuestionId.ToString(), Text = dr.PropPubStrQuestion });
                objLocChangePassword.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                return View(objLocChangePassword);
            }
            catch (Exception ex)
            {
                ClsErrorLog objLocErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                    "",
                                                    Session["LoginId"].ToString(),
                                                    "Error While change Password",
                                                    ControllerContext.RouteData.Route.ToString(),
                                                    ex.Message,
                                                    ex.StackTrace);
                objLocErrorLog.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        // POST: User/ChangePassword
        [HttpPost]
        public ActionResult ChangePassword(ClsChangePasswordModel ObjLocChngPwdCol, String StrLocReturnUrl)
        {
            try
            {

                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                // When model validation fails, none of the checks below run, but the questions are
                // still rebuilt and an audit is still written further down.
                if (ModelState.IsValid)
                {
                    // The login id is taken from the session, not from the form, so the password
                    // changed always belongs to the logged-in user.
                    ObjLocChngPwdCol.loginId = Session["LoginId"].ToString();
                    ObjLocChngPwdCol.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                    // New and confirm passwords are compared with exact, case-sensitive string
                    // equality before the model method is called.
                    if (ObjLocChngPwdCol.NewPassword == ObjLocChngPwdCol.ConfirmPassword)
                    {
                        // A false result is reported as an incorrect old password, so that is the
                        // only failure this branch tells apart.
                        if (ObjLocChngPwdCol.FunPubBoolChangePassword())
                        {
                            // Success is shown as a model-level message. The session is then
                            // abandoned so the user must log in again.
                            ModelState.AddModelError(string.Empty, "New Password Saved Successfully,Please Login again!");
                            // Session.Abandon only takes effect after the current request ends, so
                            // Session["LoginId"] can still be read for the audit below.
                            Session.Abandon();


                        }
                        else
                        {
                            ModelState.AddModelError("Password", "Old Password is not correct!");
                        }
                    }
                    else
                    {
                        ModelState.AddModelError("NewPassword", "New Password and Confirm Password doesn't match.");
                    }
                }
                // The question list is rebuilt because the posted model does not carry it back.
                ObjLocChngPwdCol.PropPubEnClsQuestionModel = new ClsQuestionModel().GetQuesttion().Select((dr) => new SelectListItem { Value = dr.PropPubIntQuestionId.ToString(), Text = dr.PropPubStrQuestion });
                //Insert Audit
                string[] oldvalues = null;
                string[] newvalues = null;
                // This audit is written for every valid or invalid attempt that reaches this
                // point, not only for successful changes.
                ClsAudit ObjAudit = new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                 ClsAudit.auditType.Update,
                                                 Session["LoginId"].ToString(),
                                                 "Change Password",
                                                 oldvalues,
                                                 newvalues);
                ObjAudit.FunPubInsertAudit();
                return View(ObjLocChngPwdCol);

            }
            catch (Exception ex)
            {
                ClsErrorLog Obj = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                    "",
                                                    Session["LoginId"].ToString(),
                                                    "Error While change Password",
                                                    ControllerContext.RouteData.Route.ToString(),
                                                    ex.Message,
                                                    ex.StackTrace);
                Obj.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        /// <summary>
        /// This action has no session check, so it can be reached without logging in. The catch
        /// block still reads Session["LoginId"].ToString().
        /// </summary>
        public ActionResult ForgotPassword()
        {
            ClsForgotPasswordModel ObjLocFrgtPwdMod;
            try
            {
                ObjLocFrgtPwdMod = new ClsForgotPasswordModel();
                ObjLocFrgtPwdMod.PropPubEnClsQuestionModel = new ClsQuestionModel().GetQuesttion().Select((dr) => new SelectListItem { Value = dr.PropPubIntQuestionId.ToString(), Text = dr.PropPubStrQuestion });
                return View(ObjLocFrgtPwdMod);
            }
            catch (Exception ex)
            {
                ClsErrorLog Obj = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                    "",
                                                    Session["LoginId"].ToString(),
                                                    "Error While Forgot Password",
                                                    ControllerContext.RouteData.Route.ToString(),
                                                    ex.Message,
                                                    ex.StackTrace);
                Obj.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }


        /// <summary>
        /// The post matches the login id, security answer and question id all together against the
        /// full user list.
        /// </summary>
        [HttpPost]
        public ActionResult ForgotPassword(ClsForgotPasswordModel fpObj)
        {
            IEnumerable<ClsUserModel> ObjLocUsrMod;
            try
            {
                // The filter runs in memory over every user, and Where is deferred. Count() and
                // each First() below enumerate the filtered sequence again. Example: the login
                // "abc" with question 2 and answer "x" matches only a row holding all three
                // values.
                ObjLocUsrMod = new ClsUserModel().FunPubEnLiSelectUser().Where((dr) => dr.PropPubStrLoginId == fpObj.loginId && dr.PropPubStrAnswer == fpObj.PropPubStrAnswer && dr.PropPubIntQuestionId == fpObj.PropPubIntQuestionId);
                fpObj.PropPubEnClsQuestionModel = new ClsQuestionModel().GetQuesttion().Select((dr) => new SelectListItem { Value = dr.PropPubIntQuestionId.ToString(), Text = dr.PropPubStrQuestion });
                // Where never returns null, so the Count() test is what decides whether a user
                // matched.
                if (ObjLocUsrMod != null && ObjLocUsrMod.Count() > 0)
                {
                    // A matching user with a null stored password gets the same generic message as
                    // a failed match.
                    if (ObjLocUsrMod.First().PropPubStrPassword != null)
                    {
                        // EncryptDecrypt.Decrypt is given the stored value. If it throws, the
                        // catch block logs the error and redirects to the error page.
                        fpObj.PropPubStrMessage = EncryptDecrypt.Decrypt(ObjLocUsrMod.First().PropPubStrPassword, "<ENCRYPTION_KEY>");
                    }
                    else
                    {
                        ModelState.AddModelError("", "Invalid Requested Details.");
                        return View(fpObj);
                    }
                }
                else
                {
                    ModelState.AddModelError("", "Invalid Requested Details.");
                    return View(fpObj);

                }
                // The matched login is kept in session. UpdatePassword's post trusts only this
                // value, not the route value passed on the next line.
                Session["ResetLoginId"] = ObjLocUsrMod.First().PropPubStrLoginId;
                // The LoginId route value is passed along, but the UpdatePassword GET action does
                // not use it.
                return RedirectToAction("UpdatePassword", "User", new { LoginId = fpObj.loginId });
            }
            catch (Exception ex)
            {
                // The error log uses the posted login id, because this flow may run with no login
                // in session.
                ClsErrorLog Obj = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                    "",
                                                    fpObj.loginId,
                                                    "Error While Forgot Password",
                                                    ControllerContext.RouteData.Route.ToString(),
                                                    ex.Message,
                                                    ex.StackTrace);
                Obj.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        /// <summary>
        /// The LoginId parameter is ignored, and the form starts from an empty model.
        /// </summary>
        public ActionResult UpdatePassword(string LoginId)
        {
            ClsChangePasswordModel ObjLocChngPwd = new ClsChangePasswordModel();
            return View(ObjLocChngPwd);
        }

        [HttpPost]
        public ActionResult UpdatePassword(ClsChangePasswordModel ObjLocChngPwdCol)
        {
            // The as cast yields null when the key is missing, and the check below catches both
            // null and an empty value.
            string StrLocResetLoginId = Session["ResetLoginId"] as string;
            // Without a login set by ForgotPassword, the form is shown again with a generic error
            // and nothing is saved.
            if (string.IsNullOrEmpty(StrLocResetLoginId))
            {
                ModelState.AddModelError(string.Empty, "Invalid Requested Details.");
                return View(ObjLocChngPwdCol);
            }
            // Any posted loginId is overwritten, so only the login verified by the security
            // question can be changed.
            ObjLocChngPwdCol.loginId = StrLocResetLoginId;

            if (ModelState.IsValid)
            {

                if (ObjLocChngPwdCol.NewPassword == ObjLocChngPwdCol.ConfirmPassword)
                {
                    // A false result adds no message, so the form is shown again as posted.
                    if (ObjLocChngPwdCol.FunPubBoolUpdatePassword())
                    {
                        ModelState.AddModelError(string.Empty, "New Password Saved Successfully,Please Login again!");
                        // Abandoning the session also drops ResetLoginId. A later post in a new
                        // session fails the guard above.
                        Session.Abandon();
                    }
                }
                else
                {
                    ModelState.AddModelError("NewPassword", "New Password and Confirm Password doesn't match.");
                }
            }

            // Insert Audit
            string[] oldvalues = null;
            string[] newvalues = null;
            // This action has no try/catch, so any exception here, including one from the audit,
            // is left to MVC's own error handling. The audit runs on every post that gets past the
            // guard.
            ClsAudit ObjAudit = new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(),
                                            ClsAudit.auditType.Update,
                                            ObjLocChngPwdCol.loginId,
                                            "Change Password",
                                            oldvalues,
                                            newvalues);
            ObjAudit.FunPubInsertAudit();
            return View(ObjLocChngPwdCol);
        }

        /// <summary>
        /// This returns true or false for the given login and id. JsonRequestBehavior.AllowGet is
        /// required because MVC blocks JSON replies to GET requests by default.
        /// </summary>
        public JsonResult CheckLoginAvailability(String LoginId, int Id)
        {
            return Json(new ClsUserModel().FunPubIsUserAlreadyExists(LoginId, Id), JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// This JSON call needs no session. It records a request for the given login id and returns
        /// whatever SetRequest returns.
        /// </summary>
        public JsonResult SetRequestToAdmin(String loginId)
        {
            return Json(new ClsReqForPassword().SetRequest(loginId), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Only requests with PropPubBoolIsReq set are listed. The login check guards this page
        /// even though the request itself can be made without one.
        /// </summary>
        public ActionResult ReqForPassword()
        {
            ClsReqForPasswordLst ObjLocPswdLst;
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                ObjLocPswdLst = new ClsReqForPasswordLst();
                ObjLocPswdLst.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                ObjLocPswdLst.PropPubEnReqForPassword = (new ClsReqForPassword().SelectAllReq()).Where((dr) => dr.PropPubBoolIsReq);

                return View(ObjLocPswdLst);
            }
            catch (Exception ex)
            {
                ClsErrorLog Obj = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                    "",
                                                    Session["LoginId"].ToString(),
                                                    "Error While ReqForPassword",
                                                    ControllerContext.RouteData.Route.ToString(),
                                                    ex.Message,
                                                    ex.StackTrace);
                Obj.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        /// <summary>
        /// The bound parameter is not used. The pending requests are queried again from the store
        /// instead.
        /// </summary>
        [HttpPost]
        public ActionResult ReqForPassword(ClsReqForPasswordLst Obj)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                ClsReqForPasswordLst ObjLocPswdLst = new ClsReqForPasswordLst();
                ObjLocPswdLst.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                // The filter is deferred and is enumerated once by the foreach below.
                ObjLocPswdLst.PropPubEnReqForPassword = new ClsReqForPassword().SelectAllReq().Where((dr) => dr.PropPubBoolIsReq);
                foreach (ClsReqForPassword item in ObjLocPswdLst.PropPubEnReqForPassword)
                {
                    ClsUserModel ObjUsrMod = new ClsUserModel();
                    // A new user model holds the new password, and FunPubBoolUpdatePassword
                    // applies it to the login named in each pending request.
                    ObjUsrMod.PropPubStrPassword = "test123";
                    ObjUsrMod.FunPubBoolUpdatePassword(item.PropPubStrLoginId);
                    // The request item is updated only after its password update. If the update
                    // throws, the loop stops, the catch block logs the error, and this request and
                    // any later ones are left as they were.
                    item.SelectForRequpdated();
                }

                // When every pending request has been processed, the user is redirected to the
                // Home controller's Index.
                return RedirectToAction("Index", "Home");

            }
            catch (Exception ex)
            {
                ClsErrorLog ObjLocError = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                    "",
                                                    Session["LoginId"].ToString(),
                                                    "Error While ReqForPassword",
                                                    ControllerContext.RouteData.Route.ToString(),
                                                    ex.Message,
                                                    ex.StackTrace);
                ObjLocError.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }
    }
}
