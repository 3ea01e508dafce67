/*
 * An MVC controller for listing, creating and editing security shells, which are roles together
 * with their option access. Every page action first checks for a logged-in user in
 * Session["LoginId"], then checks the user's rights on this controller through ClsRoleAccess, and
 * loads menus through ClsOptionsModel before returning the view. The two post actions run
 * FunPubBoolGetRoleExist before they write. After a successful write they add an audit record and
 * redirect to Index. A failure in any page action is logged through ClsErrorLog, its text is
 * stored in Session["Error"], and the user is sent to Error/Index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;
namespace WebiDEAL.Controllers
{
    public class SecurityMapController : Controller
    {
        #region Index
        /// <summary>
        /// Uses the overload of FunPubIsAccessible that returns a ClsRoleAccess carrying separate
        /// New, Edit, View and Approve flags. The list page needs all four flags, not just a single
        /// yes or no.
        /// </summary>
        public ActionResult Index()
        {
            try
            {
                // This must come before every Session["LoginId"].ToString() below, because calling
                // ToString on a missing session value would throw.
                if (Session["LoginId"] == null)
                { return RedirectToAction("Login", "Login"); }
                ClsRoleAccess ObjRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(),
                                                                          ControllerContext.RouteData.Values["Controller"].ToString()
                                                                          );
                // The user is let in if any one of New, Edit or View is granted. Approve is not
                // part of this gate, so a user holding only Approve is sent to NoAccess.
                if (ObjRoleAccess.PropPubIntHasNew == false && ObjRoleAccess.PropPubIntHasEdit == false && ObjRoleAccess.PropPubIntHasView == false)
                {
                    return RedirectToAction("Index", "NoAccess");
                }

                ClsSecurityShellListModel ObjSecurityMap = new ClsSecurityShellListModel();
                // The role list shown on the page comes from FunPubEnSelectRole, and the
                // permission flags are copied next to it so the view can decide which actions to
                // offer.
                ObjSecurityMap.ObjEnSecShellMod = new ClsSecuirityShellModel().FunPubEnSelectRole();
                ObjSecurityMap.PropPubHasNew = ObjRoleAccess.PropPubIntHasNew;
                ObjSecurityMap.PropPubHasEdit = ObjRoleAccess.PropPubIntHasEdit;
                ObjSecurityMap.PropPubHasView = ObjRoleAccess.PropPubIntHasView;
                ObjSecurityMap.PropPubHasApprove = ObjRoleAccess.PropPubIntHasApprove;

                // Menus are built for the current login so the page renders only the options this
                // user can reach.
                ObjSecurityMap.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                return View(ObjSecurityMap);
            }
            catch (Exception ex)
            {
                // The log entry takes its controller name from route data and uses an empty record
                // id, since Index has no id to record.
                ClsErrorLog ObjErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(),
                                                        "Role Index", "Error in RoleController/Index", ex.Message, ex.StackTrace);
                ObjErrorLog.Insert();
                // The message and stack trace are joined and stored in the session under "Error"
                // just before the redirect to Error/Index.
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }
        #endregion Index

        #region Edit
        public ActionResult Edit(int id)
        {
            try
            {
                if (Session["LoginId"] == null)
                { return RedirectToAction("Login", "Login"); }

                // This uses the boolean overload, which checks one named permission ("Edit") for
                // this controller.
                if (!new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "Edit",
                                                          ControllerContext.RouteData.Values["Controller"].ToString()
                                                          ))
                {
                    return RedirectToAction("Index", "NoAccess");
                }

                // The shell is loaded by the route id, and menus are then attached to the same
                // model for the view.
                ClsSecuirityShellModel objSecShell = new ClsSecuirityShellModel().FunPubSelectSecShell(id);
                objSecShell.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                return View(objSecShell);
            }
            catch (Exception ex)
            {
                ClsErrorLog ObjErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(),
                                                        "RoleController Edit", "Error in RoleController/Edit", ex.Message, ex.StackTrace);
                ObjErrorLog.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        /// <summary>
        /// The id comes from the route and the shell from the bound form. Inside this action the id
        /// is used only in the error log entry.
        /// </summary>
        [HttpPost]
        public ActionResult Edit(int id, ClsSecuirityShellModel objSecuirityShell)
        {
            try
            {
                if (Session["LoginId"] == null)
                { return RedirectToAction("Login", "Login"); }
               
                if (!new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "Edit",
                                                          ControllerContext.RouteData.Values["Controller"].ToString()
                                                          ))
                {
                    return RedirectToAction("Index", "NoAccess");
                }

                // The existence check runs before the update. When it reports true, nothing is
                // written and the form is shown again.
                if (!objSecuirityShell.FunPubBoolGetRoleExist())
                    objSecuirityShell.FunPubUpdateSecShell();
                else
                {
                    // The error is attached to the PropPubStrRoleStrName key so it shows beside
                    // that field. The same model is redisplayed, so its menus and full option list
                    // are reloaded before returning.
                    ModelState.AddModelError("PropPubStrRoleStrName", "Already exists");
                    objSecuirityShell.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    objSecuirityShell.PropPubEnAllOptions = new ClsOptionsModel().FunPubSelectAllOptions();
                    return View(objSecuirityShell);
                }
                // The audit record is written only after a successful update. It carries null for
                // both trailing values and a fixed "Role Updated" text.
                ClsAudit ObjClsAudit = new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                       ClsAudit.auditType.Update,
                                                       Session["LoginId"].ToString(), "Role Updated",
                                                       null, null
                                                       );

                ObjClsAudit.FunPubInsertAudit();
                // Redirecting after a successful post means a browser refresh does not submit the
                // update again.
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                ClsErrorLog ObjErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), id.ToString(), Session["LoginId"].ToString(),
                                                    "Role Create", "Error in RoleController/Create", ex.Message, ex.StackTrace);
                ObjErrorLog.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }
        #endregion Edit

        #region Create

        public ActionResult Create()
        {
            try
            {
                if (Session["LoginId"] == null)
                { return RedirectToAction("Login", "Login"); }
                // Creating needs the "New" permission rather than "Edit".
                if (!new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "New",
                                                          ControllerContext.RouteData.Values["Controller"].ToString()
                                                          ))
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                // A fresh model is used for a blank form. Only the menus are set here, while the
                // failed-post path also sets PropPubEnAllOptions.
                ClsSecuirityShellModel objSecShell = new ClsSecuirityShellModel();
                objSecShell.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                return View(objSecShell);
            }
            catch (Exception ex)
            {
                ClsErrorLog ObjErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(),
                                                        "RoleController Edit", "Error in RoleController/Edit", ex.Message, ex.StackTrace);
                ObjErrorLog.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        [HttpPost]
        public ActionResult Create(ClsSecuirityShellModel objSecuirityShell)
        {
            // Here the login check sits outside the try, so a missing session redirects before any
            // code that could reach the catch block.
            if (Session["LoginId"] == null)
            { return RedirectToAction("Login", "Login"); }
            try
            {
               
                if (!new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "New",
                                                          ControllerContext.RouteData.Values["Controller"].ToString()
                                                          ))
                {
                    return RedirectToAction("Index", "NoAccess");
                }

                // The same existence check as in Edit guards the insert. A duplicate redisplays
                // the form with the error and reloaded option lists.
                if (!objSecuirityShell.FunPubBoolGetRoleExist())
                    objSecuirityShell.FunPubInsertSecShell();
                else
                {
                    ModelState.AddModelError("PropPubStrRoleStrName", "Already exists");
                    objSecuirityShell.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    objSecuirityShell.PropPubEnAllOptions = new ClsOptionsModel().FunPubSelectAllOptions();
                    return View(objSecuirityShell);
                }

                // An Insert-type audit entry is written only once FunPubInsertSecShell has
                // returned without throwing.
                ClsAudit ObjClsAudit = new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(),
                                                      ClsAudit.auditType.Insert,
                                                      Session["LoginId"].ToString(), "Role Created",
                                                      null, null
                                                      );
                ObjClsAudit.FunPubInsertAudit();

                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                ClsErrorLog ObjErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(),
                                                        "RoleController Edit", "Error in RoleController/Edit", ex.Message, ex.StackTrace);
                ObjErrorLog.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        } 
        #endregion Create

        #region GetHasUserByRole
        /// <summary>
        /// Returns a two-element JSON array. The first element says whether the check ran, and the
        /// second is either a message or a flag that is false when active users hold the role.
        /// </summary>
        public JsonResult GetHasUserByRole(int RoleId)
        {
            try
            {

                if (Session["LoginId"] == null)
                {
                    // The caller expects JSON, so a missing session is reported as [false,
                    // message] instead of a redirect.
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }

                // All users are loaded and then filtered in memory by role and active flag. For
                // example, two active users and one inactive user with this RoleId give a Count of
                // 2 and the result [true, false]. If the only such user is inactive, the Count is
                // 0 and the result is [true, true].
                int Count = new ClsUserModel().FunPubEnLiSelectUser().Where(dr => dr.PropPubIntRoleId == RoleId && dr.PropPubBoolIsActive).Count();
                if (Count > 0)
                    return Json(
                                new List<object> { true, false }
                                , JsonRequestBehavior.AllowGet
                                );
                return Json(
                                    new List<object> { true, true }
                                    , JsonRequestBehavior.AllowGet
                                    );
            }
            catch (Exception ex)
            {
                // The error is logged, and a generic [false, message] reply is returned in place
                // of the usual redirect. Session["Error"] is not set here.
                ClsErrorLog ObjErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(),
                                                      "BindDataGrid", "Error in AuditController/BindDataGrid", ex.Message, ex.StackTrace);
                ObjErrorLog.Insert();
                return Json(
                            new List<object> { false, "An error occurred while checking role users." }
                            , JsonRequestBehavior.AllowGet
                            );
            }
        }
        #endregion GetHasUserByRole
    }
}
