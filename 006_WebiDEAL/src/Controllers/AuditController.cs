/*
 * Serves the audit screen and the JSON feeds behind its grids, covering instance logs, error logs
 * and DML audit rows, and streams stored instance files for download. Every action first requires
 * Session["LoginId"]. A user whose role matches the AdminRoleId setting, or whose role has the
 * approve flag on the "Audit" option, sees everyone's records; any other user is limited to their
 * own login. The JSON actions reply with a two-item list: a success flag, then either the data or
 * a message. Models are created fresh on each call, so Session is the only state the actions
 * share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    public class AuditController : Controller
    {
        /// <summary>
        /// Builds the audit page model with the dropdown sources and the menu, then renders the
        /// view. SelTab defaults to 1 and LinkId defaults to 0 when they are not supplied.
        /// </summary>
        public ActionResult Index(int? SelTab, int? LinkId)
        {
            ClsRoleAccess ObjCheckAccess;
            ClsAudit ObjAudit;
            ClsUserModel ObjUser;
            ClsErrorLog objclsErrorLog;
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                // The option name passed in is the controller's route value, so access is checked
                // against the option this controller is routed as.
                ObjCheckAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                if (!ObjCheckAccess.PropPubIntHasView)
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                ObjAudit = new ClsAudit();
                ObjAudit.PropPubEnSelItmOptions = new ClsOptionsModel().FunPubSelectAllChildOptions().Select(dr => new SelectListItem { Text = dr.OptionName, Value = dr.OptionId });
                ObjUser = new ClsUserModel().FunPubSelectUserByLoginId(Session["LoginId"].ToString());

                // First() throws if the user's role has no "Audit" row; the catch below then logs
                // the error and redirects to the Error page.
                if (new ClsRoleAccess().FunPubSelectRoleAccess(ObjUser.PropPubIntRoleId).Where(b => b.PropPubStrOptionId.Equals("Audit")).Select(a => a.PropPubIntHasApprove).First())
                {
                    ObjAudit.IsApproval = true;
                    // Only approvers get the user list to filter by; for other users
                    // PropPubEnSelItmUsers is left unset.
                    ObjAudit.PropPubEnSelItmUsers = ObjUser.FunPubEnLiSelectUser().AsEnumerable().Select(dr => new SelectListItem { Text = dr.PropPubStrLoginId, Value = dr.PropPubStrLoginId });
                }


                ObjAudit.PropPubEnSelItmForms = new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString()).Select(dr => new SelectListItem { Text = dr.PropPubStrName, Value = dr.PropPubIntId.ToString() });
                // Both Value and Text are the enum member's name, so the posted audit type is a
                // name rather than a number.
                ObjAudit.PropPubEnSelItmAuditTypes = Enum.GetValues(typeof(ClsAudit.auditType)).OfType<object>().Select(Aud => new SelectListItem { Value = Aud.ToString(), Text = Aud.ToString() });
                if (SelTab != null)
                    ObjAudit.PropPubIntSelectedTab = (int)SelTab;
                else
                    ObjAudit.PropPubIntSelectedTab = 1;

                if (LinkId != null)
                    ObjAudit.PropPubIntLinkId = (int)LinkId;
                else
                    ObjAudit.PropPubIntLinkId = 0;
                ObjAudit.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                return View(ObjAudit);
            }
            catch (Exception ex)
            {
                // This runs after the null check above, so the session login is present whenever
                // an exception reaches this point.
                objclsErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "Audit List", "Error in AuditController/Index", ex.Message, ex.StackTrace);
                objclsErrorLog.Insert();
                return RedirectToAction("Index", "Error");
            }

        }

        /// <summary>
        /// Returns grid data for the mode the client chose: "Instance", "Error" or "DML". Because
        /// the &amp;&amp; short-circuits, admins skip the role-access lookup.
        /// </summary>
        public JsonResult BindDataGrid(ClsAudit ObjAudit)
        {
            ClsUserModel ObjUser;
            bool BlnRestricted = false;
            ClsErrorLog objclsErrorLog;
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<dynamic> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                ObjUser = new ClsUserModel().FunPubSelectUserByLoginId(Session["LoginId"].ToString());
                if (ObjUser.PropPubIntRoleId != Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["AdminRoleId"])
                    && !new ClsRoleAccess().FunPubSelectRoleAccess(ObjUser.PropPubIntRoleId).Where(b => b.PropPubStrOptionId.Equals("Audit")).Select(a => a.PropPubIntHasApprove).First())
                {
                    // This overwrites any user filter the client posted, so a restricted user
                    // cannot query someone else's rows.
                    ObjAudit.PropPubIntUserId = Session["LoginId"].ToString();
                    BlnRestricted = true;
                }

                // Instance rows are filtered by id, user and date range, then ordered newest first
                // by DTC.
                if (ObjAudit.PropPubAuditMode == "Instance")
                {
                    return Json(new List<dynamic>
                    {
                        true, 
                        new ClsInstanceLog().Select(ObjAudit.PropPubIntId, ObjAudit.PropPubIntUserId, ObjAudit.ProPubDTFromDate, ObjAudit.ProPubDTToDate).OrderByDescending(d=>d.DTC)
                    }, JsonRequestBehavior.AllowGet);
                }
                else if (ObjAudit.PropPubAuditMode == "Error")
                {
                    // The error log is read without filters, and the user filter is applied in
                    // memory. Only restricted users are narrowed to their own rows; the date range
                    // is not applied in this mode.
                    return Json(new List<dynamic>
                    {
                        true, 

                        new ClsErrorLog().Select().Where(e => !BlnRestricted || e.UserId == ObjAudit.PropPubIntUserId)
                    }, JsonRequestBehavior.AllowGet);
                }
                else if (ObjAudit.PropPubAuditMode == "DML")
                {
                    // DML rows are filtered by option, user, audit type and date range in a single
                    // call, and this code applies no ordering.
                    return Json(new List<dynamic>
                    {
                        true, 
                        new ClsAudit().FunPubSelectAuditDetails(ObjAudit.PropPubStrOptionId, ObjAudit.PropPubIntUserId, ObjAudit.PropPubStrAuditType, ObjAudit.ProPubDTFromDate, ObjAudit.ProPubDTToDate)
                    }, JsonRequestBehavior.AllowGet);
                }
            }
            catch (Exception ex)
            {
                objclsErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "BindDataGrid", "Error in AuditController/BindDataGrid", ex.Message, ex.StackTrace);
                objclsErrorLog.Insert();
                // On failure the flag is false, and the message and stack trace go back to the
                // client as the payload.
                return Json(new List<dynamic> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
            // Reached only when the mode matches none of the three values; MVC then sends an empty
            // response.
            return null;
        }

        /// <summary>
        /// Lists instances for the approval grid, and only admins and Audit approvers may see it.
        /// Everyone else gets a false flag with a message instead of data.
        /// </summary>
        public JsonResult BindDataGridForApproval()
        {
            ClsErrorLog objclsErrorLog;
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<dynamic> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                int RoleId = new ClsUserModel().FunPubSelectUserByLoginId(Session["LoginId"].ToString()).PropPubIntRoleId;
                if (Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["AdminRoleId"]) != RoleId
                    && !new ClsRoleAccess().FunPubSelectRoleAccess(RoleId).Where(b => b.PropPubStrOptionId.Equals("Audit")).Select(a => a.PropPubIntHasApprove).First())
                {
                    return Json(new List<dynamic> { false, "You do not have approval rights" }, JsonRequestBehavior.AllowGet);
                }
                // The status filter keeps values above 5 except 9 and 12. For example, 6, 8, 10
                // and 13 pass, while 5, 9 and 12 are dropped.
                return Json(new List<dynamic>
                {
                    true, 
                    new ClsInstanceLog().Select().AsEnumerable().Where(dr=> dr.Status>5 && dr.Status != 12 && !(dr.Status==9))
                }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                objclsErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "BindDataGrid", "Error in AuditController/BindDataGrid", ex.Message, ex.StackTrace);
                objclsErrorLog.Insert();
                return Json(new List<dynamic> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Returns the 25 newest instance log rows by DTC. Restricted users get only rows for their
        /// own login.
        /// </summary>
        public JsonResult BindDataGridForInstance()
        {
            int RoleId;
            ClsErrorLog objclsErrorLog;

            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<dynamic> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }

                RoleId = new ClsUserModel().FunPubSelectUserByLoginId(Session["LoginId"].ToString()).PropPubIntRoleId;
                if (Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["AdminRoleId"]) != RoleId
                    && !new ClsRoleAccess().FunPubSelectRoleAccess(RoleId).Where(b => b.PropPubStrOptionId.Equals("Audit")).Select(a => a.PropPubIntHasApprove).First())
                {
                    
                    return Json(new List<dynamic> { true,
                        new ClsInstanceLog().Select(Session["LoginId"].ToString()).OrderByDescending(d=>d.DTC).Take(25) }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    return Json(new List<dynamic> { true,
                        new ClsInstanceLog().Select().OrderByDescending(d=>d.DTC).Take(25) }, JsonRequestBehavior.AllowGet);
                }
            }
            catch (Exception ex)
            {
                objclsErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "BindDataGrid", "Error in AuditController/BindDataGrid", ex.Message, ex.StackTrace);
                objclsErrorLog.Insert();
                return Json(new List<dynamic> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Returns up to 25 DML audit rows, limited to the user's own login when they are
        /// restricted.
        /// </summary>
        public JsonResult BindDataGridForDML()
        {
            ClsErrorLog objclsErrorLog;
            int RoleId;
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<dynamic> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }

                RoleId = new ClsUserModel().FunPubSelectUserByLoginId(Session["LoginId"].ToString()).PropPubIntRoleId;
                if (Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["AdminRoleId"]) != RoleId
                    && !new ClsRoleAccess().FunPubSelectRoleAccess(RoleId).Where(b => b.PropPubStrOptionId.Equals("Audit")).Select(a => a.PropPubIntHasApprove).First())
                {


                    // Take(25) keeps whatever order FunPubSelectAuditDetails returns, because no
                    // sort is applied here.
                    return Json(new List<dynamic> {true,
                        new ClsAudit().FunPubSelectAuditDetails(Session["LoginId"].ToString()).Take(25) }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    return Json(new List<dynamic> {true,
                        new ClsAudit().FunPubSelectAuditDetails().Take(25) }, JsonRequestBehavior.AllowGet);
                }
            }
            catch (Exception ex)
            {
                objclsErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "BindDataGrid", "Error in AuditController/BindDataGrid", ex.Message, ex.StackTrace);
                objclsErrorLog.Insert();
                return Json(new List<dynamic> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Streams one stored instance file. The first character of InstanceName picks the MIME
        /// type, and the rest names the entity folder. For example, InstanceName "N42" with id
        /// "a.xml" reads RepositoryPath + "42\a.xml" as application/xml under the download name
        /// "a.xml". A null or empty InstanceName throws inside the try, and the catch returns null.
        /// </summary>
        public FileResult Get(string id,string InstanceName)
        {
            try
            {
                if (Session["LoginId"] == null)
                    return null;
                // The two settings are joined without inserting a separator, so any separator has
                // to be part of the configured values themselves.
                string RepositoryPath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["InstancePath"];
                string Extention = InstanceName.Substring(0, 1);
                string EntityId = InstanceName.Remove(0, 1);
                string InstancePath = "";
                string ExportType = "";
                // EntityId may be empty, in which case the file is read straight from the
                // repository folder; a non-empty EntityId must pass the same single-name check as
                // id.
                if (!IsSingleName(id) || (EntityId.Length != 0 && !IsSingleName(EntityId)))
                    return null;
                // An unrecognised type character leaves InstancePath empty; File.Exists returns
                // false for that, so the action returns null.
                if (Extention == "E")
                {
                    InstancePath = RepositoryPath + EntityId + "\\" + id;
                    ExportType = "application/encs";
                }
                else if (Extention == "N")
                {
                    InstancePath = RepositoryPath + EntityId + "\\" + id;
                    ExportType = "application/xml";
                }
                else if (Extention == "T")
                {
                    InstancePath = RepositoryPath + EntityId + "\\" + id;
                    ExportType = "application/txt";
                }
                
               
                if (System.IO.File.Exists(InstancePath))
                    return File(InstancePath, ExportType, InstancePath.Remove(0, InstancePath.LastIndexOf('\\') + 1));
                else
                    return null;
            }
            catch (Exception ex)
            {
                ClsErrorLog objclsErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "Download Instance", "Error in AuditController/Get", ex.Message, ex.StackTrace);
                objclsErrorLog.Insert();
                return null;
            }
        }

        /// <summary>
        /// Accepts only a bare name with no folder part. Path.GetFileName strips anything up to a
        /// directory or volume separator, so "..\x" becomes "x", fails the equality test and is
        /// rejected. Names made only of dots and spaces, such as "..", fail the Trim check.
        /// </summary>
        private static bool IsSingleName(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name == Path.GetFileName(name)
                && name.Trim('.', ' ').Length != 0;
        }


    }
}
