/*
 * Serves a page for viewing and editing one bank code and name record. Both actions first require
 * a "LoginId" in session, then ask ClsRoleAccess for the user's rights on this controller's route
 * name. The GET action accepts view or edit rights, loads the record through ClsBankDetailModel
 * and adds the rights and menus. The POST action requires edit rights, validates the input, writes
 * the record back and adds an audit entry. Any exception in either action is logged, stored in
 * session under "Error", and redirects to the error page.
 */
using System;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    /// <summary>
    /// A zero duration turns off output caching, so every request re-runs the session and access
    /// checks instead of replaying a stored page.
    /// </summary>
    [OutputCache(Duration = 0, VaryByParam = "none")]
    public class BankDetailController : Controller
    {
        public ActionResult Index()
        {
            try
            {

                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                ClsRoleAccess ObjClsRoleAccess = new ClsRoleAccess();
                // The routed controller name is the key the access lookup uses for this page.
                ObjClsRoleAccess = ObjClsRoleAccess.FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());

                // Only a user with neither right is turned away; a view-only user still gets the
                // page, with PropPubHasEdit false for the view to use.
                if (!ObjClsRoleAccess.PropPubIntHasEdit && !ObjClsRoleAccess.PropPubIntHasView)
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                ClsBankDetailModel objModel = new ClsBankDetailModel();
                objModel = objModel.FunPubSelectBankDetail();
                objModel.PropPubHasEdit = ObjClsRoleAccess.PropPubIntHasEdit;
                objModel.PropPubHasView = ObjClsRoleAccess.PropPubIntHasView;
                objModel.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                return View(objModel);
            }
            catch (Exception exc)
            {
                // The login id may be gone when the failure happens, so the log falls back to an
                // empty string rather than throwing again inside the handler.
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null, Session["LoginId"] != null ? Session["LoginId"].ToString() : "", "Error While listing", ControllerContext.RouteData.Route.ToString(), exc.Message, exc.StackTrace).Insert();
                Session.Add("Error", exc.Message + exc.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        [HttpPost]
        public ActionResult Index(ClsBankDetailModel ObjBankDetailMod)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                // Menus are attached before validation so that a form re-rendered with errors
                // still has its menu.
                ObjBankDetailMod.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                
                ClsRoleAccess ObjClsRoleAccess = new ClsRoleAccess();
                ObjClsRoleAccess = ObjClsRoleAccess.FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());

                if (!ObjClsRoleAccess.PropPubIntHasEdit)
                {
                    return RedirectToAction("Index", "NoAccess");
                }

                ObjBankDetailMod.PropPubHasEdit = ObjClsRoleAccess.PropPubIntHasEdit;
                ObjBankDetailMod.PropPubHasView = ObjClsRoleAccess.PropPubIntHasView;
                // Invalid input, such as a code like "12a" that the model's regex rejects, returns
                // the form with errors and skips the write and the audit.
                if (!ModelState.IsValid) return View(ObjBankDetailMod);
                ObjBankDetailMod.FunPubUpdate();
                ObjBankDetailMod.PropPubStatusMessage = "Records updated successfully";
                
                string[] PropName = { "BankCode", "BankName" };
                // Values pair with PropName by index; a null name is recorded as empty, matching
                // what FunPubUpdate writes to the file.
                string[] PropValues = { ObjBankDetailMod.PropPubStrBankCode.ToString(), ObjBankDetailMod.PropPubStrBankName ?? string.Empty };

                new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Update, Session["LoginId"].ToString(), "Bank detail updated", PropName, PropValues).FunPubInsertAudit();

                // On success the same view is rendered with the status message instead of
                // redirecting.
                return View(ObjBankDetailMod);
            }
            catch (Exception exc)
            {
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null, Session["LoginId"] != null ? Session["LoginId"].ToString() : "", "Error While Saving", ControllerContext.RouteData.Route.ToString(), exc.Message, exc.StackTrace).Insert();
                Session.Add("Error", exc.Message + exc.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }
    }
}
