/*
 * Serves a renderer page and file downloads, but only to logged-in users whose role grants view
 * access to this controller. Index gathers instance logs with a status above 5 whose form the user
 * may see, plus the user's menus, and passes them to the view. Get builds a path under a
 * configured repository folder, refuses paths that resolve outside it, and streams the file. Get
 * returns null when the check fails, the file is absent or an error is logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;

using StackFrame = System.Diagnostics.StackFrame;
using StackTrace = System.Diagnostics.StackTrace;
using System.Configuration;
using System.IO;

namespace WebiDEAL.Controllers
{
    public class RendererController : Controller
    {
        public ActionResult Index()
        {


            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            else
            {
                ClsRoleAccess objRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), this.ControllerContext.RouteData.Values["Controller"].ToString());
                if (objRoleAccess.PropPubIntHasView == false)
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                else
                {
                    ClsInstanceLogListModel objClsInstanceLogListModel = new ClsInstanceLogListModel();
                    IEnumerable<ClsFormListModel> ClsFormListModelObj;
                    // Users outside the configured admin role see only forms flagged IsChecked,
                    // while admins see every active form; int.Parse throws if the AdminRoleId
                    // setting is missing or not a number.
                    if (!(new ClsUserModel().FunPubSelectUserByLoginId(Session["LoginId"].ToString()).PropPubIntRoleId == int.Parse(ConfigurationSettings.AppSettings["AdminRoleId"])))
                    {
                        ClsFormListModelObj = new ClsUserModel().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString()).Where(dr => dr.IsChecked.Equals(true));
                    }
                    else
                    {
                        ClsFormListModelObj = new ClsUserModel().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString());
                    }
                    // Both filters are deferred and run when the view enumerates the list, and the
                    // form filter is applied again for each log row.
                    objClsInstanceLogListModel.PropPubEnInstanceLogMod = new ClsInstanceLog().Select().AsEnumerable<ClsInstanceLog>().Where(dr => dr.Status > 5).Where(dr => ClsFormListModelObj.Any(f => f.IntFormId.Equals(dr.FormId)));
                    objClsInstanceLogListModel.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    return View(objClsInstanceLogListModel);
                }
            }
        }

        public FileResult Get(string Id, string ExcelName)
        {
            try
            {
                // Unlike Index, an unauthenticated or unauthorized caller gets a null result
                // rather than a redirect.
                if (Session["LoginId"] == null)
                    return null;
                ClsRoleAccess objRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), this.ControllerContext.RouteData.Values["Controller"].ToString());
                if (objRoleAccess.PropPubIntHasView == false)
                    return null;
                string path = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["RenderPath"];
                string PathName = "";
                string MIMEType = "";
                // Id and ExcelName come from the request, so the joined path may hold ".."
                // segments; the check below rejects any that escape the base folder.
                PathName = path + Id + "\\" + ExcelName;
                MIMEType = "application/html";

                if (!IsUnderBaseFolder(path, PathName))
                    return null;

                // The download name is the text after the last backslash, so "...\7\a.xls" is sent
                // as "a.xls".
                if (System.IO.File.Exists(PathName))
                    return File(PathName, MIMEType, PathName.Remove(0, PathName.LastIndexOf('\\') + 1));
                else
                    return null;
            }
            catch (Exception ex)
            {
                ClsErrorLog objErrorLog = new ClsErrorLog(this.ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "Download Instance", "Error in AuditController/Get", ex.Message, ex.StackTrace);
                objErrorLog.Insert();
                return null;
            }
        }

        /// <summary>
        /// GetFullPath resolves "." and ".." before the prefix test. The trailing separator stops a
        /// sibling such as "render2" from matching base "render". Comparison ignores case, and an
        /// empty base means the current directory.
        /// </summary>
        private static bool IsUnderBaseFolder(string basePath, string filePath)
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFull += Path.DirectorySeparatorChar;
            return Path.GetFullPath(filePath).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
    }
}
