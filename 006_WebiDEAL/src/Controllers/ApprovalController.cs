/*
 * Lists form instances that still await a decision and lets a user approve or reject one through
 * JSON calls. Every action first requires a LoginId in the session, then asks ClsRoleAccess
 * whether that login has edit rights on this controller, so viewing the list needs the same edit
 * flag as changing it. Index narrows the instance log to forms the user may see, while the two
 * JSON actions find one instance by form id and document path, rewrite its status and insert an
 * audit entry. JSON replies are two-item lists of a success flag and a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Microsoft.Office.Interop.Excel;
using TaxonomyLoader;
using WebiDEAL.Models;
using System.Configuration;

namespace WebiDEAL.Controllers
{
    public class ApprovalController : Controller
    {
        // GET: /Approval/
        public ActionResult Index()
        {
            if (Session["LoginId"] == null)
                return RedirectToAction("Login", "Login");

            // The access row is looked up by login and the current route's controller name, so the
            // route name decides which permission row applies.
            ClsRoleAccess ObjAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
            if (ObjAccess.PropPubIntHasEdit == false)
                return RedirectToAction("Index", "NoAccess", null);

            ClsInstanceLogListModel ModObj = new ClsInstanceLogListModel();
            IEnumerable<ClsFormListModel> ClsFormListModelObj;

            // The admin role id comes from the AdminRoleId app setting, and int.Parse throws if it
            // is missing or not numeric; non-admins see only forms marked IsChecked, admins see
            // every active form.
            if (new ClsUserModel().FunPubSelectUserByLoginId(Session["LoginId"].ToString()).PropPubIntRoleId != int.Parse(ConfigurationSettings.AppSettings["AdminRoleId"]))
                ClsFormListModelObj = new ClsUserModel().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString()).Where(dr => dr.IsChecked.Equals(true));
            else
                ClsFormListModelObj = new ClsUserModel().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString());

            // A row passes when its form is in the visible list and its status is above 5 but not
            // 12, so a rejected row with status 9 stays listed; the query is deferred and runs
            // when the view enumerates it.
            ModObj.PropPubEnInstanceLogMod = new ClsInstanceLog().Select().AsEnumerable().Where(dr => ClsFormListModelObj.Any(f => f.IntFormId.Equals(dr.FormId)) && dr.Status != 12 && dr.Status > 5); // 12 approved, 9 rejected, above 5 created (the codes Home and Audit count by)

            ModObj.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
            return View(ModObj);
        }

        public JsonResult ChangeApprovalStatus(int FormId, string InstName)
        {
            if (Session["LoginId"] == null)
                return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);

            ClsRoleAccess ObjAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
            if (ObjAccess.PropPubIntHasEdit == false)
                return Json(new List<object> { false, "Access denied" }, JsonRequestBehavior.AllowGet);

            try
            {
                // First throws when no row of this form has the given document path, and the catch
                // below turns that into a false reply.
                ClsInstanceLog ObjInstanceLog = new ClsInstanceLog().Select(FormId).Where(dr => dr.InstanceDocPath == InstName).First();
                // The audit entry is inserted only after this status update returns, so a failed
                // update leaves no audit record.
                ObjInstanceLog.FunPubUpdateStatus(12, FormId, ObjInstanceLog.DTC, null);

                new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Update, Session["LoginId"].ToString(), "Instance Approved", null, null).FunPubInsertAudit();
                return Json(new List<object> { true, "" }, JsonRequestBehavior.AllowGet);
            }

            catch (Exception ex)
            {
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        public JsonResult ChangeRejectionStatus(int FormId, string InstName, string Comment)
        {
            if (Session["LoginId"] == null)
                return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);

            ClsRoleAccess ObjAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
            if (ObjAccess.PropPubIntHasEdit == false)
                return Json(new List<object> { false, "Access denied" }, JsonRequestBehavior.AllowGet);

            try
            {
                ClsInstanceLog ObjInstanceLog = new ClsInstanceLog().Select(FormId).Where(dr => dr.InstanceDocPath == InstName).First();
                // Rejection takes only the DTC from the row found above and stores status 9
                // together with the caller's comment.
                new ClsInstanceLog().FunPubUpdateRejectionComment(9, FormId, ObjInstanceLog.DTC, Comment);

                new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Update, Session["LoginId"].ToString(), "Instance Rejected", null, null).FunPubInsertAudit();
                return Json(new List<object> { true, "" }, JsonRequestBehavior.AllowGet);
            }

            catch (Exception ex)
            {
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }
    }
}
